/*
 * Maps the parsed TV40StandardModel into the ValvaRia import model, reusing the TV31 mapping
 * steps. HandleRequestInternal first checks that the standard is TV_40. It then loads the logger,
 * standard model, target model, config and media model from the context, adds a new project and
 * keeps its key. Next it creates fresh lookup dictionaries, runs node, section and measurement
 * mapping in that order, and finishes with UpdateDistanceToGo. The ModifyMapping overrides copy
 * the TV40 lining values onto the mapped section and node.
 */
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.TV31.ImportHandlers;
using TORLATIX.ValvaRia.DataExchange.Standards.TV40.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.TVCommon.Entities;

namespace TORLATIX.ValvaRia.DataExchange.Standards.TV40.ImportHandlers
{
    public class TV40ImportVxModelMappingHandler : TV31ImportVxModelMappingHandler
    {
        public TV40ImportVxModelMappingHandler(DataExchangeHandler successor) : base(successor)
        {
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            base.EnsureStandardIsValid(context, new string[] { "TV_40" });

            this._logger = context.Logger;
            this._standardModel = context.GetStandardModel<TV40StandardModel>();
            this._model = context.GetValvariaModel<ValvariaModelImport>();
            this._config = context.GetConfig<DataExchangeImportConfig>();
            this._media = context.GetMediaModel<MediaImportModel>();

            PROJECT project = CreateProject(context);
            this._model.Projects.Add(project);
            this._projectId = project.PRJ_PK;

            ConfigureConstTexts();

            // New dictionaries on each run, so node keys and section ids from an earlier import
            // cannot carry over into this one.
            this._nodesByKey = new System.Collections.Generic.Dictionary<string, NODE>();
            this._sectionsByExternalId = new System.Collections.Generic.Dictionary<string, SECTION>();

            HandleNodes();
            HandleSections();
            HandleSectionMeasurements();

            UpdateDistanceToGo();
        }

        /// <summary>
        /// Only the lining is copied for sections; the inspection argument is not used here.
        /// </summary>
        internal override void ModifyMapping(TvAdm tvAdm, SECTION section, SECINSP inspection)
        {
            section.OBJ_Lining = tvAdm.Lining;
        }

        /// <summary>
        /// Nodes receive both Lining and LiningType, unlike sections.
        /// </summary>
        internal override void ModifyMapping(BrAdm brAdm, NODE node, NODINSP inspection)
        {
            node.OBJ_Lining = brAdm.Lining;
            node.OBJ_LiningType = brAdm.LiningType;
        }
    }
}
