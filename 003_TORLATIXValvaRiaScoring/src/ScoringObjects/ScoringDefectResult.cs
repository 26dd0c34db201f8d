/*
 * Holds one defect's scoring outcome and compares two outcomes field by field, recording which
 * fields differ. Equals reflects over the public properties once and caches the list in a static
 * field shared by all instances, skipping any List-typed property. GetLastDifferences then reports
 * the mismatches found by the latest Equals call on this instance.
 */
using TORLATIX.ValvaRia.Scoring.RatingClasses;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TORLATIX.ValvaRia.Scoring.ScoringObjects
{
    public class ScoringDefectResult : IEquatable<ScoringDefectResult>
    {
        private string _priority;
        private static List<System.Reflection.PropertyInfo> _properties;
        private List<string> _lastDifferences;
        public string GetLastDifferences()
        {
            return _lastDifferences == null ? null : string.Join(", ", _lastDifferences);
        }

        public bool Equals(ScoringDefectResult other)
        {
            // The list is reset before the null check, so comparing with null leaves an empty list
            // and GetLastDifferences returns an empty string. Before any Equals call it returns
            // null.
            _lastDifferences = new List<string>();
            if (other == null) { return false; }
            bool result = true;
            if (_properties == null)
            {
                _properties = typeof(ScoringDefectResult).GetProperties().Where(t => !t.PropertyType.Name.StartsWith("List`")).ToList();
            }

            foreach (var prop in _properties)
            {
                var v1 = prop.GetValue(this);
                var v2 = prop.GetValue(other);
                if (v1 == null && v2 == null)
                    continue;

                if (v1 == null || v2 == null)
                {
                    // An entry reads "GradeH(2/)" when this side holds 2 and the other side holds
                    // null. IsPriorityChanged is compared like any other property.
                    _lastDifferences.Add($"{prop.Name}({v1}/{v2})");
                    result = false;
                }
                else if (!v1.Equals(v2))
                {
                    _lastDifferences.Add($"{prop.Name}({v1}/{v2})");
                    result = false;
                }
            }

            return result;
        }

        public ScoringDefectResult(DefectRecord defRec)
        {
            PK = defRec.Key;
            RateValue = defRec.Severity;
            IsPriorityChanged = defRec.IsPriorityChanged;
        }
        public ScoringDefectResult(Guid pk, decimal? gradeH = null, decimal? scoreH = null, decimal? gradeS = null, decimal? scoreS = null, decimal? gradeO = null, decimal? scoreO = null,
                                    string priority = null, decimal? rate = null, string o2 = null)
        {
            PK = pk;
            GradeH = gradeH;
            ScoreH = scoreH;
            GradeS = gradeS;
            ScoreS = scoreS;
            GradeO = gradeO;
            ScoreO = scoreO;
            Priority = priority;
            RateValue = rate;
            O2_Value = o2;
        }

        public Guid PK { get; set; }

        public decimal? GradeH { get; set; }

        public decimal? ScoreH { get; set; }

        public decimal? GradeS { get; set; }

        public decimal? ScoreS { get; set; }

        public decimal? GradeO { get; set; }

        public decimal? ScoreO { get; set; }

        public string Priority
        {
            get
            {
                return _priority;
            }
            set
            {
                // Assigning any different value, including null, sets IsPriorityChanged, and
                // nothing here clears it. The constructor therefore marks a result as changed
                // whenever it is given a non-null priority.
                if (_priority != value)
                {
                    IsPriorityChanged = true;
                }
                _priority = value;
            }
        }
        public decimal? RateValue { get; set; }

        public string O2_Value { get; set; }

        public bool IsPriorityChanged { get; set; }

    }
}
