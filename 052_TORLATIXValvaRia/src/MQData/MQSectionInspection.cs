/*
 * Holds one section inspection record, stored in the table named by sTableName and exchanged as
 * XML under the element tag sXMLTag. Each column has a private backing field and a public property
 * whose setter stores the value and then calls modified with the column's own name. WriteFields
 * later tests that same name with IsFieldModified, so a message carries only the columns changed
 * since tracking began, plus the RN flag every time. The two ParseField overloads read those
 * column names from an XmlReader or a string straight into the backing fields and mark each one
 * modified. Lowercase MQYaml properties are aliases over the same fields, and the string indexer
 * gives name-based access to all thirteen columns, including INS_PK.
 */
using System;

using TORLATIX.ValvaRia.MQ;
using TORLATIX.ValvaRia.MQ.MQData;

namespace TORLATIX.ValvaRia.MQData
{
    /// <summary>
    /// Derives from MQEntity and overrides its tag, table, shape and serialization hooks, so the
    /// base class can handle this record without knowing its columns.
    /// </summary>
    public class MQSectionInspection : MQEntity
    {
        
        /// <summary>
        /// Routes through the INS_Shape_WKT setter rather than the backing field, so a shape set
        /// here is flagged modified and goes out in the next WriteFields call.
        /// </summary>
        public override void SetShape(string shapeWkt)
        {
            this.INS_Shape_WKT = shapeWkt;
        }
        public MQSectionInspection() : base()
        {

        }
        /// <summary>
        /// Both names are static, so every instance reports the same tag and table through
        /// GetXMLTag and GetTableName.
        /// </summary>
        public static readonly string sXMLTag = "SectionInspection";
        public static readonly string sTableName = "SECINSP";

        public override string GetXMLTag()
        {
            return sXMLTag;
        }


        public override string GetTableName()
        {
            return sTableName;
        }

        /// <summary>
        /// Returns a new, empty instance typed as the base MQEntity; nothing on it is flagged
        /// modified until a setter or ParseField runs.
        /// </summary>
        public static MQEntity Factory()
        {
            return new MQSectionInspection();

        }

        /// <summary>
        /// Reads and writes the base field m_id. Unlike the other columns it carries MQCopy instead
        /// of MQTransmit, and its setter never calls modified. Assigning a key therefore never
        /// flags a column, and WriteFields does not write INS_PK itself.
        /// </summary>
        [MQCopy]
        public System.Guid INS_PK
        {
            get
            {
                return this.m_id;
            }
            set
            {
                this.m_id = value;
            }
        }

        /// <summary>
        /// The getters, the YAML aliases and both ParseField overloads all read or fill this field
        /// directly; only the property setter and ParseField flag it as changed.
        /// </summary>
        System.Guid m_INS_Section_FK;
        [MQTransmit()]
        public System.Guid INS_Section_FK
        {
            get
            {
                return this.m_INS_Section_FK;
            }
            set
            {
                this.m_INS_Section_FK = value;
                this.modified("INS_Section_FK");
            }
        }

        /// <summary>
        /// This YAML alias reads the backing field, but it writes through INS_Section_FK so that
        /// the change is tracked. Writing m_INS_Section_FK here instead would update the value
        /// without it ever being transmitted.
        /// </summary>
        [MQYaml()]
        public System.Guid section_ref {
            get { return this.m_INS_Section_FK; }
            set { this.INS_Section_FK = value; }
        }

        string m_INS_Key;
        [MQTransmit()]
        public string INS_Key
        {
            get
            {
                return this.m_INS_Key;
            }
            set
            {
                this.m_INS_Key = value;
                this.modified("INS_Key");
            }
        }

        /// <summary>
        /// Exposes INS_Key under the YAML name "name"; a setter call flags INS_Key, not a separate
        /// column.
        /// </summary>
        [MQYaml()]
        public string name {
            get { return this.m_INS_Key; }
            set { this.INS_Key = value; }
        }

        System.Nullable<int> m_INS_InspectionDir;
        [MQTransmit()]
        public System.Nullable<int> INS_InspectionDir
        {
            get
            {
                return this.m_INS_InspectionDir;
            }
            set
            {
                this.m_INS_InspectionDir = value;
                this.modified("INS_InspectionDir");
            }
        }

