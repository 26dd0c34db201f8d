/*
 * Reads a Miraculix XML export in one forward pass into a MiraculixStandardModel. The top-level
 * loop reacts to exportdata, project and section start elements wherever they occur. Project and
 * section are each handed to a parse method that consumes nodes up to its own end tag, descending
 * into documents/document or sectioninspection/sectionobservation children. Other elements become
 * named field values through GetValue, which records their attributes and the text that follows
 * them. Element names are matched exactly as written in the constants.
 */
using System.Xml;
using TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Entities;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Infrastructure
{
    public class MiraculixXmlReader
    {
        public virtual MiraculixStandardModel Read(string path)
        {
            return ReadWholeXmlFile(path);
        }

        private MiraculixStandardModel ReadWholeXmlFile(string path)
        {
            var result = new MiraculixStandardModel();

            using (var reader = new XmlTextReader(path))
            {
                // With no resolver, the reader does not fetch external entities or DTD references.
                reader.XmlResolver = null;

                while (reader.Read())
                {
                    if (reader.IsStartElement())
                    {
                        switch (reader.Name)
                        {
                            // Only the two attributes are read; the reader stays on the element,
                            // so its children still reach this loop.
                            case EXPORT_DATA:
                                result.DistanceUnit = reader.GetAttribute(DISTANCE_UNIT);
                                result.CnamePrefix = reader.GetAttribute(CNAME_PREFIX);
                                break;

                            case PROJECT:
                                result.Project = ParseProject(reader);
                                break;

                            case SECTION:
                                // Sections are appended in document order; ParseSection returns at
                                // its end tag, so this loop resumes after it.
                                result.Sections.Add(ParseSection(reader));
                                break;
                        }
                    }
                }
            }

            return result;
        }

        private MiraculixObjectData ParseProject(XmlTextReader xmlReader)
        {
            // Returns once the matching end tag is reached; the final return covers input that
            // ends before that tag.
            var result = new MiraculixObjectData(PROJECT);

            while (xmlReader.Read())
            {
                if (xmlReader.IsStartElement())
                {
                    if (xmlReader.Name == DOCUMENTS)
                    {
                        result.Children.Add(ParseProjectDocuments(xmlReader));
                    }
                    else
                    {
                        GetValue(xmlReader, result);
                    }
                }
                else if (xmlReader.NodeType == XmlNodeType.EndElement && xmlReader.Name == PROJECT)
                {
                    return result;
                }
            }

            return result;
        }

        private void GetValue(XmlTextReader xmlReader, MiraculixObjectData result)
        {
            // The name is captured first because stepping through attributes changes reader.Name.
            var fieldName = xmlReader.Name;
            var objectValue = new MiraculixObjectValue();
            // attributes
            if ( xmlReader.HasAttributes )
            {
                // All attributes go into the value's attribute map, then MoveToElement puts the
                // reader back on the element so the next Read continues from there.
                while ( xmlReader.MoveToNextAttribute() )
                {
                    objectValue.AddAttribute(xmlReader.Name, xmlReader.Value);
                }
                xmlReader.MoveToElement();
            }
            // Only a text node directly after the start tag counts as the value: "<x>5</x>" gives
            // "5", while an element with no text right after its start tag gives null.
            xmlReader.Read();

            var value = xmlReader.NodeType == XmlNodeType.Text ? xmlReader.Value : null;
            objectValue.Value = value;

            // If a field name repeats within one object, the first occurrence is kept and later
            // ones are dropped.
            if (!result.Values.ContainsKey(fieldName))
            {
                result.Values.Add(fieldName, objectValue);
            }
        }

        /// <summary>
        /// Document elements become children; any other element read inside documents is stored as
        /// a field of the documents object.
        /// </summary>
        private MiraculixObjectData ParseProjectDocuments(XmlTextReader xmlReader)
        {
            var result = new MiraculixObjectData(DOCUMENTS);

            while (xmlReader.Read())
            {
                if (xmlReader.IsStartElement())
                {
                    if (xmlReader.Name == DOCUMENT)
                    {
                        result.Children.Add(ParseProjectDocument(xmlReader));
                    }
                    else
                    {
                        GetValue(xmlReader, result);
                    }
                }
                else if (xmlReader.NodeType == XmlNodeType.EndElement && xmlReader.Name == DOCUMENTS)
                {
                    return result;
                }
            }

            return result;
        }

        private MiraculixObjectData ParseProjectDocument(XmlTextReader xmlReader)
        {
            var result = new MiraculixObjectData(DOCUMENT);

            while (xmlReader.Read())
            {
                if (xmlReader.IsStartElement())
                {
                    GetValue(xmlReader, result);
                }
                else if (xmlReader.NodeType == XmlNodeType.EndElement && xmlReader.Name == DOCUMENT)
                {
                    return result;
                }
            }

            return result;
        }

        private MiraculixObjectData ParseSection(XmlTextReader xmlReader)
        {
            var result = new MiraculixObjectData(SECTION);

            while (xmlReader.Read())
            {
                if (xmlReader.IsStartElement())
                {
                    // Inspections become children; every other element read here is stored as a
                    // field of the section object.
                    if (xmlReader.Name == SECTION_INSPECTION)
                    {
                        result.Children.Add(ParseSectionInspection(xmlReader));
                    }
                    else
                    {
                        GetValue(xmlReader, result);
                    }
                }
                else if (xmlReader.NodeType == XmlNodeType.EndElement && xmlReader.Name == SECTION)
                {
                    return result;
                }
            }

            return result;
        }

        private MiraculixObjectData ParseSectionInspection(XmlTextReader xmlReader)
        {
            var result = new MiraculixObjectData(SECTION_INSPECTION);

            while (xmlReader.Read())
            {
                if (xmlReader.IsStartElement())
                {
                    if (xmlReader.Name == SECTION_OBSERVATION)
                    {
                        result.Children.Add(ParseSectionObservation(xmlReader));
                    }
                    else
                    {
                        GetValue(xmlReader, result);
                    }
                }
                else if (xmlReader.NodeType == XmlNodeType.EndElement && xmlReader.Name == SECTION_INSPECTION)
                {
                    return result;
                }
            }

            return result;
        }

        /// <summary>
        /// Observations have no children of their own; all their elements become field values of a
        /// single object.
        /// </summary>
        private MiraculixObjectData ParseSectionObservation(XmlTextReader xmlReader)
        {
            var result = new MiraculixObjectData(SECTION_OBSERVATION);

            while (xmlReader.Read())
            {
                if (xmlReader.IsStartElement())
                {
                    GetValue(xmlReader, result);
                }
                else if (xmlReader.NodeType == XmlNodeType.EndElement && xmlReader.Name == SECTION_OBSERVATION)
                {
                    return result;
                }
            }

            return result;
        }
        
        private const string PROJECT = "project";
        private const string SECTION = "section";
        private const string SECTION_INSPECTION = "sectioninspection";
        private const string SECTION_OBSERVATION = "sectionobservation";
        private const string DOCUMENTS = "documents";
        private const string DOCUMENT = "document";
        private const string EXPORT_DATA = "exportdata";
        private const string DISTANCE_UNIT = "distanceunit";
        private const string CNAME_PREFIX = "cnameprefix";
    }
}
