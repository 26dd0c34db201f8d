namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v8.Export
{
    using Base;
    using Base.Common;
    using Base.Common.Entities;
    using Base.Infrastructure;
    using Standards.Common.Handlers;
    using v8.Creators;
    using Entities;
    using System.Linq;

    /// <summary>
    /// The MACP 8.0 model creating handler.
    /// </summary>
    /// <seealso cref="TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers.ModelCreatingHandler" />
    public class MACP8ModelCreatingHandler : ModelCreatingHandler
    {
        /// <summary>
        /// The standard type name.
        /// </summary>
        private const string StandardTypeName = "Type MACP";

        /// <summary>
        /// The model.
        /// </summary>
        private ValvariaModelExport m_model;

        /// <summary>
        /// The config.
        /// </summary>
        private DataExchangeExportConfig m_config;

        /// <summary>
        /// Db version creator.
        /// </summary>
        private IDbVersionCreator m_dbVersionCreator;

        #region Properties

        /// <summary>
        /// Gets or sets the media model.
        /// </summary>
        /// <value>
        /// The media model.
        /// </value>
        public MediaModel m_mediaModel { get; set; }

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="MACP8ModelCreatingHandler"/> class.
        /// </summary>
        /// <param name="successor">The successor.</param>
        /// <param name="dbVersionCreator">Db Version creator instance</param>
        public MACP8ModelCreatingHandler(DataExchangeHandler successor, IDbVersionCreator dbVersionCreator)
            : base(successor)
        {
            // The creator is kept so it can be passed to the inspections creator, which receives
            // it unchanged.
            m_dbVersionCreator = dbVersionCreator;
        }

        /// <summary>
        /// Handles the request internal.
        /// </summary>
        /// <param name="context">The context.</param>
        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            EnsureStandardIsValid(context, new[] { "PACP / LACP / MACP 8.0" });

            m_config = context.GetConfig<DataExchangeExportConfig>();
            m_model = context.GetValvariaModel<ValvariaModelExport>();
            // A fresh media model stands in for a missing one, so the creator and the final
            // SetMediaModel never get null.
            m_mediaModel = context.GetMediaModel<MediaModel>() ?? new MediaModel();

            // Config, model and media model are read before this check, but nothing is written to
            // the context when MACP is not selected.
            if (!IsStandardTypeSelected())
                return;

            var model = new MACP8Model();

            // The creator fills the new MACP8Model in place from the export model, and media
            // changes reach the context through m_mediaModel.
            var creator = new Creators.MhInspectionsCreator(m_model, model, context, m_dbVersionCreator);

            creator.Build(ProjectTemplateNode);

            // Standard and media models are set together, only after Build returns.
            context.SetStandardModel(model);
            context.SetMediaModel(m_mediaModel);
        }

        /// <summary>
        /// Determines whether is standard type selected.
        /// </summary>
        /// <returns>
        ///   <c>true</c> if is standard type selected; otherwise, <c>false</c>.
        /// </returns>
        private bool IsStandardTypeSelected()
        {
            // A MACP type counts only when its key ends with "MACP" and its flag is true; a key
            // present with false does not select it.
            return m_config.FileName.StandardType.Any(f => f.Key.EndsWith("MACP") && f.Value);
        }
    }
}
