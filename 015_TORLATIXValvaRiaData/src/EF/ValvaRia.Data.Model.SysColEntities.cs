/*
 * Defines two Entity Framework EntityObject types, SYSCOLCOND and SYSCOLEXT, mapped to entity
 * types of the WCSYSModel conceptual model and marked for both data-contract and binary
 * serialization. Each is built through a static factory that fills the non-nullable columns; the
 * nullable ones keep their default of null until a caller sets them. Every mapped property setter
 * runs the same sequence: a partial Changing hook, ReportPropertyChanging, SetValidValue into the
 * backing field, ReportPropertyChanged, then a partial Changed hook, so an ObjectContext change
 * tracker and property-change listeners see each write. Each class also carries one unmapped
 * string property and a TimeStamp property that forwards to its tracked timestamp column.
 */
namespace TORLATIX.ValvaRia.Data.EF
{
    #region Construktoren
    
    /// <summary>
    /// Kein Metadaten-Dokumentationsverfügbar.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    [global::System.Data.Entity.Core.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="WCSYSModel", Name="SYSCOLCOND")]
    public partial class SYSCOLCOND : global::System.Data.Entity.Core.Objects.DataClasses.EntityObject
    {
        #region Fabrikmethode
        
        /// <summary>
        /// Erstellen Sie ein neues SYSCOLCOND-Objekt.
        /// </summary>
        /// <param name="cOND_PK">Einstellung für die Eigenschaft COND_PK.</param>
        /// <param name="cOND_Extension_FK">Einstellung für die Eigenschaft COND_Extension_FK.</param>
        /// <param name="cOND_Bound_TableDir_FK">Einstellung für die Eigenschaft COND_Bound_TableDir_FK.</param>
        /// <param name="cOND_Bound_Column">Einstellung für die Eigenschaft COND_Bound_Column.</param>
        /// <param name="cOND_Operator">Einstellung für die Eigenschaft COND_Operator.</param>
        public static SYSCOLCOND CreateSYSCOLCOND(global::System.Guid cOND_PK, global::System.Guid cOND_Extension_FK, global::System.Guid cOND_Bound_TableDir_FK, global::System.String cOND_Bound_Column, global::System.String cOND_Operator)
        {
            // The factory builds the entity with the parameterless constructor and then assigns
            // each required column through its public setter, so the same validation and change
            // notifications apply as for any later assignment.
            SYSCOLCOND sYSCOLCOND = new SYSCOLCOND();
            // Only the five non-nullable columns are set here; COND_Value, COND_Linkage,
            // COND_SortOrder, COND_SysData, COND_Deleted and COND_TimeStamp stay null until
            // assigned, which their mappings allow.
            sYSCOLCOND.COND_PK = cOND_PK;
            sYSCOLCOND.COND_Extension_FK = cOND_Extension_FK;
            sYSCOLCOND.COND_Bound_TableDir_FK = cOND_Bound_TableDir_FK;
            // Both string parameters go through setters that pass false to SetValidValue, so
            // CreateSYSCOLCOND(pk, ext, tbl, null, "=") throws at this line and never returns a
            // half-filled object.
            sYSCOLCOND.COND_Bound_Column = cOND_Bound_Column;
            sYSCOLCOND.COND_Operator = cOND_Operator;
            return sYSCOLCOND;
        }
        #endregion
        #region Scalareigenschaften
        
        /// <summary>
        /// Kein Metadaten-Dokumentationsverfügbar.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        public global::System.Guid COND_PK
        {
            get
            {
                return _COND_PK;
            }
            set
            {
                // This key setter is the only one in SYSCOLCOND with an equality guard: assigning
                // the value it already holds does nothing, so no Changing or Changed notification
                // is raised and the hooks are not called.
                if (_COND_PK != value)
                {
                    // The partial hook runs before any state changes; with no implementation
                    // declared elsewhere in the partial class, the compiler drops this call
                    // entirely.
                    OnCOND_PKChanging(value);
                    // ReportPropertyChanging must precede the field write so the change tracker
                    // and PropertyChanging listeners observe the old value while it is still
                    // stored.
                    ReportPropertyChanging("COND_PK");
                    // For a Guid, SetValidValue returns the value to store; the result is kept in
                    // the private field that the getter reads back.
                    _COND_PK = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    // ReportPropertyChanged comes after the write, so listeners reading COND_PK in
                    // their handlers get the new key.
                    ReportPropertyChanged("COND_PK");
                    OnCOND_PKChanged();
                }
            }
        }
        /// <summary>
        /// Backing store for the entity key; writing it directly would skip the notifications
        /// raised by the COND_PK setter.
        /// </summary>
        private global::System.Guid _COND_PK;
    
