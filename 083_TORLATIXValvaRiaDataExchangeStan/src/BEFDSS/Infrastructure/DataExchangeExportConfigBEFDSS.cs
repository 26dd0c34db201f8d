/*
 * Export configuration that copies a base configuration through the base constructor and adds the
 * inspection export file type.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Base.Common;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Infrastructure
{
    public class DataExchangeExportConfigBEFDSS : DataExchangeExportConfig
    {
        public BefdssFileType InspectionExportType { get; set; }

        public DataExchangeExportConfigBEFDSS(DataExchangeExportConfig baseConfig) : base(baseConfig) { }
    }
}
