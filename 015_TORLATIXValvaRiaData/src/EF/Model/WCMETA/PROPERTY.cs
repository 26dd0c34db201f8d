// Entity Framework entity class of the WCMETA model (table PROPERTY), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCMETAModel", Name="PROPERTY")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class PROPERTY : EntityObject
    {
        /// <summary>
        /// PROP_PK is the non-nullable entity key. The object context identifies a tracked PROPERTY
        /// by this Guid, so it is assigned before the entity is added or attached.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid PROP_PK
        {
            get { return _PROP_PK; }
            set
            {
                // Only this setter compares before reporting. Assigning the current Guid therefore
                // raises no change events and leaves the entry's state untouched, while every
                // other scalar setter below reports unconditionally.
                if (_PROP_PK != value)
                {
                    // The Changing call must come before the field write and the Changed call
                    // after it. The tracker is told about the change while the old key is still
                    // held, then again once the new one is in place.
                    ReportPropertyChanging("PROP_PK");
                    _PROP_PK = StructuralObject.SetValidValue(value, "PROP_PK");
                    ReportPropertyChanged("PROP_PK");
                }
            }
        }
        /// <summary>
        /// Backing field of the key. Writing it directly would bypass the Report calls, so the
        /// tracker would not learn of the change.
        /// </summary>
        private global::System.Guid _PROP_PK;

        /// <summary>
        /// Nullable Guid column in which null is stored as database NULL. This is a plain scalar,
        /// so setting it changes only this value and no relationship held by the
        /// RelationshipManager.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> PROP_Property_REF
        {
            get { return _PROP_Property_REF; }
            set
            {
                {
                    // There is no equality guard. Assigning the value already held still calls
                    // both Report methods, so the property can be marked modified and sent to the
                    // database on SaveChanges.
                    ReportPropertyChanging("PROP_Property_REF");
                    _PROP_Property_REF = StructuralObject.SetValidValue(value, "PROP_Property_REF");
                    ReportPropertyChanged("PROP_Property_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _PROP_Property_REF;

        /// <summary>
        /// String columns from here on pass true as isNullable to SetValidValue, matching
        /// IsNullable=true in their attributes, so null is accepted. The setter does no trimming,
        /// casing or length check, and the value is stored exactly as given.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PROP_Key
        {
            get { return _PROP_Key; }
            set
            {
                {
                    ReportPropertyChanging("PROP_Key");
                    // SetValidValue runs between the two Report calls, so the field holds its new
                    // value only after PropertyChanging listeners have run.
                    _PROP_Key = StructuralObject.SetValidValue(value, true, "PROP_Key");
                    ReportPropertyChanged("PROP_Key");
                }
            }
        }
        private global::System.String _PROP_Key;

        /// <summary>
        /// PROP_Type and PROP_PropertyType are separate string columns. Nothing in this class
        /// validates one against the other or derives one from the other.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PROP_Type
        {
            get { return _PROP_Type; }
            set
            {
                {
                    ReportPropertyChanging("PROP_Type");
                    _PROP_Type = StructuralObject.SetValidValue(value, true, "PROP_Type");
                    ReportPropertyChanged("PROP_Type");
                }
            }
        }
        private global::System.String _PROP_Type;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PROP_PropertyType
        {
            get { return _PROP_PropertyType; }
            set
            {
                {
                    ReportPropertyChanging("PROP_PropertyType");
                    // The property name string passed here must match the model name
                    // "PROP_PropertyType" exactly, or the change cannot be matched to the tracked
                    // property.
                    _PROP_PropertyType = StructuralObject.SetValidValue(value, true, "PROP_PropertyType");
                    ReportPropertyChanged("PROP_PropertyType");
                }
            }
        }
        private global::System.String _PROP_PropertyType;

        /// <summary>
        /// PROP_Display is a stored column in its own right, not computed here from the name
        /// columns. Changing PROP_Name1 to PROP_Name4 leaves it as it was.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PROP_Display
        {
            get { return _PROP_Display; }
            set
            {
                {
                    ReportPropertyChanging("PROP_Display");
                    _PROP_Display = StructuralObject.SetValidValue(value, true, "PROP_Display");
                    ReportPropertyChanged("PROP_Display");
                }
            }
        }
        private global::System.String _PROP_Display;

        /// <summary>
        /// First of four name columns, PROP_Name1 to PROP_Name4, with identical nullable-string
        /// handling. Each setter reports only its own property name, so each column is marked
        /// modified independently.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PROP_Name1
        {
            get { return _PROP_Name1; }
            set
            {
                {
                    ReportPropertyChanging("PROP_Name1");
                    _PROP_Name1 = StructuralObject.SetValidValue(value, true, "PROP_Name1");
                    ReportPropertyChanged("PROP_Name1");
                }
            }
        }
        private global::System.String _PROP_Name1;

        /// <summary>
        /// Setting PROP_Name2 alone marks only PROP_Name2 modified. PROP_Name1, PROP_Name3 and
        /// PROP_Name4 keep their tracked state.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PROP_Name2
        {
            get { return _PROP_Name2; }
            set
            {
                {
                    ReportPropertyChanging("PROP_Name2");
                    _PROP_Name2 = StructuralObject.SetValidValue(value, true, "PROP_Name2");
                    ReportPropertyChanged("PROP_Name2");
                }
            }
        }
        private global::System.String _PROP_Name2;

        /// <summary>
        /// Independent nullable string. Its null is stored as NULL and is not replaced by the value
        /// of a neighbouring name column.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PROP_Name3
        {
            get { return _PROP_Name3; }
            set
            {
                {
                    ReportPropertyChanging("PROP_Name3");
                    _PROP_Name3 = StructuralObject.SetValidValue(value, true, "PROP_Name3");
                    ReportPropertyChanged("PROP_Name3");
                }
            }
        }
        private global::System.String _PROP_Name3;

        /// <summary>
        /// Last of the four name columns. Like the others, it accepts null.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PROP_Name4
        {
            get { return _PROP_Name4; }
            set
            {
                {
                    ReportPropertyChanging("PROP_Name4");
                    _PROP_Name4 = StructuralObject.SetValidValue(value, true, "PROP_Name4");
                    ReportPropertyChanged("PROP_Name4");
                }
            }
        }
        private global::System.String _PROP_Name4;

        /// <summary>
        /// PROP_AddressKey is stored independently of the descriptive address columns that follow.
        /// Assigning a key does not fill in PROP_Address1–4, PROP_POBox, PROP_ZIPCode or the city
        /// and country columns, and clearing it does not clear them.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PROP_AddressKey
        {
            get { return _PROP_AddressKey; }
            set
            {
                {
                    ReportPropertyChanging("PROP_AddressKey");
                    _PROP_AddressKey = StructuralObject.SetValidValue(value, true, "PROP_AddressKey");
                    ReportPropertyChanged("PROP_AddressKey");
                }
            }
        }
        private global::System.String _PROP_AddressKey;

        /// <summary>
        /// First of four address-line columns. Each is a separate nullable string with its own
        /// change report, and no line is merged into or shifted to another.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PROP_Address1
        {
            get { return _PROP_Address1; }
            set
            {
                {
                    ReportPropertyChanging("PROP_Address1");
                    _PROP_Address1 = StructuralObject.SetValidValue(value, true, "PROP_Address1");
                    ReportPropertyChanged("PROP_Address1");
                }
            }
        }
        private global::System.String _PROP_Address1;

        /// <summary>
        /// A null second line is allowed while the first and third hold text. This class does not
        /// require the lines to be filled in order.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PROP_Address2
        {
            get { return _PROP_Address2; }
            set
            {
                {
                    ReportPropertyChanging("PROP_Address2");
                    _PROP_Address2 = StructuralObject.SetValidValue(value, true, "PROP_Address2");
                    ReportPropertyChanged("PROP_Address2");
                }
            }
        }
        private global::System.String _PROP_Address2;

        /// <summary>
        /// Third address line, handled like the others.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PROP_Address3
        {
            get { return _PROP_Address3; }
            set
            {
                {
                    ReportPropertyChanging("PROP_Address3");
                    _PROP_Address3 = StructuralObject.SetValidValue(value, true, "PROP_Address3");
                    ReportPropertyChanged("PROP_Address3");
                }
            }
        }
        private global::System.String _PROP_Address3;

        /// <summary>
        /// Fourth and last address line. Nothing here limits how many of the four lines are filled.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PROP_Address4
        {
            get { return _PROP_Address4; }
            set
            {
                {
                    ReportPropertyChanging("PROP_Address4");
                    _PROP_Address4 = StructuralObject.SetValidValue(value, true, "PROP_Address4");
                    ReportPropertyChanged("PROP_Address4");
                }
            }
        }
        private global::System.String _PROP_Address4;

        /// <summary>
        /// PROP_POBox is a string column that is not checked against the address lines. A row may
        /// hold both a post-office box and street lines.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PROP_POBox
        {
            get { return _PROP_POBox; }
            set
            {
                {
                    ReportPropertyChanging("PROP_POBox");
                    _PROP_POBox = StructuralObject.SetValidValue(value, true, "PROP_POBox");
                    ReportPropertyChanged("PROP_POBox");
                }
            }
        }
        private global::System.String _PROP_POBox;

        /// <summary>
        /// The ZIP code is held as a string, so leading zeros survive (for example "01234" stays
        /// "01234" rather than becoming 1234). No numeric or country-specific format is enforced.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PROP_ZIPCode
        {
            get { return _PROP_ZIPCode; }
            set
            {
                {
                    ReportPropertyChanging("PROP_ZIPCode");
                    _PROP_ZIPCode = StructuralObject.SetValidValue(value, true, "PROP_ZIPCode");
                    ReportPropertyChanged("PROP_ZIPCode");
                }
            }
        }
        private global::System.String _PROP_ZIPCode;

        /// <summary>
        /// PROP_CityKey and PROP_CityName sit side by side with no link kept between them. A caller
        /// that changes one must update the other itself if the two are to agree.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PROP_CityKey
        {
            get { return _PROP_CityKey; }
            set
            {
                {
                    ReportPropertyChanging("PROP_CityKey");
                    _PROP_CityKey = StructuralObject.SetValidValue(value, true, "PROP_CityKey");
                    ReportPropertyChanged("PROP_CityKey");
                }
            }
        }
        private global::System.String _PROP_CityKey;

        /// <summary>
        /// City name as free text. This setter does not look it up from PROP_CityKey.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PROP_CityName
        {
            get { return _PROP_CityName; }
            set
            {
                {
                    ReportPropertyChanging("PROP_CityName");
                    _PROP_CityName = StructuralObject.SetValidValue(value, true, "PROP_CityName");
                    ReportPropertyChanged("PROP_CityName");
                }
            }
        }
        private global::System.String _PROP_CityName;

        /// <summary>
        /// As with the city pair, PROP_CountryKey and PROP_CountryName are stored independently and
        /// this class does not keep them consistent.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PROP_CountryKey
        {
            get { return _PROP_CountryKey; }
            set
            {
                {
                    ReportPropertyChanging("PROP_CountryKey");
                    _PROP_CountryKey = StructuralObject.SetValidValue(value, true, "PROP_CountryKey");
                    ReportPropertyChanged("PROP_CountryKey");
                }
            }
        }
        private global::System.String _PROP_CountryKey;

        /// <summary>
        /// Free-text country name, not derived from PROP_CountryKey.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PROP_CountryName
        {
            get { return _PROP_CountryName; }
            set
            {
                {
                    ReportPropertyChanging("PROP_CountryName");
                    _PROP_CountryName = StructuralObject.SetValidValue(value, true, "PROP_CountryName");
                    ReportPropertyChanged("PROP_CountryName");
                }
            }
        }
        private global::System.String _PROP_CountryName;

        /// <summary>
        /// PROP_ObjectType is a string, so the class itself restricts it to no fixed set of values.
        /// Any text, or null, is accepted.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PROP_ObjectType
        {
            get { return _PROP_ObjectType; }
            set
            {
                {
                    ReportPropertyChanging("PROP_ObjectType");
                    _PROP_ObjectType = StructuralObject.SetValidValue(value, true, "PROP_ObjectType");
                    ReportPropertyChanged("PROP_ObjectType");
                }
            }
        }
        private global::System.String _PROP_ObjectType;

        /// <summary>
        /// PROP_ObjectNumber is a string, not a number. Ordering by it is lexical, so "10" sorts
        /// before "9", and values such as "A-12" are accepted unchanged.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PROP_ObjectNumber
        {
            get { return _PROP_ObjectNumber; }
            set
            {
                {
                    ReportPropertyChanging("PROP_ObjectNumber");
                    _PROP_ObjectNumber = StructuralObject.SetValidValue(value, true, "PROP_ObjectNumber");
                    ReportPropertyChanged("PROP_ObjectNumber");
                }
            }
        }
        private global::System.String _PROP_ObjectNumber;

        /// <summary>
        /// Descriptive text column with the same null-accepting handling as the other strings.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PROP_ObjectDescription
        {
            get { return _PROP_ObjectDescription; }
            set
            {
                {
                    ReportPropertyChanging("PROP_ObjectDescription");
                    _PROP_ObjectDescription = StructuralObject.SetValidValue(value, true, "PROP_ObjectDescription");
                    ReportPropertyChanged("PROP_ObjectDescription");
                }
            }
        }
        private global::System.String _PROP_ObjectDescription;

        /// <summary>
        /// PROP_CadastreNumber is held as text, so separators and leading zeros in it are kept
        /// exactly as entered.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PROP_CadastreNumber
        {
            get { return _PROP_CadastreNumber; }
            set
            {
                {
                    ReportPropertyChanging("PROP_CadastreNumber");
                    _PROP_CadastreNumber = StructuralObject.SetValidValue(value, true, "PROP_CadastreNumber");
                    ReportPropertyChanged("PROP_CadastreNumber");
                }
            }
        }
        private global::System.String _PROP_CadastreNumber;

        /// <summary>
        /// Nullable Int32 with no range check in the setter. A year of 0, a negative year or one in
        /// the future is stored as given, and null means no value.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> PROP_YearOfConstruction
        {
            get { return _PROP_YearOfConstruction; }
            set
            {
                {
                    ReportPropertyChanging("PROP_YearOfConstruction");
                    _PROP_YearOfConstruction = StructuralObject.SetValidValue(value, "PROP_YearOfConstruction");
                    ReportPropertyChanged("PROP_YearOfConstruction");
                }
            }
        }
        private Nullable<global::System.Int32> _PROP_YearOfConstruction;

        /// <summary>
        /// Nullable count in which null is distinct from 0. The setter accepts negative values too,
        /// since SetValidValue for Nullable&lt;int&gt; passes the value through.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> PROP_NoOfTenants
        {
            get { return _PROP_NoOfTenants; }
            set
            {
                {
                    ReportPropertyChanging("PROP_NoOfTenants");
                    _PROP_NoOfTenants = StructuralObject.SetValidValue(value, "PROP_NoOfTenants");
                    ReportPropertyChanged("PROP_NoOfTenants");
                }
            }
        }
        private Nullable<global::System.Int32> _PROP_NoOfTenants;

        /// <summary>
        /// Same handling as PROP_NoOfTenants: any Int32 or null is stored unchanged.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> PROP_NoOfFloors
        {
            get { return _PROP_NoOfFloors; }
            set
            {
                {
                    ReportPropertyChanging("PROP_NoOfFloors");
                    _PROP_NoOfFloors = StructuralObject.SetValidValue(value, "PROP_NoOfFloors");
                    ReportPropertyChanged("PROP_NoOfFloors");
                }
            }
        }
        private Nullable<global::System.Int32> _PROP_NoOfFloors;

        /// <summary>
        /// Nullable decimal. Decimal keeps base-10 fractions exact, so 0.1 stays 0.1 rather than a
        /// binary approximation, and no unit conversion or rounding happens here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> PROP_WaterFlow
        {
            get { return _PROP_WaterFlow; }
            set
            {
                {
                    ReportPropertyChanging("PROP_WaterFlow");
                    _PROP_WaterFlow = StructuralObject.SetValidValue(value, "PROP_WaterFlow");
                    ReportPropertyChanged("PROP_WaterFlow");
                }
            }
        }
        private Nullable<global::System.Decimal> _PROP_WaterFlow;

        /// <summary>
        /// PROP_LogoFile is only a string column. This class does not open, check or load any file
        /// from it, and it is not synchronised with PROP_LogoImage.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PROP_LogoFile
        {
            get { return _PROP_LogoFile; }
            set
            {
                {
                    ReportPropertyChanging("PROP_LogoFile");
                    _PROP_LogoFile = StructuralObject.SetValidValue(value, true, "PROP_LogoFile");
                    ReportPropertyChanged("PROP_LogoFile");
                }
            }
        }
        private global::System.String _PROP_LogoFile;

        /// <summary>
        /// Free-text string column with nullable handling.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PROP_Accessibility
        {
            get { return _PROP_Accessibility; }
            set
            {
                {
                    ReportPropertyChanging("PROP_Accessibility");
                    _PROP_Accessibility = StructuralObject.SetValidValue(value, true, "PROP_Accessibility");
                    ReportPropertyChanged("PROP_Accessibility");
                }
            }
        }
        private global::System.String _PROP_Accessibility;

        /// <summary>
        /// Binary column held as a byte array. The getter returns the field's array itself, so
        /// changing its elements in place bypasses this setter and reports no change. To record a
        /// change, assign a new array.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Byte[] PROP_LogoImage
        {
            get { return _PROP_LogoImage; }
            set
            {
                {
                    // Assigning null is allowed because isNullable is true in the SetValidValue
                    // call below.
                    ReportPropertyChanging("PROP_LogoImage");
                    _PROP_LogoImage = StructuralObject.SetValidValue(value, true, "PROP_LogoImage");
                    ReportPropertyChanged("PROP_LogoImage");
                }
            }
        }
        private global::System.Byte[] _PROP_LogoImage;

        /// <summary>
        /// First of several independent memo columns (PROP_MemoExt, PROP_MemoInt, PROP_MemoDispo,
        /// PROP_Memo1 to PROP_Memo3). Each is a nullable string with its own change report.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PROP_MemoExt
        {
            get { return _PROP_MemoExt; }
            set
            {
                {
                    ReportPropertyChanging("PROP_MemoExt");
                    _PROP_MemoExt = StructuralObject.SetValidValue(value, true, "PROP_MemoExt");
                    ReportPropertyChanged("PROP_MemoExt");
                }
            }
        }
        private global::System.String _PROP_MemoExt;

        /// <summary>
        /// Separate from PROP_MemoExt. Text written to one memo column never appears in another
        /// through this class.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PROP_MemoInt
        {
            get { return _PROP_MemoInt; }
            set
            {
                {
                    ReportPropertyChanging("PROP_MemoInt");
                    _PROP_MemoInt = StructuralObject.SetValidValue(value, true, "PROP_MemoInt");
                    ReportPropertyChanged("PROP_MemoInt");
                }
            }
        }
        private global::System.String _PROP_MemoInt;

        /// <summary>
        /// Another independent memo column with the same handling.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PROP_MemoDispo
        {
            get { return _PROP_MemoDispo; }
            set
            {
                {
                    ReportPropertyChanging("PROP_MemoDispo");
                    _PROP_MemoDispo = StructuralObject.SetValidValue(value, true, "PROP_MemoDispo");
                    ReportPropertyChanged("PROP_MemoDispo");
                }
            }
        }
        private global::System.String _PROP_MemoDispo;

        /// <summary>
        /// PROP_Memo1 to PROP_Memo3 are three more memo strings, each marked modified only when its
        /// own setter runs.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PROP_Memo1
        {
            get { return _PROP_Memo1; }
            set
            {
                {
                    ReportPropertyChanging("PROP_Memo1");
                    _PROP_Memo1 = StructuralObject.SetValidValue(value, true, "PROP_Memo1");
                    ReportPropertyChanged("PROP_Memo1");
                }
            }
        }
        private global::System.String _PROP_Memo1;

        /// <summary>
        /// Second numbered memo column.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PROP_Memo2
        {
            get { return _PROP_Memo2; }
            set
            {
                {
                    ReportPropertyChanging("PROP_Memo2");
                    _PROP_Memo2 = StructuralObject.SetValidValue(value, true, "PROP_Memo2");
                    ReportPropertyChanged("PROP_Memo2");
                }
            }
        }
        private global::System.String _PROP_Memo2;

        /// <summary>
        /// Third numbered memo column and the last memo field of the class.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PROP_Memo3
        {
            get { return _PROP_Memo3; }
            set
            {
                {
                    ReportPropertyChanging("PROP_Memo3");
                    _PROP_Memo3 = StructuralObject.SetValidValue(value, true, "PROP_Memo3");
                    ReportPropertyChanged("PROP_Memo3");
                }
            }
        }
        private global::System.String _PROP_Memo3;

        /// <summary>
        /// Stored as plain text, not as a reference to another entity. No navigation or key lookup
        /// is tied to it here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PROP_Responsible
        {
            get { return _PROP_Responsible; }
            set
            {
                {
                    ReportPropertyChanging("PROP_Responsible");
                    _PROP_Responsible = StructuralObject.SetValidValue(value, true, "PROP_Responsible");
                    ReportPropertyChanged("PROP_Responsible");
                }
            }
        }
        private global::System.String _PROP_Responsible;

        /// <summary>
        /// PROP_VVSNumber is a string, so any format, including letters or separators, is kept as
        /// entered.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PROP_VVSNumber
        {
            get { return _PROP_VVSNumber; }
            set
            {
                {
                    ReportPropertyChanging("PROP_VVSNumber");
                    _PROP_VVSNumber = StructuralObject.SetValidValue(value, true, "PROP_VVSNumber");
                    ReportPropertyChanged("PROP_VVSNumber");
                }
            }
        }
        private global::System.String _PROP_VVSNumber;

        /// <summary>
        /// Three-state flag: true, false or null, where null means not set. A (bool) cast of null
        /// throws InvalidOperationException, so readers use GetValueOrDefault() or HasValue.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> PROP_PlanExists
        {
            get { return _PROP_PlanExists; }
            set
            {
                {
                    ReportPropertyChanging("PROP_PlanExists");
                    _PROP_PlanExists = StructuralObject.SetValidValue(value, "PROP_PlanExists");
                    ReportPropertyChanged("PROP_PlanExists");
                }
            }
        }
        private Nullable<global::System.Boolean> _PROP_PlanExists;

        /// <summary>
        /// Nullable decimal with no range check. Values such as 150 or -5 are stored as given, and
        /// this class gives the number no percentage or currency meaning.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> PROP_Discount
        {
            get { return _PROP_Discount; }
            set
            {
                {
                    ReportPropertyChanging("PROP_Discount");
                    _PROP_Discount = StructuralObject.SetValidValue(value, "PROP_Discount");
                    ReportPropertyChanged("PROP_Discount");
                }
            }
        }
        private Nullable<global::System.Decimal> _PROP_Discount;

        /// <summary>
        /// PROP_SendLetter, PROP_SendState and PROP_DateSendLetter are three separate columns.
        /// Setting PROP_SendLetter to true does not set the state or the date; a caller that needs
        /// them consistent must assign each.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> PROP_SendLetter
        {
            get { return _PROP_SendLetter; }
            set
            {
                {
                    ReportPropertyChanging("PROP_SendLetter");
                    _PROP_SendLetter = StructuralObject.SetValidValue(value, "PROP_SendLetter");
                    ReportPropertyChanged("PROP_SendLetter");
                }
            }
        }
        private Nullable<global::System.Boolean> _PROP_SendLetter;

        /// <summary>
        /// Nullable Int32 with no enumeration attached in this class. Any integer is accepted and
        /// null is distinct from 0.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> PROP_SendState
        {
            get { return _PROP_SendState; }
            set
            {
                {
                    ReportPropertyChanging("PROP_SendState");
                    _PROP_SendState = StructuralObject.SetValidValue(value, "PROP_SendState");
                    ReportPropertyChanged("PROP_SendState");
                }
            }
        }
        private Nullable<global::System.Int32> _PROP_SendState;

        /// <summary>
        /// Nullable DateTime stored as assigned, with no Kind or time-zone conversion. It is not
        /// filled in automatically when the letter columns change.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> PROP_DateSendLetter
        {
            get { return _PROP_DateSendLetter; }
            set
            {
                {
                    ReportPropertyChanging("PROP_DateSendLetter");
                    _PROP_DateSendLetter = StructuralObject.SetValidValue(value, "PROP_DateSendLetter");
                    ReportPropertyChanged("PROP_DateSendLetter");
                }
            }
        }
        private Nullable<global::System.DateTime> _PROP_DateSendLetter;

        /// <summary>
        /// Nullable flag in which null, false and true are three distinct stored values.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> PROP_Secured
        {
            get { return _PROP_Secured; }
            set
            {
                {
                    ReportPropertyChanging("PROP_Secured");
                    _PROP_Secured = StructuralObject.SetValidValue(value, "PROP_Secured");
                    ReportPropertyChanged("PROP_Secured");
                }
            }
        }
        private Nullable<global::System.Boolean> _PROP_Secured;

        /// <summary>
        /// PROP_Map is only a string here. It is not parsed or checked against the coordinate
        /// columns.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PROP_Map
        {
            get { return _PROP_Map; }
            set
            {
                {
                    ReportPropertyChanging("PROP_Map");
                    _PROP_Map = StructuralObject.SetValidValue(value, true, "PROP_Map");
                    ReportPropertyChanged("PROP_Map");
                }
            }
        }
        private global::System.String _PROP_Map;

        /// <summary>
        /// First of three nullable decimal coordinates. Each may be null on its own, so X and Y
        /// without Z can be stored, and nothing checks the three together or converts between
        /// coordinate systems.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> PROP_X_Coordinate
        {
            get { return _PROP_X_Coordinate; }
            set
            {
                {
                    ReportPropertyChanging("PROP_X_Coordinate");
                    _PROP_X_Coordinate = StructuralObject.SetValidValue(value, "PROP_X_Coordinate");
                    ReportPropertyChanged("PROP_X_Coordinate");
                }
            }
        }
        private Nullable<global::System.Decimal> _PROP_X_Coordinate;

        /// <summary>
        /// Independent of PROP_X_Coordinate. Setting it marks only this property modified.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> PROP_Y_Coordinate
        {
            get { return _PROP_Y_Coordinate; }
            set
            {
                {
                    ReportPropertyChanging("PROP_Y_Coordinate");
                    _PROP_Y_Coordinate = StructuralObject.SetValidValue(value, "PROP_Y_Coordinate");
                    ReportPropertyChanged("PROP_Y_Coordinate");
                }
            }
        }
        private Nullable<global::System.Decimal> _PROP_Y_Coordinate;

        /// <summary>
        /// Third coordinate. Null here does not clear X or Y.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> PROP_Z_Coordinate
        {
            get { return _PROP_Z_Coordinate; }
            set
            {
                {
                    ReportPropertyChanging("PROP_Z_Coordinate");
                    _PROP_Z_Coordinate = StructuralObject.SetValidValue(value, "PROP_Z_Coordinate");
                    ReportPropertyChanged("PROP_Z_Coordinate");
                }
            }
        }
        private Nullable<global::System.Decimal> _PROP_Z_Coordinate;

        /// <summary>
        /// Nullable Int32 where null and 0 differ. Nothing prevents two rows from sharing the same
        /// sort value.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> PROP_SortOrder
        {
            get { return _PROP_SortOrder; }
            set
            {
                {
                    ReportPropertyChanging("PROP_SortOrder");
                    _PROP_SortOrder = StructuralObject.SetValidValue(value, "PROP_SortOrder");
                    ReportPropertyChanged("PROP_SortOrder");
                }
            }
        }
        private Nullable<global::System.Int32> _PROP_SortOrder;

        /// <summary>
        /// Nullable decimal passed through unchanged by SetValidValue, with no interpretation in
        /// this class.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> PROP_SysData
        {
            get { return _PROP_SysData; }
            set
            {
                {
                    ReportPropertyChanging("PROP_SysData");
                    _PROP_SysData = StructuralObject.SetValidValue(value, "PROP_SysData");
                    ReportPropertyChanged("PROP_SysData");
                }
            }
        }
        private Nullable<global::System.Decimal> _PROP_SysData;

        /// <summary>
        /// Nullable DateTime. Nothing in this class excludes rows that hold a value here; only
        /// queries that test the column do.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> PROP_Deleted
        {
            get { return _PROP_Deleted; }
            set
            {
                {
                    ReportPropertyChanging("PROP_Deleted");
                    _PROP_Deleted = StructuralObject.SetValidValue(value, "PROP_Deleted");
                    ReportPropertyChanged("PROP_Deleted");
                }
            }
        }
        private Nullable<global::System.DateTime> _PROP_Deleted;

        /// <summary>
        /// Assigned only through this setter. The class does not stamp it when other properties
        /// change, so a caller that wants it current must set it explicitly.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> PROP_TimeStamp
        {
            get { return _PROP_TimeStamp; }
            set
            {
                {
                    ReportPropertyChanging("PROP_TimeStamp");
                    _PROP_TimeStamp = StructuralObject.SetValidValue(value, "PROP_TimeStamp");
                    ReportPropertyChanged("PROP_TimeStamp");
                }
            }
        }
        private Nullable<global::System.DateTime> _PROP_TimeStamp;

        /// <summary>
        /// Navigation to the PROPX rows of relationship FK_PROPX_PROPERTY. XmlIgnore and SoapIgnore
        /// keep it out of XML and SOAP output, while DataMember keeps it in data-contract
        /// serialization.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCMETAModel", "FK_PROPX_PROPERTY", "PROPX")]
        public EntityCollection<PROPX> PROPX
        {
            // The collection comes from this entity's RelationshipManager, keyed by relationship
            // "WCMETAModel.FK_PROPX_PROPERTY" and target role "PROPX". Both strings must match the
            // model, or the lookup fails.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<PROPX>("WCMETAModel.FK_PROPX_PROPERTY", "PROPX"); }
            set
            {
                // Assigning null is ignored, and the existing collection stays. A non-null
                // collection is passed to InitializeRelatedCollection to be bound to this entity
                // and relationship.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<PROPX>("WCMETAModel.FK_PROPX_PROPERTY", "PROPX", value);
                }
            }
        }
    }
}
