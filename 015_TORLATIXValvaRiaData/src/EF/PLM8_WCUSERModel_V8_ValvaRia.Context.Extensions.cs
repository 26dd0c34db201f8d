/*
 * Defines an Entity Framework ObjectContext entity for metadata rows that belong to a SECTION: a
 * Guid key, a Guid pointer to the owning record, two integer columns and an optional string
 * column. Each scalar setter goes through ReportPropertyChanging, StructuralObject.SetValidValue
 * and ReportPropertyChanged, so the change tracker sees every assignment. The SECTION navigation
 * property and its EntityReference both resolve through the RelationshipManager under the
 * relationship name "WCUSERModel.FK_SECTION_MD_MD_Object_FK". Typed values are read and written
 * through a JsonMetadataHelper, which is built from this instance the first time it is needed.
 */
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data.Entity;
    using System.Data.Entity.Core.Objects;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Data.Entity.Infrastructure;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    ///<summary>
    ///Metadaten für Haltung
    ///</summary>
    [EdmEntityTypeAttribute(NamespaceName="WCUSERModel", Name="SECTION_MD")]
    [Serializable()]
    [DataContract(IsReference=true)]
    public class SECTION_MD : EntityObject, IMetadata
    {
        #region Json Metadata handling
        /// <summary>
        /// Stays null until MetadataHelper is first read, so an entity whose values are never
        /// accessed never builds a helper.
        /// </summary>
        private JsonMetadataHelper _metadataHelper;
        private JsonMetadataHelper MetadataHelper
        {
            get
            {
                // The helper is built once per entity from this instance, and every later
                // GetValue, SetValue or GetValues call reuses it.
                if (_metadataHelper == null)
                {
                    _metadataHelper = new JsonMetadataHelper(this);
                }
                return _metadataHelper;
            }
        }
        /// <summary>
        /// Get the Value: Should be used only in mapper
        /// </summary>
        public T GetValue<T>([System.Runtime.CompilerServices.CallerMemberName] string name = null)
        {
            // With CallerMemberName, a call made inside a property getter uses that property's
            // name as the key: a property named Depth that calls GetValue<double>() looks up
            // "Depth". Passing name explicitly overrides this.
            return MetadataHelper.GetValue<T>(name);
        }
        /// <summary>
        /// Set the Value: Should be used only in mapper
        /// </summary>
        public void SetValue<T>(T value, [System.Runtime.CompilerServices.CallerMemberName] string name = null)
        {
            // Called from a property setter, the caller member name is again the property name, so
            // get and set for one property share a key without repeating the string.
            MetadataHelper.SetValue<T>(value, name);
        }

        /// <summary>
        /// Get the Dictionary: Should be used only in mapper
        /// </summary>
        public System.Collections.ObjectModel.ReadOnlyDictionary<string, object> GetValues()
        {
            // ReadOnlyDictionary wraps the dictionary instead of copying it, so callers cannot add
            // or remove entries through the returned object.
            return new System.Collections.ObjectModel.ReadOnlyDictionary<string, object>(MetadataHelper.GetDictionary());
        }
        #endregion
    
        #region Konstruktoren
        /// <summary>
        /// Leaves every field at its default: both Guids are empty, both integers are 0 and
        /// MD_MetaData is null.
        /// </summary>
        public SECTION_MD()
        {
        }
        /// <summary>Create a new SECTION_MD object.</summary>
        /// <param name="mD_PK">Initial value of the MD_PK property.</param>
        /// <param name="mD_Object_FK">Initial value of the MD_Object_FK property.</param>
        /// <param name="mD_Index">Initial value of the MD_Index property.</param>
        /// <param name="mD_Type">Initial value of the MD_Type property.</param>
        public static SECTION_MD CreateSECTION_MD(global::System.Guid mD_PK, global::System.Guid mD_Object_FK, global::System.Int32 mD_Index, global::System.Int32 mD_Type)
        {
            // Sets only the four non-nullable columns. MD_MetaData stays null, and each assignment
            // goes through its property setter, so change notifications are raised.
            SECTION_MD sECTION_MD = new SECTION_MD();
            sECTION_MD.MD_PK = mD_PK;
            sECTION_MD.MD_Object_FK = mD_Object_FK;
            sECTION_MD.MD_Index = mD_Index;
            sECTION_MD.MD_Type = mD_Type;
            return sECTION_MD;
        }
        #endregion
        #region Primitive-Eigenschaften
    
        ///<summary>
        ///Key
        ///</summary>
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
                // Only the key setter compares values first: assigning the current Guid again
                // raises no changing or changed notification.
                if (_MD_PK != value)
                {
                    ReportPropertyChanging("MD_PK");
                    _MD_PK = StructuralObject.SetValidValue(value, "MD_PK");
                    ReportPropertyChanged("MD_PK");
                }
            }
        }
        private global::System.Guid _MD_PK;
    
        ///<summary>
        ///Zeiger auf Fremddatensatz (Typ und ID)
        ///</summary>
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
                // Unlike MD_PK, this setter reports a change even when the new value equals the
                // old one.
                ReportPropertyChanging("MD_Object_FK");
                _MD_Object_FK = StructuralObject.SetValidValue(value, "MD_Object_FK");
                ReportPropertyChanged("MD_Object_FK");
            }
        }
        private global::System.Guid _MD_Object_FK;
    
        ///<summary>
        ///enthält ggf. WSID wenn Ausdruckverweis, sonst 0
        ///</summary>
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
                // Per its description, the value holds a WSID when the row is a printout reference
                // and 0 otherwise. The code itself enforces no such range.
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
                // The true argument lets null through, matching IsNullable=true on this column;
                // the non-nullable properties use overloads without that flag.
                _MD_MetaData = StructuralObject.SetValidValue(value, true, "MD_MetaData");
                ReportPropertyChanged("MD_MetaData");
            }
        }
        private global::System.String _MD_MetaData;

        #endregion
    
    	#region Navigationseigenschaften
    
        ///<summary>
        ///Gibt die Haltung zurück, drin die Schäden zu Metadaten gehören
        ///</summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCUSERModel", "FK_SECTION_MD_MD_Object_FK", "SECTION")]
        public SECTION SECTION
        {
            get
            {
                // Returns the Value of the reference found under the relationship name and the
                // SECTION end, which is null when no related SECTION is attached.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<SECTION>("WCUSERModel.FK_SECTION_MD_MD_Object_FK", "SECTION").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<SECTION>("WCUSERModel.FK_SECTION_MD_MD_Object_FK", "SECTION").Value = value;
            }
        }
        /// <summary>
        /// Returns the EntityReference for this end of the relationship.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<SECTION> SECTIONReference
        {
            get
            {
                // Gives callers the EntityReference itself, for example to inspect or load the
                // related SECTION, rather than only its Value.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<SECTION>("WCUSERModel.FK_SECTION_MD_MD_Object_FK", "SECTION");
            }
            set
            {
                // A null assignment is ignored and leaves the current reference in place. A
                // non-null reference is initialized into this entity's RelationshipManager under
                // the same relationship name and end as the getter.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<SECTION>("WCUSERModel.FK_SECTION_MD_MD_Object_FK", "SECTION", value);
                }
            }
        }
        #endregion
    }
}
