/*
 * Holds the auto-create-connection settings and reads and writes them as XML by hand through
 * IXmlSerializable, so XmlSerializer defers entirely to ReadXml and WriteXml rather than mapping
 * the properties itself. ReadXml walks every element, takes the text after each known tag and
 * converts booleans with Convert.ToBoolean. It hands each Pattern element to
 * NamingPatternModel.ReadXml. WriteXml emits the same element names, so a written file reads back
 * to the same values. When a document contains none of the four length and direction elements,
 * ReadXml falls back to Downstream with 2D length.
 */
using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using TORLATIX.App.ValvaRia.Logic.AutoCreateLateral.Infrastructure;

namespace TORLATIX.ValvaRia.LOGIC.AutoCreateLateral
{
    [Serializable]
    [XmlRoot("Settings")]
    public class SettingsModel : IXmlSerializable
    {
        public string SelectedPatternName { get; set; }
        public bool TriggerAfterLateralAutocreation { get; set; }
        public bool UseConnectionType { get; set; }

        public bool Length2D { get; set; }
        public bool Length3D { get; set; }
        public bool Downstream { get; set; }
        public bool Upstream { get; set; }

        /// <summary>
        /// The Pattern element name is produced and expected by WriteXml and ReadXml themselves.
        /// </summary>
        [XmlArrayItem("Pattern")]
        public NamingPatternModel[] AvailablePatterns { get; set; }

        #region IXmlSerializable members

        /// <summary>
        /// Returning null is the accepted value for IXmlSerializable, and XmlSerializer needs no
        /// schema here.
        /// </summary>
        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            // The two flags track whether any direction element (Downstream or Upstream) or any
            // length element (Length2D or Length3D) was seen; each stays true only while its pair
            // is absent.
            var isUpLengthInitialized = true;
            var is3Dprojection = true;
            while (reader.Read())
                if (reader.NodeType == XmlNodeType.Element)
                {
                    var tag = reader.Name;
                    // Steps from the start tag onto its text content so ReadContentAsString
                    // returns the value, for example "True" for Length2D.
                    reader.Read();
                    switch (tag)
                    {
                        case "SelectedPatternName":
                            SelectedPatternName = reader.ReadContentAsString();
                            break;
                        case "TriggerAfterLateralAutocreation":
                            TriggerAfterLateralAutocreation = Convert.ToBoolean(reader.ReadContentAsString());
                            break;
                        case "UseConnectionType":
                            UseConnectionType = Convert.ToBoolean(reader.ReadContentAsString());
                            break;
                        case "Length2D":
                            is3Dprojection = false;
                            Length2D = Convert.ToBoolean(reader.ReadContentAsString());
                            break;
                        case "Length3D":
                            is3Dprojection = false;
                            Length3D = Convert.ToBoolean(reader.ReadContentAsString());
                            break;
                        case "Downstream":
                            isUpLengthInitialized = false;
                            Downstream = Convert.ToBoolean(reader.ReadContentAsString());
                            break;
                        case "Upstream":
                            isUpLengthInitialized = false;
                            Upstream = Convert.ToBoolean(reader.ReadContentAsString());
                            break;
                        case "AvailablePatterns":
                            var patternsList = new System.Collections.Generic.List<NamingPatternModel>();
                            // Loops while the reader sits on a Pattern element. Each
                            // NamingPatternModel.ReadXml call is what moves the reader on, so it
                            // must leave the reader beyond its own Pattern or this loop would not
                            // end.
                            while (reader.Name == "Pattern")
                            {
                                var model = new NamingPatternModel();
                                model.ReadXml(reader);
                                patternsList.Add(model);
                            }

                            AvailablePatterns = patternsList.ToArray();
                            break;
                    }
                }

            // Defaults apply only if all four elements were missing. A file holding just
            // Length3D=True clears is3Dprojection, so Downstream and Length2D stay false.
            if (isUpLengthInitialized && is3Dprojection)
            {
                Downstream = true;
                Length2D = true;
            }
        }

        public void WriteXml(XmlWriter writer)
        {
            // XmlSerializer writes the Settings root, so only the children are written here.
            // Booleans go out as "True"/"False" from ToString, which Convert.ToBoolean accepts on
            // reading.
            writer.WriteElementString("SelectedPatternName", SelectedPatternName);
            writer.WriteElementString("TriggerAfterLateralAutocreation", TriggerAfterLateralAutocreation.ToString());
            writer.WriteElementString("UseConnectionType", UseConnectionType.ToString());
            writer.WriteElementString("Length2D", Length2D.ToString());
            writer.WriteElementString("Length3D", Length3D.ToString());
            writer.WriteElementString("Downstream", Downstream.ToString());
            writer.WriteElementString("Upstream", Upstream.ToString());

            writer.WriteStartElement("AvailablePatterns");
            // AvailablePatterns must be non-null here, because foreach over null throws. Each
            // pattern gets its own Pattern wrapper, and pattern.WriteXml fills only its content.
            foreach (var pattern in AvailablePatterns)
            {
                writer.WriteStartElement("Pattern");
                pattern.WriteXml(writer);
                writer.WriteEndElement();
            }

            writer.WriteEndElement();
        }

        #endregion
    }
}
