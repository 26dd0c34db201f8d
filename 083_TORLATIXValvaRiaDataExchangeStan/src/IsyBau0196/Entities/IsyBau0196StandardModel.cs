using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.FileH;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.FileK;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.FileLh;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.FileLk;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.FileS;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBau0196.Entities
{
    /// <summary>
    /// Contains all Available Files for Export.
    /// </summary>
    public class IsyBau0196StandardModel
    {
        /// <summary>
        /// Content information
        /// </summary>
        public FileH FileH { get; set; }

        /// <summary>
        /// Feature class content (Section Information)
        /// </summary>
        public FileK FileK { get; set; }

        /// <summary>
        /// Information about Laterals
        /// </summary>
        public FileLh FileLh { get; set; }

        /// <summary>
        /// Information about Accesspoints
        /// </summary>
        public FileLk FileLk { get; set; }

        /// <summary>
        /// Inspection Information.
        /// </summary>
        public FileS FileS { get; set; }
    }
}
