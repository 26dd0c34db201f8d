// Entity Framework entity class of the WCMETA model (table EQINTX), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCMETAModel", Name="EQINTX")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class EQINTX : EntityObject
    {
        /// <summary>
        /// EntityKeyProperty=true makes EIX_PK the entity key, so Entity Framework builds this
        /// object's EntityKey from it and matches tracked objects to rows by it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid EIX_PK
        {
            get { return _EIX_PK; }
            set
            {
                // Only a value that differs from the current key gets past this test, so assigning
                // the same key again raises no notifications; Entity Framework refuses a real key
                // change on an object its context already tracks.
                if (_EIX_PK != value)
                {
                    // ReportPropertyChanging has to run before the field is written and
                    // ReportPropertyChanged after it, so the change tracker and any listeners see
                    // the old value first and the new one second.
                    ReportPropertyChanging("EIX_PK");
                    // For a non-nullable Guid, SetValidValue hands the value back unchanged, so
                    // Guid.Empty is stored as given.
                    _EIX_PK = StructuralObject.SetValidValue(value, "EIX_PK");
                    ReportPropertyChanged("EIX_PK");
                }
            }
        }
        private global::System.Guid _EIX_PK;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid EIX_Equipment_FK
        {
            get { return _EIX_Equipment_FK; }
            // Unlike the key setter, there is no equality test here: each assignment, even of the
            // current value, raises both notifications and lets a tracked entity mark the property
            // modified.
            set
            {
                {
                    ReportPropertyChanging("EIX_Equipment_FK");
                    _EIX_Equipment_FK = StructuralObject.SetValidValue(value, "EIX_Equipment_FK");
                    ReportPropertyChanged("EIX_Equipment_FK");
                }
            }
        }
        private global::System.Guid _EIX_Equipment_FK;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid EIX_Interface_FK
        {
            get { return _EIX_Interface_FK; }
            set
            {
                {
                    ReportPropertyChanging("EIX_Interface_FK");
                    _EIX_Interface_FK = StructuralObject.SetValidValue(value, "EIX_Interface_FK");
                    ReportPropertyChanged("EIX_Interface_FK");
                }
            }
        }
        private global::System.Guid _EIX_Interface_FK;

        /// <summary>
        /// IsNullable=true matches the Nullable&lt;DateTime&gt; type, so null is accepted and
        /// passes through SetValidValue as it is.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> EIX_TimeStamp
        {
            get { return _EIX_TimeStamp; }
            set
            {
                {
                    ReportPropertyChanging("EIX_TimeStamp");
                    _EIX_TimeStamp = StructuralObject.SetValidValue(value, "EIX_TimeStamp");
                    ReportPropertyChanged("EIX_TimeStamp");
                }
            }
        }
        private Nullable<global::System.DateTime> _EIX_TimeStamp;

        /// <summary>
        /// XmlIgnore and SoapIgnore keep the XML and SOAP serializers from following the related
        /// EQUIPMENT, while DataMember lets DataContractSerializer include it; IsReference=true on
        /// the class writes an object reached twice only once.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCMETAModel", "FK_EQINTX_EQUIPMENT", "EQUIPMENT")]
        public EQUIPMENT EQUIPMENT
        {
            // Reads Value of the EntityReference that the RelationshipManager keeps under
            // association "WCMETAModel.FK_EQINTX_EQUIPMENT" and role "EQUIPMENT"; it is null while
            // that reference holds no entity.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EQUIPMENT>("WCMETAModel.FK_EQINTX_EQUIPMENT", "EQUIPMENT").Value; }
            // Assigning an EQUIPMENT sets or replaces the relationship in that same reference;
            // assigning null removes it.
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EQUIPMENT>("WCMETAModel.FK_EQINTX_EQUIPMENT", "EQUIPMENT").Value = value; }
        }

        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<EQUIPMENT> EQUIPMENTReference
        {
            // Returns the same EntityReference object that the EQUIPMENT property reads, which
            // gives access to members such as Load and EntityKey.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EQUIPMENT>("WCMETAModel.FK_EQINTX_EQUIPMENT", "EQUIPMENT"); }
            set
            {
                // A null value is ignored and the current reference stays; a non-null one goes to
                // InitializeRelatedReference, which attaches a reference built during
                // deserialization to this entity.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<EQUIPMENT>("WCMETAModel.FK_EQINTX_EQUIPMENT", "EQUIPMENT", value);
                }
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCMETAModel", "FK_EQINTX_INTERFACE", "INTERFACE")]
        public INTERFACE INTERFACE
        {
            // Same pattern as EQUIPMENT, over association "WCMETAModel.FK_EQINTX_INTERFACE" and
            // role "INTERFACE"; both strings have to match the model's names.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<INTERFACE>("WCMETAModel.FK_EQINTX_INTERFACE", "INTERFACE").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<INTERFACE>("WCMETAModel.FK_EQINTX_INTERFACE", "INTERFACE").Value = value; }
        }

        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<INTERFACE> INTERFACEReference
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<INTERFACE>("WCMETAModel.FK_EQINTX_INTERFACE", "INTERFACE"); }
            set
            {
                // As with EQUIPMENTReference, null leaves the existing reference in place.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<INTERFACE>("WCMETAModel.FK_EQINTX_INTERFACE", "INTERFACE", value);
                }
            }
        }
    }
}
