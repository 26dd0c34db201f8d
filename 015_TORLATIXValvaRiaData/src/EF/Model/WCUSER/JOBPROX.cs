// Entity Framework entity class of the WCUSER model (table JOBPROX), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCUSERModel", Name="JOBPROX")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class JOBPROX : EntityObject
    {
        /// <summary>
        /// JPPX_PK is the entity key, and its setter is the only one in this class that skips a
        /// value equal to the current one.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid JPPX_PK
        {
            get { return _JPPX_PK; }
            set
            {
                if (_JPPX_PK != value)
                {
                    // Changing precedes the write so the tracker still sees the old key, and
                    // Changed follows it so the new key is reported.
                    ReportPropertyChanging("JPPX_PK");
                    _JPPX_PK = StructuralObject.SetValidValue(value, "JPPX_PK");
                    ReportPropertyChanged("JPPX_PK");
                }
            }
        }
        private global::System.Guid _JPPX_PK;

        /// <summary>
        /// Required Guid kept apart from the JOB navigation at the end of the class; setting either
        /// one leaves the other as it was.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid JPPX_Job_FK
        {
            get { return _JPPX_Job_FK; }
            set
            {
                {
                    // With no equality guard, reassigning the current Guid still reports
                    // JPPX_Job_FK as changed.
                    ReportPropertyChanging("JPPX_Job_FK");
                    _JPPX_Job_FK = StructuralObject.SetValidValue(value, "JPPX_Job_FK");
                    ReportPropertyChanged("JPPX_Job_FK");
                }
            }
        }
        private global::System.Guid _JPPX_Job_FK;

        /// <summary>
        /// Nullable Guid where null means no value; SetValidValue passes null through unchanged.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> JPPX_Property_REF
        {
            get { return _JPPX_Property_REF; }
            set
            {
                {
                    ReportPropertyChanging("JPPX_Property_REF");
                    _JPPX_Property_REF = StructuralObject.SetValidValue(value, "JPPX_Property_REF");
                    ReportPropertyChanged("JPPX_Property_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _JPPX_Property_REF;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> JPPX_TimeStamp
        {
            // JPPX_TimeStamp is not set by anything in this class, so a new JOBPROX carries null
            // here until it is assigned.
            get { return _JPPX_TimeStamp; }
            set
            {
                {
                    ReportPropertyChanging("JPPX_TimeStamp");
                    _JPPX_TimeStamp = StructuralObject.SetValidValue(value, "JPPX_TimeStamp");
                    ReportPropertyChanged("JPPX_TimeStamp");
                }
            }
        }
        private Nullable<global::System.DateTime> _JPPX_TimeStamp;

        /// <summary>
        /// Navigation over FK_JOBPROX_JOB. The relationship and role names in this attribute have
        /// to match the strings used in the getter and setter below.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCUSERModel", "FK_JOBPROX_JOB", "JOB")]
        public JOB JOB
        {
            // Returns null when the related JOB is neither loaded nor attached, so a null here
            // does not show that JPPX_Job_FK refers to nothing.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<JOB>("WCUSERModel.FK_JOBPROX_JOB", "JOB").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<JOB>("WCUSERModel.FK_JOBPROX_JOB", "JOB").Value = value; }
        }

        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<JOB> JOBReference
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<JOB>("WCUSERModel.FK_JOBPROX_JOB", "JOB"); }
            set
            {
                // Null is dropped silently. Only a non-null EntityReference, such as one the data
                // contract serializer supplies, is passed to InitializeRelatedReference.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<JOB>("WCUSERModel.FK_JOBPROX_JOB", "JOB", value);
                }
            }
        }
    }
}
