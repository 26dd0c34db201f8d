using System.IO;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Exchange.Infonet.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.Infonet.ExportHandlers
{
	internal class InfonetCreateExportDirectoryHandler : DataExchangeHandler
	{
		public InfonetCreateExportDirectoryHandler(DataExchangeHandler successor)
			: base(successor)
		{ }

		protected override void HandleRequestInternal(DataExchangeContext context)
		{
			var config = context.GetConfig<DataExchangeExportConfigInfonet>();

			var directoryName = System.IO.Path.GetDirectoryName(config.ExportFileName);
			// A null or empty directory name means the export path is a root, empty or a bare file
			// name; nothing is created and the later file open decides what happens.
			if (string.IsNullOrEmpty(directoryName) || System.IO.Directory.Exists(directoryName))
			{
				return;
			}

			Directory.CreateDirectory(directoryName);
		}
	}
}
