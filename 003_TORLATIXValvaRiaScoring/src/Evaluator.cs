using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Catalog;
using TORLATIX.ValvaRia.Scoring.Interfaces;
using TORLATIX.ValvaRia.Scoring.RatingClasses;
using System.Threading;

namespace TORLATIX.ValvaRia.Scoring
{
    // The class's COM attributes stand once, in Evaluator.MacpAndWsa.cs.
    public partial class Evaluator : IEvaluator
    {
        private const string SCORE_TYPE = "S";
        private const string GRADE_TYPE = "G";
        private Dictionary<decimal, PointDefect> m_segmentedSection;

        private const int MEDELLIN_SEGMENTS = 5;        
        private const string BC_DRAIN_TYPE = "LC_ID_DRAIN_TYPE";
        private const string BC_WW_TYPE = "LC_ID_WW_TYPE";
        private const string BC_PROT_AREA = "LC_ID_PROT_AREA";
        private const string BC_SOIL_TYPE = "LC_ID_SOIL_TYPE";
        private const string BC_GROUND_WATER = "LC_ID_GROUND_WATER";
        private const string BC_RADIAL_EXTENT = "LC_ID_RATING_CLK";
        private const string BC_AT_JOINT = "LC_ID_RATING_AJ";
        private CatalogRating[] m_ratDefects;
        private CatalogRatingObject[] m_ratObjects;
        private CatalogRatingObject[] m_ratOverall;
        private CatalogRatingParameter[] m_ratParams;
        private SystemRecord m_System;
        private CatalogIdentifier m_catalogIdentifier;
        private CatalogProfile m_profile;
        private WCCatalog m_catalog;
        private Thread m_bkgndThread;

        #region IEvaluator Members
        public CatalogIdentifier GetCatalogIdentifier()
        {
            return m_catalogIdentifier;
        }

        public List<ObjectRecord> Objects
        {
            get { return m_Objects; }
        }

        /// <summary>
        /// The three entries of each array match the H, S and O columns at the same index.
        /// </summary>
        private string[] INTERIM_SCORE = new string[] { "LC_ID_RATING_IS", "LC_ID_RATING_IS", "LC_ID_RATING_IS" };
        private string[] DEFINITE_SCORE = new string[] { "LC_ID_RATING_DS", "LC_ID_RATING_DS", "LC_ID_RATING_DS" };
        private string[] SCORE_COLS = new string[] { "COL_ID_SCORE_H", "COL_ID_SCORE_S", "COL_ID_SCORE_O" };
        private string[] GRADE_COLS = new string[] { "COL_ID_GRADE_H", "COL_ID_GRADE_S", "COL_ID_GRADE_O" };
        private string[] ADDON_POINTS = new string[] { "COL_ID_SYS_ADDON_POINTS" };
        private string[] SCORE_CNT_COLS = new string[] { "COL_ID_SYS_SCORECOUNT_H", "COL_ID_SYS_SCORECOUNT_S", "COL_ID_SYS_SCORECOUNT_O" };
        private string[] GRADE_CNT_COLS = new string[] { "COL_ID_SYS_GRADECOUNT_H", "COL_ID_SYS_GRADECOUNT_S", "COL_ID_SYS_GRADECOUNT_O" };
        private string[] INTERIM_SCORE_COLS = new string[] { "COL_ID_INTERIM_SCORE_H", "COL_ID_INTERIM_SCORE_S", "COL_ID_INTERIM_SCORE_O" };
        private string[] INTERIM_GRADE_COLS = new string[] { "COL_ID_INTERIM_GRADE_H", "COL_ID_INTERIM_GRADE_S", "COL_ID_INTERIM_GRADE_O" };
        private string[] INTERIM_SCORE_CNT_COLS = new string[] { "COL_ID_INTERIM_SCORECOUNT_H", "COL_ID_INTERIM_SCORECOUNT_S", "COL_ID_INTERIM_SCORECOUNT_O" };
        private string[] INTERIM_GRADE_CNT_COLS = new string[] { "COL_ID_INTERIM_GRADECOUNT_H", "COL_ID_INTERIM_GRADECOUNT_S", "COL_ID_INTERIM_GRADECOUNT_O" };
        private string[] DRAIN_SYSTEM_POINTS_COLS = new string[] { "COL_ID_DRAIN_SYSTEM_POINTS_H", "COL_ID_DRAIN_SYSTEM_POINTS_S", "COL_ID_DRAIN_SYSTEM_POINTS_O" };
        private string[] WATER_TYPE_POINTS_COLS = new string[] { "COL_ID_WATER_TYPE_POINTS_H", "COL_ID_WATER_TYPE_POINTS_S", "COL_ID_WATER_TYPE_POINTS_O" };
        private string[] PROT_AREA_POINTS_COLS = new string[] { "COL_ID_PROT_AREA_POINTS_H", "COL_ID_PROT_AREA_POINTS_S", "COL_ID_PROT_AREA_POINTS_O" };
        private string[] GROUND_WATER_POINTS_COLS = new string[] { "COL_ID_GROUND_WATER_POINTS_H", "COL_ID_GROUND_WATER_POINTS_S", "COL_ID_GROUND_WATER_POINTS_O" };
        private string[] SOIL_TYPE_POINTS_COLS = new string[] { "COL_ID_SOIL_TYPE_POINTS_H", "COL_ID_SOIL_TYPE_POINTS_S", "COL_ID_SOIL_TYPE_POINTS_O" };
        private string[] CLOCK_POS_POINTS_COLS = new string[] { "COL_ID_CLOCK_POS_POINTS_H", "COL_ID_CLOCK_POS_POINTS_S", "COL_ID_CLOCK_POS_POINTS_O" };
        private string[] AT_JOINT_POINTS_COLS = new string[] { "COL_ID_AT_JOINT_POINTS_H", "COL_ID_AT_JOINT_POINTS_S", "COL_ID_AT_JOINT_POINTS_O" };
        private string[] DEFECT_LENGTH_COLS = new string[] { "COL_ID_DEFECT_LENGTH_H", "COL_ID_DEFECT_LENGTH_S", "COL_ID_DEFECT_LENGTH_O" };

