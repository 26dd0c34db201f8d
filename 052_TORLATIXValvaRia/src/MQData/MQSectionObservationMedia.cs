/*
 * Maps a record that attaches a type and a file name to an observation key, moving it between its
 * table, XML messages and YAML dumps. It follows the same pattern as the measurement entity.
 * Transmitted setters flag changes by name, and the YAML aliases route through those setters.
 * WriteFields emits RN plus the flagged fields, and both ParseField overloads fill backing fields
 * and flag them.
 */
using System;
using System.Xml;
using TORLATIX.ValvaRia.MQ;
using TORLATIX.ValvaRia.MQ.MQData;

namespace TORLATIX.ValvaRia.MQData
{
    public class MQSectionObservationMedia : MQEntity
    {
        public static readonly string sXMLTag   = "SectionObservationMedia";
        public static readonly string sTableName = "SECOBSMM";

        public MQSectionObservationMedia() {}

        public override string GetXMLTag()   { return sXMLTag; }
        public override string GetTableName() { return sTableName; }
        public static MQEntity Factory()     { return new MQSectionObservationMedia(); }

        /// <summary>
        /// Wraps the inherited m_id without calling modified, so the key is never flagged and never
        /// written by WriteFields.
        /// </summary>
        [MQCopy] public Guid OMM_PK { get { return m_id; } set { m_id = value; } }

        private Guid m_OMM_Observation_FK;
        /// <summary>
        /// The observation key is a non-nullable Guid, so it always holds a value and its YAML
        /// alias needs no conversion.
        /// </summary>
        [MQTransmit] public Guid OMM_Observation_FK { get { return m_OMM_Observation_FK; } set { m_OMM_Observation_FK = value; modified("OMM_Observation_FK"); } }
        [MQYaml] public Guid Observation_ref { get { return m_OMM_Observation_FK; } set { OMM_Observation_FK = value; } }

        private string m_OMM_Type;
        [MQTransmit] public string OMM_Type { get { return m_OMM_Type; } set { m_OMM_Type = value; modified("OMM_Type"); } }
        [MQYaml] public string Type { get { return m_OMM_Type; } set { OMM_Type = value; } }

        private string m_OMM_FileName;
        [MQTransmit] public string OMM_FileName { get { return m_OMM_FileName; } set { m_OMM_FileName = value; modified("OMM_FileName"); } }
        [MQYaml] public string FileName { get { return m_OMM_FileName; } set { OMM_FileName = value; } }

        public override void WriteFields(XMLMessage xmlMessage)
        {
            // RN is always written; the three data fields follow only if flagged since tracking
            // began.
            xmlMessage.WriteAttribute("RN", RecalculationNeeded);
            if (IsFieldModified("OMM_Observation_FK")) xmlMessage.WriteAttribute("OMM_Observation_FK", OMM_Observation_FK);
            if (IsFieldModified("OMM_Type"))           xmlMessage.WriteAttribute("OMM_Type", OMM_Type);
            if (IsFieldModified("OMM_FileName"))       xmlMessage.WriteAttribute("OMM_FileName", OMM_FileName);
        }

        /// <summary>
        /// Writes backing fields directly and flags each one by hand. RN is not flagged, and
        /// unknown names, OMM_PK included, are ignored.
        /// </summary>
        public override void ParseField(string fieldName, XmlReader reader)
        {
            switch (fieldName)
            {
                case "RN":                      { bool b; ReadContentAs(out b, reader); RecalculationNeeded = b; } break;
                case "OMM_Observation_FK":      { ReadContentAs(out m_OMM_Observation_FK, reader); modified("OMM_Observation_FK"); } break;
                case "OMM_Type":                { ReadContentAs(out m_OMM_Type, reader); modified("OMM_Type"); } break;
                case "OMM_FileName":            { ReadContentAs(out m_OMM_FileName, reader); modified("OMM_FileName"); } break;
            }
        }

        /// <summary>
        /// Same cases as the XmlReader overload, read from a string; the two must stay in step.
        /// </summary>
        public override void ParseField(string fieldName, string content)
        {
            switch (fieldName)
            {
                case "RN":                      { bool b; ReadContentAs(out b, content); RecalculationNeeded = b; } break;
                case "OMM_Observation_FK":      { ReadContentAs(out m_OMM_Observation_FK, content); modified("OMM_Observation_FK"); } break;
                case "OMM_Type":                { ReadContentAs(out m_OMM_Type, content); modified("OMM_Type"); } break;
                case "OMM_FileName":            { ReadContentAs(out m_OMM_FileName, content); modified("OMM_FileName"); } break;
            }
        }

        public override object this[string fieldName]
        {
            get
            {
                switch (fieldName)
                {
                    case "OMM_PK":                   return OMM_PK;
                    case "OMM_Observation_FK":       return OMM_Observation_FK;
                    case "OMM_Type":                 return OMM_Type;
                    case "OMM_FileName":             return OMM_FileName;
                    // An unknown name returns null, which is indistinguishable from a null
                    // OMM_Type or OMM_FileName.
                    default:                         return null;
                }
            }
            set
            {
                switch (fieldName)
                {
                    case "OMM_PK":                   OMM_PK = Converter.ToGuidOrEmpty(value); break;
                    // Both key fields use ToGuidOrEmpty because neither is nullable.
                    case "OMM_Observation_FK":       OMM_Observation_FK = Converter.ToGuidOrEmpty(value); break;
                    // The as operator turns any non-string value into null rather than its text.
                    case "OMM_Type":                 OMM_Type = value as string; break;
                    case "OMM_FileName":             OMM_FileName = value as string; break;
                }
            }
        }
    }
}
