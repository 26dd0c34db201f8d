// Entity Framework entity class of the WCSYS model (table MANDATOR), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCSYSModel", Name="MANDATOR")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class MANDATOR : EntityObject
    {
        /// <summary>
        /// M_PK is the sole key member of MANDATOR. EntityKeyProperty=true makes it the identity
        /// the ObjectContext uses in its EntityKey, and DataMemberAttribute keeps it in
        /// data-contract serialization like every other property here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid M_PK
        {
            get { return _M_PK; }
            set
            {
                // Re-assigning the current key does nothing. A real change is reported, and the
                // change tracker accepts that only while the entity is detached or newly added.
                if (_M_PK != value)
                {
                    // The Changing call must come before the write and the Changed call after it,
                    // both naming M_PK exactly. Otherwise the tracker cannot match the pair or
                    // capture the original key.
                    ReportPropertyChanging("M_PK");
                    _M_PK = StructuralObject.SetValidValue(value, "M_PK");
                    ReportPropertyChanged("M_PK");
                }
            }
        }
        /// <summary>
        /// No initializer, so a new MANDATOR starts with Guid.Empty until a key is assigned.
        /// </summary>
        private global::System.Guid _M_PK;

        /// <summary>
        /// Despite its name, M_Key is not an entity key (EntityKeyProperty=false). Identity comes
        /// from M_PK alone, so nothing in this class stops two MANDATOR objects from sharing an
        /// M_Key.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String M_Key
        {
            get { return _M_Key; }
            // This setter and every other non-key setter in MANDATOR lack an equality test. Each
            // assignment therefore reports a change, even when the value is the same.
            set
            {
                
                {
                    ReportPropertyChanging("M_Key");
                    // The true argument is SetValidValue's isNullable flag, so null is stored as
                    // null; passed false, the call would throw a ConstraintException. Length is
                    // not checked, so a string longer than the column is not caught here.
                    _M_Key = StructuralObject.SetValidValue(value, true, "M_Key");
                    ReportPropertyChanged("M_Key");
                }
            }
        }
        private global::System.String _M_Key;

        /// <summary>
        /// M_Display, M_Title and the name, address and contact strings below all follow the same
        /// pattern: nullable in the model, stored exactly as given, with no trimming or case
        /// change.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String M_Display
        {
            get { return _M_Display; }
            set
            {
                
                {
                    ReportPropertyChanging("M_Display");
                    _M_Display = StructuralObject.SetValidValue(value, true, "M_Display");
                    ReportPropertyChanged("M_Display");
                }
            }
        }
        private global::System.String _M_Display;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String M_Title
        {
            get { return _M_Title; }
            set
            {
                
                {
                    ReportPropertyChanging("M_Title");
                    // Uses the same null-tolerant overload as M_Display, so an empty title is kept
                    // as an empty string and not turned into null.
                    _M_Title = StructuralObject.SetValidValue(value, true, "M_Title");
                    ReportPropertyChanged("M_Title");
                }
            }
        }
        private global::System.String _M_Title;

        /// <summary>
        /// M_Name1 and M_Name2 are independent columns; setting one does not touch or validate the
        /// other.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String M_Name1
        {
            get { return _M_Name1; }
            set
            {
                
                {
                    ReportPropertyChanging("M_Name1");
                    _M_Name1 = StructuralObject.SetValidValue(value, true, "M_Name1");
                    ReportPropertyChanged("M_Name1");
                }
            }
        }
        private global::System.String _M_Name1;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String M_Name2
        {
            get { return _M_Name2; }
            set
            {
                
                {
                    ReportPropertyChanging("M_Name2");
                    _M_Name2 = StructuralObject.SetValidValue(value, true, "M_Name2");
                    ReportPropertyChanged("M_Name2");
                }
            }
        }
        private global::System.String _M_Name2;

        /// <summary>
        /// Each address line is stored as assigned. An empty string and null stay distinct, because
        /// SetValidValue only tests for null.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String M_Address1
        {
            get { return _M_Address1; }
            set
            {
                
                {
                    ReportPropertyChanging("M_Address1");
                    _M_Address1 = StructuralObject.SetValidValue(value, true, "M_Address1");
                    ReportPropertyChanged("M_Address1");
                }
            }
        }
        private global::System.String _M_Address1;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String M_Address2
        {
            get { return _M_Address2; }
            set
            {
                
                {
                    ReportPropertyChanging("M_Address2");
                    _M_Address2 = StructuralObject.SetValidValue(value, true, "M_Address2");
                    ReportPropertyChanged("M_Address2");
                }
            }
        }
        private global::System.String _M_Address2;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String M_POBox
        {
            get { return _M_POBox; }
            set
            {
                
                {
                    ReportPropertyChanging("M_POBox");
                    _M_POBox = StructuralObject.SetValidValue(value, true, "M_POBox");
                    ReportPropertyChanged("M_POBox");
                }
            }
        }
        private global::System.String _M_POBox;

        /// <summary>
        /// Kept as a string, so a code such as 01234 keeps its leading zero, which an integer
        /// column would drop.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String M_ZipCode
        {
            get { return _M_ZipCode; }
            set
            {
                
                {
                    ReportPropertyChanging("M_ZipCode");
                    _M_ZipCode = StructuralObject.SetValidValue(value, true, "M_ZipCode");
                    ReportPropertyChanged("M_ZipCode");
                }
            }
        }
        private global::System.String _M_ZipCode;

        /// <summary>
        /// M_City and M_Country are not checked against any list in this class; whatever text is
        /// assigned is stored, in whatever case.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String M_City
        {
            get { return _M_City; }
            set
            {
                
                {
                    ReportPropertyChanging("M_City");
                    _M_City = StructuralObject.SetValidValue(value, true, "M_City");
                    ReportPropertyChanged("M_City");
                }
            }
        }
        private global::System.String _M_City;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String M_Country
        {
            get { return _M_Country; }
            set
            {
                
                {
                    ReportPropertyChanging("M_Country");
                    _M_Country = StructuralObject.SetValidValue(value, true, "M_Country");
                    ReportPropertyChanged("M_Country");
                }
            }
        }
        private global::System.String _M_Country;

        /// <summary>
        /// Phone numbers are free text: the setter does no format check, so a value with spaces,
        /// slashes or a leading plus sign is stored as given.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String M_Phone1
        {
            get { return _M_Phone1; }
            set
            {
                
                {
                    ReportPropertyChanging("M_Phone1");
                    _M_Phone1 = StructuralObject.SetValidValue(value, true, "M_Phone1");
                    ReportPropertyChanged("M_Phone1");
                }
            }
        }
        private global::System.String _M_Phone1;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String M_Phone2
        {
            get { return _M_Phone2; }
            set
            {
                
                {
                    ReportPropertyChanging("M_Phone2");
                    _M_Phone2 = StructuralObject.SetValidValue(value, true, "M_Phone2");
                    ReportPropertyChanged("M_Phone2");
                }
            }
        }
        private global::System.String _M_Phone2;

        /// <summary>
        /// No format validation: SetValidValue checks only for null, so any string is accepted,
        /// including one without an @.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String M_Email
        {
            get { return _M_Email; }
            set
            {
                
                {
                    ReportPropertyChanging("M_Email");
                    _M_Email = StructuralObject.SetValidValue(value, true, "M_Email");
                    ReportPropertyChanged("M_Email");
                }
            }
        }
        /// <summary>
        /// Backing field; it is null until the setter runs, because no initializer is given.
        /// </summary>
        private global::System.String _M_Email;

        /// <summary>
        /// Stored as a plain string; nothing here parses it as a URI.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String M_Homepage
        {
            get { return _M_Homepage; }
            set
            {
                
                {
                    ReportPropertyChanging("M_Homepage");
                    _M_Homepage = StructuralObject.SetValidValue(value, true, "M_Homepage");
                    ReportPropertyChanged("M_Homepage");
                }
            }
        }
        private global::System.String _M_Homepage;

        /// <summary>
        /// M_LogoFile and M_LogoImage are both typed as string; the setter passes either one
        /// through unchanged, whatever its length.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String M_LogoFile
        {
            get { return _M_LogoFile; }
            set
            {
                
                {
                    ReportPropertyChanging("M_LogoFile");
                    _M_LogoFile = StructuralObject.SetValidValue(value, true, "M_LogoFile");
                    ReportPropertyChanged("M_LogoFile");
                }
            }
        }
        private global::System.String _M_LogoFile;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String M_LogoImage
        {
            get { return _M_LogoImage; }
            set
            {
                
                {
                    ReportPropertyChanging("M_LogoImage");
                    _M_LogoImage = StructuralObject.SetValidValue(value, true, "M_LogoImage");
                    ReportPropertyChanged("M_LogoImage");
                }
            }
        }
        private global::System.String _M_LogoImage;

        /// <summary>
        /// Contact and memo text are free-form strings set with the same null-tolerant
        /// SetValidValue call.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String M_Contact
        {
            get { return _M_Contact; }
            set
            {
                
                {
                    ReportPropertyChanging("M_Contact");
                    _M_Contact = StructuralObject.SetValidValue(value, true, "M_Contact");
                    ReportPropertyChanged("M_Contact");
                }
            }
        }
        private global::System.String _M_Contact;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String M_Memo
        {
            get { return _M_Memo; }
            set
            {
                
                {
                    ReportPropertyChanging("M_Memo");
                    _M_Memo = StructuralObject.SetValidValue(value, true, "M_Memo");
                    ReportPropertyChanged("M_Memo");
                }
            }
        }
        private global::System.String _M_Memo;

        /// <summary>
        /// Nullable Int32: an unset sort order stays null rather than 0, and any Int32 is stored,
        /// including negatives, so -1 stays -1.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> M_SortOrder
        {
            // Getters return the backing field directly, with no lazy loading or conversion.
            get { return _M_SortOrder; }
            set
            {
                
                {
                    ReportPropertyChanging("M_SortOrder");
                    _M_SortOrder = StructuralObject.SetValidValue(value, "M_SortOrder");
                    ReportPropertyChanged("M_SortOrder");
                }
            }
        }
        private Nullable<global::System.Int32> _M_SortOrder;

        /// <summary>
        /// Nullable Decimal passed through SetValidValue unchanged; this class does no range or
        /// precision check.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> M_SysData
        {
            get { return _M_SysData; }
            set
            {
                
                {
                    ReportPropertyChanging("M_SysData");
                    _M_SysData = StructuralObject.SetValidValue(value, "M_SysData");
                    ReportPropertyChanged("M_SysData");
                }
            }
        }
        private Nullable<global::System.Decimal> _M_SysData;

        /// <summary>
        /// Nullable DateTime; the setter does not convert kind or time zone, so the value is kept
        /// as assigned.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> M_Deleted
        {
            get { return _M_Deleted; }
            set
            {
                
                {
                    ReportPropertyChanging("M_Deleted");
                    // Setting null here reports a change just as setting a date does, because
                    // nullable setters treat null as an ordinary value.
                    _M_Deleted = StructuralObject.SetValidValue(value, "M_Deleted");
                    ReportPropertyChanged("M_Deleted");
                }
            }
        }
        private Nullable<global::System.DateTime> _M_Deleted;

        /// <summary>
        /// The last scalar of the entity has the same setter without a comparison: each assignment
        /// raises ReportPropertyChanging before the write and ReportPropertyChanged after it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> M_TimeStamp
        {
            get { return _M_TimeStamp; }
            set
            {
                
                {
                    ReportPropertyChanging("M_TimeStamp");
                    // As for every other member, the name string passed here must equal the
                    // property name, because the tracker looks the member up by it.
                    _M_TimeStamp = StructuralObject.SetValidValue(value, "M_TimeStamp");
                    ReportPropertyChanged("M_TimeStamp");
                }
            }
        }
        /// <summary>
        /// Backing field for M_TimeStamp; as with all fields here, writing it directly would skip
        /// the change reports the setter makes.
        /// </summary>
        private Nullable<global::System.DateTime> _M_TimeStamp;
    }
}
