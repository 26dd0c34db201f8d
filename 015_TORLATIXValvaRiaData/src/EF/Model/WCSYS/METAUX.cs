// Entity Framework entity class of the WCSYS model (table METAUX), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCSYSModel", Name="METAUX")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class METAUX : EntityObject
    {
        /// <summary>
        /// MUX_PK is the one member flagged EntityKeyProperty=true, so EF builds this entity's
        /// EntityKey from it alone; IsNullable=false matches its non-nullable Guid type.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid MUX_PK
        {
            get { return _MUX_PK; }
            set
            {
                // The inequality test makes assigning the value already held a no-op: no
                // notifications are raised and the member is not marked modified. EF refuses key
                // changes in ReportPropertyChanging once the entity is attached with a permanent
                // key, so this test lets the same key be reassigned without that exception.
                if (_MUX_PK != value)
                {
                    // Changing has to come before the field write and Changed after it. The change
                    // tracker captures the original value first and then marks the member
                    // modified, so dropping either call hides the update from SaveChanges.
                    ReportPropertyChanging("MUX_PK");
                    // For a Guid, SetValidValue performs no check and returns the value unchanged.
                    _MUX_PK = StructuralObject.SetValidValue(value, "MUX_PK");
                    ReportPropertyChanged("MUX_PK");
                }
            }
        }
        private global::System.Guid _MUX_PK;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid MUX_MetaDir_FK
        {
            get { return _MUX_MetaDir_FK; }
            // Unlike the key setter, this one has no equality test. Even assigning the current
            // value raises both notifications and leaves the member marked modified.
            set
            {
                
                {
                    ReportPropertyChanging("MUX_MetaDir_FK");
                    _MUX_MetaDir_FK = StructuralObject.SetValidValue(value, "MUX_MetaDir_FK");
                    ReportPropertyChanged("MUX_MetaDir_FK");
                }
            }
        }
        private global::System.Guid _MUX_MetaDir_FK;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid MUX_User_FK
        {
            get { return _MUX_User_FK; }
            set
            {
                
                {
                    ReportPropertyChanging("MUX_User_FK");
                    _MUX_User_FK = StructuralObject.SetValidValue(value, "MUX_User_FK");
                    ReportPropertyChanged("MUX_User_FK");
                }
            }
        }
        private global::System.Guid _MUX_User_FK;

        /// <summary>
        /// Nullable DateTime with IsNullable=true. Null is stored and reported like any other
        /// value, and SetValidValue returns the value unchanged without altering its Kind.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> MUX_StartDate
        {
            get { return _MUX_StartDate; }
            set
            {
                
                {
                    ReportPropertyChanging("MUX_StartDate");
                    _MUX_StartDate = StructuralObject.SetValidValue(value, "MUX_StartDate");
                    ReportPropertyChanged("MUX_StartDate");
                }
            }
        }
        private Nullable<global::System.DateTime> _MUX_StartDate;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> MUX_ExpirationDate
        {
            get { return _MUX_ExpirationDate; }
            set
            {
                
                {
                    ReportPropertyChanging("MUX_ExpirationDate");
                    _MUX_ExpirationDate = StructuralObject.SetValidValue(value, "MUX_ExpirationDate");
                    ReportPropertyChanged("MUX_ExpirationDate");
                }
            }
        }
        private Nullable<global::System.DateTime> _MUX_ExpirationDate;

        /// <summary>
        /// Takes the same store-then-report path as the other non-key members. Nothing in this
        /// class fills the value in, so it holds whatever is assigned to it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> MUX_TimeStamp
        {
            get { return _MUX_TimeStamp; }
            set
            {
                
                {
                    ReportPropertyChanging("MUX_TimeStamp");
                    _MUX_TimeStamp = StructuralObject.SetValidValue(value, "MUX_TimeStamp");
                    ReportPropertyChanged("MUX_TimeStamp");
                }
            }
        }
        private Nullable<global::System.DateTime> _MUX_TimeStamp;
    }
}
