/*
 * Registers the media files attached to one node observation: pictures become condition media
 * rows, while clips, ScanEx files and CleverScan files become inspection media rows. Each mapping
 * reads the observation's non-deleted entries of one type code, adds a row to the standard model
 * and queues a source-to-target copy entry in the MediaModel. Target names come from the
 * MediaModel's renaming list, so the name written in a row matches the copied file. Pictures use
 * this instance's own counter, while the other three share the caller's counter passed by
 * reference. Build runs picture, video, ScanEx and CleverScan mapping in that order, which fixes
 * the order of the ids.
 */
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v7.Entities;
using System;
using System.IO;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v7.Export.Creators
{
    internal class MhConditionsMediaCreator
    {
        /// <summary>
        /// Condition media id counter; it starts at 1 and is never reset, so ids keep rising across
        /// all observations handled by this instance.
        /// </summary>
        private int index;
        private readonly MediaModel m_mediaModel;
        private readonly DataExchangeExportConfig m_config;
        private readonly ValvariaModelExport m_model;
        private readonly MACP7Model m_standardModel;

        public MhConditionsMediaCreator(ValvariaModelExport model, MACP7Model standardModel,
            DataExchangeContext context)
        {
            m_model = model;
            m_standardModel = standardModel;
            m_config = context.GetConfig<DataExchangeExportConfig>();
            // When the context has no media model, a new one is used, and the copy entries queued
            // below go to a model held only by this creator.
            m_mediaModel = context.GetMediaModel<MediaModel>() ?? new MediaModel();
            index = 1;
        }

        public void Build(int conditionIndex, Guid obsPk, int inspectionIndex, ref int inspectionMediaIndex)
        {
            CreatePictureMapping(conditionIndex, obsPk);
            CreateVideoMapping(obsPk, inspectionIndex, ref inspectionMediaIndex);
            CreateScanExMapping(obsPk, inspectionIndex, ref inspectionMediaIndex);
            CreateCleverScanMapping(obsPk, inspectionIndex, ref inspectionMediaIndex);
        }

        public void CreateVideoMapping(Guid obsPk, int inspectionIndex, ref int inspectionMediaIndex)
        {
            // Only entries of type "CLI" whose OMM_Deleted has no value are taken; any value in
            // OMM_Deleted excludes the entry.
            var videos = m_model.NodeObservationMedias.Where(f => f.OMM_Observation_FK == obsPk && !f.OMM_Deleted.HasValue && f.OMM_Type == "CLI").ToList();
            foreach (var video in videos)
            {
                // Incrementing the ref parameter advances the caller's counter, so the next
                // mapping continues the sequence.
                var inspectionMedia = new MacpInspectionMedia
                {
                    MediaId = inspectionMediaIndex++,
                    InspectionId = inspectionIndex,
                    VideoLocation = @"Video\Nod"
                };
                m_standardModel.InspectionsMedias.Add(inspectionMedia);

                var sourceFileName = video.OMM_FileName;
                // The recorded VideoName follows the copied file's name when it is renamed.
                var targetFileName = GetTargetFileName(sourceFileName, m_mediaModel);
                inspectionMedia.VideoName = targetFileName;
                // The input is the source name under the project's Video\Nod folder; the output is
                // the target name under the export file's folder, so export file out\data.mdb with
                // a.mpg renamed b.mpg gives out\Video\Nod\b.mpg.
                m_mediaModel.Files.Add(new MediaFileModel
                {
                    InputFile = Path.Combine(m_config.ProjectPath, @"Video\Nod", sourceFileName),
                    OutputFile = Path.Combine(Path.GetDirectoryName(m_config.ExportFileName), @"Video\Nod", targetFileName)
                });
            }
        }

        public void CreatePictureMapping(int conditionIndex, Guid obsPk)
        {
            // Both PI1 and PI2 entries are exported as pictures.
            var pictures = m_model.NodeObservationMedias.Where(f => f.OMM_Observation_FK == obsPk && !f.OMM_Deleted.HasValue
                                                                       && (f.OMM_Type == "PI1" || f.OMM_Type == "PI2"))
                .ToList();
            foreach (var picture in pictures)
            {
                // Picture ids come from this instance's own counter, not the shared inspection
                // media counter.
                var conditionMedia = new MacpConditionMedia
                {
                    MediaCondId = index++,
                    ConditionId = conditionIndex,
                    ImagePath = @"Picture\Nod"
                };

                m_standardModel.ConditionsMedia.Add(conditionMedia);

                var sourceFileName = picture.OMM_FileName;
                var targetFileName = GetTargetFileName(sourceFileName, m_mediaModel);
                conditionMedia.ImageReference = targetFileName;
                m_mediaModel.Files.Add(new MediaFileModel
                {
                    InputFile = Path.Combine(m_config.ProjectPath, @"Picture\Nod", sourceFileName),
                    OutputFile = Path.Combine(Path.GetDirectoryName(m_config.ExportFileName), @"Picture\Nod", targetFileName)
                });
            }
        }

        public void CreateScanExMapping(Guid obsPk, int inspectionIndex, ref int inspectionMediaIndex)
        {
            var scanExs = m_model.NodeObservationMedias.Where(f => f.OMM_Observation_FK == obsPk && !f.OMM_Deleted.HasValue && f.OMM_Type == "SCA").ToList();
            foreach (var scanEx in scanExs)
            {
                // VideoLocation is the entry's own stored folder rather than a fixed folder name.
                var inspectionMedia = new MacpInspectionMedia
                {
                    MediaId = inspectionMediaIndex++,
                    InspectionId = inspectionIndex,
                    VideoLocation = scanEx.OMM_FilePath
                };
                m_standardModel.InspectionsMedias.Add(inspectionMedia);

                var sourceFileName = scanEx.OMM_FileName;
                var targetFileName = GetTargetFileName(sourceFileName, m_mediaModel);
                inspectionMedia.VideoName = targetFileName;
                var targetFilePath = scanEx.OMM_FilePath;
                // The input sits under Module\ScanEx plus the stored subfolder, but the output
                // keeps only the stored subfolder under the export folder.
                m_mediaModel.Files.Add(new MediaFileModel
                {
                    InputFile = Path.Combine(m_config.ProjectPath, @"Module\ScanEx", targetFilePath, sourceFileName),
                    OutputFile = Path.Combine(Path.GetDirectoryName(m_config.ExportFileName), targetFilePath, targetFileName)
                });
            }
        }

        public void CreateCleverScanMapping(Guid obsPk, int inspectionIndex, ref int inspectionMediaIndex)
        {
            var cscFiles = m_model.NodeObservationMedias.Where(f => f.OMM_Observation_FK == obsPk && !f.OMM_Deleted.HasValue && f.OMM_Type == "CSC").ToList();
            foreach (var cscFile in cscFiles)
            {
                var inspectionMedia = new MacpInspectionMedia
                {
                    MediaId = inspectionMediaIndex++,
                    InspectionId = inspectionIndex,
                    VideoLocation = cscFile.OMM_FilePath
                };
                m_standardModel.InspectionsMedias.Add(inspectionMedia);

                var sourceFileName = cscFile.OMM_FileName;
                var targetFileName = GetTargetFileName(sourceFileName, m_mediaModel);
                inspectionMedia.VideoName = targetFileName;
                var targetFilePath = cscFile.OMM_FilePath;
                // Same layout as ScanEx: read from Module\CleverScan plus the stored subfolder,
                // written to that subfolder under the export folder.
                m_mediaModel.Files.Add(new MediaFileModel
                {
                    InputFile = Path.Combine(m_config.ProjectPath, @"Module\CleverScan", targetFilePath, sourceFileName),
                    OutputFile = Path.Combine(Path.GetDirectoryName(m_config.ExportFileName), targetFilePath, targetFileName)
                });
            }
        }

        /// <summary>
        /// Takes the first renaming whose SourceName equals the name exactly; with no match or an
        /// empty TargetName the source name is kept.
        /// </summary>
        private string GetTargetFileName(string sourceName, MediaModel mediaModel)
        {
            var media = mediaModel.MediaRenamings.FirstOrDefault(m => m.SourceName == sourceName);
            if (media == null || string.IsNullOrEmpty(media.TargetName))
            {
                return sourceName;
            }

            return media.TargetName;
        }
    }
}
