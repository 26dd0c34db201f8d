/*
 * Maps one section measurement record between its database table, XML messages and YAML dumps.
 * Each transmitted property writes its backing field and then calls modified with its own name.
 * The YAML-named properties are aliases that go through those setters, so they flag changes too.
 * WriteFields emits the RN attribute every time and other fields only when flagged. Both
 * ParseField overloads fill backing fields from an XmlReader or a plain string and flag them, so
 * parsed values are sent again on the next write. The string indexer gives name-based access and
 * converts loosely typed values on set.
 */
using System;
using System.Xml;
using TORLATIX.ValvaRia.MQ;
using TORLATIX.ValvaRia.MQ.MQData;

namespace TORLATIX.ValvaRia.MQData
{
    public class MQSectionMeasurement : MQEntity, IMQMeasurement
    {
        public static readonly string sXMLTag   = "SectionMeasurement";
        public static readonly string sTableName = "SECMES";

        public MQSectionMeasurement() {}

        /// <summary>
        /// Both getters return the static names, so the instance and the type share one definition
        /// of tag and table.
        /// </summary>
        public override string GetXMLTag()   { return sXMLTag; }
        public override string GetTableName() { return sTableName; }
        /// <summary>
        /// Returns a fresh empty entity typed as MQEntity, which fits a parameterless creator
        /// delegate.
        /// </summary>
        public static MQEntity Factory()     { return new MQSectionMeasurement(); }

        /// <summary>
        /// Wraps the inherited m_id and never calls modified, so a key change is not flagged and
        /// WriteFields never emits MES_PK.
        /// </summary>
        [MQCopy] public Guid MES_PK { get { return m_id; } set { m_id = value; } }

        private Guid? m_MES_Inspection_FK;
        [MQTransmit] public Guid? MES_Inspection_FK { get { return m_MES_Inspection_FK; } set { m_MES_Inspection_FK = value; modified("MES_Inspection_FK"); } }
        /// <summary>
        /// Exposes the nullable foreign key as a plain Guid through to_Guid and converts back
        /// through to_Guid_null. It sets MES_Inspection_FK rather than the field, so a YAML load
        /// also flags the change.
        /// </summary>
        [MQYaml] public Guid ref_id { get { return to_Guid(m_MES_Inspection_FK); } set { MES_Inspection_FK = to_Guid_null(value); } }

        private string m_MES_Type;
        [MQTransmit] public string MES_Type { get { return m_MES_Type; } set { m_MES_Type = value; modified("MES_Type"); } }
        [MQYaml] public string typeMes { get { return m_MES_Type; } set { MES_Type = value; } }

        private string m_MES_Name;
        [MQTransmit] public string MES_Name { get { return m_MES_Name; } set { m_MES_Name = value; modified("MES_Name"); } }
        [MQYaml] public string name { get { return m_MES_Name; } set { MES_Name = value; } }

        private string m_MES_Method;
        [MQTransmit] public string MES_Method { get { return m_MES_Method; } set { m_MES_Method = value; modified("MES_Method"); } }
        [MQYaml] public string method { get { return m_MES_Method; } set { MES_Method = value; } }

        private DateTime? m_MES_Date;
        [MQTransmit] public DateTime? MES_Date { get { return m_MES_Date; } set { m_MES_Date = value; modified("MES_Date"); } }
        /// <summary>
        /// Like ref_id, date and sortOrder present nullable fields as non-nullable values through
        /// the inherited converters. startNode_REF, endTime, startOffset and endOffset stay
        /// nullable and pass values through unchanged.
        /// </summary>
        [MQYaml] public DateTime date { get { return to_DateTime(m_MES_Date); } set { MES_Date = to_DateTime_null(value); } }

        private string m_MES_TxtValues;
        [MQTransmit] public string MES_TxtValues { get { return m_MES_TxtValues; } set { m_MES_TxtValues = value; modified("MES_TxtValues"); } }
        [MQYaml] public string txtValue { get { return m_MES_TxtValues; } set { MES_TxtValues = value; } }

        private int? m_MES_SortOrder;
        [MQTransmit] public int? MES_SortOrder { get { return m_MES_SortOrder; } set { m_MES_SortOrder = value; modified("MES_SortOrder"); } }
        [MQYaml] public int sortOrder { get { return to_int(m_MES_SortOrder); } set { MES_SortOrder = to_int_null(value); } }

        private Guid? m_V_MES_StartNode_REF;
        [MQTransmit] public Guid? V_MES_StartNode_REF { get { return m_V_MES_StartNode_REF; } set { m_V_MES_StartNode_REF = value; modified("V_MES_StartNode_REF"); } }
        [MQYaml] public Guid? startNode_REF { get { return m_V_MES_StartNode_REF; } set { V_MES_StartNode_REF = value; } }