        /// <summary>
        /// The column is nullable but this alias is a plain int. The base helpers to_int and
        /// to_int_null convert in each direction, so how a missing value appears in YAML depends on
        /// them.
        /// </summary>
        [MQYaml()]
        public int inspectionDir {
            get { return this.to_int(this.m_INS_InspectionDir); }
            set { this.INS_InspectionDir = this.to_int_null(value); }
        }

        System.Nullable<long> m_INS_Control;
        [MQTransmit()]
        public System.Nullable<long> INS_Control
        {
            get
            {
                return this.m_INS_Control;
            }
            set
            {
                this.m_INS_Control = value;
                this.modified("INS_Control");
            }
        }
        /// <summary>
        /// Unlike inspectionDir, this alias keeps the nullable type, so a null control passes
        /// through YAML unchanged.
        /// </summary>
        [MQYaml()]
        public System.Nullable<long> control
        {
            get
            {
                return this.m_INS_Control;
            }
            set
            {
                this.INS_Control = value;
            }
        }

        /// <summary>
        /// The shape is kept as WKT text. SetShape, GetShape, the wkt alias and the indexer all
        /// read or write this one field.
        /// </summary>
        string m_INS_Shape_WKT;
        [MQTransmit()]
        public string INS_Shape_WKT
        {
            get
            {
                return this.m_INS_Shape_WKT;
            }
            set
            {
                this.m_INS_Shape_WKT = value;
                this.modified("INS_Shape_WKT");
            }
        }

        [MQYaml()]
        public string wkt
        {
            get { return this.m_INS_Shape_WKT; }
            set { this.INS_Shape_WKT = value; }
        }

        System.Nullable<System.DateTime> m_INS_StartDate;
        [MQTransmit()]
        public System.Nullable<System.DateTime> INS_StartDate
        {
            get
            {
                return this.m_INS_StartDate;
            }
            set
            {
                this.m_INS_StartDate = value;
                this.modified("INS_StartDate");
            }
        }

        /// <summary>
        /// Converts the nullable stored date to a plain DateTime for YAML through to_DateTime, and
        /// back through to_DateTime_null on write.
        /// </summary>
        [MQYaml()]
        public System.DateTime startDate
        {
            get { return this.to_DateTime(this.m_INS_StartDate); }
            set { this.INS_StartDate = this.to_DateTime_null(value); }
        }

        /// <summary>
        /// HighestGrade, TransformMatrix, SortOrder, InspectedLength and V_INS_InspDir_Approved
        /// have no YAML alias. They are reachable only through their properties, the indexer and
        /// the XML path.
        /// </summary>
        System.Nullable<decimal> m_INS_HighestGrade;
        [MQTransmit()]
        public System.Nullable<decimal> INS_HighestGrade
        {
            get
            {
                return this.m_INS_HighestGrade;
            }
            set
            {
                this.m_INS_HighestGrade = value;
                this.modified("INS_HighestGrade");
            }
        }

        string m_INS_TransformMatrix;
        [MQTransmit()]
        public string INS_TransformMatrix
        {
            get
            {
                return this.m_INS_TransformMatrix;
            }
            set
            {
                this.m_INS_TransformMatrix = value;
                this.modified("INS_TransformMatrix");
            }
        }

        System.Nullable<int> m_INS_SortOrder;
        [MQTransmit()]
        public System.Nullable<int> INS_SortOrder
        {
            get
            {
                return this.m_INS_SortOrder;
            }
            set
            {
                this.m_INS_SortOrder = value;
                this.modified("INS_SortOrder");
            }
        }

        System.Nullable<int> m_INS_Cleaned;
        [MQTransmit()]
        public System.Nullable<int> INS_Cleaned
        {
            get
            {
                return this.m_INS_Cleaned;
            }
            set
            {
                this.m_INS_Cleaned = value;
                this.modified("INS_Cleaned");
            }
        }

