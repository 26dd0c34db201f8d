using System;
using TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Mappings.Entities;

namespace TORLATIX.ValvaRia.DataExchange.UI.MiraculixEditor
{
    /// <summary>
    /// Format provider of the participant mapping grid's table and column cells: a cell holding a
    /// VxObject shows its name; any other value shows as usual.
    /// </summary>
    public class VxObjectFormatter : IFormatProvider, ICustomFormatter
    {
        public object GetFormat(Type formatType)
        {
            return formatType == typeof(ICustomFormatter) ? this : null;
        }

        public string Format(string format, object arg, IFormatProvider formatProvider)
        {
            var vxObject = arg as VxObject;
            if (vxObject != null)
            {
                return vxObject.Name;
            }

            var formattable = arg as IFormattable;
            return formattable != null ? formattable.ToString(format, null) : Convert.ToString(arg);
        }
    }
}
