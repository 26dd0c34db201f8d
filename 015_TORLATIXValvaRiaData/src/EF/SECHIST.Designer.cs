namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>
    /// There are no comments for SECHIST in the schema.
    /// </summary>
    [global::System.Serializable()]
    [global::System.Data.Entity.Core.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="WCUSERModel", Name="SECHIST")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    public partial class SECHIST : global::System.Data.Entity.Core.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new SECHIST object.
        /// </summary>
        /// <param name="h_PK">Initial value of the H_PK property.</param>
        /// <param name="h_Section_FK">Initial value of the H_Section_FK property.</param>
        /// <param name="h_Type">Initial value of the H_Type property.</param>
        public static SECHIST CreateSECHIST(global::System.Guid h_PK, global::System.Guid h_Section_FK, string h_Type)
        {
            SECHIST sECHIST = new SECHIST();
            sECHIST.H_PK = h_PK;
            sECHIST.H_Section_FK = h_Section_FK;
            sECHIST.H_Type = h_Type;
            return sECHIST;
        }

        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// There are no comments for Property H_PK in the schema.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Guid H_PK
        {
            get
            {
                return _H_PK;
            }
            set
            {
                if (_H_PK != value)
                {
                    OnH_PKChanging(value);
                    ReportPropertyChanging("H_PK");
                    _H_PK = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, "H_PK");
                    ReportPropertyChanged("H_PK");
                    OnH_PKChanged();
                }
            }
        }
        private global::System.Guid _H_PK;
        partial void OnH_PKChanging(global::System.Guid value);
        partial void OnH_PKChanged();
    
        /// <summary>
        /// There are no comments for Property H_Section_FK in the schema.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Guid H_Section_FK
        {
            get
            {
                return _H_Section_FK;
            }
            set
            {
                OnH_Section_FKChanging(value);
                ReportPropertyChanging("H_Section_FK");
                _H_Section_FK = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, "H_Section_FK");
                ReportPropertyChanged("H_Section_FK");
                OnH_Section_FKChanged();
            }
        }
        private global::System.Guid _H_Section_FK;
        partial void OnH_Section_FKChanging(global::System.Guid value);
        partial void OnH_Section_FKChanged();
    
        /// <summary>
        /// There are no comments for Property H_Type in the schema.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string H_Type
        {
            get
            {
                return _H_Type;
            }
            set
            {
                OnH_TypeChanging(value);
                ReportPropertyChanging("H_Type");
                _H_Type = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false, "H_Type");
                ReportPropertyChanged("H_Type");
                OnH_TypeChanged();
            }
        }
        private string _H_Type;
        partial void OnH_TypeChanging(string value);
        partial void OnH_TypeChanged();
    
        /// <summary>
        /// There are no comments for Property H_ShortText in the schema.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string H_ShortText
        {
            get
            {
                return _H_ShortText;
            }
            set
            {
                OnH_ShortTextChanging(value);
                ReportPropertyChanging("H_ShortText");
                _H_ShortText = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "H_ShortText");
                ReportPropertyChanged("H_ShortText");
                OnH_ShortTextChanged();
            }
        }
        private string _H_ShortText;
        partial void OnH_ShortTextChanging(string value);
        partial void OnH_ShortTextChanged();
        
        /// <summary>
        /// There are no comments for Property H_Status in the schema.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string H_Status
        {
            get
            {
                return _H_Status;
            }
            set
            {
                OnH_StatusChanging(value);
                ReportPropertyChanging("H_Status");
                _H_Status = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "H_Status");
                ReportPropertyChanged("H_Status");
                OnH_StatusChanged();
            }
        }
        private string _H_Status;
        partial void OnH_StatusChanging(string value);
        partial void OnH_StatusChanged();
    
        /// <summary>
        /// There are no comments for Property H_EnteringDate in the schema.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> H_EnteringDate
        {
            get
            {
                return _H_EnteringDate;
            }
            set
            {
                OnH_EnteringDateChanging(value);
                ReportPropertyChanging("H_EnteringDate");
                _H_EnteringDate = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, "H_EnteringDate");
                ReportPropertyChanged("H_EnteringDate");
                OnH_EnteringDateChanged();
            }
        }
        private global::System.Nullable<global::System.DateTime> _H_EnteringDate;
        partial void OnH_EnteringDateChanging(global::System.Nullable<global::System.DateTime> value);
        partial void OnH_EnteringDateChanged();
    
        /// <summary>
        /// There are no comments for Property H_PersonEntering in the schema.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string H_PersonEntering
        {
            get
            {
                return _H_PersonEntering;
            }
            set
            {
                OnH_PersonEnteringChanging(value);
                ReportPropertyChanging("H_PersonEntering");
                _H_PersonEntering = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "H_PersonEntering");
                ReportPropertyChanged("H_PersonEntering");
                OnH_PersonEnteringChanged();
            }
        }
        private string _H_PersonEntering;
        partial void OnH_PersonEnteringChanging(string value);
        partial void OnH_PersonEnteringChanged();
    
        /// <summary>
        /// There are no comments for Property H_Concerning in the schema.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string H_Concerning
        {
            get
            {
                return _H_Concerning;
            }
            set
            {
                OnH_ConcerningChanging(value);
                ReportPropertyChanging("H_Concerning");
                _H_Concerning = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "H_Concerning");
                ReportPropertyChanged("H_Concerning");
                OnH_ConcerningChanged();
            }
        }
        private string _H_Concerning;
        partial void OnH_ConcerningChanging(string value);
        partial void OnH_ConcerningChanged();
    
        /// <summary>
        /// There are no comments for Property H_Responsible in the schema.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string H_Responsible
        {
            get
            {
                return _H_Responsible;
            }
            set
            {
                OnH_ResponsibleChanging(value);
                ReportPropertyChanging("H_Responsible");
                _H_Responsible = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "H_Responsible");
                ReportPropertyChanged("H_Responsible");
                OnH_ResponsibleChanged();
            }
        }
        private string _H_Responsible;
        partial void OnH_ResponsibleChanging(string value);
        partial void OnH_ResponsibleChanged();
    
        /// <summary>
        /// There are no comments for Property H_Contact_REF in the schema.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Guid> H_Contact_REF
        {
            get
            {
                return _H_Contact_REF;
            }
            set
            {
                OnH_Contact_REFChanging(value);
                ReportPropertyChanging("H_Contact_REF");
                _H_Contact_REF = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, "H_Contact_REF");
                ReportPropertyChanged("H_Contact_REF");
                OnH_Contact_REFChanged();
            }
        }
        private global::System.Nullable<global::System.Guid> _H_Contact_REF;
        partial void OnH_Contact_REFChanging(global::System.Nullable<global::System.Guid> value);
        partial void OnH_Contact_REFChanged();
    
        /// <summary>
        /// There are no comments for Property H_Memo in the schema.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string H_Memo
        {
            get
            {
                return _H_Memo;
            }
            set
            {
                OnH_MemoChanging(value);
                ReportPropertyChanging("H_Memo");
                _H_Memo = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "H_Memo");
                ReportPropertyChanged("H_Memo");
                OnH_MemoChanged();
            }
        }
        private string _H_Memo;
        partial void OnH_MemoChanging(string value);
        partial void OnH_MemoChanged();
    
        /// <summary>
        /// There are no comments for Property H_ValidThrough in the schema.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> H_ValidThrough
        {
            get
            {
                return _H_ValidThrough;
            }
            set
            {
                OnH_ValidThroughChanging(value);
                ReportPropertyChanging("H_ValidThrough");
                _H_ValidThrough = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, "H_ValidThrough");
                ReportPropertyChanged("H_ValidThrough");
                OnH_ValidThroughChanged();
            }
        }
        private global::System.Nullable<global::System.DateTime> _H_ValidThrough;
        partial void OnH_ValidThroughChanging(global::System.Nullable<global::System.DateTime> value);
        partial void OnH_ValidThroughChanged();
    
        /// <summary>
        /// There are no comments for Property H_SortOrder in the schema.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<int> H_SortOrder
        {
            get
            {
                return _H_SortOrder;
            }
            set
            {
                OnH_SortOrderChanging(value);
                ReportPropertyChanging("H_SortOrder");
                _H_SortOrder = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, "H_SortOrder");
                ReportPropertyChanged("H_SortOrder");
                OnH_SortOrderChanged();
            }
        }
        private global::System.Nullable<int> _H_SortOrder;
        partial void OnH_SortOrderChanging(global::System.Nullable<int> value);
        partial void OnH_SortOrderChanged();
    
        /// <summary>
        /// There are no comments for Property H_SysData in the schema.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<decimal> H_SysData
        {
            get
            {
                return _H_SysData;
            }
            set
            {
                OnH_SysDataChanging(value);
                ReportPropertyChanging("H_SysData");
                _H_SysData = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, "H_SysData");
                ReportPropertyChanged("H_SysData");
                OnH_SysDataChanged();
            }
        }
        private global::System.Nullable<decimal> _H_SysData;
        partial void OnH_SysDataChanging(global::System.Nullable<decimal> value);
        partial void OnH_SysDataChanged();
    
        /// <summary>
        /// There are no comments for Property H_Deleted in the schema.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> H_Deleted
        {
            get
            {
                return _H_Deleted;
            }
            set
            {
                OnH_DeletedChanging(value);
                ReportPropertyChanging("H_Deleted");
                _H_Deleted = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, "H_Deleted");
                ReportPropertyChanged("H_Deleted");
                OnH_DeletedChanged();
            }
        }
        private global::System.Nullable<global::System.DateTime> _H_Deleted;
        partial void OnH_DeletedChanging(global::System.Nullable<global::System.DateTime> value);
        partial void OnH_DeletedChanged();
    
        /// <summary>
        /// There are no comments for Property H_TimeStamp in the schema.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> H_TimeStamp
        {
            get
            {
                return _H_TimeStamp;
            }
            set
            {
                OnH_TimeStampChanging(value);
                ReportPropertyChanging("H_TimeStamp");
                _H_TimeStamp = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, "H_TimeStamp");
                ReportPropertyChanged("H_TimeStamp");
                OnH_TimeStampChanged();
            }
        }
        private global::System.Nullable<global::System.DateTime> _H_TimeStamp;
        partial void OnH_TimeStampChanging(global::System.Nullable<global::System.DateTime> value);
        partial void OnH_TimeStampChanged();

        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// There are no comments for SECTION in the schema.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("WCUSERModel", "FK_SECHIST_SECTION", "SECTION")]
        public SECTION SECTION
        {
            get
            {
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<SECTION>("WCUSERModel.FK_SECHIST_SECTION", "SECTION").Value;
            }
            set
            {
               ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<SECTION>("WCUSERModel.FK_SECHIST_SECTION", "SECTION").Value = value;
            }
        }
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Entity.Core.Objects.DataClasses.EntityReference<SECTION> SECTIONReference
        {
            get
            {
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<SECTION>("WCUSERModel.FK_SECHIST_SECTION", "SECTION");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<SECTION>("WCUSERModel.FK_SECHIST_SECTION", "SECTION", value);
                }
            }
        }

        #endregion
    }
}
