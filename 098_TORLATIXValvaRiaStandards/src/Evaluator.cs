/*
 * Rates inspected objects and their defect records against a bound catalog, then rolls the results
 * up into one system record. Bind must run first, since it stores the catalog, the profile and the
 * four rating tables that every later step reads. Push queues objects, and Rate or RateBackground
 * walks the queue on the calling thread or on a worker thread. For each object, CatalogType picks
 * a rating branch from the catalog style bits and the branch rates each defect. Object formulas
 * and then system formulas follow. Formula strings are split by Parse and computed by Evaluate,
 * which maps raw numbers to score and grade through profile list classes in TranslateByList. The
 * shared FormulaParameter fields, m_Conditions and INTERIM_SCORE are overwritten for every defect
 * or object, and three delegates report each rated defect, object and system.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Business;

namespace TORLATIX.ValvaRia.Standards
{
    [Guid("333EA5A0-D0DB-46d3-8122-2BDCAEB0756E")]
    [ComVisible(true)]
    [ComSourceInterfaces("TORLATIX.ValvaRia.Standards.IEvaluatorEvents")]
    public class Evaluator : IEvaluator
    {
        #region constants
        
        /// <summary>
        /// List class IDs that TranslateByList falls back on when a formula yields only a score or
        /// only a grade, one per class index 0..2. All three start as INT_20000GRADE, and
        /// RateENGLISHType overwrites entries 1 and 2 in place on this instance.
        /// </summary>
        private string[] INTERIM_SCORE = new string[] { Details.INT_20000GRADE, Details.INT_20000GRADE, Details.INT_20000GRADE };
        /// <summary>
        /// List class IDs that RateEN13508Type uses to turn the summed points of class index i1
        /// into the final score and grade.
        /// </summary>
        private string[] DEFINITE_SCORE = new string[] { Details.DEF_20000GRADE, Details.DEF_20000GRADE, Details.DEF_20000GRADE };
        
        /// <summary>
        /// These arrays are parallel: index 0, 1 and 2 pair with ScoreClassType values 1, 2 and 3,
        /// because the branch methods call Evaluate with (ScoreClassType)i + 1. Each element is a
        /// column name for the record's string indexer. SCORE_COLS also selects the per-class value
        /// from condition list items, so reordering any one array writes results to the wrong
        /// class.
        /// </summary>
        private string[] SCORE_COLS = new string[] { Details.SRE_SCORE, Details.ATV_SCORE, Details.DWA_SCORE };
        private string[] GRADE_COLS = new string[] { Details.SRE_GRADE, Details.ATV_GRADE, Details.DWA_GRADE };
        private string[] ADDON_POINTS = new string[] { Details.ADD_ON_POINTS };
        /// <summary>
        /// Count columns hold the value after neighbouring defects are merged. RateENGLISHType adds
        /// a near-duplicate's score into the later defect here and zeroes the earlier one, while
        /// SCORE_COLS keeps each defect's own value.
        /// </summary>
        private string[] SCORE_CNT_COLS = new string[] { Details.SRE_SCORE_CNT, Details.ATV_SCORE_CNT, Details.DWA_SCORE_CNT };
        private string[] GRADE_CNT_COLS = new string[] { Details.SRE_GRADE_CNT, Details.ATV_GRADE_CNT, Details.DWA_GRADE_CNT };
        /// <summary>
        /// Interim columns keep the formula grade and the base points from before RateEN13508Type
        /// adds condition points, so the unadjusted value can be read beside the final one.
        /// </summary>
        private string[] INTERIM_SCORE_COLS = new string[] { Details.INT_SRE_SCORE, Details.INT_ATV_SCORE, Details.INT_DWA_SCORE };
        private string[] INTERIM_GRADE_COLS = new string[] { Details.INT_SRE_GRADE, Details.INT_ATV_GRADE, Details.INT_DWA_GRADE };
        private string[] INTERIM_SCORE_CNT_COLS = new string[] { Details.INT_SRE_SCORE_CNT, Details.INT_ATV_SCORE_CNT, Details.INT_DWA_SCORE_CNT };
        private string[] INTERIM_GRADE_CNT_COLS = new string[] { Details.INT_SRE_GRADE_CNT, Details.INT_ATV_GRADE_CNT, Details.INT_DWA_GRADE_CNT };
        /// <summary>
        /// Per-class columns in which RateEN13508Type records how many points each basic condition
        /// added. They use the same index order as SCORE_COLS.
        /// </summary>
        private string[] DRAIN_SYSTEM_POINTS_COLS = new string[] { Details.DRAIN_SYSTEM_POINTS, Details.DRAIN_SYSTEM_POINTS_H, Details.DRAIN_SYSTEM_POINTS_O };
        private string[] WATER_TYPE_POINTS_COLS = new string[] { Details.WATER_TYPE_POINTS, Details.WATER_TYPE_POINTS_H, Details.WATER_TYPE_POINTS_O };
        private string[] PROT_AREA_POINTS_COLS = new string[] { Details.PROT_AREA_POINTS, Details.PROT_AREA_POINTS_H, Details.PROT_AREA_POINTS_O };
        private string[] GROUND_WATER_POINTS_COLS = new string[] { Details.GROUND_WATER_POINTS, Details.GROUND_WATER_POINTS_H, Details.GROUND_WATER_POINTS_O };
        private string[] SOIL_TYPE_POINTS_COLS = new string[] { Details.SOIL_TYPE_POINTS, Details.SOIL_TYPE_POINTS_H, Details.SOIL_TYPE_POINTS_O };
        private string[] CLOCK_POS_POINTS_COLS = new string[] { Details.CLOCK_POS_POINTS, Details.CLOCK_POS_POINTS_H, Details.CLOCK_POS_POINTS_O };
        private string[] AT_JOINT_POINTS_COLS = new string[] { Details.AT_JOINT_POINTS, Details.AT_JOINT_POINTS_H, Details.AT_JOINT_POINTS_O };
        private string[] DEFECT_LENGTH_COLS = new string[] { Details.DEFECT_LENGTH, Details.DEFECT_LENGTH_H, Details.DEFECT_LENGTH_O };
        #endregion

        #region collections


        /// <summary>
        /// Rating tables loaded by Bind: defect ratings searched by Select, object formulas applied
        /// in order by RateObjects, system formulas applied after all objects, and named parameters
        /// looked up by EvaluateParam. They stay null until Bind runs.
        /// </summary>
        private Rating[] m_ratDefects = null;
        private RatingObject[] m_ratObjects = null;
        private RatingOverall[] m_ratOverall = null;
        private RatingParam[] m_ratParams = null;
       
        /// <summary>
        /// Replaced by a new SystemRecord on every Rate or RateBackground call. It gathers summed
        /// lengths and scores from the EN branch and the system-level formula results.
        /// </summary>
        private SystemRecord m_System = null;
        /// <summary>
        /// Queue of objects to rate, filled by Push and emptied by Clear. RateObjects walks it in
        /// insertion order and skips objects whose IsCalculated is already set.
        /// </summary>
        private List<ObjectRecord> m_Objects = new List<ObjectRecord>();
        /// <summary>
        /// Returns the live list itself rather than a copy, so changes made through it change what
        /// the next rating walks.
        /// </summary>
        public List<ObjectRecord> Objects
        {
            get { return m_Objects; }
        }
        #endregion
        
        #region fields
        /// <summary>
        /// Reused for every defect: the branch methods call Clear and then Parse before each use.
        /// m_Type is fixed at construction and decides which slot of ScoreAndGrade Evaluate fills.
        /// </summary>
        private FormulaParameter m_defScore = new FormulaParameter(Details.SCORE);
        private FormulaParameter m_defGrade = new FormulaParameter(Details.GRADE);
        /// <summary>
        /// Starts with an empty type. RateObjects sets m_Type to SCORE and then to each rating
        /// object's target type before evaluating it.
        /// </summary>
        private FormulaParameter m_objScore = new FormulaParameter("");
        /// <summary>
        /// Condition list items for the object RateEN13508Type is rating. All nine are looked up
        /// again at the start of each call, and a null entry means its points are not added.
        /// </summary>
        private BasicCondition m_Conditions = new BasicCondition();
        private Catalog m_catalog = null;
        private CatalogProfile m_profile = null;
        /// <summary>
        /// The latest worker started by RateBackground. Running and StopRating act only on this
        /// thread.
        /// </summary>
        private Thread m_bkgndThread = null;
        #endregion
        
        #region construction
        public Evaluator()
        {
        }
        #endregion

        #region public members

        /// <summary>
        /// Stores the catalog and profile and loads all four rating tables in
        /// CatalogSortOrder.Special order. Select returns the first rating that fully matches, so
        /// this order decides which catalog entry wins when several fit one code. scoreTarget is
        /// not stored.
        /// </summary>
        public void Bind(Catalog catalog, CatalogProfile profile, long scoreTarget)
        {
            // Every public method logs entry and exit under the assembly's source-file name with
            // "Rate" as the class label.
            string strSourceFile = ValvaRiaStandards.AssemblyInfo[0];
            Logging.FunctionEntry(strSourceFile + "::" + "Rate", "Bind");

            // Catalogs without the StandardValvaRia style are reported through GenerateError.
            if ((catalog.Style & (long)CatalogStyle.StandardValvaRia) == 0)
                ValvaRiaStandards.GenerateError("Valvaria catalog expected!", "Bind", 6);

            // The profile is kept for list lookups in GetConditions and TranslateByList. With a
            // null profile, GetConditions returns null and a TranslateByList lookup with a class
            // ID ends in its catch block, giving an empty result.
            m_catalog = catalog;
            m_profile = profile;

            // Calling Bind again replaces all four tables, so objects rated afterwards use the new
            // catalog.
            m_ratDefects = catalog.Ratings(CatalogSortOrder.Special);
            m_ratObjects = catalog.RatingObjects(CatalogSortOrder.Special);
            m_ratOverall = catalog.RatingOveralls(CatalogSortOrder.Special);
            m_ratParams = catalog.RatingParams(CatalogSortOrder.Special);
            
            Logging.FunctionExit(strSourceFile + "::" + "Rate", "Bind");

        }
        //------------------------------------------------------------------------- Bind
        public void Clear()
        {
            string strSourceFile = ValvaRiaStandards.AssemblyInfo[0];
            Logging.FunctionEntry(strSourceFile + "::" + "Rate", "Clear");

            // Only the queue is emptied. The binding, the last m_System and any worker thread are
            // left as they are.
            m_Objects.Clear();

            Logging.FunctionExit(strSourceFile + "::" + "Rate", "Clear");
        }
        //------------------------------------------------------------------------- Clear
        public ObjectRecord Push(ObjectRecord rec)
        {
            string strSourceFile = ValvaRiaStandards.AssemblyInfo[0];
            Logging.FunctionEntry(strSourceFile + "::" + "Rate", "Push");

            // There is no duplicate check. A record pushed twice appears twice, but the second
            // entry is skipped because RateObjects sets IsCalculated after the first pass. The
            // same instance is returned to the caller.
            m_Objects.Add(rec);
            
            Logging.FunctionExit(strSourceFile + "::" + "Rate", "Push");
            return rec;
        }
        //-------------------------------------------------------------------------- Push

        public SystemRecord Rate()
        {
            string strSourceFile = ValvaRiaStandards.AssemblyInfo[0];
            Logging.FunctionEntry(strSourceFile + "::" + "Rate", "Rate");

            // A fresh system record means the system sums restart on every call. Objects rated in
            // an earlier call keep IsCalculated and are skipped, so without Clear only newly
            // pushed objects add to the new totals.
            m_System = new SystemRecord();
            // Runs on the calling thread, which therefore blocks, including the 10 ms pauses per
            // defect, rating object and object, until every queued object is done.
            RateObjects();

            Logging.FunctionExit(strSourceFile + "::" + "Rate", "Rate");
            return m_System;
        }
        //------------------------------------------------------------------------- Rate
        public DefectRecord RateSingleDefect(DefectRecord dr, ConstructionType constrType)
        {
            string strSourceFile = TORLATIX.ValvaRia.Standards.ValvaRiaStandards.AssemblyInfo[0];
            Logging.FunctionEntry(strSourceFile + "::" + "Rate", "RateSingleDefect");

            // Wraps the single defect in a temporary ObjectRecord keyed by the defect's key, so
            // the branch methods can run unchanged. Object-level results on this wrapper are
            // thrown away and only the fields written onto dr are returned. The object rating
            // formulas and system formulas are not run here.
            ObjectRecord or = new ObjectRecord(dr.Key, 0, 0, 0, 0);
            or.ConstructionType = (int)constrType;
            // A continuous defect pushed alone opens an entry in the branch's continuity
            // dictionary and is never closed, so it is rated like a point defect.
            or.Push(dr);

            bool isATV143 = false;
            bool isXML2006 = false;
            bool isDWA149 = false;
            bool isPACP = false;
            bool isDANDAS = false;
            bool isManhole = false;
            // When CatalogType returns 0 no case matches, and dr comes back without any change.
            switch (CatalogType(ref isATV143, ref isXML2006, ref isDWA149, ref isPACP, ref isDANDAS, ref isManhole))
            {
                case 1: // DIN 31051
                    RateDIN31051Type(or, isATV143);
                    break;
                case 2: // EN 13508
                    RateEN13508Type(or, isDWA149, isManhole);
                    break;
                case 3: // ENGLISH
                    RateENGLISHType(or, isPACP);
                    break;
                case 4: // ASSET_MGMT
                    RateDASType(or, isDANDAS);
                    break;
                case 5: // JSWAS
                    RateJSWAType(or);
                    break;
            }

            Logging.FunctionExit(strSourceFile + "::" + "Rate", "RateSingleDefect");
            return dr;
        }
        /// <summary>
        /// Returns m_System at once while the worker fills it. The caller must poll Running or wait
        /// for SystemCalculated before reading totals. All callbacks fire on the worker thread.
        /// </summary>
        public SystemRecord RateBackground()
        {
            string strSourceFile = ValvaRiaStandards.AssemblyInfo[0];
            Logging.FunctionEntry(strSourceFile + "::" + "Rate", "RateBackground");

            m_System = new SystemRecord();
            m_bkgndThread = new Thread(new ThreadStart(RateObjects));
            // A background thread does not keep the process alive, so rating stops if the
            // application exits first.
            m_bkgndThread.IsBackground = true;
            m_bkgndThread.Start();

            Logging.FunctionExit(strSourceFile + "::" + "Rate", "RateBackground");
            return m_System;
        }
        //---------------------------------------------------------------- RateBackground

        public bool Running()
        {
            // False before any background run. A synchronous Rate does not touch m_bkgndThread, so
            // this reports only the last worker.
            if (m_bkgndThread != null)
                return m_bkgndThread.IsAlive;
            return false;
        }
        //---------------------------------------------------------------------- Running

        public void StopRating()
        {
            string strSourceFile = ValvaRiaStandards.AssemblyInfo[0];
            Logging.FunctionEntry(strSourceFile + "::" + "Rate", "StopRatingBackground");

            // Abort interrupts RateObjects wherever it is. An object cut off mid-rating keeps
            // IsCalculated false and is rated again from scratch on the next run, but the defect
            // fields already written on it stay until then.
            if (m_bkgndThread != null)
                m_bkgndThread.Abort();

            Logging.FunctionExit(strSourceFile + "::" + "Rate", "StopRatingBackground");
        }
        //---------------------------------------------------------------- StopRating

        #endregion

        #region private members
        private int CatalogType(ref bool isATV143, ref bool isXML2006, ref bool isDWA149, 
            ref bool isPACP, ref bool isDANDAS, ref bool isManhole)
        {
            // Returns 1 for DIN 31051 or ATV-M 143, 2 for EN 13508, XML 2006 or DWA-M 149, 3 for
            // English-style catalogs, 4 for asset management, 5 for Japanese, and 0 when no family
            // bit is set. Families are tested in that order, so a style with bits from two
            // families takes the first.
            int cType = 0;
            // Resets every flag, so values the caller passed in cannot leak into the result.
            isATV143 = isXML2006 = isDWA149 = isPACP = isDANDAS = isManhole = false;

            if ((m_catalog.Style & (long)CatalogStyle.Din31051Type) != 0 ||
                (m_catalog.Style & (long)CatalogStyle.ATV143Type) != 0)
            {
                cType = 1;
                if ((m_catalog.Style & (long)CatalogStyle.ATV143Type) != 0) isATV143 = true;
            }
            else if ((m_catalog.Style & (long)CatalogStyle.EN13508Type) != 0 ||
                (m_catalog.Style & (long)CatalogStyle.XML2006Type) != 0 ||
                (m_catalog.Style & (long)CatalogStyle.DWA149Type) != 0)
            {
                cType = 2;
                if ((m_catalog.Style & (long)CatalogStyle.XML2006Type) != 0) isXML2006 = true;
                if ((m_catalog.Style & (long)CatalogStyle.DWA149Type) != 0) isDWA149 = true;
            }
            else if ((m_catalog.Style & (long)CatalogStyle.EnglishType) != 0)
            {
                cType = 3;
                if ((m_catalog.Style & (long)CatalogStyle.PACPType) != 0) isPACP = true;
            }
            else if ((m_catalog.Style & (long)CatalogStyle.AssetMgmtType) != 0)
            {
                cType = 4;
                if ((m_catalog.Style & (long)CatalogStyle.ATV143Type) != 0) isDANDAS = true;
            }
            else if ((m_catalog.Style & (long)CatalogStyle.JapanType) != 0)
                cType = 5;

            // The manhole flag is independent of the family and can be set together with any of
            // them.
            if ((m_catalog.Style & (long)CatalogStyle.ManHoleStandard) != 0) isManhole = true;

            return cType;
        }
        //-------------------------------------------------------------- CatalogType
        private void RateObjects()
        {
            // Drives a whole rating pass. For each object not yet calculated it rates the defects
            // with the family's branch method, computes DWA-M 149 means and counts, applies every
            // object formula, then runs the family's object summary and raises ObjectCalculated.
            // After all objects, DIN and non-DWA EN catalogs get their system formulas. This same
            // method runs on the caller's thread for Rate and on the worker for RateBackground.
            bool isATV143 = false;
            bool isXML2006 = false;
            bool isDWA149 = false;
            bool isPACP = false;
            bool isDANDAS = false;
            bool isManhole = false;
            int cType = CatalogType(ref isATV143, ref isXML2006, ref isDWA149, ref isPACP, ref isDANDAS, ref isManhole); 
            // With no known family nothing is rated, no events fire and m_System stays empty.
            if (cType > 0)
            {
                decimal pDivider;
                ScoreAndGrade rating;
           
                foreach (ObjectRecord or in m_Objects)
                {
                    if (!or.IsCalculated)
                    {
                        // The branch methods do not read m_objScore. Its type is set again for
                        // each rating object further down.
                        m_objScore.m_Type = Details.SCORE;

                        switch (cType)
                        {
                            case 1: // DIN 31051
                                RateDIN31051Type(or, isATV143);
                                if (isATV143)
                                {
                                }
                                else
                                {
                                }
                                break;
                            case 2: // EN 13508
                                RateEN13508Type(or, isDWA149, isManhole);
                                if (isDWA149)
                                {
                                    // Mean per class: total divided by (5 - peak) times section
                                    // length, rounded to two places, times 50, rounded up.
                                    // Example: total 30, peak 2, length 40 gives divider 120, 30 /
                                    // 120 = 0.25, 12.5, then 13. A peak still at its starting 5,
                                    // or a length of 0, gives a divider of 0 and a mean of 0.
                                    pDivider = (decimal)(5 - or.HydraulicPeak) * or.SectionLength;
                                    // Math.Round on a decimal with two places uses banker's
                                    // rounding, so a value such as 0.125 becomes 0.12 before the
                                    // factor of 50.
                                    if (pDivider != 0) 
                                        or.HydraulicMean = (decimal)Math.Ceiling(50 * Math.Round(or.HydraulicTotal / pDivider, 2));
                                    else or.HydraulicMean = 0;

                                    pDivider = (decimal)(5 - or.StructuralPeak) * or.SectionLength;
                                    if (pDivider != 0) 
                                        or.StructuralMean = (decimal)Math.Ceiling(50 * Math.Round(or.StructuralTotal / pDivider, 2));
                                    else or.StructuralMean = 0;

                                    pDivider = (decimal)(5 - or.OperatingPeak) * or.SectionLength;
                                    if (pDivider != 0)
                                        or.OperatingMean = (decimal)Math.Ceiling(50 * Math.Round(or.OperatingTotal / pDivider, 2));
                                    else or.OperatingMean = 0;

                                    // For manholes, the hydraulic count averages the hydraulic
                                    // coefficient with the ground-water value, and the structural
                                    // count is the soil-type value alone. Example: coefficient 2
                                    // and ground water "3" give (2 + 3) / 2 = 2.5. Values that do
                                    // not convert count as 0.
                                    if (isManhole)
                                    {
                                        or.HydraulicCount = Math.Round((or.BasicConditionHydraulicCoefficient +
                                            ValvaRiaStandards.CoreLib.ToDecimal(or.BasicConditionGroundWater, 4, 0)) / 2, 2);
                                        or.StructuralCount = Math.Round(
                                            ValvaRiaStandards.CoreLib.ToDecimal(or.BasicConditionSoilType, 4, 0) / 1, 2);
                                        or.OperatingCount = 0;
                                    }
                                    else
                                    {
                                        // For pipes, the three counts average two or three
                                        // coefficients each and round to two places. Example:
                                        // year-built 1, hydraulic 2 and ground water 4 give 7 / 3
                                        // = 2.33.
                                        or.HydraulicCount = Math.Round((or.BasicConditionYearBuiltCoefficient + 
                                            or.BasicConditionHydraulicCoefficient +
                                            ValvaRiaStandards.CoreLib.ToDecimal(or.BasicConditionGroundWater, 4, 0)) / 3, 2);

                                        or.StructuralCount = Math.Round(
                                            (or.BasicConditionOverlapCoefficient +
                                            ValvaRiaStandards.CoreLib.ToDecimal(or.BasicConditionSoilType, 4, 0)) / 2, 2);

                                        or.OperatingCount = Math.Round(
                                            (or.BasicConditionHydraulicCoefficient + or.BasicConditionOverlapCoefficient) / 2, 2);
                                    }
                                }
                                else
                                {
                                }
                                break;
                            case 3: // ENGLISH
                                RateENGLISHType(or, isPACP);
                                if (isPACP)
                                {
                                }
                                else
                                {
                                }
                                break;
                            case 4: // ASSET_MGMT
                                RateDASType(or, isDANDAS);
                                if (isDANDAS)
                                {
                                }
                                break;
                            case 5: // JSWAS
                                RateJSWAType(or);
                                break;
                        }
                        // Object formulas run in catalog order, and each writes its result into
                        // the object's target column. A later formula that reads that column
                        // through the record indexer therefore sees the earlier result.
                        // StatePoints is passed as add-on points and may be changed inside this
                        // loop.
                        foreach (RatingObject ro in m_ratObjects)
                        {
                            // Clearing first matters because Parse only sets the fields present in
                            // the formula, so leftover parameters from the previous rating object
                            // would otherwise stay.
                            m_objScore.Clear();
                            Parse(ro.Formula, m_objScore);
                            m_objScore.m_Type = ro.TargetType;
                            rating = Evaluate(ScoreClassType.Default, m_objScore, or, or.StatePoints);
                            // The indexer upper-cases the target type, so only score and grade
                            // types return a value. Any other type writes null into the column.
                            or[ro.Target_ID] = rating[ro.TargetType];

                            switch (cType)
                            {
                                case 1: // DIN 31051
                                    if (isATV143)
                                    {
                                    }
                                    else
                                    {
                                        // Only objects with at least one counted defect receive
                                        // the add-on points. Example: a formula score of 3 with
                                        // add-on 2 stores 5 and sets StatePoints to 2, which the
                                        // following rating objects then get as their addPoints.
                                        if (or.SysDefCount > 0)
                                        {
                                            or[ro.Target_ID] = ValvaRiaStandards.CoreLib.ToDecimal(rating[ro.TargetType], 4, 0) + rating.m_addOnPoints;
                                            if (rating.m_addOnPoints > 0)
                                                or.StatePoints = (int)rating.m_addOnPoints;
                                        }
                                    }
                                    break;
                                case 2: // EN 13508
                                    if (isDWA149)
                                    { }
                                    else
                                    {
                                        // Recomputed for every rating object as HydraulicTotal
                                        // divided by HydraulicPeak, then by SectionLength.
                                        // Example: total 12, peak 3 and length 40 give 0.1. A zero
                                        // peak or length leaves it at 0.
                                        or.SysDefLength = 0;
                                        if (or.HydraulicPeak != 0 && or.SectionLength != 0)
                                        {
                                            or.SysDefLength = (or.HydraulicTotal / or.HydraulicPeak) / or.SectionLength;
                                        }
                                        // Only score-type rating objects store the add-on points,
                                        // so a later grade-type formula cannot overwrite them with
                                        // its own add-on value.
                                        if (ro.TargetType == Details.SCORE)
                                            or.SysAddOnPoints = rating.m_addOnPoints;  
                                    }
                                    break;
                                case 3: // ENGLISH
                                    if (isPACP) { }
                                    else { }
                                    break;
                                case 4: // ASSET_MGMT
                                    if (isDANDAS) { }
                                    break;
                                case 5: // JSWAS
                                    break;
                            }
                            // Each rating object pauses 10 ms, so rating time grows with both the
                            // number of objects and the size of the catalog's object formula list.
                            System.Threading.Thread.Sleep(10);
                        }
                        switch (cType)
                        {
                            case 1: // DIN 31051
                                if (isATV143)
                                {
                                }
                                else
                                { }
                                break;
                            case 2: // EN 13508
                                if (isDWA149)
                                {
                                    // The three class scores are sorted from highest to lowest.
                                    // Each score's hundreds part is weighted by 1000, 100 and 10
                                    // in that order, and the digits after the first character of
                                    // each score are averaged over 30 and added. Example: 312,
                                    // 205, 150 give 3000 + 200 + 10, plus (12 + 5 + 50) / 30 =
                                    // 2.23, converted to 2, for a total of 3212.
                                    int[] iScoreOrder = new int[] { (int)or.ScoreH, (int)or.ScoreS, (int)or.ScoreO };
                                    int[] iScoreVals = iScoreOrder.OrderByDescending(r => r).ToArray();

                                    // iScoreVals[n] / 100 is integer division, so 312 yields 3
                                    // before the weighting.
                                    int iScore1 = Convert.ToInt32(iScoreVals[0] / 100) * 1000;
                                    int iScore2 = Convert.ToInt32(iScoreVals[1] / 100) * 100;
                                    int iScore3 = Convert.ToInt32(iScoreVals[2] / 100) * 10;

                                    int iFrac1 = 0;
                                    int iFrac2 = 0;
                                    int iFrac3 = 0;

                                    // Substring(1) drops only the first character, so a four-digit
                                    // score such as 1234 contributes 234 here.
                                    if (iScoreVals[0].ToString().Length > 1) 
                                        iFrac1 = Convert.ToInt32(iScoreVals[0].ToString().Substring(1));
                                    if (iScoreVals[1].ToString().Length > 1) 
                                        iFrac2 = Convert.ToInt32(iScoreVals[1].ToString().Substring(1));
                                    if (iScoreVals[2].ToString().Length > 1) 
                                        iFrac3 = Convert.ToInt32(iScoreVals[2].ToString().Substring(1));

                                    // Convert.ToInt32 on a decimal rounds to the nearest integer,
                                    // with halves going to the even value, after the two-place
                                    // Math.Round.
                                    int iSum = iScore1 + iScore2 + iScore3 + 
                                        Convert.ToInt32(Math.Round((iFrac1 + iFrac2 + iFrac3) / 30.0M, 2, MidpointRounding.ToEven));

                                    or.SysMaxScore = iSum;
                                    // In the DWA-M 149 case the system score adds each object's
                                    // combined score once, not weighted by length. The length sum
                                    // is kept beside it.
                                    m_System.SysSumLength += or.SectionLength;
                                    m_System.SysSumScore += iSum;
                                }
                                else
                                {
                                    m_System.SysSumLength += or.SectionLength;
                                    // The other EN catalogs weight by length. Example: score 3
                                    // over a 40-unit section adds 120 to the score sum and 40 to
                                    // the length sum.
                                    m_System.SysSumScore += (or.Score * or.SectionLength);
                                }
                                break;
                            case 3: // ENGLISH
                                if (isPACP)
                                {
                                    // Both overall values are the structural total plus the
                                    // operating total. Means divide each total by its own count,
                                    // and both indexes divide the shared overall by the two counts
                                    // combined. Example: structural total 9 over 3 defects and
                                    // operating total 4 over 2 give overall 13, means 3 and 2, and
                                    // index 13 / 5 = 2.6.
                                    or.StructuralOveral = or.StructuralTotal + or.OperatingTotal; 
                                    or.OperatingOveral = or.StructuralTotal + or.OperatingTotal;

                                    if (or.StructuralCount != 0) or.StructuralMean = or.StructuralTotal / or.StructuralCount;
                                    else or.StructuralMean = 0;
                                    if (or.OperatingCount != 0) or.OperatingMean = or.OperatingTotal / or.OperatingCount;
                                    else or.OperatingMean = 0;
                           
                                    // The guard keeps the combined count from being zero. With no
                                    // counted defects both indexes keep the 0 set by
                                    // RateENGLISHType.
                                    if (or.StructuralCount != 0 || or.OperatingCount != 0)
                                    {
                                        or.StructuralOveralIndex = or.StructuralOveral / ValvaRiaStandards.CoreLib.AddDecimal(or.StructuralCount, or.OperatingCount);
                                        or.OperatingOveralIndex = or.OperatingOveral / ValvaRiaStandards.CoreLib.AddDecimal(or.StructuralCount, or.OperatingCount);
                                    }
                                }
                                else
                                { }
                                break;
                            case 4: // ASSET_MGMT
                                if (isDANDAS) { }
                                break;
                            case 5: // JSWAS
                                // Two or more H codes give 1. One H code or two or more S codes
                                // give 2. One S code gives 3, and only O codes give 4. Only
                                // other codes give 5, and objects with no code keep 0.
                                or.Grade = 0;
                                if (or.GradeCountH != 0 || or.GradeCountS != 0 || or.GradeCountO != 0 || or.ScoreCountH != 0)
                                {
                                    if (or.GradeCountH >= 2)
                                        or.Grade = 1;
                                    else if (or.GradeCountH == 1 || or.GradeCountS >= 2)
                                        or.Grade = 2;
                                    else if (or.GradeCountS == 1)
                                        or.Grade = 3;
                                    else if (or.GradeCountH == 0 && or.GradeCountS == 0 && or.GradeCountO != 0)
                                        or.Grade = 4;
                                    else if (or.ScoreCountH != 0 && or.GradeCountH == 0 && or.GradeCountS == 0 && or.GradeCountO == 0)
                                        or.Grade = 5;
                                }
                                break;
                        }
                        // Marking the object first means a handler sees the final flag, and a
                        // second pass over the same queue skips it.
                        or.IsCalculated = true;
                        if (or.IsCalculated)
                        {
                            // The handler runs synchronously on the rating thread. A slow handler
                            // delays the next object, and an exception from it leaves RateObjects.
                            if (m_objCalculated != null)
                                m_objCalculated(this, or);
                        }
                    }
                    // The 10 ms pause also runs for objects skipped as already calculated.
                    System.Threading.Thread.Sleep(10);
                }
                // System formulas run only for DIN and non-DWA EN catalogs. Each one gets a fresh
                // FormulaParameter, so no Clear is needed, and is evaluated against m_System with
                // no add-on points.
                if (cType == 1 || cType == 2) // DIN 31051 or EN 13508
                {
                    if (isDWA149)
                    { }
                    else
                    {
                        FormulaParameter overall;
                        foreach (RatingOverall ro in m_ratOverall)
                        {
                            overall = new FormulaParameter(ro.TargetType);
                            Parse(ro.Formula, overall);
                            rating = Evaluate(ScoreClassType.Default, overall, m_System, 0);
                            m_System[ro.Target_ID] = rating[ro.TargetType];
                            // IsCalculated is set only inside this loop. An empty system formula
                            // list, or any other catalog family, leaves it as the new SystemRecord
                            // had it, which decides whether SystemCalculated fires.
                            m_System.IsCalculated = true;
                        }
                    }
                }
                if (m_System.IsCalculated)
                {
                    if (m_sysCalculated != null)
                        m_sysCalculated(this, m_System);
                }
            }
        }
        #region DIN
        private void RateDIN31051Type(ObjectRecord or, bool isATV143)
        {
            // Sorts the defects by SortOrder, lowest first. The continuity logic below relies on
            // this, because the first record seen with a continuous-defect number is taken as the
            // start and the next one as the end.
            List<DefectRecord> lDefects = or.Defects;
            lDefects.Sort(delegate(DefectRecord dr1, DefectRecord dr2)
            { return (dr1.SortOrder >= dr2.SortOrder) ? 1 : -1; });

            // All object aggregates are rebuilt from scratch, so rating an object again does not
            // double its counts.
            or.SysMaxScore = 0;
            or.SysMaxGrade = 0;
            or.SysDefCount = 0;
            or.SysDefLength = 0;
            or.SysDefPeak = 0;  
            // ATV-M 143 grades are kept as minimums, so the maximum grade starts at 5 and Math.Min
            // lowers it.
            if (isATV143)
                or.SysMaxGrade = 5;

            Dictionary<string, DefectRecord> dContinuous = new Dictionary<string, DefectRecord>();

            ScoreAndGrade rating;
            Rating rat;
            DefectRecord drr;
            decimal pContinuousLen;
            foreach (DefectRecord dr in or.Defects)
            {
                // Quantification 0 means Select matches by code, part, memo and construction type
                // only.
                rat = Select(m_ratDefects, dr, or.ConstructionType, 0);
                if (rat != null)
                {
                    // Defects without a matching rating, or whose rating has neither a grade nor a
                    // score formula, are not rated and raise no event. They are still marked
                    // calculated below.
                    if (!string.IsNullOrEmpty(rat.Grade) || !string.IsNullOrEmpty(rat.Score))
                    {
                        // Only the grade formula is evaluated in this branch. The score is derived
                        // from the grade.
                        m_defGrade.Clear();
                        Parse(rat.Grade, m_defGrade);
                        rating = Evaluate(ScoreClassType.Default, m_defGrade, dr, 0);

                        if (isATV143)
                        {
                            // The evaluated grade is turned around and the score follows it
                            // linearly. Example: an evaluated grade of 1 gives grade 4 and score
                            // -400 + 401 = 1. An evaluated grade of 4 gives grade 1 and score 301.
                            dr.Grade = 5 - ValvaRiaStandards.CoreLib.ToDecimal(rating.m_grade, 4, 0);
                            dr.Score = -100 * dr.Grade + 401;
                            or.SysMaxScore = Math.Max(or.SysMaxScore, dr.Score);
                            or.SysMaxGrade = Math.Min(or.SysMaxGrade, dr.Grade);
                        }
                        else
                        {
                            // When the grade formula yields no score, or one that converts to 0,
                            // the grade is looked up in the INT_20000GRADE list to get the score.
                            // A list without a matching item leaves the score at 0.
                            dr.Grade = ValvaRiaStandards.CoreLib.ToDecimal(rating.m_grade, 4, 0);
                            if (ValvaRiaStandards.CoreLib.ToDecimal(rating.m_score, 4, 0) == 0) rating = TranslateByList(dr.Grade, Details.INT_20000GRADE);
                            dr.Score = ValvaRiaStandards.CoreLib.ToDecimal(rating.m_score, 4, 0);

                            or.SysMaxScore = Math.Max(or.SysMaxScore, dr.Score);
                            or.SysMaxGrade = Math.Max(or.SysMaxGrade, dr.Grade);
                        }
                        // The first record with a given number is stored and counted when its
                        // grade is above 0. The second record closes the pair: the start's score
                        // and grade are set to 0, and the distance between the two is added to the
                        // defect length. Example: start at 12.5 and end at 20.0 add 7.5. The
                        // number is then removed, so a third occurrence opens a new pair.
                        if (!string.IsNullOrEmpty(dr.ContinuousDefectNo))
                        {
                            if (!dContinuous.TryGetValue(dr.ContinuousDefectNo, out drr))
                            {
                                dContinuous.Add(dr.ContinuousDefectNo, dr);
                                if (dr.Grade > 0.0M) or.SysDefCount += 1;
                            }
                            else
                            {
                                drr.Score = 0;
                                drr.Grade = 0;
                                pContinuousLen = dr.Distance - drr.Distance;
                                // The end record's own grade decides whether the length counts.
                                // The end record itself is not added to SysDefCount.
                                if (dr.Grade > 0.0M) or.SysDefLength += pContinuousLen;

                                dContinuous.Remove(dr.ContinuousDefectNo);
                            }
                        }
                        else if (dr.Grade > 0.0M) or.SysDefCount += 1;

                        if (m_defCalculated != null)
                            m_defCalculated(this, dr);
                        System.Threading.Thread.Sleep(10);
                    }
                }
                // Every defect is marked, rated or not, so the flag shows only that this branch
                // has passed over it.
                dr.IsCalculated = true;
            }
        }
        #endregion

        #region DAS
        private void RateDASType(ObjectRecord or, bool isDANDAS)
        {
            List<DefectRecord> lDefects = or.Defects;
            // Same ordering as the DIN branch: a continuous defect's start must come before its
            // end.
            lDefects.Sort(delegate(DefectRecord dr1, DefectRecord dr2)
            { return (dr1.SortOrder >= dr2.SortOrder) ? 1 : -1; });
            
            // Here SysMaxScore is a running sum, not a maximum. Point defects add their grade and
            // each closed continuous pair adds grade times length. Example: point grades 2 and 3
            // plus a grade-1 pair over 10 units give 2 + 3 + 10 = 15.
            or.SysMaxScore = 0;
            or.SysMaxGrade = 0;
            or.SysDefCount = 0;
            or.SysDefLength = 0;
            
            Dictionary<string, DefectRecord> dContinuous = new Dictionary<string, DefectRecord>();
            
            Rating rat;
            DefectRecord drr;
            decimal pContinuousLen;
            foreach (DefectRecord dr in or.Defects)
            {
                rat = Select(m_ratDefects, dr, or.ConstructionType, 0);
                if (rat != null)
                {
                    if (!string.IsNullOrEmpty(rat.Grade) || !string.IsNullOrEmpty(rat.Score))
                    {
                        m_defGrade.Clear();
                        Parse(rat.Grade, m_defGrade);
                        // Only the grade formula is used. The grade is converted to a decimal,
                        // with 0 when conversion fails.
                        dr.Grade = ValvaRiaStandards.CoreLib.ToDecimal(Evaluate(ScoreClassType.Default, m_defGrade, dr, 0).m_grade, 4, 0);
                        
                        // The maximum grade includes start records, whose grade is later cleared
                        // when their pair closes.
                        or.SysMaxGrade = Math.Max(or.SysMaxGrade, dr.Grade);
                        
                        if (!string.IsNullOrEmpty(dr.ContinuousDefectNo))
                        {
                            if (!dContinuous.TryGetValue(dr.ContinuousDefectNo, out drr))
                            {
                                dContinuous.Add(dr.ContinuousDefectNo, dr);
                                if (dr.Grade > 0.0M) or.SysDefCount += 1;
                            }
                            else
                            {
                                // Clearing the start record leaves the pair's score only on the
                                // end record, so summing scores over all defects does not count
                                // the pair twice.
                                drr.Score = 0;
                                drr.Grade = 0;
                                pContinuousLen = dr.Distance - drr.Distance;
                                if (dr.Grade > 0.0M)
                                {
                                    or.SysDefLength += pContinuousLen;
                                    // The end record's score is its grade times the pair's length.
                                    // Example: grade 2 over 7.5 units scores 15.
                                    dr.Score = dr.Grade * pContinuousLen;
                                    or.SysMaxScore += dr.Score;
                                }
                                dContinuous.Remove(dr.ContinuousDefectNo);
                            }
                        }
                        else if (dr.Grade > 0.0M)
                        {
                            or.SysDefCount += 1;
                            // A point defect scores its grade, which is also added to the object
                            // sum.
                            dr.Score = dr.Grade;
                            or.SysMaxScore += dr.Score;
                        }
                        if (m_defCalculated != null)
                            m_defCalculated(this, dr);
                        System.Threading.Thread.Sleep(10);
                    }
                }
                dr.IsCalculated = true;
            }
        }
        #endregion

        #region ENGLISH
        private void RateENGLISHType(ObjectRecord or, bool isPACP)
        {
            List<DefectRecord> lDefects = or.Defects;
            lDefects.Sort(delegate(DefectRecord dr1, DefectRecord dr2)
            { return (dr1.SortOrder >= dr2.SortOrder) ? 1 : -1; });

            // All structural and operating results are reset, so each call rebuilds them from this
            // object's defects alone.
            or.StructuralCount = 0;
            or.StructuralGrade = 0;
            or.StructuralMean = 0;
            or.StructuralPeak = 0;
            or.StructuralTotal = 0;
            or.StructuralOveral = 0;
            or.StructuralOveralIndex = 0;  
            or.StructuralQuick = "";

            or.OperatingCount = 0;
            or.OperatingGrade = 0;
            or.OperatingMean = 0;
            or.OperatingPeak = 0;
            or.OperatingTotal = 0;
            or.OperatingQuick = "";
            or.OperatingOveral = 0;
            or.OperatingOveralIndex = 0;
 
            // The fallback lists for class indexes 1 and 2 are replaced. The assignment persists
            // in the instance field, which RateEN13508Type also reads.
            INTERIM_SCORE[1] = Details.INT_800GRADE;
            INTERIM_SCORE[2] = Details.INT_1000GRADE;

            Dictionary<string, DefectRecord> dContinuous = new Dictionary<string, DefectRecord>();
            
            ScoreAndGrade rating;
            ScoreAndGrade interimRating;
            // The last rated defect for each class index, used to merge defects that lie almost at
            // the same distance.
            DefectRecord[] drPrevType = new DefectRecord[] { null, null, null };
            
            decimal len;
            bool inRange;
            decimal pGrade;
            decimal pScore;
            
            // Row 0 tallies class index 1 and row 1 tallies class index 2. Column g gathers g once
            // per defect of grade g, so it holds g times the count, and column 0 holds the running
            // sum of all grades. Example: grades 3, 3 and 5 give 6 in column 3, 5 in column 5 and
            // 11 in column 0. The grade is used as a column index, so only grades 0 to 5 fit.
            int[,] iPACPRatCheck = new int[2, 6];
            
            foreach (DefectRecord dr in or.Defects)
            {
                Rating rat = Select(m_ratDefects, dr, or.ConstructionType,0);
                if (rat != null)
                {
                    if (!string.IsNullOrEmpty(rat.Grade) || !string.IsNullOrEmpty(rat.Score))
                    {
                        len = 1;
                        inRange = false;
                        if (!string.IsNullOrEmpty(dr.ContinuousDefectNo))
                        {
                            DefectRecord drc;
                            if (!dContinuous.TryGetValue(dr.ContinuousDefectNo, out drc))
                            {
                                dContinuous.Add(dr.ContinuousDefectNo, dr);
                            }
                            else
                            {
                                // At the end of a pair, the start record's class values are copied
                                // to the end record and then zeroed on the start, so only the end
                                // record carries them. inRange then skips evaluation, so the end
                                // record is not rated by its own code and adds nothing to the
                                // object counts or totals.
                                len = dr.Distance - drc.Distance;
                                dr.ScoreH = drc.ScoreH;
                                dr.ScoreS = drc.ScoreS;
                                dr.ScoreO = drc.ScoreO;
                                dr.GradeH = drc.GradeH;
                                dr.GradeS = drc.GradeS;
                                dr.GradeO = drc.GradeO;
                                dr.ScoreCountH = drc.ScoreCountH;
                                dr.ScoreCountS = drc.ScoreCountS;
                                dr.ScoreCountO = drc.ScoreCountO;
                                dr.GradeCountH = drc.GradeCountH;
                                dr.GradeCountS = drc.GradeCountS;
                                dr.GradeCountO = drc.GradeCountO;
                                drc.ScoreH = drc.ScoreS = drc.ScoreO = 0;
                                drc.GradeH = drc.GradeS = drc.GradeO = 0;
                                drc.ScoreCountH = drc.ScoreCountS = drc.ScoreCountO = 0;
                                drc.GradeCountH = drc.GradeCountS = drc.GradeCountO = 0;
                                dContinuous.Remove(dr.ContinuousDefectNo);
                                inRange = true;
                            }
                        }
                        if(!inRange)
                        {
                            m_defGrade.Clear();
                            Parse(rat.Grade, m_defGrade);
                            m_defScore.Clear();
                            Parse(rat.Score, m_defScore);

                            // Only class indexes 1 and 2, that is ScoreClassType 2 and 3, are
                            // rated here. Index 0 columns stay untouched in this branch.
                            for(int i=1; i < 3; i++) // sewer (currently only sewer w/ pacp)
                            {
                                if(isPACP)
                                    rating = Evaluate((ScoreClassType)i + 1, m_defGrade, dr, 0);
                                else
                                    rating = Evaluate((ScoreClassType)i + 1, m_defScore, dr, 0);

                                if (rating.m_isValid)
                                {
                                    // When both classes are valid, the second one wins, so
                                    // ScoreClass holds the last valid class. The minmax formula
                                    // filters defects by this value.
                                    dr.ScoreClass = (ScoreClassType)i + 1;
                                    if (isPACP)
                                    {
                                        pGrade = ValvaRiaStandards.CoreLib.ToDecimal(rating.m_grade, 4, 0);
                                        // The defect's score is the running grade sum of its class
                                        // so far, not its own grade. Example: structural grades 2
                                        // and then 4 give scores 2 and 6, and StructuralTotal ends
                                        // at 6.
                                        iPACPRatCheck[i - 1, (int)pGrade] += (int)pGrade; 
                                        iPACPRatCheck[i - 1, 0] += (int)pGrade;
                                        pScore = (decimal)iPACPRatCheck[i - 1, 0];
                                        dr[SCORE_COLS[i]] = pScore;
                                        dr[GRADE_COLS[i]] = pGrade;
                                        if (i == 1)
                                        {
                                            or.StructuralCount += 1;
                                            or.StructuralTotal = pScore;
                                            or.StructuralPeak = Math.Max(or.StructuralPeak, pGrade);  
                                        }
                                        else
                                        {
                                            or.OperatingCount += 1;
                                            or.OperatingTotal = pScore;
                                            or.OperatingPeak = Math.Max(or.OperatingPeak, pGrade);
                                        }
                                    }
                                    else
                                    {
                                        // Without PACP, the score comes from the score formula and
                                        // the grade from the grade formula. When the grade formula
                                        // yields no grade, the score is looked up in that class's
                                        // INTERIM_SCORE list.
                                        pScore = ValvaRiaStandards.CoreLib.ToDecimal(rating.m_score, 4, 0);
                                        dr[SCORE_COLS[i]] = pScore;
                                        pScore = pScore * len;
                                        interimRating = Evaluate((ScoreClassType)i + 1, m_defGrade, dr, 0);
                                        if (interimRating.m_grade == null) 
                                            interimRating = TranslateByList(ValvaRiaStandards.CoreLib.ToDecimal(dr[SCORE_COLS[i]], 4, 0), INTERIM_SCORE[i]);
                                        pGrade = ValvaRiaStandards.CoreLib.ToDecimal(interimRating.m_grade, 4, 0);
                                        dr[GRADE_COLS[i]] = pGrade;
                                    }
                                    // The count columns start as the defect's own values and
                                    // change only if a near neighbour is merged into them below.
                                    dr[SCORE_CNT_COLS[i]] = pScore;
                                    dr[GRADE_CNT_COLS[i]] = pGrade;
                                    if (drPrevType[i] != null)
                                    {
                                        // Defects of the same class less than 0.1 apart are merged
                                        // into the later one. For PACP the later defect's count
                                        // score becomes 0. Otherwise it takes the sum of both
                                        // count scores, the earlier one drops to 0 and the grade
                                        // is looked up again. Example: 30 at 10.00 and 20 at 10.05
                                        // leave 0 and 50, graded by the list value for 50.
                                        if (dr.Distance - drPrevType[i].Distance < 0.1M)
                                        {
                                            if (isPACP)
                                            {
                                                dr[SCORE_CNT_COLS[i]] = 0;
                                                dr[GRADE_CNT_COLS[i]] = pGrade;
                                            }
                                            else
                                            {
                                                dr[SCORE_CNT_COLS[i]] = pScore + ValvaRiaStandards.CoreLib.ToDecimal(drPrevType[i][SCORE_CNT_COLS[i]], 4, 0);
                                                drPrevType[i][SCORE_CNT_COLS[i]] = 0;
                                                interimRating = TranslateByList(ValvaRiaStandards.CoreLib.ToDecimal(dr[SCORE_CNT_COLS[i]], 4, 0), INTERIM_SCORE[i]);
                                                dr[GRADE_CNT_COLS[i]] = ValvaRiaStandards.CoreLib.ToDecimal(interimRating.m_grade, 4, 0);
                                            }
                                        }
                                    }
                                    // The comparison is always with the previous defect of the
                                    // class, so a chain at 10.00, 10.05 and 10.09 moves the whole
                                    // sum onto the last defect.
                                    drPrevType[i] = dr;
                                }
                            }
                        }
                        if (m_defCalculated != null)
                            m_defCalculated(this, dr);
                        System.Threading.Thread.Sleep(10);
                    }
                    dr.IsCalculated = true;
                }
            }
            // Builds four-character quick codes for both rows: grades are scanned from 5 down to
            // 1, and the first two with any tally add their grade digit and an occurrence code.
            // Example: structural grades 5, 5, 3, 3, 3, 2 give "52" and "33", so "5233". A single
            // grade-4 defect gives "41" padded to "4100", and no defects give "0000".
            if (isPACP)
            {
                string sType5 = "";
                string sType6 = "";
                int iType = 2;
                int iC = 5;
                for (; iC > 0 && iType > 0; iC--)
                {
                    pScore = (decimal)iPACPRatCheck[0, iC];
                    if(pScore > 0)
                    {
                        sType5 += iC;
                        // The tally divided by its grade is the number of defects with that grade,
                        // because each defect added its grade once.
                        sType5 += PACPQuickRattingNumberOfOcc((int)(pScore/iC));
                        iType--;
                    }
                }
                iType = 2;
                iC = 5;
                for (; iC > 0 && iType > 0; iC--)
                {
                    pScore = (decimal)iPACPRatCheck[1, iC];
                    if (pScore > 0)
                    {
                        sType6 += iC;
                        sType6 += PACPQuickRattingNumberOfOcc((int)(pScore / iC));
                        iType--;
                    }
                }
                or.StructuralQuick = (sType5 + "0000").Substring(0, 4);
                or.OperatingQuick = (sType6 + "0000").Substring(0, 4);
            }
        }
        /// <summary>
        /// Counts 0..9 are written as their digit. From 10 on, each letter from 'A' covers five
        /// counts. So 10 to 14 give "A", 15 to 19 give "B", and so on up to 130 to 134, which
        /// give "Y". Larger counts reach the final return.
        /// </summary>
        private string PACPQuickRattingNumberOfOcc(int count)
        {
            // Zero and negative counts also take this branch and come back as their decimal text.
            if (count <= 9)
            {
                return count.ToString();
            }
            else
            {
                // The loop stops before 0x5A, so letter codes run from 'A' to 'Y' only.
                for (byte ch = 0x41; ch < 0x5A; ch++)
                {
                    if ((count - 10) / 5 == ch - 0x41)
                    {
                        return Encoding.ASCII.GetString(new byte[] { ch });
                    }
                }
            }
            return "9"; // max. value 4 tens are not possible to indicate (22,5%)
        }
        #endregion

        #region EN
        private void RateEN13508Type(ObjectRecord or, bool isDWA149, bool isNode)
        {
            // Weighting depends on catalog and object kind: 0.3 for pipes and 0.5 for nodes
            // without DWA-M 149, 2.5 and 0.5 with it. Without DWA-M 149 it scales each point
            // defect's points into the object score. With it, it scales each defect's (5 - grade)
            // into the class totals.
            decimal conditionWeighting = 0;
            if (!isDWA149)
            {
                conditionWeighting = (isNode) ? 0.5M : 0.3M;
            }
            else
            {
                conditionWeighting = (isNode) ? 0.5M : 2.5M;
            }
            List<DefectRecord> lDefects = or.Defects;
            // Ascending SortOrder again makes the first record with a continuous number the start
            // of its pair.
            lDefects.Sort(delegate(DefectRecord dr1, DefectRecord dr2)
            { return (dr1.SortOrder >= dr2.SortOrder) ? 1 : -1; });

            Dictionary<string, DefectRecord> dContinuous = new Dictionary<string, DefectRecord>();

            ScoreAndGrade rating;
            ScoreAndGrade interimRating;
            bool isContinuous;
            bool inRange;
            decimal len;
            if(isDWA149)
            {
                // DWA-M 149 keeps the lowest grade per class, so peaks start at 5 and totals at 0.
                // The other EN catalogs reset the object score and grade instead. SysDefPeak is
                // not reset in either case.
                or.HydraulicPeak = or.StructuralPeak = or.OperatingPeak = 5;
                or.HydraulicTotal = or.StructuralTotal = or.OperatingTotal = 0;
            }
            else
            {
                or.SysMaxScore = 0;
                or.SysMaxGrade = 0;
            }
            // Condition items are looked up once per object from its basic-condition values and
            // stored in the shared m_Conditions. Any missing profile, class or item leaves that
            // entry null, and its points are then not added for this object.
            m_Conditions.m_DrainSystemValue = GetConditions(Details.CLASS_DRAIN_SYSTEM_EX,
                                                            or.BasicConditionDrainSystem);
            m_Conditions.m_WaterTypeValue = GetConditions(Details.CLASS_WATER_TYPE_EX,
                                                            or.BasicConditionWaterType);
            m_Conditions.m_ProtAreaValue = GetConditions(Details.CLASS_PROT_AREA_EX,
                                                            or.BasicConditionProtectionArea);
            m_Conditions.m_SoilTypeValue = GetConditions(Details.CLASS_SOIL_TYPE_2000,
                                                            or.BasicConditionSoilType);
            m_Conditions.m_GroundWaterValue = GetConditions(Details.CLASS_GROUND_WATER_EX,
                                                            or.BasicConditionGroundWater);
            // Radial-extent and at-joint items use fixed item IDs, so they are the same for every
            // object in a profile.
            m_Conditions.m_RadialExtent03To09 = GetConditions(Details.CLASS_RADIAL_EXTENT, Details.RADIAL_EXTENT_03_09);
            m_Conditions.m_RadialExtent09To03 = GetConditions(Details.CLASS_RADIAL_EXTENT, Details.RADIAL_EXTENT_09_03);
            m_Conditions.m_RadialExtent12To12 = GetConditions(Details.CLASS_RADIAL_EXTENT, Details.RADIAL_EXTENT_12_12);
            m_Conditions.m_AtJointValue = GetConditions(Details.CLASS_AT_JOINT_EX, Details.AT_JOINT_ITEM);
           
            foreach (DefectRecord dr in or.Defects)
            {
                // Each defect's score is rebuilt in this call, so no value from an earlier rating
                // survives.
                dr.SysMaxScore = 0;
                // The object diameter is passed as quantification, so Select can choose among
                // ratings of one code by comparing the diameter with each rating's quantification
                // and operator.
                Rating rat = Select(m_ratDefects, dr, or.ConstructionType, or.ObjectDiameter);
                if (rat != null)
                {
                    if (!string.IsNullOrEmpty(rat.Grade) || !string.IsNullOrEmpty(rat.Score))
                    {
                        isContinuous = false;
                        inRange = false;
                        if (!string.IsNullOrEmpty(dr.ContinuousDefectNo))
                        {
                            DefectRecord drc;
                            isContinuous = true;
                            if (!dContinuous.TryGetValue(dr.ContinuousDefectNo, out drc))
                            {
                                dContinuous.Add(dr.ContinuousDefectNo, dr);
                            }
                            else
                            {
                                // At the end of a pair, every class, interim and condition value
                                // is copied from the start record, and all three defect lengths
                                // become the distance between the two records.
                                len = dr.Distance - drc.Distance;
                                dr.ScoreH = drc.ScoreH;
                                dr.ScoreS = drc.ScoreS;
                                dr.ScoreO = drc.ScoreO;
                                dr.GradeH = drc.GradeH;
                                dr.GradeS = drc.GradeS;
                                dr.GradeO = drc.GradeO;
                                dr.InterimGradeH = drc.InterimGradeH;
                                dr.InterimGradeS = drc.InterimGradeS;
                                dr.InterimGradeO = drc.InterimGradeO;
                                dr.InterimScoreH = drc.InterimScoreH;
                                dr.InterimScoreS = drc.InterimScoreS;
                                dr.InterimScoreO = drc.InterimScoreO;
                                dr.InterimGradeCountH = drc.InterimGradeCountH;
                                dr.InterimGradeCountS = drc.InterimGradeCountS;
                                dr.InterimGradeCountO = drc.InterimGradeCountO;
                                dr.InterimScoreCountH = drc.InterimScoreCountH;
                                dr.InterimScoreCountS = drc.InterimScoreCountS;
                                dr.InterimScoreCountO = drc.InterimScoreCountO;
                                dr.DrainSystemPointsH = drc.DrainSystemPointsH;
                                dr.DrainSystemPointsS = drc.DrainSystemPointsS;
                                dr.DrainSystemPointsO = drc.DrainSystemPointsO;
                                dr.WaterTypePointsH = drc.WaterTypePointsH;
                                dr.WaterTypePointsS = drc.WaterTypePointsS;
                                dr.WaterTypePointsO = drc.WaterTypePointsO;
                                dr.ProtectionAreaPointsH = drc.ProtectionAreaPointsH;
                                dr.ProtectionAreaPointsS = drc.ProtectionAreaPointsS;
                                dr.ProtectionAreaPointsO = drc.ProtectionAreaPointsO;
                                dr.GroundWaterPointsH = drc.GroundWaterPointsH;
                                dr.GroundWaterPointsS = drc.GroundWaterPointsS;
                                dr.GroundWaterPointsO = drc.GroundWaterPointsO;
                                dr.SoilTypePointsH = drc.SoilTypePointsH;
                                dr.SoilTypePointsS = drc.SoilTypePointsS;
                                dr.SoilTypePointsO = drc.SoilTypePointsO;
                                dr.ClockPosPointsH = drc.ClockPosPointsH;
                                dr.ClockPosPointsS = drc.ClockPosPointsS;
                                dr.ClockPosPointsO = drc.ClockPosPointsO;
                                dr.AtJointPointsH = drc.AtJointPointsH;
                                dr.AtJointPointsS = drc.AtJointPointsS;
                                dr.AtJointPointsO = drc.AtJointPointsO;
                                dr.DefectLengthO = dr.DefectLengthS = dr.DefectLengthH = len; 
                                if(!isDWA149)
                                {
                                    // Without DWA-M 149, the pair scores its largest class score
                                    // times the length. Example: class scores 0, 40 and 25 over
                                    // length 6 give 0, 240 and 150, so 240 is added to the object
                                    // score.
                                    dr.SysMaxScore = ValvaRiaStandards.CoreLib.ToDecimal(Math.Max(dr.SysMaxScore, dr.ScoreH * len), 4, 0);
                                    dr.SysMaxScore = ValvaRiaStandards.CoreLib.ToDecimal(Math.Max(dr.SysMaxScore, dr.ScoreS * len), 4, 0);
                                    dr.SysMaxScore = ValvaRiaStandards.CoreLib.ToDecimal(Math.Max(dr.SysMaxScore, dr.ScoreO * len), 4, 0);
                                    or.SysMaxScore += dr.SysMaxScore;
                                }
                                else
                                {
                                    // With DWA-M 149, each class that the start record rated adds
                                    // (5 - grade) times the length to its total. Example: a
                                    // structural grade of 2 over 8 units adds 24. The start values
                                    // are read here before they are zeroed below, so that order
                                    // must stay.
                                    int i2 = 0;
                                    for (; i2 < 3; i2++)
                                    {
                                        if(i2==0)
                                        {
                                            if (drc.ScoreH != 0 || drc.GradeH != 0)
                                                or.HydraulicTotal += (5 - drc.GradeH) * len;
                                        }
                                        else if (i2 == 1)
                                        {
                                            if (drc.ScoreS != 0 || drc.GradeS != 0)
                                                or.StructuralTotal += (5 - drc.GradeS) * len;
                                        }
                                        else if (i2 == 2)
                                        {
                                            if (drc.ScoreO != 0 || drc.GradeO != 0)
                                                or.OperatingTotal += (5 - drc.GradeO) * len;
                                        }
                                    }
                                }
                                // Zeroing the start record keeps the pair's values only on the end
                                // record. Neither record is evaluated again, because inRange is
                                // now set.
                                drc.ScoreH = drc.ScoreS = drc.ScoreO = 0;
                                drc.GradeH = drc.GradeS = drc.GradeO = 0;
                                drc.SysMaxScore = 0;
                                dContinuous.Remove(dr.ContinuousDefectNo);
                                inRange = true;
                            }
                        }
                        if (!inRange)
                        {
                            m_defGrade.Clear();
                            Parse(rat.Grade, m_defGrade);
                            m_defScore.Clear();
                            Parse(rat.Score, m_defScore);
                            
                            // All three classes are tried. A class counts for this defect only
                            // when its grade formula gives a valid result.
                            int i1 = 0;
                            for (; i1 < 3; i1++)
                            {
                                rating = Evaluate((ScoreClassType)i1 + 1, m_defGrade, dr, 0);
                                if (rating.m_isValid)
                                {
                                    dr[GRADE_COLS[i1]] = ValvaRiaStandards.CoreLib.ToDecimal(rating.m_grade, 4, 0);

                                    // The score formula yields the base points. When it gives no
                                    // score, the grade is looked up in the INTERIM_SCORE list of
                                    // the same class.
                                    interimRating = Evaluate((ScoreClassType)i1 + 1, m_defScore, dr, 0);
                                    if (interimRating.m_score == null)
                                        interimRating = TranslateByList(ValvaRiaStandards.CoreLib.ToDecimal(dr[GRADE_COLS[i1]], 4, 0), 
                                            INTERIM_SCORE[i1]);

                                    decimal specificDefectPoints = ValvaRiaStandards.CoreLib.ToDecimal(interimRating.m_score, 4, 0);
                                    // The interim columns keep the formula grade and base points
                                    // before any condition points are added.
                                    dr[INTERIM_GRADE_COLS[i1]] = ValvaRiaStandards.CoreLib.ToDecimal(rating.m_grade, 4, 0);
                                    dr[INTERIM_SCORE_COLS[i1]] = specificDefectPoints;
                                    // Without DWA-M 149, each available condition item adds its
                                    // value for this class to the base points, and each
                                    // contribution is stored in its own column. Example: base 40,
                                    // drainage 5 and soil 3 give 48.
                                    if (!isDWA149)
                                    {
                                        decimal pRegulatedPoints;
                                        if (m_Conditions.m_DrainSystemValue != null)
                                        {
                                            pRegulatedPoints  = ValvaRiaStandards.CoreLib.ToDecimal(m_Conditions.m_DrainSystemValue[SCORE_COLS[i1]], 4, 0);
                                            specificDefectPoints += pRegulatedPoints;
                                            dr[DRAIN_SYSTEM_POINTS_COLS[i1]] = pRegulatedPoints;
                                        }
                                        if (m_Conditions.m_WaterTypeValue != null)
                                        {
                                            pRegulatedPoints = ValvaRiaStandards.CoreLib.ToDecimal(m_Conditions.m_WaterTypeValue[SCORE_COLS[i1]], 4, 0);
                                            specificDefectPoints += pRegulatedPoints;
                                            dr[WATER_TYPE_POINTS_COLS[i1]] = pRegulatedPoints;
                                        }
                                        if (m_Conditions.m_ProtAreaValue != null)
                                        {
                                            pRegulatedPoints = ValvaRiaStandards.CoreLib.ToDecimal(m_Conditions.m_ProtAreaValue[SCORE_COLS[i1]], 4, 0);
                                            specificDefectPoints += pRegulatedPoints;
                                            dr[PROT_AREA_POINTS_COLS[i1]] = pRegulatedPoints;
                                        }
                                        if (m_Conditions.m_SoilTypeValue != null)
                                        {
                                            pRegulatedPoints = ValvaRiaStandards.CoreLib.ToDecimal(m_Conditions.m_SoilTypeValue[SCORE_COLS[i1]], 4, 0);
                                            specificDefectPoints += pRegulatedPoints;
                                            dr[SOIL_TYPE_POINTS_COLS[i1]] = pRegulatedPoints;
                                        }
                                        if (m_Conditions.m_GroundWaterValue != null)
                                        {
                                            pRegulatedPoints = ValvaRiaStandards.CoreLib.ToDecimal(m_Conditions.m_GroundWaterValue[SCORE_COLS[i1]], 4, 0);
                                            specificDefectPoints += pRegulatedPoints;
                                            dr[GROUND_WATER_POINTS_COLS[i1]] = pRegulatedPoints;
                                        }
                                        // Clock points apply only to non-node objects with at
                                        // least one clock position set. The first case whose item
                                        // exists and whose test holds wins: equal positions, then
                                        // ClockExtent false, then ClockExtent true. With no such
                                        // item the value is 0, and that 0 is still written.
                                        if (!isNode && (dr.Clock1 != 0 || dr.Clock2 != 0))
                                        {
                                            if (m_Conditions.m_RadialExtent12To12 != null && dr.Clock1 == dr.Clock2)
                                                pRegulatedPoints = ValvaRiaStandards.CoreLib.ToDecimal(m_Conditions.m_RadialExtent12To12[SCORE_COLS[i1]], 4, 0);
                                            else if (m_Conditions.m_RadialExtent03To09 != null && !ClockExtent(dr.Clock1, dr.Clock2))
                                                pRegulatedPoints = ValvaRiaStandards.CoreLib.ToDecimal(m_Conditions.m_RadialExtent03To09[SCORE_COLS[i1]], 4, 0);
                                            else if (m_Conditions.m_RadialExtent09To03 != null && ClockExtent(dr.Clock1, dr.Clock2))
                                                pRegulatedPoints = ValvaRiaStandards.CoreLib.ToDecimal(m_Conditions.m_RadialExtent09To03[SCORE_COLS[i1]], 4, 0);
                                            else
                                                pRegulatedPoints = 0;
                                            specificDefectPoints += pRegulatedPoints;
                                            dr[CLOCK_POS_POINTS_COLS[i1]] = pRegulatedPoints;
                                        }
                                        if (m_Conditions.m_AtJointValue != null && dr.AtJoint)
                                        {
                                            pRegulatedPoints = ValvaRiaStandards.CoreLib.ToDecimal(m_Conditions.m_AtJointValue[SCORE_COLS[i1]], 4, 0);
                                            specificDefectPoints += pRegulatedPoints;
                                            dr[AT_JOINT_POINTS_COLS[i1]] = pRegulatedPoints;
                                        }
                                        // The summed points are looked up in the DEFINITE_SCORE
                                        // list to give the final grade.
                                        rating = TranslateByList(specificDefectPoints, DEFINITE_SCORE[i1]);
                                        // A defect with ContinuousDefect set counts its full
                                        // points. A point defect is weighted. Example: 50 points
                                        // on a pipe count 0.3 × 50 = 15. SysDefPeak keeps the
                                        // largest unweighted points of the object.
                                        if(!string.IsNullOrEmpty(dr.ContinuousDefect))
                                            dr.SysMaxScore = Math.Max(dr.SysMaxScore, specificDefectPoints);
                                        else
                                            dr.SysMaxScore = Math.Max(dr.SysMaxScore, conditionWeighting * specificDefectPoints);
                                        or.SysDefPeak = Math.Max(or.SysDefPeak, specificDefectPoints);
                                    }
                                    else
                                    {
                                        // With DWA-M 149, each class keeps its lowest grade as the
                                        // peak, and defects outside a pair add (5 - grade) times
                                        // the weighting. Example: a pipe defect of grade 3 adds 2
                                        // × 2.5 = 5. Pair starts add their share when the pair
                                        // closes.
                                        decimal pGrade = ValvaRiaStandards.CoreLib.ToDecimal(rating.m_grade, 4, 0);
                                        if (i1 == 0)
                                        {
                                            or.HydraulicPeak = Math.Min(or.HydraulicPeak, pGrade);
                                            if (!isContinuous)
                                                or.HydraulicTotal += (5 - pGrade) * conditionWeighting;  
                                        }
                                        else if (i1 == 1)
                                        {
                                            or.StructuralPeak = Math.Min(or.StructuralPeak, pGrade);
                                            if (!isContinuous)
                                                or.StructuralTotal += (5 - pGrade) * conditionWeighting;
                                        }
                                        else if (i1 == 2)
                                        {
                                            or.OperatingPeak = Math.Min(or.OperatingPeak, pGrade);
                                            if (!isContinuous)
                                                or.OperatingTotal += (5 - pGrade) * conditionWeighting;
                                        }
                                    }
                                    // Without DWA-M 149 the columns get the adjusted points and
                                    // the DEFINITE_SCORE grade. With it they get the base points
                                    // and the grade formula's result, because neither value was
                                    // changed above.
                                    dr[SCORE_COLS[i1]] = specificDefectPoints;
                                    dr[GRADE_COLS[i1]] = ValvaRiaStandards.CoreLib.ToDecimal(rating.m_grade, 4, 0);
                                }
                            }
                            // Defects with ContinuousDefect set do not add to the object score
                            // here.
                            if(string.IsNullOrEmpty(dr.ContinuousDefect))
                                or.SysMaxScore += dr.SysMaxScore;
                        }
                        if (m_defCalculated != null)
                            m_defCalculated(this, dr);
                        System.Threading.Thread.Sleep(10);
                    }
                }
                // Every defect is marked, rated or not.
                dr.IsCalculated = true;
            }
        }
        //---------------------------------------------------------------- Rate EN 13508
        #endregion

        #region JSWAS
        private void RateJSWAType(ObjectRecord or)
        {
            // No catalog ratings are used here. Each defect is sorted into a bucket by the fourth
            // character of its code: "0", "1", "2", or other. Codes whose length is not 4 go to
            // the other bucket, and empty codes go nowhere. Example: "ABC0", "ABD0" and "XY1" give
            // two in the first bucket and one in the other. RateObjects grades the object from
            // these counts.
            List<DefectRecord> lDefects = or.Defects;
            lDefects.Sort(delegate(DefectRecord dr1, DefectRecord dr2)
            { return (dr1.SortOrder >= dr2.SortOrder) ? 1 : -1; });

            or.SysMaxScore = 0;
            or.SysMaxGrade = 0;
            or.SysDefCount = 0;
            or.SysDefLength = 0;

            int iH = 0;
            int iS = 0;
            int iO = 0;
            int iN = 0;
            foreach (DefectRecord dr in or.Defects)
            {
                if (!string.IsNullOrEmpty(dr.Code))
                {
                    if (dr.Code.Length == 4)
                    {
                        if (dr.Code.Substring(3, 1) == "0")
                            iH++;
                        else if (dr.Code.Substring(3, 1) == "1")
                            iS++;
                        else if (dr.Code.Substring(3, 1) == "2")
                            iO++;
                        else
                            iN++;
                    }
                    else
                    {
                        iN++;
                    }
                }
                if (m_defCalculated != null)
                    m_defCalculated(this, dr);
                System.Threading.Thread.Sleep(10);
                dr.IsCalculated = true;
            }
            // The three code counts go into the grade-count fields and the other-code count into
            // ScoreCountH, which the grade rule in RateObjects reads. The remaining score counts
            // are set to 0.
            or.GradeCountH = iH;
            or.GradeCountS = iS;
            or.GradeCountO = iO;
            or.ScoreCountH = iN;
            or.ScoreCountS = 0;
            or.ScoreCountO = 0;
        }
        #endregion

        #region helper functions
        private ListItem GetConditions(string listId, string listItem)
        {
            // Any exception from the profile lookup is dropped, and the caller then sees null like
            // any other missing item.
            if(m_profile != null)
            {
                try
                {
                    ListClass clas = m_profile.ListClassByClassID(listId);
                    if (clas != null)
                        return clas.ListItemByItem(listItem);
                }
                catch (Exception)
                { }
            }
            return null;
        }
        private bool ClockExtent(int clk1, int clk2)
        {
            // The character at each clock position is read from the top string and from the bottom
            // string, and the two digit values are summed per string. The result is true when the
            // top sum is larger. Both clock values are used as indexes into these strings, so they
            // must be within the string length.
            string strTop = Details.ADJ_CLOCK_TOP;
            string strBottom = Details.ADJ_CLOCK_BOT;

            int iTopValue = ValvaRiaStandards.CoreLib.ToInt(strTop.Substring(clk1, 1), 0);
            iTopValue += ValvaRiaStandards.CoreLib.ToInt(strTop.Substring(clk2, 1), 0);
            int iBottomValue = ValvaRiaStandards.CoreLib.ToInt(strBottom.Substring(clk1, 1), 0);
            iBottomValue += ValvaRiaStandards.CoreLib.ToInt(strBottom.Substring(clk2, 1), 0); 

            return iTopValue > iBottomValue;
        }
        //----------------------------------------------------------------- ClockExtent
        private Rating Select(Rating[] all, DefectRecord dr, int constructionType, decimal quantification)
        {
            // Defects with no code never match.
            if (!string.IsNullOrEmpty(dr.Code))
            {
                // Ratings are first filtered by code class: for EN 13508 catalogs with a code of
                // three or more characters the class is the first three characters, otherwise the
                // first character. A class of ":::" passes any code.
                Rating[] sel = Array.FindAll(all,
                    r => ((m_catalog.Style & (long)CatalogStyle.EN13508Type) != 0 && dr.Code.Length >= 3)
                        ? r.CodeClass == dr.Code.Substring(0, 3) || r.CodeClass == ":::" : r.CodeClass == dr.Code.Substring(0, 1) || r.CodeClass == ":::");
                Rating score = null;
                foreach(Rating ra in sel)
                {
                    // English catalogs compare the whole code with the mask, ignoring case. All
                    // other catalogs use the mask, the part and the code extension as regular
                    // expressions against the code, the part and the memo. A null pattern becomes
                    // an empty pattern, which matches any text.
                    if ((m_catalog.Style & (long)CatalogStyle.EnglishType) != 0)
                    {
                        if (dr.Code.Equals(ra.CodeMask, StringComparison.OrdinalIgnoreCase))
                        {
                            // When both sides have a construction type, an equal one is returned
                            // at once and any other is kept as a fallback. With quantification, a
                            // rating whose operator test passes is returned at once. With neither,
                            // the first rating whose patterns match is returned.
                            if (constructionType > 0 && ra.Construction > 0)
                            {
                                score = ra;
                                if (ValvaRiaStandards.CoreLib.EvaluateDecimal(constructionType, ra.Construction, "="))
                                {
                                    return ra;
                                }
                            }
                            else if (quantification > 0)
                            {
                                score = ra;
                                if (ValvaRiaStandards.CoreLib.EvaluateDecimal(quantification, ra.Quantification, ra.Operator))
                                    return ra;
                            }
                            else
                            {
                                return ra;
                            }
                        }
                    }
                    else
                    {
                        if (Regex.IsMatch(dr.Code ?? "", ra.CodeMask, RegexOptions.IgnoreCase))
                        {
                            if (Regex.IsMatch(dr.Part ?? "", ra.Part ?? "", RegexOptions.IgnoreCase))
                            {
                                if (Regex.IsMatch(dr.Memo ?? "", ra.CodeExtension ?? "", RegexOptions.IgnoreCase))
                                {
                                    if (constructionType > 0 && ra.Construction > 0)
                                    {
                                        score = ra;
                                        if (ValvaRiaStandards.CoreLib.EvaluateDecimal(constructionType, ra.Construction, "="))
                                        {
                                            return ra;
                                        }
                                    }
                                    else if (quantification > 0)
                                    {
                                        score = ra;
                                        if (ValvaRiaStandards.CoreLib.EvaluateDecimal(quantification, ra.Quantification, ra.Operator))
                                            return ra;
                                    }
                                    else
                                    {
                                        return ra;
                                    }
                                }
                            }
                        }
                    }
                }
                // The fallback is the last rating remembered in the loop. Example: construction 2
                // against ratings with construction 1 and then 3 returns the one with 3. With
                // neither a construction type nor quantification, no full match means null.
                if (constructionType > 0 || quantification > 0)
                    return score;
            }
            return null;
        }
        //------------------------------------------------------------------------ Select
        private void Parse(string formula, FormulaParameter parameters)
        {
            // The formula is split on commas. A first token containing "series" gives the formula
            // name, trimmed of spaces and '$' signs, followed by a class ID and up to eight
            // parameters. Any other first token becomes a "value" formula with that token as its
            // value. Example: "2|3|4" becomes value "2|3|4". Fields absent from the formula keep
            // their old values.
            if (!string.IsNullOrEmpty(formula))
            {
                string[] strs = formula.Split(new char[] { ',' });
                if (strs.Length > 0)
                {
                    if (strs[0].Contains("series"))
                    {
                        parameters.m_Formula = strs[0].Trim(new char[] { ' ', '$' });
                        if (strs.Length > 1) parameters.m_ClassID = strs[1].Trim();
                        if (strs.Length > 2) parameters.m_Param1 = strs[2].Trim();
                        if (strs.Length > 3) parameters.m_Param2 = strs[3].Trim();
                        if (strs.Length > 4) parameters.m_Param3 = strs[4].Trim();
                        if (strs.Length > 5) parameters.m_Param4 = strs[5].Trim();
                        if (strs.Length > 6) parameters.m_Param5 = strs[6].Trim();
                        if (strs.Length > 7) parameters.m_Param6 = strs[7].Trim();
                        if (strs.Length > 8) parameters.m_Param7 = strs[8].Trim();
                        if (strs.Length > 9) parameters.m_Param8 = strs[9].Trim();
                    }
                    else
                    {
                        parameters.m_Formula = "value";
                        parameters.m_Value = strs[0].Trim();
                    }
                }
            }
        }
        //----------------------------------------------------------------------- Parse
        private ScoreAndGrade Evaluate(ScoreClassType scType, FormulaParameter parameters, RatingRecord record, decimal addPoints)
        {
            // The result starts empty and invalid. A zero class type, an empty formula or an
            // unknown formula name return it that way.
            ScoreAndGrade rating = new ScoreAndGrade(null, null);
            if (scType != 0)
            {
                if (!string.IsNullOrEmpty(parameters.m_Formula))
                {
                    decimal pResult = 0;
                    #region delegates for score
                    // delegate to check and assign score|grade either a calculated value or a list item of a class
                    ScoreByClass ScoreByClassList = delegate(string classID)
                        {
                            // Finishes most arithmetic cases. An empty class piece stores the raw
                            // result and leaves the rating invalid. A numeric piece stores the
                            // piece's own text as the value. Any other piece is a list class and
                            // replaces the whole rating with the list lookup, which also resets
                            // m_addOnPoints. The delegate shares rating and pResult with the
                            // enclosing method, so its assignments are seen after the call.
                            if (string.IsNullOrEmpty(classID))
                            {
                                rating[parameters.m_Type] = pResult;
                                rating.m_isValid = false;
                                return;
                            }
                            if (ValvaRiaStandards.CoreLib.IsNumeric(classID))
                            {
                                rating[parameters.m_Type] = classID;
                                rating.m_isValid = true;
                            }
                            else
                            {
                                rating = TranslateByList(pResult, classID);
                                rating.m_isValid = true;
                            }
                        };
                    #endregion
                    // Class IDs and values hold one pipe-separated piece per class type. Seven
                    // extra separators make sure index 7 exists. Example: "CA|CB" splits into nine
                    // entries, and class type 2 reads "CB".
                    string[] itemClass = (parameters.m_ClassID + "|||||||").Split(new char[] { '|' });
                    string[] itemValue = (parameters.m_Value + "|||||||").Split(new char[] { '|' });
                    int itemIndex = (int)scType - 1;
                    switch (parameters.m_Formula)
                    {
                        case "value":
                            // The value piece is stored as text. It is valid only if it is
                            // numeric.
                            rating[parameters.m_Type] = itemValue[itemIndex];
                            if (ValvaRiaStandards.CoreLib.IsNumeric(itemValue[itemIndex]))
                                rating.m_isValid = true;
                        break;
                        
                        case "field":
                            // Param1 lists one column name per class type. The rating is valid
                            // whenever that name is non-empty, even if the column holds no value.
                            string[] field = (parameters.m_Param1).Split(new char[] { '|' });
                            if (field[itemIndex] != "")
                            {   // didn't find another way to evaluate a variable column (field)
                                rating[parameters.m_Type] = record[field[itemIndex]];
                                rating.m_isValid = true;
                            }
                            break;
                        
                        case "subtract":
                            {
                                // Column values are converted with 0 as the default, so missing or
                                // non-numeric fields count as 0 in every arithmetic case below.
                                decimal par1 = ValvaRiaStandards.CoreLib.ToDecimal(record[parameters.m_Param1], 4, 0);
                                decimal par2 = ValvaRiaStandards.CoreLib.ToDecimal(record[parameters.m_Param2], 4, 0);
                                pResult = par1 - par2;
                                ScoreByClassList(itemClass[itemIndex]);
                            }
                            break;
                        
                        case "add":
                            {
                                decimal par1 = ValvaRiaStandards.CoreLib.ToDecimal(record[parameters.m_Param1], 4, 0);
                                decimal par2 = ValvaRiaStandards.CoreLib.ToDecimal(record[parameters.m_Param2], 4, 0);
                                pResult = par1 + par2;
                                ScoreByClassList(itemClass[itemIndex]);
                            }
                            break;
                        
                        case "division": // between field with value > 0
                            {
                                decimal par1 = ValvaRiaStandards.CoreLib.ToDecimal(record[parameters.m_Param1], 4, 0);
                                decimal par2 = ValvaRiaStandards.CoreLib.ToDecimal(record[parameters.m_Param2], 4, 0);
                                pResult = 0;
                                // A zero divisor gives 0 instead of an exception.
                                if(par2 != 0) pResult = par1/par2;
                                ScoreByClassList(itemClass[itemIndex]);
                            }
                            break;
                        
                        case "multiplication":
                            {
                                decimal par1 = ValvaRiaStandards.CoreLib.ToDecimal(record[parameters.m_Param1], 4, 0);
                                decimal par2 = ValvaRiaStandards.CoreLib.ToDecimal(record[parameters.m_Param2], 4, 0);
                                pResult = par1 * par2;
                                ScoreByClassList(itemClass[itemIndex]);
                            }
                            break;
                        
                        case "mirror":
                            {
                                decimal par1 = ValvaRiaStandards.CoreLib.ToDecimal(record[parameters.m_Param1], 4, 0);
                                decimal par2 = ValvaRiaStandards.CoreLib.ToDecimal(record[parameters.m_Param2], 4, 0);
                                // Distance between two clock positions going forward around 12.
                                // Example: 10 and 2 give |2 + 12 - 10| = 4; 3 and 7 give 4; equal
                                // non-zero positions give 12; two zeros give 0.
                                if (par1 == par2 && par1 != 0)
                                    pResult = 12;
                                else if (par1 > par2)
                                    pResult = Math.Abs(par2 + 12 - par1);
                                else 
                                    pResult = par2 - par1;
                                ScoreByClassList(itemClass[itemIndex]);
                            }
                            break;
                        
                        case "translate":
                            {
                                string par1 = record[parameters.m_Param1] + "";
                                string par2 = record[parameters.m_Param2] + "";
                                // The first column's text is looked up in the class list by the
                                // string overload, and the result counts as valid whatever the
                                // lookup found.
                                rating = TranslateByList(par1, itemClass[itemIndex]);
                                rating.m_isValid = true;
                            }
                            break;
                        
                        case "weightedSum":
                            {
                                decimal par1 = ValvaRiaStandards.CoreLib.ToDecimal(record[parameters.m_Param1], 4, 0);
                                decimal par2 = ValvaRiaStandards.CoreLib.ToDecimal(record[parameters.m_Param2], 4, 0);
                                // The difference goes through the class list first, because a list
                                // lookup replaces the rating and would wipe add-on points set
                                // earlier. Named parameters 3 to 6 then add to m_addOnPoints, plus
                                // 7 and 8 when the object's defect-density or defect-length flags
                                // are set.
                                pResult = par1 - par2;
                                ScoreByClassList(itemClass[itemIndex]);

                                // add weighted - (par3 and par4 have to be formula identifiers too, also recursion)
                                decimal par3 = EvaluateParam(parameters.m_Param3, record, Details.SCORE);
                                decimal par4 = EvaluateParam(parameters.m_Param4, record, Details.SCORE);
                                rating.m_addOnPoints = ValvaRiaStandards.CoreLib.AddDecimal(0, par3);
                                rating.m_addOnPoints = ValvaRiaStandards.CoreLib.AddDecimal(rating.m_addOnPoints, par4);

                                decimal par5 = EvaluateParam(parameters.m_Param5, record, Details.SCORE);
                                rating.m_addOnPoints = ValvaRiaStandards.CoreLib.AddDecimal(rating.m_addOnPoints, par5);
                                decimal par6 = EvaluateParam(parameters.m_Param6, record, Details.SCORE);
                                rating.m_addOnPoints = ValvaRiaStandards.CoreLib.AddDecimal(rating.m_addOnPoints, par6);

                                // The record must be an ObjectRecord here, or the cast throws.
                                if (((ObjectRecord)record).BasicConditionDefectDensity)
                                {
                                    decimal par7 = EvaluateParam(parameters.m_Param7, record, Details.SCORE);
                                    rating.m_addOnPoints = ValvaRiaStandards.CoreLib.AddDecimal(rating.m_addOnPoints, par7);
                                }
                                if (((ObjectRecord)record).BasicConditionDefectLength)
                                {
                                    decimal par8 = EvaluateParam(parameters.m_Param8, record, Details.SCORE);
                                    rating.m_addOnPoints = ValvaRiaStandards.CoreLib.AddDecimal(rating.m_addOnPoints, par8);
                                }
                            }

                            break;
                        case "weightedTotal":
                            {
                                decimal par1 = ValvaRiaStandards.CoreLib.ToDecimal(record[parameters.m_Param1], 4, 0);
                                decimal par2 = ValvaRiaStandards.CoreLib.ToDecimal(record[parameters.m_Param2], 4, 0);
                                // Like weightedSum, but the parameters are added onto m_score
                                // itself, and there is no eighth parameter.
                                pResult = par1 - par2;
                                ScoreByClassList(itemClass[itemIndex]);

                                // add weighted - (par3 and par4 have to be formula identifiers too, also recursion)

                                decimal par3 = EvaluateParam(parameters.m_Param3, record, Details.SCORE);
                                decimal par4 = EvaluateParam(parameters.m_Param4, record, Details.SCORE);
                                rating.m_score = ValvaRiaStandards.CoreLib.AddDecimal(rating.m_score, par3);
                                rating.m_score = ValvaRiaStandards.CoreLib.AddDecimal(rating.m_score, par4);
                                decimal par5 = EvaluateParam(parameters.m_Param5, record, Details.SCORE);
                                rating.m_score = ValvaRiaStandards.CoreLib.AddDecimal(rating.m_score, par5);
                                decimal par6 = EvaluateParam(parameters.m_Param6, record, Details.SCORE);
                                rating.m_score = ValvaRiaStandards.CoreLib.AddDecimal(rating.m_score, par6);

                                if (((ObjectRecord)record).BasicConditionDefectDensity)
                                {
                                    decimal par7 = EvaluateParam(parameters.m_Param7, record, Details.SCORE);
                                    rating.m_score = ValvaRiaStandards.CoreLib.AddDecimal(rating.m_score, par7);
                                }
                            }
                            break;
                        
                        case "matching": // between field with value > 0
                            {
                                decimal par1 = ValvaRiaStandards.CoreLib.ToDecimal(record[parameters.m_Param1], 4, 0);
                                decimal par2 = ValvaRiaStandards.CoreLib.ToDecimal(record[parameters.m_Param2], 4, 0);
                                pResult = 0;
                                if (par2 != 0) pResult = par1/par2;
                                ScoreByClassList(itemClass[itemIndex]);
                            }
                            break;
                        
                        case "normalized":
                            {
                                decimal par1 = ValvaRiaStandards.CoreLib.ToDecimal(record[parameters.m_Param1], 4, 0);
                                decimal par2 = ValvaRiaStandards.CoreLib.ToDecimal(record[parameters.m_Param2], 4, 0);
                                pResult = 0;
                                // Example: 3 over 12 gives 25.
                                if (par2 != 0) pResult = 100 * par1/par2;
                                ScoreByClassList(itemClass[itemIndex]);
                            }
                            break;
                        
                        case "multiply":
                            {
                                decimal par1 = ValvaRiaStandards.CoreLib.ToDecimal(record[parameters.m_Param1], 4, 0);
                                decimal par2 = ValvaRiaStandards.CoreLib.ToDecimal(record[parameters.m_Param2], 4, 0);
                                pResult = par1 * par2;
                                ScoreByClassList(itemClass[itemIndex]);
                            }
                            break;
                        
                        case "ZEB1":
                            {
                                decimal par1 = ValvaRiaStandards.CoreLib.ToDecimal(record[parameters.m_Param1], 4, 0);
                                decimal par2 = ValvaRiaStandards.CoreLib.ToDecimal(record[parameters.m_Param2], 4, 0);
                                // Runs only when the first column is positive. Otherwise the
                                // rating stays empty and invalid.
                                if (par1 > 0)
                                {
                                    // addPoints is the StatePoints value that RateObjects passes
                                    // in.
                                    par1 += addPoints;
                                    decimal par3 = EvaluateParam(parameters.m_Param3, record, Details.SCORE);
                                    decimal par4 = EvaluateParam(parameters.m_Param4, record, Details.SCORE);
                                    // The (int) cast truncates. Example: par1 250, params 1 and 2:
                                    // (249 / 100) gives 2, parZ = 69 × (2 - 1) = 69, and the
                                    // result is 250 + 100 × 1 × 2 + 200 + 69 = 719.
                                    decimal parZ = (69 * ((int)((par1 - 1) / 100) - 1));
                                    pResult = par1 + 100 * par3 * par4 + 200 + parZ;
                                    ScoreByClassList(itemClass[itemIndex]);
                                    // After the class lookup the score is overwritten with the raw
                                    // result, so only the grade comes from the list.
                                    rating.m_score = pResult;
                                }
                            }
                            break;

                        case "ZEB2":
                            {
                                decimal par1 = ValvaRiaStandards.CoreLib.ToDecimal(record[parameters.m_Param1], 4, 0);
                                decimal par2 = ValvaRiaStandards.CoreLib.ToDecimal(record[parameters.m_Param2], 4, 0);
                                // Runs only for a first column between 1 and 4. Parameters 4 and 5
                                // are evaluated here. Example: par1 1, params 2 and 3, par2 45
                                // give 300000 + 20000 + 3000 + 45 = 323045.
                                if (par1 > 0 && par1 < 5)
                                {
                                    decimal roundUp = 4 - par1;
                                    decimal par3 = EvaluateParam(parameters.m_Param4, record, Details.SCORE);
                                    decimal par4 = EvaluateParam(parameters.m_Param5, record, Details.SCORE);
                                    pResult = (roundUp * 100000) + (par3 * 10000) + (par4 * 1000) + par2;
                                    ScoreByClassList(itemClass[itemIndex]);
                                    rating.m_score = pResult;
                                }
                            }
                            break;
                        
                        case "EN2":
                            {
                                decimal par1 = ValvaRiaStandards.CoreLib.ToDecimal(record[parameters.m_Param1], 4, 0);
                                decimal par2 = ValvaRiaStandards.CoreLib.ToDecimal(record[parameters.m_Param2], 4, 0);
                                pResult = 0;
                                // A percentage rounded to two places. Example: 7 over 40 gives
                                // 17.5.
                                if (par2 != 0) pResult = Math.Round(100 * par1 / par2, 2);
                                ScoreByClassList(itemClass[itemIndex]);
                            }
                            break;

                        case "EN3":
                            {
                                decimal par1 = ValvaRiaStandards.CoreLib.ToDecimal(record[parameters.m_Param1], 4, 0);
                                decimal par2 = ValvaRiaStandards.CoreLib.ToDecimal(record[parameters.m_Param2], 4, 0);
                                // Five times log10(par1 + 1), rounded to two places. Example: 9
                                // gives 5 and 99 gives 10.
                                pResult = 5 * ValvaRiaStandards.CoreLib.ToDecimal(Math.Round(Math.Log10((double)par1 + 1), 2), 4, 0);
                                ScoreByClassList(itemClass[itemIndex]);
                            }
                            break;

                        case "minmax":
                            {
                                // The class piece's first digit picks the operation and its second
                                // digit the ScoreClass to include. 1 sums the column, 2 counts
                                // non-zero values, and 3 and 5 take the maximum over the object's
                                // defects. Example: "12" sums Param1 over defects with ScoreClass
                                // 2. The piece needs at least two characters.
                                int iCalc = ValvaRiaStandards.CoreLib.ToInt(itemClass[itemIndex].Substring(0, 1), 0);
                                int iType = ValvaRiaStandards.CoreLib.ToInt(itemClass[itemIndex].Substring(1, 1), 0);
                                foreach (DefectRecord rr in ((ObjectRecord)record).Defects)
                                {
                                    if ((int)rr.ScoreClass == iType)
                                    {
                                        switch (iCalc)
                                        {
                                            case 1:
                                                pResult += ValvaRiaStandards.CoreLib.ToDecimal(rr[parameters.m_Param1], 4, 0);
                                                break;
                                            case 2:
                                                if (ValvaRiaStandards.CoreLib.ToDecimal(rr[parameters.m_Param1], 4, 0) != 0) pResult += 1;
                                                break;
                                            case 3:
                                                pResult = Math.Max(pResult, ValvaRiaStandards.CoreLib.ToDecimal(rr[parameters.m_Param1], 4, 0));
                                                break;
                                            case 4:
                                                break;
                                            case 5:
                                                pResult = Math.Max(pResult, ValvaRiaStandards.CoreLib.ToDecimal(rr[parameters.m_Param1], 4, 0));
                                                break;
                                        }
                                    }
                                }
                                // The result is stored raw and marked invalid, since an empty
                                // class is passed.
                                ScoreByClassList("");
                            }
                            break;

                        case "peaktea":
                            {
                                decimal par1 = ValvaRiaStandards.CoreLib.ToDecimal(record[parameters.m_Param1], 4, 0);
                                decimal par2 = ValvaRiaStandards.CoreLib.ToDecimal(record[parameters.m_Param2], 4, 0);
                                decimal par3 = ValvaRiaStandards.CoreLib.ToDecimal(record[parameters.m_Param3], 4, 0);
                                // The ratio par1 / par2 / par3 maps to add-on points: up to 0.1
                                // gives 0, above 0.5 gives 40, and in between 100 × ratio - 10,
                                // rounded. Example: 6 / 10 / 2 = 0.3 gives 20. The sum 20 + par2 =
                                // 30 goes through the class list.
                                pResult = 0;
                                if (par2 != 0 && par3 != 0) pResult = par1 / par2 / par3;
                                if (pResult <= 0.1M) pResult = 0; else
                                if (pResult >  0.5M) pResult = 40; else
                                if (pResult >  0.1M && pResult <= 0.5M)
                                    pResult = Math.Round((pResult * 100M) - 10.0M);
                                decimal addonScore = pResult;
                                pResult = pResult + par2;
                                ScoreByClassList(itemClass[itemIndex]);

                                // Set after the class lookup, because the lookup replaces the
                                // rating and would clear it.
                                rating.m_addOnPoints = addonScore;
                            }
                            break;

                        case "optionwith4": // DAS 1st value for ratings 0,1,2,3,4, rating maximum is 4
                            {
                                decimal par1 = ValvaRiaStandards.CoreLib.ToDecimal(record[parameters.m_Param1], 4, 0);
                                // For a first column of 0 to 4, its list score becomes the add-on
                                // points. The score is then 500 + list score + par2 + ceiling(50 ×
                                // par3 rounded to two places). Example: list score 2, par2 1, par3
                                // 0.234 give 500 + 3 + 12 = 515. Outside that range the score is 0
                                // and the grade stays null.
                                if(par1 >= 0 && par1 <= 4)
                                {
                                    pResult = par1;
                                    ScoreByClassList(itemClass[itemIndex]);
                                    rating.m_addOnPoints = ValvaRiaStandards.CoreLib.ToDecimal(rating.m_score, 4, 0);
                                    decimal par2 = ValvaRiaStandards.CoreLib.ToDecimal(record[parameters.m_Param2], 4, 0);
                                    pResult = ValvaRiaStandards.CoreLib.AddDecimal(rating.m_score, par2);
                                    decimal par3 = ValvaRiaStandards.CoreLib.ToDecimal(record[parameters.m_Param3], 4, 0);
                                    pResult = 500 + (decimal)pResult + (decimal)Math.Ceiling(50 * Math.Round(par3, 2));
                                    rating.m_score = pResult;
                                }
                                else
                                    rating.m_score = 0;
                            }
                            break;
                        case "count_anz":
                        case "percent":
                            {
                                // The column value goes through the class list unchanged.
                                decimal par1 = ValvaRiaStandards.CoreLib.ToDecimal(record[parameters.m_Param1], 4, 0);
                                pResult = par1;
                                ScoreByClassList(itemClass[itemIndex]);
                            }
                            break;
                    }
                }
            }
            return rating;
        }
        //------------------------------------------------------------------- Evaluate
        private decimal EvaluateParam(string parameter, RatingRecord record, string targetType)
        {
            // The parameter is found by exact name among the catalog's rating parameters and
            // evaluated with its own formula, the given target type and no add-on points. A name
            // with no match gives 0. Parameter formulas go through Evaluate again, so they can
            // refer to further parameters.
            RatingParam rp = Array.Find(m_ratParams, r1 => r1.Parameter == parameter);
            if (rp != null)
            {
                FormulaParameter param = new FormulaParameter(targetType);
                Parse(rp.Formula, param);
                ScoreAndGrade res = Evaluate(ScoreClassType.Default, param, record, 0);
                return ValvaRiaStandards.CoreLib.ToDecimal(res[targetType], 4, 0);
            }
            return 0;
        }
        //------------------------------------------------------------- EvaluateParam
        private ScoreAndGrade TranslateByList(decimal quant, string classID)
        {
            // Without a class ID the number is passed back as both score and grade.
            ScoreAndGrade sg = new ScoreAndGrade(null, null);
            if (string.IsNullOrEmpty(classID))
            {
                sg.m_score = sg.m_grade = quant;
            }
            else
            {
                try
                {
                    ListClass thisClass = m_profile.ListClassByClassID(classID);
                    if (thisClass != null)
                    {
                        // Items are checked in default order, skipping those with an empty key.
                        // The first item whose value passes the item's own operator against quant
                        // supplies score and grade. No match, a missing class or an exception
                        // leave both null. m_isValid is always false here, and callers set it.
                        ListItem[] items = thisClass.ListItems(CatalogSortOrder.Default);
                        foreach (ListItem item in items)
                        {
                            if (item.Key != Guid.Empty)
                            {
                                if (ValvaRiaStandards.CoreLib.EvaluateDecimal(quant, item.ItemEx, item.Operator))
                                {
                                    sg.m_score  = item.Score;
                                    sg.m_grade  = item.Grade;
                                    return sg;
                                }
                            }
                        }
                    }
                }
                catch (Exception)
                { }
            }
            return sg;
        }
        //------------------------------------------------------------ TranslateByList
        private ScoreAndGrade TranslateByList(string quant, string classID)
        {
            ScoreAndGrade sg = new ScoreAndGrade(null, null);
            // Numeric text is compared by numeric equality. Other text must equal the item value
            // exactly, case included. An empty class ID has no special case here.
            bool isNumeric = ValvaRiaStandards.CoreLib.IsNumeric(quant);
            try
            {
                ListClass thisClass = m_profile.ListClassByClassID(classID);
                if (thisClass != null)
                {
                    ListItem[] items = thisClass.ListItems(CatalogSortOrder.Default);
                    foreach (ListItem item in items)
                    {
                        if (item.Key != Guid.Empty)
                        { 
                            if(isNumeric)
                            {
                                if (ValvaRiaStandards.CoreLib.EvaluateDecimal(quant, item.ItemEx, "="))
                                {
                                    sg.m_score = item.Score;
                                    sg.m_grade = item.Grade;
                                    return sg;
                                }
                            }
                            else
                            {
                                if (quant == item.ItemEx)
                                {
                                    sg.m_score = item.Score;
                                    sg.m_grade = item.Grade;
                                    return sg;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            { }
            return sg;
        }

        /// <summary>
        /// Each property reads or replaces the whole delegate, so assigning one handler drops any
        /// set before. The handler runs on the rating thread, which is the worker thread for
        /// RateBackground.
        /// </summary>
        private event Evaluator_DefectCalculated m_defCalculated;
        [Browsable(false), Bindable(false)]
        public Evaluator_DefectCalculated DefectCalculated
        {
            get { return m_defCalculated; }
            set { m_defCalculated = value; }
        }

        /// <summary>
        /// Raised once per rated object, after its summary and IsCalculated are set.
        /// </summary>
        private event Evaluator_ObjectCalculated m_objCalculated;
        [Browsable(false), Bindable(false)]
        public Evaluator_ObjectCalculated ObjectCalculated
        {
            get { return m_objCalculated; }
            set { m_objCalculated = value; }
        }

        /// <summary>
        /// Raised at the end of a pass only if the system record is marked calculated.
        /// </summary>
        private event Evaluator_SystemCalculated m_sysCalculated;
        [Browsable(false), Bindable(false)]
        public Evaluator_SystemCalculated SystemCalculated
        {
            get { return m_sysCalculated; }
            set { m_sysCalculated = value; }
        }
        // Evaluator Events

        #endregion

        #region helper classes

        private class FormulaParameter
        {
            /// <summary>
            /// m_Type names the ScoreAndGrade slot that Evaluate writes, and m_Formula selects the
            /// Evaluate case. m_Value and m_ClassID hold pipe-separated pieces per class type, and
            /// the params hold column names or named parameters.
            /// </summary>
            public string m_Type;
            public string m_Formula;
            public string m_Value;
            public string m_ClassID;
            public string m_Param1;
            public string m_Param2;
            public string m_Param3;
            public string m_Param4;
            public string m_Param5;
            public string m_Param6;
            public string m_Param7;
            public string m_Param8;

            public void Clear()
            {
                // m_Type is kept, so a reused parameter keeps its target slot across Clear and
                // Parse.
                m_Formula = "";
                m_Value = "";
                m_ClassID = "";
                m_Param1 = "";
                m_Param2 = "";
                m_Param3 = "";
                m_Param4 = "";
                m_Param5 = "";
                m_Param6 = "";
                m_Param7 = "";
                m_Param8 = "";
            }
            public FormulaParameter(string type)
            {
                Clear();
                m_Type = type;
            }
            public FormulaParameter(string formula, string value, string classID, string objective, 
                            string param1, string param2, string param3, string param4,
                            string param5, string param6, string param7, string param8)
            {
                // This constructor leaves m_Type unset, so it must be assigned before Evaluate
                // uses the parameter. The objective argument is not stored.
                m_Formula = formula;
                m_Value = value;
                m_ClassID = classID;
                m_Param1 = param1;
                m_Param2 = param2;
                m_Param3 = param3;
                m_Param4 = param4;
                m_Param5 = param5;
                m_Param6 = param6;
                m_Param7 = param7;
                m_Param8 = param8;
            }
        }

        private struct ScoreAndGrade
        {
            /// <summary>
            /// A value type, so each assignment copies it. The Evaluate cases that call
            /// TranslateByList replace the whole struct, add-on points included.
            /// </summary>
            public object m_score;
            public object m_grade;
            public decimal m_lowerBound;
            public decimal m_upperBound;
            public decimal m_addOnPoints;
            public bool m_isValid;

            public ScoreAndGrade(object score, object grade)
            {
                m_score = score;
                m_grade = grade;
                m_lowerBound = 0;
                m_upperBound = 0;
                m_addOnPoints = 0;
                m_isValid = false;
            }

            public object this[string id]
            {
                get
                {
                    // The id is upper-cased before it is compared with Details.SCORE and
                    // Details.GRADE. Any other id reads null and is ignored on write.
                    switch(id.ToUpper())
                    {
                        case Details.SCORE: return m_score;
                        case Details.GRADE: return m_grade;
                        default: return null;
                    }
                }
                set
                {
                    switch(id.ToUpper())
                    {
                        case Details.SCORE:
                            m_score = value; break;
                        case Details.GRADE:
                            m_grade = value; break;
                        default: break;
                    }
                }
            }
        }

        private class BasicCondition
        {
            /// <summary>
            /// One profile list item per basic condition of the object being rated. Each item is
            /// indexed with SCORE_COLS to get the points for one class.
            /// </summary>
            public ListItem  m_DrainSystemValue;
            public ListItem  m_WaterTypeValue;
            public ListItem  m_ProtAreaValue;
            public ListItem  m_SoilTypeValue;
            public ListItem  m_GroundWaterValue;
            public ListItem  m_RadialExtent03To09;
            public ListItem  m_RadialExtent09To03;
            public ListItem  m_RadialExtent12To12;
            public ListItem  m_AtJointValue;
            
            public BasicCondition()
            {
                m_DrainSystemValue = null;
                m_WaterTypeValue = null;
                m_ProtAreaValue = null;
                m_SoilTypeValue = null;
                m_GroundWaterValue = null;
                m_RadialExtent03To09 = null;
                m_RadialExtent09To03 = null;
                m_RadialExtent12To12 = null;
                m_AtJointValue = null;
            }
        }

        /// <summary>
        /// Signature of the ScoreByClassList helper inside Evaluate, which takes the class piece
        /// for the current class type.
        /// </summary>
        private delegate void ScoreByClass(string classID);
        private delegate void ScoreByRange();
        #endregion
        #endregion
    }
}
