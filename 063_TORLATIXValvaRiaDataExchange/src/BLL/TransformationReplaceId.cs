/*
 * Replaces every text value ending in "_ID" in an XML file with a fresh GUID string and returns
 * the old-to-new map. Replace reads the file twice. The first pass uses MapId to collect the
 * values. The second streams each node through WriteShallowNode into a new file in the same
 * folder, swapping mapped text via ChangeId. The new file then takes the original's place.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.XPath;
using TORLATIX.Core;
using System.IO;

namespace TORLATIX.ValvaRia.DataExchange.BLL
{
    public class TransformationReplaceId
    {
        public Dictionary<string, string> Replace(string file)
        {
            var mapping = new Dictionary<string, string>();
            var settings = new XmlReaderSettings();
            // DTDs are parsed, but with no resolver no external resources are fetched. Turning
            // CheckCharacters off lets invalid characters through both the reader and the writer.
            settings.DtdProcessing = DtdProcessing.Parse;
            settings.XmlResolver = null;
            settings.CheckCharacters = false;
            using (var reader = XmlReader.Create(file, settings))
            {
                // Skips the prologue; only text nodes matter in this pass.
                reader.MoveToContent();
                while (reader.Read())
                {
                    MapId(reader, mapping);
                }

            }

            var writersettings = new XmlWriterSettings();
            writersettings.Indent = true;
            
            writersettings.CheckCharacters = false;

            var fileInfoOldFile = new FileInfo(file);
            // A GUID name keeps the temporary file from clashing with other files in the folder.
            var newFile = Path.Combine(fileInfoOldFile.DirectoryName, Guid.NewGuid().ToString());
            using (var reader = XmlReader.Create(file, settings))
            {
                using (var writer = XmlWriter.Create(newFile, writersettings))
                {
                    while (reader.Read())
                        WriteShallowNode(reader, writer, mapping);
                }
            }

            // The original is deleted only after the new file is fully written and closed.
            File.Delete(file);
            File.Move(newFile, file);
            return mapping;
        }

        

        /// <summary>
        /// Values not in the map pass through unchanged.
        /// </summary>
        private static string ChangeId(string oldValue, Dictionary<string, string> idList)
        {
            if (idList.ContainsKey(oldValue))
            {
                return idList[oldValue];
            }
            return oldValue;
        }

        private void MapId(XmlReader reader, Dictionary<string, string> result)
        {
            if (reader.NodeType == XmlNodeType.Text)
            {
                string value = reader.Value;
                // The suffix test ignores case, so "pipe_id" and "_ID" itself both match.
                // Attribute values and CDATA are never mapped. Each distinct value gets one GUID,
                // so every repeat of "Pipe_ID" receives the same new id.
                if(value.Length >= 3 && value.Substring(value.Length - 3).ToUpperInvariant() == "_ID")
                {
                    if(!result.ContainsKey(value))
                        result.Add(value, Guid.NewGuid().ToString());
                }
            }
        }
        
        /// <summary>
        /// Copies only the current node, so the read loop must call it for every node in order. An
        /// element's end tag comes from its own EndElement node, except for empty elements, which
        /// are closed here.
        /// </summary>
        private static void WriteShallowNode(XmlReader reader, XmlWriter writer, Dictionary<string, string> dict)
        {
            if (reader == null)
                throw new System.ArgumentNullException("reader");

            if (writer == null)
                throw new System.ArgumentNullException("writer");

            switch (reader.NodeType)
            {
                case XmlNodeType.Element:
                    writer.WriteStartElement(reader.Prefix, reader.LocalName, reader.NamespaceURI);
                    writer.WriteAttributes(reader, true);
                    if (reader.IsEmptyElement)
                        writer.WriteEndElement();
                    break;

                case XmlNodeType.Text:
                    writer.WriteString(ChangeId(reader.Value, dict));
                    break;

                case XmlNodeType.Whitespace:
                case XmlNodeType.SignificantWhitespace:
                    writer.WriteWhitespace(reader.Value);
                    break;

                case XmlNodeType.CDATA:
                    writer.WriteCData(reader.Value);
                    break;

                case XmlNodeType.EntityReference:
                    writer.WriteEntityRef(reader.Name);
                    break;

                case XmlNodeType.XmlDeclaration:
                case XmlNodeType.ProcessingInstruction:
                    // The XML declaration is passed on as a processing instruction named "xml".
                    writer.WriteProcessingInstruction(reader.Name, reader.Value);
                    break;

                case XmlNodeType.DocumentType:
                    writer.WriteDocType(reader.Name, reader.GetAttribute("PUBLIC"), reader.GetAttribute("SYSTEM"), reader.Value);
                    break;

                case XmlNodeType.Comment:
                    writer.WriteComment(reader.Value);
                    break;

                case XmlNodeType.EndElement:
                    // Always writes a full end tag, so an element read as <a></a> keeps that form.
                    writer.WriteFullEndElement();
                    break;
            }
        }
    }
}
