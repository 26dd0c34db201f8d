// Entity Framework entity class of the WCMETA model (table PARTICIPANT), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCMETAModel", Name="PARTICIPANT")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class PARTICIPANT : EntityObject
    {
        /// <summary>
        /// Entity key of PARTICIPANT (EntityKeyProperty=true, IsNullable=false). The change tracker
        /// identifies the row by this Guid.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid P_PK
        {
            get { return _P_PK; }
            set
            {
                // The key setter is the only one in this class that compares first. Assigning the
                // Guid already held returns without notifying the tracker, while the other setters
                // report on every assignment.
                if (_P_PK != value)
                {
                    // Changing must come before the write and Changed after it, both with the same
                    // mapped property name. The tracker relies on that pairing.
                    ReportPropertyChanging("P_PK");
                    // Guid is a value type, so this overload has no null case and returns the
                    // value as given.
                    _P_PK = StructuralObject.SetValidValue(value, "P_PK");
                    ReportPropertyChanged("P_PK");
                }
            }
        }
        /// <summary>
        /// Backing field for the key. Only the guarded setter above writes it with notifications.
        /// </summary>
        private global::System.Guid _P_PK;

        /// <summary>
        /// Nullable Guid kept as a plain column. No navigation property is declared for it in this
        /// class, so it is read and written as a raw Guid.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> P_Participant_REF
        {
            get { return _P_Participant_REF; }
            set
            {
                {
                    ReportPropertyChanging("P_Participant_REF");
                    _P_Participant_REF = StructuralObject.SetValidValue(value, "P_Participant_REF");
                    ReportPropertyChanged("P_Participant_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _P_Participant_REF;

        /// <summary>
        /// Nullable string. The true passed to SetValidValue is the isNullable flag, so null is
        /// stored instead of raising a constraint error.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String P_Key
        {
            get { return _P_Key; }
            set
            {
                {
                    ReportPropertyChanging("P_Key");
                    _P_Key = StructuralObject.SetValidValue(value, true, "P_Key");
                    ReportPropertyChanged("P_Key");
                }
            }
        }
        private global::System.String _P_Key;

        /// <summary>
        /// Nullable text with no fixed set of allowed values in the setter. Any string or null is
        /// stored.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String P_Type
        {
            get { return _P_Type; }
            set
            {
                {
                    ReportPropertyChanging("P_Type");
                    _P_Type = StructuralObject.SetValidValue(value, true, "P_Type");
                    ReportPropertyChanged("P_Type");
                }
            }
        }
        private global::System.String _P_Type;

        /// <summary>
        /// Nullable string kept separate from P_Type. Setting one does not change the other.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String P_AddressType
        {
            get { return _P_AddressType; }
            set
            {
                {
                    ReportPropertyChanging("P_AddressType");
                    _P_AddressType = StructuralObject.SetValidValue(value, true, "P_AddressType");
                    ReportPropertyChanged("P_AddressType");
                }
            }
        }
        private global::System.String _P_AddressType;

        /// <summary>
        /// Nullable text stored as given. The setter does no lookup or normalisation.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String P_Language
        {
            get { return _P_Language; }
            set
            {
                {
                    ReportPropertyChanging("P_Language");
                    _P_Language = StructuralObject.SetValidValue(value, true, "P_Language");
                    ReportPropertyChanged("P_Language");
                }
            }
        }
        private global::System.String _P_Language;

        /// <summary>
        /// Stored column, not computed. Nothing in this class recomputes it when P_Name1 to P_Name4
        /// or P_Title change.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String P_Display
        {
            get { return _P_Display; }
            set
            {
                {
                    ReportPropertyChanging("P_Display");
                    _P_Display = StructuralObject.SetValidValue(value, true, "P_Display");
                    ReportPropertyChanged("P_Display");
                }
            }
        }
        private global::System.String _P_Display;

        /// <summary>
        /// Nullable string, written and reported independently of the name columns.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String P_Title
        {
            get { return _P_Title; }
            set
            {
                {
                    ReportPropertyChanging("P_Title");
                    _P_Title = StructuralObject.SetValidValue(value, true, "P_Title");
                    ReportPropertyChanged("P_Title");
                }
            }
        }
        private global::System.String _P_Title;

        /// <summary>
        /// First of four separate name columns. Each has its own backing field and notification
        /// name, and none is derived from another.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String P_Name1
        {
            get { return _P_Name1; }
            set
            {
                {
                    ReportPropertyChanging("P_Name1");
                    _P_Name1 = StructuralObject.SetValidValue(value, true, "P_Name1");
                    ReportPropertyChanged("P_Name1");
                }
            }
        }
        private global::System.String _P_Name1;

        /// <summary>
        /// Second name column, independent of P_Name1. Null is accepted.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String P_Name2
        {
            get { return _P_Name2; }
            set
            {
                {
                    ReportPropertyChanging("P_Name2");
                    _P_Name2 = StructuralObject.SetValidValue(value, true, "P_Name2");
                    ReportPropertyChanged("P_Name2");
                }
            }
        }
        private global::System.String _P_Name2;

        /// <summary>
        /// Third name column, validated as a nullable string.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String P_Name3
        {
            get { return _P_Name3; }
            set
            {
                {
                    ReportPropertyChanging("P_Name3");
                    _P_Name3 = StructuralObject.SetValidValue(value, true, "P_Name3");
                    ReportPropertyChanged("P_Name3");
                }
            }
        }
        private global::System.String _P_Name3;

        /// <summary>
        /// Fourth name column, the last of the P_Name group.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String P_Name4
        {
            get { return _P_Name4; }
            set
            {
                {
                    ReportPropertyChanging("P_Name4");
                    _P_Name4 = StructuralObject.SetValidValue(value, true, "P_Name4");
                    ReportPropertyChanged("P_Name4");
                }
            }
        }
        private global::System.String _P_Name4;

        /// <summary>
        /// First of four separate address-line columns. Each setter writes only its own field.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String P_Address1
        {
            get { return _P_Address1; }
            set
            {
                {
                    ReportPropertyChanging("P_Address1");
                    _P_Address1 = StructuralObject.SetValidValue(value, true, "P_Address1");
                    ReportPropertyChanged("P_Address1");
                }
            }
        }
        private global::System.String _P_Address1;

        /// <summary>
        /// Second address line. Null is accepted through the isNullable flag.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String P_Address2
        {
            get { return _P_Address2; }
            set
            {
                {
                    ReportPropertyChanging("P_Address2");
                    _P_Address2 = StructuralObject.SetValidValue(value, true, "P_Address2");
                    ReportPropertyChanged("P_Address2");
                }
            }
        }
        private global::System.String _P_Address2;

        /// <summary>
        /// Third address line, stored as given.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String P_Address3
        {
            get { return _P_Address3; }
            set
            {
                {
                    ReportPropertyChanging("P_Address3");
                    _P_Address3 = StructuralObject.SetValidValue(value, true, "P_Address3");
                    ReportPropertyChanged("P_Address3");
                }
            }
        }
        private global::System.String _P_Address3;

        /// <summary>
        /// Fourth address line, the last of the P_Address group.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String P_Address4
        {
            get { return _P_Address4; }
            set
            {
                {
                    ReportPropertyChanging("P_Address4");
                    _P_Address4 = StructuralObject.SetValidValue(value, true, "P_Address4");
                    ReportPropertyChanged("P_Address4");
                }
            }
        }
        private global::System.String _P_Address4;

        /// <summary>
        /// Nullable string, separate from the address lines.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String P_POBox
        {
            get { return _P_POBox; }
            set
            {
                {
                    ReportPropertyChanging("P_POBox");
                    _P_POBox = StructuralObject.SetValidValue(value, true, "P_POBox");
                    ReportPropertyChanged("P_POBox");
                }
            }
        }
        private global::System.String _P_POBox;

        /// <summary>
        /// Held as text, so a value such as 01234 keeps its leading zero, which an integer column
        /// would drop.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String P_ZipCode
        {
            get { return _P_ZipCode; }
            set
            {
                {
                    ReportPropertyChanging("P_ZipCode");
                    _P_ZipCode = StructuralObject.SetValidValue(value, true, "P_ZipCode");
                    ReportPropertyChanged("P_ZipCode");
                }
            }
        }
        private global::System.String _P_ZipCode;

        /// <summary>
        /// Nullable text with no check against P_ZipCode or P_Country.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String P_City
        {
            get { return _P_City; }
            set
            {
                {
                    ReportPropertyChanging("P_City");
                    _P_City = StructuralObject.SetValidValue(value, true, "P_City");
                    ReportPropertyChanged("P_City");
                }
            }
        }
        private global::System.String _P_City;

        /// <summary>
        /// Nullable string stored as given. The setter does no lookup or validation of codes.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String P_Country
        {
            get { return _P_Country; }
            set
            {
                {
                    ReportPropertyChanging("P_Country");
                    _P_Country = StructuralObject.SetValidValue(value, true, "P_Country");
                    ReportPropertyChanged("P_Country");
                }
            }
        }
        private global::System.String _P_Country;

        /// <summary>
        /// Nullable Int32 stored as a whole number. The class does not split or interpret its bits.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> P_MailMask
        {
            get { return _P_MailMask; }
            set
            {
                {
                    ReportPropertyChanging("P_MailMask");
                    _P_MailMask = StructuralObject.SetValidValue(value, "P_MailMask");
                    ReportPropertyChanged("P_MailMask");
                }
            }
        }
        private Nullable<global::System.Int32> _P_MailMask;

        /// <summary>
        /// Stored as text rather than a number, so values with letters, such as 12a, fit.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String P_AddressNo
        {
            get { return _P_AddressNo; }
            set
            {
                {
                    ReportPropertyChanging("P_AddressNo");
                    _P_AddressNo = StructuralObject.SetValidValue(value, true, "P_AddressNo");
                    ReportPropertyChanged("P_AddressNo");
                }
            }
        }
        private global::System.String _P_AddressNo;

        /// <summary>
        /// Nullable string, handled like the other text columns.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String P_Salutation
        {
            get { return _P_Salutation; }
            set
            {
                {
                    ReportPropertyChanging("P_Salutation");
                    _P_Salutation = StructuralObject.SetValidValue(value, true, "P_Salutation");
                    ReportPropertyChanged("P_Salutation");
                }
            }
        }
        private global::System.String _P_Salutation;

        /// <summary>
        /// Nullable text, unrelated to the Guid _REF columns despite its name.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String P_Reference
        {
            get { return _P_Reference; }
            set
            {
                {
                    ReportPropertyChanging("P_Reference");
                    _P_Reference = StructuralObject.SetValidValue(value, true, "P_Reference");
                    ReportPropertyChanged("P_Reference");
                }
            }
        }
        private global::System.String _P_Reference;

        /// <summary>
        /// Nullable string. It is separate from P_Responsible1_REF and P_Responsible2_REF, and
        /// setting one of the three leaves the others as they were.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String P_Responsible
        {
            get { return _P_Responsible; }
            set
            {
                {
                    ReportPropertyChanging("P_Responsible");
                    _P_Responsible = StructuralObject.SetValidValue(value, true, "P_Responsible");
                    ReportPropertyChanged("P_Responsible");
                }
            }
        }
        private global::System.String _P_Responsible;

        /// <summary>
        /// Nullable Guid kept as a raw column. No navigation property for it exists in this class.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> P_Responsible1_REF
        {
            get { return _P_Responsible1_REF; }
            set
            {
                {
                    ReportPropertyChanging("P_Responsible1_REF");
                    _P_Responsible1_REF = StructuralObject.SetValidValue(value, "P_Responsible1_REF");
                    ReportPropertyChanged("P_Responsible1_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _P_Responsible1_REF;

        /// <summary>
        /// Second nullable Guid, independent of P_Responsible1_REF. Both may hold the same Guid,
        /// since no check compares them.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> P_Responsible2_REF
        {
            get { return _P_Responsible2_REF; }
            set
            {
                {
                    ReportPropertyChanging("P_Responsible2_REF");
                    _P_Responsible2_REF = StructuralObject.SetValidValue(value, "P_Responsible2_REF");
                    ReportPropertyChanged("P_Responsible2_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _P_Responsible2_REF;

        /// <summary>
        /// Nullable text, stored separately from P_MemoInt.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String P_MemoExt
        {
            get { return _P_MemoExt; }
            set
            {
                {
                    ReportPropertyChanging("P_MemoExt");
                    _P_MemoExt = StructuralObject.SetValidValue(value, true, "P_MemoExt");
                    ReportPropertyChanged("P_MemoExt");
                }
            }
        }
        private global::System.String _P_MemoExt;

        /// <summary>
        /// Nullable text with the same handling as P_MemoExt but its own field and notification
        /// name.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String P_MemoInt
        {
            get { return _P_MemoInt; }
            set
            {
                {
                    ReportPropertyChanging("P_MemoInt");
                    _P_MemoInt = StructuralObject.SetValidValue(value, true, "P_MemoInt");
                    ReportPropertyChanged("P_MemoInt");
                }
            }
        }
        private global::System.String _P_MemoInt;

        /// <summary>
        /// Nullable string stored on its own. Setting it does not load or change P_LogoImage.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String P_LogoFile
        {
            get { return _P_LogoFile; }
            set
            {
                {
                    ReportPropertyChanging("P_LogoFile");
                    _P_LogoFile = StructuralObject.SetValidValue(value, true, "P_LogoFile");
                    ReportPropertyChanged("P_LogoFile");
                }
            }
        }
        private global::System.String _P_LogoFile;

        /// <summary>
        /// Nullable byte array. As a reference type it can be null without Nullable&lt;&gt;.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Byte[] P_LogoImage
        {
            get { return _P_LogoImage; }
            set
            {
                {
                    ReportPropertyChanging("P_LogoImage");
                    // Uses the byte[] overload of SetValidValue. The true flag lets null through,
                    // so null clears the image.
                    _P_LogoImage = StructuralObject.SetValidValue(value, true, "P_LogoImage");
                    ReportPropertyChanged("P_LogoImage");
                }
            }
        }
        private global::System.Byte[] _P_LogoImage;

        /// <summary>
        /// Nullable text. Like the footer and promo columns, it is written and reported
        /// independently.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String P_HeaderText
        {
            get { return _P_HeaderText; }
            set
            {
                {
                    ReportPropertyChanging("P_HeaderText");
                    _P_HeaderText = StructuralObject.SetValidValue(value, true, "P_HeaderText");
                    ReportPropertyChanged("P_HeaderText");
                }
            }
        }
        private global::System.String _P_HeaderText;

        /// <summary>
        /// Nullable string, separate from P_HeaderText.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String P_FooterText
        {
            get { return _P_FooterText; }
            set
            {
                {
                    ReportPropertyChanging("P_FooterText");
                    _P_FooterText = StructuralObject.SetValidValue(value, true, "P_FooterText");
                    ReportPropertyChanged("P_FooterText");
                }
            }
        }
        private global::System.String _P_FooterText;

        /// <summary>
        /// Nullable text stored as assigned.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String P_PromoText
        {
            get { return _P_PromoText; }
            set
            {
                {
                    ReportPropertyChanging("P_PromoText");
                    _P_PromoText = StructuralObject.SetValidValue(value, true, "P_PromoText");
                    ReportPropertyChanged("P_PromoText");
                }
            }
        }
        private global::System.String _P_PromoText;

        /// <summary>
        /// Nullable string with no relation to P_Title enforced here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String P_LetterTitle
        {
            get { return _P_LetterTitle; }
            set
            {
                {
                    ReportPropertyChanging("P_LetterTitle");
                    _P_LetterTitle = StructuralObject.SetValidValue(value, true, "P_LetterTitle");
                    ReportPropertyChanged("P_LetterTitle");
                }
            }
        }
        private global::System.String _P_LetterTitle;

        /// <summary>
        /// Nullable decimal. The setter applies no range check, so values such as -5 or 150 are
        /// stored as given.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> P_Discount
        {
            get { return _P_Discount; }
            set
            {
                {
                    ReportPropertyChanging("P_Discount");
                    _P_Discount = StructuralObject.SetValidValue(value, "P_Discount");
                    ReportPropertyChanged("P_Discount");
                }
            }
        }
        private Nullable<global::System.Decimal> _P_Discount;

        /// <summary>
        /// Nullable bool with three states: null, false and true. Null is not treated as false by
        /// the setter.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> P_OrderRequired
        {
            get { return _P_OrderRequired; }
            set
            {
                {
                    ReportPropertyChanging("P_OrderRequired");
                    _P_OrderRequired = StructuralObject.SetValidValue(value, "P_OrderRequired");
                    ReportPropertyChanged("P_OrderRequired");
                }
            }
        }
        private Nullable<global::System.Boolean> _P_OrderRequired;

        /// <summary>
        /// Nullable bool, independent of P_OrderRequired and P_Prepayment.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> P_PartialInvoice
        {
            get { return _P_PartialInvoice; }
            set
            {
                {
                    ReportPropertyChanging("P_PartialInvoice");
                    _P_PartialInvoice = StructuralObject.SetValidValue(value, "P_PartialInvoice");
                    ReportPropertyChanged("P_PartialInvoice");
                }
            }
        }
        private Nullable<global::System.Boolean> _P_PartialInvoice;

        /// <summary>
        /// Nullable bool stored as assigned. No combination with the other payment flags is
        /// checked.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> P_Prepayment
        {
            get { return _P_Prepayment; }
            set
            {
                {
                    ReportPropertyChanging("P_Prepayment");
                    _P_Prepayment = StructuralObject.SetValidValue(value, "P_Prepayment");
                    ReportPropertyChanged("P_Prepayment");
                }
            }
        }
        private Nullable<global::System.Boolean> _P_Prepayment;

        /// <summary>
        /// Nullable Int32 with no range check. Null and 0 are distinct.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> P_CustomerLevel
        {
            get { return _P_CustomerLevel; }
            set
            {
                {
                    ReportPropertyChanging("P_CustomerLevel");
                    _P_CustomerLevel = StructuralObject.SetValidValue(value, "P_CustomerLevel");
                    ReportPropertyChanged("P_CustomerLevel");
                }
            }
        }
        private Nullable<global::System.Int32> _P_CustomerLevel;

        /// <summary>
        /// Nullable Guid kept as a raw column. No navigation property for it is declared here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> P_TermsOfPayment_REF
        {
            get { return _P_TermsOfPayment_REF; }
            set
            {
                {
                    ReportPropertyChanging("P_TermsOfPayment_REF");
                    _P_TermsOfPayment_REF = StructuralObject.SetValidValue(value, "P_TermsOfPayment_REF");
                    ReportPropertyChanged("P_TermsOfPayment_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _P_TermsOfPayment_REF;

        /// <summary>
        /// Nullable Int32 stored whole. The class does not interpret individual bits.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> P_FunctionMask
        {
            get { return _P_FunctionMask; }
            set
            {
                {
                    ReportPropertyChanging("P_FunctionMask");
                    _P_FunctionMask = StructuralObject.SetValidValue(value, "P_FunctionMask");
                    ReportPropertyChanged("P_FunctionMask");
                }
            }
        }
        private Nullable<global::System.Int32> _P_FunctionMask;

        /// <summary>
        /// Nullable bool written like the other flags. The class itself attaches no behaviour to
        /// it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> P_Secured
        {
            get { return _P_Secured; }
            set
            {
                {
                    ReportPropertyChanging("P_Secured");
                    _P_Secured = StructuralObject.SetValidValue(value, "P_Secured");
                    ReportPropertyChanged("P_Secured");
                }
            }
        }
        private Nullable<global::System.Boolean> _P_Secured;

        /// <summary>
        /// First of five independent role flags. Nothing here prevents several being true at once
        /// or requires any of them.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> P_IsClient
        {
            get { return _P_IsClient; }
            set
            {
                {
                    ReportPropertyChanging("P_IsClient");
                    _P_IsClient = StructuralObject.SetValidValue(value, "P_IsClient");
                    ReportPropertyChanged("P_IsClient");
                }
            }
        }
        private Nullable<global::System.Boolean> _P_IsClient;

        /// <summary>
        /// Nullable bool, independent of P_IsClient.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> P_IsContractor
        {
            get { return _P_IsContractor; }
            set
            {
                {
                    ReportPropertyChanging("P_IsContractor");
                    _P_IsContractor = StructuralObject.SetValidValue(value, "P_IsContractor");
                    ReportPropertyChanged("P_IsContractor");
                }
            }
        }
        private Nullable<global::System.Boolean> _P_IsContractor;

        /// <summary>
        /// Nullable bool with its own field and notification name.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> P_IsManager
        {
            get { return _P_IsManager; }
            set
            {
                {
                    ReportPropertyChanging("P_IsManager");
                    _P_IsManager = StructuralObject.SetValidValue(value, "P_IsManager");
                    ReportPropertyChanged("P_IsManager");
                }
            }
        }
        private Nullable<global::System.Boolean> _P_IsManager;

        /// <summary>
        /// Nullable bool stored as assigned.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> P_IsMandator
        {
            get { return _P_IsMandator; }
            set
            {
                {
                    ReportPropertyChanging("P_IsMandator");
                    _P_IsMandator = StructuralObject.SetValidValue(value, "P_IsMandator");
                    ReportPropertyChanged("P_IsMandator");
                }
            }
        }
        private Nullable<global::System.Boolean> _P_IsMandator;

        /// <summary>
        /// Nullable bool. The class does not stop several PARTICIPANT rows from holding true at the
        /// same time.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> P_IsDefault
        {
            get { return _P_IsDefault; }
            set
            {
                {
                    ReportPropertyChanging("P_IsDefault");
                    _P_IsDefault = StructuralObject.SetValidValue(value, "P_IsDefault");
                    ReportPropertyChanged("P_IsDefault");
                }
            }
        }
        private Nullable<global::System.Boolean> _P_IsDefault;

        /// <summary>
        /// Nullable text with no format check in the setter. Any string or null is stored.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String P_Phone
        {
            get { return _P_Phone; }
            set
            {
                {
                    ReportPropertyChanging("P_Phone");
                    _P_Phone = StructuralObject.SetValidValue(value, true, "P_Phone");
                    ReportPropertyChanged("P_Phone");
                }
            }
        }
        private global::System.String _P_Phone;

        /// <summary>
        /// Nullable string, separate from P_Phone.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String P_Fax
        {
            get { return _P_Fax; }
            set
            {
                {
                    ReportPropertyChanging("P_Fax");
                    _P_Fax = StructuralObject.SetValidValue(value, true, "P_Fax");
                    ReportPropertyChanged("P_Fax");
                }
            }
        }
        private global::System.String _P_Fax;

        /// <summary>
        /// Nullable text stored as given.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String P_Mobile
        {
            get { return _P_Mobile; }
            set
            {
                {
                    ReportPropertyChanging("P_Mobile");
                    _P_Mobile = StructuralObject.SetValidValue(value, true, "P_Mobile");
                    ReportPropertyChanged("P_Mobile");
                }
            }
        }
        private global::System.String _P_Mobile;

        /// <summary>
        /// Nullable string. The setter does not check the address format.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String P_Email
        {
            get { return _P_Email; }
            set
            {
                {
                    ReportPropertyChanging("P_Email");
                    _P_Email = StructuralObject.SetValidValue(value, true, "P_Email");
                    ReportPropertyChanged("P_Email");
                }
            }
        }
        private global::System.String _P_Email;

        /// <summary>
        /// Nullable text stored unchanged, without any check of its form.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String P_WebLink
        {
            get { return _P_WebLink; }
            set
            {
                {
                    ReportPropertyChanging("P_WebLink");
                    _P_WebLink = StructuralObject.SetValidValue(value, true, "P_WebLink");
                    ReportPropertyChanged("P_WebLink");
                }
            }
        }
        private global::System.String _P_WebLink;

        /// <summary>
        /// Nullable Guid kept as a raw column, with no navigation property in this class.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> P_UserGroup
        {
            get { return _P_UserGroup; }
            set
            {
                {
                    ReportPropertyChanging("P_UserGroup");
                    _P_UserGroup = StructuralObject.SetValidValue(value, "P_UserGroup");
                    ReportPropertyChanged("P_UserGroup");
                }
            }
        }
        private Nullable<global::System.Guid> _P_UserGroup;

        /// <summary>
        /// Nullable string, written independently of P_LanID.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String P_UserName
        {
            get { return _P_UserName; }
            set
            {
                {
                    ReportPropertyChanging("P_UserName");
                    _P_UserName = StructuralObject.SetValidValue(value, true, "P_UserName");
                    ReportPropertyChanged("P_UserName");
                }
            }
        }
        private global::System.String _P_UserName;

        /// <summary>
        /// Nullable string. The setter stores whatever it receives, with no transformation of its
        /// own.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String P_Password
        {
            get { return _P_Password; }
            set
            {
                {
                    ReportPropertyChanging("P_Password");
                    _P_Password = StructuralObject.SetValidValue(value, true, "P_Password");
                    ReportPropertyChanged("P_Password");
                }
            }
        }
        private global::System.String _P_Password;

        /// <summary>
        /// Nullable text, separate from P_UserName.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String P_LanID
        {
            get { return _P_LanID; }
            set
            {
                {
                    ReportPropertyChanging("P_LanID");
                    _P_LanID = StructuralObject.SetValidValue(value, true, "P_LanID");
                    ReportPropertyChanged("P_LanID");
                }
            }
        }
        private global::System.String _P_LanID;

        /// <summary>
        /// Unlike the Guid-typed _REF columns, this one is a nullable string, so it holds text and
        /// goes through the string overload.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String P_Foreign_REF
        {
            get { return _P_Foreign_REF; }
            set
            {
                {
                    ReportPropertyChanging("P_Foreign_REF");
                    _P_Foreign_REF = StructuralObject.SetValidValue(value, true, "P_Foreign_REF");
                    ReportPropertyChanged("P_Foreign_REF");
                }
            }
        }
        private global::System.String _P_Foreign_REF;

        /// <summary>
        /// Nullable Int32. Null is a separate state from 0.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> P_SortOrder
        {
            get { return _P_SortOrder; }
            set
            {
                {
                    ReportPropertyChanging("P_SortOrder");
                    _P_SortOrder = StructuralObject.SetValidValue(value, "P_SortOrder");
                    ReportPropertyChanged("P_SortOrder");
                }
            }
        }
        private Nullable<global::System.Int32> _P_SortOrder;

        /// <summary>
        /// Nullable decimal stored as assigned, with no interpretation in this class.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> P_SysData
        {
            get { return _P_SysData; }
            set
            {
                {
                    ReportPropertyChanging("P_SysData");
                    _P_SysData = StructuralObject.SetValidValue(value, "P_SysData");
                    ReportPropertyChanged("P_SysData");
                }
            }
        }
        private Nullable<global::System.Decimal> _P_SysData;

        /// <summary>
        /// Nullable DateTime. The class applies no filtering based on it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> P_Deleted
        {
            get { return _P_Deleted; }
            set
            {
                {
                    ReportPropertyChanging("P_Deleted");
                    _P_Deleted = StructuralObject.SetValidValue(value, "P_Deleted");
                    ReportPropertyChanged("P_Deleted");
                }
            }
        }
        private Nullable<global::System.DateTime> _P_Deleted;

        /// <summary>
        /// Nullable DateTime that holds only what is assigned. Other setters do not update it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> P_TimeStamp
        {
            get { return _P_TimeStamp; }
            set
            {
                {
                    ReportPropertyChanging("P_TimeStamp");
                    _P_TimeStamp = StructuralObject.SetValidValue(value, "P_TimeStamp");
                    ReportPropertyChanged("P_TimeStamp");
                }
            }
        }
        private Nullable<global::System.DateTime> _P_TimeStamp;

        /// <summary>
        /// One-to-many end of FK_PACKER_PARTICIPANT. It is excluded from XML and SOAP output but
        /// kept as a DataMember, where IsReference=true lets the cycle with PACKER.PARTICIPANT
        /// serialize.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCMETAModel", "FK_PACKER_PARTICIPANT", "PACKER")]
        public EntityCollection<PACKER> PACKER
        {
            // Returns the related-collection object from the relationship manager. Adding or
            // removing a PACKER here is mirrored by that PACKER's PARTICIPANT reference, because
            // both name the same relationship.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<PACKER>("WCMETAModel.FK_PACKER_PARTICIPANT", "PACKER"); }
            set
            {
                // A null assignment is ignored so the existing collection stays. A non-null one,
                // as the DataContract serializer supplies, goes to InitializeRelatedCollection.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<PACKER>("WCMETAModel.FK_PACKER_PARTICIPANT", "PACKER", value);
                }
            }
        }

        /// <summary>
        /// One-to-many end of FK_PARTHIST_PARTICIPANT. Its strings must match those in
        /// PARTHIST.PARTICIPANT.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCMETAModel", "FK_PARTHIST_PARTICIPANT", "PARTHIST")]
        public EntityCollection<PARTHIST> PARTHIST
        {
            // Adding a PARTHIST here relates it to this PARTICIPANT, which PARTHIST.PARTICIPANT
            // then reflects.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<PARTHIST>("WCMETAModel.FK_PARTHIST_PARTICIPANT", "PARTHIST"); }
            set
            {
                // Null is ignored. A non-null collection is initialized into the relationship
                // manager instead of replacing it by assignment.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<PARTHIST>("WCMETAModel.FK_PARTHIST_PARTICIPANT", "PARTHIST", value);
                }
            }
        }

        /// <summary>
        /// One-to-many end of FK_PROPX_PARTICIPANT, serialized and excluded the same way as the
        /// PACKER and PARTHIST collections.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCMETAModel", "FK_PROPX_PARTICIPANT", "PROPX")]
        public EntityCollection<PROPX> PROPX
        {
            // Uses the relationship name "WCMETAModel.FK_PROPX_PARTICIPANT" with role "PROPX". The
            // PROPX side has to use the same strings for the ends to form one association.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<PROPX>("WCMETAModel.FK_PROPX_PARTICIPANT", "PROPX"); }
            set
            {
                // A null assignment leaves the current collection untouched. A non-null one is
                // passed to InitializeRelatedCollection.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<PROPX>("WCMETAModel.FK_PROPX_PARTICIPANT", "PROPX", value);
                }
            }
        }
    }
}
