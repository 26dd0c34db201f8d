// Entity Framework entity class of the WCMETA model (table CONTACT), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCMETAModel", Name="CONTACT")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class CONTACT : EntityObject
    {
        /// <summary>
        /// Entity key of CONTACT and its only property with EntityKeyProperty=true; it identifies
        /// the contact within the context and cannot be null.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid C_PK
        {
            get { return _C_PK; }
            set
            {
                // Only the key setter compares before notifying: reassigning the same Guid does
                // nothing, while Entity Framework refuses a different one once it tracks the
                // entity as existing.
                if (_C_PK != value)
                {
                    // Announced before the store, so the old key is still visible to the tracker
                    // when it checks the change.
                    ReportPropertyChanging("C_PK");
                    _C_PK = StructuralObject.SetValidValue(value, "C_PK");
                    ReportPropertyChanged("C_PK");
                }
            }
        }
        private global::System.Guid _C_PK;

        /// <summary>
        /// A nullable Guid, unlike the non-nullable foreign key of RATPARAM, so a contact may carry
        /// no participant reference at all; null passes straight through.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> C_Participant_FK
        {
            get { return _C_Participant_FK; }
            // This setter and every later one in CONTACT lack an equality test, so assigning an
            // unchanged value still raises both notifications.
            set
            {
                {
                    // The order is Changing, then the store, then Changed: the tracker captures
                    // the original value between the first call and the assignment.
                    ReportPropertyChanging("C_Participant_FK");
                    _C_Participant_FK = StructuralObject.SetValidValue(value, "C_Participant_FK");
                    ReportPropertyChanged("C_Participant_FK");
                }
            }
        }
        private Nullable<global::System.Guid> _C_Participant_FK;

        /// <summary>
        /// Free-text type code: the class accepts any string or null, so allowed values are not
        /// enforced here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String C_Type
        {
            get { return _C_Type; }
            set
            {
                {
                    ReportPropertyChanging("C_Type");
                    // The true argument marks the string as nullable, matching the attribute, so
                    // null is stored rather than rejected.
                    _C_Type = StructuralObject.SetValidValue(value, true, "C_Type");
                    ReportPropertyChanged("C_Type");
                }
            }
        }
        private global::System.String _C_Type;

        /// <summary>
        /// C_Name1 and C_Name2 are separate columns, and neither setter combines them into one
        /// name.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String C_Name1
        {
            get { return _C_Name1; }
            set
            {
                {
                    ReportPropertyChanging("C_Name1");
                    _C_Name1 = StructuralObject.SetValidValue(value, true, "C_Name1");
                    ReportPropertyChanged("C_Name1");
                }
            }
        }
        private global::System.String _C_Name1;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String C_Name2
        {
            get { return _C_Name2; }
            set
            {
                {
                    ReportPropertyChanging("C_Name2");
                    _C_Name2 = StructuralObject.SetValidValue(value, true, "C_Name2");
                    ReportPropertyChanged("C_Name2");
                }
            }
        }
        private global::System.String _C_Name2;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String C_Function
        {
            get { return _C_Function; }
            set
            {
                {
                    ReportPropertyChanging("C_Function");
                    _C_Function = StructuralObject.SetValidValue(value, true, "C_Function");
                    ReportPropertyChanged("C_Function");
                }
            }
        }
        private global::System.String _C_Function;

        /// <summary>
        /// Address, phone, fax, mobile, e-mail and web link are all stored as free text, and these
        /// setters check no format.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String C_Address
        {
            get { return _C_Address; }
            set
            {
                {
                    ReportPropertyChanging("C_Address");
                    _C_Address = StructuralObject.SetValidValue(value, true, "C_Address");
                    ReportPropertyChanged("C_Address");
                }
            }
        }
        private global::System.String _C_Address;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String C_Phone
        {
            get { return _C_Phone; }
            set
            {
                {
                    ReportPropertyChanging("C_Phone");
                    _C_Phone = StructuralObject.SetValidValue(value, true, "C_Phone");
                    ReportPropertyChanged("C_Phone");
                }
            }
        }
        private global::System.String _C_Phone;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String C_Fax
        {
            get { return _C_Fax; }
            set
            {
                {
                    ReportPropertyChanging("C_Fax");
                    _C_Fax = StructuralObject.SetValidValue(value, true, "C_Fax");
                    ReportPropertyChanged("C_Fax");
                }
            }
        }
        private global::System.String _C_Fax;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String C_Mobile
        {
            get { return _C_Mobile; }
            set
            {
                {
                    ReportPropertyChanging("C_Mobile");
                    _C_Mobile = StructuralObject.SetValidValue(value, true, "C_Mobile");
                    ReportPropertyChanged("C_Mobile");
                }
            }
        }
        private global::System.String _C_Mobile;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String C_Email
        {
            get { return _C_Email; }
            set
            {
                {
                    ReportPropertyChanging("C_Email");
                    _C_Email = StructuralObject.SetValidValue(value, true, "C_Email");
                    ReportPropertyChanged("C_Email");
                }
            }
        }
        private global::System.String _C_Email;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String C_WebLink
        {
            get { return _C_WebLink; }
            set
            {
                {
                    ReportPropertyChanging("C_WebLink");
                    _C_WebLink = StructuralObject.SetValidValue(value, true, "C_WebLink");
                    ReportPropertyChanged("C_WebLink");
                }
            }
        }
        private global::System.String _C_WebLink;

        /// <summary>
        /// Binary column mapped to byte[]. The getter returns the field itself, so writing into the
        /// array's elements changes the stored data without passing through the setter and without
        /// any change notification; assign a new array to have the change reported.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Byte[] C_Appendix
        {
            get { return _C_Appendix; }
            set
            {
                {
                    ReportPropertyChanging("C_Appendix");
                    // Also passes true as the nullable flag, so a null array is accepted.
                    _C_Appendix = StructuralObject.SetValidValue(value, true, "C_Appendix");
                    ReportPropertyChanged("C_Appendix");
                }
            }
        }
        private global::System.Byte[] _C_Appendix;

        /// <summary>
        /// Nullable Boolean with three states (true, false and null), where null is distinct from
        /// false.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> C_Selected
        {
            get { return _C_Selected; }
            set
            {
                {
                    ReportPropertyChanging("C_Selected");
                    _C_Selected = StructuralObject.SetValidValue(value, "C_Selected");
                    ReportPropertyChanged("C_Selected");
                }
            }
        }
        private Nullable<global::System.Boolean> _C_Selected;

        /// <summary>
        /// Nullable sort key; contacts without one read back as null.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> C_SortOrder
        {
            get { return _C_SortOrder; }
            set
            {
                {
                    ReportPropertyChanging("C_SortOrder");
                    _C_SortOrder = StructuralObject.SetValidValue(value, "C_SortOrder");
                    ReportPropertyChanged("C_SortOrder");
                }
            }
        }
        private Nullable<global::System.Int32> _C_SortOrder;

        /// <summary>
        /// Decimal column stored as given; the setter makes no range or scale check.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> C_SysData
        {
            get { return _C_SysData; }
            set
            {
                {
                    ReportPropertyChanging("C_SysData");
                    _C_SysData = StructuralObject.SetValidValue(value, "C_SysData");
                    ReportPropertyChanged("C_SysData");
                }
            }
        }
        private Nullable<global::System.Decimal> _C_SysData;

        /// <summary>
        /// Nullable DateTime; this setter does not relate it to the other date fields.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> C_Deleted
        {
            get { return _C_Deleted; }
            set
            {
                {
                    ReportPropertyChanging("C_Deleted");
                    _C_Deleted = StructuralObject.SetValidValue(value, "C_Deleted");
                    ReportPropertyChanged("C_Deleted");
                }
            }
        }
        private Nullable<global::System.DateTime> _C_Deleted;

        /// <summary>
        /// Set only by callers through this setter; it is a DateTime, not a binary row-version
        /// value.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> C_TimeStamp
        {
            get { return _C_TimeStamp; }
            set
            {
                {
                    ReportPropertyChanging("C_TimeStamp");
                    _C_TimeStamp = StructuralObject.SetValidValue(value, "C_TimeStamp");
                    ReportPropertyChanged("C_TimeStamp");
                }
            }
        }
        private Nullable<global::System.DateTime> _C_TimeStamp;
    }
}
