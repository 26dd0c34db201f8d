/*
 * Wraps NODSTAT entity rows, which hold scoring, grading and valuation figures tied to an
 * inspection key, in a BaseObjects-derived business object. The type constructor creates one new
 * row with a fresh key and marks it new, while the other constructors pass existing rows or an
 * error to the base class. Both Find methods prefer entities the given context already tracks, so
 * pending additions and deletions are seen before the database is queried. Deletion always goes
 * through DeleteUndo, and paging and document access are handed to inherited members.
 */
using System;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Data.Entity.Infrastructure;
using System.Linq;

using System.ComponentModel;

using System.Runtime.Serialization;
using System.ServiceModel;

using TORLATIX.Core_VX;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.Business
{
    [Serializable]
    [DataContract]
    [DefaultProperty("Name")]
    public sealed class NodeStatistics : BaseObjects<NodeStatistics, NODSTAT>
    {
        #region Public Constants
        /// <summary>
        /// Column names of NODSTAT as strings, for criteria and ordering text; STA_PK, STA_Type and
        /// STA_Inspection_FK match properties used below.
        /// </summary>
        public const String STA_PK = "STA_PK";
        public const String STA_TECHASST_REF = "STA_TechAsst_REF";
        public const String STA_NODE_REF = "STA_Node_REF";
        public const String STA_INSPECTION_FK = "STA_Inspection_FK";
        public const String STA_TYPE = "STA_Type";
        public const String STA_CATALOG_REF = "STA_Catalog_REF";
        public const String STA_PROFILE_REF = "STA_Profile_REF";
        public const String STA_TEMPLATE_REF = "STA_Template_REF";
        public const String STA_VALUATOR_REF = "STA_Valuator_REF";
        public const String STA_VALUATIONMETHOD = "STA_ValuationMethod";
        public const String STA_VALUATIONTEXT = "STA_ValuationText";
        public const String STA_VALUATIONDATE = "STA_ValuationDate";
        public const String STA_LEADINGDEFECT = "STA_LeadingDefect";
        public const String STA_LEADINGFACTOR = "STA_LeadingFactor";
        public const String STA_SURVEYLENGTH = "STA_SurveyLength";
        public const String STA_SURVEYLENGTHSCORE = "STA_SurveyLengthScore";
        public const String STA_GRADESCORE1 = "STA_GradeScore1";
        public const String STA_GRADESCORE2 = "STA_GradeScore2";
        public const String STA_GRADESCORE3 = "STA_GradeScore3";
        public const String STA_GRADESCORE4 = "STA_GradeScore4";
        public const String STA_GRADESCORE5 = "STA_GradeScore5";
        public const String STA_INTERIMSCOREMANU = "STA_InterimScoreManu";
        public const String STA_INTERIMSCOREAUTO = "STA_InterimScoreAuto";
        public const String STA_INTERIMGRADEMANU = "STA_InterimGradeManu";
        public const String STA_INTERIMGRADEAUTO = "STA_InterimGradeAuto";
        public const String STA_SCOREFACTOR = "STA_ScoreFactor";
        public const String STA_SCOREFACTORVALUE = "STA_ScoreFactorValue";
        public const String STA_ADDITIONSCORE = "STA_AdditionScore";
        public const String STA_FINALSCOREMANU = "STA_FinalScoreManu";
        public const String STA_FINALSCOREAUTO = "STA_FinalScoreAuto";
        public const String STA_FINALGRADEMANU = "STA_FinalGradeManu";
        public const String STA_FINALGRADEAUTO = "STA_FinalGradeAuto";
        public const String STA_FINALQUICKSCORE = "STA_FinalQuickScore";
        public const String STA_DEFECTGRADE = "STA_DefectGrade";
        public const String STA_HIGHESTSCORE = "STA_HighestScore";
        public const String STA_HIGHESTGRADE = "STA_HighestGrade";
        public const String STA_AVERAGEGRADE = "STA_AverageGrade";
        public const String STA_MANUALGRADE = "STA_ManualGrade";
        public const String STA_TOTALSCORE = "STA_TotalScore";
        public const String STA_PEAKSCORE = "STA_PeakScore";
        public const String STA_MEANSCORE = "STA_MeanScore";
        public const String STA_DEFECTCOUNT = "STA_DefectCount";
        public const String STA_DEFECTLENGTH = "STA_DefectLength";
        public const String STA_QUICKSCORE = "STA_QuickScore";
        public const String STA_OVERALLGRADE = "STA_OverallGrade";
        public const String STA_OVERALLSCORE = "STA_OverallScore";
        public const String STA_RATINGINDEX = "STA_RatingIndex";
        public const String STA_OVERALLINDEX = "STA_OverallIndex";
        public const String STA_LOF = "STA_LoF";
        public const String STA_COF = "STA_CoF";
        public const String STA_CONTROL = "STA_Control";
        public const String STA_MEMO = "STA_Memo";
        public const String STA_SORTORDER = "STA_SortOrder";
        public const String STA_SYSDATA = "STA_SysData";
        public const String STA_DELETED = "STA_Deleted";
        public const String STA_TIMESTAMP = "STA_TimeStamp";
        public const String V_STA_RISK = "V_STA_Risk";
        #endregion

        #region Constructor
        /// <summary>
        /// Builds one unsaved row with a new Guid key and the given type, which defaults to UKN;
        /// the key is set before CreateEntityKey runs, and the state is set last with a count of 1.
        /// </summary>
        public NodeStatistics(String type = "UKN") : base(true)
        {
            m_object = new NODSTAT[1] { new NODSTAT() };
            m_object[0].STA_PK = Guid.NewGuid();
            m_object[0].STA_Type = type;
            CreateEntityKey();
            ObjectState = new ObjectState(true, 1);
        }
        #endregion

        #region Public Static Properties, Methodes
        /// <summary>
        /// Matches on type alone, so when rows from several inspections are present, the first row
        /// of that type from any inspection is returned.
        /// </summary>
        public static NODSTAT FindByType(WCUSEREntities ent, String type)
        {
            // A null or empty type returns null before any lookup.
            if (String.IsNullOrEmpty(type)) return null;
            // If exist a tracked NODSTAT in the context, use IT!!! Otherwise FindFirst in DB!!!
            foreach (ObjectStateEntry o in ent.ObjectStateManager.GetObjectStateEntries(EntityState.Added | EntityState.Modified | EntityState.Unchanged | EntityState.Deleted))
            {
                if (o.Entity.GetType().Equals(typeof(NODSTAT)))
                {
                    var r = (NODSTAT)o.Entity;
                    if (type.Equals(r.STA_Type, StringComparison.OrdinalIgnoreCase))
                    {
                        // A tracked match marked Deleted returns null instead of falling back to
                        // the database, where the row may still exist.
                        if (o.State == EntityState.Deleted) return null;
                        return r;
                    }
                }
            }
            // The database query runs only when no tracked row matched, and it uses the same
            // case-insensitive type test.
            return ent.NODSTAT.FirstOrDefault(r => r.STA_Type.Equals(type, StringComparison.OrdinalIgnoreCase));
        }
        /// <summary>
        /// Uses the same tracked-then-database order as FindByType, but a row must also carry the
        /// given inspection key. For example, two tracked rows of type X under different
        /// inspections are told apart here, while FindByType returns whichever one is enumerated
        /// first.
        /// </summary>
        public static NODSTAT FindByInspectionAndType(WCUSEREntities ent, Guid inspection, String type)
        {
            if (String.IsNullOrEmpty(type)) return null;
            // If exist a tracked NODSTAT in the context, use IT!!! Otherwise FindFirst in DB!!!
            foreach (ObjectStateEntry o in ent.ObjectStateManager.GetObjectStateEntries(EntityState.Added | EntityState.Modified | EntityState.Unchanged | EntityState.Deleted))
            {
                if (o.Entity.GetType().Equals(typeof(NODSTAT)))
                {
                    var r = (NODSTAT)o.Entity;
                    if (r.STA_Inspection_FK == inspection && type.Equals(r.STA_Type, StringComparison.OrdinalIgnoreCase))
                    {
                        // A Deleted match stops the search with null, even if the database holds
                        // another row with the same inspection and type.
                        if (o.State == EntityState.Deleted) return null;
                        return r;
                    }
                }
            }
            return ent.NODSTAT.FirstOrDefault(r => r.STA_Inspection_FK == inspection && r.STA_Type.Equals(type, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Unlike NodeObsMM.Delete, there is no options switch and no reference parameter: every
        /// call goes to DeleteUndo, with options passed through and a null reference.
        /// </summary>
        public static ObjectState Delete(ObjectContext ent, BaseObjects obj, DateTime undoPoint, String user, String workstation, int options)
        {
            return BaseObjects.DeleteUndo(ent, obj, undoPoint, user, workstation, options, null);
        }

        /// <summary>
        /// This override only calls the base implementation with the same arguments, so its
        /// behaviour matches the base class.
        /// </summary>
        public override DOCU[] DOCUMENTS(String criteria = null, string orderBy = null, Int32 skip = 0, Int32 take = 0)
        {
            return base.DOCUMENTS(criteria, orderBy, skip, take);
        }

        /// <summary>
        /// Forwards the document and its exclusive flag unchanged to the base AddDocument.
        /// </summary>
        public override DocuX AddDocument(Docu obj, bool exclusive)
        {
            return base.AddDocument(obj, exclusive);
        }
        #endregion

        #region Constructors
        /// <summary>
        /// The parameterless constructor leaves the row array to the base class; the other
        /// constructors wrap the given rows or carry an error.
        /// </summary>
        public NodeStatistics()
        {
        }

        public NodeStatistics(NODSTAT obj) : base(obj)
        {
        }

        public NodeStatistics(NODSTAT[] obj) : base(obj)
        {
        }

        public NodeStatistics(Exception err) : base(err)
        {
        }
        #endregion

        #region Public Static Functions
        public static NODSTAT[] NODSTATS(WCUSEREntities ent, String criteria, String orderBy, int skip, int take)
        {
            // Forwards the query window unchanged to the inherited GetObjects for NODSTAT rows.
            return NodeStatistics.GetObjects(ent, criteria, orderBy, skip, take);
        }
        #endregion
    }
}
