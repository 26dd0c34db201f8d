using System;
using TORLATIX.Core;
using CvDFramework_v8;
using TORLATIX.ValvaRia.VX.LOGIC;
using TORLATIX.ValvaRia.VX.Configuration;
using System.Collections.Generic;
using TORLATIX.ValvaRia.Catalog;
using TORLATIX.ValvaRia.Business;

namespace TORLATIX.ValvaRia.Scoring
{
    public partial class Scoring
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.VX.LOGIC.AutoScoring";
        
        private string m_scoringStandard;          // the standard, to use for scoring
        private string m_objectType;
        
        /// <summary>
        /// List of valid ScoringStandards...
        /// </summary>
        private List<ScoringStandard> m_validStandards = null;

        /// <summary>
        /// The catalogue, to use for scoring...
        /// </summary>
        private CatalogIdentifier m_scoringCatalog = null;
        
        /// <summary>
        /// The profile to use for scoring...
        /// </summary>
        private CatalogProfile m_scoringProfile = null;

        /// <summary>
        /// flags, to decide what kind of standard to use...
        /// </summary>
        private CatalogStyleFlags m_styleFlags = new CatalogStyleFlags();

        private bool m_calcDefectDensity = false;
        private bool m_calcDefectLength = false;

        /// <summary>
        /// <see cref="Evaluator"/>
        /// </summary>
        private Evaluator m_evaluator = null;

        private string m_fullCatalogName;
        private ConstructionType m_construction = ConstructionType.Unknown;
        private string m_caption;
        private string m_drainage;
        private string m_wasteWater;
        private string m_protection;
        private string m_soilType;
        private string m_groundWater;
        private string m_hydraulicCoeff;
        private string m_waterCoeff;
        private string m_builtCoeff;
        private string m_overlapCoeff;
        private int m_statePoints;
        private string m_material;
        private string m_shape;
        private string m_usage;
        private string m_dataState;
        private string m_situation;
        private string m_inflowRunOff;
        private int m_maxCount;

        /// <summary>
        /// Filter for section
        /// </summary>
        private HashSet<Guid> m_sectionFilter = null;

        /// <summary>
        /// Filter for lateral
        /// </summary>
        private HashSet<Guid> m_lateralFilter = null;

        /// <summary>
        /// Filter for node
        /// </summary>
        private HashSet<Guid> m_nodeFilter = null;


        private const string CLASS_NAME_NEW = "TORLATIX.SDK.TORLATIXValvaRiaScoring.ScoringNew";

        /// <summary>
        /// Static, so this list is shared across all Scoring instances.
        /// </summary>
        private static List<Guid> _scoringMatrixValidCatalogPks;
        
        /// <summary>
        /// Treats null and DBNull alike, so a missing database value yields defaultValue rather
        /// than throwing.
        /// </summary>
        static public int ConvertToInt(object value, int defaultValue = 0)
        {
            if (value == null || value == DBNull.Value)
                return defaultValue;
            if (value is int)
                return (int)value;
            // Convert.ToInt32 rounds fractional values to the nearest integer, with halves going
            // to the even neighbour, so 2.5 gives 2 and 3.5 gives 4. It throws OverflowException
            // when the value lies outside the int range, and does not fall back to defaultValue.
            if (value is decimal || value is float || value is double || value is byte || value is short)
                return Convert.ToInt32(value);
            // Any other type is parsed from its string form. Text such as "12.0" or "abc" fails
            // int.TryParse and returns defaultValue.
            if (int.TryParse(value.ToString(), out int result))
                return result;
            return defaultValue;
        }

        /// <summary>
        /// Get access to the internal scorings
        /// </summary>
        public IReadOnlyDictionary<string, List<ScoringStandard>> ScoringMatrix
        {
            // This is the static matrix shared by all Scoring instances, not a per-instance copy.
            get { return ScoringStandard.ScoringMatrix; }
        }

        /// <summary>
        /// Get access to the profile-matrix...
        /// </summary>
        public Dictionary<string, string> ProfileMatrix => m_profileMatrix;
        
        /// <summary>
        /// Get access to the DefectMatrix...
        /// </summary>
        public Dictionary<string, string> DefectMatrix => m_defectMatrix;
        
        /// <summary>
        /// Looks up key first and falls back to defaultKey only when key is absent. Returns null
        /// when neither key is present, so callers must handle null.
        /// </summary>
        private string GetCondition(string key, string defaultKey)
        {
            // A null key or defaultKey makes ContainsKey throw ArgumentNullException for a
            // Dictionary.
            if (m_conditions.ContainsKey(key)) return m_conditions[key];
            else if (m_conditions.ContainsKey(defaultKey))  return m_conditions[defaultKey];
            else return null;
        }

        /// <summary>
        /// Give the caller access to the underlayed Debug-Template...
        /// </summary>
        public Guid? UnderlayingTemplate { get; set; } = null;
    }
}
