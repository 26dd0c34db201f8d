/*
 * Copies the scoring figures of one defect record into a new ScoringDefectResult, choosing which
 * H, S and O grade and score fields to carry over according to the catalog style flags. The flags
 * are tested in a fixed order and only the first one set picks the branch, so a catalog with
 * several flags set follows the earliest. Of the parameters, only the style flags and the defect
 * record feed the result.
 */
using System;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Scoring.Database;
using TORLATIX.ValvaRia.Scoring.RatingClasses;
using TORLATIX.ValvaRia.Scoring.ScoringObjects;

namespace TORLATIX.ValvaRia.Scoring
{
    public partial class Scoring
    {
        private static ScoringDefectResult GetSectionScoringResult(Guid catalogPk, Guid profilePk, Guid? UnderlayingTemplate, string m_scoringStandard, ValvaRia.Business.CatalogStyleFlags m_styleFlags, DefectRecord defRec, DateTime valuationDate)
        {
            // The result is built from the record, and any field the chosen branch does not assign
            // keeps whatever the constructor gave it.
            ScoringDefectResult resDef = new ScoringDefectResult(defRec);

            // Only the H pair is copied here, and only when GradeH is nonzero, so a zero grade
            // nulls both values even if ScoreH is nonzero.
            if (m_styleFlags._10_IsybauOldType || m_styleFlags._11_ATVM143Type)
            {
                if (defRec.GradeH != 0)
                {
                    resDef.GradeH = defRec.GradeH;
                    resDef.ScoreH = defRec.ScoreH;
                }
                else
                {
                    resDef.GradeH = null;
                    resDef.ScoreH = null;
                }

            }
            else
             if (m_styleFlags._16_DWAM149Type)
            {
                // Format is given a presence test with each value, and here a zero grade still
                // passes when its score is 400 while a zero score passes when its grade is 4, e.g.
                // GradeH 0 with ScoreH 400 passes true for the grade.
                resDef.GradeH = Format(defRec.GradeH != 0 || defRec.ScoreH == 400, defRec.GradeH);
                resDef.ScoreH = Format(defRec.ScoreH != 0 || defRec.GradeH == 4, defRec.ScoreH);

                resDef.GradeS = Format(defRec.GradeS != 0 || defRec.ScoreS == 400, defRec.GradeS);
                resDef.ScoreS = Format(defRec.ScoreS != 0 || defRec.GradeS == 4, defRec.ScoreS);

                resDef.GradeO = Format(defRec.GradeO != 0 || defRec.ScoreO == 400, defRec.GradeO);
                resDef.ScoreO = Format(defRec.ScoreO != 0 || defRec.GradeO == 4, defRec.ScoreO);

                // Priority is copied only when the NRW defect class flag is set together with the
                // DWAM149 flag.
                if (m_styleFlags._27_NRWDefectClassType)
                {
                    resDef.Priority = defRec.Priority;
                }
            }
            else if (m_styleFlags._14_DanDasType)
            {
                // The single score goes to both RateValue and ScoreH, and a zero score leaves both
                // as the constructor set them.
                if (defRec.Score != 0)
                {
                    resDef.RateValue = resDef.ScoreH = defRec.Score;
                }
            }
            else if (m_styleFlags._25_Rapport145Type)
            {
                // RateValue takes GradeS even when HasScoring is false, so it can hold a grade
                // while GradeS itself is nulled below.
                resDef.RateValue = defRec.GradeS;

                if (defRec.HasScoring)
                {
                    resDef.GradeS = defRec.GradeS;
                    resDef.ScoreS = defRec.ScoreS;
                }
                else
                {
                    resDef.GradeS = null;
                    resDef.ScoreS = null;
                }
            }
            else if (m_styleFlags._31_Rapport234Type)
            {
                // Only a positive grade gives a rate, with the fraction dropped, e.g. 2.6 gives 2,
                // while a zero or negative grade leaves the rate null.
                if (defRec.GradeS > 0)
                {
                    resDef.RateValue = Math.Truncate(defRec.GradeS);
                }
                else
                {
                    resDef.RateValue = null;
                }

                if (defRec.HasScoring)
                {
                    resDef.GradeS = defRec.GradeS;
                    resDef.ScoreS = defRec.ScoreS;
                }
                else
                {
                    resDef.GradeS = null;
                    resDef.ScoreS = null;
                }
            }
            else if (m_styleFlags._26_NZPIMType)
            {
                if (defRec.HasScoring)
                {
                    resDef.GradeS = defRec.GradeS;
                    resDef.ScoreS = defRec.ScoreS;

                    resDef.GradeO = defRec.GradeO;
                    resDef.ScoreO = defRec.ScoreO;
                }
                else
                {
                    resDef.GradeS = null;
                    resDef.ScoreS = null;

                    resDef.GradeO = null;
                    resDef.ScoreO = null;
                }
            }
            else if (m_styleFlags._08_AustraliaType)
            {
                // Each S or O pair is kept only when the record has scoring and that kind of
                // defect, e.g. HasScoring with only HasOperDefect yields a null S pair and a
                // filled O pair.
                if (defRec.HasScoring)
                {
                    if (defRec.HasStructDefect)
                    {
                        resDef.GradeS = defRec.GradeS;
                        resDef.ScoreS = defRec.ScoreS;
                    }
                    else
                    {
                        resDef.GradeS = null;
                        resDef.ScoreS = null;
                    }
                    if (defRec.HasOperDefect)
                    {
                        resDef.GradeO = defRec.GradeO;
                        resDef.ScoreO = defRec.ScoreO;
                    }
                    else
                    {
                        resDef.GradeO = null;
                        resDef.ScoreO = null;
                    }
                }
                else
                {
                    resDef.GradeS = null;
                    resDef.ScoreS = null;

                    resDef.GradeO = null;
                    resDef.ScoreO = null;
                }
            }
            else if (m_styleFlags._28_WRCDomesticDrainType)
            {
                // Only O2_Value is set here, and no grade or score is assigned.
                resDef.O2_Value = (string)defRec.Other2;
            }
            else
            {
                // Each of the six values is passed to Format with a plain nonzero test, without
                // the 400 or 4 exceptions of the DWAM149 branch.
                resDef.GradeH = Format(defRec.GradeH != 0, defRec.GradeH);
                resDef.ScoreH = Format(defRec.ScoreH != 0, defRec.ScoreH);

                resDef.GradeS = Format(defRec.GradeS != 0, defRec.GradeS);
                resDef.ScoreS = Format(defRec.ScoreS != 0, defRec.ScoreS);

                resDef.GradeO = Format(defRec.GradeO != 0, defRec.GradeO);
                resDef.ScoreO = Format(defRec.ScoreO != 0, defRec.ScoreO);

                if (m_styleFlags._22_QuickView || m_styleFlags._30_NetherlandType)
                {
                    // This reads resDef.GradeS after Format has run, so the rate matches the
                    // stored grade rather than the raw record value.
                    resDef.RateValue = resDef.GradeS;
                }
            }
            return resDef;
        }
    }
}
