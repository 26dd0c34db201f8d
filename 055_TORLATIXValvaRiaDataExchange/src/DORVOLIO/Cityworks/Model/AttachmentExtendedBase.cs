/*
 * Holds the attachment details shared by ActivityFileLink and TvInspectionAttachment, which
 * inherit every property here.
 */
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Common.Models;
using System;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cityworks.Model
{
    public class AttachmentExtendedBase
    {
        public string AttachedBy { get; set; }
        public string Description { get; set; }
        public string Title { get; set; }
        /// <summary>
        /// Nullable, so an unset id stays null instead of reading as 0.
        /// </summary>
        public int? AttachedBySid { get; set; }
        public string Attachment { get; set; }
        /// <summary>
        /// Reads as ATTACHMENT when never set, since that is the first AttachmentFileType member.
        /// </summary>
        public CityworksEnums.AttachmentFileType AttachmentType { get; set; }
        public string Comments { get; set; }
        public DateTime? DateTimeAttached { get; set; }
    }
}
