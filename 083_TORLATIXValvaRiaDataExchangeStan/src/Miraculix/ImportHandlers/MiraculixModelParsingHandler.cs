/*
 * Reads the Miraculix import file into the standard model with the injected XML reader and stores
 * that model on the context, where later steps such as the template loader fetch it. The file's
 * existence is checked first, so a bad path fails with FileNotFoundException before the reader is
 * called.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Infrastructure;
using System.IO;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.ImportHandlers
{
    public class MiraculixModelParsingHandler : DataExchangeHandler
    {
        private readonly MiraculixXmlReader m_reader;

        public MiraculixModelParsingHandler(DataExchangeHandler successor, MiraculixXmlReader reader) : base(successor)
        {
            m_reader = reader;
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            CheckRequiredData(context);
            var config = context.GetConfig<DataExchangeImportConfigMiraculix>();
            var standardModel = m_reader.Read(config.ImportFileName);
            context.SetStandardModel(standardModel);
        }

        private void CheckRequiredData(DataExchangeContext context)
        {
            var config = context.GetConfig<DataExchangeImportConfigMiraculix>();

            // A null or empty path also makes File.Exists return false, so it ends in the same
            // exception.
            if (!File.Exists(config.ImportFileName))
            {
                throw new FileNotFoundException("Miraculix input file was not find!");
            }
        }
    }
}
