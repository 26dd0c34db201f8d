/*
 * Collects the media files attached to one observation and, for each one, adds a media row to the
 * standard model and queues a file copy. Build keeps only media without a deletion mark: images of
 * type PI1 or PI2 and clips of type CLI, and ignores any other type. Each row gets a MediaCondId
 * from a counter shared by all calls on this instance and the condition id supplied by the caller.
 * The file is renamed through BrarezaHelper, and a source and target path pair is appended to the
 * media model's Files. That model comes from the context when it has one, so other code that reads
 * the context sees the same queue.
 */
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v4_2.Entities;
using System;
using System.IO;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v4_2.Export.Creators
{
    internal class MhV4_2ConditionsMediaCreator
    {
        /// <summary>
        /// A single counter for images and clips together: two images and one clip on the first
        /// observation get 1, 2 and 3, and the next observation continues at 4.
        /// </summary>
        private int index;
        private readonly MediaModel m_mediaModel;
        private readonly DataExchangeExportConfig m_config;
        private readonly ValvariaModelExport m_model;
        private readonly MacpV4_2 m_standardModel;

        public MhV4_2ConditionsMediaCreator(ValvariaModelExport model, MacpV4_2 standardModel,
            DataExchangeContext context)
        {
            m_model = model;
            m_standardModel = standardModel;

            m_config = context.GetConfig<DataExchangeExportConfig>();
            // Without a media model in the context a new one is made, and files queued in it are
            // not passed back to the context by this code.
            m_mediaModel = context.GetMediaModel<MediaModel>() ?? new MediaModel();

            index = 1;
        }

        public void Build(int conditionIndex, Guid obsPk)
        {
            // An observation with no matching media adds nothing, and the counter does not move.
            var images = m_model.NodeObservationMedias.Where(f =>
                f.OMM_Observation_FK == obsPk && f.OMM_Deleted == null &&
                (f.OMM_Type == "PI1" || f.OMM_Type == "PI2")).ToList();

            var videos = m_model.NodeObservationMedias.Where(f =>
                f.OMM_Observation_FK == obsPk && f.OMM_Deleted == null && f.OMM_Type == "CLI").ToList();

            // Images are numbered before clips within each observation.
            foreach (var media in images)
            {
                var image = new MacpConditionMedia();

                image.MediaCondId = index++;
                image.ConditionId = conditionIndex;
                image.ImagePath = "Picture\\Nod";

                m_standardModel.ConditionsMedia.Add(image);

                var originalName = media.OMM_FileName;
                // The same new name is stored in ImageReference and used for the output path, so
                // the row names the file that gets written.
                var newName = BrarezaHelper.GetTargetFileName(originalName, m_mediaModel);
                image.ImageReference = newName;
                // The source is read from the project folder's Picture\Nod subfolder under its
                // original name. The target is the same subfolder next to the export file, under
                // the new name.
                var mediaFile = new MediaFileModel()
                {
                    InputFile = Path.Combine(m_config.ProjectPath, "Picture\\Nod", originalName),
                    OutputFile = Path.Combine(Path.GetDirectoryName(m_config.ExportFileName), "Picture\\Nod", newName)
                };

                m_mediaModel.Files.Add(mediaFile);
            }

            foreach (var media in videos)
            {
                var video = new MacpConditionMedia();

                video.MediaCondId = index++;
                video.ConditionId = conditionIndex;
                // Clips mirror the image handling but use the Video\Nod folder and the
                // VideoFilePath and VideoFile fields.
                video.VideoFilePath = "Video\\Nod";

                m_standardModel.ConditionsMedia.Add(video);

                var originalName = media.OMM_FileName;
                var newName = BrarezaHelper.GetTargetFileName(originalName, m_mediaModel);
                video.VideoFile = newName;
                var mediaFile = new MediaFileModel()
                {
                    InputFile = Path.Combine(m_config.ProjectPath, "Video\\Nod", originalName),
                    OutputFile = Path.Combine(Path.GetDirectoryName(m_config.ExportFileName), "Video\\Nod", newName)
                };

                m_mediaModel.Files.Add(mediaFile);
            }
        }
    }
}
