// Entity Framework entity class of the WCUSER model (table PROJECTPX), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCUSERModel", Name="PROJECTPX")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class PROJECTPX : EntityObject
    {
        /// <summary>
        /// Entity key of the row. EntityKeyProperty=true makes EF build the EntityKey from this
        /// Guid alone, so two instances with the same PPX_PK cannot both be attached to one
        /// context.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid PPX_PK
        {
            get { return _PPX_PK; }
            set
            {
                // The equality guard means reassigning the current key raises no notifications. A
                // different value on an attached entity that is no longer in the Added state makes
                // EF throw, because key members may not change once tracked.
                if (_PPX_PK != value)
                {
                    // ReportPropertyChanging must run before the field write so the state manager
                    // can snapshot the original value. ReportPropertyChanged afterwards marks
                    // PPX_PK modified and raises PropertyChanged.
                    ReportPropertyChanging("PPX_PK");
                    _PPX_PK = StructuralObject.SetValidValue(value, "PPX_PK");
                    ReportPropertyChanged("PPX_PK");
                }
            }
        }
        private global::System.Guid _PPX_PK;

        /// <summary>
        /// Declared IsNullable=false and typed as a plain Guid, so the model requires a value.
        /// Unlike the key setter this one has no equality guard: every assignment, even of the same
        /// value, marks the property modified on an attached entity.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid PPX_Project_FK
        {
            get { return _PPX_Project_FK; }
            set
            {
                {
                    ReportPropertyChanging("PPX_Project_FK");
                    _PPX_Project_FK = StructuralObject.SetValidValue(value, "PPX_Project_FK");
                    ReportPropertyChanged("PPX_Project_FK");
                }
            }
        }
        private global::System.Guid _PPX_Project_FK;

        /// <summary>
        /// Nullable Guid. Null passes through SetValidValue unchanged and is saved as NULL.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> PPX_Participant_REF
        {
            get { return _PPX_Participant_REF; }
            set
            {
                {
                    ReportPropertyChanging("PPX_Participant_REF");
                    _PPX_Participant_REF = StructuralObject.SetValidValue(value, "PPX_Participant_REF");
                    ReportPropertyChanged("PPX_Participant_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _PPX_Participant_REF;

        /// <summary>
        /// The true argument lets null through; with false a null assignment would throw a
        /// ConstraintException. The overload makes no length check.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PPX_Type
        {
            get { return _PPX_Type; }
            set
            {
                {
                    ReportPropertyChanging("PPX_Type");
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
        /// Navigation to the related PROJECT. XmlIgnore and SoapIgnore stop XmlSerializer from
        /// walking the relationship. DataMember still lets DataContractSerializer include it, and
        /// IsReference=true preserves shared references.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCUSERModel", "FK_PROJECTPX_PROJECT", "PROJECT")]
        public PROJECT PROJECT
        {
            // Reads through the relationship manager. The result is null until the PROJECT is
            // loaded or attached, unless the context loads it lazily.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<PROJECT>("WCUSERModel.FK_PROJECTPX_PROJECT", "PROJECT").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<PROJECT>("WCUSERModel.FK_PROJECTPX_PROJECT", "PROJECT").Value = value; }
        }

        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<PROJECT> PROJECTReference
        {
            // Exposes the EntityReference itself, which callers use for Load(), IsLoaded or
            // EntityKey without reading Value.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<PROJECT>("WCUSERModel.FK_PROJECTPX_PROJECT", "PROJECT"); }
            set
            {
                // Null is ignored. InitializeRelatedReference wires a reference into an entity,
                // and EF refuses it once this entity's relationship manager is attached to a
                // context.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<PROJECT>("WCUSERModel.FK_PROJECTPX_PROJECT", "PROJECT", value);
                }
            }
        }
    }
}
