using System;
using System.ComponentModel;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.Data.EF
{
    #region Entities
    #region REATX
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="WCMETAModel", Name="REATX")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class REATX : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new REATX object.
        /// </summary>
        /// <param name="rAX_PK">Initial value of the RAX_PK property.</param>
        /// <param name="rAX_Method_FK">Initial value of the RAX_Method_FK property.</param>
        /// <param name="rAX_Attribute_FK">Initial value of the RAX_Attribute_FK property.</param>
        public static REATX CreateREATX(global::System.Guid rAX_PK, global::System.Guid rAX_Method_FK, global::System.Guid rAX_Attribute_FK)
        {
            REATX rEATX = new REATX();
            rEATX.RAX_PK = rAX_PK;
            rEATX.RAX_Method_FK = rAX_Method_FK;
            rEATX.RAX_Attribute_FK = rAX_Attribute_FK;
            return rEATX;
        }

        #endregion

        #region Primitive Properties
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid RAX_PK
        {
            get
            {
                return _RAX_PK;
            }
            set
            {
                if (_RAX_PK != value)
                {
                    ReportPropertyChanging("RAX_PK");
                    _RAX_PK = StructuralObject.SetValidValue(value, "RAX_PK");
                    ReportPropertyChanged("RAX_PK");
                }
            }
        }
        private global::System.Guid _RAX_PK;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid RAX_Method_FK
        {
            get
            {
                return _RAX_Method_FK;
            }
            set
            {
                ReportPropertyChanging("RAX_Method_FK");
                _RAX_Method_FK = StructuralObject.SetValidValue(value, "RAX_Method_FK");
                ReportPropertyChanged("RAX_Method_FK");
            }
        }
        private global::System.Guid _RAX_Method_FK;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid RAX_Attribute_FK
        {
            get
            {
                return _RAX_Attribute_FK;
            }
            set
            {
                ReportPropertyChanging("RAX_Attribute_FK");
                _RAX_Attribute_FK = StructuralObject.SetValidValue(value, "RAX_Attribute_FK");
                ReportPropertyChanged("RAX_Attribute_FK");
            }
        }
        private global::System.Guid _RAX_Attribute_FK;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> RAX_TimeStamp
        {
            get
            {
                return _RAX_TimeStamp;
            }
            set
            {
                ReportPropertyChanging("RAX_TimeStamp");
                _RAX_TimeStamp = StructuralObject.SetValidValue(value, "RAX_TimeStamp");
                ReportPropertyChanged("RAX_TimeStamp");
            }
        }
        private Nullable<global::System.DateTime> _RAX_TimeStamp;

        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCMETAModel", "FK_REATX_REHABATTRIB", "REHABATTR")]
        public REHABATTR REHABATTR
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<REHABATTR>("WCMETAModel.FK_REATX_REHABATTRIB", "REHABATTR").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<REHABATTR>("WCMETAModel.FK_REATX_REHABATTRIB", "REHABATTR").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<REHABATTR> REHABATTRReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<REHABATTR>("WCMETAModel.FK_REATX_REHABATTRIB", "REHABATTR");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<REHABATTR>("WCMETAModel.FK_REATX_REHABATTRIB", "REHABATTR", value);
                }
            }
        }

        #endregion

        #region Methods
        #endregion
    }
    #endregion
    #region REHABATTR
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="WCMETAModel", Name="REHABATTR")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class REHABATTR : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new REHABATTR object.
        /// </summary>
        /// <param name="rA_PK">Initial value of the RA_PK property.</param>
        /// <param name="rA_TypeFlag">Initial value of the RA_TypeFlag property.</param>
        /// <param name="rA_Type">Initial value of the RA_Type property.</param>
        /// <param name="rA_Code">Initial value of the RA_Code property.</param>
        /// <param name="rA_Description">Initial value of the RA_Description property.</param>
        public static REHABATTR CreateREHABATTR(global::System.Guid rA_PK, global::System.Int64 rA_TypeFlag, global::System.String rA_Type, global::System.String rA_Code, global::System.String rA_Description)
        {
            REHABATTR rEHABATTR = new REHABATTR();
            rEHABATTR.RA_PK = rA_PK;
            rEHABATTR.RA_TypeFlag = rA_TypeFlag;
            rEHABATTR.RA_Type = rA_Type;
            rEHABATTR.RA_Code = rA_Code;
            rEHABATTR.RA_Description = rA_Description;
            return rEHABATTR;
        }

        #endregion

        #region Primitive Properties
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid RA_PK
        {
            get
            {
                return _RA_PK;
            }
            set
            {
                if (_RA_PK != value)
                {
                    ReportPropertyChanging("RA_PK");
                    _RA_PK = StructuralObject.SetValidValue(value, "RA_PK");
                    ReportPropertyChanged("RA_PK");
                }
            }
        }
        private global::System.Guid _RA_PK;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> RA_Rehab_FK
        {
            get
            {
                return _RA_Rehab_FK;
            }
            set
            {
                ReportPropertyChanging("RA_Rehab_FK");
                _RA_Rehab_FK = StructuralObject.SetValidValue(value, "RA_Rehab_FK");
                ReportPropertyChanged("RA_Rehab_FK");
            }
        }
        private Nullable<global::System.Guid> _RA_Rehab_FK;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int64 RA_TypeFlag
        {
            get
            {
                return _RA_TypeFlag;
            }
            set
            {
                ReportPropertyChanging("RA_TypeFlag");
                _RA_TypeFlag = StructuralObject.SetValidValue(value, "RA_TypeFlag");
                ReportPropertyChanged("RA_TypeFlag");
            }
        }
        private global::System.Int64 _RA_TypeFlag;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String RA_Type
        {
            get
            {
                return _RA_Type;
            }
            set
            {
                ReportPropertyChanging("RA_Type");
                _RA_Type = StructuralObject.SetValidValue(value, false, "RA_Type");
                ReportPropertyChanged("RA_Type");
            }
        }
        private global::System.String _RA_Type;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String RA_Code
        {
            get
            {
                return _RA_Code;
            }
            set
            {
                ReportPropertyChanging("RA_Code");
                _RA_Code = StructuralObject.SetValidValue(value, false, "RA_Code");
                ReportPropertyChanged("RA_Code");
            }
        }
        private global::System.String _RA_Code;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String RA_Description
        {
            get
            {
                return _RA_Description;
            }
            set
            {
                ReportPropertyChanging("RA_Description");
                _RA_Description = StructuralObject.SetValidValue(value, false, "RA_Description");
                ReportPropertyChanged("RA_Description");
            }
        }
        private global::System.String _RA_Description;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> RA_Quantity1
        {
            get
            {
                return _RA_Quantity1;
            }
            set
            {
                ReportPropertyChanging("RA_Quantity1");
                _RA_Quantity1 = StructuralObject.SetValidValue(value, "RA_Quantity1");
                ReportPropertyChanged("RA_Quantity1");
            }
        }
        private Nullable<global::System.Decimal> _RA_Quantity1;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> RA_Quantity2
        {
            get
            {
                return _RA_Quantity2;
            }
            set
            {
                ReportPropertyChanging("RA_Quantity2");
                _RA_Quantity2 = StructuralObject.SetValidValue(value, "RA_Quantity2");
                ReportPropertyChanged("RA_Quantity2");
            }
        }
        private Nullable<global::System.Decimal> _RA_Quantity2;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> RA_TableDir_REF
        {
            get
            {
                return _RA_TableDir_REF;
            }
            set
            {
                ReportPropertyChanging("RA_TableDir_REF");
                _RA_TableDir_REF = StructuralObject.SetValidValue(value, "RA_TableDir_REF");
                ReportPropertyChanged("RA_TableDir_REF");
            }
        }
        private Nullable<global::System.Guid> _RA_TableDir_REF;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String RA_Field
        {
            get
            {
                return _RA_Field;
            }
            set
            {
                ReportPropertyChanging("RA_Field");
                _RA_Field = StructuralObject.SetValidValue(value, true, "RA_Field");
                ReportPropertyChanged("RA_Field");
            }
        }
        private global::System.String _RA_Field;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String RA_Property
        {
            get
            {
                return _RA_Property;
            }
            set
            {
                ReportPropertyChanging("RA_Property");
                _RA_Property = StructuralObject.SetValidValue(value, true, "RA_Property");
                ReportPropertyChanged("RA_Property");
            }
        }
        private global::System.String _RA_Property;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String RA_FromInfo
        {
            get
            {
                return _RA_FromInfo;
            }
            set
            {
                ReportPropertyChanging("RA_FromInfo");
                _RA_FromInfo = StructuralObject.SetValidValue(value, true, "RA_FromInfo");
                ReportPropertyChanged("RA_FromInfo");
            }
        }
        private global::System.String _RA_FromInfo;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String RA_ToInfo
        {
            get
            {
                return _RA_ToInfo;
            }
            set
            {
                ReportPropertyChanging("RA_ToInfo");
                _RA_ToInfo = StructuralObject.SetValidValue(value, true, "RA_ToInfo");
                ReportPropertyChanged("RA_ToInfo");
            }
        }
        private global::System.String _RA_ToInfo;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> RA_Length
        {
            get
            {
                return _RA_Length;
            }
            set
            {
                ReportPropertyChanging("RA_Length");
                _RA_Length = StructuralObject.SetValidValue(value, "RA_Length");
                ReportPropertyChanged("RA_Length");
            }
        }
        private Nullable<global::System.Decimal> _RA_Length;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> RA_SortOrder
        {
            get
            {
                return _RA_SortOrder;
            }
            set
            {
                ReportPropertyChanging("RA_SortOrder");
                _RA_SortOrder = StructuralObject.SetValidValue(value, "RA_SortOrder");
                ReportPropertyChanged("RA_SortOrder");
            }
        }
        private Nullable<global::System.Int32> _RA_SortOrder;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> RA_SysData
        {
            get
            {
                return _RA_SysData;
            }
            set
            {
                ReportPropertyChanging("RA_SysData");
                _RA_SysData = StructuralObject.SetValidValue(value, "RA_SysData");
                ReportPropertyChanged("RA_SysData");
            }
        }
        private Nullable<global::System.Decimal> _RA_SysData;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> RA_Deleted
        {
            get
            {
                return _RA_Deleted;
            }
            set
            {
                ReportPropertyChanging("RA_Deleted");
                _RA_Deleted = StructuralObject.SetValidValue(value, "RA_Deleted");
                ReportPropertyChanged("RA_Deleted");
            }
        }
        private Nullable<global::System.DateTime> _RA_Deleted;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> RA_TimeStamp
        {
            get
            {
                return _RA_TimeStamp;
            }
            set
            {
                ReportPropertyChanging("RA_TimeStamp");
                _RA_TimeStamp = StructuralObject.SetValidValue(value, "RA_TimeStamp");
                ReportPropertyChanged("RA_TimeStamp");
            }
        }
        private Nullable<global::System.DateTime> _RA_TimeStamp;

        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCMETAModel", "FK_REATX_REHABATTRIB", "REATX")]
        public EntityCollection<REATX> REATX
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<REATX>("WCMETAModel.FK_REATX_REHABATTRIB", "REATX");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<REATX>("WCMETAModel.FK_REATX_REHABATTRIB", "REATX", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCMETAModel", "FK_REHABATTR_REHABILITATION", "REHABILITATION")]
        public REHABILITATION REHABILITATION
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<REHABILITATION>("WCMETAModel.FK_REHABATTR_REHABILITATION", "REHABILITATION").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<REHABILITATION>("WCMETAModel.FK_REHABATTR_REHABILITATION", "REHABILITATION").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<REHABILITATION> REHABILITATIONReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<REHABILITATION>("WCMETAModel.FK_REHABATTR_REHABILITATION", "REHABILITATION");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<REHABILITATION>("WCMETAModel.FK_REHABATTR_REHABILITATION", "REHABILITATION", value);
                }
            }
        }

        #endregion

        #region Methods
        #endregion
    }
    #endregion

    #endregion
}
