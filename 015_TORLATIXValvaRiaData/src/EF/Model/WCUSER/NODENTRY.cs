// Entity Framework entity class of the WCUSER model (table NODENTRY), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCUSERModel", Name="NODENTRY")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class NODENTRY : EntityObject
    {
        /// <summary>
        /// Entity key of the row: a non-nullable Guid marked EntityKeyProperty, so the
        /// ObjectContext builds this object's EntityKey from it and uses it to tell tracked
        /// instances apart.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid NOE_PK
        {
            // Reads the backing field directly, with no change reporting, so reading never affects
            // tracking state.
            get { return _NOE_PK; }
            set
            {
                // The key setter acts only when the new Guid differs from the current one, so
                // assigning the key it already has raises no changing or changed report; none of
                // the other setters in this class compare values, and they report on every
                // assignment.
                if (_NOE_PK != value)
                {
                    // ReportPropertyChanging must come before the field write and
                    // ReportPropertyChanged after it, so the tracker sees the property before and
                    // after the assignment; keep the pair in this order and with the same name
                    // string.
                    ReportPropertyChanging("NOE_PK");
                    // For a non-nullable Guid, SetValidValue hands the value back as given; the
                    // name argument has to match the property name used in the two report calls
                    // around it.
                    _NOE_PK = StructuralObject.SetValidValue(value, "NOE_PK");
                    ReportPropertyChanged("NOE_PK");
                }
            }
        }
        /// <summary>
        /// Backing field of the key; it is written only inside the setter, between the two reports,
        /// so writing it anywhere else would skip change tracking.
        /// </summary>
        private global::System.Guid _NOE_PK;

        /// <summary>
        /// Scalar Guid column tying this entry to a node row; it is non-nullable, so every entry
        /// carries a node id even when the NODE navigation property below has not been filled.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid NOE_Node_FK
        {
            get { return _NOE_Node_FK; }
            set
            {
                {
                    // No equality check here: every assignment, even of the Guid already stored,
                    // goes through the changing and changed reports.
                    ReportPropertyChanging("NOE_Node_FK");
                    _NOE_Node_FK = StructuralObject.SetValidValue(value, "NOE_Node_FK");
                    ReportPropertyChanged("NOE_Node_FK");
                }
            }
        }
        /// <summary>
        /// Backing field of NOE_Node_FK; no code in this class copies values between it and
        /// NODEReference.
        /// </summary>
        private global::System.Guid _NOE_Node_FK;

        /// <summary>
        /// Nullable string column: IsNullable=true in the attribute matches the true passed to
        /// SetValidValue below, which lets null through; with false, SetValidValue would throw a
        /// ConstraintException on null.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NOE_Key
        {
            get { return _NOE_Key; }
            set
            {
                {
                    ReportPropertyChanging("NOE_Key");
                    // SetValidValue with isNullable true stores null or the string as given; it
                    // does not trim, check length or compare against a list of allowed values.
                    _NOE_Key = StructuralObject.SetValidValue(value, true, "NOE_Key");
                    ReportPropertyChanged("NOE_Key");
                }
            }
        }
        /// <summary>
        /// Backing field; null means no value, and an empty string is kept as a separate value.
        /// </summary>
        private global::System.String _NOE_Key;

        /// <summary>
        /// Free-form string; the setter accepts any text, including null.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NOE_Type
        {
            get { return _NOE_Type; }
            set
            {
                {
                    ReportPropertyChanging("NOE_Type");
                    _NOE_Type = StructuralObject.SetValidValue(value, true, "NOE_Type");
                    ReportPropertyChanged("NOE_Type");
                }
            }
        }
        private global::System.String _NOE_Type;

        /// <summary>
        /// Same nullable-string pattern as NOE_Key: reported change on each assignment, null
        /// allowed, no length check here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NOE_Tee
        {
            get { return _NOE_Tee; }
            set
            {
                {
                    ReportPropertyChanging("NOE_Tee");
                    _NOE_Tee = StructuralObject.SetValidValue(value, true, "NOE_Tee");
                    ReportPropertyChanged("NOE_Tee");
                }
            }
        }
        private global::System.String _NOE_Tee;

        /// <summary>
        /// Any string is accepted; this class does not restrict the value to a fixed set.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NOE_State
        {
            get { return _NOE_State; }
            set
            {
                {
                    ReportPropertyChanging("NOE_State");
                    _NOE_State = StructuralObject.SetValidValue(value, true, "NOE_State");
                    ReportPropertyChanged("NOE_State");
                }
            }
        }
        private global::System.String _NOE_State;

        /// <summary>
        /// Nullable Int32: null means no value and is distinct from 0; SetValidValue returns the
        /// value unchanged, so 13 or -1 would be stored just as 3 would.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> NOE_ClockPosition
        {
            get { return _NOE_ClockPosition; }
            set
            {
                {
                    ReportPropertyChanging("NOE_ClockPosition");
                    // No range check: the value passes straight from the argument to the backing
                    // field.
                    _NOE_ClockPosition = StructuralObject.SetValidValue(value, "NOE_ClockPosition");
                    ReportPropertyChanged("NOE_ClockPosition");
                }
            }
        }
        private Nullable<global::System.Int32> _NOE_ClockPosition;

        /// <summary>
        /// Nullable text column, stored as given; it follows the same report-then-assign sequence
        /// as the other strings.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NOE_Observation
        {
            get { return _NOE_Observation; }
            set
            {
                {
                    ReportPropertyChanging("NOE_Observation");
                    _NOE_Observation = StructuralObject.SetValidValue(value, true, "NOE_Observation");
                    ReportPropertyChanged("NOE_Observation");
                }
            }
        }
        private global::System.String _NOE_Observation;

        /// <summary>
        /// Kept apart from NOE_Shape_WKT: setting one of the two never updates the other.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NOE_Shape
        {
            get { return _NOE_Shape; }
            set
            {
                {
                    ReportPropertyChanging("NOE_Shape");
                    _NOE_Shape = StructuralObject.SetValidValue(value, true, "NOE_Shape");
                    ReportPropertyChanged("NOE_Shape");
                }
            }
        }
        private global::System.String _NOE_Shape;

        /// <summary>
        /// Nullable decimal; the setter does no rounding or scale check, so 150.125 is kept in the
        /// object as 150.125 whatever scale the column has.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> NOE_Size1
        {
            get { return _NOE_Size1; }
            set
            {
                {
                    ReportPropertyChanging("NOE_Size1");
                    // SetValidValue for a nullable decimal returns its argument, so null and any
                    // decimal value reach the backing field alike.
                    _NOE_Size1 = StructuralObject.SetValidValue(value, "NOE_Size1");
                    ReportPropertyChanged("NOE_Size1");
                }
            }
        }
        private Nullable<global::System.Decimal> _NOE_Size1;

        /// <summary>
        /// Second size value, stored independently of NOE_Size1; nothing here relates or orders the
        /// two.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> NOE_Size2
        {
            get { return _NOE_Size2; }
            set
            {
                {
                    ReportPropertyChanging("NOE_Size2");
                    _NOE_Size2 = StructuralObject.SetValidValue(value, "NOE_Size2");
                    ReportPropertyChanged("NOE_Size2");
                }
            }
        }
        private Nullable<global::System.Decimal> _NOE_Size2;

        /// <summary>
        /// Nullable decimal stored as given; no unit conversion or sign check takes place.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> NOE_Height
        {
            get { return _NOE_Height; }
            set
            {
                {
                    ReportPropertyChanging("NOE_Height");
                    _NOE_Height = StructuralObject.SetValidValue(value, "NOE_Height");
                    ReportPropertyChanged("NOE_Height");
                }
            }
        }
        private Nullable<global::System.Decimal> _NOE_Height;

        /// <summary>
        /// Material as a free-form nullable string.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NOE_Material
        {
            get { return _NOE_Material; }
            set
            {
                {
                    ReportPropertyChanging("NOE_Material");
                    _NOE_Material = StructuralObject.SetValidValue(value, true, "NOE_Material");
                    ReportPropertyChanged("NOE_Material");
                }
            }
        }
        private global::System.String _NOE_Material;

        /// <summary>
        /// Stored independently of NOE_BackDrop; setting one does not recompute the other.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> NOE_Drop
        {
            get { return _NOE_Drop; }
            set
            {
                {
                    ReportPropertyChanging("NOE_Drop");
                    _NOE_Drop = StructuralObject.SetValidValue(value, "NOE_Drop");
                    ReportPropertyChanged("NOE_Drop");
                }
            }
        }
        private Nullable<global::System.Decimal> _NOE_Drop;

        /// <summary>
        /// Nullable decimal, separate from NOE_Drop and from NOE_BackdropDia further down.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> NOE_BackDrop
        {
            get { return _NOE_BackDrop; }
            set
            {
                {
                    ReportPropertyChanging("NOE_BackDrop");
                    _NOE_BackDrop = StructuralObject.SetValidValue(value, "NOE_BackDrop");
                    ReportPropertyChanged("NOE_BackDrop");
                }
            }
        }
        private Nullable<global::System.Decimal> _NOE_BackDrop;

        /// <summary>
        /// Nullable decimal with the same unchecked pass-through as the other decimal properties.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> NOE_BendClkH
        {
            get { return _NOE_BendClkH; }
            set
            {
                {
                    ReportPropertyChanging("NOE_BendClkH");
                    _NOE_BendClkH = StructuralObject.SetValidValue(value, "NOE_BendClkH");
                    ReportPropertyChanged("NOE_BendClkH");
                }
            }
        }
        private Nullable<global::System.Decimal> _NOE_BendClkH;

        /// <summary>
        /// Angle values are not normalized: 370 or -10 is stored as given, not reduced to a range.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> NOE_JointAngle
        {
            get { return _NOE_JointAngle; }
            set
            {
                {
                    ReportPropertyChanging("NOE_JointAngle");
                    _NOE_JointAngle = StructuralObject.SetValidValue(value, "NOE_JointAngle");
                    ReportPropertyChanged("NOE_JointAngle");
                }
            }
        }
        private Nullable<global::System.Decimal> _NOE_JointAngle;

        /// <summary>
        /// Same as NOE_JointAngle: nullable decimal, no range or unit handling in the setter.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> NOE_TangentAngle
        {
            get { return _NOE_TangentAngle; }
            set
            {
                {
                    ReportPropertyChanging("NOE_TangentAngle");
                    _NOE_TangentAngle = StructuralObject.SetValidValue(value, "NOE_TangentAngle");
                    ReportPropertyChanged("NOE_TangentAngle");
                }
            }
        }
        private Nullable<global::System.Decimal> _NOE_TangentAngle;

        /// <summary>
        /// Kept as plain text; the setter does not parse or validate its content, so malformed text
        /// is stored just like well-formed text.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NOE_ConnectionVector_WKT
        {
            get { return _NOE_ConnectionVector_WKT; }
            set
            {
                {
                    ReportPropertyChanging("NOE_ConnectionVector_WKT");
                    _NOE_ConnectionVector_WKT = StructuralObject.SetValidValue(value, true, "NOE_ConnectionVector_WKT");
                    ReportPropertyChanged("NOE_ConnectionVector_WKT");
                }
            }
        }
        private global::System.String _NOE_ConnectionVector_WKT;

        /// <summary>
        /// Nullable string with no value list enforced.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NOE_Fixing
        {
            get { return _NOE_Fixing; }
            set
            {
                {
                    ReportPropertyChanging("NOE_Fixing");
                    _NOE_Fixing = StructuralObject.SetValidValue(value, true, "NOE_Fixing");
                    ReportPropertyChanged("NOE_Fixing");
                }
            }
        }
        private global::System.String _NOE_Fixing;

        /// <summary>
        /// Nullable Guid held as a bare scalar: this class has no navigation property for it, so it
        /// is never resolved to a related object here, and null means no reference.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> NOE_Section_REF
        {
            get { return _NOE_Section_REF; }
            set
            {
                {
                    ReportPropertyChanging("NOE_Section_REF");
                    // SetValidValue passes the nullable Guid through unchanged.
                    _NOE_Section_REF = StructuralObject.SetValidValue(value, "NOE_Section_REF");
                    ReportPropertyChanged("NOE_Section_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _NOE_Section_REF;

        /// <summary>
        /// Stored separately from NOE_Section_REF; nothing here checks that the two agree.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NOE_SectionType
        {
            get { return _NOE_SectionType; }
            set
            {
                {
                    ReportPropertyChanging("NOE_SectionType");
                    _NOE_SectionType = StructuralObject.SetValidValue(value, true, "NOE_SectionType");
                    ReportPropertyChanged("NOE_SectionType");
                }
            }
        }
        private global::System.String _NOE_SectionType;

        /// <summary>
        /// Independent of NOE_FlowTo; nothing checks that the two differ or are both set.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NOE_FlowFrom
        {
            get { return _NOE_FlowFrom; }
            set
            {
                {
                    ReportPropertyChanging("NOE_FlowFrom");
                    _NOE_FlowFrom = StructuralObject.SetValidValue(value, true, "NOE_FlowFrom");
                    ReportPropertyChanged("NOE_FlowFrom");
                }
            }
        }
        private global::System.String _NOE_FlowFrom;

        /// <summary>
        /// Counterpart of NOE_FlowFrom, same nullable-string handling.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NOE_FlowTo
        {
            get { return _NOE_FlowTo; }
            set
            {
                {
                    ReportPropertyChanging("NOE_FlowTo");
                    _NOE_FlowTo = StructuralObject.SetValidValue(value, true, "NOE_FlowTo");
                    ReportPropertyChanged("NOE_FlowTo");
                }
            }
        }
        private global::System.String _NOE_FlowTo;

        /// <summary>
        /// Condition text stored as given; null allowed.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NOE_PipeCondition
        {
            get { return _NOE_PipeCondition; }
            set
            {
                {
                    ReportPropertyChanging("NOE_PipeCondition");
                    _NOE_PipeCondition = StructuralObject.SetValidValue(value, true, "NOE_PipeCondition");
                    ReportPropertyChanged("NOE_PipeCondition");
                }
            }
        }
        private global::System.String _NOE_PipeCondition;

        /// <summary>
        /// Same handling as NOE_PipeCondition, in its own column.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NOE_SealCondition
        {
            get { return _NOE_SealCondition; }
            set
            {
                {
                    ReportPropertyChanging("NOE_SealCondition");
                    _NOE_SealCondition = StructuralObject.SetValidValue(value, true, "NOE_SealCondition");
                    ReportPropertyChanged("NOE_SealCondition");
                }
            }
        }
        private global::System.String _NOE_SealCondition;

        /// <summary>
        /// Nullable string, accepts any text.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NOE_SpecialCondition
        {
            get { return _NOE_SpecialCondition; }
            set
            {
                {
                    ReportPropertyChanging("NOE_SpecialCondition");
                    _NOE_SpecialCondition = StructuralObject.SetValidValue(value, true, "NOE_SpecialCondition");
                    ReportPropertyChanged("NOE_SpecialCondition");
                }
            }
        }
        private global::System.String _NOE_SpecialCondition;

        /// <summary>
        /// Held as a string, unlike the Guid-typed _PK, _FK and Section_REF columns, so no Guid
        /// format is required.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NOE_StructureID
        {
            get { return _NOE_StructureID; }
            set
            {
                {
                    ReportPropertyChanging("NOE_StructureID");
                    _NOE_StructureID = StructuralObject.SetValidValue(value, true, "NOE_StructureID");
                    ReportPropertyChanged("NOE_StructureID");
                }
            }
        }
        private global::System.String _NOE_StructureID;

        /// <summary>
        /// Plain text like NOE_ConnectionVector_WKT; it is neither parsed nor derived from
        /// NOE_Shape.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NOE_Shape_WKT
        {
            get { return _NOE_Shape_WKT; }
            set
            {
                {
                    ReportPropertyChanging("NOE_Shape_WKT");
                    _NOE_Shape_WKT = StructuralObject.SetValidValue(value, true, "NOE_Shape_WKT");
                    ReportPropertyChanged("NOE_Shape_WKT");
                }
            }
        }
        private global::System.String _NOE_Shape_WKT;

        /// <summary>
        /// Nullable free text; no length limit is checked in the setter.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NOE_Memo
        {
            get { return _NOE_Memo; }
            set
            {
                {
                    ReportPropertyChanging("NOE_Memo");
                    _NOE_Memo = StructuralObject.SetValidValue(value, true, "NOE_Memo");
                    ReportPropertyChanged("NOE_Memo");
                }
            }
        }
        private global::System.String _NOE_Memo;

        /// <summary>
        /// Stored independently of NOE_InvertLevel; setting one never recomputes the other.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> NOE_DepthToInvert
        {
            get { return _NOE_DepthToInvert; }
            set
            {
                {
                    ReportPropertyChanging("NOE_DepthToInvert");
                    _NOE_DepthToInvert = StructuralObject.SetValidValue(value, "NOE_DepthToInvert");
                    ReportPropertyChanged("NOE_DepthToInvert");
                }
            }
        }
        private Nullable<global::System.Decimal> _NOE_DepthToInvert;

        /// <summary>
        /// Nullable decimal, passed through unchanged like the other levels and depths.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> NOE_InvertLevel
        {
            get { return _NOE_InvertLevel; }
            set
            {
                {
                    ReportPropertyChanging("NOE_InvertLevel");
                    _NOE_InvertLevel = StructuralObject.SetValidValue(value, "NOE_InvertLevel");
                    ReportPropertyChanged("NOE_InvertLevel");
                }
            }
        }
        private Nullable<global::System.Decimal> _NOE_InvertLevel;

        /// <summary>
        /// Three lining columns follow, each set on its own; nothing keeps them consistent with one
        /// another.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NOE_Lining
        {
            get { return _NOE_Lining; }
            set
            {
                {
                    ReportPropertyChanging("NOE_Lining");
                    _NOE_Lining = StructuralObject.SetValidValue(value, true, "NOE_Lining");
                    ReportPropertyChanged("NOE_Lining");
                }
            }
        }
        private global::System.String _NOE_Lining;

        /// <summary>
        /// Nullable string, same pattern as NOE_Lining.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NOE_LiningMaterial
        {
            get { return _NOE_LiningMaterial; }
            set
            {
                {
                    ReportPropertyChanging("NOE_LiningMaterial");
                    _NOE_LiningMaterial = StructuralObject.SetValidValue(value, true, "NOE_LiningMaterial");
                    ReportPropertyChanged("NOE_LiningMaterial");
                }
            }
        }
        private global::System.String _NOE_LiningMaterial;

        /// <summary>
        /// Nullable string, same pattern as NOE_Lining.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NOE_LiningType
        {
            get { return _NOE_LiningType; }
            set
            {
                {
                    ReportPropertyChanging("NOE_LiningType");
                    _NOE_LiningType = StructuralObject.SetValidValue(value, true, "NOE_LiningType");
                    ReportPropertyChanged("NOE_LiningType");
                }
            }
        }
        private global::System.String _NOE_LiningType;

        /// <summary>
        /// Nullable decimal, separate from NOE_BackDrop; no check ties the two together.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> NOE_BackdropDia
        {
            get { return _NOE_BackdropDia; }
            set
            {
                {
                    ReportPropertyChanging("NOE_BackdropDia");
                    _NOE_BackdropDia = StructuralObject.SetValidValue(value, "NOE_BackdropDia");
                    ReportPropertyChanged("NOE_BackdropDia");
                }
            }
        }
        private Nullable<global::System.Decimal> _NOE_BackdropDia;

        /// <summary>
        /// Importance held as text, not as a number, so comparisons on it are string comparisons.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NOE_Importance
        {
            get { return _NOE_Importance; }
            set
            {
                {
                    ReportPropertyChanging("NOE_Importance");
                    _NOE_Importance = StructuralObject.SetValidValue(value, true, "NOE_Importance");
                    ReportPropertyChanged("NOE_Importance");
                }
            }
        }
        private global::System.String _NOE_Importance;

        /// <summary>
        /// Nullable Int32 grade; null differs from 0, and no range is enforced.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> NOE_Grade
        {
            get { return _NOE_Grade; }
            set
            {
                {
                    ReportPropertyChanging("NOE_Grade");
                    _NOE_Grade = StructuralObject.SetValidValue(value, "NOE_Grade");
                    ReportPropertyChanged("NOE_Grade");
                }
            }
        }
        private Nullable<global::System.Int32> _NOE_Grade;

        /// <summary>
        /// Stored apart from NOE_Grade; the setter does not check that a type accompanies a grade.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NOE_GradeType
        {
            get { return _NOE_GradeType; }
            set
            {
                {
                    ReportPropertyChanging("NOE_GradeType");
                    _NOE_GradeType = StructuralObject.SetValidValue(value, true, "NOE_GradeType");
                    ReportPropertyChanged("NOE_GradeType");
                }
            }
        }
        private global::System.String _NOE_GradeType;

        /// <summary>
        /// Nullable decimal, stored as given.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> NOE_DepthFlow
        {
            get { return _NOE_DepthFlow; }
            set
            {
                {
                    ReportPropertyChanging("NOE_DepthFlow");
                    _NOE_DepthFlow = StructuralObject.SetValidValue(value, "NOE_DepthFlow");
                    ReportPropertyChanged("NOE_DepthFlow");
                }
            }
        }
        private Nullable<global::System.Decimal> _NOE_DepthFlow;

        /// <summary>
        /// Held as a string, not a bool, so any text, or null, is accepted.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NOE_RequiresAttention
        {
            get { return _NOE_RequiresAttention; }
            set
            {
                {
                    ReportPropertyChanging("NOE_RequiresAttention");
                    _NOE_RequiresAttention = StructuralObject.SetValidValue(value, true, "NOE_RequiresAttention");
                    ReportPropertyChanged("NOE_RequiresAttention");
                }
            }
        }
        private global::System.String _NOE_RequiresAttention;

        /// <summary>
        /// String reference, not a Guid; nothing in this class looks it up or checks its format.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NOE_Foreign_REF
        {
            get { return _NOE_Foreign_REF; }
            set
            {
                {
                    ReportPropertyChanging("NOE_Foreign_REF");
                    _NOE_Foreign_REF = StructuralObject.SetValidValue(value, true, "NOE_Foreign_REF");
                    ReportPropertyChanged("NOE_Foreign_REF");
                }
            }
        }
        private global::System.String _NOE_Foreign_REF;

        /// <summary>
        /// Nullable Int32; this class does not sort by it, and entries with null have no value to
        /// sort on.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> NOE_SortOrder
        {
            get { return _NOE_SortOrder; }
            set
            {
                {
                    ReportPropertyChanging("NOE_SortOrder");
                    _NOE_SortOrder = StructuralObject.SetValidValue(value, "NOE_SortOrder");
                    ReportPropertyChanged("NOE_SortOrder");
                }
            }
        }
        private Nullable<global::System.Int32> _NOE_SortOrder;

        /// <summary>
        /// Nullable decimal stored as given; its meaning is not interpreted here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> NOE_SysData
        {
            get { return _NOE_SysData; }
            set
            {
                {
                    ReportPropertyChanging("NOE_SysData");
                    _NOE_SysData = StructuralObject.SetValidValue(value, "NOE_SysData");
                    ReportPropertyChanged("NOE_SysData");
                }
            }
        }
        private Nullable<global::System.Decimal> _NOE_SysData;

        /// <summary>
        /// Setting a date only changes this column: the object stays in its context and its entity
        /// state does not become Deleted through this setter.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> NOE_Deleted
        {
            get { return _NOE_Deleted; }
            set
            {
                {
                    ReportPropertyChanging("NOE_Deleted");
                    // SetValidValue passes the nullable DateTime through unchanged; no time-zone
                    // conversion is applied.
                    _NOE_Deleted = StructuralObject.SetValidValue(value, "NOE_Deleted");
                    ReportPropertyChanged("NOE_Deleted");
                }
            }
        }
        private Nullable<global::System.DateTime> _NOE_Deleted;

        /// <summary>
        /// Ordinary nullable DateTime column; nothing in this class sets it automatically when
        /// other properties change.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> NOE_TimeStamp
        {
            get { return _NOE_TimeStamp; }
            set
            {
                {
                    ReportPropertyChanging("NOE_TimeStamp");
                    _NOE_TimeStamp = StructuralObject.SetValidValue(value, "NOE_TimeStamp");
                    ReportPropertyChanged("NOE_TimeStamp");
                }
            }
        }
        private Nullable<global::System.DateTime> _NOE_TimeStamp;

        /// <summary>
        /// Navigation to the parent NODE; XmlIgnore and SoapIgnore keep it out of XML and SOAP
        /// serialization, while DataMember keeps it in DataContract serialization, where
        /// IsReference=true on the class lets shared objects and cycles be written as references.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCUSERModel", "FK_NODENTRY_NODE", "NODE")]
        public NODE NODE
        {
            // Looks up the EntityReference for relationship WCUSERModel.FK_NODENTRY_NODE, role
            // NODE, through the relationship manager and returns its Value, which is null when the
            // reference holds no node.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<NODE>("WCUSERModel.FK_NODENTRY_NODE", "NODE").Value; }
            // Assigning Value on the same reference hands the related-end bookkeeping to the
            // relationship manager instead of storing a field in this class.
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<NODE>("WCUSERModel.FK_NODENTRY_NODE", "NODE").Value = value; }
        }

        /// <summary>
        /// Exposes the EntityReference itself, for calls such as Load or for reading its EntityKey;
        /// Browsable(false) hides it from design-time property grids.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<NODE> NODEReference
        {
            // The relationship and role strings must match those in the NODE property and its
            // EdmRelationshipNavigationPropertyAttribute, or the two properties would address
            // different ends.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<NODE>("WCUSERModel.FK_NODENTRY_NODE", "NODE"); }
            set
            {
                // Assigning null does nothing and leaves the current reference in place; a
                // non-null reference is handed to InitializeRelatedReference to attach it to this
                // entity, which is the path DataContract deserialization takes through this
                // setter.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<NODE>("WCUSERModel.FK_NODENTRY_NODE", "NODE", value);
                }
            }
        }
    }
}
