/*
 * Holds one inspection record that points to a node through INS_Node_FK. Each value lives in a
 * nullable backing field behind an INS_ property whose setter passes the field name to modified.
 * The same values can be reached through lower-case MQYaml aliases, the string indexer, and two
 * ParseField overloads that fill the backing fields from XML reader or string content. WriteFields
 * goes the other way: it always writes RN, then writes only the fields for which IsFieldModified
 * is true. Field names are repeated as literal strings in setters, WriteFields, both ParseField
 * switches and the indexer, so a name that differs in one place drops that field from that path
 * with no error.
 */
using System;
using System.Xml;
using TORLATIX.ValvaRia.MQ;
using TORLATIX.ValvaRia.MQ.MQData;

namespace TORLATIX.ValvaRia.MQData
{
    /// <summary>
    /// Entity for one inspection row; the base MQEntity supplies m_id, modified, IsFieldModified,
    /// ReadContentAs and RecalculationNeeded used below.
    /// </summary>
    public class MQNodeInspection : MQEntity
    {
        /// <summary>
        /// GetXMLTag returns sXMLTag and GetTableName returns sTableName; being static readonly,
        /// both are shared by every instance.
        /// </summary>
        public static readonly string sXMLTag = "NodeInspection";
        public static readonly string sTableName = "NODINSP";

        /// <summary>
        /// Nullable types let each field hold "no value" apart from zero or an empty date;
        /// INS_Node_FK is a plain Guid, so until set it is Guid.Empty.
        /// </summary>
        private Guid m_INS_Node_FK;
        private string m_INS_Key;
        private long? m_INS_Control;
        private string m_INS_Shape_WKT;
        private DateTime? m_INS_StartDate;
        private decimal? m_INS_HighestGrade;
        private string m_INS_TransformMatrix;
        private int? m_INS_SortOrder;
        private int? m_INS_Cleaned;
        private decimal? m_INS_InspectedLength;
        private string m_INS_NorthRef;
        private string m_INS_RadialRef;
        private int? m_INS_InspectionDir;

        /// <summary>
        /// Goes through the INS_Shape_WKT setter rather than the backing field, so the shape is
        /// passed to modified like any other edit; GetShape reads the same value back.
        /// </summary>
        public override void SetShape(string shapeWkt)
        {
            INS_Shape_WKT = shapeWkt;
        }

        /// <summary>
        /// Sets nothing, so every nullable field starts as null and the node reference as
        /// Guid.Empty.
        /// </summary>
        public MQNodeInspection()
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
        /// Returns the new instance typed as MQEntity, so a caller can create one without naming
        /// this class.
        /// </summary>
        public static MQEntity Factory()
        {
            return new MQNodeInspection();
        }

        /* Feldzugriff */

        [MQCopy]
        public Guid INS_PK
        {
            // The key is kept in the inherited m_id, not in a field of this class, and its setter
            // never calls modified, so WriteFields never emits it; the indexer can still read and
            // set it.
            get
            {
                return this.m_id;
            }

            set
            {
                this.m_id = value;
            }
        }

        [MQTransmit]
        public Guid INS_Node_FK
        {
            get
            {
                return this.m_INS_Node_FK;
            }

            set
            {
                this.m_INS_Node_FK = value;
                // Recording the name after the assignment is what later lets WriteFields include
                // this field; writing m_INS_Node_FK directly would skip that.
                this.modified("INS_Node_FK");
            }
        }

        /// <summary>
        /// Alias for YAML; it goes through INS_Node_FK, so a value set here is marked modified
        /// exactly like a direct set.
        /// </summary>
        [MQYaml]
        public Guid node_ref { get => INS_Node_FK; set => INS_Node_FK = value; }

        [MQTransmit]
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
        /// YAML alias for INS_Key, routed through its setter.
        /// </summary>
        [MQYaml]
        public string name { get => INS_Key; set => INS_Key = value; }

        [MQTransmit]
        public long? INS_Control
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
        /// YAML alias for INS_Control, routed through its setter.
        /// </summary>
        [MQYaml]
        public long? control { get => INS_Control; set => INS_Control = value; }

        [MQTransmit]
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

        [MQYaml]
        public string wkt { get => INS_Shape_WKT; set => INS_Shape_WKT = value; }

        [MQTransmit]
        public DateTime? INS_StartDate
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
        /// Exposes the nullable start date as a plain DateTime; the getter reads the backing field
        /// through to_DateTime and the setter maps through to_DateTime_null and then the property,
        /// so modified still fires. How null maps either way is up to those two helpers.
        /// </summary>
        [MQYaml]
        public DateTime startDate { get => to_DateTime(m_INS_StartDate); set => INS_StartDate = to_DateTime_null(value); }

        /// <summary>
        /// This field, like TransformMatrix, SortOrder, InspectedLength, NorthRef, RadialRef and
        /// InspectionDir, has no MQYaml alias, so it is reached only by its INS_ name, the indexer
        /// or XML.
        /// </summary>
        [MQTransmit]
        public decimal? INS_HighestGrade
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

        [MQTransmit]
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

        [MQTransmit]
        public int? INS_SortOrder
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

