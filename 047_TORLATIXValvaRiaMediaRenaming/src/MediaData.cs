/*
 * Carries the per-item inputs a media name is built from: field values keyed by field name, the
 * extension, template id, file path and the settings that drive sequence numbering.
 */
namespace TORLATIX.ValvaRia.MediaRenaming
{
    using System;
    using System.Collections.Generic;

    public class MediaData
    {
        public bool SingleFile { get; set; } = false;

        public Dictionary<string, object> FieldValues { get; set; } = new Dictionary<string, object>();

        public string Extension { get; set; }

        public Guid TemplateId { get; set; } = Guid.Empty;

        public string FilePath { get; set; }

        public int InspectionCounter { get; set; }

        public int NodeCounter { get; set; }

        public int SequenceStart { get; set; } = 1;
    }
}
