/*
 * Builds the media part of a DWA M-150 export variant that renames clips and pictures by its own
 * scheme and uses the folders Bilder, Videos and Pläne. Before the base pass, it adds a renaming
 * for each clip or picture observation medium and queues the project's documents for copying. The
 * base pass then resolves the files, with the override below keeping section or lateral media
 * according to the export data filter. Afterwards, the clip name fields of every input file are
 * blanked.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.DwaM150.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers;

namespace TORLATIX.ValvaRia.DataExchange.Standards.DwaM150.Export
{
    public class DwaM150KwlMediaModelCreatingHandler : DwaM150MediaModelCreatingHandler
    {
        private DwaM150StandardModel m_standardModel;
        private ValvariaModelExport m_valvariaModel;
        private MediaModel m_mediaModel;
        private SewerItemType m_dataFilter;
        private string m_projectPath;

        private const string PICTURE_DEFAULT_FRAME_NUMBER = "01";

        protected override string FOTO => "Bilder";

        protected override string VIDEO => "Videos";

        public DwaM150KwlMediaModelCreatingHandler(DataExchangeHandler successor)
            : base(successor)
        {
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            // Renamings and documents go into this instance, but the base pass fetches the media
            // model from the context again, so it sees them only if the context returned one here.
            m_mediaModel = context.GetMediaModel<MediaModel>() ?? new MediaModel();
            m_standardModel = context.GetStandardModel<DwaM150StandardModel>();
            m_valvariaModel = context.GetValvariaModel<ValvariaModelExport>();
            m_dataFilter = context.GetConfig<DataExchangeExportConfig>().ExportDataFilter;
            // Assigned here because AddProjectDocuments reads it before the base pass sets it.
            m_config = context.GetConfig<DataExchangeExportConfig>();

            var workingModel = context.GetStandardModel<DwaM150StandardModel>();

            PrepareMediaModel();

            base.HandleRequestInternal(context);

            // Runs after the base pass, which still reads HI116 and KI116 to find the source
            // clips; HZ009 and KZ009 keep the names the base pass wrote.
            RemoveClipFilenames(workingModel);
        }

        private void RemoveClipFilenames(DwaM150StandardModel standardModel)
        {
            foreach (var data in standardModel.InputFiles)
            {
                foreach (var ki in data.ItemsKg.Where(kg => kg.KI != null).SelectMany(kg => kg.KI).Where(ki => ki != null))
                {
                    ki.KI116 = string.Empty;
                }

                foreach (var hi in data.ItemsHg.Where(hg => hg.HI != null).SelectMany(hg => hg.HI).Where(hi => hi != null))
                {
                    hi.HI116 = string.Empty;
                }
            }
        }

        private void PrepareMediaModel()
        {
            foreach (var media in m_valvariaModel.SectionObservationMedias)
            {
                string fileName;
                var inspection = media.SECOBS.SECINSP;
                var section = inspection.SECTION;

                var fileExtension = Path.GetExtension(media.OMM_FileName);
                var postfix = AddPostfixIfOppositeInspectionExists(inspection);

                var startDate = inspection.INS_StartDate?.ToString("ddMMyyyy", CultureInfo.InvariantCulture);
                // Picture names use the export day's date, not the inspection's.
                var convertDate = DateTime.Now.ToString("ddMMyyyy", CultureInfo.InvariantCulture);

                switch (media.OMM_Type)
                {
                    case "CLI":
                        var fromNode = m_valvariaModel.Nodes.FirstOrDefault(x => x.OBJ_PK == section.OBJ_FromNode_REF)?.OBJ_Key;
                        var toNode = m_valvariaModel.Nodes.FirstOrDefault(x => x.OBJ_PK == section.OBJ_ToNode_REF)?.OBJ_Key;

                        // For example, node keys S1 and S2 give S1_S2_, then the start date as
                        // ddMMyyyy, then _G when it applies, then the original extension; a node
                        // that is not found or a missing start date leaves that segment empty.
                        fileName = $"{fromNode}_{toNode}_{startDate}{postfix}{fileExtension}";
                        break;
                    case string mediaType when mediaType.StartsWith("PI"):
                        // The time counter 00:12:34.500 is cut at the dot and loses its colons,
                        // giving 001234; then come frame 01, a dot, the inspection's video
                        // reference and the original extension.
                        fileName = $"{convertDate}_{media.SECOBS.OBS_TimeCtr?.Split('.')[0].Replace(":", "")}{PICTURE_DEFAULT_FRAME_NUMBER}.{inspection.INS_VideoRef}{fileExtension}";
                        break;
                    default:
                        continue;
                }

                fileName = fileName.ReplaceIllegalFileNameCharacters();

                m_mediaModel.MediaRenamings.Add(
                    new MediaRenamingModel
                    {
                        SourceName = media.OMM_FileName,
                        TargetName = fileName,
                    });
            }

            AddProjectDocuments();
        }

        /// <summary>
        /// Queues every file directly inside ProjectPath\Misc\Docu, but not its subfolders, for
        /// copying to a Pläne folder beside the export file; DirectoryInfo.GetFiles throws if that
        /// folder is missing.
        /// </summary>
        private void AddProjectDocuments()
        {
            var projectDocPath = Path.Combine(m_config.ProjectPath, "Misc", "Docu");
            var dir = new DirectoryInfo(projectDocPath);
            var fileInfos = dir.GetFiles();
            m_mediaModel.Files.AddRange(
                fileInfos.Select(
                    file =>
                        new MediaFileModel
                        {
                            InputFile = file.FullName,
                            OutputFile = Path.Combine(Path.GetDirectoryName(m_config.ExportFileName), "Pläne", file.Name),
                        }));
        }

        /// <summary>
        /// Returns _G only for an inspection not in direction 1, on a section that also has a
        /// direction-1 inspection: with directions 1 and 2, media of the direction-2 inspection get
        /// _G and those of direction 1 get nothing.
        /// </summary>
        private string AddPostfixIfOppositeInspectionExists(SECINSP inspection)
        {
            var section = inspection.SECTION;
            var hasSecInspection = section.SECINSP.Any(x => x.INS_InspectionDir == 1);
            var hasOppSecInspection = section.SECINSP.Any(x => x.INS_InspectionDir != 1);

            if (hasSecInspection && hasOppSecInspection && inspection.INS_InspectionDir != 1)
            {
                return "_G";
            }

            return string.Empty;
        }

        /// <summary>
        /// With filter Section, only section media get a path; with Lateral, every non-section item
        /// gets one, node media included. Otherwise the path is empty, so nothing is copied, though
        /// the target name is still written. Paths have no category folder.
        /// </summary>
        protected override string PrepareOutFilePath(string targetDirectory, bool isSection, string filename, bool isNode)
        {
            if (isSection && m_dataFilter == SewerItemType.Section)
            {
                return GetMediaFilePath(targetDirectory, filename);
            }

            if (!isSection && m_dataFilter == SewerItemType.Lateral)
            {
                return GetMediaFilePath(targetDirectory, filename);
            }

            return string.Empty;
        }
    }
}
