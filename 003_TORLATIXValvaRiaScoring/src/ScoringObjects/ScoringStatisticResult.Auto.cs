/*
 * Holds one set of scoring statistics, such as grades, scores, counts and references, as nullable
 * values, and compares two sets property by property through reflection. Equals builds a static
 * property list once, leaving out List-typed properties and Template_REF, ValuationMethod and
 * ValuationDate. It then checks each remaining property and records every mismatch.
 * GetLastDifferences reports the mismatches from the most recent Equals call on the same instance,
 * so read it after Equals and before the next call.
 */
using System;
using System.Linq;

namespace TORLATIX.ValvaRia.Scoring.ScoringObjects
{
    public class ScoringStatisticResult : IEquatable<ScoringStatisticResult>
    {
        #region Definition
        /// <summary>
        /// Property list cache for the equals method.
        /// </summary>
        private static System.Collections.Generic.List<System.Reflection.PropertyInfo> _properties;

        /// <summary>
        /// Per-instance record of the last comparison; it stays null until Equals first runs, and
        /// until then GetLastDifferences returns null.
        /// </summary>
        private System.Collections.Generic.List<string> _lastDifferences;

        /// <summary>
        /// Gets a string containing the list of unequal values of the last "Equals" call.
        /// </summary>
        public string GetLastDifferences()
        {
            if (_lastDifferences == null)
            {
                return null;
            }
            // Entries are joined with ', ', for example 'TotalScore(4/5), DefectCount(/2)'.
            return string.Join(", ", _lastDifferences);
        }
        /// <summary>
        /// Compare two objects of this type via reflection.
        /// </summary>
        public bool Equals(ScoringStatisticResult other)
        {
            // The list is replaced before the null check, so Equals(null) leaves it empty and
            // GetLastDifferences then returns an empty string rather than null.
            this._lastDifferences = new System.Collections.Generic.List<string>();
            if (other == null) { return false; }
            var r = true;
            // The property list is static, so the first call from any instance fills it and all
            // later calls reuse it.
            if (_properties == null)
            {
                // Reflection returns every public readable property; the List` filter removes
                // generic list properties, and this class declares none.
                var properties = typeof(ScoringStatisticResult).GetProperties().Where(t => t.CanRead && !t.PropertyType.Name.StartsWith("List`")).ToList();

                properties.RemoveAll(t =>
                {
                    // Records that differ only in these three properties compare as equal.
                    return t.Name == "Template_REF" || t.Name == "ValuationDate" || t.Name == "ValuationMethod";
                });
                _properties = properties;
            }
            foreach (var property in _properties)
            {
                // Nullable values are read boxed, so a set int? arrives as a boxed int and an
                // unset one as null.
                object value1 = property.GetValue(this);
                object value2 = property.GetValue(other);

                if (value1 == null && value2 == null) { continue; }
                // Exactly one null counts as a difference; the null side prints as empty text, for
                // example 'PeakScore(/3)'.
                if (value1 == null || value2 == null)
                {
                    this._lastDifferences.Add($"{property.Name}({value1}/{value2})");
                    r = false;
                    // The loop continues after a mismatch so that every differing property is
                    // listed, not only the first.
                    continue;
                }
                // This uses the boxed type's own Equals. Decimals compare by value, so 1.0m equals
                // 1.00m, while strings compare case-sensitively and Guids must match exactly.
                if (!value1.Equals(value2))
                {
                    this._lastDifferences.Add($"{property.Name}({value1}/{value2})");
                    r = false;
                    continue;
                }

            }
            // True only when no compared property differed.
            return r;
        }
        /// <summary>
        /// Constructor
        /// </summary>
        public ScoringStatisticResult (string type = null, Guid? template_REF = null, string valuationMethod = null, DateTime? valuationDate = null, int? defectCount = null, decimal? surveyLength = null, decimal? interimGradeAuto = null, decimal? interimScoreAuto = null, decimal? finalGradeAuto = null, decimal? finalScoreAuto = null, decimal? totalScore = null, decimal? peakScore = null, decimal? meanScore = null, string quickScore = null, string finalQuickScore = null, decimal? defectGrade = null, decimal? highestScore = null, decimal? highestGrade = null, decimal? additionScore = null, string valuationText = null, decimal? scoreFactor = null, Guid? catalog_REF = null, Guid? profile_REF = null, decimal? gradeScore1 = null, decimal? gradeScore2 = null, decimal? gradeScore3 = null, decimal? gradeScore4 = null, decimal? gradeScore5 = null, decimal? loF = null, decimal? coF = null, decimal? averageGrade = null)
		{
			// Every parameter is optional and defaults to null, so new ScoringStatisticResult()
			// leaves every property null. Each argument is assigned to the property of the same
			// name.
			this.Type = type;
			this.Template_REF = template_REF;
			this.ValuationMethod = valuationMethod;
			this.ValuationDate = valuationDate;
			this.DefectCount = defectCount;
			this.SurveyLength = surveyLength;
			this.InterimGradeAuto = interimGradeAuto;
			this.InterimScoreAuto = interimScoreAuto;
			this.FinalGradeAuto = finalGradeAuto;
			this.FinalScoreAuto = finalScoreAuto;
			this.TotalScore = totalScore;
			this.PeakScore = peakScore;
			this.MeanScore = meanScore;
			this.QuickScore = quickScore;
			this.FinalQuickScore = finalQuickScore;
			this.DefectGrade = defectGrade;
			this.HighestScore = highestScore;
			this.HighestGrade = highestGrade;
			this.AdditionScore = additionScore;
			this.ValuationText = valuationText;
			this.ScoreFactor = scoreFactor;
			this.Catalog_REF = catalog_REF;
			this.Profile_REF = profile_REF;
			this.GradeScore1 = gradeScore1;
			this.GradeScore2 = gradeScore2;
			this.GradeScore3 = gradeScore3;
			this.GradeScore4 = gradeScore4;
			this.GradeScore5 = gradeScore5;
			this.LoF = loF;
			this.CoF = coF;
			this.AverageGrade = averageGrade;
		}
    #endregion
    #region  Properties
        /// <summary>
        /// All properties below take part in Equals except Template_REF, ValuationMethod and
        /// ValuationDate.
        /// </summary>
        public string Type
        { 
			get;
			set;
        }
        public Guid? Template_REF
        { 
			get;
			set;
        }
        public string ValuationMethod
        { 
			get;
			set;
        }
        public DateTime? ValuationDate
        { 
			get;
			set;
        }
        public int? DefectCount
        { 
			get;
			set;
        }
        public decimal? SurveyLength
        { 
			get;
			set;
        }
        public decimal? InterimGradeAuto
        { 
			get;
			set;
        }
        public decimal? InterimScoreAuto
        { 
			get;
			set;
        }
        public decimal? FinalGradeAuto
        { 
			get;
			set;
        }
        public decimal? FinalScoreAuto
        { 
			get;
			set;
        }
        public decimal? TotalScore
        { 
			get;
			set;
        }
        public decimal? PeakScore
        { 
			get;
			set;
        }
        public decimal? MeanScore
        { 
			get;
			set;
        }
        /// <summary>
        /// QuickScore and FinalQuickScore are text, so in Equals 'a' differs from 'A'.
        /// </summary>
        public string QuickScore
        { 
			get;
			set;
        }
        public string FinalQuickScore
        { 
			get;
			set;
        }
        public decimal? DefectGrade
        { 
			get;
			set;
        }
        public decimal? HighestScore
        { 
			get;
			set;
        }
        public decimal? HighestGrade
        { 
			get;
			set;
        }
        public decimal? AdditionScore
        { 
			get;
			set;
        }
        public string ValuationText
        { 
			get;
			set;
        }
        public decimal? ScoreFactor
        { 
			get;
			set;
        }
        public Guid? Catalog_REF
        { 
			get;
			set;
        }
        public Guid? Profile_REF
        { 
			get;
			set;
        }
        public decimal? GradeScore1
        { 
			get;
			set;
        }
        public decimal? GradeScore2
        { 
			get;
			set;
        }
        public decimal? GradeScore3
        { 
			get;
			set;
        }
        public decimal? GradeScore4
        { 
			get;
			set;
        }
        public decimal? GradeScore5
        { 
			get;
			set;
        }
        public decimal? LoF
        { 
			get;
			set;
        }
        public decimal? CoF
        { 
			get;
			set;
        }
        /// <summary>
        /// Like every other nullable property, AverageGrade equals another record's value only when
        /// both are null or both hold equal values.
        /// </summary>
        public decimal? AverageGrade
        { 
			get;
			set;
        }
        #endregion
        #region Defaults
        #endregion	
    }	
}
