/*
 * List of allowed choices for an enum-typed property. Being a list, it serializes as a JSON array
 * of EnumValueItem objects.
 */
using System.Collections.Generic;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.Messages.ToCleverscan.NodeParts
{
    public class EnumValueAttributes : List<EnumValueItem>, IValueAttributes
    {
        public EnumValueAttributes()
        { }
    }
}
