/*
 * Base for objects filled from one XML element. ReadFromXML records the element's name and
 * attributes and takes id and related GUIDs from them. It then reads on to the matching end tag,
 * handing each child element to the virtual ParseField and ParseFieldDone hooks, which do nothing
 * here, with fieldParsingStart and fieldParsingEnd around the walk. The protected ReadContentAs
 * overloads turn element text into typed values, giving -999-style sentinels or null when text
 * does not parse, and they accept ',' as a decimal separator. ToYaml writes kind, id and related
 * as one YAML list item.
 */
using System;
using System.Linq;
using System.Xml;
using System.Collections.Generic;
using TORLATIX.ValvaRia.SDK.GIS.Logging;

namespace TORLATIX.ValvaRia.MQ
{
    /// <summary>
    /// XMLParseTag uses Actions for Read() which allows to use a Parser
    /// </summary>
    public class XMLParseTagWithFields
    {
        public Guid m_id = Guid.Empty;
        public Guid m_related = Guid.Empty;
        public string m_xmltag;
        /// <summary>
        /// Holds the attributes of the most recent element that had any. Elements without
        /// attributes leave the previous entries in place.
        /// </summary>
        public Dictionary<string, string> m_attributes = new();
        /// <summary>
        /// The base returns the current m_xmltag, so the resets in ReadFromXML change nothing
        /// unless a subclass overrides this.
        /// </summary>
        public virtual string GetXMLTag() { return m_xmltag; }
        /// <summary>
        /// new Guid throws FormatException when the text is not a GUID.
        /// </summary>
        public void SetID(string guidStr) { m_id = new Guid(guidStr); }
        public void SetRelated(string guidStr) { m_related = new Guid(guidStr); }
        #region ParsingOptions
        protected virtual void fieldParsingStart() { }
        protected virtual void fieldParsingEnd() { }
        public virtual string ToYaml()
        {
            // For example, the output looks like "- kind: tag\r\n  id: guid\r\n". The id is always
            // written, even when it is Guid.Empty, while related is written only when it is set.
            string ret = YamlField("kind", m_xmltag, "- ");
            ret += YamlField("id", m_id, "  ");
            if (m_related != Guid.Empty)
                ret += YamlField("related", m_related, "  ");
            return ret;
        }
        /// <summary>
        /// Hook for subclasses to replace a value before YamlField formats it. The base passes it
        /// through unchanged.
        /// </summary>
        protected virtual object YamlFieldModifyObj(object obj) { return obj; }
        protected string YamlField(string name, object obj, string prefix = "  ")
        {
            obj = YamlFieldModifyObj(obj);
            // Null prints as null, and any other value uses its ToString.
            return $"{prefix}{name}: {(obj == null ? "null" : obj)}\r\n";
        }
        #endregion ParsingOptions

