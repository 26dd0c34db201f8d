// Entity Framework entity class of the WCCAT model (table PT), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCCATModel", Name="PT")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class PT : EntityObject
    {
        /// <summary>
        /// Marked EntityKeyProperty=true, the only such member of PT, so this Guid is what the
        /// ObjectStateManager uses to identify the entity; its non-nullable type matches
        /// IsNullable=false in the mapping.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid PT_PK
        {
            get { return _PT_PK; }
            set
            {
                // If the new value equals the current key, the setter returns without any report.
                // Entity Framework throws when a key property of an attached entity reports a
                // change, so this test lets callers reassign the same key without an exception.
                if (_PT_PK != value)
                {
                    ReportPropertyChanging("PT_PK");
                    // For a Guid, SetValidValue returns the value unchanged. The assignment sits
                    // between the two reports so the tracker records the old value on Changing and
                    // the new one on Changed.
                    _PT_PK = StructuralObject.SetValidValue(value, "PT_PK");
                    ReportPropertyChanged("PT_PK");
                }
            }
        }
        /// <summary>
        /// The getter returns this field directly, and the setter writes it only between
        /// ReportPropertyChanging and ReportPropertyChanged.
        /// </summary>
        private global::System.Guid _PT_PK;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid PT_Catalog_FK
        {
            get { return _PT_Catalog_FK; }
            set
            {
                
                {
                    // No equality test comes first, so every assignment raises both notifications
                    // to the tracker and to any listeners, even one that repeats the current
                    // value.
                    ReportPropertyChanging("PT_Catalog_FK");
                    _PT_Catalog_FK = StructuralObject.SetValidValue(value, "PT_Catalog_FK");
                    ReportPropertyChanged("PT_Catalog_FK");
                }
            }
        }
        private global::System.Guid _PT_Catalog_FK;

        /// <summary>
        /// A null passes through SetValidValue unchanged and is saved as a database null, matching
        /// IsNullable=true.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> PT_TypeFlag
        {
            get { return _PT_TypeFlag; }
            set
            {
                
                {
                    ReportPropertyChanging("PT_TypeFlag");
                    _PT_TypeFlag = StructuralObject.SetValidValue(value, "PT_TypeFlag");
                    ReportPropertyChanged("PT_TypeFlag");
                }
            }
        }
        private Nullable<global::System.Int32> _PT_TypeFlag;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PT_Description
        {
            get { return _PT_Description; }
            set
            {
                
                {
                    ReportPropertyChanging("PT_Description");
                    // The true argument lets SetValidValue accept null. With false, a null
                    // assignment would throw a ConstraintException before the field changed.
                    _PT_Description = StructuralObject.SetValidValue(value, true, "PT_Description");
                    ReportPropertyChanged("PT_Description");
                }
            }
        }
        private global::System.String _PT_Description;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PT_Icon_ID
        {
            get { return _PT_Icon_ID; }
            set
            {
                
                {
                    ReportPropertyChanging("PT_Icon_ID");
                    // The string is stored exactly as given, with no trimming, length limit or
                    // format check in this setter.
                    _PT_Icon_ID = StructuralObject.SetValidValue(value, true, "PT_Icon_ID");
                    ReportPropertyChanged("PT_Icon_ID");
                }
            }
        }
        private global::System.String _PT_Icon_ID;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> PT_SortOrder
        {
            get { return _PT_SortOrder; }
            set
            {
                
                {
                    ReportPropertyChanging("PT_SortOrder");
                    // The setter updates only this field and reports the change. It does not
                    // reorder or renumber any other PT row, and null stays distinct from 0.
                    _PT_SortOrder = StructuralObject.SetValidValue(value, "PT_SortOrder");
                    ReportPropertyChanged("PT_SortOrder");
                }
            }
        }
        private Nullable<global::System.Int32> _PT_SortOrder;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> PT_SysData
        {
            get { return _PT_SysData; }
            set
            {
                
                {
                    ReportPropertyChanging("PT_SysData");
                    // A Decimal? value passes SetValidValue unchanged, and this class does no
                    // rounding or range check.
                    _PT_SysData = StructuralObject.SetValidValue(value, "PT_SysData");
                    ReportPropertyChanged("PT_SysData");
                }
            }
        }
        private Nullable<global::System.Decimal> _PT_SysData;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> PT_Deleted
        {
            get { return _PT_Deleted; }
            set
            {
                
                {
                    ReportPropertyChanging("PT_Deleted");
                    // The value is stored as assigned, null included. The setter does not touch
                    // PT_TimeStamp, so any link between the two dates is up to the caller.
                    _PT_Deleted = StructuralObject.SetValidValue(value, "PT_Deleted");
                    ReportPropertyChanged("PT_Deleted");
                }
            }
        }
        private Nullable<global::System.DateTime> _PT_Deleted;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> PT_TimeStamp
        {
            get { return _PT_TimeStamp; }
            set
            {
                
                {
                    ReportPropertyChanging("PT_TimeStamp");
                    // The setter stores only what the caller passes. It does not take the current
                    // time, so an unassigned stamp stays null on a new entity.
                    _PT_TimeStamp = StructuralObject.SetValidValue(value, "PT_TimeStamp");
                    ReportPropertyChanged("PT_TimeStamp");
                }
            }
        }
        private Nullable<global::System.DateTime> _PT_TimeStamp;
    }
}
