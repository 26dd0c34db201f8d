/*
 * Settable record of one column to print: field type, column name, caption and template data type.
 */
using TORLATIX.ValvaRia.Template;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.ExcelGenerator
{
    class PrintColumn
    {
        public FieldType FieldType { get; set; }

        public string ColumnName { get; set; }

        public string Caption { get; set; }

        public TemplateColumnDataType DataType { get; set; }
    }
}
