// Entity Framework entity class of the WCUSER model (table SECOBS), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCUSERModel", Name="SECOBS")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class SECOBS : EntityObject
    {
        /// <summary>
        /// The entity key. EntityKeyProperty=true tells Entity Framework to identify this object by
        /// this Guid in the ObjectStateManager, so two tracked SECOBS objects with the same value
        /// clash. IsNullable=false matches the non-nullable Guid type of the property.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid OBS_PK
        {
            // The getter reads only the backing field. It never touches the context, so it works
            // the same on detached and attached objects.
            get { return _OBS_PK; }
            set
            {
                // Only the key setter has this equality guard. Assigning the value the key already
                // holds does nothing, so no Changing/Changed pair is reported. For example, an
                // entity loaded with key A accepts A again silently. Assigning B goes on to
                // ReportPropertyChanging, and EF rejects that for an attached entity that is not
                // in the Added state, because key properties cannot be modified there.
                if (_OBS_PK != value)
                {
                    // Reports the change before the field is overwritten, so the change tracker
                    // can still see the old value. EF expects this call to come before
                    // ReportPropertyChanged with the same name, and a Changed call without a
                    // matching Changing call throws.
                    ReportPropertyChanging("OBS_PK");
                    // For a non-nullable Guid, SetValidValue has nothing to reject and returns the
                    // value as given. The returned value is what ends up in the field.
                    _OBS_PK = StructuralObject.SetValidValue(value, "OBS_PK");
                    // Closes the Changing/Changed pair. It records the member as changed for a
                    // tracked entity and raises PropertyChanged for any UI or other listeners.
                    ReportPropertyChanged("OBS_PK");
                }
            }
        }
        /// <summary>
        /// Backing field. Writing it directly instead of through the setter skips both
        /// notifications, so EF would not see the change and would not save it.
        /// </summary>
        private global::System.Guid _OBS_PK;

        /// <summary>
        /// A required Guid that is not part of the key. There is no equality guard here, so each
        /// assignment reports a change, even when the new value equals the current one.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid OBS_Inspection_FK
        {
            get { return _OBS_Inspection_FK; }
            set
            {
                {
                    // For example, setting OBS_Inspection_FK twice to the same Guid raises
                    // PropertyChanging and PropertyChanged twice. Listeners that react to every
                    // event should allow for repeats.
                    ReportPropertyChanging("OBS_Inspection_FK");
                    // The property name string must match the model property name exactly. The
                    // change tracker looks members up by this string, so renaming the property
                    // without updating all three strings breaks tracking once the entity is
                    // attached.
                    _OBS_Inspection_FK = StructuralObject.SetValidValue(value, "OBS_Inspection_FK");
                    ReportPropertyChanged("OBS_Inspection_FK");
                }
            }
        }
        private global::System.Guid _OBS_Inspection_FK;

        /// <summary>
        /// A nullable Guid. IsNullable=true in the attribute agrees with Nullable&lt;Guid&gt;, and
        /// null means no value is stored. Every non-key setter from here on has the same unguarded
        /// Changing, store, Changed sequence.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> OBS_StartPoint_REF
        {
            get { return _OBS_StartPoint_REF; }
            set
            {
                {
                    ReportPropertyChanging("OBS_StartPoint_REF");
                    // SetValidValue accepts null for Nullable<Guid> and returns it unchanged.
                    // Clearing this property therefore cannot throw here.
                    _OBS_StartPoint_REF = StructuralObject.SetValidValue(value, "OBS_StartPoint_REF");
                    ReportPropertyChanged("OBS_StartPoint_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _OBS_StartPoint_REF;

        /// <summary>
        /// A second nullable Guid with the same shape as OBS_StartPoint_REF. The code shown
        /// enforces no rule that ties the two values together.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> OBS_EndPoint_REF
        {
            get { return _OBS_EndPoint_REF; }
            set
            {
                {
                    ReportPropertyChanging("OBS_EndPoint_REF");
                    _OBS_EndPoint_REF = StructuralObject.SetValidValue(value, "OBS_EndPoint_REF");
                    ReportPropertyChanged("OBS_EndPoint_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _OBS_EndPoint_REF;

        /// <summary>
        /// A nullable Int32. It holds null or any value from -2147483648 to 2147483647. The setter
        /// does no range check beyond what the type allows.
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
                    _OBS_ReverseInsp = StructuralObject.SetValidValue(value, "OBS_ReverseInsp");
                    ReportPropertyChanged("OBS_ReverseInsp");
                }
            }
        }
        private Nullable<global::System.Int32> _OBS_ReverseInsp;

        /// <summary>
        /// A nullable Decimal. The setter stores the exact decimal it receives, such as 12.345m,
        /// without rounding. Null is kept as null rather than turned into zero.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OBS_Distance
        {
            get { return _OBS_Distance; }
            set
            {
                {
                    // Setting 12.5m raises PropertyChanging("OBS_Distance"), stores 12.5, and then
                    // raises PropertyChanged("OBS_Distance"). Setting 12.5m again repeats all
                    // three steps.
                    ReportPropertyChanging("OBS_Distance");
                    _OBS_Distance = StructuralObject.SetValidValue(value, "OBS_Distance");
                    ReportPropertyChanged("OBS_Distance");
                }
            }
        }
        private Nullable<global::System.Decimal> _OBS_Distance;

        /// <summary>
        /// A nullable Decimal like OBS_Distance. Nothing in this class computes either value from
        /// the other; each is set independently.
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
                    _OBS_DistanceToGo = StructuralObject.SetValidValue(value, "OBS_DistanceToGo");
                    ReportPropertyChanged("OBS_DistanceToGo");
                }
            }
        }
        private Nullable<global::System.Decimal> _OBS_DistanceToGo;

        /// <summary>
        /// The first string column. String properties use the SetValidValue overload that takes an
        /// isNullable flag, and every string here passes true.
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
                    // Because true is passed as isNullable, a null string is accepted and stored.
                    // If false were passed, assigning null would throw a ConstraintException from
                    // SetValidValue. Empty strings are stored as given in either case.
                    _OBS_Class = StructuralObject.SetValidValue(value, true, "OBS_Class");
                    ReportPropertyChanged("OBS_Class");
                }
            }
        }
        private global::System.String _OBS_Class;

        /// <summary>
        /// A nullable string with the same validation as OBS_Class. Null and any text are both
        /// accepted, and no length check is done in this setter.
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
                    _OBS_OpCode = StructuralObject.SetValidValue(value, true, "OBS_OpCode");
                    ReportPropertyChanged("OBS_OpCode");
                }
            }
        }
        private global::System.String _OBS_OpCode;

        /// <summary>
        /// A nullable string. Its setter is identical in form to the other string setters, so every
        /// assignment raises both notifications.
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
                    _OBS_Observation = StructuralObject.SetValidValue(value, true, "OBS_Observation");
                    ReportPropertyChanged("OBS_Observation");
                }
            }
        }
        private global::System.String _OBS_Observation;

        /// <summary>
        /// A nullable Int32 set independently of the other counters; no other property here reads
        /// or derives it.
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
                    _OBS_VideoCtr = StructuralObject.SetValidValue(value, "OBS_VideoCtr");
                    ReportPropertyChanged("OBS_VideoCtr");
                }
            }
        }
        private Nullable<global::System.Int32> _OBS_VideoCtr;

        /// <summary>
        /// A nullable Int32. The class does no arithmetic between this and OBS_TimeFrame or
        /// OBS_VideoCtr; any combination is left to callers.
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
                    _OBS_FrameRate = StructuralObject.SetValidValue(value, "OBS_FrameRate");
                    ReportPropertyChanged("OBS_FrameRate");
                }
            }
        }
        private Nullable<global::System.Int32> _OBS_FrameRate;

        /// <summary>
        /// A nullable Int32 with the same unguarded setter as the others. Null means unset, which
        /// is different from zero.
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
                    _OBS_TimeFrame = StructuralObject.SetValidValue(value, "OBS_TimeFrame");
                    ReportPropertyChanged("OBS_TimeFrame");
                }
            }
        }
        private Nullable<global::System.Int32> _OBS_TimeFrame;

        /// <summary>
        /// Stored as a nullable string rather than a number, so no numeric or format validation
        /// happens when it is assigned.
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
                    _OBS_TimeCtr = StructuralObject.SetValidValue(value, true, "OBS_TimeCtr");
                    ReportPropertyChanged("OBS_TimeCtr");
                }
            }
        }
        private global::System.String _OBS_TimeCtr;

        /// <summary>
        /// A nullable Int32. The setter accepts any Int32, including negative values, because
        /// SetValidValue does not check ranges for value types.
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
                    _OBS_ClockPos1 = StructuralObject.SetValidValue(value, "OBS_ClockPos1");
                    ReportPropertyChanged("OBS_ClockPos1");
                }
            }
        }
        private Nullable<global::System.Int32> _OBS_ClockPos1;

        /// <summary>
        /// The second of the paired clock fields. It is independent of OBS_ClockPos1, and either
        /// one may be null while the other has a value.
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
                    _OBS_ClockPos2 = StructuralObject.SetValidValue(value, "OBS_ClockPos2");
                    ReportPropertyChanged("OBS_ClockPos2");
                }
            }
        }
        private Nullable<global::System.Int32> _OBS_ClockPos2;

        /// <summary>
        /// A nullable string. SetValidValue is called with isNullable true, so null passes.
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
                    _OBS_Char1 = StructuralObject.SetValidValue(value, true, "OBS_Char1");
                    ReportPropertyChanged("OBS_Char1");
                }
            }
        }
        private global::System.String _OBS_Char1;

        /// <summary>
        /// A nullable string, the counterpart of OBS_Char1, with the same validation and
        /// notification behaviour.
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
                    _OBS_Char2 = StructuralObject.SetValidValue(value, true, "OBS_Char2");
                    ReportPropertyChanged("OBS_Char2");
                }
            }
        }
        private global::System.String _OBS_Char2;

        /// <summary>
        /// A nullable Decimal. Null and 0m are distinct: HasValue is false for null and true for
        /// 0m.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OBS_C1_Value
        {
            get { return _OBS_C1_Value; }
            set
            {
                {
                    ReportPropertyChanging("OBS_C1_Value");
                    _OBS_C1_Value = StructuralObject.SetValidValue(value, "OBS_C1_Value");
                    ReportPropertyChanged("OBS_C1_Value");
                }
            }
        }
        private Nullable<global::System.Decimal> _OBS_C1_Value;

        /// <summary>
        /// A nullable Decimal that is the counterpart of OBS_C1_Value. Neither setter refers to the
        /// other.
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
                    ReportPropertyChanged("OBS_C2_Value");
                }
            }
        }
        private Nullable<global::System.Decimal> _OBS_C2_Value;

        /// <summary>
        /// The first of three nullable string fields in the Q group, all stored as text with no
        /// parsing.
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
                    _OBS_Q1_Value = StructuralObject.SetValidValue(value, true, "OBS_Q1_Value");
                    ReportPropertyChanged("OBS_Q1_Value");
                }
            }
        }
        private global::System.String _OBS_Q1_Value;

        /// <summary>
        /// A nullable string in the Q group, with the same validation as OBS_Q1_Value.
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
                    _OBS_Q2_Value = StructuralObject.SetValidValue(value, true, "OBS_Q2_Value");
                    ReportPropertyChanged("OBS_Q2_Value");
                }
            }
        }
        private global::System.String _OBS_Q2_Value;

        /// <summary>
        /// The last nullable string of the Q group.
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
                    _OBS_Q3_Value = StructuralObject.SetValidValue(value, true, "OBS_Q3_Value");
                    ReportPropertyChanged("OBS_Q3_Value");
                }
            }
        }
        private global::System.String _OBS_Q3_Value;

        /// <summary>
        /// The first of three nullable string fields in the U group. They are validated only for
        /// nullability, which is allowed here.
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
                    _OBS_U1_Value = StructuralObject.SetValidValue(value, true, "OBS_U1_Value");
                    ReportPropertyChanged("OBS_U1_Value");
                }
            }
        }
        private global::System.String _OBS_U1_Value;

        /// <summary>
        /// A nullable string in the U group.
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
                    _OBS_U2_Value = StructuralObject.SetValidValue(value, true, "OBS_U2_Value");
                    ReportPropertyChanged("OBS_U2_Value");
                }
            }
        }
        private global::System.String _OBS_U2_Value;

        /// <summary>
        /// The last nullable string of the U group.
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
                    _OBS_U3_Value = StructuralObject.SetValidValue(value, true, "OBS_U3_Value");
                    ReportPropertyChanged("OBS_U3_Value");
                }
            }
        }
        private global::System.String _OBS_U3_Value;

        /// <summary>
        /// The first of three nullable string fields in the O group.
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
                    _OBS_O1_Value = StructuralObject.SetValidValue(value, true, "OBS_O1_Value");
                    ReportPropertyChanged("OBS_O1_Value");
                }
            }
        }
        private global::System.String _OBS_O1_Value;

        /// <summary>
        /// A nullable string in the O group.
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
                    _OBS_O2_Value = StructuralObject.SetValidValue(value, true, "OBS_O2_Value");
                    ReportPropertyChanged("OBS_O2_Value");
                }
            }
        }
        private global::System.String _OBS_O2_Value;

        /// <summary>
        /// The last nullable string of the O group. Nothing in the class requires the O1 to O3
        /// fields to be filled in order.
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
                    _OBS_O3_Value = StructuralObject.SetValidValue(value, true, "OBS_O3_Value");
                    ReportPropertyChanged("OBS_O3_Value");
                }
            }
        }
        private global::System.String _OBS_O3_Value;

        /// <summary>
        /// A nullable string code field. Its setter does no lookup against any code table; any text
        /// or null is stored.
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
                    _OBS_CD_Code1 = StructuralObject.SetValidValue(value, true, "OBS_CD_Code1");
                    ReportPropertyChanged("OBS_CD_Code1");
                }
            }
        }
        private global::System.String _OBS_CD_Code1;

        /// <summary>
        /// A nullable string that is the counterpart of OBS_CD_Code1, with independent assignment
        /// and notifications.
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
                    _OBS_CD_Code2 = StructuralObject.SetValidValue(value, true, "OBS_CD_Code2");
                    ReportPropertyChanged("OBS_CD_Code2");
                }
            }
        }
        private global::System.String _OBS_CD_Code2;

        /// <summary>
        /// A nullable Decimal, stored exactly as assigned. Negative values are not rejected by this
        /// setter.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OBS_ContDefectLength
        {
            get { return _OBS_ContDefectLength; }
            set
            {
                {
                    ReportPropertyChanging("OBS_ContDefectLength");
                    _OBS_ContDefectLength = StructuralObject.SetValidValue(value, "OBS_ContDefectLength");
                    ReportPropertyChanged("OBS_ContDefectLength");
                }
            }
        }
        private Nullable<global::System.Decimal> _OBS_ContDefectLength;

        /// <summary>
        /// A nullable Int64, covering values from -9223372036854775808 to 9223372036854775807. Like
        /// OBS_CodeTypeFlags it uses the 64-bit type rather than Int32.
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
                    _OBS_Control = StructuralObject.SetValidValue(value, "OBS_Control");
                    ReportPropertyChanged("OBS_Control");
                }
            }
        }
        private Nullable<global::System.Int64> _OBS_Control;

        /// <summary>
        /// A nullable Boolean with three states: true, false and null. Code that tests it must
        /// handle null separately, for example with `== true`.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> OBS_AtJoint
        {
            get { return _OBS_AtJoint; }
            set
            {
                {
                    ReportPropertyChanging("OBS_AtJoint");
                    _OBS_AtJoint = StructuralObject.SetValidValue(value, "OBS_AtJoint");
                    ReportPropertyChanged("OBS_AtJoint");
                }
            }
        }
        private Nullable<global::System.Boolean> _OBS_AtJoint;

        /// <summary>
        /// A nullable Boolean with the same three-state behaviour as OBS_AtJoint. Null is not
        /// treated as false by the entity.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> OBS_AtLining
        {
            get { return _OBS_AtLining; }
            set
            {
                {
                    ReportPropertyChanging("OBS_AtLining");
                    _OBS_AtLining = StructuralObject.SetValidValue(value, "OBS_AtLining");
                    ReportPropertyChanged("OBS_AtLining");
                }
            }
        }
        private Nullable<global::System.Boolean> _OBS_AtLining;

        /// <summary>
        /// A nullable Decimal. The setter applies no unit conversion, so the stored value is
        /// exactly the one assigned.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OBS_Altitude
        {
            get { return _OBS_Altitude; }
            set
            {
                {
                    ReportPropertyChanging("OBS_Altitude");
                    _OBS_Altitude = StructuralObject.SetValidValue(value, "OBS_Altitude");
                    ReportPropertyChanged("OBS_Altitude");
                }
            }
        }
        private Nullable<global::System.Decimal> _OBS_Altitude;

        /// <summary>
        /// A nullable Decimal, assigned independently of the angle fields that follow.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OBS_BendClkH
        {
            get { return _OBS_BendClkH; }
            set
            {
                {
                    ReportPropertyChanging("OBS_BendClkH");
                    _OBS_BendClkH = StructuralObject.SetValidValue(value, "OBS_BendClkH");
                    ReportPropertyChanged("OBS_BendClkH");
                }
            }
        }
        private Nullable<global::System.Decimal> _OBS_BendClkH;

        /// <summary>
        /// A nullable Decimal. The class does not normalise it to any range, so for example 370m
        /// and -10m are stored unchanged.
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
                    _OBS_JointAngle = StructuralObject.SetValidValue(value, "OBS_JointAngle");
                    ReportPropertyChanged("OBS_JointAngle");
                }
            }
        }
        private Nullable<global::System.Decimal> _OBS_JointAngle;

        /// <summary>
        /// A nullable Decimal with the same unnormalised storage as OBS_JointAngle.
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
                    _OBS_TangentAngle = StructuralObject.SetValidValue(value, "OBS_TangentAngle");
                    ReportPropertyChanged("OBS_TangentAngle");
                }
            }
        }
        private Nullable<global::System.Decimal> _OBS_TangentAngle;

        /// <summary>
        /// A nullable string. It is stored as plain text, and the setter does no parsing or
        /// geometry validation.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBS_Shape_WKT
        {
            get { return _OBS_Shape_WKT; }
            set
            {
                {
                    ReportPropertyChanging("OBS_Shape_WKT");
                    _OBS_Shape_WKT = StructuralObject.SetValidValue(value, true, "OBS_Shape_WKT");
                    ReportPropertyChanged("OBS_Shape_WKT");
                }
            }
        }
        private global::System.String _OBS_Shape_WKT;

        /// <summary>
        /// A nullable Decimal, stored exactly as given.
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
                    _OBS_WaterLevel = StructuralObject.SetValidValue(value, "OBS_WaterLevel");
                    ReportPropertyChanged("OBS_WaterLevel");
                }
            }
        }
        private Nullable<global::System.Decimal> _OBS_WaterLevel;

        /// <summary>
        /// The first of three nullable string fields that follow the same pattern: MaterialChange,
        /// ShapeChange and DimChange.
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
                    _OBS_MaterialChange = StructuralObject.SetValidValue(value, true, "OBS_MaterialChange");
                    ReportPropertyChanged("OBS_MaterialChange");
                }
            }
        }
        private global::System.String _OBS_MaterialChange;

        /// <summary>
        /// A nullable string with no link in this class to OBS_MaterialChange or OBS_DimChange.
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
                    _OBS_ShapeChange = StructuralObject.SetValidValue(value, true, "OBS_ShapeChange");
                    ReportPropertyChanged("OBS_ShapeChange");
                }
            }
        }
        private global::System.String _OBS_ShapeChange;

        /// <summary>
        /// A nullable string that closes the group of three change fields.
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
                    _OBS_DimChange = StructuralObject.SetValidValue(value, true, "OBS_DimChange");
                    ReportPropertyChanged("OBS_DimChange");
                }
            }
        }
        private global::System.String _OBS_DimChange;

        /// <summary>
        /// A nullable Guid. Unlike SECINSP, it has no navigation property in this class, so the
        /// referenced row is not loaded through this entity.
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
                    _OBS_Report_REF = StructuralObject.SetValidValue(value, "OBS_Report_REF");
                    ReportPropertyChanged("OBS_Report_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _OBS_Report_REF;

        /// <summary>
        /// A nullable Guid held only as a value. No RelationshipManager call uses it here.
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
                    _OBS_LateralSection_REF = StructuralObject.SetValidValue(value, "OBS_LateralSection_REF");
                    ReportPropertyChanged("OBS_LateralSection_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _OBS_LateralSection_REF;

        /// <summary>
        /// A nullable Guid with no matching navigation property in this class.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> OBS_Entry_REF
        {
            get { return _OBS_Entry_REF; }
            set
            {
                {
                    ReportPropertyChanging("OBS_Entry_REF");
                    _OBS_Entry_REF = StructuralObject.SetValidValue(value, "OBS_Entry_REF");
                    ReportPropertyChanged("OBS_Entry_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _OBS_Entry_REF;

        /// <summary>
        /// A nullable Guid. Clearing it to null is accepted by SetValidValue and reported as a
        /// change.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> OBS_ConnectedNode_REF
        {
            get { return _OBS_ConnectedNode_REF; }
            set
            {
                {
                    ReportPropertyChanging("OBS_ConnectedNode_REF");
                    _OBS_ConnectedNode_REF = StructuralObject.SetValidValue(value, "OBS_ConnectedNode_REF");
                    ReportPropertyChanged("OBS_ConnectedNode_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _OBS_ConnectedNode_REF;

        /// <summary>
        /// A nullable string. Any text is accepted, and the setter does not restrict it to a fixed
        /// set of values.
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
                    _OBS_Severity = StructuralObject.SetValidValue(value, true, "OBS_Severity");
                    ReportPropertyChanged("OBS_Severity");
                }
            }
        }
        private global::System.String _OBS_Severity;

        /// <summary>
        /// A nullable Decimal. It is kept separately from OBS_RateText, and the class never
        /// converts between the two.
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
                    _OBS_RateValue = StructuralObject.SetValidValue(value, "OBS_RateValue");
                    ReportPropertyChanged("OBS_RateValue");
                }
            }
        }
        private Nullable<global::System.Decimal> _OBS_RateValue;

        /// <summary>
        /// A nullable string stored independently of OBS_RateValue, so the two can disagree unless
        /// callers keep them in step.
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
                    _OBS_RateText = StructuralObject.SetValidValue(value, true, "OBS_RateText");
                    ReportPropertyChanged("OBS_RateText");
                }
            }
        }
        private global::System.String _OBS_RateText;

        /// <summary>
        /// A nullable DateTime. SetValidValue passes DateTime values through unchanged, including
        /// their Kind, so the class neither adds nor converts a time zone.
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
                    _OBS_RateDate = StructuralObject.SetValidValue(value, "OBS_RateDate");
                    ReportPropertyChanged("OBS_RateDate");
                }
            }
        }
        private Nullable<global::System.DateTime> _OBS_RateDate;

        /// <summary>
        /// A nullable string with the standard nullable-string validation.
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
                    _OBS_RateVisa = StructuralObject.SetValidValue(value, true, "OBS_RateVisa");
                    ReportPropertyChanged("OBS_RateVisa");
                }
            }
        }
        private global::System.String _OBS_RateVisa;

        /// <summary>
        /// A nullable string. It is stored as text, so comparisons and ordering on it are
        /// text-based, not numeric.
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
                    _OBS_Priority = StructuralObject.SetValidValue(value, true, "OBS_Priority");
                    ReportPropertyChanged("OBS_Priority");
                }
            }
        }
        private global::System.String _OBS_Priority;

        /// <summary>
        /// A nullable string. It is stored independently of OBS_DemandDate.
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
                    _OBS_Demand = StructuralObject.SetValidValue(value, true, "OBS_Demand");
                    ReportPropertyChanged("OBS_Demand");
                }
            }
        }
        private global::System.String _OBS_Demand;

        /// <summary>
        /// A nullable DateTime, assigned separately from OBS_Demand. Null means no date is stored.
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
                    _OBS_DemandDate = StructuralObject.SetValidValue(value, "OBS_DemandDate");
                    ReportPropertyChanged("OBS_DemandDate");
                }
            }
        }
        private Nullable<global::System.DateTime> _OBS_DemandDate;

        /// <summary>
        /// A nullable string with the standard nullable-string validation.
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
                    _OBS_Observer = StructuralObject.SetValidValue(value, true, "OBS_Observer");
                    ReportPropertyChanged("OBS_Observer");
                }
            }
        }
        private global::System.String _OBS_Observer;

        /// <summary>
        /// A nullable Decimal that starts the H group: GradeH, ScoreH, GradeHText and ScoreHText.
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
                    _OBS_GradeH = StructuralObject.SetValidValue(value, "OBS_GradeH");
                    ReportPropertyChanged("OBS_GradeH");
                }
            }
        }
        private Nullable<global::System.Decimal> _OBS_GradeH;

        /// <summary>
        /// A nullable Decimal. No code here computes it from OBS_GradeH.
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
                    _OBS_ScoreH = StructuralObject.SetValidValue(value, "OBS_ScoreH");
                    ReportPropertyChanged("OBS_ScoreH");
                }
            }
        }
        private Nullable<global::System.Decimal> _OBS_ScoreH;

        /// <summary>
        /// The text companion of OBS_GradeH. The setter does not keep the two in step.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBS_GradeHText
        {
            get { return _OBS_GradeHText; }
            set
            {
                {
                    ReportPropertyChanging("OBS_GradeHText");
                    _OBS_GradeHText = StructuralObject.SetValidValue(value, true, "OBS_GradeHText");
                    ReportPropertyChanged("OBS_GradeHText");
                }
            }
        }
        private global::System.String _OBS_GradeHText;

        /// <summary>
        /// The text companion of OBS_ScoreH, set independently.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBS_ScoreHText
        {
            get { return _OBS_ScoreHText; }
            set
            {
                {
                    ReportPropertyChanging("OBS_ScoreHText");
                    _OBS_ScoreHText = StructuralObject.SetValidValue(value, true, "OBS_ScoreHText");
                    ReportPropertyChanged("OBS_ScoreHText");
                }
            }
        }
        private global::System.String _OBS_ScoreHText;

        /// <summary>
        /// A nullable Decimal that starts the S group, which has the same four-field layout as the
        /// H group.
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
                    _OBS_GradeS = StructuralObject.SetValidValue(value, "OBS_GradeS");
                    ReportPropertyChanged("OBS_GradeS");
                }
            }
        }
        private Nullable<global::System.Decimal> _OBS_GradeS;

        /// <summary>
        /// A nullable Decimal in the S group.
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
                    _OBS_ScoreS = StructuralObject.SetValidValue(value, "OBS_ScoreS");
                    ReportPropertyChanged("OBS_ScoreS");
                }
            }
        }
        private Nullable<global::System.Decimal> _OBS_ScoreS;

        /// <summary>
        /// The text companion of OBS_GradeS, set independently.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBS_GradeSText
        {
            get { return _OBS_GradeSText; }
            set
            {
                {
                    ReportPropertyChanging("OBS_GradeSText");
                    _OBS_GradeSText = StructuralObject.SetValidValue(value, true, "OBS_GradeSText");
                    ReportPropertyChanged("OBS_GradeSText");
                }
            }
        }
        private global::System.String _OBS_GradeSText;

        /// <summary>
        /// The text companion of OBS_ScoreS, set independently.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBS_ScoreSText
        {
            get { return _OBS_ScoreSText; }
            set
            {
                {
                    ReportPropertyChanging("OBS_ScoreSText");
                    _OBS_ScoreSText = StructuralObject.SetValidValue(value, true, "OBS_ScoreSText");
                    ReportPropertyChanged("OBS_ScoreSText");
                }
            }
        }
        private global::System.String _OBS_ScoreSText;

        /// <summary>
        /// A nullable Decimal that starts the O group, which has the same four-field layout as the
        /// H and S groups.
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
                    _OBS_GradeO = StructuralObject.SetValidValue(value, "OBS_GradeO");
                    ReportPropertyChanged("OBS_GradeO");
                }
            }
        }
        private Nullable<global::System.Decimal> _OBS_GradeO;

        /// <summary>
        /// A nullable Decimal in the O group.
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
                    _OBS_ScoreO = StructuralObject.SetValidValue(value, "OBS_ScoreO");
                    ReportPropertyChanged("OBS_ScoreO");
                }
            }
        }
        private Nullable<global::System.Decimal> _OBS_ScoreO;

        /// <summary>
        /// The text companion of OBS_GradeO, set independently.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBS_GradeOText
        {
            get { return _OBS_GradeOText; }
            set
            {
                {
                    ReportPropertyChanging("OBS_GradeOText");
                    _OBS_GradeOText = StructuralObject.SetValidValue(value, true, "OBS_GradeOText");
                    ReportPropertyChanged("OBS_GradeOText");
                }
            }
        }
        private global::System.String _OBS_GradeOText;

        /// <summary>
        /// The text companion of OBS_ScoreO. It ends the last of the three grade/score groups.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBS_ScoreOText
        {
            get { return _OBS_ScoreOText; }
            set
            {
                {
                    ReportPropertyChanging("OBS_ScoreOText");
                    _OBS_ScoreOText = StructuralObject.SetValidValue(value, true, "OBS_ScoreOText");
                    ReportPropertyChanged("OBS_ScoreOText");
                }
            }
        }
        private global::System.String _OBS_ScoreOText;

        /// <summary>
        /// A nullable Guid stored beside the string OBS_Class. The class does not keep the two
        /// consistent.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> OBS_Class_REF
        {
            get { return _OBS_Class_REF; }
            set
            {
                {
                    ReportPropertyChanging("OBS_Class_REF");
                    _OBS_Class_REF = StructuralObject.SetValidValue(value, "OBS_Class_REF");
                    ReportPropertyChanged("OBS_Class_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _OBS_Class_REF;

        /// <summary>
        /// A nullable Guid with no navigation property in this class, and no check here that it
        /// matches any code string.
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
                    _OBS_Code_REF = StructuralObject.SetValidValue(value, "OBS_Code_REF");
                    ReportPropertyChanged("OBS_Code_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _OBS_Code_REF;

        /// <summary>
        /// A nullable Int64 used as a whole number. The setter neither splits nor validates
        /// individual bits.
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
                    _OBS_CodeTypeFlags = StructuralObject.SetValidValue(value, "OBS_CodeTypeFlags");
                    ReportPropertyChanged("OBS_CodeTypeFlags");
                }
            }
        }
        private Nullable<global::System.Int64> _OBS_CodeTypeFlags;

        /// <summary>
        /// The first of ten nullable string fields, OBS_Spare1 to OBS_Spare10. All are stored and
        /// validated the same way.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBS_Spare1
        {
            get { return _OBS_Spare1; }
            set
            {
                {
                    ReportPropertyChanging("OBS_Spare1");
                    _OBS_Spare1 = StructuralObject.SetValidValue(value, true, "OBS_Spare1");
                    ReportPropertyChanged("OBS_Spare1");
                }
            }
        }
        private global::System.String _OBS_Spare1;

        /// <summary>
        /// A nullable string in the Spare group.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBS_Spare2
        {
            get { return _OBS_Spare2; }
            set
            {
                {
                    ReportPropertyChanging("OBS_Spare2");
                    _OBS_Spare2 = StructuralObject.SetValidValue(value, true, "OBS_Spare2");
                    ReportPropertyChanged("OBS_Spare2");
                }
            }
        }
        private global::System.String _OBS_Spare2;

        /// <summary>
        /// A nullable string in the Spare group.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBS_Spare3
        {
            get { return _OBS_Spare3; }
            set
            {
                {
                    ReportPropertyChanging("OBS_Spare3");
                    _OBS_Spare3 = StructuralObject.SetValidValue(value, true, "OBS_Spare3");
                    ReportPropertyChanged("OBS_Spare3");
                }
            }
        }
        private global::System.String _OBS_Spare3;

        /// <summary>
        /// A nullable string in the Spare group.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBS_Spare4
        {
            get { return _OBS_Spare4; }
            set
            {
                {
                    ReportPropertyChanging("OBS_Spare4");
                    _OBS_Spare4 = StructuralObject.SetValidValue(value, true, "OBS_Spare4");
                    ReportPropertyChanged("OBS_Spare4");
                }
            }
        }
        private global::System.String _OBS_Spare4;

        /// <summary>
        /// A nullable string in the Spare group.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBS_Spare5
        {
            get { return _OBS_Spare5; }
            set
            {
                {
                    ReportPropertyChanging("OBS_Spare5");
                    _OBS_Spare5 = StructuralObject.SetValidValue(value, true, "OBS_Spare5");
                    ReportPropertyChanged("OBS_Spare5");
                }
            }
        }
        private global::System.String _OBS_Spare5;

        /// <summary>
        /// A nullable string in the Spare group.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBS_Spare6
        {
            get { return _OBS_Spare6; }
            set
            {
                {
                    ReportPropertyChanging("OBS_Spare6");
                    _OBS_Spare6 = StructuralObject.SetValidValue(value, true, "OBS_Spare6");
                    ReportPropertyChanged("OBS_Spare6");
                }
            }
        }
        private global::System.String _OBS_Spare6;

        /// <summary>
        /// A nullable string in the Spare group.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBS_Spare7
        {
            get { return _OBS_Spare7; }
            set
            {
                {
                    ReportPropertyChanging("OBS_Spare7");
                    _OBS_Spare7 = StructuralObject.SetValidValue(value, true, "OBS_Spare7");
                    ReportPropertyChanged("OBS_Spare7");
                }
            }
        }
        private global::System.String _OBS_Spare7;

        /// <summary>
        /// A nullable string in the Spare group.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBS_Spare8
        {
            get { return _OBS_Spare8; }
            set
            {
                {
                    ReportPropertyChanging("OBS_Spare8");
                    _OBS_Spare8 = StructuralObject.SetValidValue(value, true, "OBS_Spare8");
                    ReportPropertyChanged("OBS_Spare8");
                }
            }
        }
        private global::System.String _OBS_Spare8;

        /// <summary>
        /// A nullable string in the Spare group.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBS_Spare9
        {
            get { return _OBS_Spare9; }
            set
            {
                {
                    ReportPropertyChanging("OBS_Spare9");
                    _OBS_Spare9 = StructuralObject.SetValidValue(value, true, "OBS_Spare9");
                    ReportPropertyChanged("OBS_Spare9");
                }
            }
        }
        private global::System.String _OBS_Spare9;

        /// <summary>
        /// The last of the Spare strings. Like the others, it accepts null and any text.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBS_Spare10
        {
            get { return _OBS_Spare10; }
            set
            {
                {
                    ReportPropertyChanging("OBS_Spare10");
                    _OBS_Spare10 = StructuralObject.SetValidValue(value, true, "OBS_Spare10");
                    ReportPropertyChanged("OBS_Spare10");
                }
            }
        }
        private global::System.String _OBS_Spare10;

        /// <summary>
        /// The first of three status strings: GAEBStatus, MERGEStatus and WORKStatus. Each accepts
        /// any text or null.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBS_GAEBStatus
        {
            get { return _OBS_GAEBStatus; }
            set
            {
                {
                    ReportPropertyChanging("OBS_GAEBStatus");
                    _OBS_GAEBStatus = StructuralObject.SetValidValue(value, true, "OBS_GAEBStatus");
                    ReportPropertyChanged("OBS_GAEBStatus");
                }
            }
        }
        private global::System.String _OBS_GAEBStatus;

        /// <summary>
        /// A nullable status string that is independent of the other two status fields.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBS_MERGEStatus
        {
            get { return _OBS_MERGEStatus; }
            set
            {
                {
                    ReportPropertyChanging("OBS_MERGEStatus");
                    _OBS_MERGEStatus = StructuralObject.SetValidValue(value, true, "OBS_MERGEStatus");
                    ReportPropertyChanged("OBS_MERGEStatus");
                }
            }
        }
        private global::System.String _OBS_MERGEStatus;

        /// <summary>
        /// A nullable status string. It is the last field of the status group.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBS_WORKStatus
        {
            get { return _OBS_WORKStatus; }
            set
            {
                {
                    ReportPropertyChanging("OBS_WORKStatus");
                    _OBS_WORKStatus = StructuralObject.SetValidValue(value, true, "OBS_WORKStatus");
                    ReportPropertyChanged("OBS_WORKStatus");
                }
            }
        }
        private global::System.String _OBS_WORKStatus;

        /// <summary>
        /// A nullable string. It is held as text, not as a Guid like the _REF fields, so it is
        /// never validated as one.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBS_OtherRef
        {
            get { return _OBS_OtherRef; }
            set
            {
                {
                    ReportPropertyChanging("OBS_OtherRef");
                    _OBS_OtherRef = StructuralObject.SetValidValue(value, true, "OBS_OtherRef");
                    ReportPropertyChanged("OBS_OtherRef");
                }
            }
        }
        private global::System.String _OBS_OtherRef;

        /// <summary>
        /// A nullable string, unrelated to the Guid key OBS_PK. Two entities may share the same
        /// OBS_ID without affecting EF identity, which comes from OBS_PK only.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBS_ID
        {
            get { return _OBS_ID; }
            set
            {
                {
                    ReportPropertyChanging("OBS_ID");
                    _OBS_ID = StructuralObject.SetValidValue(value, true, "OBS_ID");
                    ReportPropertyChanged("OBS_ID");
                }
            }
        }
        private global::System.String _OBS_ID;

        /// <summary>
        /// A nullable string. Despite the _REF suffix it is text rather than a Guid, so no Guid
        /// format is checked.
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
                    _OBS_Foreign_REF = StructuralObject.SetValidValue(value, true, "OBS_Foreign_REF");
                    ReportPropertyChanged("OBS_Foreign_REF");
                }
            }
        }
        private global::System.String _OBS_Foreign_REF;

        /// <summary>
        /// A nullable string for free text. No length limit is checked in the setter.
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
                    _OBS_Memo = StructuralObject.SetValidValue(value, true, "OBS_Memo");
                    ReportPropertyChanged("OBS_Memo");
                }
            }
        }
        private global::System.String _OBS_Memo;

        /// <summary>
        /// A nullable Int32. Null sorts differently from zero in most queries, so callers that
        /// order by it need to decide where nulls go.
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
                    _OBS_SortOrder = StructuralObject.SetValidValue(value, "OBS_SortOrder");
                    ReportPropertyChanged("OBS_SortOrder");
                }
            }
        }
        private Nullable<global::System.Int32> _OBS_SortOrder;

        /// <summary>
        /// A nullable Decimal, stored exactly as assigned.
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
                    _OBS_SysData = StructuralObject.SetValidValue(value, "OBS_SysData");
                    ReportPropertyChanged("OBS_SysData");
                }
            }
        }
        private Nullable<global::System.Decimal> _OBS_SysData;

        /// <summary>
        /// A nullable DateTime. The entity does nothing special when it is set; for example, the
        /// object stays tracked and is saved like any other changed field.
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
                    _OBS_Deleted = StructuralObject.SetValidValue(value, "OBS_Deleted");
                    ReportPropertyChanged("OBS_Deleted");
                }
            }
        }
        private Nullable<global::System.DateTime> _OBS_Deleted;

        /// <summary>
        /// A nullable DateTime. Nothing in this class sets it automatically, so it changes only
        /// when assigned.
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
                    _OBS_TimeStamp = StructuralObject.SetValidValue(value, "OBS_TimeStamp");
                    ReportPropertyChanged("OBS_TimeStamp");
                }
            }
        }
        private Nullable<global::System.DateTime> _OBS_TimeStamp;

        /// <summary>
        /// A nullable Boolean with three states: true, false and null.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> OBS_SoilVisible
        {
            get { return _OBS_SoilVisible; }
            set
            {
                {
                    ReportPropertyChanging("OBS_SoilVisible");
                    _OBS_SoilVisible = StructuralObject.SetValidValue(value, "OBS_SoilVisible");
                    ReportPropertyChanged("OBS_SoilVisible");
                }
            }
        }
        private Nullable<global::System.Boolean> _OBS_SoilVisible;

        /// <summary>
        /// A nullable Boolean with three states, independent of OBS_SoilVisible.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> OBS_InRoofSlab
        {
            get { return _OBS_InRoofSlab; }
            set
            {
                {
                    ReportPropertyChanging("OBS_InRoofSlab");
                    _OBS_InRoofSlab = StructuralObject.SetValidValue(value, "OBS_InRoofSlab");
                    ReportPropertyChanged("OBS_InRoofSlab");
                }
            }
        }
        private Nullable<global::System.Boolean> _OBS_InRoofSlab;

        /// <summary>
        /// A nullable string, unlike the decimal Score fields, so values are not checked as
        /// numbers.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBS_ScoringValue
        {
            get { return _OBS_ScoringValue; }
            set
            {
                {
                    ReportPropertyChanging("OBS_ScoringValue");
                    _OBS_ScoringValue = StructuralObject.SetValidValue(value, true, "OBS_ScoringValue");
                    ReportPropertyChanged("OBS_ScoringValue");
                }
            }
        }
        private global::System.String _OBS_ScoringValue;

        /// <summary>
        /// A nullable string rather than a Boolean, unlike OBS_SoilVisible, so any text is
        /// accepted.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBS_JointVisible
        {
            get { return _OBS_JointVisible; }
            set
            {
                {
                    ReportPropertyChanging("OBS_JointVisible");
                    _OBS_JointVisible = StructuralObject.SetValidValue(value, true, "OBS_JointVisible");
                    ReportPropertyChanged("OBS_JointVisible");
                }
            }
        }
        private global::System.String _OBS_JointVisible;

        /// <summary>
        /// A nullable string. It is the last scalar property before the navigation properties.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBS_Component
        {
            get { return _OBS_Component; }
            set
            {
                {
                    ReportPropertyChanging("OBS_Component");
                    _OBS_Component = StructuralObject.SetValidValue(value, true, "OBS_Component");
                    ReportPropertyChanged("OBS_Component");
                }
            }
        }
        private global::System.String _OBS_Component;

        /// <summary>
        /// XmlIgnore and SoapIgnore keep this navigation out of XML and SOAP serialization, while
        /// DataMember keeps it in DataContract serialization. IsReference=true on the class lets
        /// that serializer write shared or cyclic references once.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCUSERModel", "FK_SECOBS_SECINSP", "SECINSP")]
        public SECINSP SECINSP
        {
            // Each call asks the RelationshipManager for the reference named by the association
            // "WCUSERModel.FK_SECOBS_SECINSP" and the target role "SECINSP", then returns its
            // Value. The result is null when the reference holds no entity. Both strings must
            // match the model.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<SECINSP>("WCUSERModel.FK_SECOBS_SECINSP", "SECINSP").Value; }
            // Assigning Value links this observation to the given SECINSP through the relationship
            // manager and replaces any earlier link. Assigning null removes the link.
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<SECINSP>("WCUSERModel.FK_SECOBS_SECINSP", "SECINSP").Value = value; }
        }

        /// <summary>
        /// Exposes the EntityReference object itself, so callers can load it or read its EntityKey.
        /// Browsable(false) hides it from designer property grids.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<SECINSP> SECINSPReference
        {
            // Returns the same manager-owned reference that the SECINSP property reads. Changes
            // made through either property are seen by the other.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<SECINSP>("WCUSERModel.FK_SECOBS_SECINSP", "SECINSP"); }
            set
            {
                // A null value is ignored, so this setter never clears the link. A non-null
                // reference goes to InitializeRelatedReference, which attaches a reference object
                // built elsewhere, such as by a deserializer, to this entity.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<SECINSP>("WCUSERModel.FK_SECOBS_SECINSP", "SECINSP", value);
                }
            }
        }

        /// <summary>
        /// A one-to-many navigation to SECOBSMM rows. It is serialized only through DataContract,
        /// because XmlIgnore and SoapIgnore exclude it from XML and SOAP serialization.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCUSERModel", "FK_SECOBSMM_SECOBS", "SECOBSMM")]
        public EntityCollection<SECOBSMM> SECOBSMM
        {
            // Returns the manager-owned EntityCollection for the association
            // "WCUSERModel.FK_SECOBSMM_SECOBS" with role "SECOBSMM". Callers add or remove related
            // SECOBSMM objects through this collection.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<SECOBSMM>("WCUSERModel.FK_SECOBSMM_SECOBS", "SECOBSMM"); }
            set
            {
                // Null is ignored. A non-null collection is handed to InitializeRelatedCollection,
                // which hooks an externally created collection, such as one produced by
                // deserialization, into this entity's relationships.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<SECOBSMM>("WCUSERModel.FK_SECOBSMM_SECOBS", "SECOBSMM", value);
                }
            }
        }

        /// <summary>
        /// A second one-to-many navigation, to SECOBS_MD rows. It is serialized the same way as
        /// SECOBSMM.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCUSERModel", "FK_SECOBS_MD_MD_Object_FK", "SECOBS_MD")]
        public EntityCollection<SECOBS_MD> SECOBS_MD
        {
            // Uses the association "WCUSERModel.FK_SECOBS_MD_MD_Object_FK" and role "SECOBS_MD".
            // Both strings must match the model exactly, or the RelationshipManager cannot find
            // the relationship.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<SECOBS_MD>("WCUSERModel.FK_SECOBS_MD_MD_Object_FK", "SECOBS_MD"); }
            set
            {
                // As with SECOBSMM, assigning null has no effect. The setter only attaches a
                // supplied collection and never empties the existing one.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<SECOBS_MD>("WCUSERModel.FK_SECOBS_MD_MD_Object_FK", "SECOBS_MD", value);
                }
            }
        }
    }
}
