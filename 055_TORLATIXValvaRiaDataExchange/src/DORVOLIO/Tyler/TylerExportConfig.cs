using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Tyler.Services;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Tyler
{
	/// <summary>
	/// Export settings: the service client the export handlers send the inspections through.
	/// </summary>
	public class TylerExportConfig : DataExchangeExportConfig
	{
		public TylerService TylerService { get; set; }
	}
}
