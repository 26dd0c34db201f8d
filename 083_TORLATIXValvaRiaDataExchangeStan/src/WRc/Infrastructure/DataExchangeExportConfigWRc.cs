using System.IO;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.Standards.WRc.Infrastructure
{
    /// <summary>
    /// Konfigurációs objektum adatexport műveletéhez WRc szabványt feldolgozva.
    /// </summary>
    public class DataExchangeExportConfigWRc : DataExchangeExportConfig
    {
        /// <summary>
        /// Gets the export directory path.
        /// </summary>
        public string ExportDirectoryPath => Path.GetDirectoryName(ExportFileName);
        /// <summary>
        /// Gets the export director path for section pictures.
        /// </summary>
        /// <value>
        /// The section picture media path.
        /// </value>
        public string SectionPictureMediaPath => Path.Combine(ExportDirectoryPath, "Picture", "Sec");
        /// <summary>
        /// Gets the export director path for node pictures.
        /// </summary>
        /// <value>
        /// The node picture media path.
        /// </value>
        public string NodePictureMediaPath => Path.Combine(ExportDirectoryPath, "Picture", "Nod");
        /// <summary>
        /// Gets the export director path for section videos.
        /// </summary>
        /// <value>
        /// The sectuion video media path.
        /// </value>
        public string SectionVideoMediaPath => Path.Combine(ExportDirectoryPath, "Video", "Sec");
        /// <summary>
        /// Gets the export director path for node videos.
        /// </summary>
        /// <value>
        /// The node video media path.
        /// </value>
        public string NodeVideoMediaPath => Path.Combine(ExportDirectoryPath, "Video", "Nod");

        /// <summary>
        /// Initializes a new instance of the <see cref="DataExchangeExportConfigWRc"/> class.
        /// </summary>
        /// <param name="baseConfig">The base configuration.</param>
        public DataExchangeExportConfigWRc(DataExchangeExportConfig baseConfig) : base(baseConfig)
        {
        }
    }
}