        #region StreamParser
        /// <summary>
        /// This method is automatic from the XMLParser. 
        /// It passes the generic reader variable whenever no XML element is found but an EndElement.
        /// If you found an EndElement and handled an important fields then you have to update some variables.
        /// Note: you have to pass them by reference and you have to update them inside the if clauses if (reader.Name == m_xmltag), otherwise they will be NULL at comparison in parent comparison!
        /// </summary>
        /// <param name="reader"></param>
        public void ReadFromXML(XmlReader reader)
        {
            // The reader must be on the element's start tag, because this name is the one the loop
            // later waits for as an end tag.
            m_xmltag = reader.Name;
            ParseAttributes(reader, m_attributes);
            // id-atttribute objects are created directly after reading id/related attribute:
            // note: field parsing will not override id and related
            if (m_attributes.TryGetValue("id", out string guidstr))
                SetID(guidstr);
            if (m_attributes.TryGetValue("related", out guidstr))
                SetRelated(guidstr);
            fieldParsingStart();
            // A self-closing element has no content and no end tag. Reading on from here would
            // consume its siblings, so the walk ends at once.
            if (reader.NodeType == XmlNodeType.Element && reader.IsEmptyElement)
            {
                m_xmltag = GetXMLTag();
                fieldParsingEnd();
                return;
            }
            // When no matching end tag turns up, the loop runs until the reader is exhausted.
            while (reader.Read())
            {
                System.Xml.XmlNodeType nType = reader.NodeType;
                switch (nType)
                {
                    case XmlNodeType.Element:
                        {
                            string fieldName = reader.Name;
                            // Each child's attributes replace m_attributes, so overrides can read
                            // them in ParseField.
                            ParseAttributes(reader, m_attributes);
                            // For a non-empty child the reader moves one node onto its content,
                            // usually text, so ParseField can call ReadContentAsString. An empty
                            // child leaves the reader on the element.
                            if (!reader.IsEmptyElement)
                                reader.Read();
                            // some field types are dyn-objects like articles, features, navigations,...
                            // we pass these here directly and fieldName decides, which entity will be filled with values:
                            ParseField(fieldName, reader);
                            // Called after every child, even when ParseField consumed nothing.
                            ParseFieldDone(fieldName);
                            break;
                        }
                    case XmlNodeType.EndElement:
                        {
                            // End tags are matched by name only, so the first end tag with this
                            // name ends the walk, even one closing a nested element of the same
                            // name.
                            if (reader.Name == m_xmltag)
                            {
                                m_xmltag = GetXMLTag(); // reset tag, because in PhotoReport object a ContentRef has the same tag
                                fieldParsingEnd();
                                return;
                            }
                            break;
                        }
                }
            }
        }
        /// <summary>
        /// Attributes are replaced only when the node is an element that has attributes.
        /// MoveToElement returns the reader from the last attribute to the element, so
        /// IsEmptyElement and Read work on the element afterwards.
        /// </summary>
        protected void ParseAttributes(XmlReader reader, Dictionary<string, string> attributes)
        {
            if (reader.NodeType == XmlNodeType.Element)
            {
                if (reader.HasAttributes)
                {
                    attributes.Clear();
                    while (reader.MoveToNextAttribute())
                    {
                        attributes.Add(reader.Name, reader.Value);
                    }
                    reader.MoveToElement();
                }
            }
        }
        /// <summary>
        /// Special action for parser in XMLMessage for obtaining the ID of the received Message.
        /// Important note: The XMLMessageParser expects something like this in return values:
        /// '(xml => xml.StartTag(m_xmltag, (reader) => { ReadFromXML(reader); })' of special Command objects 
        /// </summary>
        /// <param name="reader"></param>
        internal void StartTagForIDAction(XmlReader reader)
        {
            // Elements without attributes are skipped; the root and version elements written by
            // XMLMessage have none. ReadFromXML consumes the whole element, so the parser's loop
            // continues after it.
            if (reader.HasAttributes)
            {
                ReadFromXML(reader);
            }
        }
        /// <summary>
        /// We read through all elements fieldName/content by using ReadContentAs_* methods supporting Guid,double,int,bool,string!
        /// Note: you can place a breakpoint into the reader.Read() loop in this method,
        /// which can give you useful information about all fields and content.
        /// It helps you adding new parser fields when for example C# objects are extended.
        /// </summary>
        /// <param name="fieldName"></param>
        /// <param name="reader"></param>
        public virtual void ParseField(string fieldName, XmlReader reader)
        {
        }
        /// <summary>
        /// Base does nothing; the string-based overloads of ReadContentAs are there for overrides
        /// that pass text in.
        /// </summary>
        public virtual void ParseField(string fieldName, string content)
        {
            // not overriden; for debugging and understanding what is parsed ...
        }
        /// <summary>
        /// Base does nothing; it runs after each child element in ReadFromXML.
        /// </summary>
        public virtual void ParseFieldDone(string fieldName)
        {
        }
        #endregion StreamParser

