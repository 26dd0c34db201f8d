/*
 * Holds one measurement record with an inspection link, type, name, method, date and text values,
 * and moves it between XML messages, a by-name field indexer and a second set of lowercase
 * property names. Every MES_ setter records its field name through modified, and WriteFields reads
 * those marks back with IsFieldModified, so only changed fields are serialized beside the RN flag.
 * Both ParseField overloads fill the backing fields directly and then mark them, so a parsed
 * record writes back the fields it received. The primary key lives in the base id field, is never
 * marked and is not written by WriteFields.
 */
using System;

using TORLATIX.ValvaRia.MQ;
using TORLATIX.ValvaRia.MQ.MQData;

namespace TORLATIX.ValvaRia.MQData
{
    public class MQNodeMeasurement : MQEntity, IMQMeasurement
    {
		public static readonly string sXMLTag = "NodeMeasurement";
		public static readonly string sTableName = "NODMES";

		/// <summary>
		/// Nullable and starting as null, so a measurement can exist with no inspection link; the
		/// date field follows the same pattern.
		/// </summary>
		private Guid? m_MES_Inspection_FK = null;
		private string m_MES_Type;
		private string m_MES_Name;
		private string m_MES_Method;
		private DateTime? m_MES_Date = null;
		private string m_MES_TxtValues;

        public MQNodeMeasurement()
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

        /// <summary>
        /// Takes no arguments and returns the base type, so it can serve wherever an MQEntity
        /// producer is needed without naming the concrete class.
        /// </summary>
        public static MQEntity Factory()
        {
            return new MQNodeMeasurement();
        }

		#region API

		/// <summary>
		/// Maps straight onto the base id field, and the setter does not call modified, so changing
		/// only the key leaves nothing flagged for WriteFields.
		/// </summary>
		[MQCopy]
		public Guid MES_PK { get { return m_id; } set { m_id = value; } }
		[MQTransmit]
		public Guid? MES_Inspection_FK { get { return m_MES_Inspection_FK; } set { m_MES_Inspection_FK = value; modified("MES_Inspection_FK"); } }

		/// <summary>
		/// Alias of MES_Inspection_FK that converts between the nullable field and a plain Guid
		/// with the base helpers; it sets through MES_Inspection_FK, so writing it flags that name.
		/// </summary>
		[MQYaml]
		public Guid ref_id { get { return to_Guid(MES_Inspection_FK); } set { MES_Inspection_FK = to_Guid_null(value); } }

		[MQTransmit]
		public string MES_Type { get { return m_MES_Type; } set { m_MES_Type = value; modified("MES_Type"); } }

		/// <summary>
		/// Like the other lowercase aliases, this forwards to its MES_ property, so setting it
		/// marks the MES_ field name, not its own.
		/// </summary>
		[MQYaml]
		public string typeMes { get { return MES_Type; } set { MES_Type = value; } }

		[MQTransmit]
		public string MES_Name { get { return m_MES_Name; } set { m_MES_Name = value; modified("MES_Name"); } }

		[MQYaml]
		public string name { get { return MES_Name; } set { MES_Name = value; } }

		[MQTransmit]
		public string MES_Method { get { return m_MES_Method; } set { m_MES_Method = value; modified("MES_Method"); } }

		[MQYaml]
		public string method { get { return MES_Method; } set { MES_Method = value; } }

		[MQTransmit]
		public DateTime? MES_Date { get { return m_MES_Date; } set { m_MES_Date = value; modified("MES_Date"); } }

		[MQYaml]
		public DateTime date { get { return to_DateTime(MES_Date); } set { MES_Date = to_DateTime_null(value); } }

		[MQTransmit]
		public string MES_TxtValues { get { return m_MES_TxtValues; } set { m_MES_TxtValues = value; modified("MES_TxtValues"); } }

		[MQYaml]
		public string txtValue { get { return MES_TxtValues; } set { MES_TxtValues = value; } }

		#endregion API

