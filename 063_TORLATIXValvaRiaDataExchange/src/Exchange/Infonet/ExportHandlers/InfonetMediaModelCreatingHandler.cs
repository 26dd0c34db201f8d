/*
 * Builds the list of source-to-target media renamings from the configured renaming pattern and
 * stores it in the context's media model. It acts only when renaming is enabled and files are
 * exported by copying; in every other case the context is left unchanged.
 * InfonetMediaDataRenamingHandler matches these entries against each observation's photo name when
 * it creates copy entries.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Exchange.Infonet.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.Common;
using TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.Infonet.ExportHandlers
{
    internal class InfonetMediaModelCreatingHandler : DataExchangeHandler
    {
        private DataExchangeExportConfigInfonet m_config;
        /// <summary>
        /// Kept so GenerateMediaNames can store the model back into the context.
        /// </summary>
        private DataExchangeContext m_context;

        public InfonetMediaModelCreatingHandler(DataExchangeHandler successor)
            : base(successor)
        {
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            m_config = context.GetConfig<DataExchangeExportConfigInfonet>();
            m_context = context;

            if (!m_config.ExecuteMediaRenaming)
            {
                return;
            }

            switch (m_config.ExportingMediaFilesType)
            {
                case ExportingMediaFilesType.Copy:
                    var model = m_context.GetMediaModel<MediaModel>() ?? new MediaModel();

                    GenerateMediaNames(model);

                    m_context.SetMediaModel(model);

                    break;
            }
        }

        private void GenerateMediaNames(MediaModel model)
        {
            var mediaNameGenerator = new MediaNameGenerator(
                m_config.FileName,
                m_config.ConfigInfo,
                m_config.DatabaseConnection,
                null);

            // Keys become source names and values target names. Pairs with an empty target are
            // dropped, so those files keep their own name when copied.
            var mediaNameModels = mediaNameGenerator.GenerateMediaNames(m_config.RenamingPatternName)
                .Where(keyValuePair => !string.IsNullOrEmpty(keyValuePair.Value))
                .Select(keyValuePair => new MediaRenamingModel
                {
                    SourceName = keyValuePair.Key,
                    TargetName = keyValuePair.Value
                })
                .ToList();

            // Earlier renamings are replaced, not merged, so this list is the only one the
            // renaming handler sees.
            model.MediaRenamings.Clear();
            model.MediaRenamings.AddRange(mediaNameModels);

            m_context.SetMediaModel(model);
        }
    }
}
