namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity;
    using System.Data.Entity.Core.Objects;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Data.Entity.Infrastructure;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    using System.Runtime.CompilerServices;
    using System.Collections.ObjectModel;
    #pragma warning disable 1591
    /// <summary>
    /// There are no comments for SECOBS_MD in the schema.
    /// </summary>
    /// <KeyProperties>
    /// MD_PK
    /// </KeyProperties>
    [EdmEntityTypeAttribute(NamespaceName="WCUSERModel", Name="SECOBS_MD")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class SECOBS_MD : EntityObject, IMetadata
    {
        #region JSON METADATA
        private JsonMetadataHelper _metadataHelper;
        private JsonMetadataHelper MetadataHelper
        {
            get
            {
                if (_metadataHelper == null)
                {
                    _metadataHelper = new JsonMetadataHelper(this);
                }
                return _metadataHelper;
            }
        }

        public T GetValue<T>(
            [CallerMemberName] string name = null)
            => MetadataHelper.GetValue<T>(name);
        public void SetValue<T>(
            T value,
            [CallerMemberName] string name = null)
            => MetadataHelper.SetValue(value, name);
        public ReadOnlyDictionary<string, object> GetValues() =>
            new ReadOnlyDictionary<string,
                object>(MetadataHelper.GetDictionary());
        #endregion
        #region Factory Method
        
        /// <summary>
        /// Create a new SECOBS_MD object.
        /// </summary>
        /// <param name="mD_PK">Initial value of the MD_PK property.</param>
        /// <param name="mD_Object_FK">Initial value of the MD_Object_FK property.</param>
        /// <param name="mD_Index">Initial value of the MD_Index property.</param>
        /// <param name="mD_Type">Initial value of the MD_Type property.</param>
        public static SECOBS_MD CreateSECOBS_MD(global::System.Guid mD_PK, global::System.Guid mD_Object_FK, global::System.Int32 mD_Index, global::System.Int32 mD_Type)
        {
            SECOBS_MD sECOBS_MD = new SECOBS_MD();
            sECOBS_MD.MD_PK = mD_PK;
            sECOBS_MD.MD_Object_FK = mD_Object_FK;
            sECOBS_MD.MD_Index = mD_Index;
            sECOBS_MD.MD_Type = mD_Type;
            return sECOBS_MD;
        }
        #endregion
        #region Primitive Properties
        
        /// <summary>
        /// There are no comments for Property MD_PK in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid MD_PK
        {
            get
            {
                return _MD_PK;
            }
            set
            {
                if (_MD_PK != value)
                {
                    ReportPropertyChanging("MD_PK");
                    _MD_PK = StructuralObject.SetValidValue(value, "MD_PK");
                    ReportPropertyChanged("MD_PK");
                }
            }
        }
        private global::System.Guid _MD_PK;
        
        /// <summary>
        /// There are no comments for Property MD_Object_FK in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid MD_Object_FK
        {
            get
            {
                return _MD_Object_FK;
            }
            set
            {
                ReportPropertyChanging("MD_Object_FK");
                _MD_Object_FK = StructuralObject.SetValidValue(value, "MD_Object_FK");
                ReportPropertyChanged("MD_Object_FK");
            }
        }
        private global::System.Guid _MD_Object_FK;
        
        /// <summary>
        /// There are no comments for Property MD_Index in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 MD_Index
        {
            get
            {
                return _MD_Index;
            }
            set
            {
                ReportPropertyChanging("MD_Index");
                _MD_Index = StructuralObject.SetValidValue(value, "MD_Index");
                ReportPropertyChanged("MD_Index");
            }
        }
        private global::System.Int32 _MD_Index;
        
        /// <summary>
        /// There are no comments for Property MD_Type in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 MD_Type
        {
            get
            {
                return _MD_Type;
            }
            set
            {
                ReportPropertyChanging("MD_Type");
                _MD_Type = StructuralObject.SetValidValue(value, "MD_Type");
                ReportPropertyChanged("MD_Type");
            }
        }
        private global::System.Int32 _MD_Type;
        
        /// <summary>
        /// There are no comments for Property MD_MetaData in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String MD_MetaData
        {
            get
            {
                return _MD_MetaData;
            }
            set
            {
                ReportPropertyChanging("MD_MetaData");
                _MD_MetaData = StructuralObject.SetValidValue(value, true, "MD_MetaData");
                ReportPropertyChanged("MD_MetaData");
            }
        }
        private global::System.String _MD_MetaData;
        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// There are no comments for SECOBS in the schema.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCUSERModel", "FK_SECOBS_MD_MD_Object_FK", "SECOBS")]
        public TORLATIX.ValvaRia.Data.EF.SECOBS SECOBS
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<TORLATIX.ValvaRia.Data.EF.SECOBS>("WCUSERModel.FK_SECOBS_MD_MD_Object_FK", "SECOBS").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<TORLATIX.ValvaRia.Data.EF.SECOBS>("WCUSERModel.FK_SECOBS_MD_MD_Object_FK", "SECOBS").Value = value;
            }
        }
        /// <summary>
        /// Deprecated Method for adding a new object to the SECOBS_MD in addition to setting the reference property in the SECOBS.
        /// </summary>
        [Browsable(false)]
        [DataMemberAttribute()]
        public EntityReference<TORLATIX.ValvaRia.Data.EF.SECOBS> SECOBSReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<TORLATIX.ValvaRia.Data.EF.SECOBS>("WCUSERModel.FK_SECOBS_MD_MD_Object_FK", "SECOBS");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<TORLATIX.ValvaRia.Data.EF.SECOBS>("WCUSERModel.FK_SECOBS_MD_MD_Object_FK", "SECOBS", value);
                }
            }
        }

        #endregion
    }

    #pragma warning restore 1591
}
