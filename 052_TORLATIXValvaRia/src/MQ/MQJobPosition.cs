/*
 * Defines the message and table entity for a job position record: item and text lines, a
 * referenced object, material, measurements, clock positions, colour, an optional WKT shape, a
 * variant link and a sort order. Property setters store values and record field names through
 * modified(). WriteFields emits the RN flag followed only by the attributes that IsFieldModified
 * reports. The two ParseField overloads fill backing fields from an XmlReader or a plain string
 * and mark them modified. The string indexer converts loosely typed values back into the typed
 * properties, which is how untyped callers read and update the record.
 */
using System;
using System.Resources;
using System.Xml;

using TORLATIX.ValvaRia.MQ;
using TORLATIX.ValvaRia.MQ.MQData;
using TORLATIX.ValvaRia.MQData;
using System.Transactions;

namespace TORLATIX.ValvaRia.MQ
{
    namespace MQData
    {
        /// <summary>
        /// As with the other entities, each transmitted field's string key is repeated in the
        /// setter, WriteFields, both ParseField switches and both parts of the indexer. All seven
        /// spellings must agree, because a mismatch is skipped without any error.
        /// </summary>
        public class MQJobPosition : MQEntity
        {
            /// <summary>
            /// Exposed through the GetXMLTag and GetTableName overrides.
            /// </summary>
            public static readonly string sXMLTag = "JobPosition";
            public static readonly string sTableName = "JOBPOS";

            /// <summary>
            /// Backing fields written by the property setters and directly by ParseField. Reference
            /// and nullable types start as null, while the non-nullable m_POS_SortOrder starts at
            /// 0.
            /// </summary>
            private string m_POS_Type;                // 1
            private string m_POS_ItemNo;                // 2
            private string m_POS_Text1;                // 3
            private string m_POS_Text2;                // 4
            private string m_POS_Text3;                // 5
            private string m_POS_ObjectType;                // 6
            /// <summary>
            /// Guid? fields hold links to other records. A null value means no link, which is
            /// different from Guid.Empty.
            /// </summary>
            private Guid? m_POS_Object_REF;                // 7
            private string m_POS_Material;                // 8
            private int? m_POS_Priority;                // 9
            /// <summary>
            /// Length and distance are nullable decimals, so a missing measurement stays null
            /// instead of becoming zero.
            /// </summary>
            private decimal? m_POS_Length;                // 10
            private decimal? m_POS_Distance;                // 11
            private int? m_POS_ClockPos1;                // 12
            private int? m_POS_ClockPos2;                // 13
            private int? m_POS_Color;                // 14
            private string? m_POS_Shape_WKT;                // 15
            private Guid? m_POS_JobVariant_FK;                // 16
            /// <summary>
            /// The only backing field without the POS_ prefix. Its XML attribute and indexer key
            /// are "RehabVariants" exactly, and a prefixed name would not match.
            /// </summary>
            private string m_RehabVariants;          // 17
            /// <summary>
            /// Non-nullable, so it always holds a number. The indexer setter passes 0 as
            /// Converter.ToInt's second argument for this field.
            /// </summary>
            private int m_POS_SortOrder;                // 18
            private Guid? m_POS_Inspection_REF;             // 19

            /// <summary>
            /// Goes through the POS_Shape_WKT property, so a new shape is marked modified and
            /// included in the next WriteFields call.
            /// </summary>
            public override void SetShape(string shapeWkt)
            {
                POS_Shape_WKT = shapeWkt;
            }

            public MQJobPosition() { }
            public override string GetXMLTag() { return sXMLTag; }
            public override string GetTableName() { return sTableName; }
            /// <summary>
            /// Returns a fresh, empty instance typed as the base MQEntity, with no fields yet
            /// marked modified.
            /// </summary>
            public static MQEntity Factory() { return new MQJobPosition(); }

            /// <summary>
            /// The key lives in the base class's m_id and carries MQCopy rather than MQTransmit.
            /// Setting it records no modification, and neither WriteFields nor ParseField has a
            /// case for it; only the indexer reads and writes it.
            /// </summary>
            [MQCopy]
            public Guid POS_PK
            {
                get { return this.m_id; }
                set { m_id = value; }
            }

            /// <summary>
            /// Each transmitted property stores the value and then calls modified() with a name
            /// that must equal the key WriteFields tests. A typo there would leave the change
            /// unsent.
            /// </summary>
            [MQTransmit]
            public string POS_Type
            {
                get { return m_POS_Type; }
                set
                {
                    m_POS_Type = value; modified("POS_Type");
                }
            }