        /// <summary>
        /// The cleaned alias keeps the nullable int type, so a null written through YAML reaches
        /// the tracked INS_Cleaned setter as null.
        /// </summary>
        [MQYaml()]
        public System.Nullable<int> cleaned
        {
            get
            {
                return this.m_INS_Cleaned;
            }
            set
            {
                this.INS_Cleaned = value;
            }
        }

        System.Nullable<decimal> m_INS_InspectedLength;
        [MQTransmit()]
        public System.Nullable<decimal> INS_InspectedLength
        {
            get
            {
                return this.m_INS_InspectedLength;
            }
            set
            {
                this.m_INS_InspectedLength = value;
                this.modified("INS_InspectedLength");
            }
        }

        /// <summary>
        /// Unlike the other value columns this flag is not nullable, so it reads false until it is
        /// set or parsed.
        /// </summary>
        bool m_V_INS_InspDir_Approved;
        [MQTransmit()]
        public bool V_INS_InspDir_Approved
        {
            get
            {
                return this.m_V_INS_InspDir_Approved;
            }
            set
            {
                this.m_V_INS_InspDir_Approved = value;
                this.modified("V_INS_InspDir_Approved");
            }
        }

        /// <summary>
        /// Emits one attribute per changed column, in declaration order. A record whose columns
        /// were never set or parsed produces only the RN attribute.
        /// </summary>
        public override void WriteFields(XMLMessage xmlMessage)
        {
            // RN is written unconditionally because RecalculationNeeded is not part of
            // modification tracking.
            xmlMessage.WriteAttribute("RN", this.RecalculationNeeded);

            // Each guard uses the same literal as the matching setter's modified call. A column
            // added to the class needs a block here, a case in both ParseField overloads and
            // entries in the indexer.
            if (this.IsFieldModified("INS_Section_FK"))
            {
                xmlMessage.WriteAttribute("INS_Section_FK", this.INS_Section_FK);
            }
            if (this.IsFieldModified("INS_Key"))
            {
                xmlMessage.WriteAttribute("INS_Key", this.INS_Key);
            }
            if (this.IsFieldModified("INS_InspectionDir"))
            {
                xmlMessage.WriteAttribute("INS_InspectionDir", this.INS_InspectionDir);
            }
            if (this.IsFieldModified("INS_Control"))
            {
                xmlMessage.WriteAttribute("INS_Control", this.INS_Control);
            }
            if (this.IsFieldModified("INS_Shape_WKT"))
            {
                xmlMessage.WriteAttribute("INS_Shape_WKT", this.INS_Shape_WKT);
            }
            if (this.IsFieldModified("INS_StartDate"))
            {
                xmlMessage.WriteAttribute("INS_StartDate", this.INS_StartDate);
            }
            if (this.IsFieldModified("INS_HighestGrade"))
            {
                xmlMessage.WriteAttribute("INS_HighestGrade", this.INS_HighestGrade);
            }
            if (this.IsFieldModified("INS_TransformMatrix"))
            {
                xmlMessage.WriteAttribute("INS_TransformMatrix", this.INS_TransformMatrix);
            }
            if (this.IsFieldModified("INS_SortOrder"))
            {
                xmlMessage.WriteAttribute("INS_SortOrder", this.INS_SortOrder);
            }
            if (this.IsFieldModified("INS_Cleaned"))
            {
                xmlMessage.WriteAttribute("INS_Cleaned", this.INS_Cleaned);
            }
            if (this.IsFieldModified("INS_InspectedLength"))
            {
                xmlMessage.WriteAttribute("INS_InspectedLength", this.INS_InspectedLength);
            }
            if (this.IsFieldModified("V_INS_InspDir_Approved"))
            {
                xmlMessage.WriteAttribute("V_INS_InspDir_Approved", this.V_INS_InspDir_Approved);
            }
        }

