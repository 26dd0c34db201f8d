// Entity Framework entity class of the WCMETA model (table PITSTD), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCMETAModel", Name="PITSTD")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class PITSTD : EntityObject
    {
        /// <summary>
        /// PS_PK is the entity key (EntityKeyProperty=true) and cannot be null. The object context
        /// identifies a tracked PITSTD by this Guid, so it needs a value before the entity is added
        /// or attached.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid PS_PK
        {
            get { return _PS_PK; }
            set
            {
                // The equality guard makes assigning the Guid the property already holds a no-op.
                // No PropertyChanging or PropertyChanged event fires and the entry's state stays
                // as it is. The other setters of this class have no such guard.
                if (_PS_PK != value)
                {
                    // ReportPropertyChanging runs while the old value is still in the field, so
                    // the change tracker and any PropertyChanging listeners see the value before
                    // the change. ReportPropertyChanged runs after the write. The string must
                    // match the model's property name, so renaming the C# property without it
                    // breaks change reporting.
                    ReportPropertyChanging("PS_PK");
                    _PS_PK = StructuralObject.SetValidValue(value, "PS_PK");
                    ReportPropertyChanged("PS_PK");
                }
            }
        }
        private global::System.Guid _PS_PK;

        /// <summary>
        /// Nullable string column. The setter does not compare values, so assigning the value it
        /// already holds still calls both Report methods and can mark PS_Key modified for the next
        /// SaveChanges.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PS_Key
        {
            get { return _PS_Key; }
            set
            {
                {
                    ReportPropertyChanging("PS_Key");
                    // The true argument is isNullable, matching IsNullable=true in the attribute,
                    // so null passes and is stored as database NULL. This setter does no trimming
                    // or length check.
                    _PS_Key = StructuralObject.SetValidValue(value, true, "PS_Key");
                    ReportPropertyChanged("PS_Key");
                }
            }
        }
        private global::System.String _PS_Key;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PS_Description
        {
            get { return _PS_Description; }
            set
            {
                {
                    ReportPropertyChanging("PS_Description");
                    _PS_Description = StructuralObject.SetValidValue(value, true, "PS_Description");
                    ReportPropertyChanged("PS_Description");
                }
            }
        }
        private global::System.String _PS_Description;

        /// <summary>
        /// Three-state flag in which null is distinct from false. A plain (bool) cast of a null
        /// value throws InvalidOperationException, so readers use HasValue or GetValueOrDefault().
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> PS_Active
        {
            get { return _PS_Active; }
            set
            {
                {
                    ReportPropertyChanging("PS_Active");
                    _PS_Active = StructuralObject.SetValidValue(value, "PS_Active");
                    ReportPropertyChanged("PS_Active");
                }
            }
        }
        private Nullable<global::System.Boolean> _PS_Active;

        /// <summary>
        /// No range check is made here, so any Int32 or null is accepted. Negative values and
        /// duplicates across rows are stored exactly as assigned.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> PS_SortOrder
        {
            get { return _PS_SortOrder; }
            set
            {
                {
                    ReportPropertyChanging("PS_SortOrder");
                    _PS_SortOrder = StructuralObject.SetValidValue(value, "PS_SortOrder");
                    ReportPropertyChanged("PS_SortOrder");
                }
            }
        }
        private Nullable<global::System.Int32> _PS_SortOrder;

        /// <summary>
        /// Nullable decimal that SetValidValue passes through with no scaling or rounding in this
        /// class.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> PS_SysData
        {
            get { return _PS_SysData; }
            set
            {
                {
                    ReportPropertyChanging("PS_SysData");
                    _PS_SysData = StructuralObject.SetValidValue(value, "PS_SysData");
                    ReportPropertyChanged("PS_SysData");
                }
            }
        }
        private Nullable<global::System.Decimal> _PS_SysData;

        /// <summary>
        /// Nullable DateTime stored as assigned. This class applies no time-zone or DateTimeKind
        /// conversion, so callers writing it must agree on which clock they use.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> PS_Deleted
        {
            get { return _PS_Deleted; }
            set
            {
                {
                    ReportPropertyChanging("PS_Deleted");
                    _PS_Deleted = StructuralObject.SetValidValue(value, "PS_Deleted");
                    ReportPropertyChanged("PS_Deleted");
                }
            }
        }
        private Nullable<global::System.DateTime> _PS_Deleted;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> PS_TimeStamp
        {
            get { return _PS_TimeStamp; }
            set
            {
                {
                    ReportPropertyChanging("PS_TimeStamp");
                    _PS_TimeStamp = StructuralObject.SetValidValue(value, "PS_TimeStamp");
                    ReportPropertyChanged("PS_TimeStamp");
                }
            }
        }
        private Nullable<global::System.DateTime> _PS_TimeStamp;

        /// <summary>
        /// Navigation to the EQSPSX rows of relationship FK_EQSPSX_PITSTD. XmlIgnore and SoapIgnore
        /// keep it out of XML and SOAP serialization, while DataMember keeps it in data-contract
        /// serialization.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCMETAModel", "FK_EQSPSX_PITSTD", "EQSPSX")]
        public EntityCollection<EQSPSX> EQSPSX
        {
            // The RelationshipManager owns the collection. The getter asks it for the one
            // registered under "WCMETAModel.FK_EQSPSX_PITSTD" with target role "EQSPSX", so both
            // strings must match the model exactly.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<EQSPSX>("WCMETAModel.FK_EQSPSX_PITSTD", "EQSPSX"); }
            set
            {
                // Assigning null is ignored and leaves the current collection in place. A non-null
                // collection is passed to InitializeRelatedCollection to be bound to this entity
                // and relationship.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<EQSPSX>("WCMETAModel.FK_EQSPSX_PITSTD", "EQSPSX", value);
                }
            }
        }
    }
}
