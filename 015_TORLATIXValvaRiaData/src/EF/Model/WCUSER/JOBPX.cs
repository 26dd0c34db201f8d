// Entity Framework entity class of the WCUSER model (table JOBPX), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCUSERModel", Name="JOBPX")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class JOBPX : EntityObject
    {
        /// <summary>
        /// JPX_PK alone forms the entity key of JOBPX.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid JPX_PK
        {
            get { return _JPX_PK; }
            set
            {
                // The inequality test makes assigning the same key a no-op, with no notifications
                // and no recorded change.
                if (_JPX_PK != value)
                {
                    ReportPropertyChanging("JPX_PK");
                    // SetValidValue hands back a Guid unchanged, so this line adds no validation
                    // beyond the property's type.
                    _JPX_PK = StructuralObject.SetValidValue(value, "JPX_PK");
                    ReportPropertyChanged("JPX_PK");
                }
            }
        }
        private global::System.Guid _JPX_PK;

        /// <summary>
        /// JPX_Job_FK is not nullable and not part of the key. It is held separately from the JOB
        /// navigation, and this class does not keep the two in step.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid JPX_Job_FK
        {
            get { return _JPX_Job_FK; }
            set
            {
                {
                    // Notifications are raised on every assignment, including one that repeats the
                    // current value.
                    ReportPropertyChanging("JPX_Job_FK");
                    _JPX_Job_FK = StructuralObject.SetValidValue(value, "JPX_Job_FK");
                    ReportPropertyChanged("JPX_Job_FK");
                }
            }
        }
        private global::System.Guid _JPX_Job_FK;

        /// <summary>
        /// Nullable Guid with no relationship declared for it in this class, so no navigation
        /// property resolves it; this class only stores the Guid.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> JPX_Participant_REF
        {
            get { return _JPX_Participant_REF; }
            set
            {
                {
                    ReportPropertyChanging("JPX_Participant_REF");
                    _JPX_Participant_REF = StructuralObject.SetValidValue(value, "JPX_Participant_REF");
                    ReportPropertyChanged("JPX_Participant_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _JPX_Participant_REF;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JPX_Type
        {
            get { return _JPX_Type; }
            set
            {
                {
                    // As with the other string properties shown, null is accepted; SetValidValue
                    // only rejects null when this flag is false.
                    ReportPropertyChanging("JPX_Type");
                    _JPX_Type = StructuralObject.SetValidValue(value, true, "JPX_Type");
                    ReportPropertyChanged("JPX_Type");
                }
            }
        }
        private global::System.String _JPX_Type;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> JPX_TimeStamp
        {
            // A plain nullable DateTime read straight from the field; no default time is supplied.
            get { return _JPX_TimeStamp; }
            set
            {
                {
                    ReportPropertyChanging("JPX_TimeStamp");
                    _JPX_TimeStamp = StructuralObject.SetValidValue(value, "JPX_TimeStamp");
                    ReportPropertyChanged("JPX_TimeStamp");
                }
            }
        }
        private Nullable<global::System.DateTime> _JPX_TimeStamp;

        /// <summary>
        /// The navigation is excluded from XML and SOAP output but kept as a data member, so only
        /// data contract serialization carries the related JOB.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCUSERModel", "FK_JOBPX_JOB", "JOB")]
        public JOB JOB
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<JOB>("WCUSERModel.FK_JOBPX_JOB", "JOB").Value; }
            // Assigning a JOB sets the FK_JOBPX_JOB relationship through the relationship manager,
            // and assigning null removes it.
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<JOB>("WCUSERModel.FK_JOBPX_JOB", "JOB").Value = value; }
        }

        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<JOB> JOBReference
        {
            // Each call asks the relationship manager for the EntityReference by relationship and
            // role name. The JOB getter above reads Value from this same reference.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<JOB>("WCUSERModel.FK_JOBPX_JOB", "JOB"); }
            set
            {
                // Skips null, so a missing value in serialized data cannot replace the existing
                // reference.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<JOB>("WCUSERModel.FK_JOBPX_JOB", "JOB", value);
                }
            }
        }
    }
}