        /// <summary>
        /// Called with a field name and a reader positioned on its content. Unknown names fall
        /// through the switch without any effect or error, so extra attributes in a message are
        /// ignored.
        /// </summary>
        public override void ParseField(string fieldName,
                                System.Xml.XmlReader reader)
        {
            switch (fieldName)
            {
                // RN goes through the RecalculationNeeded property via a local, because a property
                // cannot be passed as an out argument. It is not flagged modified.
                case "RN":
                    bool bval;
                    this.ReadContentAs(out bval, reader);
                    this.RecalculationNeeded = bval;
                    break;

                case "INS_Section_FK":
                    // Writing through out into the backing field skips the property setter, so
                    // modified is called explicitly right after. Dropping that call would leave
                    // the parsed value unsent when the entity is written again.
                    this.ReadContentAs(out this.m_INS_Section_FK, reader);
                    this.modified("INS_Section_FK");
                    break;
                case "INS_Key":
                    this.ReadContentAs(out this.m_INS_Key, reader);
                    this.modified("INS_Key");
                    break;
                case "INS_InspectionDir":
                    this.ReadContentAs(out this.m_INS_InspectionDir, reader);
                    this.modified("INS_InspectionDir");
                    break;
                case "INS_Control":
                    this.ReadContentAs(out this.m_INS_Control, reader);
                    this.modified("INS_Control");
                    break;
                case "INS_Shape_WKT":
                    this.ReadContentAs(out this.m_INS_Shape_WKT, reader);
                    this.modified("INS_Shape_WKT");
                    break;
                case "INS_StartDate":
                    this.ReadContentAs(out this.m_INS_StartDate, reader);
                    this.modified("INS_StartDate");
                    break;
                case "INS_HighestGrade":
                    this.ReadContentAs(out this.m_INS_HighestGrade, reader);
                    this.modified("INS_HighestGrade");
                    break;
                case "INS_TransformMatrix":
                    this.ReadContentAs(out this.m_INS_TransformMatrix, reader);
                    this.modified("INS_TransformMatrix");
                    break;
                case "INS_SortOrder":
                    this.ReadContentAs(out this.m_INS_SortOrder, reader);
                    this.modified("INS_SortOrder");
                    break;
                case "INS_Cleaned":
                    this.ReadContentAs(out this.m_INS_Cleaned, reader);
                    this.modified("INS_Cleaned");
                    break;
                case "INS_InspectedLength":
                    this.ReadContentAs(out this.m_INS_InspectedLength, reader);
                    this.modified("INS_InspectedLength");
                    break;
                case "V_INS_InspDir_Approved":
                    this.ReadContentAs(out this.m_V_INS_InspDir_Approved, reader);
                    this.modified("V_INS_InspDir_Approved");
                    break;
            }
        }

        /// <summary>
        /// Mirrors the reader overload case for case, taking the raw content as a string. Changes
        /// to one switch need the same change in the other.
        /// </summary>
        public override void ParseField(string fieldName,
                                string content)
        {
            switch (fieldName)
            {
                case "RN":
                    bool bval;
                    this.ReadContentAs(out bval, content);
                    this.RecalculationNeeded = bval;
                    break;

                case "INS_Section_FK":
                    this.ReadContentAs(out this.m_INS_Section_FK, content);
                    this.modified("INS_Section_FK");
                    break;
                case "INS_Key":
                    this.ReadContentAs(out this.m_INS_Key, content);
                    this.modified("INS_Key");
                    break;
                case "INS_InspectionDir":
                    this.ReadContentAs(out this.m_INS_InspectionDir, content);
                    this.modified("INS_InspectionDir");
                    break;
                case "INS_Control":
                    this.ReadContentAs(out this.m_INS_Control, content);
                    this.modified("INS_Control");
                    break;
                case "INS_Shape_WKT":
                    this.ReadContentAs(out this.m_INS_Shape_WKT, content);
                    this.modified("INS_Shape_WKT");
                    break;
                case "INS_StartDate":
                    this.ReadContentAs(out this.m_INS_StartDate, content);
                    this.modified("INS_StartDate");
                    break;
                case "INS_HighestGrade":
                    this.ReadContentAs(out this.m_INS_HighestGrade, content);
                    this.modified("INS_HighestGrade");
                    break;
                case "INS_TransformMatrix":
                    this.ReadContentAs(out this.m_INS_TransformMatrix, content);
                    this.modified("INS_TransformMatrix");
                    break;
                case "INS_SortOrder":
                    this.ReadContentAs(out this.m_INS_SortOrder, content);
                    this.modified("INS_SortOrder");
                    break;
                case "INS_Cleaned":
                    this.ReadContentAs(out this.m_INS_Cleaned, content);
                    this.modified("INS_Cleaned");
                    break;
                case "INS_InspectedLength":
                    this.ReadContentAs(out this.m_INS_InspectedLength, content);
                    this.modified("INS_InspectedLength");
                    break;
                case "V_INS_InspDir_Approved":
                    this.ReadContentAs(out this.m_V_INS_InspDir_Approved, content);
                    this.modified("V_INS_InspDir_Approved");
                    break;
            }
        }


