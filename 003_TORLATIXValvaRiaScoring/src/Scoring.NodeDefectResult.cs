/*
 * Copies the grades and scores of one defect record into a new ScoringDefectResult, choosing which
 * of the H, S and O values to keep by the catalog style flags. The flags are tested in a fixed
 * order, so only the first matching branch runs and later flags are ignored. A zero grade or score
 * in the record is treated as absent, and most branches turn it into null rather than copying the
 * zero.
 */
using TORLATIX.ValvaRia.Catalog;
using TORLATIX.ValvaRia.Scoring.RatingClasses;
using TORLATIX.ValvaRia.Scoring.RatingSelectors;
using TORLATIX.ValvaRia.Scoring.ScoringObjects;
using System;
using TORLATIX.ValvaRia.Business;


namespace TORLATIX.ValvaRia.Scoring
{
    public partial class Scoring
    {

        private delegate void RateComponent(string type, int grade);

        static ScoringDefectResult GetNodeScoringResult(Guid catalogPk, Guid profilePk, Guid? UnderlayingTemplate, string m_scoringStandard, CatalogStyleFlags m_styleFlags, DefectRecord defRec, DateTime valuationDate)
        {
            // The result starts from the record itself, so any value a branch below does not set
            // keeps whatever the constructor gave it.
            ScoringDefectResult sdr = new ScoringDefectResult(defRec);

            // These two styles report only the H part, and a zero GradeH clears both GradeH and
            // ScoreH even if ScoreH is non-zero.
            if (m_styleFlags._10_IsybauOldType || m_styleFlags._11_ATVM143Type)
            {
                if (defRec.GradeH != 0)
                {
                    sdr.GradeH = defRec.GradeH;
                    sdr.ScoreH = defRec.ScoreH;
                }
                else
                {
                    sdr.GradeH = null;
                    sdr.ScoreH = null;
                }
            }
            else if (m_styleFlags._16_DWAM149Type)
            {
                // Each value counts as present when it is non-zero or when its partner shows the
                // top class. For example, GradeH 0 with ScoreH 400, or ScoreH 0 with GradeH 4,
                // still counts as set.
                sdr.GradeH = Format(defRec.GradeH != 0 || defRec.ScoreH == 400, defRec.GradeH);
                sdr.ScoreH = Format(defRec.ScoreH != 0 || defRec.GradeH == 4, defRec.ScoreH);
                sdr.GradeS = Format(defRec.GradeS != 0 || defRec.ScoreS == 400, defRec.GradeS);
                sdr.ScoreS = Format(defRec.ScoreS != 0 || defRec.GradeS == 4, defRec.ScoreS);
                sdr.GradeO = Format(defRec.GradeO != 0 || defRec.ScoreO == 400, defRec.GradeO);
                sdr.ScoreO = Format(defRec.ScoreO != 0 || defRec.GradeO == 4, defRec.ScoreO);
                // Priority is carried over only when the NRW defect class flag is also set;
                // otherwise it keeps its constructor value.
                if (m_styleFlags._27_NRWDefectClassType) sdr.Priority = defRec.Priority;
            }
            else if (m_styleFlags._25_Rapport145Type)
            {
                // RateValue takes GradeS even when HasScoring is false, so it can hold a grade
                // that is then nulled in GradeS.
                sdr.RateValue = defRec.GradeS;
                if (defRec.HasScoring)
                {
                    sdr.GradeS = defRec.GradeS;
                    sdr.ScoreS = defRec.ScoreS;
                }
                else
                {
                    sdr.GradeS = null;
                    sdr.ScoreS = null;
                }
            }
            else if (m_styleFlags._31_Rapport234Type)
            {
                if (defRec.GradeS > 0)
                {
                    // The fraction is dropped, so a GradeS of 2.7 gives a RateValue of 2; zero or
                    // negative grades give null.
                    sdr.RateValue = Math.Truncate(defRec.GradeS);
                }
                else
                {
                    sdr.RateValue = null;
                }
                if (defRec.HasScoring)
                {
                    sdr.GradeS = defRec.GradeS;
                    sdr.ScoreS = defRec.ScoreS;
                }
                else
                {
                    sdr.GradeS = null;
                    sdr.ScoreS = null;
                }
            }
            else if (m_styleFlags._08_AustraliaType)
            {
                // The structural and operational parts are gated separately, and without
                // HasScoring both are cleared whatever the defect flags say.
                if (defRec.HasScoring)
                {
                    if (defRec.HasStructDefect)
                    {
                        sdr.GradeS = defRec.GradeS;
                        sdr.ScoreS = defRec.ScoreS;
                    }
                    else
                    {
                        sdr.GradeS = null;
                        sdr.ScoreS = null;
                    }
                    if (defRec.HasOperDefect)
                    {
                        sdr.GradeO = defRec.GradeO;
                        sdr.ScoreO = defRec.ScoreO;
                    }
                    else
                    {
                        sdr.GradeO = null;
                        sdr.ScoreO = null;
                    }
                }
                else
                {
                    sdr.GradeS = null;
                    sdr.ScoreS = null;
                    sdr.GradeO = null;
                    sdr.ScoreO = null;
                }
            }
            else if (m_styleFlags._28_WRCDomesticDrainType)
            {
                // Only the O2 text is copied, so the grade and score fields are left as the
                // constructor set them.
                sdr.O2_Value = (string)defRec.Other2;

            }
            else
            {
                // Default style: each value is passed on only when it is non-zero, with no
                // cross-check against its partner.
                sdr.GradeH = Format(defRec.GradeH != 0, defRec.GradeH);
                sdr.ScoreH = Format(defRec.ScoreH != 0, defRec.ScoreH);
                sdr.GradeS = Format(defRec.GradeS != 0, defRec.GradeS);
                sdr.ScoreS = Format(defRec.ScoreS != 0, defRec.ScoreS);
                sdr.GradeO = Format(defRec.GradeO != 0, defRec.GradeO);
                sdr.ScoreO = Format(defRec.ScoreO != 0, defRec.ScoreO);
                // RateValue copies the already formatted GradeS from the result, not the raw
                // record value.
                if (m_styleFlags._22_QuickView || m_styleFlags._30_NetherlandType) sdr.RateValue = sdr.GradeS;
            }

            return sdr;
        }

    }
}
