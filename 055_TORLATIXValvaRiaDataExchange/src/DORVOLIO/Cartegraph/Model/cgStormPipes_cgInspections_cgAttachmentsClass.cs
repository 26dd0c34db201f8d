/*
 * Mirrors one attachment record under a storm pipe inspection, with its identity, parent link,
 * file reference, audit dates and flags.
 */
using System;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cartegraph.Model
{
    public class cgStormPipes_cgInspections_cgAttachmentsClass : ICartegraphModel
    {
        public string Oid { get; set; }
        public string ParentOid { get; set; }
        public string AttachmentField { get; set; }
        public string EnteredByField { get; set; }
        public DateTime? EntryDateField { get; set; }
        public string ExternalIDField { get; set; }
        public string IDField { get; set; }
        public bool InactiveField { get; set; }
        public DateTime? cgLastModifiedField { get; set; }
        public string LastModifiedByField { get; set; }
        /// <summary>
        /// LinkedField and InactiveField are plain booleans, so an absent value reads as false.
        /// </summary>
        public bool LinkedField { get; set; }
        public string NotesField { get; set; }
        public DateTime? UploadedField { get; set; }
    }
}
