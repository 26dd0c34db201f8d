namespace TORLATIX.ValvaRia.Data.EF
{
    #region Models

    #region UGROUP_PERMISSION

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Entity.Core.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="WCSYSModel", Name="UGROUP_PERMISSION")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public partial class UGROUP_PERMISSION : global::System.Data.Entity.Core.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new UGROUP_PERMISSION object.
        /// </summary>
        /// <param name="uGP_PK">Initial value of the UGP_PK property.</param>
        /// <param name="uGP_UserGroup_FK">Initial value of the UGP_UserGroup_FK property.</param>
        /// <param name="uGP_KeyType">Initial value of the UGP_KeyType property.</param>
        /// <param name="uGP_Value">Initial value of the UGP_Value property.</param>
        public static UGROUP_PERMISSION CreateUGROUP_PERMISSION(global::System.Guid uGP_PK, global::System.Guid uGP_UserGroup_FK, global::System.Int32 uGP_KeyType, global::System.Boolean uGP_Value)
        {
            UGROUP_PERMISSION uGROUP_PERMISSION = new UGROUP_PERMISSION();
            uGROUP_PERMISSION.UGP_PK = uGP_PK;
            uGROUP_PERMISSION.UGP_UserGroup_FK = uGP_UserGroup_FK;
            uGROUP_PERMISSION.UGP_KeyType = uGP_KeyType;
            uGROUP_PERMISSION.UGP_Value = uGP_Value;
            return uGROUP_PERMISSION;
        }

        #endregion

        #region Primitive Properties
    
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Guid UGP_PK
        {
            get
            {
                return _UGP_PK;
            }
            set
            {
                if (_UGP_PK != value)
                {
                    OnUGP_PKChanging(value);
                    ReportPropertyChanging("UGP_PK");
                    _UGP_PK = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("UGP_PK");
                    OnUGP_PKChanged();
                }
            }
        }
        private global::System.Guid _UGP_PK;
        partial void OnUGP_PKChanging(global::System.Guid value);
        partial void OnUGP_PKChanged();
    
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Guid UGP_UserGroup_FK
        {
            get
            {
                return _UGP_UserGroup_FK;
            }
            set
            {
                OnUGP_UserGroup_FKChanging(value);
                ReportPropertyChanging("UGP_UserGroup_FK");
                _UGP_UserGroup_FK = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("UGP_UserGroup_FK");
                OnUGP_UserGroup_FKChanged();
            }
        }
        private global::System.Guid _UGP_UserGroup_FK;
        partial void OnUGP_UserGroup_FKChanging(global::System.Guid value);
        partial void OnUGP_UserGroup_FKChanged();
    
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 UGP_KeyType
        {
            get
            {
                return _UGP_KeyType;
            }
            set
            {
                OnUGP_KeyTypeChanging(value);
                ReportPropertyChanging("UGP_KeyType");
                _UGP_KeyType = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("UGP_KeyType");
                OnUGP_KeyTypeChanged();
            }
        }
        private global::System.Int32 _UGP_KeyType;
        partial void OnUGP_KeyTypeChanging(global::System.Int32 value);
        partial void OnUGP_KeyTypeChanged();
    
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Boolean UGP_Value
        {
            get
            {
                return _UGP_Value;
            }
            set
            {
                OnUGP_ValueChanging(value);
                ReportPropertyChanging("UGP_Value");
                _UGP_Value = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("UGP_Value");
                OnUGP_ValueChanged();
            }
        }
        private global::System.Boolean _UGP_Value;
        partial void OnUGP_ValueChanging(global::System.Boolean value);
        partial void OnUGP_ValueChanged();
    
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Int32> UGP_SortOrder
        {
            get
            {
                return _UGP_SortOrder;
            }
            set
            {
                OnUGP_SortOrderChanging(value);
                ReportPropertyChanging("UGP_SortOrder");
                _UGP_SortOrder = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("UGP_SortOrder");
                OnUGP_SortOrderChanged();
            }
        }
        private global::System.Nullable<global::System.Int32> _UGP_SortOrder;
        partial void OnUGP_SortOrderChanging(global::System.Nullable<global::System.Int32> value);
        partial void OnUGP_SortOrderChanged();
    
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> UGP_SysData
        {
            get
            {
                return _UGP_SysData;
            }
            set
            {
                OnUGP_SysDataChanging(value);
                ReportPropertyChanging("UGP_SysData");
                _UGP_SysData = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("UGP_SysData");
                OnUGP_SysDataChanged();
            }
        }
        private global::System.Nullable<global::System.Decimal> _UGP_SysData;
        partial void OnUGP_SysDataChanging(global::System.Nullable<global::System.Decimal> value);
        partial void OnUGP_SysDataChanged();
    
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> UGP_Deleted
        {
            get
            {
                return _UGP_Deleted;
            }
            set
            {
                OnUGP_DeletedChanging(value);
                ReportPropertyChanging("UGP_Deleted");
                _UGP_Deleted = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("UGP_Deleted");
                OnUGP_DeletedChanged();
            }
        }
        private global::System.Nullable<global::System.DateTime> _UGP_Deleted;
        partial void OnUGP_DeletedChanging(global::System.Nullable<global::System.DateTime> value);
        partial void OnUGP_DeletedChanged();
    
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> UGP_TimeStamp
        {
            get
            {
                return _UGP_TimeStamp;
            }
            set
            {
                OnUGP_TimeStampChanging(value);
                ReportPropertyChanging("UGP_TimeStamp");
                _UGP_TimeStamp = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("UGP_TimeStamp");
                OnUGP_TimeStampChanged();
            }
        }
        private global::System.Nullable<global::System.DateTime> _UGP_TimeStamp;
        partial void OnUGP_TimeStampChanging(global::System.Nullable<global::System.DateTime> value);
        partial void OnUGP_TimeStampChanged();

        #endregion

    
        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("WCSYSModel", "FK_UGROUP_PERMISSION_UGROUP", "UGROUP")]
        public UGROUP UGROUP
        {
            get
            {
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<UGROUP>("WCSYSModel.FK_UGROUP_PERMISSION_UGROUP", "UGROUP").Value;
            }
            set
            {
                ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<UGROUP>("WCSYSModel.FK_UGROUP_PERMISSION_UGROUP", "UGROUP").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Entity.Core.Objects.DataClasses.EntityReference<UGROUP> UGROUPReference
        {
            get
            {
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<UGROUP>("WCSYSModel.FK_UGROUP_PERMISSION_UGROUP", "UGROUP");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<UGROUP>("WCSYSModel.FK_UGROUP_PERMISSION_UGROUP", "UGROUP", value);
                }
            }
        }

        #endregion

    }

    #endregion

    #endregion

}
