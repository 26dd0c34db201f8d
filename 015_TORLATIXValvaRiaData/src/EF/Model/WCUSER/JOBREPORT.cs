// Entity Framework entity class of the WCUSER model (table JOBREPORT), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCUSERModel", Name="JOBREPORT")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class JOBREPORT : EntityObject
    {
        /// <summary>
        /// JR_PK is the sole key member of JOBREPORT. JR_Key further down is an ordinary nullable
        /// string and takes no part in identity.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid JR_PK
        {
            get { return _JR_PK; }
            set
            {
                // This is the only setter in JOBREPORT with a same-value guard, so JR_PK is the
                // only property whose unchanged reassignment reports nothing.
                if (_JR_PK != value)
                {
                    // Changing runs before the field is overwritten and Changed runs after it.
                    // Swapping them, or moving the assignment out of the pair, would lose the
                    // original value that change tracking keeps.
                    ReportPropertyChanging("JR_PK");
                    _JR_PK = StructuralObject.SetValidValue(value, "JR_PK");
                    ReportPropertyChanged("JR_PK");
                }
            }
        }
        private global::System.Guid _JR_PK;

        /// <summary>
        /// Required Guid beside the JOB navigation declared near the end of the class; the two are
        /// stored and set independently here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid JR_Job_FK
        {
            get { return _JR_Job_FK; }
            set
            {
                {
                    // Written and reported on every assignment, even when the Guid is unchanged.
                    ReportPropertyChanging("JR_Job_FK");
                    _JR_Job_FK = StructuralObject.SetValidValue(value, "JR_Job_FK");
                    ReportPropertyChanged("JR_Job_FK");
                }
            }
        }
        private global::System.Guid _JR_Job_FK;

        /// <summary>
        /// Nullable Guid with no navigation in this class. The value is stored as given, and this
        /// class does not check it against any row.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> JR_JobVariant_REF
        {
            get { return _JR_JobVariant_REF; }
            set
            {
                {
                    ReportPropertyChanging("JR_JobVariant_REF");
                    _JR_JobVariant_REF = StructuralObject.SetValidValue(value, "JR_JobVariant_REF");
                    ReportPropertyChanged("JR_JobVariant_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _JR_JobVariant_REF;

        /// <summary>
        /// JR_Customer_REF, JR_CopyTo1_REF and JR_CopyTo2_REF are three independent nullable Guids.
        /// Nothing here prevents two of them from holding the same value, and nothing fills the
        /// copies from the customer.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> JR_Customer_REF
        {
            get { return _JR_Customer_REF; }
            set
            {
                {
                    ReportPropertyChanging("JR_Customer_REF");
                    _JR_Customer_REF = StructuralObject.SetValidValue(value, "JR_Customer_REF");
                    ReportPropertyChanged("JR_Customer_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _JR_Customer_REF;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> JR_CopyTo1_REF
        {
            get { return _JR_CopyTo1_REF; }
            set
            {
                {
                    ReportPropertyChanging("JR_CopyTo1_REF");
                    _JR_CopyTo1_REF = StructuralObject.SetValidValue(value, "JR_CopyTo1_REF");
                    ReportPropertyChanged("JR_CopyTo1_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _JR_CopyTo1_REF;

        /// <summary>
        /// JR_CopyTo2_REF may be set while JR_CopyTo1_REF is null; the class imposes no filling
        /// order between the two.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> JR_CopyTo2_REF
        {
            get { return _JR_CopyTo2_REF; }
            set
            {
                {
                    ReportPropertyChanging("JR_CopyTo2_REF");
                    _JR_CopyTo2_REF = StructuralObject.SetValidValue(value, "JR_CopyTo2_REF");
                    ReportPropertyChanged("JR_CopyTo2_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _JR_CopyTo2_REF;

        /// <summary>
        /// A nullable string, not the entity key. This class accepts both duplicates and null.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JR_Key
        {
            get { return _JR_Key; }
            set
            {
                {
                    ReportPropertyChanging("JR_Key");
                    _JR_Key = StructuralObject.SetValidValue(value, true, "JR_Key");
                    ReportPropertyChanged("JR_Key");
                }
            }
        }
        private global::System.String _JR_Key;

        /// <summary>
        /// Nullable string accepted as any text; no list of allowed values is checked here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JR_Type
        {
            get { return _JR_Type; }
            set
            {
                {
                    ReportPropertyChanging("JR_Type");
                    _JR_Type = StructuralObject.SetValidValue(value, true, "JR_Type");
                    ReportPropertyChanged("JR_Type");
                }
            }
        }
        private global::System.String _JR_Type;

        /// <summary>
        /// JR_Number is text, so it sorts and compares as a string: "10" comes before "9" unless
        /// the code ordering it parses the value first.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JR_Number
        {
            get { return _JR_Number; }
            set
            {
                {
                    ReportPropertyChanging("JR_Number");
                    _JR_Number = StructuralObject.SetValidValue(value, true, "JR_Number");
                    ReportPropertyChanged("JR_Number");
                }
            }
        }
        private global::System.String _JR_Number;

        /// <summary>
        /// The true argument lets null through. If it were false, SetValidValue would throw a
        /// ConstraintException for null, so it must agree with IsNullable on the attribute.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JR_Description
        {
            get { return _JR_Description; }
            set
            {
                {
                    ReportPropertyChanging("JR_Description");
                    _JR_Description = StructuralObject.SetValidValue(value, true, "JR_Description");
                    ReportPropertyChanged("JR_Description");
                }
            }
        }
        private global::System.String _JR_Description;

        /// <summary>
        /// JR_Date, JR_ExecutionDate and JR_FinishDate are independent nullable DateTimes. No
        /// ordering among them is enforced, so a finish date earlier than JR_Date is accepted.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> JR_Date
        {
            get { return _JR_Date; }
            set
            {
                {
                    ReportPropertyChanging("JR_Date");
                    _JR_Date = StructuralObject.SetValidValue(value, "JR_Date");
                    ReportPropertyChanged("JR_Date");
                }
            }
        }
        private Nullable<global::System.DateTime> _JR_Date;

        /// <summary>
        /// Reassigning JR_ExecutionDate to the same value still raises both notifications, as with
        /// every non-key property of the class.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> JR_ExecutionDate
        {
            get { return _JR_ExecutionDate; }
            set
            {
                {
                    ReportPropertyChanging("JR_ExecutionDate");
                    _JR_ExecutionDate = StructuralObject.SetValidValue(value, "JR_ExecutionDate");
                    ReportPropertyChanged("JR_ExecutionDate");
                }
            }
        }
        private Nullable<global::System.DateTime> _JR_ExecutionDate;

        /// <summary>
        /// JR_FinishDate is not tied to JR_JobFinished. Setting one leaves the other untouched, so
        /// the two can disagree.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> JR_FinishDate
        {
            get { return _JR_FinishDate; }
            set
            {
                {
                    ReportPropertyChanging("JR_FinishDate");
                    _JR_FinishDate = StructuralObject.SetValidValue(value, "JR_FinishDate");
                    ReportPropertyChanged("JR_FinishDate");
                }
            }
        }
        private Nullable<global::System.DateTime> _JR_FinishDate;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> JR_Operator_REF
        {
            get { return _JR_Operator_REF; }
            set
            {
                {
                    ReportPropertyChanging("JR_Operator_REF");
                    _JR_Operator_REF = StructuralObject.SetValidValue(value, "JR_Operator_REF");
                    ReportPropertyChanged("JR_Operator_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _JR_Operator_REF;

        /// <summary>
        /// JR_Invoice_REF is a bare nullable Guid; setting it does not change JR_IsCharged or
        /// JR_ChargedDate.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> JR_Invoice_REF
        {
            get { return _JR_Invoice_REF; }
            set
            {
                {
                    ReportPropertyChanging("JR_Invoice_REF");
                    _JR_Invoice_REF = StructuralObject.SetValidValue(value, "JR_Invoice_REF");
                    ReportPropertyChanged("JR_Invoice_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _JR_Invoice_REF;

        /// <summary>
        /// JR_Visa and JR_VisaDate are set separately, so assigning JR_Visa text does not stamp
        /// JR_VisaDate.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JR_Visa
        {
            get { return _JR_Visa; }
            set
            {
                {
                    ReportPropertyChanging("JR_Visa");
                    _JR_Visa = StructuralObject.SetValidValue(value, true, "JR_Visa");
                    ReportPropertyChanged("JR_Visa");
                }
            }
        }
        private global::System.String _JR_Visa;

        /// <summary>
        /// DateTime values pass SetValidValue as given, so the Kind of whatever is assigned (Local,
        /// Utc or Unspecified) is kept; nothing here converts it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> JR_VisaDate
        {
            get { return _JR_VisaDate; }
            set
            {
                {
                    ReportPropertyChanging("JR_VisaDate");
                    _JR_VisaDate = StructuralObject.SetValidValue(value, "JR_VisaDate");
                    ReportPropertyChanged("JR_VisaDate");
                }
            }
        }
        private Nullable<global::System.DateTime> _JR_VisaDate;

        /// <summary>
        /// Another free-text field. Null is accepted because the true argument matches
        /// IsNullable=true.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JR_WorkProcess
        {
            get { return _JR_WorkProcess; }
            set
            {
                {
                    ReportPropertyChanging("JR_WorkProcess");
                    _JR_WorkProcess = StructuralObject.SetValidValue(value, true, "JR_WorkProcess");
                    ReportPropertyChanged("JR_WorkProcess");
                }
            }
        }
        private global::System.String _JR_WorkProcess;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JR_Weather
        {
            get { return _JR_Weather; }
            set
            {
                {
                    ReportPropertyChanging("JR_Weather");
                    _JR_Weather = StructuralObject.SetValidValue(value, true, "JR_Weather");
                    ReportPropertyChanged("JR_Weather");
                }
            }
        }
        private global::System.String _JR_Weather;

        /// <summary>
        /// Temperatures are held as strings, not numbers. Comparing or averaging JR_TempOutside or
        /// JR_TempBuilding needs parsing, and non-numeric text is accepted here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JR_TempOutside
        {
            get { return _JR_TempOutside; }
            set
            {
                {
                    ReportPropertyChanging("JR_TempOutside");
                    _JR_TempOutside = StructuralObject.SetValidValue(value, true, "JR_TempOutside");
                    ReportPropertyChanged("JR_TempOutside");
                }
            }
        }
        private global::System.String _JR_TempOutside;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JR_TempBuilding
        {
            get { return _JR_TempBuilding; }
            set
            {
                {
                    ReportPropertyChanging("JR_TempBuilding");
                    _JR_TempBuilding = StructuralObject.SetValidValue(value, true, "JR_TempBuilding");
                    ReportPropertyChanged("JR_TempBuilding");
                }
            }
        }
        private global::System.String _JR_TempBuilding;

        /// <summary>
        /// Nullable int where null is distinct from 0; no range check applies beyond the limits of
        /// Int32 itself.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> JR_NominalDiameter
        {
            get { return _JR_NominalDiameter; }
            set
            {
                {
                    ReportPropertyChanging("JR_NominalDiameter");
                    _JR_NominalDiameter = StructuralObject.SetValidValue(value, "JR_NominalDiameter");
                    ReportPropertyChanged("JR_NominalDiameter");
                }
            }
        }
        private Nullable<global::System.Int32> _JR_NominalDiameter;

        /// <summary>
        /// Text, not a number or enumeration, so any value is accepted.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JR_Accessibility
        {
            get { return _JR_Accessibility; }
            set
            {
                {
                    ReportPropertyChanging("JR_Accessibility");
                    _JR_Accessibility = StructuralObject.SetValidValue(value, true, "JR_Accessibility");
                    ReportPropertyChanged("JR_Accessibility");
                }
            }
        }
        private global::System.String _JR_Accessibility;

        /// <summary>
        /// JR_IsWeekend and the other Nullable&lt;bool&gt; flags below each have three states. Code
        /// wanting a plain bool needs GetValueOrDefault() or a null check, since a cast of a null
        /// flag to bool throws InvalidOperationException.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> JR_IsWeekend
        {
            get { return _JR_IsWeekend; }
            set
            {
                {
                    ReportPropertyChanging("JR_IsWeekend");
                    _JR_IsWeekend = StructuralObject.SetValidValue(value, "JR_IsWeekend");
                    ReportPropertyChanged("JR_IsWeekend");
                }
            }
        }
        private Nullable<global::System.Boolean> _JR_IsWeekend;

        /// <summary>
        /// Set independently of JR_Date; this class does not work out from the date whether the day
        /// is a holiday or a weekend.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> JR_IsHoliday
        {
            get { return _JR_IsHoliday; }
            set
            {
                {
                    ReportPropertyChanging("JR_IsHoliday");
                    _JR_IsHoliday = StructuralObject.SetValidValue(value, "JR_IsHoliday");
                    ReportPropertyChanged("JR_IsHoliday");
                }
            }
        }
        private Nullable<global::System.Boolean> _JR_IsHoliday;

        /// <summary>
        /// JR_IsCharged and JR_ChargedDate are independent. Setting the flag to true leaves the
        /// date null unless the date is assigned as well.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> JR_IsCharged
        {
            get { return _JR_IsCharged; }
            set
            {
                {
                    ReportPropertyChanging("JR_IsCharged");
                    _JR_IsCharged = StructuralObject.SetValidValue(value, "JR_IsCharged");
                    ReportPropertyChanged("JR_IsCharged");
                }
            }
        }
        private Nullable<global::System.Boolean> _JR_IsCharged;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> JR_JobFinished
        {
            get { return _JR_JobFinished; }
            set
            {
                {
                    ReportPropertyChanging("JR_JobFinished");
                    _JR_JobFinished = StructuralObject.SetValidValue(value, "JR_JobFinished");
                    ReportPropertyChanged("JR_JobFinished");
                }
            }
        }
        private Nullable<global::System.Boolean> _JR_JobFinished;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> JR_ChargedDate
        {
            get { return _JR_ChargedDate; }
            set
            {
                {
                    ReportPropertyChanging("JR_ChargedDate");
                    _JR_ChargedDate = StructuralObject.SetValidValue(value, "JR_ChargedDate");
                    ReportPropertyChanged("JR_ChargedDate");
                }
            }
        }
        private Nullable<global::System.DateTime> _JR_ChargedDate;

        /// <summary>
        /// Another tri-state flag; nothing in the class derives it from the weekend or holiday
        /// flags.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> JR_OnCallService
        {
            get { return _JR_OnCallService; }
            set
            {
                {
                    ReportPropertyChanging("JR_OnCallService");
                    _JR_OnCallService = StructuralObject.SetValidValue(value, "JR_OnCallService");
                    ReportPropertyChanged("JR_OnCallService");
                }
            }
        }
        private Nullable<global::System.Boolean> _JR_OnCallService;

        /// <summary>
        /// Nullable Int64, so values beyond the Int32 range, such as 3000000000, fit here. Storing
        /// one in an int needs an explicit cast, which loses such values.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int64> JR_Control
        {
            get { return _JR_Control; }
            set
            {
                {
                    ReportPropertyChanging("JR_Control");
                    _JR_Control = StructuralObject.SetValidValue(value, "JR_Control");
                    ReportPropertyChanged("JR_Control");
                }
            }
        }
        private Nullable<global::System.Int64> _JR_Control;

        /// <summary>
        /// SetValidValue with true rules only on null, so neither the length nor the content of the
        /// memo is checked here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JR_Memo
        {
            get { return _JR_Memo; }
            set
            {
                {
                    ReportPropertyChanging("JR_Memo");
                    _JR_Memo = StructuralObject.SetValidValue(value, true, "JR_Memo");
                    ReportPropertyChanged("JR_Memo");
                }
            }
        }
        private global::System.String _JR_Memo;

        /// <summary>
        /// JR_GAEBStatus, JR_MERGEStatus and JR_WORKStatus are unrelated strings with no fixed set
        /// of values in this class; any text, or null, is accepted.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JR_GAEBStatus
        {
            get { return _JR_GAEBStatus; }
            set
            {
                {
                    ReportPropertyChanging("JR_GAEBStatus");
                    _JR_GAEBStatus = StructuralObject.SetValidValue(value, true, "JR_GAEBStatus");
                    ReportPropertyChanged("JR_GAEBStatus");
                }
            }
        }
        private global::System.String _JR_GAEBStatus;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JR_MERGEStatus
        {
            get { return _JR_MERGEStatus; }
            set
            {
                {
                    ReportPropertyChanging("JR_MERGEStatus");
                    _JR_MERGEStatus = StructuralObject.SetValidValue(value, true, "JR_MERGEStatus");
                    ReportPropertyChanged("JR_MERGEStatus");
                }
            }
        }
        private global::System.String _JR_MERGEStatus;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JR_WORKStatus
        {
            get { return _JR_WORKStatus; }
            set
            {
                {
                    ReportPropertyChanging("JR_WORKStatus");
                    _JR_WORKStatus = StructuralObject.SetValidValue(value, true, "JR_WORKStatus");
                    ReportPropertyChanged("JR_WORKStatus");
                }
            }
        }
        private global::System.String _JR_WORKStatus;

        /// <summary>
        /// Nullable int with no uniqueness rule here, so two reports can share the same
        /// JR_SortOrder.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> JR_SortOrder
        {
            get { return _JR_SortOrder; }
            set
            {
                {
                    ReportPropertyChanging("JR_SortOrder");
                    _JR_SortOrder = StructuralObject.SetValidValue(value, "JR_SortOrder");
                    ReportPropertyChanged("JR_SortOrder");
                }
            }
        }
        private Nullable<global::System.Int32> _JR_SortOrder;

        /// <summary>
        /// Nullable decimal passed through SetValidValue unchanged, null included.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> JR_SysData
        {
            get { return _JR_SysData; }
            set
            {
                {
                    ReportPropertyChanging("JR_SysData");
                    _JR_SysData = StructuralObject.SetValidValue(value, "JR_SysData");
                    ReportPropertyChanged("JR_SysData");
                }
            }
        }
        private Nullable<global::System.Decimal> _JR_SysData;

        /// <summary>
        /// Setting JR_Deleted does not remove the entity from the context or the store. Only the
        /// value changes, and it is saved like any other property.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> JR_Deleted
        {
            get { return _JR_Deleted; }
            set
            {
                {
                    ReportPropertyChanging("JR_Deleted");
                    _JR_Deleted = StructuralObject.SetValidValue(value, "JR_Deleted");
                    ReportPropertyChanged("JR_Deleted");
                }
            }
        }
        private Nullable<global::System.DateTime> _JR_Deleted;

        /// <summary>
        /// Nothing in this class refreshes JR_TimeStamp on edit, so changing other properties
        /// leaves it as it was.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> JR_TimeStamp
        {
            get { return _JR_TimeStamp; }
            set
            {
                {
                    ReportPropertyChanging("JR_TimeStamp");
                    _JR_TimeStamp = StructuralObject.SetValidValue(value, "JR_TimeStamp");
                    ReportPropertyChanged("JR_TimeStamp");
                }
            }
        }
        private Nullable<global::System.DateTime> _JR_TimeStamp;

        /// <summary>
        /// Reference end of FK_JOBREPORT_JOB, so each JOBREPORT relates to at most one JOB through
        /// this property. It is kept out of XML and SOAP output but included for data contract
        /// serialization.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCUSERModel", "FK_JOBREPORT_JOB", "JOB")]
        public JOB JOB
        {
            // Yields null when the JOB is not loaded or attached, even though the non-nullable
            // JR_Job_FK always holds some Guid.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<JOB>("WCUSERModel.FK_JOBREPORT_JOB", "JOB").Value; }
            // Assigning a JOB or null changes the relationship only; this line does not write
            // JR_Job_FK.
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<JOB>("WCUSERModel.FK_JOBREPORT_JOB", "JOB").Value = value; }
        }

        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<JOB> JOBReference
        {
            // Returns the reference object, on which Load() fetches the JOB and EntityKey gives
            // its key without loading it.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<JOB>("WCUSERModel.FK_JOBREPORT_JOB", "JOB"); }
            set
            {
                // Ignoring null stops a deserializer that sends no reference from resetting this
                // one; non-null values go to InitializeRelatedReference.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<JOB>("WCUSERModel.FK_JOBREPORT_JOB", "JOB", value);
                }
            }
        }

        /// <summary>
        /// Collection end of FK_JOBREPPOS_JOBREPORT, so one JOBREPORT relates to any number of
        /// JOBREPPOS objects.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCUSERModel", "FK_JOBREPPOS_JOBREPORT", "JOBREPPOS")]
        public EntityCollection<JOBREPPOS> JOBREPPOS
        {
            // Returns the EntityCollection kept by the relationship manager. It may be empty until
            // its contents are loaded with Load() or attached, so a Count of 0 does not by itself
            // mean the report has no JOBREPPOS rows.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<JOBREPPOS>("WCUSERModel.FK_JOBREPPOS_JOBREPORT", "JOBREPPOS"); }
            set
            {
                // Null is ignored. A non-null collection, as set by the data contract serializer
                // on deserialization, is handed to InitializeRelatedCollection.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<JOBREPPOS>("WCUSERModel.FK_JOBREPPOS_JOBREPORT", "JOBREPPOS", value);
                }
            }
        }
    }
}
