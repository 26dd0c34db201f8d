/*
 * Writes MQEntity objects as XML through XMLMessage and reads them back with XmlReader. Every
 * message wraps its entities in an element named after the command. Each entity writes its own
 * start tag from GetXMLTag with its m_id, then its fields via WriteFields, then the matching end
 * tag. Reading creates instances of the caller-supplied type and lets ReadFromXML fill them, so
 * that type needs a public parameterless constructor.
 */
using TORLATIX.ValvaRia.MQData;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace TORLATIX.ValvaRia.MQ.Serialization
{
    public class XmlMessageSerializer : IMessageSerializer
    {
        public string ContentType => "application/xml";
        public string SerializeEntity(string command, MQEntity entity)
        {
            var messageBuilder = new XMLMessage(1000);
            messageBuilder.WriteStartTag(command);
            // A null entity yields an envelope holding only the command element.
            if (entity != null)
            {
                messageBuilder.WriteLine();
                messageBuilder.WriteStartTag(entity.GetXMLTag(), entity.m_id);
                entity.WriteFields(messageBuilder);
                messageBuilder.WriteEndTag(entity.GetXMLTag());
            }
            messageBuilder.WriteLine();
            messageBuilder.WriteEndTag(command);
            messageBuilder.WriteLine();
            messageBuilder.EndMessage();

            return messageBuilder.ToString();
        }

        public string SerializeEntities(string command, IEnumerable<MQEntity> entities)
        {
            var messageBuilder = new XMLMessage(1000);
            messageBuilder.WriteStartTag(command);
            foreach (var entity in entities)
            {
                messageBuilder.WriteLine();
                messageBuilder.WriteStartTag(entity.GetXMLTag(), entity.m_id);
                entity.WriteFields(messageBuilder);
                messageBuilder.WriteEndTag(entity.GetXMLTag());
            }
            messageBuilder.WriteLine();
            messageBuilder.WriteEndTag(command);
            messageBuilder.WriteLine();
            messageBuilder.EndMessage();

            return messageBuilder.ToString();
        }
        public string SerializeBatch(IEnumerable<MQEntity> entities, string command, string? batchId = null)
        {
            // Counting the entities enumerates the sequence once before the loop enumerates it
            // again.
            var messageBuilder = new XMLMessage(entities.Count() * 300);
            messageBuilder.WriteStartTag(command);
            foreach (var entity in entities)
            {
                // Unlike SerializeEntities, no line break is written before each entity.
                messageBuilder.WriteStartTag(entity.GetXMLTag(), entity.m_id);
                entity.WriteFields(messageBuilder);
                messageBuilder.WriteEndTag(entity.GetXMLTag());
            }
            // The batch id goes after all entities, still inside the command element, and only
            // when one is given.
            if (batchId != null)
            {
                messageBuilder.Write($"<BatchId>{batchId}</BatchId>");
            }
            messageBuilder.WriteEndTag(command);
            messageBuilder.WriteLine();
            messageBuilder.EndMessage();

            return messageBuilder.ToString();
        }

        public MQEntity DeserializeEntity(string serializedData, Type entityType)
        {
            var entity = (MQEntity)Activator.CreateInstance(entityType)!;
            using var reader = new StringReader(serializedData);
            // The reader is handed over before its first Read, so positioning is left to
            // ReadFromXML.
            using var xmlReader = XmlReader.Create(reader);
            entity.ReadFromXML(xmlReader);
            return entity;
        }

        public IEnumerable<MQEntity> DeserializeEntities(string serializedData, Type entityType)
        {
            var entities = new List<MQEntity>();
            using var reader = new StringReader(serializedData);
            using var xmlReader = XmlReader.Create(reader);
            while (xmlReader.Read())
            {
                // An element matches when its name ends the type name, ignoring case. For type
                // WCNode, both WCNode and node match, so a command element whose name is such a
                // suffix is also taken as an entity. After a match, the loop resumes from wherever
                // ReadFromXML left the reader.
                if (xmlReader.NodeType == XmlNodeType.Element && entityType.Name.EndsWith(xmlReader.Name, StringComparison.OrdinalIgnoreCase))
                {
                    var entity = (MQEntity)Activator.CreateInstance(entityType)!;
                    entity.ReadFromXML(xmlReader);
                    entities.Add(entity);
                }
            }
            return entities;
        }

        public string CreateTag(string tagName, IDictionary<string, object> attributes)
        {
            var element = new XElement(tagName);
            foreach (var attr in attributes)
            {
                // A null value becomes an empty attribute instead of being omitted.
                element.SetAttributeValue(attr.Key, attr.Value?.ToString() ?? string.Empty);
            }
            // DisableFormatting keeps the element on one line with no indentation.
            return element.ToString(SaveOptions.DisableFormatting);
        }
    }
}
