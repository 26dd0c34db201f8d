// Entity Framework entity class of the WCUSER model (table DOCUX), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCUSERModel", Name="DOCUX")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class DOCUX : EntityObject
    {
        /// <summary>
        /// Entity key of the row. A new instance starts at Guid.Empty, and that is the value used
        /// until something assigns a key.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid DX_PK
        {
            get { return _DX_PK; }
            set
            {
                // Equal values are skipped so that reassigning the key of a tracked entity raises
                // no key-change report, which the change tracker would reject for attached
                // entities.
                if (_DX_PK != value)
                {
                    ReportPropertyChanging("DX_PK");
                    _DX_PK = StructuralObject.SetValidValue(value, "DX_PK");
                    ReportPropertyChanged("DX_PK");
                }
            }
        }
        private global::System.Guid _DX_PK;

        /// <summary>
        /// Required Guid that sits beside the DOCU navigation property. No code in this class
        /// copies a value between the two; this setter writes only its own field.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid DX_Docu_FK
        {
            get { return _DX_Docu_FK; }
            set
            {
                {
                    ReportPropertyChanging("DX_Docu_FK");
                    _DX_Docu_FK = StructuralObject.SetValidValue(value, "DX_Docu_FK");
                    ReportPropertyChanged("DX_Docu_FK");
                }
            }
        }
        private global::System.Guid _DX_Docu_FK;

        /// <summary>
        /// Nullable Guid with no navigation property in this class. It is stored and reported as a
        /// plain value, and null is accepted.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> DX_TableDir_REF
        {
            get { return _DX_TableDir_REF; }
            set
            {
                {
                    ReportPropertyChanging("DX_TableDir_REF");
                    _DX_TableDir_REF = StructuralObject.SetValidValue(value, "DX_TableDir_REF");
                    ReportPropertyChanged("DX_TableDir_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _DX_TableDir_REF;

        /// <summary>
        /// Required Guid with no navigation property here. It stays Guid.Empty until assigned,
        /// because a non-nullable Guid cannot hold null.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid DX_Record_REF
        {
            get { return _DX_Record_REF; }
            set
            {
                {
                    ReportPropertyChanging("DX_Record_REF");
                    _DX_Record_REF = StructuralObject.SetValidValue(value, "DX_Record_REF");
                    ReportPropertyChanged("DX_Record_REF");
                }
            }
        }
        private global::System.Guid _DX_Record_REF;

        /// <summary>
        /// Nullable Int32. SetValidValue does no range check, so any Int32 or null is stored, and
        /// null stays distinct from 0.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> DX_Visibility
        {
            get { return _DX_Visibility; }
            set
            {
                {
                    ReportPropertyChanging("DX_Visibility");
                    _DX_Visibility = StructuralObject.SetValidValue(value, "DX_Visibility");
                    ReportPropertyChanged("DX_Visibility");
                }
            }
        }
        private Nullable<global::System.Int32> _DX_Visibility;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> DX_TimeStamp
        {
            get { return _DX_TimeStamp; }
            set
            {
                {
                    ReportPropertyChanging("DX_TimeStamp");
                    _DX_TimeStamp = StructuralObject.SetValidValue(value, "DX_TimeStamp");
                    ReportPropertyChanged("DX_TimeStamp");
                }
            }
        }
        private Nullable<global::System.DateTime> _DX_TimeStamp;

        /// <summary>
        /// Navigation to the parent DOCU. XmlIgnore and SoapIgnore keep XML and SOAP serializers
        /// from following it. DataMember, together with IsReference=true on the class, lets
        /// DataContract serialization write a shared object once instead of looping.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCUSERModel", "FK_DOCUX_DOCU", "DOCU")]
        public DOCU DOCU
        {
            // Returns the Value of the EntityReference for role DOCU of WCUSERModel.FK_DOCUX_DOCU.
            // It is null when that reference holds no related object.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DOCU>("WCUSERModel.FK_DOCUX_DOCU", "DOCU").Value; }
            // Assigning replaces the related DOCU, and assigning null removes the link. The
            // relationship and role strings must be the same as in the getter and the model.
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DOCU>("WCUSERModel.FK_DOCUX_DOCU", "DOCU").Value = value; }
        }

        /// <summary>
        /// Exposes the EntityReference itself, so callers can call Load on it or read its
        /// EntityKey. Browsable(false) hides it from property grids.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<DOCU> DOCUReference
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DOCU>("WCUSERModel.FK_DOCUX_DOCU", "DOCU"); }
            set
            {
                // A null value is ignored and leaves the current reference in place. A non-null
                // reference is bound to this entity through InitializeRelatedReference, which is
                // how DataContract deserialization restores the link.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<DOCU>("WCUSERModel.FK_DOCUX_DOCU", "DOCU", value);
                }
            }
        }
    }
}
