/*
 * Maps the kinds of records kept in a Lucene index through Lucene.Net.Linq. Each class carries a
 * distinct value in the shared Type field that tells the document kinds apart, and is keyed by an
 * integer Id. The classes point at one another through id properties, such as observations and
 * media pointing at an inspection, and inspections or content details pointing at a content
 * document. DataTypeConverter lets a template's data type be stored as a type-name string and read
 * back as a Type.
 */
using Lucene.Net.Linq.Mapping;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop.Documents {
    [DocumentKey(FieldName = "Type", Value = "ContentDetailsData")]
    public class ContentDetailsDataDocument : IDocumentBase {
        [Field(Key = true)]
        public int Id { get; set; }
        public int ContentDocumentId { get; set; }
        public string ContentType { get; set; }
        public IEnumerable<string> BoundColumns { get; set; }
        public IEnumerable<string> BoundValues { get; set; }
    }
    [DocumentKey(FieldName = "Type", Value = "Observation")]
    public class ObservationDocument : IDocumentBase {
        [Field(Key = true)]
        public int Id { get; set; }
        public string ContentType { get; set; }
        public int InspectionDocumentId { get; set; }
        public IEnumerable<string> BoundColumns { get; set; }
        public IEnumerable<string> BoundValues { get; set; }
    }
    [DocumentKey(FieldName = "Type", Value = "Inspection")]
    public class InspectionDocument : IDocumentBase {
        [Field(Key = true)]
        public int Id { get; set; }
        public string ContentType { get; set; }
        public string Name { get; set; }
        public int ContentDocumentId { get; set; }
        public IEnumerable<string> BoundColumns { get; set; }
        public IEnumerable<string> BoundValues { get; set; }
    }

    [DocumentKey(FieldName = "Type", Value = "Media")]
    public class MediaDocument : IDocumentBase {
        [Field(Key = true)]
        public int Id { get; set; }
        public string ContentType { get; set; }
        public int InspectionDocumentId { get; set; }
        /// <summary>
        /// Stored as a string, unlike the integer InspectionDocumentId, so matching it against an
        /// ObservationDocument's int Id needs a conversion.
        /// </summary>
        public string ObservationDocumentId { get; set; }
        public string FileName { get; set; }
        public string Unit { get; set; }
        public string Distance { get; set; }
        /// <summary>
        /// Kept as text; VideoHelper.TryParsePosition accepts values in hh:mm:ss.ff or hh:mm:ss
        /// form.
        /// </summary>
        public string TimeCtr { get; set; }
        public string Description { get; set; }
        public int SortOrder { get; set; }
    }
    [DocumentKey(FieldName = "Type", Value = "ContentData")]
    public class ContentDataDocument : IDocumentBase {
        [Field(Key = true)]
        public int Id { get; set; }
        public string ContentType { get; set; }
        public IEnumerable<string> BoundColumns { get; set; }
        public IEnumerable<string> BoundValues { get; set; }
    }
    [DocumentKey(FieldName = "Type", Value = "Template")]
    public class TemplateDocument : IDocumentBase {
        [Field(Key = true)]
        public int Id { get; set; }
        public string ContentType { get; set; }

        /// <summary>
        /// Read from the index through DataTypeConverter, which rebuilds the Type from its stored
        /// name.
        /// </summary>
        [Field(Converter = typeof(DataTypeConverter))]
        public Type DataType { get; set; }
        public string BoundColumn { get; set; }
        public string Caption { get; set; }
        public string ToolTip { get; set; }
        public string DisplayFormat { get; set; }
        [Obsolete("We don't use width from template anymore")]
        public int Width { get; set; }
        public bool Visible { get; set; }
        public int SortOrder { get; set; }
    }
    /// <summary>
    /// Supports conversion from strings only; CanConvertFrom reports string as the sole source
    /// type.
    /// </summary>
    public class DataTypeConverter : TypeConverter {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) {
            return (sourceType == typeof(string));
        }

        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value) {
            // The cast means non-string input throws InvalidCastException; blank or whitespace
            // names give null without any type lookup.
            if (string.IsNullOrWhiteSpace((string)value))
            {

                return null;
            }
            // Type.GetType with a single argument resolves an assembly-qualified name, or a
            // namespace-qualified one from the calling assembly or mscorlib, and returns null when
            // the name cannot be found.
            return Type.GetType((string)value);
        }
    }


    [DocumentKey(FieldName = "Type", Value = "Project")]
    public class ProjectDocument : IDocumentBase {
        [Field(Key = true)]
        public int Id { get; set; }
        public string Name { get; set; }
        public string ContentType { get; set; }
        public string Path { get; set; }
    }
}
