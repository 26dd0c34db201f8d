/*
 * Turns the media files attached to a single node observation into MACP8 media rows, and queues a
 * copy job in a shared MediaModel for each file. Build runs four passes over the observation's
 * media that has no OMM_Deleted value. Pictures of type PI1 or PI2 become ConditionsMedias tied to
 * the condition id. Video (CLI), ScanEx (SCA) and CleverScan (CSC) files become InspectionsMedias
 * tied to the inspection id. Each pass looks up an optional rename through GetTargetFileName. The
 * source path is resolved under the project path, and the target path is resolved beside the
 * export file. Files and rows build up across calls, because the MediaModel and the standard model
 * are held for the life of the instance.
 */
using System;
using System.IO;
using System.Linq;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v8.Entities;
using EF = TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v8.Export.Creators
{
    internal class MhConditionsMediaCreator
    {
        private int index;
        private readonly MediaModel m_mediaModel;
        private readonly DataExchangeExportConfig m_config;
        private readonly Base.Infrastructure.ValvariaModelExport m_model;
        private readonly MACP8Model m_standardModel;

        public MhConditionsMediaCreator(Base.Infrastructure.ValvariaModelExport model, MACP8Model standardModel, DataExchangeContext context)
        {
            m_model = model;
            m_standardModel = standardModel;
            m_config = context.GetConfig<DataExchangeExportConfig>();
            // If the context supplies no media model, a new one is created here. This new model is
            // not handed back to the context by this class.
            m_mediaModel = context.GetMediaModel<MediaModel>() ?? new MediaModel();
            index = 1;
        }

        public void Build(Guid conditionIndex, Guid obsPk, Guid inspectionIndex)
        {
            // The order of these calls sets the order in which rows and copy jobs are appended:
            // pictures first, then video, ScanEx and CleverScan.
            CreatePictureMapping(conditionIndex, obsPk);
            CreateVideoMapping(obsPk, inspectionIndex);
            CreateScanExMapping(obsPk, inspectionIndex);
            CreateCleverScanMapping(obsPk, inspectionIndex);
        }

        public void CreateVideoMapping(Guid obsPk, Guid inspectionIndex)
        {
            // Only clip media of type CLI that is not marked deleted is exported here.
            foreach (EF.NODOBSMM item in m_model.NodeObservationMedias.Where(f => f.OMM_Observation_FK == obsPk && !f.OMM_Deleted.HasValue && f.OMM_Type == "CLI").ToList())
            {
                MacpInspectionMedia file = new MacpInspectionMedia();
                file.MediaId = Guid.NewGuid();
                file.InspectionId = inspectionIndex;
                // Video files use a fixed relative folder, and the same folder name is used for
                // both the source and the destination of the copy.
                file.FilePath = @"Video\Nod";
                m_standardModel.InspectionsMedias.Add(file);
                string name = item.OMM_FileName;
                // The copy target and the row take the renamed name; the copy source keeps the
                // original OMM_FileName.
                string targetName = GetTargetFileName(name, m_mediaModel);
                file.FileName = targetName;
                m_mediaModel.Files.Add(new MediaFileModel
                {
                    InputFile = Path.Combine(m_config.ProjectPath, @"Video\Nod", name),
                    OutputFile = Path.Combine(Path.GetDirectoryName(m_config.ExportFileName), @"Video\Nod", targetName)
                });
            }
        }

        public void CreatePictureMapping(Guid conditionIndex, Guid obsPk)
        {
            foreach (EF.NODOBSMM item in m_model.NodeObservationMedias.Where(f => f.OMM_Observation_FK == obsPk && !f.OMM_Deleted.HasValue && (f.OMM_Type == "PI1" || f.OMM_Type == "PI2")).ToList())
            {
                var file = new ConditionMedia();
                file.MediaCondId = Guid.NewGuid();
                file.ConditionId = conditionIndex;
                file.FilePath = @"Picture\Nod";
                // Picture rows go to ConditionsMedias, not InspectionsMedias, so they hang off the
                // condition rather than the inspection.
                m_standardModel.ConditionsMedias.Add(file);
                string name = item.OMM_FileName;
                string targetName = GetTargetFileName(name, m_mediaModel);
                file.FileName = targetName;
                m_mediaModel.Files.Add(new MediaFileModel
                {
                    InputFile = Path.Combine(m_config.ProjectPath, @"Picture\Nod", name),
                    OutputFile = Path.Combine(Path.GetDirectoryName(m_config.ExportFileName), @"Picture\Nod", targetName)
                });
            }
        }

        public void CreateScanExMapping(Guid obsPk, Guid inspectionIndex)
        {
            foreach (EF.NODOBSMM item in m_model.NodeObservationMedias.Where(f => f.OMM_Observation_FK == obsPk && !f.OMM_Deleted.HasValue && f.OMM_Type == "SCA").ToList())
            {
                MacpInspectionMedia file = new MacpInspectionMedia();
                file.MediaId = Guid.NewGuid();
                file.InspectionId = inspectionIndex;
                // ScanEx rows keep the relative folder stored on the media row, rather than a
                // fixed folder.
                file.FilePath = item.OMM_FilePath;
                m_standardModel.InspectionsMedias.Add(file);
                string name = item.OMM_FileName;
                string targetName = GetTargetFileName(name, m_mediaModel);
                file.FileName = targetName;
                string path = item.OMM_FilePath;
                m_mediaModel.Files.Add(new MediaFileModel
                {
                    InputFile = Path.Combine(m_config.ProjectPath, @"Module\ScanEx", path, name),
                    OutputFile = Path.Combine(Path.GetDirectoryName(m_config.ExportFileName), path, targetName)
                });
            }
        }

        public void CreateCleverScanMapping(Guid obsPk, Guid inspectionIndex)
        {
            // This pass matches the ScanEx pass except for the media type and the
            // Module\CleverScan source prefix.
            foreach (EF.NODOBSMM item in m_model.NodeObservationMedias.Where(f => f.OMM_Observation_FK == obsPk && !f.OMM_Deleted.HasValue && f.OMM_Type == "CSC").ToList())
            {
                MacpInspectionMedia file = new MacpInspectionMedia();
                file.MediaId = Guid.NewGuid();
                file.InspectionId = inspectionIndex;
                file.FilePath = item.OMM_FilePath;
                m_standardModel.InspectionsMedias.Add(file);
                string name = item.OMM_FileName;
                string targetName = GetTargetFileName(name, m_mediaModel);
                file.FileName = targetName;
                string path = item.OMM_FilePath;
                m_mediaModel.Files.Add(new MediaFileModel
                {
                    InputFile = Path.Combine(m_config.ProjectPath, @"Module\CleverScan", path, name),
                    OutputFile = Path.Combine(Path.GetDirectoryName(m_config.ExportFileName), path, targetName)
                });
            }
        }

        /// <summary>
        /// The first renaming whose SourceName equals the name exactly (a case-sensitive match)
        /// wins. If no entry matches, or the matching entry has an empty TargetName, the original
        /// name is kept. For example, a renaming from a.jpg to N1_a.jpg makes the row and the copy
        /// target use N1_a.jpg.
        /// </summary>
        private string GetTargetFileName(string sourceName, MediaModel mediaModel)
        {
            MediaRenamingModel item = mediaModel.MediaRenamings.FirstOrDefault(m =>
            {
                return m.SourceName == sourceName;
            });

            if (item == null || string.IsNullOrEmpty(item.TargetName))
            {
                return sourceName;
            }

            return item.TargetName;
        }
    }
}
