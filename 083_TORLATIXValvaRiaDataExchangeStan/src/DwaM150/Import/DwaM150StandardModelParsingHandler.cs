/*
 * Parses every configured input file into a DwaM150StandardModel and stores it in the context for
 * later handlers. Files are added in config order, and later code reads only InputFiles[0] to pick
 * the schema type and norm.
 */
using System;
using TORLATIX.Core;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.Standards.DwaM150.Import
{
    public class DwaM150StandardModelParsingHandler : DataExchangeHandler
    {
        private readonly DwaM150FileParser m_dwaM150FileParser;


        private DataExchangeImportConfigDwaM150 m_config = null;

        public DwaM150StandardModelParsingHandler(DataExchangeHandler successor) : base(successor)
        {
            m_dwaM150FileParser = new DwaM150FileParser();
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            // StandardName must pass ContainsCaseLess with "DWA M-150"; otherwise the import stops
            // before any file is read.
            if (!context.StandardName.ContainsCaseLess("DWA M-150"))
            {
                throw new InvalidOperationException(String.Format("Unsupported standard: '{0}'.", context.StandardName));
            }


            DwaM150StandardModel dwaM150StandardModel = new DwaM150StandardModel();
            m_config = context.GetConfig<DataExchangeImportConfigDwaM150>();

            if (m_config.InputFiles == null || m_config.InputFiles.Count == 0)
            {
                throw new InvalidOperationException("Input files for Dwa M-150 have not been assign!");
            }

            // A file that fails to load throws out of this loop, so no partial model is stored in
            // the context.
            foreach (String file in m_config.InputFiles)
            {
                var model = m_dwaM150FileParser.ParseXmlInputFile(file);
                dwaM150StandardModel.InputFiles.Add(model);
            }

            context.SetStandardModel(dwaM150StandardModel);
        }
    }
}