        /// <summary>
        /// Kein Metadaten-Dokumentationsverfügbar.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.Guid COND_Extension_FK
        {
            get
            {
                return _COND_Extension_FK;
            }
            set
            {
                // Unlike the key setter there is no equality check here, so assigning the current
                // value still runs both hooks and reports a change for COND_Extension_FK.
                OnCOND_Extension_FKChanging(value);
                ReportPropertyChanging("COND_Extension_FK");
                _COND_Extension_FK = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("COND_Extension_FK");
                OnCOND_Extension_FKChanged();
            }
        }
        private global::System.Guid _COND_Extension_FK;
    
        /// <summary>
        /// Kein Metadaten-Dokumentationsverfügbar.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.Guid COND_Bound_TableDir_FK
        {
            get
            {
                return _COND_Bound_TableDir_FK;
            }
            set
            {
                // Same unguarded sequence as the other non-key setters: hook, report changing,
                // validated write, report changed, hook.
                OnCOND_Bound_TableDir_FKChanging(value);
                ReportPropertyChanging("COND_Bound_TableDir_FK");
                _COND_Bound_TableDir_FK = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("COND_Bound_TableDir_FK");
                OnCOND_Bound_TableDir_FKChanged();
            }
        }
        private global::System.Guid _COND_Bound_TableDir_FK;
    
        /// <summary>
        /// Kein Metadaten-Dokumentationsverfügbar.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.String COND_Bound_Column
        {
            get
            {
                return _COND_Bound_Column;
            }
            set
            {
                // Any string is accepted by the hook call; the null check only happens in
                // SetValidValue on the next step but one.
                OnCOND_Bound_ColumnChanging(value);
                ReportPropertyChanging("COND_Bound_Column");
                // The false argument declares the column non-nullable, so a null value makes
                // SetValidValue throw after ReportPropertyChanging has already been raised,
                // leaving the old value in the field.
                _COND_Bound_Column = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("COND_Bound_Column");
                OnCOND_Bound_ColumnChanged();
            }
        }
        private global::System.String _COND_Bound_Column;
    
        /// <summary>
        /// Kein Metadaten-Dokumentationsverfügbar.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.String COND_Operator
        {
            get
            {
                return _COND_Operator;
            }
            set
            {
                // COND_Operator follows the same non-nullable rule as COND_Bound_Column; a null
                // assignment throws instead of being stored.
                OnCOND_OperatorChanging(value);
                ReportPropertyChanging("COND_Operator");
                _COND_Operator = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("COND_Operator");
                OnCOND_OperatorChanged();
            }
        }
        private global::System.String _COND_Operator;
    
        /// <summary>
        /// Kein Metadaten-Dokumentationsverfügbar.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.String COND_Value
        {
            get
            {
                return _COND_Value;
            }
            set
            {
                OnCOND_ValueChanging(value);
                ReportPropertyChanging("COND_Value");
                // Here true is passed, matching IsNullable=true in the attribute, so null is
                // stored as a valid value.
                _COND_Value = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("COND_Value");
                OnCOND_ValueChanged();
            }
        }
        private global::System.String _COND_Value;
    
        /// <summary>
        /// Kein Metadaten-Dokumentationsverfügbar.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.String COND_Linkage
        {
            get
            {
                return _COND_Linkage;
            }
            set
            {
                OnCOND_LinkageChanging(value);
                ReportPropertyChanging("COND_Linkage");
                // Also nullable: null passes through SetValidValue unchanged and is kept in
                // _COND_Linkage.
                _COND_Linkage = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("COND_Linkage");
                OnCOND_LinkageChanged();
            }
        }
        private global::System.String _COND_Linkage;
    
