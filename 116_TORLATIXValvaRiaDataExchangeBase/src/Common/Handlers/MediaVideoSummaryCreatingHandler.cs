/*
 * Builds a playlist text file describing the exported videos of sections, laterals and nodes.
 * HandleRequestInternal loads the config, the model and the media model, then returns early unless
 * a supplement file is requested and a video details provider was supplied. For each object kind,
 * it walks filtered objects to inspections to observations to media of the three accepted types.
 * It maps those media to output paths through the media model and asks the provider for timing
 * details. Each video becomes one line in the shared StringBuilder, which WriteToFile saves beside
 * the export file.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.Data.Interfaces;
using System;
using System.Linq;
using System.IO;
using System.Collections.Generic;
using System.Text;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.DataExchange.Base.Common.Handlers
{
    public class MediaVideoSummaryCreatingHandler : DataExchangeHandler
    {
        protected ValvariaModelExport _model;

        private DataExchangeExportConfig _config;
        private MediaModel _mediaModel;
        private IVideoDetailsProvider _videoDetailsProvider;
        private StringBuilder _builder;
        private readonly string _videoSupplementFileName = "Playlist.txt";

        private readonly string _sectionAlias = "H";
        private readonly string _lateralAlias = "L";
        private readonly string _nodeAlias = "S";

        public MediaVideoSummaryCreatingHandler(DataExchangeHandler successor, IVideoDetailsProvider videoDetailsProvider) : base(successor)
        {
            _videoDetailsProvider = videoDetailsProvider;
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            _config = context.GetConfig<DataExchangeExportConfig>();
            _model = context.GetValvariaModel<ValvariaModelExport>();
            _mediaModel = context.GetMediaModel<MediaModel>();

            // An export config must be present in the context, since _config is read here without
            // a null check.
            if (!_config.CreateVideoSupplementFile || _videoDetailsProvider == null)
            {
                return;
            }

            // A new builder per request keeps lines from an earlier run out of the written file.
            _builder = new StringBuilder();

            IEnumerable<IObservationMedia> pipeVideos = GetPipeVideos("SEC");
            IEnumerable<IObservationMedia> lateralVideos = GetPipeVideos("LAT");
            IEnumerable<IObservationMedia> nodeVideos = GetNodeVideos();
            // These summaries are lazy queries. The provider is only called when AppendTypeVideos
            // enumerates them, in the order sections, laterals, nodes.
            IEnumerable<VideoSummaryModel> pipeSummaries = GetVideoSummaries(pipeVideos, _sectionAlias);
            IEnumerable<VideoSummaryModel> lateralSummaries = GetVideoSummaries(lateralVideos, _lateralAlias);
            IEnumerable<VideoSummaryModel> nodeSummaries = GetVideoSummaries(nodeVideos, _nodeAlias);

            AppendTypeVideos(pipeSummaries);
            AppendTypeVideos(lateralSummaries);
            AppendTypeVideos(nodeSummaries);
            WriteToFile();
        }

        private void AppendTypeVideos(IEnumerable<VideoSummaryModel> videoSummaries)
        {
            foreach (var summary in videoSummaries)
            {
                // Each line holds the alias and file name, the a= start code, the b= end code and
                // a v= field. The v= field joins the fixed prefix, the file name without
                // extension, "$" and the alias, then ends with a newline.
                _builder.Append(summary.ObjectType + "_" + summary.FileName + ";");
                _builder.Append("a=" + summary.TimeStartCode + ";");
                _builder.Append("b=" + summary.TimeEndCode + ";");
                _builder.Append(@"v=!$ibak$!" + Path.GetFileNameWithoutExtension(summary.FileName) + "$" + summary.ObjectType + ";");
                _builder.Append(Environment.NewLine);
            }
        }

        private IEnumerable<IObservationMedia> GetNodeVideos()
        {
            // Key sets are built eagerly as HashSets, so each join step is a constant-time lookup
            // rather than a nested scan. Only nodes in the model's filtered list contribute.
            var nodeKeys = new HashSet<Guid>(_model.FilteredNodes.Select(n => n.OBJ_PK));
            var nodeInspKeys = new HashSet<Guid>(_model.NodeInspections.Where(i => nodeKeys.Contains(i.INS_Node_FK)).Select(i => i.INS_PK));
            var nodeObsKeys = new HashSet<Guid>(_model.NodeObservations.Where(o => nodeInspKeys.Contains(o.OBS_Inspection_FK)).Select(o => o.OBS_PK));

            return _model.NodeObservationMedias.Where(o => o.OMM_FileName != null && (o.OMM_Type == "CLI"
            || o.OMM_Type == "CL2"
            || o.OMM_Type == "CL3") && nodeObsKeys.Contains(o.OMM_Observation_FK));
        }

        /// <summary>
        /// type selects sections by OBJ_Type. HandleRequestInternal passes "SEC" for pipe sections
        /// and "LAT" for laterals, using the same inspection, observation and media chain.
        /// </summary>
        private IEnumerable<IObservationMedia> GetPipeVideos(string type)
        {
            var pipeKeys = new HashSet<Guid>(_model.FilteredSections.Where(s => s.OBJ_Type == type).Select(s => s.OBJ_PK));
            var inspKeys = new HashSet<Guid>(_model.SectionInspections.Where(i => pipeKeys.Contains(i.INS_Section_FK)).Select(i => i.INS_PK));
            var obsKeys = new HashSet<Guid>(_model.SectionObservations.Where(o => inspKeys.Contains(o.OBS_Inspection_FK)).Select(o => o.OBS_PK));

            return _model.SectionObservationMedias.Where(o => o.OMM_FileName != null && (o.OMM_Type == "CLI"
            || o.OMM_Type == "CL2"
            || o.OMM_Type == "CL3") && obsKeys.Contains(o.OMM_Observation_FK));
        }

        private IEnumerable<VideoSummaryModel> GetVideoSummaries(IEnumerable<IObservationMedia> medias, string objectType)
        {
            // Null or empty output paths are skipped before the provider is asked. The provider
            // receives the output path, not the input path, and only TimeEndCode is filled from
            // its result.
            return GetOutputMediaFilesPaths(medias).Where(v => !string.IsNullOrEmpty(v)).Select(v =>
            {
                var details = _videoDetailsProvider.GetMediaVideoModel(v);
                return new VideoSummaryModel()
                {
                    FileName = Path.GetFileName(v),
                    ObjectType = objectType,
                    TimeEndCode = details.GetTimeEndCode()
                };
            });
        }

        private IEnumerable<string> GetOutputMediaFilesPaths(IEnumerable<IObservationMedia> observationMedias)
        {
            // Media are matched to media-model files by bare file name only. An observation file
            // "v1.mpg" therefore selects every media-model file whose InputFile ends in v1.mpg,
            // whatever its folder, and each match yields its output path.
            var exportVideos = new HashSet<string>(observationMedias.Select(m => m.OMM_FileName));
            return _mediaModel.Files.Where(f => exportVideos.Contains(Path.GetFileName(f.InputFile))).Select(f => f.OutputFile);
        }

        private void WriteToFile()
        {
            var destinationFolder = Path.GetDirectoryName(_config.ExportFileName);
            // When the export folder does not exist, nothing is written and no error is raised.
            if (Directory.Exists(destinationFolder))
            {
                File.WriteAllText(Path.Combine(destinationFolder, _videoSupplementFileName), _builder.ToString());
            }
        }
    }
}
