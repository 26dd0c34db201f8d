// Entity Framework entity class of the WCMETA model (table EQSPSX), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCMETAModel", Name="EQSPSX")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class EQSPSX : EntityObject
    {
        /// <summary>
        /// EPX_PK is the entity key; the context uses it to identify this EQSPSX, which sits
        /// between an EQSENS and a PITSTD.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid EPX_PK
        {
            get { return _EPX_PK; }
            set
            {
                // Only a changed key passes this test, so assigning the same Guid raises no
                // notifications and never reaches Entity Framework's rule against changing the key
                // of a tracked object.
                if (_EPX_PK != value)
                {
                    // The changing/changed calls surround the write so the change tracker sees the
                    // original key before the new one is stored.
                    ReportPropertyChanging("EPX_PK");
                    _EPX_PK = StructuralObject.SetValidValue(value, "EPX_PK");
                    ReportPropertyChanged("EPX_PK");
                }
            }
        }
        private global::System.Guid _EPX_PK;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid EPX_Sensor_FK
        {
            get { return _EPX_Sensor_FK; }
            // No equality test: every assignment raises both notifications, even when
            // EPX_Sensor_FK already holds that Guid.
            set
            {
                {
                    ReportPropertyChanging("EPX_Sensor_FK");
                    _EPX_Sensor_FK = StructuralObject.SetValidValue(value, "EPX_Sensor_FK");
                    ReportPropertyChanged("EPX_Sensor_FK");
                }
            }
        }
        private global::System.Guid _EPX_Sensor_FK;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid EPX_Standard_FK
        {
            get { return _EPX_Standard_FK; }
            // Same shape as EPX_Sensor_FK; Guid.Empty is stored as given and not rejected.
            set
            {
                {
                    ReportPropertyChanging("EPX_Standard_FK");
                    _EPX_Standard_FK = StructuralObject.SetValidValue(value, "EPX_Standard_FK");
                    ReportPropertyChanged("EPX_Standard_FK");
                }
            }
        }
        private global::System.Guid _EPX_Standard_FK;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String EPX_ObjectType
        {
            get { return _EPX_ObjectType; }
            set
            {
                {
                    ReportPropertyChanging("EPX_ObjectType");
                    // The true argument permits null, matching IsNullable=true; empty strings are
                    // kept unchanged.
                    _EPX_ObjectType = StructuralObject.SetValidValue(value, true, "EPX_ObjectType");
                    ReportPropertyChanged("EPX_ObjectType");
                }
            }
        }
        private global::System.String _EPX_ObjectType;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String EPX_TestType
        {
            get { return _EPX_TestType; }
            set
            {
                {
                    ReportPropertyChanging("EPX_TestType");
                    // Same nullable-string handling as EPX_ObjectType.
                    _EPX_TestType = StructuralObject.SetValidValue(value, true, "EPX_TestType");
                    ReportPropertyChanged("EPX_TestType");
                }
            }
        }
        private global::System.String _EPX_TestType;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> EPX_Active
        {
            get { return _EPX_Active; }
            set
            {
                {
                    ReportPropertyChanging("EPX_Active");
                    // Three-state flag: null, true and false are all stored, so code treating this
                    // as active or not has to decide what null means.
                    _EPX_Active = StructuralObject.SetValidValue(value, "EPX_Active");
                    ReportPropertyChanged("EPX_Active");
                }
            }
        }
        private Nullable<global::System.Boolean> _EPX_Active;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> EPX_TimeStamp
        {
            get { return _EPX_TimeStamp; }
            set
            {
                {
                    ReportPropertyChanging("EPX_TimeStamp");
                    // Nullable DateTime stored as given, without any range check.
                    _EPX_TimeStamp = StructuralObject.SetValidValue(value, "EPX_TimeStamp");
                    ReportPropertyChanged("EPX_TimeStamp");
                }
            }
        }
        private Nullable<global::System.DateTime> _EPX_TimeStamp;

        /// <summary>
        /// Reference end of association FK_EQSPSX_EQSENS; the matching collection is EQSENS.EQSPSX.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCMETAModel", "FK_EQSPSX_EQSENS", "EQSENS")]
        public EQSENS EQSENS
        {
            // Returns Value of the reference for role "EQSENS", or null when that reference holds
            // no entity.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EQSENS>("WCMETAModel.FK_EQSPSX_EQSENS", "EQSENS").Value; }
            // Setting a sensor here also puts this EQSPSX into that sensor's EQSPSX collection,
            // and null removes it, because both sides share the one relationship.
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EQSENS>("WCMETAModel.FK_EQSPSX_EQSENS", "EQSENS").Value = value; }
        }

        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<EQSENS> EQSENSReference
        {
            // Returns the EntityReference behind EQSENS, for Load or access to the related
            // EntityKey.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EQSENS>("WCMETAModel.FK_EQSPSX_EQSENS", "EQSENS"); }
            set
            {
                // Null is ignored; a non-null value goes to InitializeRelatedReference, which
                // attaches a reference produced during deserialization.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<EQSENS>("WCMETAModel.FK_EQSPSX_EQSENS", "EQSENS", value);
                }
            }
        }

        /// <summary>
        /// Second reference end, linking this entity to a PITSTD through association
        /// FK_EQSPSX_PITSTD.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCMETAModel", "FK_EQSPSX_PITSTD", "PITSTD")]
        public PITSTD PITSTD
        {
            // Same lookup as EQSENS, using association "WCMETAModel.FK_EQSPSX_PITSTD" and role
            // "PITSTD"; both strings have to match the model's names.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<PITSTD>("WCMETAModel.FK_EQSPSX_PITSTD", "PITSTD").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<PITSTD>("WCMETAModel.FK_EQSPSX_PITSTD", "PITSTD").Value = value; }
        }

        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<PITSTD> PITSTDReference
        {
            // Returns the reference object behind PITSTD rather than the entity itself.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<PITSTD>("WCMETAModel.FK_EQSPSX_PITSTD", "PITSTD"); }
            set
            {
                // As in EQSENSReference, assigning null leaves the existing reference in place.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<PITSTD>("WCMETAModel.FK_EQSPSX_PITSTD", "PITSTD", value);
                }
            }
        }
    }
}
