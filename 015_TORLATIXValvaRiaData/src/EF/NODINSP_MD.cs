/*
 * Entity Framework ObjectContext entity for one metadata row belonging to a NODINSP record,
 * holding a key, the owning object's foreign key, an index, a type and an optional metadata
 * string. Scalar setters wrap each assignment in change notifications so the context can track
 * edits. The navigation properties reach the related NODINSP through the relationship manager
 * under one shared relationship name. GetValue, SetValue and GetValues hand off to a
 * JsonMetadataHelper that is created lazily and bound to this instance, keyed by the calling
 * member's name.
 */
using System;
using System.ComponentModel;
using System.Data.Entity;
using System.Data.Entity.Core.EntityClient;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using TORLATIX.ValvaRia.Data.EF;
using System.Runtime.CompilerServices;
using System.Collections.ObjectModel;
namespace TORLATIX.ValvaRia.Data.EF
{
    [EdmEntityTypeAttribute(NamespaceName="WCUSERModel", Name="NODINSP_MD")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class NODINSP_MD : EntityObject, IMetadata
    {
        /// <summary>
        /// Stays null until MetadataHelper is first read, then holds the one helper reused for this
        /// entity.
        /// </summary>
        private JsonMetadataHelper _metadataHelper;

        #region MetadataAccess

        /// <summary>
        /// Metadata access helper object.
        /// </summary>
        private JsonMetadataHelper MetadataHelper
        {
            get
            {
                // The helper is built on first use, so entities that never touch metadata values
                // never create one.
                if (_metadataHelper == null)
                {
                    _metadataHelper = new JsonMetadataHelper(this);
                }
                return _metadataHelper;
            }
        }
        /// <summary>
        /// Gets the property value from the metadata.
        /// </summary>
        /// <returns>The value of the property, or the default value if no specific value was set.</returns>
        public T GetValue<T>([CallerMemberName] string name = null)
        {
            // With name omitted, CallerMemberName supplies the caller's name, so a property Foo
            // whose getter calls GetValue<int>() looks up "Foo".
            return MetadataHelper.GetValue<T>(name);
        }

        /// <summary>
        /// Sets the property value in the metadata.
        /// </summary>
        public void SetValue<T>(T value, [CallerMemberName] string name = null)
        {
            MetadataHelper.SetValue(value, name);
        }

        /// <summary>
        /// Gets the values from the metadata.
        /// </summary>
        /// <returns>A dictionary containing all values.</returns>
        public ReadOnlyDictionary<string, object> GetValues()
        {
            // The read-only wrapper stops callers from adding, removing or replacing entries
            // through the returned object.
            return new ReadOnlyDictionary<string, object>(MetadataHelper.GetDictionary());
        }

        #endregion

        #region Factory Method
    
        /// <summary>
        /// Create a new NODINSP_MD object.
        /// </summary>
        /// <param name="mD_PK">Initial value of the MD_PK property.</param>
        /// <param name="mD_Object_FK">Initial value of the MD_Object_FK property.</param>
        /// <param name="mD_Index">Initial value of the MD_Index property.</param>
        /// <param name="mD_Type">Initial value of the MD_Type property.</param>
        public static NODINSP_MD CreateNODINSP_MD(global::System.Guid mD_PK, global::System.Guid mD_Object_FK, global::System.Int32 mD_Index, global::System.Int32 mD_Type)
        {
            // Only the four non-nullable scalars are set here, so MD_MetaData stays null and no
            // NODINSP is linked.
            NODINSP_MD nODINSP_MD = new NODINSP_MD();
            nODINSP_MD.MD_PK = mD_PK;
            nODINSP_MD.MD_Object_FK = mD_Object_FK;
            nODINSP_MD.MD_Index = mD_Index;
            nODINSP_MD.MD_Type = mD_Type;
            return nODINSP_MD;
        }

        #endregion
        #region Primitive Properties
    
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
                // Only the key setter skips equal values; the other setters report a change even
                // when the value is unchanged.
                if (_MD_PK != value)
                {
                    // The Changing and Changed calls bracket the assignment so the state manager
                    // records the property as modified.
                    ReportPropertyChanging("MD_PK");
                    _MD_PK = StructuralObject.SetValidValue(value, "MD_PK");
                    ReportPropertyChanged("MD_PK");
                }
            }
        }
        private global::System.Guid _MD_PK;
    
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
                // No equality check here, so assigning the current value still marks the property
                // as modified.
                ReportPropertyChanging("MD_Object_FK");
                _MD_Object_FK = StructuralObject.SetValidValue(value, "MD_Object_FK");
                ReportPropertyChanged("MD_Object_FK");
            }
        }
        private global::System.Guid _MD_Object_FK;
    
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
                // The true argument allows null, matching IsNullable=true on this column; the
                // non-nullable settings would reject null.
                _MD_MetaData = StructuralObject.SetValidValue(value, true, "MD_MetaData");
                ReportPropertyChanged("MD_MetaData");
            }
        }
        private global::System.String _MD_MetaData;

        #endregion

    
        #region Navigation Properties
    
        /// <summary>
        /// XML and SOAP serializers skip this property, while the data contract serializer keeps
        /// it; IsReference=true on the class preserves shared references.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCUSERModel", "FK_NODINSP_MD_MD_Object_FK", "NODINSP")]
        public NODINSP NODINSP
        {
            get
            {
                // Value is null when the related NODINSP is not loaded or not present.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<NODINSP>("WCUSERModel.FK_NODINSP_MD_MD_Object_FK", "NODINSP").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<NODINSP>("WCUSERModel.FK_NODINSP_MD_MD_Object_FK", "NODINSP").Value = value;
            }
        }
        /// <summary>
        /// Hidden from designer property grids but still serialized by data contract.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<NODINSP> NODINSPReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<NODINSP>("WCUSERModel.FK_NODINSP_MD_MD_Object_FK", "NODINSP");
            }
            set
            {
                // A null assignment is ignored and the existing reference stays; a non-null one is
                // attached through InitializeRelatedReference rather than assigned directly.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<NODINSP>("WCUSERModel.FK_NODINSP_MD_MD_Object_FK", "NODINSP", value);
                }
            }
        }

        #endregion

    }
}
