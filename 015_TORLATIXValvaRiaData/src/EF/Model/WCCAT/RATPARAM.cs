// Entity Framework entity class of the WCCAT model (table RATPARAM), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCCATModel", Name="RATPARAM")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class RATPARAM : EntityObject
    {
        /// <summary>
        /// Foreign-key column kept as a plain non-nullable Guid, so the setter has no null case to
        /// handle, and a fresh instance holds the Guid default until a caller assigns it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid RAP_Catalog_FK
        {
            get { return _RAP_Catalog_FK; }
            // Unlike the RAP_PK setter, no equality guard wraps this block, so every assignment
            // runs both notifications below, even one that repeats the current value.
            set
            {
                
                {
                    // Must run before the field is overwritten, so the change tracker and any
                    // PropertyChanging listener can still read the old value; moving it below the
                    // assignment would give them the new one.
                    ReportPropertyChanging("RAP_Catalog_FK");
                    // SetValidValue without a nullable flag is the overload for value types; a
                    // Guid cannot be null, so the value is stored as passed.
                    _RAP_Catalog_FK = StructuralObject.SetValidValue(value, "RAP_Catalog_FK");
                    // Runs after the store, so the tracker records the property as changed and
                    // PropertyChanged listeners read the new value.
                    ReportPropertyChanged("RAP_Catalog_FK");
                }
            }
        }
        private global::System.Guid _RAP_Catalog_FK;

        /// <summary>
        /// Nullable DateTime: null is a valid stored value, and reads return null until a value is
        /// set or loaded.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> RAP_Deleted
        {
            get { return _RAP_Deleted; }
            set
            {
                
                {
                    ReportPropertyChanging("RAP_Deleted");
                    _RAP_Deleted = StructuralObject.SetValidValue(value, "RAP_Deleted");
                    ReportPropertyChanged("RAP_Deleted");
                }
            }
        }
        private Nullable<global::System.DateTime> _RAP_Deleted;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String RAP_Description
        {
            get { return _RAP_Description; }
            set
            {
                
                {
                    ReportPropertyChanging("RAP_Description");
                    // The second argument, true, is the nullable flag and matches IsNullable=true
                    // on the attribute; with false, SetValidValue would throw for a null string
                    // instead of storing it.
                    _RAP_Description = StructuralObject.SetValidValue(value, true, "RAP_Description");
                    ReportPropertyChanged("RAP_Description");
                }
            }
        }
        private global::System.String _RAP_Description;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String RAP_Formula
        {
            get { return _RAP_Formula; }
            set
            {
                
                {
                    ReportPropertyChanging("RAP_Formula");
                    // Stored as text only; this setter neither parses nor evaluates the formula.
                    _RAP_Formula = StructuralObject.SetValidValue(value, true, "RAP_Formula");
                    ReportPropertyChanged("RAP_Formula");
                }
            }
        }
        private global::System.String _RAP_Formula;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String RAP_Key
        {
            get { return _RAP_Key; }
            set
            {
                
                {
                    ReportPropertyChanging("RAP_Key");
                    // RAP_Key is an ordinary nullable string and not the entity key, which is
                    // RAP_PK.
                    _RAP_Key = StructuralObject.SetValidValue(value, true, "RAP_Key");
                    ReportPropertyChanged("RAP_Key");
                }
            }
        }
        private global::System.String _RAP_Key;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String RAP_Name
        {
            get { return _RAP_Name; }
            set
            {
                
                {
                    ReportPropertyChanging("RAP_Name");
                    _RAP_Name = StructuralObject.SetValidValue(value, true, "RAP_Name");
                    ReportPropertyChanged("RAP_Name");
                }
            }
        }
        private global::System.String _RAP_Name;

        /// <summary>
        /// The only property here marked EntityKeyProperty=true: the context identifies a tracked
        /// RATPARAM by this Guid, so it must be unique among the instances attached to one context.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid RAP_PK
        {
            get { return _RAP_PK; }
            set
            {
                // Reassigning the value already held returns without notifying; a different value
                // goes through the notifications, and Entity Framework refuses a key change on an
                // entity it already tracks as existing, so set the key before the entity is added
                // or attached.
                if (_RAP_PK != value)
                {
                    ReportPropertyChanging("RAP_PK");
                    _RAP_PK = StructuralObject.SetValidValue(value, "RAP_PK");
                    ReportPropertyChanged("RAP_PK");
                }
            }
        }
        private global::System.Guid _RAP_PK;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String RAP_Reference_ID
        {
            get { return _RAP_Reference_ID; }
            set
            {
                
                {
                    ReportPropertyChanging("RAP_Reference_ID");
                    // Despite the ID suffix this is a nullable string, not a Guid, and this setter
                    // checks no relationship for it.
                    _RAP_Reference_ID = StructuralObject.SetValidValue(value, true, "RAP_Reference_ID");
                    ReportPropertyChanged("RAP_Reference_ID");
                }
            }
        }
        private global::System.String _RAP_Reference_ID;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> RAP_SortOrder
        {
            get { return _RAP_SortOrder; }
            set
            {
                
                {
                    ReportPropertyChanging("RAP_SortOrder");
                    // Nullable, so entries without a position read back as null, and any ordering
                    // by this value has to decide where null goes.
                    _RAP_SortOrder = StructuralObject.SetValidValue(value, "RAP_SortOrder");
                    ReportPropertyChanged("RAP_SortOrder");
                }
            }
        }
        private Nullable<global::System.Int32> _RAP_SortOrder;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> RAP_SysData
        {
            get { return _RAP_SysData; }
            set
            {
                
                {
                    ReportPropertyChanging("RAP_SysData");
                    _RAP_SysData = StructuralObject.SetValidValue(value, "RAP_SysData");
                    ReportPropertyChanged("RAP_SysData");
                }
            }
        }
        private Nullable<global::System.Decimal> _RAP_SysData;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> RAP_TimeStamp
        {
            get { return _RAP_TimeStamp; }
            set
            {
                
                {
                    ReportPropertyChanging("RAP_TimeStamp");
                    // Plain nullable DateTime set by callers; the setter does not fill it with the
                    // current time.
                    _RAP_TimeStamp = StructuralObject.SetValidValue(value, "RAP_TimeStamp");
                    ReportPropertyChanged("RAP_TimeStamp");
                }
            }
        }
        private Nullable<global::System.DateTime> _RAP_TimeStamp;
    }
}
