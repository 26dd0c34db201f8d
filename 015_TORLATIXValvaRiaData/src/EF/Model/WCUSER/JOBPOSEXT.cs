// Entity Framework entity class of the WCUSER model (table JOBPOSEXT), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCUSERModel", Name="JOBPOSEXT")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class JOBPOSEXT : EntityObject
    {
        /// <summary>
        /// PE_PK is the only member here with EntityKeyProperty=true, so the context identifies a
        /// JOBPOSEXT object and matches it to its row by this Guid alone.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid PE_PK
        {
            get { return _PE_PK; }
            set
            {
                // Only the key setter compares before writing. Assigning the Guid the field
                // already holds raises no notifications, whereas every other setter in the class
                // reports a change even for an identical value.
                if (_PE_PK != value)
                {
                    // The order of these three lines matters. ReportPropertyChanging runs while
                    // the field still holds the old value, so change tracking can capture it, and
                    // ReportPropertyChanged runs after the write so it sees the new one. Writing
                    // the field outside this pair would leave a tracked entity looking unmodified.
                    ReportPropertyChanging("PE_PK");
                    // For a Guid, SetValidValue returns the value it is given; no null or range
                    // check applies to this type.
                    _PE_PK = StructuralObject.SetValidValue(value, "PE_PK");
                    ReportPropertyChanged("PE_PK");
                }
            }
        }
        private global::System.Guid _PE_PK;

        /// <summary>
        /// Required Guid that sits beside the FK_JOBPOSEXT_JOBPOS navigation further down. This
        /// class never copies between the two, so assigning JOBPOS does not itself write this
        /// field, nor the reverse.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid PE_JobPosition_FK
        {
            get { return _PE_JobPosition_FK; }
            set
            {
                {
                    // There is no equality guard, so setting PE_JobPosition_FK to the value it
                    // already has still raises both notifications and the property is reported as
                    // changed.
                    ReportPropertyChanging("PE_JobPosition_FK");
                    _PE_JobPosition_FK = StructuralObject.SetValidValue(value, "PE_JobPosition_FK");
                    ReportPropertyChanged("PE_JobPosition_FK");
                }
            }
        }
        private global::System.Guid _PE_JobPosition_FK;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PE_Type
        {
            get { return _PE_Type; }
            set
            {
                {
                    ReportPropertyChanging("PE_Type");
                    // The true argument permits null, matching IsNullable=true on the attribute.
                    // With false, SetValidValue would throw a ConstraintException for null, so the
                    // attribute and this argument need to change together.
                    _PE_Type = StructuralObject.SetValidValue(value, true, "PE_Type");
                    ReportPropertyChanged("PE_Type");
                }
            }
        }
        private global::System.String _PE_Type;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PE_Text
        {
            get { return _PE_Text; }
            set
            {
                {
                    ReportPropertyChanging("PE_Text");
                    _PE_Text = StructuralObject.SetValidValue(value, true, "PE_Text");
                    ReportPropertyChanged("PE_Text");
                }
            }
        }
        private global::System.String _PE_Text;

        /// <summary>
        /// PE_From and PE_To are independent nullable decimals with no check between them. For
        /// example, From = 12.5 with To = 3, or with To = null, is stored as given.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> PE_From
        {
            get { return _PE_From; }
            set
            {
                {
                    ReportPropertyChanging("PE_From");
                    _PE_From = StructuralObject.SetValidValue(value, "PE_From");
                    ReportPropertyChanged("PE_From");
                }
            }
        }
        private Nullable<global::System.Decimal> _PE_From;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> PE_To
        {
            get { return _PE_To; }
            set
            {
                {
                    ReportPropertyChanging("PE_To");
                    _PE_To = StructuralObject.SetValidValue(value, "PE_To");
                    ReportPropertyChanged("PE_To");
                }
            }
        }
        private Nullable<global::System.Decimal> _PE_To;

        /// <summary>
        /// Null and 0 are different values here, so code that orders by PE_SortOrder has to choose
        /// where rows holding null go.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> PE_SortOrder
        {
            get { return _PE_SortOrder; }
            set
            {
                {
                    ReportPropertyChanging("PE_SortOrder");
                    _PE_SortOrder = StructuralObject.SetValidValue(value, "PE_SortOrder");
                    ReportPropertyChanged("PE_SortOrder");
                }
            }
        }
        private Nullable<global::System.Int32> _PE_SortOrder;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> PE_SysData
        {
            get { return _PE_SysData; }
            set
            {
                {
                    ReportPropertyChanging("PE_SysData");
                    _PE_SysData = StructuralObject.SetValidValue(value, "PE_SysData");
                    ReportPropertyChanged("PE_SysData");
                }
            }
        }
        private Nullable<global::System.Decimal> _PE_SysData;

        /// <summary>
        /// This is only a nullable DateTime. Nothing in this class reads it, filters on it or sets
        /// it, so whatever it signals is left to the code that uses it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> PE_Deleted
        {
            get { return _PE_Deleted; }
            set
            {
                {
                    ReportPropertyChanging("PE_Deleted");
                    _PE_Deleted = StructuralObject.SetValidValue(value, "PE_Deleted");
                    ReportPropertyChanged("PE_Deleted");
                }
            }
        }
        private Nullable<global::System.DateTime> _PE_Deleted;

        /// <summary>
        /// This class never fills PE_TimeStamp itself, so it stays null on a new object until a
        /// caller or a query result supplies it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> PE_TimeStamp
        {
            get { return _PE_TimeStamp; }
            set
            {
                {
                    ReportPropertyChanging("PE_TimeStamp");
                    _PE_TimeStamp = StructuralObject.SetValidValue(value, "PE_TimeStamp");
                    ReportPropertyChanged("PE_TimeStamp");
                }
            }
        }
        private Nullable<global::System.DateTime> _PE_TimeStamp;

        /// <summary>
        /// XmlIgnore and SoapIgnore keep the related JOBPOS out of XML and SOAP serialization.
        /// DataMember keeps it in data contract serialization, where IsReference=true on the class
        /// lets an object reached twice be written once.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCUSERModel", "FK_JOBPOSEXT_JOBPOS", "JOBPOS")]
        public JOBPOS JOBPOS
        {
            // Looks up the EntityReference for relationship FK_JOBPOSEXT_JOBPOS, role JOBPOS, and
            // returns its Value, which is null while no JOBPOS is loaded or attached. Both strings
            // must match the relationship and role names in the model.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<JOBPOS>("WCUSERModel.FK_JOBPOSEXT_JOBPOS", "JOBPOS").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<JOBPOS>("WCUSERModel.FK_JOBPOSEXT_JOBPOS", "JOBPOS").Value = value; }
        }

        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<JOBPOS> JOBPOSReference
        {
            // Returns the reference object itself rather than the related entity, giving callers
            // Load and EntityKey as well as Value. Browsable(false) keeps it out of property
            // grids.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<JOBPOS>("WCUSERModel.FK_JOBPOSEXT_JOBPOS", "JOBPOS"); }
            set
            {
                // A null assignment is ignored. A non-null reference goes to
                // InitializeRelatedReference, which is how a reference set by the data contract
                // serializer during deserialization is wired to this entity.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<JOBPOS>("WCUSERModel.FK_JOBPOSEXT_JOBPOS", "JOBPOS", value);
                }
            }
        }
    }
}
