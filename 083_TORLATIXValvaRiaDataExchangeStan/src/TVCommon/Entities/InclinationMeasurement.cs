/*
 * One inclination reading holding an identifier and three decimal values, unlike the entities that
 * keep every column as a raw string.
 */
namespace TORLATIX.ValvaRia.DataExchange.Standards.TVCommon.Entities
{
    public class InclinationMeasurement
    {
        public InclinationMeasurement() { }

        #region properties

        public string Id { get; set; }

        public decimal AtDistance { get; set; }

        public decimal ChangeInclination { get; set; }

        public decimal HeightAtMesuringPoint { get; set; }


        #endregion
    }
}