        /// <summary>
        /// Returns the same WKT text SetShape stores; null until a shape is set or parsed.
        /// </summary>
        public override string GetShape()
        {
            return this.INS_Shape_WKT;
        }

        /// <summary>
        /// Gives name-based access using the column names, plus INS_PK, which WriteFields and
        /// ParseField do not handle.
        /// </summary>
        public override object this[string fieldName]
        {
            get
            {
                switch (fieldName)
                {
                    case "INS_PK":
                        return this.INS_PK;
                    case "INS_Section_FK":
                        return this.INS_Section_FK;
                    case "INS_Key":
                        return this.INS_Key;
                    case "INS_InspectionDir":
                        return this.INS_InspectionDir;
                    case "INS_Control":
                        return this.INS_Control;
                    case "INS_Shape_WKT":
                        return this.INS_Shape_WKT;
                    case "INS_StartDate":
                        return this.INS_StartDate;
                    case "INS_HighestGrade":
                        return this.INS_HighestGrade;
                    case "INS_TransformMatrix":
                        return this.INS_TransformMatrix;
                    case "INS_SortOrder":
                        return this.INS_SortOrder;
                    case "INS_Cleaned":
                        return this.INS_Cleaned;
                    case "INS_InspectedLength":
                        return this.INS_InspectedLength;
                    case "V_INS_InspDir_Approved":
                        return this.V_INS_InspDir_Approved;
                }
                // Unknown names return null, which looks the same as a known column whose value is
                // null.
                return null;
            }
            set
            {
                // Every known case assigns through the public property, so values set here are
                // flagged modified, except INS_PK, whose setter does not track. Unknown names are
                // ignored.
                switch (fieldName)
                {
                    case "INS_PK":
                        // Converter.ToGuidOrEmpty turns the incoming object into a Guid for both
                        // key columns.
                        this.INS_PK = Converter.ToGuidOrEmpty(value);
                        break;
                    case "INS_Section_FK":
                        this.INS_Section_FK = Converter.ToGuidOrEmpty(value);
                        break;
                    case "INS_Key":
                        // The as cast gives null for any non-string value rather than converting
                        // it, so passing a number here clears the key.
                        this.INS_Key = value as string;
                        break;
                    case "INS_InspectionDir":
                        this.INS_InspectionDir = Converter.ToIntNullable(value);
                        break;
                    case "INS_Control":
                        this.INS_Control = Converter.ToLongNullable(value);
                        break;
                    case "INS_Shape_WKT":
                        this.INS_Shape_WKT = value as string;
                        break;
                    case "INS_StartDate":
                        this.INS_StartDate = Converter.ToDateTime(value, null);
                        break;
                    case "INS_HighestGrade":
                        // The decimal columns both go through Converter.ToDecimalNullable with the
                        // argument 4; the integer columns use ToIntNullable and ToLongNullable.
                        this.INS_HighestGrade = Converter.ToDecimalNullable(value, 4);
                        break;
                    case "INS_TransformMatrix":
                        this.INS_TransformMatrix = value as string;
                        break;
                    case "INS_SortOrder":
                        this.INS_SortOrder = Converter.ToIntNullable(value);
                        break;
                    case "INS_Cleaned":
                        this.INS_Cleaned = Converter.ToIntNullable(value);
                        break;
                    case "INS_InspectedLength":
                        this.INS_InspectedLength = Converter.ToDecimalNullable(value, 4);
                        break;
                    case "V_INS_InspDir_Approved":
                        // The approval flag is not nullable, so Converter.ToBool must produce a
                        // plain bool for any input.
                        this.V_INS_InspDir_Approved = Converter.ToBool(value);
                        break;
                }
            }
        }


    }
}