            [MQTransmit]
            public string POS_ItemNo
            {
                get { return m_POS_ItemNo; }
                set
                {
                    m_POS_ItemNo = value; modified("POS_ItemNo");
                }
            }

            [MQTransmit]
            public string POS_Text1
            {
                get { return m_POS_Text1; }
                set
                {
                    m_POS_Text1 = value; modified("POS_Text1");
                }
            }

            [MQTransmit]
            public string POS_Text2
            {
                get { return m_POS_Text2; }
                set
                {
                    m_POS_Text2 = value; modified("POS_Text2");
                }
            }

            [MQTransmit]
            public string POS_Text3
            {
                get { return m_POS_Text3; }
                set
                {
                    m_POS_Text3 = value; modified("POS_Text3");
                }
            }

            [MQTransmit]
            public string POS_ObjectType
            {
                get { return m_POS_ObjectType; }
                set
                {
                    m_POS_ObjectType = value; modified("POS_ObjectType");
                }
            }

            /// <summary>
            /// Assigning null here is also recorded as a modification, so WriteFields will send the
            /// cleared reference.
            /// </summary>
            [MQTransmit]
            public Guid? POS_Object_REF
            {
                get { return m_POS_Object_REF; }
                set
                {
                    m_POS_Object_REF = value; modified("POS_Object_REF");
                }
            }

            [MQTransmit]
            public string POS_Material
            {
                get { return m_POS_Material; }
                set
                {
                    m_POS_Material = value; modified("POS_Material");
                }
            }

            [MQTransmit]
            public int? POS_Priority
            {
                get { return m_POS_Priority; }
                set
                {
                    m_POS_Priority = value; modified("POS_Priority");
                }
            }

            [MQTransmit]
            public decimal? POS_Length
            {
                get { return m_POS_Length; }
                set
                {
                    m_POS_Length = value; modified("POS_Length");
                }
            }

            [MQTransmit]
            public decimal? POS_Distance
            {
                get { return m_POS_Distance; }
                set
                {
                    m_POS_Distance = value; modified("POS_Distance");
                }
            }

            [MQTransmit]
            public int? POS_ClockPos1
            {
                get { return m_POS_ClockPos1; }
                set
                {
                    m_POS_ClockPos1 = value; modified("POS_ClockPos1");
                }
            }

            [MQTransmit]
            public int? POS_ClockPos2
            {
                get { return m_POS_ClockPos2; }
                set
                {
                    m_POS_ClockPos2 = value; modified("POS_ClockPos2");
                }
            }

            [MQTransmit]
            public int? POS_Color
            {
                get { return m_POS_Color; }
                set
                {
                    m_POS_Color = value; modified("POS_Color");
                }
            }

            [MQTransmit]
            public string? POS_Shape_WKT
            {
                get { return m_POS_Shape_WKT; }
                set
                {
                    m_POS_Shape_WKT = value; modified("POS_Shape_WKT");
                }
            }

            [MQTransmit]
            public Guid? POS_JobVariant_FK
            {
                get { return m_POS_JobVariant_FK; }
                set
                {
                    m_POS_JobVariant_FK = value; modified("POS_JobVariant_FK");
                }
            }

            [MQTransmit]
            public string RehabVariants
            {
                get { return m_RehabVariants; }
                set
                {
                    m_RehabVariants = value; modified("RehabVariants");
                }
            }

            /// <summary>
            /// Even assigning the value it already holds, such as 0, calls modified(), so the field
            /// is sent on the next WriteFields call.
            /// </summary>
            [MQTransmit]
            public int POS_SortOrder
            {
                get { return m_POS_SortOrder; }
                set
                {
                    m_POS_SortOrder = value; modified("POS_SortOrder");
                }
            }

            [MQTransmit]
            public Guid? POS_Inspection_REF
            {
                get { return m_POS_Inspection_REF; }
                set
                {
                    m_POS_Inspection_REF = value; modified("POS_Inspection_REF");
                }
            }

