// Entity Framework entity class of the WCUSER model (table JOB), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCUSERModel", Name="JOB")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class JOB : EntityObject
    {
        /// <summary>
        /// JOB_PK is the one property here that is flagged both as entity key and as non-nullable.
        /// The context identifies each tracked JOB by this Guid, so it refuses to attach a second
        /// JOB object with the same value.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid JOB_PK
        {
            // The getter only reads the backing field. It loads nothing and raises no event, so
            // reading the key has no effect on change tracking.
            get { return _JOB_PK; }
            // This is the only tracked way to change the key: the tracker is notified before and
            // after the store, and the check below keeps a repeated assignment silent.
            set
            {
                // Assigning the Guid the entity already holds skips both notifications. The
                // tracker rejects key changes on an attached entity that is past the Added state,
                // so without this check even a harmless re-assignment of the same key would reach
                // that rejection.
                if (_JOB_PK != value)
                {
                    // This must run before the field is written, so PropertyChanging listeners and
                    // the tracker still see the old key. If it ran after the assignment, the new
                    // Guid would be recorded as the original value.
                    ReportPropertyChanging("JOB_PK");
                    // For a Guid the helper applies no check and returns the value it was given.
                    // Its name argument repeats the same string used by the two report calls.
                    _JOB_PK = StructuralObject.SetValidValue(value, "JOB_PK");
                    // This runs after the store, so PropertyChanged listeners read the new key.
                    // The string must equal the model's property name, because the tracker looks
                    // the member up by it.
                    ReportPropertyChanged("JOB_PK");
                }
            }
        }
        /// <summary>
        /// A direct write to this field, for example from another part of this partial class,
        /// bypasses both notifications, so the tracker would not know the key changed.
        /// </summary>
        private global::System.Guid _JOB_PK;

        /// <summary>
        /// Unlike the key setter, this setter and every later scalar setter in the class has no
        /// equality guard. Each assignment, even of the value already held, goes through both
        /// change notifications.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> JOB_TechAsst_REF
        {
            // This returns null when the column held NULL or nothing was assigned. Reading Value
            // on that null throws InvalidOperationException, so test HasValue first.
            get { return _JOB_TechAsst_REF; }
            set
            {
                {
                    ReportPropertyChanging("JOB_TechAsst_REF");
                    // The helper does no check on a nullable Guid, so null passes through and is
                    // later written as a database NULL.
                    _JOB_TechAsst_REF = StructuralObject.SetValidValue(value, "JOB_TechAsst_REF");
                    ReportPropertyChanged("JOB_TechAsst_REF");
                }
            }
        }
        /// <summary>
        /// This field holds only the Guid. No navigation property of this class is tied to it, so
        /// setting it loads nothing and changes none of the collections below.
        /// </summary>
        private Nullable<global::System.Guid> _JOB_TechAsst_REF;

        /// <summary>
        /// This follows the same nullable-Guid pattern as JOB_TechAsst_REF. IsNullable=true in the
        /// attribute tells the model that NULL is allowed for this column.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> JOB_Job_REF
        {
            get { return _JOB_Job_REF; }
            set
            {
                {
                    // The order is notify, store, notify. A PropertyChanging handler that reads
                    // JOB_Job_REF at this point still gets the previous value.
                    ReportPropertyChanging("JOB_Job_REF");
                    _JOB_Job_REF = StructuralObject.SetValidValue(value, "JOB_Job_REF");
                    ReportPropertyChanged("JOB_Job_REF");
                }
            }
        }
        /// <summary>
        /// The field is null for a newly constructed JOB until a value is assigned or the entity is
        /// filled from a query.
        /// </summary>
        private Nullable<global::System.Guid> _JOB_Job_REF;

        /// <summary>
        /// Despite its name, JOB_Key is a plain string with EntityKeyProperty=false. It plays no
        /// part in identity, and two tracked JOB objects may hold the same value.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JOB_Key
        {
            get { return _JOB_Key; }
            set
            {
                {
                    ReportPropertyChanging("JOB_Key");
                    // Passing true lets the helper accept null. With false it would throw a
                    // ConstraintException on null. Every string setter in this class passes true.
                    _JOB_Key = StructuralObject.SetValidValue(value, true, "JOB_Key");
                    ReportPropertyChanged("JOB_Key");
                }
            }
        }
        /// <summary>
        /// The setter checks neither length nor content, so any string, including null, reaches
        /// this field unchanged.
        /// </summary>
        private global::System.String _JOB_Key;

        /// <summary>
        /// DataMemberAttribute puts the property into DataContract serialization, and
        /// EdmScalarPropertyAttribute maps it to the model's scalar of the same name.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JOB_Type
        {
            get { return _JOB_Type; }
            set
            {
                {
                    ReportPropertyChanging("JOB_Type");
                    // The helper only rules on null here, and null is allowed. Any other string is
                    // stored exactly as assigned, with no trimming or case change.
                    _JOB_Type = StructuralObject.SetValidValue(value, true, "JOB_Type");
                    ReportPropertyChanged("JOB_Type");
                }
            }
        }
        private global::System.String _JOB_Type;

        /// <summary>
        /// JOB_JobId is a nullable Decimal rather than an integer type. A value such as 1000042 is
        /// held exactly, and fractional values are not rejected by this class.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> JOB_JobId
        {
            get { return _JOB_JobId; }
            set
            {
                {
                    ReportPropertyChanging("JOB_JobId");
                    // The helper checks neither range nor scale, so 12.3456m stays 12.3456m in
                    // memory until the entity is saved.
                    _JOB_JobId = StructuralObject.SetValidValue(value, "JOB_JobId");
                    ReportPropertyChanged("JOB_JobId");
                }
            }
        }
        /// <summary>
        /// A Decimal has 28 to 29 significant digits, so whole numbers up to that size are held
        /// without rounding.
        /// </summary>
        private Nullable<global::System.Decimal> _JOB_JobId;

        /// <summary>
        /// JOB_Project is an ordinary nullable string column with no link to any navigation
        /// property of this class.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JOB_Project
        {
            get { return _JOB_Project; }
            set
            {
                {
                    ReportPropertyChanging("JOB_Project");
                    // Because there is no equality guard, assigning the same text twice raises
                    // PropertyChanging and PropertyChanged twice.
                    _JOB_Project = StructuralObject.SetValidValue(value, true, "JOB_Project");
                    ReportPropertyChanged("JOB_Project");
                }
            }
        }
        private global::System.String _JOB_Project;

        /// <summary>
        /// JOB_IsDefault has three states: true, false or null. A test written as == true treats
        /// null like false, and reading .Value on null throws.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> JOB_IsDefault
        {
            get { return _JOB_IsDefault; }
            set
            {
                {
                    ReportPropertyChanging("JOB_IsDefault");
                    // Nothing here stops several JOB rows from holding true at the same time. This
                    // setter looks only at its own entity.
                    _JOB_IsDefault = StructuralObject.SetValidValue(value, "JOB_IsDefault");
                    ReportPropertyChanged("JOB_IsDefault");
                }
            }
        }
        /// <summary>
        /// The field starts as null, not false, for a new JOB.
        /// </summary>
        private Nullable<global::System.Boolean> _JOB_IsDefault;

        /// <summary>
        /// JOB_Number is held as a string. Comparisons and sorting are therefore textual: "10"
        /// sorts before "9" under ordinal string order.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JOB_Number
        {
            get { return _JOB_Number; }
            set
            {
                {
                    ReportPropertyChanging("JOB_Number");
                    // Like the other string setters, it stores the text as given. Leading zeros
                    // and spaces are kept.
                    _JOB_Number = StructuralObject.SetValidValue(value, true, "JOB_Number");
                    ReportPropertyChanged("JOB_Number");
                }
            }
        }
        private global::System.String _JOB_Number;

        /// <summary>
        /// JOB_Description is another nullable string column. XML and SOAP serializers include it,
        /// because only the navigation collections below carry the ignore attributes.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JOB_Description
        {
            get { return _JOB_Description; }
            set
            {
                {
                    ReportPropertyChanging("JOB_Description");
                    // The helper call and the two notifications run in the same order as in every
                    // scalar setter here.
                    _JOB_Description = StructuralObject.SetValidValue(value, true, "JOB_Description");
                    ReportPropertyChanged("JOB_Description");
                }
            }
        }
        private global::System.String _JOB_Description;

        /// <summary>
        /// JOB_Date holds a full DateTime, including the time of day, even though its name mentions
        /// only a date. Nothing here strips the time part.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> JOB_Date
        {
            get { return _JOB_Date; }
            set
            {
                {
                    ReportPropertyChanging("JOB_Date");
                    // The helper returns the DateTime unchanged. No conversion between local time
                    // and UTC happens in this class.
                    _JOB_Date = StructuralObject.SetValidValue(value, "JOB_Date");
                    ReportPropertyChanged("JOB_Date");
                }
            }
        }
        private Nullable<global::System.DateTime> _JOB_Date;

        /// <summary>
        /// JOB_EstimatedEndDate is independent of JOB_Date. Nothing here checks that one comes
        /// after the other.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> JOB_EstimatedEndDate
        {
            get { return _JOB_EstimatedEndDate; }
            set
            {
                {
                    ReportPropertyChanging("JOB_EstimatedEndDate");
                    // A null assignment clears the value and is reported to the tracker like any
                    // other change.
                    _JOB_EstimatedEndDate = StructuralObject.SetValidValue(value, "JOB_EstimatedEndDate");
                    ReportPropertyChanged("JOB_EstimatedEndDate");
                }
            }
        }
        private Nullable<global::System.DateTime> _JOB_EstimatedEndDate;

        /// <summary>
        /// JOB_Version is a plain string. It is not used for optimistic concurrency anywhere in
        /// this class.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JOB_Version
        {
            get { return _JOB_Version; }
            set
            {
                {
                    ReportPropertyChanging("JOB_Version");
                    // Setting it does not touch JOB_TimeStamp or any other field. Each setter
                    // changes only its own backing field.
                    _JOB_Version = StructuralObject.SetValidValue(value, true, "JOB_Version");
                    ReportPropertyChanged("JOB_Version");
                }
            }
        }
        private global::System.String _JOB_Version;

        /// <summary>
        /// JOB_EnteredBy is not filled in automatically. It holds only what callers assign.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JOB_EnteredBy
        {
            get { return _JOB_EnteredBy; }
            set
            {
                {
                    ReportPropertyChanging("JOB_EnteredBy");
                    // As with every property here, the name string passed to the three calls must
                    // stay identical to the property name.
                    _JOB_EnteredBy = StructuralObject.SetValidValue(value, true, "JOB_EnteredBy");
                    ReportPropertyChanged("JOB_EnteredBy");
                }
            }
        }
        private global::System.String _JOB_EnteredBy;

        /// <summary>
        /// JOB_Responsible is a free nullable string with no check against any list of allowed
        /// values.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JOB_Responsible
        {
            get { return _JOB_Responsible; }
            set
            {
                {
                    ReportPropertyChanging("JOB_Responsible");
                    _JOB_Responsible = StructuralObject.SetValidValue(value, true, "JOB_Responsible");
                    ReportPropertyChanged("JOB_Responsible");
                }
            }
        }
        private global::System.String _JOB_Responsible;

        /// <summary>
        /// JOB_ProcessingState is a string, so its allowed values are not enforced by the type. Any
        /// text, or null, is accepted.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JOB_ProcessingState
        {
            get { return _JOB_ProcessingState; }
            set
            {
                {
                    ReportPropertyChanging("JOB_ProcessingState");
                    // Assigning a state here triggers no transition logic. It is a plain stored
                    // value reported to the tracker.
                    _JOB_ProcessingState = StructuralObject.SetValidValue(value, true, "JOB_ProcessingState");
                    ReportPropertyChanged("JOB_ProcessingState");
                }
            }
        }
        private global::System.String _JOB_ProcessingState;

        /// <summary>
        /// JOB_ProcessingMemo is stored alongside JOB_ProcessingState, but the two are set
        /// independently.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JOB_ProcessingMemo
        {
            get { return _JOB_ProcessingMemo; }
            set
            {
                {
                    ReportPropertyChanging("JOB_ProcessingMemo");
                    _JOB_ProcessingMemo = StructuralObject.SetValidValue(value, true, "JOB_ProcessingMemo");
                    ReportPropertyChanged("JOB_ProcessingMemo");
                }
            }
        }
        private global::System.String _JOB_ProcessingMemo;

        /// <summary>
        /// JOB_Location_REF is a nullable Guid column. Assigning it does not verify that a matching
        /// row exists; any such check can only happen in the database on save.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> JOB_Location_REF
        {
            get { return _JOB_Location_REF; }
            set
            {
                {
                    ReportPropertyChanging("JOB_Location_REF");
                    // Null is accepted and reported as a change like any Guid value.
                    _JOB_Location_REF = StructuralObject.SetValidValue(value, "JOB_Location_REF");
                    ReportPropertyChanged("JOB_Location_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _JOB_Location_REF;

        /// <summary>
        /// JOB_Point_REF follows the same pattern as JOB_Location_REF, and the two are not kept
        /// consistent with each other here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> JOB_Point_REF
        {
            get { return _JOB_Point_REF; }
            set
            {
                {
                    ReportPropertyChanging("JOB_Point_REF");
                    // Listeners on PropertyChanging receive the name "JOB_Point_REF" before the
                    // field changes.
                    _JOB_Point_REF = StructuralObject.SetValidValue(value, "JOB_Point_REF");
                    ReportPropertyChanged("JOB_Point_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _JOB_Point_REF;

        /// <summary>
        /// JOB_Purpose is an unvalidated nullable string column.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JOB_Purpose
        {
            get { return _JOB_Purpose; }
            set
            {
                {
                    ReportPropertyChanging("JOB_Purpose");
                    _JOB_Purpose = StructuralObject.SetValidValue(value, true, "JOB_Purpose");
                    ReportPropertyChanged("JOB_Purpose");
                }
            }
        }
        private global::System.String _JOB_Purpose;

        /// <summary>
        /// JOB_ContractNumber is held as text, so values with letters or separators are kept as
        /// entered.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JOB_ContractNumber
        {
            get { return _JOB_ContractNumber; }
            set
            {
                {
                    ReportPropertyChanging("JOB_ContractNumber");
                    _JOB_ContractNumber = StructuralObject.SetValidValue(value, true, "JOB_ContractNumber");
                    ReportPropertyChanged("JOB_ContractNumber");
                }
            }
        }
        private global::System.String _JOB_ContractNumber;

        /// <summary>
        /// JOB_SystemName is a plain nullable string with no default.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JOB_SystemName
        {
            get { return _JOB_SystemName; }
            set
            {
                {
                    ReportPropertyChanging("JOB_SystemName");
                    _JOB_SystemName = StructuralObject.SetValidValue(value, true, "JOB_SystemName");
                    ReportPropertyChanged("JOB_SystemName");
                }
            }
        }
        private global::System.String _JOB_SystemName;

        /// <summary>
        /// JOB_EstimInspLength is a nullable Decimal. Negative values and zero are not rejected
        /// here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> JOB_EstimInspLength
        {
            get { return _JOB_EstimInspLength; }
            set
            {
                {
                    ReportPropertyChanging("JOB_EstimInspLength");
                    // Assigning 0m is a real value and is distinct from null, which means no value
                    // was set.
                    _JOB_EstimInspLength = StructuralObject.SetValidValue(value, "JOB_EstimInspLength");
                    ReportPropertyChanged("JOB_EstimInspLength");
                }
            }
        }
        private Nullable<global::System.Decimal> _JOB_EstimInspLength;

        /// <summary>
        /// JOB_EstimHours is a nullable Decimal, so fractions such as 7.5m are held exactly.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> JOB_EstimHours
        {
            get { return _JOB_EstimHours; }
            set
            {
                {
                    ReportPropertyChanging("JOB_EstimHours");
                    // No link to JOB_Date or JOB_EstimatedEndDate is computed here. Changing the
                    // dates leaves this value as it was.
                    _JOB_EstimHours = StructuralObject.SetValidValue(value, "JOB_EstimHours");
                    ReportPropertyChanged("JOB_EstimHours");
                }
            }
        }
        private Nullable<global::System.Decimal> _JOB_EstimHours;

        /// <summary>
        /// JOB_EstimWater is another nullable Decimal with no range check.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> JOB_EstimWater
        {
            get { return _JOB_EstimWater; }
            set
            {
                {
                    ReportPropertyChanging("JOB_EstimWater");
                    _JOB_EstimWater = StructuralObject.SetValidValue(value, "JOB_EstimWater");
                    ReportPropertyChanged("JOB_EstimWater");
                }
            }
        }
        private Nullable<global::System.Decimal> _JOB_EstimWater;

        /// <summary>
        /// JOB_DefInspName is a string column. Nothing in this class copies it into related
        /// inspection entities.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JOB_DefInspName
        {
            get { return _JOB_DefInspName; }
            set
            {
                {
                    ReportPropertyChanging("JOB_DefInspName");
                    _JOB_DefInspName = StructuralObject.SetValidValue(value, true, "JOB_DefInspName");
                    ReportPropertyChanged("JOB_DefInspName");
                }
            }
        }
        private global::System.String _JOB_DefInspName;

        /// <summary>
        /// JOB_DefStandard is a nullable string column with no content check.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JOB_DefStandard
        {
            get { return _JOB_DefStandard; }
            set
            {
                {
                    ReportPropertyChanging("JOB_DefStandard");
                    _JOB_DefStandard = StructuralObject.SetValidValue(value, true, "JOB_DefStandard");
                    ReportPropertyChanged("JOB_DefStandard");
                }
            }
        }
        private global::System.String _JOB_DefStandard;

        /// <summary>
        /// JOB_DefGAEBStandard is stored as text, independently of JOB_DefStandard.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JOB_DefGAEBStandard
        {
            get { return _JOB_DefGAEBStandard; }
            set
            {
                {
                    ReportPropertyChanging("JOB_DefGAEBStandard");
                    _JOB_DefGAEBStandard = StructuralObject.SetValidValue(value, true, "JOB_DefGAEBStandard");
                    ReportPropertyChanged("JOB_DefGAEBStandard");
                }
            }
        }
        private global::System.String _JOB_DefGAEBStandard;

        /// <summary>
        /// JOB_DefTestType is a nullable string column.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JOB_DefTestType
        {
            get { return _JOB_DefTestType; }
            set
            {
                {
                    ReportPropertyChanging("JOB_DefTestType");
                    _JOB_DefTestType = StructuralObject.SetValidValue(value, true, "JOB_DefTestType");
                    ReportPropertyChanged("JOB_DefTestType");
                }
            }
        }
        private global::System.String _JOB_DefTestType;

        /// <summary>
        /// JOB_DefSectionCat_REF starts a group of nullable Guid columns whose names end in _REF.
        /// Each is an independent scalar here, and setting one does not clear or change the others
        /// in its group.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> JOB_DefSectionCat_REF
        {
            get { return _JOB_DefSectionCat_REF; }
            set
            {
                {
                    ReportPropertyChanging("JOB_DefSectionCat_REF");
                    // The helper performs no lookup. An unmatched Guid is only noticed, if at all,
                    // by the database on save.
                    _JOB_DefSectionCat_REF = StructuralObject.SetValidValue(value, "JOB_DefSectionCat_REF");
                    ReportPropertyChanged("JOB_DefSectionCat_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _JOB_DefSectionCat_REF;

        /// <summary>
        /// JOB_DefSectionTpl_REF is a nullable Guid that is independent of JOB_DefSectionCat_REF.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> JOB_DefSectionTpl_REF
        {
            get { return _JOB_DefSectionTpl_REF; }
            set
            {
                {
                    ReportPropertyChanging("JOB_DefSectionTpl_REF");
                    _JOB_DefSectionTpl_REF = StructuralObject.SetValidValue(value, "JOB_DefSectionTpl_REF");
                    ReportPropertyChanged("JOB_DefSectionTpl_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _JOB_DefSectionTpl_REF;

        /// <summary>
        /// JOB_DefSectionVar_REF is a nullable Guid with the same tracked setter pattern.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> JOB_DefSectionVar_REF
        {
            get { return _JOB_DefSectionVar_REF; }
            set
            {
                {
                    ReportPropertyChanging("JOB_DefSectionVar_REF");
                    _JOB_DefSectionVar_REF = StructuralObject.SetValidValue(value, "JOB_DefSectionVar_REF");
                    ReportPropertyChanged("JOB_DefSectionVar_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _JOB_DefSectionVar_REF;

        /// <summary>
        /// JOB_DefNodeCat_REF is the first of the node group of nullable Guid columns.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> JOB_DefNodeCat_REF
        {
            get { return _JOB_DefNodeCat_REF; }
            set
            {
                {
                    ReportPropertyChanging("JOB_DefNodeCat_REF");
                    _JOB_DefNodeCat_REF = StructuralObject.SetValidValue(value, "JOB_DefNodeCat_REF");
                    ReportPropertyChanged("JOB_DefNodeCat_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _JOB_DefNodeCat_REF;

        /// <summary>
        /// JOB_DefNodeTpl_REF is a nullable Guid that is not checked against JOB_DefNodeCat_REF.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> JOB_DefNodeTpl_REF
        {
            get { return _JOB_DefNodeTpl_REF; }
            set
            {
                {
                    ReportPropertyChanging("JOB_DefNodeTpl_REF");
                    _JOB_DefNodeTpl_REF = StructuralObject.SetValidValue(value, "JOB_DefNodeTpl_REF");
                    ReportPropertyChanged("JOB_DefNodeTpl_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _JOB_DefNodeTpl_REF;

        /// <summary>
        /// JOB_DefNodeVar_REF is a nullable Guid column.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> JOB_DefNodeVar_REF
        {
            get { return _JOB_DefNodeVar_REF; }
            set
            {
                {
                    ReportPropertyChanging("JOB_DefNodeVar_REF");
                    _JOB_DefNodeVar_REF = StructuralObject.SetValidValue(value, "JOB_DefNodeVar_REF");
                    ReportPropertyChanged("JOB_DefNodeVar_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _JOB_DefNodeVar_REF;

        /// <summary>
        /// JOB_DefLateralCat_REF is the first of the lateral group of nullable Guid columns.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> JOB_DefLateralCat_REF
        {
            get { return _JOB_DefLateralCat_REF; }
            set
            {
                {
                    ReportPropertyChanging("JOB_DefLateralCat_REF");
                    _JOB_DefLateralCat_REF = StructuralObject.SetValidValue(value, "JOB_DefLateralCat_REF");
                    ReportPropertyChanged("JOB_DefLateralCat_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _JOB_DefLateralCat_REF;

        /// <summary>
        /// JOB_DefLateralTpl_REF is a nullable Guid and is independent of the other lateral
        /// columns.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> JOB_DefLateralTpl_REF
        {
            get { return _JOB_DefLateralTpl_REF; }
            set
            {
                {
                    ReportPropertyChanging("JOB_DefLateralTpl_REF");
                    _JOB_DefLateralTpl_REF = StructuralObject.SetValidValue(value, "JOB_DefLateralTpl_REF");
                    ReportPropertyChanged("JOB_DefLateralTpl_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _JOB_DefLateralTpl_REF;

        /// <summary>
        /// JOB_DefLateralVar_REF is a nullable Guid column.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> JOB_DefLateralVar_REF
        {
            get { return _JOB_DefLateralVar_REF; }
            set
            {
                {
                    ReportPropertyChanging("JOB_DefLateralVar_REF");
                    _JOB_DefLateralVar_REF = StructuralObject.SetValidValue(value, "JOB_DefLateralVar_REF");
                    ReportPropertyChanged("JOB_DefLateralVar_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _JOB_DefLateralVar_REF;

        /// <summary>
        /// JOB_DefRehabCatalog is a string, unlike its neighbouring _REF columns, so it holds text
        /// rather than a Guid.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JOB_DefRehabCatalog
        {
            get { return _JOB_DefRehabCatalog; }
            set
            {
                {
                    ReportPropertyChanging("JOB_DefRehabCatalog");
                    _JOB_DefRehabCatalog = StructuralObject.SetValidValue(value, true, "JOB_DefRehabCatalog");
                    ReportPropertyChanged("JOB_DefRehabCatalog");
                }
            }
        }
        private global::System.String _JOB_DefRehabCatalog;

        /// <summary>
        /// JOB_DefRehabVariant_REF is a nullable Guid that is not tied to JOB_DefRehabCatalog in
        /// this class.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> JOB_DefRehabVariant_REF
        {
            get { return _JOB_DefRehabVariant_REF; }
            set
            {
                {
                    ReportPropertyChanging("JOB_DefRehabVariant_REF");
                    _JOB_DefRehabVariant_REF = StructuralObject.SetValidValue(value, "JOB_DefRehabVariant_REF");
                    ReportPropertyChanged("JOB_DefRehabVariant_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _JOB_DefRehabVariant_REF;

        /// <summary>
        /// JOB_DefGridSystem is a nullable string column.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JOB_DefGridSystem
        {
            get { return _JOB_DefGridSystem; }
            set
            {
                {
                    ReportPropertyChanging("JOB_DefGridSystem");
                    _JOB_DefGridSystem = StructuralObject.SetValidValue(value, true, "JOB_DefGridSystem");
                    ReportPropertyChanged("JOB_DefGridSystem");
                }
            }
        }
        private global::System.String _JOB_DefGridSystem;

        /// <summary>
        /// JOB_DefMediaNaming is a nullable string stored as given.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JOB_DefMediaNaming
        {
            get { return _JOB_DefMediaNaming; }
            set
            {
                {
                    ReportPropertyChanging("JOB_DefMediaNaming");
                    _JOB_DefMediaNaming = StructuralObject.SetValidValue(value, true, "JOB_DefMediaNaming");
                    ReportPropertyChanged("JOB_DefMediaNaming");
                }
            }
        }
        private global::System.String _JOB_DefMediaNaming;

        /// <summary>
        /// JOB_DefUnit is text. Nothing here converts any numeric property between units based on
        /// it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JOB_DefUnit
        {
            get { return _JOB_DefUnit; }
            set
            {
                {
                    ReportPropertyChanging("JOB_DefUnit");
                    _JOB_DefUnit = StructuralObject.SetValidValue(value, true, "JOB_DefUnit");
                    ReportPropertyChanged("JOB_DefUnit");
                }
            }
        }
        private global::System.String _JOB_DefUnit;

        /// <summary>
        /// JOB_NodeObsZeroPoint is a nullable Int32. Any value from -2147483648 to 2147483647 is
        /// accepted.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> JOB_NodeObsZeroPoint
        {
            get { return _JOB_NodeObsZeroPoint; }
            set
            {
                {
                    ReportPropertyChanging("JOB_NodeObsZeroPoint");
                    // There is no range check, so -1 is stored as -1. Callers that need particular
                    // values must check them before assigning.
                    _JOB_NodeObsZeroPoint = StructuralObject.SetValidValue(value, "JOB_NodeObsZeroPoint");
                    ReportPropertyChanged("JOB_NodeObsZeroPoint");
                }
            }
        }
        private Nullable<global::System.Int32> _JOB_NodeObsZeroPoint;

        /// <summary>
        /// JOB_NodeEntryZeroPoint is a nullable Int32 set independently of JOB_NodeObsZeroPoint.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> JOB_NodeEntryZeroPoint
        {
            get { return _JOB_NodeEntryZeroPoint; }
            set
            {
                {
                    ReportPropertyChanging("JOB_NodeEntryZeroPoint");
                    _JOB_NodeEntryZeroPoint = StructuralObject.SetValidValue(value, "JOB_NodeEntryZeroPoint");
                    ReportPropertyChanged("JOB_NodeEntryZeroPoint");
                }
            }
        }
        private Nullable<global::System.Int32> _JOB_NodeEntryZeroPoint;

        /// <summary>
        /// JOB_RootPath is stored as a plain string. No path check or normalisation happens here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JOB_RootPath
        {
            get { return _JOB_RootPath; }
            set
            {
                {
                    ReportPropertyChanging("JOB_RootPath");
                    // Trailing separators and relative paths are kept exactly as assigned.
                    _JOB_RootPath = StructuralObject.SetValidValue(value, true, "JOB_RootPath");
                    ReportPropertyChanged("JOB_RootPath");
                }
            }
        }
        private global::System.String _JOB_RootPath;

        /// <summary>
        /// JOB_Condition is a nullable Int64, giving a range up to 9223372036854775807.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int64> JOB_Condition
        {
            get { return _JOB_Condition; }
            set
            {
                {
                    ReportPropertyChanging("JOB_Condition");
                    // The helper does no range check on Int64, and the value is stored as given.
                    _JOB_Condition = StructuralObject.SetValidValue(value, "JOB_Condition");
                    ReportPropertyChanged("JOB_Condition");
                }
            }
        }
        private Nullable<global::System.Int64> _JOB_Condition;

        /// <summary>
        /// JOB_Budget is a nullable Decimal. No other amount property here is compared with it or
        /// derived from it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> JOB_Budget
        {
            get { return _JOB_Budget; }
            set
            {
                {
                    ReportPropertyChanging("JOB_Budget");
                    _JOB_Budget = StructuralObject.SetValidValue(value, "JOB_Budget");
                    ReportPropertyChanged("JOB_Budget");
                }
            }
        }
        private Nullable<global::System.Decimal> _JOB_Budget;

        /// <summary>
        /// JOB_Status is a string distinct from JOB_ProcessingState, JOB_GAEBStatus,
        /// JOB_MERGEStatus and JOB_WORKStatus. Each is set on its own.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JOB_Status
        {
            get { return _JOB_Status; }
            set
            {
                {
                    ReportPropertyChanging("JOB_Status");
                    _JOB_Status = StructuralObject.SetValidValue(value, true, "JOB_Status");
                    ReportPropertyChanged("JOB_Status");
                }
            }
        }
        private global::System.String _JOB_Status;

        /// <summary>
        /// JOB_Zone_REF is a nullable Guid column with no navigation property in this class.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> JOB_Zone_REF
        {
            get { return _JOB_Zone_REF; }
            set
            {
                {
                    ReportPropertyChanging("JOB_Zone_REF");
                    _JOB_Zone_REF = StructuralObject.SetValidValue(value, "JOB_Zone_REF");
                    ReportPropertyChanged("JOB_Zone_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _JOB_Zone_REF;

        /// <summary>
        /// JOB_Operator_REF is a nullable Guid. No operator entity is loaded or checked when it is
        /// set.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> JOB_Operator_REF
        {
            get { return _JOB_Operator_REF; }
            set
            {
                {
                    ReportPropertyChanging("JOB_Operator_REF");
                    _JOB_Operator_REF = StructuralObject.SetValidValue(value, "JOB_Operator_REF");
                    ReportPropertyChanged("JOB_Operator_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _JOB_Operator_REF;

        /// <summary>
        /// JOB_Equipment_REF is a nullable Guid, set independently of JOB_Camera_REF.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> JOB_Equipment_REF
        {
            get { return _JOB_Equipment_REF; }
            set
            {
                {
                    ReportPropertyChanging("JOB_Equipment_REF");
                    _JOB_Equipment_REF = StructuralObject.SetValidValue(value, "JOB_Equipment_REF");
                    ReportPropertyChanged("JOB_Equipment_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _JOB_Equipment_REF;

        /// <summary>
        /// JOB_Camera_REF is a nullable Guid column.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> JOB_Camera_REF
        {
            get { return _JOB_Camera_REF; }
            set
            {
                {
                    ReportPropertyChanging("JOB_Camera_REF");
                    _JOB_Camera_REF = StructuralObject.SetValidValue(value, "JOB_Camera_REF");
                    ReportPropertyChanged("JOB_Camera_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _JOB_Camera_REF;

        /// <summary>
        /// JOB_DisposalNo is held as text.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JOB_DisposalNo
        {
            get { return _JOB_DisposalNo; }
            set
            {
                {
                    ReportPropertyChanging("JOB_DisposalNo");
                    _JOB_DisposalNo = StructuralObject.SetValidValue(value, true, "JOB_DisposalNo");
                    ReportPropertyChanged("JOB_DisposalNo");
                }
            }
        }
        private global::System.String _JOB_DisposalNo;

        /// <summary>
        /// JOB_DisposalMemo is a nullable string, stored independently of JOB_DisposalNo.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JOB_DisposalMemo
        {
            get { return _JOB_DisposalMemo; }
            set
            {
                {
                    ReportPropertyChanging("JOB_DisposalMemo");
                    _JOB_DisposalMemo = StructuralObject.SetValidValue(value, true, "JOB_DisposalMemo");
                    ReportPropertyChanged("JOB_DisposalMemo");
                }
            }
        }
        private global::System.String _JOB_DisposalMemo;

        /// <summary>
        /// JOB_Invoice is a nullable Int64. It is not linked to the JOBINVOICE collection below;
        /// adding invoices there leaves this value untouched.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int64> JOB_Invoice
        {
            get { return _JOB_Invoice; }
            set
            {
                {
                    ReportPropertyChanging("JOB_Invoice");
                    // Assigning it reports a change but triggers no invoice logic.
                    _JOB_Invoice = StructuralObject.SetValidValue(value, "JOB_Invoice");
                    ReportPropertyChanged("JOB_Invoice");
                }
            }
        }
        private Nullable<global::System.Int64> _JOB_Invoice;

        /// <summary>
        /// JOB_SubscriptionPeriod is a nullable Int32. Nothing here uses it to compute
        /// JOB_NextExecution.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> JOB_SubscriptionPeriod
        {
            get { return _JOB_SubscriptionPeriod; }
            set
            {
                {
                    ReportPropertyChanging("JOB_SubscriptionPeriod");
                    // For example, setting it to 12 stores 12 and leaves JOB_NextExecution as it
                    // was.
                    _JOB_SubscriptionPeriod = StructuralObject.SetValidValue(value, "JOB_SubscriptionPeriod");
                    ReportPropertyChanged("JOB_SubscriptionPeriod");
                }
            }
        }
        private Nullable<global::System.Int32> _JOB_SubscriptionPeriod;

        /// <summary>
        /// JOB_Demand is a nullable string column.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JOB_Demand
        {
            get { return _JOB_Demand; }
            set
            {
                {
                    ReportPropertyChanging("JOB_Demand");
                    _JOB_Demand = StructuralObject.SetValidValue(value, true, "JOB_Demand");
                    ReportPropertyChanged("JOB_Demand");
                }
            }
        }
        private global::System.String _JOB_Demand;

        /// <summary>
        /// JOB_DemandDate is a nullable DateTime that is not derived from JOB_Demand.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> JOB_DemandDate
        {
            get { return _JOB_DemandDate; }
            set
            {
                {
                    ReportPropertyChanging("JOB_DemandDate");
                    _JOB_DemandDate = StructuralObject.SetValidValue(value, "JOB_DemandDate");
                    ReportPropertyChanged("JOB_DemandDate");
                }
            }
        }
        private Nullable<global::System.DateTime> _JOB_DemandDate;

        /// <summary>
        /// JOB_Observer is a nullable string column.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JOB_Observer
        {
            get { return _JOB_Observer; }
            set
            {
                {
                    ReportPropertyChanging("JOB_Observer");
                    _JOB_Observer = StructuralObject.SetValidValue(value, true, "JOB_Observer");
                    ReportPropertyChanged("JOB_Observer");
                }
            }
        }
        private global::System.String _JOB_Observer;

        /// <summary>
        /// JOB_ExecutionDate and JOB_ExecutionTime are separate full DateTime values in two
        /// columns. Nothing here combines them into one moment.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> JOB_ExecutionDate
        {
            get { return _JOB_ExecutionDate; }
            set
            {
                {
                    ReportPropertyChanging("JOB_ExecutionDate");
                    _JOB_ExecutionDate = StructuralObject.SetValidValue(value, "JOB_ExecutionDate");
                    ReportPropertyChanged("JOB_ExecutionDate");
                }
            }
        }
        private Nullable<global::System.DateTime> _JOB_ExecutionDate;

        /// <summary>
        /// Because JOB_ExecutionTime is a full DateTime, its date part is kept even if readers use
        /// only the time.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> JOB_ExecutionTime
        {
            get { return _JOB_ExecutionTime; }
            set
            {
                {
                    ReportPropertyChanging("JOB_ExecutionTime");
                    _JOB_ExecutionTime = StructuralObject.SetValidValue(value, "JOB_ExecutionTime");
                    ReportPropertyChanged("JOB_ExecutionTime");
                }
            }
        }
        private Nullable<global::System.DateTime> _JOB_ExecutionTime;

        /// <summary>
        /// JOB_EndDate is independent of JOB_Date and JOB_ExecutionDate, and their order is not
        /// checked.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> JOB_EndDate
        {
            get { return _JOB_EndDate; }
            set
            {
                {
                    ReportPropertyChanging("JOB_EndDate");
                    _JOB_EndDate = StructuralObject.SetValidValue(value, "JOB_EndDate");
                    ReportPropertyChanged("JOB_EndDate");
                }
            }
        }
        private Nullable<global::System.DateTime> _JOB_EndDate;

        /// <summary>
        /// JOB_EndTime pairs with JOB_EndDate by name only. The two are set and stored separately.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> JOB_EndTime
        {
            get { return _JOB_EndTime; }
            set
            {
                {
                    ReportPropertyChanging("JOB_EndTime");
                    _JOB_EndTime = StructuralObject.SetValidValue(value, "JOB_EndTime");
                    ReportPropertyChanged("JOB_EndTime");
                }
            }
        }
        private Nullable<global::System.DateTime> _JOB_EndTime;

        /// <summary>
        /// JOB_LastExecution is a nullable DateTime that this class never updates on its own.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> JOB_LastExecution
        {
            get { return _JOB_LastExecution; }
            set
            {
                {
                    ReportPropertyChanging("JOB_LastExecution");
                    _JOB_LastExecution = StructuralObject.SetValidValue(value, "JOB_LastExecution");
                    ReportPropertyChanged("JOB_LastExecution");
                }
            }
        }
        private Nullable<global::System.DateTime> _JOB_LastExecution;

        /// <summary>
        /// JOB_NextExecution is a nullable DateTime that is not computed from JOB_LastExecution or
        /// JOB_SubscriptionPeriod here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> JOB_NextExecution
        {
            get { return _JOB_NextExecution; }
            set
            {
                {
                    ReportPropertyChanging("JOB_NextExecution");
                    // Listeners on PropertyChanged can react to this name. The entity itself does
                    // nothing further.
                    _JOB_NextExecution = StructuralObject.SetValidValue(value, "JOB_NextExecution");
                    ReportPropertyChanged("JOB_NextExecution");
                }
            }
        }
        private Nullable<global::System.DateTime> _JOB_NextExecution;

        /// <summary>
        /// JOB_YourSign is a nullable string column.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JOB_YourSign
        {
            get { return _JOB_YourSign; }
            set
            {
                {
                    ReportPropertyChanging("JOB_YourSign");
                    _JOB_YourSign = StructuralObject.SetValidValue(value, true, "JOB_YourSign");
                    ReportPropertyChanged("JOB_YourSign");
                }
            }
        }
        private global::System.String _JOB_YourSign;

        /// <summary>
        /// JOB_YourReference is a nullable string stored as given.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JOB_YourReference
        {
            get { return _JOB_YourReference; }
            set
            {
                {
                    ReportPropertyChanging("JOB_YourReference");
                    _JOB_YourReference = StructuralObject.SetValidValue(value, true, "JOB_YourReference");
                    ReportPropertyChanged("JOB_YourReference");
                }
            }
        }
        private global::System.String _JOB_YourReference;

        /// <summary>
        /// JOB_YourMemo is a nullable string column.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JOB_YourMemo
        {
            get { return _JOB_YourMemo; }
            set
            {
                {
                    ReportPropertyChanging("JOB_YourMemo");
                    _JOB_YourMemo = StructuralObject.SetValidValue(value, true, "JOB_YourMemo");
                    ReportPropertyChanged("JOB_YourMemo");
                }
            }
        }
        private global::System.String _JOB_YourMemo;

        /// <summary>
        /// JOB_ValidVariant_REF is a nullable Guid with no related navigation property in this
        /// class.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> JOB_ValidVariant_REF
        {
            get { return _JOB_ValidVariant_REF; }
            set
            {
                {
                    ReportPropertyChanging("JOB_ValidVariant_REF");
                    _JOB_ValidVariant_REF = StructuralObject.SetValidValue(value, "JOB_ValidVariant_REF");
                    ReportPropertyChanged("JOB_ValidVariant_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _JOB_ValidVariant_REF;

        /// <summary>
        /// JOB_GrossAmount begins the monetary block. All of these are stored values, and no
        /// property here recalculates another.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> JOB_GrossAmount
        {
            get { return _JOB_GrossAmount; }
            set
            {
                {
                    ReportPropertyChanging("JOB_GrossAmount");
                    // For example, raising JOB_GrossAmount from 100m to 120m leaves JOB_VATAmount,
                    // JOB_NetAmount and the discount amounts unchanged.
                    _JOB_GrossAmount = StructuralObject.SetValidValue(value, "JOB_GrossAmount");
                    ReportPropertyChanged("JOB_GrossAmount");
                }
            }
        }
        private Nullable<global::System.Decimal> _JOB_GrossAmount;

        /// <summary>
        /// JOB_Discount1Text belongs to the first of three parallel discount groups: Text, Code,
        /// Ref, Rate and Amount.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JOB_Discount1Text
        {
            get { return _JOB_Discount1Text; }
            set
            {
                {
                    ReportPropertyChanging("JOB_Discount1Text");
                    _JOB_Discount1Text = StructuralObject.SetValidValue(value, true, "JOB_Discount1Text");
                    ReportPropertyChanged("JOB_Discount1Text");
                }
            }
        }
        private global::System.String _JOB_Discount1Text;

        /// <summary>
        /// JOB_Discount1Code is text with no check against any list of codes.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JOB_Discount1Code
        {
            get { return _JOB_Discount1Code; }
            set
            {
                {
                    ReportPropertyChanging("JOB_Discount1Code");
                    _JOB_Discount1Code = StructuralObject.SetValidValue(value, true, "JOB_Discount1Code");
                    ReportPropertyChanged("JOB_Discount1Code");
                }
            }
        }
        private global::System.String _JOB_Discount1Code;

        /// <summary>
        /// JOB_Discount1Ref is a nullable Decimal, not a Guid, unlike the _REF columns.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> JOB_Discount1Ref
        {
            get { return _JOB_Discount1Ref; }
            set
            {
                {
                    ReportPropertyChanging("JOB_Discount1Ref");
                    _JOB_Discount1Ref = StructuralObject.SetValidValue(value, "JOB_Discount1Ref");
                    ReportPropertyChanged("JOB_Discount1Ref");
                }
            }
        }
        private Nullable<global::System.Decimal> _JOB_Discount1Ref;

        /// <summary>
        /// JOB_Discount1Rate is a nullable Decimal. No scale is assumed, so 3m and 0.03m are just
        /// two different stored numbers.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> JOB_Discount1Rate
        {
            get { return _JOB_Discount1Rate; }
            set
            {
                {
                    ReportPropertyChanging("JOB_Discount1Rate");
                    _JOB_Discount1Rate = StructuralObject.SetValidValue(value, "JOB_Discount1Rate");
                    ReportPropertyChanged("JOB_Discount1Rate");
                }
            }
        }
        private Nullable<global::System.Decimal> _JOB_Discount1Rate;

        /// <summary>
        /// JOB_Discount1Amount is stored directly and is not computed from JOB_Discount1Rate and
        /// JOB_GrossAmount. Code that needs them to agree must set both.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> JOB_Discount1Amount
        {
            get { return _JOB_Discount1Amount; }
            set
            {
                {
                    ReportPropertyChanging("JOB_Discount1Amount");
                    _JOB_Discount1Amount = StructuralObject.SetValidValue(value, "JOB_Discount1Amount");
                    ReportPropertyChanged("JOB_Discount1Amount");
                }
            }
        }
        private Nullable<global::System.Decimal> _JOB_Discount1Amount;

        /// <summary>
        /// The second discount group mirrors the first, with no link between the groups.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JOB_Discount2Text
        {
            get { return _JOB_Discount2Text; }
            set
            {
                {
                    ReportPropertyChanging("JOB_Discount2Text");
                    _JOB_Discount2Text = StructuralObject.SetValidValue(value, true, "JOB_Discount2Text");
                    ReportPropertyChanged("JOB_Discount2Text");
                }
            }
        }
        private global::System.String _JOB_Discount2Text;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JOB_Discount2Code
        {
            get { return _JOB_Discount2Code; }
            set
            {
                {
                    ReportPropertyChanging("JOB_Discount2Code");
                    _JOB_Discount2Code = StructuralObject.SetValidValue(value, true, "JOB_Discount2Code");
                    ReportPropertyChanged("JOB_Discount2Code");
                }
            }
        }
        private global::System.String _JOB_Discount2Code;

        /// <summary>
        /// JOB_Discount2Ref is a nullable Decimal column.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> JOB_Discount2Ref
        {
            get { return _JOB_Discount2Ref; }
            set
            {
                {
                    ReportPropertyChanging("JOB_Discount2Ref");
                    _JOB_Discount2Ref = StructuralObject.SetValidValue(value, "JOB_Discount2Ref");
                    ReportPropertyChanged("JOB_Discount2Ref");
                }
            }
        }
        private Nullable<global::System.Decimal> _JOB_Discount2Ref;

        /// <summary>
        /// JOB_Discount2Rate is a nullable Decimal with no range check, so values above 100 are
        /// accepted.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> JOB_Discount2Rate
        {
            get { return _JOB_Discount2Rate; }
            set
            {
                {
                    ReportPropertyChanging("JOB_Discount2Rate");
                    _JOB_Discount2Rate = StructuralObject.SetValidValue(value, "JOB_Discount2Rate");
                    ReportPropertyChanged("JOB_Discount2Rate");
                }
            }
        }
        private Nullable<global::System.Decimal> _JOB_Discount2Rate;

        /// <summary>
        /// JOB_Discount2Amount is independent of JOB_Discount2Rate.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> JOB_Discount2Amount
        {
            get { return _JOB_Discount2Amount; }
            set
            {
                {
                    ReportPropertyChanging("JOB_Discount2Amount");
                    _JOB_Discount2Amount = StructuralObject.SetValidValue(value, "JOB_Discount2Amount");
                    ReportPropertyChanged("JOB_Discount2Amount");
                }
            }
        }
        private Nullable<global::System.Decimal> _JOB_Discount2Amount;

        /// <summary>
        /// The third discount group follows the same layout.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JOB_Discount3Text
        {
            get { return _JOB_Discount3Text; }
            set
            {
                {
                    ReportPropertyChanging("JOB_Discount3Text");
                    _JOB_Discount3Text = StructuralObject.SetValidValue(value, true, "JOB_Discount3Text");
                    ReportPropertyChanged("JOB_Discount3Text");
                }
            }
        }
        private global::System.String _JOB_Discount3Text;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JOB_Discount3Code
        {
            get { return _JOB_Discount3Code; }
            set
            {
                {
                    ReportPropertyChanging("JOB_Discount3Code");
                    _JOB_Discount3Code = StructuralObject.SetValidValue(value, true, "JOB_Discount3Code");
                    ReportPropertyChanged("JOB_Discount3Code");
                }
            }
        }
        private global::System.String _JOB_Discount3Code;

        /// <summary>
        /// JOB_Discount3Ref is a nullable Decimal column.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> JOB_Discount3Ref
        {
            get { return _JOB_Discount3Ref; }
            set
            {
                {
                    ReportPropertyChanging("JOB_Discount3Ref");
                    _JOB_Discount3Ref = StructuralObject.SetValidValue(value, "JOB_Discount3Ref");
                    ReportPropertyChanged("JOB_Discount3Ref");
                }
            }
        }
        private Nullable<global::System.Decimal> _JOB_Discount3Ref;

        /// <summary>
        /// JOB_Discount3Rate is a nullable Decimal, stored as given.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> JOB_Discount3Rate
        {
            get { return _JOB_Discount3Rate; }
            set
            {
                {
                    ReportPropertyChanging("JOB_Discount3Rate");
                    _JOB_Discount3Rate = StructuralObject.SetValidValue(value, "JOB_Discount3Rate");
                    ReportPropertyChanged("JOB_Discount3Rate");
                }
            }
        }
        private Nullable<global::System.Decimal> _JOB_Discount3Rate;

        /// <summary>
        /// JOB_Discount3Amount is not summed with the other discount amounts anywhere in this
        /// class.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> JOB_Discount3Amount
        {
            get { return _JOB_Discount3Amount; }
            set
            {
                {
                    ReportPropertyChanging("JOB_Discount3Amount");
                    _JOB_Discount3Amount = StructuralObject.SetValidValue(value, "JOB_Discount3Amount");
                    ReportPropertyChanged("JOB_Discount3Amount");
                }
            }
        }
        private Nullable<global::System.Decimal> _JOB_Discount3Amount;

        /// <summary>
        /// JOB_VATIncluded is a nullable Int32, not a Boolean. Any integer is accepted, so code
        /// that reads it as a flag must decide how to treat values other than 0 and 1.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> JOB_VATIncluded
        {
            get { return _JOB_VATIncluded; }
            set
            {
                {
                    ReportPropertyChanging("JOB_VATIncluded");
                    // No conversion to or from bool takes place. Assigning 2 stores 2.
                    _JOB_VATIncluded = StructuralObject.SetValidValue(value, "JOB_VATIncluded");
                    ReportPropertyChanged("JOB_VATIncluded");
                }
            }
        }
        private Nullable<global::System.Int32> _JOB_VATIncluded;

        /// <summary>
        /// JOB_VATRate is a nullable Decimal. Changing it does not update JOB_VATAmount.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> JOB_VATRate
        {
            get { return _JOB_VATRate; }
            set
            {
                {
                    ReportPropertyChanging("JOB_VATRate");
                    _JOB_VATRate = StructuralObject.SetValidValue(value, "JOB_VATRate");
                    ReportPropertyChanged("JOB_VATRate");
                }
            }
        }
        private Nullable<global::System.Decimal> _JOB_VATRate;

        /// <summary>
        /// JOB_VATAmount is stored as assigned. A caller that changes the rate or gross amount must
        /// recompute and set this itself.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> JOB_VATAmount
        {
            get { return _JOB_VATAmount; }
            set
            {
                {
                    ReportPropertyChanging("JOB_VATAmount");
                    _JOB_VATAmount = StructuralObject.SetValidValue(value, "JOB_VATAmount");
                    ReportPropertyChanged("JOB_VATAmount");
                }
            }
        }
        private Nullable<global::System.Decimal> _JOB_VATAmount;

        /// <summary>
        /// JOB_NetAmount is stored on its own. Nothing here checks that it equals JOB_GrossAmount
        /// minus discounts, with or without VAT.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> JOB_NetAmount
        {
            get { return _JOB_NetAmount; }
            set
            {
                {
                    ReportPropertyChanging("JOB_NetAmount");
                    _JOB_NetAmount = StructuralObject.SetValidValue(value, "JOB_NetAmount");
                    ReportPropertyChanged("JOB_NetAmount");
                }
            }
        }
        private Nullable<global::System.Decimal> _JOB_NetAmount;

        /// <summary>
        /// JOB_TermsOfPayment1Text opens the first of three payment-terms groups: Text, Days, Rate
        /// and Amount.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JOB_TermsOfPayment1Text
        {
            get { return _JOB_TermsOfPayment1Text; }
            set
            {
                {
                    ReportPropertyChanging("JOB_TermsOfPayment1Text");
                    _JOB_TermsOfPayment1Text = StructuralObject.SetValidValue(value, true, "JOB_TermsOfPayment1Text");
                    ReportPropertyChanged("JOB_TermsOfPayment1Text");
                }
            }
        }
        private global::System.String _JOB_TermsOfPayment1Text;

        /// <summary>
        /// The Days value is a string, not a number, so it must be parsed before any date
        /// arithmetic.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JOB_TermsOfPayment1Days
        {
            get { return _JOB_TermsOfPayment1Days; }
            set
            {
                {
                    ReportPropertyChanging("JOB_TermsOfPayment1Days");
                    // Text such as "30" and " 30" is stored as two different values, because
                    // nothing trims it.
                    _JOB_TermsOfPayment1Days = StructuralObject.SetValidValue(value, true, "JOB_TermsOfPayment1Days");
                    ReportPropertyChanged("JOB_TermsOfPayment1Days");
                }
            }
        }
        private global::System.String _JOB_TermsOfPayment1Days;

        /// <summary>
        /// JOB_TermsOfPayment1Rate is a nullable Decimal with no range check.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> JOB_TermsOfPayment1Rate
        {
            get { return _JOB_TermsOfPayment1Rate; }
            set
            {
                {
                    ReportPropertyChanging("JOB_TermsOfPayment1Rate");
                    _JOB_TermsOfPayment1Rate = StructuralObject.SetValidValue(value, "JOB_TermsOfPayment1Rate");
                    ReportPropertyChanged("JOB_TermsOfPayment1Rate");
                }
            }
        }
        private Nullable<global::System.Decimal> _JOB_TermsOfPayment1Rate;

        /// <summary>
        /// JOB_TermsOfPayment1Amount is not derived from the rate or any gross amount here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> JOB_TermsOfPayment1Amount
        {
            get { return _JOB_TermsOfPayment1Amount; }
            set
            {
                {
                    ReportPropertyChanging("JOB_TermsOfPayment1Amount");
                    _JOB_TermsOfPayment1Amount = StructuralObject.SetValidValue(value, "JOB_TermsOfPayment1Amount");
                    ReportPropertyChanged("JOB_TermsOfPayment1Amount");
                }
            }
        }
        private Nullable<global::System.Decimal> _JOB_TermsOfPayment1Amount;

        /// <summary>
        /// The second payment-terms group mirrors the first.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JOB_TermsOfPayment2Text
        {
            get { return _JOB_TermsOfPayment2Text; }
            set
            {
                {
                    ReportPropertyChanging("JOB_TermsOfPayment2Text");
                    _JOB_TermsOfPayment2Text = StructuralObject.SetValidValue(value, true, "JOB_TermsOfPayment2Text");
                    ReportPropertyChanged("JOB_TermsOfPayment2Text");
                }
            }
        }
        private global::System.String _JOB_TermsOfPayment2Text;

        /// <summary>
        /// JOB_TermsOfPayment2Days is a string as well, with the same parsing caveat.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JOB_TermsOfPayment2Days
        {
            get { return _JOB_TermsOfPayment2Days; }
            set
            {
                {
                    ReportPropertyChanging("JOB_TermsOfPayment2Days");
                    _JOB_TermsOfPayment2Days = StructuralObject.SetValidValue(value, true, "JOB_TermsOfPayment2Days");
                    ReportPropertyChanged("JOB_TermsOfPayment2Days");
                }
            }
        }
        private global::System.String _JOB_TermsOfPayment2Days;

        /// <summary>
        /// The property is spelled JOB_TermsOfPaymant2Rate, unlike its neighbours. The attribute
        /// mapping and the three name strings all use that exact spelling.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> JOB_TermsOfPaymant2Rate
        {
            get { return _JOB_TermsOfPaymant2Rate; }
            set
            {
                {
                    // This string must stay identical to the property and model name, because the
                    // tracker matches members by it.
                    ReportPropertyChanging("JOB_TermsOfPaymant2Rate");
                    _JOB_TermsOfPaymant2Rate = StructuralObject.SetValidValue(value, "JOB_TermsOfPaymant2Rate");
                    ReportPropertyChanged("JOB_TermsOfPaymant2Rate");
                }
            }
        }
        private Nullable<global::System.Decimal> _JOB_TermsOfPaymant2Rate;

        /// <summary>
        /// JOB_TermsOfPayment2Amount is a nullable Decimal, stored as given.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> JOB_TermsOfPayment2Amount
        {
            get { return _JOB_TermsOfPayment2Amount; }
            set
            {
                {
                    ReportPropertyChanging("JOB_TermsOfPayment2Amount");
                    _JOB_TermsOfPayment2Amount = StructuralObject.SetValidValue(value, "JOB_TermsOfPayment2Amount");
                    ReportPropertyChanged("JOB_TermsOfPayment2Amount");
                }
            }
        }
        private Nullable<global::System.Decimal> _JOB_TermsOfPayment2Amount;

        /// <summary>
        /// The third payment-terms group follows the same layout.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JOB_TermsOfPayment3Text
        {
            get { return _JOB_TermsOfPayment3Text; }
            set
            {
                {
                    ReportPropertyChanging("JOB_TermsOfPayment3Text");
                    _JOB_TermsOfPayment3Text = StructuralObject.SetValidValue(value, true, "JOB_TermsOfPayment3Text");
                    ReportPropertyChanged("JOB_TermsOfPayment3Text");
                }
            }
        }
        private global::System.String _JOB_TermsOfPayment3Text;

        /// <summary>
        /// JOB_TermsOfPayment3Days is held as text.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JOB_TermsOfPayment3Days
        {
            get { return _JOB_TermsOfPayment3Days; }
            set
            {
                {
                    ReportPropertyChanging("JOB_TermsOfPayment3Days");
                    _JOB_TermsOfPayment3Days = StructuralObject.SetValidValue(value, true, "JOB_TermsOfPayment3Days");
                    ReportPropertyChanged("JOB_TermsOfPayment3Days");
                }
            }
        }
        private global::System.String _JOB_TermsOfPayment3Days;

        /// <summary>
        /// JOB_TermsOfPayment3Rate is a nullable Decimal column.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> JOB_TermsOfPayment3Rate
        {
            get { return _JOB_TermsOfPayment3Rate; }
            set
            {
                {
                    ReportPropertyChanging("JOB_TermsOfPayment3Rate");
                    _JOB_TermsOfPayment3Rate = StructuralObject.SetValidValue(value, "JOB_TermsOfPayment3Rate");
                    ReportPropertyChanged("JOB_TermsOfPayment3Rate");
                }
            }
        }
        private Nullable<global::System.Decimal> _JOB_TermsOfPayment3Rate;

        /// <summary>
        /// JOB_TermsOfPayment3Amount is independent of the other payment amounts.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> JOB_TermsOfPayment3Amount
        {
            get { return _JOB_TermsOfPayment3Amount; }
            set
            {
                {
                    ReportPropertyChanging("JOB_TermsOfPayment3Amount");
                    _JOB_TermsOfPayment3Amount = StructuralObject.SetValidValue(value, "JOB_TermsOfPayment3Amount");
                    ReportPropertyChanged("JOB_TermsOfPayment3Amount");
                }
            }
        }
        private Nullable<global::System.Decimal> _JOB_TermsOfPayment3Amount;

        /// <summary>
        /// JOB_IncomeAccount is stored as text, so leading zeros are kept.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JOB_IncomeAccount
        {
            get { return _JOB_IncomeAccount; }
            set
            {
                {
                    ReportPropertyChanging("JOB_IncomeAccount");
                    _JOB_IncomeAccount = StructuralObject.SetValidValue(value, true, "JOB_IncomeAccount");
                    ReportPropertyChanged("JOB_IncomeAccount");
                }
            }
        }
        private global::System.String _JOB_IncomeAccount;

        /// <summary>
        /// JOB_CostUnit is a nullable string column.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JOB_CostUnit
        {
            get { return _JOB_CostUnit; }
            set
            {
                {
                    ReportPropertyChanging("JOB_CostUnit");
                    _JOB_CostUnit = StructuralObject.SetValidValue(value, true, "JOB_CostUnit");
                    ReportPropertyChanged("JOB_CostUnit");
                }
            }
        }
        private global::System.String _JOB_CostUnit;

        /// <summary>
        /// JOB_AmountPaid is not compared with JOB_NetAmount or JOB_GrossAmount here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> JOB_AmountPaid
        {
            get { return _JOB_AmountPaid; }
            set
            {
                {
                    ReportPropertyChanging("JOB_AmountPaid");
                    _JOB_AmountPaid = StructuralObject.SetValidValue(value, "JOB_AmountPaid");
                    ReportPropertyChanged("JOB_AmountPaid");
                }
            }
        }
        private Nullable<global::System.Decimal> _JOB_AmountPaid;

        /// <summary>
        /// JOB_DatePaid is a nullable DateTime set independently of JOB_AmountPaid. Either one may
        /// be null while the other holds a value.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> JOB_DatePaid
        {
            get { return _JOB_DatePaid; }
            set
            {
                {
                    ReportPropertyChanging("JOB_DatePaid");
                    _JOB_DatePaid = StructuralObject.SetValidValue(value, "JOB_DatePaid");
                    ReportPropertyChanged("JOB_DatePaid");
                }
            }
        }
        private Nullable<global::System.DateTime> _JOB_DatePaid;

        /// <summary>
        /// JOB_LastInvoiceNumber is a string and is not kept in step with the JOBINVOICE
        /// collection.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JOB_LastInvoiceNumber
        {
            get { return _JOB_LastInvoiceNumber; }
            set
            {
                {
                    ReportPropertyChanging("JOB_LastInvoiceNumber");
                    _JOB_LastInvoiceNumber = StructuralObject.SetValidValue(value, true, "JOB_LastInvoiceNumber");
                    ReportPropertyChanged("JOB_LastInvoiceNumber");
                }
            }
        }
        private global::System.String _JOB_LastInvoiceNumber;

        /// <summary>
        /// JOB_Warranty is a nullable Decimal with no unit fixed by this class.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> JOB_Warranty
        {
            get { return _JOB_Warranty; }
            set
            {
                {
                    ReportPropertyChanging("JOB_Warranty");
                    _JOB_Warranty = StructuralObject.SetValidValue(value, "JOB_Warranty");
                    ReportPropertyChanged("JOB_Warranty");
                }
            }
        }
        private Nullable<global::System.Decimal> _JOB_Warranty;

        /// <summary>
        /// JOB_PlanData is a nullable string. Whatever structure its content has is not parsed
        /// here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JOB_PlanData
        {
            get { return _JOB_PlanData; }
            set
            {
                {
                    ReportPropertyChanging("JOB_PlanData");
                    _JOB_PlanData = StructuralObject.SetValidValue(value, true, "JOB_PlanData");
                    ReportPropertyChanged("JOB_PlanData");
                }
            }
        }
        private global::System.String _JOB_PlanData;

        /// <summary>
        /// JOB_ProtectionArea is a nullable string column.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JOB_ProtectionArea
        {
            get { return _JOB_ProtectionArea; }
            set
            {
                {
                    ReportPropertyChanging("JOB_ProtectionArea");
                    _JOB_ProtectionArea = StructuralObject.SetValidValue(value, true, "JOB_ProtectionArea");
                    ReportPropertyChanged("JOB_ProtectionArea");
                }
            }
        }
        private global::System.String _JOB_ProtectionArea;

        /// <summary>
        /// JOB_GroundWater is held as text, not as a number or flag.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JOB_GroundWater
        {
            get { return _JOB_GroundWater; }
            set
            {
                {
                    ReportPropertyChanging("JOB_GroundWater");
                    _JOB_GroundWater = StructuralObject.SetValidValue(value, true, "JOB_GroundWater");
                    ReportPropertyChanged("JOB_GroundWater");
                }
            }
        }
        private global::System.String _JOB_GroundWater;

        /// <summary>
        /// JOB_Memo is a nullable string with no length check in the setter.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JOB_Memo
        {
            get { return _JOB_Memo; }
            set
            {
                {
                    ReportPropertyChanging("JOB_Memo");
                    _JOB_Memo = StructuralObject.SetValidValue(value, true, "JOB_Memo");
                    ReportPropertyChanged("JOB_Memo");
                }
            }
        }
        private global::System.String _JOB_Memo;

        /// <summary>
        /// JOB_MapSettings is stored as an opaque string and is not read by this class.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JOB_MapSettings
        {
            get { return _JOB_MapSettings; }
            set
            {
                {
                    ReportPropertyChanging("JOB_MapSettings");
                    _JOB_MapSettings = StructuralObject.SetValidValue(value, true, "JOB_MapSettings");
                    ReportPropertyChanged("JOB_MapSettings");
                }
            }
        }
        private global::System.String _JOB_MapSettings;

        /// <summary>
        /// JOB_WorkGroup is a nullable string column.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JOB_WorkGroup
        {
            get { return _JOB_WorkGroup; }
            set
            {
                {
                    ReportPropertyChanging("JOB_WorkGroup");
                    _JOB_WorkGroup = StructuralObject.SetValidValue(value, true, "JOB_WorkGroup");
                    ReportPropertyChanged("JOB_WorkGroup");
                }
            }
        }
        private global::System.String _JOB_WorkGroup;

        /// <summary>
        /// JOB_GAEBStatus is one of several independent status strings.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JOB_GAEBStatus
        {
            get { return _JOB_GAEBStatus; }
            set
            {
                {
                    ReportPropertyChanging("JOB_GAEBStatus");
                    _JOB_GAEBStatus = StructuralObject.SetValidValue(value, true, "JOB_GAEBStatus");
                    ReportPropertyChanged("JOB_GAEBStatus");
                }
            }
        }
        private global::System.String _JOB_GAEBStatus;

        /// <summary>
        /// JOB_MERGEStatus is a string column set on its own.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JOB_MERGEStatus
        {
            get { return _JOB_MERGEStatus; }
            set
            {
                {
                    ReportPropertyChanging("JOB_MERGEStatus");
                    _JOB_MERGEStatus = StructuralObject.SetValidValue(value, true, "JOB_MERGEStatus");
                    ReportPropertyChanged("JOB_MERGEStatus");
                }
            }
        }
        private global::System.String _JOB_MERGEStatus;

        /// <summary>
        /// JOB_WORKStatus is a string column that has no link to JOB_Status.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JOB_WORKStatus
        {
            get { return _JOB_WORKStatus; }
            set
            {
                {
                    ReportPropertyChanging("JOB_WORKStatus");
                    _JOB_WORKStatus = StructuralObject.SetValidValue(value, true, "JOB_WORKStatus");
                    ReportPropertyChanged("JOB_WORKStatus");
                }
            }
        }
        private global::System.String _JOB_WORKStatus;

        /// <summary>
        /// JOB_Priority is text, so ordering by it is alphabetical rather than numeric.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JOB_Priority
        {
            get { return _JOB_Priority; }
            set
            {
                {
                    ReportPropertyChanging("JOB_Priority");
                    _JOB_Priority = StructuralObject.SetValidValue(value, true, "JOB_Priority");
                    ReportPropertyChanged("JOB_Priority");
                }
            }
        }
        private global::System.String _JOB_Priority;

        /// <summary>
        /// JOB_IsPreOrPostJob is a three-state Boolean, where null is distinct from false.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> JOB_IsPreOrPostJob
        {
            get { return _JOB_IsPreOrPostJob; }
            set
            {
                {
                    ReportPropertyChanging("JOB_IsPreOrPostJob");
                    _JOB_IsPreOrPostJob = StructuralObject.SetValidValue(value, "JOB_IsPreOrPostJob");
                    ReportPropertyChanged("JOB_IsPreOrPostJob");
                }
            }
        }
        private Nullable<global::System.Boolean> _JOB_IsPreOrPostJob;

        /// <summary>
        /// JOB_AddressList is a single string. Any list structure inside it is not split here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JOB_AddressList
        {
            get { return _JOB_AddressList; }
            set
            {
                {
                    ReportPropertyChanging("JOB_AddressList");
                    _JOB_AddressList = StructuralObject.SetValidValue(value, true, "JOB_AddressList");
                    ReportPropertyChanged("JOB_AddressList");
                }
            }
        }
        private global::System.String _JOB_AddressList;

        /// <summary>
        /// JOB_Scope is a nullable string column.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JOB_Scope
        {
            get { return _JOB_Scope; }
            set
            {
                {
                    ReportPropertyChanging("JOB_Scope");
                    _JOB_Scope = StructuralObject.SetValidValue(value, true, "JOB_Scope");
                    ReportPropertyChanged("JOB_Scope");
                }
            }
        }
        private global::System.String _JOB_Scope;

        /// <summary>
        /// JOB_Services is a nullable string column.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JOB_Services
        {
            get { return _JOB_Services; }
            set
            {
                {
                    ReportPropertyChanging("JOB_Services");
                    _JOB_Services = StructuralObject.SetValidValue(value, true, "JOB_Services");
                    ReportPropertyChanged("JOB_Services");
                }
            }
        }
        private global::System.String _JOB_Services;

        /// <summary>
        /// JOB_PreInspectionCompleted is a nullable Boolean that no other property here updates.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> JOB_PreInspectionCompleted
        {
            get { return _JOB_PreInspectionCompleted; }
            set
            {
                {
                    ReportPropertyChanging("JOB_PreInspectionCompleted");
                    _JOB_PreInspectionCompleted = StructuralObject.SetValidValue(value, "JOB_PreInspectionCompleted");
                    ReportPropertyChanged("JOB_PreInspectionCompleted");
                }
            }
        }
        private Nullable<global::System.Boolean> _JOB_PreInspectionCompleted;

        /// <summary>
        /// JOB_LastModifiedBy is not set automatically when other properties change. Callers must
        /// assign it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JOB_LastModifiedBy
        {
            get { return _JOB_LastModifiedBy; }
            set
            {
                {
                    ReportPropertyChanging("JOB_LastModifiedBy");
                    _JOB_LastModifiedBy = StructuralObject.SetValidValue(value, true, "JOB_LastModifiedBy");
                    ReportPropertyChanged("JOB_LastModifiedBy");
                }
            }
        }
        private global::System.String _JOB_LastModifiedBy;

        /// <summary>
        /// JOB_Division is a nullable string column.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JOB_Division
        {
            get { return _JOB_Division; }
            set
            {
                {
                    ReportPropertyChanging("JOB_Division");
                    _JOB_Division = StructuralObject.SetValidValue(value, true, "JOB_Division");
                    ReportPropertyChanged("JOB_Division");
                }
            }
        }
        private global::System.String _JOB_Division;

        /// <summary>
        /// JOB_Crewclass is a nullable string column.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JOB_Crewclass
        {
            get { return _JOB_Crewclass; }
            set
            {
                {
                    ReportPropertyChanging("JOB_Crewclass");
                    _JOB_Crewclass = StructuralObject.SetValidValue(value, true, "JOB_Crewclass");
                    ReportPropertyChanged("JOB_Crewclass");
                }
            }
        }
        private global::System.String _JOB_Crewclass;

        /// <summary>
        /// JOB_PositiveContact is a three-state Boolean, so null means no value was recorded.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> JOB_PositiveContact
        {
            get { return _JOB_PositiveContact; }
            set
            {
                {
                    ReportPropertyChanging("JOB_PositiveContact");
                    _JOB_PositiveContact = StructuralObject.SetValidValue(value, "JOB_PositiveContact");
                    ReportPropertyChanged("JOB_PositiveContact");
                }
            }
        }
        private Nullable<global::System.Boolean> _JOB_PositiveContact;

        /// <summary>
        /// JOB_HostDir_REF is a nullable Guid with no navigation property here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> JOB_HostDir_REF
        {
            get { return _JOB_HostDir_REF; }
            set
            {
                {
                    ReportPropertyChanging("JOB_HostDir_REF");
                    _JOB_HostDir_REF = StructuralObject.SetValidValue(value, "JOB_HostDir_REF");
                    ReportPropertyChanged("JOB_HostDir_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _JOB_HostDir_REF;

        /// <summary>
        /// JOB_Foreign_REF is a string, not a Guid, so it can hold identifiers of any textual form.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JOB_Foreign_REF
        {
            get { return _JOB_Foreign_REF; }
            set
            {
                {
                    ReportPropertyChanging("JOB_Foreign_REF");
                    _JOB_Foreign_REF = StructuralObject.SetValidValue(value, true, "JOB_Foreign_REF");
                    ReportPropertyChanged("JOB_Foreign_REF");
                }
            }
        }
        private global::System.String _JOB_Foreign_REF;

        /// <summary>
        /// JOB_SortOrder is a nullable Int32. In LINQ to Objects, OrderBy places null before every
        /// number, so 2, null, 1 sort as null, 1, 2.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> JOB_SortOrder
        {
            get { return _JOB_SortOrder; }
            set
            {
                {
                    ReportPropertyChanging("JOB_SortOrder");
                    _JOB_SortOrder = StructuralObject.SetValidValue(value, "JOB_SortOrder");
                    ReportPropertyChanged("JOB_SortOrder");
                }
            }
        }
        private Nullable<global::System.Int32> _JOB_SortOrder;

        /// <summary>
        /// JOB_SysData is a nullable Decimal column.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> JOB_SysData
        {
            get { return _JOB_SysData; }
            set
            {
                {
                    ReportPropertyChanging("JOB_SysData");
                    _JOB_SysData = StructuralObject.SetValidValue(value, "JOB_SysData");
                    ReportPropertyChanged("JOB_SysData");
                }
            }
        }
        private Nullable<global::System.Decimal> _JOB_SysData;

        /// <summary>
        /// Setting JOB_Deleted is an ordinary scalar change. It does not remove the entity from the
        /// context or put it into the Deleted state.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> JOB_Deleted
        {
            get { return _JOB_Deleted; }
            set
            {
                {
                    ReportPropertyChanging("JOB_Deleted");
                    _JOB_Deleted = StructuralObject.SetValidValue(value, "JOB_Deleted");
                    ReportPropertyChanged("JOB_Deleted");
                }
            }
        }
        private Nullable<global::System.DateTime> _JOB_Deleted;

        /// <summary>
        /// Nothing in this class assigns JOB_TimeStamp. It changes only through this setter.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> JOB_TimeStamp
        {
            get { return _JOB_TimeStamp; }
            set
            {
                {
                    ReportPropertyChanging("JOB_TimeStamp");
                    _JOB_TimeStamp = StructuralObject.SetValidValue(value, "JOB_TimeStamp");
                    ReportPropertyChanged("JOB_TimeStamp");
                }
            }
        }
        private Nullable<global::System.DateTime> _JOB_TimeStamp;

        /// <summary>
        /// XmlIgnore and SoapIgnore leave this collection out of XML and SOAP serialization, while
        /// DataMember keeps it in DataContract serialization. IsReference=true on the class lets
        /// children that point back to this JOB serialize without endless recursion.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCUSERModel", "FK_GEOAREA_JOB", "GEOAREA")]
        public EntityCollection<GEOAREA> GEOAREA
        {
            // The getter asks the RelationshipManager for the collection of the FK_GEOAREA_JOB
            // association at its GEOAREA end. Both strings must match the model's association and
            // role names, or the call throws.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<GEOAREA>("WCUSERModel.FK_GEOAREA_JOB", "GEOAREA"); }
            // The setter does not replace the collection's contents. It hands the given collection
            // to InitializeRelatedCollection, which is how a deserializer plugs in the collection
            // it built.
            set
            {
                // A null value is ignored, so assigning null leaves the existing collection in
                // place. To empty it, call Clear on the collection instead.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<GEOAREA>("WCUSERModel.FK_GEOAREA_JOB", "GEOAREA", value);
                }
            }
        }

        /// <summary>
        /// JOBGPX is a navigation collection with the same serialization rules as GEOAREA.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCUSERModel", "FK_JOBGPX_JOB", "JOBGPX")]
        public EntityCollection<JOBGPX> JOBGPX
        {
            // Adding a JOBGPX to the returned collection creates an FK_JOBGPX_JOB relationship,
            // which the tracker records when both entities are attached.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<JOBGPX>("WCUSERModel.FK_JOBGPX_JOB", "JOBGPX"); }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<JOBGPX>("WCUSERModel.FK_JOBGPX_JOB", "JOBGPX", value);
                }
            }
        }

        /// <summary>
        /// JOBHIST is a navigation collection with the same shape as the others.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCUSERModel", "FK_JOBHIST_JOB", "JOBHIST")]
        public EntityCollection<JOBHIST> JOBHIST
        {
            // Calling Load() on this collection fills it from the database, and it needs this JOB
            // to be attached to a context.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<JOBHIST>("WCUSERModel.FK_JOBHIST_JOB", "JOBHIST"); }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<JOBHIST>("WCUSERModel.FK_JOBHIST_JOB", "JOBHIST", value);
                }
            }
        }

        /// <summary>
        /// JOBINVOICE is a navigation collection. Its contents are not reflected in JOB_Invoice or
        /// JOB_LastInvoiceNumber.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCUSERModel", "FK_JOBINVOICE_JOB", "JOBINVOICE")]
        public EntityCollection<JOBINVOICE> JOBINVOICE
        {
            // IsLoaded on the returned collection shows whether its rows have been loaded from the
            // store.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<JOBINVOICE>("WCUSERModel.FK_JOBINVOICE_JOB", "JOBINVOICE"); }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<JOBINVOICE>("WCUSERModel.FK_JOBINVOICE_JOB", "JOBINVOICE", value);
                }
            }
        }

        /// <summary>
        /// JOBOBJX is a navigation collection with the same serialization rules.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCUSERModel", "FK_JOBOBJX_JOB", "JOBOBJX")]
        public EntityCollection<JOBOBJX> JOBOBJX
        {
            // The association and end strings here name FK_JOBOBJX_JOB and JOBOBJX, and they must
            // match the model.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<JOBOBJX>("WCUSERModel.FK_JOBOBJX_JOB", "JOBOBJX"); }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<JOBOBJX>("WCUSERModel.FK_JOBOBJX_JOB", "JOBOBJX", value);
                }
            }
        }

        /// <summary>
        /// JOBPOS is a navigation collection. No amount property of JOB is summed from its items
        /// here.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCUSERModel", "FK_JOBPOS_JOB", "JOBPOS")]
        public EntityCollection<JOBPOS> JOBPOS
        {
            // Removing an item from this collection removes only the relationship. Whether the
            // child row is deleted depends on the model's rules.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<JOBPOS>("WCUSERModel.FK_JOBPOS_JOB", "JOBPOS"); }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<JOBPOS>("WCUSERModel.FK_JOBPOS_JOB", "JOBPOS", value);
                }
            }
        }

        /// <summary>
        /// JOBPROX is a navigation collection with the same get and set pattern.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCUSERModel", "FK_JOBPROX_JOB", "JOBPROX")]
        public EntityCollection<JOBPROX> JOBPROX
        {
            // This uses the FK_JOBPROX_JOB association at its JOBPROX end.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<JOBPROX>("WCUSERModel.FK_JOBPROX_JOB", "JOBPROX"); }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<JOBPROX>("WCUSERModel.FK_JOBPROX_JOB", "JOBPROX", value);
                }
            }
        }

        /// <summary>
        /// JOBPX is a navigation collection.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCUSERModel", "FK_JOBPX_JOB", "JOBPX")]
        public EntityCollection<JOBPX> JOBPX
        {
            // Its getter follows the same pattern as the others, with the names FK_JOBPX_JOB and
            // JOBPX.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<JOBPX>("WCUSERModel.FK_JOBPX_JOB", "JOBPX"); }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<JOBPX>("WCUSERModel.FK_JOBPX_JOB", "JOBPX", value);
                }
            }
        }

        /// <summary>
        /// JOBREPORT is a navigation collection.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCUSERModel", "FK_JOBREPORT_JOB", "JOBREPORT")]
        public EntityCollection<JOBREPORT> JOBREPORT
        {
            // This looks up FK_JOBREPORT_JOB at its JOBREPORT end. A mismatched name string fails
            // at runtime, not at compile time.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<JOBREPORT>("WCUSERModel.FK_JOBREPORT_JOB", "JOBREPORT"); }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<JOBREPORT>("WCUSERModel.FK_JOBREPORT_JOB", "JOBREPORT", value);
                }
            }
        }

        /// <summary>
        /// JOBVAR is a navigation collection with the same serialization rules.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCUSERModel", "FK_JOBVAR_JOB", "JOBVAR")]
        public EntityCollection<JOBVAR> JOBVAR
        {
            // This uses the FK_JOBVAR_JOB association at its JOBVAR end.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<JOBVAR>("WCUSERModel.FK_JOBVAR_JOB", "JOBVAR"); }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<JOBVAR>("WCUSERModel.FK_JOBVAR_JOB", "JOBVAR", value);
                }
            }
        }

        /// <summary>
        /// NODINSP is a navigation collection. Nothing in this class fills it from the JOB_DefNode
        /// columns.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCUSERModel", "FK_NODINSP_JOB", "NODINSP")]
        public EntityCollection<NODINSP> NODINSP
        {
            // This looks up FK_NODINSP_JOB at its NODINSP end.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<NODINSP>("WCUSERModel.FK_NODINSP_JOB", "NODINSP"); }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<NODINSP>("WCUSERModel.FK_NODINSP_JOB", "NODINSP", value);
                }
            }
        }

        /// <summary>
        /// SECINSP is a navigation collection. Nothing in this class fills it from the
        /// JOB_DefSection columns.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCUSERModel", "FK_SECINSP_JOB", "SECINSP")]
        public EntityCollection<SECINSP> SECINSP
        {
            // This uses the FK_SECINSP_JOB association at its SECINSP end, with the same naming
            // rule as the other collections.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<SECINSP>("WCUSERModel.FK_SECINSP_JOB", "SECINSP"); }
            set
            {
                // As in every navigation setter here, null is skipped, so the current SECINSP
                // collection stays attached.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<SECINSP>("WCUSERModel.FK_SECINSP_JOB", "SECINSP", value);
                }
            }
        }
    }
}
