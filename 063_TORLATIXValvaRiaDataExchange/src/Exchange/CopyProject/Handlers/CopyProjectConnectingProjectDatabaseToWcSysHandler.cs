/*
 * Links the copied project's database to the system database by running a
 * ConnectingProjectDatabaseToWcSysHandler on the same context, but only when the copy config asks
 * to attach the project to the project list.
 */
using TORLATIX.ValvaRia.DataExchange.Base.CopyProject.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Exchange.Common.Handlers;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.CopyProject.Handlers
{
	internal class CopyProjectConnectingProjectDatabaseToWcSysHandler : DataExchangeHandler
	{
		public CopyProjectConnectingProjectDatabaseToWcSysHandler(DataExchangeHandler successor)
			: base(successor)
		{
		}

		protected override void HandleRequestInternal(DataExchangeContext context)
		{
			var config = context.GetConfig<DataExchangeCopyProjectConfig>();
			if (!config.AttachToProjectList)
			{
				return;
			}

			// A null successor means only this one handler runs here, not a further chain behind
			// it.
			var connectingHandler = new ConnectingProjectDatabaseToWcSysHandler(null);
			connectingHandler.HandleRequest(context);
		}
	}
}
