using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF {
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Entity.Core.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="WCUSERModel", Name="SECSTAT")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public class SECSTAT : global::System.Data.Entity.Core.Objects.DataClasses.EntityObject {
        /// <summary>
        /// Create a new SECSTAT object.
        /// </summary>
        /// <param name="sTA_PK">Initial value of the STA_PK property.</param>
        /// <param name="sTA_Inspection_FK">Initial value of the STA_Inspection_FK property.</param>
        /// <param name="sTA_Type">Initial value of the STA_Type property.</param>
        public static SECSTAT CreateSECSTAT(global::System.Guid sTA_PK, global::System.Guid sTA_Inspection_FK, string sTA_Type) {
			return new SECSTAT {STA_PK = sTA_PK, STA_Inspection_FK = sTA_Inspection_FK, STA_Type = sTA_Type};
        }
		#region Primitive Properties
		private global::System.Guid _STA_PK;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Guid STA_PK {
            get {
                return _STA_PK;
            }
            set {
                if (_STA_PK != value) {
                    ReportPropertyChanging("STA_PK");
                    _STA_PK = StructuralObject.SetValidValue(value, "STA_PK");
                    ReportPropertyChanged("STA_PK");
                }
            }
        }
		private Nullable<global::System.Guid> _STA_TechAsst_REF;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Guid> STA_TechAsst_REF {
            get {
                return _STA_TechAsst_REF;
            }
            set {
                ReportPropertyChanging("STA_TechAsst_REF");
                _STA_TechAsst_REF = StructuralObject.SetValidValue(value, "STA_TechAsst_REF");
                ReportPropertyChanged("STA_TechAsst_REF");
            }
        }
		private Nullable<global::System.Guid> _STA_Section_REF;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Guid> STA_Section_REF {
            get {
                return _STA_Section_REF;
            }
            set {
                ReportPropertyChanging("STA_Section_REF");
                _STA_Section_REF = StructuralObject.SetValidValue(value, "STA_Section_REF");
                ReportPropertyChanged("STA_Section_REF");
            }
        }
		private global::System.Guid _STA_Inspection_FK;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Guid STA_Inspection_FK {
            get {
                return _STA_Inspection_FK;
            }
            set {
                ReportPropertyChanging("STA_Inspection_FK");
                _STA_Inspection_FK = StructuralObject.SetValidValue(value, "STA_Inspection_FK");
                ReportPropertyChanged("STA_Inspection_FK");
            }
        }
		private string _STA_Type;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string STA_Type {
            get {
                return _STA_Type;
            }
            set {
                ReportPropertyChanging("STA_Type");
                _STA_Type = StructuralObject.SetValidValue(value, false, "STA_Type");
                ReportPropertyChanged("STA_Type");
            }
        }
		private Nullable<global::System.Guid> _STA_Catalog_REF;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Guid> STA_Catalog_REF {
            get {
                return _STA_Catalog_REF;
            }
            set {
                ReportPropertyChanging("STA_Catalog_REF");
                _STA_Catalog_REF = StructuralObject.SetValidValue(value, "STA_Catalog_REF");
                ReportPropertyChanged("STA_Catalog_REF");
            }
        }
		private Nullable<global::System.Guid> _STA_Profile_REF;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Guid> STA_Profile_REF {
            get {
                return _STA_Profile_REF;
            }
            set {
                ReportPropertyChanging("STA_Profile_REF");
                _STA_Profile_REF = StructuralObject.SetValidValue(value, "STA_Profile_REF");
                ReportPropertyChanged("STA_Profile_REF");
            }
        }
		private Nullable<global::System.Guid> _STA_Template_REF;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Guid> STA_Template_REF {
            get {
                return _STA_Template_REF;
            }
            set {
                ReportPropertyChanging("STA_Template_REF");
                _STA_Template_REF = StructuralObject.SetValidValue(value, "STA_Template_REF");
                ReportPropertyChanged("STA_Template_REF");
            }
        }
		private Nullable<global::System.Guid> _STA_Valuator_REF;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Guid> STA_Valuator_REF {
            get {
                return _STA_Valuator_REF;
            }
            set {
                ReportPropertyChanging("STA_Valuator_REF");
                _STA_Valuator_REF = StructuralObject.SetValidValue(value, "STA_Valuator_REF");
                ReportPropertyChanged("STA_Valuator_REF");
            }
        }
		private string _STA_ValuationMethod;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string STA_ValuationMethod {
            get {
                return _STA_ValuationMethod;
            }
            set {
                ReportPropertyChanging("STA_ValuationMethod");
                _STA_ValuationMethod = StructuralObject.SetValidValue(value, true, "STA_ValuationMethod");
                ReportPropertyChanged("STA_ValuationMethod");
            }
        }
		private string _STA_ValuationText;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string STA_ValuationText {
            get {
                return _STA_ValuationText;
            }
            set {
                ReportPropertyChanging("STA_ValuationText");
                _STA_ValuationText = StructuralObject.SetValidValue(value, true, "STA_ValuationText");
                ReportPropertyChanged("STA_ValuationText");
            }
        }
		private Nullable<global::System.DateTime> _STA_ValuationDate;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.DateTime> STA_ValuationDate {
            get {
                return _STA_ValuationDate;
            }
            set {
                ReportPropertyChanging("STA_ValuationDate");
                _STA_ValuationDate = StructuralObject.SetValidValue(value, "STA_ValuationDate");
                ReportPropertyChanged("STA_ValuationDate");
            }
        }
		private string _STA_LeadingDefect;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string STA_LeadingDefect {
            get {
                return _STA_LeadingDefect;
            }
            set {
                ReportPropertyChanging("STA_LeadingDefect");
                _STA_LeadingDefect = StructuralObject.SetValidValue(value, true, "STA_LeadingDefect");
                ReportPropertyChanged("STA_LeadingDefect");
            }
        }
		private Nullable<decimal> _STA_LeadingFactor;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<decimal> STA_LeadingFactor {
            get {
                return _STA_LeadingFactor;
            }
            set {
                ReportPropertyChanging("STA_LeadingFactor");
                _STA_LeadingFactor = StructuralObject.SetValidValue(value, "STA_LeadingFactor");
                ReportPropertyChanged("STA_LeadingFactor");
            }
        }
		private Nullable<decimal> _STA_SurveyLength;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<decimal> STA_SurveyLength {
            get {
                return _STA_SurveyLength;
            }
            set {
                ReportPropertyChanging("STA_SurveyLength");
                _STA_SurveyLength = StructuralObject.SetValidValue(value, "STA_SurveyLength");
                ReportPropertyChanged("STA_SurveyLength");
            }
        }
		private Nullable<decimal> _STA_SurveyLengthScore;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<decimal> STA_SurveyLengthScore {
            get {
                return _STA_SurveyLengthScore;
            }
            set {
                ReportPropertyChanging("STA_SurveyLengthScore");
                _STA_SurveyLengthScore = StructuralObject.SetValidValue(value, "STA_SurveyLengthScore");
                ReportPropertyChanged("STA_SurveyLengthScore");
            }
        }
		private Nullable<decimal> _STA_GradeScore1;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<decimal> STA_GradeScore1 {
            get {
                return _STA_GradeScore1;
            }
            set {
                ReportPropertyChanging("STA_GradeScore1");
                _STA_GradeScore1 = StructuralObject.SetValidValue(value, "STA_GradeScore1");
                ReportPropertyChanged("STA_GradeScore1");
            }
        }
		private Nullable<decimal> _STA_GradeScore2;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<decimal> STA_GradeScore2 {
            get {
                return _STA_GradeScore2;
            }
            set {
                ReportPropertyChanging("STA_GradeScore2");
                _STA_GradeScore2 = StructuralObject.SetValidValue(value, "STA_GradeScore2");
                ReportPropertyChanged("STA_GradeScore2");
            }
        }
		private Nullable<decimal> _STA_GradeScore3;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<decimal> STA_GradeScore3 {
            get {
                return _STA_GradeScore3;
            }
            set {
                ReportPropertyChanging("STA_GradeScore3");
                _STA_GradeScore3 = StructuralObject.SetValidValue(value, "STA_GradeScore3");
                ReportPropertyChanged("STA_GradeScore3");
            }
        }
		private Nullable<decimal> _STA_GradeScore4;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<decimal> STA_GradeScore4 {
            get {
                return _STA_GradeScore4;
            }
            set {
                ReportPropertyChanging("STA_GradeScore4");
                _STA_GradeScore4 = StructuralObject.SetValidValue(value, "STA_GradeScore4");
                ReportPropertyChanged("STA_GradeScore4");
            }
        }
		private Nullable<decimal> _STA_GradeScore5;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<decimal> STA_GradeScore5 {
            get {
                return _STA_GradeScore5;
            }
            set {
                ReportPropertyChanging("STA_GradeScore5");
                _STA_GradeScore5 = StructuralObject.SetValidValue(value, "STA_GradeScore5");
                ReportPropertyChanged("STA_GradeScore5");
            }
        }
		private Nullable<decimal> _STA_InterimScoreManu;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<decimal> STA_InterimScoreManu {
            get {
                return _STA_InterimScoreManu;
            }
            set {
                ReportPropertyChanging("STA_InterimScoreManu");
                _STA_InterimScoreManu = StructuralObject.SetValidValue(value, "STA_InterimScoreManu");
                ReportPropertyChanged("STA_InterimScoreManu");
            }
        }
		private Nullable<decimal> _STA_InterimScoreAuto;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<decimal> STA_InterimScoreAuto {
            get {
                return _STA_InterimScoreAuto;
            }
            set {
                ReportPropertyChanging("STA_InterimScoreAuto");
                _STA_InterimScoreAuto = StructuralObject.SetValidValue(value, "STA_InterimScoreAuto");
                ReportPropertyChanged("STA_InterimScoreAuto");
            }
        }
		private Nullable<decimal> _STA_InterimGradeManu;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<decimal> STA_InterimGradeManu {
            get {
                return _STA_InterimGradeManu;
            }
            set {
                ReportPropertyChanging("STA_InterimGradeManu");
                _STA_InterimGradeManu = StructuralObject.SetValidValue(value, "STA_InterimGradeManu");
                ReportPropertyChanged("STA_InterimGradeManu");
            }
        }
		private Nullable<decimal> _STA_InterimGradeAuto;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<decimal> STA_InterimGradeAuto {
            get {
                return _STA_InterimGradeAuto;
            }
            set {
                ReportPropertyChanging("STA_InterimGradeAuto");
                _STA_InterimGradeAuto = StructuralObject.SetValidValue(value, "STA_InterimGradeAuto");
                ReportPropertyChanged("STA_InterimGradeAuto");
            }
        }
		private Nullable<decimal> _STA_ScoreFactor;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<decimal> STA_ScoreFactor {
            get {
                return _STA_ScoreFactor;
            }
            set {
                ReportPropertyChanging("STA_ScoreFactor");
                _STA_ScoreFactor = StructuralObject.SetValidValue(value, "STA_ScoreFactor");
                ReportPropertyChanged("STA_ScoreFactor");
            }
        }
		private Nullable<decimal> _STA_ScoreFactorValue;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<decimal> STA_ScoreFactorValue {
            get {
                return _STA_ScoreFactorValue;
            }
            set {
                ReportPropertyChanging("STA_ScoreFactorValue");
                _STA_ScoreFactorValue = StructuralObject.SetValidValue(value, "STA_ScoreFactorValue");
                ReportPropertyChanged("STA_ScoreFactorValue");
            }
        }
		private Nullable<decimal> _STA_AdditionScore;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<decimal> STA_AdditionScore {
            get {
                return _STA_AdditionScore;
            }
            set {
                ReportPropertyChanging("STA_AdditionScore");
                _STA_AdditionScore = StructuralObject.SetValidValue(value, "STA_AdditionScore");
                ReportPropertyChanged("STA_AdditionScore");
            }
        }
		private Nullable<decimal> _STA_FinalScoreManu;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<decimal> STA_FinalScoreManu {
            get {
                return _STA_FinalScoreManu;
            }
            set {
                ReportPropertyChanging("STA_FinalScoreManu");
                _STA_FinalScoreManu = StructuralObject.SetValidValue(value, "STA_FinalScoreManu");
                ReportPropertyChanged("STA_FinalScoreManu");
            }
        }
		private Nullable<decimal> _STA_FinalScoreAuto;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<decimal> STA_FinalScoreAuto {
            get {
                return _STA_FinalScoreAuto;
            }
            set {
                ReportPropertyChanging("STA_FinalScoreAuto");
                _STA_FinalScoreAuto = StructuralObject.SetValidValue(value, "STA_FinalScoreAuto");
                ReportPropertyChanged("STA_FinalScoreAuto");
            }
        }
		private Nullable<decimal> _STA_FinalGradeManu;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<decimal> STA_FinalGradeManu {
            get {
                return _STA_FinalGradeManu;
            }
            set {
                ReportPropertyChanging("STA_FinalGradeManu");
                _STA_FinalGradeManu = StructuralObject.SetValidValue(value, "STA_FinalGradeManu");
                ReportPropertyChanged("STA_FinalGradeManu");
            }
        }
		private Nullable<decimal> _STA_FinalGradeAuto;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<decimal> STA_FinalGradeAuto {
            get {
                return _STA_FinalGradeAuto;
            }
            set {
                ReportPropertyChanging("STA_FinalGradeAuto");
                _STA_FinalGradeAuto = StructuralObject.SetValidValue(value, "STA_FinalGradeAuto");
                ReportPropertyChanged("STA_FinalGradeAuto");
            }
        }
		private string _STA_FinalQuickScore;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string STA_FinalQuickScore {
            get {
                return _STA_FinalQuickScore;
            }
            set {
                ReportPropertyChanging("STA_FinalQuickScore");
                _STA_FinalQuickScore = StructuralObject.SetValidValue(value, true, "STA_FinalQuickScore");
                ReportPropertyChanged("STA_FinalQuickScore");
            }
        }
		private Nullable<decimal> _STA_DefectGrade;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<decimal> STA_DefectGrade {
            get {
                return _STA_DefectGrade;
            }
            set {
                ReportPropertyChanging("STA_DefectGrade");
                _STA_DefectGrade = StructuralObject.SetValidValue(value, "STA_DefectGrade");
                ReportPropertyChanged("STA_DefectGrade");
            }
        }
		private Nullable<decimal> _STA_HighestScore;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<decimal> STA_HighestScore {
            get {
                return _STA_HighestScore;
            }
            set {
                ReportPropertyChanging("STA_HighestScore");
                _STA_HighestScore = StructuralObject.SetValidValue(value, "STA_HighestScore");
                ReportPropertyChanged("STA_HighestScore");
            }
        }
		private Nullable<decimal> _STA_HighestGrade;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<decimal> STA_HighestGrade {
            get {
                return _STA_HighestGrade;
            }
            set {
                ReportPropertyChanging("STA_HighestGrade");
                _STA_HighestGrade = StructuralObject.SetValidValue(value, "STA_HighestGrade");
                ReportPropertyChanged("STA_HighestGrade");
            }
        }
		private Nullable<decimal> _STA_AverageGrade;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<decimal> STA_AverageGrade {
            get {
                return _STA_AverageGrade;
            }
            set {
                ReportPropertyChanging("STA_AverageGrade");
                _STA_AverageGrade = StructuralObject.SetValidValue(value, "STA_AverageGrade");
                ReportPropertyChanged("STA_AverageGrade");
            }
        }
		private Nullable<decimal> _STA_ManualGrade;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<decimal> STA_ManualGrade {
            get {
                return _STA_ManualGrade;
            }
            set {
                ReportPropertyChanging("STA_ManualGrade");
                _STA_ManualGrade = StructuralObject.SetValidValue(value, "STA_ManualGrade");
                ReportPropertyChanged("STA_ManualGrade");
            }
        }
		private Nullable<decimal> _STA_TotalScore;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<decimal> STA_TotalScore {
            get {
                return _STA_TotalScore;
            }
            set {
                ReportPropertyChanging("STA_TotalScore");
                _STA_TotalScore = StructuralObject.SetValidValue(value, "STA_TotalScore");
                ReportPropertyChanged("STA_TotalScore");
            }
        }
		private Nullable<decimal> _STA_PeakScore;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<decimal> STA_PeakScore {
            get {
                return _STA_PeakScore;
            }
            set {
                ReportPropertyChanging("STA_PeakScore");
                _STA_PeakScore = StructuralObject.SetValidValue(value, "STA_PeakScore");
                ReportPropertyChanged("STA_PeakScore");
            }
        }
		private Nullable<decimal> _STA_MeanScore;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<decimal> STA_MeanScore {
            get {
                return _STA_MeanScore;
            }
            set {
                ReportPropertyChanging("STA_MeanScore");
                _STA_MeanScore = StructuralObject.SetValidValue(value, "STA_MeanScore");
                ReportPropertyChanged("STA_MeanScore");
            }
        }
		private Nullable<int> _STA_DefectCount;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<int> STA_DefectCount {
            get {
                return _STA_DefectCount;
            }
            set {
                ReportPropertyChanging("STA_DefectCount");
                _STA_DefectCount = StructuralObject.SetValidValue(value, "STA_DefectCount");
                ReportPropertyChanged("STA_DefectCount");
            }
        }
		private Nullable<decimal> _STA_DefectLength;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<decimal> STA_DefectLength {
            get {
                return _STA_DefectLength;
            }
            set {
                ReportPropertyChanging("STA_DefectLength");
                _STA_DefectLength = StructuralObject.SetValidValue(value, "STA_DefectLength");
                ReportPropertyChanged("STA_DefectLength");
            }
        }
		private string _STA_QuickScore;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string STA_QuickScore {
            get {
                return _STA_QuickScore;
            }
            set {
                ReportPropertyChanging("STA_QuickScore");
                _STA_QuickScore = StructuralObject.SetValidValue(value, true, "STA_QuickScore");
                ReportPropertyChanged("STA_QuickScore");
            }
        }
		private Nullable<decimal> _STA_OverallScore;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<decimal> STA_OverallScore {
            get {
                return _STA_OverallScore;
            }
            set {
                ReportPropertyChanging("STA_OverallScore");
                _STA_OverallScore = StructuralObject.SetValidValue(value, "STA_OverallScore");
                ReportPropertyChanged("STA_OverallScore");
            }
        }
		private Nullable<decimal> _STA_OverallGrade;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<decimal> STA_OverallGrade {
            get {
                return _STA_OverallGrade;
            }
            set {
                ReportPropertyChanging("STA_OverallGrade");
                _STA_OverallGrade = StructuralObject.SetValidValue(value, "STA_OverallGrade");
                ReportPropertyChanged("STA_OverallGrade");
            }
        }
		private Nullable<decimal> _STA_RatingIndex;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<decimal> STA_RatingIndex {
            get {
                return _STA_RatingIndex;
            }
            set {
                ReportPropertyChanging("STA_RatingIndex");
                _STA_RatingIndex = StructuralObject.SetValidValue(value, "STA_RatingIndex");
                ReportPropertyChanged("STA_RatingIndex");
            }
        }
		private Nullable<decimal> _STA_OverallIndex;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<decimal> STA_OverallIndex {
            get {
                return _STA_OverallIndex;
            }
            set {
                ReportPropertyChanging("STA_OverallIndex");
                _STA_OverallIndex = StructuralObject.SetValidValue(value, "STA_OverallIndex");
                ReportPropertyChanged("STA_OverallIndex");
            }
        }
		private Nullable<decimal> _STA_LoF;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<decimal> STA_LoF {
            get {
                return _STA_LoF;
            }
            set {
                ReportPropertyChanging("STA_LoF");
                _STA_LoF = StructuralObject.SetValidValue(value, "STA_LoF");
                ReportPropertyChanged("STA_LoF");
            }
        }
		private Nullable<decimal> _STA_CoF;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<decimal> STA_CoF {
            get {
                return _STA_CoF;
            }
            set {
                ReportPropertyChanging("STA_CoF");
                _STA_CoF = StructuralObject.SetValidValue(value, "STA_CoF");
                ReportPropertyChanged("STA_CoF");
            }
        }
		private Nullable<long> _STA_Control;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<long> STA_Control {
            get {
                return _STA_Control;
            }
            set {
                ReportPropertyChanging("STA_Control");
                _STA_Control = StructuralObject.SetValidValue(value, "STA_Control");
                ReportPropertyChanged("STA_Control");
            }
        }
		private string _STA_Memo;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string STA_Memo {
            get {
                return _STA_Memo;
            }
            set {
                ReportPropertyChanging("STA_Memo");
                _STA_Memo = StructuralObject.SetValidValue(value, true, "STA_Memo");
                ReportPropertyChanged("STA_Memo");
            }
        }
		private Nullable<int> _STA_SortOrder;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<int> STA_SortOrder {
            get {
                return _STA_SortOrder;
            }
            set {
                ReportPropertyChanging("STA_SortOrder");
                _STA_SortOrder = StructuralObject.SetValidValue(value, "STA_SortOrder");
                ReportPropertyChanged("STA_SortOrder");
            }
        }
		private Nullable<decimal> _STA_SysData;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<decimal> STA_SysData {
            get {
                return _STA_SysData;
            }
            set {
                ReportPropertyChanging("STA_SysData");
                _STA_SysData = StructuralObject.SetValidValue(value, "STA_SysData");
                ReportPropertyChanged("STA_SysData");
            }
        }
		private Nullable<global::System.DateTime> _STA_Deleted;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.DateTime> STA_Deleted {
            get {
                return _STA_Deleted;
            }
            set {
                ReportPropertyChanging("STA_Deleted");
                _STA_Deleted = StructuralObject.SetValidValue(value, "STA_Deleted");
                ReportPropertyChanged("STA_Deleted");
            }
        }
		private Nullable<global::System.DateTime> _STA_TimeStamp;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.DateTime> STA_TimeStamp {
            get {
                return _STA_TimeStamp;
            }
            set {
                ReportPropertyChanging("STA_TimeStamp");
                _STA_TimeStamp = StructuralObject.SetValidValue(value, "STA_TimeStamp");
                ReportPropertyChanged("STA_TimeStamp");
            }
        }
		#endregion

		#region Navigation Properties
		/// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("WCUSERModel", "FK_SECSTAT_SECTION", "SECINSP")]
        public SECINSP SECINSP {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<SECINSP>("WCUSERModel.FK_SECSTAT_SECTION", "SECINSP").Value;
            }
            set {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<SECINSP>("WCUSERModel.FK_SECSTAT_SECTION", "SECINSP").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Entity.Core.Objects.DataClasses.EntityReference<SECINSP> SECINSPReference {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<SECINSP>("WCUSERModel.FK_SECSTAT_SECTION", "SECINSP");
            }
            set {
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<SECINSP>("WCUSERModel.FK_SECSTAT_SECTION", "SECINSP", value);
                }
            }
        }
		#endregion

        public decimal? V_STA_Risk
        {
            get
            {
                return this.STA_LoF * this.STA_CoF;
            }

            set
            {

            }
        }
	}
}
