// Entity Framework entity class of the WCCAT model (table RATOBJ), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCCATModel", Name="RATOBJ")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class RATOBJ : EntityObject
    {
        /// <summary>
        /// This is the only member of RATOBJ marked as an entity key. It is a non-nullable Guid, so
        /// every object row is identified by a Guid value.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid RAO_PK
        {
            get { return _RAO_PK; }
            set
            {
                // An equal value skips both reports. Entity Framework throws when a key of an
                // attached entity reports a change, so this test lets callers reassign the same
                // key without an exception.
                if (_RAO_PK != value)
                {
                    ReportPropertyChanging("RAO_PK");
                    _RAO_PK = StructuralObject.SetValidValue(value, "RAO_PK");
                    ReportPropertyChanged("RAO_PK");
                }
            }
        }
        private global::System.Guid _RAO_PK;

        /// <summary>
        /// This required catalog reference has the same shape as PT_Catalog_FK and RAT_Catalog_FK.
        /// Because it is a Guid, it cannot be null.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid RAO_Catalog_FK
        {
            get { return _RAO_Catalog_FK; }
            set
            {
                
                {
                    // There is no equality test, so every assignment raises both notifications,
                    // even one that repeats the current value.
                    ReportPropertyChanging("RAO_Catalog_FK");
                    _RAO_Catalog_FK = StructuralObject.SetValidValue(value, "RAO_Catalog_FK");
                    ReportPropertyChanged("RAO_Catalog_FK");
                }
            }
        }
        private global::System.Guid _RAO_Catalog_FK;

        /// <summary>
        /// The reference is stored as a nullable string, and this setter does no uniqueness or
        /// format check.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String RAO_Reference_ID
        {
            get { return _RAO_Reference_ID; }
            set
            {
                
                {
                    ReportPropertyChanging("RAO_Reference_ID");
                    _RAO_Reference_ID = StructuralObject.SetValidValue(value, true, "RAO_Reference_ID");
                    ReportPropertyChanged("RAO_Reference_ID");
                }
            }
        }
        private global::System.String _RAO_Reference_ID;

        /// <summary>
        /// The target is held as a nullable string, not a Guid. Comparing it with a Guid key
        /// therefore requires converting one side to text.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String RAO_Target_ID
        {
            get { return _RAO_Target_ID; }
            set
            {
                
                {
                    ReportPropertyChanging("RAO_Target_ID");
                    _RAO_Target_ID = StructuralObject.SetValidValue(value, true, "RAO_Target_ID");
                    ReportPropertyChanged("RAO_Target_ID");
                }
            }
        }
        private global::System.String _RAO_Target_ID;

        /// <summary>
        /// RAO_TargetType and RAO_Target_ID are set separately. The class does not require both to
        /// be filled, or both to be null.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String RAO_TargetType
        {
            get { return _RAO_TargetType; }
            set
            {
                
                {
                    ReportPropertyChanging("RAO_TargetType");
                    _RAO_TargetType = StructuralObject.SetValidValue(value, true, "RAO_TargetType");
                    ReportPropertyChanged("RAO_TargetType");
                }
            }
        }
        private global::System.String _RAO_TargetType;

        /// <summary>
        /// The formula is kept as text. Nothing in this class parses or evaluates it, so a
        /// malformed formula is saved as given.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String RAO_Formula
        {
            get { return _RAO_Formula; }
            set
            {
                
                {
                    ReportPropertyChanging("RAO_Formula");
                    _RAO_Formula = StructuralObject.SetValidValue(value, true, "RAO_Formula");
                    ReportPropertyChanged("RAO_Formula");
                }
            }
        }
        private global::System.String _RAO_Formula;

        /// <summary>
        /// Null and 0 are distinct values here. The setter stores the number without adjusting the
        /// sort order of other RATOBJ rows.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> RAO_SortOrder
        {
            get { return _RAO_SortOrder; }
            set
            {
                
                {
                    ReportPropertyChanging("RAO_SortOrder");
                    _RAO_SortOrder = StructuralObject.SetValidValue(value, "RAO_SortOrder");
                    ReportPropertyChanged("RAO_SortOrder");
                }
            }
        }
        private Nullable<global::System.Int32> _RAO_SortOrder;

        /// <summary>
        /// A Decimal? value passes SetValidValue unchanged, and this class does no rounding or
        /// range check.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> RAO_SysData
        {
            get { return _RAO_SysData; }
            set
            {
                
                {
                    ReportPropertyChanging("RAO_SysData");
                    _RAO_SysData = StructuralObject.SetValidValue(value, "RAO_SysData");
                    ReportPropertyChanged("RAO_SysData");
                }
            }
        }
        private Nullable<global::System.Decimal> _RAO_SysData;

        /// <summary>
        /// The value is stored as assigned, null included. The setter does not touch RAO_TimeStamp.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> RAO_Deleted
        {
            get { return _RAO_Deleted; }
            set
            {
                
                {
                    ReportPropertyChanging("RAO_Deleted");
                    _RAO_Deleted = StructuralObject.SetValidValue(value, "RAO_Deleted");
                    ReportPropertyChanged("RAO_Deleted");
                }
            }
        }
        private Nullable<global::System.DateTime> _RAO_Deleted;

        /// <summary>
        /// The caller supplies the stamp. The setter does not take the current time, so an
        /// unassigned value stays null.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> RAO_TimeStamp
        {
            get { return _RAO_TimeStamp; }
            set
            {
                
                {
                    ReportPropertyChanging("RAO_TimeStamp");
                    _RAO_TimeStamp = StructuralObject.SetValidValue(value, "RAO_TimeStamp");
                    ReportPropertyChanged("RAO_TimeStamp");
                }
            }
        }
        private Nullable<global::System.DateTime> _RAO_TimeStamp;
    }
}
