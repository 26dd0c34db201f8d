/*
 * Wraps SECSTAT entity rows for the business layer; each row links to an inspection and carries a
 * type plus many score, grade and index columns. A constructor creates one new entity with a fresh
 * Guid key and a type. FindByType and FindByInspectionAndType look a row up by type, optionally
 * within one inspection, and check pending changes in the WCUSEREntities context before the
 * database. Delete always takes the DeleteUndo path. Document access and row paging pass straight
 * through to base-class members.
 */
using System;
using System.Data.Entity;
using System.Linq;
using System.Data.Entity.Core.Objects;
using System.Runtime.Serialization;
using System.ComponentModel;
using TORLATIX.ValvaRia.Data.EF;
using System.Data;
using TORLATIX.Data;


namespace TORLATIX.ValvaRia.Business
{
    [Serializable]
    [DataContract]
    [DefaultProperty("Name")]
    public sealed class SecStatistics : BaseObjects<SecStatistics, SECSTAT>
    {
        /// <summary>
        /// Column-name strings; STA_PK, STA_Type and STA_Inspection_FK match the SECSTAT properties
        /// that the constructor and the finders use.
        /// </summary>
        public const string STA_PK = "STA_PK";
        public const string STA_TECHASST_REF = "STA_TechAsst_REF";
        public const string STA_SECTION_REF = "STA_Section_REF";
        public const string STA_INSPECTION_FK = "STA_Inspection_FK";
        public const string STA_TYPE = "STA_Type";
        public const string STA_CATALOG_REF = "STA_Catalog_REF";
        public const string STA_PROFILE_REF = "STA_Profile_REF";
        public const string STA_TEMPLATE_REF = "STA_Template_REF";
        public const string STA_VALUATOR_REF = "STA_Valuator_REF";
        public const string STA_VALUATIONMETHOD = "STA_ValuationMethod";
        public const string STA_VALUATIONTEXT = "STA_ValuationText";
        public const string STA_VALUATIONDATE = "STA_ValuationDate";
        public const string STA_LEADINGDEFECT = "STA_LeadingDefect";
        public const string STA_LEADINGFACTOR = "STA_LeadingFactor";
        public const string STA_SURVEYLENGTH = "STA_SurveyLength";
        public const string STA_SURVEYLENGTHSCORE = "STA_SurveyLengthScore";
        public const string STA_GRADESCORE1 = "STA_GradeScore1";
        public const string STA_GRADESCORE2 = "STA_GradeScore2";
        public const string STA_GRADESCORE3 = "STA_GradeScore3";
        public const string STA_GRADESCORE4 = "STA_GradeScore4";
        public const string STA_GRADESCORE5 = "STA_GradeScore5";
        public const string STA_INTERIMSCOREMANU = "STA_InterimScoreManu";
        public const string STA_INTERIMSCOREAUTO = "STA_InterimScoreAuto";
        public const string STA_INTERIMGRADEMANU = "STA_InterimGradeManu";
        public const string STA_INTERIMGRADEAUTO = "STA_InterimGradeAuto";
        public const string STA_SCOREFACTOR = "STA_ScoreFactor";
        public const string STA_SCOREFACTORVALUE = "STA_ScoreFactorValue";
        public const string STA_ADDITIONSCORE = "STA_AdditionScore";
        public const string STA_FINALSCOREMANU = "STA_FinalScoreManu";
        public const string STA_FINALSCOREAUTO = "STA_FinalScoreAuto";
        public const string STA_FINALGRADEMANU = "STA_FinalGradeManu";
        public const string STA_FINALGRADEAUTO = "STA_FinalGradeAuto";
        public const string STA_FINALQUICKSCORE = "STA_FinalQuickScore";
        public const string STA_DEFECTGRADE = "STA_DefectGrade";
        public const string STA_HIGHESTSCORE = "STA_HighestScore";
        public const string STA_HIGHESTGRADE = "STA_HighestGrade";
        public const string STA_AVERAGEGRADE = "STA_AverageGrade";
        public const string STA_MANUALGRADE = "STA_ManualGrade";
        public const string STA_TOTALSCORE = "STA_TotalScore";
        public const string STA_PEAKSCORE = "STA_PeakScore";
        public const string STA_MEANSCORE = "STA_MeanScore";
        public const string STA_DEFECTCOUNT = "STA_DefectCount";
        public const string STA_DEFECTLENGTH = "STA_DefectLength";
        public const string STA_QUICKSCORE = "STA_QuickScore";
        public const string STA_OVERALLSCORE = "STA_OverallScore";
        public const string STA_OVERALLGRADE = "STA_OverallGrade";
        public const string STA_RATINGINDEX = "STA_RatingIndex";
        public const string STA_OVERALLINDEX = "STA_OverallIndex";
        public const string STA_LOF = "STA_LoF";
        public const string STA_COF = "STA_CoF";
        public const string STA_CONTROL = "STA_Control";
        public const string STA_MEMO = "STA_Memo";
        public const string STA_SORTORDER = "STA_SortOrder";
        public const string STA_SYSDATA = "STA_SysData";
        public const string STA_DELETED = "STA_Deleted";
        public const string STA_TIMESTAMP = "STA_TimeStamp";