        #region Readers
        /// <summary>
        /// Failure gives false and Guid.Empty, which the nullable overload turns into null.
        /// </summary>
        protected bool ReadContentAs(out Guid guid, string content)
        {
            if (Guid.TryParse(content, out guid))
                return true;
            guid = Guid.Empty;
            return false;
        }
        /// <summary>
        /// ReadContentAsString consumes the text up to the next markup and moves the reader
        /// forward, so each reader overload must be called once per field.
        /// </summary>
        protected void ReadContentAs(out Guid guid, XmlReader reader)
        {
            ReadContentAs(out guid, reader.ReadContentAsString());
        }
        protected void ReadContentAs(out Guid? guid, string content)
        {
            if (ReadContentAs(out Guid g, content))
                guid = g;
            else guid = null;
        }
        protected void ReadContentAs(out Guid? guid, XmlReader reader)
        {
            ReadContentAs(out guid, reader.ReadContentAsString());
        }
        /// <summary>
        /// Unparsable text, including the "null" marker, gives null.
        /// </summary>
        protected void ReadContentAs(out double? num, string content)
        {
            if (TryStringToDoubleInvariant(content, out double n))
                num = n;
            else num = null;
        }
        protected void ReadContentAs(out double? num, XmlReader reader)
        {
            ReadContentAs(out num, reader.ReadContentAsString());
        }
        /// <summary>
        /// Unparsable text gives sDOUBLE_NULL, so a real -999 reads the same as a failed parse.
        /// </summary>
        protected void ReadContentAs(out double num, string content)
        {
            num = StringToDoubleInvariant(content);
        }
        protected void ReadContentAs(out double num, XmlReader reader)
        {
            ReadContentAs(out num, reader.ReadContentAsString());
        }
        public static double StringToDoubleInvariant(string numstr)
        {
            if (TryStringToDoubleInvariant(numstr, out double n))
                return n;
            else return sDOUBLE_NULL;
        }
        public static readonly double sDOUBLE_NULL = -999.0d;
        public static bool TryStringToDoubleInvariant(string numstr, out double num)
        {
            // The comma-to-point step makes "1,5" read as 1.5, but "1.234,5" turns into "1.234.5"
            // and fails. NumberStyles.Float allows surrounding whitespace, a sign, a decimal point
            // and an exponent, but no thousands separators.
            return Double.TryParse(MakeNumberInvariant(numstr), System.Globalization.NumberStyles.Float, System.Globalization.NumberFormatInfo.InvariantInfo, out num);
        }
        protected void ReadContentAs(out decimal? num, string content)
        {
            if (TryStringToDecimalInvariant(content, out decimal n))
                num = n;
            else num = null;
        }
        protected void ReadContentAs(out decimal? num, XmlReader reader)
        {
            ReadContentAs(out num, reader.ReadContentAsString());
        }
        protected void ReadContentAs(out decimal num, string content)
        {
            // Failure gives sDECIMAL_NULL, in the same way as the double reader.
            if (TryStringToDecimalInvariant(content, out num))
                return;
            num = sDECIMAL_NULL;
        }
        protected void ReadContentAs(out decimal num, XmlReader reader)
        {
            ReadContentAs(out num, reader.ReadContentAsString());
        }
        public static readonly decimal sDECIMAL_NULL = -999.0m;
        public static bool TryStringToDecimalInvariant(string numstr, out decimal num)
        {
            return Decimal.TryParse(MakeNumberInvariant(numstr), System.Globalization.NumberStyles.Float, System.Globalization.NumberFormatInfo.InvariantInfo, out num);
        }
        public static string MakeNumberInvariant(string p)
        {
            // Null becomes the empty string, which fails to parse, so callers get the sentinel or
            // null.
            return p?.Replace(',', '.') ?? "";
        }