        /// <summary>
        /// RN is written on every call; each other attribute is written only if its name was
        /// flagged. For example, after setting only MES_Name, the output holds RN and MES_Name.
        /// </summary>
        public override void WriteFields(XMLMessage xmlMessage)
        {
  
            xmlMessage.WriteAttribute("RN", RecalculationNeeded);
            if (IsFieldModified("MES_Inspection_FK"))
            {
                xmlMessage.WriteAttribute("MES_Inspection_FK", this.MES_Inspection_FK);
            }
            if (IsFieldModified("MES_Type"))
            {
                xmlMessage.WriteAttribute("MES_Type", this.MES_Type);
            }
            if (IsFieldModified("MES_Name"))
            {
                xmlMessage.WriteAttribute("MES_Name", this.MES_Name);
            }
            if (IsFieldModified("MES_Method"))
            {
                xmlMessage.WriteAttribute("MES_Method", this.MES_Method);
            }
            if (IsFieldModified("MES_Date"))
            {
                xmlMessage.WriteAttribute("MES_Date", this.MES_Date);
            }
            if (IsFieldModified("MES_TxtValues"))
            {
                xmlMessage.WriteAttribute("MES_TxtValues", this.MES_TxtValues);
            }

        }

        /// <summary>
        /// Assigns the backing fields rather than the properties and then calls modified by hand,
        /// matching a property set. RN goes to RecalculationNeeded with no mark, and an unknown
        /// field name is skipped silently.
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
                case "MES_Inspection_FK":
                    ReadContentAs(out m_MES_Inspection_FK, reader);
                    modified("MES_Inspection_FK");
                    break;
                case "MES_Type":
                    ReadContentAs(out m_MES_Type, reader);
                    modified("MES_Type");
                    break;
                case "MES_Name":
                    ReadContentAs(out m_MES_Name, reader);
                    modified("MES_Name");
                    break;
                case "MES_Method":
                    ReadContentAs(out m_MES_Method, reader);
                    modified("MES_Method");
                    break;
                case "MES_Date":
                    ReadContentAs(out m_MES_Date, reader);
                    modified("MES_Date");
                    break;
                case "MES_TxtValues":
                    ReadContentAs(out m_MES_TxtValues, reader);
                    modified("MES_TxtValues");
                    break;
            }
        }

        /// <summary>
        /// Same mapping as the reader overload, but the value comes from a string; both switches
        /// must list the same names to keep the two inputs in step.
        /// </summary>
        public override void ParseField(string fieldName, string content)
        {
  
            switch (fieldName)
            {
                case "RN":
                    bool b;
                    ReadContentAs(out b, content);
                    RecalculationNeeded = b;
                    break;
                case "MES_Inspection_FK":
                    ReadContentAs(out m_MES_Inspection_FK, content);
                    modified("MES_Inspection_FK");
                    break;
                case "MES_Type":
                    ReadContentAs(out m_MES_Type, content);
                    modified("MES_Type");
                    break;
                case "MES_Name":
                    ReadContentAs(out m_MES_Name, content);
                    modified("MES_Name");
                    break;
                case "MES_Method":
                    ReadContentAs(out m_MES_Method, content);
                    modified("MES_Method");
                    break;
                case "MES_Date":
                    ReadContentAs(out m_MES_Date, content);
                    modified("MES_Date");
                    break;
                case "MES_TxtValues":
                    ReadContentAs(out m_MES_TxtValues, content);
                    modified("MES_TxtValues");
                    break;
            }
        }

        /// <summary>
        /// Covers only the key and the MES_ names, not the lowercase aliases; the getter returns
        /// null for an unknown name, and the setter ignores it.
        /// </summary>
        public override object this[string fieldName]
        {
            get
            {
                switch (fieldName)
                {
                    case "MES_PK":
                        return MES_PK;
                    case "MES_Inspection_FK":
                        return MES_Inspection_FK;
                    case "MES_Type":
                        return MES_Type;
                    case "MES_Name":
                        return MES_Name;
                    case "MES_Method":
                        return MES_Method;
                    case "MES_Date":
                        return MES_Date;
                    case "MES_TxtValues":
                        return MES_TxtValues;
                    default: return null;
                }
            }
            set
            {
                // Converts the incoming object per field; the text fields use an as string cast,
                // which stores null when the value is not a string.
                switch (fieldName)
                {
                    case "MES_PK":
                        MES_PK = value.ToGuidOrEmpty();
                        break;
                    case "MES_Inspection_FK":
                        MES_Inspection_FK = value.ToGuid();
                        break;
                    case "MES_Type":
                        MES_Type = value as string;
                        break;
                    case "MES_Name":
                        MES_Name = value as string;
                        break;
                    case "MES_Method":
                        MES_Method = value as string;
                        break;
                    case "MES_Date":
                        MES_Date = value.ToDateTime();
                        break;
                    case "MES_TxtValues":
                        MES_TxtValues = value as string;
                        break;
                }
            }
        }
    }
}
