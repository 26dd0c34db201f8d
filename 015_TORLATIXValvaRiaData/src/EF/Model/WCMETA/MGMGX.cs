// Entity Framework entity class of the WCMETA model (table MGMGX), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCMETAModel", Name="MGMGX")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class MGMGX : EntityObject
    {
        /// <summary>
        /// Each link row has its own Guid key, MMX_PK. Nothing in this class prevents two rows from
        /// carrying the same MMX_Parent_FK and MMX_Child_FK pair.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid MMX_PK
        {
            get { return _MMX_PK; }
            set
            {
                // As in METHODGROUP, only the key setter skips unchanged values. The other setters
                // below notify on every assignment.
                if (_MMX_PK != value)
                {
                    ReportPropertyChanging("MMX_PK");
                    _MMX_PK = StructuralObject.SetValidValue(value, "MMX_PK");
                    ReportPropertyChanged("MMX_PK");
                }
            }
        }
        private global::System.Guid _MMX_PK;

        /// <summary>
        /// MMX_Parent_FK and MMX_Child_FK are plain Guids marked IsNullable=false, so this class
        /// always holds a value for both ends, and neither setter can clear a link end to null.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid MMX_Parent_FK
        {
            get { return _MMX_Parent_FK; }
            set
            {
                {
                    ReportPropertyChanging("MMX_Parent_FK");
                    _MMX_Parent_FK = StructuralObject.SetValidValue(value, "MMX_Parent_FK");
                    ReportPropertyChanged("MMX_Parent_FK");
                }
            }
        }
        private global::System.Guid _MMX_Parent_FK;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid MMX_Child_FK
        {
            get { return _MMX_Child_FK; }
            set
            {
                {
                    ReportPropertyChanging("MMX_Child_FK");
                    // MMX_Child_FK is a scalar column. The METHODGROUP navigation property below
                    // goes through FK_MGMGX_MMX_Child_FK, and any syncing between the two is left
                    // to Entity Framework, since this class has no code for it.
                    _MMX_Child_FK = StructuralObject.SetValidValue(value, "MMX_Child_FK");
                    ReportPropertyChanged("MMX_Child_FK");
                }
            }
        }
        private global::System.Guid _MMX_Child_FK;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> MMX_SortOrder
        {
            // MMX_SortOrder is only stored. METHODGROUP.MGMGX and MGMGX1 do not order their
            // contents by it, so callers must sort for themselves.
            get { return _MMX_SortOrder; }
            set
            {
                {
                    ReportPropertyChanging("MMX_SortOrder");
                    _MMX_SortOrder = StructuralObject.SetValidValue(value, "MMX_SortOrder");
                    ReportPropertyChanged("MMX_SortOrder");
                }
            }
        }
        private Nullable<global::System.Int32> _MMX_SortOrder;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> MMX_TimeStamp
        {
            get { return _MMX_TimeStamp; }
            set
            {
                {
                    ReportPropertyChanging("MMX_TimeStamp");
                    _MMX_TimeStamp = StructuralObject.SetValidValue(value, "MMX_TimeStamp");
                    ReportPropertyChanged("MMX_TimeStamp");
                }
            }
        }
        private Nullable<global::System.DateTime> _MMX_TimeStamp;

        /// <summary>
        /// Despite its bare name, METHODGROUP navigates FK_MGMGX_MMX_Child_FK. It yields the group
        /// whose MGMGX collection contains this row, while METHODGROUP1 below navigates the parent
        /// association, paired with METHODGROUP.MGMGX1.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCMETAModel", "FK_MGMGX_MMX_Child_FK", "METHODGROUP")]
        public METHODGROUP METHODGROUP
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<METHODGROUP>("WCMETAModel.FK_MGMGX_MMX_Child_FK", "METHODGROUP").Value; }
            // Assigning a group here moves this link to that group's MGMGX collection. Assigning
            // null removes the link from the child association.
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<METHODGROUP>("WCMETAModel.FK_MGMGX_MMX_Child_FK", "METHODGROUP").Value = value; }
        }

        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<METHODGROUP> METHODGROUPReference
        {
            // This exposes the EntityReference for the child end, so callers can check IsLoaded or
            // call Load before reading METHODGROUP.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<METHODGROUP>("WCMETAModel.FK_MGMGX_MMX_Child_FK", "METHODGROUP"); }
            set
            {
                // A null value is ignored, so deserializing a missing reference leaves the current
                // one in place.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<METHODGROUP>("WCMETAModel.FK_MGMGX_MMX_Child_FK", "METHODGROUP", value);
                }
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCMETAModel", "FK_MGMGX_MMX_Parent_FK", "METHODGROUP")]
        public METHODGROUP METHODGROUP1
        {
            // METHODGROUP1 returns the parent-end group, or null when none is available to the
            // context.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<METHODGROUP>("WCMETAModel.FK_MGMGX_MMX_Parent_FK", "METHODGROUP").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<METHODGROUP>("WCMETAModel.FK_MGMGX_MMX_Parent_FK", "METHODGROUP").Value = value; }
        }

        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<METHODGROUP> METHODGROUP1Reference
        {
            // This reference shares the association and role strings with METHODGROUP1, so both
            // read and write the same relationship.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<METHODGROUP>("WCMETAModel.FK_MGMGX_MMX_Parent_FK", "METHODGROUP"); }
            set
            {
                // Only a non-null reference is installed through InitializeRelatedReference, for
                // the parent end.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<METHODGROUP>("WCMETAModel.FK_MGMGX_MMX_Parent_FK", "METHODGROUP", value);
                }
            }
        }
    }
}
