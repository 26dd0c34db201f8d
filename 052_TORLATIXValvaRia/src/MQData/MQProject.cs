/*
 * Holds one project record with coordinate system, key, path, web link, template and catalog ids,
 * the IsStrang and AutonamingFormat settings and a country, and serializes it to and from XML
 * messages and a by-name indexer. Setters call modified with the field name, and WriteFields
 * checks those names, so only fields that were assigned or parsed reach the output beside the RN
 * flag. The ParseField overloads write the backing fields and mark them by hand. The indexer
 * converts loose objects into each field's type before going through the setters. The key is kept
 * in the base id field, outside this tracking.
 */
using System;

using TORLATIX.ValvaRia.MQ;
using TORLATIX.ValvaRia.MQ.MQData;

namespace TORLATIX.ValvaRia.MQData
{
    public class MQProject : MQEntity
    {
		public static readonly string sXMLTag = "Project";
		public static readonly string sTableName = "PROJECT";

		private string m_PRJ_SystemCoordinate;
		private string m_PRJ_Key;
		private string m_PRJ_Path;
		private string m_PRJ_WebLink;
		/// <summary>
		/// These value-type fields start at Guid.Empty, false and 0 without being flagged, so a new
		/// project writes none of them until a setter or parser touches them. For example, a fresh
		/// instance with only PRJ_Key set writes RN and PRJ_Key.
		/// </summary>
		private Guid m_TemplateId = Guid.Empty;
		private Guid m_CatalogId = Guid.Empty;
		private bool m_IsStrang = false;
		private int m_AutonamingFormat = 0;
		private string m_PRJ_Country;

        public MQProject()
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
        /// Parameterless creator typed as MQEntity, so callers can build a project without
        /// referring to the concrete class.
        /// </summary>
        public static MQEntity Factory()
        {
            return new MQProject();
        }

		#region API

		/// <summary>
		/// Reads and writes the base id directly with no modified call, so a key change alone is
		/// never flagged and WriteFields does not emit the key.
		/// </summary>
		[MQCopy]
		public Guid PRJ_PK { get { return m_id; } set { m_id = value; } }
		[MQTransmit]
		public string PRJ_SystemCoordinate { get { return m_PRJ_SystemCoordinate; } set { m_PRJ_SystemCoordinate = value; modified("PRJ_SystemCoordinate"); } }
		[MQTransmit]
		public string PRJ_Key { get { return m_PRJ_Key; } set { m_PRJ_Key = value; modified("PRJ_Key"); } }
		[MQTransmit]
		public string PRJ_Path { get { return m_PRJ_Path; } set { m_PRJ_Path = value; modified("PRJ_Path"); } }
		[MQTransmit]
		public string PRJ_WebLink { get { return m_PRJ_WebLink; } set { m_PRJ_WebLink = value; modified("PRJ_WebLink"); } }
		/// <summary>
		/// A plain Guid with no null state; Guid.Empty is its starting value, and the indexer fills
		/// it through ToGuidOrEmpty.
		/// </summary>
		[MQTransmit]
		public Guid TemplateId { get { return m_TemplateId; } set { m_TemplateId = value; modified("TemplateId"); } }
		[MQTransmit]
		public Guid CatalogId { get { return m_CatalogId; } set { m_CatalogId = value; modified("CatalogId"); } }
		/// <summary>
		/// Assigning the same value still calls modified, so setting IsStrang to false on a new
		/// project makes WriteFields include it even though the value did not change.
		/// </summary>
		[MQTransmit]
		public bool IsStrang { get { return m_IsStrang; } set { m_IsStrang = value; modified("IsStrang"); } }
		[MQTransmit]
		public int AutonamingFormat { get { return m_AutonamingFormat; } set { m_AutonamingFormat = value; modified("AutonamingFormat"); } }
		[MQTransmit]
		public string PRJ_Country { get { return m_PRJ_Country; } set { m_PRJ_Country = value; modified("PRJ_Country"); } }

		#endregion API

        /// <summary>
        /// Attributes go out in a fixed order, RN first and then the fields in declaration order,
        /// each only when flagged. A field set several times is checked once and written once, with
        /// its latest value.
        /// </summary>
        public override void WriteFields(XMLMessage xmlMessage)
        {
  
            xmlMessage.WriteAttribute("RN", RecalculationNeeded);
            if (IsFieldModified("PRJ_SystemCoordinate"))
            {
                xmlMessage.WriteAttribute("PRJ_SystemCoordinate", this.PRJ_SystemCoordinate);
            }
            if (IsFieldModified("PRJ_Key"))
            {
                xmlMessage.WriteAttribute("PRJ_Key", this.PRJ_Key);
            }
            if (IsFieldModified("PRJ_Path"))
            {
                xmlMessage.WriteAttribute("PRJ_Path", this.PRJ_Path);
            }
            if (IsFieldModified("PRJ_WebLink"))
            {
                xmlMessage.WriteAttribute("PRJ_WebLink", this.PRJ_WebLink);
            }
            if (IsFieldModified("TemplateId"))
            {
                xmlMessage.WriteAttribute("TemplateId", this.TemplateId);
            }
            if (IsFieldModified("CatalogId"))
            {
                xmlMessage.WriteAttribute("CatalogId", this.CatalogId);
            }
            if (IsFieldModified("IsStrang"))
            {
                xmlMessage.WriteAttribute("IsStrang", this.IsStrang);
            }
            if (IsFieldModified("AutonamingFormat"))
            {
                xmlMessage.WriteAttribute("AutonamingFormat", this.AutonamingFormat);
            }
            if (IsFieldModified("PRJ_Country"))
            {
                xmlMessage.WriteAttribute("PRJ_Country", this.PRJ_Country);
            }

        }

