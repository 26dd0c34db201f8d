/*
 * Turns the exported sewer model into a PACP 4.4 standard model, covering both sewer (PACP) and
 * lateral (LACP) data. The handler first reads the export config and model from the context and
 * narrows the model to the filtered sections. It then adds inspections, custom fields, conditions
 * and, for compact media export, video, picture and document media to the standard model held by
 * the context. A single PublicKeyMapping instance is passed to every creator it builds. Media
 * files are placed beside the export file through PrepareMediaModel, whose callback writes the
 * final file name back into the mapped row.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Common.Creators;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.V4_4.Creators;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.V4_4.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;


namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.V4_4.Export
{
    public class PacpV4_4ModelCreatingHandler: ModelCreatingHandler
    {
        private const string StandardTypeName = "Type PACP";

        /// <summary>
        /// Set from the context on each request; every mapping method reads it, so it must be
        /// assigned before ApplyFilterToModel and the mapping steps run.
        /// </summary>
        private ValvariaModelExport m_model;

        /// <summary>
        /// Created once per handler and passed to the inspection and media creators, so they all
        /// work on the same mapping state.
        /// </summary>
        private readonly PublicKeyMapping m_keyMapping;

        /// <summary>
        /// Also set per request; it decides the data filter, whether PACP is selected, the media
        /// export mode and the base folder for copied files.
        /// </summary>
        private DataExchangeExportConfig m_config;

        public PacpV4_4ModelCreatingHandler(DataExchangeHandler successor) : base(successor)
        {
            m_keyMapping = new PublicKeyMapping();
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            // Validation comes before config and model are read, so an unsuitable standard stops
            // the request before anything is mapped.
            EnsureStandardIsValid(context, "PACP / LACP / MACP 4.4");
            m_config = context.GetConfig<DataExchangeExportConfig>();
            m_model = context.GetValvariaModel<ValvariaModelExport>();
            // Filtering runs before the type check, so the model is narrowed even when PACP is not
            // selected and the handler returns early.
            ApplyFilterToModel();

            if (!IsStandardTypeSelected())
            {
                return;
            }

            // A standard model already on the context is extended rather than replaced; a new one
            // is created only when none exists.
            var standardModel = context.GetStandardModel<PacpV4_4>() ?? new PacpV4_4();
            CreateInspectionsMapping(standardModel);
            CreateCustomFieldsMapping(standardModel);

            // One media creator is shared by the PACP and LACP passes below.
            var mediaCreator = new PacpV4_4MediaCreator(m_model, m_keyMapping);
            // Video and picture mapping reuse this observation list, so they only see media of the
            // observations mapped here.
            var observations = CreateObservationsMapping(standardModel, mediaCreator);
            CreateVideoMapping(standardModel, observations, mediaCreator);
            CreatePictureMapping(standardModel, observations, mediaCreator);

            // The variable is reused: from here on it holds the lateral (LAT) observations for the
            // LACP media passes.
            observations = CreateLacpObservationsMapping(standardModel, mediaCreator);
            CreateLacpVideoMapping(standardModel, observations, mediaCreator);
            CreateLacpPictureMapping(standardModel, observations, mediaCreator);

            context.SetStandardModel(standardModel);
        }

        /// <summary>
        /// Narrows the model only for Section or Lateral filters; with any other filter value all
        /// inspections, observations and statistics stay as they are.
        /// </summary>
        private void ApplyFilterToModel()
        {
            if ((m_config.ExportDataFilter == SewerItemType.Section) || (m_config.ExportDataFilter == SewerItemType.Lateral))
            {
                // The order matters: observations and statistics are matched against
                // SectionInspections after it has been narrowed here, so they follow the filtered
                // sections too.
                m_model.SectionInspections = m_model.SectionInspections.Where(x => x.INS_Section_FK.In(m_model.FilteredSections.Select(sec => sec.OBJ_PK).ToArray()));
                m_model.SectionObservations = m_model.SectionObservations.Where(x => x.OBS_Inspection_FK.In(m_model.SectionInspections.Select(ins => ins.INS_PK).ToArray()));
                m_model.SectionStatistics = m_model.SectionStatistics.Where(x => x.STA_Inspection_FK.In(m_model.SectionInspections.Select(ins => ins.INS_PK).ToArray()));
            }
        }

        /// <summary>
        /// True when any standard type key ending in "PACP" is switched on; for example a key "Type
        /// PACP" with value true selects it, while the same key with false does not.
        /// </summary>
        private bool IsStandardTypeSelected()
        {
            return m_config.FileName.StandardType.Any(f => f.Key.EndsWith("PACP") && f.Value);
        }

        /// <summary>
        /// Hands each media record and its name callback to PrepareMediaModel with the target
        /// folder; the callback is the only way the file name chosen there reaches the mapped
        /// condition.
        /// </summary>
        private void CreateMediaMapping(List<MediaDTO> mediaDTOs, string path)
        {
            foreach (var mediaDTO in mediaDTOs)
            {
                PrepareMediaModel(mediaDTO.SecObsMM, mediaDTO.UpdateFileNameAction, path);
            }
        }

        private void CreatePictureMapping(PacpV4_4 standardModel, List<SECOBS> observations, PacpV4_4MediaCreator conditionCreator)
        {
            // Pictures are mapped and copied only for compact media export; in any other mode no
            // picture conditions are added.
            if (m_config.ExportingMediaFilesType != ExportingMediaFilesType.Compact)
            {
                return;
            }

            // imagePath is the relative folder stored in the standard model, while targetPath is
            // the real folder beside the export file, e.g. an export file in C:\out gives
            // C:\out\Picture\Sec.
            var imagePath = Path.Combine("Picture", "Sec");
            var targetPath = Path.Combine(Path.GetDirectoryName(m_config.ExportFileName)!, "Picture", "Sec");

            // Only media that are not marked deleted and have type PI1 or PI2 are mapped as
            // pictures.
            var mediaDTOs = observations
                .SelectMany(f => f.SECOBSMM)
                .Where(f => !f.OMM_Deleted.HasValue && f.OMM_Type.In(new[] { "PI1", "PI2" }))
                .Select(t =>
                {
                    return new MediaDTO
                    {
                        SecObsMM = t,
                        MediaCondition = conditionCreator.MapMediaCondition(t)
                    };
                })
                .ToList();

            // Keeps a path the creator already filled in; only an empty one falls back to the
            // relative picture folder.
            mediaDTOs.ForEach(t => t.MediaCondition.ImagePath = string.IsNullOrEmpty(t.MediaCondition.ImagePath) ? imagePath : t.MediaCondition.ImagePath);
            // The callback must be set before CreateMediaMapping, which passes it on; it stores
            // the final name in ImageReference.
            mediaDTOs.ForEach(t => t.UpdateFileNameAction = x => t.MediaCondition.ImageReference = x);

            CreateMediaMapping(mediaDTOs, targetPath);
            // Cast throws an InvalidCastException if the creator returns a condition that is not a
            // PacpMediaConditions.
            standardModel.MediaConditions.AddRange(mediaDTOs.Select(t => t.MediaCondition).Cast<PacpMediaConditions>().ToList());
        }

        /// <summary>
        /// Lateral counterpart of CreatePictureMapping: same filter and folders, but rows come from
        /// MapLacpMediaCondition and go to LacpMediaConditions.
        /// </summary>
        private void CreateLacpPictureMapping(PacpV4_4 standardModel, List<SECOBS> observations, PacpV4_4MediaCreator conditionCreator)
        {
            if (m_config.ExportingMediaFilesType != ExportingMediaFilesType.Compact)
            {
                return;
            }

            var imagePath = Path.Combine("Picture", "Sec");
            var targetPath = Path.Combine(Path.GetDirectoryName(m_config.ExportFileName)!, "Picture", "Sec");

            var mediaDTOs = observations
                .SelectMany(f => f.SECOBSMM)
                .Where(f => !f.OMM_Deleted.HasValue && f.OMM_Type.In(new[] { "PI1", "PI2" }))
                .Select(t => new MediaDTO { SecObsMM = t, MediaCondition = conditionCreator.MapLacpMediaCondition(t) })
                .ToList();

            mediaDTOs.ForEach(t => t.MediaCondition.ImagePath = string.IsNullOrEmpty(t.MediaCondition.ImagePath) ? imagePath : t.MediaCondition.ImagePath);
            mediaDTOs.ForEach(t => t.UpdateFileNameAction = x => t.MediaCondition.ImageReference = x);

            CreateMediaMapping(mediaDTOs, targetPath);
            standardModel.LacpMediaConditions.AddRange(mediaDTOs.Select(t => t.MediaCondition).Cast<LacpMediaConditions>().ToList());
        }

        /// <summary>
        /// Maps non-deleted CLI media as video conditions, only for compact export; the final file
        /// name goes into VideoFile.
        /// </summary>
        private void CreateVideoMapping(PacpV4_4 standardModel, List<SECOBS> observations, PacpV4_4MediaCreator conditionCreator)
        {
            if (m_config.ExportingMediaFilesType != ExportingMediaFilesType.Compact)
            {
                return;
            }

            var videoPath = Path.Combine("Video", "Sec");
            var targetPath = Path.Combine(Path.GetDirectoryName(m_config.ExportFileName)!, "Video", "Sec");
            var mediaDTOs = observations
                .SelectMany(f => f.SECOBSMM)
                .Where(f => !f.OMM_Deleted.HasValue && f.OMM_Type == "CLI")
                .Select(t =>
                {
                    return new MediaDTO
                    {
                        SecObsMM = t,
                        MediaCondition = conditionCreator.MapMediaInspection(t)
                    };
                })
                .ToList();

            // An empty VideoFilePath from the creator falls back to the relative Video\Sec folder;
            // a filled one is kept.
            mediaDTOs.ForEach(t => t.MediaCondition.VideoFilePath = string.IsNullOrEmpty(t.MediaCondition.VideoFilePath) ? videoPath : t.MediaCondition.VideoFilePath);

            mediaDTOs.ForEach(t => t.UpdateFileNameAction = x => t.MediaCondition.VideoFile = x);

            CreateMediaMapping(mediaDTOs, targetPath);
            standardModel.MediaConditions.AddRange(mediaDTOs.Select(t => t.MediaCondition).Cast<PacpMediaConditions>().ToList());
        }

        /// <summary>
        /// Lateral counterpart of CreateVideoMapping; LACP videos use the same Video\Sec folder as
        /// PACP ones and are stored in LacpMediaConditions.
        /// </summary>
        private void CreateLacpVideoMapping(PacpV4_4 standardModel, List<SECOBS> observations, PacpV4_4MediaCreator conditionCreator)
        {
            if (m_config.ExportingMediaFilesType != ExportingMediaFilesType.Compact)
            {
                return;
            }

            var videoPath = Path.Combine("Video", "Sec");
            var targetPath = Path.Combine(Path.GetDirectoryName(m_config.ExportFileName)!, "Video", "Sec");
            var mediaDTOs = observations
                .SelectMany(f => f.SECOBSMM)
                .Where(f => !f.OMM_Deleted.HasValue && f.OMM_Type == "CLI")
                .Select(t => new MediaDTO { SecObsMM = t, MediaCondition = conditionCreator.MapLacpMediaInspection(t) })
                .ToList();

            mediaDTOs.ForEach(t => t.MediaCondition.VideoFilePath = string.IsNullOrEmpty(t.MediaCondition.VideoFilePath) ? videoPath : t.MediaCondition.VideoFilePath);
            mediaDTOs.ForEach(t => t.UpdateFileNameAction = x => t.MediaCondition.VideoFile = x);

            CreateMediaMapping(mediaDTOs, targetPath);
            standardModel.LacpMediaConditions.AddRange(mediaDTOs.Select(t => t.MediaCondition).Cast<LacpMediaConditions>().ToList());
        }

        /// <summary>
        /// Nothing is mapped or copied unless compact media export is chosen. forLacp decides
        /// whether sewer or lateral inspections are used and which list receives the rows.
        /// </summary>
        private void CreateInspectionDocumentsMapping(PacpV4_4 standardModel, PacpInspectionCreatorV4_4 inspectionCreator, bool forLacp = false)
        {
            if (m_config.ExportingMediaFilesType != ExportingMediaFilesType.Compact)
            {
                return;
            }

            var targetPath = Path.Combine(Path.GetDirectoryName(m_config.ExportFileName)!, "InspectionMedia");

            // Selects the keys of inspections whose section type is LAT for the lateral pass or
            // SEC for the sewer pass.
            var secInspPks = m_model.SectionInspections.Where(ins => ins.SECTION.OBJ_Type == (forLacp ? "LAT" : "SEC")).Select(ins => ins.INS_PK);
            // A document belongs to an inspection through DOC_Record_REF; a null reference becomes
            // 0, and only non-deleted media files are kept.
            var documents = m_model.Documents.Where(doc => secInspPks.Contains(doc.DOC_Record_REF.GetValueOrDefault()) && !doc.DOC_Deleted.HasValue && DocumentHelpers.IsMediaFile(doc.DOC_FileName));

            // Each mapped document entry takes the name its file is copied under.
            foreach (var doc in documents)
            {
                if (forLacp)
                {
                    // The mapped row is added to the list before PrepareMediaModel runs, and the
                    // callback then sets VideoName on that same object.
                    var media = inspectionCreator.MapLacpInspectionMedia(doc);
                    standardModel.LacpMediaInspections.Add(media);
                    PrepareMediaModel(doc, x => media.VideoName = x, targetPath);
                }
                else
                {
                    var media = inspectionCreator.MapInspectionMedia(doc);
                    standardModel.MediaInspections.Add(media);
                    PrepareMediaModel(doc, x => media.VideoName = x, targetPath);
                }
            }
        }

        /// <summary>
        /// Maps every non-deleted observation of a SEC section to a condition; the list is
        /// materialised so the same objects are returned for media mapping.
        /// </summary>
        private List<SECOBS> CreateObservationsMapping(PacpV4_4 standardModel, PacpV4_4MediaCreator conditionCreator)
        {
            var observations = m_model.SectionObservations.Where(obs => obs.SECINSP.SECTION.OBJ_Type == "SEC" && !obs.OBS_Deleted.HasValue).ToList();
            standardModel.Conditions.AddRange(observations.Select(conditionCreator.MapConditions).ToList());

            // Process continuous conditions
            // For each inspection
            foreach (var inspectionGroup in standardModel.Conditions.GroupBy(t => t.InspectionId))
            {
                // For each continuous condition (grouped for start and finish condition)
                foreach (var continuousGroup in inspectionGroup.Where(t => !string.IsNullOrEmpty(t.Continuous)).GroupBy(t => t.Continuous.Substring(1)))
                {
                    continuousGroup.FirstOrDefault(t => t.Continuous.StartsWith("S"));
                    continuousGroup.FirstOrDefault(t => t.Continuous.StartsWith("F"));
                }
            }

            // Media marked deleted are filtered out later by the video and picture passes, not
            // here.
            return observations;
        }

        /// <summary>
        /// Lateral counterpart of CreateObservationsMapping: LAT observations become
        /// LacpConditions.
        /// </summary>
        private List<SECOBS> CreateLacpObservationsMapping(PacpV4_4 standardModel, PacpV4_4MediaCreator conditionCreator)
        {
            var observations = m_model.SectionObservations.Where(obs => obs.SECINSP.SECTION.OBJ_Type == "LAT" && !obs.OBS_Deleted.HasValue).ToList();
            standardModel.LacpConditions.AddRange(observations.Select(conditionCreator.MapLacpConditions).ToList());

            // Process continuous conditions
            // For each inspection
            foreach (var inspectionGroup in standardModel.LacpConditions.GroupBy(t => t.InspectionId))
            {
                // For each continuous condition (grouped for start and finish condition)
                foreach (var continuousGroup in inspectionGroup.Where(t => !string.IsNullOrEmpty(t.Continuous)).GroupBy(t => t.Continuous.Substring(1)))
                {
                    continuousGroup.FirstOrDefault(t => t.Continuous.StartsWith("S"));
                    continuousGroup.FirstOrDefault(t => t.Continuous.StartsWith("F"));
                }
            }

            return observations;
        }

        /// <summary>
        /// Sections of type SEC feed the PACP inspections and type LAT the LACP inspections;
        /// sections of any other type are left out.
        /// </summary>
        private void CreateInspectionsMapping(PacpV4_4 standardModel)
        {
            var inspectionCreator = new PacpInspectionCreatorV4_4(m_model, m_keyMapping);
            standardModel.Inspections.AddRange(m_model.SectionInspections.Where(f => f.SECTION.OBJ_Type == "SEC").Select(inspectionCreator.MapInspection).ToList());
            standardModel.LacpInspections.AddRange(m_model.SectionInspections.Where(f => f.SECTION.OBJ_Type == "LAT").Select(inspectionCreator.MapLacpInspection).ToList());

            // Documents are mapped for PACP from the sewer inspections and for LACP from the
            // lateral inspections.
            CreateInspectionDocumentsMapping(standardModel, inspectionCreator);
            CreateInspectionDocumentsMapping(standardModel, inspectionCreator, true);
        }

        /// <summary>
        /// Builds its own inspection creator but passes the same key mapping, so custom fields are
        /// mapped with the same mapping state as the inspections.
        /// </summary>
        private void CreateCustomFieldsMapping(PacpV4_4 standardModel)
        {
            var inspectionCreator = new PacpInspectionCreatorV4_4(m_model, m_keyMapping);
            standardModel.PacpCustomFields.AddRange(m_model.SectionInspections.Where(f => f.SECTION.OBJ_Type == "SEC").Select(inspectionCreator.MapPacpCustomField).ToList());
            standardModel.LacpCustomFields.AddRange(m_model.SectionInspections.Where(f => f.SECTION.OBJ_Type == "LAT").Select(inspectionCreator.MapLacpCustomField).ToList());
        }

        /// <summary>
        /// Pairs one source media record with its mapped condition and the callback that stores the
        /// final file name in that condition.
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
