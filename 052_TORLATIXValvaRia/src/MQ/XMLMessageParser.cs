/*
 * Walks a wcmessage text with XmlReader and hands the reader to StartTagAction at every element
 * start. After the reader is closed it calls EndParseAction once. Both actions default to no-op
 * methods, and the static ParseWith helpers build a parser and run it on UTF-8 bytes in one call.
 */
using System;
using System.IO;
using System.Xml;

namespace TORLATIX.ValvaRia.MQ
{
    /// <summary>
    /// Parser to parse a XML message with the root node &lt;wcmessage&gt;.
    /// </summary>
    public class XMLMessageParser
    {
        /// <summary>
        /// Invoked without a null check, so assigning null makes Parse throw at the first element.
        /// </summary>
        public Action<XmlReader> StartTagAction;
        public Action EndParseAction;
        public XMLMessageParser()
        {
            StartTagAction = StartTagDummy;
            EndParseAction = EndParseDummy;
        }
        public XMLMessageParser(Action<XmlReader> startTagAction) : this()
        {
            StartTagAction = startTagAction;
        }
        public XMLMessageParser(Action<XmlReader> startTagAction, Action endParseAction) : this(startTagAction)
        {
            EndParseAction = endParseAction;
        }
        public bool Parse(byte[] data) { return Parse(System.Text.Encoding.UTF8.GetString(data)); }
        public bool Parse(string xml)
        {
            // The test is on the exact leading text. Leading whitespace, an XML declaration or
            // attributes on the root give false without calling either action.
            if (!xml.StartsWith("<xml><wcmessage>"))
                return false;
            using (XmlReader reader = XmlReader.Create(new StringReader(xml)))
            {
                while (reader.Read())
                {
                    if (reader.NodeType != XmlNodeType.Element) continue;
                    // The action gets the live reader and may advance it. This loop resumes after
                    // whatever the action has consumed.
                    StartTagAction(reader);
                }
            }
            // Reached only when reading finished. An XmlException from malformed input propagates
            // and skips this call.
            EndParseAction();
            return true;
        }
        protected void StartTagDummy(XmlReader reader) { }
        protected void EndParseDummy() { }
        #region utilityFunctions
        public static bool ParseWith(byte[] data, Action<XmlReader> startTagAction)
        {
            return new XMLMessageParser(startTagAction)
                .Parse(data);
        }
        public static bool ParseWith(byte[] data, Action<XmlReader> startTagAction, Action endParseAction)
        {
            return new XMLMessageParser(startTagAction, endParseAction)
                .Parse(data);
        }
        #endregion utilityFunctions
    }
}
