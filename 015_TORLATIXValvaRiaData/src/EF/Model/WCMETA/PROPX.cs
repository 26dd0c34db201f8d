// Entity Framework entity class of the WCMETA model (table PROPX), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCMETAModel", Name="PROPX")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class PROPX : EntityObject
    {
        /// <summary>
        /// PPX_PK is the only member here with EntityKeyProperty=true, so it alone forms the entity
        /// key. An instance that has not been assigned a key holds Guid.Empty.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid PPX_PK
        {
            get { return _PPX_PK; }
            set
            {
                // The guard skips both notifications when the key is given the value it already
                // holds. For example, writing Guid.Empty to a new PROPX raises no event.
                if (_PPX_PK != value)
                {
                    // Changing must run before the field is overwritten so that a tracking context
                    // can keep the old value as the original. Changed runs once the new value is
                    // in place and also raises PropertyChanged for listeners.
                    ReportPropertyChanging("PPX_PK");
                    // A non-nullable Guid has no null case to reject, so SetValidValue returns the
                    // value as passed.
                    _PPX_PK = StructuralObject.SetValidValue(value, "PPX_PK");
                    ReportPropertyChanged("PPX_PK");
                }
            }
        }
        /// <summary>
        /// Writing this field directly would skip both notifications, and the change tracker would
        /// not see the edit.
        /// </summary>
        private global::System.Guid _PPX_PK;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid PPX_Property_FK
        {
            get { return _PPX_Property_FK; }
            set
            {
                {
                    // This setter has no equality check, unlike the key's. Every assignment
                    // reports a change, even one that repeats the current value.
                    ReportPropertyChanging("PPX_Property_FK");
                    _PPX_Property_FK = StructuralObject.SetValidValue(value, "PPX_Property_FK");
                    ReportPropertyChanged("PPX_Property_FK");
                }
            }
        }
        private global::System.Guid _PPX_Property_FK;

        /// <summary>
        /// Nothing in this class copies PPX_Participant_FK to or from the PARTICIPANT navigation
        /// property. Likewise, PPX_Property_FK is not synchronised with PROPERTY here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid PPX_Participant_FK
        {
            get { return _PPX_Participant_FK; }
            set
            {
                {
                    ReportPropertyChanging("PPX_Participant_FK");
                    _PPX_Participant_FK = StructuralObject.SetValidValue(value, "PPX_Participant_FK");
                    ReportPropertyChanged("PPX_Participant_FK");
                }
            }
        }
        private global::System.Guid _PPX_Participant_FK;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PPX_Type
        {
            get { return _PPX_Type; }
            set
            {
                {
                    ReportPropertyChanging("PPX_Type");
                    // Passing true allows null, which matches IsNullable=true. An empty string is
                    // also stored as given.
                    _PPX_Type = StructuralObject.SetValidValue(value, true, "PPX_Type");
                    ReportPropertyChanged("PPX_Type");
                }
            }
        }
        private global::System.String _PPX_Type;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> PPX_TimeStamp
        {
            // Null here means no timestamp is set. Reading .Value on a null Nullable<DateTime>
            // throws, so test HasValue first.
            get { return _PPX_TimeStamp; }
            set
            {
                {
                    ReportPropertyChanging("PPX_TimeStamp");
                    _PPX_TimeStamp = StructuralObject.SetValidValue(value, "PPX_TimeStamp");
                    ReportPropertyChanged("PPX_TimeStamp");
                }
            }
        }
        private Nullable<global::System.DateTime> _PPX_TimeStamp;

        /// <summary>
        /// XmlIgnore and SoapIgnore keep the related PARTICIPANT out of XML and SOAP output.
        /// DataMember, together with IsReference=true on the class, lets DataContractSerializer
        /// write it as a reference rather than as a repeated copy.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCMETAModel", "FK_PROPX_PARTICIPANT", "PARTICIPANT")]
        public PARTICIPANT PARTICIPANT
        {
            // The relationship name and role strings must match the model's association exactly.
            // Value yields null when no related PARTICIPANT is available in the context.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<PARTICIPANT>("WCMETAModel.FK_PROPX_PARTICIPANT", "PARTICIPANT").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<PARTICIPANT>("WCMETAModel.FK_PROPX_PARTICIPANT", "PARTICIPANT").Value = value; }
        }

        /// <summary>
        /// Browsable(false) hides this wrapper from designers and property grids. The wrapper
        /// exposes the EntityReference itself, whose Load() fetches the related row explicitly.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<PARTICIPANT> PARTICIPANTReference
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<PARTICIPANT>("WCMETAModel.FK_PROPX_PARTICIPANT", "PARTICIPANT"); }
            set
            {
                // A null assignment is ignored and the current reference stays. A non-null one
                // goes to InitializeRelatedReference, which joins it to this entity's relationship
                // manager.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<PARTICIPANT>("WCMETAModel.FK_PROPX_PARTICIPANT", "PARTICIPANT", value);
                }
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCMETAModel", "FK_PROPX_PROPERTY", "PROPERTY")]
        public PROPERTY PROPERTY
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<PROPERTY>("WCMETAModel.FK_PROPX_PROPERTY", "PROPERTY").Value; }
            // Assigning Value changes the relationship in the context, but this setter itself does
            // not write PPX_Property_FK.
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<PROPERTY>("WCMETAModel.FK_PROPX_PROPERTY", "PROPERTY").Value = value; }
        }

        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<PROPERTY> PROPERTYReference
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<PROPERTY>("WCMETAModel.FK_PROPX_PROPERTY", "PROPERTY"); }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<PROPERTY>("WCMETAModel.FK_PROPX_PROPERTY", "PROPERTY", value);
                }
            }
        }
    }
}
