/*
 * Fills a PacpV6 standard model from the export model held in the DataExchangeContext. It splits
 * section inspections by whether their section's OBJ_Type is "LAT", sending them either to the
 * Pacp collections or to the Lacp collections. HandleRequestInternal runs in a fixed order: it
 * reads config and model, narrows inspections, observations and statistics to the filtered
 * sections, and decides which of the two halves to export. It then maps inspections with their
 * documents, custom fields with labels, observations, and the observation media of each enabled
 * half. All passes read m_model and m_config and share the single m_keyMapping given to every
 * creator, and the finished model is stored back into the context.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Common.Creators;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.V6.Creators;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.V6.Entities;
using TORLATIX.ValvaRia.Template;
using TORLATIX.ValvaRia.SDK.GIS.Extensions;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.V6.Export
{
    /// <summary>
    /// Per-run state lives in fields that HandleRequestInternal overwrites at its start, except
    /// m_keyMapping and the two export flags, which carry over from one call to the next on the
    /// same instance.
    /// </summary>
    public class PacpV6ModelCreatingHandler : ModelCreatingHandler
    {
        #region Private Types

        /// <summary>
        /// Pairs one observation media record with the standard entity built from it. Picture
        /// passes fill MediaCondition, video and ScanEx passes fill MediaInspection, and
        /// UpdateFileNameAction writes a file name into that entity's name field.
        /// </summary>
        private class MediaDTO
        {
            public SECOBSMM SecObsMM { get; set; }
            public IMediaCondition MediaCondition { get; set; }
            public IMediaInspection MediaInspection { get; set; }
            public Action<string> UpdateFileNameAction { get; set; }
        }
        #endregion
        private const string StandardTypeName = "Type PACP";

        private ValvariaModelExport m_model;
        /// <summary>
        /// Created once in the constructor and handed to every PacpInspectionCreatorV6 and
        /// PacpV6MediaCreator built in this handler, so all of them work against the same key
        /// mapping instance for the handler's lifetime.
        /// </summary>
        private readonly PublicKeyMapping m_keyMapping;
        private DataExchangeExportConfig m_config;
        /// <summary>
        /// Both flags start true and stay true when the config has no StandardType map; only
        /// SetExportTypes can turn them off.
        /// </summary>
        private bool _exportPACP = true;
        private bool _exportLACP = true;

        public PacpV6ModelCreatingHandler(DataExchangeHandler successor)
            : base(successor)
        {
            m_keyMapping = new PublicKeyMapping();
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            EnsureStandardIsValid(context, "PACP / LACP / MACP 6.0");
            // Config and model are kept in fields because every mapping method below reads them
            // from there instead of taking them as parameters.
            m_config = context.GetConfig<DataExchangeExportConfig>();
            m_model = context.GetValvariaModel<ValvariaModelExport>();

            // Filtering must come before any mapping so that every later pass, including document
            // and custom field mapping, sees only inspections of the filtered sections.
            ApplyFilterToModel();
            SetExportTypes();

            // With both halves off, the method returns before SetStandardModel, so the context's
            // standard model is left exactly as it was.
            if (!_exportPACP && !_exportLACP)
                return;

            // A standard model already in the context is reused, so entries already in it are kept
            // and the lists below are appended to; a new PacpV6 is made only when the context
            // holds none.
            var standardModel = context.GetStandardModel<PacpV6>() ?? new PacpV6();

            CreateInspectionsMapping(standardModel);
            CreateCustomFieldsMapping(standardModel);

            // One media creator serves both halves. Each observation pass returns the list of
            // observations it mapped, and the media passes of that half take their records only
            // from that list, so observation mapping has to run first.
            var conditionCreator = new PacpV6MediaCreator(m_model, m_keyMapping);
            if (_exportPACP)
            {
                var visualInspections = CreateObservationsMapping(standardModel, conditionCreator);
                CreateVideoMapping(standardModel, visualInspections, conditionCreator);
                CreatePictureMapping(standardModel, visualInspections, conditionCreator);
                CreateScanExMapping(standardModel, visualInspections, conditionCreator);
            }

            if (_exportLACP)
            {
                var visualInspections = CreateLacpObservationsMapping(standardModel, conditionCreator);
                CreateLacpVideoMapping(standardModel, visualInspections, conditionCreator);
                CreateLacpPictureMapping(standardModel, visualInspections, conditionCreator);
            }

            context.SetStandardModel(standardModel);
        }

        private void SetExportTypes()
        {
            // A null map leaves the flags at their current values.
            if (m_config.FileName.StandardType == null)
                return;

            // Keys are matched by suffix and only the first matching key counts; its boolean
            // decides the flag. Example: {"Type PACP": true, "Type LACP": false} exports only the
            // Pacp half, and a map with no key ending in "LACP" turns that half off.
            var pacp = m_config.FileName.StandardType.Keys.FirstOrDefault(t => t.EndsWith("PACP"));
            var lacp = m_config.FileName.StandardType.Keys.FirstOrDefault(t => t.EndsWith("LACP"));

            _exportPACP = !String.IsNullOrEmpty(pacp) && m_config.FileName.StandardType[pacp];
            _exportLACP = !String.IsNullOrEmpty(lacp) && m_config.FileName.StandardType[lacp];
        }

        private void ApplyFilterToModel()
        {
            // Only the Section and Lateral filter values narrow the data; any other value leaves
            // all three collections untouched.
            if (m_config.ExportDataFilter == SewerItemType.Section || m_config.ExportDataFilter == SewerItemType.Lateral)
            {
                // Keeps inspections whose section key appears among the keys of FilteredSections.
                m_model.SectionInspections = m_model.SectionInspections.Where(x => x.INS_Section_FK.In(m_model.FilteredSections.Select(sec => sec.OBJ_PK).ToArray()));
                // Observations and statistics are matched against the inspections already narrowed
                // on the line above, so these steps must stay in this order; the inspection keys
                // are rebuilt for each of the two filters.
                m_model.SectionObservations = m_model.SectionObservations.Where(x => x.OBS_Inspection_FK.In(m_model.SectionInspections.Select(ins => ins.INS_PK).ToArray()));
                m_model.SectionStatistics = m_model.SectionStatistics.Where(x => x.STA_Inspection_FK.In(m_model.SectionInspections.Select(ins => ins.INS_PK).ToArray()));
            }
        }

        /// <summary>
        /// Each record is passed to PrepareMediaModel together with its callback and the single
        /// target folder shared by the whole pass.
        /// </summary>
        private void CreateMediaMapping(List<MediaDTO> mediaDTOs, string path)
        {
            foreach (var mediaDTO in mediaDTOs)
            {
                PrepareMediaModel(mediaDTO.SecObsMM, mediaDTO.UpdateFileNameAction, path);
            }
        }

        private void CreatePictureMapping(PacpV6 standardModel, List<SECOBS> observations, PacpV6MediaCreator conditionCreator)
        {
            // When media are excluded, no picture entries are produced at all, not just no copied
            // files.
            if (IsExcludeMediaFiles)
                return;

            // The path recorded in entries defaults to the relative Picture\Sec folder. Only when
            // copying is skipped and relative paths are off does it become the input picture
            // directory instead.
            string imagePath = Path.Combine("Picture", "Sec");
            if (IsSkipCopyMediaFiles && !IsUseRelativeMediaFilesPath)
            {
                imagePath = InputSectionPictureDirectoryPath;
            }

            // The target folder is always Picture\Sec beside the export file, whatever path gets
            // recorded in the entries.
            var targetPath = Path.Combine(Path.GetDirectoryName(m_config.ExportFileName), "Picture", "Sec");

            // Takes every media record, from any observation in the list, that has no deletion
            // mark and whose type is PI1 or PI2.
            var mediaDTOs = observations
                .SelectMany(f => f.SECOBSMM)
                .Where(f => !f.OMM_Deleted.HasValue && (f.OMM_Type == "PI1" || f.OMM_Type == "PI2")).ToList()

                .Select(t => new MediaDTO
                {
                    SecObsMM = t,
                    MediaCondition = conditionCreator.MapMediaConditionPhoto(t)
                }).ToList();
            mediaDTOs.ForEach(t =>
            {
                // A path the creator has already set is kept; only a null or empty one receives
                // the default chosen above.
                t.MediaCondition.ImagePath = String.IsNullOrEmpty(t.MediaCondition.ImagePath) ? imagePath : t.MediaCondition.ImagePath;
            });

            mediaDTOs.ForEach(t =>
            {
                // Each lambda captures its own t, so the name passed in lands in the
                // ImageReference of that record's own condition.
                t.UpdateFileNameAction = x => { t.MediaCondition.ImageReference = x; };
            });


            CreateMediaMapping(mediaDTOs, targetPath);
            // Entries are appended in the order their records were selected; Cast expects each
            // mapped condition to be a PacpMediaConditions.
            standardModel.MediaConditions.AddRange(mediaDTOs.Select(t => t.MediaCondition).ToList().Cast<PacpMediaConditions>());
        }

        private void CreateScanExMapping(PacpV6 standardModel, List<SECOBS> observations, PacpV6MediaCreator mediaCreator)
        {
            if (IsExcludeMediaFiles)
                return;

            // Records of type SCA get a fixed relative folder as their default VideoLocation, with
            // no variant for skipped copying. The same folder under the export directory is the
            // copy target.
            string folderPath = @"Module\ScanEx";
            var targetPath = Path.Combine(Path.GetDirectoryName(m_config.ExportFileName), folderPath);
            var mediaDTOs = observations
                .SelectMany(obs => obs.SECOBSMM)
                .Where(f => !f.OMM_Deleted.HasValue && f.OMM_Type == "SCA").ToList()
                .Select(f => new MediaDTO
                {
                    SecObsMM = f,
                    MediaInspection = mediaCreator.MapMediaInspection(f)
                }).ToList();
            mediaDTOs.ForEach(t =>
            {
                t.MediaInspection.VideoLocation = String.IsNullOrEmpty(t.MediaInspection.VideoLocation) ? folderPath : t.MediaInspection.VideoLocation;
            });
            mediaDTOs.ForEach(t =>
            {
                t.UpdateFileNameAction = x =>
                {

                };
            });
            CreateMediaMapping(mediaDTOs, targetPath);
            standardModel.MediaInspections.AddRange(mediaDTOs.Select(m => m.MediaInspection).ToList().Cast<PacpMediaInspections>());
        }

        /// <summary>
        /// Same steps, filters and paths as CreatePictureMapping, but entries come from
        /// MapLacpMediaCondition and are appended to LacpMediaConditions.
        /// </summary>
        private void CreateLacpPictureMapping(PacpV6 standardModel, List<SECOBS> observations, PacpV6MediaCreator conditionCreator)
        {
            if (IsExcludeMediaFiles)
                return;

            string imagePath = Path.Combine("Picture", "Sec");
            if (IsSkipCopyMediaFiles && !IsUseRelativeMediaFilesPath)
            {
                imagePath = InputSectionPictureDirectoryPath;
            }

            var targetPath = Path.Combine(Path.GetDirectoryName(m_config.ExportFileName), "Picture", "Sec");

            var mediaDTOs = observations
                .SelectMany(f => f.SECOBSMM)
                .Where(f => !f.OMM_Deleted.HasValue && (f.OMM_Type == "PI1" || f.OMM_Type == "PI2")).ToList()
                .Select(t => new MediaDTO
                {
                    SecObsMM = t,
                    MediaCondition = conditionCreator.MapLacpMediaCondition(t)
                }).ToList();
            mediaDTOs.ForEach(t =>
            {
                t.MediaCondition.ImagePath = String.IsNullOrEmpty(t.MediaCondition.ImagePath) ? imagePath : t.MediaCondition.ImagePath;
            });
            mediaDTOs.ForEach(t =>
            {
                t.UpdateFileNameAction = x => { t.MediaCondition.ImageReference = x; };
            });
            CreateMediaMapping(mediaDTOs, targetPath);
            standardModel.LacpMediaConditions.AddRange(mediaDTOs.Select(t => t.MediaCondition).ToList().Cast<LacpMediaConditions>());
        }

        /// <summary>
        /// CLI records become media inspections. VideoLocation defaults to Video\Sec, or to the
        /// input video directory under the same skip-copy condition used for pictures, and the
        /// callback fills VideoName.
        /// </summary>
        private void CreateVideoMapping(PacpV6 standardModel, List<SECOBS> observations, PacpV6MediaCreator inspectionCreator)
        {
            if (IsExcludeMediaFiles)
                return;

            string videoPath = Path.Combine("Video", "Sec");
            if (IsSkipCopyMediaFiles && !IsUseRelativeMediaFilesPath)
            {
                videoPath = InputSectionVideoDirectoryPath;
            }

            var targetPath = Path.Combine(Path.GetDirectoryName(m_config.ExportFileName), "Video", "Sec");

            var mediaDTOs = observations
                .SelectMany(f => f.SECOBSMM)
                .Where(f => !f.OMM_Deleted.HasValue && f.OMM_Type == "CLI").ToList()
                .Select(t => new MediaDTO
                {
                    SecObsMM = t,
                    MediaInspection = inspectionCreator.MapMediaInspectionVideo(t)
                }).ToList();
            mediaDTOs.ForEach(t =>
            {
                t.MediaInspection.VideoLocation = String.IsNullOrEmpty(t.MediaInspection.VideoLocation) ? videoPath : t.MediaInspection.VideoLocation;
            });
            mediaDTOs.ForEach(t =>
            {
                t.UpdateFileNameAction = x => { t.MediaInspection.VideoName = x; };
            });
            CreateMediaMapping(mediaDTOs, targetPath);
            standardModel.MediaInspections.AddRange(mediaDTOs.Select(t => t.MediaInspection).ToList().Cast<PacpMediaInspections>());
        }

        /// <summary>
        /// Same as CreateVideoMapping, but entries come from MapLacpMediaInspectionVideo and are
        /// appended to LacpMediaInspections.
        /// </summary>
        private void CreateLacpVideoMapping(PacpV6 standardModel, List<SECOBS> observations, PacpV6MediaCreator inspectionCreator)
        {
            if (IsExcludeMediaFiles)
                return;

            string videoPath = Path.Combine("Video", "Sec");
            if (IsSkipCopyMediaFiles && !IsUseRelativeMediaFilesPath)
            {
                videoPath = InputSectionVideoDirectoryPath;
            }

            var targetPath = Path.Combine(Path.GetDirectoryName(m_config.ExportFileName), "Video", "Sec");
            var mediaDTOs = observations
                .SelectMany(f => f.SECOBSMM)
                .Where(f => !f.OMM_Deleted.HasValue && f.OMM_Type == "CLI").ToList()
                .Select(t => new MediaDTO
                {
                    SecObsMM = t,
                    MediaInspection = inspectionCreator.MapLacpMediaInspectionVideo(t)
                }).ToList();
            mediaDTOs.ForEach(t =>
            {
                t.MediaInspection.VideoLocation = String.IsNullOrEmpty(t.MediaInspection.VideoLocation) ? videoPath : t.MediaInspection.VideoLocation;
            });
            mediaDTOs.ForEach(t =>
            {
                t.UpdateFileNameAction = x => { t.MediaInspection.VideoName = x; };
            });
            CreateMediaMapping(mediaDTOs, targetPath);
            standardModel.LacpMediaInspections.AddRange(mediaDTOs.Select(t => t.MediaInspection).ToList().Cast<LacpMediaInspections>());
        }

        /// <summary>
        /// forLacp selects the half. Inspections are chosen here by their section's
        /// V_OBJ_IsLateral, not by OBJ_Type, and each document becomes either a Lacp or a Pacp
        /// media inspection.
        /// </summary>
        private void CreateInspectionDocumentsMapping(PacpV6 standardModel, PacpInspectionCreatorV6 inspectionCreator, bool forLacp = false)
        {
            if (IsExcludeMediaFiles)
                return;

            var targetPath = Path.Combine(Path.GetDirectoryName(m_config.ExportFileName), "InspectionMedia");
            var secInspPks = m_model.SectionInspections.Where(ins => ins.SECTION.V_OBJ_IsLateral == forLacp ).Select(ins => ins.INS_PK);
            // A document is kept when its DOC_Record_REF matches one of those inspection keys (a
            // null reference is compared as its type's default), it has no deletion mark, and
            // DocumentHelpers.IsMediaFile accepts its file name.
            var documents = m_model.Documents.Where(doc => secInspPks.Contains(doc.DOC_Record_REF.GetValueOrDefault()) && !doc.DOC_Deleted.HasValue && DocumentHelpers.IsMediaFile(doc.DOC_FileName));
            // Each mapped document entry takes the name its file is copied under into
            // InspectionMedia.
            documents.ForEach(doc =>
            {
                if (forLacp)
                {
                    // The entry is added to the model before PrepareMediaModel runs; the callback
                    // fills its VideoName afterwards.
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
            });
        }

        /// <summary>
        /// Maps every observation without a deletion mark whose section's OBJ_Type is not "LAT"
        /// into Conditions. It returns that same list so the picture, video and ScanEx passes draw
        /// their records from exactly these observations.
        /// </summary>
        private List<SECOBS> CreateObservationsMapping(PacpV6 standardModel, PacpV6MediaCreator conditionCreator)
        {
            var observations = m_model.SectionObservations.Where(obs => obs.SECINSP.SECTION.OBJ_Type != "LAT" && !obs.OBS_Deleted.HasValue).ToList();
            standardModel.Conditions.AddRange(observations.Select(conditionCreator.MapConditions).ToList());

            var groupByInsp = standardModel.Conditions.GroupBy(t => t.InspectionId);
            foreach (var group in groupByInsp)
            {
                var groupByCont = @group.Where(t => !string.IsNullOrEmpty(t.Continuous)).GroupBy(t => t.Continuous.Substring(1));
                foreach (var continGroup in groupByCont)
                {
                    var distance = continGroup.FirstOrDefault(t => t.Continuous.StartsWith("S"));
                    var logging = continGroup.FirstOrDefault(t => t.Continuous.StartsWith("F"));
                }
            }
            return observations;
        }

        /// <summary>
        /// Counterpart for "LAT" sections: conditions go to LacpConditions, and the returned
        /// observations feed the Lacp video and picture passes.
        /// </summary>
        private List<SECOBS> CreateLacpObservationsMapping(PacpV6 standardModel, PacpV6MediaCreator conditionCreator)
        {
            var observations = m_model.SectionObservations.Where(obs => obs.SECINSP.SECTION.OBJ_Type == "LAT" && !obs.OBS_Deleted.HasValue).ToList();
            standardModel.LacpConditions.AddRange(observations.Select(conditionCreator.MapLacpConditions).ToList());

            var groupByInsp = standardModel.LacpConditions.GroupBy(t => t.InspectionId);
            foreach (var group in groupByInsp)
            {
                var groupByCont = @group.Where(t => !string.IsNullOrEmpty(t.Continuous)).GroupBy(t => t.Continuous.Substring(1));
                foreach (var continGroup in groupByCont)
                {
                    var distance = continGroup.FirstOrDefault(t => t.Continuous.StartsWith("S"));
                    var logging = continGroup.FirstOrDefault(t => t.Continuous.StartsWith("F"));
                }
            }
            return observations;
        }

        /// <summary>
        /// Inspections of sections whose OBJ_Type is not "LAT" go to Inspections, and those of
        /// "LAT" sections go to LacpInspections, each only when its flag is on. Each half's
        /// documents are mapped right after its inspections.
        /// </summary>
        private void CreateInspectionsMapping(PacpV6 standardModel)
        {
            var inspectionCreator = new PacpInspectionCreatorV6(m_model, m_keyMapping);

            if (_exportPACP)
            {
                standardModel.Inspections.AddRange(m_model.SectionInspections.Where(f => f.SECTION.OBJ_Type != "LAT").Select(inspectionCreator.MapInspection).ToList());
                CreateInspectionDocumentsMapping(standardModel, inspectionCreator);
            }

            if (_exportLACP)
            {
                standardModel.LacpInspections.AddRange(m_model.SectionInspections.Where(f => f.SECTION.OBJ_Type == "LAT").Select(inspectionCreator.MapLacpInspection).ToList());
                CreateInspectionDocumentsMapping(standardModel, inspectionCreator, true);
            }
        }

        /// <summary>
        /// A separate inspection creator is made here with the same shared key mapping. Each
        /// enabled half gets one custom field entry per inspection, followed by that half's labels.
        /// </summary>
        private void CreateCustomFieldsMapping(PacpV6 standardModel)
        {
            var inspectionCreator = new PacpInspectionCreatorV6(m_model, m_keyMapping);
            if (_exportPACP)
            {
                standardModel.PacpCustomFields.AddRange(m_model.SectionInspections.Where(f => f.SECTION.OBJ_Type != "LAT").Select(inspectionCreator.MapPacpCustomField).ToList());
                SetSectionCustomLabels(standardModel);
            }

            if (_exportLACP)
            {
                standardModel.LacpCustomFields.AddRange(m_model.SectionInspections.Where(f => f.SECTION.OBJ_Type == "LAT").Select(inspectionCreator.MapLacpCustomField).ToList());
                SetLateralCustomLabels(standardModel);
            }
        }

        /// <summary>
        /// Labels come from the "detail_s_inspection" view of the project section template: custom
        /// fields one to ten take the first caption item of the columns bound to INS_Spare1 through
        /// INS_Spare10. Without a template nothing is added. If the view or a column is missing,
        /// all ten entries are still added, with a null label where no caption was found.
        /// </summary>
        private void SetSectionCustomLabels(PacpV6 standardModel)
        {
            if (ProjectTemplateSection == null) return;

            TemplateView detailSectionInspection = ProjectTemplateSection.Views.FirstOrDefault(t => t.Name == "detail_s_inspection");
            standardModel.PacpCustomLabels.Add(new PacpCustomLabel { FieldName = "Custom_Field_One", Label = detailSectionInspection?.Columns
                .FirstOrDefault(t => t.BoundProperty.PropertyName == "INS_Spare1")?.Caption.Items?.FirstOrDefault()?.Value });
            standardModel.PacpCustomLabels.Add(new PacpCustomLabel { FieldName = "Custom_Field_Two", Label = detailSectionInspection?.Columns
                .FirstOrDefault(t => t.BoundProperty.PropertyName == "INS_Spare2")?.Caption.Items?.FirstOrDefault()?.Value });
            standardModel.PacpCustomLabels.Add(new PacpCustomLabel { FieldName = "Custom_Field_Three", Label = detailSectionInspection?.Columns
                .FirstOrDefault(t => t.BoundProperty.PropertyName == "INS_Spare3")?.Caption.Items?.FirstOrDefault()?.Value });
            standardModel.PacpCustomLabels.Add(new PacpCustomLabel { FieldName = "Custom_Field_Four", Label = detailSectionInspection?.Columns
                .FirstOrDefault(t => t.BoundProperty.PropertyName == "INS_Spare4")?.Caption.Items?.FirstOrDefault()?.Value });
            standardModel.PacpCustomLabels.Add(new PacpCustomLabel { FieldName = "Custom_Field_Five", Label = detailSectionInspection?.Columns
                .FirstOrDefault(t => t.BoundProperty.PropertyName == "INS_Spare5")?.Caption.Items?.FirstOrDefault()?.Value });
            standardModel.PacpCustomLabels.Add(new PacpCustomLabel { FieldName = "Custom_Field_Six", Label = detailSectionInspection?.Columns
                .FirstOrDefault(t => t.BoundProperty.PropertyName == "INS_Spare6")?.Caption.Items?.FirstOrDefault()?.Value });
            standardModel.PacpCustomLabels.Add(new PacpCustomLabel { FieldName = "Custom_Field_Seven", Label = detailSectionInspection?.Columns
                .FirstOrDefault(t => t.BoundProperty.PropertyName == "INS_Spare7")?.Caption.Items?.FirstOrDefault()?.Value });
            standardModel.PacpCustomLabels.Add(new PacpCustomLabel { FieldName = "Custom_Field_Eight", Label = detailSectionInspection?.Columns
                .FirstOrDefault(t => t.BoundProperty.PropertyName == "INS_Spare8")?.Caption.Items?.FirstOrDefault()?.Value });
            standardModel.PacpCustomLabels.Add(new PacpCustomLabel { FieldName = "Custom_Field_Nine", Label = detailSectionInspection?.Columns
                .FirstOrDefault(t => t.BoundProperty.PropertyName == "INS_Spare9")?.Caption.Items?.FirstOrDefault()?.Value });
            standardModel.PacpCustomLabels.Add(new PacpCustomLabel { FieldName = "Custom_Field_Ten", Label = detailSectionInspection?.Columns
                .FirstOrDefault(t => t.BoundProperty.PropertyName == "INS_Spare10")?.Caption.Items?.FirstOrDefault()?.Value });
        }

        /// <summary>
        /// Reads the same view and the same INS_Spare columns as SetSectionCustomLabels, so both
        /// halves carry identical captions; only the label type and target list differ.
        /// </summary>
        private void SetLateralCustomLabels(PacpV6 standardModel)
        {
            if (ProjectTemplateSection == null) return;

            TemplateView detailSectionInspection = ProjectTemplateSection.Views.FirstOrDefault(t => t.Name == "detail_s_inspection");
            standardModel.LacpCustomLabels.Add(new LacpCustomLabel { FieldName = "Custom_Field_One", Label = detailSectionInspection?.Columns
                .FirstOrDefault(t => t.BoundProperty.PropertyName == "INS_Spare1")?.Caption.Items?.FirstOrDefault()?.Value });
            standardModel.LacpCustomLabels.Add(new LacpCustomLabel { FieldName = "Custom_Field_Two", Label = detailSectionInspection?.Columns
                .FirstOrDefault(t => t.BoundProperty.PropertyName == "INS_Spare2")?.Caption.Items?.FirstOrDefault()?.Value });
            standardModel.LacpCustomLabels.Add(new LacpCustomLabel { FieldName = "Custom_Field_Three", Label = detailSectionInspection?.Columns
                .FirstOrDefault(t => t.BoundProperty.PropertyName == "INS_Spare3")?.Caption.Items?.FirstOrDefault()?.Value });
            standardModel.LacpCustomLabels.Add(new LacpCustomLabel { FieldName = "Custom_Field_Four", Label = detailSectionInspection?.Columns
                .FirstOrDefault(t => t.BoundProperty.PropertyName == "INS_Spare4")?.Caption.Items?.FirstOrDefault()?.Value });
            standardModel.LacpCustomLabels.Add(new LacpCustomLabel { FieldName = "Custom_Field_Five", Label = detailSectionInspection?.Columns
                .FirstOrDefault(t => t.BoundProperty.PropertyName == "INS_Spare5")?.Caption.Items?.FirstOrDefault()?.Value });
            standardModel.LacpCustomLabels.Add(new LacpCustomLabel { FieldName = "Custom_Field_Six", Label = detailSectionInspection?.Columns
                .FirstOrDefault(t => t.BoundProperty.PropertyName == "INS_Spare6")?.Caption.Items?.FirstOrDefault()?.Value });
            standardModel.LacpCustomLabels.Add(new LacpCustomLabel { FieldName = "Custom_Field_Seven", Label = detailSectionInspection?.Columns
                .FirstOrDefault(t => t.BoundProperty.PropertyName == "INS_Spare7")?.Caption.Items?.FirstOrDefault()?.Value });
            standardModel.LacpCustomLabels.Add(new LacpCustomLabel { FieldName = "Custom_Field_Eight", Label = detailSectionInspection?.Columns
                .FirstOrDefault(t => t.BoundProperty.PropertyName == "INS_Spare8")?.Caption.Items?.FirstOrDefault()?.Value });
            standardModel.LacpCustomLabels.Add(new LacpCustomLabel { FieldName = "Custom_Field_Nine", Label = detailSectionInspection?.Columns
                .FirstOrDefault(t => t.BoundProperty.PropertyName == "INS_Spare9")?.Caption.Items?.FirstOrDefault()?.Value });
            standardModel.LacpCustomLabels.Add(new LacpCustomLabel { FieldName = "Custom_Field_Ten", Label = detailSectionInspection?.Columns
                .FirstOrDefault(t => t.BoundProperty.PropertyName == "INS_Spare10")?.Caption.Items?.FirstOrDefault()?.Value });
        }
    }
}