            /// <summary>
            /// Serialises only the fields changed since tracking began. For example, after setting
            /// POS_Text1 = "a" and POS_Object_REF = null, the output holds RN, POS_Text1 and
            /// POS_Object_REF, the last one given a null value.
            /// </summary>
            public override void WriteFields(TORLATIX.ValvaRia.MQ.XMLMessage xmlMessage)
            {
                // RN is written every time, independent of the modified set.
                xmlMessage.WriteAttribute("RN", (object)this.RecalculationNeeded);
                if ((this.IsFieldModified("POS_Type"))) { xmlMessage.WriteAttribute("POS_Type", (object)m_POS_Type); }
                if ((this.IsFieldModified("POS_ItemNo"))) { xmlMessage.WriteAttribute("POS_ItemNo", (object)m_POS_ItemNo); }
                if ((this.IsFieldModified("POS_Text1"))) { xmlMessage.WriteAttribute("POS_Text1", (object)m_POS_Text1); }
                if ((this.IsFieldModified("POS_Text2"))) { xmlMessage.WriteAttribute("POS_Text2", (object)m_POS_Text2); }
                if ((this.IsFieldModified("POS_Text3"))) { xmlMessage.WriteAttribute("POS_Text3", (object)m_POS_Text3); }
                if ((this.IsFieldModified("POS_ObjectType"))) { xmlMessage.WriteAttribute("POS_ObjectType", (object)m_POS_ObjectType); }
                // The Guid? is boxed by the object cast, and a Guid? without a value boxes to a
                // null reference, so the attribute receives null rather than Guid.Empty.
                if ((this.IsFieldModified("POS_Object_REF"))) { xmlMessage.WriteAttribute("POS_Object_REF", (object)m_POS_Object_REF); }
                if ((this.IsFieldModified("POS_Material"))) { xmlMessage.WriteAttribute("POS_Material", (object)m_POS_Material); }
                // The int?, decimal? and int fields are passed without the object cast, so C#
                // binds these calls to the WriteAttribute overload that best fits each numeric
                // type.
                if ((this.IsFieldModified("POS_Priority"))) { xmlMessage.WriteAttribute("POS_Priority", m_POS_Priority); }
                if ((this.IsFieldModified("POS_Length"))) { xmlMessage.WriteAttribute("POS_Length", m_POS_Length); }
                if ((this.IsFieldModified("POS_Distance"))) { xmlMessage.WriteAttribute("POS_Distance", m_POS_Distance); }
                if ((this.IsFieldModified("POS_ClockPos1"))) { xmlMessage.WriteAttribute("POS_ClockPos1", m_POS_ClockPos1); }
                if ((this.IsFieldModified("POS_ClockPos2"))) { xmlMessage.WriteAttribute("POS_ClockPos2", m_POS_ClockPos2); }
                if ((this.IsFieldModified("POS_Color"))) { xmlMessage.WriteAttribute("POS_Color", m_POS_Color); }
                if ((this.IsFieldModified("POS_Shape_WKT"))) { xmlMessage.WriteAttribute("POS_Shape_WKT", (object)m_POS_Shape_WKT); }
                if ((this.IsFieldModified("POS_JobVariant_FK"))) { xmlMessage.WriteAttribute("POS_JobVariant_FK", (object)m_POS_JobVariant_FK); }
                if ((this.IsFieldModified("RehabVariants"))) { xmlMessage.WriteAttribute("RehabVariants", (object)m_RehabVariants); }
                if ((this.IsFieldModified("POS_SortOrder"))) { xmlMessage.WriteAttribute("POS_SortOrder", m_POS_SortOrder); }
                if ((this.IsFieldModified("POS_Inspection_REF"))) { xmlMessage.WriteAttribute("POS_Inspection_REF", (object)m_POS_Inspection_REF); }
            }

