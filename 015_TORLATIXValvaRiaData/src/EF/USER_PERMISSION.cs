/*
 * Maps one USER_PERMISSION row of the WCSYSModel entity model to an Entity Framework EntityObject
 * with a Guid key, the Guid of a related USER, an integer key type, a boolean value, and nullable
 * sort order, decimal, deleted and timestamp columns. Callers build a new instance with
 * CreateUSER_PERMISSION, which fills the four non-nullable columns, then set the nullable ones
 * directly. Each scalar setter runs the same order of steps: a partial Changing hook,
 * ReportPropertyChanging, the store through StructuralObject.SetValidValue, ReportPropertyChanged,
 * and a partial Changed hook. Because of this, the object context's change tracking sees each
 * assignment. The USER and USERReference properties both work through one RelationshipManager
 * reference for the FK_USER_PERMISSION_USER association.
 */
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="WCSYSModel", Name="USER_PERMISSION")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class USER_PERMISSION : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new USER_PERMISSION object.
        /// </summary>
        /// <param name="uSERP_PK">Initial value of the USERP_PK property.</param>
        /// <param name="uSERP_User_FK">Initial value of the USERP_User_FK property.</param>
        /// <param name="uSERP_KeyType">Initial value of the USERP_KeyType property.</param>
        /// <param name="uSERP_Value">Initial value of the USERP_Value property.</param>
        public static USER_PERMISSION CreateUSER_PERMISSION(global::System.Guid uSERP_PK, global::System.Guid uSERP_User_FK, global::System.Int32 uSERP_KeyType, global::System.Boolean uSERP_Value)
        {
            // The nullable columns USERP_SortOrder, USERP_SysData, USERP_Deleted and
            // USERP_TimeStamp are not set here and stay null until they are assigned.
            USER_PERMISSION uSER_PERMISSION = new USER_PERMISSION();
            // Assigning through the properties rather than the fields runs the hooks and
            // notifications. For the key, passing Guid.Empty equals the field's default, so the
            // equality guard skips the setter body and the key simply stays Guid.Empty.
            uSER_PERMISSION.USERP_PK = uSERP_PK;
            uSER_PERMISSION.USERP_User_FK = uSERP_User_FK;
            uSER_PERMISSION.USERP_KeyType = uSERP_KeyType;
            uSER_PERMISSION.USERP_Value = uSERP_Value;
            return uSER_PERMISSION;
        }

        #endregion

        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid USERP_PK
        {
            get
            {
                return _USERP_PK;
            }
            set
            {
                // Only the key setter compares first, so assigning the current value raises no
                // Changing or Changed notification and calls neither partial hook.
                if (_USERP_PK != value)
                {
                    // The Changing hook runs before the store, so a partial implementation sees
                    // the incoming value while the old key is still in the field.
                    OnUSERP_PKChanging(value);
                    ReportPropertyChanging("USERP_PK");
                    // The value is stored between the two notifications, so change tracking can
                    // record both the old and the new value.
                    _USERP_PK = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("USERP_PK");
                    OnUSERP_PKChanged();
                }
            }
        }
        /// <summary>
        /// Backing field for USERP_User_FK. It is declared beside the key's field and is only read
        /// and written through that property here.
        /// </summary>
        private global::System.Guid _USERP_PK;
        private global::System.Guid _USERP_User_FK;
        /// <summary>
        /// These partial hooks do nothing unless another part of this partial class implements
        /// them. The same is true for every Changing and Changed pair below.
        /// </summary>
        partial void OnUSERP_PKChanging(global::System.Guid value);
        partial void OnUSERP_PKChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid USERP_User_FK
        {
            get
            {
                return _USERP_User_FK;
            }
            set
            {
                // Unlike the key setter, this one has no equality check, so assigning the same
                // Guid again still reports a change. The same holds for every scalar setter that
                // follows.
                OnUSERP_User_FKChanging(value);
                ReportPropertyChanging("USERP_User_FK");
                _USERP_User_FK = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("USERP_User_FK");
                OnUSERP_User_FKChanged();
            }
        }
        partial void OnUSERP_User_FKChanging(global::System.Guid value);
        partial void OnUSERP_User_FKChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 USERP_KeyType
        {
            get
            {
                return _USERP_KeyType;
            }
            set
            {
                // No range check is made here, so any Int32, including zero or a negative number,
                // is stored as given.
                OnUSERP_KeyTypeChanging(value);
                ReportPropertyChanging("USERP_KeyType");
                _USERP_KeyType = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("USERP_KeyType");
                OnUSERP_KeyTypeChanged();
            }
        }
        private global::System.Int32 _USERP_KeyType;
        partial void OnUSERP_KeyTypeChanging(global::System.Int32 value);
        partial void OnUSERP_KeyTypeChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean USERP_Value
        {
            get
            {
                return _USERP_Value;
            }
            set
            {
                OnUSERP_ValueChanging(value);
                ReportPropertyChanging("USERP_Value");
                _USERP_Value = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("USERP_Value");
                OnUSERP_ValueChanged();
            }
        }
        private global::System.Boolean _USERP_Value;
        partial void OnUSERP_ValueChanging(global::System.Boolean value);
        partial void OnUSERP_ValueChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> USERP_SortOrder
        {
            get
            {
                // Returns null when the column has no value, which is the case for any object made
                // by the factory until this is set.
                return _USERP_SortOrder;
            }
            set
            {
                OnUSERP_SortOrderChanging(value);
                ReportPropertyChanging("USERP_SortOrder");
                _USERP_SortOrder = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("USERP_SortOrder");
                OnUSERP_SortOrderChanged();
            }
        }
        private Nullable<global::System.Int32> _USERP_SortOrder;
        partial void OnUSERP_SortOrderChanging(Nullable<global::System.Int32> value);
        partial void OnUSERP_SortOrderChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> USERP_SysData
        {
            get
            {
                return _USERP_SysData;
            }
            set
            {
                OnUSERP_SysDataChanging(value);
                ReportPropertyChanging("USERP_SysData");
                // Passing null clears the stored decimal and still raises both notifications.
                _USERP_SysData = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("USERP_SysData");
                OnUSERP_SysDataChanged();
            }
        }
        private Nullable<global::System.Decimal> _USERP_SysData;
        partial void OnUSERP_SysDataChanging(Nullable<global::System.Decimal> value);
        partial void OnUSERP_SysDataChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> USERP_Deleted
        {
            get
            {
                return _USERP_Deleted;
            }
            set
            {
                // The hook receives the new nullable date, which may be null.
                OnUSERP_DeletedChanging(value);
                ReportPropertyChanging("USERP_Deleted");
                _USERP_Deleted = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("USERP_Deleted");
                OnUSERP_DeletedChanged();
            }
        }
        private Nullable<global::System.DateTime> _USERP_Deleted;
        partial void OnUSERP_DeletedChanging(Nullable<global::System.DateTime> value);
        partial void OnUSERP_DeletedChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> USERP_TimeStamp
        {
            get
            {
                return _USERP_TimeStamp;
            }
            set
            {
                // As with the other nullable columns, the hook is called even when the new value
                // equals the current one.
                OnUSERP_TimeStampChanging(value);
                ReportPropertyChanging("USERP_TimeStamp");
                _USERP_TimeStamp = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("USERP_TimeStamp");
                OnUSERP_TimeStampChanged();
            }
        }
        private Nullable<global::System.DateTime> _USERP_TimeStamp;
        partial void OnUSERP_TimeStampChanging(Nullable<global::System.DateTime> value);
        partial void OnUSERP_TimeStampChanged();

        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCSYSModel", "FK_USER_PERMISSION_USER", "USER")]
        public USER USER
        {
            get
            {
                // Looks up the reference for the FK_USER_PERMISSION_USER association in the USER
                // role and returns its Value. This is null when no related USER is attached or
                // loaded.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<USER>("WCSYSModel.FK_USER_PERMISSION_USER", "USER").Value;
            }
            // Setting Value changes the association through the RelationshipManager. This code
            // does not write USERP_User_FK itself.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<USER>("WCSYSModel.FK_USER_PERMISSION_USER", "USER").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<USER> USERReference
        {
            get
            {
                // Returns the same EntityReference that the USER property reads and writes, so the
                // related USER can be loaded or its key inspected through it.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<USER>("WCSYSModel.FK_USER_PERMISSION_USER", "USER");
            }
            set
            {
                // A null assignment is ignored and leaves the current reference in place. Only a
                // non-null reference is passed to InitializeRelatedReference.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<USER>("WCSYSModel.FK_USER_PERMISSION_USER", "USER", value);
                }
            }
        }

        #endregion
    
    }
}
