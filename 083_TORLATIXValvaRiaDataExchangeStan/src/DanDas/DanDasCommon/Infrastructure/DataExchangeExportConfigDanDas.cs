/*
 * Extends the base export settings with a file name and an on/off switch for each of three record
 * kinds, plus a read-only map of flags.
 */
using System.Collections.Generic;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
#pragma warning disable 1591

namespace TORLATIX.ValvaRia.DataExchange.Standards.DanDas.DanDasCommon.Infrastructure
{
    public class DataExchangeExportConfigDanDas : DataExchangeExportConfig
    {
        public string ExportFileNameSection { get; set; }

        public string ExportFileNameLateral { get; set; }

        public string ExportFileNameNode { get; set; }

        public bool ExportSections { get; set; }

        public bool ExportLaterals { get; set; }

        public bool ExportNodes { get; set; }

        /// <summary>
        /// Starts as an empty dictionary, so every key lookup fails until a caller assigns a new
        /// one.
        /// </summary>
        public IReadOnlyDictionary<string, bool> ExportTypes = new Dictionary<string, bool>();


        /// <summary>
        /// Only the base settings are copied, so the file names here start null and the switches
        /// false.
        /// </summary>
        public DataExchangeExportConfigDanDas(DataExchangeExportConfig baseConfig) : base(baseConfig)
        {
        }
    }

}