        /// <summary>
        /// Int32.TryParse uses NumberStyles.Integer and the current culture. Failure returns false
        /// with sINT_NULL, and the nullable overload then gives null.
        /// </summary>
        protected bool ReadContentAs(out int num, string content)
        {
            if (Int32.TryParse(content, out num))
                return true;
            num = sINT_NULL;
            return false;
        }
        protected void ReadContentAs(out int num, XmlReader reader)
        {
            ReadContentAs(out num, reader.ReadContentAsString());
        }
        public static readonly int sINT_NULL = -999;
        protected void ReadContentAs(out int? num, string content)
        {
            if (ReadContentAs(out int i, content))
                num = i;
            else num = null;
        }
        protected void ReadContentAs(out int? num, XmlReader reader)
        {
            ReadContentAs(out num, reader.ReadContentAsString());
        }
        /// <summary>
        /// Same rules as the int reader, with sLONG_NULL on failure.
        /// </summary>
        protected bool ReadContentAs(out long num, string content)
        {
            if (Int64.TryParse(content, out num))
                return true;
            num = sLONG_NULL;
            return false;
        }
        protected void ReadContentAs(out long num, XmlReader reader)
        {
            ReadContentAs(out num, reader.ReadContentAsString());
        }
        public static readonly long sLONG_NULL = -999L;
        protected void ReadContentAs(out long? num, string content)
        {
            if (ReadContentAs(out long i, content))
                num = i;
            else num = null;
        }
        protected void ReadContentAs(out long? num, XmlReader reader)
        {
            ReadContentAs(out num, reader.ReadContentAsString());
        }
        protected void ReadContentAs(out bool b, string content)
        {
            // Only the exact text "True" gives true, which is what bool.ToString produces through
            // the object writer. "true", "1" and "null" all give false.
            b = content == Boolean.TrueString;
        }
        protected void ReadContentAs(out bool b, XmlReader reader)
        {
            ReadContentAs(out b, reader.ReadContentAsString());
        }
        protected void ReadContentAs(out bool? b, string content)
        {
            // Unlike the plain bool reader, this one keeps the "null" marker apart from false.
            if (content == "null")
            {
                b = null;
                return;
            }
            b = content == Boolean.TrueString;
        }
        protected void ReadContentAs(out bool? b, XmlReader reader)
        {
            ReadContentAs(out b, reader.ReadContentAsString());
        }

        protected void ReadContentAs(out string s, string content)
        {
            // Text is taken verbatim here, with no null marker and no unescaping.
            s = content;
        }
        protected void ReadContentAs(out string s, XmlReader reader)
        {
            string content = reader.ReadContentAsString();
            // The literal null matches the writer's marker for null values. Other text goes
            // through UnescapeXML after the reader has already resolved the document's entities.
            if (content == "null")
                s = null;
            else s = content.UnescapeXML();
        }
        protected bool ReadContentAs(out DateTime date, string content)
        {
            // Tries the "s" sortable pattern first. A bare integer from 1900 to 2099 is then read
            // as the first of January of that year, while 1899 and 2100 fail.
            if (DateTime.TryParseExact(content, "s", System.Globalization.DateTimeFormatInfo.InvariantInfo, System.Globalization.DateTimeStyles.None, out date))
                return true;
            if (Int32.TryParse(content, out int i))
                if (i > 1899 && i < 2100)
                {
                    date = new DateTime(i, 1, 1);
                    return true;
                }
            date = sDATETIME_NULL;
            return false;
        }
        protected void ReadContentAs(out DateTime date, XmlReader reader)
        {
            ReadContentAs(out date, reader.ReadContentAsString());
        }
        /// <summary>
        /// This sentinel lies before any year the integer fallback accepts.
        /// </summary>
        public static readonly DateTime sDATETIME_NULL = new DateTime(1800, 1, 1);
        protected void ReadContentAs(out DateTime? date, string content)
        {
            if (ReadContentAs(out DateTime dt, content))
                date = dt;
            else date = null;
        }
        protected void ReadContentAs(out DateTime? date, XmlReader reader)
        {
            ReadContentAs(out date, reader.ReadContentAsString());
        }
        protected void ReadContentAs(out Dictionary<string, string> dict, XmlReader reader)
        {
            ReadContentAs(out dict, reader.ReadContentAsString());
        }
        protected void ReadContentAs(out Dictionary<string, string> dict, string content)
        {
            // Whitespace-only or empty text gives an empty dictionary, never null.
            dict = new();
            if (string.IsNullOrWhiteSpace(content)) return;
            // This undoes XMLMessage's dictionary writer. For "a\r\n1\r\nb\r\n2\r\n" the whole
            // text is right-trimmed, split on \n, and each line right-trimmed to drop \r, giving
            // a,1,b,2. Trailing spaces in values are lost as well.
            string[] splitted = content.TrimEnd().Split(new string[] { "\n" }, StringSplitOptions.None).Select(s => s.TrimEnd()).ToArray();
            for (int i = 0; i < splitted.Length; i += 2)
            {
                // Lines pair up as key and value, and a later duplicate key overwrites an earlier
                // one. With an odd count, the last key gets an empty value; for example {a:""} is
                // written as "a\r\n\r\n", trimmed to "a", and read back as a→"".
                dict[splitted[i]] = (i + 1) < splitted.Length ? splitted[i + 1] : string.Empty;
            }
        }
        #endregion Readers
    }
}
