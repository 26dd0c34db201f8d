/*
 * Builds an XML message as text in a StringBuilder. The constructor opens a <xml><wcmessage> root
 * with version elements, callers append tags and value elements, and ToString closes the root
 * once, calling EndMessage first if needed. The static For* helpers nest child messages inside an
 * optional tag and subtag by appending each child's full text. GetID reads an id back through
 * XMLMessageParser and XMLParseTagWithFields. ForAttribute gives a builder without the root
 * wrapper that is already marked as ended, so its text is only what callers write.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace TORLATIX.ValvaRia.MQ
{
    public class XMLMessage
    {
        StringBuilder sbuild;
        public XMLMessage(int initCapacity = 1000)
        {
            // The capacity only presizes the builder; longer messages still grow.
            sbuild = new System.Text.StringBuilder(initCapacity);
            sbuild.AppendLine("<xml><wcmessage>");
            sbuild.AppendLine("<version>1.0</version><minversionrequired>1.0</minversionrequired>");
        }
        public void WriteLine() { sbuild.AppendLine(); }
        public void Write(string s) { sbuild.Append(s); }

        public void WriteStartTag(string tagName) { sbuild.Append("<").Append(tagName).Append(">"); }
        public void WriteStartTag(string tagName, Guid guidID) { WriteStartTag(tagName, guidID, Guid.Empty); }
        /// <summary>
        /// Only non-empty GUIDs become attributes, so with both empty the tag is written as a plain
        /// &lt;tag&gt;.
        /// </summary>
        public void WriteStartTag(string tagName, Guid guidID, Guid guidRelated)
        { 
            Dictionary<string, object> dict = new();
            if (guidID != Guid.Empty)
                dict["id"] = guidID;
            if (guidRelated != Guid.Empty)
                dict["related"] = guidRelated;
            WriteStartTag(tagName, dict);
        }
        public void WriteStartTag(string tagName, Dictionary<string, object> tagAttributes)
        {
            sbuild.Append("<").Append(tagName);
            foreach (KeyValuePair<string, object> tuple in tagAttributes)
            {
                // Each value is put between single quotes, so {id: g} yields <tag id='g'>.
                sbuild.Append(" ").Append(tuple.Key).Append("='").Append(tuple.Value.ToString()).Append("'");
            }
            sbuild.Append(">");
        }
        public void WriteEndTag(string tagName) { sbuild.Append("</").Append(tagName).Append(">"); }

        /// <summary>
        /// Numbers use the "G" format with the invariant culture, so 1.5 is written as "1.5"
        /// whatever the thread culture is. Every overload returns this so calls can be chained.
        /// </summary>
        public XMLMessage WriteAttribute(string attrName, decimal value)
        { return WriteAttribute(attrName, value.ToString("G", System.Globalization.NumberFormatInfo.InvariantInfo)); }
        /// <summary>
        /// A missing value is written as the literal text null, which the string and bool? readers
        /// of XMLParseTagWithFields turn back into null.
        /// </summary>
        public XMLMessage WriteAttribute(string attrName, decimal? value)
        { return value is decimal v ? WriteAttribute(attrName, v) : WriteAttribute(attrName, "null"); }
        public XMLMessage WriteAttribute(string attrName, double value)
        { return WriteAttribute(attrName, value.ToString("G", System.Globalization.NumberFormatInfo.InvariantInfo)); }
        public XMLMessage WriteAttribute(string attrName, double? value)
        { return value is double v ? WriteAttribute(attrName, v) : WriteAttribute(attrName, "null"); }
        public XMLMessage WriteAttribute(string attrName, float value) 
        { return WriteAttribute(attrName, value.ToString("G", System.Globalization.NumberFormatInfo.InvariantInfo)); }
        public XMLMessage WriteAttribute(string attrName, float? value)
        { return value is float v ? WriteAttribute(attrName, v) : WriteAttribute(attrName, "null"); }
        public XMLMessage WriteAttribute(string attrName, long value)
        { return WriteAttribute(attrName, value.ToString("G", System.Globalization.NumberFormatInfo.InvariantInfo)); }
        public XMLMessage WriteAttribute(string attrName, long? value)
        { return value is long v ? WriteAttribute(attrName, v) : WriteAttribute(attrName, "null"); }
        public XMLMessage WriteAttribute(string attrName, int value)
        { return WriteAttribute(attrName, value.ToString("G", System.Globalization.NumberFormatInfo.InvariantInfo)); }
        public XMLMessage WriteAttribute(string attrName, int? value)
        { return value is int v ? WriteAttribute(attrName, v) : WriteAttribute(attrName, "null"); }
        /// <summary>
        /// Despite the name, this writes a child element &lt;name&gt;value&lt;/name&gt; with
        /// escaped text. Every typed overload ends here, including the "null" marker, which has no
        /// string overload and binds to object.
        /// </summary>
        public XMLMessage WriteAttribute(string attrName, object value) { sbuild.AppendFormat("<{0}>{1}</{0}>", attrName, value == null ? "null" : value.ToString().EscapeXML()); return this; }
        /// <summary>
        /// The "s" sortable pattern (yyyy-MM-ddTHH:mm:ss) matches the TryParseExact format used by
        /// the DateTime reader.
        /// </summary>
        public XMLMessage WriteAttribute(string attrName, DateTime value) { return WriteAttribute(attrName, value.ToString("s")); }
        public XMLMessage WriteAttribute(string attrName, DateTime? value){ return value is DateTime v ? WriteAttribute(attrName, v) : WriteAttribute(attrName, "null"); }
        /// <summary>
        /// Writes keys and values on alternate lines. The DateTime reader's sibling overload for
        /// Dictionary splits the text on line breaks and pairs the lines back up. The local sbuild
        /// shadows the field, so nothing is appended to the message until the final WriteAttribute.
        /// </summary>
        public XMLMessage WriteAttribute(string attrName, Dictionary<string, string> value)
        { 
            if (value == null)
                return WriteAttribute(attrName, "null");
            StringBuilder sbuild = new();
            foreach (var keyValue in value)
            {
                sbuild.AppendLine(keyValue.Key)
                    .AppendLine(keyValue.Value);
            }
            return WriteAttribute(attrName, sbuild.ToString()); }

        /// <summary>
        /// The flag stops ToString from appending the closing tags a second time.
        /// </summary>
        public void EndMessage() 
        { 
            m_endmessageCalled = true;
            sbuild.Append($"</wcmessage></xml>"); 
        }

        public override string ToString()
        {
            // The first ToString closes the message, and later calls return the same text.
            if (!m_endmessageCalled)
                EndMessage();
            return sbuild.ToString();
        }

        /// <summary>
        /// Puts the id attribute on the subtag. When subtag is empty, no tag receives the
        /// attribute.
        /// </summary>
        public static XMLMessage ForID(string tag, string subtag, Guid guidID, params XMLMessage[] childTags)
        { return ForTagAttributes(tag, subtag, new() { { "id", guidID } }, childTags); }
        public static XMLMessage ForRelated(string tag, string subtag, Guid guidRelated, params XMLMessage[] childTags)
        { return ForTagAttributes(tag, subtag, new() { { "related", guidRelated } }, childTags); }
        public static XMLMessage ForTagAttributes(string tag, string subtag, Dictionary<string, object> tagAttributes, params XMLMessage[] childTags) 
        { return ForTagAttributes(new XMLMessage(), tag, subtag, tagAttributes, childTags); }
        /// <summary>
        /// Opens tag, then subtag with attributes, then appends the children, then closes in
        /// reverse order. An empty tag or subtag is skipped on both sides. For example
        /// ForID("a","b",g) produces &lt;a&gt;&lt;b id='g'&gt;children&lt;/b&gt;&lt;/a&gt; inside
        /// the root.
        /// </summary>
        public static XMLMessage ForTagAttributes(XMLMessage xmlMessage, string tag, string subtag, Dictionary<string, object> tagAttributes, params XMLMessage[] childTags)
        {
            if (!string.IsNullOrEmpty(tag))
                xmlMessage.WriteStartTag(tag);
            if (!string.IsNullOrEmpty(subtag))
                xmlMessage.WriteStartTag(subtag, tagAttributes);
            foreach (XMLMessage child in childTags)
            {
                // Each child's ToString also ends that child. A child built with the constructor
                // therefore brings its own <xml><wcmessage> wrapper.
                xmlMessage.Write(child.ToString());
            }
            if (!string.IsNullOrEmpty(subtag))
                xmlMessage.WriteEndTag(subtag);
            if (!string.IsNullOrEmpty(tag))
                xmlMessage.WriteEndTag(tag);
            return xmlMessage;
        }

        /// <summary>
        /// The parser passes each attributed element to ReadFromXML, and each element carrying an
        /// id overwrites m_id, so the last one wins. The result is Guid.Empty when the text lacks
        /// the root prefix or no element has an id.
        /// </summary>
        public static Guid GetID(string xmlMessage)
        {
            XMLMessageParser parser = new();
            XMLParseTagWithFields parseTagWithFields = new();
            parser.StartTagAction = parseTagWithFields.StartTagForIDAction;
            bool success = parser.Parse(xmlMessage);
            return success ? parseTagWithFields.m_id : Guid.Empty;
        }
        /// <summary>
        /// Creates an empty XMLMessage only capable to send typed attributes on a path e.g /landmark/#key/attribute/type/value/
        /// </summary>
        /// <returns></returns>
        public static XMLMessage ForAttribute() 
        { 
            XMLMessage ret = new XMLMessage();
            // Clearing removes the root and version text the constructor wrote. Setting the flag
            // keeps ToString from adding closing tags.
            ret.sbuild.Clear();
            ret.m_endmessageCalled = true;
            return ret;
        }

        bool m_endmessageCalled = false;
    }
}
