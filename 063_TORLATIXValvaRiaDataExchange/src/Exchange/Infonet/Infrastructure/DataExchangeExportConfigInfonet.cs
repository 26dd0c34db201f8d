/*
 * Infonet export configuration that adds database connection properties to the base export config.
 * Neither constructor sets DbConnectionProperties, so callers assign it.
 */
using TORLATIX.ValvaRia.Database.Model;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.Infonet.Infrastructure
{
    public class DataExchangeExportConfigInfonet : DataExchangeExportConfig
    {
        public DbConnectionProperties DbConnectionProperties { get; set; }

        public DataExchangeExportConfigInfonet() : base()
        {

        }

        public DataExchangeExportConfigInfonet(DataExchangeExportConfig baseConfig) : base(baseConfig)
        {

        }

    }
}
