/*
 * Holds one media file record linked to a condition by Guid keys, with a file name and path, each
 * property tagged by a PacpName string.
 */
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v8.Entities
{
    public class ConditionMedia
    {
        [PacpName("MediaCondID")]
        public System.Guid MediaCondId { get; set; }

        [PacpName("ConditionId")]
        public System.Guid ConditionId { get; set; }

        [PacpName("File_Name")]
        public string FileName { get; set; }

        [PacpName("File_Path")]
        public string FilePath { get; set; }
    }
}
