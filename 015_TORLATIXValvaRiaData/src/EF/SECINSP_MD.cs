/*
 * Defines an Entity Framework entity object for one metadata row: a Guid key, a Guid pointing to
 * an owning SECINSP record, an index, a type code and an optional text payload, plus a navigation
 * property to that SECINSP. Scalar setters route each write through the change-tracking sequence
 * of EntityObject so the context sees the edit. Typed access to named values goes through a
 * JsonMetadataHelper built around this instance on first use; GetValue, SetValue and GetValues all
 * share that one cached helper.
 */
using Newtonsoft.Json;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Data.Entity;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;


namespace TORLATIX.ValvaRia.Data.EF
{
    #region Entities

    [EdmEntityTypeAttribute(NamespaceName = "WCUSERModel", Name = "SECINSP_MD")]
    [Serializable()]
    [DataContractAttribute(IsReference = true)]
    public partial class SECINSP_MD : EntityObject, IMetadata
    {
        /// <summary>
        /// Holds the helper; it stays null until MetadataHelper is first read and is then reused
        /// for the life of the entity.
        /// </summary>
        private JsonMetadataHelper _metadataHelper;

        private JsonMetadataHelper MetadataHelper
        {
            get
            {
                // Creates the helper on demand, so an entity that never uses GetValue, SetValue or
                // GetValues never builds one.
                if (_metadataHelper == null)
                {
                    _metadataHelper = new JsonMetadataHelper(this);
                }
                return _metadataHelper;
            }
        }

        /// <summary>
        /// CallerMemberName fills name with the calling member's name, so a property Foo whose
        /// getter calls GetValue&lt;int&gt;() asks the helper for "Foo"; pass name explicitly when
        /// calling from anywhere else.
        /// </summary>
        public T GetValue<T>([CallerMemberName]string name = null)
        {
            return MetadataHelper.GetValue<T>(name: name);
        }

        /// <summary>
        /// Works like GetValue: called without a name from inside a setter for a property Bar, it
        /// stores value under "Bar".
        /// </summary>
        public void SetValue<T>(T value, [CallerMemberName]string name = null)
        {
            MetadataHelper.SetValue<T>(value: value, name: name);
        }

        public System.Collections.ObjectModel.ReadOnlyDictionary<string, object> GetValues()
        {
            // Wraps the helper's dictionary in a ReadOnlyDictionary, so callers cannot add or
            // remove entries through the result, but later changes to the wrapped dictionary still
            // show through it.
            return new System.Collections.ObjectModel.ReadOnlyDictionary<string, object>(MetadataHelper.GetDictionary());
        }

        #region Factory Method
    
        /// <summary>
        /// Create a new SECINSP_MD object.
        /// </summary>
        /// <param name="mD_PK">Initial value of the MD_PK property.</param>
        /// <param name="mD_Object_FK">Initial value of the MD_Object_FK property.</param>
        /// <param name="mD_Index">Initial value of the MD_Index property.</param>
        /// <param name="mD_Type">Initial value of the MD_Type property.</param>
        public static SECINSP_MD CreateSECINSP_MD(global::System.Guid mD_PK, global::System.Guid mD_Object_FK, global::System.Int32 mD_Index, global::System.Int32 mD_Type)
        {
            // Sets only the four non-nullable columns; MD_MetaData is left null, which its mapping
            // allows.
            SECINSP_MD sECINSP_MD = new SECINSP_MD();
            sECINSP_MD.MD_PK = mD_PK;
            sECINSP_MD.MD_Object_FK = mD_Object_FK;
            sECINSP_MD.MD_Index = mD_Index;
            sECINSP_MD.MD_Type = mD_Type;
            return sECINSP_MD;
        }

        #endregion

        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=true, IsNullable=false)]
        [DataMember()]
        public global::System.Guid MD_PK
        {
            get
            {
                return _MD_PK;
            }
            set
            {
                // Unlike the other setters, this one returns early when the new key equals the
                // current one, so assigning the same Guid raises no change notifications.
                if (_MD_PK != value)
                {
                    // Order matters: the partial Changing hook and ReportPropertyChanging run
                    // before the field is written, and ReportPropertyChanged and the Changed hook
                    // run after, so change tracking sees both old and new values.
                    OnMD_PKChanging(value);
                    ReportPropertyChanging("MD_PK");
                    _MD_PK = StructuralObject.SetValidValue(value, "MD_PK");
                    ReportPropertyChanged("MD_PK");
                    OnMD_PKChanged();
                }
            }
        }
        private global::System.Guid _MD_PK;
        /// <summary>
        /// Partial hooks with no implementing part are removed by the compiler, so calls to them
        /// cost nothing unless another part of the class defines them.
        /// </summary>
        partial void OnMD_PKChanging(global::System.Guid value);
        partial void OnMD_PKChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.Guid MD_Object_FK
        {
            get
            {
                return _MD_Object_FK;
            }
            set
            {
                // This setter has no equality check, so it reports a change even when the value is
                // unchanged.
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
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.Int32 MD_Index
        {
            get
            {
                return _MD_Index;
            }
            set
            {
                OnMD_IndexChanging(value);
                ReportPropertyChanging("MD_Index");
                _MD_Index = StructuralObject.SetValidValue(value, "MD_Index");
                ReportPropertyChanged("MD_Index");
                OnMD_IndexChanged();
            }
        }
        private global::System.Int32 _MD_Index;
        partial void OnMD_IndexChanging(global::System.Int32 value);
        partial void OnMD_IndexChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.Int32 MD_Type
        {
            get
            {
                return _MD_Type;
            }
            set
            {
                OnMD_TypeChanging(value);
                ReportPropertyChanging("MD_Type");
                _MD_Type = StructuralObject.SetValidValue(value, "MD_Type");
                ReportPropertyChanged("MD_Type");
                OnMD_TypeChanged();
            }
        }
        private global::System.Int32 _MD_Type;
        partial void OnMD_TypeChanging(global::System.Int32 value);
        partial void OnMD_TypeChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String MD_MetaData
        {
            get
            {
                return _MD_MetaData;
            }
            set
            {
                OnMD_MetaDataChanging(value);
                ReportPropertyChanging("MD_MetaData");
                // The extra true argument tells SetValidValue that null is allowed, matching
                // IsNullable=true on this property; the non-nullable setters above use the
                // overload without it.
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
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCUSERModel", "FK_SECINSP_MD_MD_Object_FK", "SECINSP")]
        public SECINSP SECINSP
        {
            get
            {
                // Reads the single related SECINSP through the named relationship; Value is null
                // when no related entity is loaded or attached.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<SECINSP>("WCUSERModel.FK_SECINSP_MD_MD_Object_FK", "SECINSP").Value;
            }
            // Assigning here sets the related end through the relationship manager rather than
            // writing MD_Object_FK directly.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<SECINSP>("WCUSERModel.FK_SECINSP_MD_MD_Object_FK", "SECINSP").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<SECINSP> SECINSPReference
        {
            get
            {
                // Returns the EntityReference itself, which gives access to Load and IsLoaded
                // instead of only the related object.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<SECINSP>("WCUSERModel.FK_SECINSP_MD_MD_Object_FK", "SECINSP");
            }
            set
            {
                // A null assignment is ignored; only a non-null reference is handed to
                // InitializeRelatedReference.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<SECINSP>("WCUSERModel.FK_SECINSP_MD_MD_Object_FK", "SECINSP", value);
                }
            }
        }

        #endregion
    }

    #endregion
}
