/*
 * Defines the message and table entity for a geographic area record with parcel, address,
 * inspection and easement values plus an optional WKT shape. Each property setter stores its value
 * and records the field name through modified(), and WriteFields later sends only the attributes
 * whose names IsFieldModified reports, always preceded by the RN flag. The two ParseField
 * overloads do the reverse, filling backing fields from an XmlReader or a plain string and marking
 * them modified. The string indexer gives name-based read and write access to the same properties.
 * Camel-case aliases expose the same data under a second set of names.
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
        /// Every transmitted field appears under one exact string key in seven places: the property
        /// setter, WriteFields, both ParseField switches, and the indexer getter and setter. Adding
        /// or renaming a field means changing all of them, because a key that differs in one place
        /// is silently skipped there.
        /// </summary>
        public class MQGeoarea : MQEntity
        {
            /// <summary>
            /// Returned by GetXMLTag and GetTableName, so instances report these names through the
            /// overrides rather than through the static fields.
            /// </summary>
            public static readonly string sXMLTag = "Geoarea";
            public static readonly string sTableName = "GEOAREA";

            /// <summary>
            /// Backing fields are written by the property setters and also directly by ParseField
            /// through out arguments, which bypasses the setters.
            /// </summary>
            private string m_GEA_ParcelID;                  // 1
            private string m_GEA_Number;                    // 2
            private string m_GEA_StreetName;                // 3
            private string m_GEA_Address;                   // 4
            private string m_GEA_City;                      // 5
            /// <summary>
            /// Nullable, so an absent inspection flag stays null, while the five long fields below
            /// start at 0 until something sets them.
            /// </summary>
            private int? m_GEA_InspectionRequired;          // 6
            private long m_GEA_MainLineStatus;              // 7
            private long m_GEA_LateralStatus;               // 8
            private long m_GEA_StormDrains;                 // 9
            private long m_GEA_RearEasement;                // 10
            private long m_GEA_CornerEasement;              // 11
            /// <summary>
            /// The only field that SetShape and GetShape touch; it may be null when no geometry has
            /// been assigned.
            /// </summary>
            private string? m_GEA_Shape_WKT;                // 12

            /// <summary>
            /// Assigns through the GEA_Shape_WKT property instead of the backing field, so the
            /// shape is marked modified and is included in the next WriteFields call.
            /// </summary>
            public override void SetShape(string shapeWkt)
            {
                GEA_Shape_WKT = shapeWkt;
            }

            public MQGeoarea() { }
            public override string GetXMLTag() { return sXMLTag; }
            public override string GetTableName() { return sTableName; }
            /// <summary>
            /// Creates an empty instance typed as the base MQEntity, with every field unset and
            /// nothing yet marked modified.
            /// </summary>
            public static MQEntity Factory() { return new MQGeoarea(); }

            /// <summary>
            /// The key is stored in the base class's m_id and carries MQCopy rather than
            /// MQTransmit. Its setter never calls modified(), and WriteFields and ParseField have
            /// no case for it, so the key only travels through the indexer.
            /// </summary>
            [MQCopy]
            public Guid GEA_PK
            {
                get { return this.m_id; }
                set { m_id = value; }
            }

            /// <summary>
            /// Every transmitted property follows this pattern: store the value, then record the
            /// field's name. The string passed to modified() must match the name that WriteFields
            /// checks with IsFieldModified, or the change is never sent.
            /// </summary>
            [MQTransmit]
            public string GEA_ParcelID
            {
                get { return m_GEA_ParcelID; }
                set
                {
                    m_GEA_ParcelID = value; modified("GEA_ParcelID");
                }
            }
            /// <summary>
            /// A camel-case alias that reads the backing field directly but writes through
            /// GEA_ParcelID. As a result, parcelId = "A1" marks "GEA_ParcelID" as modified exactly
            /// as the primary property would. The other alias properties below work the same way.
            /// </summary>
            [MQYaml]
            public string parcelId
            {
                get { return m_GEA_ParcelID; }
                set { GEA_ParcelID = value; }
            }

            [MQTransmit]
            public string GEA_Number
            {
                get { return m_GEA_Number; }
                set
                {
                    m_GEA_Number = value; modified("GEA_Number");
                }
            }
            [MQYaml]
            public string number
            {
                get { return m_GEA_Number; }
                set { GEA_Number = value; }
            }

            [MQTransmit]
            public string GEA_StreetName
            {
                get { return m_GEA_StreetName; }
                set
                {
                    m_GEA_StreetName = value; modified("GEA_StreetName");
                }
            }
            [MQYaml]
            public string streetName
            {
                get { return m_GEA_StreetName; }
                set { GEA_StreetName = value; }
            }

            [MQTransmit]
            public string GEA_Address
            {
                get { return m_GEA_Address; }
                set
                {
                    m_GEA_Address = value; modified("GEA_Address");
                }
            }
            [MQYaml]
            public string address
            {
                get { return m_GEA_Address; }
                set { GEA_Address = value; }
            }

            [MQTransmit]
            public string GEA_City
            {
                get { return m_GEA_City; }
                set
                {
                    m_GEA_City = value; modified("GEA_City");
                }
            }
            [MQYaml]
            public string city
            {
                get { return m_GEA_City; }
                set { GEA_City = value; }
            }

            [MQTransmit]
            public int? GEA_InspectionRequired
            {
                get { return m_GEA_InspectionRequired; }
                set
                {
                    m_GEA_InspectionRequired = value; modified("GEA_InspectionRequired");
                }
            }
            /// <summary>
            /// Keeps the nullable type of the primary property, so a null assigned here reaches
            /// GEA_InspectionRequired unchanged and is still marked modified.
            /// </summary>
            [MQYaml]
            public int? inspectionRequired
            {
                get { return m_GEA_InspectionRequired; }
                set { GEA_InspectionRequired = value; }
            }

            [MQTransmit]
            public long GEA_MainLineStatus
            {
                get { return m_GEA_MainLineStatus; }
                set
                {
                    m_GEA_MainLineStatus = value; modified("GEA_MainLineStatus");
                }
            }
            [MQYaml]
            public long mainLineStatus
            {
                get { return m_GEA_MainLineStatus; }
                set { GEA_MainLineStatus = value; }
            }

            [MQTransmit]
            public long GEA_LateralStatus
            {
                get { return m_GEA_LateralStatus; }
                set
                {
                    m_GEA_LateralStatus = value; modified("GEA_LateralStatus");
                }
            }
            [MQYaml]
            public long lateralStatus
            {
                get { return m_GEA_LateralStatus; }
                set { GEA_LateralStatus = value; }
            }

            [MQTransmit]
            public long GEA_StormDrains
            {
                get { return m_GEA_StormDrains; }
                set
                {
                    m_GEA_StormDrains = value; modified("GEA_StormDrains");
                }
            }
            [MQYaml]
            public long stormDrains
            {
                get { return m_GEA_StormDrains; }
                set { GEA_StormDrains = value; }
            }

            [MQTransmit]
            public long GEA_RearEasement
            {
                get { return m_GEA_RearEasement; }
                set
                {
                    m_GEA_RearEasement = value; modified("GEA_RearEasement");
                }
            }
            [MQYaml]
            public long rearEasement
            {
                get { return m_GEA_RearEasement; }
                set { GEA_RearEasement = value; }
            }

            [MQTransmit]
            public long GEA_CornerEasement
            {
                get { return m_GEA_CornerEasement; }
                set
                {
                    m_GEA_CornerEasement = value; modified("GEA_CornerEasement");
                }
            }
            [MQYaml]
            public long cornerEasement
            {
                get { return m_GEA_CornerEasement; }
                set { GEA_CornerEasement = value; }
            }

            /// <summary>
            /// Unlike the other transmitted fields, the shape has no camel-case alias, so it is
            /// only reachable under this name, through the indexer, or through SetShape and
            /// GetShape.
            /// </summary>
            [MQTransmit]
            public string? GEA_Shape_WKT
            {
                get { return m_GEA_Shape_WKT; }
                set
                {
                    m_GEA_Shape_WKT = value; modified("GEA_Shape_WKT");
                }
            }

            /// <summary>
            /// Serialises a change set rather than the whole record. For example, after only
            /// GEA_City = "X" and GEA_StormDrains = 3 were set, the output holds RN, GEA_City and
            /// GEA_StormDrains and nothing else.
            /// </summary>
            public override void WriteFields(TORLATIX.ValvaRia.MQ.XMLMessage xmlMessage)
            {
                // RN is written on every call whatever has changed, so the receiver always gets
                // the current RecalculationNeeded value.
                xmlMessage.WriteAttribute("RN", (object)this.RecalculationNeeded);
                if ((this.IsFieldModified("GEA_ParcelID"))) { xmlMessage.WriteAttribute("GEA_ParcelID", (object)m_GEA_ParcelID); }
                if ((this.IsFieldModified("GEA_Number"))) { xmlMessage.WriteAttribute("GEA_Number", (object)m_GEA_Number); }
                if ((this.IsFieldModified("GEA_StreetName"))) { xmlMessage.WriteAttribute("GEA_StreetName", (object)m_GEA_StreetName); }
                if ((this.IsFieldModified("GEA_Address"))) { xmlMessage.WriteAttribute("GEA_Address", (object)m_GEA_Address); }
                if ((this.IsFieldModified("GEA_City"))) { xmlMessage.WriteAttribute("GEA_City", (object)m_GEA_City); }
                // The numeric fields are passed without the object cast used for the strings, so
                // C# binds these calls to the WriteAttribute overload that best matches int? or
                // long.
                if ((this.IsFieldModified("GEA_InspectionRequired"))) { xmlMessage.WriteAttribute("GEA_InspectionRequired", m_GEA_InspectionRequired); }
                if ((this.IsFieldModified("GEA_MainLineStatus"))) { xmlMessage.WriteAttribute("GEA_MainLineStatus", m_GEA_MainLineStatus); }
                if ((this.IsFieldModified("GEA_LateralStatus"))) { xmlMessage.WriteAttribute("GEA_LateralStatus", m_GEA_LateralStatus); }
                if ((this.IsFieldModified("GEA_StormDrains"))) { xmlMessage.WriteAttribute("GEA_StormDrains", m_GEA_StormDrains); }
                if ((this.IsFieldModified("GEA_RearEasement"))) { xmlMessage.WriteAttribute("GEA_RearEasement", m_GEA_RearEasement); }
                if ((this.IsFieldModified("GEA_CornerEasement"))) { xmlMessage.WriteAttribute("GEA_CornerEasement", m_GEA_CornerEasement); }
                if ((this.IsFieldModified("GEA_Shape_WKT"))) { xmlMessage.WriteAttribute("GEA_Shape_WKT", (object)m_GEA_Shape_WKT); }
            }

            /// <summary>
            /// Fills a single field from the reader's current content. Each case writes the backing
            /// field through an out argument and then calls modified() itself, so a parsed value is
            /// treated as a change and would be written again by WriteFields. Unknown names fall to
            /// the default case and are ignored without error.
            /// </summary>
            public override void ParseField(string fieldName, System.Xml.XmlReader reader)
            {
                switch (fieldName)
                {
                    // RN is copied into RecalculationNeeded without any modified() call, matching
                    // WriteFields, which writes it unconditionally rather than by its modified
                    // state.
                    case "RN": Boolean boolVal; ReadContentAs(out boolVal, reader); RecalculationNeeded = boolVal; break;
                    case "GEA_ParcelID": ReadContentAs(out m_GEA_ParcelID, reader); this.modified("GEA_ParcelID"); break;
                    case "GEA_Number": ReadContentAs(out m_GEA_Number, reader); this.modified("GEA_Number"); break;
                    case "GEA_StreetName": ReadContentAs(out m_GEA_StreetName, reader); this.modified("GEA_StreetName"); break;
                    case "GEA_Address": ReadContentAs(out m_GEA_Address, reader); this.modified("GEA_Address"); break;
                    case "GEA_City": ReadContentAs(out m_GEA_City, reader); this.modified("GEA_City"); break;
                    case "GEA_InspectionRequired": ReadContentAs(out m_GEA_InspectionRequired, reader); this.modified("GEA_InspectionRequired"); break;
                    case "GEA_MainLineStatus": ReadContentAs(out m_GEA_MainLineStatus, reader); this.modified("GEA_MainLineStatus"); break;
                    case "GEA_LateralStatus": ReadContentAs(out m_GEA_LateralStatus, reader); this.modified("GEA_LateralStatus"); break;
                    case "GEA_StormDrains": ReadContentAs(out m_GEA_StormDrains, reader); this.modified("GEA_StormDrains"); break;
                    case "GEA_RearEasement": ReadContentAs(out m_GEA_RearEasement, reader); this.modified("GEA_RearEasement"); break;
                    case "GEA_CornerEasement": ReadContentAs(out m_GEA_CornerEasement, reader); this.modified("GEA_CornerEasement"); break;
                    case "GEA_Shape_WKT": ReadContentAs(out m_GEA_Shape_WKT, reader); this.modified("GEA_Shape_WKT"); break;
                    default: break;
                }
            }

            /// <summary>
            /// Same mapping as the XmlReader overload, but it converts from a string already
            /// extracted. Both switches must list the same names, or a field would load from one
            /// input form and not the other.
            /// </summary>
            public override void ParseField(string fieldName, string content)
            {
                switch (fieldName)
                {
                    case "RN": Boolean boolVal; ReadContentAs(out boolVal, content); RecalculationNeeded = boolVal; break;
                    case "GEA_ParcelID": ReadContentAs(out m_GEA_ParcelID, content); this.modified("GEA_ParcelID"); break;
                    case "GEA_Number": ReadContentAs(out m_GEA_Number, content); this.modified("GEA_Number"); break;
                    case "GEA_StreetName": ReadContentAs(out m_GEA_StreetName, content); this.modified("GEA_StreetName"); break;
                    case "GEA_Address": ReadContentAs(out m_GEA_Address, content); this.modified("GEA_Address"); break;
                    case "GEA_City": ReadContentAs(out m_GEA_City, content); this.modified("GEA_City"); break;
                    case "GEA_InspectionRequired": ReadContentAs(out m_GEA_InspectionRequired, content); this.modified("GEA_InspectionRequired"); break;
                    case "GEA_MainLineStatus": ReadContentAs(out m_GEA_MainLineStatus, content); this.modified("GEA_MainLineStatus"); break;
                    case "GEA_LateralStatus": ReadContentAs(out m_GEA_LateralStatus, content); this.modified("GEA_LateralStatus"); break;
                    case "GEA_StormDrains": ReadContentAs(out m_GEA_StormDrains, content); this.modified("GEA_StormDrains"); break;
                    case "GEA_RearEasement": ReadContentAs(out m_GEA_RearEasement, content); this.modified("GEA_RearEasement"); break;
                    case "GEA_CornerEasement": ReadContentAs(out m_GEA_CornerEasement, content); this.modified("GEA_CornerEasement"); break;
                    case "GEA_Shape_WKT": ReadContentAs(out m_GEA_Shape_WKT, content); this.modified("GEA_Shape_WKT"); break;
                    default: break;
                }
            }

            /// <summary>
            /// Returns the same value as the GEA_Shape_WKT property, which is null when no shape
            /// has been set.
            /// </summary>
            public override string? GetShape()
            {
                return GEA_Shape_WKT;
            }

            /// <summary>
            /// Maps database-style names onto the properties, including GEA_PK, which the XML paths
            /// omit. Value types come back boxed, so this["GEA_MainLineStatus"] returns a boxed
            /// long. An unknown name returns null, which the caller cannot tell apart from a stored
            /// null string.
            /// </summary>
            public override object? this[string fieldName]
            {
                get
                {
                    switch (fieldName)
                    {
                        case "GEA_PK": return GEA_PK;
                        case "GEA_ParcelID": return GEA_ParcelID;
                        case "GEA_Number": return GEA_Number;
                        case "GEA_StreetName": return GEA_StreetName;
                        case "GEA_Address": return GEA_Address;
                        case "GEA_City": return GEA_City;
                        case "GEA_InspectionRequired": return GEA_InspectionRequired;
                        case "GEA_MainLineStatus": return GEA_MainLineStatus;
                        case "GEA_LateralStatus": return GEA_LateralStatus;
                        case "GEA_StormDrains": return GEA_StormDrains;
                        case "GEA_RearEasement": return GEA_RearEasement;
                        case "GEA_CornerEasement": return GEA_CornerEasement;
                        case "GEA_Shape_WKT": return GEA_Shape_WKT;
                        default: return null;
                    }
                }
                // Assigns through the properties, so every key except GEA_PK is marked modified.
                // An unknown name does nothing.
                set
                {
                    switch (fieldName)
                    {
                        case "GEA_PK": GEA_PK = Converter.ToGuidOrEmpty(value); break;
                        // The as cast turns any non-string value into null. For example,
                        // this["GEA_ParcelID"] = 42 stores null and still marks the field
                        // modified.
                        case "GEA_ParcelID": GEA_ParcelID = value as string; break;
                        case "GEA_Number": GEA_Number = value as string; break;
                        case "GEA_StreetName": GEA_StreetName = value as string; break;
                        case "GEA_Address": GEA_Address = value as string; break;
                        case "GEA_City": GEA_City = value as string; break;
                        case "GEA_InspectionRequired": GEA_InspectionRequired = Converter.ToIntNullable(value); break;
                        // The conversion of the non-nullable long fields is left to Converter,
                        // with 0L as its second argument.
                        case "GEA_MainLineStatus": GEA_MainLineStatus = Converter.ToLong(value, 0L); break;
                        case "GEA_LateralStatus": GEA_LateralStatus = Converter.ToLong(value, 0L); break;
                        case "GEA_StormDrains": GEA_StormDrains = Converter.ToLong(value, 0L); break;
                        case "GEA_RearEasement": GEA_RearEasement = Converter.ToLong(value, 0L); break;
                        case "GEA_CornerEasement": GEA_CornerEasement = Converter.ToLong(value, 0L); break;
                        case "GEA_Shape_WKT": GEA_Shape_WKT = value as string; break;
                        default: break;
                    }
                }
            }

        }
    }
}
