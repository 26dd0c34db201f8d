// Entity Framework entity class of the WCCAT model (table CT), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCCATModel", Name="CT")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class CT : EntityObject
    {
        /// <summary>
        /// CT's entity key. As a non-nullable Guid, it reads as Guid.Empty until a value is
        /// assigned.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid CT_PK
        {
            get { return _CT_PK; }
            set
            {
                // The comparison makes assigning the current key a no-op. For example, setting
                // Guid.Empty on a new CT raises no events and changes no state.
                if (_CT_PK != value)
                {
                    // This must come first so the tracker keeps the pre-change value as the
                    // original. A Changed report that arrives without this call is rejected.
                    ReportPropertyChanging("CT_PK");
                    // For a Guid the helper has nothing to validate and returns the value itself.
                    _CT_PK = StructuralObject.SetValidValue(value, "CT_PK");
                    // This raises PropertyChanged and, for an attached entity, marks CT_PK as
                    // modified.
                    ReportPropertyChanged("CT_PK");
                }
            }
        }
        private global::System.Guid _CT_PK;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid CT_Catalog_FK
        {
            get { return _CT_Catalog_FK; }
            // There is no equality test here, so setting the same catalog key again still produces
            // a change report and a modified flag on a tracked entity.
            set
            {
                
                {
                    ReportPropertyChanging("CT_Catalog_FK");
                    // A Guid has no null value to reject, which is how the non-nullable foreign
                    // key contract is kept.
                    _CT_Catalog_FK = StructuralObject.SetValidValue(value, "CT_Catalog_FK");
                    ReportPropertyChanged("CT_Catalog_FK");
                }
            }
        }
        private global::System.Guid _CT_Catalog_FK;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CT_Code
        {
            get { return _CT_Code; }
            set
            {
                
                {
                    ReportPropertyChanging("CT_Code");
                    // The true argument lets null through unchanged. With false, the helper would
                    // throw a ConstraintException for null.
                    _CT_Code = StructuralObject.SetValidValue(value, true, "CT_Code");
                    ReportPropertyChanged("CT_Code");
                }
            }
        }
        private global::System.String _CT_Code;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> CT_Level
        {
            get { return _CT_Level; }
            set
            {
                
                {
                    ReportPropertyChanging("CT_Level");
                    // A nullable int is stored without a range check, so zero and negative levels
                    // are kept exactly as given.
                    _CT_Level = StructuralObject.SetValidValue(value, "CT_Level");
                    ReportPropertyChanged("CT_Level");
                }
            }
        }
        private Nullable<global::System.Int32> _CT_Level;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int64> CT_TypeFlag
        {
            get { return _CT_TypeFlag; }
            set
            {
                
                {
                    ReportPropertyChanging("CT_TypeFlag");
                    // The flag is a nullable 64-bit integer, so any long value, including
                    // negatives, passes through unchanged.
                    _CT_TypeFlag = StructuralObject.SetValidValue(value, "CT_TypeFlag");
                    ReportPropertyChanged("CT_TypeFlag");
                }
            }
        }
        private Nullable<global::System.Int64> _CT_TypeFlag;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CT_Description
        {
            get { return _CT_Description; }
            set
            {
                
                {
                    ReportPropertyChanging("CT_Description");
                    // This uses the same null-permitting string check as CT_Code; the length is
                    // not checked here.
                    _CT_Description = StructuralObject.SetValidValue(value, true, "CT_Description");
                    ReportPropertyChanged("CT_Description");
                }
            }
        }
        private global::System.String _CT_Description;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CT_Icon_ID
        {
            get { return _CT_Icon_ID; }
            set
            {
                
                {
                    ReportPropertyChanging("CT_Icon_ID");
                    // This applies the same nullable string handling as CT_Description; an empty
                    // string is kept distinct from null.
                    _CT_Icon_ID = StructuralObject.SetValidValue(value, true, "CT_Icon_ID");
                    ReportPropertyChanged("CT_Icon_ID");
                }
            }
        }
        private global::System.String _CT_Icon_ID;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> CT_SortOrder
        {
            get { return _CT_SortOrder; }
            set
            {
                
                {
                    ReportPropertyChanging("CT_SortOrder");
                    // A nullable int is returned unchanged by the helper, and null is allowed.
                    _CT_SortOrder = StructuralObject.SetValidValue(value, "CT_SortOrder");
                    ReportPropertyChanged("CT_SortOrder");
                }
            }
        }
        private Nullable<global::System.Int32> _CT_SortOrder;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> CT_SysData
        {
            get { return _CT_SysData; }
            set
            {
                
                {
                    ReportPropertyChanging("CT_SysData");
                    // A nullable decimal passes through, with its scale unchanged by the helper.
                    _CT_SysData = StructuralObject.SetValidValue(value, "CT_SysData");
                    ReportPropertyChanged("CT_SysData");
                }
            }
        }
        private Nullable<global::System.Decimal> _CT_SysData;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> CT_Deleted
        {
            get { return _CT_Deleted; }
            set
            {
                
                {
                    ReportPropertyChanging("CT_Deleted");
                    // A nullable DateTime is returned as given; null is permitted per
                    // IsNullable=true.
                    _CT_Deleted = StructuralObject.SetValidValue(value, "CT_Deleted");
                    ReportPropertyChanged("CT_Deleted");
                }
            }
        }
        private Nullable<global::System.DateTime> _CT_Deleted;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> CT_TimeStamp
        {
            get { return _CT_TimeStamp; }
            set
            {
                
                {
                    ReportPropertyChanging("CT_TimeStamp");
                    // This is the same unconditional notification sequence as the other non-key
                    // setters, and it is the last property of CT.
                    _CT_TimeStamp = StructuralObject.SetValidValue(value, "CT_TimeStamp");
                    ReportPropertyChanged("CT_TimeStamp");
                }
            }
        }
        /// <summary>
        /// This backing field holds null on a new CT until the setter or the materializer assigns
        /// it.
        /// </summary>
        private Nullable<global::System.DateTime> _CT_TimeStamp;
    }
}
