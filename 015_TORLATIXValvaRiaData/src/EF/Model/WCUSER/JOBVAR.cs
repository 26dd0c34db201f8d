// Entity Framework entity class of the WCUSER model (table JOBVAR), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCUSERModel", Name="JOBVAR")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class JOBVAR : EntityObject
    {
        /// <summary>
        /// Entity key of the row. The Edm attribute marks it as the key and as non-nullable, so it
        /// is a plain Guid. A new JOBVAR starts with Guid.Empty until a value is assigned.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid JV_PK
        {
            // Returns the backing field directly. Reading a property never touches the change
            // tracker.
            get { return _JV_PK; }
            set
            {
                // Only this setter compares before notifying. Assigning the Guid the entity
                // already holds skips all three calls, so re-assigning an unchanged key to an
                // attached entity never reaches the change tracker. EF rejects changes to key
                // members once the entity is attached.
                if (_JV_PK != value)
                {
                    // Must run before the field is written. The change tracker takes the value
                    // that is still stored as the original value, and the later update compares
                    // against it.
                    ReportPropertyChanging("JV_PK");
                    // For a non-nullable Guid this overload hands the value back as is. The name
                    // argument is only used to label any error it reports.
                    _JV_PK = StructuralObject.SetValidValue(value, "JV_PK");
                    // Completes the pair opened by ReportPropertyChanging. The pair must stay
                    // balanced and in this order, or the tracker does not record JV_PK as
                    // modified.
                    ReportPropertyChanged("JV_PK");
                }
            }
        }
        /// <summary>
        /// Backing store for JV_PK. It is also what serialization and change tracking read through
        /// the property.
        /// </summary>
        private global::System.Guid _JV_PK;

        /// <summary>
        /// Nullable Guid column. Holding null here is valid and means no value is stored.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> JV_Job_FK
        {
            // Returns null when the column was never set or was loaded as NULL.
            get { return _JV_Job_FK; }
            // No equality test here, unlike JV_PK. Every assignment, including one with the same
            // value, reports a change to the tracker.
            set
            {
                {
                    ReportPropertyChanging("JV_Job_FK");
                    // The nullable overload accepts null without complaint, so clearing the column
                    // is just assigning null.
                    _JV_Job_FK = StructuralObject.SetValidValue(value, "JV_Job_FK");
                    ReportPropertyChanged("JV_Job_FK");
                }
            }
        }
        /// <summary>
        /// Stays null on a new entity until set or loaded.
        /// </summary>
        private Nullable<global::System.Guid> _JV_Job_FK;

        /// <summary>
        /// String column declared nullable in the model. This matches the true argument passed to
        /// SetValidValue in the setter below.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JV_Key
        {
            get { return _JV_Key; }
            set
            {
                {
                    // Changing is reported before the write, so the old string is captured as the
                    // original value.
                    ReportPropertyChanging("JV_Key");
                    // The true argument tells SetValidValue that null is allowed. With false it
                    // would throw on null, so that flag must match IsNullable in the attribute.
                    _JV_Key = StructuralObject.SetValidValue(value, true, "JV_Key");
                    ReportPropertyChanged("JV_Key");
                }
            }
        }
        /// <summary>
        /// Null by default. An empty string and null are different values for this field and for
        /// the column.
        /// </summary>
        private global::System.String _JV_Key;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JV_Type
        {
            // Plain getter. No trimming or defaulting is applied to the stored string.
            get { return _JV_Type; }
            set
            {
                {
                    ReportPropertyChanging("JV_Type");
                    // Same nullable-string rule as JV_Key. Assigning null is accepted and stored
                    // as null, not as an empty string.
                    _JV_Type = StructuralObject.SetValidValue(value, true, "JV_Type");
                    ReportPropertyChanged("JV_Type");
                }
            }
        }
        private global::System.String _JV_Type;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JV_Number
        {
            get { return _JV_Number; }
            set
            {
                {
                    // Reported even when the new text equals the old text, because the setter does
                    // not compare the two values.
                    ReportPropertyChanging("JV_Number");
                    // The column is typed as a string, so any text is accepted. Nothing here
                    // checks that the value is numeric.
                    _JV_Number = StructuralObject.SetValidValue(value, true, "JV_Number");
                    ReportPropertyChanged("JV_Number");
                }
            }
        }
        private global::System.String _JV_Number;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JV_Description
        {
            get { return _JV_Description; }
            set
            {
                {
                    ReportPropertyChanging("JV_Description");
                    // Length is not checked here. SetValidValue only applies the nullability rule,
                    // so an over-long value is not caught at this point.
                    _JV_Description = StructuralObject.SetValidValue(value, true, "JV_Description");
                    ReportPropertyChanged("JV_Description");
                }
            }
        }
        private global::System.String _JV_Description;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> JV_Date
        {
            // Nullable DateTime; null means no date is stored. The value is returned with whatever
            // Kind it was given.
            get { return _JV_Date; }
            set
            {
                {
                    ReportPropertyChanging("JV_Date");
                    // The overload for nullable value types passes the value through, including
                    // null.
                    _JV_Date = StructuralObject.SetValidValue(value, "JV_Date");
                    ReportPropertyChanged("JV_Date");
                }
            }
        }
        private Nullable<global::System.DateTime> _JV_Date;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> JV_Budget
        {
            // Decimal amount stored with no rounding in this class. Any scale limit comes from the
            // column, not from this setter.
            get { return _JV_Budget; }
            set
            {
                {
                    ReportPropertyChanging("JV_Budget");
                    // Assigning 12.50m over an existing 12.50m still raises Changing and Changed,
                    // because nothing compares the amounts first.
                    _JV_Budget = StructuralObject.SetValidValue(value, "JV_Budget");
                    ReportPropertyChanged("JV_Budget");
                }
            }
        }
        /// <summary>
        /// Null and 0m are distinct. Null means no amount is stored, while 0m is an explicit zero.
        /// </summary>
        private Nullable<global::System.Decimal> _JV_Budget;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> JV_Cost
        {
            get { return _JV_Cost; }
            set
            {
                {
                    ReportPropertyChanging("JV_Cost");
                    // Same pass-through as JV_Budget. Budget and cost are independent fields, and
                    // no relation between them is enforced here.
                    _JV_Cost = StructuralObject.SetValidValue(value, "JV_Cost");
                    ReportPropertyChanged("JV_Cost");
                }
            }
        }
        private Nullable<global::System.Decimal> _JV_Cost;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JV_Status
        {
            get { return _JV_Status; }
            set
            {
                {
                    ReportPropertyChanging("JV_Status");
                    // Free text with null allowed. The setter does not restrict it to any set of
                    // values.
                    _JV_Status = StructuralObject.SetValidValue(value, true, "JV_Status");
                    ReportPropertyChanged("JV_Status");
                }
            }
        }
        private global::System.String _JV_Status;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> JV_Approved
        {
            // Nullable Boolean, so there are three states: null, false and true. Callers testing
            // for approval must handle null separately from false.
            get { return _JV_Approved; }
            set
            {
                {
                    ReportPropertyChanging("JV_Approved");
                    // Null passes through unchanged. The overload does not turn it into false.
                    _JV_Approved = StructuralObject.SetValidValue(value, "JV_Approved");
                    ReportPropertyChanged("JV_Approved");
                }
            }
        }
        private Nullable<global::System.Boolean> _JV_Approved;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JV_EnteredBy
        {
            get { return _JV_EnteredBy; }
            set
            {
                {
                    ReportPropertyChanging("JV_EnteredBy");
                    // Stored exactly as given. Null is accepted because of the true flag.
                    _JV_EnteredBy = StructuralObject.SetValidValue(value, true, "JV_EnteredBy");
                    ReportPropertyChanged("JV_EnteredBy");
                }
            }
        }
        private global::System.String _JV_EnteredBy;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JV_Responsible
        {
            get { return _JV_Responsible; }
            set
            {
                {
                    ReportPropertyChanging("JV_Responsible");
                    // Free text with null allowed, the same rule as the other string columns.
                    _JV_Responsible = StructuralObject.SetValidValue(value, true, "JV_Responsible");
                    ReportPropertyChanged("JV_Responsible");
                }
            }
        }
        private global::System.String _JV_Responsible;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> JV_DateRevised
        {
            // Null until a date is assigned. The class itself never fills in JV_DateRevised or
            // JV_RevisedBy, and it does not tie them to each other.
            get { return _JV_DateRevised; }
            set
            {
                {
                    ReportPropertyChanging("JV_DateRevised");
                    // Writing this field does not touch JV_RevisedBy. Keeping the two consistent
                    // is the caller's job.
                    _JV_DateRevised = StructuralObject.SetValidValue(value, "JV_DateRevised");
                    ReportPropertyChanged("JV_DateRevised");
                }
            }
        }
        private Nullable<global::System.DateTime> _JV_DateRevised;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JV_RevisedBy
        {
            get { return _JV_RevisedBy; }
            set
            {
                {
                    ReportPropertyChanging("JV_RevisedBy");
                    // Free text with null allowed. It does not depend on JV_DateRevised.
                    _JV_RevisedBy = StructuralObject.SetValidValue(value, true, "JV_RevisedBy");
                    ReportPropertyChanged("JV_RevisedBy");
                }
            }
        }
        private global::System.String _JV_RevisedBy;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JV_Reference
        {
            get { return _JV_Reference; }
            set
            {
                {
                    ReportPropertyChanging("JV_Reference");
                    // Nullable string; null is accepted because of the true flag.
                    _JV_Reference = StructuralObject.SetValidValue(value, true, "JV_Reference");
                    ReportPropertyChanged("JV_Reference");
                }
            }
        }
        private global::System.String _JV_Reference;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> JV_RenStaticLoadCapacity
        {
            // Nullable Boolean with three states: null, false and true.
            get { return _JV_RenStaticLoadCapacity; }
            set
            {
                {
                    ReportPropertyChanging("JV_RenStaticLoadCapacity");
                    // Passes null through like the other nullable value-type setters.
                    _JV_RenStaticLoadCapacity = StructuralObject.SetValidValue(value, "JV_RenStaticLoadCapacity");
                    ReportPropertyChanged("JV_RenStaticLoadCapacity");
                }
            }
        }
        private Nullable<global::System.Boolean> _JV_RenStaticLoadCapacity;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> JV_RenBallastSituation
        {
            // Nullable Boolean; null is distinct from false.
            get { return _JV_RenBallastSituation; }
            set
            {
                {
                    ReportPropertyChanging("JV_RenBallastSituation");
                    _JV_RenBallastSituation = StructuralObject.SetValidValue(value, "JV_RenBallastSituation");
                    ReportPropertyChanged("JV_RenBallastSituation");
                }
            }
        }
        private Nullable<global::System.Boolean> _JV_RenBallastSituation;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JV_RenUsefulLife
        {
            get { return _JV_RenUsefulLife; }
            set
            {
                {
                    ReportPropertyChanging("JV_RenUsefulLife");
                    // Held as a string, not a number. Any text, or null, is accepted without
                    // parsing.
                    _JV_RenUsefulLife = StructuralObject.SetValidValue(value, true, "JV_RenUsefulLife");
                    ReportPropertyChanged("JV_RenUsefulLife");
                }
            }
        }
        private global::System.String _JV_RenUsefulLife;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JV_SufficientBallast
        {
            get { return _JV_SufficientBallast; }
            set
            {
                {
                    ReportPropertyChanging("JV_SufficientBallast");
                    // Nullable string, stored without any check.
                    _JV_SufficientBallast = StructuralObject.SetValidValue(value, true, "JV_SufficientBallast");
                    ReportPropertyChanged("JV_SufficientBallast");
                }
            }
        }
        private global::System.String _JV_SufficientBallast;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JV_GroundwaterLowering
        {
            get { return _JV_GroundwaterLowering; }
            set
            {
                {
                    ReportPropertyChanging("JV_GroundwaterLowering");
                    // Nullable string, stored without any check.
                    _JV_GroundwaterLowering = StructuralObject.SetValidValue(value, true, "JV_GroundwaterLowering");
                    ReportPropertyChanged("JV_GroundwaterLowering");
                }
            }
        }
        private global::System.String _JV_GroundwaterLowering;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JV_BayAvailable
        {
            get { return _JV_BayAvailable; }
            set
            {
                {
                    ReportPropertyChanging("JV_BayAvailable");
                    // Although the name reads like a yes/no flag, the column is a nullable string.
                    // Any text is stored, not just two values.
                    _JV_BayAvailable = StructuralObject.SetValidValue(value, true, "JV_BayAvailable");
                    ReportPropertyChanged("JV_BayAvailable");
                }
            }
        }
        private global::System.String _JV_BayAvailable;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JV_ExcavationNeeded
        {
            get { return _JV_ExcavationNeeded; }
            set
            {
                {
                    ReportPropertyChanging("JV_ExcavationNeeded");
                    // Also a string, not a Boolean, and stored as given.
                    _JV_ExcavationNeeded = StructuralObject.SetValidValue(value, true, "JV_ExcavationNeeded");
                    ReportPropertyChanged("JV_ExcavationNeeded");
                }
            }
        }
        private global::System.String _JV_ExcavationNeeded;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JV_SpaceRequirement
        {
            get { return _JV_SpaceRequirement; }
            set
            {
                {
                    ReportPropertyChanging("JV_SpaceRequirement");
                    // Nullable text; null is allowed by the true flag.
                    _JV_SpaceRequirement = StructuralObject.SetValidValue(value, true, "JV_SpaceRequirement");
                    ReportPropertyChanged("JV_SpaceRequirement");
                }
            }
        }
        private global::System.String _JV_SpaceRequirement;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JV_WorkingSection
        {
            get { return _JV_WorkingSection; }
            set
            {
                {
                    ReportPropertyChanging("JV_WorkingSection");
                    // Nullable text, checked only for the null rule.
                    _JV_WorkingSection = StructuralObject.SetValidValue(value, true, "JV_WorkingSection");
                    ReportPropertyChanged("JV_WorkingSection");
                }
            }
        }
        private global::System.String _JV_WorkingSection;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JV_RenewInletConn
        {
            get { return _JV_RenewInletConn; }
            set
            {
                {
                    ReportPropertyChanging("JV_RenewInletConn");
                    // Nullable text; assigning the same text still reports a change.
                    _JV_RenewInletConn = StructuralObject.SetValidValue(value, true, "JV_RenewInletConn");
                    ReportPropertyChanged("JV_RenewInletConn");
                }
            }
        }
        private global::System.String _JV_RenewInletConn;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JV_CrossSectionReduce
        {
            get { return _JV_CrossSectionReduce; }
            set
            {
                {
                    ReportPropertyChanging("JV_CrossSectionReduce");
                    // Nullable text.
                    _JV_CrossSectionReduce = StructuralObject.SetValidValue(value, true, "JV_CrossSectionReduce");
                    ReportPropertyChanged("JV_CrossSectionReduce");
                }
            }
        }
        private global::System.String _JV_CrossSectionReduce;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JV_EnvironCompatible
        {
            get { return _JV_EnvironCompatible; }
            set
            {
                {
                    ReportPropertyChanging("JV_EnvironCompatible");
                    // Nullable text; the null flag matches IsNullable=true in the attribute.
                    _JV_EnvironCompatible = StructuralObject.SetValidValue(value, true, "JV_EnvironCompatible");
                    ReportPropertyChanged("JV_EnvironCompatible");
                }
            }
        }
        private global::System.String _JV_EnvironCompatible;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JV_NoiseAndDust
        {
            get { return _JV_NoiseAndDust; }
            set
            {
                {
                    ReportPropertyChanging("JV_NoiseAndDust");
                    // Nullable text.
                    _JV_NoiseAndDust = StructuralObject.SetValidValue(value, true, "JV_NoiseAndDust");
                    ReportPropertyChanged("JV_NoiseAndDust");
                }
            }
        }
        private global::System.String _JV_NoiseAndDust;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JV_Vibrations
        {
            get { return _JV_Vibrations; }
            set
            {
                {
                    ReportPropertyChanging("JV_Vibrations");
                    // Nullable text.
                    _JV_Vibrations = StructuralObject.SetValidValue(value, true, "JV_Vibrations");
                    ReportPropertyChanged("JV_Vibrations");
                }
            }
        }
        private global::System.String _JV_Vibrations;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JV_PermitsNeeded
        {
            get { return _JV_PermitsNeeded; }
            set
            {
                {
                    ReportPropertyChanging("JV_PermitsNeeded");
                    // Nullable text, stored as given.
                    _JV_PermitsNeeded = StructuralObject.SetValidValue(value, true, "JV_PermitsNeeded");
                    ReportPropertyChanged("JV_PermitsNeeded");
                }
            }
        }
        private global::System.String _JV_PermitsNeeded;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JV_ProfileCalibration
        {
            get { return _JV_ProfileCalibration; }
            set
            {
                {
                    ReportPropertyChanging("JV_ProfileCalibration");
                    // Nullable text.
                    _JV_ProfileCalibration = StructuralObject.SetValidValue(value, true, "JV_ProfileCalibration");
                    ReportPropertyChanged("JV_ProfileCalibration");
                }
            }
        }
        private global::System.String _JV_ProfileCalibration;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JV_StaticDimensioning
        {
            get { return _JV_StaticDimensioning; }
            set
            {
                {
                    ReportPropertyChanging("JV_StaticDimensioning");
                    // Nullable text.
                    _JV_StaticDimensioning = StructuralObject.SetValidValue(value, true, "JV_StaticDimensioning");
                    ReportPropertyChanged("JV_StaticDimensioning");
                }
            }
        }
        private global::System.String _JV_StaticDimensioning;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JV_Cleaning
        {
            get { return _JV_Cleaning; }
            set
            {
                {
                    ReportPropertyChanging("JV_Cleaning");
                    // Nullable text.
                    _JV_Cleaning = StructuralObject.SetValidValue(value, true, "JV_Cleaning");
                    ReportPropertyChanged("JV_Cleaning");
                }
            }
        }
        private global::System.String _JV_Cleaning;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JV_RemoveObstacles
        {
            get { return _JV_RemoveObstacles; }
            set
            {
                {
                    ReportPropertyChanging("JV_RemoveObstacles");
                    // Nullable text.
                    _JV_RemoveObstacles = StructuralObject.SetValidValue(value, true, "JV_RemoveObstacles");
                    ReportPropertyChanged("JV_RemoveObstacles");
                }
            }
        }
        private global::System.String _JV_RemoveObstacles;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JV_BackfillHollowSpace
        {
            get { return _JV_BackfillHollowSpace; }
            set
            {
                {
                    ReportPropertyChanging("JV_BackfillHollowSpace");
                    // Nullable text.
                    _JV_BackfillHollowSpace = StructuralObject.SetValidValue(value, true, "JV_BackfillHollowSpace");
                    ReportPropertyChanged("JV_BackfillHollowSpace");
                }
            }
        }
        private global::System.String _JV_BackfillHollowSpace;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JV_RemoveAdherent
        {
            get { return _JV_RemoveAdherent; }
            set
            {
                {
                    ReportPropertyChanging("JV_RemoveAdherent");
                    // Nullable text.
                    _JV_RemoveAdherent = StructuralObject.SetValidValue(value, true, "JV_RemoveAdherent");
                    ReportPropertyChanged("JV_RemoveAdherent");
                }
            }
        }
        private global::System.String _JV_RemoveAdherent;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JV_DrainSystem
        {
            get { return _JV_DrainSystem; }
            set
            {
                {
                    ReportPropertyChanging("JV_DrainSystem");
                    // Nullable text.
                    _JV_DrainSystem = StructuralObject.SetValidValue(value, true, "JV_DrainSystem");
                    ReportPropertyChanged("JV_DrainSystem");
                }
            }
        }
        private global::System.String _JV_DrainSystem;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JV_Accessible
        {
            get { return _JV_Accessible; }
            set
            {
                {
                    ReportPropertyChanging("JV_Accessible");
                    // Nullable text.
                    _JV_Accessible = StructuralObject.SetValidValue(value, true, "JV_Accessible");
                    ReportPropertyChanged("JV_Accessible");
                }
            }
        }
        private global::System.String _JV_Accessible;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JV_FinalInspection
        {
            get { return _JV_FinalInspection; }
            set
            {
                {
                    ReportPropertyChanging("JV_FinalInspection");
                    // Nullable text. It is the last of the string columns before the numeric
                    // JV_Control.
                    _JV_FinalInspection = StructuralObject.SetValidValue(value, true, "JV_FinalInspection");
                    ReportPropertyChanged("JV_FinalInspection");
                }
            }
        }
        private global::System.String _JV_FinalInspection;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int64> JV_Control
        {
            // Nullable 64-bit integer; null and 0 are different values.
            get { return _JV_Control; }
            set
            {
                {
                    ReportPropertyChanging("JV_Control");
                    // The integer passes through unchanged, and null is allowed.
                    _JV_Control = StructuralObject.SetValidValue(value, "JV_Control");
                    ReportPropertyChanged("JV_Control");
                }
            }
        }
        private Nullable<global::System.Int64> _JV_Control;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JV_GAEBStandard
        {
            get { return _JV_GAEBStandard; }
            set
            {
                {
                    ReportPropertyChanging("JV_GAEBStandard");
                    // Nullable text.
                    _JV_GAEBStandard = StructuralObject.SetValidValue(value, true, "JV_GAEBStandard");
                    ReportPropertyChanged("JV_GAEBStandard");
                }
            }
        }
        private global::System.String _JV_GAEBStandard;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JV_WorkProcess
        {
            get { return _JV_WorkProcess; }
            set
            {
                {
                    ReportPropertyChanging("JV_WorkProcess");
                    // Nullable text.
                    _JV_WorkProcess = StructuralObject.SetValidValue(value, true, "JV_WorkProcess");
                    ReportPropertyChanged("JV_WorkProcess");
                }
            }
        }
        private global::System.String _JV_WorkProcess;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JV_GAEBStatus
        {
            get { return _JV_GAEBStatus; }
            set
            {
                {
                    ReportPropertyChanging("JV_GAEBStatus");
                    // Nullable text, independent of JV_MERGEStatus and JV_WORKStatus.
                    _JV_GAEBStatus = StructuralObject.SetValidValue(value, true, "JV_GAEBStatus");
                    ReportPropertyChanged("JV_GAEBStatus");
                }
            }
        }
        private global::System.String _JV_GAEBStatus;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JV_MERGEStatus
        {
            get { return _JV_MERGEStatus; }
            set
            {
                {
                    ReportPropertyChanging("JV_MERGEStatus");
                    // Nullable text.
                    _JV_MERGEStatus = StructuralObject.SetValidValue(value, true, "JV_MERGEStatus");
                    ReportPropertyChanged("JV_MERGEStatus");
                }
            }
        }
        private global::System.String _JV_MERGEStatus;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JV_WORKStatus
        {
            get { return _JV_WORKStatus; }
            set
            {
                {
                    ReportPropertyChanging("JV_WORKStatus");
                    // Nullable text.
                    _JV_WORKStatus = StructuralObject.SetValidValue(value, true, "JV_WORKStatus");
                    ReportPropertyChanged("JV_WORKStatus");
                }
            }
        }
        private global::System.String _JV_WORKStatus;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> JV_SortOrder
        {
            // Nullable int. This class does not apply it to any ordering; any sorting on it
            // happens in queries elsewhere.
            get { return _JV_SortOrder; }
            set
            {
                {
                    ReportPropertyChanging("JV_SortOrder");
                    // Null passes through. Duplicate values across rows are not prevented here.
                    _JV_SortOrder = StructuralObject.SetValidValue(value, "JV_SortOrder");
                    ReportPropertyChanged("JV_SortOrder");
                }
            }
        }
        private Nullable<global::System.Int32> _JV_SortOrder;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> JV_SysData
        {
            get { return _JV_SysData; }
            set
            {
                {
                    ReportPropertyChanging("JV_SysData");
                    // Decimal passed through unchanged, with null allowed.
                    _JV_SysData = StructuralObject.SetValidValue(value, "JV_SysData");
                    ReportPropertyChanged("JV_SysData");
                }
            }
        }
        private Nullable<global::System.Decimal> _JV_SysData;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> JV_Deleted
        {
            // Nullable DateTime. Setting it only stores the date; it does not remove the row or
            // change the entity's state.
            get { return _JV_Deleted; }
            set
            {
                {
                    ReportPropertyChanging("JV_Deleted");
                    // Assigning null clears the value, and that is reported as a change like any
                    // other assignment.
                    _JV_Deleted = StructuralObject.SetValidValue(value, "JV_Deleted");
                    ReportPropertyChanged("JV_Deleted");
                }
            }
        }
        private Nullable<global::System.DateTime> _JV_Deleted;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> JV_TimeStamp
        {
            get { return _JV_TimeStamp; }
            set
            {
                {
                    ReportPropertyChanging("JV_TimeStamp");
                    // An ordinary nullable DateTime. This class neither sets it automatically nor
                    // uses it for concurrency checks.
                    _JV_TimeStamp = StructuralObject.SetValidValue(value, "JV_TimeStamp");
                    ReportPropertyChanged("JV_TimeStamp");
                }
            }
        }
        private Nullable<global::System.DateTime> _JV_TimeStamp;

        /// <summary>
        /// XmlSerializer and SOAP serialization skip the related rows. DataContract serialization
        /// includes them, and IsReference=true on the class keeps the JOBVAR–JOBPOS references from
        /// looping endlessly.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCUSERModel", "FK_JOBPOS_JOBVAR", "JOBPOS")]
        public EntityCollection<JOBPOS> JOBPOS
        {
            // Returns the collection the RelationshipManager keeps for FK_JOBPOS_JOBVAR. It
            // returns an empty collection, not null, when no JOBPOS rows are loaded.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<JOBPOS>("WCUSERModel.FK_JOBPOS_JOBVAR", "JOBPOS"); }
            set
            {
                // A null value is ignored, so the getter keeps returning the manager's own
                // collection. A non-null value is handed to the manager to become that collection,
                // for example when a deserialized collection arrives.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<JOBPOS>("WCUSERModel.FK_JOBPOS_JOBVAR", "JOBPOS", value);
                }
            }
        }

        /// <summary>
        /// Single-valued side of FK_JOBVAR_JOB. Each JOBVAR refers to at most one JOB.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCUSERModel", "FK_JOBVAR_JOB", "JOB")]
        public JOB JOB
        {
            // Reads through the EntityReference. It yields null when no JOB is related or the
            // related JOB has not been loaded.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<JOB>("WCUSERModel.FK_JOBVAR_JOB", "JOB").Value; }
            // Writes through the same reference as JOBReference. Assigning null removes the
            // relationship to the JOB.
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<JOB>("WCUSERModel.FK_JOBVAR_JOB", "JOB").Value = value; }
        }

        /// <summary>
        /// Hidden from design-time property browsers. It still takes part in DataContract
        /// serialization.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<JOB> JOBReference
        {
            // Gives access to the reference object itself, so callers can, for example, load the
            // related JOB or inspect the relationship without going through the JOB property.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<JOB>("WCUSERModel.FK_JOBVAR_JOB", "JOB"); }
            set
            {
                // A null value is ignored, leaving the existing reference in place. A non-null one
                // replaces the manager's reference for FK_JOBVAR_JOB.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<JOB>("WCUSERModel.FK_JOBVAR_JOB", "JOB", value);
                }
            }
        }
    }
}
