/*
 * Defines the codes that select a PACP standard version or an external system, and where the GIS
 * field mapping file lives.
 */
using System;
using System.IO;
using TORLATIX.ValvaRia.Database;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Common
{
    public class DORVOLIOConsts
    {
        public const string STANDARD_PACP_8 = "PACP8";
        public const string STANDARD_PACP_7 = "PACP7";
        public const string STANDARD_PACP_6 = "PACP6";
        public const string STANDARD_PACP_8M = "PACP8m";
        public const string STANDARD_PACP_7M = "PACP7m";
        public const string STANDARD_PACP_6M = "PACP6m";
        public const string LUCITY_STANDARD_CODE = "LUCITY";
        public const string CITYWORKS_STANDARD_CODE = "CITYWORKS";
        public const string CARTEGRAPH_STANDARD_CODE = "CARTEGRAPH";
        public const string TYLER_STANDARD_CODE = "TYLER";
        public const string GIS_STANDARD_CODE = "GIS";

        /// <summary>
        /// The config folder is under the configured DataExchangePath when that is set, and under
        /// the application base directory otherwise; both paths are fixed once, when the class is
        /// initialized.
        /// </summary>
        public static readonly string MappingFileDirectory = !string.IsNullOrEmpty(TORLATIXCommon.Application.Environment.DataExchangePath) ?
            Path.Combine(TORLATIXCommon.Application.Environment.DataExchangePath, "config") :
            Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config");
        public static readonly string MappingFilePath = Path.Combine(MappingFileDirectory, "GisFieldsMapping.xml");
    }
}
