// Entity Framework entity class of the WCSYS model (table HOSTUX), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCSYSModel", Name="HOSTUX")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class HOSTUX : EntityObject
    {
        /// <summary>
        /// Key member: EntityKeyProperty=true makes this Guid the identity the ObjectContext tracks
        /// the object by. IsNullable=false fits a non-nullable Guid. The field has no initializer,
        /// so the property reads Guid.Empty until it is assigned.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid HUX_PK
        {
            get { return _HUX_PK; }
            set
            {
                // Comparing first means that re-assigning the current key raises no change events.
                // For an attached entity that is not newly added, a reported change on a key
                // member makes the change tracker throw, so only a real change of key reaches it.
                if (_HUX_PK != value)
                {
                    // Changing is reported before the field is written and Changed after, each
                    // with the exact property name. This lets the tracker keep the original value
                    // and match the two calls; swapping or dropping either call breaks that
                    // pairing.
                    ReportPropertyChanging("HUX_PK");
                    _HUX_PK = StructuralObject.SetValidValue(value, "HUX_PK");
                    ReportPropertyChanged("HUX_PK");
                }
            }
        }
        private global::System.Guid _HUX_PK;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid HUX_HostDir_FK
        {
            get { return _HUX_HostDir_FK; }
            // This setter has no equality test, so each assignment reports a change to the
            // tracker, including one that sets the current value.
            set
            {
                
                {
                    ReportPropertyChanging("HUX_HostDir_FK");
                    // SetValidValue checks only nulls against the nullability passed to it; for a
                    // Guid it returns the value as given.
                    _HUX_HostDir_FK = StructuralObject.SetValidValue(value, "HUX_HostDir_FK");
                    ReportPropertyChanged("HUX_HostDir_FK");
                }
            }
        }
        private global::System.Guid _HUX_HostDir_FK;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid HUX_User_FK
        {
            get { return _HUX_User_FK; }
            set
            {
                
                {
                    ReportPropertyChanging("HUX_User_FK");
                    _HUX_User_FK = StructuralObject.SetValidValue(value, "HUX_User_FK");
                    ReportPropertyChanged("HUX_User_FK");
                }
            }
        }
        private global::System.Guid _HUX_User_FK;

        /// <summary>
        /// Nullable in both the model attribute and the CLR type, so null is a legal value that
        /// SetValidValue hands back unchanged.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> HUX_StartDate
        {
            get { return _HUX_StartDate; }
            set
            {
                
                {
                    ReportPropertyChanging("HUX_StartDate");
                    _HUX_StartDate = StructuralObject.SetValidValue(value, "HUX_StartDate");
                    ReportPropertyChanged("HUX_StartDate");
                }
            }
        }
        private Nullable<global::System.DateTime> _HUX_StartDate;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> HUX_ExpirationDate
        {
            get { return _HUX_ExpirationDate; }
            set
            {
                
                {
                    ReportPropertyChanging("HUX_ExpirationDate");
                    _HUX_ExpirationDate = StructuralObject.SetValidValue(value, "HUX_ExpirationDate");
                    ReportPropertyChanged("HUX_ExpirationDate");
                }
            }
        }
        private Nullable<global::System.DateTime> _HUX_ExpirationDate;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> HUX_TimeStamp
        {
            get { return _HUX_TimeStamp; }
            set
            {
                
                {
                    ReportPropertyChanging("HUX_TimeStamp");
                    _HUX_TimeStamp = StructuralObject.SetValidValue(value, "HUX_TimeStamp");
                    ReportPropertyChanged("HUX_TimeStamp");
                }
            }
        }
        /// <summary>
        /// Backing field read by the getter; code that writes it directly skips both change
        /// reports, so the tracker would not see the new value.
        /// </summary>
        private Nullable<global::System.DateTime> _HUX_TimeStamp;
    }
}
