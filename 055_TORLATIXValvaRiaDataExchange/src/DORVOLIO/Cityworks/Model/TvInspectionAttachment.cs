/*
 * Attachment details for a TV inspection, adding a file name, TvId and Id.
 */
namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cityworks.Model
{
    public class TvInspectionAttachment : AttachmentExtendedBase
    {
        public string Filename { get; set; }

        public string TvId { get; set; }
        public string Id { get; set; }
    }
}