        private List<ObjectRecord> m_Objects = new List<ObjectRecord>();
        private FormulaParameter m_defScore = new FormulaParameter(SCORE_TYPE);
        private FormulaParameter m_defGrade = new FormulaParameter(GRADE_TYPE);
        private FormulaParameter m_objScore = new FormulaParameter("");
        private BasicCondition m_Conditions = new BasicCondition();

        public void Bind(WCCatalog catalog, CatalogProfile profile, long scoreTarget)
        {
            string compname = ValvaRiaScoring.AssemblyInfo[0];
            Logging.FunctionEntry(compname + ".Evaluator", "Bind");

            CatalogIdentifier supportedIdentifier = catalog.SupportedIdentifiers.First();
            // Bit 4194304 of the first supported identifier must be set or the catalog is rejected
            // as not supported; only that first identifier is checked and kept.
            if ((supportedIdentifier.Style & 4194304L) == 0)
                ValvaRiaScoring.GenerateError("Evaluator", "Bind", ValvaRiaScoringErrors.NOT_SUPPORTED,
                    null);

            m_catalogIdentifier = supportedIdentifier;
            m_profile = profile;
            m_catalog = catalog;
            // Defect ratings are kept sorted by code class, then ordinal, so later lookups see
            // them in that order.
            m_ratDefects = (from x in catalog.Ratings orderby x.CodeClass, x.Ordinal select x).ToArray();
            // Objects with reference "TEA" are split into m_ratOverall; every other rating object
            // goes to m_ratObjects.
            m_ratObjects = (from x in catalog.RatingObjects where x.ReferenceId != "TEA" orderby x.Ordinal select x).ToArray();
            m_ratOverall = (from x in catalog.RatingObjects where x.ReferenceId == "TEA" orderby x.Ordinal select x).ToArray();
            m_ratParams = (from x in catalog.RatingParameters orderby x.Ordinal select x).ToArray();

            Logging.FunctionExit(compname + ".Evaluator", "Bind");            
        }

        public void Clear()
        {
            string compname = ValvaRiaScoring.AssemblyInfo[0];
            Logging.FunctionEntry(compname + ".Evaluator", "Clear");

            m_Objects.Clear();

            Logging.FunctionExit(compname + ".Evaluator", "Clear");
        }

        public ObjectRecord Push(ObjectRecord rec)
        {
            string compname = ValvaRiaScoring.AssemblyInfo[0];
            Logging.FunctionEntry(compname + ".Evaluator", "Push");

            m_Objects.Add(rec);


            Logging.FunctionExit(compname + ".Evaluator", "Push");
            return rec;
        }

