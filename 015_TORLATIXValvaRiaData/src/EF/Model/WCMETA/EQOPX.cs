// Entity Framework entity class of the WCMETA model (table EQOPX), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCMETAModel", Name="EQOPX")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class EQOPX : EntityObject
    {
        /// <summary>
        /// EOX_PK is the entity key; the context identifies this EQOPX by it when it attaches,
        /// finds or saves the object.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid EOX_PK
        {
            get { return _EOX_PK; }
            set
            {
                // The inequality test means that re-assigning the current key raises no change
                // notifications, so only a real change reaches Entity Framework's rule against
                // changing the key of a tracked object.
                if (_EOX_PK != value)
                {
                    // The changing/changed pair around the field write is what lets the state
                    // manager record the property as modified and lets PropertyChanging and
                    // PropertyChanged listeners react.
                    ReportPropertyChanging("EOX_PK");
                    _EOX_PK = StructuralObject.SetValidValue(value, "EOX_PK");
                    ReportPropertyChanged("EOX_PK");
                }
            }
        }
        private global::System.Guid _EOX_PK;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid EOX_Equipment_FK
        {
            get { return _EOX_Equipment_FK; }
            // There is no equality test: setting EOX_Equipment_FK to the Guid it already holds
            // still raises both notifications.
            set
            {
                {
                    ReportPropertyChanging("EOX_Equipment_FK");
                    _EOX_Equipment_FK = StructuralObject.SetValidValue(value, "EOX_Equipment_FK");
                    ReportPropertyChanged("EOX_Equipment_FK");
                }
            }
        }
        private global::System.Guid _EOX_Equipment_FK;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid EOX_Operator_FK
        {
            get { return _EOX_Operator_FK; }
            set
            {
                {
                    // Same shape as EOX_Equipment_FK; the Guid is stored as given, and Guid.Empty
                    // is not rejected here.
                    ReportPropertyChanging("EOX_Operator_FK");
                    _EOX_Operator_FK = StructuralObject.SetValidValue(value, "EOX_Operator_FK");
                    ReportPropertyChanged("EOX_Operator_FK");
                }
            }
        }
        private global::System.Guid _EOX_Operator_FK;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String EOX_Type
        {
            get { return _EOX_Type; }
            set
            {
                {
                    ReportPropertyChanging("EOX_Type");
                    // The true argument tells SetValidValue that null is allowed, matching
                    // IsNullable=true, so null and the empty string are both stored as given.
                    _EOX_Type = StructuralObject.SetValidValue(value, true, "EOX_Type");
                    ReportPropertyChanged("EOX_Type");
                }
            }
        }
        private global::System.String _EOX_Type;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> EOX_TimeStamp
        {
            get { return _EOX_TimeStamp; }
            set
            {
                {
                    ReportPropertyChanging("EOX_TimeStamp");
                    // A nullable DateTime passes through SetValidValue unchanged; no range or
                    // ordering is enforced here.
                    _EOX_TimeStamp = StructuralObject.SetValidValue(value, "EOX_TimeStamp");
                    ReportPropertyChanged("EOX_TimeStamp");
                }
            }
        }
        private Nullable<global::System.DateTime> _EOX_TimeStamp;

        /// <summary>
        /// The serializer attributes expose this navigation to DataContractSerializer only, and
        /// IsReference=true on the class keeps an EQUIPMENT reached from several objects to one
        /// serialized instance.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCMETAModel", "FK_EQOPX_EQUIPMENT", "EQUIPMENT")]
        public EQUIPMENT EQUIPMENT
        {
            // Reads Value of the reference for association "WCMETAModel.FK_EQOPX_EQUIPMENT", role
            // "EQUIPMENT"; the getter returns null when that reference is empty.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EQUIPMENT>("WCMETAModel.FK_EQOPX_EQUIPMENT", "EQUIPMENT").Value; }
            // Writing through Value changes the relationship itself: a new EQUIPMENT replaces the
            // old one and null removes the link.
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EQUIPMENT>("WCMETAModel.FK_EQOPX_EQUIPMENT", "EQUIPMENT").Value = value; }
        }

        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<EQUIPMENT> EQUIPMENTReference
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EQUIPMENT>("WCMETAModel.FK_EQOPX_EQUIPMENT", "EQUIPMENT"); }
            set
            {
                // A null value is skipped; a non-null reference is handed to
                // InitializeRelatedReference, the hook that attaches a deserialized reference to
                // this entity.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<EQUIPMENT>("WCMETAModel.FK_EQOPX_EQUIPMENT", "EQUIPMENT", value);
                }
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCMETAModel", "FK_EQOPX_OPERATOR", "OPERATOR")]
        public OPERATOR OPERATOR
        {
            // Same pattern as EQUIPMENT, using association "WCMETAModel.FK_EQOPX_OPERATOR" and
            // role "OPERATOR".
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<OPERATOR>("WCMETAModel.FK_EQOPX_OPERATOR", "OPERATOR").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<OPERATOR>("WCMETAModel.FK_EQOPX_OPERATOR", "OPERATOR").Value = value; }
        }

        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<OPERATOR> OPERATORReference
        {
            // Returns the reference object behind OPERATOR, for callers that need Load or the
            // EntityKey rather than the entity.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<OPERATOR>("WCMETAModel.FK_EQOPX_OPERATOR", "OPERATOR"); }
            set
            {
                // As in EQUIPMENTReference, assigning null leaves the existing reference
                // untouched.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<OPERATOR>("WCMETAModel.FK_EQOPX_OPERATOR", "OPERATOR", value);
                }
            }
        }
    }
}
