/*
 * Holds one survey as Newtonsoft.Json reads it from the surveys endpoint. Property names match the
 * JSON keys. image and team are plain object, so they hold whatever JSON value arrives there.
 */
namespace TORLATIX.ValvaRia.VivaxApiClient
{
    public class Survey
    {
        public int id { get; set; }
        public int userId { get; set; }
        public string name { get; set; }
        public string observations { get; set; }
        public string serialNumber { get; set; }
        public object image { get; set; }
        public string tzOffset { get; set; }
        public string receiverType { get; set; }
        public System.DateTime created { get; set; }
        public int utilityType { get; set; }
        public string displayName { get; set; }
        public int teamId { get; set; }
        public object team { get; set; }
    }
}
