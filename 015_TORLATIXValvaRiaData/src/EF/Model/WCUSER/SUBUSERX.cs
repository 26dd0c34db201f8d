// Entity Framework entity class of the WCUSER model (table SUBUSERX), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCUSERModel", Name="SUBUSERX")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class SUBUSERX : EntityObject
    {
        /// <summary>
        /// Holds one SUBUSERX row as an entity object the ObjectContext can track, with a Guid key,
        /// a required Guid, a nullable Guid and a nullable DateTime. Each setter wraps the write to
        /// its backing field in ReportPropertyChanging and ReportPropertyChanged. The change
        /// tracker therefore records the old value before it is replaced, and PropertyChanging and
        /// PropertyChanged listeners hear about it. Only the key setter skips equal values. If the
        /// context tracks the entity and its state is neither Added nor Detached, Entity Framework
        /// throws during ReportPropertyChanging when the key changes.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid SUX_PK
        {
            get { return _SUX_PK; }
            set
            {
                // The equality guard makes assigning the current key a no-op. No notification
                // fires, so an attached entity does not hit the key-modification error for a key
                // that has not really changed.
                if (_SUX_PK != value)
                {
                    ReportPropertyChanging("SUX_PK");
                    _SUX_PK = StructuralObject.SetValidValue(value, "SUX_PK");
                    ReportPropertyChanged("SUX_PK");
                }
            }
        }
        private global::System.Guid _SUX_PK;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid SUX_Subscription_FK
        {
            get { return _SUX_Subscription_FK; }
            set
            {
                
                {
                    // There is no equality check here. Every assignment, even of the current
                    // value, raises both notifications and goes through the change tracker.
                    ReportPropertyChanging("SUX_Subscription_FK");
                    _SUX_Subscription_FK = StructuralObject.SetValidValue(value, "SUX_Subscription_FK");
                    ReportPropertyChanged("SUX_Subscription_FK");
                }
            }
        }
        private global::System.Guid _SUX_Subscription_FK;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> SUX_User_REF
        {
            get { return _SUX_User_REF; }
            set
            {
                
                {
                    ReportPropertyChanging("SUX_User_REF");
                    // The Nullable<Guid> overload of SetValidValue takes no nullability flag and
                    // passes null through, in line with IsNullable=true on the attribute.
                    _SUX_User_REF = StructuralObject.SetValidValue(value, "SUX_User_REF");
                    ReportPropertyChanged("SUX_User_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _SUX_User_REF;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> SUX_TimeStamp
        {
            get { return _SUX_TimeStamp; }
            set
            {
                
                {
                    ReportPropertyChanging("SUX_TimeStamp");
                    _SUX_TimeStamp = StructuralObject.SetValidValue(value, "SUX_TimeStamp");
                    ReportPropertyChanged("SUX_TimeStamp");
                }
            }
        }
        /// <summary>
        /// This field is null until a value is materialized from the store or assigned. The setter
        /// does no conversion and applies no time zone change.
        /// </summary>
        private Nullable<global::System.DateTime> _SUX_TimeStamp;
    }
}
