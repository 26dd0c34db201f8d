// Entity Framework entity class of the WCUSER model (table LSINSP), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCUSERModel", Name="LSINSP")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class LSINSP : EntityObject
    {
        /// <summary>
        /// INS_AbortReason, like every String property of LSINSP, is mapped with IsNullable=true,
        /// so null, an empty string and any text are stored as given; the setter makes no length or
        /// content check.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String INS_AbortReason
        {
            // The getter returns the backing field as it is, so reading a property never involves
            // the change tracker.
            get { return _INS_AbortReason; }
            // No equality test guards this setter, and the same holds for every property of LSINSP
            // except INS_PK. Assigning the value already held still reports a change and can mark
            // INS_AbortReason as modified in its entry.
            set
            {
                
                {
                    // ReportPropertyChanging runs before the field is overwritten, so the tracker
                    // can keep the value being replaced as the property's original value.
                    ReportPropertyChanging("INS_AbortReason");
                    // The true argument is the nullable flag; with false, SetValidValue would
                    // throw a ConstraintException on null instead of storing it.
                    _INS_AbortReason = StructuralObject.SetValidValue(value, true, "INS_AbortReason");
                    // ReportPropertyChanged comes only after the new value is stored, and it must
                    // follow a ReportPropertyChanging for the same name. Entity Framework throws
                    // if Changed arrives without a matching Changing, so keep the two calls paired
                    // and in this order.
                    ReportPropertyChanged("INS_AbortReason");
                }
            }
        }
        /// <summary>
        /// Writing _INS_AbortReason directly skips both reports, so the context does not see the
        /// change and SaveChanges does not write it; assign through the property instead.
        /// </summary>
        private global::System.String _INS_AbortReason;

        /// <summary>
        /// INS_Atmosphere is another nullable String. The literal passed to each report names the
        /// member to the tracker, so it must stay equal to the property name if the property is
        /// ever renamed.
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
        /// INS_AxialRef and INS_RadialRef are both plain nullable Strings; the setter neither
        /// parses nor checks their text, and setting one leaves the other unchanged.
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
        /// INS_Camera_REF is a nullable Guid. Null clears it, and any other Guid is stored without
        /// a check that a matching row exists anywhere.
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
        /// INS_CameraPreset is a Decimal? rather than an integer, so fractional values are
        /// accepted. SetValidValue passes value types through unchanged, with no range check.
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
                    // For value types this overload of SetValidValue has no nullability flag; the
                    // nullability comes from the Nullable<> type itself.
                    _INS_CameraPreset = StructuralObject.SetValidValue(value, "INS_CameraPreset");
                    ReportPropertyChanged("INS_CameraPreset");
                }
            }
        }
        private Nullable<global::System.Decimal> _INS_CameraPreset;

        /// <summary>
        /// INS_Catalog_REF, like the other Guid? properties ending in _REF, is stored exactly as
        /// given, and null is a valid value in the model.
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
        /// INS_Certificate is a nullable String; null is accepted because of the true flag passed
        /// to SetValidValue on the assignment line.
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
        /// INS_Cleaned is a nullable Int32 with no range check, so any int or null is stored.
        /// Nothing in this class keeps it consistent with INS_CleanedDate or INS_CleanedMethod.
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
        /// INS_CleanedDate holds date and time in one DateTime?. The setter neither drops the time
        /// part nor converts its DateTimeKind, so the value is stored exactly as assigned.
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
        /// INS_CleanedMethod is free text; no list of allowed methods is checked here.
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
        /// INS_ContractNumber is typed as String, not a number, so leading zeros, letters and
        /// separators survive exactly as assigned.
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
        /// INS_Control is the only Int64 property of LSINSP, so it can hold values outside the
        /// Int32 range that limits the other integer properties.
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
                    _INS_Control = StructuralObject.SetValidValue(value, "INS_Control");
                    ReportPropertyChanged("INS_Control");
                }
            }
        }
        private Nullable<global::System.Int64> _INS_Control;

        /// <summary>
        /// INS_Deleted is a nullable DateTime. Assigning it removes nothing, and the setter gives
        /// null or any date no special meaning.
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
        /// INS_Demand is text and INS_DemandDate is a date; they are set independently, and
        /// changing one leaves the other as it was.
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
        /// INS_DemandDate accepts null or any DateTime, with no check against the other dates of
        /// the record.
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
        /// INS_Drainage is a nullable String. INS_StatDrainage further down is a separate String
        /// property and is not derived from this one.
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
        /// INS_EndDate and INS_EndTime are two independent DateTime? values. The class does not
        /// combine them, and it does not check that they fall after INS_StartDate and
        /// INS_StartTime.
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
        /// INS_EndObject (text), INS_EndObject_REF (Guid?) and INS_EndObjectType (text) are set
        /// separately; changing one neither updates nor clears the other two.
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
        /// INS_EndObject_REF is a nullable Guid stored without any lookup, so it can disagree with
        /// the text held in INS_EndObject.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> INS_EndObject_REF
        {
            get { return _INS_EndObject_REF; }
            set
            {
                
                {
                    ReportPropertyChanging("INS_EndObject_REF");
                    _INS_EndObject_REF = StructuralObject.SetValidValue(value, "INS_EndObject_REF");
                    ReportPropertyChanged("INS_EndObject_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _INS_EndObject_REF;

        /// <summary>
        /// INS_EndObjectType is a nullable String with no fixed set of values enforced here.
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
        /// INS_EndTime is a full DateTime?, so whatever it is assigned carries a date part as well;
        /// nothing strips that part.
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
        /// INS_Equipment_REF is a nullable Guid, stored as given; null is valid.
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
        /// INS_EvalDate is a nullable DateTime that the class never sets itself; it changes only
        /// when a caller assigns it.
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
        /// INS_EvalType is free text, and it is not tied to INS_EvalDate in any way.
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
        /// INS_Flushed has the same Int32? shape as INS_Cleaned and INS_Sucked; any integer or null
        /// is accepted, and no range check is made.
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
        /// INS_Foreign_REF is typed as String, unlike the Guid? properties ending in _REF, so it
        /// takes any text, including null and text that is not a Guid.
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
        /// INS_HighestGrade is a Decimal? that this class does not compute from other properties;
        /// whatever is assigned is stored, fractions included.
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
        /// INS_ImpExpCtrl is a nullable Int32; the setter checks no range or set of values.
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
        /// INS_InspectedLength is a Decimal? stored exactly as assigned. Changing INS_IsImperial
        /// does not convert this value or any other number in the class.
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
        /// INS_InspectionDir is an Int32? with no range check, so any integer, or null, is kept.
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
                    _INS_InspectionDir = StructuralObject.SetValidValue(value, "INS_InspectionDir");
                    ReportPropertyChanged("INS_InspectionDir");
                }
            }
        }
        private Nullable<global::System.Int32> _INS_InspectionDir;

        /// <summary>
        /// INS_IsImperial is a Boolean?, which gives it three states: true, false and null. Code
        /// that reads it has to handle null separately from false.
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
        /// INS_Job_FK is a nullable Guid, unlike INS_LateralSection_FK, so an LSINSP row may be
        /// stored with it set to null.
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
        /// INS_Key is an ordinary nullable String and not part of the entity key; INS_PK is the
        /// only property with EntityKeyProperty=true.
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
                    _INS_Key = StructuralObject.SetValidValue(value, true, "INS_Key");
                    ReportPropertyChanged("INS_Key");
                }
            }
        }
        private global::System.String _INS_Key;

        /// <summary>
        /// INS_LateralSection_FK is declared IsNullable=false and typed as a plain Guid, so it can
        /// never be null. In that it matches H_LateralSection_FK of LSHIST.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid INS_LateralSection_FK
        {
            get { return _INS_LateralSection_FK; }
            // Although this property is required, its setter has no equality test, so each
            // assignment reports a change even when the Guid stays the same.
            set
            {
                
                {
                    ReportPropertyChanging("INS_LateralSection_FK");
                    // SetValidValue returns the Guid unchanged; there is no nullability to check
                    // for a non-nullable value type.
                    _INS_LateralSection_FK = StructuralObject.SetValidValue(value, "INS_LateralSection_FK");
                    ReportPropertyChanged("INS_LateralSection_FK");
                }
            }
        }
        private global::System.Guid _INS_LateralSection_FK;

        /// <summary>
        /// INS_MapNumber is a String while INS_SheetNumber is an Int32?, so the two are stored and
        /// compared differently.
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
        /// INS_MaterialOrigin is a nullable Int32 with no range check, like INS_ShapeOrigin.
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
        /// INS_Memo and INS_ProcessingMemo are separate nullable Strings, and neither is filled
        /// from the other.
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
        /// INS_Method is free text with no allowed values enforced here; any string or null is
        /// stored.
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
        /// INS_Observer is a nullable String that the class never fills itself.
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
        /// INS_Operating is text and is independent of INS_Operator_REF, which is a Guid; changing
        /// one does not touch the other.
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
        /// INS_Operator_REF is a nullable Guid, stored without checking that a matching row exists.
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
        /// INS_OrigStandard, INS_Standard and INS_StandardVersion are independent Strings; setting
        /// one leaves the others as they were.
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
        /// INS_PhotoMedia and INS_PhotoRef are nullable Strings, and the class does nothing with
        /// their content beyond storing it.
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
        /// INS_PhotoRef accepts any text or null; no format is checked.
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
        /// INS_PK is the single entity key property of LSINSP. It is non-nullable and a Guid, and
        /// the context identifies and attaches LSINSP rows by it alone.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid INS_PK
        {
            get { return _INS_PK; }
            set
            {
                // The equality test makes assigning the current key again a no-op. Without it,
                // ReportPropertyChanging would run, and Entity Framework throws when a key member
                // of a tracked entity that is no longer in the Added state is reported as
                // changing.
                if (_INS_PK != value)
                {
                    // This line is reached only for a different value. For an entity the context
                    // tracks past the Added state it throws, so give INS_PK its value before the
                    // entity is added or attached.
                    ReportPropertyChanging("INS_PK");
                    // For a Guid, SetValidValue returns the value unchanged.
                    _INS_PK = StructuralObject.SetValidValue(value, "INS_PK");
                    // Once the key has changed, ReportPropertyChanged raises PropertyChanged for
                    // INS_PK, and the entry of a new entity holds the new key.
                    ReportPropertyChanged("INS_PK");
                }
            }
        }
        /// <summary>
        /// This is the backing field of the key. Writing it directly bypasses the key rule applied
        /// through the reports above and leaves the context unaware of the new value.
        /// </summary>
        private global::System.Guid _INS_PK;

        /// <summary>
        /// INS_Present_REF is a nullable Guid, stored as given; null is valid.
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
        /// INS_Pressure is a Decimal? stored exactly as assigned, with no unit conversion and no
        /// range or sign check.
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
        /// INS_Priority is a String, so any comparison of its values compares text: "10" sorts
        /// before "9".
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
        /// INS_ProcessingMemo holds text of any length through the setter, and null clears it.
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
        /// INS_ProcessingState is free text; no state list or allowed transition is enforced here,
        /// and it is independent of INS_State.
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
        /// INS_Purpose is a nullable String with no allowed values checked.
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
        /// INS_RadialRef is stored as given; like INS_AxialRef, it is neither parsed nor validated.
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
        /// INS_RapportNumber is a String, so letters and leading zeros are kept exactly as
        /// assigned.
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
        /// INS_RapportType is independent of INS_RapportNumber; setting one does not clear or
        /// change the other.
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
        /// INS_Rate is a Decimal?. INS_RateDate, INS_RateManual, INS_RateText and INS_RateVisa are
        /// separate properties, and none of them is updated when INS_Rate changes.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> INS_Rate
        {
            get { return _INS_Rate; }
            set
            {
                
                {
                    ReportPropertyChanging("INS_Rate");
                    _INS_Rate = StructuralObject.SetValidValue(value, "INS_Rate");
                    ReportPropertyChanged("INS_Rate");
                }
            }
        }
        private Nullable<global::System.Decimal> _INS_Rate;

        /// <summary>
        /// INS_RateDate is a nullable DateTime with no check against INS_Rate being set.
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
        /// INS_RateManual is typed as String, not Boolean, so it holds whatever text is assigned,
        /// including null.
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
        /// INS_RateText is not produced from INS_Rate; the setter stores only what it is given.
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
        /// INS_RateVisa is a nullable String and follows the same rules as the other String
        /// properties.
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
        /// INS_Rehab is a nullable Int32. INS_RehabDate and INS_RehabMethod are separate and stay
        /// unchanged when it is set.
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
        /// INS_RehabDate accepts null or any DateTime, with no ordering check against the other
        /// dates.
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
        /// INS_RehabMethod is free text with no list of values enforced.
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
        /// INS_ReverseSetup is an Int32?, not a Boolean, so any integer is accepted, not only 0 and
        /// 1.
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
        /// INS_ShapeOrigin has the same Int32? shape as INS_MaterialOrigin, with no range check.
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
        /// INS_SheetNumber is a nullable Int32; negative values and zero pass the setter as well.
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
        /// INS_SoftwareName and INS_SoftwareVersion are plain Strings that the class never fills in
        /// itself.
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
        /// INS_SoftwareVersion is text, so versions compare as strings if they are ever compared.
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
        /// INS_SortOrder is only stored; nothing here keeps values unique or orders rows by it.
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
        /// INS_Standard is a nullable String and does not change when INS_OrigStandard or
        /// INS_StandardVersion changes.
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
        /// INS_StandardVersion is free text with no format check.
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
        /// INS_StartDate and INS_StartTime are separate DateTime? values; neither is derived from
        /// the other, and no ordering against the end values is checked.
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
        /// INS_StartObject_REF is a nullable Guid. Unlike the end object, this file declares only
        /// the Guid for the start object, with no text or type property beside it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> INS_StartObject_REF
        {
            get { return _INS_StartObject_REF; }
            set
            {
                
                {
                    ReportPropertyChanging("INS_StartObject_REF");
                    _INS_StartObject_REF = StructuralObject.SetValidValue(value, "INS_StartObject_REF");
                    ReportPropertyChanged("INS_StartObject_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _INS_StartObject_REF;

        /// <summary>
        /// INS_StartTime is a full DateTime?, so its date part is stored too; nothing strips it.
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
        /// INS_StatConstrType is a nullable Int32 with no range check.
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
        /// INS_StatDefectDensity and INS_StatDefectLength are Boolean?, unlike the Decimal? and
        /// Int32? Stat properties, so null is a third state besides true and false.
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
        /// INS_StatDefectLength follows the same Boolean? rules, and it is independent of
        /// INS_StatDefectDensity.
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
        /// INS_StatDrainage is a String, not a number, and it is not computed from INS_Drainage.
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
        /// INS_StatDrainCoeff is a Decimal? stored exactly as assigned; the class computes none of
        /// the Stat coefficients itself.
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
        /// INS_State is a nullable String that is kept separately from INS_ProcessingState.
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
        /// INS_StatHydraulicCoeff is a Decimal? passed through SetValidValue unchanged, with no
        /// range check.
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
        /// INS_StatOverlapCoeff accepts any decimal or null.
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
        /// INS_StatStatePoints is an Int32?, and together with INS_StatConstrType it is one of the
        /// two integer Stat properties.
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
        /// INS_StatWaterCoeff and INS_StatWaterLevel are independent Decimal? values; setting the
        /// level does not recompute the coefficient.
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
        /// INS_StatWaterLevel is stored exactly as assigned, with no unit or range applied.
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
        /// INS_StatYearBuiltCoeff is a Decimal?, and no year value in this class feeds it.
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
        /// INS_Sucked is an Int32? like INS_Cleaned and INS_Flushed; any integer or null is
        /// accepted.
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
        /// INS_SysData is a Decimal? like H_SysData in LSHIST, and the setter gives it no further
        /// meaning or check.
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
        /// INS_Temperature is a String, so the setter accepts any text, and no numeric parsing or
        /// unit is applied.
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
        /// INS_Template_REF is a nullable Guid, stored without a lookup.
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
        /// INS_TimeStamp is an ordinary DateTime? property; nothing in this class sets it to the
        /// current time, so it changes only when a caller assigns it.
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
        /// INS_Type is free text with no allowed values enforced.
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
        /// INS_Variant_REF is a nullable Guid; null is valid.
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
        /// INS_Verified is an Int32?, not a Boolean, so values other than 0 and 1 pass the setter.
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
        /// INS_VideoMedia, INS_VideoRef and INS_VideoType are independent Strings whose content the
        /// class only stores.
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
        /// INS_VideoRef is not checked against INS_VideoMedia or INS_VideoType.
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
        /// INS_Weather is a nullable String with no allowed values checked.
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
        /// V_INS_Abandoned and V_INS_Completed are Boolean? properties mapped with IsNullable=true.
        /// The class sets neither from other properties and does not keep them mutually exclusive,
        /// so both can be true at once.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> V_INS_Abandoned
        {
            get { return _V_INS_Abandoned; }
            set
            {
                
                {
                    ReportPropertyChanging("V_INS_Abandoned");
                    _V_INS_Abandoned = StructuralObject.SetValidValue(value, "V_INS_Abandoned");
                    ReportPropertyChanged("V_INS_Abandoned");
                }
            }
        }
        private Nullable<global::System.Boolean> _V_INS_Abandoned;

        /// <summary>
        /// V_INS_Completed has three states, and null must be told apart from false by anyone
        /// reading it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> V_INS_Completed
        {
            get { return _V_INS_Completed; }
            set
            {
                
                {
                    ReportPropertyChanging("V_INS_Completed");
                    _V_INS_Completed = StructuralObject.SetValidValue(value, "V_INS_Completed");
                    ReportPropertyChanged("V_INS_Completed");
                }
            }
        }
        /// <summary>
        /// Like every backing field of LSINSP, this one is written only through its property, so
        /// that the change reaches the context.
        /// </summary>
        private Nullable<global::System.Boolean> _V_INS_Completed;
    }
}
