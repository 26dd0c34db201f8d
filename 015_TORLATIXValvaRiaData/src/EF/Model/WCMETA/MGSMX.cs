// Entity Framework entity class of the WCMETA model (table MGSMX), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCMETAModel", Name="MGSMX")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class MGSMX : EntityObject
    {
        /// <summary>
        /// Primary key: EntityKeyProperty=true builds the entity's EntityKey from this Guid, so two
        /// MGSMX objects holding the same value cannot both be tracked by one context.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid MSX_PK
        {
            get { return _MSX_PK; }
            set
            {
                // Only a differing value reaches the notifications, so assigning the current key
                // again does nothing; once the context tracks the entity with a key,
                // EntityObject's change tracking refuses a real change of a key property by
                // throwing.
                if (_MSX_PK != value)
                {
                    // Changing is reported before the field is written so the change tracker can
                    // read the old value as the original; doing it after the assignment would
                    // record the new value in its place.
                    ReportPropertyChanging("MSX_PK");
                    _MSX_PK = StructuralObject.SetValidValue(value, "MSX_PK");
                    // Reported after the write, so the tracker can mark the property modified and
                    // PropertyChanged reaches bound listeners with the value already stored.
                    ReportPropertyChanged("MSX_PK");
                }
            }
        }
        private global::System.Guid _MSX_PK;

        /// <summary>
        /// Non-key, non-nullable Guid; unlike the key, its setter has no equality test, so every
        /// assignment, even of the current value, runs the changing and changed notifications.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid MSX_MethodGroup_FK
        {
            get { return _MSX_MethodGroup_FK; }
            set
            {
                {
                    ReportPropertyChanging("MSX_MethodGroup_FK");
                    // For a non-nullable value type SetValidValue returns the value as given, so
                    // any Guid is stored.
                    _MSX_MethodGroup_FK = StructuralObject.SetValidValue(value, "MSX_MethodGroup_FK");
                    ReportPropertyChanged("MSX_MethodGroup_FK");
                }
            }
        }
        private global::System.Guid _MSX_MethodGroup_FK;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid MSX_SingleMethod_FK
        {
            get { return _MSX_SingleMethod_FK; }
            set
            {
                {
                    ReportPropertyChanging("MSX_SingleMethod_FK");
                    _MSX_SingleMethod_FK = StructuralObject.SetValidValue(value, "MSX_SingleMethod_FK");
                    ReportPropertyChanged("MSX_SingleMethod_FK");
                }
            }
        }
        private global::System.Guid _MSX_SingleMethod_FK;

        /// <summary>
        /// Nullable int matching IsNullable=true; null is stored as is and the setter enforces no
        /// range.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> MSX_SortOrder
        {
            get { return _MSX_SortOrder; }
            set
            {
                {
                    ReportPropertyChanging("MSX_SortOrder");
                    _MSX_SortOrder = StructuralObject.SetValidValue(value, "MSX_SortOrder");
                    ReportPropertyChanged("MSX_SortOrder");
                }
            }
        }
        private Nullable<global::System.Int32> _MSX_SortOrder;

        /// <summary>
        /// Nullable DateTime, stored as given; the setter compares it with no other property.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> MSX_TimeStamp
        {
            get { return _MSX_TimeStamp; }
            set
            {
                {
                    ReportPropertyChanging("MSX_TimeStamp");
                    _MSX_TimeStamp = StructuralObject.SetValidValue(value, "MSX_TimeStamp");
                    ReportPropertyChanged("MSX_TimeStamp");
                }
            }
        }
        private Nullable<global::System.DateTime> _MSX_TimeStamp;

        /// <summary>
        /// Navigation to the related METHODGROUP: XmlIgnore and SoapIgnore keep XML and SOAP
        /// serializers out of the related entity, while DataMember lets the data contract
        /// serializer include it, and IsReference=true on the class keeps shared objects and cycles
        /// intact.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCMETAModel", "FK_MGSMX_METHODGROUP", "METHODGROUP")]
        public METHODGROUP METHODGROUP
        {
            // Fetches the EntityReference by the qualified relationship name and the target role;
            // both strings must match the model's association or the lookup fails at run time.
            // Value is null when nothing is related or the reference has not been loaded.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<METHODGROUP>("WCMETAModel.FK_MGSMX_METHODGROUP", "METHODGROUP").Value; }
            // Writing Value changes the relationship through the same reference; this setter does
            // not assign the scalar MSX_MethodGroup_FK.
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<METHODGROUP>("WCMETAModel.FK_MGSMX_METHODGROUP", "METHODGROUP").Value = value; }
        }

        /// <summary>
        /// Exposes the EntityReference itself, for example for Load; Browsable(false) hides it from
        /// designer property grids.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<METHODGROUP> METHODGROUPReference
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<METHODGROUP>("WCMETAModel.FK_MGSMX_METHODGROUP", "METHODGROUP"); }
            set
            {
                // A null value is ignored; a non-null reference is attached to this entity's
                // relationship manager under the same relationship and role, which is how a
                // deserialized reference gets wired back in.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<METHODGROUP>("WCMETAModel.FK_MGSMX_METHODGROUP", "METHODGROUP", value);
                }
            }
        }

        /// <summary>
        /// Same shape as METHODGROUP, over FK_MGSMX_SINGLEMETHOD with role SINGLEMETHOD; the scalar
        /// beside it is MSX_SingleMethod_FK.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCMETAModel", "FK_MGSMX_SINGLEMETHOD", "SINGLEMETHOD")]
        public SINGLEMETHOD SINGLEMETHOD
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<SINGLEMETHOD>("WCMETAModel.FK_MGSMX_SINGLEMETHOD", "SINGLEMETHOD").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<SINGLEMETHOD>("WCMETAModel.FK_MGSMX_SINGLEMETHOD", "SINGLEMETHOD").Value = value; }
        }

        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<SINGLEMETHOD> SINGLEMETHODReference
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<SINGLEMETHOD>("WCMETAModel.FK_MGSMX_SINGLEMETHOD", "SINGLEMETHOD"); }
            set
            {
                // As with METHODGROUPReference, null is skipped and a non-null reference is bound
                // to the SINGLEMETHOD role.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<SINGLEMETHOD>("WCMETAModel.FK_MGSMX_SINGLEMETHOD", "SINGLEMETHOD", value);
                }
            }
        }
    }
}
