/*
 * Holds one record from the survey data endpoint; VivaxApiClient reads a whole List of these for
 * one survey id. Newtonsoft.Json fills each property from the JSON key of the same name. A key
 * missing from the payload leaves the default of 0, 0.0 or null. JSON keys that match no property
 * are ignored. surveyId links a record back to Survey.id.
 */
namespace TORLATIX.ValvaRia.VivaxApiClient
{
    public class SurveyRecord
    {
        public string type { get; set; }
        public int surveyId { get; set; }
        /// <summary>
        /// created and time are non-nullable DateTime, so a JSON null in either makes
        /// deserialization throw. VivaxApiClient reports that as a parse error for the whole list.
        /// </summary>
        public System.DateTime created { get; set; }
        public int index { get; set; }
        public int locateView { get; set; }
        public int bargraphMode { get; set; }
        public int locateTarget { get; set; }
        /// <summary>
        /// The int properties also reject a JSON null in the same way. The double properties reject
        /// one too.
        /// </summary>
        public int frequency { get; set; }
        public int detectorMode { get; set; }
        public int filterBandwidth { get; set; }
        public int directionMethod { get; set; }
        public int angleCompensation { get; set; }
        public int freqStatus { get; set; }
        public int depthStatus { get; set; }
        public double depth { get; set; }
        public double offset { get; set; }
        public double current { get; set; }
        public double pitch { get; set; }
        public double roll { get; set; }
        public double compass { get; set; }
        public int direction { get; set; }
        public int gain { get; set; }
        public double bargraph { get; set; }
        public int battery { get; set; }
        public double vectorSeparation { get; set; }
        public int warnings { get; set; }
        public int autorec { get; set; }
        public int utilityType { get; set; }
        public int source { get; set; }
        public int valid { get; set; }
        public System.DateTime time { get; set; }
        public double latitude { get; set; }
        public double longitude { get; set; }
        public int fix { get; set; }
        public int sattelites { get; set; }
        public double pdop { get; set; }
        public double hdop { get; set; }
        public double vdop { get; set; }
        public double altitudeMsl { get; set; }
        public double geoidSeparation { get; set; }
        public int gpsMode { get; set; }
        public int autoMode { get; set; }
        public int fixDimension { get; set; }
        public double ageDiff { get; set; }
        public int diffRefStationId { get; set; }
        public double sdLatitude { get; set; }
        public double sdLongitude { get; set; }
        public double sdAltitude { get; set; }
        public double antennaHeight { get; set; }
        public int datumWkid { get; set; }
        public double rms2D { get; set; }

    }
}
