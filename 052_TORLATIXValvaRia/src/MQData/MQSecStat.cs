/*
 * Holds one set of named statistic values for an inspection, with a type string and a
 * string-to-string dictionary, and passes it through XML messages and a by-name indexer. Setters
 * flag their field with modified, WriteFields emits RN plus only the flagged fields, and
 * ParseField fills the backing fields and then flags them. The dictionary is held by reference,
 * and only assigning StatValues flags it. Changing entries inside the stored dictionary therefore
 * goes unseen by WriteFields until the property is assigned again.
 */
using TORLATIX.ValvaRia.MQ;
using TORLATIX.ValvaRia.MQ.MQData;
using System;
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.MQData
{
    public class MQSecStat : MQEntity
    {
		public static readonly string sXMLTag = "SecStat";
		public static readonly string sTableName = "SECSTAT";

		/// <summary>
		/// A plain Guid starting at Guid.Empty and unflagged, so a record whose link was never set
		/// carries no STA_Inspection_FK attribute in WriteFields.
		/// </summary>
		private Guid m_STA_Inspection_FK = Guid.Empty;
		private string m_STA_Type;
		/// <summary>
		/// Starts as null and is not created here, so StatValues reads null until it is assigned or
		/// parsed.
		/// </summary>
		private Dictionary<string, string> m_StatValues;

        public MQSecStat()
        {
        }

        public override string GetXMLTag()
        {
            return sXMLTag;
        }

        public override string GetTableName()
        {
		    return sTableName;
        }

        public static MQEntity Factory()
        {
            return new MQSecStat();
        }

		#region API

		[MQCopy]
		public Guid STA_PK { get { return m_id; } set { m_id = value; } }
		[MQTransmit]
		public Guid STA_Inspection_FK { get { return m_STA_Inspection_FK; } set { m_STA_Inspection_FK = value; modified("STA_Inspection_FK"); } }
		[MQTransmit]
		public string STA_Type { get { return m_STA_Type; } set { m_STA_Type = value; modified("STA_Type"); } }
		[MQTransmit]
		public Dictionary<string, string> StatValues { get { return m_StatValues; } set { m_StatValues = value; modified("StatValues"); } }

		#endregion API

        public override void WriteFields(XMLMessage xmlMessage)
        {
  
            xmlMessage.WriteAttribute("RN", RecalculationNeeded);
            if (IsFieldModified("STA_Inspection_FK"))
            {
                xmlMessage.WriteAttribute("STA_Inspection_FK", this.STA_Inspection_FK);
            }
            if (IsFieldModified("STA_Type"))
            {
                xmlMessage.WriteAttribute("STA_Type", this.STA_Type);
            }
            if (IsFieldModified("StatValues"))
            {
                // Passes the whole dictionary to WriteAttribute as one attribute value; ParseField
                // reads it back into a dictionary through ReadContentAs.
                xmlMessage.WriteAttribute("StatValues", this.StatValues);
            }

        }

        /// <summary>
        /// An unknown name is ignored, and RN sets RecalculationNeeded without a modified mark, as
        /// in the string overload below.
        /// </summary>
        public override void ParseField(string fieldName, System.Xml.XmlReader reader)
        {
  
            switch (fieldName)
            {
                case "RN":
                    bool b;
                    ReadContentAs(out b, reader);
                    RecalculationNeeded = b;
                    break;
                case "STA_Inspection_FK":
                    ReadContentAs(out m_STA_Inspection_FK, reader);
                    modified("STA_Inspection_FK");
                    break;
                case "STA_Type":
                    ReadContentAs(out m_STA_Type, reader);
                    modified("STA_Type");
                    break;
                case "StatValues":
                    ReadContentAs(out m_StatValues, reader);
                    modified("StatValues");
                    break;
            }
        }

        public override void ParseField(string fieldName, string content)
        {
  
            switch (fieldName)
            {
                case "RN":
                    bool b;
                    ReadContentAs(out b, content);
                    RecalculationNeeded = b;
                    break;
                case "STA_Inspection_FK":
                    ReadContentAs(out m_STA_Inspection_FK, content);
                    modified("STA_Inspection_FK");
                    break;
                case "STA_Type":
                    ReadContentAs(out m_STA_Type, content);
                    modified("STA_Type");
                    break;
                case "StatValues":
                    ReadContentAs(out m_StatValues, content);
                    modified("StatValues");
                    break;
            }
        }

        public override object this[string fieldName]
        {
            get
            {
                switch (fieldName)
                {
                    case "STA_PK":
                        return STA_PK;
                    case "STA_Inspection_FK":
                        return STA_Inspection_FK;
                    case "STA_Type":
                        return STA_Type;
                    case "StatValues":
                        return StatValues;
                    default: return null;
                }
            }
            set
            {
                switch (fieldName)
                {
                    case "STA_PK":
                        STA_PK = value.ToGuidOrEmpty();
                        break;
                    case "STA_Inspection_FK":
                        STA_Inspection_FK = value.ToGuidOrEmpty();
                        break;
                    case "STA_Type":
                        STA_Type = value as string;
                        break;
                    // Any value that is not a Dictionary<string, string>, such as a
                    // Dictionary<string, object>, stores null through the as cast.
                    case "StatValues":
                        StatValues = value as Dictionary<string, string>;
                        break;
                }
            }
        }
    }
}