        /// <summary>
        /// Kein Metadaten-Dokumentationsverfügbar.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Int32> COND_SortOrder
        {
            get
            {
                return _COND_SortOrder;
            }
            set
            {
                OnCOND_SortOrderChanging(value);
                ReportPropertyChanging("COND_SortOrder");
                // For a nullable Int32, a null value is stored as-is, so readers must check
                // HasValue before using the sort value.
                _COND_SortOrder = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("COND_SortOrder");
                OnCOND_SortOrderChanged();
            }
        }
        private global::System.Nullable<global::System.Int32> _COND_SortOrder;
    
        /// <summary>
        /// Kein Metadaten-Dokumentationsverfügbar.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Decimal> COND_SysData
        {
            get
            {
                return _COND_SysData;
            }
            set
            {
                OnCOND_SysDataChanging(value);
                ReportPropertyChanging("COND_SysData");
                // The nullable decimal is validated and stored in the same way as the other
                // nullable value-type columns.
                _COND_SysData = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("COND_SysData");
                OnCOND_SysDataChanged();
            }
        }
        private global::System.Nullable<global::System.Decimal> _COND_SysData;
    
        /// <summary>
        /// Kein Metadaten-Dokumentationsverfügbar.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.DateTime> COND_Deleted
        {
            get
            {
                return _COND_Deleted;
            }
            set
            {
                OnCOND_DeletedChanging(value);
                ReportPropertyChanging("COND_Deleted");
                // A null COND_Deleted is a valid stored value; the setter attaches no meaning to
                // null versus a date.
                _COND_Deleted = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("COND_Deleted");
                OnCOND_DeletedChanged();
            }
        }
        private global::System.Nullable<global::System.DateTime> _COND_Deleted;
    
        /// <summary>
        /// Kein Metadaten-Dokumentationsverfügbar.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.DateTime> COND_TimeStamp
        {
            get
            {
                return _COND_TimeStamp;
            }
            set
            {
                OnCOND_TimeStampChanging(value);
                ReportPropertyChanging("COND_TimeStamp");
                // Writes to COND_TimeStamp, direct or through the TimeStamp property further down,
                // all pass through this tracked path.
                _COND_TimeStamp = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("COND_TimeStamp");
                OnCOND_TimeStampChanged();
            }
        }
        private global::System.Nullable<global::System.DateTime> _COND_TimeStamp;
    
        /// <summary>
        /// Kein Metadaten-Dokumentationsverfügbar.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String V_COND_Field
        {
            // V_COND_Field has no EdmScalarProperty attribute and its accessors raise no
            // notifications, so EF neither maps nor tracks it; it holds a value in memory and is
            // carried by data-contract serialization through its DataMember attribute.
            get { return m_COND_Field; }
            set { m_COND_Field = value; }
        }
        private string m_COND_Field;
        
        /// <summary>
        /// TimeStamp stores nothing of its own: get and set forward to COND_TimeStamp, so setting
        /// it raises the COND_TimeStamp notifications and hooks, not ones named TimeStamp.
        /// </summary>
        public global::System.Nullable<global::System.DateTime> TimeStamp
        {
            get { return COND_TimeStamp; }
            set { COND_TimeStamp = value; }
        }
        #endregion
        #region Partielle Methoden

