/*
 * An attachment record that adds an id, an observation id and a file name to
 * AttachmentExtendedBase.
 */
using Newtonsoft.Json;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cityworks.Model
{
    public class TvObsvAttachment : AttachmentExtendedBase
    {
        public string Id { get; set; }
        public string ObservationId { get; set; }
        public string Filename { get; set; }
    }
}
