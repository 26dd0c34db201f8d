using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v8.Entities
{
    /// <summary>
    /// The same path value is exported here as File_Location instead of File_Path.
    /// </summary>
    public class PacpInspectionMedia: InspectionMediaBase
    {
        [PacpName("File_Location")]
        public string FileLocation { get; set; }
    }
}