            /// <summary>
            /// Reads one named field from the reader's current content. Each case fills the backing
            /// field through an out argument and then marks it modified, so parsed values count as
            /// changes. Unrecognised names are ignored by the default case. RN updates
            /// RecalculationNeeded without marking anything.
            /// </summary>
            public override void ParseField(string fieldName, System.Xml.XmlReader reader)
            {
                switch (fieldName)
                {
                    case "RN": Boolean boolVal; ReadContentAs(out boolVal, reader); RecalculationNeeded = boolVal; break;
                    case "POS_Type": ReadContentAs(out m_POS_Type, reader); this.modified("POS_Type"); break;
                    case "POS_ItemNo": ReadContentAs(out m_POS_ItemNo, reader); this.modified("POS_ItemNo"); break;
                    case "POS_Text1": ReadContentAs(out m_POS_Text1, reader); this.modified("POS_Text1"); break;
                    case "POS_Text2": ReadContentAs(out m_POS_Text2, reader); this.modified("POS_Text2"); break;
                    case "POS_Text3": ReadContentAs(out m_POS_Text3, reader); this.modified("POS_Text3"); break;
                    case "POS_ObjectType": ReadContentAs(out m_POS_ObjectType, reader); this.modified("POS_ObjectType"); break;
                    // The Guid? overload of ReadContentAs is chosen by the out argument's type, so
                    // each field's declared type decides how its text is converted.
                    case "POS_Object_REF": ReadContentAs(out m_POS_Object_REF, reader); this.modified("POS_Object_REF"); break;
                    case "POS_Material": ReadContentAs(out m_POS_Material, reader); this.modified("POS_Material"); break;
                    case "POS_Priority": ReadContentAs(out m_POS_Priority, reader); this.modified("POS_Priority"); break;
                    case "POS_Length": ReadContentAs(out m_POS_Length, reader); this.modified("POS_Length"); break;
                    case "POS_Distance": ReadContentAs(out m_POS_Distance, reader); this.modified("POS_Distance"); break;
                    case "POS_ClockPos1": ReadContentAs(out m_POS_ClockPos1, reader); this.modified("POS_ClockPos1"); break;
                    case "POS_ClockPos2": ReadContentAs(out m_POS_ClockPos2, reader); this.modified("POS_ClockPos2"); break;
                    case "POS_Color": ReadContentAs(out m_POS_Color, reader); this.modified("POS_Color"); break;
                    case "POS_Shape_WKT": ReadContentAs(out m_POS_Shape_WKT, reader); this.modified("POS_Shape_WKT"); break;
                    case "POS_JobVariant_FK": ReadContentAs(out m_POS_JobVariant_FK, reader); this.modified("POS_JobVariant_FK"); break;
                    case "RehabVariants": ReadContentAs(out m_RehabVariants, reader); this.modified("RehabVariants"); break;
                    case "POS_SortOrder": ReadContentAs(out m_POS_SortOrder, reader); this.modified("POS_SortOrder"); break;
                    case "POS_Inspection_REF": ReadContentAs(out m_POS_Inspection_REF, reader); this.modified("POS_Inspection_REF"); break;
                    default: break;
                }
            }

            /// <summary>
            /// Mirrors the XmlReader overload case for case, taking already-extracted text. Any
            /// field added to one switch must be added to the other as well.
            /// </summary>
            public override void ParseField(string fieldName, string content)
            {
                switch (fieldName)
                {
                    case "RN": Boolean boolVal; ReadContentAs(out boolVal, content); RecalculationNeeded = boolVal; break;
                    case "POS_Type": ReadContentAs(out m_POS_Type, content); this.modified("POS_Type"); break;
                    case "POS_ItemNo": ReadContentAs(out m_POS_ItemNo, content); this.modified("POS_ItemNo"); break;
                    case "POS_Text1": ReadContentAs(out m_POS_Text1, content); this.modified("POS_Text1"); break;
                    case "POS_Text2": ReadContentAs(out m_POS_Text2, content); this.modified("POS_Text2"); break;
                    case "POS_Text3": ReadContentAs(out m_POS_Text3, content); this.modified("POS_Text3"); break;
                    case "POS_ObjectType": ReadContentAs(out m_POS_ObjectType, content); this.modified("POS_ObjectType"); break;
                    case "POS_Object_REF": ReadContentAs(out m_POS_Object_REF, content); this.modified("POS_Object_REF"); break;
                    case "POS_Material": ReadContentAs(out m_POS_Material, content); this.modified("POS_Material"); break;
                    case "POS_Priority": ReadContentAs(out m_POS_Priority, content); this.modified("POS_Priority"); break;
                    case "POS_Length": ReadContentAs(out m_POS_Length, content); this.modified("POS_Length"); break;
                    case "POS_Distance": ReadContentAs(out m_POS_Distance, content); this.modified("POS_Distance"); break;
                    case "POS_ClockPos1": ReadContentAs(out m_POS_ClockPos1, content); this.modified("POS_ClockPos1"); break;
                    case "POS_ClockPos2": ReadContentAs(out m_POS_ClockPos2, content); this.modified("POS_ClockPos2"); break;
                    case "POS_Color": ReadContentAs(out m_POS_Color, content); this.modified("POS_Color"); break;
                    case "POS_Shape_WKT": ReadContentAs(out m_POS_Shape_WKT, content); this.modified("POS_Shape_WKT"); break;
                    case "POS_JobVariant_FK": ReadContentAs(out m_POS_JobVariant_FK, content); this.modified("POS_JobVariant_FK"); break;
                    case "RehabVariants": ReadContentAs(out m_RehabVariants, content); this.modified("RehabVariants"); break;
                    case "POS_SortOrder": ReadContentAs(out m_POS_SortOrder, content); this.modified("POS_SortOrder"); break;
                    case "POS_Inspection_REF": ReadContentAs(out m_POS_Inspection_REF, content); this.modified("POS_Inspection_REF"); break;
                    default: break;
                }
            }

