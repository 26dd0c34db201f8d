using System.Collections.Generic;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Tyler.Model;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Tyler.Services;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Tyler
{
	/// <summary>
	/// Import settings: the service client and the work orders chosen for the new project.
	/// </summary>
	public class TylerImportConfig : DataExchangeImportConfig
	{
		public List<WorkOrderBase> SelectedWorkOrders { get; set; }
		public TylerService TylerService { get; set; }
	}
}
