/*
 * Models one message in a Cityworks response. InnerMessage nests another message of the same type,
 * so a chain can be walked until it is null.
 */
namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cityworks.Model
{
    public class CitiworksBaseResponseMessage
    {
        public string Field { get; set; }
        public int MessageType { get; set; }
        public int Code { get; set; }
        public string Service { get; set; }
        public string Name { get; set; }
        public string DebugDetails { get; set; }
        public string DisplayText { get; set; }
        public CitiworksBaseResponseMessage InnerMessage { get; set; }
    }
}
