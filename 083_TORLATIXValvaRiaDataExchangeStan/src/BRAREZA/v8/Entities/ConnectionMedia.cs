/*
 * Holds one media file record linked to a connection by int keys, with a file name and path, each
 * property tagged by a PacpName string.
 */
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v8.Entities
{
    public class ConnectionMedia
    {
        [PacpName("MediaCondID")]
        public int MediaCondId { get; set; }

        [PacpName("ConnectionId")]
        public int ConnectionId { get; set; }

        [PacpName("File_Name")]
        public string FileName { get; set; }

        [PacpName("File_Path")]
        public string FilePath { get; set; }
    }
}