            /// <summary>
            /// Returns the same value as the POS_Shape_WKT property, which is null when no shape
            /// has been set.
            /// </summary>
            public override string? GetShape()
            {
                return POS_Shape_WKT;
            }

            /// <summary>
            /// Name-based access to every property, including POS_PK, which the XML paths leave
            /// out. Value types are returned boxed, and nullable ones without a value come back as
            /// null. An unknown name also yields null.
            /// </summary>
            public override object? this[string fieldName]
            {
                get
                {
                    switch (fieldName)
                    {
                        case "POS_PK": return POS_PK;
                        case "POS_Type": return POS_Type;
                        case "POS_ItemNo": return POS_ItemNo;
                        case "POS_Text1": return POS_Text1;
                        case "POS_Text2": return POS_Text2;
                        case "POS_Text3": return POS_Text3;
                        case "POS_ObjectType": return POS_ObjectType;
                        case "POS_Object_REF": return POS_Object_REF;
                        case "POS_Material": return POS_Material;
                        case "POS_Priority": return POS_Priority;
                        case "POS_Length": return POS_Length;
                        case "POS_Distance": return POS_Distance;
                        case "POS_ClockPos1": return POS_ClockPos1;
                        case "POS_ClockPos2": return POS_ClockPos2;
                        case "POS_Color": return POS_Color;
                        case "POS_Shape_WKT": return POS_Shape_WKT;
                        case "POS_JobVariant_FK": return POS_JobVariant_FK;
                        case "RehabVariants": return RehabVariants;
                        case "POS_SortOrder": return POS_SortOrder;
                        case "POS_Inspection_REF": return POS_Inspection_REF;
                        default: return null;
                    }
                }
                // Writes through the properties, so every key except POS_PK is marked modified.
                // Unknown names are ignored.
                set
                {
                    switch (fieldName)
                    {
                        case "POS_PK": POS_PK = Converter.ToGuidOrEmpty(value); break;
                        // The as cast makes any non-string input null. For example,
                        // this["POS_Type"] = 7 clears the type and still marks it modified.
                        case "POS_Type": POS_Type = value as string; break;
                        case "POS_ItemNo": POS_ItemNo = value as string; break;
                        case "POS_Text1": POS_Text1 = value as string; break;
                        case "POS_Text2": POS_Text2 = value as string; break;
                        case "POS_Text3": POS_Text3 = value as string; break;
                        case "POS_ObjectType": POS_ObjectType = value as string; break;
                        // default(Guid?) is null, and it is passed as Converter.ToGuid's second
                        // argument for all three Guid? references. POS_PK uses ToGuidOrEmpty
                        // instead because its type is a non-nullable Guid.
                        case "POS_Object_REF": POS_Object_REF = Converter.ToGuid(value, default(Guid?)); break;
                        case "POS_Material": POS_Material = value as string; break;
                        case "POS_Priority": POS_Priority = Converter.ToIntNullable(value); break;
                        // Both decimal measurements go through Converter.ToDecimalNullable with
                        // the same second argument, 4.
                        case "POS_Length": POS_Length = Converter.ToDecimalNullable(value, 4); break;
                        case "POS_Distance": POS_Distance = Converter.ToDecimalNullable(value, 4); break;
                        case "POS_ClockPos1": POS_ClockPos1 = Converter.ToIntNullable(value); break;
                        case "POS_ClockPos2": POS_ClockPos2 = Converter.ToIntNullable(value); break;
                        case "POS_Color": POS_Color = Converter.ToIntNullable(value); break;
                        case "POS_Shape_WKT": POS_Shape_WKT = value as string; break;
                        case "POS_JobVariant_FK": POS_JobVariant_FK = Converter.ToGuid(value, default(Guid?)); break;
                        case "RehabVariants": RehabVariants = value as string; break;
                        // The only non-nullable numeric conversion here; the other numeric fields
                        // use the nullable Converter methods.
                        case "POS_SortOrder": POS_SortOrder = Converter.ToInt(value, 0); break;
                        case "POS_Inspection_REF": POS_Inspection_REF = Converter.ToGuid(value, default(Guid?)); break;
                        default: break;
                    }
                }
            }

        }
    }
}
