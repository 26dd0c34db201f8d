/*
 * Defines the public contract of the scoring engine and the read-only records it produces. An
 * evaluator is bound to a catalog and profile, takes object records through Push, and returns a
 * SystemRecord from Rate or RateBackground. IObjectRecord takes DefectRecords through its own
 * Push, so results nest defect inside object inside system. Calculated results are reported
 * through three settable delegate properties. The four record interfaces share one keyed indexer
 * and the same score, grade and count properties, both overall and with H, S and O suffixes.
 */
using TORLATIX.ValvaRia.Catalog;
using TORLATIX.ValvaRia.Scoring.RatingClasses;

namespace TORLATIX.ValvaRia.Scoring.Interfaces
{
    /// <summary>
    /// Common interface to scoring engine
    /// </summary>
    public interface IEvaluator
    {
        #region ** Event handlers
        /// <summary>
        /// These are plain settable delegate properties, not C# events, and each receives the
        /// sender and the record just calculated.
        /// </summary>
        Evaluator_DefectCalculated DefectCalculated { get; set;  }
        Evaluator_ObjectCalculated ObjectCalculated { get; set; }
        Evaluator_SystemCalculated SystemCalculated { get; set; }
        #endregion

        #region ** methods
        /// <param name="catalog">see <see cref="WCCatalog"/></param>
        /// <param name="profile">see <see cref="CatalogProfile"/></param>
        void Bind(WCCatalog catalog, CatalogProfile profile, long scoreTarget);

        void Clear();

        ObjectRecord Push(ObjectRecord rec);

        SystemRecord Rate();

        /// <summary>
        /// Rates a single defect record based on the current standard.
        /// </summary>
        /// <param name="dr">Defect record to rate</param>
        /// <param name="constrType">Sotm 1 rating requires the construction type.</param>
        DefectRecord RateSingleDefect(DefectRecord dr, ConstructionType constrType);

        SystemRecord RateBackground();
        
        bool Running();

        void StopRating();
        #endregion
    }

    /// <summary>
    /// Each method has the parameter list of one Evaluator_*Calculated delegate, so an
    /// implementer's methods can be assigned to the matching IEvaluator properties.
    /// </summary>
    public interface IEvaluatorEvents
    {
        void m_defCalculated(object sender, DefectRecord record);
        void m_objCalculated(object sender, ObjectRecord record);
        void m_sysCalculated(object sender, SystemRecord record);
    }

    /// <summary>
    /// Defines interface of ObjectRecord
    /// </summary>
    public interface IObjectRecord
    {
        #region ** Attributes

        /// <summary>
        /// Same indexer and score and grade properties as IDefectRecord, without ScoreClass; an
        /// object record adds Push and per-class aggregates.
        /// </summary>
        object this [string id] { get; }
        decimal Score { get; }
        decimal Grade { get; }
        decimal ScoreCount { get; }
        decimal GradeCount { get; }
        decimal ScoreH { get; }
        decimal GradeH { get; }
        decimal ScoreCountH { get; }
        decimal GradeCountH { get; }
        decimal ScoreS { get; }
        decimal GradeS { get; }
        decimal ScoreCountS { get; }
        decimal GradeCountS { get; }
        decimal ScoreO { get; }
        decimal GradeO { get; }
        decimal ScoreCountO { get; }
        decimal GradeCountO { get; }
        #endregion

        #region ** methods
        /// <summary>
        /// Takes a DefectRecord and returns one, mirroring IEvaluator.Push one level down.
        /// </summary>
        DefectRecord Push(DefectRecord rec);
        #endregion

        #region ** properties

        /// <summary>
        /// There are five aggregates per score class, and the Structural and Operating groups below
        /// repeat the Hydraulic names.
        /// </summary>
        decimal HydraulicTotal { get; } 
        decimal HydraulicGrade { get; } 
        decimal HydraulicCount { get; } 
        decimal HydraulicPeak { get; } 
        decimal HydraulicMean { get; } 

        decimal StructuralTotal { get; } 
        decimal StructuralGrade { get; } 
        decimal StructuralCount { get; } 
        decimal StructuralPeak { get; } 
        decimal StructuralMean { get; } 

        decimal OperatingTotal { get; } 
        decimal OperatingGrade { get; } 
        decimal OperatingCount { get; } 
        decimal OperatingPeak { get; } 
        decimal OperatingMean { get; } 
        #endregion
    }

    /// <summary>
    /// Interface of RatinRecord
    /// </summary>
    public interface IRatingRecord
    {
        #region ** Attributes

        /// <summary>
        /// Same member list as IObjectRecord's attributes, with no Push and no per-class
        /// aggregates.
        /// </summary>
        object this [string id] { get; }
        decimal Score { get; }
        decimal Grade { get; }
        decimal ScoreCount { get; }
        decimal GradeCount { get; }
        decimal ScoreH { get; }
        decimal GradeH { get; }
        decimal ScoreCountH { get; }
        decimal GradeCountH { get; }
        decimal ScoreS { get; }
        decimal GradeS { get; }
        decimal ScoreCountS { get; }
        decimal GradeCountS { get; }
        decimal ScoreO { get; }
        decimal GradeO { get; }
        decimal ScoreCountO { get; }
        decimal GradeCountO { get; }
        #endregion
    }

    /// <summary>
    /// Interface of SystemRecord
    /// </summary>
    public interface ISystemRecord
    {
        #region ** Attributes

        /// <summary>
        /// The system-level record returned by IEvaluator.Rate and RateBackground exposes the same
        /// attribute set.
        /// </summary>
        object this [string id] { get; }
        decimal Score { get; }
        decimal Grade { get; }
        decimal ScoreCount { get; }
        decimal GradeCount { get; }
        decimal ScoreH { get; }
        decimal GradeH { get; }
        decimal ScoreCountH { get; }
        decimal GradeCountH { get; }
        decimal ScoreS { get; }
        decimal GradeS { get; }
        decimal ScoreCountS { get; }
        decimal GradeCountS { get; }
        decimal ScoreO { get; }
        decimal GradeO { get; }
        decimal ScoreCountO { get; }
        decimal GradeCountO { get; }
        #endregion
    }
}
