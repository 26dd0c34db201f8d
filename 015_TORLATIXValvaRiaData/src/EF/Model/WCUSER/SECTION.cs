// Entity Framework entity class of the WCUSER model (table SECTION), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCUSERModel", Name="SECTION")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class SECTION : EntityObject
    {
        /// <summary>
        /// OBJ_PK is the only key member of SECTION. SECSOC, SECATTR, SECHIST, SECINSP and
        /// SECTION_MD link to a section through the associations at the end of this class, not
        /// through this scalar.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid OBJ_PK
        {
            get { return _OBJ_PK; }
            set
            {
                // Comparing first means re-assigning the current key raises no changing or changed
                // report. The entity's state and the tracker's original values stay untouched.
                if (_OBJ_PK != value)
                {
                    // The changing report must precede the write so the tracker can keep the old
                    // key value. The changed report after the write completes the pair.
                    ReportPropertyChanging("OBJ_PK");
                    _OBJ_PK = StructuralObject.SetValidValue(value, "OBJ_PK");
                    ReportPropertyChanged("OBJ_PK");
                }
            }
        }
        /// <summary>
        /// Backing field for the key. Only the property setter notifies the tracker of changes to
        /// it.
        /// </summary>
        private global::System.Guid _OBJ_PK;

        /// <summary>
        /// OBJ_Project_FK is a nullable scalar. Nothing in this class keeps it in step with the
        /// PROJECT navigation property, so the two are set separately.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> OBJ_Project_FK
        {
            get { return _OBJ_Project_FK; }
            set
            {
                {
                    // Non-key setters carry no equality guard. Every assignment here raises both
                    // reports and marks a tracked entity Modified, even if the Guid is unchanged.
                    ReportPropertyChanging("OBJ_Project_FK");
                    _OBJ_Project_FK = StructuralObject.SetValidValue(value, "OBJ_Project_FK");
                    ReportPropertyChanged("OBJ_Project_FK");
                }
            }
        }
        /// <summary>
        /// Writing this field directly would skip the change reports, and the new value would not
        /// be saved.
        /// </summary>
        private Nullable<global::System.Guid> _OBJ_Project_FK;

        /// <summary>
        /// OBJ_TechAsst_FK is independent of the TECHASST navigation property in this class.
        /// Setting one does not set the other here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> OBJ_TechAsst_FK
        {
            get { return _OBJ_TechAsst_FK; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_TechAsst_FK");
                    _OBJ_TechAsst_FK = StructuralObject.SetValidValue(value, "OBJ_TechAsst_FK");
                    ReportPropertyChanged("OBJ_TechAsst_FK");
                }
            }
        }
        private Nullable<global::System.Guid> _OBJ_TechAsst_FK;

        /// <summary>
        /// OBJ_Property_REF is a nullable Guid with no navigation property. Nothing in this class
        /// validates or loads what it refers to.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> OBJ_Property_REF
        {
            get { return _OBJ_Property_REF; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Property_REF");
                    _OBJ_Property_REF = StructuralObject.SetValidValue(value, "OBJ_Property_REF");
                    ReportPropertyChanged("OBJ_Property_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _OBJ_Property_REF;

        /// <summary>
        /// OBJ_Section_REF is a Guid column of the same SECTION entity type, but no navigation
        /// property uses it, so it is not checked against OBJ_PK of any row.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> OBJ_Section_REF
        {
            get { return _OBJ_Section_REF; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Section_REF");
                    _OBJ_Section_REF = StructuralObject.SetValidValue(value, "OBJ_Section_REF");
                    ReportPropertyChanged("OBJ_Section_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _OBJ_Section_REF;

        /// <summary>
        /// String properties in SECTION pass true as isNullable to SetValidValue, so null is
        /// accepted. Empty strings and strings with surrounding spaces are stored as given.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Key
        {
            get { return _OBJ_Key; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Key");
                    // The name passed here must stay identical to the property name. The change
                    // tracker finds the member by this string.
                    _OBJ_Key = StructuralObject.SetValidValue(value, true, "OBJ_Key");
                    ReportPropertyChanged("OBJ_Key");
                }
            }
        }
        private global::System.String _OBJ_Key;

        /// <summary>
        /// OBJ_Type is free text to this class. Nothing here checks it against a list of allowed
        /// values.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Type
        {
            get { return _OBJ_Type; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Type");
                    _OBJ_Type = StructuralObject.SetValidValue(value, true, "OBJ_Type");
                    ReportPropertyChanged("OBJ_Type");
                }
            }
        }
        private global::System.String _OBJ_Type;

        /// <summary>
        /// OBJ_Zone is stored verbatim, with no case normalisation, so "A1" and "a1" are two
        /// different values in memory.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Zone
        {
            get { return _OBJ_Zone; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Zone");
                    _OBJ_Zone = StructuralObject.SetValidValue(value, true, "OBJ_Zone");
                    ReportPropertyChanged("OBJ_Zone");
                }
            }
        }
        private global::System.String _OBJ_Zone;

        /// <summary>
        /// OBJ_SubZone is not checked against OBJ_Zone. Each string is set independently.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_SubZone
        {
            get { return _OBJ_SubZone; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_SubZone");
                    _OBJ_SubZone = StructuralObject.SetValidValue(value, true, "OBJ_SubZone");
                    ReportPropertyChanged("OBJ_SubZone");
                }
            }
        }
        private global::System.String _OBJ_SubZone;

        /// <summary>
        /// OBJ_Network accepts null and any text. No length limit is checked in the setter.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Network
        {
            get { return _OBJ_Network; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Network");
                    _OBJ_Network = StructuralObject.SetValidValue(value, true, "OBJ_Network");
                    ReportPropertyChanged("OBJ_Network");
                }
            }
        }
        private global::System.String _OBJ_Network;

        /// <summary>
        /// OBJ_Group is a string, and OBJ_GroupNo further down is a separate string. Nothing in
        /// this class ties the two together.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Group
        {
            get { return _OBJ_Group; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Group");
                    _OBJ_Group = StructuralObject.SetValidValue(value, true, "OBJ_Group");
                    ReportPropertyChanged("OBJ_Group");
                }
            }
        }
        private global::System.String _OBJ_Group;

        /// <summary>
        /// OBJ_PLRSuffix is stored as given. This class does not append it to, or derive it from,
        /// any other key.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_PLRSuffix
        {
            get { return _OBJ_PLRSuffix; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_PLRSuffix");
                    _OBJ_PLRSuffix = StructuralObject.SetValidValue(value, true, "OBJ_PLRSuffix");
                    ReportPropertyChanged("OBJ_PLRSuffix");
                }
            }
        }
        private global::System.String _OBJ_PLRSuffix;

        /// <summary>
        /// OBJ_OldKey is independent of OBJ_Key. Changing OBJ_Key does not copy the previous value
        /// here; a caller would have to assign it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_OldKey
        {
            get { return _OBJ_OldKey; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_OldKey");
                    _OBJ_OldKey = StructuralObject.SetValidValue(value, true, "OBJ_OldKey");
                    ReportPropertyChanged("OBJ_OldKey");
                }
            }
        }
        private global::System.String _OBJ_OldKey;

        /// <summary>
        /// OBJ_Number is a string, not a number type, so "007" and "7" are different values and
        /// string ordering applies when sorting.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Number
        {
            get { return _OBJ_Number; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Number");
                    _OBJ_Number = StructuralObject.SetValidValue(value, true, "OBJ_Number");
                    ReportPropertyChanged("OBJ_Number");
                }
            }
        }
        private global::System.String _OBJ_Number;

        /// <summary>
        /// OBJ_State accepts any text or null. Every assignment, even of the same value, is
        /// reported to the tracker.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_State
        {
            get { return _OBJ_State; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_State");
                    _OBJ_State = StructuralObject.SetValidValue(value, true, "OBJ_State");
                    ReportPropertyChanged("OBJ_State");
                }
            }
        }
        private global::System.String _OBJ_State;

        /// <summary>
        /// OBJ_AssetNumber is a string. No uniqueness is checked in this class, so two sections may
        /// hold the same value.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_AssetNumber
        {
            get { return _OBJ_AssetNumber; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_AssetNumber");
                    _OBJ_AssetNumber = StructuralObject.SetValidValue(value, true, "OBJ_AssetNumber");
                    ReportPropertyChanged("OBJ_AssetNumber");
                }
            }
        }
        private global::System.String _OBJ_AssetNumber;

        /// <summary>
        /// OBJ_Certificate is stored verbatim. Null and the empty string stay distinct.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Certificate
        {
            get { return _OBJ_Certificate; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Certificate");
                    _OBJ_Certificate = StructuralObject.SetValidValue(value, true, "OBJ_Certificate");
                    ReportPropertyChanged("OBJ_Certificate");
                }
            }
        }
        private global::System.String _OBJ_Certificate;

        /// <summary>
        /// OBJ_Importance is text rather than a number. Comparisons on it are string comparisons,
        /// so "10" sorts before "9".
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Importance
        {
            get { return _OBJ_Importance; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Importance");
                    _OBJ_Importance = StructuralObject.SetValidValue(value, true, "OBJ_Importance");
                    ReportPropertyChanged("OBJ_Importance");
                }
            }
        }
        private global::System.String _OBJ_Importance;

        /// <summary>
        /// Null OBJ_Length means no value and differs from 0m. Reading .Value when it is null
        /// throws InvalidOperationException.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OBJ_Length
        {
            get { return _OBJ_Length; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Length");
                    _OBJ_Length = StructuralObject.SetValidValue(value, "OBJ_Length");
                    ReportPropertyChanged("OBJ_Length");
                }
            }
        }
        private Nullable<global::System.Decimal> _OBJ_Length;

        /// <summary>
        /// OBJ_CMPLength is stored independently of OBJ_Length and OBJ_RealLength. Nothing in this
        /// class computes one from another.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OBJ_CMPLength
        {
            get { return _OBJ_CMPLength; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_CMPLength");
                    _OBJ_CMPLength = StructuralObject.SetValidValue(value, "OBJ_CMPLength");
                    ReportPropertyChanged("OBJ_CMPLength");
                }
            }
        }
        private Nullable<global::System.Decimal> _OBJ_CMPLength;

        /// <summary>
        /// OBJ_RealLength accepts any decimal, including negatives. No range is enforced here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OBJ_RealLength
        {
            get { return _OBJ_RealLength; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_RealLength");
                    _OBJ_RealLength = StructuralObject.SetValidValue(value, "OBJ_RealLength");
                    ReportPropertyChanged("OBJ_RealLength");
                }
            }
        }
        private Nullable<global::System.Decimal> _OBJ_RealLength;

        /// <summary>
        /// OBJ_LengthRef is a string and does not hold any of the decimal lengths. It is stored as
        /// given.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_LengthRef
        {
            get { return _OBJ_LengthRef; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_LengthRef");
                    _OBJ_LengthRef = StructuralObject.SetValidValue(value, true, "OBJ_LengthRef");
                    ReportPropertyChanged("OBJ_LengthRef");
                }
            }
        }
        private global::System.String _OBJ_LengthRef;

        /// <summary>
        /// OBJ_PropertyLine is a nullable decimal. Decimal keeps base-ten digits exactly, so 2.5m
        /// stays 2.5m with no binary rounding.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OBJ_PropertyLine
        {
            get { return _OBJ_PropertyLine; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_PropertyLine");
                    _OBJ_PropertyLine = StructuralObject.SetValidValue(value, "OBJ_PropertyLine");
                    ReportPropertyChanged("OBJ_PropertyLine");
                }
            }
        }
        private Nullable<global::System.Decimal> _OBJ_PropertyLine;

        /// <summary>
        /// OBJ_CleanOut is text, while OBJ_CleanOutRimInvert next to it is numeric. Nothing in this
        /// class links the two.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_CleanOut
        {
            get { return _OBJ_CleanOut; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_CleanOut");
                    _OBJ_CleanOut = StructuralObject.SetValidValue(value, true, "OBJ_CleanOut");
                    ReportPropertyChanged("OBJ_CleanOut");
                }
            }
        }
        private global::System.String _OBJ_CleanOut;

        /// <summary>
        /// OBJ_CleanOutRimInvert is independent of the node depth and invert values further down.
        /// No calculation uses it here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OBJ_CleanOutRimInvert
        {
            get { return _OBJ_CleanOutRimInvert; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_CleanOutRimInvert");
                    _OBJ_CleanOutRimInvert = StructuralObject.SetValidValue(value, "OBJ_CleanOutRimInvert");
                    ReportPropertyChanged("OBJ_CleanOutRimInvert");
                }
            }
        }
        private Nullable<global::System.Decimal> _OBJ_CleanOutRimInvert;

        /// <summary>
        /// OBJ_TapLocation is a nullable decimal with no range check. Zero and null remain
        /// different values.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OBJ_TapLocation
        {
            get { return _OBJ_TapLocation; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_TapLocation");
                    _OBJ_TapLocation = StructuralObject.SetValidValue(value, "OBJ_TapLocation");
                    ReportPropertyChanged("OBJ_TapLocation");
                }
            }
        }
        private Nullable<global::System.Decimal> _OBJ_TapLocation;

        /// <summary>
        /// OBJ_LibraryID holds any Int32 or null. Nothing in this class resolves it to another
        /// record.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> OBJ_LibraryID
        {
            get { return _OBJ_LibraryID; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_LibraryID");
                    _OBJ_LibraryID = StructuralObject.SetValidValue(value, "OBJ_LibraryID");
                    ReportPropertyChanged("OBJ_LibraryID");
                }
            }
        }
        private Nullable<global::System.Int32> _OBJ_LibraryID;

        /// <summary>
        /// OBJ_Shape is a string. OBJ_Shape_WKT and OBJ_Complex_Shape further down are separate
        /// strings that this class does not derive from it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Shape
        {
            get { return _OBJ_Shape; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Shape");
                    _OBJ_Shape = StructuralObject.SetValidValue(value, true, "OBJ_Shape");
                    ReportPropertyChanged("OBJ_Shape");
                }
            }
        }
        private global::System.String _OBJ_Shape;

        /// <summary>
        /// OBJ_Size1 to OBJ_Size4 are four independent nullable decimals. No ordering or relation
        /// among them is enforced, so OBJ_Size2 may exceed OBJ_Size1.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OBJ_Size1
        {
            get { return _OBJ_Size1; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Size1");
                    _OBJ_Size1 = StructuralObject.SetValidValue(value, "OBJ_Size1");
                    ReportPropertyChanged("OBJ_Size1");
                }
            }
        }
        private Nullable<global::System.Decimal> _OBJ_Size1;

        /// <summary>
        /// OBJ_Size2 can be null while OBJ_Size1 has a value, or the other way round. Each is set
        /// on its own.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OBJ_Size2
        {
            get { return _OBJ_Size2; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Size2");
                    _OBJ_Size2 = StructuralObject.SetValidValue(value, "OBJ_Size2");
                    ReportPropertyChanged("OBJ_Size2");
                }
            }
        }
        private Nullable<global::System.Decimal> _OBJ_Size2;

        /// <summary>
        /// OBJ_Size3 is tracked and reported like every other scalar. Writing it marks a tracked
        /// entity Modified.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OBJ_Size3
        {
            get { return _OBJ_Size3; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Size3");
                    _OBJ_Size3 = StructuralObject.SetValidValue(value, "OBJ_Size3");
                    ReportPropertyChanged("OBJ_Size3");
                }
            }
        }
        private Nullable<global::System.Decimal> _OBJ_Size3;

        /// <summary>
        /// OBJ_Size4 is the last of the four size values. No unit conversion happens here, whatever
        /// OBJ_Unit holds.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OBJ_Size4
        {
            get { return _OBJ_Size4; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Size4");
                    _OBJ_Size4 = StructuralObject.SetValidValue(value, "OBJ_Size4");
                    ReportPropertyChanged("OBJ_Size4");
                }
            }
        }
        private Nullable<global::System.Decimal> _OBJ_Size4;

        /// <summary>
        /// OBJ_Unit is a string. Nothing in this class applies it to the numeric values or converts
        /// them when it changes.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Unit
        {
            get { return _OBJ_Unit; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Unit");
                    _OBJ_Unit = StructuralObject.SetValidValue(value, true, "OBJ_Unit");
                    ReportPropertyChanged("OBJ_Unit");
                }
            }
        }
        private global::System.String _OBJ_Unit;

        /// <summary>
        /// OBJ_Profile is stored as given. It is not checked against OBJ_ProfileState.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Profile
        {
            get { return _OBJ_Profile; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Profile");
                    _OBJ_Profile = StructuralObject.SetValidValue(value, true, "OBJ_Profile");
                    ReportPropertyChanged("OBJ_Profile");
                }
            }
        }
        private global::System.String _OBJ_Profile;

        /// <summary>
        /// OBJ_ProfileState accepts null or any text. Assigning the same text again still raises
        /// both change reports.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_ProfileState
        {
            get { return _OBJ_ProfileState; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_ProfileState");
                    _OBJ_ProfileState = StructuralObject.SetValidValue(value, true, "OBJ_ProfileState");
                    ReportPropertyChanged("OBJ_ProfileState");
                }
            }
        }
        private global::System.String _OBJ_ProfileState;

        /// <summary>
        /// OBJ_Drainage is free text. No value list is enforced here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Drainage
        {
            get { return _OBJ_Drainage; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Drainage");
                    _OBJ_Drainage = StructuralObject.SetValidValue(value, true, "OBJ_Drainage");
                    ReportPropertyChanged("OBJ_Drainage");
                }
            }
        }
        private global::System.String _OBJ_Drainage;

        /// <summary>
        /// OBJ_DrainageArea is a string, unlike the OBJ_Area… decimals further down. No numeric
        /// interpretation happens.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_DrainageArea
        {
            get { return _OBJ_DrainageArea; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_DrainageArea");
                    _OBJ_DrainageArea = StructuralObject.SetValidValue(value, true, "OBJ_DrainageArea");
                    ReportPropertyChanged("OBJ_DrainageArea");
                }
            }
        }
        private global::System.String _OBJ_DrainageArea;

        /// <summary>
        /// OBJ_WasteWaterType is stored verbatim, with null allowed.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_WasteWaterType
        {
            get { return _OBJ_WasteWaterType; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_WasteWaterType");
                    _OBJ_WasteWaterType = StructuralObject.SetValidValue(value, true, "OBJ_WasteWaterType");
                    ReportPropertyChanged("OBJ_WasteWaterType");
                }
            }
        }
        private global::System.String _OBJ_WasteWaterType;

        /// <summary>
        /// OBJ_ForeignWater is a nullable decimal, while OBJ_GroundWater next to it is a string.
        /// The two are not related in this class.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OBJ_ForeignWater
        {
            get { return _OBJ_ForeignWater; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_ForeignWater");
                    _OBJ_ForeignWater = StructuralObject.SetValidValue(value, "OBJ_ForeignWater");
                    ReportPropertyChanged("OBJ_ForeignWater");
                }
            }
        }
        private Nullable<global::System.Decimal> _OBJ_ForeignWater;

        /// <summary>
        /// OBJ_GroundWater holds text, not a number. Any numeric use requires parsing by the
        /// caller.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_GroundWater
        {
            get { return _OBJ_GroundWater; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_GroundWater");
                    _OBJ_GroundWater = StructuralObject.SetValidValue(value, true, "OBJ_GroundWater");
                    ReportPropertyChanged("OBJ_GroundWater");
                }
            }
        }
        private global::System.String _OBJ_GroundWater;

        /// <summary>
        /// OBJ_SectionType is independent of OBJ_Type. Both are set separately.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_SectionType
        {
            get { return _OBJ_SectionType; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_SectionType");
                    _OBJ_SectionType = StructuralObject.SetValidValue(value, true, "OBJ_SectionType");
                    ReportPropertyChanged("OBJ_SectionType");
                }
            }
        }
        private global::System.String _OBJ_SectionType;

        /// <summary>
        /// OBJ_Situation is a plain string. The setter does not trim or validate it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Situation
        {
            get { return _OBJ_Situation; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Situation");
                    _OBJ_Situation = StructuralObject.SetValidValue(value, true, "OBJ_Situation");
                    ReportPropertyChanged("OBJ_Situation");
                }
            }
        }
        private global::System.String _OBJ_Situation;

        /// <summary>
        /// OBJ_Locality accepts null. Callers must handle null when reading it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Locality
        {
            get { return _OBJ_Locality; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Locality");
                    _OBJ_Locality = StructuralObject.SetValidValue(value, true, "OBJ_Locality");
                    ReportPropertyChanged("OBJ_Locality");
                }
            }
        }
        private global::System.String _OBJ_Locality;

        /// <summary>
        /// OBJ_Usage is stored as given. Changing it touches no other property.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Usage
        {
            get { return _OBJ_Usage; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Usage");
                    _OBJ_Usage = StructuralObject.SetValidValue(value, true, "OBJ_Usage");
                    ReportPropertyChanged("OBJ_Usage");
                }
            }
        }
        private global::System.String _OBJ_Usage;

        /// <summary>
        /// OBJ_System is a string column. Every write passes through SetValidValue with null
        /// allowed.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_System
        {
            get { return _OBJ_System; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_System");
                    _OBJ_System = StructuralObject.SetValidValue(value, true, "OBJ_System");
                    ReportPropertyChanged("OBJ_System");
                }
            }
        }
        private global::System.String _OBJ_System;

        /// <summary>
        /// OBJ_Ownership is free text. No lookup or validation happens here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Ownership
        {
            get { return _OBJ_Ownership; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Ownership");
                    _OBJ_Ownership = StructuralObject.SetValidValue(value, true, "OBJ_Ownership");
                    ReportPropertyChanged("OBJ_Ownership");
                }
            }
        }
        private global::System.String _OBJ_Ownership;

        /// <summary>
        /// OBJ_FlowDir is a nullable Int32. This class does not restrict it to any set of values,
        /// so any integer is accepted.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> OBJ_FlowDir
        {
            get { return _OBJ_FlowDir; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_FlowDir");
                    _OBJ_FlowDir = StructuralObject.SetValidValue(value, "OBJ_FlowDir");
                    ReportPropertyChanged("OBJ_FlowDir");
                }
            }
        }
        private Nullable<global::System.Int32> _OBJ_FlowDir;

        /// <summary>
        /// The location fields come in pairs, such as OBJ_CountryKey with OBJ_Country. Nothing in
        /// this class keeps a key and its text in step; each is assigned separately.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_CountryKey
        {
            get { return _OBJ_CountryKey; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_CountryKey");
                    _OBJ_CountryKey = StructuralObject.SetValidValue(value, true, "OBJ_CountryKey");
                    ReportPropertyChanged("OBJ_CountryKey");
                }
            }
        }
        private global::System.String _OBJ_CountryKey;

        /// <summary>
        /// OBJ_Country is stored independently of OBJ_CountryKey. Updating one leaves the other as
        /// it was.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Country
        {
            get { return _OBJ_Country; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Country");
                    _OBJ_Country = StructuralObject.SetValidValue(value, true, "OBJ_Country");
                    ReportPropertyChanged("OBJ_Country");
                }
            }
        }
        private global::System.String _OBJ_Country;

        /// <summary>
        /// OBJ_DistrictKey is not validated against OBJ_CountryKey or any other location key.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_DistrictKey
        {
            get { return _OBJ_DistrictKey; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_DistrictKey");
                    _OBJ_DistrictKey = StructuralObject.SetValidValue(value, true, "OBJ_DistrictKey");
                    ReportPropertyChanged("OBJ_DistrictKey");
                }
            }
        }
        private global::System.String _OBJ_DistrictKey;

        /// <summary>
        /// OBJ_District is set separately from OBJ_DistrictKey.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_District
        {
            get { return _OBJ_District; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_District");
                    _OBJ_District = StructuralObject.SetValidValue(value, true, "OBJ_District");
                    ReportPropertyChanged("OBJ_District");
                }
            }
        }
        private global::System.String _OBJ_District;

        /// <summary>
        /// OBJ_CommunityKey is a free string key. No lookup table is consulted here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_CommunityKey
        {
            get { return _OBJ_CommunityKey; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_CommunityKey");
                    _OBJ_CommunityKey = StructuralObject.SetValidValue(value, true, "OBJ_CommunityKey");
                    ReportPropertyChanged("OBJ_CommunityKey");
                }
            }
        }
        private global::System.String _OBJ_CommunityKey;

        /// <summary>
        /// OBJ_Community accepts null even when OBJ_CommunityKey has a value. No consistency check
        /// exists between them.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Community
        {
            get { return _OBJ_Community; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Community");
                    _OBJ_Community = StructuralObject.SetValidValue(value, true, "OBJ_Community");
                    ReportPropertyChanged("OBJ_Community");
                }
            }
        }
        private global::System.String _OBJ_Community;

        /// <summary>
        /// OBJ_CityKey is stored as given, with no case or whitespace normalisation.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_CityKey
        {
            get { return _OBJ_CityKey; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_CityKey");
                    _OBJ_CityKey = StructuralObject.SetValidValue(value, true, "OBJ_CityKey");
                    ReportPropertyChanged("OBJ_CityKey");
                }
            }
        }
        private global::System.String _OBJ_CityKey;

        /// <summary>
        /// OBJ_City and OBJ_CityKey are independent strings. Both must be assigned to change both.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_City
        {
            get { return _OBJ_City; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_City");
                    _OBJ_City = StructuralObject.SetValidValue(value, true, "OBJ_City");
                    ReportPropertyChanged("OBJ_City");
                }
            }
        }
        private global::System.String _OBJ_City;

        /// <summary>
        /// OBJ_StreetKey is stored verbatim. No uniqueness or format rule is enforced here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_StreetKey
        {
            get { return _OBJ_StreetKey; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_StreetKey");
                    _OBJ_StreetKey = StructuralObject.SetValidValue(value, true, "OBJ_StreetKey");
                    ReportPropertyChanged("OBJ_StreetKey");
                }
            }
        }
        private global::System.String _OBJ_StreetKey;

        /// <summary>
        /// OBJ_Street is free text, set independently of OBJ_StreetKey.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Street
        {
            get { return _OBJ_Street; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Street");
                    _OBJ_Street = StructuralObject.SetValidValue(value, true, "OBJ_Street");
                    ReportPropertyChanged("OBJ_Street");
                }
            }
        }
        private global::System.String _OBJ_Street;

        /// <summary>
        /// OBJ_DivisionKey accepts null or any string.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_DivisionKey
        {
            get { return _OBJ_DivisionKey; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_DivisionKey");
                    _OBJ_DivisionKey = StructuralObject.SetValidValue(value, true, "OBJ_DivisionKey");
                    ReportPropertyChanged("OBJ_DivisionKey");
                }
            }
        }
        private global::System.String _OBJ_DivisionKey;

        /// <summary>
        /// OBJ_Division is the last of the key and text location pairs. As with the others, nothing
        /// here synchronises it with its key.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Division
        {
            get { return _OBJ_Division; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Division");
                    _OBJ_Division = StructuralObject.SetValidValue(value, true, "OBJ_Division");
                    ReportPropertyChanged("OBJ_Division");
                }
            }
        }
        private global::System.String _OBJ_Division;

        /// <summary>
        /// OBJ_FromNode_REF is a nullable Guid with no navigation property, so the referenced node
        /// is neither loaded nor checked by this class.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> OBJ_FromNode_REF
        {
            get { return _OBJ_FromNode_REF; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_FromNode_REF");
                    _OBJ_FromNode_REF = StructuralObject.SetValidValue(value, "OBJ_FromNode_REF");
                    ReportPropertyChanged("OBJ_FromNode_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _OBJ_FromNode_REF;

        /// <summary>
        /// OBJ_FromNodeDepth and OBJ_FromNodeInvert are separate nullable decimals. Neither is
        /// computed from the other here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OBJ_FromNodeDepth
        {
            get { return _OBJ_FromNodeDepth; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_FromNodeDepth");
                    _OBJ_FromNodeDepth = StructuralObject.SetValidValue(value, "OBJ_FromNodeDepth");
                    ReportPropertyChanged("OBJ_FromNodeDepth");
                }
            }
        }
        private Nullable<global::System.Decimal> _OBJ_FromNodeDepth;

        /// <summary>
        /// OBJ_FromNodeInvert accepts any decimal value or null, with no range check.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OBJ_FromNodeInvert
        {
            get { return _OBJ_FromNodeInvert; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_FromNodeInvert");
                    _OBJ_FromNodeInvert = StructuralObject.SetValidValue(value, "OBJ_FromNodeInvert");
                    ReportPropertyChanged("OBJ_FromNodeInvert");
                }
            }
        }
        private Nullable<global::System.Decimal> _OBJ_FromNodeInvert;

        /// <summary>
        /// OBJ_ToNode_REF is not compared with OBJ_FromNode_REF, so both may hold the same Guid.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> OBJ_ToNode_REF
        {
            get { return _OBJ_ToNode_REF; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_ToNode_REF");
                    _OBJ_ToNode_REF = StructuralObject.SetValidValue(value, "OBJ_ToNode_REF");
                    ReportPropertyChanged("OBJ_ToNode_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _OBJ_ToNode_REF;

        /// <summary>
        /// OBJ_ToNodeDepth is independent of OBJ_FromNodeDepth. No slope or difference is derived
        /// in this class.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OBJ_ToNodeDepth
        {
            get { return _OBJ_ToNodeDepth; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_ToNodeDepth");
                    _OBJ_ToNodeDepth = StructuralObject.SetValidValue(value, "OBJ_ToNodeDepth");
                    ReportPropertyChanged("OBJ_ToNodeDepth");
                }
            }
        }
        private Nullable<global::System.Decimal> _OBJ_ToNodeDepth;

        /// <summary>
        /// OBJ_ToNodeInvert is stored as given. Nothing here uses it to compute OBJ_Inclination or
        /// OBJ_Declination.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OBJ_ToNodeInvert
        {
            get { return _OBJ_ToNodeInvert; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_ToNodeInvert");
                    _OBJ_ToNodeInvert = StructuralObject.SetValidValue(value, "OBJ_ToNodeInvert");
                    ReportPropertyChanged("OBJ_ToNodeInvert");
                }
            }
        }
        private Nullable<global::System.Decimal> _OBJ_ToNodeInvert;

        /// <summary>
        /// OBJ_GroundDistance is a nullable decimal. Null and 0m are distinct.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OBJ_GroundDistance
        {
            get { return _OBJ_GroundDistance; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_GroundDistance");
                    _OBJ_GroundDistance = StructuralObject.SetValidValue(value, "OBJ_GroundDistance");
                    ReportPropertyChanged("OBJ_GroundDistance");
                }
            }
        }
        private Nullable<global::System.Decimal> _OBJ_GroundDistance;

        /// <summary>
        /// OBJ_FromLocation_REF is a plain Guid reference with no relationship declared for it in
        /// this class.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> OBJ_FromLocation_REF
        {
            get { return _OBJ_FromLocation_REF; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_FromLocation_REF");
                    _OBJ_FromLocation_REF = StructuralObject.SetValidValue(value, "OBJ_FromLocation_REF");
                    ReportPropertyChanged("OBJ_FromLocation_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _OBJ_FromLocation_REF;

        /// <summary>
        /// OBJ_ToLocation_REF is set independently of OBJ_FromLocation_REF.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> OBJ_ToLocation_REF
        {
            get { return _OBJ_ToLocation_REF; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_ToLocation_REF");
                    _OBJ_ToLocation_REF = StructuralObject.SetValidValue(value, "OBJ_ToLocation_REF");
                    ReportPropertyChanged("OBJ_ToLocation_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _OBJ_ToLocation_REF;

        /// <summary>
        /// OBJ_FromPoint_REF, OBJ_MidPoint_REF and OBJ_ToPoint_REF are three unrelated nullable
        /// Guids to this class. No ordering or existence check applies.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> OBJ_FromPoint_REF
        {
            get { return _OBJ_FromPoint_REF; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_FromPoint_REF");
                    _OBJ_FromPoint_REF = StructuralObject.SetValidValue(value, "OBJ_FromPoint_REF");
                    ReportPropertyChanged("OBJ_FromPoint_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _OBJ_FromPoint_REF;

        /// <summary>
        /// OBJ_MidPoint_REF may be null while the other two point references are set.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> OBJ_MidPoint_REF
        {
            get { return _OBJ_MidPoint_REF; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_MidPoint_REF");
                    _OBJ_MidPoint_REF = StructuralObject.SetValidValue(value, "OBJ_MidPoint_REF");
                    ReportPropertyChanged("OBJ_MidPoint_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _OBJ_MidPoint_REF;

        /// <summary>
        /// OBJ_ToPoint_REF, like the other REF Guids, is resolved only by code outside this class.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> OBJ_ToPoint_REF
        {
            get { return _OBJ_ToPoint_REF; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_ToPoint_REF");
                    _OBJ_ToPoint_REF = StructuralObject.SetValidValue(value, "OBJ_ToPoint_REF");
                    ReportPropertyChanged("OBJ_ToPoint_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _OBJ_ToPoint_REF;

        /// <summary>
        /// OBJ_FromMap is a string stored verbatim.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_FromMap
        {
            get { return _OBJ_FromMap; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_FromMap");
                    _OBJ_FromMap = StructuralObject.SetValidValue(value, true, "OBJ_FromMap");
                    ReportPropertyChanged("OBJ_FromMap");
                }
            }
        }
        private global::System.String _OBJ_FromMap;

        /// <summary>
        /// OBJ_ToMap is independent of OBJ_FromMap.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_ToMap
        {
            get { return _OBJ_ToMap; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_ToMap");
                    _OBJ_ToMap = StructuralObject.SetValidValue(value, true, "OBJ_ToMap");
                    ReportPropertyChanged("OBJ_ToMap");
                }
            }
        }
        private global::System.String _OBJ_ToMap;

        /// <summary>
        /// OBJ_MidDepth is not derived from OBJ_FromNodeDepth or OBJ_ToNodeDepth. A midpoint value
        /// has to be assigned explicitly.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OBJ_MidDepth
        {
            get { return _OBJ_MidDepth; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_MidDepth");
                    _OBJ_MidDepth = StructuralObject.SetValidValue(value, "OBJ_MidDepth");
                    ReportPropertyChanged("OBJ_MidDepth");
                }
            }
        }
        private Nullable<global::System.Decimal> _OBJ_MidDepth;

        /// <summary>
        /// OBJ_VerticalDatum is a string. No numeric value is adjusted when it changes.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_VerticalDatum
        {
            get { return _OBJ_VerticalDatum; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_VerticalDatum");
                    _OBJ_VerticalDatum = StructuralObject.SetValidValue(value, true, "OBJ_VerticalDatum");
                    ReportPropertyChanged("OBJ_VerticalDatum");
                }
            }
        }
        private global::System.String _OBJ_VerticalDatum;

        /// <summary>
        /// OBJ_Catchment accepts null or any text.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Catchment
        {
            get { return _OBJ_Catchment; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Catchment");
                    _OBJ_Catchment = StructuralObject.SetValidValue(value, true, "OBJ_Catchment");
                    ReportPropertyChanged("OBJ_Catchment");
                }
            }
        }
        private global::System.String _OBJ_Catchment;

        /// <summary>
        /// OBJ_FloodArea is text, not an area number. It is stored as given.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_FloodArea
        {
            get { return _OBJ_FloodArea; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_FloodArea");
                    _OBJ_FloodArea = StructuralObject.SetValidValue(value, true, "OBJ_FloodArea");
                    ReportPropertyChanged("OBJ_FloodArea");
                }
            }
        }
        private global::System.String _OBJ_FloodArea;

        /// <summary>
        /// OBJ_ProtectionArea is free text, set independently of OBJ_Protection.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_ProtectionArea
        {
            get { return _OBJ_ProtectionArea; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_ProtectionArea");
                    _OBJ_ProtectionArea = StructuralObject.SetValidValue(value, true, "OBJ_ProtectionArea");
                    ReportPropertyChanged("OBJ_ProtectionArea");
                }
            }
        }
        private global::System.String _OBJ_ProtectionArea;

        /// <summary>
        /// OBJ_AreaFixed, OBJ_AreaRoof and OBJ_AreaTotal are three independent decimals.
        /// OBJ_AreaTotal is not computed as a sum here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OBJ_AreaFixed
        {
            get { return _OBJ_AreaFixed; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_AreaFixed");
                    _OBJ_AreaFixed = StructuralObject.SetValidValue(value, "OBJ_AreaFixed");
                    ReportPropertyChanged("OBJ_AreaFixed");
                }
            }
        }
        private Nullable<global::System.Decimal> _OBJ_AreaFixed;

        /// <summary>
        /// OBJ_AreaRoof may be larger than OBJ_AreaTotal; no check compares them.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OBJ_AreaRoof
        {
            get { return _OBJ_AreaRoof; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_AreaRoof");
                    _OBJ_AreaRoof = StructuralObject.SetValidValue(value, "OBJ_AreaRoof");
                    ReportPropertyChanged("OBJ_AreaRoof");
                }
            }
        }
        private Nullable<global::System.Decimal> _OBJ_AreaRoof;

        /// <summary>
        /// OBJ_AreaTotal is a stored value. If it should equal a sum, callers must compute and
        /// assign it themselves.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OBJ_AreaTotal
        {
            get { return _OBJ_AreaTotal; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_AreaTotal");
                    _OBJ_AreaTotal = StructuralObject.SetValidValue(value, "OBJ_AreaTotal");
                    ReportPropertyChanged("OBJ_AreaTotal");
                }
            }
        }
        private Nullable<global::System.Decimal> _OBJ_AreaTotal;

        /// <summary>
        /// OBJ_PipeType is a string with null allowed.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_PipeType
        {
            get { return _OBJ_PipeType; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_PipeType");
                    _OBJ_PipeType = StructuralObject.SetValidValue(value, true, "OBJ_PipeType");
                    ReportPropertyChanged("OBJ_PipeType");
                }
            }
        }
        private global::System.String _OBJ_PipeType;

        /// <summary>
        /// OBJ_PipeLength is separate from OBJ_Length, OBJ_CMPLength and OBJ_RealLength. This class
        /// does not reconcile them.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OBJ_PipeLength
        {
            get { return _OBJ_PipeLength; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_PipeLength");
                    _OBJ_PipeLength = StructuralObject.SetValidValue(value, "OBJ_PipeLength");
                    ReportPropertyChanged("OBJ_PipeLength");
                }
            }
        }
        private Nullable<global::System.Decimal> _OBJ_PipeLength;

        /// <summary>
        /// OBJ_PipeHeightOrDia is a nullable decimal with no unit or range rule applied.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OBJ_PipeHeightOrDia
        {
            get { return _OBJ_PipeHeightOrDia; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_PipeHeightOrDia");
                    _OBJ_PipeHeightOrDia = StructuralObject.SetValidValue(value, "OBJ_PipeHeightOrDia");
                    ReportPropertyChanged("OBJ_PipeHeightOrDia");
                }
            }
        }
        private Nullable<global::System.Decimal> _OBJ_PipeHeightOrDia;

        /// <summary>
        /// OBJ_PipeJointLength is a string, unlike OBJ_PipeLength, so no numeric comparison
        /// applies.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_PipeJointLength
        {
            get { return _OBJ_PipeJointLength; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_PipeJointLength");
                    _OBJ_PipeJointLength = StructuralObject.SetValidValue(value, true, "OBJ_PipeJointLength");
                    ReportPropertyChanged("OBJ_PipeJointLength");
                }
            }
        }
        private global::System.String _OBJ_PipeJointLength;

        /// <summary>
        /// OBJ_PipeThickness accepts any decimal or null.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OBJ_PipeThickness
        {
            get { return _OBJ_PipeThickness; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_PipeThickness");
                    _OBJ_PipeThickness = StructuralObject.SetValidValue(value, "OBJ_PipeThickness");
                    ReportPropertyChanged("OBJ_PipeThickness");
                }
            }
        }
        private Nullable<global::System.Decimal> _OBJ_PipeThickness;

        /// <summary>
        /// OBJ_PipeCount is a nullable Int32. Zero and null are distinct, and negative values are
        /// not rejected here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> OBJ_PipeCount
        {
            get { return _OBJ_PipeCount; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_PipeCount");
                    _OBJ_PipeCount = StructuralObject.SetValidValue(value, "OBJ_PipeCount");
                    ReportPropertyChanged("OBJ_PipeCount");
                }
            }
        }
        private Nullable<global::System.Int32> _OBJ_PipeCount;

        /// <summary>
        /// OBJ_SpecialPipe is a nullable bool with three states. A test like OBJ_SpecialPipe ==
        /// true treats null the same as false, while OBJ_SpecialPipe == false does not match null.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> OBJ_SpecialPipe
        {
            get { return _OBJ_SpecialPipe; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_SpecialPipe");
                    _OBJ_SpecialPipe = StructuralObject.SetValidValue(value, "OBJ_SpecialPipe");
                    ReportPropertyChanged("OBJ_SpecialPipe");
                }
            }
        }
        private Nullable<global::System.Boolean> _OBJ_SpecialPipe;

        /// <summary>
        /// OBJ_Steep has the same three-state behaviour. Null is neither true nor false.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> OBJ_Steep
        {
            get { return _OBJ_Steep; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Steep");
                    _OBJ_Steep = StructuralObject.SetValidValue(value, "OBJ_Steep");
                    ReportPropertyChanged("OBJ_Steep");
                }
            }
        }
        private Nullable<global::System.Boolean> _OBJ_Steep;

        /// <summary>
        /// OBJ_ConnectionType is free text, set independently of OBJ_ConnectionName.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_ConnectionType
        {
            get { return _OBJ_ConnectionType; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_ConnectionType");
                    _OBJ_ConnectionType = StructuralObject.SetValidValue(value, true, "OBJ_ConnectionType");
                    ReportPropertyChanged("OBJ_ConnectionType");
                }
            }
        }
        private global::System.String _OBJ_ConnectionType;

        /// <summary>
        /// OBJ_Fixing accepts null or any string.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Fixing
        {
            get { return _OBJ_Fixing; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Fixing");
                    _OBJ_Fixing = StructuralObject.SetValidValue(value, true, "OBJ_Fixing");
                    ReportPropertyChanged("OBJ_Fixing");
                }
            }
        }
        private global::System.String _OBJ_Fixing;

        /// <summary>
        /// OBJ_Control is a nullable Int64, covering values beyond the Int32 range. OBJ_SysControl
        /// further down is a separate Int64.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int64> OBJ_Control
        {
            get { return _OBJ_Control; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Control");
                    _OBJ_Control = StructuralObject.SetValidValue(value, "OBJ_Control");
                    ReportPropertyChanged("OBJ_Control");
                }
            }
        }
        private Nullable<global::System.Int64> _OBJ_Control;

        /// <summary>
        /// OBJ_ConnectionName is stored verbatim, with no uniqueness check.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_ConnectionName
        {
            get { return _OBJ_ConnectionName; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_ConnectionName");
                    _OBJ_ConnectionName = StructuralObject.SetValidValue(value, true, "OBJ_ConnectionName");
                    ReportPropertyChanged("OBJ_ConnectionName");
                }
            }
        }
        private global::System.String _OBJ_ConnectionName;

        /// <summary>
        /// OBJ_Material is independent of OBJ_MaterialBST further down. Neither is copied into the
        /// other.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Material
        {
            get { return _OBJ_Material; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Material");
                    _OBJ_Material = StructuralObject.SetValidValue(value, true, "OBJ_Material");
                    ReportPropertyChanged("OBJ_Material");
                }
            }
        }
        private global::System.String _OBJ_Material;

        /// <summary>
        /// OBJ_Protection is a string. Changing it does not touch OBJ_ProtectionMaterial.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Protection
        {
            get { return _OBJ_Protection; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Protection");
                    _OBJ_Protection = StructuralObject.SetValidValue(value, true, "OBJ_Protection");
                    ReportPropertyChanged("OBJ_Protection");
                }
            }
        }
        private global::System.String _OBJ_Protection;

        /// <summary>
        /// OBJ_ProtectionMaterial accepts null even when OBJ_Protection is set.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_ProtectionMaterial
        {
            get { return _OBJ_ProtectionMaterial; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_ProtectionMaterial");
                    _OBJ_ProtectionMaterial = StructuralObject.SetValidValue(value, true, "OBJ_ProtectionMaterial");
                    ReportPropertyChanged("OBJ_ProtectionMaterial");
                }
            }
        }
        private global::System.String _OBJ_ProtectionMaterial;

        /// <summary>
        /// OBJ_WaterLevelProtection is text, not a number.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_WaterLevelProtection
        {
            get { return _OBJ_WaterLevelProtection; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_WaterLevelProtection");
                    _OBJ_WaterLevelProtection = StructuralObject.SetValidValue(value, true, "OBJ_WaterLevelProtection");
                    ReportPropertyChanged("OBJ_WaterLevelProtection");
                }
            }
        }
        private global::System.String _OBJ_WaterLevelProtection;

        /// <summary>
        /// OBJ_WaterFlow is a nullable decimal with no range check. Negative values are accepted.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OBJ_WaterFlow
        {
            get { return _OBJ_WaterFlow; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_WaterFlow");
                    _OBJ_WaterFlow = StructuralObject.SetValidValue(value, "OBJ_WaterFlow");
                    ReportPropertyChanged("OBJ_WaterFlow");
                }
            }
        }
        private Nullable<global::System.Decimal> _OBJ_WaterFlow;

        /// <summary>
        /// OBJ_WaterConsumption is independent of OBJ_WaterFlow and of the inflow values.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OBJ_WaterConsumption
        {
            get { return _OBJ_WaterConsumption; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_WaterConsumption");
                    _OBJ_WaterConsumption = StructuralObject.SetValidValue(value, "OBJ_WaterConsumption");
                    ReportPropertyChanged("OBJ_WaterConsumption");
                }
            }
        }
        private Nullable<global::System.Decimal> _OBJ_WaterConsumption;

        /// <summary>
        /// OBJ_Lining is a string. OBJ_LiningType, OBJ_LiningMaterial and OBJ_LiningSelfSupporting
        /// are set separately and not cleared when it changes.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Lining
        {
            get { return _OBJ_Lining; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Lining");
                    _OBJ_Lining = StructuralObject.SetValidValue(value, true, "OBJ_Lining");
                    ReportPropertyChanged("OBJ_Lining");
                }
            }
        }
        private global::System.String _OBJ_Lining;

        /// <summary>
        /// OBJ_LiningType accepts any text or null.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_LiningType
        {
            get { return _OBJ_LiningType; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_LiningType");
                    _OBJ_LiningType = StructuralObject.SetValidValue(value, true, "OBJ_LiningType");
                    ReportPropertyChanged("OBJ_LiningType");
                }
            }
        }
        private global::System.String _OBJ_LiningType;

        /// <summary>
        /// OBJ_LiningMaterial is stored as given.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_LiningMaterial
        {
            get { return _OBJ_LiningMaterial; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_LiningMaterial");
                    _OBJ_LiningMaterial = StructuralObject.SetValidValue(value, true, "OBJ_LiningMaterial");
                    ReportPropertyChanged("OBJ_LiningMaterial");
                }
            }
        }
        private global::System.String _OBJ_LiningMaterial;

        /// <summary>
        /// OBJ_LiningSelfSupporting is a three-state nullable bool, so null must be handled
        /// separately from false.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> OBJ_LiningSelfSupporting
        {
            get { return _OBJ_LiningSelfSupporting; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_LiningSelfSupporting");
                    _OBJ_LiningSelfSupporting = StructuralObject.SetValidValue(value, "OBJ_LiningSelfSupporting");
                    ReportPropertyChanged("OBJ_LiningSelfSupporting");
                }
            }
        }
        private Nullable<global::System.Boolean> _OBJ_LiningSelfSupporting;

        /// <summary>
        /// OBJ_Storage is a string, not a quantity.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Storage
        {
            get { return _OBJ_Storage; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Storage");
                    _OBJ_Storage = StructuralObject.SetValidValue(value, true, "OBJ_Storage");
                    ReportPropertyChanged("OBJ_Storage");
                }
            }
        }
        private global::System.String _OBJ_Storage;

        /// <summary>
        /// OBJ_Rating is a nullable decimal. No scale or range is enforced in the setter.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OBJ_Rating
        {
            get { return _OBJ_Rating; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Rating");
                    _OBJ_Rating = StructuralObject.SetValidValue(value, "OBJ_Rating");
                    ReportPropertyChanged("OBJ_Rating");
                }
            }
        }
        private Nullable<global::System.Decimal> _OBJ_Rating;

        /// <summary>
        /// OBJ_RatedPressure is independent of OBJ_Rating.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OBJ_RatedPressure
        {
            get { return _OBJ_RatedPressure; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_RatedPressure");
                    _OBJ_RatedPressure = StructuralObject.SetValidValue(value, "OBJ_RatedPressure");
                    ReportPropertyChanged("OBJ_RatedPressure");
                }
            }
        }
        private Nullable<global::System.Decimal> _OBJ_RatedPressure;

        /// <summary>
        /// OBJ_PressTestProcess is free text.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_PressTestProcess
        {
            get { return _OBJ_PressTestProcess; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_PressTestProcess");
                    _OBJ_PressTestProcess = StructuralObject.SetValidValue(value, true, "OBJ_PressTestProcess");
                    ReportPropertyChanged("OBJ_PressTestProcess");
                }
            }
        }
        private global::System.String _OBJ_PressTestProcess;

        /// <summary>
        /// OBJ_Declination is stored, not computed. Nothing here derives it from node depths or
        /// inverts.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OBJ_Declination
        {
            get { return _OBJ_Declination; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Declination");
                    _OBJ_Declination = StructuralObject.SetValidValue(value, "OBJ_Declination");
                    ReportPropertyChanged("OBJ_Declination");
                }
            }
        }
        private Nullable<global::System.Decimal> _OBJ_Declination;

        /// <summary>
        /// OBJ_Surface is a string. The SECSOC surface values are decimals and unrelated to it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Surface
        {
            get { return _OBJ_Surface; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Surface");
                    _OBJ_Surface = StructuralObject.SetValidValue(value, true, "OBJ_Surface");
                    ReportPropertyChanged("OBJ_Surface");
                }
            }
        }
        private global::System.String _OBJ_Surface;

        /// <summary>
        /// OBJ_Coverage is a nullable decimal with no range check.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OBJ_Coverage
        {
            get { return _OBJ_Coverage; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Coverage");
                    _OBJ_Coverage = StructuralObject.SetValidValue(value, "OBJ_Coverage");
                    ReportPropertyChanged("OBJ_Coverage");
                }
            }
        }
        private Nullable<global::System.Decimal> _OBJ_Coverage;

        /// <summary>
        /// OBJ_SoilType is text, set independently of OBJ_SatSoilType.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_SoilType
        {
            get { return _OBJ_SoilType; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_SoilType");
                    _OBJ_SoilType = StructuralObject.SetValidValue(value, true, "OBJ_SoilType");
                    ReportPropertyChanged("OBJ_SoilType");
                }
            }
        }
        private global::System.String _OBJ_SoilType;

        /// <summary>
        /// OBJ_ChannelGully accepts null or any text.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_ChannelGully
        {
            get { return _OBJ_ChannelGully; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_ChannelGully");
                    _OBJ_ChannelGully = StructuralObject.SetValidValue(value, true, "OBJ_ChannelGully");
                    ReportPropertyChanged("OBJ_ChannelGully");
                }
            }
        }
        private global::System.String _OBJ_ChannelGully;

        /// <summary>
        /// OBJ_ChannelType is independent of OBJ_ChannelGully.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_ChannelType
        {
            get { return _OBJ_ChannelType; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_ChannelType");
                    _OBJ_ChannelType = StructuralObject.SetValidValue(value, true, "OBJ_ChannelType");
                    ReportPropertyChanged("OBJ_ChannelType");
                }
            }
        }
        private global::System.String _OBJ_ChannelType;

        /// <summary>
        /// OBJ_FrictionCoefficient and OBJ_RoughnessCoefficient are separate decimals. Neither is
        /// derived from the other here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OBJ_FrictionCoefficient
        {
            get { return _OBJ_FrictionCoefficient; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_FrictionCoefficient");
                    _OBJ_FrictionCoefficient = StructuralObject.SetValidValue(value, "OBJ_FrictionCoefficient");
                    ReportPropertyChanged("OBJ_FrictionCoefficient");
                }
            }
        }
        private Nullable<global::System.Decimal> _OBJ_FrictionCoefficient;

        /// <summary>
        /// OBJ_RoughnessCoefficient accepts any decimal or null.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OBJ_RoughnessCoefficient
        {
            get { return _OBJ_RoughnessCoefficient; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_RoughnessCoefficient");
                    _OBJ_RoughnessCoefficient = StructuralObject.SetValidValue(value, "OBJ_RoughnessCoefficient");
                    ReportPropertyChanged("OBJ_RoughnessCoefficient");
                }
            }
        }
        private Nullable<global::System.Decimal> _OBJ_RoughnessCoefficient;

        /// <summary>
        /// OBJ_ConstructionDate is a nullable DateTime. It is not kept in step with
        /// OBJ_ConstructionYearText, so the two can disagree.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> OBJ_ConstructionDate
        {
            get { return _OBJ_ConstructionDate; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_ConstructionDate");
                    _OBJ_ConstructionDate = StructuralObject.SetValidValue(value, "OBJ_ConstructionDate");
                    ReportPropertyChanged("OBJ_ConstructionDate");
                }
            }
        }
        private Nullable<global::System.DateTime> _OBJ_ConstructionDate;

        /// <summary>
        /// OBJ_ConstructionYearText is a string. No parsing into a date happens here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_ConstructionYearText
        {
            get { return _OBJ_ConstructionYearText; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_ConstructionYearText");
                    _OBJ_ConstructionYearText = StructuralObject.SetValidValue(value, true, "OBJ_ConstructionYearText");
                    ReportPropertyChanged("OBJ_ConstructionYearText");
                }
            }
        }
        private global::System.String _OBJ_ConstructionYearText;

        /// <summary>
        /// OBJ_StartupDate is not compared with OBJ_ConstructionDate, so an earlier startup than
        /// construction is accepted.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> OBJ_StartupDate
        {
            get { return _OBJ_StartupDate; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_StartupDate");
                    _OBJ_StartupDate = StructuralObject.SetValidValue(value, "OBJ_StartupDate");
                    ReportPropertyChanged("OBJ_StartupDate");
                }
            }
        }
        private Nullable<global::System.DateTime> _OBJ_StartupDate;

        /// <summary>
        /// OBJ_RenewDate is stored without time-zone conversion and without any ordering check
        /// against the other dates.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> OBJ_RenewDate
        {
            get { return _OBJ_RenewDate; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_RenewDate");
                    _OBJ_RenewDate = StructuralObject.SetValidValue(value, "OBJ_RenewDate");
                    ReportPropertyChanged("OBJ_RenewDate");
                }
            }
        }
        private Nullable<global::System.DateTime> _OBJ_RenewDate;

        /// <summary>
        /// OBJ_Population is a nullable Int32 with no lower bound enforced.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> OBJ_Population
        {
            get { return _OBJ_Population; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Population");
                    _OBJ_Population = StructuralObject.SetValidValue(value, "OBJ_Population");
                    ReportPropertyChanged("OBJ_Population");
                }
            }
        }
        private Nullable<global::System.Int32> _OBJ_Population;

        /// <summary>
        /// OBJ_TakeOffReference is a string reference, not a Guid. Nothing here resolves it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_TakeOffReference
        {
            get { return _OBJ_TakeOffReference; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_TakeOffReference");
                    _OBJ_TakeOffReference = StructuralObject.SetValidValue(value, true, "OBJ_TakeOffReference");
                    ReportPropertyChanged("OBJ_TakeOffReference");
                }
            }
        }
        private global::System.String _OBJ_TakeOffReference;

        /// <summary>
        /// OBJ_FinalCategory is free text.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_FinalCategory
        {
            get { return _OBJ_FinalCategory; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_FinalCategory");
                    _OBJ_FinalCategory = StructuralObject.SetValidValue(value, true, "OBJ_FinalCategory");
                    ReportPropertyChanged("OBJ_FinalCategory");
                }
            }
        }
        private global::System.String _OBJ_FinalCategory;

        /// <summary>
        /// OBJ_Criticality is text, so ordering by it is alphabetical, not numeric.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Criticality
        {
            get { return _OBJ_Criticality; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Criticality");
                    _OBJ_Criticality = StructuralObject.SetValidValue(value, true, "OBJ_Criticality");
                    ReportPropertyChanged("OBJ_Criticality");
                }
            }
        }
        private global::System.String _OBJ_Criticality;

        /// <summary>
        /// OBJ_JointingMethod accepts null or any string.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_JointingMethod
        {
            get { return _OBJ_JointingMethod; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_JointingMethod");
                    _OBJ_JointingMethod = StructuralObject.SetValidValue(value, true, "OBJ_JointingMethod");
                    ReportPropertyChanged("OBJ_JointingMethod");
                }
            }
        }
        private global::System.String _OBJ_JointingMethod;

        /// <summary>
        /// OBJ_CoatingMethod is stored as given.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_CoatingMethod
        {
            get { return _OBJ_CoatingMethod; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_CoatingMethod");
                    _OBJ_CoatingMethod = StructuralObject.SetValidValue(value, true, "OBJ_CoatingMethod");
                    ReportPropertyChanged("OBJ_CoatingMethod");
                }
            }
        }
        private global::System.String _OBJ_CoatingMethod;

        /// <summary>
        /// OBJ_AccessPoint is a string with no link to any other entity in this class.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_AccessPoint
        {
            get { return _OBJ_AccessPoint; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_AccessPoint");
                    _OBJ_AccessPoint = StructuralObject.SetValidValue(value, true, "OBJ_AccessPoint");
                    ReportPropertyChanged("OBJ_AccessPoint");
                }
            }
        }
        private global::System.String _OBJ_AccessPoint;

        /// <summary>
        /// The seven OBJ_Inflow… values are independent nullable decimals. No total is computed
        /// from them in this class.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OBJ_InflowDryWater
        {
            get { return _OBJ_InflowDryWater; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_InflowDryWater");
                    _OBJ_InflowDryWater = StructuralObject.SetValidValue(value, "OBJ_InflowDryWater");
                    ReportPropertyChanged("OBJ_InflowDryWater");
                }
            }
        }
        private Nullable<global::System.Decimal> _OBJ_InflowDryWater;

        /// <summary>
        /// OBJ_InflowForeignWater is unrelated to OBJ_ForeignWater; each is assigned separately.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OBJ_InflowForeignWater
        {
            get { return _OBJ_InflowForeignWater; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_InflowForeignWater");
                    _OBJ_InflowForeignWater = StructuralObject.SetValidValue(value, "OBJ_InflowForeignWater");
                    ReportPropertyChanged("OBJ_InflowForeignWater");
                }
            }
        }
        private Nullable<global::System.Decimal> _OBJ_InflowForeignWater;

        /// <summary>
        /// OBJ_InflowWasteWater accepts null, which differs from 0m in queries.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OBJ_InflowWasteWater
        {
            get { return _OBJ_InflowWasteWater; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_InflowWasteWater");
                    _OBJ_InflowWasteWater = StructuralObject.SetValidValue(value, "OBJ_InflowWasteWater");
                    ReportPropertyChanged("OBJ_InflowWasteWater");
                }
            }
        }
        private Nullable<global::System.Decimal> _OBJ_InflowWasteWater;

        /// <summary>
        /// OBJ_InflowIndustryWater has no range check, so negative values are stored.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OBJ_InflowIndustryWater
        {
            get { return _OBJ_InflowIndustryWater; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_InflowIndustryWater");
                    _OBJ_InflowIndustryWater = StructuralObject.SetValidValue(value, "OBJ_InflowIndustryWater");
                    ReportPropertyChanged("OBJ_InflowIndustryWater");
                }
            }
        }
        private Nullable<global::System.Decimal> _OBJ_InflowIndustryWater;

        /// <summary>
        /// OBJ_InflowRainWater follows the same pattern, with every write reported.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OBJ_InflowRainWater
        {
            get { return _OBJ_InflowRainWater; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_InflowRainWater");
                    _OBJ_InflowRainWater = StructuralObject.SetValidValue(value, "OBJ_InflowRainWater");
                    ReportPropertyChanged("OBJ_InflowRainWater");
                }
            }
        }
        private Nullable<global::System.Decimal> _OBJ_InflowRainWater;

        /// <summary>
        /// OBJ_InflowDomesticWater is not derived from OBJ_Population.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OBJ_InflowDomesticWater
        {
            get { return _OBJ_InflowDomesticWater; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_InflowDomesticWater");
                    _OBJ_InflowDomesticWater = StructuralObject.SetValidValue(value, "OBJ_InflowDomesticWater");
                    ReportPropertyChanged("OBJ_InflowDomesticWater");
                }
            }
        }
        private Nullable<global::System.Decimal> _OBJ_InflowDomesticWater;

        /// <summary>
        /// OBJ_InflowCraftWater is the last inflow value. As with the others, null means no value.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OBJ_InflowCraftWater
        {
            get { return _OBJ_InflowCraftWater; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_InflowCraftWater");
                    _OBJ_InflowCraftWater = StructuralObject.SetValidValue(value, "OBJ_InflowCraftWater");
                    ReportPropertyChanged("OBJ_InflowCraftWater");
                }
            }
        }
        private Nullable<global::System.Decimal> _OBJ_InflowCraftWater;

        /// <summary>
        /// OBJ_InspInterval is a nullable Int32. This class schedules nothing from it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> OBJ_InspInterval
        {
            get { return _OBJ_InspInterval; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_InspInterval");
                    _OBJ_InspInterval = StructuralObject.SetValidValue(value, "OBJ_InspInterval");
                    ReportPropertyChanged("OBJ_InspInterval");
                }
            }
        }
        private Nullable<global::System.Int32> _OBJ_InspInterval;

        /// <summary>
        /// OBJ_FlushInterval is independent of OBJ_InspInterval.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> OBJ_FlushInterval
        {
            get { return _OBJ_FlushInterval; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_FlushInterval");
                    _OBJ_FlushInterval = StructuralObject.SetValidValue(value, "OBJ_FlushInterval");
                    ReportPropertyChanged("OBJ_FlushInterval");
                }
            }
        }
        private Nullable<global::System.Int32> _OBJ_FlushInterval;

        /// <summary>
        /// OBJ_RepairCostFactor and OBJ_OverallCostFactor are stored, not computed. No cost is
        /// calculated here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OBJ_RepairCostFactor
        {
            get { return _OBJ_RepairCostFactor; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_RepairCostFactor");
                    _OBJ_RepairCostFactor = StructuralObject.SetValidValue(value, "OBJ_RepairCostFactor");
                    ReportPropertyChanged("OBJ_RepairCostFactor");
                }
            }
        }
        private Nullable<global::System.Decimal> _OBJ_RepairCostFactor;

        /// <summary>
        /// OBJ_OverallCostFactor accepts any decimal or null.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OBJ_OverallCostFactor
        {
            get { return _OBJ_OverallCostFactor; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_OverallCostFactor");
                    _OBJ_OverallCostFactor = StructuralObject.SetValidValue(value, "OBJ_OverallCostFactor");
                    ReportPropertyChanged("OBJ_OverallCostFactor");
                }
            }
        }
        private Nullable<global::System.Decimal> _OBJ_OverallCostFactor;

        /// <summary>
        /// OBJ_Measuring is a string, not a numeric measurement.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Measuring
        {
            get { return _OBJ_Measuring; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Measuring");
                    _OBJ_Measuring = StructuralObject.SetValidValue(value, true, "OBJ_Measuring");
                    ReportPropertyChanged("OBJ_Measuring");
                }
            }
        }
        private global::System.String _OBJ_Measuring;

        /// <summary>
        /// OBJ_RetainIncidence accepts null or any text.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_RetainIncidence
        {
            get { return _OBJ_RetainIncidence; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_RetainIncidence");
                    _OBJ_RetainIncidence = StructuralObject.SetValidValue(value, true, "OBJ_RetainIncidence");
                    ReportPropertyChanged("OBJ_RetainIncidence");
                }
            }
        }
        private global::System.String _OBJ_RetainIncidence;

        /// <summary>
        /// OBJ_AltCoord1 and OBJ_AltCoord2 are independent nullable decimals. Decimal stores the
        /// digits exactly, with no floating-point rounding.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OBJ_AltCoord1
        {
            get { return _OBJ_AltCoord1; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_AltCoord1");
                    _OBJ_AltCoord1 = StructuralObject.SetValidValue(value, "OBJ_AltCoord1");
                    ReportPropertyChanged("OBJ_AltCoord1");
                }
            }
        }
        private Nullable<global::System.Decimal> _OBJ_AltCoord1;

        /// <summary>
        /// OBJ_AltCoord2 can be set while OBJ_AltCoord1 is null, and the other way round.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OBJ_AltCoord2
        {
            get { return _OBJ_AltCoord2; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_AltCoord2");
                    _OBJ_AltCoord2 = StructuralObject.SetValidValue(value, "OBJ_AltCoord2");
                    ReportPropertyChanged("OBJ_AltCoord2");
                }
            }
        }
        private Nullable<global::System.Decimal> _OBJ_AltCoord2;

        /// <summary>
        /// OBJ_AltNode1 is a string, not a Guid reference like OBJ_FromNode_REF.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_AltNode1
        {
            get { return _OBJ_AltNode1; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_AltNode1");
                    _OBJ_AltNode1 = StructuralObject.SetValidValue(value, true, "OBJ_AltNode1");
                    ReportPropertyChanged("OBJ_AltNode1");
                }
            }
        }
        private global::System.String _OBJ_AltNode1;

        /// <summary>
        /// OBJ_AltNode2 is independent of OBJ_AltNode1.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_AltNode2
        {
            get { return _OBJ_AltNode2; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_AltNode2");
                    _OBJ_AltNode2 = StructuralObject.SetValidValue(value, true, "OBJ_AltNode2");
                    ReportPropertyChanged("OBJ_AltNode2");
                }
            }
        }
        private global::System.String _OBJ_AltNode2;

        /// <summary>
        /// OBJ_Distance is a nullable decimal, unrelated to OBJ_GroundDistance in this class.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OBJ_Distance
        {
            get { return _OBJ_Distance; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Distance");
                    _OBJ_Distance = StructuralObject.SetValidValue(value, "OBJ_Distance");
                    ReportPropertyChanged("OBJ_Distance");
                }
            }
        }
        private Nullable<global::System.Decimal> _OBJ_Distance;

        /// <summary>
        /// OBJ_Offset is separate from OBJ_FromOffset, OBJ_ToOffset and the two horizontal offsets
        /// further down.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OBJ_Offset
        {
            get { return _OBJ_Offset; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Offset");
                    _OBJ_Offset = StructuralObject.SetValidValue(value, "OBJ_Offset");
                    ReportPropertyChanged("OBJ_Offset");
                }
            }
        }
        private Nullable<global::System.Decimal> _OBJ_Offset;

        /// <summary>
        /// OBJ_ClockPos is a nullable decimal with no range restriction in the setter.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OBJ_ClockPos
        {
            get { return _OBJ_ClockPos; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_ClockPos");
                    _OBJ_ClockPos = StructuralObject.SetValidValue(value, "OBJ_ClockPos");
                    ReportPropertyChanged("OBJ_ClockPos");
                }
            }
        }
        private Nullable<global::System.Decimal> _OBJ_ClockPos;

        /// <summary>
        /// OBJ_AxialAngle accepts any decimal. No normalisation to a range is done here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OBJ_AxialAngle
        {
            get { return _OBJ_AxialAngle; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_AxialAngle");
                    _OBJ_AxialAngle = StructuralObject.SetValidValue(value, "OBJ_AxialAngle");
                    ReportPropertyChanged("OBJ_AxialAngle");
                }
            }
        }
        private Nullable<global::System.Decimal> _OBJ_AxialAngle;

        /// <summary>
        /// OBJ_TangentAngle is stored as given, independent of OBJ_AxialAngle.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OBJ_TangentAngle
        {
            get { return _OBJ_TangentAngle; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_TangentAngle");
                    _OBJ_TangentAngle = StructuralObject.SetValidValue(value, "OBJ_TangentAngle");
                    ReportPropertyChanged("OBJ_TangentAngle");
                }
            }
        }
        private Nullable<global::System.Decimal> _OBJ_TangentAngle;

        /// <summary>
        /// OBJ_TransformMatrix is a string. The setter does not parse or check its contents.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_TransformMatrix
        {
            get { return _OBJ_TransformMatrix; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_TransformMatrix");
                    _OBJ_TransformMatrix = StructuralObject.SetValidValue(value, true, "OBJ_TransformMatrix");
                    ReportPropertyChanged("OBJ_TransformMatrix");
                }
            }
        }
        private global::System.String _OBJ_TransformMatrix;

        /// <summary>
        /// OBJ_Shape_WKT is stored as plain text. No geometry validation happens in this class.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Shape_WKT
        {
            get { return _OBJ_Shape_WKT; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Shape_WKT");
                    _OBJ_Shape_WKT = StructuralObject.SetValidValue(value, true, "OBJ_Shape_WKT");
                    ReportPropertyChanged("OBJ_Shape_WKT");
                }
            }
        }
        private global::System.String _OBJ_Shape_WKT;

        /// <summary>
        /// OBJ_Complex_Shape is a separate string, not kept in step with OBJ_Shape_WKT.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Complex_Shape
        {
            get { return _OBJ_Complex_Shape; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Complex_Shape");
                    _OBJ_Complex_Shape = StructuralObject.SetValidValue(value, true, "OBJ_Complex_Shape");
                    ReportPropertyChanged("OBJ_Complex_Shape");
                }
            }
        }
        private global::System.String _OBJ_Complex_Shape;

        /// <summary>
        /// OBJ_Geo_ProcessDescription is free text.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Geo_ProcessDescription
        {
            get { return _OBJ_Geo_ProcessDescription; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Geo_ProcessDescription");
                    _OBJ_Geo_ProcessDescription = StructuralObject.SetValidValue(value, true, "OBJ_Geo_ProcessDescription");
                    ReportPropertyChanged("OBJ_Geo_ProcessDescription");
                }
            }
        }
        private global::System.String _OBJ_Geo_ProcessDescription;

        /// <summary>
        /// OBJ_Geo_ObjArt is a nullable Int32, while OBJ_Geo_ObjectType next to it is a string.
        /// They are set independently.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> OBJ_Geo_ObjArt
        {
            get { return _OBJ_Geo_ObjArt; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Geo_ObjArt");
                    _OBJ_Geo_ObjArt = StructuralObject.SetValidValue(value, "OBJ_Geo_ObjArt");
                    ReportPropertyChanged("OBJ_Geo_ObjArt");
                }
            }
        }
        private Nullable<global::System.Int32> _OBJ_Geo_ObjArt;

        /// <summary>
        /// OBJ_Geo_ObjectType accepts null or any text.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Geo_ObjectType
        {
            get { return _OBJ_Geo_ObjectType; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Geo_ObjectType");
                    _OBJ_Geo_ObjectType = StructuralObject.SetValidValue(value, true, "OBJ_Geo_ObjectType");
                    ReportPropertyChanged("OBJ_Geo_ObjectType");
                }
            }
        }
        private global::System.String _OBJ_Geo_ObjectType;

        /// <summary>
        /// OBJ_Geo_PositionAccuracy is text, not a number. Comparisons on it are string
        /// comparisons.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Geo_PositionAccuracy
        {
            get { return _OBJ_Geo_PositionAccuracy; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Geo_PositionAccuracy");
                    _OBJ_Geo_PositionAccuracy = StructuralObject.SetValidValue(value, true, "OBJ_Geo_PositionAccuracy");
                    ReportPropertyChanged("OBJ_Geo_PositionAccuracy");
                }
            }
        }
        private global::System.String _OBJ_Geo_PositionAccuracy;

        /// <summary>
        /// OBJ_Geo_HeightAccuracy is independent of OBJ_Geo_PositionAccuracy.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Geo_HeightAccuracy
        {
            get { return _OBJ_Geo_HeightAccuracy; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Geo_HeightAccuracy");
                    _OBJ_Geo_HeightAccuracy = StructuralObject.SetValidValue(value, true, "OBJ_Geo_HeightAccuracy");
                    ReportPropertyChanged("OBJ_Geo_HeightAccuracy");
                }
            }
        }
        private global::System.String _OBJ_Geo_HeightAccuracy;

        /// <summary>
        /// OBJ_Geo_Comment accepts any text, with no length check in the setter.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Geo_Comment
        {
            get { return _OBJ_Geo_Comment; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Geo_Comment");
                    _OBJ_Geo_Comment = StructuralObject.SetValidValue(value, true, "OBJ_Geo_Comment");
                    ReportPropertyChanged("OBJ_Geo_Comment");
                }
            }
        }
        private global::System.String _OBJ_Geo_Comment;

        /// <summary>
        /// The spare properties are typed by range: OBJ_Spare1 to OBJ_Spare10 are strings, 11 to 13
        /// nullable DateTimes, 14 to 16 nullable decimals and 17 to 20 nullable bools. A value must
        /// go to a spare of the matching type.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Spare1
        {
            get { return _OBJ_Spare1; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Spare1");
                    _OBJ_Spare1 = StructuralObject.SetValidValue(value, true, "OBJ_Spare1");
                    ReportPropertyChanged("OBJ_Spare1");
                }
            }
        }
        private global::System.String _OBJ_Spare1;

        /// <summary>
        /// OBJ_Spare2 is a nullable string like OBJ_Spare1, stored verbatim.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Spare2
        {
            get { return _OBJ_Spare2; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Spare2");
                    _OBJ_Spare2 = StructuralObject.SetValidValue(value, true, "OBJ_Spare2");
                    ReportPropertyChanged("OBJ_Spare2");
                }
            }
        }
        private global::System.String _OBJ_Spare2;

        /// <summary>
        /// OBJ_Spare3 accepts null or any text.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Spare3
        {
            get { return _OBJ_Spare3; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Spare3");
                    _OBJ_Spare3 = StructuralObject.SetValidValue(value, true, "OBJ_Spare3");
                    ReportPropertyChanged("OBJ_Spare3");
                }
            }
        }
        private global::System.String _OBJ_Spare3;

        /// <summary>
        /// OBJ_Spare4 follows the same string pattern. Every write is reported.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Spare4
        {
            get { return _OBJ_Spare4; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Spare4");
                    _OBJ_Spare4 = StructuralObject.SetValidValue(value, true, "OBJ_Spare4");
                    ReportPropertyChanged("OBJ_Spare4");
                }
            }
        }
        private global::System.String _OBJ_Spare4;

        /// <summary>
        /// OBJ_Spare5 has no length or content check.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Spare5
        {
            get { return _OBJ_Spare5; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Spare5");
                    _OBJ_Spare5 = StructuralObject.SetValidValue(value, true, "OBJ_Spare5");
                    ReportPropertyChanged("OBJ_Spare5");
                }
            }
        }
        private global::System.String _OBJ_Spare5;

        /// <summary>
        /// OBJ_Spare6 is independent of the other spares.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Spare6
        {
            get { return _OBJ_Spare6; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Spare6");
                    _OBJ_Spare6 = StructuralObject.SetValidValue(value, true, "OBJ_Spare6");
                    ReportPropertyChanged("OBJ_Spare6");
                }
            }
        }
        private global::System.String _OBJ_Spare6;

        /// <summary>
        /// OBJ_Spare7 is stored as given.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Spare7
        {
            get { return _OBJ_Spare7; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Spare7");
                    _OBJ_Spare7 = StructuralObject.SetValidValue(value, true, "OBJ_Spare7");
                    ReportPropertyChanged("OBJ_Spare7");
                }
            }
        }
        private global::System.String _OBJ_Spare7;

        /// <summary>
        /// OBJ_Spare8 accepts the empty string, which stays distinct from null.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Spare8
        {
            get { return _OBJ_Spare8; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Spare8");
                    _OBJ_Spare8 = StructuralObject.SetValidValue(value, true, "OBJ_Spare8");
                    ReportPropertyChanged("OBJ_Spare8");
                }
            }
        }
        private global::System.String _OBJ_Spare8;

        /// <summary>
        /// OBJ_Spare9 is a nullable string.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Spare9
        {
            get { return _OBJ_Spare9; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Spare9");
                    _OBJ_Spare9 = StructuralObject.SetValidValue(value, true, "OBJ_Spare9");
                    ReportPropertyChanged("OBJ_Spare9");
                }
            }
        }
        private global::System.String _OBJ_Spare9;

        /// <summary>
        /// OBJ_Spare10 is the last string spare. OBJ_Spare11 changes type to DateTime.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Spare10
        {
            get { return _OBJ_Spare10; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Spare10");
                    _OBJ_Spare10 = StructuralObject.SetValidValue(value, true, "OBJ_Spare10");
                    ReportPropertyChanged("OBJ_Spare10");
                }
            }
        }
        private global::System.String _OBJ_Spare10;

        /// <summary>
        /// OBJ_Spare11 is a nullable DateTime. The setter does no time-zone conversion.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> OBJ_Spare11
        {
            get { return _OBJ_Spare11; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Spare11");
                    _OBJ_Spare11 = StructuralObject.SetValidValue(value, "OBJ_Spare11");
                    ReportPropertyChanged("OBJ_Spare11");
                }
            }
        }
        private Nullable<global::System.DateTime> _OBJ_Spare11;

        /// <summary>
        /// OBJ_Spare12 is a DateTime spare, independent of OBJ_Spare11.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> OBJ_Spare12
        {
            get { return _OBJ_Spare12; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Spare12");
                    _OBJ_Spare12 = StructuralObject.SetValidValue(value, "OBJ_Spare12");
                    ReportPropertyChanged("OBJ_Spare12");
                }
            }
        }
        private Nullable<global::System.DateTime> _OBJ_Spare12;

        /// <summary>
        /// OBJ_Spare13 is the last DateTime spare. OBJ_Spare14 is a decimal.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> OBJ_Spare13
        {
            get { return _OBJ_Spare13; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Spare13");
                    _OBJ_Spare13 = StructuralObject.SetValidValue(value, "OBJ_Spare13");
                    ReportPropertyChanged("OBJ_Spare13");
                }
            }
        }
        private Nullable<global::System.DateTime> _OBJ_Spare13;

        /// <summary>
        /// OBJ_Spare14 is a nullable decimal, where null and 0m differ.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OBJ_Spare14
        {
            get { return _OBJ_Spare14; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Spare14");
                    _OBJ_Spare14 = StructuralObject.SetValidValue(value, "OBJ_Spare14");
                    ReportPropertyChanged("OBJ_Spare14");
                }
            }
        }
        private Nullable<global::System.Decimal> _OBJ_Spare14;

        /// <summary>
        /// OBJ_Spare15 accepts any decimal or null.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OBJ_Spare15
        {
            get { return _OBJ_Spare15; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Spare15");
                    _OBJ_Spare15 = StructuralObject.SetValidValue(value, "OBJ_Spare15");
                    ReportPropertyChanged("OBJ_Spare15");
                }
            }
        }
        private Nullable<global::System.Decimal> _OBJ_Spare15;

        /// <summary>
        /// OBJ_Spare16 is the last decimal spare. From OBJ_Spare17 on, the spares are nullable
        /// bools.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OBJ_Spare16
        {
            get { return _OBJ_Spare16; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Spare16");
                    _OBJ_Spare16 = StructuralObject.SetValidValue(value, "OBJ_Spare16");
                    ReportPropertyChanged("OBJ_Spare16");
                }
            }
        }
        private Nullable<global::System.Decimal> _OBJ_Spare16;

        /// <summary>
        /// OBJ_Spare17 is a three-state bool. Null is neither true nor false.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> OBJ_Spare17
        {
            get { return _OBJ_Spare17; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Spare17");
                    _OBJ_Spare17 = StructuralObject.SetValidValue(value, "OBJ_Spare17");
                    ReportPropertyChanged("OBJ_Spare17");
                }
            }
        }
        private Nullable<global::System.Boolean> _OBJ_Spare17;

        /// <summary>
        /// OBJ_Spare18 follows the same three-state rule.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> OBJ_Spare18
        {
            get { return _OBJ_Spare18; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Spare18");
                    _OBJ_Spare18 = StructuralObject.SetValidValue(value, "OBJ_Spare18");
                    ReportPropertyChanged("OBJ_Spare18");
                }
            }
        }
        private Nullable<global::System.Boolean> _OBJ_Spare18;

        /// <summary>
        /// OBJ_Spare19 is independent of the other bool spares.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> OBJ_Spare19
        {
            get { return _OBJ_Spare19; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Spare19");
                    _OBJ_Spare19 = StructuralObject.SetValidValue(value, "OBJ_Spare19");
                    ReportPropertyChanged("OBJ_Spare19");
                }
            }
        }
        private Nullable<global::System.Boolean> _OBJ_Spare19;

        /// <summary>
        /// OBJ_Spare20 is the last spare, a nullable bool.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> OBJ_Spare20
        {
            get { return _OBJ_Spare20; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Spare20");
                    _OBJ_Spare20 = StructuralObject.SetValidValue(value, "OBJ_Spare20");
                    ReportPropertyChanged("OBJ_Spare20");
                }
            }
        }
        private Nullable<global::System.Boolean> _OBJ_Spare20;

        /// <summary>
        /// OBJ_FunctionMask is stored as a plain nullable Int32. No bit values are defined or
        /// checked in this class.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> OBJ_FunctionMask
        {
            get { return _OBJ_FunctionMask; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_FunctionMask");
                    _OBJ_FunctionMask = StructuralObject.SetValidValue(value, "OBJ_FunctionMask");
                    ReportPropertyChanged("OBJ_FunctionMask");
                }
            }
        }
        private Nullable<global::System.Int32> _OBJ_FunctionMask;

        /// <summary>
        /// OBJ_Memo accepts null or any text, with no length check.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Memo
        {
            get { return _OBJ_Memo; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Memo");
                    _OBJ_Memo = StructuralObject.SetValidValue(value, true, "OBJ_Memo");
                    ReportPropertyChanged("OBJ_Memo");
                }
            }
        }
        private global::System.String _OBJ_Memo;

        /// <summary>
        /// OBJ_DataState is free text. Assigning it does not change the entity's tracking state
        /// beyond marking this member modified.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_DataState
        {
            get { return _OBJ_DataState; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_DataState");
                    _OBJ_DataState = StructuralObject.SetValidValue(value, true, "OBJ_DataState");
                    ReportPropertyChanged("OBJ_DataState");
                }
            }
        }
        private global::System.String _OBJ_DataState;

        /// <summary>
        /// OBJ_Inclination is a stored decimal, not computed from depths or lengths here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OBJ_Inclination
        {
            get { return _OBJ_Inclination; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Inclination");
                    _OBJ_Inclination = StructuralObject.SetValidValue(value, "OBJ_Inclination");
                    ReportPropertyChanged("OBJ_Inclination");
                }
            }
        }
        private Nullable<global::System.Decimal> _OBJ_Inclination;

        /// <summary>
        /// OBJ_Difficulty is text rather than a number.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Difficulty
        {
            get { return _OBJ_Difficulty; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Difficulty");
                    _OBJ_Difficulty = StructuralObject.SetValidValue(value, true, "OBJ_Difficulty");
                    ReportPropertyChanged("OBJ_Difficulty");
                }
            }
        }
        private global::System.String _OBJ_Difficulty;

        /// <summary>
        /// OBJ_GroupNo is a string, so "02" and "2" are different values.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_GroupNo
        {
            get { return _OBJ_GroupNo; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_GroupNo");
                    _OBJ_GroupNo = StructuralObject.SetValidValue(value, true, "OBJ_GroupNo");
                    ReportPropertyChanged("OBJ_GroupNo");
                }
            }
        }
        private global::System.String _OBJ_GroupNo;

        /// <summary>
        /// OBJ_SatType is stored as given.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_SatType
        {
            get { return _OBJ_SatType; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_SatType");
                    _OBJ_SatType = StructuralObject.SetValidValue(value, true, "OBJ_SatType");
                    ReportPropertyChanged("OBJ_SatType");
                }
            }
        }
        private global::System.String _OBJ_SatType;

        /// <summary>
        /// OBJ_SatSoilType is independent of OBJ_SoilType.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_SatSoilType
        {
            get { return _OBJ_SatSoilType; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_SatSoilType");
                    _OBJ_SatSoilType = StructuralObject.SetValidValue(value, true, "OBJ_SatSoilType");
                    ReportPropertyChanged("OBJ_SatSoilType");
                }
            }
        }
        private global::System.String _OBJ_SatSoilType;

        /// <summary>
        /// OBJ_WorkGroup accepts null or any text.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_WorkGroup
        {
            get { return _OBJ_WorkGroup; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_WorkGroup");
                    _OBJ_WorkGroup = StructuralObject.SetValidValue(value, true, "OBJ_WorkGroup");
                    ReportPropertyChanged("OBJ_WorkGroup");
                }
            }
        }
        private global::System.String _OBJ_WorkGroup;

        /// <summary>
        /// OBJ_GAEBStatus, OBJ_MERGEStatus and OBJ_WORKStatus are three independent status strings.
        /// No transition rules are enforced here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_GAEBStatus
        {
            get { return _OBJ_GAEBStatus; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_GAEBStatus");
                    _OBJ_GAEBStatus = StructuralObject.SetValidValue(value, true, "OBJ_GAEBStatus");
                    ReportPropertyChanged("OBJ_GAEBStatus");
                }
            }
        }
        private global::System.String _OBJ_GAEBStatus;

        /// <summary>
        /// OBJ_MERGEStatus is stored verbatim. Any value can replace any other.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_MERGEStatus
        {
            get { return _OBJ_MERGEStatus; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_MERGEStatus");
                    _OBJ_MERGEStatus = StructuralObject.SetValidValue(value, true, "OBJ_MERGEStatus");
                    ReportPropertyChanged("OBJ_MERGEStatus");
                }
            }
        }
        private global::System.String _OBJ_MERGEStatus;

        /// <summary>
        /// OBJ_WORKStatus is set separately from the other two status strings.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_WORKStatus
        {
            get { return _OBJ_WORKStatus; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_WORKStatus");
                    _OBJ_WORKStatus = StructuralObject.SetValidValue(value, true, "OBJ_WORKStatus");
                    ReportPropertyChanged("OBJ_WORKStatus");
                }
            }
        }
        private global::System.String _OBJ_WORKStatus;

        /// <summary>
        /// OBJ_ClientKey is a free string. No uniqueness is checked here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_ClientKey
        {
            get { return _OBJ_ClientKey; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_ClientKey");
                    _OBJ_ClientKey = StructuralObject.SetValidValue(value, true, "OBJ_ClientKey");
                    ReportPropertyChanged("OBJ_ClientKey");
                }
            }
        }
        private global::System.String _OBJ_ClientKey;

        /// <summary>
        /// OBJ_Outfall is a string, not a bool, so any text is accepted.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Outfall
        {
            get { return _OBJ_Outfall; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Outfall");
                    _OBJ_Outfall = StructuralObject.SetValidValue(value, true, "OBJ_Outfall");
                    ReportPropertyChanged("OBJ_Outfall");
                }
            }
        }
        private global::System.String _OBJ_Outfall;

        /// <summary>
        /// OBJ_Perforated is text, unlike the bool-typed OBJ_SpecialPipe.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Perforated
        {
            get { return _OBJ_Perforated; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Perforated");
                    _OBJ_Perforated = StructuralObject.SetValidValue(value, true, "OBJ_Perforated");
                    ReportPropertyChanged("OBJ_Perforated");
                }
            }
        }
        private global::System.String _OBJ_Perforated;

        /// <summary>
        /// OBJ_Porous is a nullable string.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Porous
        {
            get { return _OBJ_Porous; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Porous");
                    _OBJ_Porous = StructuralObject.SetValidValue(value, true, "OBJ_Porous");
                    ReportPropertyChanged("OBJ_Porous");
                }
            }
        }
        private global::System.String _OBJ_Porous;

        /// <summary>
        /// OBJ_LandOwner is stored verbatim.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_LandOwner
        {
            get { return _OBJ_LandOwner; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_LandOwner");
                    _OBJ_LandOwner = StructuralObject.SetValidValue(value, true, "OBJ_LandOwner");
                    ReportPropertyChanged("OBJ_LandOwner");
                }
            }
        }
        private global::System.String _OBJ_LandOwner;

        /// <summary>
        /// OBJ_FlowCertainty is independent of OBJ_FlowDir.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_FlowCertainty
        {
            get { return _OBJ_FlowCertainty; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_FlowCertainty");
                    _OBJ_FlowCertainty = StructuralObject.SetValidValue(value, true, "OBJ_FlowCertainty");
                    ReportPropertyChanged("OBJ_FlowCertainty");
                }
            }
        }
        private global::System.String _OBJ_FlowCertainty;

        /// <summary>
        /// OBJ_ConnectionCertainty accepts null or any text.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_ConnectionCertainty
        {
            get { return _OBJ_ConnectionCertainty; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_ConnectionCertainty");
                    _OBJ_ConnectionCertainty = StructuralObject.SetValidValue(value, true, "OBJ_ConnectionCertainty");
                    ReportPropertyChanged("OBJ_ConnectionCertainty");
                }
            }
        }
        private global::System.String _OBJ_ConnectionCertainty;

        /// <summary>
        /// OBJ_RouteNumber is a string despite its name, so ordering on it is alphabetical.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_RouteNumber
        {
            get { return _OBJ_RouteNumber; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_RouteNumber");
                    _OBJ_RouteNumber = StructuralObject.SetValidValue(value, true, "OBJ_RouteNumber");
                    ReportPropertyChanged("OBJ_RouteNumber");
                }
            }
        }
        private global::System.String _OBJ_RouteNumber;

        /// <summary>
        /// OBJ_SectionID is a string, independent of the Guid key OBJ_PK and of OBJ_Key.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_SectionID
        {
            get { return _OBJ_SectionID; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_SectionID");
                    _OBJ_SectionID = StructuralObject.SetValidValue(value, true, "OBJ_SectionID");
                    ReportPropertyChanged("OBJ_SectionID");
                }
            }
        }
        private global::System.String _OBJ_SectionID;

        /// <summary>
        /// OBJ_SectionName is not checked for uniqueness.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_SectionName
        {
            get { return _OBJ_SectionName; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_SectionName");
                    _OBJ_SectionName = StructuralObject.SetValidValue(value, true, "OBJ_SectionName");
                    ReportPropertyChanged("OBJ_SectionName");
                }
            }
        }
        private global::System.String _OBJ_SectionName;

        /// <summary>
        /// OBJ_SewerID is a string, set independently of OBJ_SewerName.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_SewerID
        {
            get { return _OBJ_SewerID; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_SewerID");
                    _OBJ_SewerID = StructuralObject.SetValidValue(value, true, "OBJ_SewerID");
                    ReportPropertyChanged("OBJ_SewerID");
                }
            }
        }
        private global::System.String _OBJ_SewerID;

        /// <summary>
        /// OBJ_SewerName accepts null or any text.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_SewerName
        {
            get { return _OBJ_SewerName; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_SewerName");
                    _OBJ_SewerName = StructuralObject.SetValidValue(value, true, "OBJ_SewerName");
                    ReportPropertyChanged("OBJ_SewerName");
                }
            }
        }
        private global::System.String _OBJ_SewerName;

        /// <summary>
        /// OBJ_BuildingID is a string, not a Guid reference.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_BuildingID
        {
            get { return _OBJ_BuildingID; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_BuildingID");
                    _OBJ_BuildingID = StructuralObject.SetValidValue(value, true, "OBJ_BuildingID");
                    ReportPropertyChanged("OBJ_BuildingID");
                }
            }
        }
        private global::System.String _OBJ_BuildingID;

        /// <summary>
        /// The four connection-point strings, name and ID for each end, are set independently. This
        /// class does not tie them to the node or point REF Guids.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_FromConnectionPointName
        {
            get { return _OBJ_FromConnectionPointName; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_FromConnectionPointName");
                    _OBJ_FromConnectionPointName = StructuralObject.SetValidValue(value, true, "OBJ_FromConnectionPointName");
                    ReportPropertyChanged("OBJ_FromConnectionPointName");
                }
            }
        }
        private global::System.String _OBJ_FromConnectionPointName;

        /// <summary>
        /// OBJ_FromConnectionPointID is stored verbatim.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_FromConnectionPointID
        {
            get { return _OBJ_FromConnectionPointID; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_FromConnectionPointID");
                    _OBJ_FromConnectionPointID = StructuralObject.SetValidValue(value, true, "OBJ_FromConnectionPointID");
                    ReportPropertyChanged("OBJ_FromConnectionPointID");
                }
            }
        }
        private global::System.String _OBJ_FromConnectionPointID;

        /// <summary>
        /// OBJ_ToConnectionPointName is independent of OBJ_FromConnectionPointName.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_ToConnectionPointName
        {
            get { return _OBJ_ToConnectionPointName; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_ToConnectionPointName");
                    _OBJ_ToConnectionPointName = StructuralObject.SetValidValue(value, true, "OBJ_ToConnectionPointName");
                    ReportPropertyChanged("OBJ_ToConnectionPointName");
                }
            }
        }
        private global::System.String _OBJ_ToConnectionPointName;

        /// <summary>
        /// OBJ_ToConnectionPointID accepts null or any text.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_ToConnectionPointID
        {
            get { return _OBJ_ToConnectionPointID; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_ToConnectionPointID");
                    _OBJ_ToConnectionPointID = StructuralObject.SetValidValue(value, true, "OBJ_ToConnectionPointID");
                    ReportPropertyChanged("OBJ_ToConnectionPointID");
                }
            }
        }
        private global::System.String _OBJ_ToConnectionPointID;

        /// <summary>
        /// OBJ_PriorityRegister is free text.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_PriorityRegister
        {
            get { return _OBJ_PriorityRegister; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_PriorityRegister");
                    _OBJ_PriorityRegister = StructuralObject.SetValidValue(value, true, "OBJ_PriorityRegister");
                    ReportPropertyChanged("OBJ_PriorityRegister");
                }
            }
        }
        private global::System.String _OBJ_PriorityRegister;

        /// <summary>
        /// OBJ_Foreign_REF is a string, unlike the Guid REF properties above, so it may hold any
        /// text.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Foreign_REF
        {
            get { return _OBJ_Foreign_REF; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Foreign_REF");
                    _OBJ_Foreign_REF = StructuralObject.SetValidValue(value, true, "OBJ_Foreign_REF");
                    ReportPropertyChanged("OBJ_Foreign_REF");
                }
            }
        }
        private global::System.String _OBJ_Foreign_REF;

        /// <summary>
        /// OBJ_LegOrder is a nullable Int32. Nothing in this class orders by it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> OBJ_LegOrder
        {
            get { return _OBJ_LegOrder; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_LegOrder");
                    _OBJ_LegOrder = StructuralObject.SetValidValue(value, "OBJ_LegOrder");
                    ReportPropertyChanged("OBJ_LegOrder");
                }
            }
        }
        private Nullable<global::System.Int32> _OBJ_LegOrder;

        /// <summary>
        /// OBJ_CoF is a nullable decimal with no range check.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OBJ_CoF
        {
            get { return _OBJ_CoF; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_CoF");
                    _OBJ_CoF = StructuralObject.SetValidValue(value, "OBJ_CoF");
                    ReportPropertyChanged("OBJ_CoF");
                }
            }
        }
        private Nullable<global::System.Decimal> _OBJ_CoF;

        /// <summary>
        /// OBJ_MaterialBST is independent of OBJ_Material.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_MaterialBST
        {
            get { return _OBJ_MaterialBST; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_MaterialBST");
                    _OBJ_MaterialBST = StructuralObject.SetValidValue(value, true, "OBJ_MaterialBST");
                    ReportPropertyChanged("OBJ_MaterialBST");
                }
            }
        }
        private global::System.String _OBJ_MaterialBST;

        /// <summary>
        /// OBJ_DimBST is a string, not derived from the size values.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_DimBST
        {
            get { return _OBJ_DimBST; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_DimBST");
                    _OBJ_DimBST = StructuralObject.SetValidValue(value, true, "OBJ_DimBST");
                    ReportPropertyChanged("OBJ_DimBST");
                }
            }
        }
        private global::System.String _OBJ_DimBST;

        /// <summary>
        /// OBJ_FromOffset is separate from OBJ_FromHorizontalOffset further down.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OBJ_FromOffset
        {
            get { return _OBJ_FromOffset; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_FromOffset");
                    _OBJ_FromOffset = StructuralObject.SetValidValue(value, "OBJ_FromOffset");
                    ReportPropertyChanged("OBJ_FromOffset");
                }
            }
        }
        private Nullable<global::System.Decimal> _OBJ_FromOffset;

        /// <summary>
        /// OBJ_ToOffset is independent of OBJ_FromOffset.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OBJ_ToOffset
        {
            get { return _OBJ_ToOffset; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_ToOffset");
                    _OBJ_ToOffset = StructuralObject.SetValidValue(value, "OBJ_ToOffset");
                    ReportPropertyChanged("OBJ_ToOffset");
                }
            }
        }
        private Nullable<global::System.Decimal> _OBJ_ToOffset;

        /// <summary>
        /// OBJ_SortOrder is only a stored value. It affects ordering only where a query sorts by
        /// it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> OBJ_SortOrder
        {
            get { return _OBJ_SortOrder; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_SortOrder");
                    _OBJ_SortOrder = StructuralObject.SetValidValue(value, "OBJ_SortOrder");
                    ReportPropertyChanged("OBJ_SortOrder");
                }
            }
        }
        private Nullable<global::System.Int32> _OBJ_SortOrder;

        /// <summary>
        /// OBJ_SysData is a tracked nullable decimal that this class neither sets nor reads on its
        /// own.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OBJ_SysData
        {
            get { return _OBJ_SysData; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_SysData");
                    _OBJ_SysData = StructuralObject.SetValidValue(value, "OBJ_SysData");
                    ReportPropertyChanged("OBJ_SysData");
                }
            }
        }
        private Nullable<global::System.Decimal> _OBJ_SysData;

        /// <summary>
        /// OBJ_SysControl is a nullable Int64, separate from OBJ_Control.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int64> OBJ_SysControl
        {
            get { return _OBJ_SysControl; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_SysControl");
                    _OBJ_SysControl = StructuralObject.SetValidValue(value, "OBJ_SysControl");
                    ReportPropertyChanged("OBJ_SysControl");
                }
            }
        }
        private Nullable<global::System.Int64> _OBJ_SysControl;

        /// <summary>
        /// Assigning OBJ_Deleted is an ordinary update. It does not delete the row or detach the
        /// entity, and nothing here filters on it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> OBJ_Deleted
        {
            get { return _OBJ_Deleted; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Deleted");
                    _OBJ_Deleted = StructuralObject.SetValidValue(value, "OBJ_Deleted");
                    ReportPropertyChanged("OBJ_Deleted");
                }
            }
        }
        private Nullable<global::System.DateTime> _OBJ_Deleted;

        /// <summary>
        /// OBJ_TimeStamp is not set automatically by this class. Callers assign it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> OBJ_TimeStamp
        {
            get { return _OBJ_TimeStamp; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_TimeStamp");
                    _OBJ_TimeStamp = StructuralObject.SetValidValue(value, "OBJ_TimeStamp");
                    ReportPropertyChanged("OBJ_TimeStamp");
                }
            }
        }
        private Nullable<global::System.DateTime> _OBJ_TimeStamp;

        /// <summary>
        /// OBJ_ToHorizontalOffset is declared before OBJ_FromHorizontalOffset, but the two are
        /// unrelated in this class.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OBJ_ToHorizontalOffset
        {
            get { return _OBJ_ToHorizontalOffset; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_ToHorizontalOffset");
                    _OBJ_ToHorizontalOffset = StructuralObject.SetValidValue(value, "OBJ_ToHorizontalOffset");
                    ReportPropertyChanged("OBJ_ToHorizontalOffset");
                }
            }
        }
        private Nullable<global::System.Decimal> _OBJ_ToHorizontalOffset;

        /// <summary>
        /// OBJ_FromHorizontalOffset accepts any decimal or null.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OBJ_FromHorizontalOffset
        {
            get { return _OBJ_FromHorizontalOffset; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_FromHorizontalOffset");
                    _OBJ_FromHorizontalOffset = StructuralObject.SetValidValue(value, "OBJ_FromHorizontalOffset");
                    ReportPropertyChanged("OBJ_FromHorizontalOffset");
                }
            }
        }
        private Nullable<global::System.Decimal> _OBJ_FromHorizontalOffset;

        /// <summary>
        /// OBJ_ActivityType is a nullable Int32 with no value list enforced.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> OBJ_ActivityType
        {
            get { return _OBJ_ActivityType; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_ActivityType");
                    _OBJ_ActivityType = StructuralObject.SetValidValue(value, "OBJ_ActivityType");
                    ReportPropertyChanged("OBJ_ActivityType");
                }
            }
        }
        private Nullable<global::System.Int32> _OBJ_ActivityType;

        /// <summary>
        /// OBJ_Instrumented is text rather than a bool.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Instrumented
        {
            get { return _OBJ_Instrumented; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Instrumented");
                    _OBJ_Instrumented = StructuralObject.SetValidValue(value, true, "OBJ_Instrumented");
                    ReportPropertyChanged("OBJ_Instrumented");
                }
            }
        }
        private global::System.String _OBJ_Instrumented;

        /// <summary>
        /// OBJ_Maintenance accepts null or any text.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Maintenance
        {
            get { return _OBJ_Maintenance; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_Maintenance");
                    _OBJ_Maintenance = StructuralObject.SetValidValue(value, true, "OBJ_Maintenance");
                    ReportPropertyChanged("OBJ_Maintenance");
                }
            }
        }
        private global::System.String _OBJ_Maintenance;

        /// <summary>
        /// OBJ_RequiresReview is a string, not a flag, so "yes", "Y" and "true" are all different
        /// values.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_RequiresReview
        {
            get { return _OBJ_RequiresReview; }
            set
            {
                {
                    ReportPropertyChanging("OBJ_RequiresReview");
                    _OBJ_RequiresReview = StructuralObject.SetValidValue(value, true, "OBJ_RequiresReview");
                    ReportPropertyChanged("OBJ_RequiresReview");
                }
            }
        }
        private global::System.String _OBJ_RequiresReview;

        /// <summary>
        /// XmlIgnore and SoapIgnore keep the SECATTR collection out of XML and SOAP output.
        /// DataMember keeps it for DataContract serialization, where IsReference handles the
        /// back-references.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCUSERModel", "FK_SECATTR_SECTION", "SECATTR")]
        public EntityCollection<SECATTR> SECATTR
        {
            // Returns the collection for this end of FK_SECATTR_SECTION. Adding an item relates it
            // to this section, and removing one breaks the relationship.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<SECATTR>("WCUSERModel.FK_SECATTR_SECTION", "SECATTR"); }
            set
            {
                // A null assignment is ignored. A non-null collection is attached through
                // InitializeRelatedCollection under the same association and role the getter uses.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<SECATTR>("WCUSERModel.FK_SECATTR_SECTION", "SECATTR", value);
                }
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCUSERModel", "FK_SECHIST_SECTION", "SECHIST")]
        public EntityCollection<SECHIST> SECHIST
        {
            // Returns the SECHIST collection for FK_SECHIST_SECTION. Items appear here once they
            // are loaded or related in the same context.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<SECHIST>("WCUSERModel.FK_SECHIST_SECTION", "SECHIST"); }
            set
            {
                // Null is ignored, so a deserializer passing null leaves the existing SECHIST
                // collection in place.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<SECHIST>("WCUSERModel.FK_SECHIST_SECTION", "SECHIST", value);
                }
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCUSERModel", "FK_SECINSP_SECTION", "SECINSP")]
        public EntityCollection<SECINSP> SECINSP
        {
            // Returns the SECINSP collection of FK_SECINSP_SECTION. Adding to it links the
            // inspection to this section when both are tracked.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<SECINSP>("WCUSERModel.FK_SECINSP_SECTION", "SECINSP"); }
            set
            {
                // Only non-null collections are initialised. The association name and role must
                // match those used in the getter.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<SECINSP>("WCUSERModel.FK_SECINSP_SECTION", "SECINSP", value);
                }
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCUSERModel", "FK_SECSOC_SECTION", "SECSOC")]
        public EntityCollection<SECSOC> SECSOC
        {
            // The same association, FK_SECSOC_SECTION, backs SECSOC.SECTION. Adding a SECSOC here
            // sets its SECTION, and setting SECSOC.SECTION adds it here, when both are in one
            // context.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<SECSOC>("WCUSERModel.FK_SECSOC_SECTION", "SECSOC"); }
            set
            {
                // A null value leaves the current SECSOC collection unchanged.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<SECSOC>("WCUSERModel.FK_SECSOC_SECTION", "SECSOC", value);
                }
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCUSERModel", "FK_SECTION_PROJECT", "PROJECT")]
        public PROJECT PROJECT
        {
            // Value is null when no PROJECT is related or it has not been loaded. It is not read
            // from OBJ_Project_FK by this class.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<PROJECT>("WCUSERModel.FK_SECTION_PROJECT", "PROJECT").Value; }
            // Assigning relates this section to the PROJECT; assigning null removes the
            // relationship. OBJ_Project_FK is not updated by this setter.
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<PROJECT>("WCUSERModel.FK_SECTION_PROJECT", "PROJECT").Value = value; }
        }

        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<PROJECT> PROJECTReference
        {
            // Returns the EntityReference for PROJECT. Callers use IsLoaded or Load on it to fetch
            // the project.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<PROJECT>("WCUSERModel.FK_SECTION_PROJECT", "PROJECT"); }
            set
            {
                // Null is ignored. A non-null reference is attached under the FK_SECTION_PROJECT
                // association and PROJECT role.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<PROJECT>("WCUSERModel.FK_SECTION_PROJECT", "PROJECT", value);
                }
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCUSERModel", "FK_SECTION_TECHASST", "TECHASST")]
        public TECHASST TECHASST
        {
            // Value is null until a TECHASST is related or loaded. It is resolved through
            // FK_SECTION_TECHASST, not from OBJ_TechAsst_FK.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<TECHASST>("WCUSERModel.FK_SECTION_TECHASST", "TECHASST").Value; }
            // Setting null removes the TECHASST relationship. OBJ_TechAsst_FK is left as it is by
            // this setter.
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<TECHASST>("WCUSERModel.FK_SECTION_TECHASST", "TECHASST").Value = value; }
        }

        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<TECHASST> TECHASSTReference
        {
            // Returns the reference object for TECHASST so callers can load it explicitly.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<TECHASST>("WCUSERModel.FK_SECTION_TECHASST", "TECHASST"); }
            set
            {
                // Only a non-null reference is initialised, under the same association and role as
                // the getter.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<TECHASST>("WCUSERModel.FK_SECTION_TECHASST", "TECHASST", value);
                }
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCUSERModel", "FK_SECTION_MD_MD_Object_FK", "SECTION_MD")]
        public EntityCollection<SECTION_MD> SECTION_MD
        {
            // SECTION_MD uses the association named FK_SECTION_MD_MD_Object_FK. The name and role
            // strings must match the model exactly for the RelationshipManager to find it.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<SECTION_MD>("WCUSERModel.FK_SECTION_MD_MD_Object_FK", "SECTION_MD"); }
            set
            {
                // Null leaves the SECTION_MD collection unchanged. A non-null collection is
                // attached with InitializeRelatedCollection.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<SECTION_MD>("WCUSERModel.FK_SECTION_MD_MD_Object_FK", "SECTION_MD", value);
                }
            }
        }
    }
}
