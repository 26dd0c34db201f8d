/*
 * Builds the MACP 7 standard model from the export model, but only when an MACP standard type is
 * selected in the export file settings. After checking the standard, it loads config, model and
 * media model from the context. It then has `MhInspectionsCreator` fill a new `MACP7Model` from
 * `ProjectTemplateNode`, and stores both the standard model and the media model back on the
 * context.
 */
using System;
using System.Linq;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v7.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v7.Export.Creators;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v7.Export
{
    public class MACP7ModelCreatingHandler : ModelCreatingHandler
    {
        private const string StandardTypeName = "Type MACP";
        private ValvariaModelExport m_model;
        private DataExchangeExportConfig m_config;

        public MediaModel m_mediaModel { get; set; }

        public MACP7ModelCreatingHandler(DataExchangeHandler successor) : base(successor) { }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            EnsureStandardIsValid(context, "PACP / LACP / MACP 7.0");
            m_config = context.GetConfig<DataExchangeExportConfig>();
            m_model = context.GetValvariaModel<ValvariaModelExport>();
            // If the context has no media model, a new empty one is used, so `SetMediaModel` below
            // is never given null.
            m_mediaModel = context.GetMediaModel<MediaModel>() ?? new MediaModel();

            // When MACP is not selected, the method returns without setting a standard model or
            // media model on the context.
            if (!IsStandardTypeSelected())
            {
                return;
            }

            var standardModel = new MACP7Model();
            var mhInspectionCreator = new MhInspectionsCreator(m_model, standardModel, context);
            mhInspectionCreator.Build(ProjectTemplateNode);
            context.SetStandardModel(standardModel);
            context.SetMediaModel(m_mediaModel);
        }

        private bool IsStandardTypeSelected()
        {
            // A type counts only if its key ends with "MACP" and its flag is true. For example, an
            // entry "Type MACP" with the value true selects it, while the same key with false does
            // not.
            return m_config.FileName.StandardType.Any(f => f.Key.EndsWith("MACP") && f.Value);
        }
    }
}
