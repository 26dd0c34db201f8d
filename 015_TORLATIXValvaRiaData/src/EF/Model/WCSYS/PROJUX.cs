// Entity Framework entity class of the WCSYS model (table PROJUX), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCSYSModel", Name="PROJUX")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class PROJUX : EntityObject
    {
        /// <summary>
        /// Marks the entity key, so the context identifies tracked PROJUX instances by this value.
        /// It is the only property in this class whose setter compares the new value with the old
        /// one before writing.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid PUX_PK
        {
            get { return _PUX_PK; }
            set
            {
                // Assigning the value already held skips both notifications, so the entity is not
                // marked modified. ReportPropertyChanging refuses a different key on an entity
                // that the context already tracks with a permanent key, because key members may
                // not change.
                if (_PUX_PK != value)
                {
                    ReportPropertyChanging("PUX_PK");
                    // For a Guid, SetValidValue returns the value it is given, so the write goes
                    // through the same helper as the other properties without altering the value.
                    _PUX_PK = StructuralObject.SetValidValue(value, "PUX_PK");
                    ReportPropertyChanged("PUX_PK");
                }
            }
        }
        private global::System.Guid _PUX_PK;

        /// <summary>
        /// This is a plain scalar in the model, not part of the key. IsNullable=false matches the
        /// non-nullable Guid type, so no null can reach it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid PUX_ProjectDir_FK
        {
            get { return _PUX_ProjectDir_FK; }
            set
            {
                
                {
                    // ReportPropertyChanging must run before the field write so the state manager
                    // can record the old value. ReportPropertyChanged must run after it so the
                    // property is flagged modified and PropertyChanged listeners read the new
                    // value.
                    ReportPropertyChanging("PUX_ProjectDir_FK");
                    _PUX_ProjectDir_FK = StructuralObject.SetValidValue(value, "PUX_ProjectDir_FK");
                    ReportPropertyChanged("PUX_ProjectDir_FK");
                }
            }
        }
        private global::System.Guid _PUX_ProjectDir_FK;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid PUX_User_FK
        {
            get { return _PUX_User_FK; }
            set
            {
                
                {
                    ReportPropertyChanging("PUX_User_FK");
                    _PUX_User_FK = StructuralObject.SetValidValue(value, "PUX_User_FK");
                    ReportPropertyChanged("PUX_User_FK");
                }
            }
        }
        private global::System.Guid _PUX_User_FK;

        /// <summary>
        /// A Nullable DateTime matches IsNullable=true, so an unset date is held as null rather
        /// than as a default DateTime.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> PUX_StartDate
        {
            get { return _PUX_StartDate; }
            set
            {
                
                {
                    ReportPropertyChanging("PUX_StartDate");
                    _PUX_StartDate = StructuralObject.SetValidValue(value, "PUX_StartDate");
                    ReportPropertyChanged("PUX_StartDate");
                }
            }
        }
        private Nullable<global::System.DateTime> _PUX_StartDate;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> PUX_ExpirationDate
        {
            get { return _PUX_ExpirationDate; }
            set
            {
                
                {
                    ReportPropertyChanging("PUX_ExpirationDate");
                    _PUX_ExpirationDate = StructuralObject.SetValidValue(value, "PUX_ExpirationDate");
                    ReportPropertyChanged("PUX_ExpirationDate");
                }
            }
        }
        private Nullable<global::System.DateTime> _PUX_ExpirationDate;

        /// <summary>
        /// This is an ordinary nullable DateTime scalar, and nothing in this class sets it. It
        /// changes only when calling code assigns it, using the same notify-write-notify order.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> PUX_TimeStamp
        {
            get { return _PUX_TimeStamp; }
            set
            {
                
                {
                    ReportPropertyChanging("PUX_TimeStamp");
                    _PUX_TimeStamp = StructuralObject.SetValidValue(value, "PUX_TimeStamp");
                    ReportPropertyChanged("PUX_TimeStamp");
                }
            }
        }
        private Nullable<global::System.DateTime> _PUX_TimeStamp;
    }
}
