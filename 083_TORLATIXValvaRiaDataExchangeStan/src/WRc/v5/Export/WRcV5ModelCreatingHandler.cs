/*
 * Builds the WRc v5 export model from the exported Valvaria model held in the data exchange
 * context. HandleRequestInternal reads the model, the config and the media model from the context,
 * then builds the model and writes the media and standard models back. Each section inspection
 * becomes a Survey and each node inspection becomes a NodeSurvey. Clip and picture media are
 * passed to PrepareMediaModel with the configured paths, and their OMM_FileName values are
 * rewritten in place through a setter. The private fields carry this state between the methods
 * during one request.
 */
using System.Linq;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Standards.WRc.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.WRc.v5.Creators;
using TORLATIX.ValvaRia.DataExchange.Standards.WRc.v5.Entities;

namespace TORLATIX.ValvaRia.DataExchange.Standards.WRc.v5.Export
{
    public class WRcV5ModelCreatingHandler : ModelCreatingHandler
    {
        private DataExchangeExportConfigWRc _config;
        private ValvariaModelExport _valvariaModel;
        private MediaModel _mediaModel;
        private EntityV5CreatorHelper _entityCreatorHelper;

        private WRcV5StandardModel _exportModel;

        public WRcV5ModelCreatingHandler(DataExchangeHandler successor) : base(successor)
        {
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            _valvariaModel = context.GetValvariaModel<ValvariaModelExport>();
            _config = context.GetConfig<DataExchangeExportConfigWRc>();
            // If the context has no media model yet, a new one is started so the media registered
            // below is kept; either way it is set back on the context afterwards.
            _mediaModel = context.GetMediaModel<MediaModel>() ?? new MediaModel();
            // The helper is rebuilt on each request around the current Valvaria model.
            _entityCreatorHelper = new EntityV5CreatorHelper(_valvariaModel);

            // This must run after the fields above are assigned, because it reads _valvariaModel,
            // _config and _entityCreatorHelper.
            PrepareStandardModel();

            context.SetMediaModel(_mediaModel);
            context.SetStandardModel(_exportModel);
        }

        private void PrepareStandardModel()
        {
            // A fresh model on each call, so surveys from an earlier request are not carried over.
            _exportModel = new WRcV5StandardModel();

            //fill up first Sections and after Laterals sorted by OBJ_SortOrder
            var sections = _valvariaModel.Sections.Where(i => i.OBJ_Type == "SEC").OrderBy(i => i.OBJ_SortOrder)
                .Concat(_valvariaModel.Sections.Where(i => i.OBJ_Type == "LAT").OrderBy(i => i.OBJ_SortOrder));

            // Sections whose OBJ_Type is neither SEC nor LAT are skipped. For example, SEC(sort
            // 2), LAT(sort 1) and SEC(sort 1) are exported as SEC1, SEC2, then LAT1.
            foreach (var section in sections)
            {
                //fill survey container with inspections of section
                foreach (var inspection in _valvariaModel.SectionInspections.Where(i => i.INS_Section_FK == section.OBJ_PK))
                {
                    // Each inspection adds one Survey, so a section without inspections adds none.
                    _exportModel.Survey.Add(CreateSurvey(inspection));
                }
            }
            
            // Nodes are not filtered by type; they are only ordered by OBJ_SortOrder.
            foreach (var node in _valvariaModel.Nodes.OrderBy(i=> i.OBJ_SortOrder))
            {
                //fill nodeSurvey container with inspections of node
                foreach (var inspection in _valvariaModel.NodeInspections.Where(i => i.INS_Node_FK == node.OBJ_PK))
                {
                    _exportModel.NodeSurvey.Add(CreateNodeSurvey(inspection));
                }
            }
        }

