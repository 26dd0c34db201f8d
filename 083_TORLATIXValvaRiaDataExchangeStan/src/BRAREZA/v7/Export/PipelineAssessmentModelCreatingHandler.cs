/*
 * Turns the inspection model held in the data exchange context into a PACP/LACP standard model for
 * export. HandleRequestInternal first narrows the model to the filtered sections and reads which
 * of PACP and LACP to export. For each kind chosen, it adds inspections, inspection documents,
 * custom fields and labels, ratings, observations and observation media to one PACP object.
 * Laterals are told apart by section type "LAT", except for inspection documents, which use
 * V_OBJ_IsLateral. All creators share m_model and m_keyMapping. Observations must be mapped before
 * their media, because each media pass reads the observation list the mapping returns.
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
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v7.Creators;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v7.Entities;
using TORLATIX.ValvaRia.Template;
using TORLATIX.ValvaRia.SDK.GIS.Extensions;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v7.Export
{
    public class PipelineAssessmentModelCreatingHandler : ModelCreatingHandler
    {
        protected static readonly Guid TEMPLATE_PACP_GUID = new Guid("baf77bee-01ab-42be-a121-3ff47d32aa90");

        #region Private Type Definations

        /// <summary>
        /// Pairs one observation media record with its mapped output and a callback that writes the
        /// final file name back into that output; each list sets either MediaCondition or
        /// MediaInspection, never both.
        /// </summary>
        private class MediaDTO
        {
            public SECOBSMM SecObsMM { get; set; }
            public IMediaCondition MediaCondition { get; set; }
            public IMediaInspection MediaInspection { get; set; }
            public Action<string> UpdateFileNameAction { get; set; }
        }


        #endregion

        #region Fields
        private const string StandardTypeName = "Type PACP";

        /// <summary>
        /// Set on each HandleRequestInternal call from the context; every helper reads it, so it
        /// must be set before any mapping runs.
        /// </summary>
        private ValvariaModelExport m_model;
        /// <summary>
        /// Made once per handler and passed to every creator built here, so all of them share one
        /// mapping for the whole export.
        /// </summary>
        private readonly PublicKeyMapping m_keyMapping;
        private DataExchangeExportConfig m_config;

        /// <summary>
        /// Both flags start true and are changed only by SetExportTypes; when the config has no
        /// StandardType dictionary they keep their current values.
        /// </summary>
        private bool _exportPACP = true;
        private bool _exportLACP = true;

        #endregion

        #region Constructors

        public PipelineAssessmentModelCreatingHandler(DataExchangeHandler successor) : base(successor)
        {
            m_keyMapping = new PublicKeyMapping();
        }

        #endregion

        #region Exposed Methods

        /// <summary>
        /// Runs the export steps in a fixed order: filter the model, choose the export kinds, then
        /// map shared data, then per-kind observations and media.
        /// </summary>
        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            EnsureStandardIsValid(context, "PACP / LACP / MACP 7.0");

            // Config and model must be stored before ApplyFilterToModel and SetExportTypes, which
            // read these fields.
            m_config = context.GetConfig<DataExchangeExportConfig>();
            m_model = context.GetValvariaModel<ValvariaModelExport>();

            ApplyFilterToModel();

            SetExportTypes();

            // With nothing to export, SetStandardModel is never reached, so the context keeps
            // whatever standard model it already had.
            if (_exportPACP == false && _exportLACP == false)
                return;

            // Reusing a standard model set earlier in the handler chain means the mapped rows are
            // appended to it; a new PACPv7 is made only when none exists.
            PACP standardModel = context.GetStandardModel<PACP>() ?? new PACPv7();

            CreateInspectionsMapping(standardModel);
            CreateCustomFieldsMapping(standardModel);
            CreateRatingsMapping(standardModel);

            // One media creator serves both the PACP and LACP passes, with the shared key mapping.
            var pacpMediaCreator = new PipelineAssessmentMediaCreator(m_model, m_keyMapping);

            if (_exportPACP)
            {
                // The returned list holds the observations whose conditions were mapped, and the
                // video, picture and ScanEx passes read their media from it.
                var pacpObservations = CreateObservationsMapping(standardModel, pacpMediaCreator); 
                CreateVideoMapping(standardModel, pacpObservations, pacpMediaCreator);
                CreatePictureMapping(standardModel, pacpObservations, pacpMediaCreator);
                CreateScanExMapping(standardModel, pacpObservations, pacpMediaCreator);

            }

            if (_exportLACP)
            {
                var lacpObservations = CreateLacpObservationsMapping(standardModel, pacpMediaCreator);
                CreateLacpVideoMapping(standardModel, lacpObservations, pacpMediaCreator);
                CreateLacpPictureMapping(standardModel, lacpObservations, pacpMediaCreator);
            }

            // The model is stored back even when it came from the context, so later handlers see
            // the added rows.
            context.SetStandardModel(standardModel);
        }

        #endregion

        #region Private helpers
        /// <summary>
        /// Reads a name-to-flag dictionary from the file name config. The first key ending in
        /// "PACP" decides _exportPACP and the first ending in "LACP" decides _exportLACP. A kind
        /// whose key is missing is switched off. Example: {"Type PACP": true, "Type LACP": false}
        /// exports PACP only; a dictionary with just "Type LACP": true exports LACP only.
        /// </summary>
        private void SetExportTypes()
        {
            if (m_config.FileName.StandardType == null)
                return;

            var pacpStandardName = m_config.FileName.StandardType.Keys.FirstOrDefault(t => t.EndsWith("PACP"));
            var lacpStandardName = m_config.FileName.StandardType.Keys.FirstOrDefault(t => t.EndsWith("LACP"));
            _exportPACP = !string.IsNullOrEmpty(pacpStandardName) && m_config.FileName.StandardType[pacpStandardName];
            _exportLACP = !string.IsNullOrEmpty(lacpStandardName) && m_config.FileName.StandardType[lacpStandardName];
        }

        /// <summary>
        /// Applies only when the export filter is Section or Lateral; any other filter leaves the
        /// model as it is.
        /// </summary>
        private void ApplyFilterToModel()
        {
            if (m_config.ExportDataFilter == SewerItemType.Section || m_config.ExportDataFilter == SewerItemType.Lateral)
            {
                // Inspections must be narrowed first: the observation and statistic filters below
                // match against the already narrowed SectionInspections, so they drop rows
                // belonging to inspections of sections outside the filter.
                m_model.SectionInspections = m_model.SectionInspections.Where(x => x.INS_Section_FK.In(m_model.FilteredSections.Select(sec => sec.OBJ_PK).ToArray()));
                m_model.SectionObservations = m_model.SectionObservations.Where(x => x.OBS_Inspection_FK.In(m_model.SectionInspections.Select(ins => ins.INS_PK).ToArray()));
                m_model.SectionStatistics = m_model.SectionStatistics.Where(x => x.STA_Inspection_FK.In(m_model.SectionInspections.Select(ins => ins.INS_PK).ToArray()));
            }
        }

        #region Media creation

        /// <summary>
        /// Hands each media record, its name callback and the target folder to the base
        /// PrepareMediaModel; the last argument is always null here.
        /// </summary>
        private void CreateMediaMapping(List<MediaDTO> mediaDTOs, string path)
        {
            foreach (var media in mediaDTOs)
            {
                PrepareMediaModel(media.SecObsMM, media.UpdateFileNameAction, path, null);
            }
        }

        /// <summary>
        /// Maps PI1 and PI2 photo media of the given observations to PACP media conditions. Deleted
        /// media are skipped. The whole pass is skipped when media files are excluded.
        /// </summary>
        private void CreatePictureMapping(PACP standardModel, List<SECOBS> observations,
            PipelineAssessmentMediaCreator
                conditionCreator)
        {
            if (IsExcludeMediaFiles)
                return;

            // By default the exported image path is relative ("Picture\Sec"); when copying is
            // skipped and relative paths are off, it points at the input picture directory
            // instead, since the files stay where they are.
            var imagePath = Path.Combine("Picture", "Sec");
            if (IsSkipCopyMediaFiles && !IsUseRelativeMediaFilesPath)
            {
                imagePath = InputSectionPictureDirectoryPath;
            }

            // The copy target sits beside the export file: an export file "out\export.mdb" gives
            // "out\Picture\Sec".
            var targetPath = Path.Combine(Path.GetDirectoryName(m_config.ExportFileName), "Picture", "Sec");
            var mediaDTOs = observations
                .SelectMany(f => f.SECOBSMM)
                .Where(f => f.OMM_Deleted == null && (f.OMM_Type == "PI1" || f.OMM_Type == "PI2"))
                .ToList()
                .Select(t => new MediaDTO { SecObsMM = t, MediaCondition = conditionCreator.MapMediaConditionPhoto(t) })
                .ToList();
            // Only an empty ImagePath from the creator is replaced by the default path; a path the
            // creator set is kept.
            mediaDTOs.ForEach(t => t.MediaCondition.ImagePath = string.IsNullOrEmpty(t.MediaCondition.ImagePath) ? imagePath : t.MediaCondition.ImagePath);
            // The callback lets PrepareMediaModel write the final file name into ImageReference of
            // this record.
            mediaDTOs.ForEach(t => t.UpdateFileNameAction = x => t.MediaCondition.ImageReference = x);

            CreateMediaMapping(mediaDTOs, targetPath);

            // The cast needs MapMediaConditionPhoto to return PacpMediaConditions; any other type
            // throws InvalidCastException while the list is built.
            standardModel.MediaConditions.AddRange(mediaDTOs.Select(t => t.MediaCondition).Cast<PacpMediaConditions>().ToList());
        }

        /// <summary>
        /// Same as CreatePictureMapping, but maps through MapLacpMediaConditionPhoto and adds to
        /// LacpMediaConditions, so the lateral observations passed in must come from the LACP
        /// mapping.
        /// </summary>
        private void CreateLacpPictureMapping(PACP standardModel, List<SECOBS> observations,
            PipelineAssessmentMediaCreator
                conditionCreator)
        {
            if (IsExcludeMediaFiles)
                return;

            var imagePath = Path.Combine("Picture", "Sec");
            if (IsSkipCopyMediaFiles && !IsUseRelativeMediaFilesPath)
            {
                imagePath = InputSectionPictureDirectoryPath;
            }

            var targetPath = Path.Combine(Path.GetDirectoryName(m_config.ExportFileName), "Picture", "Sec");
            var mediaDTOs = observations
                .SelectMany(f => f.SECOBSMM)
                .Where(f => f.OMM_Deleted == null && (f.OMM_Type == "PI1" || f.OMM_Type == "PI2"))
                .ToList()
                .Select(t => new MediaDTO { SecObsMM = t, MediaCondition = conditionCreator.MapLacpMediaConditionPhoto(t) })
                .ToList();
            mediaDTOs.ForEach(t => t.MediaCondition.ImagePath = string.IsNullOrEmpty(t.MediaCondition.ImagePath) ? imagePath : t.MediaCondition.ImagePath);
            mediaDTOs.ForEach(t => t.UpdateFileNameAction = x => t.MediaCondition.ImageReference = x);

            CreateMediaMapping(mediaDTOs, targetPath);

            standardModel.LacpMediaConditions.AddRange(mediaDTOs.Select(t => t.MediaCondition).Cast<LacpMediaConditions>().ToList());
        }

        /// <summary>
        /// Maps CLI media of the given observations to PACP media inspections, with the video
        /// folder in place of the picture folder. The name callback fills VideoName, and
        /// VideoLocation gets the default only when the creator left it empty.
        /// </summary>
        private void CreateVideoMapping(PACP standardModel, List<SECOBS> observations,
            PipelineAssessmentMediaCreator inspectionCreator)
        {
            if (IsExcludeMediaFiles)
                return;

            var videoPath = Path.Combine("Video", "Sec");
            // Same rule as for pictures: with copying skipped and relative paths off, the location
            // points at the input video directory.
            if (IsSkipCopyMediaFiles && !IsUseRelativeMediaFilesPath)
            {
                videoPath = InputSectionVideoDirectoryPath;
            }

            var targetPath = Path.Combine(Path.GetDirectoryName(m_config.ExportFileName), "Video", "Sec");
            var mediaDTOs = observations
                .SelectMany(f => f.SECOBSMM)
                .Where(f => f.OMM_Deleted == null && (f.OMM_Type == "CLI"))
                .ToList()
                .Select(t => new MediaDTO { SecObsMM = t, MediaInspection = inspectionCreator.MapMediaInspectionVideo(t) })
                .ToList();
            mediaDTOs.ForEach(t => t.MediaInspection.VideoLocation = string.IsNullOrEmpty(t.MediaInspection.VideoLocation) ? videoPath : t.MediaInspection.VideoLocation);
            mediaDTOs.ForEach(t => t.UpdateFileNameAction = x => t.MediaInspection.VideoName = x);

            CreateMediaMapping(mediaDTOs, targetPath);

            standardModel.MediaInspections.AddRange(mediaDTOs.Select(t => t.MediaInspection).Cast<PacpMediaInspections>().ToList());
        }

        /// <summary>
        /// Maps SCA media to PACP media inspections. The default location is the fixed relative
        /// folder "Module\ScanEx", and the copy target is the export file's own directory, because
        /// Path.Combine with one argument returns it unchanged.
        /// </summary>
        private void CreateScanExMapping(PACP standardModel, List<SECOBS> observations,
            PipelineAssessmentMediaCreator mediaCreator)
        {
            if (IsExcludeMediaFiles)
                return;

            var folderPath = @"Module\ScanEx";

            var targetPath = Path.Combine(Path.GetDirectoryName(m_config.ExportFileName));

            var mediaDTOs = observations
                .SelectMany(obs => obs.SECOBSMM)
                .Where(f => f.OMM_Deleted == null && f.OMM_Type == "SCA")
                .ToList()
                .Select(f => new MediaDTO { SecObsMM = f, MediaInspection = mediaCreator.MapMediaInspection(f) }).ToList();

            mediaDTOs.ForEach(t => t.MediaInspection.VideoLocation = string.IsNullOrEmpty(t.MediaInspection.VideoLocation) ? folderPath : t.MediaInspection.VideoLocation);
            // The name callback does nothing, so the record keeps whatever name MapMediaInspection
            // gave it, whatever name the copy uses.
            mediaDTOs.ForEach(t => t.UpdateFileNameAction = x => {});

            CreateMediaMapping(mediaDTOs, targetPath);

            // ScanEx entries are added to the same MediaInspections list as the videos, after
            // them.
            standardModel.MediaInspections.AddRange(mediaDTOs.Select(m => m.MediaInspection).Cast<PacpMediaInspections>().ToList());
        }

        /// <summary>
        /// LACP counterpart of CreateVideoMapping: same CLI filter and paths, mapped through
        /// MapLacpMediaInspectionVideo into LacpMediaInspections.
        /// </summary>
        private void CreateLacpVideoMapping(PACP standardModel, List<SECOBS> observations,
            PipelineAssessmentMediaCreator inspectionCreator)
        {
            if (IsExcludeMediaFiles)
                return;

            var videoPath = Path.Combine("Video", "Sec");
            if (IsSkipCopyMediaFiles && !IsUseRelativeMediaFilesPath)
            {
                videoPath = InputSectionVideoDirectoryPath;
            }

            var targetPath = Path.Combine(Path.GetDirectoryName(m_config.ExportFileName), "Video", "Sec");
            var mediaDTOs = observations
                .SelectMany(f => f.SECOBSMM)
                .Where(f => f.OMM_Deleted == null && (f.OMM_Type == "CLI"))
                .ToList()
                .Select(t => new MediaDTO { SecObsMM = t, MediaInspection = inspectionCreator.MapLacpMediaInspectionVideo(t) })
                .ToList();
            mediaDTOs.ForEach(t => t.MediaInspection.VideoLocation = string.IsNullOrEmpty(t.MediaInspection.VideoLocation) ? videoPath : t.MediaInspection.VideoLocation);
            mediaDTOs.ForEach(t => t.UpdateFileNameAction = x => t.MediaInspection.VideoName = x);

            CreateMediaMapping(mediaDTOs, targetPath);

            standardModel.LacpMediaInspections.AddRange(mediaDTOs.Select(t => t.MediaInspection).Cast<LacpMediaInspections>().ToList());
        }

        /// <summary>
        /// Adds media documents attached to section inspections as media inspections of PACP or,
        /// when forLacp is true, LACP. Files go to an "InspectionMedia" folder beside the export
        /// file. Laterals are chosen here by V_OBJ_IsLateral, not by section type.
        /// </summary>
        private void CreateInspectionDocumentsMapping(PACP standardModel, PipelineAssessmentInspectionCreator inspectionCreator, bool forLacp = false)
        {
            if (IsExcludeMediaFiles)
                return;

            var targetPath = Path.Combine(Path.GetDirectoryName(m_config.ExportFileName), "InspectionMedia");
            var secInspPks = m_model.SectionInspections.Where(ins => ins.SECTION.V_OBJ_IsLateral == forLacp).Select(ins => ins.INS_PK);

            // A document qualifies only if it references one of the selected inspections, is not
            // deleted and has a file name that DocumentHelpers.IsMediaFile accepts.
            bool IsMediaDoc(DOCU doc)
            {
                return secInspPks.Contains(doc.DOC_Record_REF ?? Guid.Empty)
                       && !doc.DOC_Deleted.HasValue
                       && DocumentHelpers.IsMediaFile(doc.DOC_FileName);
            }

            // Each document is mapped and then prepared for copying; the exported reference takes
            // the name the file is copied under.
            var docs = m_model.Documents.Where(IsMediaDoc);
            foreach (var doc in docs)
            {
                if (forLacp)
                {
                    var media = inspectionCreator.MapLacpInspectionMedia(doc);
                    standardModel.LacpMediaInspections.Add(media);
                    PrepareMediaModel(doc, x => media.VideoName = x, targetPath, null);
                }
                else
                {
                    var media = inspectionCreator.MapInspectionMedia(doc);
                    standardModel.MediaInspections.Add(media);
                    PrepareMediaModel(doc, x => media.VideoName = x, targetPath, null);
                }
            }
        }

        #endregion

        /// <summary>
        /// Maps non-lateral, non-deleted observations, in OBS_SortOrder order, to PACP conditions
        /// and returns the same list for the media passes.
        /// </summary>
        private List<SECOBS> CreateObservationsMapping(PACP standardModel, PipelineAssessmentMediaCreator conditionCreator)
        {
            var observations = m_model.SectionObservations
                .Where(obs => obs.SECINSP.SECTION.OBJ_Type != @"LAT" && !obs.OBS_Deleted.HasValue)
                .OrderBy(obs => obs.OBS_SortOrder)
                .ToList();

            standardModel.Conditions.AddRange(observations.Select(conditionCreator.MapConditions).ToList());

            // Within each inspection, continuous defects are matched on their Continuous code
            // minus its first character. A start code beginning with "S" takes the grade of the
            // matching "F" code. Example: "S01" and "F01" share the key "01", so the S01 condition
            // gets F01's grade. A key with only an S or only an F is left alone, and only the
            // first S and first F of a key are used.
            foreach (var group in standardModel.Conditions.GroupBy(t => t.InspectionId))
            {
                // The grouping covers every condition in standardModel.Conditions, including any
                // rows that were there before this call.
                foreach (var item in @group.Where(t => !string.IsNullOrEmpty(t.Continuous)).GroupBy(t => t.Continuous.Substring(1)))
                {
                    var s = item.FirstOrDefault(t => t.Continuous.StartsWith(@"S"));
                    var f = item.FirstOrDefault(t => t.Continuous.StartsWith(@"F"));

                    if (s != null && f != null)
                    {
                        s.Grade = f.Grade;
                    }
                }
            }

            return observations;
        }

        /// <summary>
        /// LACP version of CreateObservationsMapping for "LAT" observations. The list keeps model
        /// order rather than being sorted by OBS_SortOrder, and the same S-takes-F grade rule runs
        /// over LacpConditions.
        /// </summary>
        private List<SECOBS> CreateLacpObservationsMapping(PACP standardModel, PipelineAssessmentMediaCreator conditionCreator)
        {
            var observations = m_model.SectionObservations
                .Where(obs => obs.SECINSP.SECTION.OBJ_Type == @"LAT" && !obs.OBS_Deleted.HasValue)
                .ToList();

            standardModel.LacpConditions.AddRange(observations.Select(conditionCreator.MapLacpConditions).ToList());

            foreach (var group in standardModel.LacpConditions.GroupBy(t => t.InspectionId))
            {
                foreach (var item in @group.Where(t => !string.IsNullOrEmpty(t.Continuous)).GroupBy(t => t.Continuous.Substring(1)))
                {
                    var s = item.FirstOrDefault(t => t.Continuous.StartsWith(@"S"));
                    var f = item.FirstOrDefault(t => t.Continuous.StartsWith(@"F"));

                    if (s != null && f != null)
                    {
                        s.Grade = f.Grade;
                    }
                }
            }

            return observations;
        }

        /// <summary>
        /// One creator maps both kinds. PACP takes inspections whose section type is not "LAT" and
        /// LACP takes those that are, and each kind then gets its inspection documents.
        /// </summary>
        private void CreateInspectionsMapping(PACP standardModel)
        {
            var pacpInspectionCreator = new PipelineAssessmentInspectionV7Creator(m_model, m_keyMapping);

            if (_exportPACP)
            {
                standardModel.Inspections.AddRange(m_model.SectionInspections.Where(f => f.SECTION.OBJ_Type != @"LAT").Select(pacpInspectionCreator.MapInspection).ToList());
                CreateInspectionDocumentsMapping(standardModel, pacpInspectionCreator);
            }

            if (_exportLACP)
            {
                standardModel.LacpInspections.AddRange(m_model.SectionInspections.Where(f => f.SECTION.OBJ_Type == @"LAT").Select(pacpInspectionCreator.MapLacpInspection).ToList());
                CreateInspectionDocumentsMapping(standardModel, pacpInspectionCreator, true);
            }
        }

        /// <summary>
        /// Adds one custom field record per inspection of each exported kind, then the matching
        /// labels. Labels are added only after the fields.
        /// </summary>
        private void CreateCustomFieldsMapping(PACP standardModel)
        {
            var pacpInspectionCreator = new PipelineAssessmentInspectionV7Creator(m_model, m_keyMapping);

            if (_exportPACP)
            {
                standardModel.PacpCustomFields.AddRange(m_model.SectionInspections.Where(f => f.SECTION.OBJ_Type != @"LAT").Select(pacpInspectionCreator.MapPacpCustomField).ToList());
                SetSectionCustomLabels(standardModel);
            }

            if (_exportLACP)
            {
                standardModel.LacpCustomFields.AddRange(m_model.SectionInspections.Where(f => f.SECTION.OBJ_Type == @"LAT").Select(pacpInspectionCreator.MapLacpCustomField).ToList());
                SetLateralCustomLabels(standardModel);
            }
        }

        /// <summary>
        /// Adds ten labels, Custom_Field_One to Custom_Field_Ten, one for each of INS_Spare1 to
        /// INS_Spare10, each taken from the first caption item of the bound column in the
        /// "detail_s_inspection" view. Without a project template no labels are added. A missing
        /// view, column or caption still adds the label, with a null Label.
        /// </summary>
        private void SetSectionCustomLabels(PACP standardModel)
        {
            if (ProjectTemplateSection == null)
                return;

            var templateView = ProjectTemplateSection.Views.FirstOrDefault(t => t.Name == @"detail_s_inspection");

            standardModel.PacpCustomLabels.Add(new PacpCustomLabel { FieldName = @"Custom_Field_One", Label = templateView?.Columns.FirstOrDefault(t => t.BoundProperty.PropertyName == @"INS_Spare1")?.Caption.Items.FirstOrDefault()?.Value });
            standardModel.PacpCustomLabels.Add(new PacpCustomLabel { FieldName = @"Custom_Field_Two", Label = templateView?.Columns.FirstOrDefault(t => t.BoundProperty.PropertyName == @"INS_Spare2")?.Caption.Items.FirstOrDefault()?.Value });
            standardModel.PacpCustomLabels.Add(new PacpCustomLabel { FieldName = @"Custom_Field_Three", Label = templateView?.Columns.FirstOrDefault(t => t.BoundProperty.PropertyName == @"INS_Spare3")?.Caption.Items.FirstOrDefault()?.Value });
            standardModel.PacpCustomLabels.Add(new PacpCustomLabel { FieldName = @"Custom_Field_Four", Label = templateView?.Columns.FirstOrDefault(t => t.BoundProperty.PropertyName == @"INS_Spare4")?.Caption.Items.FirstOrDefault()?.Value });
            standardModel.PacpCustomLabels.Add(new PacpCustomLabel { FieldName = @"Custom_Field_Five", Label = templateView?.Columns.FirstOrDefault(t => t.BoundProperty.PropertyName == @"INS_Spare5")?.Caption.Items.FirstOrDefault()?.Value });
            standardModel.PacpCustomLabels.Add(new PacpCustomLabel { FieldName = @"Custom_Field_Six", Label = templateView?.Columns.FirstOrDefault(t => t.BoundProperty.PropertyName == @"INS_Spare6")?.Caption.Items.FirstOrDefault()?.Value });
            standardModel.PacpCustomLabels.Add(new PacpCustomLabel { FieldName = @"Custom_Field_Seven", Label = templateView?.Columns.FirstOrDefault(t => t.BoundProperty.PropertyName == @"INS_Spare7")?.Caption.Items.FirstOrDefault()?.Value });
            standardModel.PacpCustomLabels.Add(new PacpCustomLabel { FieldName = @"Custom_Field_Eight", Label = templateView?.Columns.FirstOrDefault(t => t.BoundProperty.PropertyName == @"INS_Spare8")?.Caption.Items.FirstOrDefault()?.Value });
            standardModel.PacpCustomLabels.Add(new PacpCustomLabel { FieldName = @"Custom_Field_Nine", Label = templateView?.Columns.FirstOrDefault(t => t.BoundProperty.PropertyName == @"INS_Spare9")?.Caption.Items.FirstOrDefault()?.Value });
            standardModel.PacpCustomLabels.Add(new PacpCustomLabel { FieldName = @"Custom_Field_Ten", Label = templateView?.Columns.FirstOrDefault(t => t.BoundProperty.PropertyName == @"INS_Spare10")?.Caption.Items.FirstOrDefault()?.Value });
        }

        /// <summary>
        /// Builds the same ten labels as SetSectionCustomLabels, from the same
        /// "detail_s_inspection" view, into LacpCustomLabels.
        /// </summary>
        private void SetLateralCustomLabels(PACP standardModel)
        {
            if (ProjectTemplateSection == null)
                return;

            var templateView = ProjectTemplateSection.Views.FirstOrDefault(t => t.Name == @"detail_s_inspection");

            standardModel.LacpCustomLabels.Add(new LacpCustomLabel { FieldName = @"Custom_Field_One", Label = templateView?.Columns.FirstOrDefault(t => t.BoundProperty.PropertyName == @"INS_Spare1")?.Caption.Items.FirstOrDefault()?.Value });
            standardModel.LacpCustomLabels.Add(new LacpCustomLabel { FieldName = @"Custom_Field_Two", Label = templateView?.Columns.FirstOrDefault(t => t.BoundProperty.PropertyName == @"INS_Spare2")?.Caption.Items.FirstOrDefault()?.Value });
            standardModel.LacpCustomLabels.Add(new LacpCustomLabel { FieldName = @"Custom_Field_Three", Label = templateView?.Columns.FirstOrDefault(t => t.BoundProperty.PropertyName == @"INS_Spare3")?.Caption.Items.FirstOrDefault()?.Value });
            standardModel.LacpCustomLabels.Add(new LacpCustomLabel { FieldName = @"Custom_Field_Four", Label = templateView?.Columns.FirstOrDefault(t => t.BoundProperty.PropertyName == @"INS_Spare4")?.Caption.Items.FirstOrDefault()?.Value });
            standardModel.LacpCustomLabels.Add(new LacpCustomLabel { FieldName = @"Custom_Field_Five", Label = templateView?.Columns.FirstOrDefault(t => t.BoundProperty.PropertyName == @"INS_Spare5")?.Caption.Items.FirstOrDefault()?.Value });
            standardModel.LacpCustomLabels.Add(new LacpCustomLabel { FieldName = @"Custom_Field_Six", Label = templateView?.Columns.FirstOrDefault(t => t.BoundProperty.PropertyName == @"INS_Spare6")?.Caption.Items.FirstOrDefault()?.Value });
            standardModel.LacpCustomLabels.Add(new LacpCustomLabel { FieldName = @"Custom_Field_Seven", Label = templateView?.Columns.FirstOrDefault(t => t.BoundProperty.PropertyName == @"INS_Spare7")?.Caption.Items.FirstOrDefault()?.Value });
            standardModel.LacpCustomLabels.Add(new LacpCustomLabel { FieldName = @"Custom_Field_Eight", Label = templateView?.Columns.FirstOrDefault(t => t.BoundProperty.PropertyName == @"INS_Spare8")?.Caption.Items.FirstOrDefault()?.Value });
            standardModel.LacpCustomLabels.Add(new LacpCustomLabel { FieldName = @"Custom_Field_Nine", Label = templateView?.Columns.FirstOrDefault(t => t.BoundProperty.PropertyName == @"INS_Spare9")?.Caption.Items.FirstOrDefault()?.Value });
            standardModel.LacpCustomLabels.Add(new LacpCustomLabel { FieldName = @"Custom_Field_Ten", Label = templateView?.Columns.FirstOrDefault(t => t.BoundProperty.PropertyName == @"INS_Spare10")?.Caption.Items.FirstOrDefault()?.Value });
        }

        /// <summary>
        /// Statistics of type STR supply structural ratings and OPE supply service ratings; both
        /// are mapped with the same creator method and then merged into one row per inspection.
        /// </summary>
        private void CreateRatingsMapping(PACP standardModel)
        {
            var pacpInspectionCreator = new PipelineAssessmentInspectionV7Creator(m_model, m_keyMapping);

            if (_exportPACP)
            {
                var structural = m_model.SectionStatistics.Where(f => f.SECINSP.SECTION.OBJ_Type != @"LAT" && f.STA_Type == @"STR").Select(pacpInspectionCreator.MapPacpRaitings).ToList();
                var service = m_model.SectionStatistics.Where(f => f.SECINSP.SECTION.OBJ_Type != @"LAT" && f.STA_Type == @"OPE").Select(pacpInspectionCreator.MapPacpRaitings).ToList();
                standardModel.PacpRatings.AddRange(MergePacpRatings(structural, service));
            }

            if (_exportLACP)
            {
                var structural = m_model.SectionStatistics.Where(f => f.SECINSP.SECTION.OBJ_Type == @"LAT" && f.STA_Type == @"STR").Select(pacpInspectionCreator.MapLacpRaitings).ToList();
                var service = m_model.SectionStatistics.Where(f => f.SECINSP.SECTION.OBJ_Type == @"LAT" && f.STA_Type == @"OPE").Select(pacpInspectionCreator.MapLacpRaitings).ToList();
                standardModel.LacpRatings.AddRange(MergeLacpRatings(structural, service));
            }
        }

        /// <summary>
        /// The inner join on InspectionId means an inspection gets a rating only if it has both a
        /// structural and a service row; one side alone gives no row, and several rows for one
        /// inspection give one row per pair.
        /// </summary>
        private List<PacpRating> MergePacpRatings(List<PacpRating> pacpStructuralComponentRatings, List<PacpRating> pacpServiceComponentRatings)
        {
            return pacpStructuralComponentRatings.Join(pacpServiceComponentRatings,
                l1 => l1.InspectionId,
                l2 => l2.InspectionId,
                (l1, l2) => new PacpRating
                {
                    RatingId = l1.RatingId,
                    InspectionId = l1.InspectionId,

                    StGradeScore1 = l1.StGradeScore1,
                    StGradeScore2 = l1.StGradeScore2,
                    StGradeScore3 = l1.StGradeScore3,
                    StGradeScore4 = l1.StGradeScore4,
                    StGradeScore5 = l1.StGradeScore5,
                    StPipeRating = l1.StPipeRating,
                    StQuickRating = l1.StQuickRating,
                    StPipeRatingsIndex = l1.StPipeRatingsIndex,

                    OmGradeScore1 = l2.OmGradeScore1,
                    OmGradeScore2 = l2.OmGradeScore2,
                    OmGradeScore3 = l2.OmGradeScore3,
                    OmGradeScore4 = l2.OmGradeScore4,
                    OmGradeScore5 = l2.OmGradeScore5,
                    OmPipeRating = l2.OmPipeRating,
                    OmQuickRating = l2.OmQuickRating,
                    OmPipeRatingsIndex = l2.OmPipeRatingsIndex,

                    OverallPipeRating = l1.OverallPipeRating ?? l2.OverallPipeRating,
                    PacpQuickRating = l1.PacpQuickRating ?? l2.PacpQuickRating,
                    OverallPipeRatingsIndex = l1.OverallPipeRatingsIndex ?? l2.OverallPipeRatingsIndex,
                    LoFPacp = l1.LoFPacp ?? l2.LoFPacp,
                    Risk = l1.Risk ?? l2.Risk,
                }).ToList();
        }

        /// <summary>
        /// LACP counterpart of MergePacpRatings with the same inner join on InspectionId. St fields
        /// come from the structural row, Om fields from the service row, and overall values from
        /// the structural row first.
        /// </summary>
        private List<LacpRating> MergeLacpRatings(List<LacpRating> lacpStructuralComponentRatings, List<LacpRating> lacpServiceComponentRatings)
        {
            return lacpStructuralComponentRatings.Join(lacpServiceComponentRatings,
                l1 => l1.InspectionId,
                l2 => l2.InspectionId,
                (l1, l2) => new LacpRating
                {
                    RatingId = l1.RatingId,
                    InspectionId = l1.InspectionId,

                    StGradeScore1 = l1.StGradeScore1,
                    StGradeScore2 = l1.StGradeScore2,
                    StGradeScore3 = l1.StGradeScore3,
                    StGradeScore4 = l1.StGradeScore4,
                    StGradeScore5 = l1.StGradeScore5,
                    StPipeRating = l1.StPipeRating,
                    StQuickRating = l1.StQuickRating,
                    StPipeRatingsIndex = l1.StPipeRatingsIndex,

                    OmGradeScore1 = l2.OmGradeScore1,
                    OmGradeScore2 = l2.OmGradeScore2,
                    OmGradeScore3 = l2.OmGradeScore3,
                    OmGradeScore4 = l2.OmGradeScore4,
                    OmGradeScore5 = l2.OmGradeScore5,
                    OmPipeRating = l2.OmPipeRating,
                    OmQuickRating = l2.OmQuickRating,
                    OmPipeRatingsIndex = l2.OmPipeRatingsIndex,

                    OverallPipeRating = l1.OverallPipeRating ?? l2.OverallPipeRating,
                    LacpQuickRating = l1.LacpQuickRating ?? l2.LacpQuickRating,
                    OverallPipeRatingsIndex = l1.OverallPipeRatingsIndex ?? l2.OverallPipeRatingsIndex,
                    LoFLacp = l1.LoFLacp ?? l2.LoFLacp,
                    Risk = l1.Risk ?? l2.Risk,
                }).ToList();
        }

        #endregion
    }
}
