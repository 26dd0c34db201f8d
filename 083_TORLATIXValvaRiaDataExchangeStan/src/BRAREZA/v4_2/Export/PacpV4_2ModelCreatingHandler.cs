/*
 * Converts an exported Valvaria model into a PACP / MACP 4.2 standard model, as one handler in a
 * chain of data exchange handlers. A request first checks the standard and reads the export config
 * and model from the context. It then narrows the model by the configured filter, and stops early
 * unless a PACP standard type is ticked. Otherwise it adds inspections with their documents,
 * custom fields, conditions and then video and picture entries, and stores the standard model back
 * in the context. Media steps draw only from the observations the condition step returns, and run
 * only when media are exported as files.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Common.Creators;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v4_2.Creators;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v4_2.Entities;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.SDK.GIS.Extensions;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v4_2.Export
{
    /// <summary>
    /// One link in the handler chain; the successor is handed to the base class, which owns passing
    /// the request along.
    /// </summary>
    public class PacpV4_2ModelCreatingHandler : ModelCreatingHandler
    {
        /// <summary>
        /// Declared with new, so it hides the base class member of the same name inside this class.
        /// </summary>
        private new const string StandardTypeName = "Type PACP";
        protected static readonly Guid TEMPLATE_PACP_GUID = new Guid("baf77bee-01ab-42be-a121-3ff47d32aa90");

        /// <summary>
        /// Set at the start of each request, so every private method below relies on
        /// HandleRequestInternal having assigned it first.
        /// </summary>
        private ValvariaModelExport m_model;
        /// <summary>
        /// Built once per handler, and the same instance is passed to every creator made here, so
        /// they all work on one key mapping.
        /// </summary>
        private readonly PublicKeyMapping m_keyMapping;
        private DataExchangeExportConfig m_config;

        public PacpV4_2ModelCreatingHandler(DataExchangeHandler successor) : base(successor)
        {
            m_keyMapping = new PublicKeyMapping();
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            // Runs before anything is read from the context, with the standard name this handler
            // serves.
            EnsureStandardIsValid(context, "PACP / MACP 4.2");

            m_config = context.GetConfig<DataExchangeExportConfig>();
            m_model = context.GetValvariaModel<ValvariaModelExport>();

            // The filter runs before the standard type check, so the Valvaria model is narrowed
            // even when PACP output is not selected.
            ApplyFilterToModel();

            if (!IsStandardTypeSelected())
            {
                return;
            }

            // Reuses a standard model already in the context, else starts an empty one; every step
            // below appends to its lists rather than replacing them.
            var standardModel = context.GetStandardModel<PacpV4_2>() ?? new PacpV4_2();

            CreateInspectionsMapping(standardModel);
            CreateCustomFieldsMapping(standardModel);

            // A single creator serves conditions, video and pictures, all sharing the same key
            // mapping.
            var conditionCreator = new PacpV4_2MediaCreator(m_model, m_keyMapping);
            // The observations returned are already limited to non-deleted observations on SEC
            // sections, so media of deleted or lateral observations never reach the media steps.
            var observations = CreateObservationsMapping(standardModel, conditionCreator);
            CreateVideoMapping(standardModel, observations, conditionCreator);
            CreatePictureMapping(standardModel, observations, conditionCreator);
            context.SetStandardModel(standardModel);
        }

        private void ApplyFilterToModel()
        {
            // Any other filter value leaves the model untouched.
            if (m_config.ExportDataFilter == SewerItemType.Section || m_config.ExportDataFilter == SewerItemType.Lateral)
            {
                // Section and lateral filters narrow inspections to the filtered sections first;
                // observations and statistics are then cut by the already narrowed inspection
                // keys, so this order must hold or orphans stay in the model.
                m_model.SectionInspections = m_model.SectionInspections
                    .Where(x => x.INS_Section_FK.In(m_model.FilteredSections.Select(sec => sec.OBJ_PK).ToArray())).ToList();
                m_model.SectionObservations = m_model.SectionObservations
                    .Where(x => x.OBS_Inspection_FK.In(m_model.SectionInspections.Select(ins => ins.INS_PK).ToArray())).ToList();
                m_model.SectionStatistics = m_model.SectionStatistics
                    .Where(x => x.STA_Inspection_FK.In(m_model.SectionInspections.Select(ins => ins.INS_PK).ToArray())).ToList();
            }
        }

        private bool IsStandardTypeSelected()
        {
            // StandardType holds name/flag pairs; for example a key "Type PACP" set to true lets
            // export continue, while all PACP keys false ends the request after filtering.
            return m_config.FileName.StandardType.Any(f => f.Key.EndsWith("PACP") && f.Value);
        }

        /// <summary>
        /// Each DTO passes its media record and its own file name callback, while all DTOs share
        /// one output folder.
        /// </summary>
        private void CreateMediaMapping(List<MediaDTO> mediaDTOs, string path)
        {
            foreach (var mediaDTO in mediaDTOs)
            {
                PrepareMediaModel(media: mediaDTO.SecObsMM, updateFileNameAction: mediaDTO.UpdateFileNameAction,
                    outputDirectoryPath: path);
            }
        }

        private void CreateVideoMapping(PacpV4_2 standardModel, List<SECOBS> observations, PacpV4_2MediaCreator conditionCreator)
        {
            // Video entries are produced only in File mode; otherwise no media conditions are
            // added.
            if (m_config.ExportingMediaFilesType != ExportingMediaFilesType.File)
            {
                return;
            }

            // The relative path is written into the entries, while targetPath is the absolute
            // folder beside the export file; for an export file at C:\out\data.xml it is
            // C:\out\Video\Sec.
            string videoPath = Path.Combine("Video", "Sec");
            var targetPath = Path.Combine(Path.GetDirectoryName(m_config.ExportFileName), "Video", "Sec");
            // Keeps only media that are not deleted and whose type is "CLI"; the first ToList
            // materializes the selection before each one is mapped.
            var videoMedias = observations
                .SelectMany(f => f.SECOBSMM)
                .Where(f => !f.OMM_Deleted.HasValue && f.OMM_Type == "CLI")
                .ToList()
                .Select(t => new MediaDTO
                {
                    SecObsMM = t,
                    MediaCondition = conditionCreator.MapMediaInspection(t)
                })
                .ToList();
            videoMedias.ForEach(t =>
            {
                // A path the creator already set is kept; only empty paths get the default
                // Video\Sec.
                t.MediaCondition.VideoFilePath = string.IsNullOrEmpty(t.MediaCondition.VideoFilePath) ? videoPath : t.MediaCondition.VideoFilePath;
            });
            videoMedias.ForEach(t =>
            {
                // The lambda captures its own DTO, so the final file name lands in the matching
                // condition entry.
                t.UpdateFileNameAction = x =>
                {
                    t.MediaCondition.VideoFile = x;
                };
            });
            CreateMediaMapping(videoMedias, targetPath);
            // Cast throws InvalidCastException if the creator returned any IMediaCondition that is
            // not a PacpMediaConditions.
            standardModel.MediaConditions.AddRange(videoMedias.Select(t => t.MediaCondition).ToList().Cast<PacpMediaConditions>().ToList());
        }

        private void CreatePictureMapping(PacpV4_2 standardModel, List<SECOBS> observations, PacpV4_2MediaCreator conditionCreator)
        {
            if (m_config.ExportingMediaFilesType != ExportingMediaFilesType.File)
            {
                return;
            }

            string imagePath = Path.Combine("Picture", "Sec");
            var targetPath = Path.Combine(Path.GetDirectoryName(m_config.ExportFileName), "Picture", "Sec");           
            // Pictures cover both media types "PI1" and "PI2", again skipping deleted media.
            var conditionMedias = observations
                .SelectMany(f => f.SECOBSMM)
                .Where(f => !f.OMM_Deleted.HasValue && (f.OMM_Type == "PI1" || f.OMM_Type == "PI2"))
                .ToList()
                .Select(t => new MediaDTO
                {
                    SecObsMM = t,
                    MediaCondition = conditionCreator.MapMediaCondition(t)
                })
                .ToList();

            conditionMedias.ForEach(t =>
            {
                // As with video, a creator path wins over the default Picture\Sec.
                t.MediaCondition.ImagePath = string.IsNullOrEmpty(t.MediaCondition.ImagePath) ? imagePath : t.MediaCondition.ImagePath;
            });

            conditionMedias.ForEach(t =>
            {
                t.UpdateFileNameAction = x =>
                {
                    t.MediaCondition.ImageReference = x;
                };
            });
            CreateMediaMapping(conditionMedias, targetPath);
            standardModel.MediaConditions.AddRange(conditionMedias.Select(t => t.MediaCondition).ToList().Cast<PacpMediaConditions>().ToList());
        }        

        private void CreateInspectionDocumentsMapping(PacpV4_2 standardModel, PacpInspectionCreatorV4_2 inspectionCreator)
        {
            if (m_config.ExportingMediaFilesType != ExportingMediaFilesType.File)
            {
                return;
            }

            string targetPath = Path.Combine(Path.GetDirectoryName(m_config.ExportFileName), "InspectionMedia");

            // Inspection keys are taken after filtering, so documents of inspections that were
            // filtered out are left out. Only sewer inspections are exported, so lateral
            // documents are left out too.
            var secInspPks = m_model.SectionInspections.Where(ins => ins.SECTION.OBJ_Type == "SEC").Select(ins => ins.INS_PK);
            // secInspPks is a deferred query, so it is evaluated again for each document checked.
            var inspectionDocuments = m_model.Documents.Where(doc =>
                secInspPks.Contains(doc.DOC_Record_REF.GetValueOrDefault()) && !doc.DOC_Deleted.HasValue && DocumentHelpers.IsMediaFile(doc.DOC_FileName));
            // Each mapped document entry takes the name its file is copied under.
            inspectionDocuments.ForEach(doc =>
            {
                var media = inspectionCreator.MapInspectionMedia(doc);
                standardModel.MediaInspections.Add(media);
                PrepareMediaModel(doc, x => media.VideoName = x, outputDirectoryPath: targetPath);
            });
        }

        private List<SECOBS> CreateObservationsMapping(PacpV4_2 standardModel, PacpV4_2MediaCreator conditionCreator)
        {
            // condition
            var secObservations = m_model.SectionObservations.Where(obs => obs.SECINSP.SECTION.OBJ_Type == "SEC" && !obs.OBS_Deleted.HasValue).ToList();
            standardModel.Conditions.AddRange(secObservations.Select(conditionCreator.MapConditions).ToList());

            // Groups all conditions in the model, including any already present, per inspection,
            // then pairs continuous entries by the code after its first letter; for example "S01"
            // and "F01" both fall under "01".
            foreach (var conditionItem in standardModel.Conditions.GroupBy(t => t.InspectionId))
            {
                var mm = conditionItem.Where(t => !string.IsNullOrEmpty(t.Continuous)).GroupBy(t => t.Continuous.Substring(1)); // remove S or F
                foreach (var item in mm)
                {
                    var startCondition = item.FirstOrDefault(t => t.Continuous.StartsWith("S"));
                    var finalCondition = item.FirstOrDefault(t => t.Continuous.StartsWith("F"));
                }
            }

            return secObservations;
        }

        private void CreateInspectionsMapping(PacpV4_2 standardModel)
        {
            var inspectionCreator = new PacpInspectionCreatorV4_2(m_model, m_keyMapping);
            // Only inspections on SEC sections are mapped, so lateral inspections are not
            // exported.
            standardModel.Inspections.AddRange(m_model.SectionInspections.Where(f => f.SECTION.OBJ_Type == "SEC").Select(inspectionCreator.MapInspection).ToList());

            // Documents are mapped after the inspections, using the same creator.
            CreateInspectionDocumentsMapping(standardModel, inspectionCreator);
        }

        private void CreateCustomFieldsMapping(PacpV4_2 standardModel)
        {
            // A second creator instance, but it shares the same key mapping as the first.
            var inspectionCreator = new PacpInspectionCreatorV4_2(m_model, m_keyMapping);
            standardModel.PacpCustomFields.AddRange(m_model.SectionInspections.Where(f => f.SECTION.OBJ_Type == "SEC").Select(inspectionCreator.MapPacpCustomField).ToList());
        }

        private static string GetTargetFileName(string sourceName, MediaModel mediaModel)
        {
            // The first renaming with a matching source name wins; with no match or an empty
            // target, for example source "a.jpg", the name comes back unchanged.
            var rename = mediaModel.MediaRenamings.FirstOrDefault(m => m.SourceName == sourceName);
            if (rename == null || String.IsNullOrEmpty(rename.TargetName))
            {
                return sourceName;
            }

            return rename.TargetName;
        }

        /// <summary>
        /// Carries one media record, its mapped entry and the callback that writes its final file
        /// name, from selection through to file preparation.
        /// </summary>
        private class MediaDTO
        {
            public SECOBSMM SecObsMM { get; set; }
            public IMediaCondition MediaCondition { get; set; }
            public IMediaInspection MediaInspection { get; set; }

            public Action<string> UpdateFileNameAction { get; set; }
        }
    }
}
