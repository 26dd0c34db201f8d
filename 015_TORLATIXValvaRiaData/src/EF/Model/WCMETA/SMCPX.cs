// Entity Framework entity class of the WCMETA model (table SMCPX), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCMETAModel", Name="SMCPX")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class SMCPX : EntityObject
    {
        /// <summary>
        /// Entity key of the SMCPX set, mapped as non-nullable. Being a Guid value type, it always
        /// holds a value, and the object context identifies the tracked instance by it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid SCX_PK
        {
            get { return _SCX_PK; }
            set
            {
                // The equality guard means that assigning the Guid the property already holds
                // raises no PropertyChanging or PropertyChanged notification and leaves change
                // tracking untouched.
                if (_SCX_PK != value)
                {
                    // Changing is reported before the field is written and Changed after it. This
                    // lets change tracking capture the original value first and then mark the
                    // property as modified.
                    ReportPropertyChanging("SCX_PK");
                    _SCX_PK = StructuralObject.SetValidValue(value, "SCX_PK");
                    ReportPropertyChanged("SCX_PK");
                }
            }
        }
        private global::System.Guid _SCX_PK;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid SCX_SingleMethod_FK
        {
            get { return _SCX_SingleMethod_FK; }
            set
            {
                {
                    // This setter has no equality check like the key's. Every assignment, even of
                    // the Guid already held, goes through both notifications.
                    ReportPropertyChanging("SCX_SingleMethod_FK");
                    _SCX_SingleMethod_FK = StructuralObject.SetValidValue(value, "SCX_SingleMethod_FK");
                    ReportPropertyChanged("SCX_SingleMethod_FK");
                }
            }
        }
        private global::System.Guid _SCX_SingleMethod_FK;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid SCX_CostPosition_FK
        {
            get { return _SCX_CostPosition_FK; }
            set
            {
                {
                    ReportPropertyChanging("SCX_CostPosition_FK");
                    _SCX_CostPosition_FK = StructuralObject.SetValidValue(value, "SCX_CostPosition_FK");
                    ReportPropertyChanged("SCX_CostPosition_FK");
                }
            }
        }
        private global::System.Guid _SCX_CostPosition_FK;

        /// <summary>
        /// Nullable column. Null is a valid state and passes through SetValidValue as it is, so a
        /// null sort order and a sort order of 0 stay distinct.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> SCX_SortOrder
        {
            get { return _SCX_SortOrder; }
            set
            {
                {
                    ReportPropertyChanging("SCX_SortOrder");
                    _SCX_SortOrder = StructuralObject.SetValidValue(value, "SCX_SortOrder");
                    ReportPropertyChanged("SCX_SortOrder");
                }
            }
        }
        private Nullable<global::System.Int32> _SCX_SortOrder;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> SCX_TimeStamp
        {
            get { return _SCX_TimeStamp; }
            set
            {
                {
                    ReportPropertyChanging("SCX_TimeStamp");
                    _SCX_TimeStamp = StructuralObject.SetValidValue(value, "SCX_TimeStamp");
                    ReportPropertyChanged("SCX_TimeStamp");
                }
            }
        }
        private Nullable<global::System.DateTime> _SCX_TimeStamp;

        /// <summary>
        /// XmlIgnore and SoapIgnore keep this navigation out of XML and SOAP serialization.
        /// DataMember still includes it in data-contract serialization, where IsReference=true on
        /// the class preserves shared references.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCMETAModel", "FK_SMCPX_COSTPOS", "COSTPOS")]
        public COSTPOS COSTPOS
        {
            // Reads Value from the EntityReference for relationship FK_SMCPX_COSTPOS with target
            // role COSTPOS. The getter returns null whenever that reference holds no related
            // entity.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<COSTPOS>("WCMETAModel.FK_SMCPX_COSTPOS", "COSTPOS").Value; }
            // Assigning Value relates this entity to the given COSTPOS through the relationship
            // manager. Assigning null removes the relationship.
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<COSTPOS>("WCMETAModel.FK_SMCPX_COSTPOS", "COSTPOS").Value = value; }
        }

        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<COSTPOS> COSTPOSReference
        {
            // Returns the EntityReference object itself. Callers can use it to Load the related
            // entity, check IsLoaded or read its EntityKey.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<COSTPOS>("WCMETAModel.FK_SMCPX_COSTPOS", "COSTPOS"); }
            set
            {
                // A null assignment is ignored, which keeps the current reference. A non-null
                // reference is attached through InitializeRelatedReference, which is the route a
                // data-contract deserializer takes for this DataMember.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<COSTPOS>("WCMETAModel.FK_SMCPX_COSTPOS", "COSTPOS", value);
                }
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCMETAModel", "FK_SMCPX_SINGLEMETHOD", "SINGLEMETHOD")]
        public SINGLEMETHOD SINGLEMETHOD
        {
            // Same pattern as COSTPOS, using relationship FK_SMCPX_SINGLEMETHOD and target role
            // SINGLEMETHOD. Both strings must match the relationship defined in the WCMETAModel
            // metadata, or the relationship manager cannot resolve the reference.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<SINGLEMETHOD>("WCMETAModel.FK_SMCPX_SINGLEMETHOD", "SINGLEMETHOD").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<SINGLEMETHOD>("WCMETAModel.FK_SMCPX_SINGLEMETHOD", "SINGLEMETHOD").Value = value; }
        }

        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<SINGLEMETHOD> SINGLEMETHODReference
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<SINGLEMETHOD>("WCMETAModel.FK_SMCPX_SINGLEMETHOD", "SINGLEMETHOD"); }
            set
            {
                // As with COSTPOSReference, setting null has no effect, and a non-null reference
                // is handed to InitializeRelatedReference.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<SINGLEMETHOD>("WCMETAModel.FK_SMCPX_SINGLEMETHOD", "SINGLEMETHOD", value);
                }
            }
        }
    }
}
