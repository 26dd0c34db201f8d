/*
 * Builds the MACP 4.2 export model, but only when the configuration selects an MACP standard type.
 * It checks the standard name, reads the config, export model and media model from the context,
 * then has an inspections creator fill a new MacpV4_2. The result and the media model are stored
 * back on the context. With no MACP type selected it returns early and sets nothing on the
 * context.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v4_2.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v4_2.Export.Creators;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v4_2.Export
{
    /// <summary>
    /// Creates BRAREZA 4.2 MACP export model.
    /// </summary>
    public class MacpV4_2ModelCreatingHandler : ModelCreatingHandler
    {
        private const string StandardTypeName = "Type MACP";

        private ValvariaModelExport m_model;
        private DataExchangeExportConfig m_config;

        public MediaModel m_mediaModel { get; set; }

        public MacpV4_2ModelCreatingHandler(DataExchangeHandler successor)
            : base(successor)
        {
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            EnsureStandardIsValid(context, new[] { "PACP / MACP 4.2" });

            m_config = context.GetConfig<DataExchangeExportConfig>();
            m_model = context.GetValvariaModel<ValvariaModelExport>();
            // A missing media model becomes an empty one, so the model stored back later is never
            // null.
            m_mediaModel = context.GetMediaModel<MediaModel>() ?? new MediaModel();

            // Returning here leaves the context's standard model and media model as they were.
            if (!IsStandardTypeSelected())
            {
                return;
            }

            var macpModel = new MacpV4_2();
            var inspectionsCreator = new MhV4_2InspectionsCreator(m_model,
                                                                  macpModel,
                                                                  context);

            inspectionsCreator.Build();

            context.SetStandardModel(macpModel);
            context.SetMediaModel(m_mediaModel);
        }

        private bool IsStandardTypeSelected()
        {
            // True when any key ends with "MACP" and its flag is set, e.g. {"Type MACP": true}
            // gives true, while {"Type MACP": false, "Type PACP": true} gives false.
            return m_config.FileName.StandardType.Any(f => f.Key.EndsWith("MACP") && f.Value);
        }
    }
}
