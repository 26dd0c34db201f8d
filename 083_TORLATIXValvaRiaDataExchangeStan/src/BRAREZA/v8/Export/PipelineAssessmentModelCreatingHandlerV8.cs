/*
 * Builds the standard export model from the loaded export model. It checks the standard, narrows
 * the data to the chosen filter, reads the file-name configuration to decide whether the PACP and
 * LACP parts are written, and then fills the standard model's lists in a fixed order. Inspections,
 * custom fields and ratings are mapped first; observations come next, and the observation list
 * each branch returns feeds its video, picture and scan media steps. The config, export model and
 * key mapping sit in fields set at the start of HandleRequestInternal, so every helper depends on
 * that setup having run first.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v8.Creators;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v8.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v8.Infrastructure;
using TORLATIX.ValvaRia.Template;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TORLATIX.ValvaRia.SDK.GIS.Extensions;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v8.Export
{
    /// <summary>
    /// Represents a handler responsible for creating standard model specifically for <see cref="BRAREZA.v8.Export.PipelineAssessmentStandardExport"/>.
    /// </summary>
    public class PipelineAssessmentModelCreatingHandlerV8 : ModelCreatingHandler
    {
        private const string StandardTypeName = "Type PACP";
        protected static readonly Guid TEMPLATE_PACP_GUID = new Guid("748c9906-73e8-4622-bbab-27830b03ab37");

        /// <summary>
        /// Inspection state that marks an inspection as completed; CreateRatingsMapping turns
        /// statistics into ratings only when their inspection has this state.
        /// </summary>
        private const string PACP_LACP_INSPECTION_STATUS_CONSIDERED_AS_COMPLETED = "CI";
        /// <summary>
        /// Decimal places passed to the formatter for the merged Risk value in both rating merges.
        /// </summary>
        private const int RISK_DECIMAL_PLACES = 1;
        /// <summary>
        /// Export model for the current request; ApplyFilterToModel replaces its inspection,
        /// observation and statistics sequences, so every later step reads the narrowed data.
        /// </summary>
        private ValvariaModelExport m_model;

        /// <summary>
        /// Created once in the constructor and never reset in this class; the same instance is
        /// handed to every inspection and media creator built here, so all of them work against one
        /// mapping.
        /// </summary>
        private readonly PublicKeyMapping m_keyMapping;
        private DataExchangeExportConfig m_config;

        private readonly IDbVersionCreator _dbVersionCreator;

        /// <summary>
        /// Both flags start true and are changed only by SetExportTypes. That method returns early
        /// when the config has no StandardType map, and in that case the flags keep whatever values
        /// they already had.
        /// </summary>
        private bool _exportPACP = true;
        private bool _exportLACP = true;

        /// <summary>
        /// Passes the successor to the base handler chain, creates the shared key mapping and keeps
        /// the version-record creator for later requests.
        /// </summary>
        public PipelineAssessmentModelCreatingHandlerV8(DataExchangeHandler successor, IDbVersionCreator dbVersionCreator) :
                 base(successor) =>
            (m_keyMapping, _dbVersionCreator) = (new PublicKeyMapping(), dbVersionCreator);

        /// <summary>
        /// Runs the whole export mapping for one request. The steps must keep this order: the
        /// filter narrows the model before any mapping reads it, and the media steps need the
        /// observation lists returned by the observation mapping.
        /// </summary>
        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            // The context is checked against the single accepted standard name before any state is
            // read from it.
            EnsureStandardIsValid(context, new[] { "PACP / LACP / MACP 8.0" });

            m_config = context.GetConfig<DataExchangeExportConfig>();
            m_model = context.GetValvariaModel<ValvariaModelExport>();

            // Filtering runs before any creator is built, because every mapping step reads the
            // filtered sequences from m_model.
            ApplyFilterToModel();
            SetExportTypes();

            // With neither part selected, the method returns before touching the context's
            // standard model.
            if (!_exportPACP && !_exportLACP)
                return;

            // A standard model already held by the context is reused, so the lists filled below
            // are appended to it; a new model is created only when the context has none.
            var standardModel = context.GetStandardModel<PACPv8>() ?? new PACPv8();

            // DbVersions is replaced with a list holding one new record rather than being appended
            // to.
            standardModel.DbVersions = new List<Brareza8DbVersion>() { _dbVersionCreator.CreateDbVersionRecord() };

            // These three steps check the PACP and LACP flags themselves, so they run for
            // whichever parts are selected.
            CreateInspectionsMapping(standardModel);

            CreateCustomFieldsMapping(standardModel);

            CreateRatingsMapping(standardModel);

            // One media creator is shared by the PACP and LACP branches below.
            var conditionCreator = new PipelineAssessmentMediaCreatorV8(m_model, m_keyMapping);

            if (_exportPACP)
            {
                // The returned list holds only the observations mapped here, and it limits the
                // media steps that follow to attachments of those observations.
                var observations = CreateObservationsMapping(standardModel, conditionCreator);

                CreateVideoMapping(standardModel, observations, conditionCreator);

                CreatePictureMapping(standardModel, observations, conditionCreator);

                CreateScanExMapping(standardModel, observations, conditionCreator);
            }

            // The LACP branch repeats the pattern using lateral observations, but it has no scan
            // step.
            if (_exportLACP)
            {
                var lacpObservations = CreateLacpObservationsMapping(standardModel, conditionCreator);

                CreateLacpVideoMapping(standardModel, lacpObservations, conditionCreator);

                CreateLacpPictureMapping(standardModel, lacpObservations, conditionCreator);
            }

            // The model is stored back in the context even when it was taken from the context at
            // the start.
            context.SetStandardModel(standardModel);
        }

        /// <summary>
        /// Each part is enabled only when the StandardType map has a key with the matching suffix
        /// and that key's value is true. For example, {"Type PACP": true, "Type LACP": false}
        /// enables PACP only, and a map with no key ending in "LACP" disables LACP. If several keys
        /// share a suffix, the first one found decides.
        /// </summary>
        private void SetExportTypes()
        {
            if (m_config.FileName.StandardType == null)
                return;

            var pacpKey = m_config.FileName.StandardType.Keys.FirstOrDefault(t => t.EndsWith("PACP"));            
            var lacpKey = m_config.FileName.StandardType.Keys.FirstOrDefault(t => t.EndsWith("LACP"));

            _exportPACP = !string.IsNullOrEmpty(pacpKey) && m_config.FileName.StandardType[pacpKey];
            _exportLACP = !string.IsNullOrEmpty(lacpKey) && m_config.FileName.StandardType[lacpKey];
        }
        private void ApplyFilterToModel()
        {
            if (m_config.ExportDataFilter != SewerItemType.NotDefined)
            {
                // The order of these three filters matters. Inspections are narrowed to the
                // filtered sections first. Observations and statistics are then narrowed through
                // the already-filtered inspections, so they never outlive their inspection. For
                // no filter (NotDefined) the model is taken as it stands.
                m_model.SectionInspections = m_model.SectionInspections
                    .Where(x => x.INS_Section_FK.In(m_model.FilteredSections.Select(sec => sec.OBJ_PK).ToArray()));

                m_model.SectionObservations = m_model.SectionObservations
                    .Where(x => x.OBS_Inspection_FK.In(m_model.SectionInspections.Select(ins => ins.INS_PK).ToArray()));

                m_model.SectionStatistics = m_model.SectionStatistics
                    .Where(x => x.STA_Inspection_FK.In(m_model.SectionInspections.Select(ins => ins.INS_PK).ToArray()));
            }
        }

        /// <summary>
        /// Passes each entry to PrepareMediaModel together with its own file-name callback and the
        /// shared target folder; the callback is how a name is written back into that entry's
        /// mapped record.
        /// </summary>
        private void CreateMediaMapping(List<MediaDTO> mediaDTOs, string path)
        {
            foreach (var mediaDTO in mediaDTOs)
            {
                PrepareMediaModel(mediaDTO.SecObsMM, mediaDTO.UpdateFileNameAction, path);
            }
        }

        /// <summary>
        /// Exports picture attachments of the given observations: entries that are not deleted and
        /// have type PI1 or PI2. Each becomes a media condition record, is prepared into the
        /// export's Picture\Sec folder and is then added to MediaConditions.
        /// </summary>
        private void CreatePictureMapping(PACPv8 standardModel, List<SECOBS> observations,
            PipelineAssessmentMediaCreatorV8 conditionCreator)
        {
            if (IsExcludeMediaFiles)
            {
                return;
            }

            // This relative folder is the default location written into records whose mapped
            // FilePath is empty.
            var imagePath = Path.Combine("Picture", "Sec");

            // When copying is skipped and relative paths are off, records point at the input
            // picture folder instead, because no copy will exist beside the export file.
            if (IsSkipCopyMediaFiles && !IsUseRelativeMediaFilesPath)
            {
                imagePath = InputSectionPictureDirectoryPath;
            }

            // Target folder for prepared files: Picture\Sec under the directory of the export
            // file.
            var targetPath = Path.Combine(Path.GetDirectoryName(m_config.ExportFileName), "Picture", "Sec");

            // The first ToList fixes the filtered attachments before each one is mapped, so the
            // mapper runs once per attachment.
            var mediaDtOs = observations
                .SelectMany(f => f.SECOBSMM)
                .Where(f => !f.OMM_Deleted.HasValue && (f.OMM_Type == "PI1" || f.OMM_Type == "PI2"))
                .ToList()
                .Select(t => new MediaDTO()
                {
                    SecObsMM = t,
                    MediaCondition = conditionCreator.MapMediaConditionPhoto(t)
                })
                .ToList();

            // A FilePath that the creator already set is kept; only empty ones receive the default
            // or input folder.
            mediaDtOs.ForEach(t =>
            {
                t.MediaCondition.FilePath = string.IsNullOrEmpty(t.MediaCondition.FilePath) ? imagePath : t.MediaCondition.FilePath;
            });

            // Each lambda captures its own entry, so a call from PrepareMediaModel renames only
            // that entry's record.
            mediaDtOs.ForEach(t =>
            {
                t.UpdateFileNameAction = (x) => t.MediaCondition.FileName = x;
            });

            // Preparation runs after FilePath and the callbacks are in place, so any name it
            // writes back lands in the record before the record is added below.
            CreateMediaMapping(mediaDtOs, targetPath);

            standardModel.MediaConditions.AddRange(mediaDtOs.Select(t => t.MediaCondition).ToList());
        }

        /// <summary>
        /// Same steps as CreatePictureMapping for the lateral observations. Records come from the
        /// LACP photo mapping and go into LacpMediaConditions, while the files share the same
        /// Picture\Sec target folder.
        /// </summary>
        private void CreateLacpPictureMapping(PACPv8 standardModel, List<SECOBS> observations,
            PipelineAssessmentMediaCreatorV8 conditionCreator)
        {
            if (IsExcludeMediaFiles)
            {
                return;
            }

            var imagePath = Path.Combine("Picture", "Sec");

            if (IsSkipCopyMediaFiles && !IsUseRelativeMediaFilesPath)
            {
                imagePath = InputSectionPictureDirectoryPath;
            }

            var targetPath = Path.Combine(Path.GetDirectoryName(m_config.ExportFileName), "Picture", "Sec");

            var mediaDtOs = observations
                .SelectMany(f => f.SECOBSMM)
                .Where(f => !f.OMM_Deleted.HasValue && (f.OMM_Type == "PI1" || f.OMM_Type == "PI2"))
                .ToList()
                .Select(t => new MediaDTO()
                {
                    SecObsMM = t,
                    MediaCondition = conditionCreator.MapLacpMediaConditionPhoto(t)
                })
                .ToList();

            mediaDtOs.ForEach(t =>
            {
                t.MediaCondition.FilePath = string.IsNullOrEmpty(t.MediaCondition.FilePath) ? imagePath : t.MediaCondition.FilePath;
            });

            mediaDtOs.ForEach(t =>
            {
                t.UpdateFileNameAction = (x) => t.MediaCondition.FileName = x;
            });

            CreateMediaMapping(mediaDtOs, targetPath);

            standardModel.LacpMediaConditions.AddRange(mediaDtOs.Select(t => t.MediaCondition).ToList());
        }

        /// <summary>
        /// Exports video attachments (type CLI) of the given observations as media inspection
        /// records. Default locations work as for pictures, but here the field filled is
        /// FileLocation, and files are prepared into Video\Sec beside the export file.
        /// </summary>
        private void CreateVideoMapping(PACPv8 standardModel, List<SECOBS> observations,
            PipelineAssessmentMediaCreatorV8 inspectionCreator)
        {
            if (IsExcludeMediaFiles)
                return;

            var videoPath = Path.Combine("Video", "Sec");

            // With copying skipped and relative paths off, records point at the input video
            // folder.
            if (IsSkipCopyMediaFiles && !IsUseRelativeMediaFilesPath)
                videoPath = InputSectionVideoDirectoryPath;

            var targetPath = Path.Combine(Path.GetDirectoryName(m_config.ExportFileName), "Video", "Sec");

            var mediaDtOs = observations
               .SelectMany(f => f.SECOBSMM)
               .Where(f => !f.OMM_Deleted.HasValue && f.OMM_Type == "CLI")
               .ToList()
               .Select(t => new MediaDTO()
               {
                   SecObsMM = t,
                   MediaInspection = inspectionCreator.MapMediaInspectionVideo(t)
               })
               .ToList();

            mediaDtOs.ForEach(t =>
            {
                // Only an empty FileLocation is replaced; a location set by the creator is kept.
                t.MediaInspection.FileLocation = string.IsNullOrEmpty(t.MediaInspection.FileLocation) ? videoPath : t.MediaInspection.FileLocation;
            });

            mediaDtOs.ForEach(t =>
            {
                t.UpdateFileNameAction = (x) => t.MediaInspection.FileName = x;
            });

            CreateMediaMapping(mediaDtOs, targetPath);

            standardModel.MediaInspections.AddRange(mediaDtOs.Select(t => t.MediaInspection).ToList());
        }

        /// <summary>
        /// Exports scan attachments (type SCA). These use a fixed default folder with no
        /// input-folder override, and they are prepared directly into the export file's directory.
        /// </summary>
        private void CreateScanExMapping(PACPv8 standardModel, List<SECOBS> observations,
            PipelineAssessmentMediaCreatorV8 mediaCreator)
        {
            if (IsExcludeMediaFiles)
                return;

            var folderPath = "Module\\ScanEx";

            // Path.Combine with a single argument returns that argument unchanged, so the target
            // is the export file's own directory.
            var targetPath = Path.Combine(Path.GetDirectoryName(m_config.ExportFileName));

            var mediaDtOs = observations
               .SelectMany(obs => obs.SECOBSMM)
               .Where(f => !f.OMM_Deleted.HasValue && f.OMM_Type == "SCA")
               .ToList()
               .Select(f => new MediaDTO()
               {
                   SecObsMM = f,
                   MediaInspection = mediaCreator.MapMediaInspection(f)
               })
               .ToList();

            mediaDtOs.ForEach(t =>
            {
                t.MediaInspection.FileLocation = string.IsNullOrEmpty(t.MediaInspection.FileLocation) ? folderPath : t.MediaInspection.FileLocation;

            });

            mediaDtOs.ForEach(t =>
            {
                // The callback does nothing, so any name PrepareMediaModel reports is not stored,
                // and each record keeps the FileName given by MapMediaInspection.
                t.UpdateFileNameAction = (x) => { };
            });

            CreateMediaMapping(mediaDtOs, targetPath);

            // Scan records are appended to the same MediaInspections list as the PACP videos,
            // after them.
            standardModel.MediaInspections.AddRange(mediaDtOs.Select(m => m.MediaInspection).ToList());
        }

        /// <summary>
        /// Exports CLI video attachments of lateral observations through the LACP video mapping
        /// into LacpMediaInspections. Apart from that it follows CreateVideoMapping, including the
        /// input-folder override and the Video\Sec target.
        /// </summary>
        private void CreateLacpVideoMapping(PACPv8 standardModel, List<SECOBS> observations,
            PipelineAssessmentMediaCreatorV8 inspectionCreator)
        {
            if (IsExcludeMediaFiles)
                return;

            var folderPath = "Video\\Sec";

            if (IsSkipCopyMediaFiles && !IsUseRelativeMediaFilesPath)
                folderPath = InputSectionVideoDirectoryPath;

            var targetPath = Path.Combine(Path.GetDirectoryName(m_config.ExportFileName), "Video", "Sec");

            var mediaDtOs = observations
               .SelectMany(f => f.SECOBSMM)
               .Where(f => !f.OMM_Deleted.HasValue && f.OMM_Type == "CLI")
               .ToList()
               .Select(t => new MediaDTO()
               {
                   SecObsMM = t,
                   MediaInspection = inspectionCreator.MapLacpMediaInspectionVideo(t)
               })
               .ToList();

            mediaDtOs.ForEach(t =>
            {
                t.MediaInspection.FileLocation = string.IsNullOrEmpty(t.MediaInspection.FileLocation) ? folderPath : t.MediaInspection.FileLocation;
            });

            mediaDtOs.ForEach(t =>
            {
                t.UpdateFileNameAction = (x) => t.MediaInspection.FileName = x;
            });

            CreateMediaMapping(mediaDtOs, targetPath);

            standardModel.LacpMediaInspections.AddRange(mediaDtOs.Select(t => t.MediaInspection).ToList());
        }

        /// <summary>
        /// Documents attached to the chosen inspections are exported when they are not deleted and
        /// count as media files. Each is mapped and prepared into "InspectionMedia", and its record
        /// takes the name the file is copied under.
        /// </summary>
        private void CreateInspectionDocumentsMapping(PACPv8 standardModel,
            PipelineAssessmentInspectionCreatorV8 inspectionCreator, bool forLacp = false)
        {
            // When media files are excluded, no document records are added either.
            if (IsExcludeMediaFiles)
                return;

            var targetPath = Path.Combine(Path.GetDirectoryName(m_config.ExportFileName), "InspectionMedia");
            // Picks the inspections of one part by the section's lateral flag: lateral sections
            // when forLacp is true, all other sections otherwise.
            var secInspPks = m_model.SectionInspections.Where(ins => ins.SECTION.V_OBJ_IsLateral == forLacp).Select(ins => ins.INS_PK);

            // A document qualifies only if its record reference matches one of those inspection
            // keys, it is not deleted, and its file name counts as a media file.
            var inspectionDocuments = m_model.Documents.Where(doc => secInspPks.Contains(doc.DOC_Record_REF.GetValueOrDefault())
                                                                     && !doc.DOC_Deleted.HasValue
                                                                     && DocumentHelpers.IsMediaFile(doc.DOC_FileName));

            // Each document is prepared right after mapping; the mapped record takes the name its
            // file is copied under.
            foreach (var doc in inspectionDocuments)
            {
                // The record is added to its list before preparation; because the callback holds
                // that same object, a name set later still shows in the list.
                var media = forLacp ? inspectionCreator.MapLacpInspectionMedia(doc) : inspectionCreator.MapInspectionMedia(doc);
                (forLacp ? standardModel.LacpMediaInspections : standardModel.MediaInspections).Add(media);
                PrepareMediaModel(doc, x => media.FileName = x, targetPath);
            }
        }

        /// <summary>
        /// Maps observations on sections whose type is not "LAT" that are not deleted, ordered by
        /// OBS_SortOrder, into Conditions. It then gives each start condition the grade of its
        /// matching finish condition, and returns the observations for the media steps.
        /// </summary>
        private List<SECOBS> CreateObservationsMapping(PACPv8 standardModel, PipelineAssessmentMediaCreatorV8 conditionCreator)
        {
            var observations = m_model.SectionObservations.Where(obs => obs.SECINSP.SECTION.OBJ_Type != "LAT" && (!obs.OBS_Deleted.HasValue)).OrderBy(obs => obs.OBS_SortOrder).ToList();
            standardModel.Conditions.AddRange(observations.Select(conditionCreator.MapConditions).ToList());

            //merging start and finish grades
            var conditionGroups = standardModel.Conditions.GroupBy(t => t.InspectionId);
            foreach (var group in conditionGroups)
            {
                // Within one inspection, continuous codes are keyed by everything after the first
                // character. For example, "S01" and "F01" both get the key "01", while "S02" forms
                // its own group.
                var continuousConditions = group.Where(t => !string.IsNullOrEmpty(t.Continuous)).GroupBy(t => t.Continuous.Substring(1));

                foreach (var conditions in continuousConditions)
                {
                    // Only the first start and the first finish in a group are used; any others
                    // keep their own grades.
                    var startConditions = conditions.FirstOrDefault(t => t.Continuous.StartsWith("S"));
                    var endConditions = conditions.FirstOrDefault(t => t.Continuous.StartsWith("F"));

                    // The start condition gets the grade only when both ends exist. For example,
                    // S01 with grade 2 and F01 with grade 4 leave S01 at grade 4, while a lone S02
                    // stays unchanged.
                    if (startConditions != null && endConditions != null)
                        startConditions.Grade = endConditions.Grade;
                }
            }

            return observations;
        }

        private List<SECOBS> CreateLacpObservationsMapping(PACPv8 standardModel, PipelineAssessmentMediaCreatorV8 conditionCreator)
        {
            // Lateral observations are those whose section type is "LAT" and that are not deleted.
            // They stay in source order, because, unlike the PACP branch, no sort is applied here.
            var observations = m_model.SectionObservations.Where(obs => obs.SECINSP.SECTION.OBJ_Type == "LAT" && (!obs.OBS_Deleted.HasValue)).ToList();
            standardModel.LacpConditions.AddRange(observations.Select(conditionCreator.MapLacpConditions).ToList());

            //merging start and finish grades
            var conditionGroups = standardModel.LacpConditions.GroupBy(t => t.InspectionId);
            foreach (var group in conditionGroups)
            {
                var continuousConditions = group.Where(t => !string.IsNullOrEmpty(t.Continuous)).GroupBy(t => t.Continuous.Substring(1));

                foreach (var conditions in continuousConditions)
                {
                    var startConditions = conditions.FirstOrDefault(t => t.Continuous.StartsWith("S"));
                    var endConditions = conditions.FirstOrDefault(t => t.Continuous.StartsWith("F"));

                    if (startConditions != null && endConditions != null)
                        startConditions.Grade = endConditions.Grade;
                }
            }

            return observations;
        }

        /// <summary>
        /// Maps inspections on sections whose type is not "LAT" as PACP and those of type "LAT" as
        /// LACP, each only when its part is enabled. Each part's inspection documents are mapped
        /// directly after its inspections, and one creator serves both parts.
        /// </summary>
        private void CreateInspectionsMapping(PACPv8 standardModel)
        {
            var inspectionCreator = new PipelineAssessmentInspectionCreatorV8(m_model, m_keyMapping);
            
            if (_exportPACP)
            {
                standardModel.Inspections.AddRange(m_model.SectionInspections.Where(f => f.SECTION.OBJ_Type != "LAT").ToList().Select(inspectionCreator.MapInspection).ToList());
                CreateInspectionDocumentsMapping(standardModel, inspectionCreator);
            }

            if (_exportLACP)
            {
                standardModel.LacpInspections.AddRange(m_model.SectionInspections.Where(f => f.SECTION.OBJ_Type == "LAT").ToList().Select(inspectionCreator.MapLacpInspection).ToList());
                CreateInspectionDocumentsMapping(standardModel, inspectionCreator, true);
            }
        }

        /// <summary>
        /// Adds one custom-field record per inspection of each enabled part, then that part's label
        /// records.
        /// </summary>
        private void CreateCustomFieldsMapping(PACPv8 standardModel)
        {
            var inspectionCreator = new PipelineAssessmentInspectionCreatorV8(m_model, m_keyMapping);

            if (_exportPACP)
            {
                standardModel.PacpCustomFields.AddRange(m_model.SectionInspections.Where(f => f.SECTION.OBJ_Type != "LAT").ToList().Select(inspectionCreator.MapPacpCustomField).ToList());
                SetSectionCustomLabels(standardModel);
            }

            if (_exportLACP)
            {
                standardModel.LacpCustomFields.AddRange(m_model.SectionInspections.Where(f => f.SECTION.OBJ_Type == "LAT").ToList().Select(inspectionCreator.MapLacpCustomField).ToList());
                SetLateralCustomLabels(standardModel);
            }
        }

        /// <summary>
        /// Adds ten PACP label records. Custom_Field_One through Custom_Field_Ten take the first
        /// caption item of the columns bound to INS_Spare1 through INS_Spare10 in the
        /// "detail_s_inspection" view. A missing column or caption still adds the record, with a
        /// null label. If there is no template section or no such view, no labels are added.
        /// </summary>
        private void SetSectionCustomLabels(PACPv8 standardModel)
        {
            if (ProjectTemplateSection == null)
                return;

            var inspectionView = ProjectTemplateSection.Views.FirstOrDefault(t => t.Name == "detail_s_inspection");

            if (inspectionView == null)
                return;

            standardModel.PacpCustomLabels.Add(new PacpCustomLabel() { FieldName = "Custom_Field_One", Label = inspectionView.Columns.FirstOrDefault(t => t.BoundProperty.PropertyName == "INS_Spare1")?.Caption.Items.FirstOrDefault()?.Value });

            standardModel.PacpCustomLabels.Add(new PacpCustomLabel() { FieldName = "Custom_Field_Two", Label = inspectionView.Columns.FirstOrDefault(t => t.BoundProperty.PropertyName == "INS_Spare2")?.Caption.Items.FirstOrDefault()?.Value });

            standardModel.PacpCustomLabels.Add(new PacpCustomLabel() { FieldName = "Custom_Field_Three", Label = inspectionView.Columns.FirstOrDefault(t => t.BoundProperty.PropertyName == "INS_Spare3")?.Caption.Items.FirstOrDefault()?.Value });

            standardModel.PacpCustomLabels.Add(new PacpCustomLabel() { FieldName = "Custom_Field_Four", Label = inspectionView.Columns.FirstOrDefault(t => t.BoundProperty.PropertyName == "INS_Spare4")?.Caption.Items.FirstOrDefault()?.Value });

            standardModel.PacpCustomLabels.Add(new PacpCustomLabel() { FieldName = "Custom_Field_Five", Label = inspectionView.Columns.FirstOrDefault(t => t.BoundProperty.PropertyName == "INS_Spare5")?.Caption.Items.FirstOrDefault()?.Value });

            standardModel.PacpCustomLabels.Add(new PacpCustomLabel() { FieldName = "Custom_Field_Six", Label = inspectionView.Columns.FirstOrDefault(t => t.BoundProperty.PropertyName == "INS_Spare6")?.Caption.Items.FirstOrDefault()?.Value });

            standardModel.PacpCustomLabels.Add(new PacpCustomLabel() { FieldName = "Custom_Field_Seven", Label = inspectionView.Columns.FirstOrDefault(t => t.BoundProperty.PropertyName == "INS_Spare7")?.Caption.Items.FirstOrDefault()?.Value });

            standardModel.PacpCustomLabels.Add(new PacpCustomLabel() { FieldName = "Custom_Field_Eight", Label = inspectionView.Columns.FirstOrDefault(t => t.BoundProperty.PropertyName == "INS_Spare8")?.Caption.Items.FirstOrDefault()?.Value });

            standardModel.PacpCustomLabels.Add(new PacpCustomLabel() { FieldName = "Custom_Field_Nine", Label = inspectionView.Columns.FirstOrDefault(t => t.BoundProperty.PropertyName == "INS_Spare9")?.Caption.Items.FirstOrDefault()?.Value });

            standardModel.PacpCustomLabels.Add(new PacpCustomLabel() { FieldName = "Custom_Field_Ten", Label = inspectionView.Columns.FirstOrDefault(t => t.BoundProperty.PropertyName == "INS_Spare10")?.Caption.Items.FirstOrDefault()?.Value });
        }

        /// <summary>
        /// Builds the LACP labels exactly like SetSectionCustomLabels, from the same
        /// "detail_s_inspection" view and the same ten INS_Spare columns, and adds them to
        /// LacpCustomLabels.
        /// </summary>
        private void SetLateralCustomLabels(PACPv8 standardModel)
        {
            if (ProjectTemplateSection == null)
                return;

            var inspectionView = ProjectTemplateSection.Views.FirstOrDefault(t => t.Name == "detail_s_inspection");

            if (inspectionView == null)
                return;

            standardModel.LacpCustomLabels.Add(new LacpCustomLabel() { FieldName = "Custom_Field_One", Label = inspectionView.Columns.FirstOrDefault(t => t.BoundProperty.PropertyName == "INS_Spare1")?.Caption.Items.FirstOrDefault()?.Value });

            standardModel.LacpCustomLabels.Add(new LacpCustomLabel() { FieldName = "Custom_Field_Two", Label = inspectionView.Columns.FirstOrDefault(t => t.BoundProperty.PropertyName == "INS_Spare2")?.Caption.Items.FirstOrDefault()?.Value });

            standardModel.LacpCustomLabels.Add(new LacpCustomLabel() { FieldName = "Custom_Field_Three", Label = inspectionView.Columns.FirstOrDefault(t => t.BoundProperty.PropertyName == "INS_Spare3")?.Caption.Items.FirstOrDefault()?.Value });

            standardModel.LacpCustomLabels.Add(new LacpCustomLabel() { FieldName = "Custom_Field_Four", Label = inspectionView.Columns.FirstOrDefault(t => t.BoundProperty.PropertyName == "INS_Spare4")?.Caption.Items.FirstOrDefault()?.Value });

            standardModel.LacpCustomLabels.Add(new LacpCustomLabel() { FieldName = "Custom_Field_Five", Label = inspectionView.Columns.FirstOrDefault(t => t.BoundProperty.PropertyName == "INS_Spare5")?.Caption.Items.FirstOrDefault()?.Value });

            standardModel.LacpCustomLabels.Add(new LacpCustomLabel() { FieldName = "Custom_Field_Six", Label = inspectionView.Columns.FirstOrDefault(t => t.BoundProperty.PropertyName == "INS_Spare6")?.Caption.Items.FirstOrDefault()?.Value });

            standardModel.LacpCustomLabels.Add(new LacpCustomLabel() { FieldName = "Custom_Field_Seven", Label = inspectionView.Columns.FirstOrDefault(t => t.BoundProperty.PropertyName == "INS_Spare7")?.Caption.Items.FirstOrDefault()?.Value });

            standardModel.LacpCustomLabels.Add(new LacpCustomLabel() { FieldName = "Custom_Field_Eight", Label = inspectionView.Columns.FirstOrDefault(t => t.BoundProperty.PropertyName == "INS_Spare8")?.Caption.Items.FirstOrDefault()?.Value });

            standardModel.LacpCustomLabels.Add(new LacpCustomLabel() { FieldName = "Custom_Field_Nine", Label = inspectionView.Columns.FirstOrDefault(t => t.BoundProperty.PropertyName == "INS_Spare9")?.Caption.Items.FirstOrDefault()?.Value });

            standardModel.LacpCustomLabels.Add(new LacpCustomLabel() { FieldName = "Custom_Field_Ten", Label = inspectionView.Columns.FirstOrDefault(t => t.BoundProperty.PropertyName == "INS_Spare10")?.Caption.Items.FirstOrDefault()?.Value });
        }

        /// <summary>
        /// For each enabled part, statistics of completed inspections are split by type into
        /// structural (STR) and service (OPE) lists, each mapped on its own, and then joined into
        /// one rating per inspection.
        /// </summary>
        private void CreateRatingsMapping(PACPv8 standardModel)
        {
            var inspectionCreator = new PipelineAssessmentInspectionCreatorV8(m_model, m_keyMapping);

            if (_exportPACP)
            {
                var pacpStructuralComponentRatings = m_model.SectionStatistics.Where(f => f.SECINSP.SECTION.OBJ_Type != "LAT" && (f.STA_Type == "STR") && f.SECINSP.INS_State == PACP_LACP_INSPECTION_STATUS_CONSIDERED_AS_COMPLETED).ToList()
                       .Select(inspectionCreator.MapPacpRaitings).ToList();

                var pacpServiceComponentRatings = m_model.SectionStatistics.Where(f => f.SECINSP.SECTION.OBJ_Type != "LAT" && (f.STA_Type == "OPE") && f.SECINSP.INS_State == PACP_LACP_INSPECTION_STATUS_CONSIDERED_AS_COMPLETED).ToList()
                       .Select(inspectionCreator.MapPacpRaitings).ToList();

                standardModel.PacpRatings.AddRange(MergePacpRatings(pacpStructuralComponentRatings, pacpServiceComponentRatings));
            }

            if (_exportLACP)
            {
                var lacpStructuralComponentRatings = m_model.SectionStatistics.Where(f => f.SECINSP.SECTION.OBJ_Type == "LAT" && (f.STA_Type == "STR") && f.SECINSP.INS_State == PACP_LACP_INSPECTION_STATUS_CONSIDERED_AS_COMPLETED).ToList()
                       .Select(inspectionCreator.MapLacpRaitings).ToList();

                var lacpServiceComponentRatings = m_model.SectionStatistics.Where(f => f.SECINSP.SECTION.OBJ_Type == "LAT" && (f.STA_Type == "OPE") && f.SECINSP.INS_State == PACP_LACP_INSPECTION_STATUS_CONSIDERED_AS_COMPLETED).ToList()
                   .Select(inspectionCreator.MapLacpRaitings).ToList();

                standardModel.LacpRatings.AddRange(MergeLacpRatings(lacpStructuralComponentRatings, lacpServiceComponentRatings));
            }
        }

        /// <summary>
        /// Inner join on InspectionId: an inspection with only structural or only service
        /// statistics gets no rating, and an inspection with two rows on one side produces one
        /// rating for each pair. Structural scores and the overall values come from the structural
        /// row; service scores come from the service row.
        /// </summary>
        private List<Pacp8Rating> MergePacpRatings(List<Pacp8Rating> pacpStructuralComponentRatings, List<Pacp8Rating> pacpServiceComponentRatings)
        {

            // Math.Round rounds midpoints to even. Scores round to whole numbers, so 2.5 becomes 2
            // and 3.5 becomes 4, and indexes round to one place, so 3.25 becomes 3.2. Quick
            // rating, LoF and Risk use the structural value when it is present, otherwise the
            // service value. For example, a null structural LoF and a service LoF of 2.46 give
            // 2.5, and both null give null.
            return pacpStructuralComponentRatings.Join(pacpServiceComponentRatings, l1 => l1.InspectionId, l2 => l2.InspectionId, (l1, l2) => new Pacp8Rating()
            {
                RatingId = l1.RatingId,
                InspectionId = l1.InspectionId,
                StGradeScore1 = Math.Round(l1.StGradeScore1, 0),
                StGradeScore2 = Math.Round(l1.StGradeScore2, 0),
                StGradeScore3 = Math.Round(l1.StGradeScore3, 0),
                StGradeScore4 = Math.Round(l1.StGradeScore4, 0),
                StGradeScore5 = Math.Round(l1.StGradeScore5, 0),
                StPipeRating = Math.Round(l1.StPipeRating, 0),
                StQuickRating = l1.StQuickRating,
                StPipeRatingsIndex = Math.Round(l1.StPipeRatingsIndex, 1),
                OmGradeScore1 = Math.Round(l2.OmGradeScore1, 0),
                OmGradeScore2 = Math.Round(l2.OmGradeScore2, 0),
                OmGradeScore3 = Math.Round(l2.OmGradeScore3, 0),
                OmGradeScore4 = Math.Round(l2.OmGradeScore4, 0),
                OmGradeScore5 = Math.Round(l2.OmGradeScore5, 0),
                OmPipeRating = Math.Round(l2.OmPipeRating, 0),
                OmQuickRating = l2.OmQuickRating,
                OmPipeRatingsIndex = Math.Round(l2.OmPipeRatingsIndex, 1),
                OverallPipeRating = Math.Round(l1.OverallPipeRating, 0),
                PacpQuickRating = l1.PacpQuickRating ?? l2.PacpQuickRating,
                OverallPipeRatingsIndex = Math.Round(l1.OverallPipeRatingsIndex, 1),
                LoFPacp = (l1.LoFPacp ?? l2.LoFPacp).HasValue ? Math.Round((l1.LoFPacp ?? l2.LoFPacp).Value, 1) : (decimal?)null,
                Risk = Brareza8DecimalFormatter.Format(l1.Risk ?? l2.Risk, RISK_DECIMAL_PLACES)
            }).ToList();
        }
        /// <summary>
        /// Same join and rounding as MergePacpRatings for lateral ratings: structural and overall
        /// values come from the structural row, and quick rating, LoF and Risk fall back to the
        /// service row.
        /// </summary>
        private List<Lacp8Rating> MergeLacpRatings(List<Lacp8Rating> lacpStructuralComponentRatings, List<Lacp8Rating> lacpServiceComponentRatings)
        {
            return lacpStructuralComponentRatings.Join(lacpServiceComponentRatings, l1 => l1.InspectionId, l2 => l2.InspectionId, (l1, l2) => new Lacp8Rating()
            {
                RatingId = l1.RatingId,
                InspectionId = l1.InspectionId,
                StGradeScore1 = Math.Round(l1.StGradeScore1, 0),
                StGradeScore2 = Math.Round(l1.StGradeScore2, 0),
                StGradeScore3 = Math.Round(l1.StGradeScore3, 0),
                StGradeScore4 = Math.Round(l1.StGradeScore4, 0),
                StGradeScore5 = Math.Round(l1.StGradeScore5, 0),
                StPipeRating = Math.Round(l1.StPipeRating, 0),
                StQuickRating = l1.StQuickRating,
                StPipeRatingsIndex = Math.Round(l1.StPipeRatingsIndex, 1),
                OmGradeScore1 = Math.Round(l2.OmGradeScore1, 0),
                OmGradeScore2 = Math.Round(l2.OmGradeScore2, 0),
                OmGradeScore3 = Math.Round(l2.OmGradeScore3, 0),
                OmGradeScore4 = Math.Round(l2.OmGradeScore4, 0),
                OmGradeScore5 = Math.Round(l2.OmGradeScore5, 0),
                OmPipeRating = Math.Round(l2.OmPipeRating, 0),
                OmQuickRating = l2.OmQuickRating,
                OmPipeRatingsIndex = Math.Round(l2.OmPipeRatingsIndex, 1),
                OverallPipeRating = Math.Round(l1.OverallPipeRating, 0),
                LacpQuickRating = l1.LacpQuickRating ?? l2.LacpQuickRating,
                OverallPipeRatingsIndex = Math.Round(l1.OverallPipeRatingsIndex, 1),
                LoFLacp = (l1.LoFLacp ?? l2.LoFLacp).HasValue ? Math.Round((l1.LoFLacp ?? l2.LoFLacp).Value, 1) : (decimal?)null,
                Risk = Brareza8DecimalFormatter.Format(l1.Risk ?? l2.Risk, RISK_DECIMAL_PLACES)
            }).ToList();
        }
        /// <summary>
        /// Pairs a source attachment with its mapped record and the callback that renames that
        /// record. Each method here fills either MediaCondition or MediaInspection, never both.
        /// </summary>
        private class MediaDTO
        {
            public SECOBSMM SecObsMM { get; set; }

            public ConditionMedia MediaCondition { get; set; }

            public PacpInspectionMedia MediaInspection { get; set; }

            /// <summary>
            /// Receives a file name and stores it on this entry's mapped record; for scans it
            /// ignores the name.
            /// </summary>
            public Action<string> UpdateFileNameAction { get; set; }

        }
    }
}
