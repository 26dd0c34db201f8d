// Entity Framework entity class of the WCCAT model (table PARAM), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCCATModel", Name="PARAM")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class PARAM : EntityObject
    {
        /// <summary>
        /// The attribute maps the property to the conceptual property of the same name in
        /// WCCATModel. IsNullable=true makes a null caption a valid value. DataMember includes the
        /// property when the entity is serialized as a data contract, and IsReference=true on the
        /// class keeps shared object references intact.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PARAM_Caption
        {
            get { return _PARAM_Caption; }
            set
            {
                
                {
                    // ReportPropertyChanging must run before the field is overwritten. For an
                    // attached entity, the change tracker reads the current value here and keeps
                    // it as the original value, and PropertyChanging is raised for listeners.
                    // Calling it after the assignment would record the new value as the original.
                    ReportPropertyChanging("PARAM_Caption");
                    // This is the string overload of SetValidValue. Passing true for nullability
                    // accepts null; with false, a null would throw a ConstraintException that
                    // names PARAM_Caption. The string is returned as given, with no trimming or
                    // length check.
                    _PARAM_Caption = StructuralObject.SetValidValue(value, true, "PARAM_Caption");
                    // ReportPropertyChanged completes the pair by telling the tracker the member
                    // is modified and raising PropertyChanged, so it must follow the assignment.
                    // If SetValidValue throws, this line is never reached and the field keeps its
                    // old value.
                    ReportPropertyChanged("PARAM_Caption");
                }
            }
        }
        /// <summary>
        /// The getter reads this backing field directly. Writing the field without going through
        /// the property skips both notifications, so the tracker of an attached EntityObject would
        /// not see the change and SaveChanges would not write it.
        /// </summary>
        private global::System.String _PARAM_Caption;

        /// <summary>
        /// Not nullable: the plain Guid type cannot hold null, and the attribute marks the model
        /// property as required. That is why the setter below uses the value-type overload of
        /// SetValidValue, which takes no nullability flag.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid PARAM_Catalog_FK
        {
            get { return _PARAM_Catalog_FK; }
            set
            {
                
                {
                    ReportPropertyChanging("PARAM_Catalog_FK");
                    // The value-type overload has nothing to reject and passes the Guid back. The
                    // _FK ending is only a name here: nothing in this setter looks up or checks a
                    // related row, so any Guid is stored.
                    _PARAM_Catalog_FK = StructuralObject.SetValidValue(value, "PARAM_Catalog_FK");
                    ReportPropertyChanged("PARAM_Catalog_FK");
                }
            }
        }
        private global::System.Guid _PARAM_Catalog_FK;

        /// <summary>
        /// PARAM_DataType is free text. No set of allowed values is checked here, so any string,
        /// including null, is accepted and stored.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PARAM_DataType
        {
            get { return _PARAM_DataType; }
            set
            {
                
                {
                    ReportPropertyChanging("PARAM_DataType");
                    // The true argument matches IsNullable=true on the attribute, so a null that
                    // the model allows is not rejected on assignment. If one of the two is
                    // changed, change the other with it.
                    _PARAM_DataType = StructuralObject.SetValidValue(value, true, "PARAM_DataType");
                    ReportPropertyChanged("PARAM_DataType");
                }
            }
        }
        private global::System.String _PARAM_DataType;

        /// <summary>
        /// Nullable&lt;DateTime&gt;: null means no date is set, and both the attribute and the CLR
        /// type allow the column to be empty.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> PARAM_Deleted
        {
            get { return _PARAM_Deleted; }
            set
            {
                
                {
                    ReportPropertyChanging("PARAM_Deleted");
                    // Nullable<DateTime> has its own SetValidValue overload without a nullability
                    // flag, because null is an ordinary value of the type. The value comes back
                    // unchanged.
                    _PARAM_Deleted = StructuralObject.SetValidValue(value, "PARAM_Deleted");
                    ReportPropertyChanged("PARAM_Deleted");
                }
            }
        }
        private Nullable<global::System.DateTime> _PARAM_Deleted;

        /// <summary>
        /// PARAM_ID is a nullable string and is not the entity key, which is PARAM_PK. As far as
        /// this class is concerned, two rows may share the same PARAM_ID or both leave it null.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PARAM_ID
        {
            get { return _PARAM_ID; }
            set
            {
                
                {
                    ReportPropertyChanging("PARAM_ID");
                    // Unlike PARAM_PK, this setter has no equality guard. Assigning the ID it
                    // already holds still goes through both notification calls and raises
                    // PropertyChanging and PropertyChanged.
                    _PARAM_ID = StructuralObject.SetValidValue(value, true, "PARAM_ID");
                    ReportPropertyChanged("PARAM_ID");
                }
            }
        }
        private global::System.String _PARAM_ID;

        /// <summary>
        /// Typed as string, so the value is kept as text; nothing here parses it into a flag or
        /// checks its content.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PARAM_Internal
        {
            get { return _PARAM_Internal; }
            set
            {
                
                {
                    ReportPropertyChanging("PARAM_Internal");
                    _PARAM_Internal = StructuralObject.SetValidValue(value, true, "PARAM_Internal");
                    ReportPropertyChanged("PARAM_Internal");
                }
            }
        }
        private global::System.String _PARAM_Internal;

        /// <summary>
        /// EntityKeyProperty=true makes PARAM_PK the key property: the EntityKey of an attached
        /// PARAM is built from it. IsNullable=false together with the Guid type means every entity
        /// carries a value.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid PARAM_PK
        {
            get { return _PARAM_PK; }
            set
            {
                // The object context refuses a key change on an entity it tracks in any state
                // other than Added, and it throws from ReportPropertyChanging. This comparison
                // lets an assignment of the current key pass without reaching that check. For
                // example, setting PARAM_PK to the Guid it already holds on a loaded entity does
                // nothing.
                if (_PARAM_PK != value)
                {
                    ReportPropertyChanging("PARAM_PK");
                    // Reached only for a different Guid. On a detached or newly added entity the
                    // key can change. On a loaded, unchanged entity the call on the line above has
                    // already thrown.
                    _PARAM_PK = StructuralObject.SetValidValue(value, "PARAM_PK");
                    ReportPropertyChanged("PARAM_PK");
                }
            }
        }
        private global::System.Guid _PARAM_PK;

        /// <summary>
        /// PARAM_Placeholder follows the same nullable-string pattern as the caption. Null, empty
        /// and any other text are stored as given.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PARAM_Placeholder
        {
            get { return _PARAM_Placeholder; }
            set
            {
                
                {
                    ReportPropertyChanging("PARAM_Placeholder");
                    // The property-name string passed to all three calls must match the property
                    // name exactly. The tracker looks up the member by this string and throws for
                    // a name it does not know, so renaming the property means changing all three
                    // strings.
                    _PARAM_Placeholder = StructuralObject.SetValidValue(value, true, "PARAM_Placeholder");
                    ReportPropertyChanged("PARAM_Placeholder");
                }
            }
        }
        private global::System.String _PARAM_Placeholder;

        /// <summary>
        /// PARAM_Prefix and PARAM_Suffix below are stored independently, and nothing in this class
        /// combines them with any other field.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PARAM_Prefix
        {
            get { return _PARAM_Prefix; }
            set
            {
                
                {
                    ReportPropertyChanging("PARAM_Prefix");
                    _PARAM_Prefix = StructuralObject.SetValidValue(value, true, "PARAM_Prefix");
                    ReportPropertyChanged("PARAM_Prefix");
                }
            }
        }
        private global::System.String _PARAM_Prefix;

        /// <summary>
        /// PARAM_SortOrder is a nullable int. Null, negative and duplicate numbers are all
        /// accepted, because this class does not compare the value with other rows.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> PARAM_SortOrder
        {
            get { return _PARAM_SortOrder; }
            set
            {
                
                {
                    ReportPropertyChanging("PARAM_SortOrder");
                    // No guard against equal values: assigning 3 over 3, or null over null, still
                    // raises both notifications. Assigning null over 3 clears the value.
                    _PARAM_SortOrder = StructuralObject.SetValidValue(value, "PARAM_SortOrder");
                    ReportPropertyChanged("PARAM_SortOrder");
                }
            }
        }
        private Nullable<global::System.Int32> _PARAM_SortOrder;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PARAM_Suffix
        {
            get { return _PARAM_Suffix; }
            set
            {
                
                {
                    ReportPropertyChanging("PARAM_Suffix");
                    _PARAM_Suffix = StructuralObject.SetValidValue(value, true, "PARAM_Suffix");
                    ReportPropertyChanged("PARAM_Suffix");
                }
            }
        }
        private global::System.String _PARAM_Suffix;

        /// <summary>
        /// Nullable&lt;Decimal&gt; keeps the assigned value exactly in memory. The setter does no
        /// rounding and no range check.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> PARAM_SysData
        {
            get { return _PARAM_SysData; }
            set
            {
                
                {
                    ReportPropertyChanging("PARAM_SysData");
                    _PARAM_SysData = StructuralObject.SetValidValue(value, "PARAM_SysData");
                    ReportPropertyChanged("PARAM_SysData");
                }
            }
        }
        private Nullable<global::System.Decimal> _PARAM_SysData;

        /// <summary>
        /// PARAM_TimeStamp changes only by assignment; nothing in this class stamps it
        /// automatically when another property changes.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> PARAM_TimeStamp
        {
            get { return _PARAM_TimeStamp; }
            set
            {
                
                {
                    ReportPropertyChanging("PARAM_TimeStamp");
                    _PARAM_TimeStamp = StructuralObject.SetValidValue(value, "PARAM_TimeStamp");
                    ReportPropertyChanged("PARAM_TimeStamp");
                }
            }
        }
        private Nullable<global::System.DateTime> _PARAM_TimeStamp;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PARAM_ToolTip
        {
            get { return _PARAM_ToolTip; }
            set
            {
                
                {
                    ReportPropertyChanging("PARAM_ToolTip");
                    _PARAM_ToolTip = StructuralObject.SetValidValue(value, true, "PARAM_ToolTip");
                    ReportPropertyChanged("PARAM_ToolTip");
                }
            }
        }
        private global::System.String _PARAM_ToolTip;

        /// <summary>
        /// PARAM_TypeFlags is stored as a plain Int32. This class defines no flag values and does
        /// no bit tests, so any number, including a negative one or null, is accepted.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> PARAM_TypeFlags
        {
            get { return _PARAM_TypeFlags; }
            set
            {
                
                {
                    ReportPropertyChanging("PARAM_TypeFlags");
                    _PARAM_TypeFlags = StructuralObject.SetValidValue(value, "PARAM_TypeFlags");
                    ReportPropertyChanged("PARAM_TypeFlags");
                }
            }
        }
        private Nullable<global::System.Int32> _PARAM_TypeFlags;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PARAM_Unit
        {
            get { return _PARAM_Unit; }
            set
            {
                
                {
                    ReportPropertyChanging("PARAM_Unit");
                    _PARAM_Unit = StructuralObject.SetValidValue(value, true, "PARAM_Unit");
                    ReportPropertyChanged("PARAM_Unit");
                }
            }
        }
        private global::System.String _PARAM_Unit;

        /// <summary>
        /// From here on, the V_PARAM_ properties keep the same setter pattern as the PARAM_ ones.
        /// Each maps to its own model property through its attribute.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String V_PARAM_ClockType
        {
            get { return _V_PARAM_ClockType; }
            set
            {
                
                {
                    ReportPropertyChanging("V_PARAM_ClockType");
                    _V_PARAM_ClockType = StructuralObject.SetValidValue(value, true, "V_PARAM_ClockType");
                    ReportPropertyChanged("V_PARAM_ClockType");
                }
            }
        }
        private global::System.String _V_PARAM_ClockType;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String V_PARAM_Column_ID
        {
            get { return _V_PARAM_Column_ID; }
            set
            {
                
                {
                    ReportPropertyChanging("V_PARAM_Column_ID");
                    _V_PARAM_Column_ID = StructuralObject.SetValidValue(value, true, "V_PARAM_Column_ID");
                    ReportPropertyChanged("V_PARAM_Column_ID");
                }
            }
        }
        private global::System.String _V_PARAM_Column_ID;

        /// <summary>
        /// V_PARAM_Default is Nullable&lt;bool&gt;, so it has three states: true, false and null.
        /// Code reading it has to decide what null means, for example by using GetValueOrDefault.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> V_PARAM_Default
        {
            get { return _V_PARAM_Default; }
            set
            {
                
                {
                    ReportPropertyChanging("V_PARAM_Default");
                    _V_PARAM_Default = StructuralObject.SetValidValue(value, "V_PARAM_Default");
                    ReportPropertyChanged("V_PARAM_Default");
                }
            }
        }
        private Nullable<global::System.Boolean> _V_PARAM_Default;

        /// <summary>
        /// V_PARAM_DisplayFmt and V_PARAM_InputFmt are stored as given. No format string is parsed
        /// or tried here, so an invalid pattern is accepted.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String V_PARAM_DisplayFmt
        {
            get { return _V_PARAM_DisplayFmt; }
            set
            {
                
                {
                    ReportPropertyChanging("V_PARAM_DisplayFmt");
                    _V_PARAM_DisplayFmt = StructuralObject.SetValidValue(value, true, "V_PARAM_DisplayFmt");
                    ReportPropertyChanged("V_PARAM_DisplayFmt");
                }
            }
        }
        private global::System.String _V_PARAM_DisplayFmt;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String V_PARAM_InputFmt
        {
            get { return _V_PARAM_InputFmt; }
            set
            {
                
                {
                    ReportPropertyChanging("V_PARAM_InputFmt");
                    _V_PARAM_InputFmt = StructuralObject.SetValidValue(value, true, "V_PARAM_InputFmt");
                    ReportPropertyChanged("V_PARAM_InputFmt");
                }
            }
        }
        private global::System.String _V_PARAM_InputFmt;

        /// <summary>
        /// V_PARAM_Length is a string, not a number: "10" and "abc" are both accepted. A caller
        /// that needs a number must parse it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String V_PARAM_Length
        {
            get { return _V_PARAM_Length; }
            set
            {
                
                {
                    ReportPropertyChanging("V_PARAM_Length");
                    _V_PARAM_Length = StructuralObject.SetValidValue(value, true, "V_PARAM_Length");
                    ReportPropertyChanged("V_PARAM_Length");
                }
            }
        }
        private global::System.String _V_PARAM_Length;

        /// <summary>
        /// Nullable&lt;Guid&gt;, so unlike the non-nullable PARAM_Catalog_FK it can be cleared to
        /// null. The setter does not check that a non-null Guid refers to an existing row.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> V_PARAM_LinkedTo_REF
        {
            get { return _V_PARAM_LinkedTo_REF; }
            set
            {
                
                {
                    ReportPropertyChanging("V_PARAM_LinkedTo_REF");
                    _V_PARAM_LinkedTo_REF = StructuralObject.SetValidValue(value, "V_PARAM_LinkedTo_REF");
                    ReportPropertyChanged("V_PARAM_LinkedTo_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _V_PARAM_LinkedTo_REF;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String V_PARAM_ListClass_ID
        {
            get { return _V_PARAM_ListClass_ID; }
            set
            {
                
                {
                    ReportPropertyChanging("V_PARAM_ListClass_ID");
                    _V_PARAM_ListClass_ID = StructuralObject.SetValidValue(value, true, "V_PARAM_ListClass_ID");
                    ReportPropertyChanged("V_PARAM_ListClass_ID");
                }
            }
        }
        private global::System.String _V_PARAM_ListClass_ID;

        /// <summary>
        /// V_PARAM_Mandatory is a string rather than a bool, so it can hold any text. Nothing in
        /// this class converts it to a yes/no value.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String V_PARAM_Mandatory
        {
            get { return _V_PARAM_Mandatory; }
            set
            {
                
                {
                    ReportPropertyChanging("V_PARAM_Mandatory");
                    _V_PARAM_Mandatory = StructuralObject.SetValidValue(value, true, "V_PARAM_Mandatory");
                    ReportPropertyChanged("V_PARAM_Mandatory");
                }
            }
        }
        private global::System.String _V_PARAM_Mandatory;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> V_PARAM_Precision
        {
            get { return _V_PARAM_Precision; }
            set
            {
                
                {
                    ReportPropertyChanging("V_PARAM_Precision");
                    _V_PARAM_Precision = StructuralObject.SetValidValue(value, "V_PARAM_Precision");
                    ReportPropertyChanged("V_PARAM_Precision");
                }
            }
        }
        private Nullable<global::System.Int32> _V_PARAM_Precision;

        /// <summary>
        /// V_PARAM_RangeFrom, V_PARAM_RangeTo and V_PARAM_Steps are three independent nullable
        /// decimals whose setters never compare them. For example, RangeFrom 10 with RangeTo 5, or
        /// Steps 0, are stored as given, and either bound may be null while the other is set.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> V_PARAM_RangeFrom
        {
            get { return _V_PARAM_RangeFrom; }
            set
            {
                
                {
                    ReportPropertyChanging("V_PARAM_RangeFrom");
                    _V_PARAM_RangeFrom = StructuralObject.SetValidValue(value, "V_PARAM_RangeFrom");
                    ReportPropertyChanged("V_PARAM_RangeFrom");
                }
            }
        }
        private Nullable<global::System.Decimal> _V_PARAM_RangeFrom;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> V_PARAM_RangeTo
        {
            get { return _V_PARAM_RangeTo; }
            set
            {
                
                {
                    ReportPropertyChanging("V_PARAM_RangeTo");
                    _V_PARAM_RangeTo = StructuralObject.SetValidValue(value, "V_PARAM_RangeTo");
                    ReportPropertyChanged("V_PARAM_RangeTo");
                }
            }
        }
        private Nullable<global::System.Decimal> _V_PARAM_RangeTo;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> V_PARAM_Steps
        {
            get { return _V_PARAM_Steps; }
            set
            {
                
                {
                    ReportPropertyChanging("V_PARAM_Steps");
                    _V_PARAM_Steps = StructuralObject.SetValidValue(value, "V_PARAM_Steps");
                    ReportPropertyChanged("V_PARAM_Steps");
                }
            }
        }
        private Nullable<global::System.Decimal> _V_PARAM_Steps;
    }
}
