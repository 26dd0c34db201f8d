/*
 * A response message that also names the item it concerns through ItemType, Id and Sid.
 * InnerMessage is a raw JToken, so nested data of any shape deserializes without a matching class.
 */
using Newtonsoft.Json.Linq;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cityworks.Model
{
    public class CityworksMessage
    {
        public string ItemType { get; set; }
        public string Id { get; set; }
        public int Sid { get; set; }

        public int MessageType { get; set; }
        public int Code { get; set; }
        public string Service { get; set; }
        public string Name { get; set; }
        public string DebugDetails { get; set; }
        public string DisplayText { get; set; }
        public JToken InnerMessage { get; set; }
    }
}
