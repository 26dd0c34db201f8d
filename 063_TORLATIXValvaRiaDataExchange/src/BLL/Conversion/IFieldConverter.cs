/*
 * Contract for converters that change field values of a supplied DataSet.
 */
using System.Data;

namespace TORLATIX.ValvaRia.DataExchange.BLL.Conversion
{
    public interface IFieldConverter
    {
        void Convert(DataSet data);
    }
}