        private DateTime? m_MES_TimeEnd;
        [MQTransmit] public DateTime? MES_TimeEnd { get { return m_MES_TimeEnd; } set { m_MES_TimeEnd = value; modified("MES_TimeEnd"); } }
        [MQYaml] public DateTime? endTime { get { return m_MES_TimeEnd; } set { MES_TimeEnd = value; } }

        private decimal? m_MES_X_Dim;
        [MQTransmit] public decimal? MES_X_Dim { get { return m_MES_X_Dim; } set { m_MES_X_Dim = value; modified("MES_X_Dim"); } }
        /// <summary>
        /// startOffset and endOffset are the YAML names for MES_X_Dim and MES_Y_Dim, so a dump or
        /// load under these names reads and writes those two fields.
        /// </summary>
        [MQYaml] public decimal? startOffset { get { return m_MES_X_Dim; } set { MES_X_Dim = value; } }

        private decimal? m_MES_Y_Dim;
        [MQTransmit] public decimal? MES_Y_Dim { get { return m_MES_Y_Dim; } set { m_MES_Y_Dim = value; modified("MES_Y_Dim"); } }
        [MQYaml] public decimal? endOffset { get { return m_MES_Y_Dim; } set { MES_Y_Dim = value; } }

        /// <summary>
        /// Writes only changes: a field goes out only if IsFieldModified reports it, using the same
        /// name string its setter passed to modified.
        /// </summary>
        public override void WriteFields(XMLMessage xmlMessage)
        {
            // RN is written unconditionally and is not flagged through modified, so it appears in
            // every message.
            xmlMessage.WriteAttribute("RN", RecalculationNeeded);
            // Example: if only MES_Name was set since tracking began, the output holds just RN and
            // MES_Name.
            if (IsFieldModified("MES_Inspection_FK")) xmlMessage.WriteAttribute("MES_Inspection_FK", MES_Inspection_FK);
            if (IsFieldModified("MES_Type"))          xmlMessage.WriteAttribute("MES_Type", MES_Type);
            if (IsFieldModified("MES_Name"))          xmlMessage.WriteAttribute("MES_Name", MES_Name);
            if (IsFieldModified("MES_Method"))        xmlMessage.WriteAttribute("MES_Method", MES_Method);
            if (IsFieldModified("MES_Date"))          xmlMessage.WriteAttribute("MES_Date", MES_Date);
            if (IsFieldModified("MES_TxtValues"))     xmlMessage.WriteAttribute("MES_TxtValues", MES_TxtValues);
            if (IsFieldModified("MES_SortOrder"))     xmlMessage.WriteAttribute("MES_SortOrder", MES_SortOrder);
            if (IsFieldModified("V_MES_StartNode_REF")) xmlMessage.WriteAttribute("V_MES_StartNode_REF", V_MES_StartNode_REF);
            if (IsFieldModified("MES_TimeEnd"))       xmlMessage.WriteAttribute("MES_TimeEnd", MES_TimeEnd);
            if (IsFieldModified("MES_X_Dim"))         xmlMessage.WriteAttribute("MES_X_Dim", MES_X_Dim);
            if (IsFieldModified("MES_Y_Dim"))         xmlMessage.WriteAttribute("MES_Y_Dim", MES_Y_Dim);
        }

        /// <summary>
        /// Assigns the backing fields directly, so the property setters do not run, and then calls
        /// modified by hand. Names not listed, MES_PK included, are ignored without error.
        /// </summary>
        public override void ParseField(string fieldName, XmlReader reader)
        {
            switch (fieldName)
            {
                // RN sets RecalculationNeeded and is not flagged, which matches WriteFields
                // writing it every time.
                case "RN":                  { bool b; ReadContentAs(out b, reader); RecalculationNeeded = b; } break;
                case "MES_Inspection_FK":   { ReadContentAs(out m_MES_Inspection_FK, reader); modified("MES_Inspection_FK"); } break;
                case "MES_Type":            { ReadContentAs(out m_MES_Type, reader); modified("MES_Type"); } break;
                case "MES_Name":            { ReadContentAs(out m_MES_Name, reader); modified("MES_Name"); } break;
                case "MES_Method":          { ReadContentAs(out m_MES_Method, reader); modified("MES_Method"); } break;
                case "MES_Date":            { ReadContentAs(out m_MES_Date, reader); modified("MES_Date"); } break;
                case "MES_TxtValues":       { ReadContentAs(out m_MES_TxtValues, reader); modified("MES_TxtValues"); } break;
                case "MES_SortOrder":       { ReadContentAs(out m_MES_SortOrder, reader); modified("MES_SortOrder"); } break;
                case "V_MES_StartNode_REF": { ReadContentAs(out m_V_MES_StartNode_REF, reader); modified("V_MES_StartNode_REF"); } break;
                case "MES_TimeEnd":         { ReadContentAs(out m_MES_TimeEnd, reader); modified("MES_TimeEnd"); } break;
                case "MES_X_Dim":           { ReadContentAs(out m_MES_X_Dim, reader); modified("MES_X_Dim"); } break;
                case "MES_Y_Dim":           { ReadContentAs(out m_MES_Y_Dim, reader); modified("MES_Y_Dim"); } break;
            }
        }

