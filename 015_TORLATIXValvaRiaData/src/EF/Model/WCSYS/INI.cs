// Entity Framework entity class of the WCSYS model (table INI), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCSYSModel", Name="INI")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class INI : EntityObject
    {
        /// <summary>
        /// INI_PK is the only key member of INI. DataMemberAttribute includes it in data-contract
        /// serialization, and the class-level IsReference=true preserves object identity across
        /// references in a serialized graph.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid INI_PK
        {
            get { return _INI_PK; }
            set
            {
                // Assigning the value already held is a no-op, so the change tracker is told only
                // about a real change. The tracker rejects key changes on attached entities that
                // are not newly added.
                if (_INI_PK != value)
                {
                    ReportPropertyChanging("INI_PK");
                    _INI_PK = StructuralObject.SetValidValue(value, "INI_PK");
                    ReportPropertyChanged("INI_PK");
                }
            }
        }
        /// <summary>
        /// Holds Guid.Empty until set, because the field has no initializer.
        /// </summary>
        private global::System.Guid _INI_PK;

        /// <summary>
        /// Unlike the key, this nullable Guid may be null, and null passes through SetValidValue as
        /// is.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> INI_Program_FK
        {
            get { return _INI_Program_FK; }
            // No equality test here, so setting the same value still raises ReportPropertyChanging
            // and ReportPropertyChanged.
            set
            {
                
                {
                    ReportPropertyChanging("INI_Program_FK");
                    _INI_Program_FK = StructuralObject.SetValidValue(value, "INI_Program_FK");
                    ReportPropertyChanged("INI_Program_FK");
                }
            }
        }
        private Nullable<global::System.Guid> _INI_Program_FK;

        /// <summary>
        /// INI_User_FK has the same shape as INI_Program_FK: a nullable Guid with no check beyond
        /// what SetValidValue does, which for a Guid? is none.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> INI_User_FK
        {
            get { return _INI_User_FK; }
            set
            {
                
                {
                    ReportPropertyChanging("INI_User_FK");
                    _INI_User_FK = StructuralObject.SetValidValue(value, "INI_User_FK");
                    ReportPropertyChanged("INI_User_FK");
                }
            }
        }
        private Nullable<global::System.Guid> _INI_User_FK;

        /// <summary>
        /// String members use a different SetValidValue overload, whose extra flag carries the
        /// nullability from the attribute above.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String INI_Section
        {
            get { return _INI_Section; }
            set
            {
                
                {
                    ReportPropertyChanging("INI_Section");
                    // The true argument is the isNullable flag, so a null string is accepted and
                    // stored. Passed false, the same call would throw a ConstraintException for
                    // null. Length and content are not checked.
                    _INI_Section = StructuralObject.SetValidValue(value, true, "INI_Section");
                    ReportPropertyChanged("INI_Section");
                }
            }
        }
        private global::System.String _INI_Section;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String INI_Key
        {
            get { return _INI_Key; }
            set
            {
                
                {
                    ReportPropertyChanging("INI_Key");
                    _INI_Key = StructuralObject.SetValidValue(value, true, "INI_Key");
                    ReportPropertyChanged("INI_Key");
                }
            }
        }
        private global::System.String _INI_Key;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String INI_Value
        {
            get { return _INI_Value; }
            set
            {
                
                {
                    ReportPropertyChanging("INI_Value");
                    _INI_Value = StructuralObject.SetValidValue(value, true, "INI_Value");
                    ReportPropertyChanged("INI_Value");
                }
            }
        }
        private global::System.String _INI_Value;

        /// <summary>
        /// Nullable Int32, so null and 0 are distinct stored values; the setter does no range
        /// check.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> INI_Control
        {
            get { return _INI_Control; }
            set
            {
                
                {
                    ReportPropertyChanging("INI_Control");
                    _INI_Control = StructuralObject.SetValidValue(value, "INI_Control");
                    ReportPropertyChanged("INI_Control");
                }
            }
        }
        private Nullable<global::System.Int32> _INI_Control;

        /// <summary>
        /// As with INI_Control, there is no range or sign check: any Int32 or null is stored as
        /// given, so -5 stays -5.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> INI_SortOrder
        {
            get { return _INI_SortOrder; }
            set
            {
                
                {
                    ReportPropertyChanging("INI_SortOrder");
                    _INI_SortOrder = StructuralObject.SetValidValue(value, "INI_SortOrder");
                    ReportPropertyChanged("INI_SortOrder");
                }
            }
        }
        private Nullable<global::System.Int32> _INI_SortOrder;

        /// <summary>
        /// Decimal? is passed through as is; SetValidValue returns the value unchanged with its
        /// scale, so 1.50m keeps its trailing zero in memory.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> INI_SysData
        {
            get { return _INI_SysData; }
            set
            {
                
                {
                    ReportPropertyChanging("INI_SysData");
                    _INI_SysData = StructuralObject.SetValidValue(value, "INI_SysData");
                    ReportPropertyChanged("INI_SysData");
                }
            }
        }
        private Nullable<global::System.Decimal> _INI_SysData;

        /// <summary>
        /// Nullable DateTime; SetValidValue does not adjust kind or time zone, so the value is
        /// stored exactly as assigned.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> INI_Deleted
        {
            get { return _INI_Deleted; }
            set
            {
                
                {
                    ReportPropertyChanging("INI_Deleted");
                    // Changing and Changed bracket the write with the same name string, which must
                    // match the EDM property name for the tracker to find the member.
                    _INI_Deleted = StructuralObject.SetValidValue(value, "INI_Deleted");
                    ReportPropertyChanged("INI_Deleted");
                }
            }
        }
        private Nullable<global::System.DateTime> _INI_Deleted;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> INI_TimeStamp
        {
            get { return _INI_TimeStamp; }
            set
            {
                
                {
                    ReportPropertyChanging("INI_TimeStamp");
                    _INI_TimeStamp = StructuralObject.SetValidValue(value, "INI_TimeStamp");
                    ReportPropertyChanged("INI_TimeStamp");
                }
            }
        }
        /// <summary>
        /// Last backing field of INI; like the others, this class writes it only through its
        /// property setter, which keeps change tracking informed.
        /// </summary>
        private Nullable<global::System.DateTime> _INI_TimeStamp;
    }
}
