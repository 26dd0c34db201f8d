/*
 * Plain data holders for mapping choices: a table entry with key, prefix and schema, and a display
 * text paired with such an entry.
 */
using System;

namespace TORLATIX.ValvaRia.DataExchange.UI.Controls.ShapesImport.ShapeMapping
{
    public class MappingTableItem
    {
        public Guid Pk { get; set; }
        public string Key { get; set; }
        public string Prefix { get; set; }
        public string Schema { get; set; }
    }

    public class MappingTypeItem
    {
        public MappingTableItem Item { get; set; }
        public string Text { get; set; }
    }
}
