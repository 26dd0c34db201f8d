/*
 * Builds the MACP 6 standard model for export, but only when a MACP standard type is selected. It
 * loads the config, the Valvaria model and the media model from the context, and
 * MhV6InspectionsCreator fills a new MacpV6 from them. The filled model and the media model are
 * then stored back on the context.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.V6.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.V6.Export.Creators;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.V6.Export
{
    public class MacpV6ModelCreatingHandler : ModelCreatingHandler
    {
        private const string StandardTypeName = "Type MACP";

        private ValvariaModelExport m_model;
        private DataExchangeExportConfig m_config;

        public MediaModel m_mediaModel { get; set; }
        public MacpV6ModelCreatingHandler(DataExchangeHandler successor) : base(successor) { }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            EnsureStandardIsValid(context, "PACP / LACP / MACP 6.0");

            m_config = context.GetConfig<DataExchangeExportConfig>();

            m_model = context.GetValvariaModel<ValvariaModelExport>();
            // Falls back to an empty MediaModel when the context holds none, so the later
            // SetMediaModel call never stores null.
            m_mediaModel = context.GetMediaModel<MediaModel>() ?? new MediaModel();

            if (!IsStandardTypeSelected())
            {
                return;
            }

            var model = new MacpV6();
            var mhInspection = new MhV6InspectionsCreator(m_model, model, context, ProjectTemplateNode);

            mhInspection.Build();

            context.SetStandardModel(model);
            context.SetMediaModel(m_mediaModel);
        }

        private bool IsStandardTypeSelected()
        {
            // Returns true if any enabled standard type has a key ending in "MACP"; for example,
            // "Type MACP" set to true passes.
            return m_config.FileName.StandardType.Any(f => f.Key.EndsWith("MACP") && f.Value);
        }
    }
}
