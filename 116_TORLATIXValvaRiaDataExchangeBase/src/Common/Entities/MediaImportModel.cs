/*
 * Groups import media into three dictionaries keyed by Guid: section media, node media and
 * documents. The constructor creates all three empty, and their setters are private. Callers can
 * add entries but never replace a dictionary, and none of them is ever null.
 */
using System;
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.DataExchange.Base.Common.Entities
{
    public class MediaImportModel
    {
        public Dictionary<Guid, MediaImportFileModel> SectionMedias { get; private set; }
        public Dictionary<Guid, MediaImportFileModel> NodeMedias { get; private set; }
        public Dictionary<Guid, MediaImportFileModel> Documents { get; private set; }

        public MediaImportModel()
        {
            SectionMedias = new Dictionary<Guid, MediaImportFileModel>();
            NodeMedias = new Dictionary<Guid, MediaImportFileModel>();
            Documents = new Dictionary<Guid, MediaImportFileModel>();
        }
    }
}
