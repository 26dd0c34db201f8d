/*
 * Holds one row of the WCUSERModel SECOBSMM_MD entity for Entity Framework's ObjectContext change
 * tracking: a key, a link to its owning SECOBSMM, an index, a type code and an optional metadata
 * string. Each scalar setter wraps the store in ReportPropertyChanging and ReportPropertyChanged
 * so the context sees the edit. The SECOBSMM and SECOBSMMReference navigation properties both
 * resolve the same FK_SECOBSMM_MD_MD_Object_FK association through the RelationshipManager. Named
 * values are read and written through a JsonMetadataHelper that is built for this entity on first
 * use.
 */
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity;
    using System.Data.Entity.Core.Objects;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Data.Entity.Infrastructure;
    using System.Xml.Serialization;
    using System.Runtime.Serialization;
        using System.Collections.ObjectModel;
    using System.Runtime.CompilerServices;
    
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="WCUSERModel", Name="SECOBSMM_MD")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class SECOBSMM_MD : EntityObject, IMetadata
    {
        /// <summary>
        /// Stays null until MetadataHelper is first read, so entities that never touch named values
        /// never build a helper.
        /// </summary>
        private JsonMetadataHelper _metadataHelper;

        /// <summary>
        /// The first access builds the helper with this entity and caches it in the field. Later
        /// calls reuse the same instance and any state it holds.
        /// </summary>
        private JsonMetadataHelper MetadataHelper =>
            _metadataHelper ?? (_metadataHelper = new JsonMetadataHelper(this));

        /// <summary>
        /// When a property accessor calls this with no name, the compiler fills in the caller's
        /// name. For example, a getter of a property called Color reads the key "Color".
        /// </summary>
        public T GetValue<T>([CallerMemberName] string name = null) =>
            MetadataHelper.GetValue<T>(name);

        /// <summary>
        /// The name defaults to the calling member in the same way. A setter of Color therefore
        /// writes under "Color".
        /// </summary>
        public void SetValue<T>(T value, [CallerMemberName] string name = null) =>
            MetadataHelper.SetValue(value, name);

        /// <summary>
        /// Wraps the helper's dictionary in a ReadOnlyDictionary, so callers cannot add or change
        /// entries through the returned object.
        /// </summary>
        public ReadOnlyDictionary<string, object> GetValues() =>
            new ReadOnlyDictionary<string, object>(MetadataHelper.GetDictionary());

    /// <summary>
        /// Create a new SECOBSMM_MD object.
        /// </summary>
        /// <param name="mD_PK">Initial value of the MD_PK property.</param>
        /// <param name="mD_Object_FK">Initial value of the MD_Object_FK property.</param>
        /// <param name="mD_Index">Initial value of the MD_Index property.</param>
        /// <param name="mD_Type">Initial value of the MD_Type property.</param>
        public static SECOBSMM_MD CreateSECOBSMM_MD(global::System.Guid mD_PK, global::System.Guid mD_Object_FK, global::System.Int32 mD_Index, global::System.Int32 mD_Type)
        {
            // Sets only the four non-nullable columns, and each assignment raises change
            // notifications. MD_MetaData stays null, and no SECOBSMM relation is set.
            return new SECOBSMM_MD {MD_PK = mD_PK, MD_Object_FK = mD_Object_FK, MD_Index = mD_Index, MD_Type = mD_Type};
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
                // Only the key setter skips an unchanged value. The other setters report a change
                // even when the same value is assigned again.
                if (_MD_PK != value)
                {
                    ReportPropertyChanging("MD_PK");
                    // Between the two reports, SetValidValue checks the value against the column
                    // rules and returns the value to store.
                    _MD_PK = StructuralObject.SetValidValue(value, "MD_PK");
                    ReportPropertyChanged("MD_PK");
                }
            }
        }
        private global::System.Guid _MD_PK;
    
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
                // Setting this key column does not go through the relationship manager. The
                // SECOBSMM navigation property is resolved from the association instead.
                ReportPropertyChanging("MD_Object_FK");
                _MD_Object_FK = StructuralObject.SetValidValue(value, "MD_Object_FK");
                ReportPropertyChanged("MD_Object_FK");
            }
        }
        private global::System.Guid _MD_Object_FK;
    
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
        private global::System.Int32 _MD_Index;
    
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
        private global::System.Int32 _MD_Type;
    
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
                // The true argument allows null, which matches IsNullable=true on this column.
                _MD_MetaData = StructuralObject.SetValidValue(value, true, "MD_MetaData");
                ReportPropertyChanged("MD_MetaData");
            }
        }
        private global::System.String _MD_MetaData;

        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCUSERModel", "FK_SECOBSMM_MD_MD_Object_FK", "SECOBSMM")]
        public SECOBSMM SECOBSMM
        {
            get
            {
                // Returns the related entity held by the reference, or null when none is attached
                // or loaded.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<SECOBSMM>("WCUSERModel.FK_SECOBSMM_MD_MD_Object_FK", "SECOBSMM").Value;
            }
            // Assigning here goes through the same EntityReference that SECOBSMMReference returns,
            // so both properties always see the same relation.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<SECOBSMM>("WCUSERModel.FK_SECOBSMM_MD_MD_Object_FK", "SECOBSMM").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<SECOBSMM> SECOBSMMReference
        {
            get
            {
                // Gives the EntityReference object itself. Callers can use it to check or trigger
                // loading, which the SECOBSMM property does not expose.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<SECOBSMM>("WCUSERModel.FK_SECOBSMM_MD_MD_Object_FK", "SECOBSMM");
            }
            set
            {
                // A null assignment is ignored, and the existing reference stays in place. A
                // non-null one is installed with InitializeRelatedReference.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<SECOBSMM>("WCUSERModel.FK_SECOBSMM_MD_MD_Object_FK", "SECOBSMM", value);
                }
            }
        }

        #endregion

    }
}
