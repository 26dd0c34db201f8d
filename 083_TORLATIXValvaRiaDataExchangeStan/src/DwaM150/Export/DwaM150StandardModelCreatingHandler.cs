/*
 * A chain step that builds the DWA-M 150 model from the context's Valvaria export data and config,
 * then stores it back in the context, where the differences handler reads it with
 * GetStandardModel.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.Standards.DwaM150.Export
{
	public class DwaM150StandardModelCreatingHandler : DataExchangeHandler
	{
		private readonly DwaM150StandardModelBuilder m_dwaM150StandardModelBuilder;

		public DwaM150StandardModelCreatingHandler(DataExchangeHandler successor) : base(successor)
		{
			m_dwaM150StandardModelBuilder = new DwaM150StandardModelBuilder();
		}

		protected override void HandleRequestInternal(DataExchangeContext context)
		{
			DwaM150StandardModel standardModel = m_dwaM150StandardModelBuilder.DwaM150StandardModelBuild(context);
			context.SetStandardModel(standardModel);
		}
	}
}
