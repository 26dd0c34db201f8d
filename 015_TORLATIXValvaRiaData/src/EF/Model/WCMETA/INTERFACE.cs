// Entity Framework entity class of the WCMETA model (table INTERFACE), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCMETAModel", Name="INTERFACE")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class INTERFACE : EntityObject
    {
        /// <summary>
        /// Entity key of INTERFACE, a non-nullable Guid; EQUIPMENT carries a Guid of this type in
        /// EQ_Interface_REF, though no navigation property joins the two through that column.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid INT_PK
        {
            get { return _INT_PK; }
            set
            {
                // An equal Guid skips both reports, so writing the current key back into an
                // attached, non-Added entity does not trigger the key-modification exception; a
                // different Guid in that state would.
                if (_INT_PK != value)
                {
                    // Runs while the field still has the old key, so the tracker can snapshot it;
                    // the name string must match the EDM property.
                    ReportPropertyChanging("INT_PK");
                    _INT_PK = StructuralObject.SetValidValue(value, "INT_PK");
                    ReportPropertyChanged("INT_PK");
                }
            }
        }
        private global::System.Guid _INT_PK;

        /// <summary>
        /// Nullable string; the true flag accepts null, and both notifications fire even when the
        /// value is unchanged.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String INT_Key
        {
            get { return _INT_Key; }
            set
            {
                {
                    ReportPropertyChanging("INT_Key");
                    _INT_Key = StructuralObject.SetValidValue(value, true, "INT_Key");
                    ReportPropertyChanged("INT_Key");
                }
            }
        }
        private global::System.String _INT_Key;

        /// <summary>
        /// Free text with no check against a list of types.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String INT_Type
        {
            get { return _INT_Type; }
            set
            {
                {
                    ReportPropertyChanging("INT_Type");
                    _INT_Type = StructuralObject.SetValidValue(value, true, "INT_Type");
                    ReportPropertyChanged("INT_Type");
                }
            }
        }
        private global::System.String _INT_Type;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String INT_Description
        {
            get { return _INT_Description; }
            set
            {
                {
                    ReportPropertyChanging("INT_Description");
                    _INT_Description = StructuralObject.SetValidValue(value, true, "INT_Description");
                    ReportPropertyChanged("INT_Description");
                }
            }
        }
        private global::System.String _INT_Description;

        /// <summary>
        /// Nullable int; null and 0 stay distinct, and no range check applies.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> INT_SortOrder
        {
            get { return _INT_SortOrder; }
            set
            {
                {
                    ReportPropertyChanging("INT_SortOrder");
                    _INT_SortOrder = StructuralObject.SetValidValue(value, "INT_SortOrder");
                    ReportPropertyChanged("INT_SortOrder");
                }
            }
        }
        private Nullable<global::System.Int32> _INT_SortOrder;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> INT_SysData
        {
            get { return _INT_SysData; }
            set
            {
                {
                    ReportPropertyChanging("INT_SysData");
                    _INT_SysData = StructuralObject.SetValidValue(value, "INT_SysData");
                    ReportPropertyChanged("INT_SysData");
                }
            }
        }
        private Nullable<global::System.Decimal> _INT_SysData;

        /// <summary>
        /// Nullable DateTime; assigning it changes only this column, and this class neither removes
        /// the entity nor detaches its EQINTX entities.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> INT_Deleted
        {
            get { return _INT_Deleted; }
            set
            {
                {
                    ReportPropertyChanging("INT_Deleted");
                    _INT_Deleted = StructuralObject.SetValidValue(value, "INT_Deleted");
                    ReportPropertyChanged("INT_Deleted");
                }
            }
        }
        private Nullable<global::System.DateTime> _INT_Deleted;

        /// <summary>
        /// Changes only when code assigns it; this class does not stamp it on save.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> INT_TimeStamp
        {
            get { return _INT_TimeStamp; }
            set
            {
                {
                    ReportPropertyChanging("INT_TimeStamp");
                    _INT_TimeStamp = StructuralObject.SetValidValue(value, "INT_TimeStamp");
                    ReportPropertyChanged("INT_TimeStamp");
                }
            }
        }
        private Nullable<global::System.DateTime> _INT_TimeStamp;

        /// <summary>
        /// Other side of the EQINTX link: it uses the same EQINTX type that EQUIPMENT exposes, but
        /// through FK_EQINTX_INTERFACE, so one EQINTX entity can sit in both an equipment's
        /// collection and an interface's collection. Serialization attributes match those on
        /// EQUIPMENT.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCMETAModel", "FK_EQINTX_INTERFACE", "EQINTX")]
        public EntityCollection<EQINTX> EQINTX
        {
            // Looks up the end by relationship FK_EQINTX_INTERFACE and role EQINTX; entries appear
            // as related EQINTX entities are loaded or attached in the same context.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<EQINTX>("WCMETAModel.FK_EQINTX_INTERFACE", "EQINTX"); }
            set
            {
                // Null leaves the current collection in place; a non-null one is handed to
                // InitializeRelatedCollection for this relationship.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<EQINTX>("WCMETAModel.FK_EQINTX_INTERFACE", "EQINTX", value);
                }
            }
        }
    }
}
