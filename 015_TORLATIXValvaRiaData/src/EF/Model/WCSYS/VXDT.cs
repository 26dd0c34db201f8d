// Entity Framework entity class of the WCSYS model (table VXDT), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCSYSModel", Name="VXDT")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class VXDT : EntityObject
    {
        /// <summary>
        /// DT_Config_FK is a required Guid (IsNullable=false) that is not part of the key. Because
        /// the setter has no equality guard, even assigning the same value raises both the changing
        /// and changed notifications.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid DT_Config_FK
        {
            get { return _DT_Config_FK; }
            set
            {
                
                {
                    ReportPropertyChanging("DT_Config_FK");
                    _DT_Config_FK = StructuralObject.SetValidValue(value, "DT_Config_FK");
                    ReportPropertyChanged("DT_Config_FK");
                }
            }
        }
        private global::System.Guid _DT_Config_FK;

        /// <summary>
        /// DT_Origin and DT_Target are nullable strings with no check beyond allowing null. Their
        /// text passes through unchanged.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String DT_Origin
        {
            get { return _DT_Origin; }
            set
            {
                
                {
                    ReportPropertyChanging("DT_Origin");
                    _DT_Origin = StructuralObject.SetValidValue(value, true, "DT_Origin");
                    ReportPropertyChanged("DT_Origin");
                }
            }
        }
        private global::System.String _DT_Origin;

        /// <summary>
        /// DT_PK is the only key member of VXDT. This class uses DT_ member names where the other
        /// entities use VX_, so the literals passed to the report methods here carry the DT_ names.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid DT_PK
        {
            get { return _DT_PK; }
            set
            {
                // The notifications are skipped when the key is assigned its current value, so
                // re-assigning it on a tracked entity does not trigger Entity Framework's refusal
                // to change a key.
                if (_DT_PK != value)
                {
                    ReportPropertyChanging("DT_PK");
                    _DT_PK = StructuralObject.SetValidValue(value, "DT_PK");
                    ReportPropertyChanged("DT_PK");
                }
            }
        }
        private global::System.Guid _DT_PK;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String DT_Target
        {
            get { return _DT_Target; }
            set
            {
                
                {
                    ReportPropertyChanging("DT_Target");
                    _DT_Target = StructuralObject.SetValidValue(value, true, "DT_Target");
                    ReportPropertyChanged("DT_Target");
                }
            }
        }
        private global::System.String _DT_Target;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> DT_TimeStamp
        {
            get { return _DT_TimeStamp; }
            set
            {
                
                {
                    // This is reported around the assignment without a guard, like the other
                    // non-key setters. Nothing in the class sets the timestamp automatically.
                    ReportPropertyChanging("DT_TimeStamp");
                    _DT_TimeStamp = StructuralObject.SetValidValue(value, "DT_TimeStamp");
                    ReportPropertyChanged("DT_TimeStamp");
                }
            }
        }
        private Nullable<global::System.DateTime> _DT_TimeStamp;
    }
}
