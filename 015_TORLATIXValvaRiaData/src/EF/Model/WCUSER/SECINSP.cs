// Entity Framework entity class of the WCUSER model (table SECINSP), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCUSERModel", Name="SECINSP")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class SECINSP : EntityObject
    {
        /// <summary>
        /// Entity key of the inspection row. EF forms the EntityKey from this Guid alone, and
        /// identity resolution in a context maps one INS_PK to at most one SECINSP instance.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid INS_PK
        {
            get { return _INS_PK; }
            set
            {
                // Only this key setter compares before notifying. An unchanged value returns
                // silently, while a new value on an attached entity outside the Added state makes
                // EF throw rather than change the key.
                if (_INS_PK != value)
                {
                    // The order matters here and in every setter below. Changing lets the state
                    // manager snapshot the original value first, and Changed after the write
                    // records the modification and raises PropertyChanged.
                    ReportPropertyChanging("INS_PK");
                    _INS_PK = StructuralObject.SetValidValue(value, "INS_PK");
                    ReportPropertyChanged("INS_PK");
                }
            }
        }
        /// <summary>
        /// Backing field read directly by the getter. Writing it without the setter bypasses change
        /// tracking, so EF would not see the new value on save.
        /// </summary>
        private global::System.Guid _INS_PK;

        /// <summary>
        /// Required Guid (IsNullable=false); as a non-nullable struct it always holds some value.
        /// Unlike INS_PK, its setter sends notifications even when the value is unchanged, which
        /// marks the column modified.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid INS_Section_FK
        {
            get { return _INS_Section_FK; }
            set
            {
                {
                    ReportPropertyChanging("INS_Section_FK");
                    _INS_Section_FK = StructuralObject.SetValidValue(value, "INS_Section_FK");
                    ReportPropertyChanged("INS_Section_FK");
                }
            }
        }
        private global::System.Guid _INS_Section_FK;

        /// <summary>
        /// Nullable Guid, so an inspection can exist with no value here. Null passes through
        /// SetValidValue unchanged and is saved as NULL.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> INS_Job_FK
        {
            get { return _INS_Job_FK; }
            set
            {
                {
                    ReportPropertyChanging("INS_Job_FK");
                    _INS_Job_FK = StructuralObject.SetValidValue(value, "INS_Job_FK");
                    ReportPropertyChanged("INS_Job_FK");
                }
            }
        }
        private Nullable<global::System.Guid> _INS_Job_FK;

        /// <summary>
        /// First of many nullable string columns. Passing true to SetValidValue lets null through,
        /// and the overload checks nothing but null, so length limits are left to the store.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String INS_Key
        {
            get { return _INS_Key; }
            set
            {
                {
                    ReportPropertyChanging("INS_Key");
                    // The property name string must equal the model name INS_Key, since EF looks
                    // the member up by that string in both Report calls.
                    _INS_Key = StructuralObject.SetValidValue(value, true, "INS_Key");
                    ReportPropertyChanged("INS_Key");
                }
            }
        }
        private global::System.String _INS_Key;

        /// <summary>
        /// Nullable text. Assigning the same string twice still calls both Report methods, so an
        /// attached entity is marked modified even though the content is equal.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String INS_Type
        {
            get { return _INS_Type; }
            set
            {
                {
                    ReportPropertyChanging("INS_Type");
                    _INS_Type = StructuralObject.SetValidValue(value, true, "INS_Type");
                    ReportPropertyChanged("INS_Type");
                }
            }
        }
        private global::System.String _INS_Type;

        /// <summary>
        /// Free text with no validation in the setter. Any string, or null, becomes the saved
        /// value.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String INS_Standard
        {
            get { return _INS_Standard; }
            set
            {
                {
                    ReportPropertyChanging("INS_Standard");
                    _INS_Standard = StructuralObject.SetValidValue(value, true, "INS_Standard");
                    ReportPropertyChanged("INS_Standard");
                }
            }
        }
        private global::System.String _INS_Standard;

        /// <summary>
        /// Held as text, not a number, so ordering by it compares characters: "10" sorts before "9"
        /// because '1' precedes '9'.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String INS_StandardVersion
        {
            get { return _INS_StandardVersion; }
            set
            {
                {
                    ReportPropertyChanging("INS_StandardVersion");
                    _INS_StandardVersion = StructuralObject.SetValidValue(value, true, "INS_StandardVersion");
                    ReportPropertyChanged("INS_StandardVersion");
                }
            }
        }
        private global::System.String _INS_StandardVersion;

        /// <summary>
        /// Separate nullable text column. Setting INS_Standard does not touch this value, and
        /// neither setter reads the other.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String INS_OrigStandard
        {
            get { return _INS_OrigStandard; }
            set
            {
                {
                    ReportPropertyChanging("INS_OrigStandard");
                    _INS_OrigStandard = StructuralObject.SetValidValue(value, true, "INS_OrigStandard");
                    ReportPropertyChanged("INS_OrigStandard");
                }
            }
        }
        private global::System.String _INS_OrigStandard;

        /// <summary>
        /// Stored as a string, so leading zeros survive: "007" and "7" are two distinct values to
        /// both the setter and an equality query.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String INS_Number
        {
            get { return _INS_Number; }
            set
            {
                {
                    ReportPropertyChanging("INS_Number");
                    _INS_Number = StructuralObject.SetValidValue(value, true, "INS_Number");
                    ReportPropertyChanged("INS_Number");
                }
            }
        }
        private global::System.String _INS_Number;

        /// <summary>
        /// Nullable Guid with no navigation property on this class. Nothing here checks that it
        /// matches any existing row.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> INS_Catalog_REF
        {
            get { return _INS_Catalog_REF; }
            set
            {
                {
                    ReportPropertyChanging("INS_Catalog_REF");
                    _INS_Catalog_REF = StructuralObject.SetValidValue(value, "INS_Catalog_REF");
                    ReportPropertyChanged("INS_Catalog_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _INS_Catalog_REF;

        /// <summary>
        /// Another nullable Guid without a navigation property. To EF it is a plain value, so the
        /// row it names has to be fetched by an explicit query.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> INS_Template_REF
        {
            get { return _INS_Template_REF; }
            set
            {
                {
                    ReportPropertyChanging("INS_Template_REF");
                    _INS_Template_REF = StructuralObject.SetValidValue(value, "INS_Template_REF");
                    ReportPropertyChanged("INS_Template_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _INS_Template_REF;

        /// <summary>
        /// Nullable Guid. Null and any Guid are both stored as assigned, since SetValidValue for
        /// Nullable&lt;Guid&gt; returns its argument.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> INS_Variant_REF
        {
            get { return _INS_Variant_REF; }
            set
            {
                {
                    ReportPropertyChanging("INS_Variant_REF");
                    _INS_Variant_REF = StructuralObject.SetValidValue(value, "INS_Variant_REF");
                    ReportPropertyChanged("INS_Variant_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _INS_Variant_REF;

        /// <summary>
        /// Nullable DateTime. The full value, including any time of day and its Kind, is kept in
        /// memory exactly as assigned.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> INS_StartDate
        {
            get { return _INS_StartDate; }
            set
            {
                {
                    ReportPropertyChanging("INS_StartDate");
                    _INS_StartDate = StructuralObject.SetValidValue(value, "INS_StartDate");
                    ReportPropertyChanged("INS_StartDate");
                }
            }
        }
        private Nullable<global::System.DateTime> _INS_StartDate;

        /// <summary>
        /// A second DateTime column beside INS_StartDate. The two are independent values, so
        /// keeping them consistent is up to the caller.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> INS_StartTime
        {
            get { return _INS_StartTime; }
            set
            {
                {
                    ReportPropertyChanging("INS_StartTime");
                    _INS_StartTime = StructuralObject.SetValidValue(value, "INS_StartTime");
                    ReportPropertyChanged("INS_StartTime");
                }
            }
        }
        private Nullable<global::System.DateTime> _INS_StartTime;

        /// <summary>
        /// There is no check against INS_StartDate, so an end earlier than the start is accepted by
        /// both setters.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> INS_EndDate
        {
            get { return _INS_EndDate; }
            set
            {
                {
                    ReportPropertyChanging("INS_EndDate");
                    _INS_EndDate = StructuralObject.SetValidValue(value, "INS_EndDate");
                    ReportPropertyChanged("INS_EndDate");
                }
            }
        }
        private Nullable<global::System.DateTime> _INS_EndDate;

        /// <summary>
        /// Independent of INS_EndDate in the same way INS_StartTime is of INS_StartDate. Each
        /// change is tracked and saved on its own.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> INS_EndTime
        {
            get { return _INS_EndTime; }
            set
            {
                {
                    ReportPropertyChanging("INS_EndTime");
                    _INS_EndTime = StructuralObject.SetValidValue(value, "INS_EndTime");
                    ReportPropertyChanged("INS_EndTime");
                }
            }
        }
        private Nullable<global::System.DateTime> _INS_EndTime;

        /// <summary>
        /// Nullable string. No codes are checked here, so any text or null becomes the saved value.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String INS_State
        {
            get { return _INS_State; }
            set
            {
                {
                    ReportPropertyChanging("INS_State");
                    _INS_State = StructuralObject.SetValidValue(value, true, "INS_State");
                    ReportPropertyChanged("INS_State");
                }
            }
        }
        private global::System.String _INS_State;

        /// <summary>
        /// Text status value with no allowed-value list in the setter. An unknown string is stored
        /// without error.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String INS_ProcessingState
        {
            get { return _INS_ProcessingState; }
            set
            {
                {
                    ReportPropertyChanging("INS_ProcessingState");
                    _INS_ProcessingState = StructuralObject.SetValidValue(value, true, "INS_ProcessingState");
                    ReportPropertyChanged("INS_ProcessingState");
                }
            }
        }
        private global::System.String _INS_ProcessingState;

        /// <summary>
        /// Free text. The setter does no trimming, so trailing spaces are saved as part of the
        /// value.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String INS_ProcessingMemo
        {
            get { return _INS_ProcessingMemo; }
            set
            {
                {
                    ReportPropertyChanging("INS_ProcessingMemo");
                    _INS_ProcessingMemo = StructuralObject.SetValidValue(value, true, "INS_ProcessingMemo");
                    ReportPropertyChanged("INS_ProcessingMemo");
                }
            }
        }
        private global::System.String _INS_ProcessingMemo;

        /// <summary>
        /// Nullable string column without an equality guard. Rebinding a form with unchanged text
        /// still flags the property modified.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String INS_Operating
        {
            get { return _INS_Operating; }
            set
            {
                {
                    ReportPropertyChanging("INS_Operating");
                    _INS_Operating = StructuralObject.SetValidValue(value, true, "INS_Operating");
                    ReportPropertyChanged("INS_Operating");
                }
            }
        }
        private global::System.String _INS_Operating;

        /// <summary>
        /// Text column that the code ties to neither INS_State nor any other property, so setting
        /// it implies no state change.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String INS_AbortReason
        {
            get { return _INS_AbortReason; }
            set
            {
                {
                    ReportPropertyChanging("INS_AbortReason");
                    _INS_AbortReason = StructuralObject.SetValidValue(value, true, "INS_AbortReason");
                    ReportPropertyChanged("INS_AbortReason");
                }
            }
        }
        private global::System.String _INS_AbortReason;

        /// <summary>
        /// Nullable string stored verbatim. DataMember includes it when the entity is serialized
        /// with DataContractSerializer.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String INS_Certificate
        {
            get { return _INS_Certificate; }
            set
            {
                {
                    ReportPropertyChanging("INS_Certificate");
                    _INS_Certificate = StructuralObject.SetValidValue(value, true, "INS_Certificate");
                    ReportPropertyChanged("INS_Certificate");
                }
            }
        }
        private global::System.String _INS_Certificate;

        /// <summary>
        /// Text value, separate from the Guid columns INS_StartNode_REF and INS_EndNode_REF. The
        /// setters do not keep them in step.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String INS_StartManhole
        {
            get { return _INS_StartManhole; }
            set
            {
                {
                    ReportPropertyChanging("INS_StartManhole");
                    _INS_StartManhole = StructuralObject.SetValidValue(value, true, "INS_StartManhole");
                    ReportPropertyChanged("INS_StartManhole");
                }
            }
        }
        private global::System.String _INS_StartManhole;

        /// <summary>
        /// Nullable Int32 with no enumeration enforced. Any integer from -2147483648 to 2147483647
        /// is accepted.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> INS_InspectionDir
        {
            get { return _INS_InspectionDir; }
            set
            {
                {
                    ReportPropertyChanging("INS_InspectionDir");
                    // Int32 values assigned from a long need an explicit cast. In an unchecked
                    // context (int)3000000000L wraps to -1294967296 before it ever reaches this
                    // setter.
                    _INS_InspectionDir = StructuralObject.SetValidValue(value, "INS_InspectionDir");
                    ReportPropertyChanged("INS_InspectionDir");
                }
            }
        }
        private Nullable<global::System.Int32> _INS_InspectionDir;

        /// <summary>
        /// Nullable Guid identifier with no navigation property. EF never loads or fixes up a
        /// related object from this value.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> INS_StartNode_REF
        {
            get { return _INS_StartNode_REF; }
            set
            {
                {
                    ReportPropertyChanging("INS_StartNode_REF");
                    _INS_StartNode_REF = StructuralObject.SetValidValue(value, "INS_StartNode_REF");
                    ReportPropertyChanged("INS_StartNode_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _INS_StartNode_REF;

        /// <summary>
        /// Named alongside INS_StartNode_REF but independent in code. Both may hold the same Guid,
        /// and nothing prevents it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> INS_EndNode_REF
        {
            get { return _INS_EndNode_REF; }
            set
            {
                {
                    ReportPropertyChanging("INS_EndNode_REF");
                    _INS_EndNode_REF = StructuralObject.SetValidValue(value, "INS_EndNode_REF");
                    ReportPropertyChanged("INS_EndNode_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _INS_EndNode_REF;

        /// <summary>
        /// Nullable decimal with no sign or range check, so a negative value such as -3.5 is stored
        /// as given.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> INS_EstimatedLength
        {
            get { return _INS_EstimatedLength; }
            set
            {
                {
                    ReportPropertyChanging("INS_EstimatedLength");
                    _INS_EstimatedLength = StructuralObject.SetValidValue(value, "INS_EstimatedLength");
                    ReportPropertyChanged("INS_EstimatedLength");
                }
            }
        }
        private Nullable<global::System.Decimal> _INS_EstimatedLength;

        /// <summary>
        /// No relation to INS_EstimatedLength is enforced: 120.0 inspected against 80.0 estimated
        /// is accepted by both setters.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> INS_InspectedLength
        {
            get { return _INS_InspectedLength; }
            set
            {
                {
                    ReportPropertyChanging("INS_InspectedLength");
                    _INS_InspectedLength = StructuralObject.SetValidValue(value, "INS_InspectedLength");
                    ReportPropertyChanged("INS_InspectedLength");
                }
            }
        }
        private Nullable<global::System.Decimal> _INS_InspectedLength;

        /// <summary>
        /// Nullable text. It is serialized, tracked and saved like the other string columns, with
        /// null mapped to NULL.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String INS_Method
        {
            get { return _INS_Method; }
            set
            {
                {
                    ReportPropertyChanging("INS_Method");
                    _INS_Method = StructuralObject.SetValidValue(value, true, "INS_Method");
                    ReportPropertyChanged("INS_Method");
                }
            }
        }
        private global::System.String _INS_Method;

        /// <summary>
        /// Nullable string column. The setter passes the property name so that change events carry
        /// INS_Purpose to any PropertyChanged listener.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String INS_Purpose
        {
            get { return _INS_Purpose; }
            set
            {
                {
                    ReportPropertyChanging("INS_Purpose");
                    _INS_Purpose = StructuralObject.SetValidValue(value, true, "INS_Purpose");
                    ReportPropertyChanged("INS_Purpose");
                }
            }
        }
        private global::System.String _INS_Purpose;

        /// <summary>
        /// Nullable text with no validation. Two entities can hold different spellings of the same
        /// meaning, and the model treats them as distinct values.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String INS_Drainage
        {
            get { return _INS_Drainage; }
            set
            {
                {
                    ReportPropertyChanging("INS_Drainage");
                    _INS_Drainage = StructuralObject.SetValidValue(value, true, "INS_Drainage");
                    ReportPropertyChanged("INS_Drainage");
                }
            }
        }
        private global::System.String _INS_Drainage;

        /// <summary>
        /// Nullable Guid without a navigation property. A value that points at no existing row is
        /// not detected by this class.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> INS_Operator_REF
        {
            get { return _INS_Operator_REF; }
            set
            {
                {
                    ReportPropertyChanging("INS_Operator_REF");
                    _INS_Operator_REF = StructuralObject.SetValidValue(value, "INS_Operator_REF");
                    ReportPropertyChanged("INS_Operator_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _INS_Operator_REF;

        /// <summary>
        /// Guid column separate from the text column INS_Present further down. Setting one leaves
        /// the other unchanged.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> INS_Present_REF
        {
            get { return _INS_Present_REF; }
            set
            {
                {
                    ReportPropertyChanging("INS_Present_REF");
                    _INS_Present_REF = StructuralObject.SetValidValue(value, "INS_Present_REF");
                    ReportPropertyChanged("INS_Present_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _INS_Present_REF;

        /// <summary>
        /// Nullable Guid identifier. Assigning null clears it and, on an attached entity, marks the
        /// column modified so the next save writes NULL.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> INS_Equipment_REF
        {
            get { return _INS_Equipment_REF; }
            set
            {
                {
                    ReportPropertyChanging("INS_Equipment_REF");
                    _INS_Equipment_REF = StructuralObject.SetValidValue(value, "INS_Equipment_REF");
                    ReportPropertyChanged("INS_Equipment_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _INS_Equipment_REF;

        /// <summary>
        /// Nullable Guid column. As with each reference-style Guid here, the setter neither
        /// resolves nor validates the target.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> INS_Camera_REF
        {
            get { return _INS_Camera_REF; }
            set
            {
                {
                    ReportPropertyChanging("INS_Camera_REF");
                    _INS_Camera_REF = StructuralObject.SetValidValue(value, "INS_Camera_REF");
                    ReportPropertyChanged("INS_Camera_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _INS_Camera_REF;

        /// <summary>
        /// Stored as a nullable decimal. 2 and 2.0 are equal decimals but keep different scales,
        /// and the setter passes either through unchanged.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> INS_CameraPreset
        {
            get { return _INS_CameraPreset; }
            set
            {
                {
                    ReportPropertyChanging("INS_CameraPreset");
                    _INS_CameraPreset = StructuralObject.SetValidValue(value, "INS_CameraPreset");
                    ReportPropertyChanged("INS_CameraPreset");
                }
            }
        }
        private Nullable<global::System.Decimal> _INS_CameraPreset;

        /// <summary>
        /// Nullable text. There is no list of allowed values in the class, so any validation must
        /// happen before assignment.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String INS_Weather
        {
            get { return _INS_Weather; }
            set
            {
                {
                    ReportPropertyChanging("INS_Weather");
                    _INS_Weather = StructuralObject.SetValidValue(value, true, "INS_Weather");
                    ReportPropertyChanged("INS_Weather");
                }
            }
        }
        private global::System.String _INS_Weather;

        /// <summary>
        /// Kept as a string, so queries compare it by characters, not numerically: "25" sorts
        /// before "3".
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String INS_Temperature
        {
            get { return _INS_Temperature; }
            set
            {
                {
                    ReportPropertyChanging("INS_Temperature");
                    _INS_Temperature = StructuralObject.SetValidValue(value, true, "INS_Temperature");
                    ReportPropertyChanged("INS_Temperature");
                }
            }
        }
        private global::System.String _INS_Temperature;

        /// <summary>
        /// Nullable string column copied verbatim into the field, with whitespace and case
        /// preserved.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String INS_Atmosphere
        {
            get { return _INS_Atmosphere; }
            set
            {
                {
                    ReportPropertyChanging("INS_Atmosphere");
                    _INS_Atmosphere = StructuralObject.SetValidValue(value, true, "INS_Atmosphere");
                    ReportPropertyChanged("INS_Atmosphere");
                }
            }
        }
        private global::System.String _INS_Atmosphere;

        /// <summary>
        /// Text column. INS_EvalDate is a separate DateTime, and setting one does not stamp or
        /// clear the other.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String INS_EvalType
        {
            get { return _INS_EvalType; }
            set
            {
                {
                    ReportPropertyChanging("INS_EvalType");
                    _INS_EvalType = StructuralObject.SetValidValue(value, true, "INS_EvalType");
                    ReportPropertyChanged("INS_EvalType");
                }
            }
        }
        private global::System.String _INS_EvalType;

        /// <summary>
        /// Nullable DateTime. Null means no value is stored, and the setter never fills in the
        /// current time on its own.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> INS_EvalDate
        {
            get { return _INS_EvalDate; }
            set
            {
                {
                    ReportPropertyChanging("INS_EvalDate");
                    _INS_EvalDate = StructuralObject.SetValidValue(value, "INS_EvalDate");
                    ReportPropertyChanged("INS_EvalDate");
                }
            }
        }
        private Nullable<global::System.DateTime> _INS_EvalDate;

        /// <summary>
        /// Int32 rather than Boolean. Any integer is accepted, so code that treats it as a flag
        /// must decide how values other than 0 and 1 are read.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> INS_Cleaned
        {
            get { return _INS_Cleaned; }
            set
            {
                {
                    ReportPropertyChanging("INS_Cleaned");
                    _INS_Cleaned = StructuralObject.SetValidValue(value, "INS_Cleaned");
                    ReportPropertyChanged("INS_Cleaned");
                }
            }
        }
        private Nullable<global::System.Int32> _INS_Cleaned;

        /// <summary>
        /// Nullable string independent of INS_Cleaned, so a method text can be present while
        /// INS_Cleaned is null or 0.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String INS_CleanedMethod
        {
            get { return _INS_CleanedMethod; }
            set
            {
                {
                    ReportPropertyChanging("INS_CleanedMethod");
                    _INS_CleanedMethod = StructuralObject.SetValidValue(value, true, "INS_CleanedMethod");
                    ReportPropertyChanged("INS_CleanedMethod");
                }
            }
        }
        private global::System.String _INS_CleanedMethod;

        /// <summary>
        /// Nullable DateTime. The setters keep no consistency rule between it and INS_Cleaned or
        /// INS_LastCleaned.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> INS_CleanedDate
        {
            get { return _INS_CleanedDate; }
            set
            {
                {
                    ReportPropertyChanging("INS_CleanedDate");
                    _INS_CleanedDate = StructuralObject.SetValidValue(value, "INS_CleanedDate");
                    ReportPropertyChanged("INS_CleanedDate");
                }
            }
        }
        private Nullable<global::System.DateTime> _INS_CleanedDate;

        /// <summary>
        /// Nullable Int32, not Boolean. Values such as 2 or -1 pass the setter as readily as 0 or
        /// 1.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> INS_Flushed
        {
            get { return _INS_Flushed; }
            set
            {
                {
                    ReportPropertyChanging("INS_Flushed");
                    _INS_Flushed = StructuralObject.SetValidValue(value, "INS_Flushed");
                    ReportPropertyChanged("INS_Flushed");
                }
            }
        }
        private Nullable<global::System.Int32> _INS_Flushed;

        /// <summary>
        /// Nullable Int32 like INS_Flushed. The two are stored separately, and the class imposes no
        /// exclusivity between them.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> INS_Sucked
        {
            get { return _INS_Sucked; }
            set
            {
                {
                    ReportPropertyChanging("INS_Sucked");
                    _INS_Sucked = StructuralObject.SetValidValue(value, "INS_Sucked");
                    ReportPropertyChanged("INS_Sucked");
                }
            }
        }
        private Nullable<global::System.Int32> _INS_Sucked;

        /// <summary>
        /// Nullable Int32. Null, 0 and 1 are three distinct stored values, all accepted alike.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> INS_Rehab
        {
            get { return _INS_Rehab; }
            set
            {
                {
                    ReportPropertyChanging("INS_Rehab");
                    _INS_Rehab = StructuralObject.SetValidValue(value, "INS_Rehab");
                    ReportPropertyChanged("INS_Rehab");
                }
            }
        }
        private Nullable<global::System.Int32> _INS_Rehab;

        /// <summary>
        /// Nullable text named alongside INS_Rehab. The code keeps no rule between the two.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String INS_RehabMethod
        {
            get { return _INS_RehabMethod; }
            set
            {
                {
                    ReportPropertyChanging("INS_RehabMethod");
                    _INS_RehabMethod = StructuralObject.SetValidValue(value, true, "INS_RehabMethod");
                    ReportPropertyChanged("INS_RehabMethod");
                }
            }
        }
        private global::System.String _INS_RehabMethod;

        /// <summary>
        /// Nullable DateTime stored as assigned. A future date is accepted, since the setter
        /// compares against no clock.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> INS_RehabDate
        {
            get { return _INS_RehabDate; }
            set
            {
                {
                    ReportPropertyChanging("INS_RehabDate");
                    _INS_RehabDate = StructuralObject.SetValidValue(value, "INS_RehabDate");
                    ReportPropertyChanged("INS_RehabDate");
                }
            }
        }
        private Nullable<global::System.DateTime> _INS_RehabDate;

        /// <summary>
        /// Stored as text, so "2" does not compare numerically with "10"; ordering on this column
        /// follows character order.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String INS_Priority
        {
            get { return _INS_Priority; }
            set
            {
                {
                    ReportPropertyChanging("INS_Priority");
                    _INS_Priority = StructuralObject.SetValidValue(value, true, "INS_Priority");
                    ReportPropertyChanged("INS_Priority");
                }
            }
        }
        private global::System.String _INS_Priority;

        /// <summary>
        /// Nullable Int32 with no boolean mapping applied. The meaning of each number rests with
        /// the code that reads it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> INS_Verified
        {
            get { return _INS_Verified; }
            set
            {
                {
                    ReportPropertyChanging("INS_Verified");
                    _INS_Verified = StructuralObject.SetValidValue(value, "INS_Verified");
                    ReportPropertyChanged("INS_Verified");
                }
            }
        }
        private Nullable<global::System.Int32> _INS_Verified;

        /// <summary>
        /// One of the two Int64 columns on this entity, so values beyond the Int32 range fit:
        /// 3000000000 is valid here but would not fit INS_SortOrder.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int64> INS_Control
        {
            get { return _INS_Control; }
            set
            {
                {
                    ReportPropertyChanging("INS_Control");
                    // The Int64 overload of SetValidValue returns its argument unchanged; null and
                    // every long value pass.
                    _INS_Control = StructuralObject.SetValidValue(value, "INS_Control");
                    ReportPropertyChanged("INS_Control");
                }
            }
        }
        private Nullable<global::System.Int64> _INS_Control;

        /// <summary>
        /// Nullable decimal. EF passes the value to the provider unrounded, and null is saved as
        /// NULL.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> INS_FromNodeDepthCust
        {
            get { return _INS_FromNodeDepthCust; }
            set
            {
                {
                    ReportPropertyChanging("INS_FromNodeDepthCust");
                    _INS_FromNodeDepthCust = StructuralObject.SetValidValue(value, "INS_FromNodeDepthCust");
                    ReportPropertyChanged("INS_FromNodeDepthCust");
                }
            }
        }
        private Nullable<global::System.Decimal> _INS_FromNodeDepthCust;

        /// <summary>
        /// Independent of INS_FromNodeDepthCust. No difference or ordering between the two depths
        /// is computed or checked here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> INS_ToNodeDepthCust
        {
            get { return _INS_ToNodeDepthCust; }
            set
            {
                {
                    ReportPropertyChanging("INS_ToNodeDepthCust");
                    _INS_ToNodeDepthCust = StructuralObject.SetValidValue(value, "INS_ToNodeDepthCust");
                    ReportPropertyChanged("INS_ToNodeDepthCust");
                }
            }
        }
        private Nullable<global::System.Decimal> _INS_ToNodeDepthCust;

        /// <summary>
        /// Nullable text column stored verbatim, with no parsing of any numeric content.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String INS_HeightMeaLocationOperator
        {
            get { return _INS_HeightMeaLocationOperator; }
            set
            {
                {
                    ReportPropertyChanging("INS_HeightMeaLocationOperator");
                    _INS_HeightMeaLocationOperator = StructuralObject.SetValidValue(value, true, "INS_HeightMeaLocationOperator");
                    ReportPropertyChanged("INS_HeightMeaLocationOperator");
                }
            }
        }
        private global::System.String _INS_HeightMeaLocationOperator;

        /// <summary>
        /// Text counterpart to INS_HeightMeaLocationOperator. The two are tracked as separate
        /// properties, so changing one marks only that one modified.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String INS_HeightMeaLocationClient
        {
            get { return _INS_HeightMeaLocationClient; }
            set
            {
                {
                    ReportPropertyChanging("INS_HeightMeaLocationClient");
                    _INS_HeightMeaLocationClient = StructuralObject.SetValidValue(value, true, "INS_HeightMeaLocationClient");
                    ReportPropertyChanged("INS_HeightMeaLocationClient");
                }
            }
        }
        private global::System.String _INS_HeightMeaLocationClient;

        /// <summary>
        /// Nullable string accepted without validation and serialized with the entity through
        /// DataMember.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String INS_InfoQuality
        {
            get { return _INS_InfoQuality; }
            set
            {
                {
                    ReportPropertyChanging("INS_InfoQuality");
                    _INS_InfoQuality = StructuralObject.SetValidValue(value, true, "INS_InfoQuality");
                    ReportPropertyChanged("INS_InfoQuality");
                }
            }
        }
        private global::System.String _INS_InfoQuality;

        /// <summary>
        /// Nullable decimal that the setter does not compute from other columns. It holds whatever
        /// the caller last assigned.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> INS_HeightDiff
        {
            get { return _INS_HeightDiff; }
            set
            {
                {
                    ReportPropertyChanging("INS_HeightDiff");
                    _INS_HeightDiff = StructuralObject.SetValidValue(value, "INS_HeightDiff");
                    ReportPropertyChanged("INS_HeightDiff");
                }
            }
        }
        private Nullable<global::System.Decimal> _INS_HeightDiff;

        /// <summary>
        /// Nullable text. No link to INS_HeightDiff is enforced.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String INS_HeightQuality
        {
            get { return _INS_HeightQuality; }
            set
            {
                {
                    ReportPropertyChanging("INS_HeightQuality");
                    _INS_HeightQuality = StructuralObject.SetValidValue(value, true, "INS_HeightQuality");
                    ReportPropertyChanged("INS_HeightQuality");
                }
            }
        }
        private global::System.String _INS_HeightQuality;

        /// <summary>
        /// Nullable decimal with no range check. Zero, negative values and null are all stored as
        /// given.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> INS_ErrorValue
        {
            get { return _INS_ErrorValue; }
            set
            {
                {
                    ReportPropertyChanging("INS_ErrorValue");
                    _INS_ErrorValue = StructuralObject.SetValidValue(value, "INS_ErrorValue");
                    ReportPropertyChanged("INS_ErrorValue");
                }
            }
        }
        private Nullable<global::System.Decimal> _INS_ErrorValue;

        /// <summary>
        /// Nullable decimal. Nothing in this class applies it to INS_ErrorValue or any other value;
        /// it is only held and saved.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> INS_CorrectionValue
        {
            get { return _INS_CorrectionValue; }
            set
            {
                {
                    ReportPropertyChanging("INS_CorrectionValue");
                    _INS_CorrectionValue = StructuralObject.SetValidValue(value, "INS_CorrectionValue");
                    ReportPropertyChanged("INS_CorrectionValue");
                }
            }
        }
        private Nullable<global::System.Decimal> _INS_CorrectionValue;

        /// <summary>
        /// Nullable Int32. The setter maps no codes, so any integer in the Int32 range is
        /// persisted.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> INS_MaterialOrigin
        {
            get { return _INS_MaterialOrigin; }
            set
            {
                {
                    ReportPropertyChanging("INS_MaterialOrigin");
                    _INS_MaterialOrigin = StructuralObject.SetValidValue(value, "INS_MaterialOrigin");
                    ReportPropertyChanged("INS_MaterialOrigin");
                }
            }
        }
        private Nullable<global::System.Int32> _INS_MaterialOrigin;

        /// <summary>
        /// Nullable Int32 independent of INS_MaterialOrigin. Each is tracked and saved separately.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> INS_ShapeOrigin
        {
            get { return _INS_ShapeOrigin; }
            set
            {
                {
                    ReportPropertyChanging("INS_ShapeOrigin");
                    _INS_ShapeOrigin = StructuralObject.SetValidValue(value, "INS_ShapeOrigin");
                    ReportPropertyChanged("INS_ShapeOrigin");
                }
            }
        }
        private Nullable<global::System.Int32> _INS_ShapeOrigin;

        /// <summary>
        /// Stored as text, so identifiers with letters, dashes or leading zeros are kept exactly as
        /// assigned.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String INS_ContractNumber
        {
            get { return _INS_ContractNumber; }
            set
            {
                {
                    ReportPropertyChanging("INS_ContractNumber");
                    _INS_ContractNumber = StructuralObject.SetValidValue(value, true, "INS_ContractNumber");
                    ReportPropertyChanged("INS_ContractNumber");
                }
            }
        }
        private global::System.String _INS_ContractNumber;

        /// <summary>
        /// Unlike the text number columns beside it, this one is Int32, so leading zeros are lost:
        /// "0012" can only be stored as 12.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> INS_SheetNumber
        {
            get { return _INS_SheetNumber; }
            set
            {
                {
                    ReportPropertyChanging("INS_SheetNumber");
                    _INS_SheetNumber = StructuralObject.SetValidValue(value, "INS_SheetNumber");
                    ReportPropertyChanged("INS_SheetNumber");
                }
            }
        }
        private Nullable<global::System.Int32> _INS_SheetNumber;

        /// <summary>
        /// Nullable string column. The setter applies no format rule.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String INS_MapNumber
        {
            get { return _INS_MapNumber; }
            set
            {
                {
                    ReportPropertyChanging("INS_MapNumber");
                    _INS_MapNumber = StructuralObject.SetValidValue(value, true, "INS_MapNumber");
                    ReportPropertyChanged("INS_MapNumber");
                }
            }
        }
        private global::System.String _INS_MapNumber;

        /// <summary>
        /// Text column stored, tracked and saved as assigned, with null allowed.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String INS_RapportNumber
        {
            get { return _INS_RapportNumber; }
            set
            {
                {
                    ReportPropertyChanging("INS_RapportNumber");
                    _INS_RapportNumber = StructuralObject.SetValidValue(value, true, "INS_RapportNumber");
                    ReportPropertyChanged("INS_RapportNumber");
                }
            }
        }
        private global::System.String _INS_RapportNumber;

        /// <summary>
        /// Nullable text, independent of INS_RapportNumber.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String INS_RapportType
        {
            get { return _INS_RapportType; }
            set
            {
                {
                    ReportPropertyChanging("INS_RapportType");
                    _INS_RapportType = StructuralObject.SetValidValue(value, true, "INS_RapportType");
                    ReportPropertyChanged("INS_RapportType");
                }
            }
        }
        private global::System.String _INS_RapportType;

        /// <summary>
        /// Nullable string column. The setter checks only whether null is allowed, and here it is.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String INS_Demand
        {
            get { return _INS_Demand; }
            set
            {
                {
                    ReportPropertyChanging("INS_Demand");
                    _INS_Demand = StructuralObject.SetValidValue(value, true, "INS_Demand");
                    ReportPropertyChanged("INS_Demand");
                }
            }
        }
        private global::System.String _INS_Demand;

        /// <summary>
        /// Nullable DateTime that is not derived from INS_Demand. It changes only on explicit
        /// assignment.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> INS_DemandDate
        {
            get { return _INS_DemandDate; }
            set
            {
                {
                    ReportPropertyChanging("INS_DemandDate");
                    _INS_DemandDate = StructuralObject.SetValidValue(value, "INS_DemandDate");
                    ReportPropertyChanged("INS_DemandDate");
                }
            }
        }
        private Nullable<global::System.DateTime> _INS_DemandDate;

        /// <summary>
        /// Plain text, separate from Guid columns such as INS_Operator_REF. The class keeps no link
        /// between a text name and any identifier.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String INS_Observer
        {
            get { return _INS_Observer; }
            set
            {
                {
                    ReportPropertyChanging("INS_Observer");
                    _INS_Observer = StructuralObject.SetValidValue(value, true, "INS_Observer");
                    ReportPropertyChanged("INS_Observer");
                }
            }
        }
        private global::System.String _INS_Observer;

        /// <summary>
        /// Nullable decimal stored without unit conversion. No setter consults INS_IsImperial.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> INS_Pressure
        {
            get { return _INS_Pressure; }
            set
            {
                {
                    ReportPropertyChanging("INS_Pressure");
                    _INS_Pressure = StructuralObject.SetValidValue(value, "INS_Pressure");
                    ReportPropertyChanged("INS_Pressure");
                }
            }
        }
        private Nullable<global::System.Decimal> _INS_Pressure;

        /// <summary>
        /// Nullable decimal that the setter does not derive from INS_RateManual or INS_RateText, so
        /// all three can disagree.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> INS_RateValue
        {
            get { return _INS_RateValue; }
            set
            {
                {
                    ReportPropertyChanging("INS_RateValue");
                    _INS_RateValue = StructuralObject.SetValidValue(value, "INS_RateValue");
                    ReportPropertyChanged("INS_RateValue");
                }
            }
        }
        private Nullable<global::System.Decimal> _INS_RateValue;

        /// <summary>
        /// Text, not Boolean or number. Whatever it holds is stored as the string given.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String INS_RateManual
        {
            get { return _INS_RateManual; }
            set
            {
                {
                    ReportPropertyChanging("INS_RateManual");
                    _INS_RateManual = StructuralObject.SetValidValue(value, true, "INS_RateManual");
                    ReportPropertyChanged("INS_RateManual");
                }
            }
        }
        private global::System.String _INS_RateManual;

        /// <summary>
        /// Nullable string of free text, with no length or content check in the setter.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String INS_RateText
        {
            get { return _INS_RateText; }
            set
            {
                {
                    ReportPropertyChanging("INS_RateText");
                    _INS_RateText = StructuralObject.SetValidValue(value, true, "INS_RateText");
                    ReportPropertyChanged("INS_RateText");
                }
            }
        }
        private global::System.String _INS_RateText;

        /// <summary>
        /// Nullable DateTime assigned explicitly. No rate-related setter stamps it automatically.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> INS_RateDate
        {
            get { return _INS_RateDate; }
            set
            {
                {
                    ReportPropertyChanging("INS_RateDate");
                    _INS_RateDate = StructuralObject.SetValidValue(value, "INS_RateDate");
                    ReportPropertyChanged("INS_RateDate");
                }
            }
        }
        private Nullable<global::System.DateTime> _INS_RateDate;

        /// <summary>
        /// Nullable text. Null and any string are accepted.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String INS_RateVisa
        {
            get { return _INS_RateVisa; }
            set
            {
                {
                    ReportPropertyChanging("INS_RateVisa");
                    _INS_RateVisa = StructuralObject.SetValidValue(value, true, "INS_RateVisa");
                    ReportPropertyChanged("INS_RateVisa");
                }
            }
        }
        private global::System.String _INS_RateVisa;

        /// <summary>
        /// Nullable decimal that is not computed from the rows in the SECOBS collection, so it
        /// changes only when assigned.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> INS_HighestGrade
        {
            get { return _INS_HighestGrade; }
            set
            {
                {
                    ReportPropertyChanging("INS_HighestGrade");
                    _INS_HighestGrade = StructuralObject.SetValidValue(value, "INS_HighestGrade");
                    ReportPropertyChanged("INS_HighestGrade");
                }
            }
        }
        private Nullable<global::System.Decimal> _INS_HighestGrade;

        /// <summary>
        /// Nullable string column saved verbatim.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String INS_TidalInfluence
        {
            get { return _INS_TidalInfluence; }
            set
            {
                {
                    ReportPropertyChanging("INS_TidalInfluence");
                    _INS_TidalInfluence = StructuralObject.SetValidValue(value, true, "INS_TidalInfluence");
                    ReportPropertyChanged("INS_TidalInfluence");
                }
            }
        }
        private global::System.String _INS_TidalInfluence;

        /// <summary>
        /// Nullable text, separate from INS_Drainage, with no synchronisation between the two.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String INS_StatDrainage
        {
            get { return _INS_StatDrainage; }
            set
            {
                {
                    ReportPropertyChanging("INS_StatDrainage");
                    _INS_StatDrainage = StructuralObject.SetValidValue(value, true, "INS_StatDrainage");
                    ReportPropertyChanged("INS_StatDrainage");
                }
            }
        }
        private global::System.String _INS_StatDrainage;

        /// <summary>
        /// Nullable decimal. No unit or range check is applied.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> INS_StatWaterLevel
        {
            get { return _INS_StatWaterLevel; }
            set
            {
                {
                    ReportPropertyChanging("INS_StatWaterLevel");
                    _INS_StatWaterLevel = StructuralObject.SetValidValue(value, "INS_StatWaterLevel");
                    ReportPropertyChanged("INS_StatWaterLevel");
                }
            }
        }
        private Nullable<global::System.Decimal> _INS_StatWaterLevel;

        /// <summary>
        /// Nullable text. It is independent of INS_StatWaterLevel, so a type can be stored with no
        /// level and the reverse.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String INS_StatWaterType
        {
            get { return _INS_StatWaterType; }
            set
            {
                {
                    ReportPropertyChanging("INS_StatWaterType");
                    _INS_StatWaterType = StructuralObject.SetValidValue(value, true, "INS_StatWaterType");
                    ReportPropertyChanged("INS_StatWaterType");
                }
            }
        }
        private global::System.String _INS_StatWaterType;

        /// <summary>
        /// Nullable string column stored verbatim. Changing it marks only this property modified.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String INS_StatProtArea
        {
            get { return _INS_StatProtArea; }
            set
            {
                {
                    ReportPropertyChanging("INS_StatProtArea");
                    _INS_StatProtArea = StructuralObject.SetValidValue(value, true, "INS_StatProtArea");
                    ReportPropertyChanged("INS_StatProtArea");
                }
            }
        }
        private global::System.String _INS_StatProtArea;

        /// <summary>
        /// Nullable text. No lookup table is consulted, so any string is accepted.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String INS_StatSoilType
        {
            get { return _INS_StatSoilType; }
            set
            {
                {
                    ReportPropertyChanging("INS_StatSoilType");
                    _INS_StatSoilType = StructuralObject.SetValidValue(value, true, "INS_StatSoilType");
                    ReportPropertyChanged("INS_StatSoilType");
                }
            }
        }
        private global::System.String _INS_StatSoilType;

        /// <summary>
        /// Nullable string, kept independent of INS_StatWaterLevel and INS_StatWaterType.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String INS_StatGroundWater
        {
            get { return _INS_StatGroundWater; }
            set
            {
                {
                    ReportPropertyChanging("INS_StatGroundWater");
                    _INS_StatGroundWater = StructuralObject.SetValidValue(value, true, "INS_StatGroundWater");
                    ReportPropertyChanged("INS_StatGroundWater");
                }
            }
        }
        private global::System.String _INS_StatGroundWater;

        /// <summary>
        /// Nullable Boolean, so it holds true, false or null, three states a caller must handle
        /// separately.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> INS_StatDefectLength
        {
            get { return _INS_StatDefectLength; }
            set
            {
                {
                    ReportPropertyChanging("INS_StatDefectLength");
                    _INS_StatDefectLength = StructuralObject.SetValidValue(value, "INS_StatDefectLength");
                    ReportPropertyChanged("INS_StatDefectLength");
                }
            }
        }
        private Nullable<global::System.Boolean> _INS_StatDefectLength;

        /// <summary>
        /// Nullable Boolean where null is distinct from false: "x.INS_StatDefectDensity == true"
        /// treats null like false, while "!= false" treats it like true.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> INS_StatDefectDensity
        {
            get { return _INS_StatDefectDensity; }
            set
            {
                {
                    ReportPropertyChanging("INS_StatDefectDensity");
                    _INS_StatDefectDensity = StructuralObject.SetValidValue(value, "INS_StatDefectDensity");
                    ReportPropertyChanged("INS_StatDefectDensity");
                }
            }
        }
        private Nullable<global::System.Boolean> _INS_StatDefectDensity;

        /// <summary>
        /// Nullable Int32. This class neither sums nor derives it, so it changes only on
        /// assignment.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> INS_StatStatePoints
        {
            get { return _INS_StatStatePoints; }
            set
            {
                {
                    ReportPropertyChanging("INS_StatStatePoints");
                    _INS_StatStatePoints = StructuralObject.SetValidValue(value, "INS_StatStatePoints");
                    ReportPropertyChanged("INS_StatStatePoints");
                }
            }
        }
        private Nullable<global::System.Int32> _INS_StatStatePoints;

        /// <summary>
        /// Nullable decimal coefficient. The setter performs no range check, so any decimal value
        /// is accepted.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> INS_StatHydraulicCoeff
        {
            get { return _INS_StatHydraulicCoeff; }
            set
            {
                {
                    ReportPropertyChanging("INS_StatHydraulicCoeff");
                    _INS_StatHydraulicCoeff = StructuralObject.SetValidValue(value, "INS_StatHydraulicCoeff");
                    ReportPropertyChanged("INS_StatHydraulicCoeff");
                }
            }
        }
        private Nullable<global::System.Decimal> _INS_StatHydraulicCoeff;

        /// <summary>
        /// Nullable decimal, independent of INS_StatHydraulicCoeff and INS_StatWaterCoeff. No
        /// combined value is computed here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> INS_StatDrainCoeff
        {
            get { return _INS_StatDrainCoeff; }
            set
            {
                {
                    ReportPropertyChanging("INS_StatDrainCoeff");
                    _INS_StatDrainCoeff = StructuralObject.SetValidValue(value, "INS_StatDrainCoeff");
                    ReportPropertyChanged("INS_StatDrainCoeff");
                }
            }
        }
        private Nullable<global::System.Decimal> _INS_StatDrainCoeff;

        /// <summary>
        /// Nullable decimal, stored as given and passed to the provider unrounded.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> INS_StatWaterCoeff
        {
            get { return _INS_StatWaterCoeff; }
            set
            {
                {
                    ReportPropertyChanging("INS_StatWaterCoeff");
                    _INS_StatWaterCoeff = StructuralObject.SetValidValue(value, "INS_StatWaterCoeff");
                    ReportPropertyChanged("INS_StatWaterCoeff");
                }
            }
        }
        private Nullable<global::System.Decimal> _INS_StatWaterCoeff;

        /// <summary>
        /// Int32 code column rather than text. The class holds no mapping from codes to names.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> INS_StatConstrType
        {
            get { return _INS_StatConstrType; }
            set
            {
                {
                    ReportPropertyChanging("INS_StatConstrType");
                    _INS_StatConstrType = StructuralObject.SetValidValue(value, "INS_StatConstrType");
                    ReportPropertyChanged("INS_StatConstrType");
                }
            }
        }
        private Nullable<global::System.Int32> _INS_StatConstrType;

        /// <summary>
        /// Nullable decimal, not derived from INS_StartYear or any date column.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> INS_StatYearBuiltCoeff
        {
            get { return _INS_StatYearBuiltCoeff; }
            set
            {
                {
                    ReportPropertyChanging("INS_StatYearBuiltCoeff");
                    _INS_StatYearBuiltCoeff = StructuralObject.SetValidValue(value, "INS_StatYearBuiltCoeff");
                    ReportPropertyChanged("INS_StatYearBuiltCoeff");
                }
            }
        }
        private Nullable<global::System.Decimal> _INS_StatYearBuiltCoeff;

        /// <summary>
        /// Nullable decimal, stored unrounded and tracked like the other coefficient columns.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> INS_StatOverlapCoeff
        {
            get { return _INS_StatOverlapCoeff; }
            set
            {
                {
                    ReportPropertyChanging("INS_StatOverlapCoeff");
                    _INS_StatOverlapCoeff = StructuralObject.SetValidValue(value, "INS_StatOverlapCoeff");
                    ReportPropertyChanged("INS_StatOverlapCoeff");
                }
            }
        }
        private Nullable<global::System.Decimal> _INS_StatOverlapCoeff;

        /// <summary>
        /// Text, although INS_StatTrafficFlow beside it is numeric, so a grade such as "3" is a
        /// string here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String INS_StatTrafficGrade
        {
            get { return _INS_StatTrafficGrade; }
            set
            {
                {
                    ReportPropertyChanging("INS_StatTrafficGrade");
                    _INS_StatTrafficGrade = StructuralObject.SetValidValue(value, true, "INS_StatTrafficGrade");
                    ReportPropertyChanged("INS_StatTrafficGrade");
                }
            }
        }
        private global::System.String _INS_StatTrafficGrade;

        /// <summary>
        /// Nullable Int32 with no range check.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> INS_StatTrafficFlow
        {
            get { return _INS_StatTrafficFlow; }
            set
            {
                {
                    ReportPropertyChanging("INS_StatTrafficFlow");
                    _INS_StatTrafficFlow = StructuralObject.SetValidValue(value, "INS_StatTrafficFlow");
                    ReportPropertyChanged("INS_StatTrafficFlow");
                }
            }
        }
        private Nullable<global::System.Int32> _INS_StatTrafficFlow;

        /// <summary>
        /// Nullable text. No file-system or media check is made when it is set.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String INS_PhotoMedia
        {
            get { return _INS_PhotoMedia; }
            set
            {
                {
                    ReportPropertyChanging("INS_PhotoMedia");
                    _INS_PhotoMedia = StructuralObject.SetValidValue(value, true, "INS_PhotoMedia");
                    ReportPropertyChanged("INS_PhotoMedia");
                }
            }
        }
        private global::System.String _INS_PhotoMedia;

        /// <summary>
        /// Nullable string. The class never opens or verifies what the text names.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String INS_PhotoRef
        {
            get { return _INS_PhotoRef; }
            set
            {
                {
                    ReportPropertyChanging("INS_PhotoRef");
                    _INS_PhotoRef = StructuralObject.SetValidValue(value, true, "INS_PhotoRef");
                    ReportPropertyChanged("INS_PhotoRef");
                }
            }
        }
        private global::System.String _INS_PhotoRef;

        /// <summary>
        /// Nullable text, independent of INS_PhotoMedia. The two media values are tracked and saved
        /// separately.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String INS_VideoMedia
        {
            get { return _INS_VideoMedia; }
            set
            {
                {
                    ReportPropertyChanging("INS_VideoMedia");
                    _INS_VideoMedia = StructuralObject.SetValidValue(value, true, "INS_VideoMedia");
                    ReportPropertyChanged("INS_VideoMedia");
                }
            }
        }
        private global::System.String _INS_VideoMedia;

        /// <summary>
        /// Nullable string stored verbatim. Backslashes and other path characters are kept as
        /// given, since nothing escapes or normalises them.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String INS_VideoRef
        {
            get { return _INS_VideoRef; }
            set
            {
                {
                    ReportPropertyChanging("INS_VideoRef");
                    _INS_VideoRef = StructuralObject.SetValidValue(value, true, "INS_VideoRef");
                    ReportPropertyChanged("INS_VideoRef");
                }
            }
        }
        private global::System.String _INS_VideoRef;

        /// <summary>
        /// Nullable text, not derived from INS_VideoRef or INS_VideoFormat.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String INS_VideoType
        {
            get { return _INS_VideoType; }
            set
            {
                {
                    ReportPropertyChanging("INS_VideoType");
                    _INS_VideoType = StructuralObject.SetValidValue(value, true, "INS_VideoType");
                    ReportPropertyChanged("INS_VideoType");
                }
            }
        }
        private global::System.String _INS_VideoType;

        /// <summary>
        /// Nullable string column. Any value or null is accepted.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String INS_VideoFormat
        {
            get { return _INS_VideoFormat; }
            set
            {
                {
                    ReportPropertyChanging("INS_VideoFormat");
                    _INS_VideoFormat = StructuralObject.SetValidValue(value, true, "INS_VideoFormat");
                    ReportPropertyChanged("INS_VideoFormat");
                }
            }
        }
        private global::System.String _INS_VideoFormat;

        /// <summary>
        /// Nullable text, separate from INS_DataSource and INS_OtherSource further down, which the
        /// setters do not reconcile.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String INS_InformationSource
        {
            get { return _INS_InformationSource; }
            set
            {
                {
                    ReportPropertyChanging("INS_InformationSource");
                    _INS_InformationSource = StructuralObject.SetValidValue(value, true, "INS_InformationSource");
                    ReportPropertyChanged("INS_InformationSource");
                }
            }
        }
        private global::System.String _INS_InformationSource;

        /// <summary>
        /// Nullable Boolean that no setter in the class reads, so no length, depth or pressure
        /// value is converted when it changes.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> INS_IsImperial
        {
            get { return _INS_IsImperial; }
            set
            {
                {
                    ReportPropertyChanging("INS_IsImperial");
                    _INS_IsImperial = StructuralObject.SetValidValue(value, "INS_IsImperial");
                    ReportPropertyChanged("INS_IsImperial");
                }
            }
        }
        private Nullable<global::System.Boolean> _INS_IsImperial;

        /// <summary>
        /// Nullable text kept as assigned, with no parsing of its content.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String INS_RadialRef
        {
            get { return _INS_RadialRef; }
            set
            {
                {
                    ReportPropertyChanging("INS_RadialRef");
                    _INS_RadialRef = StructuralObject.SetValidValue(value, true, "INS_RadialRef");
                    ReportPropertyChanged("INS_RadialRef");
                }
            }
        }
        private global::System.String _INS_RadialRef;

        /// <summary>
        /// Nullable string, independent of INS_RadialRef.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String INS_AxialRef
        {
            get { return _INS_AxialRef; }
            set
            {
                {
                    ReportPropertyChanging("INS_AxialRef");
                    _INS_AxialRef = StructuralObject.SetValidValue(value, true, "INS_AxialRef");
                    ReportPropertyChanged("INS_AxialRef");
                }
            }
        }
        private global::System.String _INS_AxialRef;

        /// <summary>
        /// Nullable Int32 rather than Boolean. Any integer in range passes the setter.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> INS_ReverseSetup
        {
            get { return _INS_ReverseSetup; }
            set
            {
                {
                    ReportPropertyChanging("INS_ReverseSetup");
                    _INS_ReverseSetup = StructuralObject.SetValidValue(value, "INS_ReverseSetup");
                    ReportPropertyChanged("INS_ReverseSetup");
                }
            }
        }
        private Nullable<global::System.Int32> _INS_ReverseSetup;

        /// <summary>
        /// Free-text column with no trimming or length check. Very long text reaches the save
        /// unchanged, and only the store can reject it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String INS_Memo
        {
            get { return _INS_Memo; }
            set
            {
                {
                    ReportPropertyChanging("INS_Memo");
                    _INS_Memo = StructuralObject.SetValidValue(value, true, "INS_Memo");
                    ReportPropertyChanged("INS_Memo");
                }
            }
        }
        private global::System.String _INS_Memo;

        /// <summary>
        /// Nullable text. It is not filled automatically and holds only what a caller assigns.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String INS_SoftwareName
        {
            get { return _INS_SoftwareName; }
            set
            {
                {
                    ReportPropertyChanging("INS_SoftwareName");
                    _INS_SoftwareName = StructuralObject.SetValidValue(value, true, "INS_SoftwareName");
                    ReportPropertyChanged("INS_SoftwareName");
                }
            }
        }
        private global::System.String _INS_SoftwareName;

        /// <summary>
        /// Stored as text, so version ordering goes by characters: "10.1" sorts before "9.0".
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String INS_SoftwareVersion
        {
            get { return _INS_SoftwareVersion; }
            set
            {
                {
                    ReportPropertyChanging("INS_SoftwareVersion");
                    _INS_SoftwareVersion = StructuralObject.SetValidValue(value, true, "INS_SoftwareVersion");
                    ReportPropertyChanged("INS_SoftwareVersion");
                }
            }
        }
        private global::System.String _INS_SoftwareVersion;

        /// <summary>
        /// Nullable string column stored verbatim.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String INS_EndObject
        {
            get { return _INS_EndObject; }
            set
            {
                {
                    ReportPropertyChanging("INS_EndObject");
                    _INS_EndObject = StructuralObject.SetValidValue(value, true, "INS_EndObject");
                    ReportPropertyChanged("INS_EndObject");
                }
            }
        }
        private global::System.String _INS_EndObject;

        /// <summary>
        /// Nullable text. No rule ties it to INS_EndObject.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String INS_EndObjectType
        {
            get { return _INS_EndObjectType; }
            set
            {
                {
                    ReportPropertyChanging("INS_EndObjectType");
                    _INS_EndObjectType = StructuralObject.SetValidValue(value, true, "INS_EndObjectType");
                    ReportPropertyChanged("INS_EndObjectType");
                }
            }
        }
        private global::System.String _INS_EndObjectType;

        /// <summary>
        /// Nullable string, the first of the Geo_-prefixed columns. Each of them is a separate
        /// property with its own change notification.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String INS_Geo_ProcessDescription
        {
            get { return _INS_Geo_ProcessDescription; }
            set
            {
                {
                    ReportPropertyChanging("INS_Geo_ProcessDescription");
                    _INS_Geo_ProcessDescription = StructuralObject.SetValidValue(value, true, "INS_Geo_ProcessDescription");
                    ReportPropertyChanged("INS_Geo_ProcessDescription");
                }
            }
        }
        private global::System.String _INS_Geo_ProcessDescription;

        /// <summary>
        /// The only Int32 among the Geo_ columns; the others are strings.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> INS_Geo_ObjArt
        {
            get { return _INS_Geo_ObjArt; }
            set
            {
                {
                    ReportPropertyChanging("INS_Geo_ObjArt");
                    _INS_Geo_ObjArt = StructuralObject.SetValidValue(value, "INS_Geo_ObjArt");
                    ReportPropertyChanged("INS_Geo_ObjArt");
                }
            }
        }
        private Nullable<global::System.Int32> _INS_Geo_ObjArt;

        /// <summary>
        /// Nullable text, separate from the integer INS_Geo_ObjArt. The setters keep the two
        /// independent.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String INS_Geo_ObjectType
        {
            get { return _INS_Geo_ObjectType; }
            set
            {
                {
                    ReportPropertyChanging("INS_Geo_ObjectType");
                    _INS_Geo_ObjectType = StructuralObject.SetValidValue(value, true, "INS_Geo_ObjectType");
                    ReportPropertyChanged("INS_Geo_ObjectType");
                }
            }
        }
        private global::System.String _INS_Geo_ObjectType;

        /// <summary>
        /// Kept as a string, so a value such as "0.5" cannot be compared numerically in a query
        /// without conversion.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String INS_Geo_PositionAccuracy
        {
            get { return _INS_Geo_PositionAccuracy; }
            set
            {
                {
                    ReportPropertyChanging("INS_Geo_PositionAccuracy");
                    _INS_Geo_PositionAccuracy = StructuralObject.SetValidValue(value, true, "INS_Geo_PositionAccuracy");
                    ReportPropertyChanged("INS_Geo_PositionAccuracy");
                }
            }
        }
        private global::System.String _INS_Geo_PositionAccuracy;

        /// <summary>
        /// Nullable string like INS_Geo_PositionAccuracy, tracked separately.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String INS_Geo_HeightAccuracy
        {
            get { return _INS_Geo_HeightAccuracy; }
            set
            {
                {
                    ReportPropertyChanging("INS_Geo_HeightAccuracy");
                    _INS_Geo_HeightAccuracy = StructuralObject.SetValidValue(value, true, "INS_Geo_HeightAccuracy");
                    ReportPropertyChanged("INS_Geo_HeightAccuracy");
                }
            }
        }
        private global::System.String _INS_Geo_HeightAccuracy;

        /// <summary>
        /// Free text with null allowed, stored exactly as assigned.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String INS_Geo_Comment
        {
            get { return _INS_Geo_Comment; }
            set
            {
                {
                    ReportPropertyChanging("INS_Geo_Comment");
                    _INS_Geo_Comment = StructuralObject.SetValidValue(value, true, "INS_Geo_Comment");
                    ReportPropertyChanged("INS_Geo_Comment");
                }
            }
        }
        private global::System.String _INS_Geo_Comment;

        /// <summary>
        /// A matrix held as one string. The class neither parses it nor checks its element count.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String INS_TransformMatrix
        {
            get { return _INS_TransformMatrix; }
            set
            {
                {
                    ReportPropertyChanging("INS_TransformMatrix");
                    _INS_TransformMatrix = StructuralObject.SetValidValue(value, true, "INS_TransformMatrix");
                    ReportPropertyChanged("INS_TransformMatrix");
                }
            }
        }
        private global::System.String _INS_TransformMatrix;

        /// <summary>
        /// Shape held as a plain string rather than a spatial type, so the setter does not reject
        /// malformed text.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String INS_Shape_WKT
        {
            get { return _INS_Shape_WKT; }
            set
            {
                {
                    ReportPropertyChanging("INS_Shape_WKT");
                    _INS_Shape_WKT = StructuralObject.SetValidValue(value, true, "INS_Shape_WKT");
                    ReportPropertyChanged("INS_Shape_WKT");
                }
            }
        }
        private global::System.String _INS_Shape_WKT;

        /// <summary>
        /// First of ten nullable string columns, INS_Spare1 to INS_Spare10. Each behaves
        /// identically, storing any text or null as assigned.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String INS_Spare1
        {
            get { return _INS_Spare1; }
            set
            {
                {
                    ReportPropertyChanging("INS_Spare1");
                    _INS_Spare1 = StructuralObject.SetValidValue(value, true, "INS_Spare1");
                    ReportPropertyChanged("INS_Spare1");
                }
            }
        }
        private global::System.String _INS_Spare1;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String INS_Spare2
        {
            get { return _INS_Spare2; }
            set
            {
                {
                    ReportPropertyChanging("INS_Spare2");
                    _INS_Spare2 = StructuralObject.SetValidValue(value, true, "INS_Spare2");
                    ReportPropertyChanged("INS_Spare2");
                }
            }
        }
        private global::System.String _INS_Spare2;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String INS_Spare3
        {
            get { return _INS_Spare3; }
            set
            {
                {
                    ReportPropertyChanging("INS_Spare3");
                    _INS_Spare3 = StructuralObject.SetValidValue(value, true, "INS_Spare3");
                    ReportPropertyChanged("INS_Spare3");
                }
            }
        }
        private global::System.String _INS_Spare3;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String INS_Spare4
        {
            get { return _INS_Spare4; }
            set
            {
                {
                    ReportPropertyChanging("INS_Spare4");
                    _INS_Spare4 = StructuralObject.SetValidValue(value, true, "INS_Spare4");
                    ReportPropertyChanged("INS_Spare4");
                }
            }
        }
        private global::System.String _INS_Spare4;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String INS_Spare5
        {
            get { return _INS_Spare5; }
            set
            {
                {
                    ReportPropertyChanging("INS_Spare5");
                    _INS_Spare5 = StructuralObject.SetValidValue(value, true, "INS_Spare5");
                    ReportPropertyChanged("INS_Spare5");
                }
            }
        }
        private global::System.String _INS_Spare5;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String INS_Spare6
        {
            get { return _INS_Spare6; }
            set
            {
                {
                    ReportPropertyChanging("INS_Spare6");
                    _INS_Spare6 = StructuralObject.SetValidValue(value, true, "INS_Spare6");
                    ReportPropertyChanged("INS_Spare6");
                }
            }
        }
        private global::System.String _INS_Spare6;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String INS_Spare7
        {
            get { return _INS_Spare7; }
            set
            {
                {
                    ReportPropertyChanging("INS_Spare7");
                    _INS_Spare7 = StructuralObject.SetValidValue(value, true, "INS_Spare7");
                    ReportPropertyChanged("INS_Spare7");
                }
            }
        }
        private global::System.String _INS_Spare7;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String INS_Spare8
        {
            get { return _INS_Spare8; }
            set
            {
                {
                    ReportPropertyChanging("INS_Spare8");
                    _INS_Spare8 = StructuralObject.SetValidValue(value, true, "INS_Spare8");
                    ReportPropertyChanged("INS_Spare8");
                }
            }
        }
        private global::System.String _INS_Spare8;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String INS_Spare9
        {
            get { return _INS_Spare9; }
            set
            {
                {
                    ReportPropertyChanging("INS_Spare9");
                    _INS_Spare9 = StructuralObject.SetValidValue(value, true, "INS_Spare9");
                    ReportPropertyChanged("INS_Spare9");
                }
            }
        }
        private global::System.String _INS_Spare9;

        /// <summary>
        /// Last of the string spare columns. The spare columns that follow switch to DateTime and
        /// then decimal types.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String INS_Spare10
        {
            get { return _INS_Spare10; }
            set
            {
                {
                    ReportPropertyChanging("INS_Spare10");
                    _INS_Spare10 = StructuralObject.SetValidValue(value, true, "INS_Spare10");
                    ReportPropertyChanged("INS_Spare10");
                }
            }
        }
        private global::System.String _INS_Spare10;

        /// <summary>
        /// INS_Spare11 to INS_Spare13 are nullable DateTime, so text cannot be stored in them; an
        /// assignment needs a DateTime or null.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> INS_Spare11
        {
            get { return _INS_Spare11; }
            set
            {
                {
                    ReportPropertyChanging("INS_Spare11");
                    _INS_Spare11 = StructuralObject.SetValidValue(value, "INS_Spare11");
                    ReportPropertyChanged("INS_Spare11");
                }
            }
        }
        private Nullable<global::System.DateTime> _INS_Spare11;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> INS_Spare12
        {
            get { return _INS_Spare12; }
            set
            {
                {
                    ReportPropertyChanging("INS_Spare12");
                    _INS_Spare12 = StructuralObject.SetValidValue(value, "INS_Spare12");
                    ReportPropertyChanged("INS_Spare12");
                }
            }
        }
        private Nullable<global::System.DateTime> _INS_Spare12;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> INS_Spare13
        {
            get { return _INS_Spare13; }
            set
            {
                {
                    ReportPropertyChanging("INS_Spare13");
                    _INS_Spare13 = StructuralObject.SetValidValue(value, "INS_Spare13");
                    ReportPropertyChanged("INS_Spare13");
                }
            }
        }
        private Nullable<global::System.DateTime> _INS_Spare13;

        /// <summary>
        /// INS_Spare14 to INS_Spare16 are nullable decimals, stored unrounded as assigned.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> INS_Spare14
        {
            get { return _INS_Spare14; }
            set
            {
                {
                    ReportPropertyChanging("INS_Spare14");
                    _INS_Spare14 = StructuralObject.SetValidValue(value, "INS_Spare14");
                    ReportPropertyChanged("INS_Spare14");
                }
            }
        }
        private Nullable<global::System.Decimal> _INS_Spare14;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> INS_Spare15
        {
            get { return _INS_Spare15; }
            set
            {
                {
                    ReportPropertyChanging("INS_Spare15");
                    _INS_Spare15 = StructuralObject.SetValidValue(value, "INS_Spare15");
                    ReportPropertyChanged("INS_Spare15");
                }
            }
        }
        private Nullable<global::System.Decimal> _INS_Spare15;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> INS_Spare16
        {
            get { return _INS_Spare16; }
            set
            {
                {
                    ReportPropertyChanging("INS_Spare16");
                    _INS_Spare16 = StructuralObject.SetValidValue(value, "INS_Spare16");
                    ReportPropertyChanged("INS_Spare16");
                }
            }
        }
        private Nullable<global::System.Decimal> _INS_Spare16;

        /// <summary>
        /// Nullable text, separate from INS_MaterialBST and INS_MaterialOrigin. None of the three
        /// setters updates another.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String INS_Material
        {
            get { return _INS_Material; }
            set
            {
                {
                    ReportPropertyChanging("INS_Material");
                    _INS_Material = StructuralObject.SetValidValue(value, true, "INS_Material");
                    ReportPropertyChanged("INS_Material");
                }
            }
        }
        private global::System.String _INS_Material;

        /// <summary>
        /// Nullable text, distinct from INS_Shape_WKT and from the integer INS_ShapeOrigin.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String INS_Shape
        {
            get { return _INS_Shape; }
            set
            {
                {
                    ReportPropertyChanging("INS_Shape");
                    _INS_Shape = StructuralObject.SetValidValue(value, true, "INS_Shape");
                    ReportPropertyChanged("INS_Shape");
                }
            }
        }
        private global::System.String _INS_Shape;

        /// <summary>
        /// Nullable decimal. No relation to INS_Size2 or INS_Height is enforced, so any
        /// combination, including nulls, is stored.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> INS_Size1
        {
            get { return _INS_Size1; }
            set
            {
                {
                    ReportPropertyChanging("INS_Size1");
                    _INS_Size1 = StructuralObject.SetValidValue(value, "INS_Size1");
                    ReportPropertyChanged("INS_Size1");
                }
            }
        }
        private Nullable<global::System.Decimal> _INS_Size1;

        /// <summary>
        /// Nullable decimal. Null here while INS_Size1 has a value is accepted.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> INS_Size2
        {
            get { return _INS_Size2; }
            set
            {
                {
                    ReportPropertyChanging("INS_Size2");
                    _INS_Size2 = StructuralObject.SetValidValue(value, "INS_Size2");
                    ReportPropertyChanged("INS_Size2");
                }
            }
        }
        private Nullable<global::System.Decimal> _INS_Size2;

        /// <summary>
        /// Nullable decimal, independent of INS_HeightDiff.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> INS_Height
        {
            get { return _INS_Height; }
            set
            {
                {
                    ReportPropertyChanging("INS_Height");
                    _INS_Height = StructuralObject.SetValidValue(value, "INS_Height");
                    ReportPropertyChanged("INS_Height");
                }
            }
        }
        private Nullable<global::System.Decimal> _INS_Height;

        /// <summary>
        /// Text column, whereas INS_Size1 and INS_Size2 are decimal. The setter does not parse
        /// numbers out of it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String INS_DimBST
        {
            get { return _INS_DimBST; }
            set
            {
                {
                    ReportPropertyChanging("INS_DimBST");
                    _INS_DimBST = StructuralObject.SetValidValue(value, true, "INS_DimBST");
                    ReportPropertyChanged("INS_DimBST");
                }
            }
        }
        private global::System.String _INS_DimBST;

        /// <summary>
        /// Nullable string, stored verbatim and separate from INS_Material.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String INS_MaterialBST
        {
            get { return _INS_MaterialBST; }
            set
            {
                {
                    ReportPropertyChanging("INS_MaterialBST");
                    _INS_MaterialBST = StructuralObject.SetValidValue(value, true, "INS_MaterialBST");
                    ReportPropertyChanged("INS_MaterialBST");
                }
            }
        }
        private global::System.String _INS_MaterialBST;

        /// <summary>
        /// Nullable Guid with no navigation property. Unlike the SECMES child collection, EF does
        /// not resolve this single value.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> INS_Measurement_REF
        {
            get { return _INS_Measurement_REF; }
            set
            {
                {
                    ReportPropertyChanging("INS_Measurement_REF");
                    _INS_Measurement_REF = StructuralObject.SetValidValue(value, "INS_Measurement_REF");
                    ReportPropertyChanged("INS_Measurement_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _INS_Measurement_REF;

        /// <summary>
        /// Text rather than a Guid reference, so it is linked to no identifier such as
        /// INS_Operator_REF.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String INS_ReviewedBy
        {
            get { return _INS_ReviewedBy; }
            set
            {
                {
                    ReportPropertyChanging("INS_ReviewedBy");
                    _INS_ReviewedBy = StructuralObject.SetValidValue(value, true, "INS_ReviewedBy");
                    ReportPropertyChanged("INS_ReviewedBy");
                }
            }
        }
        private global::System.String _INS_ReviewedBy;

        /// <summary>
        /// Stored as text, so leading zeros and letters are preserved.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String INS_ReviewerCertificateNumber
        {
            get { return _INS_ReviewerCertificateNumber; }
            set
            {
                {
                    ReportPropertyChanging("INS_ReviewerCertificateNumber");
                    _INS_ReviewerCertificateNumber = StructuralObject.SetValidValue(value, true, "INS_ReviewerCertificateNumber");
                    ReportPropertyChanged("INS_ReviewerCertificateNumber");
                }
            }
        }
        private global::System.String _INS_ReviewerCertificateNumber;

        /// <summary>
        /// Text, not numeric, so comparisons on it go by characters.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String INS_ConsequenceOfFailure
        {
            get { return _INS_ConsequenceOfFailure; }
            set
            {
                {
                    ReportPropertyChanging("INS_ConsequenceOfFailure");
                    _INS_ConsequenceOfFailure = StructuralObject.SetValidValue(value, true, "INS_ConsequenceOfFailure");
                    ReportPropertyChanged("INS_ConsequenceOfFailure");
                }
            }
        }
        private global::System.String _INS_ConsequenceOfFailure;

        /// <summary>
        /// Nullable string column. Any value is accepted.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String INS_Sat
        {
            get { return _INS_Sat; }
            set
            {
                {
                    ReportPropertyChanging("INS_Sat");
                    _INS_Sat = StructuralObject.SetValidValue(value, true, "INS_Sat");
                    ReportPropertyChanged("INS_Sat");
                }
            }
        }
        private global::System.String _INS_Sat;

        /// <summary>
        /// Nullable text. The class keeps no rule between it and INS_Sat.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String INS_SatInUse
        {
            get { return _INS_SatInUse; }
            set
            {
                {
                    ReportPropertyChanging("INS_SatInUse");
                    _INS_SatInUse = StructuralObject.SetValidValue(value, true, "INS_SatInUse");
                    ReportPropertyChanged("INS_SatInUse");
                }
            }
        }
        private global::System.String _INS_SatInUse;

        /// <summary>
        /// Stored as text, so "01" and "1" are different values.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String INS_SatNo
        {
            get { return _INS_SatNo; }
            set
            {
                {
                    ReportPropertyChanging("INS_SatNo");
                    _INS_SatNo = StructuralObject.SetValidValue(value, true, "INS_SatNo");
                    ReportPropertyChanged("INS_SatNo");
                }
            }
        }
        private global::System.String _INS_SatNo;

        /// <summary>
        /// Nullable string, separate from INS_Rehab and INS_LastRepaired.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String INS_Repair
        {
            get { return _INS_Repair; }
            set
            {
                {
                    ReportPropertyChanging("INS_Repair");
                    _INS_Repair = StructuralObject.SetValidValue(value, true, "INS_Repair");
                    ReportPropertyChanged("INS_Repair");
                }
            }
        }
        private global::System.String _INS_Repair;

        /// <summary>
        /// Nullable text column stored as given.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String INS_Documentation
        {
            get { return _INS_Documentation; }
            set
            {
                {
                    ReportPropertyChanging("INS_Documentation");
                    _INS_Documentation = StructuralObject.SetValidValue(value, true, "INS_Documentation");
                    ReportPropertyChanged("INS_Documentation");
                }
            }
        }
        private global::System.String _INS_Documentation;

        /// <summary>
        /// Nullable DateTime that is not stamped when INS_ReviewedBy changes.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> INS_ReviewDate
        {
            get { return _INS_ReviewDate; }
            set
            {
                {
                    ReportPropertyChanging("INS_ReviewDate");
                    _INS_ReviewDate = StructuralObject.SetValidValue(value, "INS_ReviewDate");
                    ReportPropertyChanged("INS_ReviewDate");
                }
            }
        }
        private Nullable<global::System.DateTime> _INS_ReviewDate;

        /// <summary>
        /// A year as Int32, separate from INS_StartDate. Setting the date does not update the year,
        /// so the two can name different years.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> INS_StartYear
        {
            get { return _INS_StartYear; }
            set
            {
                {
                    ReportPropertyChanging("INS_StartYear");
                    _INS_StartYear = StructuralObject.SetValidValue(value, "INS_StartYear");
                    ReportPropertyChanged("INS_StartYear");
                }
            }
        }
        private Nullable<global::System.Int32> _INS_StartYear;

        /// <summary>
        /// Text, not a reference to a PROJECT entity. No navigation property links it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String INS_ProjectNo
        {
            get { return _INS_ProjectNo; }
            set
            {
                {
                    ReportPropertyChanging("INS_ProjectNo");
                    _INS_ProjectNo = StructuralObject.SetValidValue(value, true, "INS_ProjectNo");
                    ReportPropertyChanged("INS_ProjectNo");
                }
            }
        }
        private global::System.String _INS_ProjectNo;

        /// <summary>
        /// Nullable string column kept verbatim.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String INS_ConstructionNo
        {
            get { return _INS_ConstructionNo; }
            set
            {
                {
                    ReportPropertyChanging("INS_ConstructionNo");
                    _INS_ConstructionNo = StructuralObject.SetValidValue(value, true, "INS_ConstructionNo");
                    ReportPropertyChanged("INS_ConstructionNo");
                }
            }
        }
        private global::System.String _INS_ConstructionNo;

        /// <summary>
        /// Text, so numeric-looking values sort by characters.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String INS_GroupNo
        {
            get { return _INS_GroupNo; }
            set
            {
                {
                    ReportPropertyChanging("INS_GroupNo");
                    _INS_GroupNo = StructuralObject.SetValidValue(value, true, "INS_GroupNo");
                    ReportPropertyChanged("INS_GroupNo");
                }
            }
        }
        private global::System.String _INS_GroupNo;

        /// <summary>
        /// Nullable string. No lookup is applied.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String INS_Municipality
        {
            get { return _INS_Municipality; }
            set
            {
                {
                    ReportPropertyChanging("INS_Municipality");
                    _INS_Municipality = StructuralObject.SetValidValue(value, true, "INS_Municipality");
                    ReportPropertyChanged("INS_Municipality");
                }
            }
        }
        private global::System.String _INS_Municipality;

        /// <summary>
        /// Text stored on the inspection itself. It is not read from or written to the related
        /// SECTION.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String INS_SectionType
        {
            get { return _INS_SectionType; }
            set
            {
                {
                    ReportPropertyChanging("INS_SectionType");
                    _INS_SectionType = StructuralObject.SetValidValue(value, true, "INS_SectionType");
                    ReportPropertyChanged("INS_SectionType");
                }
            }
        }
        private global::System.String _INS_SectionType;

        /// <summary>
        /// Nullable string, independent of INS_OrderType.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String INS_OrderNumber
        {
            get { return _INS_OrderNumber; }
            set
            {
                {
                    ReportPropertyChanging("INS_OrderNumber");
                    _INS_OrderNumber = StructuralObject.SetValidValue(value, true, "INS_OrderNumber");
                    ReportPropertyChanged("INS_OrderNumber");
                }
            }
        }
        private global::System.String _INS_OrderNumber;

        /// <summary>
        /// Nullable text column, tracked and saved on its own.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String INS_OrderType
        {
            get { return _INS_OrderType; }
            set
            {
                {
                    ReportPropertyChanging("INS_OrderType");
                    _INS_OrderType = StructuralObject.SetValidValue(value, true, "INS_OrderType");
                    ReportPropertyChanged("INS_OrderType");
                }
            }
        }
        private global::System.String _INS_OrderType;

        /// <summary>
        /// Text counterpart to the Guid INS_Present_REF. The setters keep no link, so the two can
        /// disagree.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String INS_Present
        {
            get { return _INS_Present; }
            set
            {
                {
                    ReportPropertyChanging("INS_Present");
                    _INS_Present = StructuralObject.SetValidValue(value, true, "INS_Present");
                    ReportPropertyChanged("INS_Present");
                }
            }
        }
        private global::System.String _INS_Present;

        /// <summary>
        /// Nullable string, separate from INS_Type.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String INS_SurveyType
        {
            get { return _INS_SurveyType; }
            set
            {
                {
                    ReportPropertyChanging("INS_SurveyType");
                    _INS_SurveyType = StructuralObject.SetValidValue(value, true, "INS_SurveyType");
                    ReportPropertyChanged("INS_SurveyType");
                }
            }
        }
        private global::System.String _INS_SurveyType;

        /// <summary>
        /// Nullable text with no allowed-value check.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String INS_Difficulty
        {
            get { return _INS_Difficulty; }
            set
            {
                {
                    ReportPropertyChanging("INS_Difficulty");
                    _INS_Difficulty = StructuralObject.SetValidValue(value, true, "INS_Difficulty");
                    ReportPropertyChanged("INS_Difficulty");
                }
            }
        }
        private global::System.String _INS_Difficulty;

        /// <summary>
        /// Nullable string column stored as assigned.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String INS_Usage
        {
            get { return _INS_Usage; }
            set
            {
                {
                    ReportPropertyChanging("INS_Usage");
                    _INS_Usage = StructuralObject.SetValidValue(value, true, "INS_Usage");
                    ReportPropertyChanged("INS_Usage");
                }
            }
        }
        private global::System.String _INS_Usage;

        /// <summary>
        /// Status kept as text. No transitions between values are enforced, so any string can
        /// replace any other.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String INS_GAEBStatus
        {
            get { return _INS_GAEBStatus; }
            set
            {
                {
                    ReportPropertyChanging("INS_GAEBStatus");
                    _INS_GAEBStatus = StructuralObject.SetValidValue(value, true, "INS_GAEBStatus");
                    ReportPropertyChanged("INS_GAEBStatus");
                }
            }
        }
        private global::System.String _INS_GAEBStatus;

        /// <summary>
        /// Nullable text, independent of INS_GAEBStatus and INS_WORKStatus.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String INS_MERGEStatus
        {
            get { return _INS_MERGEStatus; }
            set
            {
                {
                    ReportPropertyChanging("INS_MERGEStatus");
                    _INS_MERGEStatus = StructuralObject.SetValidValue(value, true, "INS_MERGEStatus");
                    ReportPropertyChanged("INS_MERGEStatus");
                }
            }
        }
        private global::System.String _INS_MERGEStatus;

        /// <summary>
        /// Nullable string. Like the other two status columns, it is tied to neither INS_State nor
        /// INS_ProcessingState.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String INS_WORKStatus
        {
            get { return _INS_WORKStatus; }
            set
            {
                {
                    ReportPropertyChanging("INS_WORKStatus");
                    _INS_WORKStatus = StructuralObject.SetValidValue(value, true, "INS_WORKStatus");
                    ReportPropertyChanged("INS_WORKStatus");
                }
            }
        }
        private global::System.String _INS_WORKStatus;

        /// <summary>
        /// Nullable DateTime, independent of INS_CleanedDate. Setting one leaves the other
        /// unchanged.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> INS_LastCleaned
        {
            get { return _INS_LastCleaned; }
            set
            {
                {
                    ReportPropertyChanging("INS_LastCleaned");
                    _INS_LastCleaned = StructuralObject.SetValidValue(value, "INS_LastCleaned");
                    ReportPropertyChanged("INS_LastCleaned");
                }
            }
        }
        private Nullable<global::System.DateTime> _INS_LastCleaned;

        /// <summary>
        /// Nullable DateTime, not derived from INS_RehabDate.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> INS_LastRepaired
        {
            get { return _INS_LastRepaired; }
            set
            {
                {
                    ReportPropertyChanging("INS_LastRepaired");
                    _INS_LastRepaired = StructuralObject.SetValidValue(value, "INS_LastRepaired");
                    ReportPropertyChanged("INS_LastRepaired");
                }
            }
        }
        private Nullable<global::System.DateTime> _INS_LastRepaired;

        /// <summary>
        /// Nullable text column stored verbatim.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String INS_DataSource
        {
            get { return _INS_DataSource; }
            set
            {
                {
                    ReportPropertyChanging("INS_DataSource");
                    _INS_DataSource = StructuralObject.SetValidValue(value, true, "INS_DataSource");
                    ReportPropertyChanged("INS_DataSource");
                }
            }
        }
        private global::System.String _INS_DataSource;

        /// <summary>
        /// Nullable string stored as given.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String INS_SurfaceCondition
        {
            get { return _INS_SurfaceCondition; }
            set
            {
                {
                    ReportPropertyChanging("INS_SurfaceCondition");
                    _INS_SurfaceCondition = StructuralObject.SetValidValue(value, true, "INS_SurfaceCondition");
                    ReportPropertyChanged("INS_SurfaceCondition");
                }
            }
        }
        private global::System.String _INS_SurfaceCondition;

        /// <summary>
        /// Text rather than Boolean, so "yes", "Y" and "1" are three different stored values.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String INS_RequiresAttention
        {
            get { return _INS_RequiresAttention; }
            set
            {
                {
                    ReportPropertyChanging("INS_RequiresAttention");
                    _INS_RequiresAttention = StructuralObject.SetValidValue(value, true, "INS_RequiresAttention");
                    ReportPropertyChanged("INS_RequiresAttention");
                }
            }
        }
        private global::System.String _INS_RequiresAttention;

        /// <summary>
        /// Nullable Int32 count. No sum rule with INS_JointsPassed and INS_JointsFailed is checked,
        /// so 4 tested with 5 passed and 3 failed is accepted.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> INS_JointsTested
        {
            get { return _INS_JointsTested; }
            set
            {
                {
                    ReportPropertyChanging("INS_JointsTested");
                    _INS_JointsTested = StructuralObject.SetValidValue(value, "INS_JointsTested");
                    ReportPropertyChanged("INS_JointsTested");
                }
            }
        }
        private Nullable<global::System.Int32> _INS_JointsTested;

        /// <summary>
        /// Nullable Int32. Negative values are not rejected.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> INS_JointsPassed
        {
            get { return _INS_JointsPassed; }
            set
            {
                {
                    ReportPropertyChanging("INS_JointsPassed");
                    _INS_JointsPassed = StructuralObject.SetValidValue(value, "INS_JointsPassed");
                    ReportPropertyChanged("INS_JointsPassed");
                }
            }
        }
        private Nullable<global::System.Int32> _INS_JointsPassed;

        /// <summary>
        /// Nullable Int32, set independently of the other joint counts.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> INS_JointsFailed
        {
            get { return _INS_JointsFailed; }
            set
            {
                {
                    ReportPropertyChanging("INS_JointsFailed");
                    _INS_JointsFailed = StructuralObject.SetValidValue(value, "INS_JointsFailed");
                    ReportPropertyChanged("INS_JointsFailed");
                }
            }
        }
        private Nullable<global::System.Int32> _INS_JointsFailed;

        /// <summary>
        /// Nullable decimal. No unit conversion is applied, whatever INS_IsImperial holds.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> INS_TotalGallonsUsed
        {
            get { return _INS_TotalGallonsUsed; }
            set
            {
                {
                    ReportPropertyChanging("INS_TotalGallonsUsed");
                    _INS_TotalGallonsUsed = StructuralObject.SetValidValue(value, "INS_TotalGallonsUsed");
                    ReportPropertyChanged("INS_TotalGallonsUsed");
                }
            }
        }
        private Nullable<global::System.Decimal> _INS_TotalGallonsUsed;

        /// <summary>
        /// Nullable decimal, not compared with INS_HighestGrade.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> INS_StructuralManualGrade
        {
            get { return _INS_StructuralManualGrade; }
            set
            {
                {
                    ReportPropertyChanging("INS_StructuralManualGrade");
                    _INS_StructuralManualGrade = StructuralObject.SetValidValue(value, "INS_StructuralManualGrade");
                    ReportPropertyChanged("INS_StructuralManualGrade");
                }
            }
        }
        private Nullable<global::System.Decimal> _INS_StructuralManualGrade;

        /// <summary>
        /// Nullable decimal, independent of INS_StructuralManualGrade.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> INS_ServiceManualGrade
        {
            get { return _INS_ServiceManualGrade; }
            set
            {
                {
                    ReportPropertyChanging("INS_ServiceManualGrade");
                    _INS_ServiceManualGrade = StructuralObject.SetValidValue(value, "INS_ServiceManualGrade");
                    ReportPropertyChanged("INS_ServiceManualGrade");
                }
            }
        }
        private Nullable<global::System.Decimal> _INS_ServiceManualGrade;

        /// <summary>
        /// Nullable text column with no validation.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String INS_OtherSource
        {
            get { return _INS_OtherSource; }
            set
            {
                {
                    ReportPropertyChanging("INS_OtherSource");
                    _INS_OtherSource = StructuralObject.SetValidValue(value, true, "INS_OtherSource");
                    ReportPropertyChanged("INS_OtherSource");
                }
            }
        }
        private global::System.String _INS_OtherSource;

        /// <summary>
        /// Nullable string. Its value drives neither INS_LiningType, INS_LiningMaterial nor
        /// INS_LiningSelfSupporting.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String INS_Lining
        {
            get { return _INS_Lining; }
            set
            {
                {
                    ReportPropertyChanging("INS_Lining");
                    _INS_Lining = StructuralObject.SetValidValue(value, true, "INS_Lining");
                    ReportPropertyChanged("INS_Lining");
                }
            }
        }
        private global::System.String _INS_Lining;

        /// <summary>
        /// Nullable text. Setting it leaves INS_Lining unchanged.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String INS_LiningType
        {
            get { return _INS_LiningType; }
            set
            {
                {
                    ReportPropertyChanging("INS_LiningType");
                    _INS_LiningType = StructuralObject.SetValidValue(value, true, "INS_LiningType");
                    ReportPropertyChanged("INS_LiningType");
                }
            }
        }
        private global::System.String _INS_LiningType;

        /// <summary>
        /// Nullable string, separate from INS_Material and INS_MaterialBST.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String INS_LiningMaterial
        {
            get { return _INS_LiningMaterial; }
            set
            {
                {
                    ReportPropertyChanging("INS_LiningMaterial");
                    _INS_LiningMaterial = StructuralObject.SetValidValue(value, true, "INS_LiningMaterial");
                    ReportPropertyChanged("INS_LiningMaterial");
                }
            }
        }
        private global::System.String _INS_LiningMaterial;

        /// <summary>
        /// Nullable Boolean. Null means no value was set and is not the same as false.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> INS_LiningSelfSupporting
        {
            get { return _INS_LiningSelfSupporting; }
            set
            {
                {
                    ReportPropertyChanging("INS_LiningSelfSupporting");
                    _INS_LiningSelfSupporting = StructuralObject.SetValidValue(value, "INS_LiningSelfSupporting");
                    ReportPropertyChanged("INS_LiningSelfSupporting");
                }
            }
        }
        private Nullable<global::System.Boolean> _INS_LiningSelfSupporting;

        /// <summary>
        /// Despite the _REF suffix this is a string, not a Guid, so it can hold identifiers in any
        /// textual form.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String INS_Foreign_REF
        {
            get { return _INS_Foreign_REF; }
            set
            {
                {
                    ReportPropertyChanging("INS_Foreign_REF");
                    _INS_Foreign_REF = StructuralObject.SetValidValue(value, true, "INS_Foreign_REF");
                    ReportPropertyChanged("INS_Foreign_REF");
                }
            }
        }
        private global::System.String _INS_Foreign_REF;

        /// <summary>
        /// Nullable Int32. The class attaches no meaning to particular values.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> INS_ImpExpCtrl
        {
            get { return _INS_ImpExpCtrl; }
            set
            {
                {
                    ReportPropertyChanging("INS_ImpExpCtrl");
                    _INS_ImpExpCtrl = StructuralObject.SetValidValue(value, "INS_ImpExpCtrl");
                    ReportPropertyChanged("INS_ImpExpCtrl");
                }
            }
        }
        private Nullable<global::System.Int32> _INS_ImpExpCtrl;

        /// <summary>
        /// Nullable Int32. No uniqueness among inspections is enforced here, so two rows can share
        /// a value.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> INS_SortOrder
        {
            get { return _INS_SortOrder; }
            set
            {
                {
                    ReportPropertyChanging("INS_SortOrder");
                    _INS_SortOrder = StructuralObject.SetValidValue(value, "INS_SortOrder");
                    ReportPropertyChanged("INS_SortOrder");
                }
            }
        }
        private Nullable<global::System.Int32> _INS_SortOrder;

        /// <summary>
        /// Nullable decimal, stored as given with no interpretation in the class.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> INS_SysData
        {
            get { return _INS_SysData; }
            set
            {
                {
                    ReportPropertyChanging("INS_SysData");
                    _INS_SysData = StructuralObject.SetValidValue(value, "INS_SysData");
                    ReportPropertyChanged("INS_SysData");
                }
            }
        }
        private Nullable<global::System.Decimal> _INS_SysData;

        /// <summary>
        /// Nullable DateTime rather than a flag. Setting it changes only this column; the entity
        /// stays in the context and appears in query results unless a query filters on it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> INS_Deleted
        {
            get { return _INS_Deleted; }
            set
            {
                {
                    ReportPropertyChanging("INS_Deleted");
                    _INS_Deleted = StructuralObject.SetValidValue(value, "INS_Deleted");
                    ReportPropertyChanged("INS_Deleted");
                }
            }
        }
        private Nullable<global::System.DateTime> _INS_Deleted;

        /// <summary>
        /// Nullable DateTime assigned like any other column. The setter does not fill in the
        /// current time.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> INS_TimeStamp
        {
            get { return _INS_TimeStamp; }
            set
            {
                {
                    ReportPropertyChanging("INS_TimeStamp");
                    _INS_TimeStamp = StructuralObject.SetValidValue(value, "INS_TimeStamp");
                    ReportPropertyChanged("INS_TimeStamp");
                }
            }
        }
        private Nullable<global::System.DateTime> _INS_TimeStamp;

        /// <summary>
        /// The second Int64 column. A value like 5000000000, above the Int32 maximum of 2147483647,
        /// fits here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int64> INS_Condition
        {
            get { return _INS_Condition; }
            set
            {
                {
                    ReportPropertyChanging("INS_Condition");
                    _INS_Condition = StructuralObject.SetValidValue(value, "INS_Condition");
                    ReportPropertyChanged("INS_Condition");
                }
            }
        }
        private Nullable<global::System.Int64> _INS_Condition;

        /// <summary>
        /// Kept as text. The class holds no comparison logic for it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String INS_ValvaRiaVersion
        {
            get { return _INS_ValvaRiaVersion; }
            set
            {
                {
                    ReportPropertyChanging("INS_ValvaRiaVersion");
                    _INS_ValvaRiaVersion = StructuralObject.SetValidValue(value, true, "INS_ValvaRiaVersion");
                    ReportPropertyChanged("INS_ValvaRiaVersion");
                }
            }
        }
        private global::System.String _INS_ValvaRiaVersion;

        /// <summary>
        /// Nullable string, the last scalar property before the relationship properties.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String INS_TextGenerator
        {
            get { return _INS_TextGenerator; }
            set
            {
                {
                    ReportPropertyChanging("INS_TextGenerator");
                    _INS_TextGenerator = StructuralObject.SetValidValue(value, true, "INS_TextGenerator");
                    ReportPropertyChanged("INS_TextGenerator");
                }
            }
        }
        private global::System.String _INS_TextGenerator;

        /// <summary>
        /// Optional JOB navigation. Reading it returns null when no JOB is related or the related
        /// JOB has not been loaded, unless the context lazy-loads.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCUSERModel", "FK_SECINSP_JOB", "JOB")]
        public JOB JOB
        {
            // Each access asks the relationship manager for the reference by association name and
            // role. Both strings must match the model's relationship declaration, or EF throws.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<JOB>("WCUSERModel.FK_SECINSP_JOB", "JOB").Value; }
            // Setting Value relates this inspection to the given JOB, or removes the relationship
            // when null is assigned.
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<JOB>("WCUSERModel.FK_SECINSP_JOB", "JOB").Value = value; }
        }

        /// <summary>
        /// Browsable(false) hides the raw reference from property grids. Callers use it for Load(),
        /// IsLoaded, or to set the related key without loading the JOB.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<JOB> JOBReference
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<JOB>("WCUSERModel.FK_SECINSP_JOB", "JOB"); }
            set
            {
                // Null is ignored. A non-null EntityReference is taken over through
                // InitializeRelatedReference, which EF refuses once this entity is attached to a
                // context.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<JOB>("WCUSERModel.FK_SECINSP_JOB", "JOB", value);
                }
            }
        }

        /// <summary>
        /// SECTION navigation, resolved through the relationship manager like JOB. INS_Section_FK,
        /// unlike INS_Job_FK, is declared non-nullable.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCUSERModel", "FK_SECINSP_SECTION", "SECTION")]
        public SECTION SECTION
        {
            // Reads Value of the EntityReference. An unloaded reference yields null rather than
            // triggering a query, unless lazy loading is on.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<SECTION>("WCUSERModel.FK_SECINSP_SECTION", "SECTION").Value; }
            // The assignment goes through the reference, so the state manager records the
            // relationship change. Assigning a SECTION attached to another context makes EF throw.
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<SECTION>("WCUSERModel.FK_SECINSP_SECTION", "SECTION").Value = value; }
        }

        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<SECTION> SECTIONReference
        {
            // Returns the same EntityReference the SECTION property reads from, so calling Load()
            // on it fills SECTION.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<SECTION>("WCUSERModel.FK_SECINSP_SECTION", "SECTION"); }
            set
            {
                // Skips null; otherwise hands the reference to InitializeRelatedReference under
                // the FK_SECINSP_SECTION association.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<SECTION>("WCUSERModel.FK_SECINSP_SECTION", "SECTION", value);
                }
            }
        }

        /// <summary>
        /// Child collection. The getter returns an EntityCollection that stays empty until it is
        /// loaded by Load(), by Include in a query, or by lazy loading.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCUSERModel", "FK_SECINSP_MD_MD_Object_FK", "SECINSP_MD")]
        public EntityCollection<SECINSP_MD> SECINSP_MD
        {
            // Each call returns the relationship manager's collection for this association and
            // role, not a new list, so items added to it relate to this inspection.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<SECINSP_MD>("WCUSERModel.FK_SECINSP_MD_MD_Object_FK", "SECINSP_MD"); }
            set
            {
                // A null assignment leaves the existing collection in place. A non-null one is
                // wired in with InitializeRelatedCollection, which EF refuses once this entity is
                // attached to a context.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<SECINSP_MD>("WCUSERModel.FK_SECINSP_MD_MD_Object_FK", "SECINSP_MD", value);
                }
            }
        }

        /// <summary>
        /// SECMES children. Add relates a SECMES to this inspection in the state manager and Remove
        /// breaks that relationship; neither writes to the store until SaveChanges.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCUSERModel", "FK_SECMES_SECINSP", "SECMES")]
        public EntityCollection<SECMES> SECMES
        {
            // Looked up by association name "FK_SECMES_SECINSP" and role "SECMES". A typo in
            // either string fails only at run time.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<SECMES>("WCUSERModel.FK_SECMES_SECINSP", "SECMES"); }
            set
            {
                // A null assignment is ignored; a non-null collection is initialised through
                // InitializeRelatedCollection under the same association.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<SECMES>("WCUSERModel.FK_SECMES_SECINSP", "SECMES", value);
                }
            }
        }

        /// <summary>
        /// SECOBS children. Count reflects only what has been loaded or added in this context, not
        /// the number of rows stored.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCUSERModel", "FK_SECOBS_SECINSP", "SECOBS")]
        public EntityCollection<SECOBS> SECOBS
        {
            // Returns the live EntityCollection. Its IsLoaded property tells whether Load() has
            // run, which the getter itself never calls.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<SECOBS>("WCUSERModel.FK_SECOBS_SECINSP", "SECOBS"); }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<SECOBS>("WCUSERModel.FK_SECOBS_SECINSP", "SECOBS", value);
                }
            }
        }

        /// <summary>
        /// Bound to the association FK_SECSTAT_SECTION with role SECSTAT. Those two strings, not
        /// the property name, decide which relationship this collection follows.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCUSERModel", "FK_SECSTAT_SECTION", "SECSTAT")]
        public EntityCollection<SECSTAT> SECSTAT
        {
            // The lookup runs on each access, and the relationship manager hands back the same
            // collection instance each time.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<SECSTAT>("WCUSERModel.FK_SECSTAT_SECTION", "SECSTAT"); }
            set
            {
                // Null is ignored. A non-null collection is installed by
                // InitializeRelatedCollection, which EF refuses once the entity is attached.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<SECSTAT>("WCUSERModel.FK_SECSTAT_SECTION", "SECSTAT", value);
                }
            }
        }
    }
}
