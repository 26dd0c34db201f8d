/*
 * Wraps a base export config for Sufrib and strips leading and trailing dots from the export file
 * name, so ".abc." becomes "abc".
 */
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Sufrib.Infrastructure
{
    public class DataExchangeExportConfigSufrib : DataExchangeExportConfig
    {
        public DataExchangeExportConfigSufrib(DataExchangeExportConfig baseConfig) : base(baseConfig)
        {
            ExportFileName = ExportFileName.Trim('.');
        }
    }
}
