// Entity Framework entity class of the WCMETA model (table PACKER), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCMETAModel", Name="PACKER")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class PACKER : EntityObject
    {
        /// <summary>
        /// Entity key of PACKER (EntityKeyProperty=true, IsNullable=false). The change tracker
        /// identifies the row by this Guid.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid PAC_PK
        {
            get { return _PAC_PK; }
            set
            {
                // Only key setters compare before writing. Assigning the Guid already held returns
                // at once, so neither ReportPropertyChanging nor ReportPropertyChanged runs.
                if (_PAC_PK != value)
                {
                    // The Changing/Changed pair brackets the field write. The tracker needs
                    // Changing for the same name first, and the string must match the mapped
                    // property name.
                    ReportPropertyChanging("PAC_PK");
                    _PAC_PK = StructuralObject.SetValidValue(value, "PAC_PK");
                    ReportPropertyChanged("PAC_PK");
                }
            }
        }
        private global::System.Guid _PAC_PK;

        /// <summary>
        /// Required Guid (IsNullable=false). As a value type it cannot hold null, and unlike PAC_PK
        /// its setter has no equality guard, so re-assigning the same Guid still reports a change.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid PAC_Manufacturer_FK
        {
            get { return _PAC_Manufacturer_FK; }
            set
            {
                {
                    ReportPropertyChanging("PAC_Manufacturer_FK");
                    // Guid is a value type, so SetValidValue takes the overload without an
                    // isNullable flag and returns the value as given.
                    _PAC_Manufacturer_FK = StructuralObject.SetValidValue(value, "PAC_Manufacturer_FK");
                    ReportPropertyChanged("PAC_Manufacturer_FK");
                }
            }
        }
        private global::System.Guid _PAC_Manufacturer_FK;

        /// <summary>
        /// Nullable string. Passing true as isNullable lets null through the validation call.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PAC_Key
        {
            get { return _PAC_Key; }
            set
            {
                {
                    ReportPropertyChanging("PAC_Key");
                    _PAC_Key = StructuralObject.SetValidValue(value, true, "PAC_Key");
                    ReportPropertyChanged("PAC_Key");
                }
            }
        }
        private global::System.String _PAC_Key;

        /// <summary>
        /// Free text column with the same nullable-string handling as PAC_Key. No length or content
        /// check happens in the setter.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PAC_Description
        {
            get { return _PAC_Description; }
            set
            {
                {
                    ReportPropertyChanging("PAC_Description");
                    _PAC_Description = StructuralObject.SetValidValue(value, true, "PAC_Description");
                    ReportPropertyChanged("PAC_Description");
                }
            }
        }
        private global::System.String _PAC_Description;

        /// <summary>
        /// Nullable decimal. The setter applies no range check, so a value such as -3 or 0 is
        /// stored as given.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> PAC_Length
        {
            get { return _PAC_Length; }
            set
            {
                {
                    ReportPropertyChanging("PAC_Length");
                    _PAC_Length = StructuralObject.SetValidValue(value, "PAC_Length");
                    ReportPropertyChanged("PAC_Length");
                }
            }
        }
        private Nullable<global::System.Decimal> _PAC_Length;

        /// <summary>
        /// Stored independently of PAC_InnerDiameter. Nothing here checks that one is larger than
        /// the other, so outer 10 with inner 12 is accepted.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> PAC_OuterDiameter
        {
            get { return _PAC_OuterDiameter; }
            set
            {
                {
                    ReportPropertyChanging("PAC_OuterDiameter");
                    _PAC_OuterDiameter = StructuralObject.SetValidValue(value, "PAC_OuterDiameter");
                    ReportPropertyChanged("PAC_OuterDiameter");
                }
            }
        }
        private Nullable<global::System.Decimal> _PAC_OuterDiameter;

        /// <summary>
        /// Nullable decimal, written and reported on its own like PAC_OuterDiameter.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> PAC_InnerDiameter
        {
            get { return _PAC_InnerDiameter; }
            set
            {
                {
                    ReportPropertyChanging("PAC_InnerDiameter");
                    _PAC_InnerDiameter = StructuralObject.SetValidValue(value, "PAC_InnerDiameter");
                    ReportPropertyChanged("PAC_InnerDiameter");
                }
            }
        }
        private Nullable<global::System.Decimal> _PAC_InnerDiameter;

        /// <summary>
        /// Nullable Int32. Null and 0 are different stored states.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> PAC_SortOrder
        {
            get { return _PAC_SortOrder; }
            set
            {
                {
                    ReportPropertyChanging("PAC_SortOrder");
                    _PAC_SortOrder = StructuralObject.SetValidValue(value, "PAC_SortOrder");
                    ReportPropertyChanged("PAC_SortOrder");
                }
            }
        }
        private Nullable<global::System.Int32> _PAC_SortOrder;

        /// <summary>
        /// Nullable decimal stored as assigned, with no interpretation in this class.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> PAC_SysData
        {
            get { return _PAC_SysData; }
            set
            {
                {
                    ReportPropertyChanging("PAC_SysData");
                    _PAC_SysData = StructuralObject.SetValidValue(value, "PAC_SysData");
                    ReportPropertyChanged("PAC_SysData");
                }
            }
        }
        private Nullable<global::System.Decimal> _PAC_SysData;

        /// <summary>
        /// Nullable DateTime. The class applies no filtering of its own based on whether it is set.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> PAC_Deleted
        {
            get { return _PAC_Deleted; }
            set
            {
                {
                    ReportPropertyChanging("PAC_Deleted");
                    _PAC_Deleted = StructuralObject.SetValidValue(value, "PAC_Deleted");
                    ReportPropertyChanged("PAC_Deleted");
                }
            }
        }
        private Nullable<global::System.DateTime> _PAC_Deleted;

        /// <summary>
        /// Nullable DateTime. The setter does not fill it in automatically when other columns
        /// change; it holds only what is assigned.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> PAC_TimeStamp
        {
            get { return _PAC_TimeStamp; }
            set
            {
                {
                    ReportPropertyChanging("PAC_TimeStamp");
                    _PAC_TimeStamp = StructuralObject.SetValidValue(value, "PAC_TimeStamp");
                    ReportPropertyChanged("PAC_TimeStamp");
                }
            }
        }
        private Nullable<global::System.DateTime> _PAC_TimeStamp;

        /// <summary>
        /// Many-to-one navigation to the PARTICIPANT end of FK_PACKER_PARTICIPANT. XmlIgnore and
        /// SoapIgnore keep it out of XML and SOAP output, while DataMember keeps it in DataContract
        /// serialization. There, IsReference=true on both classes lets the PACKER–PARTICIPANT cycle
        /// be written as references.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCMETAModel", "FK_PACKER_PARTICIPANT", "PARTICIPANT")]
        public PARTICIPANT PARTICIPANT
        {
            // Reads through the relationship manager. Value is null when no PARTICIPANT is related
            // in the current state.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<PARTICIPANT>("WCMETAModel.FK_PACKER_PARTICIPANT", "PARTICIPANT").Value; }
            // Assigning Value sets or replaces the related PARTICIPANT, and assigning null removes
            // the relationship. Because PARTICIPANT.PACKER names the same relationship, the change
            // shows on that collection too.
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<PARTICIPANT>("WCMETAModel.FK_PACKER_PARTICIPANT", "PARTICIPANT").Value = value; }
        }

        /// <summary>
        /// Exposes the EntityReference itself, for example for Load() or for reading its EntityKey.
        /// Browsable(false) hides it from designer property grids.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<PARTICIPANT> PARTICIPANTReference
        {
            // The relationship name "WCMETAModel.FK_PACKER_PARTICIPANT" and role "PARTICIPANT"
            // must match the strings PARTICIPANT.PACKER uses, or the two ends stop belonging to
            // one association.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<PARTICIPANT>("WCMETAModel.FK_PACKER_PARTICIPANT", "PARTICIPANT"); }
            set
            {
                // A null assignment is ignored and leaves the current reference in place. A
                // non-null one is handed to InitializeRelatedReference, as happens when the
                // DataContract serializer sets this DataMember.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<PARTICIPANT>("WCMETAModel.FK_PACKER_PARTICIPANT", "PARTICIPANT", value);
                }
            }
        }
    }
}
