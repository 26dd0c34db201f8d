// Entity Framework entity class of the WCUSER model (table LSOBS), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCUSERModel", Name="LSOBS")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class LSOBS : EntityObject
    {
        /// <summary>
        /// Maps OBS_Altitude to the same-named scalar of the LSOBS entity type in WCUSERModel. The
        /// attribute's IsNullable=true matches the Nullable&lt;decimal&gt; type, so a database null
        /// reaches this property without a constraint error.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OBS_Altitude
        {
            // The getter returns the backing field unchanged. Nothing is loaded or computed on
            // read, so the value changes only through this setter or when Entity Framework fills
            // the object from a query.
            get { return _OBS_Altitude; }
            // This setter has no equality check, unlike the one on OBS_PK. Every assignment raises
            // both change notifications, including one that stores the value already held.
            set
            {
                
                {
                    // This call must come before the field is written. An attached context's
                    // change tracker reads the still-unchanged value here as the original, and
                    // INotifyPropertyChanging subscribers see the old value.
                    ReportPropertyChanging("OBS_Altitude");
                    // For a Nullable<decimal>, SetValidValue returns the value as given. The name
                    // argument only labels a possible error and must equal the property name as
                    // declared in the model.
                    _OBS_Altitude = StructuralObject.SetValidValue(value, "OBS_Altitude");
                    // This call runs after the write, so the context marks the column modified and
                    // PropertyChanged subscribers read the new value. Moving it above the
                    // assignment would announce a change that has not happened yet.
                    ReportPropertyChanged("OBS_Altitude");
                }
            }
        }
        /// <summary>
        /// Backing store for OBS_Altitude. The class is [Serializable], so binary serialization
        /// copies this field directly and skips the setter and its notifications.
        /// </summary>
        private Nullable<global::System.Decimal> _OBS_Altitude;

        /// <summary>
        /// Nullable boolean column. Null, true and false are three separate stored states, so
        /// readers must treat null apart from false rather than defaulting it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> OBS_AtJoint
        {
            // Returns the stored three-state value; HasValue is false when the column was null.
            get { return _OBS_AtJoint; }
            set
            {
                
                {
                    ReportPropertyChanging("OBS_AtJoint");
                    // This is the same three-step sequence every scalar setter here uses: report
                    // changing, store through SetValidValue, report changed. New columns should
                    // copy it exactly.
                    _OBS_AtJoint = StructuralObject.SetValidValue(value, "OBS_AtJoint");
                    ReportPropertyChanged("OBS_AtJoint");
                }
            }
        }
        /// <summary>
        /// Field behind OBS_AtJoint; its default is null until a value is set or loaded.
        /// </summary>
        private Nullable<global::System.Boolean> _OBS_AtJoint;

        /// <summary>
        /// A second nullable boolean with the same mapping rules as OBS_AtJoint. It can be null
        /// independently of that column.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> OBS_AtLining
        {
            get { return _OBS_AtLining; }
            // With DataContractSerializer, deserialization goes through setters such as this one
            // because the property carries DataMemberAttribute, so the change events also fire
            // while the object is rebuilt.
            set
            {
                
                {
                    ReportPropertyChanging("OBS_AtLining");
                    // The generic SetValidValue overload used for value types has no nullability
                    // flag; whether null is allowed follows from the Nullable<bool> type itself.
                    _OBS_AtLining = StructuralObject.SetValidValue(value, "OBS_AtLining");
                    ReportPropertyChanged("OBS_AtLining");
                }
            }
        }
        /// <summary>
        /// Field behind OBS_AtLining.
        /// </summary>
        private Nullable<global::System.Boolean> _OBS_AtLining;

        /// <summary>
        /// Nullable decimal column. The CLR decimal keeps the value exactly as read or assigned;
        /// any precision or scale limit lies in the store and is not checked in this class.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OBS_BendClkH
        {
            // Plain read of the backing field with no conversion or rounding.
            get { return _OBS_BendClkH; }
            set
            {
                
                {
                    // Announces the pending change under the literal name "OBS_BendClkH". If the
                    // property is ever renamed, this string, the two below it and the model must
                    // all be renamed together, or tracking will look up a member that does not
                    // exist.
                    ReportPropertyChanging("OBS_BendClkH");
                    _OBS_BendClkH = StructuralObject.SetValidValue(value, "OBS_BendClkH");
                    ReportPropertyChanged("OBS_BendClkH");
                }
            }
        }
        /// <summary>
        /// Field behind OBS_BendClkH.
        /// </summary>
        private Nullable<global::System.Decimal> _OBS_BendClkH;

        /// <summary>
        /// Nullable decimal. Its storage and notification pattern are identical to OBS_C2_Value, so
        /// the two differ only in column name.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OBS_C1_Value
        {
            get { return _OBS_C1_Value; }
            set
            {
                
                {
                    // Reported before the write so an attached context can keep the original value
                    // and compare against it when saving.
                    ReportPropertyChanging("OBS_C1_Value");
                    _OBS_C1_Value = StructuralObject.SetValidValue(value, "OBS_C1_Value");
                    ReportPropertyChanged("OBS_C1_Value");
                }
            }
        }
        /// <summary>
        /// Field behind OBS_C1_Value.
        /// </summary>
        private Nullable<global::System.Decimal> _OBS_C1_Value;

        /// <summary>
        /// Nullable decimal companion to OBS_C1_Value. It is mapped and tracked on its own, and
        /// nothing in this class keeps the two in step.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OBS_C2_Value
        {
            get { return _OBS_C2_Value; }
            set
            {
                
                {
                    ReportPropertyChanging("OBS_C2_Value");
                    _OBS_C2_Value = StructuralObject.SetValidValue(value, "OBS_C2_Value");
                    // Marks OBS_C2_Value modified on an attached entity so SaveChanges includes it
                    // in the update.
                    ReportPropertyChanged("OBS_C2_Value");
                }
            }
        }
        /// <summary>
        /// Field behind OBS_C2_Value.
        /// </summary>
        private Nullable<global::System.Decimal> _OBS_C2_Value;

        /// <summary>
        /// Nullable string column. The attribute's IsNullable=true and the true argument passed to
        /// SetValidValue below must agree.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBS_CD_Code1
        {
            get { return _OBS_CD_Code1; }
            set
            {
                
                {
                    ReportPropertyChanging("OBS_CD_Code1");
                    // The string overload of SetValidValue takes an isNullable flag. With true, a
                    // null is stored as null instead of raising a ConstraintException. If the
                    // column becomes required, both this argument and the attribute need changing.
                    // The string itself is neither trimmed nor length-checked here.
                    _OBS_CD_Code1 = StructuralObject.SetValidValue(value, true, "OBS_CD_Code1");
                    ReportPropertyChanged("OBS_CD_Code1");
                }
            }
        }
        /// <summary>
        /// Field behind OBS_CD_Code1; it holds null until a value is assigned or loaded.
        /// </summary>
        private global::System.String _OBS_CD_Code1;

        /// <summary>
        /// Nullable string with the same mapping as OBS_CD_Code1. Setting one does not touch the
        /// other.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBS_CD_Code2
        {
            get { return _OBS_CD_Code2; }
            set
            {
                
                {
                    ReportPropertyChanging("OBS_CD_Code2");
                    // The true argument allows null, so clearing this column means assigning null.
                    // An empty string is a different stored value.
                    _OBS_CD_Code2 = StructuralObject.SetValidValue(value, true, "OBS_CD_Code2");
                    ReportPropertyChanged("OBS_CD_Code2");
                }
            }
        }
        /// <summary>
        /// Field behind OBS_CD_Code2.
        /// </summary>
        private global::System.String _OBS_CD_Code2;

        /// <summary>
        /// Nullable free string column. This class sets no length limit, so an over-long value
        /// shows up only when the store rejects it on save.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBS_Char1
        {
            get { return _OBS_Char1; }
            set
            {
                
                {
                    ReportPropertyChanging("OBS_Char1");
                    // Passes the string through SetValidValue with null permitted, then reports
                    // the change on the next line.
                    _OBS_Char1 = StructuralObject.SetValidValue(value, true, "OBS_Char1");
                    ReportPropertyChanged("OBS_Char1");
                }
            }
        }
        /// <summary>
        /// Field behind OBS_Char1.
        /// </summary>
        private global::System.String _OBS_Char1;

        /// <summary>
        /// Nullable string paired by name with OBS_Char1 and stored in its own column.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBS_Char2
        {
            get { return _OBS_Char2; }
            set
            {
                
                {
                    ReportPropertyChanging("OBS_Char2");
                    // Same nullable-string rule as the other string setters: null is accepted and
                    // stored as null.
                    _OBS_Char2 = StructuralObject.SetValidValue(value, true, "OBS_Char2");
                    ReportPropertyChanged("OBS_Char2");
                }
            }
        }
        /// <summary>
        /// Field behind OBS_Char2.
        /// </summary>
        private global::System.String _OBS_Char2;

        /// <summary>
        /// Nullable string column. It is a separate column from OBS_Class_REF, and this class does
        /// not derive either one from the other.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBS_Class
        {
            get { return _OBS_Class; }
            set
            {
                
                {
                    ReportPropertyChanging("OBS_Class");
                    // A stored null stays null; no default text is substituted.
                    _OBS_Class = StructuralObject.SetValidValue(value, true, "OBS_Class");
                    ReportPropertyChanged("OBS_Class");
                }
            }
        }
        /// <summary>
        /// Field behind OBS_Class.
        /// </summary>
        private global::System.String _OBS_Class;

        /// <summary>
        /// Nullable Guid column. It is a plain scalar, not a navigation property, so assigning it
        /// loads or attaches no related entity in this class.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> OBS_Class_REF
        {
            // Returns null when no Guid is stored.
            get { return _OBS_Class_REF; }
            set
            {
                
                {
                    ReportPropertyChanging("OBS_Class_REF");
                    // For Nullable<Guid>, SetValidValue returns the value as given, null included.
                    _OBS_Class_REF = StructuralObject.SetValidValue(value, "OBS_Class_REF");
                    ReportPropertyChanged("OBS_Class_REF");
                }
            }
        }
        /// <summary>
        /// Field behind OBS_Class_REF.
        /// </summary>
        private Nullable<global::System.Guid> _OBS_Class_REF;

        /// <summary>
        /// Nullable 32-bit integer. The setter checks no range, so any int or null is accepted.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> OBS_ClockPos1
        {
            get { return _OBS_ClockPos1; }
            set
            {
                
                {
                    ReportPropertyChanging("OBS_ClockPos1");
                    // No bounds are enforced between the two notification calls; validation would
                    // have to be added here or in another part of this partial class.
                    _OBS_ClockPos1 = StructuralObject.SetValidValue(value, "OBS_ClockPos1");
                    ReportPropertyChanged("OBS_ClockPos1");
                }
            }
        }
        /// <summary>
        /// Field behind OBS_ClockPos1.
        /// </summary>
        private Nullable<global::System.Int32> _OBS_ClockPos1;

        /// <summary>
        /// Nullable 32-bit integer with the same unchecked range as OBS_ClockPos1; the two are
        /// independent columns.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> OBS_ClockPos2
        {
            get { return _OBS_ClockPos2; }
            set
            {
                
                {
                    ReportPropertyChanging("OBS_ClockPos2");
                    // Stores the value after the changing notification so the tracker records the
                    // old value first.
                    _OBS_ClockPos2 = StructuralObject.SetValidValue(value, "OBS_ClockPos2");
                    ReportPropertyChanged("OBS_ClockPos2");
                }
            }
        }
        /// <summary>
        /// Field behind OBS_ClockPos2.
        /// </summary>
        private Nullable<global::System.Int32> _OBS_ClockPos2;

        /// <summary>
        /// Nullable Guid column. Like OBS_Class_REF, it is only a scalar value, and nothing in this
        /// class checks that a matching row exists.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> OBS_Code_REF
        {
            get { return _OBS_Code_REF; }
            set
            {
                
                {
                    ReportPropertyChanging("OBS_Code_REF");
                    // Null is a valid stored state for this Guid.
                    _OBS_Code_REF = StructuralObject.SetValidValue(value, "OBS_Code_REF");
                    ReportPropertyChanged("OBS_Code_REF");
                }
            }
        }
        /// <summary>
        /// Field behind OBS_Code_REF.
        /// </summary>
        private Nullable<global::System.Guid> _OBS_Code_REF;

        /// <summary>
        /// Nullable 64-bit integer column. Its full long range passes through the setter unchanged.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int64> OBS_CodeTypeFlags
        {
            get { return _OBS_CodeTypeFlags; }
            set
            {
                
                {
                    ReportPropertyChanging("OBS_CodeTypeFlags");
                    // SetValidValue returns the Int64 value unmodified; no masking or range check
                    // happens here.
                    _OBS_CodeTypeFlags = StructuralObject.SetValidValue(value, "OBS_CodeTypeFlags");
                    ReportPropertyChanged("OBS_CodeTypeFlags");
                }
            }
        }
        /// <summary>
        /// Field behind OBS_CodeTypeFlags.
        /// </summary>
        private Nullable<global::System.Int64> _OBS_CodeTypeFlags;

        /// <summary>
        /// Nullable decimal column with no sign or range check in this class.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OBS_ContDefectLength
        {
            get { return _OBS_ContDefectLength; }
            set
            {
                
                {
                    // Reports the pending change even when the new value equals the current one,
                    // since there is no comparison.
                    ReportPropertyChanging("OBS_ContDefectLength");
                    _OBS_ContDefectLength = StructuralObject.SetValidValue(value, "OBS_ContDefectLength");
                    ReportPropertyChanged("OBS_ContDefectLength");
                }
            }
        }
        /// <summary>
        /// Field behind OBS_ContDefectLength.
        /// </summary>
        private Nullable<global::System.Decimal> _OBS_ContDefectLength;

        /// <summary>
        /// A second nullable Int64 column, mapped and stored the same way as OBS_CodeTypeFlags.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int64> OBS_Control
        {
            get { return _OBS_Control; }
            set
            {
                
                {
                    ReportPropertyChanging("OBS_Control");
                    // Stores the long value unchanged.
                    _OBS_Control = StructuralObject.SetValidValue(value, "OBS_Control");
                    ReportPropertyChanged("OBS_Control");
                }
            }
        }
        /// <summary>
        /// Field behind OBS_Control.
        /// </summary>
        private Nullable<global::System.Int64> _OBS_Control;

        /// <summary>
        /// Nullable DateTime column. The setter does not convert or adjust the value, so its Kind
        /// and time zone are whatever the caller or the store supplies.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> OBS_Deleted
        {
            get { return _OBS_Deleted; }
            set
            {
                
                {
                    ReportPropertyChanging("OBS_Deleted");
                    // The DateTime is stored exactly as passed in; null is allowed.
                    _OBS_Deleted = StructuralObject.SetValidValue(value, "OBS_Deleted");
                    ReportPropertyChanged("OBS_Deleted");
                }
            }
        }
        /// <summary>
        /// Field behind OBS_Deleted; null means no date is stored.
        /// </summary>
        private Nullable<global::System.DateTime> _OBS_Deleted;

        /// <summary>
        /// Nullable string column with no length check in this class.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBS_Demand
        {
            get { return _OBS_Demand; }
            set
            {
                
                {
                    ReportPropertyChanging("OBS_Demand");
                    // The true flag lets OBS_Demand be cleared to null.
                    _OBS_Demand = StructuralObject.SetValidValue(value, true, "OBS_Demand");
                    ReportPropertyChanged("OBS_Demand");
                }
            }
        }
        /// <summary>
        /// Field behind OBS_Demand.
        /// </summary>
        private global::System.String _OBS_Demand;

        /// <summary>
        /// Nullable DateTime column that is stored independently of the OBS_Demand string; the
        /// setters here do not keep the two consistent.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> OBS_DemandDate
        {
            get { return _OBS_DemandDate; }
            set
            {
                
                {
                    ReportPropertyChanging("OBS_DemandDate");
                    // The date is stored unconverted.
                    _OBS_DemandDate = StructuralObject.SetValidValue(value, "OBS_DemandDate");
                    ReportPropertyChanged("OBS_DemandDate");
                }
            }
        }
        /// <summary>
        /// Field behind OBS_DemandDate.
        /// </summary>
        private Nullable<global::System.DateTime> _OBS_DemandDate;

        /// <summary>
        /// Nullable string column. Assigning it does not change any other property.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBS_DimChange
        {
            get { return _OBS_DimChange; }
            set
            {
                
                {
                    ReportPropertyChanging("OBS_DimChange");
                    // Null is accepted because the isNullable argument is true.
                    _OBS_DimChange = StructuralObject.SetValidValue(value, true, "OBS_DimChange");
                    ReportPropertyChanged("OBS_DimChange");
                }
            }
        }
        /// <summary>
        /// Field behind OBS_DimChange.
        /// </summary>
        private global::System.String _OBS_DimChange;

        /// <summary>
        /// Nullable decimal column. The class imposes no relation between it and OBS_DistanceToGo.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OBS_Distance
        {
            get { return _OBS_Distance; }
            set
            {
                
                {
                    ReportPropertyChanging("OBS_Distance");
                    // Stores the decimal exactly, with no rounding.
                    _OBS_Distance = StructuralObject.SetValidValue(value, "OBS_Distance");
                    ReportPropertyChanged("OBS_Distance");
                }
            }
        }
        /// <summary>
        /// Field behind OBS_Distance.
        /// </summary>
        private Nullable<global::System.Decimal> _OBS_Distance;

        /// <summary>
        /// Nullable decimal column. It is not computed from OBS_Distance here, so each must be
        /// assigned explicitly.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OBS_DistanceToGo
        {
            get { return _OBS_DistanceToGo; }
            set
            {
                
                {
                    ReportPropertyChanging("OBS_DistanceToGo");
                    // Stores the decimal without adjustment after the changing notification.
                    _OBS_DistanceToGo = StructuralObject.SetValidValue(value, "OBS_DistanceToGo");
                    ReportPropertyChanged("OBS_DistanceToGo");
                }
            }
        }
        /// <summary>
        /// Field behind OBS_DistanceToGo.
        /// </summary>
        private Nullable<global::System.Decimal> _OBS_DistanceToGo;

        /// <summary>
        /// Although named like the Guid *_REF columns, this one is a nullable string. Callers must
        /// not assume a Guid format, and no parsing happens here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBS_Foreign_REF
        {
            get { return _OBS_Foreign_REF; }
            set
            {
                
                {
                    ReportPropertyChanging("OBS_Foreign_REF");
                    // Any string, including null, is stored as given.
                    _OBS_Foreign_REF = StructuralObject.SetValidValue(value, true, "OBS_Foreign_REF");
                    ReportPropertyChanged("OBS_Foreign_REF");
                }
            }
        }
        /// <summary>
        /// Field behind OBS_Foreign_REF.
        /// </summary>
        private global::System.String _OBS_Foreign_REF;

        /// <summary>
        /// Nullable 32-bit integer column with no range check in this class.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> OBS_FrameRate
        {
            get { return _OBS_FrameRate; }
            set
            {
                
                {
                    ReportPropertyChanging("OBS_FrameRate");
                    // Stores the int unchanged.
                    _OBS_FrameRate = StructuralObject.SetValidValue(value, "OBS_FrameRate");
                    ReportPropertyChanged("OBS_FrameRate");
                }
            }
        }
        /// <summary>
        /// Field behind OBS_FrameRate.
        /// </summary>
        private Nullable<global::System.Int32> _OBS_FrameRate;

        /// <summary>
        /// Nullable decimal column. It is one of three grade columns, OBS_GradeH, OBS_GradeO and
        /// OBS_GradeS, each tracked separately.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OBS_GradeH
        {
            get { return _OBS_GradeH; }
            set
            {
                
                {
                    ReportPropertyChanging("OBS_GradeH");
                    // Storing one grade column does not touch the other two.
                    _OBS_GradeH = StructuralObject.SetValidValue(value, "OBS_GradeH");
                    ReportPropertyChanged("OBS_GradeH");
                }
            }
        }
        /// <summary>
        /// Field behind OBS_GradeH.
        /// </summary>
        private Nullable<global::System.Decimal> _OBS_GradeH;

        /// <summary>
        /// Nullable decimal column with the same mapping as OBS_GradeH.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OBS_GradeO
        {
            get { return _OBS_GradeO; }
            set
            {
                
                {
                    ReportPropertyChanging("OBS_GradeO");
                    // Stored exactly as given.
                    _OBS_GradeO = StructuralObject.SetValidValue(value, "OBS_GradeO");
                    ReportPropertyChanged("OBS_GradeO");
                }
            }
        }
        /// <summary>
        /// Field behind OBS_GradeO.
        /// </summary>
        private Nullable<global::System.Decimal> _OBS_GradeO;

        /// <summary>
        /// Nullable decimal column, the third of the grade columns.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OBS_GradeS
        {
            get { return _OBS_GradeS; }
            set
            {
                
                {
                    ReportPropertyChanging("OBS_GradeS");
                    // Stored exactly as given after the changing notification.
                    _OBS_GradeS = StructuralObject.SetValidValue(value, "OBS_GradeS");
                    ReportPropertyChanged("OBS_GradeS");
                }
            }
        }
        /// <summary>
        /// Field behind OBS_GradeS.
        /// </summary>
        private Nullable<global::System.Decimal> _OBS_GradeS;

        /// <summary>
        /// This is a required Guid: the attribute has IsNullable=false and the CLR type is a plain
        /// Guid, so it can never hold null. It is not part of the entity key, because
        /// EntityKeyProperty=false, and changing it leaves the entity's identity unaffected.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid OBS_Inspection_FK
        {
            get { return _OBS_Inspection_FK; }
            set
            {
                
                {
                    ReportPropertyChanging("OBS_Inspection_FK");
                    // The plain-Guid SetValidValue overload has no nullability flag because a
                    // value type cannot be null.
                    _OBS_Inspection_FK = StructuralObject.SetValidValue(value, "OBS_Inspection_FK");
                    ReportPropertyChanged("OBS_Inspection_FK");
                }
            }
        }
        /// <summary>
        /// Field behind OBS_Inspection_FK.
        /// </summary>
        private global::System.Guid _OBS_Inspection_FK;

        /// <summary>
        /// Nullable decimal column. The setter checks no unit or range.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OBS_JointAngle
        {
            get { return _OBS_JointAngle; }
            set
            {
                
                {
                    ReportPropertyChanging("OBS_JointAngle");
                    // Stored without conversion.
                    _OBS_JointAngle = StructuralObject.SetValidValue(value, "OBS_JointAngle");
                    ReportPropertyChanged("OBS_JointAngle");
                }
            }
        }
        /// <summary>
        /// Field behind OBS_JointAngle.
        /// </summary>
        private Nullable<global::System.Decimal> _OBS_JointAngle;

        /// <summary>
        /// Nullable Guid column, a scalar value like the other Guid *_REF columns of this class.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> OBS_LateralSection_REF
        {
            get { return _OBS_LateralSection_REF; }
            set
            {
                
                {
                    ReportPropertyChanging("OBS_LateralSection_REF");
                    // Null is stored as null.
                    _OBS_LateralSection_REF = StructuralObject.SetValidValue(value, "OBS_LateralSection_REF");
                    ReportPropertyChanged("OBS_LateralSection_REF");
                }
            }
        }
        /// <summary>
        /// Field behind OBS_LateralSection_REF.
        /// </summary>
        private Nullable<global::System.Guid> _OBS_LateralSection_REF;

        /// <summary>
        /// Nullable string column with the same unchecked-length storage as the other strings.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBS_MaterialChange
        {
            get { return _OBS_MaterialChange; }
            set
            {
                
                {
                    ReportPropertyChanging("OBS_MaterialChange");
                    // The true flag allows null.
                    _OBS_MaterialChange = StructuralObject.SetValidValue(value, true, "OBS_MaterialChange");
                    ReportPropertyChanged("OBS_MaterialChange");
                }
            }
        }
        /// <summary>
        /// Field behind OBS_MaterialChange.
        /// </summary>
        private global::System.String _OBS_MaterialChange;

        /// <summary>
        /// Nullable string column. This class puts no size limit on it, so long text is limited
        /// only by the store's column definition.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBS_Memo
        {
            get { return _OBS_Memo; }
            set
            {
                
                {
                    ReportPropertyChanging("OBS_Memo");
                    // Stored through the nullable-string overload; no trimming occurs.
                    _OBS_Memo = StructuralObject.SetValidValue(value, true, "OBS_Memo");
                    ReportPropertyChanged("OBS_Memo");
                }
            }
        }
        /// <summary>
        /// Field behind OBS_Memo.
        /// </summary>
        private global::System.String _OBS_Memo;

        /// <summary>
        /// Nullable string column. Unlike OBS_C1_Value and OBS_C2_Value, which are decimals, the O,
        /// Q and U value columns are strings, so numeric text is not parsed or checked here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBS_O1_Value
        {
            get { return _OBS_O1_Value; }
            set
            {
                
                {
                    ReportPropertyChanging("OBS_O1_Value");
                    // Accepts any string or null.
                    _OBS_O1_Value = StructuralObject.SetValidValue(value, true, "OBS_O1_Value");
                    ReportPropertyChanged("OBS_O1_Value");
                }
            }
        }
        /// <summary>
        /// Field behind OBS_O1_Value.
        /// </summary>
        private global::System.String _OBS_O1_Value;

        /// <summary>
        /// Nullable string column with the same mapping as OBS_O1_Value.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBS_O2_Value
        {
            get { return _OBS_O2_Value; }
            set
            {
                
                {
                    ReportPropertyChanging("OBS_O2_Value");
                    // Null is allowed because of the true argument.
                    _OBS_O2_Value = StructuralObject.SetValidValue(value, true, "OBS_O2_Value");
                    ReportPropertyChanged("OBS_O2_Value");
                }
            }
        }
        /// <summary>
        /// Field behind OBS_O2_Value.
        /// </summary>
        private global::System.String _OBS_O2_Value;

        /// <summary>
        /// Nullable string column, the third of the O value columns.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBS_O3_Value
        {
            get { return _OBS_O3_Value; }
            set
            {
                
                {
                    ReportPropertyChanging("OBS_O3_Value");
                    // Stored as given.
                    _OBS_O3_Value = StructuralObject.SetValidValue(value, true, "OBS_O3_Value");
                    ReportPropertyChanged("OBS_O3_Value");
                }
            }
        }
        /// <summary>
        /// Field behind OBS_O3_Value.
        /// </summary>
        private global::System.String _OBS_O3_Value;

        /// <summary>
        /// Nullable string column mapped by name to OBS_Observation in the model.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBS_Observation
        {
            get { return _OBS_Observation; }
            set
            {
                
                {
                    ReportPropertyChanging("OBS_Observation");
                    // Null is accepted and stored.
                    _OBS_Observation = StructuralObject.SetValidValue(value, true, "OBS_Observation");
                    ReportPropertyChanged("OBS_Observation");
                }
            }
        }
        /// <summary>
        /// Field behind OBS_Observation.
        /// </summary>
        private global::System.String _OBS_Observation;

        /// <summary>
        /// Nullable string column.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBS_Observer
        {
            get { return _OBS_Observer; }
            set
            {
                
                {
                    ReportPropertyChanging("OBS_Observer");
                    // Uses the nullable-string overload like the other string setters.
                    _OBS_Observer = StructuralObject.SetValidValue(value, true, "OBS_Observer");
                    ReportPropertyChanged("OBS_Observer");
                }
            }
        }
        /// <summary>
        /// Field behind OBS_Observer.
        /// </summary>
        private global::System.String _OBS_Observer;

        /// <summary>
        /// Nullable string column.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBS_OpCode
        {
            get { return _OBS_OpCode; }
            set
            {
                
                {
                    ReportPropertyChanging("OBS_OpCode");
                    // Stored with null permitted.
                    _OBS_OpCode = StructuralObject.SetValidValue(value, true, "OBS_OpCode");
                    ReportPropertyChanged("OBS_OpCode");
                }
            }
        }
        /// <summary>
        /// Field behind OBS_OpCode.
        /// </summary>
        private global::System.String _OBS_OpCode;

        /// <summary>
        /// This is the only property of the class with EntityKeyProperty=true, so the EntityKey
        /// that identifies an LSOBS instance in a context is built from this Guid alone. It must be
        /// set before the entity is saved as new and must be unique in the table.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid OBS_PK
        {
            // Returns the key value.
            get { return _OBS_PK; }
            set
            {
                // Unlike every other setter in this class, this one compares values first.
                // Reassigning the current key skips the notification path entirely, so an equal
                // assignment never reaches the tracker.
                if (_OBS_PK != value)
                {
                    // Only a real key change gets here. On an entity the context already tracks
                    // with a permanent key, Entity Framework rejects a key modification at this
                    // point.
                    ReportPropertyChanging("OBS_PK");
                    // The plain-Guid overload, as used for OBS_Inspection_FK.
                    _OBS_PK = StructuralObject.SetValidValue(value, "OBS_PK");
                    ReportPropertyChanged("OBS_PK");
                }
            }
        }
        /// <summary>
        /// Field behind OBS_PK.
        /// </summary>
        private global::System.Guid _OBS_PK;

        /// <summary>
        /// Nullable string column; no particular format is checked.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBS_Priority
        {
            get { return _OBS_Priority; }
            set
            {
                
                {
                    ReportPropertyChanging("OBS_Priority");
                    // Stored with null permitted.
                    _OBS_Priority = StructuralObject.SetValidValue(value, true, "OBS_Priority");
                    ReportPropertyChanged("OBS_Priority");
                }
            }
        }
        /// <summary>
        /// Field behind OBS_Priority.
        /// </summary>
        private global::System.String _OBS_Priority;

        /// <summary>
        /// Nullable string column, the first of three Q value strings mapped independently.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBS_Q1_Value
        {
            get { return _OBS_Q1_Value; }
            set
            {
                
                {
                    ReportPropertyChanging("OBS_Q1_Value");
                    // Accepts null.
                    _OBS_Q1_Value = StructuralObject.SetValidValue(value, true, "OBS_Q1_Value");
                    ReportPropertyChanged("OBS_Q1_Value");
                }
            }
        }
        /// <summary>
        /// Field behind OBS_Q1_Value.
        /// </summary>
        private global::System.String _OBS_Q1_Value;

        /// <summary>
        /// Nullable string column with the same mapping as OBS_Q1_Value.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBS_Q2_Value
        {
            get { return _OBS_Q2_Value; }
            set
            {
                
                {
                    ReportPropertyChanging("OBS_Q2_Value");
                    // Stored as given.
                    _OBS_Q2_Value = StructuralObject.SetValidValue(value, true, "OBS_Q2_Value");
                    ReportPropertyChanged("OBS_Q2_Value");
                }
            }
        }
        /// <summary>
        /// Field behind OBS_Q2_Value.
        /// </summary>
        private global::System.String _OBS_Q2_Value;

        /// <summary>
        /// Nullable string column, the third of the Q value strings.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBS_Q3_Value
        {
            get { return _OBS_Q3_Value; }
            set
            {
                
                {
                    ReportPropertyChanging("OBS_Q3_Value");
                    // Stored as given, null included.
                    _OBS_Q3_Value = StructuralObject.SetValidValue(value, true, "OBS_Q3_Value");
                    ReportPropertyChanged("OBS_Q3_Value");
                }
            }
        }
        /// <summary>
        /// Field behind OBS_Q3_Value.
        /// </summary>
        private global::System.String _OBS_Q3_Value;

        /// <summary>
        /// Nullable DateTime column. The setter does not link it to the other OBS_Rate* columns.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> OBS_RateDate
        {
            get { return _OBS_RateDate; }
            set
            {
                
                {
                    ReportPropertyChanging("OBS_RateDate");
                    // The date is stored without conversion.
                    _OBS_RateDate = StructuralObject.SetValidValue(value, "OBS_RateDate");
                    ReportPropertyChanged("OBS_RateDate");
                }
            }
        }
        /// <summary>
        /// Field behind OBS_RateDate.
        /// </summary>
        private Nullable<global::System.DateTime> _OBS_RateDate;

        /// <summary>
        /// Nullable string column stored separately from the decimal OBS_RateValue. Neither is
        /// derived from the other in this class.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBS_RateText
        {
            get { return _OBS_RateText; }
            set
            {
                
                {
                    ReportPropertyChanging("OBS_RateText");
                    // Null is permitted.
                    _OBS_RateText = StructuralObject.SetValidValue(value, true, "OBS_RateText");
                    ReportPropertyChanged("OBS_RateText");
                }
            }
        }
        /// <summary>
        /// Field behind OBS_RateText.
        /// </summary>
        private global::System.String _OBS_RateText;

        /// <summary>
        /// Nullable decimal column. Assigning it does not update OBS_RateText or OBS_RateDate.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OBS_RateValue
        {
            get { return _OBS_RateValue; }
            set
            {
                
                {
                    ReportPropertyChanging("OBS_RateValue");
                    // Stored exactly.
                    _OBS_RateValue = StructuralObject.SetValidValue(value, "OBS_RateValue");
                    ReportPropertyChanged("OBS_RateValue");
                }
            }
        }
        /// <summary>
        /// Field behind OBS_RateValue.
        /// </summary>
        private Nullable<global::System.Decimal> _OBS_RateValue;

        /// <summary>
        /// Nullable string column.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBS_RateVisa
        {
            get { return _OBS_RateVisa; }
            set
            {
                
                {
                    ReportPropertyChanging("OBS_RateVisa");
                    // Stored with null permitted.
                    _OBS_RateVisa = StructuralObject.SetValidValue(value, true, "OBS_RateVisa");
                    ReportPropertyChanged("OBS_RateVisa");
                }
            }
        }
        /// <summary>
        /// Field behind OBS_RateVisa.
        /// </summary>
        private global::System.String _OBS_RateVisa;

        /// <summary>
        /// Nullable Guid column. It is a scalar value, and no related object is loaded through it
        /// here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> OBS_Report_REF
        {
            get { return _OBS_Report_REF; }
            set
            {
                
                {
                    ReportPropertyChanging("OBS_Report_REF");
                    // Null is stored as null.
                    _OBS_Report_REF = StructuralObject.SetValidValue(value, "OBS_Report_REF");
                    ReportPropertyChanged("OBS_Report_REF");
                }
            }
        }
        /// <summary>
        /// Field behind OBS_Report_REF.
        /// </summary>
        private Nullable<global::System.Guid> _OBS_Report_REF;

        /// <summary>
        /// This is a nullable Int32, not a bool, so any integer value is accepted and this class
        /// gives no special meaning to specific values.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> OBS_ReverseInsp
        {
            get { return _OBS_ReverseInsp; }
            set
            {
                
                {
                    ReportPropertyChanging("OBS_ReverseInsp");
                    // Stored unchanged.
                    _OBS_ReverseInsp = StructuralObject.SetValidValue(value, "OBS_ReverseInsp");
                    ReportPropertyChanged("OBS_ReverseInsp");
                }
            }
        }
        /// <summary>
        /// Field behind OBS_ReverseInsp.
        /// </summary>
        private Nullable<global::System.Int32> _OBS_ReverseInsp;

        /// <summary>
        /// Nullable decimal column. It is one of three score columns, OBS_ScoreH, OBS_ScoreO and
        /// OBS_ScoreS, and none of them is computed from the grade columns in this class.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OBS_ScoreH
        {
            get { return _OBS_ScoreH; }
            set
            {
                
                {
                    ReportPropertyChanging("OBS_ScoreH");
                    // Stored exactly.
                    _OBS_ScoreH = StructuralObject.SetValidValue(value, "OBS_ScoreH");
                    ReportPropertyChanged("OBS_ScoreH");
                }
            }
        }
        /// <summary>
        /// Field behind OBS_ScoreH.
        /// </summary>
        private Nullable<global::System.Decimal> _OBS_ScoreH;

        /// <summary>
        /// Nullable decimal column with the same mapping as OBS_ScoreH.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OBS_ScoreO
        {
            get { return _OBS_ScoreO; }
            set
            {
                
                {
                    ReportPropertyChanging("OBS_ScoreO");
                    // Stored exactly.
                    _OBS_ScoreO = StructuralObject.SetValidValue(value, "OBS_ScoreO");
                    ReportPropertyChanged("OBS_ScoreO");
                }
            }
        }
        /// <summary>
        /// Field behind OBS_ScoreO.
        /// </summary>
        private Nullable<global::System.Decimal> _OBS_ScoreO;

        /// <summary>
        /// Nullable decimal column, the third score column.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OBS_ScoreS
        {
            get { return _OBS_ScoreS; }
            set
            {
                
                {
                    ReportPropertyChanging("OBS_ScoreS");
                    // Stored exactly.
                    _OBS_ScoreS = StructuralObject.SetValidValue(value, "OBS_ScoreS");
                    ReportPropertyChanged("OBS_ScoreS");
                }
            }
        }
        /// <summary>
        /// Field behind OBS_ScoreS.
        /// </summary>
        private Nullable<global::System.Decimal> _OBS_ScoreS;

        /// <summary>
        /// Nullable Guid column. It is separate from OBS_LateralSection_REF, and both may be set or
        /// null at the same time.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> OBS_Section_REF
        {
            get { return _OBS_Section_REF; }
            set
            {
                
                {
                    ReportPropertyChanging("OBS_Section_REF");
                    // Null is allowed.
                    _OBS_Section_REF = StructuralObject.SetValidValue(value, "OBS_Section_REF");
                    ReportPropertyChanged("OBS_Section_REF");
                }
            }
        }
        /// <summary>
        /// Field behind OBS_Section_REF.
        /// </summary>
        private Nullable<global::System.Guid> _OBS_Section_REF;

        /// <summary>
        /// Nullable string column; no value list is enforced in this class.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBS_Severity
        {
            get { return _OBS_Severity; }
            set
            {
                
                {
                    ReportPropertyChanging("OBS_Severity");
                    // Stored with null permitted.
                    _OBS_Severity = StructuralObject.SetValidValue(value, true, "OBS_Severity");
                    ReportPropertyChanged("OBS_Severity");
                }
            }
        }
        /// <summary>
        /// Field behind OBS_Severity.
        /// </summary>
        private global::System.String _OBS_Severity;

        /// <summary>
        /// Nullable string column.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBS_ShapeChange
        {
            get { return _OBS_ShapeChange; }
            set
            {
                
                {
                    ReportPropertyChanging("OBS_ShapeChange");
                    // Stored as given.
                    _OBS_ShapeChange = StructuralObject.SetValidValue(value, true, "OBS_ShapeChange");
                    ReportPropertyChanged("OBS_ShapeChange");
                }
            }
        }
        /// <summary>
        /// Field behind OBS_ShapeChange.
        /// </summary>
        private global::System.String _OBS_ShapeChange;

        /// <summary>
        /// Nullable Int32 column. This class does not maintain its ordering or uniqueness across
        /// rows; callers must assign it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> OBS_SortOrder
        {
            get { return _OBS_SortOrder; }
            set
            {
                
                {
                    ReportPropertyChanging("OBS_SortOrder");
                    // Stored unchanged, including duplicates of values held by other rows.
                    _OBS_SortOrder = StructuralObject.SetValidValue(value, "OBS_SortOrder");
                    ReportPropertyChanged("OBS_SortOrder");
                }
            }
        }
        /// <summary>
        /// Field behind OBS_SortOrder.
        /// </summary>
        private Nullable<global::System.Int32> _OBS_SortOrder;

        /// <summary>
        /// Nullable decimal column.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OBS_SysData
        {
            get { return _OBS_SysData; }
            set
            {
                
                {
                    ReportPropertyChanging("OBS_SysData");
                    // Stored exactly.
                    _OBS_SysData = StructuralObject.SetValidValue(value, "OBS_SysData");
                    ReportPropertyChanged("OBS_SysData");
                }
            }
        }
        /// <summary>
        /// Field behind OBS_SysData.
        /// </summary>
        private Nullable<global::System.Decimal> _OBS_SysData;

        /// <summary>
        /// Nullable decimal column with no range check, mapped separately from OBS_JointAngle.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OBS_TangentAngle
        {
            get { return _OBS_TangentAngle; }
            set
            {
                
                {
                    ReportPropertyChanging("OBS_TangentAngle");
                    // Stored exactly.
                    _OBS_TangentAngle = StructuralObject.SetValidValue(value, "OBS_TangentAngle");
                    ReportPropertyChanged("OBS_TangentAngle");
                }
            }
        }
        /// <summary>
        /// Field behind OBS_TangentAngle.
        /// </summary>
        private Nullable<global::System.Decimal> _OBS_TangentAngle;

        /// <summary>
        /// This is a string column while OBS_VideoCtr is an Int32, so the two counters are not
        /// interchangeable in type.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBS_TimeCtr
        {
            get { return _OBS_TimeCtr; }
            set
            {
                
                {
                    ReportPropertyChanging("OBS_TimeCtr");
                    // Any text or null is stored.
                    _OBS_TimeCtr = StructuralObject.SetValidValue(value, true, "OBS_TimeCtr");
                    ReportPropertyChanged("OBS_TimeCtr");
                }
            }
        }
        /// <summary>
        /// Field behind OBS_TimeCtr.
        /// </summary>
        private global::System.String _OBS_TimeCtr;

        /// <summary>
        /// Nullable Int32 column.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> OBS_TimeFrame
        {
            get { return _OBS_TimeFrame; }
            set
            {
                
                {
                    ReportPropertyChanging("OBS_TimeFrame");
                    // Stored unchanged.
                    _OBS_TimeFrame = StructuralObject.SetValidValue(value, "OBS_TimeFrame");
                    ReportPropertyChanged("OBS_TimeFrame");
                }
            }
        }
        /// <summary>
        /// Field behind OBS_TimeFrame.
        /// </summary>
        private Nullable<global::System.Int32> _OBS_TimeFrame;

        /// <summary>
        /// Nullable DateTime column. It is an ordinary mapped value, not a concurrency token set by
        /// this class, so it changes only when assigned.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> OBS_TimeStamp
        {
            get { return _OBS_TimeStamp; }
            set
            {
                
                {
                    ReportPropertyChanging("OBS_TimeStamp");
                    // The date is stored as passed.
                    _OBS_TimeStamp = StructuralObject.SetValidValue(value, "OBS_TimeStamp");
                    ReportPropertyChanged("OBS_TimeStamp");
                }
            }
        }
        /// <summary>
        /// Field behind OBS_TimeStamp.
        /// </summary>
        private Nullable<global::System.DateTime> _OBS_TimeStamp;

        /// <summary>
        /// Nullable string column, the first of three U value strings.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBS_U1_Value
        {
            get { return _OBS_U1_Value; }
            set
            {
                
                {
                    ReportPropertyChanging("OBS_U1_Value");
                    // Null is permitted.
                    _OBS_U1_Value = StructuralObject.SetValidValue(value, true, "OBS_U1_Value");
                    ReportPropertyChanged("OBS_U1_Value");
                }
            }
        }
        /// <summary>
        /// Field behind OBS_U1_Value.
        /// </summary>
        private global::System.String _OBS_U1_Value;

        /// <summary>
        /// Nullable string column with the same mapping as OBS_U1_Value.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBS_U2_Value
        {
            get { return _OBS_U2_Value; }
            set
            {
                
                {
                    ReportPropertyChanging("OBS_U2_Value");
                    // Stored as given.
                    _OBS_U2_Value = StructuralObject.SetValidValue(value, true, "OBS_U2_Value");
                    ReportPropertyChanged("OBS_U2_Value");
                }
            }
        }
        /// <summary>
        /// Field behind OBS_U2_Value.
        /// </summary>
        private global::System.String _OBS_U2_Value;

        /// <summary>
        /// Nullable string column, the third U value string.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBS_U3_Value
        {
            get { return _OBS_U3_Value; }
            set
            {
                
                {
                    ReportPropertyChanging("OBS_U3_Value");
                    // Stored as given, null included.
                    _OBS_U3_Value = StructuralObject.SetValidValue(value, true, "OBS_U3_Value");
                    ReportPropertyChanged("OBS_U3_Value");
                }
            }
        }
        /// <summary>
        /// Field behind OBS_U3_Value.
        /// </summary>
        private global::System.String _OBS_U3_Value;

        /// <summary>
        /// Nullable Int32 column with no range check in this class.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> OBS_VideoCtr
        {
            get { return _OBS_VideoCtr; }
            set
            {
                
                {
                    ReportPropertyChanging("OBS_VideoCtr");
                    // Stored unchanged.
                    _OBS_VideoCtr = StructuralObject.SetValidValue(value, "OBS_VideoCtr");
                    ReportPropertyChanged("OBS_VideoCtr");
                }
            }
        }
        /// <summary>
        /// Field behind OBS_VideoCtr.
        /// </summary>
        private Nullable<global::System.Int32> _OBS_VideoCtr;

        /// <summary>
        /// Nullable decimal column.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OBS_WaterLevel
        {
            get { return _OBS_WaterLevel; }
            set
            {
                
                {
                    ReportPropertyChanging("OBS_WaterLevel");
                    // Stored exactly.
                    _OBS_WaterLevel = StructuralObject.SetValidValue(value, "OBS_WaterLevel");
                    ReportPropertyChanged("OBS_WaterLevel");
                }
            }
        }
        /// <summary>
        /// Field behind OBS_WaterLevel.
        /// </summary>
        private Nullable<global::System.Decimal> _OBS_WaterLevel;

        /// <summary>
        /// Nullable boolean column. Like every V_OBS_* property, it is mapped as a writable scalar,
        /// so assignments are tracked and saved the same way as the OBS_* columns.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> V_OBS_Clip
        {
            get { return _V_OBS_Clip; }
            set
            {
                
                {
                    ReportPropertyChanging("V_OBS_Clip");
                    // Stores the three-state value.
                    _V_OBS_Clip = StructuralObject.SetValidValue(value, "V_OBS_Clip");
                    ReportPropertyChanged("V_OBS_Clip");
                }
            }
        }
        /// <summary>
        /// Field behind V_OBS_Clip.
        /// </summary>
        private Nullable<global::System.Boolean> _V_OBS_Clip;

        /// <summary>
        /// Nullable string column, the only string among the V_OBS_* properties.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String V_OBS_Component
        {
            get { return _V_OBS_Component; }
            set
            {
                
                {
                    ReportPropertyChanging("V_OBS_Component");
                    // Null is permitted.
                    _V_OBS_Component = StructuralObject.SetValidValue(value, true, "V_OBS_Component");
                    ReportPropertyChanged("V_OBS_Component");
                }
            }
        }
        /// <summary>
        /// Field behind V_OBS_Component.
        /// </summary>
        private global::System.String _V_OBS_Component;

        /// <summary>
        /// Nullable boolean column; null, true and false are stored distinctly.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> V_OBS_OpenContDefect
        {
            get { return _V_OBS_OpenContDefect; }
            set
            {
                
                {
                    ReportPropertyChanging("V_OBS_OpenContDefect");
                    // Stored as given.
                    _V_OBS_OpenContDefect = StructuralObject.SetValidValue(value, "V_OBS_OpenContDefect");
                    ReportPropertyChanged("V_OBS_OpenContDefect");
                }
            }
        }
        /// <summary>
        /// Field behind V_OBS_OpenContDefect.
        /// </summary>
        private Nullable<global::System.Boolean> _V_OBS_OpenContDefect;

        /// <summary>
        /// Nullable boolean column. It is independent of V_OBS_Picture2; setting one does not
        /// change the other.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> V_OBS_Picture1
        {
            get { return _V_OBS_Picture1; }
            set
            {
                
                {
                    ReportPropertyChanging("V_OBS_Picture1");
                    // Stored as given.
                    _V_OBS_Picture1 = StructuralObject.SetValidValue(value, "V_OBS_Picture1");
                    ReportPropertyChanged("V_OBS_Picture1");
                }
            }
        }
        /// <summary>
        /// Field behind V_OBS_Picture1.
        /// </summary>
        private Nullable<global::System.Boolean> _V_OBS_Picture1;

        /// <summary>
        /// Nullable boolean column that mirrors V_OBS_Picture1 in type and mapping.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> V_OBS_Picture2
        {
            get { return _V_OBS_Picture2; }
            set
            {
                
                {
                    ReportPropertyChanging("V_OBS_Picture2");
                    // Stored as given after the changing notification.
                    _V_OBS_Picture2 = StructuralObject.SetValidValue(value, "V_OBS_Picture2");
                    ReportPropertyChanged("V_OBS_Picture2");
                }
            }
        }
        /// <summary>
        /// Field behind V_OBS_Picture2, the last mapped column of the class. Other members can
        /// still come from another part of this partial class.
        /// </summary>
        private Nullable<global::System.Boolean> _V_OBS_Picture2;
    }
}
