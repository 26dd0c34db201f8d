/*
 * Passes an inspection to AutoScoringCommon.DoAutoScoring with false as the second argument, and
 * either a null context or the WCUSEREntities context the caller supplies.
 */
namespace TORLATIX.ValvaRia.DataExchange.Exchange.Common.Handlers
{
    using TORLATIX.ValvaRia.Data;
    using TORLATIX.ValvaRia.Data.EF;
    using TORLATIX.ValvaRia.Data.Interfaces;
    using TORLATIX.ValvaRia.DataExchange.Base.Scoring;
    using TORLATIX.ValvaRia.LOGIC;

    internal class ScoringProvider : IAutoScoringProvider
    {
        public void DoAutoScoring(IObjectInspection inspectionToScore)
        {
            AutoScoringCommon.DoAutoScoring(inspectionToScore, false, null);
        }

        public void DoAutoScoring(IObjectInspection inspectionToScore, WCUSEREntities dbContext)
        {
            AutoScoringCommon.DoAutoScoring(inspectionToScore, false, dbContext);
        }
    }
}