        /// <summary>
        /// Fills the backing fields and then marks them, so parsed data counts as modified and is
        /// written again by WriteFields. RN updates RecalculationNeeded without a mark, and unknown
        /// names fall through with no effect.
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
                case "PRJ_SystemCoordinate":
                    ReadContentAs(out m_PRJ_SystemCoordinate, reader);
                    modified("PRJ_SystemCoordinate");
                    break;
                case "PRJ_Key":
                    ReadContentAs(out m_PRJ_Key, reader);
                    modified("PRJ_Key");
                    break;
                case "PRJ_Path":
                    ReadContentAs(out m_PRJ_Path, reader);
                    modified("PRJ_Path");
                    break;
                case "PRJ_WebLink":
                    ReadContentAs(out m_PRJ_WebLink, reader);
                    modified("PRJ_WebLink");
                    break;
                // The same ReadContentAs name handles Guid, bool, int and string targets, with the
                // overload chosen by the type of the out argument.
                case "TemplateId":
                    ReadContentAs(out m_TemplateId, reader);
                    modified("TemplateId");
                    break;
                case "CatalogId":
                    ReadContentAs(out m_CatalogId, reader);
                    modified("CatalogId");
                    break;
                case "IsStrang":
                    ReadContentAs(out m_IsStrang, reader);
                    modified("IsStrang");
                    break;
                case "AutonamingFormat":
                    ReadContentAs(out m_AutonamingFormat, reader);
                    modified("AutonamingFormat");
                    break;
                case "PRJ_Country":
                    ReadContentAs(out m_PRJ_Country, reader);
                    modified("PRJ_Country");
                    break;
            }
        }

        /// <summary>
        /// Mirror of the reader overload taking the value as a string; a field added to one switch
        /// must be added to the other, or that input path silently drops it.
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
                case "PRJ_SystemCoordinate":
                    ReadContentAs(out m_PRJ_SystemCoordinate, content);
                    modified("PRJ_SystemCoordinate");
                    break;
                case "PRJ_Key":
                    ReadContentAs(out m_PRJ_Key, content);
                    modified("PRJ_Key");
                    break;
                case "PRJ_Path":
                    ReadContentAs(out m_PRJ_Path, content);
                    modified("PRJ_Path");
                    break;
                case "PRJ_WebLink":
                    ReadContentAs(out m_PRJ_WebLink, content);
                    modified("PRJ_WebLink");
                    break;
                case "TemplateId":
                    ReadContentAs(out m_TemplateId, content);
                    modified("TemplateId");
                    break;
                case "CatalogId":
                    ReadContentAs(out m_CatalogId, content);
                    modified("CatalogId");
                    break;
                case "IsStrang":
                    ReadContentAs(out m_IsStrang, content);
                    modified("IsStrang");
                    break;
                case "AutonamingFormat":
                    ReadContentAs(out m_AutonamingFormat, content);
                    modified("AutonamingFormat");
                    break;
                case "PRJ_Country":
                    ReadContentAs(out m_PRJ_Country, content);
                    modified("PRJ_Country");
                    break;
            }
        }

        /// <summary>
        /// By-name access over the key and every serialized field; the getter returns null for an
        /// unknown name, and the setter leaves the record untouched.
        /// </summary>
        public override object this[string fieldName]
        {
            get
            {
                switch (fieldName)
                {
                    case "PRJ_PK":
                        return PRJ_PK;
                    case "PRJ_SystemCoordinate":
                        return PRJ_SystemCoordinate;
                    case "PRJ_Key":
                        return PRJ_Key;
                    case "PRJ_Path":
                        return PRJ_Path;
                    case "PRJ_WebLink":
                        return PRJ_WebLink;
                    case "TemplateId":
                        return TemplateId;
                    case "CatalogId":
                        return CatalogId;
                    case "IsStrang":
                        return IsStrang;
                    case "AutonamingFormat":
                        return AutonamingFormat;
                    case "PRJ_Country":
                        return PRJ_Country;
                    default: return null;
                }
            }
            set
            {
                switch (fieldName)
                {
                    case "PRJ_PK":
                        PRJ_PK = value.ToGuidOrEmpty();
                        break;
                    case "PRJ_SystemCoordinate":
                        // Text fields use an as string cast, so a non-string value such as a
                        // number stores null, not its text form.
                        PRJ_SystemCoordinate = value as string;
                        break;
                    case "PRJ_Key":
                        PRJ_Key = value as string;
                        break;
                    case "PRJ_Path":
                        PRJ_Path = value as string;
                        break;
                    case "PRJ_WebLink":
                        PRJ_WebLink = value as string;
                        break;
                    case "TemplateId":
                        TemplateId = value.ToGuidOrEmpty();
                        break;
                    case "CatalogId":
                        CatalogId = value.ToGuidOrEmpty();
                        break;
                    case "IsStrang":
                        // IsStrang and AutonamingFormat are converted with the ToBool and ToInt
                        // helpers, because an as cast cannot produce a non-nullable value type.
                        IsStrang = value.ToBool();
                        break;
                    case "AutonamingFormat":
                        AutonamingFormat = value.ToInt(0);
                        break;
                    case "PRJ_Country":
                        PRJ_Country = value as string;
                        break;
                }
            }
        }
    }
}
