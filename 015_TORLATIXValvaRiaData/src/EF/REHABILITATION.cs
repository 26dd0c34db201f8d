/*
 * Maps one REHABILITATION entity of the WCMETAModel model onto an Entity Framework EntityObject,
 * so an object context can track, load and save it. Each scalar property keeps its value in a
 * private backing field. Every set runs a partial Changing hook, tells the change tracker a change
 * is coming, stores the value through StructuralObject.SetValidValue, reports the change as done
 * and runs a partial Changed hook. Two navigation properties return METHODGROUP and REHABATTR
 * collections from the relationship manager rather than from fields. On top of the mapped
 * properties sit derived members: a text key built from the type, country and language values, a
 * Value/Display pair, a ToString summary and a TimeStamp alias.
 */
using System;
using System.Data.Entity.Core.Objects.DataClasses;
using TORLATIX.Core;

namespace TORLATIX.ValvaRia.Data.EF
{
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    [global::System.Data.Entity.Core.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="WCMETAModel", Name="REHABILITATION")]
    public partial class REHABILITATION : global::System.Data.Entity.Core.Objects.DataClasses.EntityObject
    {
        /// <summary>
        /// Builds a detached entity with every non-nullable scalar filled in, so it can be added to
        /// a context without failing the IsNullable=false checks on those properties. The nullable
        /// properties keep their defaults (null). Each assignment goes through the public setter,
        /// so the same hooks, notifications and validation run as for any later edit. For example,
        /// passing null for rEHA_Country makes the REHA_Country setter reject it here, before the
        /// object is ever returned.
        /// </summary>
        public static REHABILITATION CreateREHABILITATION(global::System.Guid rEHA_PK, global::System.String rEHA_Country, global::System.String rEHA_Language, global::System.String rEHA_BaseType, global::System.String rEHA_Version, global::System.DateTime rEHA_Created, global::System.DateTime rEHA_Updated)
        {
            // A plain new instance has no entity key or context yet; it becomes tracked only once
            // a caller adds it to an object context.
            REHABILITATION rEHABILITATION = new REHABILITATION();
            // The key is assigned first, so the entity's identity is set before the other fields;
            // the REHA_PK setter skips all work when the value equals the field's current default.
            rEHABILITATION.REHA_PK = rEHA_PK;
            rEHABILITATION.REHA_Country = rEHA_Country;
            rEHABILITATION.REHA_Language = rEHA_Language;
            rEHABILITATION.REHA_BaseType = rEHA_BaseType;
            rEHABILITATION.REHA_Version = rEHA_Version;
            rEHABILITATION.REHA_Created = rEHA_Created;
            rEHABILITATION.REHA_Updated = rEHA_Updated;
            return rEHABILITATION;
        }

        /// <summary>
        /// Entity key property (EntityKeyProperty=true): its value identifies the row to the object
        /// context and must not be null, which a Guid cannot be anyway.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMember()]
        public global::System.Guid REHA_PK
        {
            get
            {
                return _REHA_PK;
            }
            set
            {
                // Unlike the other setters, the key setter does nothing at all when the new value
                // equals the stored one, so reassigning the same key raises no hooks and no change
                // notifications.
                if (_REHA_PK != value)
                {
                    // The order is fixed: the Changing hook sees the incoming value while the old
                    // one is still stored, the tracker is told before and after the write, and the
                    // Changed hook sees the new value.
                    OnREHA_PKChanging(value);
                    ReportPropertyChanging("REHA_PK");
                    // For a Guid, SetValidValue hands the value back unchanged; the call keeps
                    // every property on the same path through the framework.
                    _REHA_PK = StructuralObject.SetValidValue(value, "REHA_PK");
                    ReportPropertyChanged("REHA_PK");
                    OnREHA_PKChanged();
                }
            }
        }
        /// <summary>
        /// Backing field read by the getter; writing it directly bypasses the hooks and the change
        /// tracker, so the context would not see the change.
        /// </summary>
        private global::System.Guid _REHA_PK;
        /// <summary>
        /// Partial hooks: if no other part of this partial class gives them a body, the calls to
        /// them are removed and cost nothing.
        /// </summary>
        partial void OnREHA_PKChanging(global::System.Guid value);
        partial void OnREHA_PKChanged();

        /// <summary>
        /// Optional ordinal; there is no equality guard, so assigning the current value again still
        /// raises both notifications and both hooks.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMember()]
        public global::System.Nullable<global::System.Int32> REHA_Ordinal
        {
            get
            {
                return _REHA_Ordinal;
            }
            set
            {
                OnREHA_OrdinalChanging(value);
                ReportPropertyChanging("REHA_Ordinal");
                // Nullable value types pass through SetValidValue unchanged, null included.
                _REHA_Ordinal = StructuralObject.SetValidValue(value, "REHA_Ordinal");
                ReportPropertyChanged("REHA_Ordinal");
                OnREHA_OrdinalChanged();
            }
        }
        private global::System.Nullable<global::System.Int32> _REHA_Ordinal;
        partial void OnREHA_OrdinalChanging(global::System.Nullable<global::System.Int32> value);
        partial void OnREHA_OrdinalChanged();

        /// <summary>
        /// Required column (IsNullable=false); it is also one of the four parts of BuildKey.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMember()]
        public global::System.String REHA_Country
        {
            get
            {
                return _REHA_Country;
            }
            set
            {
                OnREHA_CountryChanging(value);
                ReportPropertyChanging("REHA_Country");
                // The false argument marks the string as not nullable, so SetValidValue rejects
                // null here instead of letting it reach the database; empty strings are accepted.
                _REHA_Country = StructuralObject.SetValidValue(value, false, "REHA_Country");
                ReportPropertyChanged("REHA_Country");
                OnREHA_CountryChanged();
            }
        }
        private global::System.String _REHA_Country;
        partial void OnREHA_CountryChanging(global::System.String value);
        partial void OnREHA_CountryChanged();

        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMember()]
        public global::System.String REHA_Language
        {
            get
            {
                return _REHA_Language;
            }
            set
            {
                OnREHA_LanguageChanging(value);
                ReportPropertyChanging("REHA_Language");
                _REHA_Language = StructuralObject.SetValidValue(value, false, "REHA_Language");
                ReportPropertyChanged("REHA_Language");
                OnREHA_LanguageChanged();
            }
        }
        private global::System.String _REHA_Language;
        partial void OnREHA_LanguageChanging(global::System.String value);
        partial void OnREHA_LanguageChanged();

        /// <summary>
        /// Required base type, the first part of BuildKey.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMember()]
        public global::System.String REHA_BaseType
        {
            get
            {
                return _REHA_BaseType;
            }
            set
            {
                OnREHA_BaseTypeChanging(value);
                ReportPropertyChanging("REHA_BaseType");
                _REHA_BaseType = StructuralObject.SetValidValue(value, false, "REHA_BaseType");
                ReportPropertyChanged("REHA_BaseType");
                OnREHA_BaseTypeChanged();
            }
        }
        private global::System.String _REHA_BaseType;
        partial void OnREHA_BaseTypeChanging(global::System.String value);
        partial void OnREHA_BaseTypeChanged();

        /// <summary>
        /// Optional custom type. It is the second part of BuildKey, and when it is null that part
        /// becomes empty text.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMember()]
        public global::System.String REHA_CustomType
        {
            get
            {
                return _REHA_CustomType;
            }
            set
            {
                OnREHA_CustomTypeChanging(value);
                ReportPropertyChanging("REHA_CustomType");
                // The true argument allows null, so clearing this value is valid.
                _REHA_CustomType = StructuralObject.SetValidValue(value, true, "REHA_CustomType");
                ReportPropertyChanged("REHA_CustomType");
                OnREHA_CustomTypeChanged();
            }
        }
        private global::System.String _REHA_CustomType;
        partial void OnREHA_CustomTypeChanging(global::System.String value);
        partial void OnREHA_CustomTypeChanged();

        /// <summary>
        /// Required version text; ToString also shows it in its summary.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMember()]
        public global::System.String REHA_Version
        {
            get
            {
                return _REHA_Version;
            }
            set
            {
                OnREHA_VersionChanging(value);
                ReportPropertyChanging("REHA_Version");
                _REHA_Version = StructuralObject.SetValidValue(value, false, "REHA_Version");
                ReportPropertyChanged("REHA_Version");
                OnREHA_VersionChanged();
            }
        }
        private global::System.String _REHA_Version;
        partial void OnREHA_VersionChanging(global::System.String value);
        partial void OnREHA_VersionChanged();

        /// <summary>
        /// Non-nullable DateTime, so an instance that never has it set holds DateTime.MinValue. The
        /// factory requires it as an argument for that reason.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMember()]
        public global::System.DateTime REHA_Created
        {
            get
            {
                return _REHA_Created;
            }
            set
            {
                OnREHA_CreatedChanging(value);
                ReportPropertyChanging("REHA_Created");
                _REHA_Created = StructuralObject.SetValidValue(value, "REHA_Created");
                ReportPropertyChanged("REHA_Created");
                OnREHA_CreatedChanged();
            }
        }
        private global::System.DateTime _REHA_Created;
        partial void OnREHA_CreatedChanging(global::System.DateTime value);
        partial void OnREHA_CreatedChanged();

        /// <summary>
        /// Required update time, kept as a separate column from REHA_Created.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMember()]
        public global::System.DateTime REHA_Updated
        {
            get
            {
                return _REHA_Updated;
            }
            set
            {
                OnREHA_UpdatedChanging(value);
                ReportPropertyChanging("REHA_Updated");
                _REHA_Updated = StructuralObject.SetValidValue(value, "REHA_Updated");
                ReportPropertyChanged("REHA_Updated");
                OnREHA_UpdatedChanged();
            }
        }
        private global::System.DateTime _REHA_Updated;
        partial void OnREHA_UpdatedChanging(global::System.DateTime value);
        partial void OnREHA_UpdatedChanged();

        /// <summary>
        /// Optional free text; BuildDisplay returns it as is, and ToString puts it inside the
        /// parentheses of its summary.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMember()]
        public global::System.String REHA_Description
        {
            get
            {
                return _REHA_Description;
            }
            set
            {
                OnREHA_DescriptionChanging(value);
                ReportPropertyChanging("REHA_Description");
                _REHA_Description = StructuralObject.SetValidValue(value, true, "REHA_Description");
                ReportPropertyChanged("REHA_Description");
                OnREHA_DescriptionChanged();
            }
        }
        private global::System.String _REHA_Description;
        partial void OnREHA_DescriptionChanging(global::System.String value);
        partial void OnREHA_DescriptionChanged();

        /// <summary>
        /// Nullable Guid scalar stored directly on this entity; it is a plain column here, not a
        /// navigation property.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMember()]
        public global::System.Nullable<global::System.Guid> REHA_Catalog_REF
        {
            get
            {
                return _REHA_Catalog_REF;
            }
            set
            {
                OnREHA_Catalog_REFChanging(value);
                ReportPropertyChanging("REHA_Catalog_REF");
                _REHA_Catalog_REF = StructuralObject.SetValidValue(value, "REHA_Catalog_REF");
                ReportPropertyChanged("REHA_Catalog_REF");
                OnREHA_Catalog_REFChanged();
            }
        }
        private global::System.Nullable<global::System.Guid> _REHA_Catalog_REF;
        partial void OnREHA_Catalog_REFChanging(global::System.Nullable<global::System.Guid> value);
        partial void OnREHA_Catalog_REFChanged();

        /// <summary>
        /// Another optional Guid column, with the same handling as REHA_Catalog_REF.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMember()]
        public global::System.Nullable<global::System.Guid> REHA_CatPro_REF
        {
            get
            {
                return _REHA_CatPro_REF;
            }
            set
            {
                OnREHA_CatPro_REFChanging(value);
                ReportPropertyChanging("REHA_CatPro_REF");
                _REHA_CatPro_REF = StructuralObject.SetValidValue(value, "REHA_CatPro_REF");
                ReportPropertyChanged("REHA_CatPro_REF");
                OnREHA_CatPro_REFChanged();
            }
        }
        private global::System.Nullable<global::System.Guid> _REHA_CatPro_REF;
        partial void OnREHA_CatPro_REFChanging(global::System.Nullable<global::System.Guid> value);
        partial void OnREHA_CatPro_REFChanged();

        /// <summary>
        /// Optional Guid column, handled like the other _REF properties.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMember()]
        public global::System.Nullable<global::System.Guid> REHA_Template_REF
        {
            get
            {
                return _REHA_Template_REF;
            }
            set
            {
                OnREHA_Template_REFChanging(value);
                ReportPropertyChanging("REHA_Template_REF");
                _REHA_Template_REF = StructuralObject.SetValidValue(value, "REHA_Template_REF");
                ReportPropertyChanged("REHA_Template_REF");
                OnREHA_Template_REFChanged();
            }
        }
        private global::System.Nullable<global::System.Guid> _REHA_Template_REF;
        partial void OnREHA_Template_REFChanging(global::System.Nullable<global::System.Guid> value);
        partial void OnREHA_Template_REFChanged();

        /// <summary>
        /// Optional 64-bit integer column.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMember()]
        public global::System.Nullable<global::System.Int64> REHA_Style
        {
            get
            {
                return _REHA_Style;
            }
            set
            {
                OnREHA_StyleChanging(value);
                ReportPropertyChanging("REHA_Style");
                _REHA_Style = StructuralObject.SetValidValue(value, "REHA_Style");
                ReportPropertyChanged("REHA_Style");
                OnREHA_StyleChanged();
            }
        }
        private global::System.Nullable<global::System.Int64> _REHA_Style;
        partial void OnREHA_StyleChanging(global::System.Nullable<global::System.Int64> value);
        partial void OnREHA_StyleChanged();

        /// <summary>
        /// Optional string column; the true argument to SetValidValue below allows null.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMember()]
        public global::System.String REHA_Memo
        {
            get
            {
                return _REHA_Memo;
            }
            set
            {
                OnREHA_MemoChanging(value);
                ReportPropertyChanging("REHA_Memo");
                _REHA_Memo = StructuralObject.SetValidValue(value, true, "REHA_Memo");
                ReportPropertyChanged("REHA_Memo");
                OnREHA_MemoChanged();
            }
        }
        private global::System.String _REHA_Memo;
        partial void OnREHA_MemoChanging(global::System.String value);
        partial void OnREHA_MemoChanged();

        /// <summary>
        /// Optional string column; null is accepted.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMember()]
        public global::System.String REHA_DefaultCurrency
        {
            get
            {
                return _REHA_DefaultCurrency;
            }
            set
            {
                OnREHA_DefaultCurrencyChanging(value);
                ReportPropertyChanging("REHA_DefaultCurrency");
                _REHA_DefaultCurrency = StructuralObject.SetValidValue(value, true, "REHA_DefaultCurrency");
                ReportPropertyChanged("REHA_DefaultCurrency");
                OnREHA_DefaultCurrencyChanged();
            }
        }
        private global::System.String _REHA_DefaultCurrency;
        partial void OnREHA_DefaultCurrencyChanging(global::System.String value);
        partial void OnREHA_DefaultCurrencyChanged();

        /// <summary>
        /// Optional string column; null is accepted.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMember()]
        public global::System.String REHA_DefaultLengthUnit
        {
            get
            {
                return _REHA_DefaultLengthUnit;
            }
            set
            {
                OnREHA_DefaultLengthUnitChanging(value);
                ReportPropertyChanging("REHA_DefaultLengthUnit");
                _REHA_DefaultLengthUnit = StructuralObject.SetValidValue(value, true, "REHA_DefaultLengthUnit");
                ReportPropertyChanged("REHA_DefaultLengthUnit");
                OnREHA_DefaultLengthUnitChanged();
            }
        }
        private global::System.String _REHA_DefaultLengthUnit;
        partial void OnREHA_DefaultLengthUnitChanging(global::System.String value);
        partial void OnREHA_DefaultLengthUnitChanged();

        /// <summary>
        /// Optional integer column, separate from REHA_Ordinal.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMember()]
        public global::System.Nullable<global::System.Int32> REHA_SortOrder
        {
            get
            {
                return _REHA_SortOrder;
            }
            set
            {
                OnREHA_SortOrderChanging(value);
                ReportPropertyChanging("REHA_SortOrder");
                _REHA_SortOrder = StructuralObject.SetValidValue(value, "REHA_SortOrder");
                ReportPropertyChanged("REHA_SortOrder");
                OnREHA_SortOrderChanged();
            }
        }
        private global::System.Nullable<global::System.Int32> _REHA_SortOrder;
        partial void OnREHA_SortOrderChanging(global::System.Nullable<global::System.Int32> value);
        partial void OnREHA_SortOrderChanged();

        /// <summary>
        /// Optional decimal column.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMember()]
        public global::System.Nullable<global::System.Decimal> REHA_SysData
        {
            get
            {
                return _REHA_SysData;
            }
            set
            {
                OnREHA_SysDataChanging(value);
                ReportPropertyChanging("REHA_SysData");
                _REHA_SysData = StructuralObject.SetValidValue(value, "REHA_SysData");
                ReportPropertyChanged("REHA_SysData");
                OnREHA_SysDataChanged();
            }
        }
        private global::System.Nullable<global::System.Decimal> _REHA_SysData;
        partial void OnREHA_SysDataChanging(global::System.Nullable<global::System.Decimal> value);
        partial void OnREHA_SysDataChanged();

        /// <summary>
        /// Optional date column.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMember()]
        public global::System.Nullable<global::System.DateTime> REHA_Deleted
        {
            get
            {
                return _REHA_Deleted;
            }
            set
            {
                OnREHA_DeletedChanging(value);
                ReportPropertyChanging("REHA_Deleted");
                _REHA_Deleted = StructuralObject.SetValidValue(value, "REHA_Deleted");
                ReportPropertyChanged("REHA_Deleted");
                OnREHA_DeletedChanged();
            }
        }
        private global::System.Nullable<global::System.DateTime> _REHA_Deleted;
        partial void OnREHA_DeletedChanging(global::System.Nullable<global::System.DateTime> value);
        partial void OnREHA_DeletedChanged();

        /// <summary>
        /// Optional date column, also readable and writable through the TimeStamp property below.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMember()]
        public global::System.Nullable<global::System.DateTime> REHA_TimeStamp
        {
            get
            {
                return _REHA_TimeStamp;
            }
            set
            {
                OnREHA_TimeStampChanging(value);
                ReportPropertyChanging("REHA_TimeStamp");
                _REHA_TimeStamp = StructuralObject.SetValidValue(value, "REHA_TimeStamp");
                ReportPropertyChanged("REHA_TimeStamp");
                OnREHA_TimeStampChanged();
            }
        }
        private global::System.Nullable<global::System.DateTime> _REHA_TimeStamp;
        partial void OnREHA_TimeStampChanging(global::System.Nullable<global::System.DateTime> value);
        partial void OnREHA_TimeStampChanged();

    
        /// <summary>
        /// Navigation to the METHODGROUP rows on the other end of FK_METHODGROUP_REHABILITATION.
        /// XmlIgnore and SoapIgnore keep it out of XML and SOAP serialization, while DataMember
        /// keeps it in data-contract serialization; IsReference=true on the class lets that
        /// serializer handle the resulting cycles.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnore()]
        [global::System.Xml.Serialization.SoapIgnore()]
        [global::System.Runtime.Serialization.DataMember()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("WCMETAModel", "FK_METHODGROUP_REHABILITATION", "METHODGROUP")]
        public global::System.Data.Entity.Core.Objects.DataClasses.EntityCollection<METHODGROUP> METHODGROUP
        {
            get
            {
                // The collection is held by the relationship manager, not by a field, so every get
                // returns the collection the framework manages for this relationship end.
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<METHODGROUP>("WCMETAModel.FK_METHODGROUP_REHABILITATION", "METHODGROUP");
            }
            set
            {
                // A null assignment is ignored, so the property can never be set to null; a
                // non-null collection is handed to the relationship manager to become this end's
                // collection.
                if ((value != null))
                {
                    ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<METHODGROUP>("WCMETAModel.FK_METHODGROUP_REHABILITATION", "METHODGROUP", value);
                }
            }
        }
    
        /// <summary>
        /// Navigation to REHABATTR rows through FK_REHABATTR_REHABILITATION, serialized and handled
        /// the same way as METHODGROUP.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnore()]
        [global::System.Xml.Serialization.SoapIgnore()]
        [global::System.Runtime.Serialization.DataMember()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("WCMETAModel", "FK_REHABATTR_REHABILITATION", "REHABATTR")]
        public global::System.Data.Entity.Core.Objects.DataClasses.EntityCollection<REHABATTR> REHABATTR
        {
            get
            {
                // Same lookup as the METHODGROUP getter, keyed by the REHABATTR relationship and
                // role names.
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<REHABATTR>("WCMETAModel.FK_REHABATTR_REHABILITATION", "REHABATTR");
            }
            set
            {
                // A null assignment is ignored here as well.
                if ((value != null))
                {
                    ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<REHABATTR>("WCMETAModel.FK_REHABATTR_REHABILITATION", "REHABATTR", value);
                }
            }
        }

        /// <summary>
        /// Derived key with no backing field or EdmScalarProperty attribute, so it is not a mapped
        /// column.
        /// </summary>
        public string V_REHA_Key
        {
            // Rebuilt on every read, so it always reflects the current four fields.
            get { return BuildKey(); }
            // The setter stores nothing; any assignment is discarded, and the next read still
            // returns BuildKey().
            set { }
        }

        /// <summary>
        /// Joins base type, custom type, country and language with underscores, in that order.
        /// </summary>
        public string BuildKey()
        {
            // C# string concatenation turns null into empty text. So BaseType "Pipe", CustomType
            // null, Country "DE" and Language "de" give "Pipe__DE_de"; the separators stay, so
            // each part keeps its position.
            return REHA_BaseType + "_" + REHA_CustomType + "_" + REHA_Country + "_" + REHA_Language;
        }

        /// <summary>
        /// Returns the description alone; it is null when REHA_Description is null.
        /// </summary>
        public string BuildDisplay()
        {
            return REHA_Description;
        }

        /// <summary>
        /// Exposes the entity key as a read-only Value; the ReadOnly attribute tells property grids
        /// and designers not to offer editing.
        /// </summary>
        [global::System.ComponentModel.ReadOnly(true)]
        public Guid Value
        {
            get
            {
                return REHA_PK;
            }
        }

        /// <summary>
        /// Read-only display text that delegates to ToString, so both always give the same text.
        /// </summary>
        [global::System.ComponentModel.ReadOnly(true)]
        public string Display
        {
            get
            {
                // Calls the ToString override below, not object's default.
                return this.ToString();
            }
        }

        /// <summary>
        /// Summary text: the BuildKey result, then " on (", then the description, then whatever the
        /// nested BaseExtensions.AddWithoutNull calls build from the closing parenthesis, the
        /// created date and the version.
        /// </summary>
        public override string ToString()
        {
            // REHA_Created is cast to DateTime? before it goes to CoreLib.ToShortDate. The inner
            // AddWithoutNull call gets the ")" with the created-date pieces, and the outer call
            // adds the version pieces to that result.
            return this.BuildKey() + " on (" + REHA_Description + BaseExtensions.AddWithoutNull(BaseExtensions.AddWithoutNull(")", ", Created '", CoreLib.ToShortDate((DateTime?)REHA_Created), "'"), ", Version '", REHA_Version, "'");   
        
        }

        /// <summary>
        /// Alias for REHA_TimeStamp, so reads and writes go through the mapped property and its
        /// change tracking.
        /// </summary>
        public DateTime? TimeStamp
        {
            get { return REHA_TimeStamp; }
            // Writing through the alias runs the REHA_TimeStamp setter, with its hooks and tracker
            // notifications.
            set { REHA_TimeStamp = value; }
        }
    }
}