        /// <summary>
        /// Mirrors the XmlReader overload case for case but reads from a string. A new field has to
        /// be added here, in the other overload, in WriteFields and in the indexer.
        /// </summary>
        public override void ParseField(string fieldName, string content)
        {
            switch (fieldName)
            {
                case "RN":                  { bool b; ReadContentAs(out b, content); RecalculationNeeded = b; } break;
                case "MES_Inspection_FK":   { ReadContentAs(out m_MES_Inspection_FK, content); modified("MES_Inspection_FK"); } break;
                case "MES_Type":            { ReadContentAs(out m_MES_Type, content); modified("MES_Type"); } break;
                case "MES_Name":            { ReadContentAs(out m_MES_Name, content); modified("MES_Name"); } break;
                case "MES_Method":          { ReadContentAs(out m_MES_Method, content); modified("MES_Method"); } break;
                case "MES_Date":            { ReadContentAs(out m_MES_Date, content); modified("MES_Date"); } break;
                case "MES_TxtValues":       { ReadContentAs(out m_MES_TxtValues, content); modified("MES_TxtValues"); } break;
                case "MES_SortOrder":       { ReadContentAs(out m_MES_SortOrder, content); modified("MES_SortOrder"); } break;
                case "V_MES_StartNode_REF": { ReadContentAs(out m_V_MES_StartNode_REF, content); modified("V_MES_StartNode_REF"); } break;
                case "MES_TimeEnd":         { ReadContentAs(out m_MES_TimeEnd, content); modified("MES_TimeEnd"); } break;
                case "MES_X_Dim":           { ReadContentAs(out m_MES_X_Dim, content); modified("MES_X_Dim"); } break;
                case "MES_Y_Dim":           { ReadContentAs(out m_MES_Y_Dim, content); modified("MES_Y_Dim"); } break;
            }
        }

        /// <summary>
        /// Gives generic name-based access. The getter covers MES_PK as well, although the parse
        /// methods do not.
        /// </summary>
        public override object this[string fieldName]
        {
            get
            {
                switch (fieldName)
                {
                    case "MES_PK":              return MES_PK;
                    case "MES_Inspection_FK":   return MES_Inspection_FK;
                    case "MES_Type":            return MES_Type;
                    case "MES_Name":            return MES_Name;
                    case "MES_Method":          return MES_Method;
                    case "MES_Date":            return MES_Date;
                    case "MES_TxtValues":       return MES_TxtValues;
                    case "MES_SortOrder":       return MES_SortOrder;
                    case "V_MES_StartNode_REF": return V_MES_StartNode_REF;
                    case "MES_TimeEnd":         return MES_TimeEnd;
                    case "MES_X_Dim":           return MES_X_Dim;
                    case "MES_Y_Dim":           return MES_Y_Dim;
                    // An unknown name returns null, the same result as a known field whose value
                    // is null, so callers cannot tell the two apart.
                    default:                    return null;
                }
            }
            // Assigns through the properties, so every case except MES_PK flags the field as
            // modified. Unknown names are ignored.
            set
            {
                switch (fieldName)
                {
                    // The key is a non-nullable Guid, so it uses ToGuidOrEmpty. The nullable key
                    // fields use ToGuid.
                    case "MES_PK":              MES_PK = Converter.ToGuidOrEmpty(value); break;
                    case "MES_Inspection_FK":   MES_Inspection_FK = Converter.ToGuid(value); break;
                    // The as operator yields null for any value that is not a string; a boxed int
                    // 5 becomes null, not "5".
                    case "MES_Type":            MES_Type = value as string; break;
                    case "MES_Name":            MES_Name = value as string; break;
                    case "MES_Method":          MES_Method = value as string; break;
                    case "MES_Date":            MES_Date = Converter.ToDateTime(value); break;
                    case "MES_TxtValues":       MES_TxtValues = value as string; break;
                    case "MES_SortOrder":       MES_SortOrder = Converter.ToIntNullable(value); break;
                    case "V_MES_StartNode_REF": V_MES_StartNode_REF = Converter.ToGuid(value); break;
                    case "MES_TimeEnd":         MES_TimeEnd = Converter.ToDateTime(value); break;
                    // Both dimensions go through ToDecimalNullable with the same second argument,
                    // 4, so X and Y are converted alike.
                    case "MES_X_Dim":           MES_X_Dim = Converter.ToDecimalNullable(value, 4); break;
                    case "MES_Y_Dim":           MES_Y_Dim = Converter.ToDecimalNullable(value, 4); break;
                }
            }
        }
    }
}
