/*
 * Maps one row that links a geo area to an asset as an Entity Framework EntityObject, so an object
 * context can track and persist it. Each scalar setter wraps its assignment in
 * ReportPropertyChanging and ReportPropertyChanged, which is how change tracking learns of edits,
 * and SetValidValue checks the value against the declared nullability. The parent GEOAREA is not
 * held in a field: both navigation members resolve it through the relationship manager by the same
 * relationship and role names, so they share one reference object.
 */
using System;
using System.ComponentModel;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.Data.EF
{
    [Serializable]
    [EdmEntityType(NamespaceName = "WCUSERModel", Name = "GEOAREAASSET")]
    [DataContract(IsReference = true)]
    public class GEOAREAASSET : EntityObject
    {
        /// <summary>
        /// These two names must match the EdmRelationshipNavigationProperty attribute on GEOAREA,
        /// or the relationship manager will not find the association it is asked for.
        /// </summary>
        private const string GeoAreaRelationship = "WCUSERModel.FK_GEOAREAASSET_GEOAREA";
        private const string GeoAreaRole = "GEOAREA";

        /// <summary>
        /// Backing fields are written only through the property setters, so every change passes
        /// through change reporting.
        /// </summary>
        private Guid _GEAA_PK;
        private Guid? _GEAA_GeoArea_REF;
        private Guid? _GEAA_Asset_REF;
        private string _GEAA_AssetType;
        private string _GEAA_ReasonNotCleared;
        private int? _GEAA_SortOrder;
        private decimal? _GEAA_SysData;
        private DateTime? _GEAA_Deleted;
        private DateTime? _GEAA_TimeStamp;

        public GEOAREAASSET()
        {
        }

        /// <summary>
        /// Sets only the key; every other column starts as null until assigned.
        /// </summary>
        public static GEOAREAASSET CreateGEOAREAASSET(Guid gEAA_PK)
        {
            var entity = new GEOAREAASSET();
            entity.GEAA_PK = gEAA_PK;
            return entity;
        }

        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        [DataMember]
        public Guid GEAA_PK
        {
            get { return _GEAA_PK; }
            set
            {
                // Assigning the key its current value returns here, before any change
                // notification, so the entity is not flagged as modified. The other setters have
                // no such check and report a change even when the value is the same.
                if (_GEAA_PK == value)
                {
                    return;
                }
                ReportPropertyChanging("GEAA_PK");
                _GEAA_PK = SetValidValue(value, "GEAA_PK");
                ReportPropertyChanged("GEAA_PK");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public Guid? GEAA_GeoArea_REF
        {
            get { return _GEAA_GeoArea_REF; }
            set
            {
                // This scalar and the GEOAREA navigation property are set separately here; neither
                // setter writes the other.
                ReportPropertyChanging("GEAA_GeoArea_REF");
                _GEAA_GeoArea_REF = SetValidValue(value, "GEAA_GeoArea_REF");
                ReportPropertyChanged("GEAA_GeoArea_REF");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public Guid? GEAA_Asset_REF
        {
            get { return _GEAA_Asset_REF; }
            set
            {
                ReportPropertyChanging("GEAA_Asset_REF");
                _GEAA_Asset_REF = SetValidValue(value, "GEAA_Asset_REF");
                ReportPropertyChanged("GEAA_Asset_REF");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public string GEAA_AssetType
        {
            get { return _GEAA_AssetType; }
            set
            {
                ReportPropertyChanging("GEAA_AssetType");
                // The true argument lets null through for this string column, matching IsNullable
                // = true on the attribute.
                _GEAA_AssetType = SetValidValue(value, true, "GEAA_AssetType");
                ReportPropertyChanged("GEAA_AssetType");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public string GEAA_ReasonNotCleared
        {
            get { return _GEAA_ReasonNotCleared; }
            set
            {
                ReportPropertyChanging("GEAA_ReasonNotCleared");
                // Same nullable string validation as the asset type column.
                _GEAA_ReasonNotCleared = SetValidValue(value, true, "GEAA_ReasonNotCleared");
                ReportPropertyChanged("GEAA_ReasonNotCleared");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public int? GEAA_SortOrder
        {
            get { return _GEAA_SortOrder; }
            set
            {
                ReportPropertyChanging("GEAA_SortOrder");
                _GEAA_SortOrder = SetValidValue(value, "GEAA_SortOrder");
                ReportPropertyChanged("GEAA_SortOrder");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public decimal? GEAA_SysData
        {
            get { return _GEAA_SysData; }
            set
            {
                ReportPropertyChanging("GEAA_SysData");
                _GEAA_SysData = SetValidValue(value, "GEAA_SysData");
                ReportPropertyChanged("GEAA_SysData");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public DateTime? GEAA_Deleted
        {
            get { return _GEAA_Deleted; }
            set
            {
                ReportPropertyChanging("GEAA_Deleted");
                _GEAA_Deleted = SetValidValue(value, "GEAA_Deleted");
                ReportPropertyChanged("GEAA_Deleted");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public DateTime? GEAA_TimeStamp
        {
            get { return _GEAA_TimeStamp; }
            set
            {
                ReportPropertyChanging("GEAA_TimeStamp");
                _GEAA_TimeStamp = SetValidValue(value, "GEAA_TimeStamp");
                ReportPropertyChanged("GEAA_TimeStamp");
            }
        }

        /// <summary>
        /// XmlIgnore and SoapIgnore stop XML and SOAP serializers from following the parent link,
        /// while DataMember keeps it in data contract output, where IsReference = true on the class
        /// keeps shared objects as references.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        [EdmRelationshipNavigationProperty("WCUSERModel", "FK_GEOAREAASSET_GEOAREA", "GEOAREA")]
        public GEOAREA GEOAREA
        {
            // Reading this does not load anything itself; it returns null unless the parent is
            // already loaded or attached.
            get { return GeoAreaReferenceInternal.Value; }
            set { GeoAreaReferenceInternal.Value = value; }
        }

        [Browsable(false)]
        [DataMember]
        public EntityReference<GEOAREA> GEOAREAReference
        {
            get { return GeoAreaReferenceInternal; }
            set
            {
                // A null assignment is ignored, so this setter cannot clear the relationship;
                // InitializeRelatedReference attaches a supplied reference, for example one
                // rebuilt after deserialization.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager
                        .InitializeRelatedReference<GEOAREA>(GeoAreaRelationship, GeoAreaRole, value);
                }
            }
        }

        /// <summary>
        /// Fetched fresh from the relationship manager on each access rather than cached, so both
        /// public members always see the manager's current reference.
        /// </summary>
        private EntityReference<GEOAREA> GeoAreaReferenceInternal
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager
                    .GetRelatedReference<GEOAREA>(GeoAreaRelationship, GeoAreaRole);
            }
        }
    }
}