        private SurveyV5 CreateSurvey(SECINSP inspection)
        {
            var survey = new SurveyV5
            {
                Header = _entityCreatorHelper.CreateSurveyHeader(inspection)
            };

            //fill observations container with observations of inspection
            foreach (var secObs in _valvariaModel.SectionObservations
                .Where(i=> i.OBS_Inspection_FK == inspection.INS_PK)
                .OrderBy(i=> i.OBS_Distance)
                .ThenBy(i=> i.OBS_TimeCtr)
                .ThenBy(i=> i.OBS_SortOrder))
            {
                // Clips are the media of type CLI that are linked to this observation.
                var videos = _valvariaModel.SectionObservationMedias
                    .Where(i => i.OMM_Observation_FK == secObs.OBS_PK && i.OMM_Type == "CLI").ToList();

                // Renaming happens before the clip observations are created, so they use the
                // updated file names.
                videos.ForEach(i => PrepareMediaModel(
                    i,
                    s => i.OMM_FileName = s,
                    _config.SectionVideoMediaPath));

                // Each clip observation is inserted at index 0. If observation A has clips a1 and
                // a2 and B has b1, the list ends as b1, a2, a1, A, B.
                videos.ForEach(video => survey.Observations.Insert(0, _entityCreatorHelper.CreateVideoObservation(secObs, video)));

                var images = _valvariaModel.SectionObservationMedias
                    .Where(i => i.OMM_Observation_FK == secObs.OBS_PK && i.OMM_Type == "PI1").ToList();

                images.ForEach(i => PrepareMediaModel(
                    i,
                    s => i.OMM_FileName = s,
                    _config.SectionPictureMediaPath));

                // The pictures are renamed before this call, so the observation receives their
                // updated file names.
                survey.Observations.Add(_entityCreatorHelper.CreateObservation(secObs, images));
            }

            return survey;
        }

        private NodeSurveyV5 CreateNodeSurvey(NODINSP inspection)
        {
            // The header media come from the first observation in stored order, not the distance
            // order used below. With no observations, firstObsId is null.
            var firstObsId = _valvariaModel.NodeObservations.FirstOrDefault(i => i.OBS_Inspection_FK == inspection.INS_PK)?.OBS_PK;
            var video = _valvariaModel.NodeObservationMedias.FirstOrDefault(i => i.OMM_Observation_FK == firstObsId && i.OMM_Type == "CLI");
            PrepareMediaModel(
                video,
                s => video.OMM_FileName = s,
                _config.NodeVideoMediaPath);

            var picture = _valvariaModel.NodeObservationMedias.FirstOrDefault(i => i.OMM_Observation_FK == firstObsId && i.OMM_Type == "PI1");
            PrepareMediaModel(
                picture,
                s => picture.OMM_FileName = s,
                _config.NodePictureMediaPath);

            // The header gets the clip and picture chosen above.
            var nodeSurvey = new NodeSurveyV5
            {
                Header = _entityCreatorHelper.CreateNodeSurveyHeader(inspection, video, picture)
            };

            // The order matches the section observations: by distance, then time counter, then
            // sort order.
            foreach (var nodeObs in _valvariaModel.NodeObservations
                .Where(i => i.OBS_Inspection_FK == inspection.INS_PK)
                .OrderBy(i=> i.OBS_Distance)
                .ThenBy(i=> i.OBS_TimeCtr)
                .ThenBy(i=> i.OBS_SortOrder))
            {
                var videos = _valvariaModel.NodeObservationMedias
                    .Where(i => i.OMM_Observation_FK == nodeObs.OBS_PK && i.OMM_Type == "CLI").ToList();

                // Node clips are only renamed here; unlike sections, they produce no separate
                // observations.
                videos.ForEach(i => PrepareMediaModel(
                    i,
                    s => i.OMM_FileName = s,
                    _config.NodeVideoMediaPath));

                var images = _valvariaModel.NodeObservationMedias
                    .Where(i => i.OMM_Observation_FK == nodeObs.OBS_PK && i.OMM_Type == "PI1").ToList();

                images.ForEach(i => PrepareMediaModel(
                    i,
                    s => i.OMM_FileName = s,
                    _config.NodePictureMediaPath));

                // Only the pictures are passed in with each node observation.
                nodeSurvey.Observations.Add(_entityCreatorHelper.CreateNodeSurveyObservation(nodeObs, images));
            }

            return nodeSurvey;
        }
    }
}
