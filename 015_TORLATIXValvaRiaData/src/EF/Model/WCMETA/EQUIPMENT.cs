// Entity Framework entity class of the WCMETA model (table EQUIPMENT), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCMETAModel", Name="EQUIPMENT")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class EQUIPMENT : EntityObject
    {
        /// <summary>
        /// Entity key of EQUIPMENT: the attribute marks it as the key and as not nullable, so it is
        /// a plain Guid with no null state, and the change tracker identifies an attached instance
        /// by this value.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid EQ_PK
        {
            // Reads return the backing field as it is; no validation or tracking happens on get.
            get { return _EQ_PK; }
            set
            {
                // Only a different Guid reaches the notifications, so assigning the key the entity
                // already holds does nothing. This matters once the entity is attached and not in
                // the Added state, because Entity Framework throws when a key member reports a
                // change there; with the guard, code can write the same key back without that
                // exception. Example: key A, assign A, the condition is false and nothing runs;
                // assign B to an Added entity, both reports run and the field becomes B.
                if (_EQ_PK != value)
                {
                    // Has to come before the assignment: an attached entry takes its
                    // original-value snapshot here while the field still holds the old Guid, and
                    // PropertyChanging handlers see the old value. The name string must equal the
                    // EDM property name, because the tracker looks the member up by it.
                    ReportPropertyChanging("EQ_PK");
                    // For this non-nullable Guid there is no null to reject; the value is
                    // validated and goes into the field between the two reports.
                    _EQ_PK = StructuralObject.SetValidValue(value, "EQ_PK");
                    // Sent after the field holds the new value, so PropertyChanged handlers read
                    // it and an attached Unchanged entry becomes Modified. Changing and Changed
                    // have to come as a pair for the same name, in this order; a Changed report
                    // without a preceding Changing makes the tracker throw.
                    ReportPropertyChanged("EQ_PK");
                }
            }
        }
        /// <summary>
        /// Writing this field directly instead of through the setter would skip both reports, so
        /// the tracker would neither snapshot nor save the change.
        /// </summary>
        private global::System.Guid _EQ_PK;

        /// <summary>
        /// Optional Guid kept as plain column data: this class declares no navigation property for
        /// it, so setting it loads or attaches no entity, and the relationship manager does not
        /// keep it in step with any related object.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> EQ_Equipment_REF
        {
            get { return _EQ_Equipment_REF; }
            set
            {
                {
                    // Unlike the key setter there is no equality test, so assigning the value the
                    // property already holds still raises both notifications. Every non-key scalar
                    // setter below has the same form.
                    ReportPropertyChanging("EQ_Equipment_REF");
                    // Null is a valid value here: both the Nullable<Guid> type and IsNullable=true
                    // in the attribute allow it, and the column is written as NULL on save.
                    _EQ_Equipment_REF = StructuralObject.SetValidValue(value, "EQ_Equipment_REF");
                    ReportPropertyChanged("EQ_Equipment_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _EQ_Equipment_REF;

        /// <summary>
        /// Same plain-Guid form as EQ_Equipment_REF; nothing in this class checks that the Guid
        /// matches an existing row.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> EQ_Responsible_REF
        {
            get { return _EQ_Responsible_REF; }
            set
            {
                {
                    ReportPropertyChanging("EQ_Responsible_REF");
                    _EQ_Responsible_REF = StructuralObject.SetValidValue(value, "EQ_Responsible_REF");
                    ReportPropertyChanged("EQ_Responsible_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _EQ_Responsible_REF;

        /// <summary>
        /// Another optional Guid column; null and any non-null Guid are both accepted without
        /// checks.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> EQ_Participant_REF
        {
            get { return _EQ_Participant_REF; }
            set
            {
                {
                    ReportPropertyChanging("EQ_Participant_REF");
                    _EQ_Participant_REF = StructuralObject.SetValidValue(value, "EQ_Participant_REF");
                    ReportPropertyChanged("EQ_Participant_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _EQ_Participant_REF;

        /// <summary>
        /// Nullable string column; the setter applies no length, format or uniqueness rule, so any
        /// string or null is stored as given.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String EQ_Key
        {
            get { return _EQ_Key; }
            set
            {
                {
                    ReportPropertyChanging("EQ_Key");
                    // The true argument is the isNullable flag of SetValidValue, so null passes
                    // through. With false, a null would throw a ConstraintException before the
                    // field is touched but after PropertyChanging has already been reported.
                    _EQ_Key = StructuralObject.SetValidValue(value, true, "EQ_Key");
                    ReportPropertyChanged("EQ_Key");
                }
            }
        }
        private global::System.String _EQ_Key;

        /// <summary>
        /// Free-text column; no list of allowed values is checked here, so different spellings are
        /// stored as distinct values.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String EQ_Type
        {
            get { return _EQ_Type; }
            set
            {
                {
                    ReportPropertyChanging("EQ_Type");
                    _EQ_Type = StructuralObject.SetValidValue(value, true, "EQ_Type");
                    ReportPropertyChanged("EQ_Type");
                }
            }
        }
        private global::System.String _EQ_Type;

        /// <summary>
        /// Nullable text; nothing here derives it from other fields, so it changes only when it is
        /// assigned.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String EQ_Display
        {
            get { return _EQ_Display; }
            set
            {
                {
                    ReportPropertyChanging("EQ_Display");
                    _EQ_Display = StructuralObject.SetValidValue(value, true, "EQ_Display");
                    ReportPropertyChanged("EQ_Display");
                }
            }
        }
        private global::System.String _EQ_Display;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String EQ_Description
        {
            get { return _EQ_Description; }
            set
            {
                {
                    ReportPropertyChanging("EQ_Description");
                    _EQ_Description = StructuralObject.SetValidValue(value, true, "EQ_Description");
                    ReportPropertyChanged("EQ_Description");
                }
            }
        }
        private global::System.String _EQ_Description;

        /// <summary>
        /// EQ_Brand through EQ_ChassisNumber repeat the EQ_Key pattern: nullable strings validated
        /// only for null, with no normalisation such as trimming or case changes.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String EQ_Brand
        {
            get { return _EQ_Brand; }
            set
            {
                {
                    ReportPropertyChanging("EQ_Brand");
                    _EQ_Brand = StructuralObject.SetValidValue(value, true, "EQ_Brand");
                    ReportPropertyChanged("EQ_Brand");
                }
            }
        }
        private global::System.String _EQ_Brand;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String EQ_Model
        {
            get { return _EQ_Model; }
            set
            {
                {
                    ReportPropertyChanging("EQ_Model");
                    _EQ_Model = StructuralObject.SetValidValue(value, true, "EQ_Model");
                    ReportPropertyChanged("EQ_Model");
                }
            }
        }
        private global::System.String _EQ_Model;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String EQ_LicenseTag
        {
            get { return _EQ_LicenseTag; }
            set
            {
                {
                    ReportPropertyChanging("EQ_LicenseTag");
                    _EQ_LicenseTag = StructuralObject.SetValidValue(value, true, "EQ_LicenseTag");
                    ReportPropertyChanged("EQ_LicenseTag");
                }
            }
        }
        private global::System.String _EQ_LicenseTag;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String EQ_InventoryNumber
        {
            get { return _EQ_InventoryNumber; }
            set
            {
                {
                    ReportPropertyChanging("EQ_InventoryNumber");
                    _EQ_InventoryNumber = StructuralObject.SetValidValue(value, true, "EQ_InventoryNumber");
                    ReportPropertyChanged("EQ_InventoryNumber");
                }
            }
        }
        private global::System.String _EQ_InventoryNumber;

        /// <summary>
        /// Identifier-like value, but stored as text with no uniqueness or format check in this
        /// class.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String EQ_SerialNumber
        {
            get { return _EQ_SerialNumber; }
            set
            {
                {
                    ReportPropertyChanging("EQ_SerialNumber");
                    _EQ_SerialNumber = StructuralObject.SetValidValue(value, true, "EQ_SerialNumber");
                    ReportPropertyChanged("EQ_SerialNumber");
                }
            }
        }
        private global::System.String _EQ_SerialNumber;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String EQ_EnrollingNumber
        {
            get { return _EQ_EnrollingNumber; }
            set
            {
                {
                    ReportPropertyChanging("EQ_EnrollingNumber");
                    _EQ_EnrollingNumber = StructuralObject.SetValidValue(value, true, "EQ_EnrollingNumber");
                    ReportPropertyChanged("EQ_EnrollingNumber");
                }
            }
        }
        private global::System.String _EQ_EnrollingNumber;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String EQ_ChassisNumber
        {
            get { return _EQ_ChassisNumber; }
            set
            {
                {
                    ReportPropertyChanging("EQ_ChassisNumber");
                    _EQ_ChassisNumber = StructuralObject.SetValidValue(value, true, "EQ_ChassisNumber");
                    ReportPropertyChanged("EQ_ChassisNumber");
                }
            }
        }
        private global::System.String _EQ_ChassisNumber;

        /// <summary>
        /// Nullable decimal: SetValidValue applies no range or sign check, so a value like -2.5 is
        /// stored as -2.5, and null clears the column.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> EQ_Weight
        {
            get { return _EQ_Weight; }
            set
            {
                {
                    ReportPropertyChanging("EQ_Weight");
                    _EQ_Weight = StructuralObject.SetValidValue(value, "EQ_Weight");
                    ReportPropertyChanged("EQ_Weight");
                }
            }
        }
        private Nullable<global::System.Decimal> _EQ_Weight;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String EQ_Color
        {
            get { return _EQ_Color; }
            set
            {
                {
                    ReportPropertyChanging("EQ_Color");
                    _EQ_Color = StructuralObject.SetValidValue(value, true, "EQ_Color");
                    ReportPropertyChanged("EQ_Color");
                }
            }
        }
        private global::System.String _EQ_Color;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String EQ_PictureFile
        {
            get { return _EQ_PictureFile; }
            set
            {
                {
                    ReportPropertyChanging("EQ_PictureFile");
                    _EQ_PictureFile = StructuralObject.SetValidValue(value, true, "EQ_PictureFile");
                    ReportPropertyChanged("EQ_PictureFile");
                }
            }
        }
        private global::System.String _EQ_PictureFile;

        /// <summary>
        /// Binary column held as a byte array reference; the true flag lets null through. Because
        /// the getter returns the stored array, changing its bytes in place raises no notification
        /// and the tracker never learns of it, so assign a new array to record a change.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Byte[] EQ_PictureImage
        {
            get { return _EQ_PictureImage; }
            set
            {
                {
                    ReportPropertyChanging("EQ_PictureImage");
                    _EQ_PictureImage = StructuralObject.SetValidValue(value, true, "EQ_PictureImage");
                    ReportPropertyChanged("EQ_PictureImage");
                }
            }
        }
        private global::System.Byte[] _EQ_PictureImage;

        /// <summary>
        /// Nullable int; null and 0 are distinct states, and negative numbers pass the setter
        /// unchanged.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> EQ_NumberOfCrew
        {
            get { return _EQ_NumberOfCrew; }
            set
            {
                {
                    ReportPropertyChanging("EQ_NumberOfCrew");
                    _EQ_NumberOfCrew = StructuralObject.SetValidValue(value, "EQ_NumberOfCrew");
                    ReportPropertyChanged("EQ_NumberOfCrew");
                }
            }
        }
        private Nullable<global::System.Int32> _EQ_NumberOfCrew;

        /// <summary>
        /// Any Int32 is stored, including negative values; this class reads no meaning into the
        /// number.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> EQ_FunctionMask
        {
            get { return _EQ_FunctionMask; }
            set
            {
                {
                    ReportPropertyChanging("EQ_FunctionMask");
                    _EQ_FunctionMask = StructuralObject.SetValidValue(value, "EQ_FunctionMask");
                    ReportPropertyChanged("EQ_FunctionMask");
                }
            }
        }
        private Nullable<global::System.Int32> _EQ_FunctionMask;

        /// <summary>
        /// Nullable DateTime stored as given, with no conversion between local and UTC time and no
        /// check of its Kind.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> EQ_DateOfPurchase
        {
            get { return _EQ_DateOfPurchase; }
            set
            {
                {
                    ReportPropertyChanging("EQ_DateOfPurchase");
                    _EQ_DateOfPurchase = StructuralObject.SetValidValue(value, "EQ_DateOfPurchase");
                    ReportPropertyChanged("EQ_DateOfPurchase");
                }
            }
        }
        private Nullable<global::System.DateTime> _EQ_DateOfPurchase;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> EQ_PurchasePrice
        {
            get { return _EQ_PurchasePrice; }
            set
            {
                {
                    ReportPropertyChanging("EQ_PurchasePrice");
                    _EQ_PurchasePrice = StructuralObject.SetValidValue(value, "EQ_PurchasePrice");
                    ReportPropertyChanged("EQ_PurchasePrice");
                }
            }
        }
        private Nullable<global::System.Decimal> _EQ_PurchasePrice;

        /// <summary>
        /// Free-text state column; this class keeps no list of states and runs no transition rule
        /// when the value changes.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String EQ_OperatingState
        {
            get { return _EQ_OperatingState; }
            set
            {
                {
                    ReportPropertyChanging("EQ_OperatingState");
                    _EQ_OperatingState = StructuralObject.SetValidValue(value, true, "EQ_OperatingState");
                    ReportPropertyChanged("EQ_OperatingState");
                }
            }
        }
        private global::System.String _EQ_OperatingState;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> EQ_OperatingHours
        {
            get { return _EQ_OperatingHours; }
            set
            {
                {
                    ReportPropertyChanging("EQ_OperatingHours");
                    _EQ_OperatingHours = StructuralObject.SetValidValue(value, "EQ_OperatingHours");
                    ReportPropertyChanged("EQ_OperatingHours");
                }
            }
        }
        private Nullable<global::System.Int32> _EQ_OperatingHours;

        /// <summary>
        /// EQ_MaintInterval and EQ_ServiceTime are decimals with no unit in the code; their setters
        /// only store them, so any unit conversion has to happen before assignment.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> EQ_MaintInterval
        {
            get { return _EQ_MaintInterval; }
            set
            {
                {
                    ReportPropertyChanging("EQ_MaintInterval");
                    _EQ_MaintInterval = StructuralObject.SetValidValue(value, "EQ_MaintInterval");
                    ReportPropertyChanged("EQ_MaintInterval");
                }
            }
        }
        private Nullable<global::System.Decimal> _EQ_MaintInterval;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> EQ_ServiceTime
        {
            get { return _EQ_ServiceTime; }
            set
            {
                {
                    ReportPropertyChanging("EQ_ServiceTime");
                    _EQ_ServiceTime = StructuralObject.SetValidValue(value, "EQ_ServiceTime");
                    ReportPropertyChanged("EQ_ServiceTime");
                }
            }
        }
        private Nullable<global::System.Decimal> _EQ_ServiceTime;

        /// <summary>
        /// Nullable string with a name paired with EQ_ContactMail; the two setters are independent,
        /// and neither clears nor checks the other.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String EQ_ContactVia
        {
            get { return _EQ_ContactVia; }
            set
            {
                {
                    ReportPropertyChanging("EQ_ContactVia");
                    _EQ_ContactVia = StructuralObject.SetValidValue(value, true, "EQ_ContactVia");
                    ReportPropertyChanged("EQ_ContactVia");
                }
            }
        }
        private global::System.String _EQ_ContactVia;

        /// <summary>
        /// String column with no address-format check in the setter; malformed text is stored as
        /// given.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String EQ_ContactMail
        {
            get { return _EQ_ContactMail; }
            set
            {
                {
                    ReportPropertyChanging("EQ_ContactMail");
                    _EQ_ContactMail = StructuralObject.SetValidValue(value, true, "EQ_ContactMail");
                    ReportPropertyChanged("EQ_ContactMail");
                }
            }
        }
        private global::System.String _EQ_ContactMail;

        /// <summary>
        /// Despite the name, this is a nullable string rather than a Guid, so it can hold any text
        /// identifier.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String EQ_Tracking_ID
        {
            get { return _EQ_Tracking_ID; }
            set
            {
                {
                    ReportPropertyChanging("EQ_Tracking_ID");
                    _EQ_Tracking_ID = StructuralObject.SetValidValue(value, true, "EQ_Tracking_ID");
                    ReportPropertyChanged("EQ_Tracking_ID");
                }
            }
        }
        private global::System.String _EQ_Tracking_ID;

        /// <summary>
        /// EQ_IncomeAccount and EQ_CostUnit hold text codes only; no lookup against any account or
        /// cost-unit entity happens here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String EQ_IncomeAccount
        {
            get { return _EQ_IncomeAccount; }
            set
            {
                {
                    ReportPropertyChanging("EQ_IncomeAccount");
                    _EQ_IncomeAccount = StructuralObject.SetValidValue(value, true, "EQ_IncomeAccount");
                    ReportPropertyChanged("EQ_IncomeAccount");
                }
            }
        }
        private global::System.String _EQ_IncomeAccount;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String EQ_CostUnit
        {
            get { return _EQ_CostUnit; }
            set
            {
                {
                    ReportPropertyChanging("EQ_CostUnit");
                    _EQ_CostUnit = StructuralObject.SetValidValue(value, true, "EQ_CostUnit");
                    ReportPropertyChanged("EQ_CostUnit");
                }
            }
        }
        private global::System.String _EQ_CostUnit;

        /// <summary>
        /// EQ_HourlyRate1 and EQ_HourlyRate2 are independent nullable decimals; nothing here
        /// relates one to the other or requires both to be set.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> EQ_HourlyRate1
        {
            get { return _EQ_HourlyRate1; }
            set
            {
                {
                    ReportPropertyChanging("EQ_HourlyRate1");
                    _EQ_HourlyRate1 = StructuralObject.SetValidValue(value, "EQ_HourlyRate1");
                    ReportPropertyChanged("EQ_HourlyRate1");
                }
            }
        }
        private Nullable<global::System.Decimal> _EQ_HourlyRate1;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> EQ_HourlyRate2
        {
            get { return _EQ_HourlyRate2; }
            set
            {
                {
                    ReportPropertyChanging("EQ_HourlyRate2");
                    _EQ_HourlyRate2 = StructuralObject.SetValidValue(value, "EQ_HourlyRate2");
                    ReportPropertyChanged("EQ_HourlyRate2");
                }
            }
        }
        private Nullable<global::System.Decimal> _EQ_HourlyRate2;

        /// <summary>
        /// Guid of the same type as the INTERFACE key INT_PK, but held as plain data. The declared
        /// navigation between this class and INTERFACE runs through EQINTX collections on both
        /// sides, and setting this property does not touch them.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> EQ_Interface_REF
        {
            get { return _EQ_Interface_REF; }
            set
            {
                {
                    ReportPropertyChanging("EQ_Interface_REF");
                    _EQ_Interface_REF = StructuralObject.SetValidValue(value, "EQ_Interface_REF");
                    ReportPropertyChanged("EQ_Interface_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _EQ_Interface_REF;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String EQ_InterfaceType
        {
            get { return _EQ_InterfaceType; }
            set
            {
                {
                    ReportPropertyChanging("EQ_InterfaceType");
                    _EQ_InterfaceType = StructuralObject.SetValidValue(value, true, "EQ_InterfaceType");
                    ReportPropertyChanged("EQ_InterfaceType");
                }
            }
        }
        private global::System.String _EQ_InterfaceType;

        /// <summary>
        /// Unlike the other _REF members this one is a string, so it can carry a key of any text
        /// form; like the rest, it is nullable and unchecked.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String EQ_Foreign_REF
        {
            get { return _EQ_Foreign_REF; }
            set
            {
                {
                    ReportPropertyChanging("EQ_Foreign_REF");
                    _EQ_Foreign_REF = StructuralObject.SetValidValue(value, true, "EQ_Foreign_REF");
                    ReportPropertyChanged("EQ_Foreign_REF");
                }
            }
        }
        private global::System.String _EQ_Foreign_REF;

        /// <summary>
        /// Nullable int; null is kept distinct from 0, so where rows without a value sort relative
        /// to numbered ones depends on the query that orders them.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> EQ_SortOrder
        {
            get { return _EQ_SortOrder; }
            set
            {
                {
                    ReportPropertyChanging("EQ_SortOrder");
                    _EQ_SortOrder = StructuralObject.SetValidValue(value, "EQ_SortOrder");
                    ReportPropertyChanged("EQ_SortOrder");
                }
            }
        }
        private Nullable<global::System.Int32> _EQ_SortOrder;

        /// <summary>
        /// Nullable decimal with no range check; its content is not interpreted anywhere in this
        /// class.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> EQ_SysData
        {
            get { return _EQ_SysData; }
            set
            {
                {
                    ReportPropertyChanging("EQ_SysData");
                    _EQ_SysData = StructuralObject.SetValidValue(value, "EQ_SysData");
                    ReportPropertyChanged("EQ_SysData");
                }
            }
        }
        private Nullable<global::System.Decimal> _EQ_SysData;

        /// <summary>
        /// Nullable DateTime; assigning it updates only this column on save, and nothing in this
        /// class removes the entity or hides it from queries.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> EQ_Deleted
        {
            get { return _EQ_Deleted; }
            set
            {
                {
                    ReportPropertyChanging("EQ_Deleted");
                    _EQ_Deleted = StructuralObject.SetValidValue(value, "EQ_Deleted");
                    ReportPropertyChanged("EQ_Deleted");
                }
            }
        }
        private Nullable<global::System.DateTime> _EQ_Deleted;

        /// <summary>
        /// An ordinary scalar as far as this class goes: nothing here fills it in automatically, so
        /// it changes only when code assigns it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> EQ_TimeStamp
        {
            get { return _EQ_TimeStamp; }
            set
            {
                {
                    ReportPropertyChanging("EQ_TimeStamp");
                    _EQ_TimeStamp = StructuralObject.SetValidValue(value, "EQ_TimeStamp");
                    ReportPropertyChanged("EQ_TimeStamp");
                }
            }
        }
        private Nullable<global::System.DateTime> _EQ_TimeStamp;

        /// <summary>
        /// Navigation to the EQINTX entities of relationship FK_EQINTX_EQUIPMENT. XmlIgnore and
        /// SoapIgnore keep it out of XML and SOAP serialization, while DataMember keeps it in data
        /// contract serialization, where IsReference=true on the class lets references that lead
        /// back to this entity be written as references instead of recursing.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCMETAModel", "FK_EQINTX_EQUIPMENT", "EQINTX")]
        public EntityCollection<EQINTX> EQINTX
        {
            // Asks the relationship manager for the end named by the full relationship name and
            // the target role; both strings have to match the model, and the manager returns the
            // same collection on later reads for this entity.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<EQINTX>("WCMETAModel.FK_EQINTX_EQUIPMENT", "EQINTX"); }
            set
            {
                // A null assignment is ignored and leaves the current collection in place. A
                // non-null collection is passed to InitializeRelatedCollection, which installs it
                // as this entity's end of the relationship, as a deserializer does when it
                // rebuilds the graph.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<EQINTX>("WCMETAModel.FK_EQINTX_EQUIPMENT", "EQINTX", value);
                }
            }
        }

        /// <summary>
        /// EQOPX collection through relationship FK_EQOPX_EQUIPMENT; like EQINTX, it is excluded
        /// from XML and SOAP output and included in data contract output.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCMETAModel", "FK_EQOPX_EQUIPMENT", "EQOPX")]
        public EntityCollection<EQOPX> EQOPX
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<EQOPX>("WCMETAModel.FK_EQOPX_EQUIPMENT", "EQOPX"); }
            set
            {
                // As with EQINTX, null is ignored and a non-null collection is handed to the
                // relationship manager.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<EQOPX>("WCMETAModel.FK_EQOPX_EQUIPMENT", "EQOPX", value);
                }
            }
        }

        /// <summary>
        /// EQSENS collection through FK_EQSENS_EQUIPMENT; its setter likewise ignores null.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCMETAModel", "FK_EQSENS_EQUIPMENT", "EQSENS")]
        public EntityCollection<EQSENS> EQSENS
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<EQSENS>("WCMETAModel.FK_EQSENS_EQUIPMENT", "EQSENS"); }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<EQSENS>("WCMETAModel.FK_EQSENS_EQUIPMENT", "EQSENS", value);
                }
            }
        }

        /// <summary>
        /// WGEQX collection through FK_WGEQX_EQUIPMENT, the last of the four navigations; its
        /// entries appear as related WGEQX entities are loaded or attached in the same context.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCMETAModel", "FK_WGEQX_EQUIPMENT", "WGEQX")]
        public EntityCollection<WGEQX> WGEQX
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<WGEQX>("WCMETAModel.FK_WGEQX_EQUIPMENT", "WGEQX"); }
            set
            {
                // Same null guard as the other three navigation setters: only a non-null
                // collection is handed to the relationship manager.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<WGEQX>("WCMETAModel.FK_WGEQX_EQUIPMENT", "WGEQX", value);
                }
            }
        }
    }
}
