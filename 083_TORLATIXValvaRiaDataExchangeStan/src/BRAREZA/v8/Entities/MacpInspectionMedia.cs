using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v8.Entities
{
    /// <summary>
    /// Path is exported as File_Path. The media creator always sets it to the folder name
    /// InspectionMedia.
    /// </summary>
    public class MacpInspectionMedia: InspectionMediaBase
    {
        [PacpName("File_Path")]
        public string FilePath { get; set; }
    }
}
