/*
 * An Entity Framework ObjectContext entity that holds one SECREP record as a key Guid plus
 * nullable Guid references, strings, dates and decimals. Each property setter runs the same
 * sequence: a partial "Changing" hook, ReportPropertyChanging, a write through
 * StructuralObject.SetValidValue, ReportPropertyChanged, and then a partial "Changed" hook. That
 * sequence lets an attached ObjectContext track original and current values and raise
 * property-change events. Only REP_PK and REP_Type are required; CreateSECREP sets exactly those
 * two. The DataContract attributes let instances be serialized with object references preserved.
 */
using System;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Runtime.Serialization;

namespace TORLATIX.ValvaRia.Data.EF
{
    #region Entities
    
    [EdmEntityTypeAttribute(NamespaceName="WCUSERModel", Name="SECREP")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class SECREP : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new SECREP object.
        /// </summary>
        /// <param name="rEP_PK">Initial value of the REP_PK property.</param>
        /// <param name="rEP_Type">Initial value of the REP_Type property.</param>
        public static SECREP CreateSECREP(global::System.Guid rEP_PK, global::System.String rEP_Type)
        {
            // Builds a detached instance through the public setters, so every notification and
            // validation step runs. All other properties stay null. A null rEP_Type makes the
            // REP_Type setter throw ConstraintException, and no object is returned.
            SECREP sECREP = new SECREP();
            sECREP.REP_PK = rEP_PK;
            sECREP.REP_Type = rEP_Type;
            return sECREP;
        }

        #endregion

        #region Primitive Properties
    
        /// <summary>
        /// Marks REP_PK as the entity key, so the change tracker identifies this object by it. It
        /// is the only non-nullable value type in the class.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid REP_PK
        {
            get
            {
                return _REP_PK;
            }
            set
            {
                // Only this setter compares before acting. Assigning the Guid it already holds
                // raises no hooks and no notifications. Every other setter below reports a change
                // even when the new value equals the old one.
                if (_REP_PK != value)
                {
                    OnREP_PKChanging(value);
                    // Runs before the field changes, so the tracker can still read the original
                    // key. For an entity that is attached and not in the Added state, the tracker
                    // rejects changes to a key member with InvalidOperationException. Set the key
                    // before attaching, or while the entity is Added.
                    ReportPropertyChanging("REP_PK");
                    // The Guid overload has nothing to validate and returns the value, which is
                    // then stored.
                    _REP_PK = StructuralObject.SetValidValue(value, "REP_PK");
                    ReportPropertyChanged("REP_PK");
                    // Runs only after the new key is stored and reported, so an implementation
                    // sees the updated value.
                    OnREP_PKChanged();
                }
            }
        }
        private global::System.Guid _REP_PK;
        /// <summary>
        /// These partial hooks have no body here. The calls do nothing unless another part of this
        /// partial class supplies one. The Changing hook receives the incoming value while _REP_PK
        /// still holds the old one.
        /// </summary>
        partial void OnREP_PKChanging(global::System.Guid value);
        partial void OnREP_PKChanged();
    
        /// <summary>
        /// A nullable Guid reference with no navigation property in this class. The setter checks
        /// nothing against other records, and null is stored as given.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> REP_TechAsst_REF
        {
            get
            {
                return _REP_TechAsst_REF;
            }
            set
            {
                // This order is shared by every setter from here down. The hook and
                // ReportPropertyChanging see the old field value, and ReportPropertyChanged then
                // marks the property modified on an attached entity and raises PropertyChanged.
                // Because there is no equality check, assigning an unchanged value still reports a
                // change.
                OnREP_TechAsst_REFChanging(value);
                ReportPropertyChanging("REP_TechAsst_REF");
                // The nullable-Guid overload of SetValidValue performs no null check, so null is
                // accepted.
                _REP_TechAsst_REF = StructuralObject.SetValidValue(value, "REP_TechAsst_REF");
                ReportPropertyChanged("REP_TechAsst_REF");
                OnREP_TechAsst_REFChanged();
            }
        }
        private Nullable<global::System.Guid> _REP_TechAsst_REF;
        partial void OnREP_TechAsst_REFChanging(Nullable<global::System.Guid> value);
        partial void OnREP_TechAsst_REFChanged();
    
        /// <summary>
        /// A second optional Guid reference. It is independent of REP_TechAsst_REF, and the setter
        /// neither links nor checks the two.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> REP_Section_REF
        {
            get
            {
                return _REP_Section_REF;
            }
            set
            {
                OnREP_Section_REFChanging(value);
                ReportPropertyChanging("REP_Section_REF");
                _REP_Section_REF = StructuralObject.SetValidValue(value, "REP_Section_REF");
                ReportPropertyChanged("REP_Section_REF");
                OnREP_Section_REFChanged();
            }
        }
        private Nullable<global::System.Guid> _REP_Section_REF;
        partial void OnREP_Section_REFChanging(Nullable<global::System.Guid> value);
        partial void OnREP_Section_REFChanged();
    
        /// <summary>
        /// Another optional Guid reference, set and reported like the others with no validation
        /// beyond the type.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> REP_Job_REF
        {
            get
            {
                return _REP_Job_REF;
            }
            set
            {
                OnREP_Job_REFChanging(value);
                ReportPropertyChanging("REP_Job_REF");
                _REP_Job_REF = StructuralObject.SetValidValue(value, "REP_Job_REF");
                ReportPropertyChanged("REP_Job_REF");
                OnREP_Job_REFChanged();
            }
        }
        private Nullable<global::System.Guid> _REP_Job_REF;
        partial void OnREP_Job_REFChanging(Nullable<global::System.Guid> value);
        partial void OnREP_Job_REFChanged();
    
        /// <summary>
        /// The first string property. IsNullable=true in the attribute matches the true flag passed
        /// to SetValidValue below.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String REP_Key
        {
            get
            {
                return _REP_Key;
            }
            set
            {
                OnREP_KeyChanging(value);
                ReportPropertyChanging("REP_Key");
                // Passing true allows null. Only null is checked, and length is not validated
                // here.
                _REP_Key = StructuralObject.SetValidValue(value, true, "REP_Key");
                ReportPropertyChanged("REP_Key");
                OnREP_KeyChanged();
            }
        }
        private global::System.String _REP_Key;
        partial void OnREP_KeyChanging(global::System.String value);
        partial void OnREP_KeyChanged();
    
        /// <summary>
        /// A required string, declared with IsNullable=false. It is the second value CreateSECREP
        /// asks for.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String REP_Type
        {
            get
            {
                return _REP_Type;
            }
            set
            {
                OnREP_TypeChanging(value);
                ReportPropertyChanging("REP_Type");
                // The false flag makes SetValidValue throw ConstraintException on null. By then
                // OnREP_TypeChanging and ReportPropertyChanging have already run, but the field
                // keeps its old value and ReportPropertyChanged is never called. Callers catching
                // that exception should expect the change tracker to have seen a Changing
                // notification without a matching Changed one.
                _REP_Type = StructuralObject.SetValidValue(value, false, "REP_Type");
                ReportPropertyChanged("REP_Type");
                OnREP_TypeChanged();
            }
        }
        private global::System.String _REP_Type;
        partial void OnREP_TypeChanging(global::System.String value);
        partial void OnREP_TypeChanged();
    
        /// <summary>
        /// An optional string. null is accepted through the true flag on SetValidValue.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String REP_MethodGroup
        {
            get
            {
                return _REP_MethodGroup;
            }
            set
            {
                OnREP_MethodGroupChanging(value);
                ReportPropertyChanging("REP_MethodGroup");
                _REP_MethodGroup = StructuralObject.SetValidValue(value, true, "REP_MethodGroup");
                ReportPropertyChanged("REP_MethodGroup");
                OnREP_MethodGroupChanged();
            }
        }
        private global::System.String _REP_MethodGroup;
        partial void OnREP_MethodGroupChanging(global::System.String value);
        partial void OnREP_MethodGroupChanged();
    
        /// <summary>
        /// An optional string stored independently of REP_MethodGroup. Setting one does not update
        /// the other.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String REP_Method
        {
            get
            {
                return _REP_Method;
            }
            set
            {
                OnREP_MethodChanging(value);
                ReportPropertyChanging("REP_Method");
                _REP_Method = StructuralObject.SetValidValue(value, true, "REP_Method");
                ReportPropertyChanged("REP_Method");
                OnREP_MethodChanged();
            }
        }
        private global::System.String _REP_Method;
        partial void OnREP_MethodChanging(global::System.String value);
        partial void OnREP_MethodChanged();
    
        /// <summary>
        /// An optional string. Like every string setter here, only null-ness is governed by the
        /// flag, and content is not checked.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String REP_MethodCode
        {
            get
            {
                return _REP_MethodCode;
            }
            set
            {
                OnREP_MethodCodeChanging(value);
                ReportPropertyChanging("REP_MethodCode");
                _REP_MethodCode = StructuralObject.SetValidValue(value, true, "REP_MethodCode");
                ReportPropertyChanged("REP_MethodCode");
                OnREP_MethodCodeChanged();
            }
        }
        private global::System.String _REP_MethodCode;
        partial void OnREP_MethodCodeChanging(global::System.String value);
        partial void OnREP_MethodCodeChanged();
    
        /// <summary>
        /// An optional string using the same nullable pattern as the other string properties.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String REP_System
        {
            get
            {
                return _REP_System;
            }
            set
            {
                OnREP_SystemChanging(value);
                ReportPropertyChanging("REP_System");
                _REP_System = StructuralObject.SetValidValue(value, true, "REP_System");
                ReportPropertyChanged("REP_System");
                OnREP_SystemChanged();
            }
        }
        private global::System.String _REP_System;
        partial void OnREP_SystemChanging(global::System.String value);
        partial void OnREP_SystemChanged();
    
        /// <summary>
        /// A nullable DateTime. The setter stores whatever it is given, including a full
        /// date-and-time value.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> REP_Date
        {
            get
            {
                return _REP_Date;
            }
            set
            {
                OnREP_DateChanging(value);
                ReportPropertyChanging("REP_Date");
                _REP_Date = StructuralObject.SetValidValue(value, "REP_Date");
                ReportPropertyChanged("REP_Date");
                OnREP_DateChanged();
            }
        }
        private Nullable<global::System.DateTime> _REP_Date;
        partial void OnREP_DateChanging(Nullable<global::System.DateTime> value);
        partial void OnREP_DateChanged();
    
        /// <summary>
        /// Kept in its own DateTime? field, separate from REP_Date. No code here combines the two
        /// or copies one into the other.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> REP_Time
        {
            get
            {
                return _REP_Time;
            }
            set
            {
                OnREP_TimeChanging(value);
                ReportPropertyChanging("REP_Time");
                _REP_Time = StructuralObject.SetValidValue(value, "REP_Time");
                ReportPropertyChanged("REP_Time");
                OnREP_TimeChanged();
            }
        }
        private Nullable<global::System.DateTime> _REP_Time;
        partial void OnREP_TimeChanging(Nullable<global::System.DateTime> value);
        partial void OnREP_TimeChanged();
    
        /// <summary>
        /// An optional Guid reference, stored as a plain value with no navigation object behind it
        /// in this class.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> REP_Operator_REF
        {
            get
            {
                return _REP_Operator_REF;
            }
            set
            {
                OnREP_Operator_REFChanging(value);
                ReportPropertyChanging("REP_Operator_REF");
                _REP_Operator_REF = StructuralObject.SetValidValue(value, "REP_Operator_REF");
                ReportPropertyChanged("REP_Operator_REF");
                OnREP_Operator_REFChanged();
            }
        }
        private Nullable<global::System.Guid> _REP_Operator_REF;
        partial void OnREP_Operator_REFChanging(Nullable<global::System.Guid> value);
        partial void OnREP_Operator_REFChanged();
    
        /// <summary>
        /// An optional Guid reference handled the same way as REP_Operator_REF, with no lookup or
        /// existence check.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> REP_Equipment_REF
        {
            get
            {
                return _REP_Equipment_REF;
            }
            set
            {
                OnREP_Equipment_REFChanging(value);
                ReportPropertyChanging("REP_Equipment_REF");
                _REP_Equipment_REF = StructuralObject.SetValidValue(value, "REP_Equipment_REF");
                ReportPropertyChanged("REP_Equipment_REF");
                OnREP_Equipment_REFChanged();
            }
        }
        private Nullable<global::System.Guid> _REP_Equipment_REF;
        partial void OnREP_Equipment_REFChanging(Nullable<global::System.Guid> value);
        partial void OnREP_Equipment_REFChanged();
    
        /// <summary>
        /// A nullable decimal with no range check, so negative values and zero are stored as given.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> REP_Budget
        {
            get
            {
                return _REP_Budget;
            }
            set
            {
                OnREP_BudgetChanging(value);
                ReportPropertyChanging("REP_Budget");
                _REP_Budget = StructuralObject.SetValidValue(value, "REP_Budget");
                ReportPropertyChanged("REP_Budget");
                OnREP_BudgetChanged();
            }
        }
        private Nullable<global::System.Decimal> _REP_Budget;
        partial void OnREP_BudgetChanging(Nullable<global::System.Decimal> value);
        partial void OnREP_BudgetChanged();
    
        /// <summary>
        /// An optional string. Changing it does not touch REP_StateDate; callers must set that
        /// themselves if both should move together.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String REP_State
        {
            get
            {
                return _REP_State;
            }
            set
            {
                OnREP_StateChanging(value);
                ReportPropertyChanging("REP_State");
                _REP_State = StructuralObject.SetValidValue(value, true, "REP_State");
                ReportPropertyChanged("REP_State");
                OnREP_StateChanged();
            }
        }
        private global::System.String _REP_State;
        partial void OnREP_StateChanging(global::System.String value);
        partial void OnREP_StateChanged();
    
        /// <summary>
        /// A nullable DateTime set independently of REP_State. Nothing in this class fills it in
        /// automatically.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> REP_StateDate
        {
            get
            {
                return _REP_StateDate;
            }
            set
            {
                OnREP_StateDateChanging(value);
                ReportPropertyChanging("REP_StateDate");
                _REP_StateDate = StructuralObject.SetValidValue(value, "REP_StateDate");
                ReportPropertyChanged("REP_StateDate");
                OnREP_StateDateChanged();
            }
        }
        private Nullable<global::System.DateTime> _REP_StateDate;
        partial void OnREP_StateDateChanging(Nullable<global::System.DateTime> value);
        partial void OnREP_StateDateChanged();
    
        /// <summary>
        /// An optional string, independent of REP_Material.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String REP_MaterialGroup
        {
            get
            {
                return _REP_MaterialGroup;
            }
            set
            {
                OnREP_MaterialGroupChanging(value);
                ReportPropertyChanging("REP_MaterialGroup");
                _REP_MaterialGroup = StructuralObject.SetValidValue(value, true, "REP_MaterialGroup");
                ReportPropertyChanged("REP_MaterialGroup");
                OnREP_MaterialGroupChanged();
            }
        }
        private global::System.String _REP_MaterialGroup;
        partial void OnREP_MaterialGroupChanging(global::System.String value);
        partial void OnREP_MaterialGroupChanged();
    
        /// <summary>
        /// An optional string using the nullable-string setter pattern.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String REP_Material
        {
            get
            {
                return _REP_Material;
            }
            set
            {
                OnREP_MaterialChanging(value);
                ReportPropertyChanging("REP_Material");
                _REP_Material = StructuralObject.SetValidValue(value, true, "REP_Material");
                ReportPropertyChanged("REP_Material");
                OnREP_MaterialChanged();
            }
        }
        private global::System.String _REP_Material;
        partial void OnREP_MaterialChanging(global::System.String value);
        partial void OnREP_MaterialChanged();
    
        /// <summary>
        /// A nullable decimal. Scale and precision limits come from the model and database, not
        /// from this setter.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> REP_TimeUsed
        {
            get
            {
                return _REP_TimeUsed;
            }
            set
            {
                OnREP_TimeUsedChanging(value);
                ReportPropertyChanging("REP_TimeUsed");
                _REP_TimeUsed = StructuralObject.SetValidValue(value, "REP_TimeUsed");
                ReportPropertyChanged("REP_TimeUsed");
                OnREP_TimeUsedChanged();
            }
        }
        private Nullable<global::System.Decimal> _REP_TimeUsed;
        partial void OnREP_TimeUsedChanging(Nullable<global::System.Decimal> value);
        partial void OnREP_TimeUsedChanged();
    
        /// <summary>
        /// A nullable decimal. null and any decimal value, including negatives, pass the setter
        /// unchanged.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> REP_WaterConsumption
        {
            get
            {
                return _REP_WaterConsumption;
            }
            set
            {
                OnREP_WaterConsumptionChanging(value);
                ReportPropertyChanging("REP_WaterConsumption");
                _REP_WaterConsumption = StructuralObject.SetValidValue(value, "REP_WaterConsumption");
                ReportPropertyChanged("REP_WaterConsumption");
                OnREP_WaterConsumptionChanged();
            }
        }
        private Nullable<global::System.Decimal> _REP_WaterConsumption;
        partial void OnREP_WaterConsumptionChanging(Nullable<global::System.Decimal> value);
        partial void OnREP_WaterConsumptionChanged();
    
        /// <summary>
        /// A nullable decimal with the same unchecked storage as the other decimal properties.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> REP_Warranty
        {
            get
            {
                return _REP_Warranty;
            }
            set
            {
                OnREP_WarrantyChanging(value);
                ReportPropertyChanging("REP_Warranty");
                _REP_Warranty = StructuralObject.SetValidValue(value, "REP_Warranty");
                ReportPropertyChanged("REP_Warranty");
                OnREP_WarrantyChanged();
            }
        }
        private Nullable<global::System.Decimal> _REP_Warranty;
        partial void OnREP_WarrantyChanging(Nullable<global::System.Decimal> value);
        partial void OnREP_WarrantyChanged();
    
        /// <summary>
        /// A nullable decimal, accepted and reported without validation.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> REP_SludgeAmount
        {
            get
            {
                return _REP_SludgeAmount;
            }
            set
            {
                OnREP_SludgeAmountChanging(value);
                ReportPropertyChanging("REP_SludgeAmount");
                _REP_SludgeAmount = StructuralObject.SetValidValue(value, "REP_SludgeAmount");
                ReportPropertyChanged("REP_SludgeAmount");
                OnREP_SludgeAmountChanged();
            }
        }
        private Nullable<global::System.Decimal> _REP_SludgeAmount;
        partial void OnREP_SludgeAmountChanging(Nullable<global::System.Decimal> value);
        partial void OnREP_SludgeAmountChanged();
    
        /// <summary>
        /// An optional string. Length is not checked, so any limit is enforced only where the value
        /// is saved.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String REP_Memo
        {
            get
            {
                return _REP_Memo;
            }
            set
            {
                OnREP_MemoChanging(value);
                ReportPropertyChanging("REP_Memo");
                _REP_Memo = StructuralObject.SetValidValue(value, true, "REP_Memo");
                ReportPropertyChanged("REP_Memo");
                OnREP_MemoChanged();
            }
        }
        private global::System.String _REP_Memo;
        partial void OnREP_MemoChanging(global::System.String value);
        partial void OnREP_MemoChanged();
    
        /// <summary>
        /// A nullable Int32. Nothing in this class compares or renumbers values across instances,
        /// and null is allowed.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> REP_SortOrder
        {
            get
            {
                return _REP_SortOrder;
            }
            set
            {
                OnREP_SortOrderChanging(value);
                ReportPropertyChanging("REP_SortOrder");
                _REP_SortOrder = StructuralObject.SetValidValue(value, "REP_SortOrder");
                ReportPropertyChanged("REP_SortOrder");
                OnREP_SortOrderChanged();
            }
        }
        private Nullable<global::System.Int32> _REP_SortOrder;
        partial void OnREP_SortOrderChanging(Nullable<global::System.Int32> value);
        partial void OnREP_SortOrderChanged();
    
        /// <summary>
        /// A nullable decimal using the standard notify-and-store setter.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> REP_SysData
        {
            get
            {
                return _REP_SysData;
            }
            set
            {
                OnREP_SysDataChanging(value);
                ReportPropertyChanging("REP_SysData");
                _REP_SysData = StructuralObject.SetValidValue(value, "REP_SysData");
                ReportPropertyChanged("REP_SysData");
                OnREP_SysDataChanged();
            }
        }
        private Nullable<global::System.Decimal> _REP_SysData;
        partial void OnREP_SysDataChanging(Nullable<global::System.Decimal> value);
        partial void OnREP_SysDataChanged();
    
        /// <summary>
        /// A nullable DateTime. Setting it is an ordinary property change; it does not remove the
        /// entity from the context or the database.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> REP_Deleted
        {
            get
            {
                return _REP_Deleted;
            }
            set
            {
                OnREP_DeletedChanging(value);
                ReportPropertyChanging("REP_Deleted");
                _REP_Deleted = StructuralObject.SetValidValue(value, "REP_Deleted");
                ReportPropertyChanged("REP_Deleted");
                OnREP_DeletedChanged();
            }
        }
        private Nullable<global::System.DateTime> _REP_Deleted;
        partial void OnREP_DeletedChanging(Nullable<global::System.DateTime> value);
        partial void OnREP_DeletedChanged();
    
        /// <summary>
        /// A nullable DateTime assigned like any other property. Nothing in this class sets it on
        /// save, so it holds only what callers assign.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> REP_TimeStamp
        {
            get
            {
                return _REP_TimeStamp;
            }
            set
            {
                OnREP_TimeStampChanging(value);
                ReportPropertyChanging("REP_TimeStamp");
                // This is the last setter in the class. It follows the same hook, report, store,
                // report, hook order, so an unchanged assignment still counts as a change.
                _REP_TimeStamp = StructuralObject.SetValidValue(value, "REP_TimeStamp");
                ReportPropertyChanged("REP_TimeStamp");
                OnREP_TimeStampChanged();
            }
        }
        /// <summary>
        /// The backing field defaults to null for a new instance, including one made by
        /// CreateSECREP.
        /// </summary>
        private Nullable<global::System.DateTime> _REP_TimeStamp;
        /// <summary>
        /// An optional hook, like the other Changing hooks, that receives the incoming timestamp
        /// before the field is written.
        /// </summary>
        partial void OnREP_TimeStampChanging(Nullable<global::System.DateTime> value);
        partial void OnREP_TimeStampChanged();

        #endregion

    }

    #endregion
    
}