        [MQTransmit]
        public int? INS_Cleaned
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
        /// YAML alias for INS_Cleaned, routed through its setter.
        /// </summary>
        [MQYaml]
        public int? cleaned { get => INS_Cleaned; set => INS_Cleaned = value; }

        [MQTransmit]
        public decimal? INS_InspectedLength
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

        [MQTransmit]
        public string INS_NorthRef
        {
            get
            {
                return this.m_INS_NorthRef;
            }

            set
            {
                this.m_INS_NorthRef = value;
                this.modified("INS_NorthRef");
            }
        }

        [MQTransmit]
        public string INS_RadialRef
        {
            get
            {
                return this.m_INS_RadialRef;
            }

            set
            {
                this.m_INS_RadialRef = value;
                this.modified("INS_RadialRef");
            }
        }

        [MQTransmit]
        public int? INS_InspectionDir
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

        public override void WriteFields(XMLMessage xmlMessage)
        {
            // RN is written on every call, before and apart from the modified checks, so the
            // receiver always gets RecalculationNeeded.
            xmlMessage.WriteAttribute("RN", RecalculationNeeded);

            // One line per field; a new field needs a line here plus matching cases in both
            // ParseField overloads and the indexer, or it will not travel.
            if (IsFieldModified("INS_Node_FK")) xmlMessage.WriteAttribute("INS_Node_FK", INS_Node_FK);
            if (IsFieldModified("INS_Key")) xmlMessage.WriteAttribute("INS_Key", INS_Key);
            if (IsFieldModified("INS_Control")) xmlMessage.WriteAttribute("INS_Control", INS_Control);
            if (IsFieldModified("INS_Shape_WKT")) xmlMessage.WriteAttribute("INS_Shape_WKT", INS_Shape_WKT);
            if (IsFieldModified("INS_StartDate")) xmlMessage.WriteAttribute("INS_StartDate", INS_StartDate);
            if (IsFieldModified("INS_HighestGrade")) xmlMessage.WriteAttribute("INS_HighestGrade", INS_HighestGrade);
            if (IsFieldModified("INS_TransformMatrix")) xmlMessage.WriteAttribute("INS_TransformMatrix", INS_TransformMatrix);
            if (IsFieldModified("INS_SortOrder")) xmlMessage.WriteAttribute("INS_SortOrder", INS_SortOrder);
            if (IsFieldModified("INS_Cleaned")) xmlMessage.WriteAttribute("INS_Cleaned", INS_Cleaned);
            if (IsFieldModified("INS_InspectedLength")) xmlMessage.WriteAttribute("INS_InspectedLength", INS_InspectedLength);
            if (IsFieldModified("INS_NorthRef")) xmlMessage.WriteAttribute("INS_NorthRef", INS_NorthRef);
            if (IsFieldModified("INS_RadialRef")) xmlMessage.WriteAttribute("INS_RadialRef", INS_RadialRef);
            if (IsFieldModified("INS_InspectionDir")) xmlMessage.WriteAttribute("INS_InspectionDir", INS_InspectionDir);
        }

        public override void ParseField(string fieldName, XmlReader reader)
        {
            // ReadContentAs writes straight into the backing fields through out, which skips the
            // property setters, so each case calls modified itself; an unknown name matches no
            // case and is ignored. RN is read into a local and then assigned to
            // RecalculationNeeded without calling modified.
            switch (fieldName)
            {
                case "RN": ReadContentAs(out bool valRN, reader); RecalculationNeeded = valRN; break;
                case "INS_Node_FK": ReadContentAs(out m_INS_Node_FK, reader); modified("INS_Node_FK"); break;
                case "INS_Key": ReadContentAs(out m_INS_Key, reader); modified("INS_Key"); break;
                case "INS_Control": ReadContentAs(out m_INS_Control, reader); modified("INS_Control"); break;
                case "INS_Shape_WKT": ReadContentAs(out m_INS_Shape_WKT, reader); modified("INS_Shape_WKT"); break;
                case "INS_StartDate": ReadContentAs(out m_INS_StartDate, reader); modified("INS_StartDate"); break;
                case "INS_HighestGrade": ReadContentAs(out m_INS_HighestGrade, reader); modified("INS_HighestGrade"); break;
                case "INS_TransformMatrix": ReadContentAs(out m_INS_TransformMatrix, reader); modified("INS_TransformMatrix"); break;
                case "INS_SortOrder": ReadContentAs(out m_INS_SortOrder, reader); modified("INS_SortOrder"); break;
                case "INS_Cleaned": ReadContentAs(out m_INS_Cleaned, reader); modified("INS_Cleaned"); break;
                case "INS_InspectedLength": ReadContentAs(out m_INS_InspectedLength, reader); modified("INS_InspectedLength"); break;
                case "INS_NorthRef": ReadContentAs(out m_INS_NorthRef, reader); modified("INS_NorthRef"); break;
                case "INS_RadialRef": ReadContentAs(out m_INS_RadialRef, reader); modified("INS_RadialRef"); break;
                case "INS_InspectionDir": ReadContentAs(out m_INS_InspectionDir, reader); modified("INS_InspectionDir"); break;
            }
        }

