// Entity Framework entity class of the WCUSER model (table NODSUBX), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCUSERModel", Name="NODSUBX")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class NODSUBX : EntityObject
    {
        /// <summary>
        /// OSX_PK is the only property of this class marked as entity key, so it is the identity
        /// the object context tracks the row by; being a non-nullable Guid, a new instance holds
        /// Guid.Empty until it is set.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid OSX_PK
        {
            get { return _OSX_PK; }
            set
            {
                // Only the key setter compares first, so assigning the Guid it already holds sends
                // no notifications and the tracker sees no key change.
                if (_OSX_PK != value)
                {
                    // Changing is reported before the field is written and Changed after it, so
                    // the tracker can take the old value first; the string must match the EDM
                    // property name exactly.
                    ReportPropertyChanging("OSX_PK");
                    _OSX_PK = StructuralObject.SetValidValue(value, "OSX_PK");
                    ReportPropertyChanged("OSX_PK");
                }
            }
        }
        private global::System.Guid _OSX_PK;

        /// <summary>
        /// Declared IsNullable=true and typed as a nullable Guid, so null is stored as is.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> OSX_Subscription_FK
        {
            get { return _OSX_Subscription_FK; }
            set
            {
                
                {
                    // This setter has no equality check, so every assignment, even of the current
                    // value, raises both notifications.
                    ReportPropertyChanging("OSX_Subscription_FK");
                    _OSX_Subscription_FK = StructuralObject.SetValidValue(value, "OSX_Subscription_FK");
                    ReportPropertyChanged("OSX_Subscription_FK");
                }
            }
        }
        private Nullable<global::System.Guid> _OSX_Subscription_FK;

        /// <summary>
        /// Not a key yet non-nullable, so it always holds a Guid, Guid.Empty if never assigned.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid OSX_Node_FK
        {
            get { return _OSX_Node_FK; }
            set
            {
                
                {
                    ReportPropertyChanging("OSX_Node_FK");
                    _OSX_Node_FK = StructuralObject.SetValidValue(value, "OSX_Node_FK");
                    ReportPropertyChanged("OSX_Node_FK");
                }
            }
        }
        private global::System.Guid _OSX_Node_FK;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> OSX_User_REF
        {
            get { return _OSX_User_REF; }
            set
            {
                
                {
                    // The same unconditional Changing, assign, Changed sequence as the other
                    // non-key setters, with null accepted.
                    ReportPropertyChanging("OSX_User_REF");
                    _OSX_User_REF = StructuralObject.SetValidValue(value, "OSX_User_REF");
                    ReportPropertyChanged("OSX_User_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _OSX_User_REF;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> OSX_TimeStamp
        {
            get { return _OSX_TimeStamp; }
            set
            {
                
                {
                    // For a nullable DateTime, SetValidValue hands the value back unchanged, so no
                    // date range is checked here.
                    ReportPropertyChanging("OSX_TimeStamp");
                    _OSX_TimeStamp = StructuralObject.SetValidValue(value, "OSX_TimeStamp");
                    ReportPropertyChanged("OSX_TimeStamp");
                }
            }
        }
        private Nullable<global::System.DateTime> _OSX_TimeStamp;
    }
}
