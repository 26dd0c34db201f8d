// Entity Framework entity class of the WCUSER model (table NODATTR), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCUSERModel", Name="NODATTR")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class NODATTR : EntityObject
    {
        /// <summary>
        /// ATTR_PK is the only member here marked EntityKeyProperty=true. It is non-nullable and is
        /// the identity the ObjectContext uses to track and attach this row.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid ATTR_PK
        {
            get { return _ATTR_PK; }
            set
            {
                // The equality guard keeps a same-value assignment away from
                // ReportPropertyChanging, which the tracker rejects for key members of an entity
                // that is already tracked and not Added.
                if (_ATTR_PK != value)
                {
                    ReportPropertyChanging("ATTR_PK");
                    _ATTR_PK = StructuralObject.SetValidValue(value, "ATTR_PK");
                    ReportPropertyChanged("ATTR_PK");
                }
            }
        }
        /// <summary>
        /// This is the backing store for the key. Direct writes skip both notifications.
        /// </summary>
        private global::System.Guid _ATTR_PK;

        /// <summary>
        /// Non-nullable, so every NODATTR holds some node Guid. It sits beside the NODE navigation
        /// property declared below for the FK_NODATTR_NODE relationship.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid ATTR_Node_FK
        {
            get { return _ATTR_Node_FK; }
            set
            {
                {
                    // There is no equality guard, so assigning the same Guid still reports a
                    // change. The order is changing, then the write, then changed, so the tracker
                    // sees the original value first.
                    ReportPropertyChanging("ATTR_Node_FK");
                    _ATTR_Node_FK = StructuralObject.SetValidValue(value, "ATTR_Node_FK");
                    ReportPropertyChanged("ATTR_Node_FK");
                }
            }
        }
        private global::System.Guid _ATTR_Node_FK;

        /// <summary>
        /// isNullable is true in SetValidValue, so null is stored instead of raising a
        /// ConstraintException.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String ATTR_AttributeID
        {
            get { return _ATTR_AttributeID; }
            set
            {
                {
                    ReportPropertyChanging("ATTR_AttributeID");
                    _ATTR_AttributeID = StructuralObject.SetValidValue(value, true, "ATTR_AttributeID");
                    ReportPropertyChanged("ATTR_AttributeID");
                }
            }
        }
        private global::System.String _ATTR_AttributeID;

        /// <summary>
        /// The setter stores the text as given and does not parse or validate it as a shape.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String ATTR_Shape_WKT
        {
            get { return _ATTR_Shape_WKT; }
            set
            {
                {
                    ReportPropertyChanging("ATTR_Shape_WKT");
                    _ATTR_Shape_WKT = StructuralObject.SetValidValue(value, true, "ATTR_Shape_WKT");
                    ReportPropertyChanged("ATTR_Shape_WKT");
                }
            }
        }
        private global::System.String _ATTR_Shape_WKT;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String ATTR_Description
        {
            get { return _ATTR_Description; }
            set
            {
                {
                    ReportPropertyChanging("ATTR_Description");
                    _ATTR_Description = StructuralObject.SetValidValue(value, true, "ATTR_Description");
                    ReportPropertyChanged("ATTR_Description");
                }
            }
        }
        private global::System.String _ATTR_Description;

        /// <summary>
        /// The sort value is neither unique nor required; null and duplicates are both stored.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> ATTR_SortOrder
        {
            get { return _ATTR_SortOrder; }
            set
            {
                {
                    ReportPropertyChanging("ATTR_SortOrder");
                    _ATTR_SortOrder = StructuralObject.SetValidValue(value, "ATTR_SortOrder");
                    ReportPropertyChanged("ATTR_SortOrder");
                }
            }
        }
        private Nullable<global::System.Int32> _ATTR_SortOrder;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> ATTR_SysData
        {
            get { return _ATTR_SysData; }
            set
            {
                {
                    ReportPropertyChanging("ATTR_SysData");
                    _ATTR_SysData = StructuralObject.SetValidValue(value, "ATTR_SysData");
                    ReportPropertyChanged("ATTR_SysData");
                }
            }
        }
        private Nullable<global::System.Decimal> _ATTR_SysData;

        /// <summary>
        /// Setting a date only changes this property. It neither detaches the entity nor touches
        /// its NODE relationship.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> ATTR_Deleted
        {
            get { return _ATTR_Deleted; }
            set
            {
                {
                    ReportPropertyChanging("ATTR_Deleted");
                    _ATTR_Deleted = StructuralObject.SetValidValue(value, "ATTR_Deleted");
                    ReportPropertyChanged("ATTR_Deleted");
                }
            }
        }
        private Nullable<global::System.DateTime> _ATTR_Deleted;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> ATTR_TimeStamp
        {
            get { return _ATTR_TimeStamp; }
            set
            {
                {
                    ReportPropertyChanging("ATTR_TimeStamp");
                    _ATTR_TimeStamp = StructuralObject.SetValidValue(value, "ATTR_TimeStamp");
                    ReportPropertyChanged("ATTR_TimeStamp");
                }
            }
        }
        private Nullable<global::System.DateTime> _ATTR_TimeStamp;

        /// <summary>
        /// The XmlIgnore and SoapIgnore attributes keep this navigation out of XmlSerializer and
        /// SOAP output, while DataMember keeps it in DataContract serialization. IsReference=true
        /// on the class lets a NODATTR and NODE graph that points back to itself serialize as
        /// references instead of recursing.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCUSERModel", "FK_NODATTR_NODE", "NODE")]
        public NODE NODE
        {
            // The cast is needed because EntityObject implements RelationshipManager explicitly.
            // The relationship and role strings must match the model exactly, or
            // GetRelatedReference throws. Value is null when no NODE is related to this entity.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<NODE>("WCUSERModel.FK_NODATTR_NODE", "NODE").Value; }
            // Assigning a NODE sets or replaces the related entity through the same
            // EntityReference, and assigning null clears it.
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<NODE>("WCUSERModel.FK_NODATTR_NODE", "NODE").Value = value; }
        }

        /// <summary>
        /// This exposes the EntityReference itself, which gives callers Load, IsLoaded and
        /// EntityKey. Browsable(false) hides it from designer property grids.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<NODE> NODEReference
        {
            // It is looked up with the same relationship and role names as NODE, so both
            // properties work on one relationship and always agree on the related entity.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<NODE>("WCUSERModel.FK_NODATTR_NODE", "NODE"); }
            set
            {
                // A null assignment is silently ignored. A non-null reference, such as one a
                // DataContract serializer builds for this DataMember, is handed to
                // InitializeRelatedReference, which binds it to this entity under FK_NODATTR_NODE.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<NODE>("WCUSERModel.FK_NODATTR_NODE", "NODE", value);
                }
            }
        }
    }
}
