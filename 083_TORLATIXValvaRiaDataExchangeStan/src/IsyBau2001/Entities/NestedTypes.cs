/*
 * Defines the XML serialization types for IsyBau 2001 film data, plus the 2001 model.
 * XmlSerializer maps the members of OffsetType and FilmType to unqualified child elements, and
 * maps two FilmType properties to attributes. Each list property is written as repeated sibling
 * elements with no wrapper element. IsyBau2001StandardModel inherits everything from the 0196
 * model and adds FileZf.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBau0196.Entities;


namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBau2001.Entities
{
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class OffsetType 
    {
        /// <summary>
        /// Both frame numbers are string properties marked with the XML Schema integer type, not
        /// numeric properties.
        /// </summary>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = "integer")]
        public string TcFrameNr { get; set; }

        [XmlElement("MPEGFrameNr", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = "integer")]
        public string MpegFrameNr { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class FilmType 
    {
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public FrameType Frame { get; set; }

        /// <summary>
        /// Repeated Offset elements are collected into this list in document order.
        /// </summary>
        [XmlElement("Offset", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public List<OffsetType> Offset { get; set; }

        [XmlElement("Datendatei", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Datendatei { get; set; }

        [XmlElement("AbwassertechnischeAnlage", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public List<AbwassertechnischeAnlageType> AbwassertechnischeAnlage { get; set; }

        [XmlAttribute]
        public string Filmname { get; set; }

        [XmlAttribute]
        public string Datentraeger { get; set; }
    }

    public class IsyBau2001StandardModel : IsyBau0196StandardModel
    {
        public Identifikation FileZf { get; set; }
    }
}
