/*
 * Immutable record of one observation for reports: distance, reverse and terminal flags,
 * description and code.
 */
namespace TORLATIX.ValvaRia.Reporting.Base.ReportHelpers.Models
{
    public class ReportObservationModel
    {
        /// <summary>
        /// Description and code default to empty strings, so they are null only when null is
        /// passed.
        /// </summary>
        public ReportObservationModel(decimal distance, bool isReverse, bool isTerminal,
            string observationDescription = "", string observationCode = "")
        {
            Distance = distance;
            IsReverse = isReverse;
            IsTerminal = isTerminal;
            ObservationDescription = observationDescription;
            ObservationCode = observationCode;
        }

        public string ObservationDescription { get; }
        public string ObservationCode { get; }
        public decimal Distance { get; }
        public bool IsReverse { get; }
        public bool IsTerminal { get; }
    }
}
