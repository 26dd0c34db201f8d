// Entity Framework entity class of the WCUSER model (table SECOBSSTAT), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCUSERModel", Name="SECOBSSTAT")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class SECOBSSTAT : EntityObject
    {
        /// <summary>
        /// OS_AtJointPoints is a nullable decimal column. IsNullable=true lets the model and the
        /// store hold null, and null here means the column is empty, which is not the same as 0.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OS_AtJointPoints
        {
            // Returns the backing field as it is. Nothing is loaded or queried here, so the value
            // is whatever was materialized or last assigned.
            get { return _OS_AtJointPoints; }
            // The setter does not compare with the current value, so assigning the same number
            // again still runs all three steps below. In this class only the OS_PK setter skips
            // unchanged values.
            set
            {
                
                {
                    // This must run before the field changes, so PropertyChanging handlers and the
                    // change tracker of an attached entity are told while the old value is still
                    // in place.
                    ReportPropertyChanging("OS_AtJointPoints");
                    // For a Nullable<decimal>, SetValidValue returns the value unchanged, null
                    // included. No range or precision check happens here.
                    _OS_AtJointPoints = StructuralObject.SetValidValue(value, "OS_AtJointPoints");
                    // This runs after the assignment, so for an attached entity the change tracker
                    // records OS_AtJointPoints as modified for the next SaveChanges, and
                    // PropertyChanged handlers read the new value.
                    ReportPropertyChanged("OS_AtJointPoints");
                }
            }
        }
        /// <summary>
        /// Backing store of OS_AtJointPoints. Binary serialization under [Serializable] copies this
        /// field directly, so restoring it from that form runs none of the setter's notifications.
        /// </summary>
        private Nullable<global::System.Decimal> _OS_AtJointPoints;

        /// <summary>
        /// OS_ChannelFactorPoints is a nullable decimal with the same setter steps as
        /// OS_AtJointPoints. It is not part of the key, so changing it on an attached entity is an
        /// ordinary modification.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OS_ChannelFactorPoints
        {
            get { return _OS_ChannelFactorPoints; }
            set
            {
                
                {
                    ReportPropertyChanging("OS_ChannelFactorPoints");
                    _OS_ChannelFactorPoints = StructuralObject.SetValidValue(value, "OS_ChannelFactorPoints");
                    ReportPropertyChanged("OS_ChannelFactorPoints");
                }
            }
        }
        private Nullable<global::System.Decimal> _OS_ChannelFactorPoints;

        /// <summary>
        /// OS_ClockPositionPoints is a nullable decimal. Because of DataMember it is part of the
        /// data contract, and a null value is written as an explicit nil element, since
        /// EmitDefaultValue keeps its default of true.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OS_ClockPositionPoints
        {
            get { return _OS_ClockPositionPoints; }
            set
            {
                
                {
                    ReportPropertyChanging("OS_ClockPositionPoints");
                    _OS_ClockPositionPoints = StructuralObject.SetValidValue(value, "OS_ClockPositionPoints");
                    ReportPropertyChanged("OS_ClockPositionPoints");
                }
            }
        }
        private Nullable<global::System.Decimal> _OS_ClockPositionPoints;

        /// <summary>
        /// OS_Control is a nullable Int64, the only long-typed column of this class. Values beyond
        /// the Int32 range fit, and null stays distinct from 0.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int64> OS_Control
        {
            get { return _OS_Control; }
            set
            {
                
                {
                    ReportPropertyChanging("OS_Control");
                    _OS_Control = StructuralObject.SetValidValue(value, "OS_Control");
                    ReportPropertyChanged("OS_Control");
                }
            }
        }
        private Nullable<global::System.Int64> _OS_Control;

        /// <summary>
        /// OS_DefectDensity is a nullable decimal. Decimal arithmetic keeps base-10 fractions
        /// exact, for example 0.1m + 0.2m equals 0.3m exactly, unlike double.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OS_DefectDensity
        {
            get { return _OS_DefectDensity; }
            set
            {
                
                {
                    ReportPropertyChanging("OS_DefectDensity");
                    _OS_DefectDensity = StructuralObject.SetValidValue(value, "OS_DefectDensity");
                    ReportPropertyChanged("OS_DefectDensity");
                }
            }
        }
        private Nullable<global::System.Decimal> _OS_DefectDensity;

        /// <summary>
        /// OS_DefectLength is a nullable decimal. Lifted operators give null if either operand is
        /// null, so OS_DefectLength * 2 is null while the field is unset.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OS_DefectLength
        {
            get { return _OS_DefectLength; }
            set
            {
                
                {
                    ReportPropertyChanging("OS_DefectLength");
                    _OS_DefectLength = StructuralObject.SetValidValue(value, "OS_DefectLength");
                    ReportPropertyChanged("OS_DefectLength");
                }
            }
        }
        private Nullable<global::System.Decimal> _OS_DefectLength;

        /// <summary>
        /// OS_Deleted is a nullable DateTime. Only null means no value, because default(DateTime)
        /// is an ordinary value that would be tracked and saved like any other.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> OS_Deleted
        {
            get { return _OS_Deleted; }
            set
            {
                
                {
                    ReportPropertyChanging("OS_Deleted");
                    _OS_Deleted = StructuralObject.SetValidValue(value, "OS_Deleted");
                    ReportPropertyChanged("OS_Deleted");
                }
            }
        }
        private Nullable<global::System.DateTime> _OS_Deleted;

        /// <summary>
        /// OS_DrainagePoints is a nullable decimal. No range is checked here, so negative or very
        /// large numbers reach the store unchanged, and only the column's own limits apply there.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OS_DrainagePoints
        {
            get { return _OS_DrainagePoints; }
            set
            {
                
                {
                    ReportPropertyChanging("OS_DrainagePoints");
                    _OS_DrainagePoints = StructuralObject.SetValidValue(value, "OS_DrainagePoints");
                    ReportPropertyChanged("OS_DrainagePoints");
                }
            }
        }
        private Nullable<global::System.Decimal> _OS_DrainagePoints;

        /// <summary>
        /// OS_FinalGradeAuto is a nullable decimal. It and OS_FinalGradeManu are separate columns,
        /// and each setter writes only its own field, so setting one never changes the other.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OS_FinalGradeAuto
        {
            get { return _OS_FinalGradeAuto; }
            set
            {
                
                {
                    ReportPropertyChanging("OS_FinalGradeAuto");
                    _OS_FinalGradeAuto = StructuralObject.SetValidValue(value, "OS_FinalGradeAuto");
                    ReportPropertyChanged("OS_FinalGradeAuto");
                }
            }
        }
        private Nullable<global::System.Decimal> _OS_FinalGradeAuto;

        /// <summary>
        /// OS_FinalGradeManu is a nullable decimal. It is stored exactly as assigned, and nothing
        /// in this class derives it from other columns or copies it from OS_FinalGradeAuto.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OS_FinalGradeManu
        {
            get { return _OS_FinalGradeManu; }
            set
            {
                
                {
                    ReportPropertyChanging("OS_FinalGradeManu");
                    _OS_FinalGradeManu = StructuralObject.SetValidValue(value, "OS_FinalGradeManu");
                    ReportPropertyChanged("OS_FinalGradeManu");
                }
            }
        }
        private Nullable<global::System.Decimal> _OS_FinalGradeManu;

        /// <summary>
        /// OS_FinalScoreAuto is a nullable decimal. No score or grade value in this class is
        /// computed from another, so each one holds whatever was last assigned or materialized.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OS_FinalScoreAuto
        {
            get { return _OS_FinalScoreAuto; }
            set
            {
                
                {
                    ReportPropertyChanging("OS_FinalScoreAuto");
                    _OS_FinalScoreAuto = StructuralObject.SetValidValue(value, "OS_FinalScoreAuto");
                    ReportPropertyChanged("OS_FinalScoreAuto");
                }
            }
        }
        private Nullable<global::System.Decimal> _OS_FinalScoreAuto;

        /// <summary>
        /// OS_FinalScoreManu is a nullable decimal. The three name strings in the setter must match
        /// the property name exactly, because the change tracker looks up the member by that
        /// string, so a rename has to change all of them.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OS_FinalScoreManu
        {
            get { return _OS_FinalScoreManu; }
            set
            {
                
                {
                    ReportPropertyChanging("OS_FinalScoreManu");
                    _OS_FinalScoreManu = StructuralObject.SetValidValue(value, "OS_FinalScoreManu");
                    ReportPropertyChanged("OS_FinalScoreManu");
                }
            }
        }
        private Nullable<global::System.Decimal> _OS_FinalScoreManu;

        /// <summary>
        /// OS_GroundWaterPoints is a nullable decimal. On an object no context tracks, the two
        /// reports only raise PropertyChanging and PropertyChanged, so setting it has no tracking
        /// effect.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OS_GroundWaterPoints
        {
            get { return _OS_GroundWaterPoints; }
            set
            {
                
                {
                    ReportPropertyChanging("OS_GroundWaterPoints");
                    _OS_GroundWaterPoints = StructuralObject.SetValidValue(value, "OS_GroundWaterPoints");
                    ReportPropertyChanged("OS_GroundWaterPoints");
                }
            }
        }
        private Nullable<global::System.Decimal> _OS_GroundWaterPoints;

        /// <summary>
        /// OS_HydraulicsFactorPoints is a nullable decimal. Handlers run synchronously inside the
        /// setter, so a PropertyChanged handler that throws makes the assignment look failed,
        /// although the field already holds the new value.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OS_HydraulicsFactorPoints
        {
            get { return _OS_HydraulicsFactorPoints; }
            set
            {
                
                {
                    ReportPropertyChanging("OS_HydraulicsFactorPoints");
                    _OS_HydraulicsFactorPoints = StructuralObject.SetValidValue(value, "OS_HydraulicsFactorPoints");
                    ReportPropertyChanged("OS_HydraulicsFactorPoints");
                }
            }
        }
        private Nullable<global::System.Decimal> _OS_HydraulicsFactorPoints;

        /// <summary>
        /// OS_InterimGradeAuto is a nullable decimal. Like the final columns, it exists in Auto and
        /// Manu forms, and each form is reported and saved on its own.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OS_InterimGradeAuto
        {
            get { return _OS_InterimGradeAuto; }
            set
            {
                
                {
                    ReportPropertyChanging("OS_InterimGradeAuto");
                    _OS_InterimGradeAuto = StructuralObject.SetValidValue(value, "OS_InterimGradeAuto");
                    ReportPropertyChanged("OS_InterimGradeAuto");
                }
            }
        }
        private Nullable<global::System.Decimal> _OS_InterimGradeAuto;

        /// <summary>
        /// OS_InterimGradeManu is a nullable decimal. It is independent of OS_InterimGradeAuto, and
        /// null in one does not affect the other.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OS_InterimGradeManu
        {
            get { return _OS_InterimGradeManu; }
            set
            {
                
                {
                    ReportPropertyChanging("OS_InterimGradeManu");
                    _OS_InterimGradeManu = StructuralObject.SetValidValue(value, "OS_InterimGradeManu");
                    ReportPropertyChanged("OS_InterimGradeManu");
                }
            }
        }
        private Nullable<global::System.Decimal> _OS_InterimGradeManu;

        /// <summary>
        /// OS_InterimScoreAuto is a nullable decimal. It is reported to change tracking on every
        /// assignment, even when the new value equals the old one.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OS_InterimScoreAuto
        {
            get { return _OS_InterimScoreAuto; }
            set
            {
                
                {
                    ReportPropertyChanging("OS_InterimScoreAuto");
                    _OS_InterimScoreAuto = StructuralObject.SetValidValue(value, "OS_InterimScoreAuto");
                    ReportPropertyChanged("OS_InterimScoreAuto");
                }
            }
        }
        private Nullable<global::System.Decimal> _OS_InterimScoreAuto;

        /// <summary>
        /// OS_InterimScoreManu is a nullable decimal. It is held and saved exactly as given, with
        /// no rounding in this class.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OS_InterimScoreManu
        {
            get { return _OS_InterimScoreManu; }
            set
            {
                
                {
                    ReportPropertyChanging("OS_InterimScoreManu");
                    _OS_InterimScoreManu = StructuralObject.SetValidValue(value, "OS_InterimScoreManu");
                    ReportPropertyChanged("OS_InterimScoreManu");
                }
            }
        }
        private Nullable<global::System.Decimal> _OS_InterimScoreManu;

        /// <summary>
        /// OS_Memo is a string column. SetValidValue is called with isNullable true, so null is
        /// accepted; with false the same call would throw a ConstraintException for null.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OS_Memo
        {
            get { return _OS_Memo; }
            set
            {
                
                {
                    ReportPropertyChanging("OS_Memo");
                    // No length or content check is made here. An empty string stays an empty
                    // string and is distinct from null when saved.
                    _OS_Memo = StructuralObject.SetValidValue(value, true, "OS_Memo");
                    ReportPropertyChanged("OS_Memo");
                }
            }
        }
        private global::System.String _OS_Memo;

        /// <summary>
        /// OS_Observation_FK is a non-nullable Guid (IsNullable=false) and is not a key property.
        /// Being a value type, it always holds some Guid, so the not-null rule is met even if it
        /// was never assigned.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid OS_Observation_FK
        {
            get { return _OS_Observation_FK; }
            set
            {
                
                {
                    ReportPropertyChanging("OS_Observation_FK");
                    _OS_Observation_FK = StructuralObject.SetValidValue(value, "OS_Observation_FK");
                    ReportPropertyChanged("OS_Observation_FK");
                }
            }
        }
        private global::System.Guid _OS_Observation_FK;

        /// <summary>
        /// OS_OverlapFactorPoints is a nullable decimal with the same pass-through validation and
        /// reporting as the other points columns.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OS_OverlapFactorPoints
        {
            get { return _OS_OverlapFactorPoints; }
            set
            {
                
                {
                    ReportPropertyChanging("OS_OverlapFactorPoints");
                    _OS_OverlapFactorPoints = StructuralObject.SetValidValue(value, "OS_OverlapFactorPoints");
                    ReportPropertyChanged("OS_OverlapFactorPoints");
                }
            }
        }
        private Nullable<global::System.Decimal> _OS_OverlapFactorPoints;

        /// <summary>
        /// OS_PK is the only key property of SECOBSSTAT (EntityKeyProperty=true, not nullable). The
        /// context identifies the entity and builds its EntityKey from this Guid.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid OS_PK
        {
            get { return _OS_PK; }
            set
            {
                // Unlike every other setter here, this one skips an equal Guid, so assigning the
                // current key again sends no report. Only a different Guid runs the three steps
                // below.
                if (_OS_PK != value)
                {
                    ReportPropertyChanging("OS_PK");
                    _OS_PK = StructuralObject.SetValidValue(value, "OS_PK");
                    ReportPropertyChanged("OS_PK");
                }
            }
        }
        /// <summary>
        /// Backing store of the key. Binary serialization restores it directly without the equality
        /// check or the reports.
        /// </summary>
        private global::System.Guid _OS_PK;

        /// <summary>
        /// OS_Profile_REF is a nullable Guid. A comparison such as OS_Profile_REF == someGuid is
        /// false while it is null, and null is saved as an empty column.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> OS_Profile_REF
        {
            get { return _OS_Profile_REF; }
            set
            {
                
                {
                    ReportPropertyChanging("OS_Profile_REF");
                    _OS_Profile_REF = StructuralObject.SetValidValue(value, "OS_Profile_REF");
                    ReportPropertyChanged("OS_Profile_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _OS_Profile_REF;

        /// <summary>
        /// OS_ProtAreaPoints is a nullable decimal. The value passes through SetValidValue
        /// unchanged.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OS_ProtAreaPoints
        {
            get { return _OS_ProtAreaPoints; }
            set
            {
                
                {
                    ReportPropertyChanging("OS_ProtAreaPoints");
                    _OS_ProtAreaPoints = StructuralObject.SetValidValue(value, "OS_ProtAreaPoints");
                    ReportPropertyChanged("OS_ProtAreaPoints");
                }
            }
        }
        private Nullable<global::System.Decimal> _OS_ProtAreaPoints;

        /// <summary>
        /// OS_SewageFactorPoints is a nullable decimal. It is reported on each assignment, so an
        /// attached entity marks it modified even when the value is the same.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OS_SewageFactorPoints
        {
            get { return _OS_SewageFactorPoints; }
            set
            {
                
                {
                    ReportPropertyChanging("OS_SewageFactorPoints");
                    _OS_SewageFactorPoints = StructuralObject.SetValidValue(value, "OS_SewageFactorPoints");
                    ReportPropertyChanged("OS_SewageFactorPoints");
                }
            }
        }
        private Nullable<global::System.Decimal> _OS_SewageFactorPoints;

        /// <summary>
        /// OS_SoilTypePoints is a nullable decimal. No bounds apply in this class.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OS_SoilTypePoints
        {
            get { return _OS_SoilTypePoints; }
            set
            {
                
                {
                    ReportPropertyChanging("OS_SoilTypePoints");
                    _OS_SoilTypePoints = StructuralObject.SetValidValue(value, "OS_SoilTypePoints");
                    ReportPropertyChanged("OS_SoilTypePoints");
                }
            }
        }
        private Nullable<global::System.Decimal> _OS_SoilTypePoints;

        /// <summary>
        /// OS_SortOrder is a nullable Int32. When ordering in memory with OrderBy, null sorts
        /// before every number, because Comparer&lt;int?&gt; treats null as the smallest value; for
        /// example, null, 1 and 2 come out in that order.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> OS_SortOrder
        {
            get { return _OS_SortOrder; }
            set
            {
                
                {
                    ReportPropertyChanging("OS_SortOrder");
                    _OS_SortOrder = StructuralObject.SetValidValue(value, "OS_SortOrder");
                    ReportPropertyChanged("OS_SortOrder");
                }
            }
        }
        private Nullable<global::System.Int32> _OS_SortOrder;

        /// <summary>
        /// OS_Statistics_REF is a nullable Guid. It is stored as assigned, and null is a valid
        /// state.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> OS_Statistics_REF
        {
            get { return _OS_Statistics_REF; }
            set
            {
                
                {
                    ReportPropertyChanging("OS_Statistics_REF");
                    _OS_Statistics_REF = StructuralObject.SetValidValue(value, "OS_Statistics_REF");
                    ReportPropertyChanged("OS_Statistics_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _OS_Statistics_REF;

        /// <summary>
        /// OS_SysData is a nullable decimal, typed like the points columns.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OS_SysData
        {
            get { return _OS_SysData; }
            set
            {
                
                {
                    ReportPropertyChanging("OS_SysData");
                    _OS_SysData = StructuralObject.SetValidValue(value, "OS_SysData");
                    ReportPropertyChanged("OS_SysData");
                }
            }
        }
        private Nullable<global::System.Decimal> _OS_SysData;

        /// <summary>
        /// OS_TimeStamp is a nullable DateTime. Nothing in this class sets it on save; it changes
        /// only when code assigns it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> OS_TimeStamp
        {
            get { return _OS_TimeStamp; }
            set
            {
                
                {
                    ReportPropertyChanging("OS_TimeStamp");
                    _OS_TimeStamp = StructuralObject.SetValidValue(value, "OS_TimeStamp");
                    ReportPropertyChanged("OS_TimeStamp");
                }
            }
        }
        private Nullable<global::System.DateTime> _OS_TimeStamp;

        /// <summary>
        /// OS_Type is a string column whose null is accepted through isNullable true. Its content
        /// is not checked here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OS_Type
        {
            get { return _OS_Type; }
            set
            {
                
                {
                    ReportPropertyChanging("OS_Type");
                    _OS_Type = StructuralObject.SetValidValue(value, true, "OS_Type");
                    ReportPropertyChanged("OS_Type");
                }
            }
        }
        private global::System.String _OS_Type;

        /// <summary>
        /// OS_ValuationData is a nullable DateTime, typed DateTime despite its name, so only
        /// date-time values or null fit.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> OS_ValuationData
        {
            get { return _OS_ValuationData; }
            set
            {
                
                {
                    ReportPropertyChanging("OS_ValuationData");
                    _OS_ValuationData = StructuralObject.SetValidValue(value, "OS_ValuationData");
                    ReportPropertyChanged("OS_ValuationData");
                }
            }
        }
        private Nullable<global::System.DateTime> _OS_ValuationData;

        /// <summary>
        /// OS_ValuationMethod is a string column. Null and empty are both accepted and stay
        /// distinct.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OS_ValuationMethod
        {
            get { return _OS_ValuationMethod; }
            set
            {
                
                {
                    ReportPropertyChanging("OS_ValuationMethod");
                    _OS_ValuationMethod = StructuralObject.SetValidValue(value, true, "OS_ValuationMethod");
                    ReportPropertyChanged("OS_ValuationMethod");
                }
            }
        }
        private global::System.String _OS_ValuationMethod;

        /// <summary>
        /// OS_ValuationText is a string column. No length limit is applied in the setter.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OS_ValuationText
        {
            get { return _OS_ValuationText; }
            set
            {
                
                {
                    ReportPropertyChanging("OS_ValuationText");
                    _OS_ValuationText = StructuralObject.SetValidValue(value, true, "OS_ValuationText");
                    ReportPropertyChanged("OS_ValuationText");
                }
            }
        }
        private global::System.String _OS_ValuationText;

        /// <summary>
        /// OS_ValuatorVisa is a string column. It is nullable in both the CLR type and the model.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OS_ValuatorVisa
        {
            get { return _OS_ValuatorVisa; }
            set
            {
                
                {
                    ReportPropertyChanging("OS_ValuatorVisa");
                    _OS_ValuatorVisa = StructuralObject.SetValidValue(value, true, "OS_ValuatorVisa");
                    ReportPropertyChanged("OS_ValuatorVisa");
                }
            }
        }
        private global::System.String _OS_ValuatorVisa;

        /// <summary>
        /// OS_WasteWaterPoints is a nullable decimal with the same setter steps as the other points
        /// columns.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OS_WasteWaterPoints
        {
            get { return _OS_WasteWaterPoints; }
            set
            {
                
                {
                    ReportPropertyChanging("OS_WasteWaterPoints");
                    _OS_WasteWaterPoints = StructuralObject.SetValidValue(value, "OS_WasteWaterPoints");
                    ReportPropertyChanged("OS_WasteWaterPoints");
                }
            }
        }
        private Nullable<global::System.Decimal> _OS_WasteWaterPoints;

        /// <summary>
        /// OS_YearBuiltFactorPoints is a nullable decimal, stored exactly as assigned.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OS_YearBuiltFactorPoints
        {
            get { return _OS_YearBuiltFactorPoints; }
            set
            {
                
                {
                    ReportPropertyChanging("OS_YearBuiltFactorPoints");
                    _OS_YearBuiltFactorPoints = StructuralObject.SetValidValue(value, "OS_YearBuiltFactorPoints");
                    ReportPropertyChanged("OS_YearBuiltFactorPoints");
                }
            }
        }
        private Nullable<global::System.Decimal> _OS_YearBuiltFactorPoints;

        /// <summary>
        /// V_OS_DefectLengthScoreAuto is a nullable decimal scalar. It is mapped and written back
        /// like the OS_ columns, and nothing in this class computes it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> V_OS_DefectLengthScoreAuto
        {
            get { return _V_OS_DefectLengthScoreAuto; }
            set
            {
                
                {
                    ReportPropertyChanging("V_OS_DefectLengthScoreAuto");
                    _V_OS_DefectLengthScoreAuto = StructuralObject.SetValidValue(value, "V_OS_DefectLengthScoreAuto");
                    ReportPropertyChanged("V_OS_DefectLengthScoreAuto");
                }
            }
        }
        private Nullable<global::System.Decimal> _V_OS_DefectLengthScoreAuto;

        /// <summary>
        /// V_OS_DefectLengthScoreManu is a nullable decimal. It is independent of its Auto
        /// counterpart.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> V_OS_DefectLengthScoreManu
        {
            get { return _V_OS_DefectLengthScoreManu; }
            set
            {
                
                {
                    ReportPropertyChanging("V_OS_DefectLengthScoreManu");
                    _V_OS_DefectLengthScoreManu = StructuralObject.SetValidValue(value, "V_OS_DefectLengthScoreManu");
                    ReportPropertyChanged("V_OS_DefectLengthScoreManu");
                }
            }
        }
        private Nullable<global::System.Decimal> _V_OS_DefectLengthScoreManu;
    }
}
