/*
 * Three configuration types attach a LucityService to the general, import and export settings of
 * the data exchange, and the general and import variants also carry the work orders selected for
 * processing.
 */
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Lucity.Model;
using TORLATIX.ValvaRia.DataExchange.Lucity.Services;

namespace TORLATIX.ValvaRia.DataExchange.Lucity
{
    #region Lucity-Config

    public class LucityConfig : DORVOLIOConfig
    {
        public LucityService LucityService { get; set; }

        public LucityWorkOrder[] SelectedWorkOrders { get; set; }
    }

    public class LucityImportConfig : DataExchangeImportConfig
    {
        public LucityWorkOrder[] SelectedWorkOrders { get; set; }

        public LucityService LucityService { get; set; }
    }

    public class LucityExportConfig : DataExchangeExportConfig
    {
        public LucityService LucityService { get; set; }
    }

    #endregion Lucity-Config
}
