// Entity Framework entity class of the WCMETA model (table PARTFUNC), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCMETAModel", Name="PARTFUNC")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class PARTFUNC : EntityObject
    {
        /// <summary>
        /// Nullable DateTime. OPFUNC declares the same column, and the two classes match column for
        /// column. The setter has no guard, so each assignment reports a change.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> F_Deleted
        {
            get { return _F_Deleted; }
            set
            {
                
                {
                    // ReportPropertyChanging must come before the field write so the tracker can
                    // record the old value. ReportPropertyChanged after it completes the pair
                    // under the same name.
                    ReportPropertyChanging("F_Deleted");
                    // The nullable overload of SetValidValue lets null through and returns the
                    // value as given.
                    _F_Deleted = StructuralObject.SetValidValue(value, "F_Deleted");
                    ReportPropertyChanged("F_Deleted");
                }
            }
        }
        private Nullable<global::System.DateTime> _F_Deleted;

        /// <summary>
        /// Nullable string. The true argument to SetValidValue is the isNullable flag, so null is
        /// accepted.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String F_Function
        {
            get { return _F_Function; }
            set
            {
                
                {
                    ReportPropertyChanging("F_Function");
                    _F_Function = StructuralObject.SetValidValue(value, true, "F_Function");
                    ReportPropertyChanged("F_Function");
                }
            }
        }
        private global::System.String _F_Function;

        /// <summary>
        /// Entity key of PARTFUNC (EntityKeyProperty=true, IsNullable=false). It is the Guid the
        /// change tracker uses to identify the row.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid F_PK
        {
            get { return _F_PK; }
            set
            {
                // Key guard: if the new Guid equals the current one, the setter exits without
                // notifying the tracker. It is the only comparison in this class's setters.
                if (_F_PK != value)
                {
                    ReportPropertyChanging("F_PK");
                    // The non-nullable Guid overload is used here, so no null case exists for the
                    // key.
                    _F_PK = StructuralObject.SetValidValue(value, "F_PK");
                    ReportPropertyChanged("F_PK");
                }
            }
        }
        private global::System.Guid _F_PK;

        /// <summary>
        /// Nullable Int32. Null and 0 are distinct stored states.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> F_SortOrder
        {
            get { return _F_SortOrder; }
            set
            {
                
                {
                    ReportPropertyChanging("F_SortOrder");
                    _F_SortOrder = StructuralObject.SetValidValue(value, "F_SortOrder");
                    ReportPropertyChanged("F_SortOrder");
                }
            }
        }
        private Nullable<global::System.Int32> _F_SortOrder;

        /// <summary>
        /// Nullable decimal. The setter does no conversion or rounding beyond what the decimal type
        /// itself holds.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> F_SysData
        {
            get { return _F_SysData; }
            set
            {
                
                {
                    ReportPropertyChanging("F_SysData");
                    _F_SysData = StructuralObject.SetValidValue(value, "F_SysData");
                    ReportPropertyChanged("F_SysData");
                }
            }
        }
        private Nullable<global::System.Decimal> _F_SysData;

        /// <summary>
        /// Nullable DateTime, held separately from F_Deleted. Setting one never touches the other.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> F_TimeStamp
        {
            get { return _F_TimeStamp; }
            set
            {
                
                {
                    ReportPropertyChanging("F_TimeStamp");
                    _F_TimeStamp = StructuralObject.SetValidValue(value, "F_TimeStamp");
                    ReportPropertyChanged("F_TimeStamp");
                }
            }
        }
        private Nullable<global::System.DateTime> _F_TimeStamp;

        /// <summary>
        /// Nullable Int32 stored as assigned. The class attaches no meaning to particular values.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> F_TypeFlag
        {
            get { return _F_TypeFlag; }
            set
            {
                
                {
                    ReportPropertyChanging("F_TypeFlag");
                    _F_TypeFlag = StructuralObject.SetValidValue(value, "F_TypeFlag");
                    ReportPropertyChanged("F_TypeFlag");
                }
            }
        }
        private Nullable<global::System.Int32> _F_TypeFlag;

        /// <summary>
        /// Nullable bool with three possible states: null, false and true.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> V_F_Marked
        {
            get { return _V_F_Marked; }
            set
            {
                
                {
                    ReportPropertyChanging("V_F_Marked");
                    _V_F_Marked = StructuralObject.SetValidValue(value, "V_F_Marked");
                    ReportPropertyChanged("V_F_Marked");
                }
            }
        }
        /// <summary>
        /// Backing field for V_F_Marked. Only the property setter writes it with change
        /// notification.
        /// </summary>
        private Nullable<global::System.Boolean> _V_F_Marked;
    }
}
