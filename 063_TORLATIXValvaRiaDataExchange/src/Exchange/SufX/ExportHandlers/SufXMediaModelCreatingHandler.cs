/*
 * Prepares exported media according to the configured mode: None leaves the model alone, Links
 * strips every photo and video or scan reference from sections and nodes, and any other value
 * builds a MediaModel of input and output file pairs and stores it in the context. In that last
 * mode each media reference in the model is rewritten, through setter callbacks, to the exported
 * file name, so the serialized model points at the copied files. The config is cached in a field
 * by HandleRequestInternal and read by the path builders, so they depend on it having run first.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Exchange.SufX.Entities;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.SufX.ExportHandlers
{
    class SufXMediaModelCreatingHandler : DataExchangeHandler
    {
        /// <summary>
        /// Set at the start of each request; GetScanMediaFile and GetMediaFile build every path
        /// from its ProjectPath and ExportFileName.
        /// </summary>
        private DataExchangeExportConfig m_config;

        public SufXMediaModelCreatingHandler(DataExchangeHandler successor) : base(successor)
        {
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            m_config = context.GetConfig<DataExchangeExportConfig>();

            var model = context.GetStandardModel<SufXStandardModel>();
            switch (m_config.ExportingMediaFilesType)
            {
                case ExportingMediaFilesType.None:
                    break;
                case ExportingMediaFilesType.Links:
                    RemoveMediaData(model);
                    break;
                // Any value other than None and Links takes this branch.
                default:
                    var mediaModel = FillMediaModel(model);
                    context.SetMediaModel(mediaModel);
                    break;
            }
        }

        private void RemoveMediaData(SufXStandardModel standardModel)
        {
            if (standardModel.Sections != null)
            {
                var allObservs = standardModel.Sections.SelectMany(x => x.Observations.Where(o => o.PhotoFileName != null));
                foreach (var obsv in allObservs)
                {
                    obsv.PhotoFileName = null;
                }

                // Video or scan names are cleared on every section, whether or not one was set.
                foreach (var section in standardModel.Sections)
                {
                    section.VideoOrScanFileName = null;
                }
            }

            if (standardModel.Nodes != null)
            {
                var allObservs = standardModel.Nodes.SelectMany(x => x.Observations.Where(o => o.PhotoFileName != null));
                foreach (var obsv in allObservs)
                {
                    obsv.PhotoFileName = null;
                }

                foreach (var node in standardModel.Nodes)
                {
                    node.VideoOrScanFileName = null;
                }
            }
        }

        private MediaModel FillMediaModel(SufXStandardModel standardModel)
        {
            var mediaModel = new MediaModel();
            // Null Sections or Nodes are skipped, so a model without either yields a MediaModel
            // with no files.
            if (standardModel.Sections != null)
            {
                foreach (var section in standardModel.Sections)
                {
                    mediaModel.Files.AddRange(GetMediaFiles(section));
                }
            }
            if (standardModel.Nodes != null)
            {
                foreach (var node in standardModel.Nodes)
                {
                    mediaModel.Files.AddRange(GetMediaFiles(node));
                }
            }
            return mediaModel;
        }

        private IEnumerable<MediaFileModel> GetMediaFiles(NodeSufX node)
        {
            // "Nod" serves both as the input subfolder and as the output file name prefix.
            var mediaFileType = "Nod";
            var mediaFiles = new List<MediaFileModel>();
            var mediaFile = GetVideoOrScanExMedia(node.VideoOrScanFileName, mediaFileType, (exportName) => node.VideoOrScanFileName = exportName);
            if (mediaFile != null)
                mediaFiles.Add(mediaFile);
            foreach (var observation in node.Observations)
            {
                var obsPhotoMedia = GetMediaFile("Picture", mediaFileType, observation.PhotoFileName, (exportName) => observation.PhotoFileName = exportName);
                if (obsPhotoMedia != null)
                    mediaFiles.Add(obsPhotoMedia);
                // VideoPosition is pipe-separated and only its first part is treated as a file
                // name.
                var obsVideoMedia = GetObsVideoOrScanExMedia(observation.VideoPosition, mediaFileType, (exportName) => observation.VideoPosition = exportName);
                if (obsVideoMedia != null)
                    mediaFiles.Add(obsVideoMedia);
            }
            // Duplicates are dropped by output path, keeping the first: two observations both
            // using "a.jpg" give one "Picture\Nod_a.jpg" entry. This applies only within one node,
            // so the same file referenced by two nodes still appears twice in the media model.
            return mediaFiles.GroupBy(t => t.OutputFile).Select(t => t.First());
        }

        private IEnumerable<MediaFileModel> GetMediaFiles(SectionSufX section)
        {
            string mediaFileType = "Sec";
            var mediaFiles = new List<MediaFileModel>();
            var mediaFile = GetVideoOrScanExMedia(section.VideoOrScanFileName, mediaFileType, (exportName) => section.VideoOrScanFileName = exportName);
            if (mediaFile != null)
                mediaFiles.Add(mediaFile);
            foreach (var observation in section.Observations)
            {
                var obsPhotoMedia = GetMediaFile("Picture", mediaFileType, observation.PhotoFileName, (exportName) => observation.PhotoFileName = exportName);
                if (obsPhotoMedia != null)
                    mediaFiles.Add(obsPhotoMedia);
                var obsVideoMedia = GetObsVideoOrScanExMedia(observation.VideoPosition, mediaFileType, (exportName) => observation.VideoPosition = exportName);
                if (obsVideoMedia != null)
                    mediaFiles.Add(obsVideoMedia);
            }
            return mediaFiles.GroupBy(t => t.OutputFile).Select(t => t.First());
        }

        /// <summary>
        /// Example: "clip.mpg|rest" becomes "Sec_clip.mpg|rest" after a video export. Everything
        /// after the first part is rejoined unchanged.
        /// </summary>
        private MediaFileModel GetObsVideoOrScanExMedia(string videoPosition, string objectType, System.Action<string> setExportName )
        {
            if (string.IsNullOrEmpty(videoPosition))
                return null;

            var videoPositionParts = videoPosition.Split('|');
            // The inner setter only replaces the array element; the caller's setter runs
            // afterwards with the rejoined string, and only when a media file was produced.
            var mediaFile = GetVideoOrScanExMedia(videoPositionParts[0], objectType, (exportName) => videoPositionParts[0] = exportName);
            if (mediaFile == null)
                return null;

            setExportName?.Invoke(string.Join("|", videoPositionParts));

            return mediaFile;
        }

        private MediaFileModel GetVideoOrScanExMedia(string videoFileName, string objectType, System.Action<string> setExportName)
        {
            if (string.IsNullOrEmpty(videoFileName))
                return null;

            MediaFileModel mediaFile;
            // Scan files go to a Scan folder with no object prefix; anything else is treated as a
            // Video file under the Sec or Nod prefix.
            if (IsScanFile(videoFileName))
                mediaFile = GetScanMediaFile(videoFileName);
            else
                mediaFile = GetMediaFile("Video", objectType, videoFileName);

            if (mediaFile == null)
                return null;

            // GetMediaFile is called here without a setter, so the model name is written exactly
            // once, from the final output path.
            setExportName?.Invoke(Path.GetFileName(mediaFile.OutputFile));

            return mediaFile;
        }

        private MediaFileModel GetScanMediaFile(string sourceFileName)
        {
            var mediaFile = new MediaFileModel
            {
                InputFile = Path.Combine(m_config.ProjectPath, "Module\\ScanEx", sourceFileName),
                OutputFile = Path.Combine(m_config.ExportFileName, "Scan", Path.GetFileName(sourceFileName))
            };
            return mediaFile;
        }

        private MediaFileModel GetMediaFile(string mediaTypePath, string objTypePath, string sourceFileName, System.Action<string> setExportName = null)
        {
            if (string.IsNullOrEmpty(sourceFileName))
                return null;

            // Input path is project/type/object kind/file, e.g. Picture\Sec\x.jpg; output prefixes
            // the file name with the object kind, so section and manhole files with the same name
            // get distinct output paths.
            var mediaFile = new MediaFileModel
            {
                InputFile = Path.Combine(m_config.ProjectPath, mediaTypePath, objTypePath, sourceFileName),
                OutputFile = Path.Combine(m_config.ExportFileName, mediaTypePath, Path.GetDirectoryName(sourceFileName), objTypePath + "_" + Path.GetFileName(sourceFileName))
            };

            // Only the file name is written back, so a source "sub\x.jpg" with Sec is stored as
            // "Sec_x.jpg", although the file is copied to Picture\sub\Sec_x.jpg.
            setExportName?.Invoke(Path.GetFileName(mediaFile.OutputFile));

            return mediaFile;
        }

        private bool IsScanFile(string fileName)
        {
            var ext = Path.GetExtension(fileName);
            // && binds tighter than ||, so this matches any .IPF file, or a .TXT file whose name
            // contains HEADER.
            return ext.EqualsCaseLess(".IPF") || ext.EqualsCaseLess(".TXT") && fileName.ContainsCaseLess("HEADER");
        }
    }
}
