/*
 * Holds one node-entry record: a required node link, a key, type and shape text, a clock position,
 * seven nullable decimal measurements, an optional section link and a WKT geometry string. Every
 * NOE_ setter stores its value and then calls modified with its own field name. WriteFields uses
 * those flags to send only changed attributes, while both ParseField overloads fill the backing
 * fields and flag them too, so parsed values are sent again. The lower-case [MQYaml] properties
 * are aliases that write through the NOE_ setters, and the string indexer gives name-based access
 * through the same properties.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

using TORLATIX.ValvaRia.MQ;
using TORLATIX.ValvaRia.MQ.MQData;

namespace TORLATIX.ValvaRia.MQData
{
    /// <summary>
    /// Entity for the NODENTRY table and the NodeEntry XML element; the primary key lives in the
    /// inherited m_id, and each other column has a backing field below.
    /// </summary>
    public class MQNodeEntry : MQEntity
    {
        #region fields data 
        /// <summary>
        /// Plain Guid, not nullable, so an unset node link reads as Guid.Empty rather than null.
        /// </summary>
        private System.Guid m_NOE_Node_FK;
        private string m_NOE_Key;
        private string m_NOE_Type;
        private string m_NOE_Shape;
        /// <summary>
        /// These columns are nullable, so on the NOE_ side "no value" stays apart from zero; the
        /// YAML aliases hand back plain int or double through base helpers instead.
        /// </summary>
        private System.Nullable<int> m_NOE_ClockPosition;
        private System.Nullable<decimal> m_NOE_Size1;
        private System.Nullable<decimal> m_NOE_Size2;
        private System.Nullable<decimal> m_NOE_Height;
        private System.Nullable<decimal> m_NOE_Drop;
        private System.Nullable<decimal> m_NOE_BendClkH;
        private System.Nullable<decimal> m_NOE_JointAngle;
        private System.Nullable<decimal> m_NOE_TangentAngle;
        /// <summary>
        /// The section link is optional, unlike the node link; the indexer and section_ref convert
        /// into and out of this nullable form.
        /// </summary>
        private System.Nullable<System.Guid> m_NOE_Section_REF;
        /// <summary>
        /// The WKT text behind SetShape, GetShape and the wkt alias; all three read or write this
        /// one field.
        /// </summary>
        private string m_NOE_Shape_WKT;
        #endregion

        /// <summary>
        /// Goes through the NOE_Shape_WKT property rather than the field, so a shape set here is
        /// flagged as modified and WriteFields will send it.
        /// </summary>
        public override void SetShape(string shapeWkt)
        {
            NOE_Shape_WKT = shapeWkt;
        }

        /// <summary>
        /// Factory depends on this parameterless constructor.
        /// </summary>
        public MQNodeEntry() { }

        #region easy accessors
        /// <summary>
        /// Both getters return the static constants declared near the end of the accessors region.
        /// </summary>
        public override string GetXMLTag() { return sXMLTag; }
        public override string GetTableName() { return sTableName; }

        /// <summary>
        /// Returns the base type with no arguments, so callers can build this entity without naming
        /// the concrete class.
        /// </summary>
        public static MQEntity Factory()
        {
            return new MQNodeEntry();
        }

        /// <summary>
        /// Maps straight onto the inherited m_id; the setter does not call modified, and
        /// WriteFields never writes NOE_PK, so a key change is not sent as an attribute by this
        /// class.
        /// </summary>
        [MQCopy]
        public System.Guid NOE_PK
        {
            get { return m_id; }
            set { m_id = value; }
        }

        /// <summary>
        /// Setter pattern used by every transmitted field: store first, then flag the field by its
        /// exact property name, which must match the strings tested in WriteFields.
        /// </summary>
        [MQTransmit]
        public System.Guid NOE_Node_FK
        {
            get { return m_NOE_Node_FK; }
            set
            {
                m_NOE_Node_FK = value;
                modified("NOE_Node_FK");
            }
        }

        /// <summary>
        /// The getter reads the backing field, but the setter goes through NOE_Node_FK so a YAML
        /// write is flagged like any other change.
        /// </summary>
        [MQYaml]
        public System.Guid node_ref
        {
            get { return m_NOE_Node_FK; }
            set { NOE_Node_FK = value; }
        }


        /// <summary>
        /// Same store-then-flag pattern; the string passed to modified must equal the name checked
        /// in WriteFields and handled in ParseField.
        /// </summary>
        [MQTransmit]
        public string NOE_Key
        {
            get { return m_NOE_Key; }
            set
            {
                m_NOE_Key = value;
                modified("NOE_Key");
            }
        }

        /// <summary>
        /// YAML name for NOE_Key; writes pass through the NOE_Key setter and are flagged.
        /// </summary>
        [MQYaml]
        public string name
        {
            get { return m_NOE_Key; }
            set { NOE_Key = value; }
        }

        [MQTransmit]
        public string NOE_Type
        {
            get { return m_NOE_Type; }
            set
            {
                m_NOE_Type = value;
                modified("NOE_Type");
            }
        }

        /// <summary>
        /// YAML name for NOE_Type; it reads the field directly and writes through the NOE_Type
        /// setter.
        /// </summary>
        [MQYaml]
        public string typeEntry
        {
            get { return m_NOE_Type; }
            set { NOE_Type = value; }
        }

        [MQTransmit]
        public string NOE_Shape
        {
            get { return m_NOE_Shape; }
            set
            {
                m_NOE_Shape = value;
                modified("NOE_Shape");
            }
        }

        [MQYaml]
        public string shape
        {
            get { return m_NOE_Shape; }
            set { NOE_Shape = value; }
        }

        /// <summary>
        /// The nullable int is exposed as-is here and in the indexer; only the clockPosition alias
        /// turns it into a plain int.
        /// </summary>
        [MQTransmit]
        public System.Nullable<int> NOE_ClockPosition
        {
            get { return m_NOE_ClockPosition; }
            set
            {
                m_NOE_ClockPosition = value;
                modified("NOE_ClockPosition");
            }
        }

        /// <summary>
        /// How a null clock position is shown as an int, and which int becomes null on write, is
        /// decided by to_int and to_int_null, not here.
        /// </summary>
        [MQYaml]
        public int clockPosition
        {
            get { return to_int(m_NOE_ClockPosition); }
            set { NOE_ClockPosition = to_int_null(value); }
        }

        [MQTransmit]
        public System.Nullable<decimal> NOE_Size1
        {
            get { return m_NOE_Size1; }
            set
            {
                m_NOE_Size1 = value;
                modified("NOE_Size1");
            }
        }

        /// <summary>
        /// The YAML side uses double while storage is decimal, so each round trip passes through
        /// to_double and to_decimal_null; the other measurement aliases below do the same.
        /// </summary>
        [MQYaml]
        public double size1
        {
            get { return to_double(m_NOE_Size1); }
            set { NOE_Size1 = to_decimal_null(value); }
        }

        [MQTransmit]
        public System.Nullable<decimal> NOE_Size2
        {
            get { return m_NOE_Size2; }
            set
            {
                m_NOE_Size2 = value;
                modified("NOE_Size2");
            }
        }

        [MQYaml]
        public double size2
        {
            get { return to_double(m_NOE_Size2); }
            set { NOE_Size2 = to_decimal_null(value); }
        }

        [MQTransmit]
        public System.Nullable<decimal> NOE_Height
        {
            get { return m_NOE_Height; }
            set
            {
                m_NOE_Height = value;
                modified("NOE_Height");
            }
        }

        [MQYaml]
        public double height
        {
            get { return to_double(m_NOE_Height); }
            set { NOE_Height = to_decimal_null(value); }
        }

        [MQTransmit]
        public System.Nullable<decimal> NOE_Drop
        {
            get { return m_NOE_Drop; }
            set
            {
                m_NOE_Drop = value;
                modified("NOE_Drop");
            }
        }

        [MQYaml]
        public double drop
        {
            get { return to_double(m_NOE_Drop); }
            set { NOE_Drop = to_decimal_null(value); }
        }

        /// <summary>
        /// Same store-then-flag setter as the other decimal columns.
        /// </summary>
        [MQTransmit]
        public System.Nullable<decimal> NOE_BendClkH
        {
            get { return m_NOE_BendClkH; }
            set
            {
                m_NOE_BendClkH = value;
                modified("NOE_BendClkH");
            }
        }

        /// <summary>
        /// YAML name for NOE_BendClkH; the conversion is the same as for size1.
        /// </summary>
        [MQYaml]
        public double bendClockH
        {
            get { return to_double(m_NOE_BendClkH); }
            set { NOE_BendClkH = to_decimal_null(value); }
        }

        [MQTransmit]
        public System.Nullable<decimal> NOE_JointAngle
        {
            get { return m_NOE_JointAngle; }
            set
            {
                m_NOE_JointAngle = value;
                modified("NOE_JointAngle");
            }
        }

        [MQYaml]
        public double jointAngle
        {
            get { return to_double(m_NOE_JointAngle); }
            set { NOE_JointAngle = to_decimal_null(value); }
        }

        [MQTransmit]
        public System.Nullable<decimal> NOE_TangentAngle
        {
            get { return m_NOE_TangentAngle; }
            set
            {
                m_NOE_TangentAngle = value;
                modified("NOE_TangentAngle");
            }
        }

        [MQYaml]
        public double tangentAngle
        {
            get { return to_double(m_NOE_TangentAngle); }
            set { NOE_TangentAngle = to_decimal_null(value); }
        }

        /// <summary>
        /// Nullable Guid setter; assigning null is flagged as a change just like assigning a value.
        /// </summary>
        [MQTransmit]
        public System.Nullable<System.Guid> NOE_Section_REF
        {
            get { return m_NOE_Section_REF; }
            set
            {
                m_NOE_Section_REF = value;
                modified("NOE_Section_REF");
            }
        }

        /// <summary>
        /// Turns the optional section link into a plain Guid for YAML through to_Guid, and back
        /// through to_Guid_null on write.
        /// </summary>
        [MQYaml]
        public System.Guid section_ref
        {
            get { return to_Guid(m_NOE_Section_REF); }
            set { NOE_Section_REF = to_Guid_null(value); }
        }

        [MQTransmit]
        public string NOE_Shape_WKT
        {
            get { return m_NOE_Shape_WKT; }
            set
            {
                m_NOE_Shape_WKT = value;
                modified("NOE_Shape_WKT");
            }
        }

        /// <summary>
        /// YAML name for the WKT text; writing it flags NOE_Shape_WKT through the setter.
        /// </summary>
        [MQYaml]
        public string wkt
        {
            get { return m_NOE_Shape_WKT; }
            set { NOE_Shape_WKT = value; }
        }

        /// <summary>
        /// Returned by GetXMLTag and GetTableName; readonly statics, so every instance shares them.
        /// </summary>
        public static readonly string sXMLTag = "NodeEntry";
        public static readonly string sTableName = "NODENTRY";
        #endregion

        #region MQEntity abstract methods implementation 
        /// <summary>
        /// Builds a partial update: RN is always written, and every other column only when its flag
        /// is set. For example, after setting only name and size1, the attributes written are RN,
        /// NOE_Key and NOE_Size1, in that order.
        /// </summary>
        public override void WriteFields(XMLMessage xmlMessage)
        {
            // RN comes from the inherited RecalculationNeeded and has no modified flag, so it goes
            // out unconditionally.
            xmlMessage.WriteAttribute("RN", RecalculationNeeded);
            if (IsFieldModified("NOE_Node_FK"))
            {
                xmlMessage.WriteAttribute("NOE_Node_FK", NOE_Node_FK);
            }
            if (IsFieldModified("NOE_Key"))
            {
                xmlMessage.WriteAttribute("NOE_Key", NOE_Key);
            }
            if (IsFieldModified("NOE_Type"))
            {
                xmlMessage.WriteAttribute("NOE_Type", NOE_Type);
            }
            if (IsFieldModified("NOE_Shape"))
            {
                xmlMessage.WriteAttribute("NOE_Shape", NOE_Shape);
            }
            if (IsFieldModified("NOE_ClockPosition"))
            {
                xmlMessage.WriteAttribute("NOE_ClockPosition", NOE_ClockPosition);
            }
            if (IsFieldModified("NOE_Size1"))
            {
                xmlMessage.WriteAttribute("NOE_Size1", NOE_Size1);
            }
            if (IsFieldModified("NOE_Size2"))
            {
                xmlMessage.WriteAttribute("NOE_Size2", NOE_Size2);
            }
            if (IsFieldModified("NOE_Height"))
            {
                xmlMessage.WriteAttribute("NOE_Height", NOE_Height);
            }
            if (IsFieldModified("NOE_Drop"))
            {
                xmlMessage.WriteAttribute("NOE_Drop", NOE_Drop);
            }
            if (IsFieldModified("NOE_BendClkH"))
            {
                xmlMessage.WriteAttribute("NOE_BendClkH", NOE_BendClkH);
            }
            if (IsFieldModified("NOE_JointAngle"))
            {
                xmlMessage.WriteAttribute("NOE_JointAngle", NOE_JointAngle);
            }
            if (IsFieldModified("NOE_TangentAngle"))
            {
                xmlMessage.WriteAttribute("NOE_TangentAngle", NOE_TangentAngle);
            }
            if (IsFieldModified("NOE_Section_REF"))
            {
                // The nullable Guid is passed as-is; how a null is written depends on the
                // XMLMessage.WriteAttribute overload.
                xmlMessage.WriteAttribute("NOE_Section_REF", NOE_Section_REF);
            }
            if (IsFieldModified("NOE_Shape_WKT"))
            {
                xmlMessage.WriteAttribute("NOE_Shape_WKT", NOE_Shape_WKT);
            }
        }

        /// <summary>
        /// Reads one attribute from the reader into its backing field, skipping the property
        /// setter, so each case calls modified itself to keep the value flagged for WriteFields.
        /// </summary>
        public override void ParseField(string fieldName, System.Xml.XmlReader reader)
        {
            switch (fieldName)
            {
                // RN goes to the inherited RecalculationNeeded and is not flagged, matching
                // WriteFields, which sends RN every time.
                case ("RN"):
                    ReadContentAs(out bool aRN, reader);
                    RecalculationNeeded = aRN;
                    break;
                case ("NOE_Node_FK"):
                    ReadContentAs(out m_NOE_Node_FK, reader); modified("NOE_Node_FK");
                    break;
                case ("NOE_Key"):
                    ReadContentAs(out m_NOE_Key, reader); modified("NOE_Key");
                    break;
                case ("NOE_Type"):
                    ReadContentAs(out m_NOE_Type, reader); modified("NOE_Type");
                    break;
                case ("NOE_Shape"):
                    ReadContentAs(out m_NOE_Shape, reader); modified("NOE_Shape");
                    break;
                case ("NOE_ClockPosition"):
                    // Parsed through the out-parameter overload for nullable int, so the field may
                    // end up null depending on the content.
                    ReadContentAs(out m_NOE_ClockPosition, reader); modified("NOE_ClockPosition");
                    break;
                case ("NOE_Size1"):
                    ReadContentAs(out m_NOE_Size1, reader); modified("NOE_Size1");
                    break;
                case ("NOE_Size2"):
                    ReadContentAs(out m_NOE_Size2, reader); modified("NOE_Size2");
                    break;
                case ("NOE_Height"):
                    ReadContentAs(out m_NOE_Height, reader); modified("NOE_Height");
                    break;
                case ("NOE_Drop"):
                    ReadContentAs(out m_NOE_Drop, reader); modified("NOE_Drop");
                    break;
                case ("NOE_BendClkH"):
                    ReadContentAs(out m_NOE_BendClkH, reader); modified("NOE_BendClkH");
                    break;
                case ("NOE_JointAngle"):
                    ReadContentAs(out m_NOE_JointAngle, reader); modified("NOE_JointAngle");
                    break;
                case ("NOE_TangentAngle"):
                    ReadContentAs(out m_NOE_TangentAngle, reader); modified("NOE_TangentAngle");
                    break;
                case ("NOE_Section_REF"):
                    ReadContentAs(out m_NOE_Section_REF, reader); modified("NOE_Section_REF");
                    break;
                case ("NOE_Shape_WKT"):
                    ReadContentAs(out m_NOE_Shape_WKT, reader); modified("NOE_Shape_WKT");
                    break;
                // Unknown attribute names, including NOE_PK, are ignored and leave the entity
                // unchanged.
                default:
                    break;
            }
        }

        /// <summary>
        /// Same mapping as the reader overload, but from text already pulled out; a new column
        /// needs a case in both overloads, in WriteFields and in the indexer.
        /// </summary>
        public override void ParseField(string fieldName, string content)
        {
            switch (fieldName)
            {
                case ("RN"):
                    // Reads RN from the text into a local bool before assigning it to
                    // RecalculationNeeded, as the reader overload does.
                    ReadContentAs(out bool aRN, content);
                    RecalculationNeeded = aRN;
                    break;
                case ("NOE_Node_FK"):
                    ReadContentAs(out m_NOE_Node_FK, content); modified("NOE_Node_FK");
                    break;
                case ("NOE_Key"):
                    ReadContentAs(out m_NOE_Key, content); modified("NOE_Key");
                    break;
                case ("NOE_Type"):
                    ReadContentAs(out m_NOE_Type, content); modified("NOE_Type");
                    break;
                case ("NOE_Shape"):
                    ReadContentAs(out m_NOE_Shape, content); modified("NOE_Shape");
                    break;
                case ("NOE_ClockPosition"):
                    ReadContentAs(out m_NOE_ClockPosition, content); modified("NOE_ClockPosition");
                    break;
                case ("NOE_Size1"):
                    ReadContentAs(out m_NOE_Size1, content); modified("NOE_Size1");
                    break;
                case ("NOE_Size2"):
                    ReadContentAs(out m_NOE_Size2, content); modified("NOE_Size2");
                    break;
                case ("NOE_Height"):
                    ReadContentAs(out m_NOE_Height, content); modified("NOE_Height");
                    break;
                case ("NOE_Drop"):
                    ReadContentAs(out m_NOE_Drop, content); modified("NOE_Drop");
                    break;
                case ("NOE_BendClkH"):
                    ReadContentAs(out m_NOE_BendClkH, content); modified("NOE_BendClkH");
                    break;
                case ("NOE_JointAngle"):
                    ReadContentAs(out m_NOE_JointAngle, content); modified("NOE_JointAngle");
                    break;
                case ("NOE_TangentAngle"):
                    ReadContentAs(out m_NOE_TangentAngle, content); modified("NOE_TangentAngle");
                    break;
                case ("NOE_Section_REF"):
                    ReadContentAs(out m_NOE_Section_REF, content); modified("NOE_Section_REF");
                    break;
                case ("NOE_Shape_WKT"):
                    ReadContentAs(out m_NOE_Shape_WKT, content); modified("NOE_Shape_WKT");
                    break;
                // Names with no case here are dropped, as in the reader overload.
                default:
                    break;
            }
        }

        /// <summary>
        /// Returns the same string SetShape stores, so shape get and set use only the WKT column
        /// and ignore NOE_Shape.
        /// </summary>
        public override string GetShape()
        {
            return NOE_Shape_WKT;
        }

        /// <summary>
        /// Name-based access by exact, case-sensitive column name; a nullable field with no value
        /// boxes to null, so a null result cannot tell an empty column from an unknown name.
        /// </summary>
        public override object this[string fieldName]
        {
            get
            {
                switch (fieldName)
                {
                    case "NOE_PK": return (object)this.NOE_PK; 
                    case "NOE_Node_FK": return (object)this.NOE_Node_FK; 
                    case "NOE_Key": return (object)this.NOE_Key; 
                    case "NOE_Type": return (object)this.NOE_Type; 
                    case "NOE_Shape": return (object)this.NOE_Shape; 
                    case "NOE_ClockPosition": return (object)this.NOE_ClockPosition; 
                    case "NOE_Size1": return (object)this.NOE_Size1; 
                    case "NOE_Size2": return (object)this.NOE_Size2; 
                    case "NOE_Height": return (object)this.NOE_Height; 
                    case "NOE_Drop": return (object)this.NOE_Drop; 
                    case "NOE_BendClkH": return (object)this.NOE_BendClkH; 
                    case "NOE_JointAngle": return (object)this.NOE_JointAngle; 
                    case "NOE_TangentAngle": return (object)this.NOE_TangentAngle; 
                    case "NOE_Section_REF": return (object)this.NOE_Section_REF; 
                    case "NOE_Shape_WKT": return (object)this.NOE_Shape_WKT;
                    default: return null;
                }
            }
            // Writes go through the properties, so every column except NOE_PK is flagged as
            // modified. Strings use "as String", so a non-string value such as the int 5 stores
            // null instead of "5".
            set
            {
                switch (fieldName)
                {
                    // Both required Guid columns use ToGuidOrEmpty, as their fields are not
                    // nullable.
                    case "NOE_PK": NOE_PK = Converter.ToGuidOrEmpty(value); break;
                    case "NOE_Node_FK": NOE_Node_FK = Converter.ToGuidOrEmpty(value); break;
                    case "NOE_Key": NOE_Key = value as String; break;
                    case "NOE_Type": NOE_Type = value as String; break;
                    case "NOE_Shape": NOE_Shape = value as String; break;
                    case "NOE_ClockPosition": NOE_ClockPosition = Converter.ToIntNullable(value); break;
                    // Every decimal column passes the same value, 4, to ToDecimalNullable.
                    case "NOE_Size1": NOE_Size1 = Converter.ToDecimalNullable(value, 4); break;
                    case "NOE_Size2": NOE_Size2 = Converter.ToDecimalNullable(value, 4); break;
                    case "NOE_Height": NOE_Height = Converter.ToDecimalNullable(value, 4); break;
                    case "NOE_Drop": NOE_Drop = Converter.ToDecimalNullable(value, 4); break;
                    case "NOE_BendClkH": NOE_BendClkH = Converter.ToDecimalNullable(value, 4); break;
                    case "NOE_JointAngle": NOE_JointAngle = Converter.ToDecimalNullable(value, 4); break;
                    case "NOE_TangentAngle": NOE_TangentAngle = Converter.ToDecimalNullable(value, 4); break;
                    // The section link uses ToGuid, and its result goes into the nullable
                    // property.
                    case "NOE_Section_REF": NOE_Section_REF = Converter.ToGuid(value); break;
                    case "NOE_Shape_WKT": NOE_Shape_WKT = value as String; break;
                    // Unknown names are ignored, so a misspelled column name changes nothing and
                    // raises no error.
                    default: break;
                }
            }
        }

        #endregion
    }
}