        /// <summary>
        /// Partial method declarations for the Changing and Changed hooks called by every setter
        /// above; each Changing hook receives the incoming value before validation, and any left
        /// without an implementation compiles away.
        /// </summary>
        partial void OnCOND_PKChanging(global::System.Guid value);
        partial void OnCOND_PKChanged();
        partial void OnCOND_Extension_FKChanging(global::System.Guid value);
        partial void OnCOND_Extension_FKChanged();
        partial void OnCOND_Bound_TableDir_FKChanging(global::System.Guid value);
        partial void OnCOND_Bound_TableDir_FKChanged();
        partial void OnCOND_Bound_ColumnChanging(global::System.String value);
        partial void OnCOND_Bound_ColumnChanged();
        partial void OnCOND_OperatorChanging(global::System.String value);
        partial void OnCOND_OperatorChanged();
        partial void OnCOND_ValueChanging(global::System.String value);
        partial void OnCOND_ValueChanged();
        partial void OnCOND_LinkageChanging(global::System.String value);
        partial void OnCOND_LinkageChanged();
        partial void OnCOND_SortOrderChanging(global::System.Nullable<global::System.Int32> value);
        partial void OnCOND_SortOrderChanged();
        partial void OnCOND_SysDataChanging(global::System.Nullable<global::System.Decimal> value);
        partial void OnCOND_SysDataChanged();
        partial void OnCOND_DeletedChanging(global::System.Nullable<global::System.DateTime> value);
        partial void OnCOND_DeletedChanged();
        partial void OnCOND_TimeStampChanging(global::System.Nullable<global::System.DateTime> value);
        partial void OnCOND_TimeStampChanged();

        #endregion

    }
    
    /// <summary>
    /// Kein Metadaten-Dokumentationsverfügbar.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    [global::System.Data.Entity.Core.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="WCSYSModel", Name="SYSCOLEXT")]
    public partial class SYSCOLEXT : global::System.Data.Entity.Core.Objects.DataClasses.EntityObject
    {
        #region Fabrikmethode
        
        /// <summary>
        /// Erstellen Sie ein neues SYSCOLEXT-Objekt.
        /// </summary>
        /// <param name="eXT_PK">Einstellung für die Eigenschaft EXT_PK.</param>
        /// <param name="eXT_Column_FK">Einstellung für die Eigenschaft EXT_Column_FK.</param>
        /// <param name="eXT_Type">Einstellung für die Eigenschaft EXT_Type.</param>
        /// <param name="eXT_Property">Einstellung für die Eigenschaft EXT_Property.</param>
        /// <param name="eXT_Operator">Einstellung für die Eigenschaft EXT_Operator.</param>
        public static SYSCOLEXT CreateSYSCOLEXT(global::System.Guid eXT_PK, global::System.Guid eXT_Column_FK, global::System.String eXT_Type, global::System.String eXT_Property, global::System.String eXT_Operator)
        {
            // Same pattern as CreateSYSCOLCOND: the five required columns are assigned through
            // their setters, and the remaining ones, including the nullable EXT_Template_FK, start
            // as null.
            SYSCOLEXT sYSCOLEXT = new SYSCOLEXT();
            sYSCOLEXT.EXT_PK = eXT_PK;
            sYSCOLEXT.EXT_Column_FK = eXT_Column_FK;
            // EXT_Type, EXT_Property and EXT_Operator are non-nullable strings, so passing null
            // for any of them throws during construction.
            sYSCOLEXT.EXT_Type = eXT_Type;
            sYSCOLEXT.EXT_Property = eXT_Property;
            sYSCOLEXT.EXT_Operator = eXT_Operator;
            return sYSCOLEXT;
        }
        #endregion
        #region Scalareigenschaften
        
        /// <summary>
        /// Kein Metadaten-Dokumentationsverfügbar.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        public global::System.Guid EXT_PK
        {
            get
            {
                return _EXT_PK;
            }
            set
            {
                // As with COND_PK, the key setter returns without notifying when the new Guid
                // equals the stored one.
                if (_EXT_PK != value)
                {
                    OnEXT_PKChanging(value);
                    ReportPropertyChanging("EXT_PK");
                    // The key value is stored only after ReportPropertyChanging has been raised
                    // for EXT_PK.
                    _EXT_PK = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("EXT_PK");
                    OnEXT_PKChanged();
                }
            }
        }
        private global::System.Guid _EXT_PK;
    
        /// <summary>
        /// Kein Metadaten-Dokumentationsverfügbar.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Guid> EXT_Template_FK
        {
            get
            {
                return _EXT_Template_FK;
            }
            set
            {
                // EXT_Template_FK is a Nullable Guid, so unlike the other foreign-key columns in
                // both classes, null is an accepted value here.
                OnEXT_Template_FKChanging(value);
                ReportPropertyChanging("EXT_Template_FK");
                _EXT_Template_FK = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("EXT_Template_FK");
                OnEXT_Template_FKChanged();
            }
        }
        private global::System.Nullable<global::System.Guid> _EXT_Template_FK;
    
