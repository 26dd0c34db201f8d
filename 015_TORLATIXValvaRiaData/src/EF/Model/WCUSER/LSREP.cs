// Entity Framework entity class of the WCUSER model (table LSREP), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCUSERModel", Name="LSREP")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class LSREP : EntityObject
    {
        /// <summary>
        /// REP_PK is the only member of LSREP marked EntityKeyProperty=true, so one non-nullable
        /// Guid identifies each LSREP entity. DataMember includes it, like every other property
        /// here, when the entity is written by the data contract serializer.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid REP_PK
        {
            get { return _REP_PK; }
            set
            {
                // Assigning the value the key already has (for example REP_PK = REP_PK) returns
                // without reaching ReportPropertyChanging. Entity Framework does not allow a real
                // key change on an entity the ObjectContext tracks, so this test keeps same-value
                // assignments from being treated as one.
                if (_REP_PK != value)
                {
                    // The order of these three steps matters: ReportPropertyChanging raises
                    // PropertyChanging and lets the change tracker see the old value before the
                    // field is written. ReportPropertyChanged then raises PropertyChanged with the
                    // new value in place.
                    ReportPropertyChanging("REP_PK");
                    _REP_PK = StructuralObject.SetValidValue(value, "REP_PK");
                    ReportPropertyChanged("REP_PK");
                }
            }
        }
        /// <summary>
        /// Backing field of the key. Writing it directly rather than through REP_PK bypasses both
        /// reports, so the ObjectContext is not told that anything changed.
        /// </summary>
        private global::System.Guid _REP_PK;

        /// <summary>
        /// REP_TechAsst_REF, like the other *_REF properties here, is a plain nullable Guid column.
        /// The class declares no navigation property for it, so nothing here loads the referenced
        /// row or checks that one exists.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> REP_TechAsst_REF
        {
            get { return _REP_TechAsst_REF; }
            // This setter, like every non-key setter after it in LSREP, has no equality test. Each
            // assignment, even of the value already held, runs both change reports and raises
            // PropertyChanging and PropertyChanged.
            set
            {
                
                {
                    ReportPropertyChanging("REP_TechAsst_REF");
                    // SetValidValue returns a nullable Guid as given, null included, which matches
                    // IsNullable=true on the attribute.
                    _REP_TechAsst_REF = StructuralObject.SetValidValue(value, "REP_TechAsst_REF");
                    ReportPropertyChanged("REP_TechAsst_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _REP_TechAsst_REF;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> REP_LateralSection_REF
        {
            get { return _REP_LateralSection_REF; }
            set
            {
                
                {
                    ReportPropertyChanging("REP_LateralSection_REF");
                    _REP_LateralSection_REF = StructuralObject.SetValidValue(value, "REP_LateralSection_REF");
                    ReportPropertyChanged("REP_LateralSection_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _REP_LateralSection_REF;

        /// <summary>
        /// Setting REP_Job_REF changes only this value; no other property of the entity is updated
        /// along with it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> REP_Job_REF
        {
            get { return _REP_Job_REF; }
            set
            {
                
                {
                    ReportPropertyChanging("REP_Job_REF");
                    _REP_Job_REF = StructuralObject.SetValidValue(value, "REP_Job_REF");
                    ReportPropertyChanged("REP_Job_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _REP_Job_REF;

        /// <summary>
        /// REP_Key is a nullable string marked EntityKeyProperty=false, so it plays no part in
        /// identifying the entity. As far as this class goes, two LSREP entities may hold the same
        /// REP_Key.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String REP_Key
        {
            get { return _REP_Key; }
            set
            {
                
                {
                    ReportPropertyChanging("REP_Key");
                    // The true argument lets SetValidValue accept null; with false, a null string
                    // would throw ConstraintException. No length or format check is made here, and
                    // an empty string is kept as a value distinct from null.
                    _REP_Key = StructuralObject.SetValidValue(value, true, "REP_Key");
                    ReportPropertyChanged("REP_Key");
                }
            }
        }
        private global::System.String _REP_Key;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String REP_Type
        {
            get { return _REP_Type; }
            set
            {
                
                {
                    ReportPropertyChanging("REP_Type");
                    // REP_Type accepts any string, null included, because this class enforces no
                    // fixed set of allowed values.
                    _REP_Type = StructuralObject.SetValidValue(value, true, "REP_Type");
                    ReportPropertyChanged("REP_Type");
                }
            }
        }
        private global::System.String _REP_Type;

        /// <summary>
        /// REP_MethodGroup, REP_Method and REP_MethodCode are three independent strings. Setting
        /// one does not clear or update the others, so keeping them consistent falls to the caller.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String REP_MethodGroup
        {
            get { return _REP_MethodGroup; }
            set
            {
                
                {
                    ReportPropertyChanging("REP_MethodGroup");
                    _REP_MethodGroup = StructuralObject.SetValidValue(value, true, "REP_MethodGroup");
                    ReportPropertyChanged("REP_MethodGroup");
                }
            }
        }
        private global::System.String _REP_MethodGroup;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String REP_Method
        {
            get { return _REP_Method; }
            set
            {
                
                {
                    ReportPropertyChanging("REP_Method");
                    _REP_Method = StructuralObject.SetValidValue(value, true, "REP_Method");
                    ReportPropertyChanged("REP_Method");
                }
            }
        }
        private global::System.String _REP_Method;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String REP_MethodCode
        {
            get { return _REP_MethodCode; }
            set
            {
                
                {
                    ReportPropertyChanging("REP_MethodCode");
                    _REP_MethodCode = StructuralObject.SetValidValue(value, true, "REP_MethodCode");
                    ReportPropertyChanged("REP_MethodCode");
                }
            }
        }
        private global::System.String _REP_MethodCode;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String REP_System
        {
            get { return _REP_System; }
            set
            {
                
                {
                    ReportPropertyChanging("REP_System");
                    _REP_System = StructuralObject.SetValidValue(value, true, "REP_System");
                    ReportPropertyChanged("REP_System");
                }
            }
        }
        private global::System.String _REP_System;

        /// <summary>
        /// REP_Date and REP_Time are separate Nullable&lt;DateTime&gt; properties. Nothing in this
        /// class combines them or strips the time part from REP_Date, so each holds the full
        /// DateTime that was assigned.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> REP_Date
        {
            get { return _REP_Date; }
            set
            {
                
                {
                    ReportPropertyChanging("REP_Date");
                    // SetValidValue returns a nullable DateTime as given, with no range check or
                    // conversion applied here.
                    _REP_Date = StructuralObject.SetValidValue(value, "REP_Date");
                    ReportPropertyChanged("REP_Date");
                }
            }
        }
        private Nullable<global::System.DateTime> _REP_Date;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> REP_Time
        {
            get { return _REP_Time; }
            set
            {
                
                {
                    ReportPropertyChanging("REP_Time");
                    _REP_Time = StructuralObject.SetValidValue(value, "REP_Time");
                    ReportPropertyChanged("REP_Time");
                }
            }
        }
        private Nullable<global::System.DateTime> _REP_Time;

        /// <summary>
        /// REP_Operator_REF has the same plain-Guid form as REP_TechAsst_REF: the value is stored
        /// without any lookup of the row it names.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> REP_Operator_REF
        {
            get { return _REP_Operator_REF; }
            set
            {
                
                {
                    ReportPropertyChanging("REP_Operator_REF");
                    _REP_Operator_REF = StructuralObject.SetValidValue(value, "REP_Operator_REF");
                    ReportPropertyChanged("REP_Operator_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _REP_Operator_REF;

        /// <summary>
        /// REP_Equipment_REF is likewise a bare nullable Guid, so null and any Guid value are
        /// accepted alike.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> REP_Equipment_REF
        {
            get { return _REP_Equipment_REF; }
            set
            {
                
                {
                    ReportPropertyChanging("REP_Equipment_REF");
                    _REP_Equipment_REF = StructuralObject.SetValidValue(value, "REP_Equipment_REF");
                    ReportPropertyChanged("REP_Equipment_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _REP_Equipment_REF;

        /// <summary>
        /// REP_Budget and the other Nullable&lt;Decimal&gt; properties are stored exactly as
        /// assigned. SetValidValue does not round, rescale or range-check a decimal, so a value
        /// such as 12.345 stays 12.345 in the entity.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> REP_Budget
        {
            get { return _REP_Budget; }
            set
            {
                
                {
                    ReportPropertyChanging("REP_Budget");
                    _REP_Budget = StructuralObject.SetValidValue(value, "REP_Budget");
                    ReportPropertyChanged("REP_Budget");
                }
            }
        }
        private Nullable<global::System.Decimal> _REP_Budget;

        /// <summary>
        /// Setting REP_State does not touch REP_StateDate. A caller that wants the date to follow
        /// the state has to assign REP_StateDate as well.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String REP_State
        {
            get { return _REP_State; }
            set
            {
                
                {
                    ReportPropertyChanging("REP_State");
                    _REP_State = StructuralObject.SetValidValue(value, true, "REP_State");
                    ReportPropertyChanged("REP_State");
                }
            }
        }
        private global::System.String _REP_State;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> REP_StateDate
        {
            get { return _REP_StateDate; }
            set
            {
                
                {
                    ReportPropertyChanging("REP_StateDate");
                    _REP_StateDate = StructuralObject.SetValidValue(value, "REP_StateDate");
                    ReportPropertyChanged("REP_StateDate");
                }
            }
        }
        private Nullable<global::System.DateTime> _REP_StateDate;

        /// <summary>
        /// REP_MaterialGroup and REP_Material are independent strings, in the same way as the
        /// method fields above; neither setter affects the other.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String REP_MaterialGroup
        {
            get { return _REP_MaterialGroup; }
            set
            {
                
                {
                    ReportPropertyChanging("REP_MaterialGroup");
                    _REP_MaterialGroup = StructuralObject.SetValidValue(value, true, "REP_MaterialGroup");
                    ReportPropertyChanged("REP_MaterialGroup");
                }
            }
        }
        private global::System.String _REP_MaterialGroup;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String REP_Material
        {
            get { return _REP_Material; }
            set
            {
                
                {
                    ReportPropertyChanging("REP_Material");
                    _REP_Material = StructuralObject.SetValidValue(value, true, "REP_Material");
                    ReportPropertyChanged("REP_Material");
                }
            }
        }
        private global::System.String _REP_Material;

        /// <summary>
        /// REP_TimeUsed, REP_WaterConsumption and REP_SludgeAmount are nullable decimals. Null and
        /// 0 are distinct values, and nothing in this class reads a null as zero or adds these
        /// amounts together.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> REP_TimeUsed
        {
            get { return _REP_TimeUsed; }
            set
            {
                
                {
                    ReportPropertyChanging("REP_TimeUsed");
                    _REP_TimeUsed = StructuralObject.SetValidValue(value, "REP_TimeUsed");
                    ReportPropertyChanged("REP_TimeUsed");
                }
            }
        }
        private Nullable<global::System.Decimal> _REP_TimeUsed;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> REP_WaterConsumption
        {
            get { return _REP_WaterConsumption; }
            set
            {
                
                {
                    ReportPropertyChanging("REP_WaterConsumption");
                    _REP_WaterConsumption = StructuralObject.SetValidValue(value, "REP_WaterConsumption");
                    ReportPropertyChanged("REP_WaterConsumption");
                }
            }
        }
        private Nullable<global::System.Decimal> _REP_WaterConsumption;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> REP_SludgeAmount
        {
            get { return _REP_SludgeAmount; }
            set
            {
                
                {
                    ReportPropertyChanging("REP_SludgeAmount");
                    _REP_SludgeAmount = StructuralObject.SetValidValue(value, "REP_SludgeAmount");
                    ReportPropertyChanged("REP_SludgeAmount");
                }
            }
        }
        private Nullable<global::System.Decimal> _REP_SludgeAmount;

        /// <summary>
        /// REP_Warranty is another nullable decimal that is stored unchanged, with no range check
        /// such as one against negative values.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> REP_Warranty
        {
            get { return _REP_Warranty; }
            set
            {
                
                {
                    ReportPropertyChanging("REP_Warranty");
                    _REP_Warranty = StructuralObject.SetValidValue(value, "REP_Warranty");
                    ReportPropertyChanged("REP_Warranty");
                }
            }
        }
        private Nullable<global::System.Decimal> _REP_Warranty;

        /// <summary>
        /// REP_Memo, like every string property here, may hold null or an empty string, and the two
        /// stay distinct.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String REP_Memo
        {
            get { return _REP_Memo; }
            set
            {
                
                {
                    ReportPropertyChanging("REP_Memo");
                    _REP_Memo = StructuralObject.SetValidValue(value, true, "REP_Memo");
                    ReportPropertyChanged("REP_Memo");
                }
            }
        }
        private global::System.String _REP_Memo;

        /// <summary>
        /// REP_SortOrder is a nullable int. This class orders nothing by it and allows duplicate or
        /// missing values.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> REP_SortOrder
        {
            get { return _REP_SortOrder; }
            set
            {
                
                {
                    ReportPropertyChanging("REP_SortOrder");
                    _REP_SortOrder = StructuralObject.SetValidValue(value, "REP_SortOrder");
                    ReportPropertyChanged("REP_SortOrder");
                }
            }
        }
        private Nullable<global::System.Int32> _REP_SortOrder;

        /// <summary>
        /// REP_SysData is a nullable decimal with the same unchecked setter; this class gives it no
        /// further handling.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> REP_SysData
        {
            get { return _REP_SysData; }
            set
            {
                
                {
                    ReportPropertyChanging("REP_SysData");
                    _REP_SysData = StructuralObject.SetValidValue(value, "REP_SysData");
                    ReportPropertyChanged("REP_SysData");
                }
            }
        }
        private Nullable<global::System.Decimal> _REP_SysData;

        /// <summary>
        /// REP_Deleted is an ordinary nullable DateTime. Assigning it changes only this value and
        /// does not remove the entity from the ObjectContext, so the entity stays tracked with a
        /// modified property.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> REP_Deleted
        {
            get { return _REP_Deleted; }
            set
            {
                
                {
                    ReportPropertyChanging("REP_Deleted");
                    _REP_Deleted = StructuralObject.SetValidValue(value, "REP_Deleted");
                    ReportPropertyChanged("REP_Deleted");
                }
            }
        }
        private Nullable<global::System.DateTime> _REP_Deleted;

        /// <summary>
        /// REP_TimeStamp uses the same plain setter as the other properties. Nothing in this class
        /// fills it in automatically when another property changes.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> REP_TimeStamp
        {
            get { return _REP_TimeStamp; }
            set
            {
                
                {
                    ReportPropertyChanging("REP_TimeStamp");
                    // As with every property here, the field is written only between the two
                    // reports, so the tracker sees this change in the same order as for the
                    // others.
                    _REP_TimeStamp = StructuralObject.SetValidValue(value, "REP_TimeStamp");
                    ReportPropertyChanged("REP_TimeStamp");
                }
            }
        }
        private Nullable<global::System.DateTime> _REP_TimeStamp;
    }
}