        /// <summary>
        /// Named with a V_ prefix, unlike the STA_ column constants above.
        /// </summary>
        public const string V_STA_RISK = "V_STA_Risk";

        /// <summary>
        /// Builds a single-entity array whose only element gets a new Guid key and the given type,
        /// "UKN" when none is passed; CreateEntityKey runs only after the key is set.
        /// </summary>
        public SecStatistics(string type = "UKN") : base(true)
        {
            m_object = new SECSTAT[1];
            m_object[0] = new SECSTAT();
            m_object[0].STA_PK = Guid.NewGuid();
            m_object[0].STA_Type = type;
            CreateEntityKey();
            base.ObjectState = new ObjectState(true, 1);
        }

        /// <summary>
        /// A null or empty type gives null. Pending added, modified and deleted SECSTAT entries are
        /// checked first, so unsaved rows are found. The first case-insensitive type match is
        /// returned, or null if that entry is marked for deletion. With no pending match, the
        /// database's first row of that type, or null, is returned. Type alone is matched, so when
        /// several inspections hold the same type the row returned is whichever comes first.
        /// </summary>
        public static SECSTAT FindByType(WCUSEREntities ent, string type)
        {
            if (string.IsNullOrEmpty(type))
            {
                return null;
            }

            foreach (ObjectStateEntry osEntry in ent.ObjectStateManager.GetObjectStateEntries(EntityState.Added | EntityState.Modified | EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(SECSTAT))))
            {
                SECSTAT x = (SECSTAT)osEntry.Entity;
                if (type.Equals(x.STA_Type, StringComparison.OrdinalIgnoreCase))
                {
                    if (osEntry.State == EntityState.Deleted)
                    {
                        return null;
                    }
                    else
                    {
                        return x;
                    }
                }
            }
            return ent.SECSTAT.FirstOrDefault(r => r.STA_Type.Equals(type, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Adds the condition STA_Inspection_FK == inspection to the FindByType lookup and keeps
        /// its order: null for an empty type, then pending entries, where a deleted match yields
        /// null, then the database.
        /// </summary>
        public static SECSTAT FindByInspectionAndType(WCUSEREntities ent, Guid inspection, string type)
        {
            if (string.IsNullOrEmpty(type))
            {
                return null;
            }

            foreach (ObjectStateEntry osEntry in ent.ObjectStateManager.GetObjectStateEntries(EntityState.Added | EntityState.Modified | EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(SECSTAT))))
            {
                SECSTAT x = (SECSTAT)osEntry.Entity;
                if (x.STA_Inspection_FK == inspection && type.Equals(x.STA_Type, StringComparison.OrdinalIgnoreCase))
                {
                    if (osEntry.State == EntityState.Deleted)
                    {
                        return null;
                    }
                    else
                    {
                        return x;
                    }
                }
            }
            return ent.SECSTAT.FirstOrDefault(r => r.STA_Inspection_FK == inspection && r.STA_Type.Equals(type, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Has no reference parameter and no options branch: every call goes to DeleteUndo with a
        /// null reference, whatever options holds.
        /// </summary>
        public static ObjectState Delete(ObjectContext ent, BaseObjects obj, DateTime undoPoint, string user, string workstation, int options)
        {
            return DeleteUndo(ent, obj, undoPoint, user, workstation, options, default(Guid?));
        }

        /// <summary>
        /// Forwards all four arguments unchanged; the defaults are null criteria, null ordering,
        /// skip 0 and take 0.
        /// </summary>
        public override DOCU[] DOCUMENTS(string criteria = null, string orderBy = null, int skip = 0, int take = 0)
        {
            return base.DOCUMENTS(criteria, orderBy, skip, take);
        }

        /// <summary>
        /// Passes the document and the exclusive flag straight to the base implementation and
        /// returns its result.
        /// </summary>
        public override DocuX AddDocument(Docu obj, bool exclusive)
        {
            return base.AddDocument(obj, exclusive);
        }

        #region Constructors
        public SecStatistics() : base() { }
        public SecStatistics(SECSTAT obj) : base(obj) { }
        public SecStatistics(SECSTAT[] obj) : base(obj) { }
        public SecStatistics(Exception err) : base(err) { }

        #endregion Constructors
        /// <summary>
        /// Passes criteria, ordering and paging values unchanged to GetObjects and returns its
        /// array.
        /// </summary>
        public static SECSTAT[] SECSTATS(WCUSEREntities ent, string criteria, string orderBy, int skip, int take)
        {
            return GetObjects(ent, criteria, orderBy, skip, take);
        }
    }
}
