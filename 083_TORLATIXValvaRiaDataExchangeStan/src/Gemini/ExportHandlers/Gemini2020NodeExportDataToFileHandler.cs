/*
 * Exports node inspections from the Gemini standard model to a file, as one link in a handler
 * chain whose base class receives the successor. The standard is checked first. The INI helper
 * then serializes the inspections, using the Gemini 2020 node inspection field names as the column
 * list, and the text is written to the file named in the export config.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Exchange.Gemini;
using TORLATIX.ValvaRia.DataExchange.Exchange.Gemini.Entities;
using TORLATIX.ValvaRia.DataExchange.Exchange.Gemini.ExportHandlers;
using System.IO;
using System.Linq;
using System.Text;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Gemini.ExportHandlers
{
    public class Gemini2020NodeExportDataToFileHandler : DataExchangeHandler
    {
        private IFileStreamProvider fileStreamProvider;
        private GeminiIniHelper iniHelper;
        public Gemini2020NodeExportDataToFileHandler(DataExchangeHandler successor, IFileStreamProvider fileStreamProvider, GeminiIniHelper iniHelper) : base(successor)
        {
            this.fileStreamProvider = fileStreamProvider;
            this.iniHelper = iniHelper;
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            base.EnsureStandardIsValid(context, "GEMINI", "GEMINI 235/2018", "GEMINI 252/2020");
            var needData = context.GetStandardModel<GeminiStandardModel>();
            var content = iniHelper.WriteDataToStream(needData.NodeInspections, Gemini2020.Gemini2020NodeInspection.GetFields().ToArray());
            var mapping = context.GetConfig<DataExchangeExportConfig>();
          
            SaveInFileStream(content, mapping.ExportFileName);
        }
        private void SaveInFileStream(StringBuilder content,string fileName)
        {
            // FileMode.Create replaces an existing file of this name or creates a new one.
            // FileShare.Read lets others read the file while it is written, and the using block
            // disposes the wrapper even if Write throws.
            using (IFileStreamWrapper handle = fileStreamProvider.Open(fileName, FileMode.Create, FileAccess.Write, FileShare.Read, Encoding.Default))
            {
                handle.Write(content.ToString());
            }
        }

    }

}
