// Entity Framework entity class of the WCSYS model (table SYSVAR), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCSYSModel", Name="SYSVAR")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class SYSVAR : EntityObject
    {
        /// <summary>
        /// VAR_PK is the entity key of SYSVAR: it is marked EntityKeyProperty=true, is not
        /// nullable, and is serialized as a DataMember like each property here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid VAR_PK
        {
            get { return _VAR_PK; }
            set
            {
                // Comparing first makes assigning the current key a no-op. A different value goes
                // through ReportPropertyChanging, which EF can refuse for a tracked entity whose
                // key is already set.
                if (_VAR_PK != value)
                {
                    ReportPropertyChanging("VAR_PK");
                    _VAR_PK = StructuralObject.SetValidValue(value, "VAR_PK");
                    ReportPropertyChanged("VAR_PK");
                }
            }
        }
        /// <summary>
        /// Only the VAR_PK setter writes this field, which keeps every write inside the
        /// Changing/Changed pair.
        /// </summary>
        private global::System.Guid _VAR_PK;

        /// <summary>
        /// VAR_Template_REF is a nullable Guid scalar with no navigation property in this class, so
        /// nothing here resolves or checks the row it names.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> VAR_Template_REF
        {
            get { return _VAR_Template_REF; }
            // Unlike the key, this setter reports Changing and Changed on every assignment, even
            // when the value is the same, so the tracker marks VAR_Template_REF modified each
            // time.
            set
            {
                
                {
                    ReportPropertyChanging("VAR_Template_REF");
                    _VAR_Template_REF = StructuralObject.SetValidValue(value, "VAR_Template_REF");
                    ReportPropertyChanged("VAR_Template_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _VAR_Template_REF;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String VAR_Key
        {
            get { return _VAR_Key; }
            set
            {
                
                {
                    // Changing is reported before the field write and Changed after it, so the
                    // tracker sees the old value first. The true argument lets null through, where
                    // false would raise a ConstraintException.
                    ReportPropertyChanging("VAR_Key");
                    _VAR_Key = StructuralObject.SetValidValue(value, true, "VAR_Key");
                    ReportPropertyChanged("VAR_Key");
                }
            }
        }
        private global::System.String _VAR_Key;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String VAR_Description
        {
            get { return _VAR_Description; }
            set
            {
                
                {
                    ReportPropertyChanging("VAR_Description");
                    _VAR_Description = StructuralObject.SetValidValue(value, true, "VAR_Description");
                    ReportPropertyChanged("VAR_Description");
                }
            }
        }
        private global::System.String _VAR_Description;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String VAR_State
        {
            get { return _VAR_State; }
            set
            {
                
                {
                    ReportPropertyChanging("VAR_State");
                    _VAR_State = StructuralObject.SetValidValue(value, true, "VAR_State");
                    ReportPropertyChanged("VAR_State");
                }
            }
        }
        private global::System.String _VAR_State;

        /// <summary>
        /// VAR_SortOrder is a nullable Int32 passed through unchanged. This class puts no range or
        /// uniqueness on it, and null is stored as given.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> VAR_SortOrder
        {
            get { return _VAR_SortOrder; }
            set
            {
                
                {
                    ReportPropertyChanging("VAR_SortOrder");
                    _VAR_SortOrder = StructuralObject.SetValidValue(value, "VAR_SortOrder");
                    ReportPropertyChanged("VAR_SortOrder");
                }
            }
        }
        private Nullable<global::System.Int32> _VAR_SortOrder;

        /// <summary>
        /// VAR_SysData is a nullable Decimal that SetValidValue passes through without rounding.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> VAR_SysData
        {
            get { return _VAR_SysData; }
            set
            {
                
                {
                    ReportPropertyChanging("VAR_SysData");
                    _VAR_SysData = StructuralObject.SetValidValue(value, "VAR_SysData");
                    ReportPropertyChanged("VAR_SysData");
                }
            }
        }
        private Nullable<global::System.Decimal> _VAR_SysData;

        /// <summary>
        /// VAR_Deleted is a nullable DateTime like the others. The class attaches no behavior to
        /// it, so nothing here filters out rows where it is set.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> VAR_Deleted
        {
            get { return _VAR_Deleted; }
            set
            {
                
                {
                    // When the entity is tracked, the name string given to both reports is looked
                    // up by the change tracker, so it must match the model member name exactly or
                    // the call fails.
                    ReportPropertyChanging("VAR_Deleted");
                    _VAR_Deleted = StructuralObject.SetValidValue(value, "VAR_Deleted");
                    ReportPropertyChanged("VAR_Deleted");
                }
            }
        }
        private Nullable<global::System.DateTime> _VAR_Deleted;

        /// <summary>
        /// VAR_TimeStamp is stored only when a caller assigns it, because the setter does not fill
        /// it in.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> VAR_TimeStamp
        {
            get { return _VAR_TimeStamp; }
            set
            {
                
                {
                    ReportPropertyChanging("VAR_TimeStamp");
                    _VAR_TimeStamp = StructuralObject.SetValidValue(value, "VAR_TimeStamp");
                    ReportPropertyChanged("VAR_TimeStamp");
                }
            }
        }
        private Nullable<global::System.DateTime> _VAR_TimeStamp;
    }
}