        public override void ParseField(string fieldName, string content)
        {
            // Same mapping as the XmlReader overload but from a string; the two switches must be
            // kept in step, including the explicit modified call after each direct field write.
            switch (fieldName)
            {
                case "RN": ReadContentAs(out bool valRN, content); RecalculationNeeded = valRN; break;
                case "INS_Node_FK": ReadContentAs(out m_INS_Node_FK, content); modified("INS_Node_FK"); break;
                case "INS_Key": ReadContentAs(out m_INS_Key, content); modified("INS_Key"); break;
                case "INS_Control": ReadContentAs(out m_INS_Control, content); modified("INS_Control"); break;
                case "INS_Shape_WKT": ReadContentAs(out m_INS_Shape_WKT, content); modified("INS_Shape_WKT"); break;
                case "INS_StartDate": ReadContentAs(out m_INS_StartDate, content); modified("INS_StartDate"); break;
                case "INS_HighestGrade": ReadContentAs(out m_INS_HighestGrade, content); modified("INS_HighestGrade"); break;
                case "INS_TransformMatrix": ReadContentAs(out m_INS_TransformMatrix, content); modified("INS_TransformMatrix"); break;
                case "INS_SortOrder": ReadContentAs(out m_INS_SortOrder, content); modified("INS_SortOrder"); break;
                case "INS_Cleaned": ReadContentAs(out m_INS_Cleaned, content); modified("INS_Cleaned"); break;
                case "INS_InspectedLength": ReadContentAs(out m_INS_InspectedLength, content); modified("INS_InspectedLength"); break;
                case "INS_NorthRef": ReadContentAs(out m_INS_NorthRef, content); modified("INS_NorthRef"); break;
                case "INS_RadialRef": ReadContentAs(out m_INS_RadialRef, content); modified("INS_RadialRef"); break;
                case "INS_InspectionDir": ReadContentAs(out m_INS_InspectionDir, content); modified("INS_InspectionDir"); break;
            }
        }

        /// <summary>
        /// Returns the field that SetShape fills, so the two form a round trip.
        /// </summary>
        public override string GetShape()
        {
            return this.INS_Shape_WKT;
        }

        public override object this[string fieldName]
        {
            get
            {
                // An unknown name returns null, the same as a known field holding no value, so a
                // null result does not tell the two apart.
                switch (fieldName)
                {
                    case "INS_PK": return INS_PK;
                    case "INS_Node_FK": return INS_Node_FK;
                    case "INS_Key": return INS_Key;
                    case "INS_Control": return INS_Control;
                    case "INS_Shape_WKT": return INS_Shape_WKT;
                    case "INS_StartDate": return INS_StartDate;
                    case "INS_HighestGrade": return INS_HighestGrade;
                    case "INS_TransformMatrix": return INS_TransformMatrix;
                    case "INS_SortOrder": return INS_SortOrder;
                    case "INS_Cleaned": return INS_Cleaned;
                    case "INS_InspectedLength": return INS_InspectedLength;
                    case "INS_NorthRef": return INS_NorthRef;
                    case "INS_RadialRef": return INS_RadialRef;
                    case "INS_InspectionDir": return INS_InspectionDir;
                    default: return null;
                }
            }
            set
            {
                // Each case converts the object to the field's type and assigns through the
                // property, so a set here is marked modified, except INS_PK, whose setter does not
                // call modified. Unknown names are ignored.
                switch (fieldName)
                {
                    // Guid fields go through ToGuidOrEmpty, which by its name falls back to
                    // Guid.Empty rather than null.
                    case "INS_PK": INS_PK = Converter.ToGuidOrEmpty(value); break;
                    case "INS_Node_FK": INS_Node_FK = Converter.ToGuidOrEmpty(value); break;
                    // Strings use "as string", so a value of any other type, such as a number, is
                    // stored as null instead of being converted.
                    case "INS_Key": INS_Key = value as string; break;
                    case "INS_Control": INS_Control = Converter.ToLongNullable(value); break;
                    case "INS_Shape_WKT": INS_Shape_WKT = value as string; break;
                    case "INS_StartDate": INS_StartDate = Converter.ToDateTime(value, null); break;
                    // Both decimal fields pass 4 as the second argument to ToDecimalNullable; keep
                    // that argument the same if another decimal field is added.
                    case "INS_HighestGrade": INS_HighestGrade = Converter.ToDecimalNullable(value, 4); break;
                    case "INS_TransformMatrix": INS_TransformMatrix = value as string; break;
                    case "INS_SortOrder": INS_SortOrder = Converter.ToIntNullable(value); break;
                    case "INS_Cleaned": INS_Cleaned = Converter.ToIntNullable(value); break;
                    case "INS_InspectedLength": INS_InspectedLength = Converter.ToDecimalNullable(value, 4); break;
                    case "INS_NorthRef": INS_NorthRef = value as string; break;
                    case "INS_RadialRef": INS_RadialRef = value as string; break;
                    case "INS_InspectionDir": INS_InspectionDir = Converter.ToIntNullable(value); break;
                }
            }
        }
    }
}