        /// <summary>
        /// Kein Metadaten-Dokumentationsverfügbar.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.Guid EXT_Column_FK
        {
            get
            {
                return _EXT_Column_FK;
            }
            set
            {
                // EXT_Column_FK is a plain Guid and cannot be null; an unset value stays
                // Guid.Empty, which passes validation like any other Guid.
                OnEXT_Column_FKChanging(value);
                ReportPropertyChanging("EXT_Column_FK");
                _EXT_Column_FK = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("EXT_Column_FK");
                OnEXT_Column_FKChanged();
            }
        }
        private global::System.Guid _EXT_Column_FK;
    
        /// <summary>
        /// Kein Metadaten-Dokumentationsverfügbar.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.String EXT_Type
        {
            get
            {
                return _EXT_Type;
            }
            set
            {
                OnEXT_TypeChanging(value);
                ReportPropertyChanging("EXT_Type");
                // The false flag enforces the non-null rule from the attribute on EXT_Type.
                _EXT_Type = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("EXT_Type");
                OnEXT_TypeChanged();
            }
        }
        private global::System.String _EXT_Type;
    
        /// <summary>
        /// Kein Metadaten-Dokumentationsverfügbar.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.String EXT_Property
        {
            get
            {
                return _EXT_Property;
            }
            set
            {
                OnEXT_PropertyChanging(value);
                ReportPropertyChanging("EXT_Property");
                _EXT_Property = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("EXT_Property");
                OnEXT_PropertyChanged();
            }
        }
        private global::System.String _EXT_Property;
    
        /// <summary>
        /// Kein Metadaten-Dokumentationsverfügbar.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.String EXT_Operator
        {
            get
            {
                return _EXT_Operator;
            }
            set
            {
                OnEXT_OperatorChanging(value);
                ReportPropertyChanging("EXT_Operator");
                // EXT_Operator is non-nullable, unlike COND_Operator's sibling COND_Value; a null
                // assignment throws here.
                _EXT_Operator = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("EXT_Operator");
                OnEXT_OperatorChanged();
            }
        }
        private global::System.String _EXT_Operator;
    
        /// <summary>
        /// Kein Metadaten-Dokumentationsverfügbar.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.String EXT_Value
        {
            get
            {
                return _EXT_Value;
            }
            set
            {
                OnEXT_ValueChanging(value);
                ReportPropertyChanging("EXT_Value");
                // Passing true lets EXT_Value hold null, as its mapping declares.
                _EXT_Value = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("EXT_Value");
                OnEXT_ValueChanged();
            }
        }
        private global::System.String _EXT_Value;
    
        /// <summary>
        /// Kein Metadaten-Dokumentationsverfügbar.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Int64> EXT_Control
        {
            get
            {
                return _EXT_Control;
            }
            set
            {
                OnEXT_ControlChanging(value);
                ReportPropertyChanging("EXT_Control");
                // EXT_Control is a nullable 64-bit integer; null is stored directly without
                // conversion.
                _EXT_Control = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("EXT_Control");
                OnEXT_ControlChanged();
            }
        }
        private global::System.Nullable<global::System.Int64> _EXT_Control;
    
        /// <summary>
        /// Kein Metadaten-Dokumentationsverfügbar.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Int32> EXT_SortOrder
        {
            get
            {
                return _EXT_SortOrder;
            }
            set
            {
                OnEXT_SortOrderChanging(value);
                ReportPropertyChanging("EXT_SortOrder");
                // EXT_SortOrder has the same nullable Int32 shape as COND_SortOrder in the other
                // class.
                _EXT_SortOrder = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("EXT_SortOrder");
                OnEXT_SortOrderChanged();
            }
        }
        private global::System.Nullable<global::System.Int32> _EXT_SortOrder;
    
