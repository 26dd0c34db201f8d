/*
 * Collects export files and source-to-target media name pairs. Both lists are created empty in the
 * constructor and can be filled but not replaced.
 */
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.DataExchange.Base.Common.Entities
{
    public class MediaModel
    {
        public List<ExportFileModel> Files { get; private set; }
        public List<MediaRenamingModel> MediaRenamings { get; private set; }

        public MediaModel()
        {
            Files = new List<ExportFileModel>();
            MediaRenamings = new List<MediaRenamingModel>();
        }
    }
}
