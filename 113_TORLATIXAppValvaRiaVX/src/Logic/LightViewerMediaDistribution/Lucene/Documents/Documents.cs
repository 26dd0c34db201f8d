/*
 * Defines the Lucene.Net.Linq mapped document types for projects and template columns. DocumentKey
 * tags each stored document with a Type field, so queries return only the matching kind.
 * DataTypeConverter lets a Type property be read back from its stored string form.
 */
using Lucene.Net.Linq.Mapping;
using System;
using System.ComponentModel;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.LightViewerMediaDistribution.Lucene.Documents
{
    [DocumentKey(FieldName = "Type", Value = "Project")]
    public class ProjectDocument : IDocument
    {
        [Field(Key = true)]
        public int Id { get; set; }
        public string Name { get; set; }
        public string ContentType { get; set; }
        public string Path { get; set; }
    }

    [DocumentKey(FieldName = "Type", Value = "Template")]
    public class TemplateDocument : IDocument
    {
        [Field(Key = true)]
        public int Id { get; set; }
        public string ContentType { get; set; }
        [Field(Converter= typeof(DataTypeConverter))]
        public Type DataType { get; set; }
        public string BoundColumn { get; set; }
        public string Caption { get; set; }
        public string ToolTip { get; set; }
        public string DisplayFormat { get; set; }
        public int Width { get; set; }
        public bool Visible { get; set; }
        public int SortOrder { get; set; }

    }

    public class DataTypeConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(String);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            if (String.IsNullOrWhiteSpace((string)value))
            {
                return null;
            }

            // Type.GetType returns null rather than throwing when it cannot resolve the name, so
            // unresolvable names end up null just like blank input.
            return Type.GetType((string)value);
        }
    }
}
