// Entity Framework entity class of the WCCAT model (table COLT), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCCATModel", Name="COLT")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class COLT : EntityObject
    {
        /// <summary>
        /// The entity key: the change tracker identifies each COLT by this Guid alone, and
        /// IsNullable=false means it always holds a value, which is Guid.Empty until one is
        /// assigned.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid COLT_PK
        {
            get { return _COLT_PK; }
            set
            {
                // Equal values skip the whole notification sequence. For example, a new instance
                // already holds Guid.Empty, so assigning Guid.Empty reports nothing and leaves the
                // tracked state untouched.
                if (_COLT_PK != value)
                {
                    // This has to run before the field write, because the tracker records the
                    // current value here as the original. Entity Framework rejects a
                    // ReportPropertyChanged call that has no matching ReportPropertyChanging call
                    // before it.
                    ReportPropertyChanging("COLT_PK");
                    // A non-nullable Guid has nothing for the helper to reject, so the value comes
                    // back as given.
                    _COLT_PK = StructuralObject.SetValidValue(value, "COLT_PK");
                    // This completes the pair: it raises PropertyChanged and, when the entity is
                    // attached, marks the property as modified.
                    ReportPropertyChanged("COLT_PK");
                }
            }
        }
        private global::System.Guid _COLT_PK;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid COLT_Profile_FK
        {
            get { return _COLT_Profile_FK; }
            // Non-key setters have no equality check. Every assignment, even of the current value,
            // runs the Changing/Changed pair and marks the property as modified on a tracked
            // entity.
            set
            {
                
                {
                    ReportPropertyChanging("COLT_Profile_FK");
                    // A Guid cannot be null, so the foreign key keeps the non-nullable contract
                    // its attribute declares without any further check.
                    _COLT_Profile_FK = StructuralObject.SetValidValue(value, "COLT_Profile_FK");
                    ReportPropertyChanged("COLT_Profile_FK");
                }
            }
        }
        private global::System.Guid _COLT_Profile_FK;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> COLT_Type
        {
            get { return _COLT_Type; }
            set
            {
                
                {
                    ReportPropertyChanging("COLT_Type");
                    // A nullable int passes through unchanged, and null is accepted because the
                    // attribute declares the column nullable.
                    _COLT_Type = StructuralObject.SetValidValue(value, "COLT_Type");
                    ReportPropertyChanged("COLT_Type");
                }
            }
        }
        private Nullable<global::System.Int32> _COLT_Type;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String COLT_Description
        {
            get { return _COLT_Description; }
            set
            {
                
                {
                    ReportPropertyChanging("COLT_Description");
                    // The true argument allows null, so null is stored as is. Passing false would
                    // make the helper throw a ConstraintException on null.
                    _COLT_Description = StructuralObject.SetValidValue(value, true, "COLT_Description");
                    ReportPropertyChanged("COLT_Description");
                }
            }
        }
        private global::System.String _COLT_Description;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String COLT_Icon_ID
        {
            get { return _COLT_Icon_ID; }
            set
            {
                
                {
                    ReportPropertyChanging("COLT_Icon_ID");
                    // This uses the same null-permitting string check as COLT_Description; empty
                    // strings are stored unchanged.
                    _COLT_Icon_ID = StructuralObject.SetValidValue(value, true, "COLT_Icon_ID");
                    ReportPropertyChanged("COLT_Icon_ID");
                }
            }
        }
        private global::System.String _COLT_Icon_ID;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> COLT_SortOrder
        {
            get { return _COLT_SortOrder; }
            set
            {
                
                {
                    ReportPropertyChanging("COLT_SortOrder");
                    // A nullable int is returned unchanged; the helper applies no range check, so
                    // negative values are stored as given.
                    _COLT_SortOrder = StructuralObject.SetValidValue(value, "COLT_SortOrder");
                    ReportPropertyChanged("COLT_SortOrder");
                }
            }
        }
        private Nullable<global::System.Int32> _COLT_SortOrder;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> COLT_SysData
        {
            get { return _COLT_SysData; }
            set
            {
                
                {
                    ReportPropertyChanging("COLT_SysData");
                    // The helper does not alter the decimal value or its scale; it only passes the
                    // nullable value through.
                    _COLT_SysData = StructuralObject.SetValidValue(value, "COLT_SysData");
                    ReportPropertyChanged("COLT_SysData");
                }
            }
        }
        private Nullable<global::System.Decimal> _COLT_SysData;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> COLT_Deleted
        {
            get { return _COLT_Deleted; }
            set
            {
                
                {
                    ReportPropertyChanging("COLT_Deleted");
                    // A nullable DateTime is returned as given, and its Kind is left unchanged.
                    _COLT_Deleted = StructuralObject.SetValidValue(value, "COLT_Deleted");
                    ReportPropertyChanged("COLT_Deleted");
                }
            }
        }
        private Nullable<global::System.DateTime> _COLT_Deleted;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> COLT_TimeStamp
        {
            get { return _COLT_TimeStamp; }
            set
            {
                
                {
                    ReportPropertyChanging("COLT_TimeStamp");
                    // The same DateTime pass-through as COLT_Deleted; null is allowed, matching
                    // IsNullable=true.
                    _COLT_TimeStamp = StructuralObject.SetValidValue(value, "COLT_TimeStamp");
                    ReportPropertyChanged("COLT_TimeStamp");
                }
            }
        }
        /// <summary>
        /// This is the last backing field. It stays null on a new instance until the setter or the
        /// materializer assigns it.
        /// </summary>
        private Nullable<global::System.DateTime> _COLT_TimeStamp;
    }
}
