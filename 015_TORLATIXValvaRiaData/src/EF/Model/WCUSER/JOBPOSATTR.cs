// Entity Framework entity class of the WCUSER model (table JOBPOSATTR), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCUSERModel", Name="JOBPOSATTR")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class JOBPOSATTR : EntityObject
    {
        /// <summary>
        /// The entity key: ObjectContext identifies and tracks each JOBPOSATTR by this Guid, and
        /// IsNullable=false marks it as required.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid PA_PK
        {
            get { return _PA_PK; }
            set
            {
                // Only this setter compares before writing, so assigning the current key again
                // raises no notification. Every other scalar setter below reports a change on each
                // assignment, even of an equal value.
                if (_PA_PK != value)
                {
                    // ReportPropertyChanging has to run before the field is written and
                    // ReportPropertyChanged after it, so the change tracker sees the old and new
                    // values in that order.
                    ReportPropertyChanging("PA_PK");
                    // SetValidValue passes the value through Entity Framework's check for this
                    // property name before it is stored in the backing field.
                    _PA_PK = StructuralObject.SetValidValue(value, "PA_PK");
                    ReportPropertyChanged("PA_PK");
                }
            }
        }
        private global::System.Guid _PA_PK;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid PA_JobPosition_FK
        {
            get { return _PA_JobPosition_FK; }
            set
            {
                {
                    // There is no equality check, so writing the same Guid still raises both
                    // events for PA_JobPosition_FK, and the tracker can treat the column as
                    // modified.
                    ReportPropertyChanging("PA_JobPosition_FK");
                    _PA_JobPosition_FK = StructuralObject.SetValidValue(value, "PA_JobPosition_FK");
                    ReportPropertyChanged("PA_JobPosition_FK");
                }
            }
        }
        private global::System.Guid _PA_JobPosition_FK;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PA_Type
        {
            get { return _PA_Type; }
            set
            {
                {
                    ReportPropertyChanging("PA_Type");
                    // The true argument is isNullable, so a null string is accepted to match
                    // IsNullable=true. With false, the library would reject null with an exception
                    // naming PA_Type.
                    _PA_Type = StructuralObject.SetValidValue(value, true, "PA_Type");
                    ReportPropertyChanged("PA_Type");
                }
            }
        }
        private global::System.String _PA_Type;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PA_Text
        {
            get { return _PA_Text; }
            set
            {
                {
                    ReportPropertyChanging("PA_Text");
                    // Same pattern as PA_Type: null is allowed, and the Changing/Changed pair
                    // brackets the field write.
                    _PA_Text = StructuralObject.SetValidValue(value, true, "PA_Text");
                    ReportPropertyChanged("PA_Text");
                }
            }
        }
        private global::System.String _PA_Text;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> PA_Quantity
        {
            get { return _PA_Quantity; }
            set
            {
                {
                    ReportPropertyChanging("PA_Quantity");
                    // The Nullable<decimal> overload lets null through unchanged, so assigning
                    // null clears the stored quantity rather than failing.
                    _PA_Quantity = StructuralObject.SetValidValue(value, "PA_Quantity");
                    ReportPropertyChanged("PA_Quantity");
                }
            }
        }
        private Nullable<global::System.Decimal> _PA_Quantity;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PA_Unit
        {
            get { return _PA_Unit; }
            set
            {
                {
                    ReportPropertyChanging("PA_Unit");
                    // The unit is stored as a free nullable string; the code does not compare it
                    // with PA_Quantity.
                    _PA_Unit = StructuralObject.SetValidValue(value, true, "PA_Unit");
                    ReportPropertyChanged("PA_Unit");
                }
            }
        }
        private global::System.String _PA_Unit;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> PA_SortOrder
        {
            get { return _PA_SortOrder; }
            set
            {
                {
                    ReportPropertyChanging("PA_SortOrder");
                    // A nullable int; null passes the check, and an assigned value is stored as
                    // given.
                    _PA_SortOrder = StructuralObject.SetValidValue(value, "PA_SortOrder");
                    ReportPropertyChanged("PA_SortOrder");
                }
            }
        }
        private Nullable<global::System.Int32> _PA_SortOrder;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> PA_SysData
        {
            get { return _PA_SysData; }
            set
            {
                {
                    ReportPropertyChanging("PA_SysData");
                    // Nullable decimal handled like PA_Quantity: null is accepted, and every
                    // assignment raises both notifications.
                    _PA_SysData = StructuralObject.SetValidValue(value, "PA_SysData");
                    ReportPropertyChanged("PA_SysData");
                }
            }
        }
        private Nullable<global::System.Decimal> _PA_SysData;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> PA_Deleted
        {
            get { return _PA_Deleted; }
            set
            {
                {
                    ReportPropertyChanging("PA_Deleted");
                    // Nullable DateTime; null passes through and clears the value, and any
                    // DateTime is stored as given.
                    _PA_Deleted = StructuralObject.SetValidValue(value, "PA_Deleted");
                    ReportPropertyChanged("PA_Deleted");
                }
            }
        }
        private Nullable<global::System.DateTime> _PA_Deleted;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> PA_TimeStamp
        {
            get { return _PA_TimeStamp; }
            set
            {
                {
                    ReportPropertyChanging("PA_TimeStamp");
                    // Set only through this ordinary setter; the class itself does not update it
                    // on other changes.
                    _PA_TimeStamp = StructuralObject.SetValidValue(value, "PA_TimeStamp");
                    ReportPropertyChanged("PA_TimeStamp");
                }
            }
        }
        private Nullable<global::System.DateTime> _PA_TimeStamp;

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCUSERModel", "FK_JOBPOSATTR_JOBPOS", "JOBPOS")]
        public JOBPOS JOBPOS
        {
            // Resolves the related JOBPOS through the relationship manager by relationship name
            // WCUSERModel.FK_JOBPOSATTR_JOBPOS and target role JOBPOS. Value is null while no
            // related entity is loaded or attached.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<JOBPOS>("WCUSERModel.FK_JOBPOSATTR_JOBPOS", "JOBPOS").Value; }
            // Assigning Value sets the relationship to the given JOBPOS; assigning null removes it
            // for this entity.
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<JOBPOS>("WCUSERModel.FK_JOBPOSATTR_JOBPOS", "JOBPOS").Value = value; }
        }

        /// <summary>
        /// Exposes the EntityReference object itself, for example to call Load explicitly or to
        /// read the related EntityKey without going through the JOBPOS property.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<JOBPOS> JOBPOSReference
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<JOBPOS>("WCUSERModel.FK_JOBPOSATTR_JOBPOS", "JOBPOS"); }
            set
            {
                // A null assignment is ignored and the existing reference stays in place. A
                // non-null reference, such as one rebuilt through the DataMember attribute, is
                // attached with InitializeRelatedReference under the same relationship and role
                // names as the getter.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<JOBPOS>("WCUSERModel.FK_JOBPOSATTR_JOBPOS", "JOBPOS", value);
                }
            }
        }
    }
}
