// Entity Framework entity class of the WCMETA model (table SMDGX), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCMETAModel", Name="SMDGX")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class SMDGX : EntityObject
    {
        /// <summary>
        /// Entity key of the SMDGX set, mapped as non-nullable. It is the only property in this
        /// class with EntityKeyProperty=true, so it alone identifies a tracked instance.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid SDX_PK
        {
            get { return _SDX_PK; }
            set
            {
                // Assigning the Guid already held is skipped entirely: no notification is raised
                // and the property is not marked as modified.
                if (_SDX_PK != value)
                {
                    // The Changing, write, Changed order lets change tracking record the old value
                    // before the field changes and mark the property as modified afterwards.
                    ReportPropertyChanging("SDX_PK");
                    _SDX_PK = StructuralObject.SetValidValue(value, "SDX_PK");
                    ReportPropertyChanged("SDX_PK");
                }
            }
        }
        private global::System.Guid _SDX_PK;

        /// <summary>
        /// Nullable Guid, so null means no value is set. Nothing in this class resolves this
        /// column, or any other _FK or _REF column, to an entity; each is carried as a plain Guid.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> SDX_Rehab_FK
        {
            get { return _SDX_Rehab_FK; }
            set
            {
                {
                    // No equality check here or in any setter below. Each assignment, including
                    // one of the current value, raises PropertyChanging and PropertyChanged and
                    // passes through change tracking.
                    ReportPropertyChanging("SDX_Rehab_FK");
                    _SDX_Rehab_FK = StructuralObject.SetValidValue(value, "SDX_Rehab_FK");
                    ReportPropertyChanged("SDX_Rehab_FK");
                }
            }
        }
        private Nullable<global::System.Guid> _SDX_Rehab_FK;

        /// <summary>
        /// Nullable string column. The true passed to SetValidValue below accepts null, so an unset
        /// key stays null.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String SDX_Key
        {
            get { return _SDX_Key; }
            set
            {
                {
                    ReportPropertyChanging("SDX_Key");
                    // The true argument tells SetValidValue the column accepts null, so null is
                    // stored as given. With false, a null would be rejected with a
                    // ConstraintException.
                    _SDX_Key = StructuralObject.SetValidValue(value, true, "SDX_Key");
                    ReportPropertyChanged("SDX_Key");
                }
            }
        }
        private global::System.String _SDX_Key;

        /// <summary>
        /// String column with the same nullable handling as SDX_Key. No set of allowed values is
        /// checked here, so any string is accepted.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String SDX_Type
        {
            get { return _SDX_Type; }
            set
            {
                {
                    ReportPropertyChanging("SDX_Type");
                    _SDX_Type = StructuralObject.SetValidValue(value, true, "SDX_Type");
                    ReportPropertyChanged("SDX_Type");
                }
            }
        }
        private global::System.String _SDX_Type;

        /// <summary>
        /// Nullable Guid. It is set independently of SDX_SingleMethod_FK, and this class enforces
        /// no rule that one or both must be present.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> SDX_MethodGroup_FK
        {
            get { return _SDX_MethodGroup_FK; }
            set
            {
                {
                    ReportPropertyChanging("SDX_MethodGroup_FK");
                    _SDX_MethodGroup_FK = StructuralObject.SetValidValue(value, "SDX_MethodGroup_FK");
                    ReportPropertyChanged("SDX_MethodGroup_FK");
                }
            }
        }
        private Nullable<global::System.Guid> _SDX_MethodGroup_FK;

        /// <summary>
        /// Nullable Guid. Like SDX_MethodGroup_FK, it can be null, and the two can be filled in any
        /// combination.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> SDX_SingleMethod_FK
        {
            get { return _SDX_SingleMethod_FK; }
            set
            {
                {
                    ReportPropertyChanging("SDX_SingleMethod_FK");
                    _SDX_SingleMethod_FK = StructuralObject.SetValidValue(value, "SDX_SingleMethod_FK");
                    ReportPropertyChanged("SDX_SingleMethod_FK");
                }
            }
        }
        private Nullable<global::System.Guid> _SDX_SingleMethod_FK;

        /// <summary>
        /// The only column besides the key that is mapped IsNullable=false. Being a non-nullable
        /// Guid, it always carries a value and, unlike the other references here, can never be
        /// null.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid SDX_Catalog_REF
        {
            get { return _SDX_Catalog_REF; }
            set
            {
                {
                    // Even though the column is required, the setter adds no check of its own.
                    // SetValidValue for a Guid returns the value unchanged.
                    ReportPropertyChanging("SDX_Catalog_REF");
                    _SDX_Catalog_REF = StructuralObject.SetValidValue(value, "SDX_Catalog_REF");
                    ReportPropertyChanged("SDX_Catalog_REF");
                }
            }
        }
        private global::System.Guid _SDX_Catalog_REF;

        /// <summary>
        /// Nullable Guid reference. Null is accepted and passed through unchanged.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> SDX_BaseCode_REF
        {
            get { return _SDX_BaseCode_REF; }
            set
            {
                {
                    ReportPropertyChanging("SDX_BaseCode_REF");
                    _SDX_BaseCode_REF = StructuralObject.SetValidValue(value, "SDX_BaseCode_REF");
                    ReportPropertyChanged("SDX_BaseCode_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _SDX_BaseCode_REF;

        /// <summary>
        /// Nullable Guid reference, handled the same way as SDX_BaseCode_REF.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> SDX_CharExt_REF
        {
            get { return _SDX_CharExt_REF; }
            set
            {
                {
                    ReportPropertyChanging("SDX_CharExt_REF");
                    _SDX_CharExt_REF = StructuralObject.SetValidValue(value, "SDX_CharExt_REF");
                    ReportPropertyChanged("SDX_CharExt_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _SDX_CharExt_REF;

        /// <summary>
        /// Nullable string. SetValidValue only tests for null, not length or content, so any string
        /// is written to the field as given.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String SDX_DefectMask
        {
            get { return _SDX_DefectMask; }
            set
            {
                {
                    ReportPropertyChanging("SDX_DefectMask");
                    _SDX_DefectMask = StructuralObject.SetValidValue(value, true, "SDX_DefectMask");
                    ReportPropertyChanged("SDX_DefectMask");
                }
            }
        }
        private global::System.String _SDX_DefectMask;

        /// <summary>
        /// Nullable string with the same null-accepting validation. Its content is not compared
        /// with SDX_DefectMask or checked against it anywhere in this class.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String SDX_DefectCode
        {
            get { return _SDX_DefectCode; }
            set
            {
                {
                    ReportPropertyChanging("SDX_DefectCode");
                    _SDX_DefectCode = StructuralObject.SetValidValue(value, true, "SDX_DefectCode");
                    ReportPropertyChanged("SDX_DefectCode");
                }
            }
        }
        private global::System.String _SDX_DefectCode;

        /// <summary>
        /// Nullable string, stored without length or format checks.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String SDX_Observation
        {
            get { return _SDX_Observation; }
            set
            {
                {
                    ReportPropertyChanging("SDX_Observation");
                    _SDX_Observation = StructuralObject.SetValidValue(value, true, "SDX_Observation");
                    ReportPropertyChanged("SDX_Observation");
                }
            }
        }
        private global::System.String _SDX_Observation;

        /// <summary>
        /// Nullable string, stored without length or format checks.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String SDX_Material
        {
            get { return _SDX_Material; }
            set
            {
                {
                    ReportPropertyChanging("SDX_Material");
                    _SDX_Material = StructuralObject.SetValidValue(value, true, "SDX_Material");
                    ReportPropertyChanged("SDX_Material");
                }
            }
        }
        private global::System.String _SDX_Material;

        /// <summary>
        /// Nullable string. Like the other text columns in this class, it passes true to
        /// SetValidValue, so null is a legal value.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String SDX_Shape
        {
            get { return _SDX_Shape; }
            set
            {
                {
                    ReportPropertyChanging("SDX_Shape");
                    _SDX_Shape = StructuralObject.SetValidValue(value, true, "SDX_Shape");
                    ReportPropertyChanged("SDX_Shape");
                }
            }
        }
        private global::System.String _SDX_Shape;

        /// <summary>
        /// Nullable decimal. SetValidValue enforces no precision or scale here, so any
        /// System.Decimal, including negative values, is accepted by the setter.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> SDX_Size1
        {
            get { return _SDX_Size1; }
            set
            {
                {
                    ReportPropertyChanging("SDX_Size1");
                    _SDX_Size1 = StructuralObject.SetValidValue(value, "SDX_Size1");
                    ReportPropertyChanged("SDX_Size1");
                }
            }
        }
        private Nullable<global::System.Decimal> _SDX_Size1;

        /// <summary>
        /// Nullable decimal, independent of SDX_Size1. Either or both can be null.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> SDX_Size2
        {
            get { return _SDX_Size2; }
            set
            {
                {
                    ReportPropertyChanging("SDX_Size2");
                    _SDX_Size2 = StructuralObject.SetValidValue(value, "SDX_Size2");
                    ReportPropertyChanged("SDX_Size2");
                }
            }
        }
        private Nullable<global::System.Decimal> _SDX_Size2;

        /// <summary>
        /// Nullable Int32, so null is kept distinct from 0.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> SDX_Construction
        {
            get { return _SDX_Construction; }
            set
            {
                {
                    ReportPropertyChanging("SDX_Construction");
                    _SDX_Construction = StructuralObject.SetValidValue(value, "SDX_Construction");
                    ReportPropertyChanged("SDX_Construction");
                }
            }
        }
        private Nullable<global::System.Int32> _SDX_Construction;

        /// <summary>
        /// Nullable Int64. It holds the full 64-bit range, unlike the Int32 columns such as
        /// SDX_Construction and SDX_Priority.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int64> SDX_ObjectType
        {
            get { return _SDX_ObjectType; }
            set
            {
                {
                    ReportPropertyChanging("SDX_ObjectType");
                    _SDX_ObjectType = StructuralObject.SetValidValue(value, "SDX_ObjectType");
                    ReportPropertyChanged("SDX_ObjectType");
                }
            }
        }
        private Nullable<global::System.Int64> _SDX_ObjectType;

        /// <summary>
        /// Nullable Boolean with three states: true, false, or null when not set. Code reading it
        /// must handle the null case and cannot treat it as false.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> SDX_WholeLength
        {
            get { return _SDX_WholeLength; }
            set
            {
                {
                    ReportPropertyChanging("SDX_WholeLength");
                    _SDX_WholeLength = StructuralObject.SetValidValue(value, "SDX_WholeLength");
                    ReportPropertyChanged("SDX_WholeLength");
                }
            }
        }
        private Nullable<global::System.Boolean> _SDX_WholeLength;

        /// <summary>
        /// Nullable decimal. No relation to SDX_WholeLength is enforced here; either can be set
        /// without the other.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> SDX_DefaultLength
        {
            get { return _SDX_DefaultLength; }
            set
            {
                {
                    ReportPropertyChanging("SDX_DefaultLength");
                    _SDX_DefaultLength = StructuralObject.SetValidValue(value, "SDX_DefaultLength");
                    ReportPropertyChanged("SDX_DefaultLength");
                }
            }
        }
        private Nullable<global::System.Decimal> _SDX_DefaultLength;

        /// <summary>
        /// Nullable decimal, accepted without range checks.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> SDX_AttributeLimit
        {
            get { return _SDX_AttributeLimit; }
            set
            {
                {
                    ReportPropertyChanging("SDX_AttributeLimit");
                    _SDX_AttributeLimit = StructuralObject.SetValidValue(value, "SDX_AttributeLimit");
                    ReportPropertyChanged("SDX_AttributeLimit");
                }
            }
        }
        private Nullable<global::System.Decimal> _SDX_AttributeLimit;

        /// <summary>
        /// Nullable string column, even though the name reads like a flag. Its values are whatever
        /// strings are assigned.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String SDX_Accessible
        {
            get { return _SDX_Accessible; }
            set
            {
                {
                    ReportPropertyChanging("SDX_Accessible");
                    _SDX_Accessible = StructuralObject.SetValidValue(value, true, "SDX_Accessible");
                    ReportPropertyChanged("SDX_Accessible");
                }
            }
        }
        private global::System.String _SDX_Accessible;

        /// <summary>
        /// Nullable string, stored as given.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String SDX_Standard
        {
            get { return _SDX_Standard; }
            set
            {
                {
                    ReportPropertyChanging("SDX_Standard");
                    _SDX_Standard = StructuralObject.SetValidValue(value, true, "SDX_Standard");
                    ReportPropertyChanged("SDX_Standard");
                }
            }
        }
        private global::System.String _SDX_Standard;

        /// <summary>
        /// Nullable string, stored as given, with no length check in the setter.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String SDX_Memo
        {
            get { return _SDX_Memo; }
            set
            {
                {
                    ReportPropertyChanging("SDX_Memo");
                    _SDX_Memo = StructuralObject.SetValidValue(value, true, "SDX_Memo");
                    ReportPropertyChanged("SDX_Memo");
                }
            }
        }
        private global::System.String _SDX_Memo;

        /// <summary>
        /// Nullable Int64, accepted across its whole range.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int64> SDX_Control
        {
            get { return _SDX_Control; }
            set
            {
                {
                    ReportPropertyChanging("SDX_Control");
                    _SDX_Control = StructuralObject.SetValidValue(value, "SDX_Control");
                    ReportPropertyChanged("SDX_Control");
                }
            }
        }
        private Nullable<global::System.Int64> _SDX_Control;

        /// <summary>
        /// Nullable string. Like SDX_DefectGroup and SDX_TiffanyGroup that follow, it is validated
        /// only for null acceptance.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String SDX_EvalGroup
        {
            get { return _SDX_EvalGroup; }
            set
            {
                {
                    ReportPropertyChanging("SDX_EvalGroup");
                    _SDX_EvalGroup = StructuralObject.SetValidValue(value, true, "SDX_EvalGroup");
                    ReportPropertyChanged("SDX_EvalGroup");
                }
            }
        }
        private global::System.String _SDX_EvalGroup;

        /// <summary>
        /// Nullable string, independent of SDX_EvalGroup.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String SDX_DefectGroup
        {
            get { return _SDX_DefectGroup; }
            set
            {
                {
                    ReportPropertyChanging("SDX_DefectGroup");
                    _SDX_DefectGroup = StructuralObject.SetValidValue(value, true, "SDX_DefectGroup");
                    ReportPropertyChanged("SDX_DefectGroup");
                }
            }
        }
        private global::System.String _SDX_DefectGroup;

        /// <summary>
        /// Nullable string, independent of the other group columns.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String SDX_TiffanyGroup
        {
            get { return _SDX_TiffanyGroup; }
            set
            {
                {
                    ReportPropertyChanging("SDX_TiffanyGroup");
                    _SDX_TiffanyGroup = StructuralObject.SetValidValue(value, true, "SDX_TiffanyGroup");
                    ReportPropertyChanged("SDX_TiffanyGroup");
                }
            }
        }
        private global::System.String _SDX_TiffanyGroup;

        /// <summary>
        /// Nullable Int32, so null and 0 are different values.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> SDX_Priority
        {
            get { return _SDX_Priority; }
            set
            {
                {
                    ReportPropertyChanging("SDX_Priority");
                    _SDX_Priority = StructuralObject.SetValidValue(value, "SDX_Priority");
                    ReportPropertyChanged("SDX_Priority");
                }
            }
        }
        private Nullable<global::System.Int32> _SDX_Priority;

        /// <summary>
        /// First of three independent nullable strings, SDX_Action1 to SDX_Action3. Each can be set
        /// or left null on its own, and no ordering between them is enforced.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String SDX_Action1
        {
            get { return _SDX_Action1; }
            set
            {
                {
                    ReportPropertyChanging("SDX_Action1");
                    _SDX_Action1 = StructuralObject.SetValidValue(value, true, "SDX_Action1");
                    ReportPropertyChanged("SDX_Action1");
                }
            }
        }
        private global::System.String _SDX_Action1;

        /// <summary>
        /// Nullable string, independent of SDX_Action1 and SDX_Action3.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String SDX_Action2
        {
            get { return _SDX_Action2; }
            set
            {
                {
                    ReportPropertyChanging("SDX_Action2");
                    _SDX_Action2 = StructuralObject.SetValidValue(value, true, "SDX_Action2");
                    ReportPropertyChanged("SDX_Action2");
                }
            }
        }
        private global::System.String _SDX_Action2;

        /// <summary>
        /// Nullable string, last of the three action columns.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String SDX_Action3
        {
            get { return _SDX_Action3; }
            set
            {
                {
                    ReportPropertyChanging("SDX_Action3");
                    _SDX_Action3 = StructuralObject.SetValidValue(value, true, "SDX_Action3");
                    ReportPropertyChanged("SDX_Action3");
                }
            }
        }
        private global::System.String _SDX_Action3;

        /// <summary>
        /// Nullable Int32. Rows with null and rows with 0 are distinct values here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> SDX_SortOrder
        {
            get { return _SDX_SortOrder; }
            set
            {
                {
                    ReportPropertyChanging("SDX_SortOrder");
                    _SDX_SortOrder = StructuralObject.SetValidValue(value, "SDX_SortOrder");
                    ReportPropertyChanged("SDX_SortOrder");
                }
            }
        }
        private Nullable<global::System.Int32> _SDX_SortOrder;

        /// <summary>
        /// Nullable decimal, accepted without range checks.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> SDX_SysData
        {
            get { return _SDX_SysData; }
            set
            {
                {
                    ReportPropertyChanging("SDX_SysData");
                    _SDX_SysData = StructuralObject.SetValidValue(value, "SDX_SysData");
                    ReportPropertyChanged("SDX_SysData");
                }
            }
        }
        private Nullable<global::System.Decimal> _SDX_SysData;

        /// <summary>
        /// Nullable DateTime, so null is a valid state. Nothing in this class sets it; it changes
        /// only when a caller assigns it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> SDX_Deleted
        {
            get { return _SDX_Deleted; }
            set
            {
                {
                    ReportPropertyChanging("SDX_Deleted");
                    _SDX_Deleted = StructuralObject.SetValidValue(value, "SDX_Deleted");
                    ReportPropertyChanged("SDX_Deleted");
                }
            }
        }
        private Nullable<global::System.DateTime> _SDX_Deleted;

        /// <summary>
        /// Nullable DateTime. This class never fills it automatically, so it keeps whatever value a
        /// caller or the store last supplied.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> SDX_TimeStamp
        {
            get { return _SDX_TimeStamp; }
            set
            {
                {
                    ReportPropertyChanging("SDX_TimeStamp");
                    // SetValidValue returns the DateTime value it is given, so the assigned value
                    // is written to the field as it is.
                    _SDX_TimeStamp = StructuralObject.SetValidValue(value, "SDX_TimeStamp");
                    ReportPropertyChanged("SDX_TimeStamp");
                }
            }
        }
        private Nullable<global::System.DateTime> _SDX_TimeStamp;
    }
}
