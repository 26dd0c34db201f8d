/*
 * Declares automatic scoring of an object inspection, either on its own or within a given
 * WCUSEREntities context.
 */
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Interfaces;

namespace TORLATIX.ValvaRia.DataExchange.Base.Scoring
{
    public interface IAutoScoringProvider
    {
        void DoAutoScoring(IObjectInspection inspectionToScore);
        void DoAutoScoring(IObjectInspection inspectionToScore, WCUSEREntities dbContext);
    }
}
