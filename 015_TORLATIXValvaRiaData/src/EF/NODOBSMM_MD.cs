/*
 * Entity Framework entity for the NODOBSMM_MD table in WCUSERModel. MD_PK is its key, and
 * MD_Object_FK ties the row to its parent NODOBSMM through the FK_NODOBSMM_MD_MD_Object_FK
 * relationship. MD_Index, MD_Type and the nullable MD_MetaData string are the row's data columns.
 * Each scalar setter raises the change-tracking notifications, plus partial hooks that other
 * partial parts may implement. The IMetadata members hand keyed value reads and writes to a
 * JsonMetadataHelper that is created from this entity.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.Data.EF {
    [Serializable()]
    [EdmEntityTypeAttribute(NamespaceName="WCUSERModel", Name="NODOBSMM_MD")]
    [DataContractAttribute(IsReference=true)]
    public partial class NODOBSMM_MD : EntityObject, IMetadata {
		/// <summary>
		/// Backing field for the helper. It stays null until MetadataHelper is first read, and then
		/// one helper per entity instance serves all three IMetadata methods.
		/// </summary>
		private JsonMetadataHelper _metadataHelper;

		private JsonMetadataHelper MetadataHelper
		{
			get
			{
				if (_metadataHelper == null)
				{
					// The helper gets this entity, so it is built only when someone actually uses
					// the metadata accessors.
					_metadataHelper = new JsonMetadataHelper(this);
				}
				return _metadataHelper;
			}
		}

		/// <summary>
		/// With CallerMemberName, a property getter named Foo that calls GetValue&lt;int&gt;()
		/// passes "Foo" as the key, so each property reads its own entry without spelling out its
		/// name.
		/// </summary>
		public T GetValue<T>([CallerMemberName]string name = null)
		{
			return MetadataHelper.GetValue<T>(name);
		}

		/// <summary>
		/// Same key rule as GetValue: leaving out name makes the calling property's name the key
		/// the value is stored under.
		/// </summary>
		public void SetValue<T>(T value, [CallerMemberName]string name = null)
		{
			MetadataHelper.SetValue<T>(value, name);
		}

		public ReadOnlyDictionary<string, object> GetValues()
		{
			// The helper's dictionary is wrapped in a read-only view, so callers can read the
			// entries but cannot add or remove them through this result.
			return new ReadOnlyDictionary<string, object>(MetadataHelper.GetDictionary());
		}

        /// <summary>
        /// Create a new NODOBSMM_MD object.
        /// </summary>
        /// <param name="mD_PK">Initial value of the MD_PK property.</param>
        /// <param name="mD_Object_FK">Initial value of the MD_Object_FK property.</param>
        /// <param name="mD_Index">Initial value of the MD_Index property.</param>
        /// <param name="mD_Type">Initial value of the MD_Type property.</param>
        public static NODOBSMM_MD CreateNODOBSMM_MD(global::System.Guid mD_PK, global::System.Guid mD_Object_FK, int mD_Index, int mD_Type) {
            // Only the four non-nullable columns are set here. MD_MetaData stays null until it is
            // assigned.
            NODOBSMM_MD nODOBSMM_MD = new NODOBSMM_MD();
            nODOBSMM_MD.MD_PK = mD_PK;
            nODOBSMM_MD.MD_Object_FK = mD_Object_FK;
            nODOBSMM_MD.MD_Index = mD_Index;
            nODOBSMM_MD.MD_Type = mD_Type;
            return nODOBSMM_MD;
        }
        #region Primitive Properties
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid MD_PK {
            get {
                return _MD_PK;
            }
            set {
                // Only the key setter checks for equality first, so assigning the same key raises
                // no notifications and no partial hooks.
                if (_MD_PK != value) {
                    OnMD_PKChanging(value);
                    // ReportPropertyChanging must come before the field write and
                    // ReportPropertyChanged after it. The change tracker relies on that order to
                    // record the original value and mark the property modified.
                    ReportPropertyChanging("MD_PK");
                    _MD_PK = StructuralObject.SetValidValue(value, "MD_PK");
                    ReportPropertyChanged("MD_PK");
                    OnMD_PKChanged();
                }
            }
        }
        private global::System.Guid _MD_PK;
        partial void OnMD_PKChanging(global::System.Guid value);
        partial void OnMD_PKChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid MD_Object_FK {
            get {
                return _MD_Object_FK;
            }
            set {
                // There is no equality check here, so assigning the current value still goes
                // through the full changing/changed sequence.
                OnMD_Object_FKChanging(value);
                ReportPropertyChanging("MD_Object_FK");
                _MD_Object_FK = StructuralObject.SetValidValue(value, "MD_Object_FK");
                ReportPropertyChanged("MD_Object_FK");
                OnMD_Object_FKChanged();
            }
        }
        private global::System.Guid _MD_Object_FK;
        partial void OnMD_Object_FKChanging(global::System.Guid value);
        partial void OnMD_Object_FKChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int MD_Index {
            get {
                return _MD_Index;
            }
            set {
                // Same sequence as MD_Object_FK: it runs on every assignment, even one that does
                // not change the value.
                OnMD_IndexChanging(value);
                ReportPropertyChanging("MD_Index");
                _MD_Index = StructuralObject.SetValidValue(value, "MD_Index");
                ReportPropertyChanged("MD_Index");
                OnMD_IndexChanged();
            }
        }
        private int _MD_Index;
        partial void OnMD_IndexChanging(int value);
        partial void OnMD_IndexChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int MD_Type {
            get {
                return _MD_Type;
            }
            set {
                // The value is stored as is after the notifications, with no range check on the
                // integer.
                OnMD_TypeChanging(value);
                ReportPropertyChanging("MD_Type");
                _MD_Type = StructuralObject.SetValidValue(value, "MD_Type");
                ReportPropertyChanged("MD_Type");
                OnMD_TypeChanged();
            }
        }
        private int _MD_Type;
        partial void OnMD_TypeChanging(int value);
        partial void OnMD_TypeChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String MD_MetaData {
            get {
                return _MD_MetaData;
            }
            set {
                OnMD_MetaDataChanging(value);
                ReportPropertyChanging("MD_MetaData");
                // The true argument tells SetValidValue that null is allowed, which matches
                // IsNullable=true on this column.
                _MD_MetaData = StructuralObject.SetValidValue(value, true, "MD_MetaData");
                ReportPropertyChanged("MD_MetaData");
                OnMD_MetaDataChanged();
            }
        }
        private global::System.String _MD_MetaData;
        partial void OnMD_MetaDataChanging(global::System.String value);
        partial void OnMD_MetaDataChanged();

        #endregion

    
        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCUSERModel", "FK_NODOBSMM_MD_MD_Object_FK", "NODOBSMM")]
        public NODOBSMM NODOBSMM {
            get {
                // The reference is looked up by relationship name and role name. Value is null
                // when no related NODOBSMM is attached or loaded.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<NODOBSMM>("WCUSERModel.FK_NODOBSMM_MD_MD_Object_FK", "NODOBSMM").Value;
            }
            set {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<NODOBSMM>("WCUSERModel.FK_NODOBSMM_MD_MD_Object_FK", "NODOBSMM").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<NODOBSMM> NODOBSMMReference {
            get {
                // Returns the EntityReference itself, which is used to load the parent or inspect
                // it without going through Value.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<NODOBSMM>("WCUSERModel.FK_NODOBSMM_MD_MD_Object_FK", "NODOBSMM");
            }
            set {
                // A null assignment is ignored and the existing reference stays. A non-null one
                // initializes the relationship from the supplied reference.
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<NODOBSMM>("WCUSERModel.FK_NODOBSMM_MD_MD_Object_FK", "NODOBSMM", value);
                }
            }
        }

        #endregion

    
    }
}
