// Entity Framework entity class of the WCUSER model (table GEOOBJX), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCUSERModel", Name="GEOOBJX")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class GEOOBJX : EntityObject
    {
        /// <summary>
        /// Entity key of the row. A new instance holds Guid.Empty until a key is assigned.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid GOX_PK
        {
            get { return _GOX_PK; }
            set
            {
                // Skipping equal values keeps a repeated assignment of the current key from being
                // reported as a key edit on a tracked entity.
                if (_GOX_PK != value)
                {
                    ReportPropertyChanging("GOX_PK");
                    _GOX_PK = StructuralObject.SetValidValue(value, "GOX_PK");
                    ReportPropertyChanged("GOX_PK");
                }
            }
        }
        private global::System.Guid _GOX_PK;

        /// <summary>
        /// Required Guid beside the GEOOBJ navigation property. Neither setter in this class writes
        /// the other's value.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid GOX_GeoObject_FK
        {
            get { return _GOX_GeoObject_FK; }
            set
            {
                {
                    ReportPropertyChanging("GOX_GeoObject_FK");
                    _GOX_GeoObject_FK = StructuralObject.SetValidValue(value, "GOX_GeoObject_FK");
                    ReportPropertyChanged("GOX_GeoObject_FK");
                }
            }
        }
        private global::System.Guid _GOX_GeoObject_FK;

        /// <summary>
        /// Nullable Guid with no navigation property. It is stored and reported as a plain value.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> GOX_TableDir_REF
        {
            get { return _GOX_TableDir_REF; }
            set
            {
                {
                    ReportPropertyChanging("GOX_TableDir_REF");
                    _GOX_TableDir_REF = StructuralObject.SetValidValue(value, "GOX_TableDir_REF");
                    ReportPropertyChanged("GOX_TableDir_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _GOX_TableDir_REF;

        /// <summary>
        /// Required Guid without a relationship here. It stays Guid.Empty until assigned.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid GOX_Record_REF
        {
            get { return _GOX_Record_REF; }
            set
            {
                {
                    ReportPropertyChanging("GOX_Record_REF");
                    _GOX_Record_REF = StructuralObject.SetValidValue(value, "GOX_Record_REF");
                    ReportPropertyChanged("GOX_Record_REF");
                }
            }
        }
        private global::System.Guid _GOX_Record_REF;

        /// <summary>
        /// Nullable DateTime that is changed only by explicit assignment, with both change reports
        /// raised each time.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> GOX_TimeStamp
        {
            get { return _GOX_TimeStamp; }
            set
            {
                {
                    ReportPropertyChanging("GOX_TimeStamp");
                    _GOX_TimeStamp = StructuralObject.SetValidValue(value, "GOX_TimeStamp");
                    ReportPropertyChanged("GOX_TimeStamp");
                }
            }
        }
        private Nullable<global::System.DateTime> _GOX_TimeStamp;

        /// <summary>
        /// Parent end of the relationship whose child end is GEOOBJ.GEOOBJX. Setting a new parent
        /// removes this object from the old parent's collection and adds it to the new one; setting
        /// null removes it from the old parent.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCUSERModel", "FK_GEOOBJX_GEOOBJ", "GEOOBJ")]
        public GEOOBJ GEOOBJ
        {
            // Returns null when the reference holds no parent, for example before the related
            // object has been loaded.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<GEOOBJ>("WCUSERModel.FK_GEOOBJX_GEOOBJ", "GEOOBJ").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<GEOOBJ>("WCUSERModel.FK_GEOOBJX_GEOOBJ", "GEOOBJ").Value = value; }
        }

        /// <summary>
        /// Exposes the EntityReference so callers can call Load or read its EntityKey. It is hidden
        /// from property grids.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<GEOOBJ> GEOOBJReference
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<GEOOBJ>("WCUSERModel.FK_GEOOBJX_GEOOBJ", "GEOOBJ"); }
            set
            {
                // A null value leaves the existing reference as it is. A non-null one is bound
                // through InitializeRelatedReference during deserialization.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<GEOOBJ>("WCUSERModel.FK_GEOOBJX_GEOOBJ", "GEOOBJ", value);
                }
            }
        }
    }
}
