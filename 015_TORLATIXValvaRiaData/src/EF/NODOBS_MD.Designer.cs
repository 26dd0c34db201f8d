using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.Data.EF
{
    #region Entities
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="WCUSERModel", Name="NODOBS_MD")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class NODOBS_MD : EntityObject, IMetadata
    {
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

        public T GetValue<T>([CallerMemberName] string name = null)
        {
            return MetadataHelper.GetValue<T>(name);
        }

        public void SetValue<T>(T value, [CallerMemberName] string name = null)
        {
            MetadataHelper.SetValue<T>(value, name);
        }

        public ReadOnlyDictionary<string, object> GetValues()
        {
            return new ReadOnlyDictionary<string, object>(MetadataHelper.GetDictionary());
        }

        private System.Guid _MD_PK;
        private System.Guid _MD_Object_FK;
        private int _MD_Index;
        private int _MD_Type;
        private global::System.String _MD_MetaData;

        /// <summary>
        /// Create a new NODOBS_MD object.
        /// </summary>
        /// <param name="mD_PK">Initial value of the MD_PK property.</param>
        /// <param name="mD_Object_FK">Initial value of the MD_Object_FK property.</param>
        /// <param name="mD_Index">Initial value of the MD_Index property.</param>
        /// <param name="mD_Type">Initial value of the MD_Type property.</param>
        public static NODOBS_MD CreateNODOBS_MD(global::System.Guid mD_PK, global::System.Guid mD_Object_FK, global::System.Int32 mD_Index, global::System.Int32 mD_Type)
        {
            NODOBS_MD nODOBS_MD = new NODOBS_MD();
            nODOBS_MD.MD_PK = mD_PK;
            nODOBS_MD.MD_Object_FK = mD_Object_FK;
            nODOBS_MD.MD_Index = mD_Index;
            nODOBS_MD.MD_Type = mD_Type;
            return nODOBS_MD;
        }

        /// <summary>
        /// No Metadata Documentation available.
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

        /// <summary>
        /// No Metadata Documentation available.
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

        /// <summary>
        /// No Metadata Documentation available.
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

        /// <summary>
        /// No Metadata Documentation available.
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

        /// <summary>
        /// No Metadata Documentation available.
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

        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCUSERModel", "FK_NODOBS_MD_MD_Object_FK", "NODOBS")]
        public NODOBS NODOBS
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<NODOBS>("WCUSERModel.FK_NODOBS_MD_MD_Object_FK", "NODOBS").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<NODOBS>("WCUSERModel.FK_NODOBS_MD_MD_Object_FK", "NODOBS").Value = value;
            }
        }
        /// <summary>
        /// Hier sind keine Metadaten verfügbar.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public global::System.Data.Entity.Core.Objects.DataClasses.EntityReference<NODOBS> NODOBSReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<NODOBS>("WCUSERModel.FK_NODOBS_MD_MD_Object_FK", "NODOBS");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<NODOBS>("WCUSERModel.FK_NODOBS_MD_MD_Object_FK", "NODOBS", value);
                }
            }
        }

        #endregion

    }


    #endregion
}
