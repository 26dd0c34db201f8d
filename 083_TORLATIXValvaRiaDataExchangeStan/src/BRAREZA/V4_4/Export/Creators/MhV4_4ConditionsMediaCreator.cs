/*
 * Builds the image and video rows for a single condition and queues a copy of each media file for
 * the export. Media rows of the observation that are not deleted are split into images, of type
 * PI1 or PI2, and videos, of type CLI. Rows of any other type are ignored. Each kept row adds one
 * MacpConditionMedia linked to the given condition index, gets a target file name from
 * BrarezaHelper, and adds a MediaFileModel. That entry copies the file from the project's folder
 * to the same relative folder beside the export file. Images are handled before videos, and both
 * draw from one MediaCondId counter.
 */
using System.IO;
using System.Linq;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.V4_4.Entities;
using System;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.V4_4.Export.Creators
{
    internal class MhV4_4ConditionsMediaCreator
    {
        /// <summary>
        /// Shared by images and videos and never reset. An observation with two images and one
        /// video gets 1, 2 and 3, and the next Build call starts at 4.
        /// </summary>
        private int index;
        private readonly MediaModel m_mediaModel;
        private readonly DataExchangeExportConfig m_config;
        private readonly ValvariaModelExport m_model;
        private readonly MacpV4_4 m_standardModel;

        public MhV4_4ConditionsMediaCreator(
            ValvariaModelExport model,
            MacpV4_4 standardModel,
            DataExchangeContext context
        )
        {
            m_model = model;
            m_standardModel = standardModel;
            // The config supplies ProjectPath, the root of the source files, and ExportFileName,
            // whose directory is the root of the copied files.
            m_config = context.GetConfig<DataExchangeExportConfig>();
            // When the context has no media model, a new one held only by this instance is used,
            // so queued files are still recorded.
            m_mediaModel = context.GetMediaModel<MediaModel>() ?? new MediaModel();
            index = 1;
        }

        /// <summary>
        /// conditionIndex should be the ConditionId just assigned to the condition for obsPk,
        /// because it becomes the ConditionId of every media row added here.
        /// </summary>
        public void Build(int conditionIndex, Guid obsPk)
        {
            // 1. GET MEDIAS

            var imageMedias = m_model.NodeObservationMedias
                .Where(f => f.OMM_Observation_FK == obsPk && f.OMM_Deleted == null && (f.OMM_Type == "PI1"  || f.OMM_Type == "PI2"))
                .ToList();

            // Uses the same observation and deleted filters as the image query, but keeps only the
            // CLI type.
            var videoMedias = m_model.NodeObservationMedias
                .Where(f => f.OMM_Observation_FK == obsPk && f.OMM_Deleted == null && f.OMM_Type == "CLI")
                .ToList();

            // 2. IMAGES
            
            foreach (var media in imageMedias)
            {
                var conditionMediaModel = new MacpConditionMedia();

                conditionMediaModel.MediaCondId = index++;
                conditionMediaModel.ConditionId = conditionIndex;
                // The same relative folder is used for the row's ImagePath and for both the source
                // and the target paths below.
                conditionMediaModel.ImagePath = @"Picture\Nod";

                m_standardModel.ConditionsMedia.Add(conditionMediaModel);

                var fileName = media.OMM_FileName;
                // The target name is looked up against the files already queued, so it can differ
                // from the source name; ImageReference takes the target name.
                var targetFileName = BrarezaHelper.GetTargetFileName(fileName, m_mediaModel);
                conditionMediaModel.ImageReference = targetFileName;

                // Only a copy job is queued here; no file is read or written. With ProjectPath P,
                // source name a.jpg and an export file in directory D, the job copies
                // P\Picture\Nod\a.jpg to D\Picture\Nod\ under the target name.
                m_mediaModel.Files.Add(new MediaFileModel
                {
                    InputFile = Path.Combine(m_config.ProjectPath, @"Picture\Nod", fileName),
                    OutputFile = Path.Combine(
                        Path.GetDirectoryName(m_config.ExportFileName),
                        @"Picture\Nod",
                        targetFileName
                    ),
                });
            }
            
            // 3. VIDEOS
            foreach (var media in videoMedias)
            {
                var conditionMediaModel = new MacpConditionMedia();

                conditionMediaModel.MediaCondId = index++;
                conditionMediaModel.ConditionId = conditionIndex;
                conditionMediaModel.VideoFilePath = @"Video\Nod";

                m_standardModel.ConditionsMedia.Add(conditionMediaModel);

                var fileName = media.OMM_FileName;
                // The same m_mediaModel is passed as for images, so by this point the files it
                // holds include the image entries queued earlier.
                var targetFileName = BrarezaHelper.GetTargetFileName(fileName, m_mediaModel);
                conditionMediaModel.VideoFile = targetFileName;

                m_mediaModel.Files.Add(new MediaFileModel
                {
                    InputFile = Path.Combine(m_config.ProjectPath, @"Video\Nod", fileName),
                    OutputFile = Path.Combine(
                        Path.GetDirectoryName(m_config.ExportFileName),
                        @"Video\Nod",
                        targetFileName
                    ),
                });
            }
        }
    }
}
