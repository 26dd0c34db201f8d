using System.Collections.Generic;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Common;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Tyler.Model;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Tyler.Services;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Tyler
{
	/// <summary>
	/// Settings shared by the Tyler dialog's steps: the service client and the chosen work orders.
	/// </summary>
	public class TylerConfig : DORVOLIOConfig
	{
		public TylerService TylerService { get; set; }
		public List<WorkOrderBase> SelectedWorkOrders { get; set; }
	}
}
