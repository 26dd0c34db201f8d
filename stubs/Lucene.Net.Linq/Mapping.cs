// Stand-in for Lucene.Net.Linq (not served by any registry here): the mapping attributes the
// document classes of the light viewer index carry.
using System;

namespace Lucene.Net.Linq.Mapping
{
    /// <summary>A field every document of the class holds with a fixed value; it tells the classes apart in one index.</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class DocumentKeyAttribute : Attribute
    {
        public string FieldName { get; set; }

        public string Value { get; set; }
    }

    /// <summary>How a property is stored: Key properties identify a document (adding one with the same keys replaces it); Converter is a TypeConverter between the value and its text.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class FieldAttribute : Attribute
    {
        public bool Key { get; set; }

        public Type Converter { get; set; }
    }
}

namespace Lucene.Net.Util
{
    /// <summary>The Lucene.Net 3 version a provider was made for (Lucene.Net 3 is not served; the index is written with Lucene.Net 4.8).</summary>
    public enum Version
    {
        LUCENE_30
    }
}
