// Entity Framework entity class of the WCUSER model (table LSSTAT), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCUSERModel", Name="LSSTAT")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class LSSTAT : EntityObject
    {
        /// <summary>
        /// STA_PK is the only property here marked EntityKeyProperty=true, and it is declared
        /// non-nullable, so the change tracker identifies each LSSTAT instance by this Guid alone.
        /// Like every other property in the class, it carries DataMember, so DataContract
        /// serialization includes it. IsReference=true on the class keeps shared object references
        /// intact.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid STA_PK
        {
            // The getter returns the backing field directly, with no lazy work, so a new instance
            // reads the Guid default until a value is assigned through the setter.
            get { return _STA_PK; }
            set
            {
                // Only the key setter compares before notifying. Reassigning the Guid it already
                // holds skips both notifications, so nothing is reported. A different Guid goes
                // through the full changing, assign, changed sequence, where the change tracker
                // rejects key changes on an attached entity that is not in the Added state.
                if (_STA_PK != value)
                {
                    // ReportPropertyChanging has to run while the field still holds the old value,
                    // because the change tracker reads the current value at this point as the
                    // original. Moving it after the assignment would record the new value as the
                    // original.
                    ReportPropertyChanging("STA_PK");
                    // For a plain Guid, SetValidValue returns the value as given. The call keeps
                    // the same shape as the nullable and string properties, where the chosen
                    // overload is what decides whether null is accepted.
                    _STA_PK = StructuralObject.SetValidValue(value, "STA_PK");
                    // ReportPropertyChanged closes the pair opened above and raises
                    // PropertyChanged. The string must be exactly the EDM property name, because
                    // the tracker looks the member up by that name.
                    ReportPropertyChanged("STA_PK");
                }
            }
        }
        /// <summary>
        /// Backing store for the key. Within this class it is written only by the STA_PK setter, so
        /// every change to the key passes through the notification path above.
        /// </summary>
        private global::System.Guid _STA_PK;

        /// <summary>
        /// STA_TechAsst_REF is an optional Guid: IsNullable=true in the model and
        /// Nullable&lt;Guid&gt; in the type, so assigning null is valid and clears it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> STA_TechAsst_REF
        {
            get { return _STA_TechAsst_REF; }
            // Unlike the STA_PK setter, this setter has no equality check. It raises
            // PropertyChanging and PropertyChanged on every assignment, including one that repeats
            // the stored value. The same holds for every property below.
            set
            {
                
                {
                    // The changing notification comes first so the tracker can read the current
                    // value before it is replaced.
                    ReportPropertyChanging("STA_TechAsst_REF");
                    // The Nullable<Guid> overload of SetValidValue lets null through, which
                    // matches IsNullable=true in the attribute above.
                    _STA_TechAsst_REF = StructuralObject.SetValidValue(value, "STA_TechAsst_REF");
                    // After this call, listeners to PropertyChanged see the value just stored in
                    // the backing field.
                    ReportPropertyChanged("STA_TechAsst_REF");
                }
            }
        }
        /// <summary>
        /// Starts as null, so a new instance has no STA_TechAsst_REF until one is assigned.
        /// </summary>
        private Nullable<global::System.Guid> _STA_TechAsst_REF;

        /// <summary>
        /// STA_LateralSection_REF follows the same nullable-Guid pattern: null clears it, any other
        /// Guid is stored as given, and both notifications fire on every assignment.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> STA_LateralSection_REF
        {
            // Returns the stored Nullable<Guid>, with no conversion or lookup.
            get { return _STA_LateralSection_REF; }
            set
            {
                
                {
                    ReportPropertyChanging("STA_LateralSection_REF");
                    _STA_LateralSection_REF = StructuralObject.SetValidValue(value, "STA_LateralSection_REF");
                    ReportPropertyChanged("STA_LateralSection_REF");
                }
            }
        }
        /// <summary>
        /// Backing field for STA_LateralSection_REF; null until assigned.
        /// </summary>
        private Nullable<global::System.Guid> _STA_LateralSection_REF;

        /// <summary>
        /// Besides the key, STA_Inspection_FK is the only property declared IsNullable=false. Its
        /// plain Guid type means it can never hold null, so an instance on which it was never
        /// assigned still carries the Guid default.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid STA_Inspection_FK
        {
            get { return _STA_Inspection_FK; }
            set
            {
                
                {
                    // No comparison here either, even though this property is non-nullable like
                    // the key. Assigning the same Guid twice reports two changes.
                    ReportPropertyChanging("STA_Inspection_FK");
                    // SetValidValue for a plain Guid returns the value unchanged, so no
                    // nullability check happens here. The type alone rules out null.
                    _STA_Inspection_FK = StructuralObject.SetValidValue(value, "STA_Inspection_FK");
                    ReportPropertyChanged("STA_Inspection_FK");
                }
            }
        }
        /// <summary>
        /// Backing field for STA_Inspection_FK; holds the Guid default until the setter runs.
        /// </summary>
        private global::System.Guid _STA_Inspection_FK;

        /// <summary>
        /// STA_Type is the first string property. Strings are reference types, so the
        /// IsNullable=true in the attribute is backed by the argument passed to SetValidValue in
        /// the setter.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String STA_Type
        {
            get { return _STA_Type; }
            set
            {
                
                {
                    ReportPropertyChanging("STA_Type");
                    // The true argument marks the property as nullable, so null is stored as null.
                    // With false, this SetValidValue overload throws when given null instead of
                    // storing it.
                    _STA_Type = StructuralObject.SetValidValue(value, true, "STA_Type");
                    ReportPropertyChanged("STA_Type");
                }
            }
        }
        /// <summary>
        /// Backing field for STA_Type; null until assigned.
        /// </summary>
        private global::System.String _STA_Type;

        /// <summary>
        /// STA_Catalog_REF: optional Guid, null allowed. It is stored and reported the same way as
        /// the other _REF properties.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> STA_Catalog_REF
        {
            get { return _STA_Catalog_REF; }
            set
            {
                
                {
                    // The notifications bracket the assignment in the same order as everywhere
                    // else in the class: changing, store, changed.
                    ReportPropertyChanging("STA_Catalog_REF");
                    _STA_Catalog_REF = StructuralObject.SetValidValue(value, "STA_Catalog_REF");
                    ReportPropertyChanged("STA_Catalog_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _STA_Catalog_REF;

        /// <summary>
        /// STA_Profile_REF: optional Guid. This class does no lookup or existence check on the
        /// referenced value; it stores whatever Guid is assigned.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> STA_Profile_REF
        {
            get { return _STA_Profile_REF; }
            set
            {
                
                {
                    ReportPropertyChanging("STA_Profile_REF");
                    _STA_Profile_REF = StructuralObject.SetValidValue(value, "STA_Profile_REF");
                    ReportPropertyChanged("STA_Profile_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _STA_Profile_REF;

        /// <summary>
        /// STA_Template_REF: optional Guid, stored as given. Null is valid.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> STA_Template_REF
        {
            get { return _STA_Template_REF; }
            set
            {
                
                {
                    ReportPropertyChanging("STA_Template_REF");
                    _STA_Template_REF = StructuralObject.SetValidValue(value, "STA_Template_REF");
                    ReportPropertyChanged("STA_Template_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _STA_Template_REF;

        /// <summary>
        /// STA_Valuator_REF: optional Guid with the same unguarded setter as the other references.
        /// Each assignment raises both notifications.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> STA_Valuator_REF
        {
            get { return _STA_Valuator_REF; }
            set
            {
                
                {
                    ReportPropertyChanging("STA_Valuator_REF");
                    _STA_Valuator_REF = StructuralObject.SetValidValue(value, "STA_Valuator_REF");
                    ReportPropertyChanged("STA_Valuator_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _STA_Valuator_REF;

        /// <summary>
        /// STA_ValuationMethod: nullable string. This class checks no length or content; only
        /// nullability goes through SetValidValue.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String STA_ValuationMethod
        {
            get { return _STA_ValuationMethod; }
            set
            {
                
                {
                    ReportPropertyChanging("STA_ValuationMethod");
                    // The true flag admits null, as it does for every string property in this
                    // class.
                    _STA_ValuationMethod = StructuralObject.SetValidValue(value, true, "STA_ValuationMethod");
                    ReportPropertyChanged("STA_ValuationMethod");
                }
            }
        }
        private global::System.String _STA_ValuationMethod;

        /// <summary>
        /// STA_ValuationText: nullable string, stored exactly as assigned.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String STA_ValuationText
        {
            get { return _STA_ValuationText; }
            set
            {
                
                {
                    ReportPropertyChanging("STA_ValuationText");
                    _STA_ValuationText = StructuralObject.SetValidValue(value, true, "STA_ValuationText");
                    ReportPropertyChanged("STA_ValuationText");
                }
            }
        }
        private global::System.String _STA_ValuationText;

        /// <summary>
        /// STA_ValuationDate: Nullable&lt;DateTime&gt;. The class does not convert the value or
        /// adjust its Kind; the assigned value is what is stored.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> STA_ValuationDate
        {
            get { return _STA_ValuationDate; }
            set
            {
                
                {
                    ReportPropertyChanging("STA_ValuationDate");
                    // The Nullable<DateTime> overload of SetValidValue accepts null, which matches
                    // IsNullable=true.
                    _STA_ValuationDate = StructuralObject.SetValidValue(value, "STA_ValuationDate");
                    ReportPropertyChanged("STA_ValuationDate");
                }
            }
        }
        private Nullable<global::System.DateTime> _STA_ValuationDate;

        /// <summary>
        /// STA_LeadingDefect: nullable string, with no format enforced in this class.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String STA_LeadingDefect
        {
            get { return _STA_LeadingDefect; }
            set
            {
                
                {
                    ReportPropertyChanging("STA_LeadingDefect");
                    _STA_LeadingDefect = StructuralObject.SetValidValue(value, true, "STA_LeadingDefect");
                    ReportPropertyChanged("STA_LeadingDefect");
                }
            }
        }
        private global::System.String _STA_LeadingDefect;

        /// <summary>
        /// STA_LeadingFactor is the first of the Nullable&lt;decimal&gt; properties. None of them
        /// checks range or scale here, so any decimal, negative or zero included, is stored as
        /// assigned.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> STA_LeadingFactor
        {
            get { return _STA_LeadingFactor; }
            set
            {
                
                {
                    ReportPropertyChanging("STA_LeadingFactor");
                    // SetValidValue for Nullable<decimal> passes null and every decimal through.
                    // It does not round.
                    _STA_LeadingFactor = StructuralObject.SetValidValue(value, "STA_LeadingFactor");
                    ReportPropertyChanged("STA_LeadingFactor");
                }
            }
        }
        private Nullable<global::System.Decimal> _STA_LeadingFactor;

        /// <summary>
        /// STA_SurveyLength: Nullable&lt;decimal&gt;. It is stored independently of
        /// STA_SurveyLengthScore; nothing here derives one from the other.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> STA_SurveyLength
        {
            get { return _STA_SurveyLength; }
            set
            {
                
                {
                    ReportPropertyChanging("STA_SurveyLength");
                    _STA_SurveyLength = StructuralObject.SetValidValue(value, "STA_SurveyLength");
                    ReportPropertyChanged("STA_SurveyLength");
                }
            }
        }
        private Nullable<global::System.Decimal> _STA_SurveyLength;

        /// <summary>
        /// STA_SurveyLengthScore: Nullable&lt;decimal&gt;. It is stored as assigned, and this class
        /// does not compute it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> STA_SurveyLengthScore
        {
            get { return _STA_SurveyLengthScore; }
            set
            {
                
                {
                    ReportPropertyChanging("STA_SurveyLengthScore");
                    _STA_SurveyLengthScore = StructuralObject.SetValidValue(value, "STA_SurveyLengthScore");
                    ReportPropertyChanged("STA_SurveyLengthScore");
                }
            }
        }
        private Nullable<global::System.Decimal> _STA_SurveyLengthScore;

        /// <summary>
        /// STA_InterimScoreManu and STA_InterimScoreAuto below are separate columns. Nothing in
        /// this class copies one into the other or keeps them in step.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> STA_InterimScoreManu
        {
            get { return _STA_InterimScoreManu; }
            set
            {
                
                {
                    ReportPropertyChanging("STA_InterimScoreManu");
                    _STA_InterimScoreManu = StructuralObject.SetValidValue(value, "STA_InterimScoreManu");
                    ReportPropertyChanged("STA_InterimScoreManu");
                }
            }
        }
        private Nullable<global::System.Decimal> _STA_InterimScoreManu;

        /// <summary>
        /// STA_InterimScoreAuto: Nullable&lt;decimal&gt;. The class does not fill it in; any value
        /// comes from whoever assigns it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> STA_InterimScoreAuto
        {
            get { return _STA_InterimScoreAuto; }
            set
            {
                
                {
                    ReportPropertyChanging("STA_InterimScoreAuto");
                    _STA_InterimScoreAuto = StructuralObject.SetValidValue(value, "STA_InterimScoreAuto");
                    ReportPropertyChanged("STA_InterimScoreAuto");
                }
            }
        }
        private Nullable<global::System.Decimal> _STA_InterimScoreAuto;

        /// <summary>
        /// STA_InterimGradeManu: Nullable&lt;decimal&gt;. It is typed decimal rather than integer,
        /// so fractional values are stored as given.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> STA_InterimGradeManu
        {
            get { return _STA_InterimGradeManu; }
            set
            {
                
                {
                    ReportPropertyChanging("STA_InterimGradeManu");
                    _STA_InterimGradeManu = StructuralObject.SetValidValue(value, "STA_InterimGradeManu");
                    ReportPropertyChanged("STA_InterimGradeManu");
                }
            }
        }
        private Nullable<global::System.Decimal> _STA_InterimGradeManu;

        /// <summary>
        /// STA_InterimGradeAuto: Nullable&lt;decimal&gt;. It is set independently of
        /// STA_InterimGradeManu.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> STA_InterimGradeAuto
        {
            get { return _STA_InterimGradeAuto; }
            set
            {
                
                {
                    ReportPropertyChanging("STA_InterimGradeAuto");
                    _STA_InterimGradeAuto = StructuralObject.SetValidValue(value, "STA_InterimGradeAuto");
                    ReportPropertyChanged("STA_InterimGradeAuto");
                }
            }
        }
        private Nullable<global::System.Decimal> _STA_InterimGradeAuto;

        /// <summary>
        /// STA_ScoreFactor: Nullable&lt;decimal&gt;. STA_ScoreFactorValue below is a separate
        /// column, and this class computes neither from the other.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> STA_ScoreFactor
        {
            get { return _STA_ScoreFactor; }
            set
            {
                
                {
                    ReportPropertyChanging("STA_ScoreFactor");
                    _STA_ScoreFactor = StructuralObject.SetValidValue(value, "STA_ScoreFactor");
                    ReportPropertyChanged("STA_ScoreFactor");
                }
            }
        }
        private Nullable<global::System.Decimal> _STA_ScoreFactor;

        /// <summary>
        /// STA_ScoreFactorValue: Nullable&lt;decimal&gt;, stored as assigned. Null is valid.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> STA_ScoreFactorValue
        {
            get { return _STA_ScoreFactorValue; }
            set
            {
                
                {
                    ReportPropertyChanging("STA_ScoreFactorValue");
                    _STA_ScoreFactorValue = StructuralObject.SetValidValue(value, "STA_ScoreFactorValue");
                    ReportPropertyChanged("STA_ScoreFactorValue");
                }
            }
        }
        private Nullable<global::System.Decimal> _STA_ScoreFactorValue;

        /// <summary>
        /// STA_AdditionScore: Nullable&lt;decimal&gt;. The class adds nothing to any total.
        /// Assigning it does not change STA_TotalScore or any final score.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> STA_AdditionScore
        {
            get { return _STA_AdditionScore; }
            set
            {
                
                {
                    ReportPropertyChanging("STA_AdditionScore");
                    _STA_AdditionScore = StructuralObject.SetValidValue(value, "STA_AdditionScore");
                    ReportPropertyChanged("STA_AdditionScore");
                }
            }
        }
        private Nullable<global::System.Decimal> _STA_AdditionScore;

        /// <summary>
        /// STA_FinalScoreManu: Nullable&lt;decimal&gt;. It is stored separately from
        /// STA_FinalScoreAuto, with no rule here linking the two.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> STA_FinalScoreManu
        {
            get { return _STA_FinalScoreManu; }
            set
            {
                
                {
                    ReportPropertyChanging("STA_FinalScoreManu");
                    _STA_FinalScoreManu = StructuralObject.SetValidValue(value, "STA_FinalScoreManu");
                    ReportPropertyChanged("STA_FinalScoreManu");
                }
            }
        }
        private Nullable<global::System.Decimal> _STA_FinalScoreManu;

        /// <summary>
        /// STA_FinalScoreAuto: Nullable&lt;decimal&gt;. This class does not compute it from the
        /// interim values or from STA_ScoreFactor.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> STA_FinalScoreAuto
        {
            get { return _STA_FinalScoreAuto; }
            set
            {
                
                {
                    ReportPropertyChanging("STA_FinalScoreAuto");
                    _STA_FinalScoreAuto = StructuralObject.SetValidValue(value, "STA_FinalScoreAuto");
                    ReportPropertyChanged("STA_FinalScoreAuto");
                }
            }
        }
        private Nullable<global::System.Decimal> _STA_FinalScoreAuto;

        /// <summary>
        /// STA_FinalGradeManu: Nullable&lt;decimal&gt;. Any decimal, including fractional values,
        /// is stored as given.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> STA_FinalGradeManu
        {
            get { return _STA_FinalGradeManu; }
            set
            {
                
                {
                    ReportPropertyChanging("STA_FinalGradeManu");
                    _STA_FinalGradeManu = StructuralObject.SetValidValue(value, "STA_FinalGradeManu");
                    ReportPropertyChanged("STA_FinalGradeManu");
                }
            }
        }
        private Nullable<global::System.Decimal> _STA_FinalGradeManu;

        /// <summary>
        /// STA_FinalGradeAuto: Nullable&lt;decimal&gt;, independent of STA_FinalGradeManu.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> STA_FinalGradeAuto
        {
            get { return _STA_FinalGradeAuto; }
            set
            {
                
                {
                    ReportPropertyChanging("STA_FinalGradeAuto");
                    _STA_FinalGradeAuto = StructuralObject.SetValidValue(value, "STA_FinalGradeAuto");
                    ReportPropertyChanged("STA_FinalGradeAuto");
                }
            }
        }
        private Nullable<global::System.Decimal> _STA_FinalGradeAuto;

        /// <summary>
        /// STA_FinalQuickScore is a nullable string, not a number, so no numeric conversion happens
        /// on assignment.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String STA_FinalQuickScore
        {
            get { return _STA_FinalQuickScore; }
            set
            {
                
                {
                    ReportPropertyChanging("STA_FinalQuickScore");
                    _STA_FinalQuickScore = StructuralObject.SetValidValue(value, true, "STA_FinalQuickScore");
                    ReportPropertyChanged("STA_FinalQuickScore");
                }
            }
        }
        private global::System.String _STA_FinalQuickScore;

        /// <summary>
        /// STA_DefectGrade: Nullable&lt;decimal&gt;, stored as assigned.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> STA_DefectGrade
        {
            get { return _STA_DefectGrade; }
            set
            {
                
                {
                    ReportPropertyChanging("STA_DefectGrade");
                    _STA_DefectGrade = StructuralObject.SetValidValue(value, "STA_DefectGrade");
                    ReportPropertyChanged("STA_DefectGrade");
                }
            }
        }
        private Nullable<global::System.Decimal> _STA_DefectGrade;

        /// <summary>
        /// STA_HighestScore: Nullable&lt;decimal&gt;. Nothing here compares it with other scores or
        /// keeps it at or above them.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> STA_HighestScore
        {
            get { return _STA_HighestScore; }
            set
            {
                
                {
                    ReportPropertyChanging("STA_HighestScore");
                    _STA_HighestScore = StructuralObject.SetValidValue(value, "STA_HighestScore");
                    ReportPropertyChanged("STA_HighestScore");
                }
            }
        }
        private Nullable<global::System.Decimal> _STA_HighestScore;

        /// <summary>
        /// STA_HighestGrade: Nullable&lt;decimal&gt;. It is assigned separately from
        /// STA_HighestScore.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> STA_HighestGrade
        {
            get { return _STA_HighestGrade; }
            set
            {
                
                {
                    ReportPropertyChanging("STA_HighestGrade");
                    _STA_HighestGrade = StructuralObject.SetValidValue(value, "STA_HighestGrade");
                    ReportPropertyChanged("STA_HighestGrade");
                }
            }
        }
        private Nullable<global::System.Decimal> _STA_HighestGrade;

        /// <summary>
        /// STA_AverageGrade: Nullable&lt;decimal&gt;. The class stores the value it is given and
        /// does not average anything.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> STA_AverageGrade
        {
            get { return _STA_AverageGrade; }
            set
            {
                
                {
                    ReportPropertyChanging("STA_AverageGrade");
                    _STA_AverageGrade = StructuralObject.SetValidValue(value, "STA_AverageGrade");
                    ReportPropertyChanged("STA_AverageGrade");
                }
            }
        }
        private Nullable<global::System.Decimal> _STA_AverageGrade;

        /// <summary>
        /// STA_ManualGrade: Nullable&lt;decimal&gt;. It has no link in this class to
        /// STA_InterimGradeManu or STA_FinalGradeManu.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> STA_ManualGrade
        {
            get { return _STA_ManualGrade; }
            set
            {
                
                {
                    ReportPropertyChanging("STA_ManualGrade");
                    _STA_ManualGrade = StructuralObject.SetValidValue(value, "STA_ManualGrade");
                    ReportPropertyChanged("STA_ManualGrade");
                }
            }
        }
        private Nullable<global::System.Decimal> _STA_ManualGrade;

        /// <summary>
        /// STA_TotalScore: Nullable&lt;decimal&gt;. It is not summed from the other score
        /// properties here; any value comes from the caller.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> STA_TotalScore
        {
            get { return _STA_TotalScore; }
            set
            {
                
                {
                    ReportPropertyChanging("STA_TotalScore");
                    _STA_TotalScore = StructuralObject.SetValidValue(value, "STA_TotalScore");
                    ReportPropertyChanged("STA_TotalScore");
                }
            }
        }
        private Nullable<global::System.Decimal> _STA_TotalScore;

        /// <summary>
        /// STA_PeakScore: Nullable&lt;decimal&gt;, stored as assigned.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> STA_PeakScore
        {
            get { return _STA_PeakScore; }
            set
            {
                
                {
                    ReportPropertyChanging("STA_PeakScore");
                    _STA_PeakScore = StructuralObject.SetValidValue(value, "STA_PeakScore");
                    ReportPropertyChanged("STA_PeakScore");
                }
            }
        }
        private Nullable<global::System.Decimal> _STA_PeakScore;

        /// <summary>
        /// STA_MeanScore: Nullable&lt;decimal&gt;. Like STA_AverageGrade, it is a stored value, not
        /// one computed here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> STA_MeanScore
        {
            get { return _STA_MeanScore; }
            set
            {
                
                {
                    ReportPropertyChanging("STA_MeanScore");
                    _STA_MeanScore = StructuralObject.SetValidValue(value, "STA_MeanScore");
                    ReportPropertyChanged("STA_MeanScore");
                }
            }
        }
        private Nullable<global::System.Decimal> _STA_MeanScore;

        /// <summary>
        /// STA_DefectCount is Nullable&lt;int&gt;. This class enforces no lower bound, so a
        /// negative count would be stored, and it is not tied to any collection size.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> STA_DefectCount
        {
            get { return _STA_DefectCount; }
            set
            {
                
                {
                    ReportPropertyChanging("STA_DefectCount");
                    _STA_DefectCount = StructuralObject.SetValidValue(value, "STA_DefectCount");
                    ReportPropertyChanged("STA_DefectCount");
                }
            }
        }
        private Nullable<global::System.Int32> _STA_DefectCount;

        /// <summary>
        /// STA_DefectLength: Nullable&lt;decimal&gt;. It is not derived from STA_DefectCount or
        /// STA_SurveyLength.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> STA_DefectLength
        {
            get { return _STA_DefectLength; }
            set
            {
                
                {
                    ReportPropertyChanging("STA_DefectLength");
                    _STA_DefectLength = StructuralObject.SetValidValue(value, "STA_DefectLength");
                    ReportPropertyChanged("STA_DefectLength");
                }
            }
        }
        private Nullable<global::System.Decimal> _STA_DefectLength;

        /// <summary>
        /// STA_QuickScore is a nullable string, separate from the string STA_FinalQuickScore.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String STA_QuickScore
        {
            get { return _STA_QuickScore; }
            set
            {
                
                {
                    ReportPropertyChanging("STA_QuickScore");
                    _STA_QuickScore = StructuralObject.SetValidValue(value, true, "STA_QuickScore");
                    ReportPropertyChanged("STA_QuickScore");
                }
            }
        }
        private global::System.String _STA_QuickScore;

        /// <summary>
        /// STA_Control is Nullable&lt;long&gt;. The 64-bit type allows values beyond the Int32
        /// range; it is stored as given, with no check.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int64> STA_Control
        {
            get { return _STA_Control; }
            set
            {
                
                {
                    ReportPropertyChanging("STA_Control");
                    _STA_Control = StructuralObject.SetValidValue(value, "STA_Control");
                    ReportPropertyChanged("STA_Control");
                }
            }
        }
        private Nullable<global::System.Int64> _STA_Control;

        /// <summary>
        /// STA_Memo: nullable string. No length limit is applied here, so any limit the column has
        /// only shows up when the change is saved.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String STA_Memo
        {
            get { return _STA_Memo; }
            set
            {
                
                {
                    ReportPropertyChanging("STA_Memo");
                    _STA_Memo = StructuralObject.SetValidValue(value, true, "STA_Memo");
                    ReportPropertyChanged("STA_Memo");
                }
            }
        }
        private global::System.String _STA_Memo;

        /// <summary>
        /// STA_SortOrder: Nullable&lt;int&gt;. Nothing in this class orders by it; it is an
        /// ordinary stored column.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> STA_SortOrder
        {
            get { return _STA_SortOrder; }
            set
            {
                
                {
                    ReportPropertyChanging("STA_SortOrder");
                    _STA_SortOrder = StructuralObject.SetValidValue(value, "STA_SortOrder");
                    ReportPropertyChanged("STA_SortOrder");
                }
            }
        }
        private Nullable<global::System.Int32> _STA_SortOrder;

        /// <summary>
        /// STA_SysData is typed Nullable&lt;decimal&gt; and stored as assigned, with no
        /// interpretation in this class.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> STA_SysData
        {
            get { return _STA_SysData; }
            set
            {
                
                {
                    ReportPropertyChanging("STA_SysData");
                    _STA_SysData = StructuralObject.SetValidValue(value, "STA_SysData");
                    ReportPropertyChanged("STA_SysData");
                }
            }
        }
        private Nullable<global::System.Decimal> _STA_SysData;

        /// <summary>
        /// STA_Deleted is a Nullable&lt;DateTime&gt; column. Assigning it only changes this
        /// property. It does not mark the entity as deleted in the context, which is a separate
        /// operation.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> STA_Deleted
        {
            get { return _STA_Deleted; }
            set
            {
                
                {
                    ReportPropertyChanging("STA_Deleted");
                    _STA_Deleted = StructuralObject.SetValidValue(value, "STA_Deleted");
                    ReportPropertyChanged("STA_Deleted");
                }
            }
        }
        private Nullable<global::System.DateTime> _STA_Deleted;

        /// <summary>
        /// STA_TimeStamp: Nullable&lt;DateTime&gt;, set only through this setter. The class does
        /// not update it on its own when other properties change or when the entity is saved.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> STA_TimeStamp
        {
            get { return _STA_TimeStamp; }
            set
            {
                
                {
                    ReportPropertyChanging("STA_TimeStamp");
                    _STA_TimeStamp = StructuralObject.SetValidValue(value, "STA_TimeStamp");
                    ReportPropertyChanged("STA_TimeStamp");
                }
            }
        }
        /// <summary>
        /// Last backing field. Like all the others, it is private and written only through its
        /// property's setter, so every change goes through the same changing, store, changed
        /// sequence.
        /// </summary>
        private Nullable<global::System.DateTime> _STA_TimeStamp;
    }
}
