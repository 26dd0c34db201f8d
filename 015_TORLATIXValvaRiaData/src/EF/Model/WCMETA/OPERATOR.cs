// Entity Framework entity class of the WCMETA model (table OPERATOR), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCMETAModel", Name="OPERATOR")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class OPERATOR : EntityObject
    {
        /// <summary>
        /// OP_PK is the non-nullable entity key of OPERATOR; the ObjectContext resolves identity by
        /// it, so one context can track only one OPERATOR per OP_PK value.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid OP_PK
        {
            get { return _OP_PK; }
            set
            {
                // Equal value: nothing is reported and the entity's state stays as it was; only a
                // different Guid reaches the notifications below.
                if (_OP_PK != value)
                {
                    // On an entity tracked as unchanged or modified, the change tracker rejects a
                    // key change with an exception here, before the field is written, so the key
                    // is meant to be set while the entity is new or detached.
                    ReportPropertyChanging("OP_PK");
                    _OP_PK = StructuralObject.SetValidValue(value, "OP_PK");
                    ReportPropertyChanged("OP_PK");
                }
            }
        }
        /// <summary>
        /// The setter writes this field only after ReportPropertyChanging has returned, so a
        /// rejected key change leaves the old key in place.
        /// </summary>
        private global::System.Guid _OP_PK;

        /// <summary>
        /// Optional Guid with no navigation property in this class: it is a plain scalar, and
        /// nothing here checks that it names an existing OP_PK.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> OP_Operator_REF
        {
            get { return _OP_Operator_REF; }
            // From here on no setter compares old and new values, so assigning the same value
            // still reports a change and marks the property modified for the next save.
            set
            {
                {
                    // For a Guid? SetValidValue hands back the value as given, null included; the
                    // work of this setter lies in the two reports around it.
                    ReportPropertyChanging("OP_Operator_REF");
                    _OP_Operator_REF = StructuralObject.SetValidValue(value, "OP_Operator_REF");
                    ReportPropertyChanged("OP_Operator_REF");
                }
            }
        }
        /// <summary>
        /// Null on a new entity; the setter writes it between the two reports, so listeners are
        /// told of the coming change before the field holds the new value.
        /// </summary>
        private Nullable<global::System.Guid> _OP_Operator_REF;

        /// <summary>
        /// OP_Key is an optional string; this setter checks neither length, format nor uniqueness,
        /// so any string or null is accepted.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OP_Key
        {
            get { return _OP_Key; }
            set
            {
                {
                    // ReportPropertyChanging must run before the write and ReportPropertyChanged
                    // after; the pair lets the tracker record OP_Key as modified and raise
                    // PropertyChanging and PropertyChanged to bound listeners.
                    ReportPropertyChanging("OP_Key");
                    // The true argument is what lets null through; with false, SetValidValue would
                    // throw a ConstraintException for null instead of storing it.
                    _OP_Key = StructuralObject.SetValidValue(value, true, "OP_Key");
                    ReportPropertyChanged("OP_Key");
                }
            }
        }
        private global::System.String _OP_Key;

        /// <summary>
        /// OP_Type is kept as free text; the setter neither restricts it to a set of values nor
        /// changes case or whitespace.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OP_Type
        {
            get { return _OP_Type; }
            set
            {
                {
                    ReportPropertyChanging("OP_Type");
                    _OP_Type = StructuralObject.SetValidValue(value, true, "OP_Type");
                    ReportPropertyChanged("OP_Type");
                }
            }
        }
        private global::System.String _OP_Type;

        /// <summary>
        /// OP_Language follows the same nullable string pattern; an empty string and null are
        /// stored as two different values.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OP_Language
        {
            get { return _OP_Language; }
            set
            {
                {
                    ReportPropertyChanging("OP_Language");
                    _OP_Language = StructuralObject.SetValidValue(value, true, "OP_Language");
                    ReportPropertyChanged("OP_Language");
                }
            }
        }
        private global::System.String _OP_Language;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OP_Title
        {
            get { return _OP_Title; }
            set
            {
                {
                    ReportPropertyChanging("OP_Title");
                    _OP_Title = StructuralObject.SetValidValue(value, true, "OP_Title");
                    ReportPropertyChanged("OP_Title");
                }
            }
        }
        private global::System.String _OP_Title;

        /// <summary>
        /// OP_Display is a column of its own: setting OP_Title, OP_Name1 or OP_Name2 does not
        /// rebuild it, and setting it does not change them.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OP_Display
        {
            get { return _OP_Display; }
            set
            {
                {
                    ReportPropertyChanging("OP_Display");
                    _OP_Display = StructuralObject.SetValidValue(value, true, "OP_Display");
                    ReportPropertyChanged("OP_Display");
                }
            }
        }
        private global::System.String _OP_Display;

        /// <summary>
        /// OP_CallSign goes through the same changing, validate, write, changed order as the other
        /// text columns; leaving out either report would leave the tracker unaware of the new
        /// value.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OP_CallSign
        {
            get { return _OP_CallSign; }
            set
            {
                {
                    ReportPropertyChanging("OP_CallSign");
                    _OP_CallSign = StructuralObject.SetValidValue(value, true, "OP_CallSign");
                    ReportPropertyChanged("OP_CallSign");
                }
            }
        }
        private global::System.String _OP_CallSign;

        /// <summary>
        /// OP_Name1 and OP_Name2 are two separate optional columns; nothing joins or splits them,
        /// so a caller that fills only OP_Name1 leaves OP_Name2 null on a new entity.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OP_Name1
        {
            get { return _OP_Name1; }
            set
            {
                {
                    ReportPropertyChanging("OP_Name1");
                    _OP_Name1 = StructuralObject.SetValidValue(value, true, "OP_Name1");
                    ReportPropertyChanged("OP_Name1");
                }
            }
        }
        private global::System.String _OP_Name1;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OP_Name2
        {
            get { return _OP_Name2; }
            set
            {
                {
                    ReportPropertyChanging("OP_Name2");
                    _OP_Name2 = StructuralObject.SetValidValue(value, true, "OP_Name2");
                    ReportPropertyChanged("OP_Name2");
                }
            }
        }
        private global::System.String _OP_Name2;

        /// <summary>
        /// Address lines, zip code, city and country are independent nullable strings; a change to
        /// one marks only that property modified.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OP_Address1
        {
            get { return _OP_Address1; }
            set
            {
                {
                    ReportPropertyChanging("OP_Address1");
                    _OP_Address1 = StructuralObject.SetValidValue(value, true, "OP_Address1");
                    ReportPropertyChanged("OP_Address1");
                }
            }
        }
        private global::System.String _OP_Address1;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OP_Address2
        {
            get { return _OP_Address2; }
            set
            {
                {
                    ReportPropertyChanging("OP_Address2");
                    _OP_Address2 = StructuralObject.SetValidValue(value, true, "OP_Address2");
                    ReportPropertyChanged("OP_Address2");
                }
            }
        }
        private global::System.String _OP_Address2;

        /// <summary>
        /// Kept as a string, so a code such as 01234 keeps its leading zero and codes containing
        /// letters fit as well.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OP_ZipCode
        {
            get { return _OP_ZipCode; }
            set
            {
                {
                    ReportPropertyChanging("OP_ZipCode");
                    _OP_ZipCode = StructuralObject.SetValidValue(value, true, "OP_ZipCode");
                    ReportPropertyChanged("OP_ZipCode");
                }
            }
        }
        private global::System.String _OP_ZipCode;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OP_City
        {
            get { return _OP_City; }
            set
            {
                {
                    ReportPropertyChanging("OP_City");
                    _OP_City = StructuralObject.SetValidValue(value, true, "OP_City");
                    ReportPropertyChanged("OP_City");
                }
            }
        }
        private global::System.String _OP_City;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OP_Country
        {
            get { return _OP_Country; }
            set
            {
                {
                    ReportPropertyChanging("OP_Country");
                    _OP_Country = StructuralObject.SetValidValue(value, true, "OP_Country");
                    ReportPropertyChanged("OP_Country");
                }
            }
        }
        private global::System.String _OP_Country;

        /// <summary>
        /// OP_Disposability and OP_OperatingState are plain strings; no allowed values or
        /// transitions between them are checked when they change.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OP_Disposability
        {
            get { return _OP_Disposability; }
            set
            {
                {
                    ReportPropertyChanging("OP_Disposability");
                    _OP_Disposability = StructuralObject.SetValidValue(value, true, "OP_Disposability");
                    ReportPropertyChanged("OP_Disposability");
                }
            }
        }
        private global::System.String _OP_Disposability;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OP_OperatingState
        {
            get { return _OP_OperatingState; }
            set
            {
                {
                    ReportPropertyChanging("OP_OperatingState");
                    _OP_OperatingState = StructuralObject.SetValidValue(value, true, "OP_OperatingState");
                    ReportPropertyChanged("OP_OperatingState");
                }
            }
        }
        private global::System.String _OP_OperatingState;

        /// <summary>
        /// A Decimal? holds the value exactly, so 7.5 stays 7.5 rather than a binary approximation;
        /// null stands for no value.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OP_ServiceTime
        {
            get { return _OP_ServiceTime; }
            set
            {
                {
                    ReportPropertyChanging("OP_ServiceTime");
                    _OP_ServiceTime = StructuralObject.SetValidValue(value, "OP_ServiceTime");
                    ReportPropertyChanged("OP_ServiceTime");
                }
            }
        }
        private Nullable<global::System.Decimal> _OP_ServiceTime;

        /// <summary>
        /// OP_CertificateNo is free text; the setter does not compare it with other OPERATOR rows,
        /// so duplicates are accepted here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OP_CertificateNo
        {
            get { return _OP_CertificateNo; }
            set
            {
                {
                    ReportPropertyChanging("OP_CertificateNo");
                    _OP_CertificateNo = StructuralObject.SetValidValue(value, true, "OP_CertificateNo");
                    ReportPropertyChanged("OP_CertificateNo");
                }
            }
        }
        private global::System.String _OP_CertificateNo;

        /// <summary>
        /// OP_Internal, OP_InternalMail, OP_Home, OP_HomeMail, OP_Mobile and OP_MobileMail are
        /// separate columns with no link between them, so updating one leaves the others as they
        /// were.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OP_Internal
        {
            get { return _OP_Internal; }
            set
            {
                {
                    ReportPropertyChanging("OP_Internal");
                    _OP_Internal = StructuralObject.SetValidValue(value, true, "OP_Internal");
                    ReportPropertyChanged("OP_Internal");
                }
            }
        }
        private global::System.String _OP_Internal;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OP_InternalMail
        {
            get { return _OP_InternalMail; }
            set
            {
                {
                    ReportPropertyChanging("OP_InternalMail");
                    _OP_InternalMail = StructuralObject.SetValidValue(value, true, "OP_InternalMail");
                    ReportPropertyChanged("OP_InternalMail");
                }
            }
        }
        private global::System.String _OP_InternalMail;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OP_Home
        {
            get { return _OP_Home; }
            set
            {
                {
                    ReportPropertyChanging("OP_Home");
                    _OP_Home = StructuralObject.SetValidValue(value, true, "OP_Home");
                    ReportPropertyChanged("OP_Home");
                }
            }
        }
        private global::System.String _OP_Home;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OP_HomeMail
        {
            get { return _OP_HomeMail; }
            set
            {
                {
                    ReportPropertyChanging("OP_HomeMail");
                    _OP_HomeMail = StructuralObject.SetValidValue(value, true, "OP_HomeMail");
                    ReportPropertyChanged("OP_HomeMail");
                }
            }
        }
        private global::System.String _OP_HomeMail;

        /// <summary>
        /// Each contact string is stored exactly as passed; no number or mail format is enforced
        /// when OP_Mobile or OP_MobileMail is set.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OP_Mobile
        {
            get { return _OP_Mobile; }
            set
            {
                {
                    ReportPropertyChanging("OP_Mobile");
                    _OP_Mobile = StructuralObject.SetValidValue(value, true, "OP_Mobile");
                    ReportPropertyChanged("OP_Mobile");
                }
            }
        }
        private global::System.String _OP_Mobile;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OP_MobileMail
        {
            get { return _OP_MobileMail; }
            set
            {
                {
                    ReportPropertyChanging("OP_MobileMail");
                    _OP_MobileMail = StructuralObject.SetValidValue(value, true, "OP_MobileMail");
                    ReportPropertyChanged("OP_MobileMail");
                }
            }
        }
        private global::System.String _OP_MobileMail;

        /// <summary>
        /// OP_Memo is an optional string with no length check in this setter.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OP_Memo
        {
            get { return _OP_Memo; }
            set
            {
                {
                    ReportPropertyChanging("OP_Memo");
                    _OP_Memo = StructuralObject.SetValidValue(value, true, "OP_Memo");
                    ReportPropertyChanged("OP_Memo");
                }
            }
        }
        private global::System.String _OP_Memo;

        /// <summary>
        /// One nullable int stored as given; no bits are set, tested or combined anywhere in this
        /// class, so any meaning of the value lies with its callers.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> OP_FunctionMask
        {
            get { return _OP_FunctionMask; }
            set
            {
                {
                    ReportPropertyChanging("OP_FunctionMask");
                    _OP_FunctionMask = StructuralObject.SetValidValue(value, "OP_FunctionMask");
                    ReportPropertyChanged("OP_FunctionMask");
                }
            }
        }
        private Nullable<global::System.Int32> _OP_FunctionMask;

        /// <summary>
        /// OP_PersonnelNo is text, so a value such as 007 keeps its leading zeros.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OP_PersonnelNo
        {
            get { return _OP_PersonnelNo; }
            set
            {
                {
                    ReportPropertyChanging("OP_PersonnelNo");
                    _OP_PersonnelNo = StructuralObject.SetValidValue(value, true, "OP_PersonnelNo");
                    ReportPropertyChanged("OP_PersonnelNo");
                }
            }
        }
        private global::System.String _OP_PersonnelNo;

        /// <summary>
        /// OP_Age and OP_Birthday are stored side by side and not kept in step: assigning
        /// OP_Birthday leaves OP_Age at its old value, and the reverse holds too.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> OP_Age
        {
            get { return _OP_Age; }
            set
            {
                {
                    ReportPropertyChanging("OP_Age");
                    _OP_Age = StructuralObject.SetValidValue(value, "OP_Age");
                    ReportPropertyChanged("OP_Age");
                }
            }
        }
        private Nullable<global::System.Int32> _OP_Age;

        /// <summary>
        /// Nullable DateTime passed through SetValidValue unchanged, with whatever DateTimeKind the
        /// caller gave it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> OP_Birthday
        {
            get { return _OP_Birthday; }
            set
            {
                {
                    ReportPropertyChanging("OP_Birthday");
                    _OP_Birthday = StructuralObject.SetValidValue(value, "OP_Birthday");
                    ReportPropertyChanged("OP_Birthday");
                }
            }
        }
        private Nullable<global::System.DateTime> _OP_Birthday;

        /// <summary>
        /// OP_Function is a free string that no code in this class ties to OP_FunctionMask; setting
        /// one leaves the other untouched.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OP_Function
        {
            get { return _OP_Function; }
            set
            {
                {
                    ReportPropertyChanging("OP_Function");
                    _OP_Function = StructuralObject.SetValidValue(value, true, "OP_Function");
                    ReportPropertyChanged("OP_Function");
                }
            }
        }
        private global::System.String _OP_Function;

        /// <summary>
        /// OP_Profession and OP_PictureFile are nullable strings; OP_PictureFile is a column of its
        /// own, and loading or clearing OP_PictureImage does not change it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OP_Profession
        {
            get { return _OP_Profession; }
            set
            {
                {
                    ReportPropertyChanging("OP_Profession");
                    _OP_Profession = StructuralObject.SetValidValue(value, true, "OP_Profession");
                    ReportPropertyChanged("OP_Profession");
                }
            }
        }
        private global::System.String _OP_Profession;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OP_PictureFile
        {
            get { return _OP_PictureFile; }
            set
            {
                {
                    ReportPropertyChanging("OP_PictureFile");
                    _OP_PictureFile = StructuralObject.SetValidValue(value, true, "OP_PictureFile");
                    ReportPropertyChanged("OP_PictureFile");
                }
            }
        }
        private global::System.String _OP_PictureFile;

        /// <summary>
        /// OP_PictureImage holds raw bytes; null means no image.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Byte[] OP_PictureImage
        {
            // The getter hands out the stored array itself, so changing its bytes in place
            // bypasses the setter and the tracker is not told; assign a new array to have the
            // property marked modified.
            get { return _OP_PictureImage; }
            set
            {
                {
                    ReportPropertyChanging("OP_PictureImage");
                    // The true argument accepts null for the image just as for the string columns.
                    _OP_PictureImage = StructuralObject.SetValidValue(value, true, "OP_PictureImage");
                    ReportPropertyChanged("OP_PictureImage");
                }
            }
        }
        private global::System.Byte[] _OP_PictureImage;

        /// <summary>
        /// OP_SocialSecurityNo, OP_PayrollAccount and OP_CostCenterNo are stored as plain strings;
        /// the setters apply no format or checksum.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OP_SocialSecurityNo
        {
            get { return _OP_SocialSecurityNo; }
            set
            {
                {
                    ReportPropertyChanging("OP_SocialSecurityNo");
                    _OP_SocialSecurityNo = StructuralObject.SetValidValue(value, true, "OP_SocialSecurityNo");
                    ReportPropertyChanged("OP_SocialSecurityNo");
                }
            }
        }
        private global::System.String _OP_SocialSecurityNo;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OP_PayrollAccount
        {
            get { return _OP_PayrollAccount; }
            set
            {
                {
                    ReportPropertyChanging("OP_PayrollAccount");
                    _OP_PayrollAccount = StructuralObject.SetValidValue(value, true, "OP_PayrollAccount");
                    ReportPropertyChanged("OP_PayrollAccount");
                }
            }
        }
        private global::System.String _OP_PayrollAccount;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OP_CostCenterNo
        {
            get { return _OP_CostCenterNo; }
            set
            {
                {
                    ReportPropertyChanging("OP_CostCenterNo");
                    _OP_CostCenterNo = StructuralObject.SetValidValue(value, true, "OP_CostCenterNo");
                    ReportPropertyChanged("OP_CostCenterNo");
                }
            }
        }
        private global::System.String _OP_CostCenterNo;

        /// <summary>
        /// OP_HourlyRate1 and OP_HourlyRate2 are separate nullable decimals; nothing here derives
        /// one from the other or chooses between them.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OP_HourlyRate1
        {
            get { return _OP_HourlyRate1; }
            set
            {
                {
                    ReportPropertyChanging("OP_HourlyRate1");
                    _OP_HourlyRate1 = StructuralObject.SetValidValue(value, "OP_HourlyRate1");
                    ReportPropertyChanged("OP_HourlyRate1");
                }
            }
        }
        private Nullable<global::System.Decimal> _OP_HourlyRate1;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OP_HourlyRate2
        {
            get { return _OP_HourlyRate2; }
            set
            {
                {
                    ReportPropertyChanging("OP_HourlyRate2");
                    _OP_HourlyRate2 = StructuralObject.SetValidValue(value, "OP_HourlyRate2");
                    ReportPropertyChanged("OP_HourlyRate2");
                }
            }
        }
        private Nullable<global::System.Decimal> _OP_HourlyRate2;

        /// <summary>
        /// OP_Foreign_REF is a string, unlike the Guid in OP_Operator_REF, so it can hold any text
        /// key and is never compared with a Guid here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OP_Foreign_REF
        {
            get { return _OP_Foreign_REF; }
            set
            {
                {
                    ReportPropertyChanging("OP_Foreign_REF");
                    _OP_Foreign_REF = StructuralObject.SetValidValue(value, true, "OP_Foreign_REF");
                    ReportPropertyChanged("OP_Foreign_REF");
                }
            }
        }
        private global::System.String _OP_Foreign_REF;

        /// <summary>
        /// Null is a valid sort value; how nulls order against numbers depends on the query that
        /// sorts, not on this class.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> OP_SortOrder
        {
            get { return _OP_SortOrder; }
            set
            {
                {
                    ReportPropertyChanging("OP_SortOrder");
                    _OP_SortOrder = StructuralObject.SetValidValue(value, "OP_SortOrder");
                    ReportPropertyChanged("OP_SortOrder");
                }
            }
        }
        private Nullable<global::System.Int32> _OP_SortOrder;

        /// <summary>
        /// OP_SysData is a nullable decimal stored unchanged by SetValidValue.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OP_SysData
        {
            get { return _OP_SysData; }
            set
            {
                {
                    ReportPropertyChanging("OP_SysData");
                    _OP_SysData = StructuralObject.SetValidValue(value, "OP_SysData");
                    ReportPropertyChanged("OP_SysData");
                }
            }
        }
        private Nullable<global::System.Decimal> _OP_SysData;

        /// <summary>
        /// Setting a date here only changes a column; the row and the entity stay, as removing them
        /// takes DeleteObject on the context.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> OP_Deleted
        {
            get { return _OP_Deleted; }
            set
            {
                {
                    ReportPropertyChanging("OP_Deleted");
                    _OP_Deleted = StructuralObject.SetValidValue(value, "OP_Deleted");
                    ReportPropertyChanged("OP_Deleted");
                }
            }
        }
        private Nullable<global::System.DateTime> _OP_Deleted;

        /// <summary>
        /// Within this file only this setter writes OP_TimeStamp, and it stamps no value of its
        /// own; the field holds what the caller or the loaded row supplied.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> OP_TimeStamp
        {
            get { return _OP_TimeStamp; }
            set
            {
                {
                    ReportPropertyChanging("OP_TimeStamp");
                    _OP_TimeStamp = StructuralObject.SetValidValue(value, "OP_TimeStamp");
                    ReportPropertyChanged("OP_TimeStamp");
                }
            }
        }
        private Nullable<global::System.DateTime> _OP_TimeStamp;

        /// <summary>
        /// XmlIgnore and SoapIgnore keep the collection out of XML and SOAP serialization, while
        /// DataMember keeps it in data-contract serialization; IsReference on the class lets
        /// objects that point back here be written as references instead of repeated.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCMETAModel", "FK_EQOPX_OPERATOR", "EQOPX")]
        public EntityCollection<EQOPX> EQOPX
        {
            // No field backs this property: each read asks the RelationshipManager for the
            // collection of association FK_EQOPX_OPERATOR at role EQOPX, so both strings must
            // match the model's names exactly.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<EQOPX>("WCMETAModel.FK_EQOPX_OPERATOR", "EQOPX"); }
            set
            {
                // Assigning null is ignored, so the collection cannot be cleared by assignment; a
                // non-null collection is handed to InitializeRelatedCollection, which is how a
                // deserializer puts the related set in place.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<EQOPX>("WCMETAModel.FK_EQOPX_OPERATOR", "EQOPX", value);
                }
            }
        }

        /// <summary>
        /// Same shape as EQOPX above, for association FK_WGOPX_OPERATOR and role WGOPX.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCMETAModel", "FK_WGOPX_OPERATOR", "WGOPX")]
        public EntityCollection<WGOPX> WGOPX
        {
            // Reads go to the RelationshipManager each time; with no field in between, the
            // returned collection is the one the manager owns for this entity.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<WGOPX>("WCMETAModel.FK_WGOPX_OPERATOR", "WGOPX"); }
            set
            {
                // As for EQOPX, a null assignment is dropped; to empty WGOPX, remove its items or
                // call Clear on the collection.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<WGOPX>("WCMETAModel.FK_WGOPX_OPERATOR", "WGOPX", value);
                }
            }
        }
    }
}
