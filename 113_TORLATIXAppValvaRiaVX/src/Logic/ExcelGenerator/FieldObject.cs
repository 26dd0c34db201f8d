/*
 * Holds one report field: its stored object text, field type and template column data type, all
 * set by the constructor and changeable through setters.
 */
using TORLATIX.ValvaRia.Template;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.ExcelGenerator
{
    public class FieldObject
    {
        public string StoredObject { get; set; }

        public FieldType FieldType { get; set; }

        public TemplateColumnDataType DataType { get; set; }

        public FieldObject(string storedObject, FieldType fieldType, TemplateColumnDataType dataType)
        {
            StoredObject = storedObject;
            FieldType = fieldType;
            DataType = dataType;
        }
    }
}
