// Entity Framework entity class of the WCUSER model (table POLYLINE), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCUSERModel", Name="POLYLINE")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class POLYLINE : EntityObject
    {
        /// <summary>
        /// Entity key of the POLYLINE type. EntityKeyProperty=true makes the change tracker
        /// identify the object by this Guid. IsNullable=false matches the non-nullable Guid, which
        /// stays Guid.Empty until a value is assigned.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid POL_PK
        {
            get { return _POL_PK; }
            set
            {
                // Assigning the Guid already held skips both notifications, so an attached
                // object's tracking state is left untouched. A different value goes through the
                // reporting sequence below, where EF rejects key changes on tracked objects that
                // are not in the Added state.
                if (_POL_PK != value)
                {
                    // ReportPropertyChanging must come before the store so the change tracker can
                    // capture the old value as the original. ReportPropertyChanged afterward marks
                    // the property modified, so SaveChanges includes it.
                    ReportPropertyChanging("POL_PK");
                    _POL_PK = StructuralObject.SetValidValue(value, "POL_PK");
                    ReportPropertyChanged("POL_PK");
                }
            }
        }
        /// <summary>
        /// Backing field read by the getter. Under [Serializable] the binary formatter writes this
        /// field, while the DataContract serializer uses the [DataMember] property instead.
        /// </summary>
        private global::System.Guid _POL_PK;

        /// <summary>
        /// Nullable Guid column with no navigation property in this class. A null assignment is
        /// valid and is saved as a database NULL.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> POL_Leg_FK
        {
            get { return _POL_Leg_FK; }
            set
            {
                
                {
                    // This setter has no equality guard, unlike POL_PK. Each assignment, even of
                    // the current value, raises both the changing and the changed notification.
                    ReportPropertyChanging("POL_Leg_FK");
                    _POL_Leg_FK = StructuralObject.SetValidValue(value, "POL_Leg_FK");
                    ReportPropertyChanged("POL_Leg_FK");
                }
            }
        }
        private Nullable<global::System.Guid> _POL_Leg_FK;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String POL_Type
        {
            get { return _POL_Type; }
            set
            {
                
                {
                    ReportPropertyChanging("POL_Type");
                    // The true argument tells SetValidValue that the string may be null, matching
                    // IsNullable=true on the attribute. With false, assigning null would throw a
                    // ConstraintException instead of storing it.
                    _POL_Type = StructuralObject.SetValidValue(value, true, "POL_Type");
                    ReportPropertyChanged("POL_Type");
                }
            }
        }
        private global::System.String _POL_Type;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String POL_Name
        {
            get { return _POL_Name; }
            set
            {
                
                {
                    ReportPropertyChanging("POL_Name");
                    // Same nullable-string rule as POL_Type: null and an empty string are both
                    // accepted and kept as distinct values.
                    _POL_Name = StructuralObject.SetValidValue(value, true, "POL_Name");
                    ReportPropertyChanged("POL_Name");
                }
            }
        }
        private global::System.String _POL_Name;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> POL_Date
        {
            // Like every getter here, this returns the backing field directly, without validation
            // or loading.
            get { return _POL_Date; }
            set
            {
                
                {
                    ReportPropertyChanging("POL_Date");
                    _POL_Date = StructuralObject.SetValidValue(value, "POL_Date");
                    ReportPropertyChanged("POL_Date");
                }
            }
        }
        private Nullable<global::System.DateTime> _POL_Date;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> POL_AreaAmount
        {
            get { return _POL_AreaAmount; }
            set
            {
                
                {
                    ReportPropertyChanging("POL_AreaAmount");
                    _POL_AreaAmount = StructuralObject.SetValidValue(value, "POL_AreaAmount");
                    ReportPropertyChanged("POL_AreaAmount");
                }
            }
        }
        private Nullable<global::System.Decimal> _POL_AreaAmount;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> POL_SortOrder
        {
            get { return _POL_SortOrder; }
            set
            {
                
                {
                    ReportPropertyChanging("POL_SortOrder");
                    // Nullable Int32, so "no value" is null rather than 0. Both are accepted and
                    // saved as different column values.
                    _POL_SortOrder = StructuralObject.SetValidValue(value, "POL_SortOrder");
                    ReportPropertyChanged("POL_SortOrder");
                }
            }
        }
        private Nullable<global::System.Int32> _POL_SortOrder;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> POL_SysData
        {
            get { return _POL_SysData; }
            set
            {
                
                {
                    ReportPropertyChanging("POL_SysData");
                    _POL_SysData = StructuralObject.SetValidValue(value, "POL_SysData");
                    ReportPropertyChanged("POL_SysData");
                }
            }
        }
        private Nullable<global::System.Decimal> _POL_SysData;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> POL_Deleted
        {
            get { return _POL_Deleted; }
            set
            {
                
                {
                    ReportPropertyChanging("POL_Deleted");
                    // Assigning null is a valid state here. It is reported as a change exactly as
                    // a new DateTime would be.
                    _POL_Deleted = StructuralObject.SetValidValue(value, "POL_Deleted");
                    ReportPropertyChanged("POL_Deleted");
                }
            }
        }
        private Nullable<global::System.DateTime> _POL_Deleted;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> POL_TimeStamp
        {
            get { return _POL_TimeStamp; }
            set
            {
                
                {
                    ReportPropertyChanging("POL_TimeStamp");
                    // Same changing, store, changed sequence as every other property. Swapping the
                    // order of the two reports would leave the tracker without the original value
                    // for this column.
                    _POL_TimeStamp = StructuralObject.SetValidValue(value, "POL_TimeStamp");
                    ReportPropertyChanged("POL_TimeStamp");
                }
            }
        }
        private Nullable<global::System.DateTime> _POL_TimeStamp;
    }
}
