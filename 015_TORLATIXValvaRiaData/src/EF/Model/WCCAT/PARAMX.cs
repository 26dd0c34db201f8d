// Entity Framework entity class of the WCCAT model (table PARAMX), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCCATModel", Name="PARAMX")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class PARAMX : EntityObject
    {
        /// <summary>
        /// PX_PK is the key property of PARAMX. Declaring it first, unlike PARAM_PK in the other
        /// class, has no effect on the mapping, which follows the attribute and the property name.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid PX_PK
        {
            get { return _PX_PK; }
            set
            {
                // This is the same equality guard as on PARAM_PK. Assigning the current key to a
                // tracked PARAMX skips ReportPropertyChanging, where a real key change on a
                // tracked entity that is not in the Added state is refused.
                if (_PX_PK != value)
                {
                    ReportPropertyChanging("PX_PK");
                    _PX_PK = StructuralObject.SetValidValue(value, "PX_PK");
                    ReportPropertyChanged("PX_PK");
                }
            }
        }
        private global::System.Guid _PX_PK;

        /// <summary>
        /// PX_BaseCode_FK, PX_CharExt_FK and PX_Param_FK are three non-nullable Guids, so every
        /// PARAMX object holds a value for each. None of the setters checks that the value matches
        /// a row anywhere.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid PX_BaseCode_FK
        {
            get { return _PX_BaseCode_FK; }
            set
            {
                
                {
                    ReportPropertyChanging("PX_BaseCode_FK");
                    // SetValidValue for Guid has no nullability flag and nothing to reject, so the
                    // value passes straight through between the two notifications.
                    _PX_BaseCode_FK = StructuralObject.SetValidValue(value, "PX_BaseCode_FK");
                    ReportPropertyChanged("PX_BaseCode_FK");
                }
            }
        }
        private global::System.Guid _PX_BaseCode_FK;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid PX_CharExt_FK
        {
            get { return _PX_CharExt_FK; }
            set
            {
                
                {
                    ReportPropertyChanging("PX_CharExt_FK");
                    _PX_CharExt_FK = StructuralObject.SetValidValue(value, "PX_CharExt_FK");
                    ReportPropertyChanged("PX_CharExt_FK");
                }
            }
        }
        private global::System.Guid _PX_CharExt_FK;

        /// <summary>
        /// PX_Param_FK has the same type as PARAM_PK, but nothing in either class connects the two.
        /// Assigning it only stores the Guid and neither loads nor attaches a PARAM.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid PX_Param_FK
        {
            get { return _PX_Param_FK; }
            set
            {
                
                {
                    ReportPropertyChanging("PX_Param_FK");
                    _PX_Param_FK = StructuralObject.SetValidValue(value, "PX_Param_FK");
                    ReportPropertyChanged("PX_Param_FK");
                }
            }
        }
        private global::System.Guid _PX_Param_FK;

        /// <summary>
        /// PX_Visible is Nullable&lt;bool&gt; with three states. A null value is neither true nor
        /// false, so readers must choose how to treat it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> PX_Visible
        {
            get { return _PX_Visible; }
            set
            {
                
                {
                    ReportPropertyChanging("PX_Visible");
                    _PX_Visible = StructuralObject.SetValidValue(value, "PX_Visible");
                    ReportPropertyChanged("PX_Visible");
                }
            }
        }
        private Nullable<global::System.Boolean> _PX_Visible;

        /// <summary>
        /// From here on, PARAMX carries each of the thirteen V_PARAM_ properties of PARAM under a
        /// PX_ name with the same CLR type. No code in either class copies values between the two,
        /// so each is set, tracked and saved on its own.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PX_Mandatory
        {
            get { return _PX_Mandatory; }
            set
            {
                
                {
                    ReportPropertyChanging("PX_Mandatory");
                    // This string overload with true accepts null. Passing false would make a null
                    // throw a ConstraintException naming PX_Mandatory, which would disagree with
                    // IsNullable=true above.
                    _PX_Mandatory = StructuralObject.SetValidValue(value, true, "PX_Mandatory");
                    ReportPropertyChanged("PX_Mandatory");
                }
            }
        }
        private global::System.String _PX_Mandatory;

        /// <summary>
        /// PX_Length is a string like V_PARAM_Length, so any text is accepted and nothing converts
        /// it to a number.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PX_Length
        {
            get { return _PX_Length; }
            set
            {
                
                {
                    ReportPropertyChanging("PX_Length");
                    _PX_Length = StructuralObject.SetValidValue(value, true, "PX_Length");
                    ReportPropertyChanged("PX_Length");
                }
            }
        }
        private global::System.String _PX_Length;

        /// <summary>
        /// PX_RangeFrom and PX_RangeTo are not compared. For example, PX_RangeFrom 100 with
        /// PX_RangeTo 0 is stored as given, and a null bound stays null.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> PX_RangeFrom
        {
            get { return _PX_RangeFrom; }
            set
            {
                
                {
                    ReportPropertyChanging("PX_RangeFrom");
                    _PX_RangeFrom = StructuralObject.SetValidValue(value, "PX_RangeFrom");
                    ReportPropertyChanged("PX_RangeFrom");
                }
            }
        }
        private Nullable<global::System.Decimal> _PX_RangeFrom;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> PX_RangeTo
        {
            get { return _PX_RangeTo; }
            set
            {
                
                {
                    ReportPropertyChanging("PX_RangeTo");
                    _PX_RangeTo = StructuralObject.SetValidValue(value, "PX_RangeTo");
                    ReportPropertyChanged("PX_RangeTo");
                }
            }
        }
        private Nullable<global::System.Decimal> _PX_RangeTo;

        /// <summary>
        /// PX_Steps accepts zero, negative values and null alike, and nothing here divides the
        /// range by it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> PX_Steps
        {
            get { return _PX_Steps; }
            set
            {
                
                {
                    ReportPropertyChanging("PX_Steps");
                    _PX_Steps = StructuralObject.SetValidValue(value, "PX_Steps");
                    ReportPropertyChanged("PX_Steps");
                }
            }
        }
        private Nullable<global::System.Decimal> _PX_Steps;

        /// <summary>
        /// PX_Precision is a nullable int with no range check. Any Int32 value, including a
        /// negative one, is stored as given.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> PX_Precision
        {
            get { return _PX_Precision; }
            set
            {
                
                {
                    ReportPropertyChanging("PX_Precision");
                    _PX_Precision = StructuralObject.SetValidValue(value, "PX_Precision");
                    ReportPropertyChanged("PX_Precision");
                }
            }
        }
        private Nullable<global::System.Int32> _PX_Precision;

        /// <summary>
        /// PX_Default has three states like V_PARAM_Default. Null here is a value of its own and is
        /// not read from the PARAM row.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> PX_Default
        {
            get { return _PX_Default; }
            set
            {
                
                {
                    ReportPropertyChanging("PX_Default");
                    _PX_Default = StructuralObject.SetValidValue(value, "PX_Default");
                    ReportPropertyChanged("PX_Default");
                }
            }
        }
        private Nullable<global::System.Boolean> _PX_Default;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PX_InputFmt
        {
            get { return _PX_InputFmt; }
            set
            {
                
                {
                    ReportPropertyChanging("PX_InputFmt");
                    // The format text is stored unchanged; no pattern is parsed or validated on
                    // assignment.
                    _PX_InputFmt = StructuralObject.SetValidValue(value, true, "PX_InputFmt");
                    ReportPropertyChanged("PX_InputFmt");
                }
            }
        }
        private global::System.String _PX_InputFmt;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PX_DisplayFmt
        {
            get { return _PX_DisplayFmt; }
            set
            {
                
                {
                    ReportPropertyChanging("PX_DisplayFmt");
                    _PX_DisplayFmt = StructuralObject.SetValidValue(value, true, "PX_DisplayFmt");
                    ReportPropertyChanged("PX_DisplayFmt");
                }
            }
        }
        private global::System.String _PX_DisplayFmt;

        /// <summary>
        /// PX_ClockType is free text, and no list of allowed values is checked in this setter.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PX_ClockType
        {
            get { return _PX_ClockType; }
            set
            {
                
                {
                    ReportPropertyChanging("PX_ClockType");
                    _PX_ClockType = StructuralObject.SetValidValue(value, true, "PX_ClockType");
                    ReportPropertyChanged("PX_ClockType");
                }
            }
        }
        private global::System.String _PX_ClockType;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PX_Column_ID
        {
            get { return _PX_Column_ID; }
            set
            {
                
                {
                    ReportPropertyChanging("PX_Column_ID");
                    _PX_Column_ID = StructuralObject.SetValidValue(value, true, "PX_Column_ID");
                    ReportPropertyChanged("PX_Column_ID");
                }
            }
        }
        private global::System.String _PX_Column_ID;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PX_ListClass_ID
        {
            get { return _PX_ListClass_ID; }
            set
            {
                
                {
                    ReportPropertyChanging("PX_ListClass_ID");
                    _PX_ListClass_ID = StructuralObject.SetValidValue(value, true, "PX_ListClass_ID");
                    ReportPropertyChanged("PX_ListClass_ID");
                }
            }
        }
        private global::System.String _PX_ListClass_ID;

        /// <summary>
        /// Nullable&lt;Guid&gt;: null clears the link. As with the other Guid fields, no existence
        /// check on the referenced row happens here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> PX_LinkedTo_REF
        {
            get { return _PX_LinkedTo_REF; }
            set
            {
                
                {
                    ReportPropertyChanging("PX_LinkedTo_REF");
                    _PX_LinkedTo_REF = StructuralObject.SetValidValue(value, "PX_LinkedTo_REF");
                    ReportPropertyChanged("PX_LinkedTo_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _PX_LinkedTo_REF;

        /// <summary>
        /// PX_SysData is a nullable decimal that is stored exactly as assigned, with no rounding or
        /// range check in this setter.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> PX_SysData
        {
            get { return _PX_SysData; }
            set
            {
                
                {
                    ReportPropertyChanging("PX_SysData");
                    _PX_SysData = StructuralObject.SetValidValue(value, "PX_SysData");
                    ReportPropertyChanged("PX_SysData");
                }
            }
        }
        private Nullable<global::System.Decimal> _PX_SysData;

        /// <summary>
        /// Nothing in this class acts on PX_Deleted. It is stored and read like any other nullable
        /// date and does not change how the other setters behave.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> PX_Deleted
        {
            get { return _PX_Deleted; }
            set
            {
                
                {
                    ReportPropertyChanging("PX_Deleted");
                    _PX_Deleted = StructuralObject.SetValidValue(value, "PX_Deleted");
                    ReportPropertyChanged("PX_Deleted");
                }
            }
        }
        private Nullable<global::System.DateTime> _PX_Deleted;

        /// <summary>
        /// PX_TimeStamp is set only by assignment, with no automatic stamping when another property
        /// of the entity changes.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> PX_TimeStamp
        {
            get { return _PX_TimeStamp; }
            set
            {
                
                {
                    ReportPropertyChanging("PX_TimeStamp");
                    // ReportPropertyChanged comes last, as in every setter, so listeners and the
                    // tracker see the value already stored in the field.
                    _PX_TimeStamp = StructuralObject.SetValidValue(value, "PX_TimeStamp");
                    ReportPropertyChanged("PX_TimeStamp");
                }
            }
        }
        /// <summary>
        /// As with every backing field here, writing it directly bypasses change tracking, so
        /// updates must go through the PX_TimeStamp property.
        /// </summary>
        private Nullable<global::System.DateTime> _PX_TimeStamp;
    }
}
