using System;
using System.Collections.Generic;
using System.Linq;

namespace TORLATIX.ValvaRia.Scoring.ScoringObjects
{
    /// <summary>
    /// Equality is decided by reflection over readable properties, skipping list-typed ones, so
    /// Defects and Statistics never take part in the comparison.
    /// </summary>
    public class ScoringResult : IEquatable<ScoringResult>
    {
        #region Definition
        /// <summary>
        /// Property list cache for the equals method.
        /// </summary>
        private static List<System.Reflection.PropertyInfo> _properties;

        /// <summary>
        /// Per-instance record of the property names and value pairs that differed in the most
        /// recent Equals call on this object.
        /// </summary>
        private List<string> _lastDifferences;

        /// <summary>
        /// Gets a string containing the list of unequal values of the last "Equals" call.
        /// </summary>
        public string GetLastDifferences()
        {
            if (_lastDifferences == null)
            {
                // Null means Equals has not been called on this instance yet; an empty string
                // means the last call found no differences.
                return null;
            }
            return string.Join(", ", _lastDifferences);
        }
        /// <summary>
        /// Compare two objects of this type via reflection.
        /// </summary>
        public bool Equals(ScoringResult other)
        {
            // Reset on every call, so differences reported afterwards describe only this
            // comparison.
            this._lastDifferences = new List<string>();
            if (other == null) { return false; }
            var r = true;
            // The property list is built once and shared by all instances; two threads reaching
            // this check together may both build it.
            if (_properties == null)
            {
                // Excludes any property whose type name starts with "List`", which covers List<T>
                // but not arrays or other collection types.
                var properties = typeof(ScoringResult).GetProperties().Where(t => t.CanRead && !t.PropertyType.Name.StartsWith("List`")).ToList();

                properties.RemoveAll(t =>
                {
                    // RateDate and RateText are left out of the comparison, so two results that
                    // differ only in these two are still equal.
                    return t.Name == "RateDate" || t.Name == "RateText";
                });
                _properties = properties;
            }
            foreach (var property in _properties)
            {
                object value1 = property.GetValue(this);
                // other is never null here; a null other returns false before the loop.
                object value2 = property.GetValue(other);

                if (value1 == null && value2 == null) { continue; }
                if (value1 == null || value2 == null)
                {
                    this._lastDifferences.Add($"{property.Name}({value1}/{value2})");
                    r = false;
                    continue;
                }
                // Uses the boxed value's Equals, so decimals compare by value, and 1.0m equals
                // 1.00m.
                if (!value1.Equals(value2))
                {
                    this._lastDifferences.Add($"{property.Name}({value1}/{value2})");
                    r = false;
                    continue;
                }

            }
            return r;
        }
        /// <summary>
        /// Constructor
        /// </summary>
        public ScoringResult()
        {
            // Both lists start empty rather than null, so callers can add to them without
            // checking.
            this.Defects = new List<ScoringDefectResult>();
            
            this.Statistics = new List<ScoringStatisticResult>();
		}
		/// <summary>
        /// Constructor
        /// </summary>
        public ScoringResult (System.Guid pk, string rateManual = null, decimal? rateValue = null, string rateText = null, DateTime? rateDate = null, decimal? highestGrade = null, decimal? rate = null)
		{
			this.PK = pk;
			this.RateManual = rateManual;
			this.RateValue = rateValue;
			this.RateText = rateText;
			this.RateDate = rateDate;
			this.HighestGrade = highestGrade;
			this.Rate = rate;
			this.Defects = new List<ScoringDefectResult>();
			this.Statistics = new List<ScoringStatisticResult>();
		}
    #endregion
    #region  Properties
        public System.Guid PK
        { 
			get;
			set;
        }

        /// <summary>
        /// Gets or sets the Defects.
        /// </summary>
        public List<ScoringDefectResult> Defects
        { 
			get;
			set;
        }
        /// <summary>
        /// Gets or sets the Statistics.
        /// </summary>
        public List<ScoringStatisticResult> Statistics
        { 
			get;
			set;
        }
        /// <summary>
        /// The manual rate entered for the inspection result.
        /// </summary>
        public string RateManual
        { 
			get;
			set;
        }
        /// <summary>
        /// The auto rate calculated for the inspection result.
        /// </summary>
        public decimal? RateValue
        { 
			get;
			set;
        }
        /// <summary>
        /// The rate text.
        /// </summary>
        public string RateText
        { 
			get;
			set;
        }
        /// <summary>
        /// The rate timestamp.
        /// </summary>
        public DateTime? RateDate	
        { 
			get;
			set;
        }
        /// <summary>
        /// The highest grade of the defects in the inspection result. In order to calculate this the defect grades may need to be weighted.
        /// </summary>
        public decimal? HighestGrade
        { 
			get;
			set;
        }
        /// <summary>
        /// Calculated rate.
        /// </summary>
        public decimal? Rate
        { 
			get;
			set;
        }
        #endregion
        #region Defaults
        #endregion	
    }	
}