        /// <summary>
        /// Kein Metadaten-Dokumentationsverfügbar.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Decimal> EXT_SysData
        {
            get
            {
                return _EXT_SysData;
            }
            set
            {
                OnEXT_SysDataChanging(value);
                ReportPropertyChanging("EXT_SysData");
                // The nullable decimal column is stored through the same validated, notifying path
                // as the other scalar columns.
                _EXT_SysData = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("EXT_SysData");
                OnEXT_SysDataChanged();
            }
        }
        private global::System.Nullable<global::System.Decimal> _EXT_SysData;
    
        /// <summary>
        /// Kein Metadaten-Dokumentationsverfügbar.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.DateTime> EXT_Deleted
        {
            get
            {
                return _EXT_Deleted;
            }
            set
            {
                OnEXT_DeletedChanging(value);
                ReportPropertyChanging("EXT_Deleted");
                // EXT_Deleted accepts null or any DateTime; the setter applies no range check of
                // its own.
                _EXT_Deleted = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("EXT_Deleted");
                OnEXT_DeletedChanged();
            }
        }
        private global::System.Nullable<global::System.DateTime> _EXT_Deleted;
    
        /// <summary>
        /// Kein Metadaten-Dokumentationsverfügbar.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.DateTime> EXT_TimeStamp
        {
            get
            {
                return _EXT_TimeStamp;
            }
            set
            {
                OnEXT_TimeStampChanging(value);
                ReportPropertyChanging("EXT_TimeStamp");
                // Both EXT_TimeStamp and the TimeStamp forwarder below reach the backing field
                // through this setter.
                _EXT_TimeStamp = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("EXT_TimeStamp");
                OnEXT_TimeStampChanged();
            }
        }
        private global::System.Nullable<global::System.DateTime> _EXT_TimeStamp;
        /// <summary>
        /// Kein Metadaten-Dokumentationsverfügbar.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String V_EXT_Field
        {
            // V_EXT_Field mirrors V_COND_Field: a plain field-backed property outside the EDM
            // mapping, with no change reporting, that only data-contract serialization carries
            // along.
            get { return m_EXT_Field; }
            set { m_EXT_Field = value; }
        }
        private string m_EXT_Field;
        
        /// <summary>
        /// Forwards to EXT_TimeStamp, giving SYSCOLEXT the same TimeStamp signature as SYSCOLCOND;
        /// change events name EXT_TimeStamp.
        /// </summary>
        public global::System.Nullable<global::System.DateTime> TimeStamp
        {
            get { return EXT_TimeStamp; }
            set { EXT_TimeStamp = value; }
        }
        #endregion
        #region Partielle Methoden

        /// <summary>
        /// Hook declarations for SYSCOLEXT's setters; an implementation added in another part of
        /// the partial class runs before and after each tracked write.
        /// </summary>
        partial void OnEXT_PKChanging(global::System.Guid value);
        partial void OnEXT_PKChanged();
        partial void OnEXT_Template_FKChanging(global::System.Nullable<global::System.Guid> value);
        partial void OnEXT_Template_FKChanged();
        partial void OnEXT_Column_FKChanging(global::System.Guid value);
        partial void OnEXT_Column_FKChanged();
        partial void OnEXT_TypeChanging(global::System.String value);
        partial void OnEXT_TypeChanged();
        partial void OnEXT_PropertyChanging(global::System.String value);
        partial void OnEXT_PropertyChanged();
        partial void OnEXT_OperatorChanging(global::System.String value);
        partial void OnEXT_OperatorChanged();
        partial void OnEXT_ValueChanging(global::System.String value);
        partial void OnEXT_ValueChanged();
        partial void OnEXT_ControlChanging(global::System.Nullable<global::System.Int64> value);
        partial void OnEXT_ControlChanged();
        partial void OnEXT_SortOrderChanging(global::System.Nullable<global::System.Int32> value);
        partial void OnEXT_SortOrderChanged();
        partial void OnEXT_SysDataChanging(global::System.Nullable<global::System.Decimal> value);
        partial void OnEXT_SysDataChanged();
        partial void OnEXT_DeletedChanging(global::System.Nullable<global::System.DateTime> value);
        partial void OnEXT_DeletedChanged();
        partial void OnEXT_TimeStampChanging(global::System.Nullable<global::System.DateTime> value);
        partial void OnEXT_TimeStampChanged();

        #endregion

    }

    #endregion

}