        public SystemRecord Rate()
        {
            string compname = ValvaRiaScoring.AssemblyInfo[0];
            Logging.FunctionEntry(compname + ".Evaluator", "Rate");

            // Each call starts a fresh system record; the objects pushed so far are kept and rated
            // again.
            m_System = new SystemRecord();

            RateObjects();


            Logging.FunctionExit(compname + ".Evaluator", "Rate");
            return m_System;
        }

        public DefectRecord RateSingleDefect(DefectRecord dr, ConstructionType constrType)
        {
            string compname = ValvaRiaScoring.AssemblyInfo[0];
            Logging.FunctionEntry(compname + ".Evaluator", "RateSingleDefect");           

            // Wraps the single defect in a temporary object so the same per-standard routines used
            // for full lists can score it; the defect passed in is what gets returned.
            ObjectRecord or = new ObjectRecord(dr.Key, 0, 0, 0, 0);
            or.ConstructionType = (int)constrType;
            or.Push(dr);

            bool isATV143 = false, isXML2006 = false, isDWA149 = false, isPACP = false, isWSA = false, isDANDAS = false, isManhole = false,
                isImperial = false, isQuickView = false, isNZPIM = false, isNRW = false, isWRCDomestic = false, isDDMS_CD535 = false,
                isNEN = false, isRAP234 = false;
            bool isV2019_4 = false;
            int catalogType = CatalogType(ref isATV143, ref isXML2006, ref isDWA149, ref isPACP, ref isWSA, ref isDANDAS, ref isManhole,
                ref isImperial, ref isQuickView, ref isNZPIM, ref isNRW, ref isWRCDomestic, ref isDDMS_CD535, ref isNEN, ref isRAP234);
            // NZPIM uses a different rule set when the custom standard name contains "2019-4".
            if (isNZPIM && m_catalog.CustomStandard.Contains("2019-4"))
                isV2019_4 = true;
            // Return values 0 and 99 match no case, so the defect comes back unscored.
            switch (catalogType)
            {
                case 1:
                    {
                        RateDIN31051Type(or, isATV143);
                        break;
                    }
                case 2:
                    {
                        RateEN13508Type(or, isDWA149, isManhole, isQuickView, isNRW, isNEN);
                        break;
                    }
                case 3:
                    {
                        // The order matters when several English flags are set: DDMS CD535 wins
                        // over WRC Domestic, then NZPIM, PACP, WSA, and plain WRC is the fallback.
                        if (isDDMS_CD535)                        
                            RateENGLISH_HADDMSType(or);
                        else if (isWRCDomestic)
                            RateENGLISH_WRCDomesticType(or);
                        else if (isNZPIM)
                            RateENGLISH_NZPIMType(or, isV2019_4);
                        else if (isPACP)
                            RateENGLISH_PACPType(or, isImperial);
                        else if (isWSA)
                            RateENGLISH_WSAType(or);
                        else
                            RateENGLISH_WRCType(or);
                        break;
                    }
                case 4:
                    {
                        if (isDANDAS)
                            RateDanDasType(or);
                        else
                            RateDASType(or);
                        break;
                    }
                case 5:
                    {
                        RateJSWAType(or);
                        break;
                    }
                case 6:
                    {
                        RateMEDELLINType(or);
                        break;
                    }
                case 7:
                    {
                        RateRAPPORT145Type(or, isRAP234);
                        break;
                    }
            }
            Logging.FunctionExit(compname + ".Evaluator", "RateSingleDefect");
            return dr;
        }

        public SystemRecord RateBackground()
        {
            string compname = ValvaRiaScoring.AssemblyInfo[0];
            Logging.FunctionEntry(compname + ".Evaluator", "RateBackground");

            // A new SystemRecord is returned at once and filled in while the thread runs; callers
            // should poll Running() before reading results.
            m_System = new SystemRecord();
            // m_Objects and m_System are shared with the caller's thread, so objects should not be
            // pushed or cleared while rating runs.
            m_bkgndThread = new Thread(RateObjects);
            // A background thread does not keep the process alive, so an unfinished rating ends
            // with the application.
            m_bkgndThread.IsBackground = true;
            m_bkgndThread.Start();

            Logging.FunctionExit(compname + ".Evaluator", "RateBackground");
            return m_System;
        }

        public bool Running()
        {
            // False before any background run has started and after the thread ends, whether it
            // finished or was stopped.
            return m_bkgndThread != null && m_bkgndThread.IsAlive;
        }

