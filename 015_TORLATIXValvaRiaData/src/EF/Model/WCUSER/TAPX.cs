// Entity Framework entity class of the WCUSER model (table TAPX), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCUSERModel", Name="TAPX")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class TAPX : EntityObject
    {
        /// <summary>
        /// Holds one TAPX row, with a Guid key, a required Guid and three nullable columns. It also
        /// has a single-valued navigation to TECHASST over the FK_TAPX_TECHASST association, whose
        /// other end is TECHASST.TAPX. Scalar setters report the change before and after writing
        /// the backing field, so the ObjectContext change tracker and property-change listeners
        /// stay in step; only the key setter skips unchanged values. The two navigation members
        /// keep no field of their own. They read and write the related entity through the
        /// RelationshipManager, so they reflect whatever the context has related to this object.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid TAPX_PK
        {
            get { return _TAPX_PK; }
            set
            {
                // Assigning the same key again is skipped, which avoids the tracker's
                // key-modification error on an attached entity. A different Guid on an entity that
                // is neither Added nor Detached still throws inside ReportPropertyChanging.
                if (_TAPX_PK != value)
                {
                    ReportPropertyChanging("TAPX_PK");
                    _TAPX_PK = StructuralObject.SetValidValue(value, "TAPX_PK");
                    ReportPropertyChanged("TAPX_PK");
                }
            }
        }
        private global::System.Guid _TAPX_PK;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid TAPX_TechAsst_FK
        {
            get { return _TAPX_TechAsst_FK; }
            set
            {
                {
                    // Unlike the key setter, this setter reports a change on every assignment,
                    // even when the value equals the current one. It writes only this field and
                    // does not touch TECHASST or TECHASSTReference in this class.
                    ReportPropertyChanging("TAPX_TechAsst_FK");
                    _TAPX_TechAsst_FK = StructuralObject.SetValidValue(value, "TAPX_TechAsst_FK");
                    ReportPropertyChanged("TAPX_TechAsst_FK");
                }
            }
        }
        private global::System.Guid _TAPX_TechAsst_FK;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> TAPX_Participant_REF
        {
            get { return _TAPX_Participant_REF; }
            set
            {
                {
                    ReportPropertyChanging("TAPX_Participant_REF");
                    // A null here is accepted as is, since the Nullable<Guid> overload of
                    // SetValidValue has no nullability flag.
                    _TAPX_Participant_REF = StructuralObject.SetValidValue(value, "TAPX_Participant_REF");
                    ReportPropertyChanged("TAPX_Participant_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _TAPX_Participant_REF;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String TAPX_Type
        {
            get { return _TAPX_Type; }
            set
            {
                {
                    ReportPropertyChanging("TAPX_Type");
                    // The true argument tells SetValidValue that null is allowed, matching
                    // IsNullable=true. With false, a null assignment would throw a
                    // ConstraintException. No length check is made.
                    _TAPX_Type = StructuralObject.SetValidValue(value, true, "TAPX_Type");
                    ReportPropertyChanged("TAPX_Type");
                }
            }
        }
        private global::System.String _TAPX_Type;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> TAPX_TimeStamp
        {
            get { return _TAPX_TimeStamp; }
            set
            {
                {
                    ReportPropertyChanging("TAPX_TimeStamp");
                    _TAPX_TimeStamp = StructuralObject.SetValidValue(value, "TAPX_TimeStamp");
                    ReportPropertyChanged("TAPX_TimeStamp");
                }
            }
        }
        private Nullable<global::System.DateTime> _TAPX_TimeStamp;

        /// <summary>
        /// XmlIgnore and SoapIgnore keep the XML and SOAP serializers from walking into the related
        /// TECHASST, while DataMember keeps it in DataContract serialization. There,
        /// IsReference=true on both classes lets this object and its TECHASST refer to each other
        /// and still be written once each.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCUSERModel", "FK_TAPX_TECHASST", "TECHASST")]
        public TECHASST TECHASST
        {
            // Reads Value from the shared EntityReference for role TECHASST of
            // WCUSERModel.FK_TAPX_TECHASST. The result is null when the relationship manager holds
            // no related TECHASST.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<TECHASST>("WCUSERModel.FK_TAPX_TECHASST", "TECHASST").Value; }
            // Assigning an entity relates this TAPX to it and assigning null removes the
            // relationship. Both go through the same EntityReference that the getter reads.
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<TECHASST>("WCUSERModel.FK_TAPX_TECHASST", "TECHASST").Value = value; }
        }

        /// <summary>
        /// Browsable(false) hides this member from design-time property grids. The EntityReference
        /// it returns exposes Load and the EntityKey of the related TECHASST, not just the entity.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<TECHASST> TECHASSTReference
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<TECHASST>("WCUSERModel.FK_TAPX_TECHASST", "TECHASST"); }
            set
            {
                // A null value is ignored, so the existing reference stays. A non-null one is
                // installed with InitializeRelatedReference, for example when DataContract
                // deserialization sets this member on a rebuilt object.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<TECHASST>("WCUSERModel.FK_TAPX_TECHASST", "TECHASST", value);
                }
            }
        }
    }
}
