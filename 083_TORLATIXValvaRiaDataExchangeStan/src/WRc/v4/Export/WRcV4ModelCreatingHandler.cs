/*
 * Turns an exported Valvaria model into the WRc v4 survey model as one step of a handler chain.
 * HandleRequestInternal reads the model, the config and any existing media model from the shared
 * context. PrepareStandardModel then walks sections and nodes in sort order and builds one survey
 * per inspection, while CreateSurvey and CreateNodeSurvey add the observations and pass each clip
 * and picture record to PrepareMediaModel. The media model is filled as a side effect of that
 * walk, so both models go back to the context only after it ends.
 */
using System.IO;
using System.Linq;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Standards.WRc.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.WRc.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.WRc.v4.Creators;
using TORLATIX.ValvaRia.DataExchange.Standards.WRc.v4.Entities;

namespace TORLATIX.ValvaRia.DataExchange.Standards.WRc.v4.Export;

public class WRcV4ModelCreatingHandler : ModelCreatingHandler
{
    /// <summary>
    /// These fields are set on each HandleRequestInternal call and read by the private builders, so
    /// those builders depend on that call having run first.
    /// </summary>
    protected ValvariaModelExport ValvariaModel;
    protected DataExchangeExportConfigWRc Config;
    protected MediaModel MediaModel;
    protected WRcV4StandardModel ExportModel;
    private EntityV4CreatorHelper _entityCreatorHelper;

    public WRcV4ModelCreatingHandler(DataExchangeHandler successor) : base(successor)
    {
    }

    /// <summary>
    /// Runs as one link in the handler chain: reads the Valvaria model and config from the context,
    /// builds the v4 model, then writes the media model and the standard model back for later
    /// handlers.
    /// </summary>
    protected override void HandleRequestInternal(DataExchangeContext context)
    {
        ValvariaModel = context.GetValvariaModel<ValvariaModelExport>();
        Config = context.GetConfig<DataExchangeExportConfigWRc>();
        // An earlier handler may already have added media; reusing its model keeps those entries,
        // and a fresh model is made only when the context has none.
        MediaModel = context.GetMediaModel<MediaModel>() ?? new MediaModel();
        _entityCreatorHelper = new EntityV4CreatorHelper(ValvariaModel);
        PrepareStandardModel();
        context.SetMediaModel(MediaModel);
        context.SetStandardModel(ExportModel);
    }

    private void PrepareStandardModel()
    {
        ExportModel = new WRcV4StandardModel();

        // Main sections come first and laterals second, each in its own sort order; sections of
        // any other type are skipped, and so are their inspections.
        var insAndChaObjs = (from x in ValvariaModel.Sections
            where x.OBJ_Type == "SEC" orderby x.OBJ_SortOrder
            select x)
            .Concat(
                from x in ValvariaModel.Sections
                where x.OBJ_Type == "LAT" orderby x.OBJ_SortOrder
                select x); // ValvaRia ordering
        foreach (var section in insAndChaObjs)
        {
            // Surveys are appended in section order, not inspection order, and a section with
            // several inspections yields one survey for each.
            foreach (var inspection in ValvariaModel.SectionInspections.Where(i => i.INS_Section_FK == section.OBJ_PK))
            {
                ExportModel.Survey.Add(CreateSurvey(inspection));
            }
        }

        foreach (var node in ValvariaModel.Nodes.OrderBy(i => i.OBJ_SortOrder))
        {
            foreach (var inspection in ValvariaModel.NodeInspections.Where(i => i.INS_Node_FK == node.OBJ_PK))
            {
                ExportModel.NodeSurvey.Add(CreateNodeSurvey(inspection));
            }
        }
    }

    private SurveyV4 CreateSurvey(SECINSP inspection)
    {
        var survey = new SurveyV4
        {
            Header = _entityCreatorHelper.CreateSurveyHeader(inspection)
        };

        foreach (var origSecObs in
                 ValvariaModel.SectionObservations
                     .Where(i => i.OBS_Inspection_FK == inspection.INS_PK)
                     .OrderBy(i => i.OBS_Distance)
                     .ThenBy(i => i.OBS_TimeCtr)
                     .ThenBy(i => i.OBS_SortOrder))
        {
            var videoList = ValvariaModel.SectionObservationMedias
                .Where(i => i.OMM_Observation_FK == origSecObs.OBS_PK)
                .Where(i => i.OMM_Type == "CLI").ToList();
            // The setter lets PrepareMediaModel write a new file name onto the media record
            // itself; the target folder is Video/Sec beside the export file.
            videoList.ForEach(i => PrepareMediaModel(i, s => i.OMM_FileName = s,
                Path.Combine(Path.GetDirectoryName(Config.ExportFileName), Path.Combine("Video", "Sec"))));
            // Each clip becomes its own observation inserted at index 0, so clips end up ahead of
            // all ordinary observations and in reverse order. For example, observation A with clip
            // v1 followed by B with clip v2 yields v2, v1, A, B.
            videoList.ForEach(video => survey.Observations.Insert(0,_entityCreatorHelper.CreateVideoObservation(origSecObs, video)));

            var pictureList = ValvariaModel.SectionObservationMedias
                .Where(i => i.OMM_Observation_FK == origSecObs.OBS_PK)
                .Where(i => i.OMM_Type == "PI1").ToList();
            pictureList.ForEach(i => PrepareMediaModel(i, s => i.OMM_FileName = s, 
                Path.Combine(Path.GetDirectoryName(Config.ExportFileName), Path.Combine("Picture", "Sec"))));
            // Pictures are passed to PrepareMediaModel before CreateObservation runs, so the
            // observation is built from any file names already written back.
            survey.Observations.Add(_entityCreatorHelper.CreateObservation(origSecObs, pictureList));
        }

        return survey;
    }

    private NodeSurveyV4 CreateNodeSurvey(NODINSP inspection)
    {
        var nodeSurvey = new NodeSurveyV4
        {
            Header = _entityCreatorHelper.CreateNodeSurveyHeader(inspection)
        };

        foreach (var origNodeObs in
                 ValvariaModel.NodeObservations
                     .Where(i => i.OBS_Inspection_FK == inspection.INS_PK)
                     .OrderBy(i => i.OBS_Distance)
                     .ThenBy(i => i.OBS_TimeCtr)
                     .ThenBy(i => i.OBS_SortOrder))
        {
            // Node clips only pass through PrepareMediaModel; unlike in CreateSurvey, no
            // observation is created from them here.
            ValvariaModel.NodeObservationMedias
                .Where(i => i.OMM_Observation_FK == origNodeObs.OBS_PK)
                .Where(i => i.OMM_Type == "CLI").ToList()
                .ForEach(i => PrepareMediaModel(i, s => i.OMM_FileName = s,
                    Path.Combine(Path.GetDirectoryName(Config.ExportFileName), Path.Combine("Video", "Nod"))));

            var pictureList = ValvariaModel.NodeObservationMedias
                .Where(i => i.OMM_Observation_FK == origNodeObs.OBS_PK)
                .Where(i => i.OMM_Type == "PI1").ToList();
            pictureList.ForEach(i => PrepareMediaModel(i, s => i.OMM_FileName = s, 
                Path.Combine(Path.GetDirectoryName(Config.ExportFileName), Path.Combine("Picture", "Nod"))));

            nodeSurvey.Observations.Add(_entityCreatorHelper.CreateNodeSurveyObservation(origNodeObs, pictureList));
        }

        return nodeSurvey;
    }
}
