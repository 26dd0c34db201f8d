// Entity Framework entity class of the WCUSER model (table NODE), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCUSERModel", Name="NODE")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class NODE : EntityObject
    {
        /// <summary>
        /// OBJ_PK is the only property marked EntityKeyProperty=true and the only scalar declared
        /// IsNullable=false, so the change tracker identifies each NODE instance by this Guid
        /// alone. Two NODE objects with the same OBJ_PK cannot both be attached to one context;
        /// attaching the second throws. Nothing in this class assigns a value, so callers must set
        /// the key before adding or attaching a new NODE.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid OBJ_PK
        {
            // The getter returns the backing field directly and never consults the relationship
            // manager or the store, so it behaves the same on detached, added and tracked
            // instances.
            get { return _OBJ_PK; }
            // Every scalar setter in this class follows the same three-step order: report the
            // coming change, store the value through SetValidValue, then report the completed
            // change. The change tracker records the prior value during the first call and marks
            // the member modified during the last, so dropping or reordering either call leaves
            // the state entry with a wrong prior value or no modification flag.
            set
            {
                // This equality test appears only on the key. When the context tracks this NODE as
                // unchanged, the change tracker rejects a change to a key member. The test means
                // that writing back the current Guid, for example when copying or rehydrating an
                // object, returns before ReportPropertyChanging is reached, so no exception is
                // thrown and no change is recorded.
                if (_OBJ_PK != value)
                {
                    // The string passed here must equal the property name as the model knows it,
                    // because the change tracker looks the member up by this text. A rename of the
                    // property must change this literal and the two literals below it as well.
                    ReportPropertyChanging("OBJ_PK");
                    // For a non-nullable Guid, StructuralObject.SetValidValue returns its argument
                    // unchanged. The call keeps every setter on one validation path, and the name
                    // argument is there only for error messages.
                    _OBJ_PK = StructuralObject.SetValidValue(value, "OBJ_PK");
                    // ReportPropertyChanged comes after the field has the new value, so listeners
                    // to the PropertyChanged event that read OBJ_PK inside their handler see the
                    // new key, not the old one.
                    ReportPropertyChanged("OBJ_PK");
                }
            }
        }
        /// <summary>
        /// BinaryFormatter-style serialization, enabled by [Serializable] on the class, copies this
        /// field. DataContract serialization instead goes through the OBJ_PK property, because
        /// under [DataContract] only members carrying DataMember are written.
        /// </summary>
        private global::System.Guid _OBJ_PK;

        /// <summary>
        /// A nullable Guid, so null is a valid stored state meaning no value.
        /// EntityKeyProperty=false keeps it out of the identity that OBJ_PK alone forms, and
        /// changing it never alters which tracked entry this object belongs to.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> OBJ_Project_FK
        {
            get { return _OBJ_Project_FK; }
            // Unlike the OBJ_PK setter, this setter has no equality test. Every assignment runs
            // both notifications even when the value is the same as before, so on a tracked NODE
            // the property is reported as modified after any assignment.
            set
            {
                {
                    // Because nothing guards this call, binding frameworks that write every field
                    // back on save also trigger change notifications here for values the user did
                    // not touch.
                    ReportPropertyChanging("OBJ_Project_FK");
                    // For Nullable<Guid>, SetValidValue passes the argument through, null
                    // included. No check in this setter ties the Guid to any other entity, so any
                    // Guid is accepted at assignment time.
                    _OBJ_Project_FK = StructuralObject.SetValidValue(value, "OBJ_Project_FK");
                    // PropertyChanged is raised with the name OBJ_Project_FK. The PROJECT
                    // navigation property further down is read through the relationship manager,
                    // not through this field, so no PropertyChanged event is raised for PROJECT by
                    // this setter.
                    ReportPropertyChanged("OBJ_Project_FK");
                }
            }
        }
        /// <summary>
        /// Default for a new NODE is null, as for every Nullable&lt;T&gt; field in this class, so a
        /// freshly constructed entity carries no project Guid until one is assigned.
        /// </summary>
        private Nullable<global::System.Guid> _OBJ_Project_FK;

        /// <summary>
        /// A nullable Guid like OBJ_Project_FK. The TECHASST navigation property below reads its
        /// value through the relationship manager, not from this field, so the scalar and the
        /// navigation are two separate read paths on this object.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> OBJ_TechAsst_FK
        {
            get { return _OBJ_TechAsst_FK; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_TechAsst_FK");
                    // SetValidValue performs no lookup: assigning a Guid here does not load or
                    // attach any TECHASST, and assigning null does not detach one.
                    _OBJ_TechAsst_FK = StructuralObject.SetValidValue(value, "OBJ_TechAsst_FK");
                    ReportPropertyChanged("OBJ_TechAsst_FK");
                }
            }
        }
        private Nullable<global::System.Guid> _OBJ_TechAsst_FK;

        /// <summary>
        /// A nullable Guid reference that none of the navigation properties declared below uses.
        /// Callers who need the referenced row must query for it themselves with this Guid; reading
        /// the property never triggers a load.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> OBJ_Property_REF
        {
            get { return _OBJ_Property_REF; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Property_REF");
                    _OBJ_Property_REF = StructuralObject.SetValidValue(value, "OBJ_Property_REF");
                    ReportPropertyChanged("OBJ_Property_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _OBJ_Property_REF;

        /// <summary>
        /// Same CLR type as OBJ_PK, so it can carry another NODE's key. None of the navigation
        /// properties below is bound to it, and no check prevents it from holding this NODE's own
        /// OBJ_PK.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> OBJ_Node_REF
        {
            get { return _OBJ_Node_REF; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Node_REF");
                    _OBJ_Node_REF = StructuralObject.SetValidValue(value, "OBJ_Node_REF");
                    ReportPropertyChanged("OBJ_Node_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _OBJ_Node_REF;

        /// <summary>
        /// String setters pass true as the second argument of SetValidValue, which declares null
        /// allowed; with false, the same call would throw ConstraintException on null. Empty and
        /// whitespace strings pass unchanged, nothing is trimmed, and no maximum length is enforced
        /// here, so an over-long value is only rejected when the store receives it on save.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Key
        {
            get { return _OBJ_Key; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Key");
                    // Because null is accepted, a NODE can be saved with OBJ_Key unset.
                    // Comparisons in C# against this property must therefore treat null and the
                    // empty string as two different values.
                    _OBJ_Key = StructuralObject.SetValidValue(value, true, "OBJ_Key");
                    ReportPropertyChanged("OBJ_Key");
                }
            }
        }
        /// <summary>
        /// Nothing in the class makes OBJ_Key unique; two NODE instances may hold the same text,
        /// and only OBJ_PK decides identity in the context.
        /// </summary>
        private global::System.String _OBJ_Key;

        /// <summary>
        /// The setter accepts any text, so any rule about allowed values for OBJ_Type has to be
        /// applied by the code that assigns it or by the store.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Type
        {
            get { return _OBJ_Type; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Type");
                    _OBJ_Type = StructuralObject.SetValidValue(value, true, "OBJ_Type");
                    ReportPropertyChanged("OBJ_Type");
                }
            }
        }
        private global::System.String _OBJ_Type;

        /// <summary>
        /// OBJ_Zone and OBJ_SubZone are independent strings. Setting OBJ_Zone neither clears nor
        /// checks OBJ_SubZone, so a sub-zone can remain set after its zone changes.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Zone
        {
            get { return _OBJ_Zone; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Zone");
                    _OBJ_Zone = StructuralObject.SetValidValue(value, true, "OBJ_Zone");
                    ReportPropertyChanged("OBJ_Zone");
                }
            }
        }
        private global::System.String _OBJ_Zone;

        /// <summary>
        /// Null is allowed here as in every string property of this class. A query comparing
        /// OBJ_SubZone with a null variable in LINQ to Entities translates to SQL NULL semantics,
        /// so callers filtering on missing values should test for null explicitly.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_SubZone
        {
            get { return _OBJ_SubZone; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_SubZone");
                    _OBJ_SubZone = StructuralObject.SetValidValue(value, true, "OBJ_SubZone");
                    ReportPropertyChanged("OBJ_SubZone");
                }
            }
        }
        private global::System.String _OBJ_SubZone;

        /// <summary>
        /// Held as free text. Two spellings that differ only in case or trailing spaces are stored
        /// as distinct values by this setter.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Network
        {
            get { return _OBJ_Network; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Network");
                    _OBJ_Network = StructuralObject.SetValidValue(value, true, "OBJ_Network");
                    ReportPropertyChanged("OBJ_Network");
                }
            }
        }
        private global::System.String _OBJ_Network;

        /// <summary>
        /// OBJ_Group here and OBJ_GroupNo further down are separate columns. Assigning one leaves
        /// the other untouched.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Group
        {
            get { return _OBJ_Group; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Group");
                    _OBJ_Group = StructuralObject.SetValidValue(value, true, "OBJ_Group");
                    ReportPropertyChanged("OBJ_Group");
                }
            }
        }
        private global::System.String _OBJ_Group;

        /// <summary>
        /// OBJ_Number is a string, not a numeric type, so ordering by it is textual: "10" sorts
        /// before "9", and "007" and "7" are different values.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Number
        {
            get { return _OBJ_Number; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Number");
                    _OBJ_Number = StructuralObject.SetValidValue(value, true, "OBJ_Number");
                    ReportPropertyChanged("OBJ_Number");
                }
            }
        }
        private global::System.String _OBJ_Number;

        /// <summary>
        /// OBJ_State is plain text; any state transition rule has to live in the callers, since the
        /// setter accepts any value in any order, null included.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_State
        {
            get { return _OBJ_State; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_State");
                    _OBJ_State = StructuralObject.SetValidValue(value, true, "OBJ_State");
                    ReportPropertyChanged("OBJ_State");
                }
            }
        }
        private global::System.String _OBJ_State;

        /// <summary>
        /// Nullable decimal. The setter neither rounds nor range-checks, so 1.2345m is held with
        /// four decimal places in memory until saved, and how many of those digits survive is
        /// decided by the column's precision and scale.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OBJ_DepthToInvert
        {
            get { return _OBJ_DepthToInvert; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_DepthToInvert");
                    // SetValidValue for Nullable<decimal> returns the argument as given, so
                    // negative values and zero are accepted as they are.
                    _OBJ_DepthToInvert = StructuralObject.SetValidValue(value, "OBJ_DepthToInvert");
                    ReportPropertyChanged("OBJ_DepthToInvert");
                }
            }
        }
        private Nullable<global::System.Decimal> _OBJ_DepthToInvert;

        /// <summary>
        /// OBJ_RimToInvert is stored on its own; no setter in this class derives it from or writes
        /// it into another property.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OBJ_RimToInvert
        {
            get { return _OBJ_RimToInvert; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_RimToInvert");
                    _OBJ_RimToInvert = StructuralObject.SetValidValue(value, "OBJ_RimToInvert");
                    ReportPropertyChanged("OBJ_RimToInvert");
                }
            }
        }
        private Nullable<global::System.Decimal> _OBJ_RimToInvert;

        /// <summary>
        /// OBJ_GradeToInvert is independent as well; nothing recomputes it when OBJ_RimToInvert or
        /// OBJ_RimToGrade changes.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OBJ_GradeToInvert
        {
            get { return _OBJ_GradeToInvert; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_GradeToInvert");
                    _OBJ_GradeToInvert = StructuralObject.SetValidValue(value, "OBJ_GradeToInvert");
                    ReportPropertyChanged("OBJ_GradeToInvert");
                }
            }
        }
        private Nullable<global::System.Decimal> _OBJ_GradeToInvert;

        /// <summary>
        /// Not derived from the two properties above: setting OBJ_RimToInvert to 3.00 and
        /// OBJ_GradeToInvert to 2.80 leaves OBJ_RimToGrade at whatever it held before rather than
        /// 0.20, so callers that want the values consistent must set all three.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OBJ_RimToGrade
        {
            get { return _OBJ_RimToGrade; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_RimToGrade");
                    _OBJ_RimToGrade = StructuralObject.SetValidValue(value, "OBJ_RimToGrade");
                    ReportPropertyChanged("OBJ_RimToGrade");
                }
            }
        }
        private Nullable<global::System.Decimal> _OBJ_RimToGrade;

        /// <summary>
        /// A separate nullable decimal from OBJ_RimToGrade; assigning one does not copy to the
        /// other, and both may be null at once.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OBJ_RimToGradeExposed
        {
            get { return _OBJ_RimToGradeExposed; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_RimToGradeExposed");
                    _OBJ_RimToGradeExposed = StructuralObject.SetValidValue(value, "OBJ_RimToGradeExposed");
                    ReportPropertyChanged("OBJ_RimToGradeExposed");
                }
            }
        }
        private Nullable<global::System.Decimal> _OBJ_RimToGradeExposed;

        /// <summary>
        /// Free text. OBJ_MaterialBST further down is a separate string, and nothing here keeps the
        /// two in step.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Material
        {
            get { return _OBJ_Material; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Material");
                    _OBJ_Material = StructuralObject.SetValidValue(value, true, "OBJ_Material");
                    ReportPropertyChanged("OBJ_Material");
                }
            }
        }
        private global::System.String _OBJ_Material;

        /// <summary>
        /// OBJ_Shape holds text, while OBJ_Shape_WKT and OBJ_Complex_Shape further down are other
        /// string columns; changing one of the three leaves the others as they were.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Shape
        {
            get { return _OBJ_Shape; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Shape");
                    _OBJ_Shape = StructuralObject.SetValidValue(value, true, "OBJ_Shape");
                    ReportPropertyChanged("OBJ_Shape");
                }
            }
        }
        private global::System.String _OBJ_Shape;

        /// <summary>
        /// OBJ_Size1 through OBJ_Size4 are four independent nullable decimals. Nothing relates them
        /// to OBJ_Shape or OBJ_Unit, so any two sizes may be set while the others stay null.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OBJ_Size1
        {
            get { return _OBJ_Size1; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Size1");
                    _OBJ_Size1 = StructuralObject.SetValidValue(value, "OBJ_Size1");
                    ReportPropertyChanged("OBJ_Size1");
                }
            }
        }
        private Nullable<global::System.Decimal> _OBJ_Size1;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OBJ_Size2
        {
            get { return _OBJ_Size2; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Size2");
                    _OBJ_Size2 = StructuralObject.SetValidValue(value, "OBJ_Size2");
                    ReportPropertyChanged("OBJ_Size2");
                }
            }
        }
        private Nullable<global::System.Decimal> _OBJ_Size2;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OBJ_Size3
        {
            get { return _OBJ_Size3; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Size3");
                    _OBJ_Size3 = StructuralObject.SetValidValue(value, "OBJ_Size3");
                    ReportPropertyChanged("OBJ_Size3");
                }
            }
        }
        private Nullable<global::System.Decimal> _OBJ_Size3;

        /// <summary>
        /// The fourth size follows the same rules as the first three: any decimal or null, no
        /// rounding, no cross-check.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OBJ_Size4
        {
            get { return _OBJ_Size4; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Size4");
                    _OBJ_Size4 = StructuralObject.SetValidValue(value, "OBJ_Size4");
                    ReportPropertyChanged("OBJ_Size4");
                }
            }
        }
        private Nullable<global::System.Decimal> _OBJ_Size4;

        /// <summary>
        /// OBJ_Unit is only text. No setter converts the OBJ_Size values when it changes, so
        /// changing the unit leaves the numbers exactly as they were.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Unit
        {
            get { return _OBJ_Unit; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Unit");
                    _OBJ_Unit = StructuralObject.SetValidValue(value, true, "OBJ_Unit");
                    ReportPropertyChanged("OBJ_Unit");
                }
            }
        }
        private global::System.String _OBJ_Unit;

        /// <summary>
        /// OBJ_Profile and OBJ_ProfileState are two strings set independently; a change to the
        /// profile does not reset its state.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Profile
        {
            get { return _OBJ_Profile; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Profile");
                    _OBJ_Profile = StructuralObject.SetValidValue(value, true, "OBJ_Profile");
                    ReportPropertyChanged("OBJ_Profile");
                }
            }
        }
        private global::System.String _OBJ_Profile;

        /// <summary>
        /// Accepts any text or null, and is not tied to OBJ_State above.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_ProfileState
        {
            get { return _OBJ_ProfileState; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_ProfileState");
                    _OBJ_ProfileState = StructuralObject.SetValidValue(value, true, "OBJ_ProfileState");
                    ReportPropertyChanged("OBJ_ProfileState");
                }
            }
        }
        private global::System.String _OBJ_ProfileState;

        /// <summary>
        /// OBJ_OldKey is a plain string beside OBJ_Key; no setter copies OBJ_Key into it when
        /// OBJ_Key changes, so callers that want the previous key kept must assign it themselves
        /// before overwriting OBJ_Key.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_OldKey
        {
            get { return _OBJ_OldKey; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_OldKey");
                    _OBJ_OldKey = StructuralObject.SetValidValue(value, true, "OBJ_OldKey");
                    ReportPropertyChanged("OBJ_OldKey");
                }
            }
        }
        private global::System.String _OBJ_OldKey;

        /// <summary>
        /// No uniqueness or format rule is applied to OBJ_AssetNumber by this class; duplicates
        /// across NODE instances are accepted until the store says otherwise.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_AssetNumber
        {
            get { return _OBJ_AssetNumber; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_AssetNumber");
                    _OBJ_AssetNumber = StructuralObject.SetValidValue(value, true, "OBJ_AssetNumber");
                    ReportPropertyChanged("OBJ_AssetNumber");
                }
            }
        }
        private global::System.String _OBJ_AssetNumber;

        /// <summary>
        /// OBJ_Importance is stored as text, so any ordering of importance levels is textual unless
        /// the reader maps the values.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Importance
        {
            get { return _OBJ_Importance; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Importance");
                    _OBJ_Importance = StructuralObject.SetValidValue(value, true, "OBJ_Importance");
                    ReportPropertyChanged("OBJ_Importance");
                }
            }
        }
        private global::System.String _OBJ_Importance;

        /// <summary>
        /// Free text; the setter accepts any value without parsing it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Certificate
        {
            get { return _OBJ_Certificate; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Certificate");
                    _OBJ_Certificate = StructuralObject.SetValidValue(value, true, "OBJ_Certificate");
                    ReportPropertyChanged("OBJ_Certificate");
                }
            }
        }
        private global::System.String _OBJ_Certificate;

        /// <summary>
        /// OBJ_Condition is a string here, while OBJ_Rating further down is a nullable decimal. The
        /// two are separate and not computed from one another.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Condition
        {
            get { return _OBJ_Condition; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Condition");
                    _OBJ_Condition = StructuralObject.SetValidValue(value, true, "OBJ_Condition");
                    ReportPropertyChanged("OBJ_Condition");
                }
            }
        }
        private global::System.String _OBJ_Condition;

        /// <summary>
        /// OBJ_NodeType is a separate column from OBJ_Type above; both accept any text, and neither
        /// setter reads the other.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_NodeType
        {
            get { return _OBJ_NodeType; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_NodeType");
                    _OBJ_NodeType = StructuralObject.SetValidValue(value, true, "OBJ_NodeType");
                    ReportPropertyChanged("OBJ_NodeType");
                }
            }
        }
        private global::System.String _OBJ_NodeType;

        /// <summary>
        /// Any text or null is accepted for OBJ_ConnectionType.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_ConnectionType
        {
            get { return _OBJ_ConnectionType; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_ConnectionType");
                    _OBJ_ConnectionType = StructuralObject.SetValidValue(value, true, "OBJ_ConnectionType");
                    ReportPropertyChanged("OBJ_ConnectionType");
                }
            }
        }
        private global::System.String _OBJ_ConnectionType;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Situation
        {
            get { return _OBJ_Situation; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Situation");
                    _OBJ_Situation = StructuralObject.SetValidValue(value, true, "OBJ_Situation");
                    ReportPropertyChanged("OBJ_Situation");
                }
            }
        }
        private global::System.String _OBJ_Situation;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Locality
        {
            get { return _OBJ_Locality; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Locality");
                    _OBJ_Locality = StructuralObject.SetValidValue(value, true, "OBJ_Locality");
                    ReportPropertyChanged("OBJ_Locality");
                }
            }
        }
        private global::System.String _OBJ_Locality;

        /// <summary>
        /// OBJ_System is a string property; it has no relation to the System namespace, which this
        /// file always names in full as global::System to avoid the clash.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_System
        {
            get { return _OBJ_System; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_System");
                    _OBJ_System = StructuralObject.SetValidValue(value, true, "OBJ_System");
                    ReportPropertyChanged("OBJ_System");
                }
            }
        }
        private global::System.String _OBJ_System;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Usage
        {
            get { return _OBJ_Usage; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Usage");
                    _OBJ_Usage = StructuralObject.SetValidValue(value, true, "OBJ_Usage");
                    ReportPropertyChanged("OBJ_Usage");
                }
            }
        }
        private global::System.String _OBJ_Usage;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_FlowControl
        {
            get { return _OBJ_FlowControl; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_FlowControl");
                    _OBJ_FlowControl = StructuralObject.SetValidValue(value, true, "OBJ_FlowControl");
                    ReportPropertyChanged("OBJ_FlowControl");
                }
            }
        }
        private global::System.String _OBJ_FlowControl;

        /// <summary>
        /// Free-text column; the setter enforces nothing about its content.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_WasteWaterType
        {
            get { return _OBJ_WasteWaterType; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_WasteWaterType");
                    _OBJ_WasteWaterType = StructuralObject.SetValidValue(value, true, "OBJ_WasteWaterType");
                    ReportPropertyChanged("OBJ_WasteWaterType");
                }
            }
        }
        private global::System.String _OBJ_WasteWaterType;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Drainage
        {
            get { return _OBJ_Drainage; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Drainage");
                    _OBJ_Drainage = StructuralObject.SetValidValue(value, true, "OBJ_Drainage");
                    ReportPropertyChanged("OBJ_Drainage");
                }
            }
        }
        private global::System.String _OBJ_Drainage;

        /// <summary>
        /// OBJ_Protection and OBJ_ProtectionMaterial are independent; clearing the first does not
        /// clear the second.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Protection
        {
            get { return _OBJ_Protection; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Protection");
                    _OBJ_Protection = StructuralObject.SetValidValue(value, true, "OBJ_Protection");
                    ReportPropertyChanged("OBJ_Protection");
                }
            }
        }
        private global::System.String _OBJ_Protection;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_ProtectionMaterial
        {
            get { return _OBJ_ProtectionMaterial; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_ProtectionMaterial");
                    _OBJ_ProtectionMaterial = StructuralObject.SetValidValue(value, true, "OBJ_ProtectionMaterial");
                    ReportPropertyChanged("OBJ_ProtectionMaterial");
                }
            }
        }
        private global::System.String _OBJ_ProtectionMaterial;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Sealing
        {
            get { return _OBJ_Sealing; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Sealing");
                    _OBJ_Sealing = StructuralObject.SetValidValue(value, true, "OBJ_Sealing");
                    ReportPropertyChanged("OBJ_Sealing");
                }
            }
        }
        private global::System.String _OBJ_Sealing;

        /// <summary>
        /// OBJ_GroundWater is text, not a Boolean or a number, so callers reading it as a flag or a
        /// level must parse it themselves.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_GroundWater
        {
            get { return _OBJ_GroundWater; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_GroundWater");
                    _OBJ_GroundWater = StructuralObject.SetValidValue(value, true, "OBJ_GroundWater");
                    ReportPropertyChanged("OBJ_GroundWater");
                }
            }
        }
        private global::System.String _OBJ_GroundWater;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_WaterLevelProtection
        {
            get { return _OBJ_WaterLevelProtection; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_WaterLevelProtection");
                    _OBJ_WaterLevelProtection = StructuralObject.SetValidValue(value, true, "OBJ_WaterLevelProtection");
                    ReportPropertyChanged("OBJ_WaterLevelProtection");
                }
            }
        }
        private global::System.String _OBJ_WaterLevelProtection;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Surface
        {
            get { return _OBJ_Surface; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Surface");
                    _OBJ_Surface = StructuralObject.SetValidValue(value, true, "OBJ_Surface");
                    ReportPropertyChanged("OBJ_Surface");
                }
            }
        }
        private global::System.String _OBJ_Surface;

        /// <summary>
        /// A nullable Int64, while most count-like properties of this class are Int32. A value
        /// above Int32.MaxValue (2147483647) is legal here, so copying it into an int needs a range
        /// check or a checked conversion.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int64> OBJ_SurfaceType
        {
            get { return _OBJ_SurfaceType; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_SurfaceType");
                    _OBJ_SurfaceType = StructuralObject.SetValidValue(value, "OBJ_SurfaceType");
                    ReportPropertyChanged("OBJ_SurfaceType");
                }
            }
        }
        private Nullable<global::System.Int64> _OBJ_SurfaceType;

        /// <summary>
        /// Independent string; it does not follow OBJ_Surface or OBJ_SurfaceType.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_SurfaceInflow
        {
            get { return _OBJ_SurfaceInflow; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_SurfaceInflow");
                    _OBJ_SurfaceInflow = StructuralObject.SetValidValue(value, true, "OBJ_SurfaceInflow");
                    ReportPropertyChanged("OBJ_SurfaceInflow");
                }
            }
        }
        private global::System.String _OBJ_SurfaceInflow;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Catchment
        {
            get { return _OBJ_Catchment; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Catchment");
                    _OBJ_Catchment = StructuralObject.SetValidValue(value, true, "OBJ_Catchment");
                    ReportPropertyChanged("OBJ_Catchment");
                }
            }
        }
        private global::System.String _OBJ_Catchment;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_FloodArea
        {
            get { return _OBJ_FloodArea; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_FloodArea");
                    _OBJ_FloodArea = StructuralObject.SetValidValue(value, true, "OBJ_FloodArea");
                    ReportPropertyChanged("OBJ_FloodArea");
                }
            }
        }
        private global::System.String _OBJ_FloodArea;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_ProtectionArea
        {
            get { return _OBJ_ProtectionArea; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_ProtectionArea");
                    _OBJ_ProtectionArea = StructuralObject.SetValidValue(value, true, "OBJ_ProtectionArea");
                    ReportPropertyChanged("OBJ_ProtectionArea");
                }
            }
        }
        private global::System.String _OBJ_ProtectionArea;

        /// <summary>
        /// The address-like fields come in pairs, a key string and a name string, for country,
        /// district, community, city, street and division. Every member of each pair has its own
        /// setter, so assigning OBJ_CountryKey leaves OBJ_Country unchanged and the two can
        /// disagree.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_CountryKey
        {
            get { return _OBJ_CountryKey; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_CountryKey");
                    _OBJ_CountryKey = StructuralObject.SetValidValue(value, true, "OBJ_CountryKey");
                    ReportPropertyChanged("OBJ_CountryKey");
                }
            }
        }
        private global::System.String _OBJ_CountryKey;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Country
        {
            get { return _OBJ_Country; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Country");
                    _OBJ_Country = StructuralObject.SetValidValue(value, true, "OBJ_Country");
                    ReportPropertyChanged("OBJ_Country");
                }
            }
        }
        private global::System.String _OBJ_Country;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_DistrictKey
        {
            get { return _OBJ_DistrictKey; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_DistrictKey");
                    _OBJ_DistrictKey = StructuralObject.SetValidValue(value, true, "OBJ_DistrictKey");
                    ReportPropertyChanged("OBJ_DistrictKey");
                }
            }
        }
        private global::System.String _OBJ_DistrictKey;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_District
        {
            get { return _OBJ_District; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_District");
                    _OBJ_District = StructuralObject.SetValidValue(value, true, "OBJ_District");
                    ReportPropertyChanged("OBJ_District");
                }
            }
        }
        private global::System.String _OBJ_District;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_CommunityKey
        {
            get { return _OBJ_CommunityKey; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_CommunityKey");
                    _OBJ_CommunityKey = StructuralObject.SetValidValue(value, true, "OBJ_CommunityKey");
                    ReportPropertyChanged("OBJ_CommunityKey");
                }
            }
        }
        private global::System.String _OBJ_CommunityKey;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Community
        {
            get { return _OBJ_Community; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Community");
                    _OBJ_Community = StructuralObject.SetValidValue(value, true, "OBJ_Community");
                    ReportPropertyChanged("OBJ_Community");
                }
            }
        }
        private global::System.String _OBJ_Community;

        /// <summary>
        /// OBJ_CityKey and OBJ_City follow the same pair rule; nothing looks up one from the other.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_CityKey
        {
            get { return _OBJ_CityKey; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_CityKey");
                    _OBJ_CityKey = StructuralObject.SetValidValue(value, true, "OBJ_CityKey");
                    ReportPropertyChanged("OBJ_CityKey");
                }
            }
        }
        private global::System.String _OBJ_CityKey;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_City
        {
            get { return _OBJ_City; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_City");
                    _OBJ_City = StructuralObject.SetValidValue(value, true, "OBJ_City");
                    ReportPropertyChanged("OBJ_City");
                }
            }
        }
        private global::System.String _OBJ_City;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_StreetKey
        {
            get { return _OBJ_StreetKey; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_StreetKey");
                    _OBJ_StreetKey = StructuralObject.SetValidValue(value, true, "OBJ_StreetKey");
                    ReportPropertyChanged("OBJ_StreetKey");
                }
            }
        }
        private global::System.String _OBJ_StreetKey;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Street
        {
            get { return _OBJ_Street; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Street");
                    _OBJ_Street = StructuralObject.SetValidValue(value, true, "OBJ_Street");
                    ReportPropertyChanged("OBJ_Street");
                }
            }
        }
        private global::System.String _OBJ_Street;

        /// <summary>
        /// OBJ_DivisionKey and OBJ_Division are the last key-and-name pair; as with the others,
        /// each is set on its own.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_DivisionKey
        {
            get { return _OBJ_DivisionKey; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_DivisionKey");
                    _OBJ_DivisionKey = StructuralObject.SetValidValue(value, true, "OBJ_DivisionKey");
                    ReportPropertyChanged("OBJ_DivisionKey");
                }
            }
        }
        private global::System.String _OBJ_DivisionKey;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Division
        {
            get { return _OBJ_Division; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Division");
                    _OBJ_Division = StructuralObject.SetValidValue(value, true, "OBJ_Division");
                    ReportPropertyChanged("OBJ_Division");
                }
            }
        }
        private global::System.String _OBJ_Division;

        /// <summary>
        /// A nullable Guid that no navigation property below uses; reading it never loads the row
        /// it may refer to.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> OBJ_Location_REF
        {
            get { return _OBJ_Location_REF; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Location_REF");
                    _OBJ_Location_REF = StructuralObject.SetValidValue(value, "OBJ_Location_REF");
                    ReportPropertyChanged("OBJ_Location_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _OBJ_Location_REF;

        /// <summary>
        /// OBJ_Point_REF is a Guid, while OBJ_PointID and OBJ_PointName further down are strings.
        /// No setter keeps the Guid and the text identifiers consistent.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> OBJ_Point_REF
        {
            get { return _OBJ_Point_REF; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Point_REF");
                    _OBJ_Point_REF = StructuralObject.SetValidValue(value, "OBJ_Point_REF");
                    ReportPropertyChanged("OBJ_Point_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _OBJ_Point_REF;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Map
        {
            get { return _OBJ_Map; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Map");
                    _OBJ_Map = StructuralObject.SetValidValue(value, true, "OBJ_Map");
                    ReportPropertyChanged("OBJ_Map");
                }
            }
        }
        private global::System.String _OBJ_Map;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_VerticalDatum
        {
            get { return _OBJ_VerticalDatum; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_VerticalDatum");
                    _OBJ_VerticalDatum = StructuralObject.SetValidValue(value, true, "OBJ_VerticalDatum");
                    ReportPropertyChanged("OBJ_VerticalDatum");
                }
            }
        }
        private global::System.String _OBJ_VerticalDatum;

        /// <summary>
        /// OBJ_LabelX and OBJ_LabelY are declared as strings even though their names pair as X and
        /// Y. The setter performs no parsing, so any text is accepted and numeric use has to parse
        /// it first.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_LabelX
        {
            get { return _OBJ_LabelX; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_LabelX");
                    _OBJ_LabelX = StructuralObject.SetValidValue(value, true, "OBJ_LabelX");
                    ReportPropertyChanged("OBJ_LabelX");
                }
            }
        }
        private global::System.String _OBJ_LabelX;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_LabelY
        {
            get { return _OBJ_LabelY; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_LabelY");
                    _OBJ_LabelY = StructuralObject.SetValidValue(value, true, "OBJ_LabelY");
                    ReportPropertyChanged("OBJ_LabelY");
                }
            }
        }
        private global::System.String _OBJ_LabelY;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_SoilType
        {
            get { return _OBJ_SoilType; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_SoilType");
                    _OBJ_SoilType = StructuralObject.SetValidValue(value, true, "OBJ_SoilType");
                    ReportPropertyChanged("OBJ_SoilType");
                }
            }
        }
        private global::System.String _OBJ_SoilType;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Ownership
        {
            get { return _OBJ_Ownership; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Ownership");
                    _OBJ_Ownership = StructuralObject.SetValidValue(value, true, "OBJ_Ownership");
                    ReportPropertyChanged("OBJ_Ownership");
                }
            }
        }
        private global::System.String _OBJ_Ownership;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_LandOwner
        {
            get { return _OBJ_LandOwner; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_LandOwner");
                    _OBJ_LandOwner = StructuralObject.SetValidValue(value, true, "OBJ_LandOwner");
                    ReportPropertyChanged("OBJ_LandOwner");
                }
            }
        }
        private global::System.String _OBJ_LandOwner;

        /// <summary>
        /// Nullable&lt;bool&gt; has three states: true, false and null. Code reading it with ==
        /// true treats null the same as false, while GetValueOrDefault() does the same; only
        /// HasValue distinguishes null.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> OBJ_Transfer
        {
            get { return _OBJ_Transfer; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Transfer");
                    _OBJ_Transfer = StructuralObject.SetValidValue(value, "OBJ_Transfer");
                    ReportPropertyChanged("OBJ_Transfer");
                }
            }
        }
        private Nullable<global::System.Boolean> _OBJ_Transfer;

        /// <summary>
        /// Nullable Int64; any long or null is accepted with no range limit beyond the type's own.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int64> OBJ_Control
        {
            get { return _OBJ_Control; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Control");
                    _OBJ_Control = StructuralObject.SetValidValue(value, "OBJ_Control");
                    ReportPropertyChanged("OBJ_Control");
                }
            }
        }
        private Nullable<global::System.Int64> _OBJ_Control;

        /// <summary>
        /// OBJ_Measuring is stored as text; OBJ_FromBottom below is a separate Boolean, and neither
        /// setter reads the other.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Measuring
        {
            get { return _OBJ_Measuring; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Measuring");
                    _OBJ_Measuring = StructuralObject.SetValidValue(value, true, "OBJ_Measuring");
                    ReportPropertyChanged("OBJ_Measuring");
                }
            }
        }
        private global::System.String _OBJ_Measuring;

        /// <summary>
        /// Three-state flag like OBJ_Transfer: true, false or null.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> OBJ_FromBottom
        {
            get { return _OBJ_FromBottom; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_FromBottom");
                    _OBJ_FromBottom = StructuralObject.SetValidValue(value, "OBJ_FromBottom");
                    ReportPropertyChanged("OBJ_FromBottom");
                }
            }
        }
        private Nullable<global::System.Boolean> _OBJ_FromBottom;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_ReducingSlab
        {
            get { return _OBJ_ReducingSlab; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_ReducingSlab");
                    _OBJ_ReducingSlab = StructuralObject.SetValidValue(value, true, "OBJ_ReducingSlab");
                    ReportPropertyChanged("OBJ_ReducingSlab");
                }
            }
        }
        private global::System.String _OBJ_ReducingSlab;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Benching
        {
            get { return _OBJ_Benching; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Benching");
                    _OBJ_Benching = StructuralObject.SetValidValue(value, true, "OBJ_Benching");
                    ReportPropertyChanged("OBJ_Benching");
                }
            }
        }
        private global::System.String _OBJ_Benching;

        /// <summary>
        /// OBJ_Rating is a nullable decimal with no range check here, so 0, negative values and
        /// large values are all accepted as given.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OBJ_Rating
        {
            get { return _OBJ_Rating; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Rating");
                    _OBJ_Rating = StructuralObject.SetValidValue(value, "OBJ_Rating");
                    ReportPropertyChanged("OBJ_Rating");
                }
            }
        }
        private Nullable<global::System.Decimal> _OBJ_Rating;

        /// <summary>
        /// The setter keeps the DateTime exactly as given, including its Kind and time of day.
        /// Entity Framework does not store Kind, so after a reload the value comes back with Kind
        /// Unspecified.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> OBJ_ConstructionDate
        {
            get { return _OBJ_ConstructionDate; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_ConstructionDate");
                    _OBJ_ConstructionDate = StructuralObject.SetValidValue(value, "OBJ_ConstructionDate");
                    ReportPropertyChanged("OBJ_ConstructionDate");
                }
            }
        }
        private Nullable<global::System.DateTime> _OBJ_ConstructionDate;

        /// <summary>
        /// A string column alongside OBJ_ConstructionDate; setting the date does not fill this
        /// text, and a year written here does not fill the date.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_ConstructionYearText
        {
            get { return _OBJ_ConstructionYearText; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_ConstructionYearText");
                    _OBJ_ConstructionYearText = StructuralObject.SetValidValue(value, true, "OBJ_ConstructionYearText");
                    ReportPropertyChanged("OBJ_ConstructionYearText");
                }
            }
        }
        private global::System.String _OBJ_ConstructionYearText;

        /// <summary>
        /// Nullable DateTime with no ordering rule: nothing prevents OBJ_RenewDate from lying
        /// before OBJ_ConstructionDate.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> OBJ_RenewDate
        {
            get { return _OBJ_RenewDate; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_RenewDate");
                    _OBJ_RenewDate = StructuralObject.SetValidValue(value, "OBJ_RenewDate");
                    ReportPropertyChanged("OBJ_RenewDate");
                }
            }
        }
        private Nullable<global::System.DateTime> _OBJ_RenewDate;

        /// <summary>
        /// Independent date; null means not set, and no default is applied.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> OBJ_StartupDate
        {
            get { return _OBJ_StartupDate; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_StartupDate");
                    _OBJ_StartupDate = StructuralObject.SetValidValue(value, "OBJ_StartupDate");
                    ReportPropertyChanged("OBJ_StartupDate");
                }
            }
        }
        private Nullable<global::System.DateTime> _OBJ_StartupDate;

        /// <summary>
        /// OBJ_ConstrGrossCost and OBJ_StateSubsidies are separate nullable decimals. No check
        /// relates them, so a subsidy larger than the cost, or a negative cost, is accepted.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OBJ_ConstrGrossCost
        {
            get { return _OBJ_ConstrGrossCost; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_ConstrGrossCost");
                    _OBJ_ConstrGrossCost = StructuralObject.SetValidValue(value, "OBJ_ConstrGrossCost");
                    ReportPropertyChanged("OBJ_ConstrGrossCost");
                }
            }
        }
        private Nullable<global::System.Decimal> _OBJ_ConstrGrossCost;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OBJ_StateSubsidies
        {
            get { return _OBJ_StateSubsidies; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_StateSubsidies");
                    _OBJ_StateSubsidies = StructuralObject.SetValidValue(value, "OBJ_StateSubsidies");
                    ReportPropertyChanged("OBJ_StateSubsidies");
                }
            }
        }
        private Nullable<global::System.Decimal> _OBJ_StateSubsidies;

        /// <summary>
        /// Free text; nothing in the class derives it from the condition or rating values.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_RehabDemand
        {
            get { return _OBJ_RehabDemand; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_RehabDemand");
                    _OBJ_RehabDemand = StructuralObject.SetValidValue(value, true, "OBJ_RehabDemand");
                    ReportPropertyChanged("OBJ_RehabDemand");
                }
            }
        }
        private global::System.String _OBJ_RehabDemand;

        /// <summary>
        /// Held only as text. Nothing here parses it, so a malformed value is accepted on
        /// assignment and only noticed by the code that reads it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_TransformMatrix
        {
            get { return _OBJ_TransformMatrix; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_TransformMatrix");
                    _OBJ_TransformMatrix = StructuralObject.SetValidValue(value, true, "OBJ_TransformMatrix");
                    ReportPropertyChanged("OBJ_TransformMatrix");
                }
            }
        }
        private global::System.String _OBJ_TransformMatrix;

        /// <summary>
        /// OBJ_Shape_WKT is stored as a string. The setter performs no geometry parsing or
        /// validation, so any text, including text that is not valid geometry, is accepted and
        /// saved.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Shape_WKT
        {
            get { return _OBJ_Shape_WKT; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Shape_WKT");
                    _OBJ_Shape_WKT = StructuralObject.SetValidValue(value, true, "OBJ_Shape_WKT");
                    ReportPropertyChanged("OBJ_Shape_WKT");
                }
            }
        }
        private global::System.String _OBJ_Shape_WKT;

        /// <summary>
        /// A separate string from OBJ_Shape_WKT; assigning one of them does not update the other.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Complex_Shape
        {
            get { return _OBJ_Complex_Shape; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Complex_Shape");
                    _OBJ_Complex_Shape = StructuralObject.SetValidValue(value, true, "OBJ_Complex_Shape");
                    ReportPropertyChanged("OBJ_Complex_Shape");
                }
            }
        }
        private global::System.String _OBJ_Complex_Shape;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Geo_ProcessDescription
        {
            get { return _OBJ_Geo_ProcessDescription; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Geo_ProcessDescription");
                    _OBJ_Geo_ProcessDescription = StructuralObject.SetValidValue(value, true, "OBJ_Geo_ProcessDescription");
                    ReportPropertyChanged("OBJ_Geo_ProcessDescription");
                }
            }
        }
        private global::System.String _OBJ_Geo_ProcessDescription;

        /// <summary>
        /// Nullable Int32; OBJ_Geo_ObjectType below is a string column, and neither is computed
        /// from the other.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> OBJ_Geo_ObjArt
        {
            get { return _OBJ_Geo_ObjArt; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Geo_ObjArt");
                    _OBJ_Geo_ObjArt = StructuralObject.SetValidValue(value, "OBJ_Geo_ObjArt");
                    ReportPropertyChanged("OBJ_Geo_ObjArt");
                }
            }
        }
        private Nullable<global::System.Int32> _OBJ_Geo_ObjArt;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Geo_ObjectType
        {
            get { return _OBJ_Geo_ObjectType; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Geo_ObjectType");
                    _OBJ_Geo_ObjectType = StructuralObject.SetValidValue(value, true, "OBJ_Geo_ObjectType");
                    ReportPropertyChanged("OBJ_Geo_ObjectType");
                }
            }
        }
        private global::System.String _OBJ_Geo_ObjectType;

        /// <summary>
        /// OBJ_Geo_PositionAccuracy and OBJ_Geo_HeightAccuracy are strings, so any comparison of
        /// accuracies is textual unless the reader parses them.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Geo_PositionAccuracy
        {
            get { return _OBJ_Geo_PositionAccuracy; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Geo_PositionAccuracy");
                    _OBJ_Geo_PositionAccuracy = StructuralObject.SetValidValue(value, true, "OBJ_Geo_PositionAccuracy");
                    ReportPropertyChanged("OBJ_Geo_PositionAccuracy");
                }
            }
        }
        private global::System.String _OBJ_Geo_PositionAccuracy;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Geo_HeightAccuracy
        {
            get { return _OBJ_Geo_HeightAccuracy; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Geo_HeightAccuracy");
                    _OBJ_Geo_HeightAccuracy = StructuralObject.SetValidValue(value, true, "OBJ_Geo_HeightAccuracy");
                    ReportPropertyChanged("OBJ_Geo_HeightAccuracy");
                }
            }
        }
        private global::System.String _OBJ_Geo_HeightAccuracy;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Geo_Comment
        {
            get { return _OBJ_Geo_Comment; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Geo_Comment");
                    _OBJ_Geo_Comment = StructuralObject.SetValidValue(value, true, "OBJ_Geo_Comment");
                    ReportPropertyChanged("OBJ_Geo_Comment");
                }
            }
        }
        private global::System.String _OBJ_Geo_Comment;

        /// <summary>
        /// The twenty spare columns are split by type: OBJ_Spare1 to OBJ_Spare10 are strings,
        /// OBJ_Spare11 to OBJ_Spare13 nullable DateTime, OBJ_Spare14 to OBJ_Spare16 nullable
        /// decimal and OBJ_Spare17 to OBJ_Spare20 nullable Boolean. The number therefore decides
        /// the type, and moving a value from one spare to another of a different range needs a
        /// conversion.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Spare1
        {
            get { return _OBJ_Spare1; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Spare1");
                    _OBJ_Spare1 = StructuralObject.SetValidValue(value, true, "OBJ_Spare1");
                    ReportPropertyChanged("OBJ_Spare1");
                }
            }
        }
        private global::System.String _OBJ_Spare1;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Spare2
        {
            get { return _OBJ_Spare2; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Spare2");
                    _OBJ_Spare2 = StructuralObject.SetValidValue(value, true, "OBJ_Spare2");
                    ReportPropertyChanged("OBJ_Spare2");
                }
            }
        }
        private global::System.String _OBJ_Spare2;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Spare3
        {
            get { return _OBJ_Spare3; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Spare3");
                    _OBJ_Spare3 = StructuralObject.SetValidValue(value, true, "OBJ_Spare3");
                    ReportPropertyChanged("OBJ_Spare3");
                }
            }
        }
        private global::System.String _OBJ_Spare3;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Spare4
        {
            get { return _OBJ_Spare4; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Spare4");
                    _OBJ_Spare4 = StructuralObject.SetValidValue(value, true, "OBJ_Spare4");
                    ReportPropertyChanged("OBJ_Spare4");
                }
            }
        }
        private global::System.String _OBJ_Spare4;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Spare5
        {
            get { return _OBJ_Spare5; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Spare5");
                    _OBJ_Spare5 = StructuralObject.SetValidValue(value, true, "OBJ_Spare5");
                    ReportPropertyChanged("OBJ_Spare5");
                }
            }
        }
        private global::System.String _OBJ_Spare5;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Spare6
        {
            get { return _OBJ_Spare6; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Spare6");
                    _OBJ_Spare6 = StructuralObject.SetValidValue(value, true, "OBJ_Spare6");
                    ReportPropertyChanged("OBJ_Spare6");
                }
            }
        }
        private global::System.String _OBJ_Spare6;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Spare7
        {
            get { return _OBJ_Spare7; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Spare7");
                    _OBJ_Spare7 = StructuralObject.SetValidValue(value, true, "OBJ_Spare7");
                    ReportPropertyChanged("OBJ_Spare7");
                }
            }
        }
        private global::System.String _OBJ_Spare7;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Spare8
        {
            get { return _OBJ_Spare8; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Spare8");
                    _OBJ_Spare8 = StructuralObject.SetValidValue(value, true, "OBJ_Spare8");
                    ReportPropertyChanged("OBJ_Spare8");
                }
            }
        }
        private global::System.String _OBJ_Spare8;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Spare9
        {
            get { return _OBJ_Spare9; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Spare9");
                    _OBJ_Spare9 = StructuralObject.SetValidValue(value, true, "OBJ_Spare9");
                    ReportPropertyChanged("OBJ_Spare9");
                }
            }
        }
        private global::System.String _OBJ_Spare9;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Spare10
        {
            get { return _OBJ_Spare10; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Spare10");
                    _OBJ_Spare10 = StructuralObject.SetValidValue(value, true, "OBJ_Spare10");
                    ReportPropertyChanged("OBJ_Spare10");
                }
            }
        }
        private global::System.String _OBJ_Spare10;

        /// <summary>
        /// First of the three DateTime spares; like the other date properties it keeps Kind only in
        /// memory.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> OBJ_Spare11
        {
            get { return _OBJ_Spare11; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Spare11");
                    _OBJ_Spare11 = StructuralObject.SetValidValue(value, "OBJ_Spare11");
                    ReportPropertyChanged("OBJ_Spare11");
                }
            }
        }
        private Nullable<global::System.DateTime> _OBJ_Spare11;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> OBJ_Spare12
        {
            get { return _OBJ_Spare12; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Spare12");
                    _OBJ_Spare12 = StructuralObject.SetValidValue(value, "OBJ_Spare12");
                    ReportPropertyChanged("OBJ_Spare12");
                }
            }
        }
        private Nullable<global::System.DateTime> _OBJ_Spare12;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> OBJ_Spare13
        {
            get { return _OBJ_Spare13; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Spare13");
                    _OBJ_Spare13 = StructuralObject.SetValidValue(value, "OBJ_Spare13");
                    ReportPropertyChanged("OBJ_Spare13");
                }
            }
        }
        private Nullable<global::System.DateTime> _OBJ_Spare13;

        /// <summary>
        /// First of the three decimal spares; no rounding or range check, as with the other
        /// decimals.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OBJ_Spare14
        {
            get { return _OBJ_Spare14; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Spare14");
                    _OBJ_Spare14 = StructuralObject.SetValidValue(value, "OBJ_Spare14");
                    ReportPropertyChanged("OBJ_Spare14");
                }
            }
        }
        private Nullable<global::System.Decimal> _OBJ_Spare14;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OBJ_Spare15
        {
            get { return _OBJ_Spare15; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Spare15");
                    _OBJ_Spare15 = StructuralObject.SetValidValue(value, "OBJ_Spare15");
                    ReportPropertyChanged("OBJ_Spare15");
                }
            }
        }
        private Nullable<global::System.Decimal> _OBJ_Spare15;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OBJ_Spare16
        {
            get { return _OBJ_Spare16; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Spare16");
                    _OBJ_Spare16 = StructuralObject.SetValidValue(value, "OBJ_Spare16");
                    ReportPropertyChanged("OBJ_Spare16");
                }
            }
        }
        private Nullable<global::System.Decimal> _OBJ_Spare16;

        /// <summary>
        /// First of the four Boolean spares; each has three states, with null distinct from false.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> OBJ_Spare17
        {
            get { return _OBJ_Spare17; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Spare17");
                    _OBJ_Spare17 = StructuralObject.SetValidValue(value, "OBJ_Spare17");
                    ReportPropertyChanged("OBJ_Spare17");
                }
            }
        }
        private Nullable<global::System.Boolean> _OBJ_Spare17;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> OBJ_Spare18
        {
            get { return _OBJ_Spare18; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Spare18");
                    _OBJ_Spare18 = StructuralObject.SetValidValue(value, "OBJ_Spare18");
                    ReportPropertyChanged("OBJ_Spare18");
                }
            }
        }
        private Nullable<global::System.Boolean> _OBJ_Spare18;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> OBJ_Spare19
        {
            get { return _OBJ_Spare19; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Spare19");
                    _OBJ_Spare19 = StructuralObject.SetValidValue(value, "OBJ_Spare19");
                    ReportPropertyChanged("OBJ_Spare19");
                }
            }
        }
        private Nullable<global::System.Boolean> _OBJ_Spare19;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> OBJ_Spare20
        {
            get { return _OBJ_Spare20; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Spare20");
                    _OBJ_Spare20 = StructuralObject.SetValidValue(value, "OBJ_Spare20");
                    ReportPropertyChanged("OBJ_Spare20");
                }
            }
        }
        private Nullable<global::System.Boolean> _OBJ_Spare20;

        /// <summary>
        /// Nullable decimal; the setter accepts any sign and scale.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OBJ_Inclination
        {
            get { return _OBJ_Inclination; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Inclination");
                    _OBJ_Inclination = StructuralObject.SetValidValue(value, "OBJ_Inclination");
                    ReportPropertyChanged("OBJ_Inclination");
                }
            }
        }
        private Nullable<global::System.Decimal> _OBJ_Inclination;

        /// <summary>
        /// Held as a plain nullable int; the setter does not restrict which values are used, and
        /// nothing here interprets it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> OBJ_FunctionMask
        {
            get { return _OBJ_FunctionMask; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_FunctionMask");
                    _OBJ_FunctionMask = StructuralObject.SetValidValue(value, "OBJ_FunctionMask");
                    ReportPropertyChanged("OBJ_FunctionMask");
                }
            }
        }
        private Nullable<global::System.Int32> _OBJ_FunctionMask;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_RetainIncidence
        {
            get { return _OBJ_RetainIncidence; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_RetainIncidence");
                    _OBJ_RetainIncidence = StructuralObject.SetValidValue(value, true, "OBJ_RetainIncidence");
                    ReportPropertyChanged("OBJ_RetainIncidence");
                }
            }
        }
        private global::System.String _OBJ_RetainIncidence;

        /// <summary>
        /// Separate from the NODENTRY collection below. Nothing updates this number when entries
        /// are added or removed, so after adding two NODENTRY items OBJ_EntryCount still shows
        /// whatever it held before until callers set it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> OBJ_EntryCount
        {
            get { return _OBJ_EntryCount; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_EntryCount");
                    _OBJ_EntryCount = StructuralObject.SetValidValue(value, "OBJ_EntryCount");
                    ReportPropertyChanged("OBJ_EntryCount");
                }
            }
        }
        private Nullable<global::System.Int32> _OBJ_EntryCount;

        /// <summary>
        /// OBJ_Accessible is a three-state Boolean, while OBJ_Access below is a string and
        /// OBJ_AccessCount an int. The three are independent; OBJ_Accessible false with
        /// OBJ_AccessCount 2 is accepted.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> OBJ_Accessible
        {
            get { return _OBJ_Accessible; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Accessible");
                    _OBJ_Accessible = StructuralObject.SetValidValue(value, "OBJ_Accessible");
                    ReportPropertyChanged("OBJ_Accessible");
                }
            }
        }
        private Nullable<global::System.Boolean> _OBJ_Accessible;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Access
        {
            get { return _OBJ_Access; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Access");
                    _OBJ_Access = StructuralObject.SetValidValue(value, true, "OBJ_Access");
                    ReportPropertyChanged("OBJ_Access");
                }
            }
        }
        private global::System.String _OBJ_Access;

        /// <summary>
        /// Nullable Int32 with no lower bound enforced, so a negative count is accepted by the
        /// setter.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> OBJ_AccessCount
        {
            get { return _OBJ_AccessCount; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_AccessCount");
                    _OBJ_AccessCount = StructuralObject.SetValidValue(value, "OBJ_AccessCount");
                    ReportPropertyChanged("OBJ_AccessCount");
                }
            }
        }
        private Nullable<global::System.Int32> _OBJ_AccessCount;

        /// <summary>
        /// Free text with no length limit applied in this class; the column's size decides what the
        /// store accepts.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Memo
        {
            get { return _OBJ_Memo; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Memo");
                    _OBJ_Memo = StructuralObject.SetValidValue(value, true, "OBJ_Memo");
                    ReportPropertyChanged("OBJ_Memo");
                }
            }
        }
        private global::System.String _OBJ_Memo;

        /// <summary>
        /// OBJ_DataState is plain text, distinct from the entity's EntityState in the context;
        /// setting it does not change whether the NODE is added, modified or deleted.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_DataState
        {
            get { return _OBJ_DataState; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_DataState");
                    _OBJ_DataState = StructuralObject.SetValidValue(value, true, "OBJ_DataState");
                    ReportPropertyChanged("OBJ_DataState");
                }
            }
        }
        private global::System.String _OBJ_DataState;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Difficulty
        {
            get { return _OBJ_Difficulty; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Difficulty");
                    _OBJ_Difficulty = StructuralObject.SetValidValue(value, true, "OBJ_Difficulty");
                    ReportPropertyChanged("OBJ_Difficulty");
                }
            }
        }
        private global::System.String _OBJ_Difficulty;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_GroupNo
        {
            get { return _OBJ_GroupNo; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_GroupNo");
                    _OBJ_GroupNo = StructuralObject.SetValidValue(value, true, "OBJ_GroupNo");
                    ReportPropertyChanged("OBJ_GroupNo");
                }
            }
        }
        private global::System.String _OBJ_GroupNo;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_WorkGroup
        {
            get { return _OBJ_WorkGroup; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_WorkGroup");
                    _OBJ_WorkGroup = StructuralObject.SetValidValue(value, true, "OBJ_WorkGroup");
                    ReportPropertyChanged("OBJ_WorkGroup");
                }
            }
        }
        private global::System.String _OBJ_WorkGroup;

        /// <summary>
        /// OBJ_GAEBStatus, OBJ_MERGEStatus and OBJ_WORKStatus are three separate strings. No setter
        /// moves one status forward when another changes.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_GAEBStatus
        {
            get { return _OBJ_GAEBStatus; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_GAEBStatus");
                    _OBJ_GAEBStatus = StructuralObject.SetValidValue(value, true, "OBJ_GAEBStatus");
                    ReportPropertyChanged("OBJ_GAEBStatus");
                }
            }
        }
        private global::System.String _OBJ_GAEBStatus;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_MERGEStatus
        {
            get { return _OBJ_MERGEStatus; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_MERGEStatus");
                    _OBJ_MERGEStatus = StructuralObject.SetValidValue(value, true, "OBJ_MERGEStatus");
                    ReportPropertyChanged("OBJ_MERGEStatus");
                }
            }
        }
        private global::System.String _OBJ_MERGEStatus;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_WORKStatus
        {
            get { return _OBJ_WORKStatus; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_WORKStatus");
                    _OBJ_WORKStatus = StructuralObject.SetValidValue(value, true, "OBJ_WORKStatus");
                    ReportPropertyChanged("OBJ_WORKStatus");
                }
            }
        }
        private global::System.String _OBJ_WORKStatus;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_RouteNumber
        {
            get { return _OBJ_RouteNumber; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_RouteNumber");
                    _OBJ_RouteNumber = StructuralObject.SetValidValue(value, true, "OBJ_RouteNumber");
                    ReportPropertyChanged("OBJ_RouteNumber");
                }
            }
        }
        private global::System.String _OBJ_RouteNumber;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Headwall
        {
            get { return _OBJ_Headwall; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Headwall");
                    _OBJ_Headwall = StructuralObject.SetValidValue(value, true, "OBJ_Headwall");
                    ReportPropertyChanged("OBJ_Headwall");
                }
            }
        }
        private global::System.String _OBJ_Headwall;

        /// <summary>
        /// OBJ_StepsExist is a string, not a Boolean, and nothing keeps it consistent with
        /// OBJ_StepsCount: StepsCount 3 together with StepsExist null is accepted.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_StepsExist
        {
            get { return _OBJ_StepsExist; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_StepsExist");
                    _OBJ_StepsExist = StructuralObject.SetValidValue(value, true, "OBJ_StepsExist");
                    ReportPropertyChanged("OBJ_StepsExist");
                }
            }
        }
        private global::System.String _OBJ_StepsExist;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> OBJ_StepsCount
        {
            get { return _OBJ_StepsCount; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_StepsCount");
                    _OBJ_StepsCount = StructuralObject.SetValidValue(value, "OBJ_StepsCount");
                    ReportPropertyChanged("OBJ_StepsCount");
                }
            }
        }
        private Nullable<global::System.Int32> _OBJ_StepsCount;

        /// <summary>
        /// OBJ_LaddersExist and OBJ_LaddersCount follow the same unlinked string-and-count pattern
        /// as the steps pair.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_LaddersExist
        {
            get { return _OBJ_LaddersExist; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_LaddersExist");
                    _OBJ_LaddersExist = StructuralObject.SetValidValue(value, true, "OBJ_LaddersExist");
                    ReportPropertyChanged("OBJ_LaddersExist");
                }
            }
        }
        private global::System.String _OBJ_LaddersExist;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> OBJ_LaddersCount
        {
            get { return _OBJ_LaddersCount; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_LaddersCount");
                    _OBJ_LaddersCount = StructuralObject.SetValidValue(value, "OBJ_LaddersCount");
                    ReportPropertyChanged("OBJ_LaddersCount");
                }
            }
        }
        private Nullable<global::System.Int32> _OBJ_LaddersCount;

        /// <summary>
        /// OBJ_LandingExist and OBJ_LandingCount are likewise unlinked; either may be set without
        /// the other.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_LandingExist
        {
            get { return _OBJ_LandingExist; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_LandingExist");
                    _OBJ_LandingExist = StructuralObject.SetValidValue(value, true, "OBJ_LandingExist");
                    ReportPropertyChanged("OBJ_LandingExist");
                }
            }
        }
        private global::System.String _OBJ_LandingExist;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> OBJ_LandingCount
        {
            get { return _OBJ_LandingCount; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_LandingCount");
                    _OBJ_LandingCount = StructuralObject.SetValidValue(value, "OBJ_LandingCount");
                    ReportPropertyChanged("OBJ_LandingCount");
                }
            }
        }
        private Nullable<global::System.Int32> _OBJ_LandingCount;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_FlowDevice
        {
            get { return _OBJ_FlowDevice; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_FlowDevice");
                    _OBJ_FlowDevice = StructuralObject.SetValidValue(value, true, "OBJ_FlowDevice");
                    ReportPropertyChanged("OBJ_FlowDevice");
                }
            }
        }
        private global::System.String _OBJ_FlowDevice;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_FlowDeviceType
        {
            get { return _OBJ_FlowDeviceType; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_FlowDeviceType");
                    _OBJ_FlowDeviceType = StructuralObject.SetValidValue(value, true, "OBJ_FlowDeviceType");
                    ReportPropertyChanged("OBJ_FlowDeviceType");
                }
            }
        }
        private global::System.String _OBJ_FlowDeviceType;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Sign
        {
            get { return _OBJ_Sign; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Sign");
                    _OBJ_Sign = StructuralObject.SetValidValue(value, true, "OBJ_Sign");
                    ReportPropertyChanged("OBJ_Sign");
                }
            }
        }
        private global::System.String _OBJ_Sign;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Guardrail
        {
            get { return _OBJ_Guardrail; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Guardrail");
                    _OBJ_Guardrail = StructuralObject.SetValidValue(value, true, "OBJ_Guardrail");
                    ReportPropertyChanged("OBJ_Guardrail");
                }
            }
        }
        private global::System.String _OBJ_Guardrail;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_SafetyChain
        {
            get { return _OBJ_SafetyChain; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_SafetyChain");
                    _OBJ_SafetyChain = StructuralObject.SetValidValue(value, true, "OBJ_SafetyChain");
                    ReportPropertyChanged("OBJ_SafetyChain");
                }
            }
        }
        private global::System.String _OBJ_SafetyChain;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_SafetyBar
        {
            get { return _OBJ_SafetyBar; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_SafetyBar");
                    _OBJ_SafetyBar = StructuralObject.SetValidValue(value, true, "OBJ_SafetyBar");
                    ReportPropertyChanged("OBJ_SafetyBar");
                }
            }
        }
        private global::System.String _OBJ_SafetyBar;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Sump
        {
            get { return _OBJ_Sump; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Sump");
                    _OBJ_Sump = StructuralObject.SetValidValue(value, true, "OBJ_Sump");
                    ReportPropertyChanged("OBJ_Sump");
                }
            }
        }
        private global::System.String _OBJ_Sump;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Trapped
        {
            get { return _OBJ_Trapped; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Trapped");
                    _OBJ_Trapped = StructuralObject.SetValidValue(value, true, "OBJ_Trapped");
                    ReportPropertyChanged("OBJ_Trapped");
                }
            }
        }
        private global::System.String _OBJ_Trapped;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Vortex
        {
            get { return _OBJ_Vortex; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Vortex");
                    _OBJ_Vortex = StructuralObject.SetValidValue(value, true, "OBJ_Vortex");
                    ReportPropertyChanged("OBJ_Vortex");
                }
            }
        }
        private global::System.String _OBJ_Vortex;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Vent
        {
            get { return _OBJ_Vent; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Vent");
                    _OBJ_Vent = StructuralObject.SetValidValue(value, true, "OBJ_Vent");
                    ReportPropertyChanged("OBJ_Vent");
                }
            }
        }
        private global::System.String _OBJ_Vent;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Channel
        {
            get { return _OBJ_Channel; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Channel");
                    _OBJ_Channel = StructuralObject.SetValidValue(value, true, "OBJ_Channel");
                    ReportPropertyChanged("OBJ_Channel");
                }
            }
        }
        private global::System.String _OBJ_Channel;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_ConstructionStyle
        {
            get { return _OBJ_ConstructionStyle; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_ConstructionStyle");
                    _OBJ_ConstructionStyle = StructuralObject.SetValidValue(value, true, "OBJ_ConstructionStyle");
                    ReportPropertyChanged("OBJ_ConstructionStyle");
                }
            }
        }
        private global::System.String _OBJ_ConstructionStyle;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Lining
        {
            get { return _OBJ_Lining; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Lining");
                    _OBJ_Lining = StructuralObject.SetValidValue(value, true, "OBJ_Lining");
                    ReportPropertyChanged("OBJ_Lining");
                }
            }
        }
        private global::System.String _OBJ_Lining;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_LiningMaterial
        {
            get { return _OBJ_LiningMaterial; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_LiningMaterial");
                    _OBJ_LiningMaterial = StructuralObject.SetValidValue(value, true, "OBJ_LiningMaterial");
                    ReportPropertyChanged("OBJ_LiningMaterial");
                }
            }
        }
        private global::System.String _OBJ_LiningMaterial;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_LiningType
        {
            get { return _OBJ_LiningType; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_LiningType");
                    _OBJ_LiningType = StructuralObject.SetValidValue(value, true, "OBJ_LiningType");
                    ReportPropertyChanged("OBJ_LiningType");
                }
            }
        }
        private global::System.String _OBJ_LiningType;

        /// <summary>
        /// The cover properties from OBJ_CoverDuty to OBJ_CoverLock are independent strings; none
        /// of them is derived from OBJ_CoversCount.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_CoverDuty
        {
            get { return _OBJ_CoverDuty; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_CoverDuty");
                    _OBJ_CoverDuty = StructuralObject.SetValidValue(value, true, "OBJ_CoverDuty");
                    ReportPropertyChanged("OBJ_CoverDuty");
                }
            }
        }
        private global::System.String _OBJ_CoverDuty;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_CoverShape
        {
            get { return _OBJ_CoverShape; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_CoverShape");
                    _OBJ_CoverShape = StructuralObject.SetValidValue(value, true, "OBJ_CoverShape");
                    ReportPropertyChanged("OBJ_CoverShape");
                }
            }
        }
        private global::System.String _OBJ_CoverShape;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_CoverMaterial
        {
            get { return _OBJ_CoverMaterial; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_CoverMaterial");
                    _OBJ_CoverMaterial = StructuralObject.SetValidValue(value, true, "OBJ_CoverMaterial");
                    ReportPropertyChanged("OBJ_CoverMaterial");
                }
            }
        }
        private global::System.String _OBJ_CoverMaterial;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_CoverHinge
        {
            get { return _OBJ_CoverHinge; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_CoverHinge");
                    _OBJ_CoverHinge = StructuralObject.SetValidValue(value, true, "OBJ_CoverHinge");
                    ReportPropertyChanged("OBJ_CoverHinge");
                }
            }
        }
        private global::System.String _OBJ_CoverHinge;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_CoverLock
        {
            get { return _OBJ_CoverLock; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_CoverLock");
                    _OBJ_CoverLock = StructuralObject.SetValidValue(value, true, "OBJ_CoverLock");
                    ReportPropertyChanged("OBJ_CoverLock");
                }
            }
        }
        private global::System.String _OBJ_CoverLock;

        /// <summary>
        /// Nullable Int32; zero, negative values and null are all accepted, and no cover property
        /// above is checked against it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> OBJ_CoversCount
        {
            get { return _OBJ_CoversCount; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_CoversCount");
                    _OBJ_CoversCount = StructuralObject.SetValidValue(value, "OBJ_CoversCount");
                    ReportPropertyChanged("OBJ_CoversCount");
                }
            }
        }
        private Nullable<global::System.Int32> _OBJ_CoversCount;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_SideEntry
        {
            get { return _OBJ_SideEntry; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_SideEntry");
                    _OBJ_SideEntry = StructuralObject.SetValidValue(value, true, "OBJ_SideEntry");
                    ReportPropertyChanged("OBJ_SideEntry");
                }
            }
        }
        private global::System.String _OBJ_SideEntry;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_RegularCourses
        {
            get { return _OBJ_RegularCourses; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_RegularCourses");
                    _OBJ_RegularCourses = StructuralObject.SetValidValue(value, true, "OBJ_RegularCourses");
                    ReportPropertyChanged("OBJ_RegularCourses");
                }
            }
        }
        private global::System.String _OBJ_RegularCourses;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_SoffitStyle
        {
            get { return _OBJ_SoffitStyle; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_SoffitStyle");
                    _OBJ_SoffitStyle = StructuralObject.SetValidValue(value, true, "OBJ_SoffitStyle");
                    ReportPropertyChanged("OBJ_SoffitStyle");
                }
            }
        }
        private global::System.String _OBJ_SoffitStyle;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_ClientKey
        {
            get { return _OBJ_ClientKey; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_ClientKey");
                    _OBJ_ClientKey = StructuralObject.SetValidValue(value, true, "OBJ_ClientKey");
                    ReportPropertyChanged("OBJ_ClientKey");
                }
            }
        }
        private global::System.String _OBJ_ClientKey;

        /// <summary>
        /// OBJ_NodeInvert is its own nullable decimal; it is not computed from OBJ_DepthToInvert or
        /// the rim values.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OBJ_NodeInvert
        {
            get { return _OBJ_NodeInvert; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_NodeInvert");
                    _OBJ_NodeInvert = StructuralObject.SetValidValue(value, "OBJ_NodeInvert");
                    ReportPropertyChanged("OBJ_NodeInvert");
                }
            }
        }
        private Nullable<global::System.Decimal> _OBJ_NodeInvert;

        /// <summary>
        /// OBJ_NodeID is a string and is not the entity key; identity in the context comes only
        /// from OBJ_PK, and two NODE instances may share the same OBJ_NodeID.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_NodeID
        {
            get { return _OBJ_NodeID; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_NodeID");
                    _OBJ_NodeID = StructuralObject.SetValidValue(value, true, "OBJ_NodeID");
                    ReportPropertyChanged("OBJ_NodeID");
                }
            }
        }
        private global::System.String _OBJ_NodeID;

        /// <summary>
        /// OBJ_PointID and OBJ_PointName are text and independent of the Guid in OBJ_Point_REF.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_PointID
        {
            get { return _OBJ_PointID; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_PointID");
                    _OBJ_PointID = StructuralObject.SetValidValue(value, true, "OBJ_PointID");
                    ReportPropertyChanged("OBJ_PointID");
                }
            }
        }
        private global::System.String _OBJ_PointID;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_PointName
        {
            get { return _OBJ_PointName; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_PointName");
                    _OBJ_PointName = StructuralObject.SetValidValue(value, true, "OBJ_PointName");
                    ReportPropertyChanged("OBJ_PointName");
                }
            }
        }
        private global::System.String _OBJ_PointName;

        /// <summary>
        /// Nullable decimal with no range check; any value or null is accepted.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OBJ_CoF
        {
            get { return _OBJ_CoF; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_CoF");
                    _OBJ_CoF = StructuralObject.SetValidValue(value, "OBJ_CoF");
                    ReportPropertyChanged("OBJ_CoF");
                }
            }
        }
        private Nullable<global::System.Decimal> _OBJ_CoF;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_DimBST
        {
            get { return _OBJ_DimBST; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_DimBST");
                    _OBJ_DimBST = StructuralObject.SetValidValue(value, true, "OBJ_DimBST");
                    ReportPropertyChanged("OBJ_DimBST");
                }
            }
        }
        private global::System.String _OBJ_DimBST;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_MaterialBST
        {
            get { return _OBJ_MaterialBST; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_MaterialBST");
                    _OBJ_MaterialBST = StructuralObject.SetValidValue(value, true, "OBJ_MaterialBST");
                    ReportPropertyChanged("OBJ_MaterialBST");
                }
            }
        }
        private global::System.String _OBJ_MaterialBST;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_FlapValue
        {
            get { return _OBJ_FlapValue; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_FlapValue");
                    _OBJ_FlapValue = StructuralObject.SetValidValue(value, true, "OBJ_FlapValue");
                    ReportPropertyChanged("OBJ_FlapValue");
                }
            }
        }
        private global::System.String _OBJ_FlapValue;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Orifice
        {
            get { return _OBJ_Orifice; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Orifice");
                    _OBJ_Orifice = StructuralObject.SetValidValue(value, true, "OBJ_Orifice");
                    ReportPropertyChanged("OBJ_Orifice");
                }
            }
        }
        private global::System.String _OBJ_Orifice;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_SluiceGate
        {
            get { return _OBJ_SluiceGate; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_SluiceGate");
                    _OBJ_SluiceGate = StructuralObject.SetValidValue(value, true, "OBJ_SluiceGate");
                    ReportPropertyChanged("OBJ_SluiceGate");
                }
            }
        }
        private global::System.String _OBJ_SluiceGate;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Weir
        {
            get { return _OBJ_Weir; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Weir");
                    _OBJ_Weir = StructuralObject.SetValidValue(value, true, "OBJ_Weir");
                    ReportPropertyChanged("OBJ_Weir");
                }
            }
        }
        private global::System.String _OBJ_Weir;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Screens
        {
            get { return _OBJ_Screens; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Screens");
                    _OBJ_Screens = StructuralObject.SetValidValue(value, true, "OBJ_Screens");
                    ReportPropertyChanged("OBJ_Screens");
                }
            }
        }
        private global::System.String _OBJ_Screens;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Penstock
        {
            get { return _OBJ_Penstock; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Penstock");
                    _OBJ_Penstock = StructuralObject.SetValidValue(value, true, "OBJ_Penstock");
                    ReportPropertyChanged("OBJ_Penstock");
                }
            }
        }
        private global::System.String _OBJ_Penstock;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Flume
        {
            get { return _OBJ_Flume; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Flume");
                    _OBJ_Flume = StructuralObject.SetValidValue(value, true, "OBJ_Flume");
                    ReportPropertyChanged("OBJ_Flume");
                }
            }
        }
        private global::System.String _OBJ_Flume;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Baffle
        {
            get { return _OBJ_Baffle; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Baffle");
                    _OBJ_Baffle = StructuralObject.SetValidValue(value, true, "OBJ_Baffle");
                    ReportPropertyChanged("OBJ_Baffle");
                }
            }
        }
        private global::System.String _OBJ_Baffle;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_HangWall
        {
            get { return _OBJ_HangWall; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_HangWall");
                    _OBJ_HangWall = StructuralObject.SetValidValue(value, true, "OBJ_HangWall");
                    ReportPropertyChanged("OBJ_HangWall");
                }
            }
        }
        private global::System.String _OBJ_HangWall;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Grating
        {
            get { return _OBJ_Grating; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Grating");
                    _OBJ_Grating = StructuralObject.SetValidValue(value, true, "OBJ_Grating");
                    ReportPropertyChanged("OBJ_Grating");
                }
            }
        }
        private global::System.String _OBJ_Grating;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Throttle
        {
            get { return _OBJ_Throttle; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Throttle");
                    _OBJ_Throttle = StructuralObject.SetValidValue(value, true, "OBJ_Throttle");
                    ReportPropertyChanged("OBJ_Throttle");
                }
            }
        }
        private global::System.String _OBJ_Throttle;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_HandStop
        {
            get { return _OBJ_HandStop; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_HandStop");
                    _OBJ_HandStop = StructuralObject.SetValidValue(value, true, "OBJ_HandStop");
                    ReportPropertyChanged("OBJ_HandStop");
                }
            }
        }
        private global::System.String _OBJ_HandStop;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_PriorityRegister
        {
            get { return _OBJ_PriorityRegister; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_PriorityRegister");
                    _OBJ_PriorityRegister = StructuralObject.SetValidValue(value, true, "OBJ_PriorityRegister");
                    ReportPropertyChanged("OBJ_PriorityRegister");
                }
            }
        }
        private global::System.String _OBJ_PriorityRegister;

        /// <summary>
        /// OBJ_Offset accepts negative and positive decimals alike; no unit is attached in this
        /// class.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OBJ_Offset
        {
            get { return _OBJ_Offset; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Offset");
                    _OBJ_Offset = StructuralObject.SetValidValue(value, "OBJ_Offset");
                    ReportPropertyChanged("OBJ_Offset");
                }
            }
        }
        private Nullable<global::System.Decimal> _OBJ_Offset;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_AccessPoint
        {
            get { return _OBJ_AccessPoint; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_AccessPoint");
                    _OBJ_AccessPoint = StructuralObject.SetValidValue(value, true, "OBJ_AccessPoint");
                    ReportPropertyChanged("OBJ_AccessPoint");
                }
            }
        }
        private global::System.String _OBJ_AccessPoint;

        /// <summary>
        /// Despite the _REF suffix this is a string, not a Guid like the other references, so it
        /// can hold any text and is never compared with OBJ_PK values by this class.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Foreign_REF
        {
            get { return _OBJ_Foreign_REF; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Foreign_REF");
                    _OBJ_Foreign_REF = StructuralObject.SetValidValue(value, true, "OBJ_Foreign_REF");
                    ReportPropertyChanged("OBJ_Foreign_REF");
                }
            }
        }
        private global::System.String _OBJ_Foreign_REF;

        /// <summary>
        /// The class applies no ordering of its own. Null is a possible value, so any sort on
        /// OBJ_SortOrder has to decide where null entries go.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> OBJ_SortOrder
        {
            get { return _OBJ_SortOrder; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_SortOrder");
                    _OBJ_SortOrder = StructuralObject.SetValidValue(value, "OBJ_SortOrder");
                    ReportPropertyChanged("OBJ_SortOrder");
                }
            }
        }
        private Nullable<global::System.Int32> _OBJ_SortOrder;

        /// <summary>
        /// Nullable decimal; the setter stores it as given.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OBJ_SysData
        {
            get { return _OBJ_SysData; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_SysData");
                    _OBJ_SysData = StructuralObject.SetValidValue(value, "OBJ_SysData");
                    ReportPropertyChanged("OBJ_SysData");
                }
            }
        }
        private Nullable<global::System.Decimal> _OBJ_SysData;

        /// <summary>
        /// Nullable Int64; like OBJ_Control it may exceed Int32 range.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int64> OBJ_SysControl
        {
            get { return _OBJ_SysControl; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_SysControl");
                    _OBJ_SysControl = StructuralObject.SetValidValue(value, "OBJ_SysControl");
                    ReportPropertyChanged("OBJ_SysControl");
                }
            }
        }
        private Nullable<global::System.Int64> _OBJ_SysControl;

        /// <summary>
        /// Assigning a date here only changes this column. The entity's state in the context is
        /// unaffected and the row remains, so queries return such a NODE unless they filter on
        /// OBJ_Deleted; removing a row from the store takes DeleteObject on the context.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> OBJ_Deleted
        {
            get { return _OBJ_Deleted; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Deleted");
                    _OBJ_Deleted = StructuralObject.SetValidValue(value, "OBJ_Deleted");
                    ReportPropertyChanged("OBJ_Deleted");
                }
            }
        }
        private Nullable<global::System.DateTime> _OBJ_Deleted;

        /// <summary>
        /// A plain nullable DateTime. Nothing in this class sets it when the entity is saved, so it
        /// only changes when callers assign it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> OBJ_TimeStamp
        {
            get { return _OBJ_TimeStamp; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_TimeStamp");
                    _OBJ_TimeStamp = StructuralObject.SetValidValue(value, "OBJ_TimeStamp");
                    ReportPropertyChanged("OBJ_TimeStamp");
                }
            }
        }
        private Nullable<global::System.DateTime> _OBJ_TimeStamp;

        /// <summary>
        /// Nullable Int32; nothing here restricts or interprets the values.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> OBJ_ActivityType
        {
            get { return _OBJ_ActivityType; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_ActivityType");
                    _OBJ_ActivityType = StructuralObject.SetValidValue(value, "OBJ_ActivityType");
                    ReportPropertyChanged("OBJ_ActivityType");
                }
            }
        }
        private Nullable<global::System.Int32> _OBJ_ActivityType;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Instrumented
        {
            get { return _OBJ_Instrumented; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Instrumented");
                    _OBJ_Instrumented = StructuralObject.SetValidValue(value, true, "OBJ_Instrumented");
                    ReportPropertyChanged("OBJ_Instrumented");
                }
            }
        }
        private global::System.String _OBJ_Instrumented;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Maintenance
        {
            get { return _OBJ_Maintenance; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Maintenance");
                    _OBJ_Maintenance = StructuralObject.SetValidValue(value, true, "OBJ_Maintenance");
                    ReportPropertyChanged("OBJ_Maintenance");
                }
            }
        }
        private global::System.String _OBJ_Maintenance;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_RequiresReview
        {
            get { return _OBJ_RequiresReview; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_RequiresReview");
                    _OBJ_RequiresReview = StructuralObject.SetValidValue(value, true, "OBJ_RequiresReview");
                    ReportPropertyChanged("OBJ_RequiresReview");
                }
            }
        }
        private global::System.String _OBJ_RequiresReview;

        /// <summary>
        /// XmlIgnore and SoapIgnore keep this collection out of XmlSerializer and SOAP output,
        /// while DataMember includes it in DataContract serialization. With IsReference=true on the
        /// class, an object reached twice in the graph is written once and referenced afterwards,
        /// so cycles through related entities do not recurse forever.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCUSERModel", "FK_NODATTR_NODE", "NODATTR")]
        public EntityCollection<NODATTR> NODATTR
        {
            // GetRelatedCollection returns the collection this NODE's relationship manager holds
            // for the named relationship. It contains only what has been loaded or added, so an
            // empty collection does not prove the store has no related rows; Load() fetches them,
            // or lazy loading does when the context enables it.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<NODATTR>("WCUSERModel.FK_NODATTR_NODE", "NODATTR"); }
            set
            {
                // A null assignment is ignored, so a deserializer that writes null leaves the
                // existing collection in place. A non-null collection goes through
                // InitializeRelatedCollection, which is meant for rebuilding a graph and throws
                // InvalidOperationException if the collection is already initialized.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<NODATTR>("WCUSERModel.FK_NODATTR_NODE", "NODATTR", value);
                }
            }
        }

        /// <summary>
        /// Same serialization rules as NODATTR: hidden from XML and SOAP, included in DataContract
        /// output.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCUSERModel", "FK_NODBLDG_NODE", "NODBLDG")]
        public EntityCollection<NODBLDG> NODBLDG
        {
            // The relationship name and role are string literals that must match the
            // EdmRelationshipNavigationPropertyAttribute above exactly. The getter and setter
            // repeat them, so a rename of the relationship has to change all three places.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<NODBLDG>("WCUSERModel.FK_NODBLDG_NODE", "NODBLDG"); }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<NODBLDG>("WCUSERModel.FK_NODBLDG_NODE", "NODBLDG", value);
                }
            }
        }

        /// <summary>
        /// The single related PROJECT is read and written through the EntityReference exposed by
        /// PROJECTReference below. Value is null while the PROJECT is not loaded, so a null here
        /// does not prove the NODE has no project.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCUSERModel", "FK_NODE_PROJECT", "PROJECT")]
        public PROJECT PROJECT
        {
            // Reading Value never queries the store by itself unless lazy loading is enabled on
            // the context; otherwise PROJECTReference.Load() has to be called first.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<PROJECT>("WCUSERModel.FK_NODE_PROJECT", "PROJECT").Value; }
            // Assigning Value sets or replaces the one related PROJECT, and assigning null removes
            // the relationship. If this NODE is tracked and the assigned PROJECT is not, the
            // PROJECT is added to the context as well.
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<PROJECT>("WCUSERModel.FK_NODE_PROJECT", "PROJECT").Value = value; }
        }

        /// <summary>
        /// Browsable(false) hides the reference from property grids and designers. The
        /// EntityReference gives access to Load(), IsLoaded and EntityKey; setting EntityKey links
        /// a PROJECT by key without loading it.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<PROJECT> PROJECTReference
        {
            // Returns the same reference object the PROJECT property uses, so a Load() here makes
            // PROJECT return the loaded entity afterwards.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<PROJECT>("WCUSERModel.FK_NODE_PROJECT", "PROJECT"); }
            set
            {
                // Null is ignored as with the collections. InitializeRelatedReference attaches a
                // deserialized reference to this NODE and throws InvalidOperationException if the
                // reference is already initialized.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<PROJECT>("WCUSERModel.FK_NODE_PROJECT", "PROJECT", value);
                }
            }
        }

        /// <summary>
        /// TECHASST is a single-valued navigation like PROJECT, excluded from XML and SOAP output
        /// and included in DataContract output.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCUSERModel", "FK_NODE_TECHASST", "TECHASST")]
        public TECHASST TECHASST
        {
            // Value is null until the related TECHASST is loaded or attached; OBJ_TechAsst_FK can
            // hold a Guid while this still returns null.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<TECHASST>("WCUSERModel.FK_NODE_TECHASST", "TECHASST").Value; }
            // Setting Value replaces or, with null, removes the relationship; an untracked
            // TECHASST assigned to a tracked NODE is added to the context.
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<TECHASST>("WCUSERModel.FK_NODE_TECHASST", "TECHASST").Value = value; }
        }

        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<TECHASST> TECHASSTReference
        {
            // Both TECHASST and this property resolve through the same relationship name, so
            // loading through this reference makes TECHASST return the entity.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<TECHASST>("WCUSERModel.FK_NODE_TECHASST", "TECHASST"); }
            set
            {
                // Only a non-null reference is taken; null assignments leave the current reference
                // as it is.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<TECHASST>("WCUSERModel.FK_NODE_TECHASST", "TECHASST", value);
                }
            }
        }

        /// <summary>
        /// NODENTRY holds the loaded entries only. The OBJ_EntryCount property above is not updated
        /// when this collection changes.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCUSERModel", "FK_NODENTRY_NODE", "NODENTRY")]
        public EntityCollection<NODENTRY> NODENTRY
        {
            // Adding an item to this collection on a tracked NODE also makes the item tracked, and
            // removing it breaks the relationship rather than deleting the item's row.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<NODENTRY>("WCUSERModel.FK_NODENTRY_NODE", "NODENTRY"); }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<NODENTRY>("WCUSERModel.FK_NODENTRY_NODE", "NODENTRY", value);
                }
            }
        }

        /// <summary>
        /// The relationship name FK_NODE_MD_MD_Object_FK does not follow the FK_child_NODE pattern
        /// of the other collections, so relationship names in this class cannot be derived from the
        /// entity type name and must be copied from the model.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCUSERModel", "FK_NODE_MD_MD_Object_FK", "NODE_MD")]
        public EntityCollection<NODE_MD> NODE_MD
        {
            // The literal here must match the attribute's relationship name exactly; a mismatch
            // fails at run time, not at compile time.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<NODE_MD>("WCUSERModel.FK_NODE_MD_MD_Object_FK", "NODE_MD"); }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<NODE_MD>("WCUSERModel.FK_NODE_MD_MD_Object_FK", "NODE_MD", value);
                }
            }
        }

        /// <summary>
        /// NODHIST is read the same way as the other collections: only loaded or added items appear
        /// until Load() is called.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCUSERModel", "FK_NODHIST_NODE", "NODHIST")]
        public EntityCollection<NODHIST> NODHIST
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<NODHIST>("WCUSERModel.FK_NODHIST_NODE", "NODHIST"); }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<NODHIST>("WCUSERModel.FK_NODHIST_NODE", "NODHIST", value);
                }
            }
        }

        /// <summary>
        /// The related NODINSP items are fetched on demand; enumerating an unloaded collection with
        /// lazy loading off yields no items rather than an error.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCUSERModel", "FK_NODINSP_NODE", "NODINSP")]
        public EntityCollection<NODINSP> NODINSP
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<NODINSP>("WCUSERModel.FK_NODINSP_NODE", "NODINSP"); }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<NODINSP>("WCUSERModel.FK_NODINSP_NODE", "NODINSP", value);
                }
            }
        }

        /// <summary>
        /// NODPART follows the same null-ignoring setter and relationship-manager getter as the
        /// other collections.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCUSERModel", "FK_NODPART_NODE", "NODPART")]
        public EntityCollection<NODPART> NODPART
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<NODPART>("WCUSERModel.FK_NODPART_NODE", "NODPART"); }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<NODPART>("WCUSERModel.FK_NODPART_NODE", "NODPART", value);
                }
            }
        }

        /// <summary>
        /// Last collection of the class; like the others it is written by DataContract
        /// serialization and skipped by XmlSerializer and SOAP formatting.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCUSERModel", "FK_NODSOC_NODE", "NODSOC")]
        public EntityCollection<NODSOC> NODSOC
        {
            // GetRelatedCollection is called on every read, but it returns the collection the
            // relationship manager keeps for this NODE, so items added through one read are
            // visible through the next.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<NODSOC>("WCUSERModel.FK_NODSOC_NODE", "NODSOC"); }
            set
            {
                // As with every collection setter here, null is ignored and a non-null value is
                // handed to InitializeRelatedCollection, which throws if a collection is already
                // initialized for this relationship.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<NODSOC>("WCUSERModel.FK_NODSOC_NODE", "NODSOC", value);
                }
            }
        }
    }
}