        public void StopRating()
        {
            string compname = ValvaRiaScoring.AssemblyInfo[0];
            Logging.FunctionEntry(compname + ".Evaluator", "StopRating");

            // Abort raises ThreadAbortException in the rating thread, which can leave m_System
            // partly filled. Calling it when no thread is running has no effect.
            if (m_bkgndThread != null) m_bkgndThread.Abort();
            
            Logging.FunctionExit(compname + ".Evaluator", "StopRating");
        }
        #endregion
        /// <summary>
        /// Maps the catalog Style bits to a rating family: 1 DIN 31051, 2 EN 13508, 3 English, 4
        /// DAS, 5 JSWA, 6 MEDELLIN, 7 RAPPORT 145, 99 for Style exactly 4194320, 0 when no family
        /// bit matches. The first matching branch wins, so a Style with bits of two families takes
        /// the earlier one.
        /// </summary>
        private int CatalogType(ref bool isATV143, ref bool isXML2006, ref bool isDWA149, ref bool isPACP, ref bool isWSA, 
            ref bool isDANDAS, ref bool isManhole, ref bool isImperial, ref bool isQuickView, ref bool isNZPIM, ref bool isNRW, 
            ref bool isWRCDomestic, ref bool isDDMS_CD535, ref bool isNEN, ref bool isRAP234)
        {
            int ret = 0;
            // isNZPIM is not reset here, so it keeps the caller's value unless the English branch
            // sets it; RateSingleDefect starts it as false.
            isATV143 = isXML2006 = isDWA149 = isPACP = isWSA = isDANDAS = isManhole = isImperial = isQuickView = isNRW = isWRCDomestic 
                = isDDMS_CD535 = isNEN = isRAP234 = false;

            // Bit 1024 selects the same family as 512 and also marks ATV 143.
            if ((m_catalogIdentifier.Style & 512L) != 0 || (m_catalogIdentifier.Style & 1024L) != 0)
            {                
                ret = 1;
                if ((m_catalogIdentifier.Style & 1024L) != 0)
                {
                    isATV143 = true;
                }
            }
            else if ((m_catalogIdentifier.Style & 256L) != 0 || (m_catalogIdentifier.Style & 4096L) != 0 || 
                    (m_catalogIdentifier.Style & 32768L) != 0 || (m_catalogIdentifier.Style & 2097152L) != 0)
            {
                ret = 2;
                if ((m_catalogIdentifier.Style & 4096L) != 0)
                    isXML2006 = true;
                if ((m_catalogIdentifier.Style & 32768L) != 0)
                    isDWA149 = true;
                if ((m_catalogIdentifier.Style & 2097152L) != 0)
                    isQuickView = true;
                // The NRW and NEN bits are only read inside this branch, so they have no effect
                // for other families.
                if ((m_catalogIdentifier.Style & 67108864L) != 0)
                    isNRW = true;
                if ((m_catalogIdentifier.Style & 536870912L) != 0)
                    isNEN = true;
            }
            else if ((m_catalogIdentifier.Style & 4L) != 0)
            {
                ret = 3;
                if ((m_catalogIdentifier.Style & 16384L) != 0)
                    isPACP = true;
                if ((m_catalogIdentifier.Style & 128L) != 0)
                    isWSA = true;                
                if ((m_catalogIdentifier.Style & 33554432L) != 0)
                    isNZPIM = true;
                if ((m_catalogIdentifier.Style & 134217728L) != 0)
                    isWRCDomestic = true;
                if ((m_catalogIdentifier.Style & 268435456L) != 0)
                    isDDMS_CD535 = true;                
            }
            else if ((m_catalogIdentifier.Style & 8L) != 0)
            {
                ret = 4;
                if ((m_catalogIdentifier.Style & 8192L) != 0)
                    isDANDAS = true;                
            }
            else if ((m_catalogIdentifier.Style & 32L) != 0)
            {
                ret = 5;
            }
            else if ((m_catalogIdentifier.Style & 64L) != 0)
            {
                ret = 6;
            }
            else if ((m_catalogIdentifier.Style & 16777216L) != 0)
            {
                ret = 7;
            }
            else if ((m_catalogIdentifier.Style & 1073741824L) != 0)
            {
                ret = 7;
                isRAP234 = true;
            }
            else if (m_catalogIdentifier.Style == 4194320L)
            {
                ret = 99;  //unknown type not supported
            }

            // Manhole and imperial are read for every family, after the family branch, so they
            // combine with any return value.
            if ((m_catalogIdentifier.Style & 65536L) != 0)
            {
                isManhole = true;
            }
            if ((m_catalogIdentifier.Style & 262144L) != 0)
            {
                isImperial = true;
            }

            return ret;
        }
    }
}
