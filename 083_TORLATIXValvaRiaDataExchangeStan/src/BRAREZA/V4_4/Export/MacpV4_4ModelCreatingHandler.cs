/*
 * Export handler that builds the MACP 4.4 standard document when MACP is among the selected
 * standard types. It first checks that the context targets the 4.4 standard, then takes the
 * config, export model and media model from the context. If MACP is not selected it returns
 * without building anything; otherwise MhV4_4InspectionsCreator fills a new MacpV4_4 document from
 * the model, and both the document and the media model are stored back in the context.
 */
using System.Linq;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.V4_4.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.V4_4.Export.Creators;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.V4_4.Export
{
    using Base.Common.Entities;

    public class MacpV4_4ModelCreatingHandler : ModelCreatingHandler
    {
        private const string StandardTypeName = "Type MACP";
        private ValvariaModelExport m_model;
        private DataExchangeExportConfig m_config;

        public MediaModel m_mediaModel { get; set; }

        public MacpV4_4ModelCreatingHandler(DataExchangeHandler successor) : base(successor)
        {
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            base.EnsureStandardIsValid(context, "PACP / LACP / MACP 4.4");
            m_config = context.GetConfig<DataExchangeExportConfig>();
            m_model = context.GetValvariaModel<ValvariaModelExport>();
            // A new MediaModel is used when the context holds none; it is written back to the
            // context only when the document is built.
            m_mediaModel = context.GetMediaModel<MediaModel>() ?? new MediaModel();

            if (!IsStandardTypeSelected())
            {
                return;
            }

            var document = new MacpV4_4();
            var inspectionCreator = new MhV4_4InspectionsCreator(m_model, document, context);
            inspectionCreator.Build();
            context.SetStandardModel(document);
            context.SetMediaModel(m_mediaModel);
        }

        private bool IsStandardTypeSelected()
        {
            // True when any standard type key ending in "MACP" is switched on; the prefix of the
            // key is ignored.
            return m_config.FileName.StandardType.Any(f => f.Key.EndsWith("MACP") && f.Value);
        }
    }
}
