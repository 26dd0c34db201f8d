/*
 * Converts a parsed PACP/LACP 8 standard model into the import model: a project, a default job,
 * section and lateral inspections with their nodes and pipe segments, observations, and picture,
 * clip, scan or document records. HandleRequestInternal runs the mapping steps in a fixed order
 * because later steps search the lists that earlier steps filled. Inspections create nodes,
 * sections, jobs and operators; conditions become observations keyed by their own ids; the media
 * steps then look those observations up to attach media, or fall back to inspection-level
 * documents. State is shared through fields set at the start of each request: the config, the
 * standard model, the target model, the context and a cached project id. Nodes, sections and
 * operators are looked up by key, so rows repeating a key reuse the record the first row created.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.Core.Logs;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v8.Entities;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using Point3D = TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension.Point3D;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v8.Import
{
    /// <summary>
    /// Mapping handler for PACP and LACP 8.0 files; any request whose FileStandard mentions neither
    /// "pacp" nor "lacp" is left unchanged.
    /// </summary>
    public class PipelineAssessmentModelMappingHandlerV8 : VxModelMappingHandler
    {
        /// <summary>
        /// Direction codes; DirectionValue compares against them after upper-casing, while the node
        /// builders compare Direction to the same letters case-sensitively.
        /// </summary>
        private const string DirectionDownstream = "D";
        private const string DirectionUpstream = "U";
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.Exchange.BRAREZA.v8.Import.PipelineAssessmentVxModelMappingHandler";
        /// <summary>
        /// Target model that every mapping step appends to; it is assigned in
        /// HandleRequestInternal, so no other method may run before that assignment.
        /// </summary>
        private ValvariaModelImport m_model;
        /// <summary>
        /// Parsed source rows (inspections, conditions, media, custom fields), read-only for this
        /// handler.
        /// </summary>
        private PACPv8 m_standardModel;
        private DataExchangeImportConfig m_config;
        /// <summary>
        /// Lookup indexed by an inspection's runtime type and a Guid; the inspection mappers use it
        /// to resolve ReverseSetup.
        /// </summary>
        private readonly PublicKeyMapping KeyMappingSection = new PublicKeyMapping();
        private readonly PublicKeyMapping KeyMappingLateral = new PublicKeyMapping();
        /// <summary>
        /// Cached project key; Guid.Empty means GetOrCreateProject has not resolved a project yet.
        /// </summary>
        private Guid _projectId = Guid.Empty;
        private DataExchangeContext m_context;

        public PipelineAssessmentModelMappingHandlerV8(DataExchangeHandler successor) : base(successor)
        {

        }

        /// <summary>
        /// Entry point of this handler. It stores the request objects in fields and then runs the
        /// PACP steps before the LACP steps.
        /// </summary>
        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            // Validation runs before the pacp/lacp filter below, so a file of another standard in
            // the same family is still validated and then returns at the next check.
            EnsureStandardIsValid(context, "PACP / LACP / MACP 8.0");

            // A standard label such as "PACP 8.0" or "lacp" passes; the match ignores case and
            // only needs the text to be contained.
            if (!context.FileStandard.ContainsCaseLess("pacp") && !context.FileStandard.ContainsCaseLess("lacp"))
                return;

            m_config = context.GetConfig<DataExchangeImportConfig>();
            // When the context holds no standard model, a new PACPv8 is used in place of null.
            m_standardModel = context.GetStandardModel<PACPv8>() ?? new PACPv8();
            m_model = context.GetValvariaModel<ValvariaModelImport>();
            m_context = context;

            // Runs before any mapping step, since node creation goes through ObjectCreator.
            PrepareObjectCreator(m_config, m_context);

            // Called first so that Projects holds at least one entry; GetOrCreateSection later
            // reads Projects.First() and Projects[0], which need that entry. The returned key is
            // not used here, only cached.
            GetOrCreateProject();
            // The default job must exist before MapInspections so GetJob can reuse it instead of
            // creating a second one.
            MapJob();
            // PACP inspections create the main-line sections that MapLacpInspections later finds
            // through PipeSegmentReference.
            MapInspections();
            // Observations are created with ConditionId as their key; every media step below looks
            // them up by that key or by inspection.
            MapConditions();
            MapMediaConditions();//must be after MapConditions, because we need SECOBS data
            // Runs after the condition media, so a clip already attached to an inspection's first
            // observation there makes this step store further clips as documents.
            MapMediaInspections();
            // LACP inspections come after PACP ones so that a lateral can link to a main-line
            // section mapped from a PACP inspection.
            MapLacpInspections();
            MapLacpConditions();
            // Lookups here search the whole SectionObservations list, which also holds the PACP
            // observations.
            MapLacpMediaConditions();
            MapLacpMediaInspections();
        }

        /// <summary>
        /// Builds the default TVI job from the first non-empty project and work order found in the
        /// source, and copies the model's default catalog and template ids onto it.
        /// </summary>
        private void MapJob()
        {
            // This job is always created, even when every inspection brings its own work order or
            // project. GetJob reuses it only when BrarezaHelper's predicate matches it.
            var job = JOB.CreateJOB(Guid.NewGuid(), "TVI");

            // PACP inspections are searched before LACP ones; if no inspection carries a project,
            // the description stays null. The same fallback applies to the job number below.
            job.JOB_Description = (m_standardModel.Inspections.FirstOrDefault(ins => !string.IsNullOrEmpty(ins.Project))?.Project 
                                   ?? m_standardModel.LacpInspections.FirstOrDefault(ins => !string.IsNullOrEmpty(ins.Project))?.Project);
            job.JOB_Number = m_standardModel.Inspections.FirstOrDefault(ins => !string.IsNullOrEmpty(ins.WorkOrder))?.WorkOrder ??
                             m_standardModel.LacpInspections.FirstOrDefault(ins => !string.IsNullOrEmpty(ins.WorkOrder))?.WorkOrder;

            // The job takes the model's default section, lateral and node catalog and template ids
            // unchanged.
            job.JOB_DefSectionCat_REF = m_model.DefaultSecCatalogId;
            job.JOB_DefSectionTpl_REF = m_model.DefaultSecTemplateId;
            job.JOB_DefLateralCat_REF = m_model.DefaultLatCatalogId;
            job.JOB_DefLateralTpl_REF = m_model.DefaultLatTemplateId;
            job.JOB_DefNodeCat_REF = m_model.DefaultNodCatalogId;
            job.JOB_DefNodeTpl_REF = m_model.DefaultNodTemplateId;
            m_model.Jobs.Add(job);
        }

        /// <summary>
        /// Two passes over the condition media: the first attaches pictures to their observations,
        /// the second attaches video clips to an inspection's first observation or stores them as
        /// documents.
        /// </summary>
        private void MapMediaConditions()
        {
            // One counter serves both loops, so clips continue the numbering after the pictures;
            // with three pictures, the first attached clip gets sort order 4.
            int sortOrder = 1;
            foreach (var mediaCondition in m_standardModel.MediaConditions.Where(f => !string.IsNullOrEmpty(f.FileName)))
            {
                // Only files whose extension maps to the picture document type are handled in this
                // pass; clips and other files are skipped here.
                if (DocumentHelpers.GetDocumentTypeFromExtension(mediaCondition.FileName) != "DOC_PIC")
                    continue;

                // ConditionId is used directly as the observation key; it matches OBS_PK because
                // MapConditions creates each observation with its ConditionId.
                var secObsId = mediaCondition.ConditionId;

                // The first picture for an observation gets type PI1 and each later one PI2,
                // because each picture is added to SectionMedias before the next row is checked.
                var secObsMedia = SECOBSMM.CreateSECOBSMM(Guid.NewGuid(), secObsId, ChooseCorrectPhotoType(secObsId),
                    mediaCondition.FileName);
                // Leading and trailing slashes and backslashes are removed, so "\media\pics\"
                // becomes "media\pics".
                secObsMedia.OMM_FilePath = mediaCondition.FilePath.Trim(new[] { '\\', '/' });
                secObsMedia.OMM_SortOrder = sortOrder++;

                m_model.SectionMedias.Add(secObsMedia);
            }

            // Second pass: video clips, found by the clip document type of their extension.
            foreach (var mediaCondition in m_standardModel.MediaConditions.Where(f => !string.IsNullOrEmpty(f.FileName)))
            {
                if (DocumentHelpers.GetDocumentTypeFromExtension(mediaCondition.FileName) != "DOC_CLI")
                    continue;

                var obsPk = mediaCondition.ConditionId;
                // The clip's inspection is found through the observation named in the row; it is
                // null when no observation has that key.
                var insPk = m_model.SectionObservations.FirstOrDefault(x => x.OBS_PK.Equals(obsPk))?.OBS_Inspection_FK;

                // The clip goes onto the first observation of that inspection in list order, not
                // onto the observation named in the row.
                var firstObs = m_model.SectionObservations.FirstOrDefault(x => x.OBS_Inspection_FK.Equals(insPk));
                bool anySecObsCLI = false;
                if (firstObs != null)
                    anySecObsCLI = m_model.SectionMedias.Any(x =>
                        x.OMM_Observation_FK.Equals(firstObs.OBS_PK) && x.OMM_Type.Equals("CLI"));

                // At most one clip is attached per first observation; with two clips for the same
                // inspection, the first becomes a CLI media entry and the second a document.
                if (firstObs != null && !anySecObsCLI)
                {
                    var secObsMedia = SECOBSMM.CreateSECOBSMM(Guid.NewGuid(), firstObs.OBS_PK, "CLI", mediaCondition.FileName);
                    secObsMedia.OMM_FilePath = mediaCondition.FilePath.Trim(new[] { '\\', '/' });
                    secObsMedia.OMM_SortOrder = sortOrder++;
                    m_model.SectionMedias.Add(secObsMedia);
                }
                else
                {
                    // The fallback document points at the inspection through its record key and
                    // the inspection table key; its path is kept as given, without the trimming
                    // used for media.
                    var document = DOCU.CreateDOCU(Guid.NewGuid(), "DOC_CLI", mediaCondition.FileName);
                    document.DOC_Record_REF = insPk;
                    document.DOC_TableDir_REF = TableCacheHelper.SECINSPPk;
                    document.DOC_FilePath = mediaCondition.FilePath;

                    m_model.Documents.Add(document);
                }
            }
        }

        /// <summary>
        /// Copies the ten custom field values of the rows sharing the inspection id into the
        /// inspection's spare fields.
        /// </summary>
        private void MapCustomFields(Pacp8Inspection pacpInspection, SECINSP inspection)
        {
            var customFields = m_standardModel.PacpCustomFields.Where(f => f.InspectionId == pacpInspection.InspectionId);

            // Each matching row overwrites all ten fields, so with several rows the last one in
            // list order decides; with none, the fields keep their values.
            foreach (var customField in customFields)
            {
                inspection.INS_Spare1 = customField.CustomFieldOne;
                inspection.INS_Spare2 = customField.CustomFieldTwo;
                inspection.INS_Spare3 = customField.CustomFieldThree;
                inspection.INS_Spare4 = customField.CustomFieldFour;
                inspection.INS_Spare5 = customField.CustomFieldFive;
                inspection.INS_Spare6 = customField.CustomFieldSix;
                inspection.INS_Spare7 = customField.CustomFieldSeven;
                inspection.INS_Spare8 = customField.CustomFieldEight;
                inspection.INS_Spare9 = customField.CustomFieldNine;
                inspection.INS_Spare10 = customField.CustomFieldTen;
            }
        }

        /// <summary>
        /// LACP counterpart of the PACP overload, reading LacpCustomFields; the last matching row
        /// likewise decides every field.
        /// </summary>
        private void MapCustomFields(Lacp8Inspection lacpInspection, SECINSP inspection)
        {
            var customFields = m_standardModel.LacpCustomFields.Where(f => f.InspectionId == lacpInspection.InspectionId);

            foreach (var customField in customFields)
            {
                inspection.INS_Spare1 = customField.CustomFieldOne;
                inspection.INS_Spare2 = customField.CustomFieldTwo;
                inspection.INS_Spare3 = customField.CustomFieldThree;
                inspection.INS_Spare4 = customField.CustomFieldFour;
                inspection.INS_Spare5 = customField.CustomFieldFive;
                inspection.INS_Spare6 = customField.CustomFieldSix;
                inspection.INS_Spare7 = customField.CustomFieldSeven;
                inspection.INS_Spare8 = customField.CustomFieldEight;
                inspection.INS_Spare9 = customField.CustomFieldNine;
                inspection.INS_Spare10 = customField.CustomFieldTen;
            }
        }

        /// <summary>
        /// Same two passes as MapMediaConditions, applied to the LACP condition media.
        /// </summary>
        private void MapLacpMediaConditions()
        {
            // The counter starts again at 1, so LACP media numbering does not continue from the
            // PACP media.
            int sortOrder = 1;
            foreach (var mediaCondition in m_standardModel.LacpMediaConditions.Where(f => !string.IsNullOrEmpty(f.FileName)))
            {
                if (DocumentHelpers.GetDocumentTypeFromExtension(mediaCondition.FileName) != "DOC_PIC")
                    continue;

                var secObsId = mediaCondition.ConditionId;

                var secObsMedia = SECOBSMM.CreateSECOBSMM(Guid.NewGuid(), secObsId, ChooseCorrectPhotoType(secObsId),
                    mediaCondition.FileName);
                secObsMedia.OMM_FilePath = mediaCondition.FilePath.Trim(new[] { '\\', '/' });
                secObsMedia.OMM_SortOrder = sortOrder++;

                m_model.SectionMedias.Add(secObsMedia);
            }

            foreach (var mediaCondition in m_standardModel.LacpMediaConditions.Where(f => !string.IsNullOrEmpty(f.FileName)))
            {
                if (DocumentHelpers.GetDocumentTypeFromExtension(mediaCondition.FileName) != "DOC_CLI")
                    continue;

                var obsPk = mediaCondition.ConditionId;
                var insPk = m_model.SectionObservations.FirstOrDefault(x => x.OBS_PK.Equals(obsPk))?.OBS_Inspection_FK;

                // As in the PACP pass, a clip is put on the inspection's first observation, and
                // only if that observation has no clip yet.
                var firstObs = m_model.SectionObservations.FirstOrDefault(x => x.OBS_Inspection_FK.Equals(insPk));

                bool anySecObsCLI = false;
                if (firstObs != null)
                    anySecObsCLI = m_model.SectionMedias.Any(x =>
                        x.OMM_Observation_FK.Equals(firstObs.OBS_PK) && x.OMM_Type.Equals("CLI"));

                if (firstObs != null && !anySecObsCLI)
                {
                    var secObsMedia = SECOBSMM.CreateSECOBSMM(Guid.NewGuid(), firstObs.OBS_PK, "CLI", mediaCondition.FileName);
                    secObsMedia.OMM_FilePath = mediaCondition.FilePath.Trim(new[] { '\\', '/' });
                    secObsMedia.OMM_SortOrder = sortOrder++;
                    m_model.SectionMedias.Add(secObsMedia);
                }
                else
                {
                    // Fallback for a clip that cannot be attached: an inspection-level document
                    // with the path left untrimmed.
                    var document = DOCU.CreateDOCU(Guid.NewGuid(), "DOC_CLI", mediaCondition.FileName);
                    document.DOC_Record_REF = insPk;
                    document.DOC_TableDir_REF = TableCacheHelper.SECINSPPk;
                    document.DOC_FilePath = mediaCondition.FilePath;

                    m_model.Documents.Add(document);
                }
            }
        }

        /// <summary>
        /// Returns PI1 when SectionMedias holds no media at all for the observation at call time,
        /// otherwise PI2; any earlier media type counts, not only pictures.
        /// </summary>
        private string ChooseCorrectPhotoType(Guid secObs)
        {
            if (!m_model.SectionMedias.Any(f => f.OMM_Observation_FK == secObs))
                return "PI1";

            return "PI2";
        }

        /// <summary>
        /// Routes each inspection media file by extension: scan files and X3D models are attached
        /// to the inspection's first observation, a clip is attached there if none exists yet, and
        /// everything else becomes an inspection document.
        /// </summary>
        private void MapMediaInspections()
        {
            foreach (var media in m_standardModel.MediaInspections)
            {
                string fileName = media.FileName;
                // Path.GetExtension keeps the dot, e.g. ".IPF" for "run.IPF", and the comparisons
                // below ignore case.
                string extension = Path.GetExtension(fileName);
                var secinspPk = media.InspectionId;

                // The first observation in list order for this inspection; it is null when the
                // inspection has no conditions.
                var firstObs = m_model.SectionObservations.FirstOrDefault(x => x.OBS_Inspection_FK.Equals(secinspPk));
                bool anySecObsCLI = false;
                if (firstObs != null)
                    anySecObsCLI = m_model.SectionMedias.Any(x =>
                        x.OMM_Observation_FK.Equals(firstObs.OBS_PK) && x.OMM_Type.Equals("CLI"));

                string docType = DocumentHelpers.GetDocumentTypeFromExtension(media.FileName);

                // An ".ipf" file, or a ".txt" file whose name contains "HEADER" (e.g.
                // "Run_Header.txt"), counts as scan data; "notes.txt" falls through to the later
                // branches.
                if (extension.EqualsCaseLess(".IPF") || (extension.EqualsCaseLess(".TXT") && fileName.ContainsCaseLess("HEADER")))
                {
                    // Without an observation, a scan file produces no record at all, unlike other
                    // files, which become documents in the last branch.
                    if (firstObs != null)
                    {
                        string filePath = string.Empty;
                        // A rooted location such as "C:\data" or "\share\data" is dropped and the
                        // path stays empty; only relative locations are stored.
                        if (!Path.IsPathRooted(media.FileLocation))
                        {
                            filePath = media.FileLocation;
                        }
                        var secObsMedia = SECOBSMM.CreateSECOBSMM(Guid.NewGuid(), firstObs.OBS_PK, "SCA", fileName);
                        // Marks the observation as having scan data alongside the SCA media entry.
                        firstObs.V_OBS_Scan = true;
                        secObsMedia.OMM_FilePath = filePath;
                        m_model.SectionMedias.Add(secObsMedia);
                    }
                }
                else if (extension.EqualsCaseLess(".X3D"))
                {
                    if (firstObs != null)
                    {
                        string filePath = string.Empty;
                        if (!Path.IsPathRooted(media.FileLocation))
                        {
                            filePath = media.FileLocation;
                        }
                        // X3D models become CSC media; unlike scans, the extension is also stored
                        // as the file type and the CleverScan flag is set.
                        var secObsMedia = SECOBSMM.CreateSECOBSMM(Guid.NewGuid(), firstObs.OBS_PK, "CSC", fileName);
                        firstObs.V_OBS_CleverScan = true;
                        secObsMedia.OMM_FileType = extension;
                        secObsMedia.OMM_FilePath = filePath;
                        m_model.SectionMedias.Add(secObsMedia);
                    }
                }
                else if (docType == "DOC_CLI" && firstObs != null && !anySecObsCLI)
                {
                    var secObsMedia = SECOBSMM.CreateSECOBSMM(Guid.NewGuid(), firstObs.OBS_PK, "CLI", media.FileName);
                    secObsMedia.OMM_FilePath = media.FileLocation;
                    // Sort order is one more than the number of entries in the observation's
                    // SECOBSMM collection; with two entries there it becomes 3.
                    secObsMedia.OMM_SortOrder = firstObs.SECOBSMM.Count + 1;
                    m_model.SectionMedias.Add(secObsMedia);
                }
                else
                {
                    // Everything else, including clips that could not be attached, becomes a
                    // document whose type comes from the extension.
                    var document = DOCU.CreateDOCU(Guid.NewGuid(), docType, media.FileName);
                    document.DOC_Record_REF = secinspPk;
                    document.DOC_TableDir_REF = TableCacheHelper.SECINSPPk;
                    document.DOC_FilePath = media.FileLocation;
                    m_model.Documents.Add(document);
                }
            }
        }

        /// <summary>
        /// LACP counterpart of MapMediaInspections without the scan and X3D branches: a clip goes
        /// onto the inspection's first observation if it has none, anything else becomes a
        /// document.
        /// </summary>
        private void MapLacpMediaInspections()
        {
            foreach (var media in m_standardModel.LacpMediaInspections)
            {
                var secinspPk = media.InspectionId;

                var firstObs = m_model.SectionObservations.FirstOrDefault(x => x.OBS_Inspection_FK.Equals(secinspPk));
                bool anySecObsCLI = false;
                if (firstObs != null)
                    anySecObsCLI = m_model.SectionMedias.Any(x =>
                        x.OMM_Observation_FK.Equals(firstObs.OBS_PK) && x.OMM_Type.Equals("CLI"));

                string docType = DocumentHelpers.GetDocumentTypeFromExtension(media.FileName);
                if (docType == "DOC_CLI" && firstObs != null && !anySecObsCLI)
                {
                    var secObsMedia = SECOBSMM.CreateSECOBSMM(Guid.NewGuid(), firstObs.OBS_PK, "CLI", media.FileName);
                    secObsMedia.OMM_FilePath = media.FileLocation;
                    // Same sort order rule as for PACP clips: the count of the observation's
                    // SECOBSMM entries plus one.
                    secObsMedia.OMM_SortOrder = firstObs.SECOBSMM.Count + 1;
                    m_model.SectionMedias.Add(secObsMedia);
                }
                else
                {
                    var document = DOCU.CreateDOCU(Guid.NewGuid(), docType, media.FileName);
                    document.DOC_Record_REF = secinspPk;
                    document.DOC_TableDir_REF = TableCacheHelper.SECINSPPk;
                    document.DOC_FilePath = media.FileLocation;
                    m_model.Documents.Add(document);
                }
            }
        }

        /// <summary>
        /// Turns each PACP condition into an observation keyed by ConditionId and linked to its
        /// inspection by InspectionId, the two keys the media steps rely on.
        /// </summary>
        private void MapConditions()
        {
            foreach (var pacpCondition in m_standardModel.Conditions)
            {
                var condition = SECOBS.CreateSECOBS(pacpCondition.ConditionId, pacpCondition.InspectionId);
                condition.OBS_Distance = pacpCondition.Distance;
                condition.OBS_OpCode = pacpCondition.PacpCode;
                condition.OBS_ClockPos1 = pacpCondition.ClockAtFrom;
                condition.OBS_ClockPos2 = pacpCondition.ClockTo;
                condition.OBS_Q1_Value = pacpCondition.Value1StDimension;
                condition.OBS_Q2_Value = pacpCondition.Value2NdDimension;
                condition.OBS_Q3_Value = pacpCondition.ValuePercent;
                // The continuous field is split into two codes; "S01" gives code1 "S01" and code2
                // "1", and "F01" gives "F01" and "9".
                condition.OBS_CD_Code1 = ContinuousDefectCode1(pacpCondition.Continuous);
                condition.OBS_CD_Code2 = ContinuousDefectCode2(pacpCondition.Continuous);
                // The joint flag follows the op code lists first and the source flag only for
                // codes in neither list.
                condition.OBS_AtJoint = GetAtJoinValue(pacpCondition.PacpCode, pacpCondition.Joint);
                condition.OBS_Memo = pacpCondition.Remarks;

                // The grade goes to the S grade, the O grade, or neither, depending on which list
                // holds the op code; a code in neither list stores no grade.
                if (pacpCondition.Grade.HasValue)
                {
                    if (OpCodesGradeS.Contains(condition.OBS_OpCode))
                        condition.OBS_GradeS = (decimal)pacpCondition.Grade;
                    if (OpCodesGradeO.Contains(condition.OBS_OpCode))
                        condition.OBS_GradeO = (decimal)pacpCondition.Grade;
                }

                // The VCR time "HHmmss" wins: "013045" becomes "01:30:45". An empty or unparsable
                // value falls back to the counter.
                DateTime result = DateTime.MinValue;
                if (!string.IsNullOrWhiteSpace(pacpCondition.VcrTime) && DateTime.TryParseExact(pacpCondition.VcrTime, "HHmmss", CultureInfo.InvariantCulture, DateTimeStyles.None, out result))
                {
                    condition.OBS_TimeCtr = result.ToString("HH:mm:ss", CultureInfo.InvariantCulture);
                }
                else if(pacpCondition.Counter != null)
                {
                    if(pacpCondition.Counter >0)
                    {
                        // The counter is taken as seconds; 3725 gives "01:02:05". Only the time of
                        // day is printed, so 90000 seconds (one day and one hour) gives
                        // "01:00:00".
                        TimeSpan timeSpan = TimeSpan.FromSeconds((double)pacpCondition.Counter);
                        condition.OBS_TimeCtr = new DateTime(timeSpan.Ticks).ToString("HH:mm:ss", CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        // A zero or negative counter is written as midnight.
                        condition.OBS_TimeCtr = "00:00:00";
                    }
                }
                m_model.SectionObservations.Add(condition);
            }
        }

        /// <summary>
        /// LACP counterpart of MapConditions with LacpCode as the op code; keys, grade lists, joint
        /// rule and time rules are the same.
        /// </summary>
        private void MapLacpConditions()
        {
            foreach (var lacpCondition in m_standardModel.LacpConditions)
            {
                var condition = SECOBS.CreateSECOBS(lacpCondition.ConditionId, lacpCondition.InspectionId);
                condition.OBS_Distance = lacpCondition.Distance;
                condition.OBS_OpCode = lacpCondition.LacpCode;
                condition.OBS_ClockPos1 = lacpCondition.ClockAtFrom;
                condition.OBS_ClockPos2 = lacpCondition.ClockTo;
                condition.OBS_Q1_Value = lacpCondition.Value1StDimension;
                condition.OBS_Q2_Value = lacpCondition.Value2NdDimension;
                condition.OBS_Q3_Value = lacpCondition.ValuePercent;
                condition.OBS_CD_Code1 = ContinuousDefectCode1(lacpCondition.Continuous);
                condition.OBS_CD_Code2 = ContinuousDefectCode2(lacpCondition.Continuous);
                condition.OBS_AtJoint = GetAtJoinValue(lacpCondition.LacpCode, lacpCondition.Joint);
                condition.OBS_Memo = lacpCondition.Remarks;


                if (lacpCondition.Grade.HasValue)
                {
                    if (OpCodesGradeS.Contains(condition.OBS_OpCode))
                        condition.OBS_GradeS = (decimal)lacpCondition.Grade;
                    if (OpCodesGradeO.Contains(condition.OBS_OpCode))
                        condition.OBS_GradeO = (decimal)lacpCondition.Grade;
                }

                DateTime result = DateTime.MinValue;
                // The same time fallback as for PACP: a parsed VCR time, else counter seconds,
                // else nothing.
                if (!string.IsNullOrWhiteSpace(lacpCondition.VcrTime) && DateTime.TryParseExact(lacpCondition.VcrTime, "HHmmss", CultureInfo.InvariantCulture, DateTimeStyles.None, out result))
                {
                    condition.OBS_TimeCtr = result.ToString("HH:mm:ss", CultureInfo.InvariantCulture);
                }
                else if (lacpCondition.Counter != null)
                {
                    if (lacpCondition.Counter > 0)
                    {
                        TimeSpan timeSpan = TimeSpan.FromSeconds((double)lacpCondition.Counter);
                        condition.OBS_TimeCtr = new DateTime(timeSpan.Ticks).ToString("HH:mm:ss", CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        condition.OBS_TimeCtr = "00:00:00";
                    }
                }
                m_model.SectionObservations.Add(condition);
            }
        }

        /// <summary>
        /// Op codes whose observation is always at a joint, whatever the source Joint flag says.
        /// </summary>
        private static readonly string[] _codesWithJointRequired =
        {
            "IDJ",
            "IGJ",
            "IRJ",
            "ISGT",
            "ISJ",
            "ISSR",
            "ISSRB",
            "ISSRH",
            "ISSRL",
            "ISZ",
            "IWJ",
            "J",
            "JAL",
            "JAM",
            "JAS",
            "JOL",
            "JOLD",
            "JOM",
            "JOMD",
            "JOS",
            "JOSD",
            "JSL",
            "JSM",
            "JSS",
            "LKJ",
            "OBJ",
            "RBJ",
            "RFJ",
            "RMJ",
            "RTJ"
        };

        /// <summary>
        /// Op codes whose observation is never at a joint, whatever the source Joint flag says.
        /// </summary>
        private static readonly string[] _codesWithJointNotAllowed =
        {
            "ABP",
            "ACB",
            "ACBS",
            "ACOH",
            "ACOM",
            "ACOP",
            "ACOS",
            "ADP",
            "AEP",
            "AIN",
            "AJB",
            "ALT",
            "AM",
            "AMH",
            "AML",
            "AOC",
            "ARV",
            "ASC",
            "ATC",
            "AVB",
            "AVBF",
            "AVG",
            "AVH",
            "AVP",
            "AW",
            "AWA",
            "AWD",
            "AWW",
            "AZ",
            "DB",
            "DFBI",
            "DFBR",
            "DFC",
            "DFE",
            "DI",
            "DR",
            "DTBI",
            "DTBR",
            "FBEMD",
            "FBEML",
            "FBEMLD",
            "FBEMLU",
            "FBEMR",
            "FBEMRD",
            "FBEMRU",
            "FBEMU",
            "FBESD",
            "FBESL",
            "FBESLD",
            "FBESLU",
            "FBESR",
            "FBESRD",
            "FBESRU",
            "FBESU",
            "FCA",
            "FCAF",
            "FCAS",
            "FRV",
            "FTDS",
            "FTS",
            "GRT",
            "GTFJ",
            "GTFL",
            "GTPJ",
            "GTPL",
            "GTUJ",
            "GTUL",
            "LD",
            "LL",
            "LLD",
            "LLU",
            "LR",
            "LRD",
            "LRU",
            "LU",
            "MB",
            "MCU",
            "MDC",
            "MGO",
            "MGP",
            "MJL",
            "MLC",
            "MMC",
            "MML",
            "MMM",
            "MMS",
            "MSA",
            "MSC",
            "MWL",
            "MWLS",
            "MWM",
            "MYN",
            "MYV",
            "X"
        };


        /// <summary>
        /// Decides OBS_AtJoint: "JOL" gives true even with Joint false, "ABP" gives false even with
        /// Joint true, and a code in neither list such as "CL" uses the flag, with null read as
        /// false.
        /// </summary>
        private static bool GetAtJoinValue(string pacpCode, bool? joint)
        {
            // The required list is checked first, so a code in both lists would yield true. The
            // comparison is case-sensitive, so "jol" falls through to the flag.
            if (_codesWithJointRequired.Contains(pacpCode)) return true;
            if (_codesWithJointNotAllowed.Contains(pacpCode) || string.IsNullOrEmpty(pacpCode)) return false;

            return joint.GetValueOrDefault();
        }

        /// <summary>
        /// Maps the first letter of the continuous field: "S" gives "1", "F" gives "9", and any
        /// other letter, lower case, null or empty gives "0".
        /// </summary>
        private string ContinuousDefectCode2(string continuous)
        {
            string value = string.IsNullOrEmpty(continuous) ? string.Empty : continuous.Substring(0, 1);

            switch (value)
            {
                case "S":
                    return "1";
                case "F":
                    return "9";
                default:
                    return "0";
            }
        }

        /// <summary>
        /// Rebuilds the continuous code as its first letter plus a number of at least two digits:
        /// "S1" gives "S01", "F12" gives "F12", and "S123" keeps "S123".
        /// </summary>
        private string ContinuousDefectCode1(string continuous)
        {
            if (string.IsNullOrEmpty(continuous))
                return string.Empty;

            string firstPart = continuous.Substring(0, 1);
            int? lastPart = continuous.Substring(1).ToInteger();

            // The "00" format only pads; if ToInteger yields null, nothing is written after the
            // letter.
            return $"{firstPart}{lastPart:00}";
        }

        /// <summary>
        /// Returns the TVI job matching the work order and project under BrarezaHelper's predicate,
        /// creating and registering one when none matches; the default job from MapJob is a
        /// candidate.
        /// </summary>
        private JOB GetJob(string workorder, string project)
        {
            JOB job = m_model.Jobs.Where(BrarezaHelper.GetJobPredicate(workorder, project)).FirstOrDefault(f => f.JOB_Type == "TVI");
            if (job == null)
            {
                job = JOB.CreateJOB(Guid.NewGuid(), "TVI");
                BrarezaHelper.FillJobFields(job, m_model, workorder, project);
                m_model.Jobs.Add(job);
            }

            return job;
        }

        /// <summary>
        /// For each PACP inspection: resolves the nodes, section and job, then builds the
        /// inspection record keyed by InspectionId and adds it to the model.
        /// </summary>
        private void MapInspections()
        {
            foreach (var pacpInspection in m_standardModel.Inspections)
            {
                var fromNode = GetOrCreateFromNode(pacpInspection);
                var toNode = GetOrCreateToNode(pacpInspection);
                // Returns the existing section's key when the segment reference is known,
                // otherwise the key of the section just created from this inspection.
                var sectionKey = GetOrCreateSection(pacpInspection, fromNode, toNode);
                var job = GetJob(pacpInspection.WorkOrder, pacpInspection.Project);

                var inspection = SECINSP.CreateSECINSP(pacpInspection.InspectionId, sectionKey, "TVI");
                inspection.INS_Job_FK = job.JOB_PK;
                // The text key is the inspection id's Guid string.
                inspection.INS_Key = $"{pacpInspection.InspectionId}";
                // "U" maps to 2, "D" to 1, and any other or missing value to null.
                inspection.INS_InspectionDir = DirectionValue(pacpInspection.Direction);
                inspection.INS_InspectedLength = pacpInspection.LengthSurveyed.ToDecimal();
                inspection.INS_Purpose = pacpInspection.Purpose;
                inspection.INS_Drainage = pacpInspection.FlowControl;
                // Operators are shared by name; the first inspection naming an operator fixes its
                // certificate number.
                inspection.INS_Operator_REF = GetOrCreateOperator(pacpInspection.SurveyedBy, pacpInspection.CertificateNumber);
                inspection.INS_Weather = pacpInspection.Weather;
                // A missing pre-cleaning value is stored as "X"; the LACP mapping copies the value
                // as given.
                inspection.INS_CleanedMethod = string.IsNullOrEmpty(pacpInspection.PreCleaning) ? "X" : pacpInspection.PreCleaning;
                inspection.INS_CleanedDate = pacpInspection.DateCleaned;
                inspection.INS_SheetNumber = pacpInspection.SheetNumber;
                inspection.INS_VideoRef = pacpInspection.MediaLabel;
                inspection.INS_Memo = pacpInspection.AdditionalInfo;
                inspection.INS_Geo_PositionAccuracy = pacpInspection.GpsAccuracy;
                inspection.INS_Geo_ProcessDescription = pacpInspection.MHCoordinateSystem;
                inspection.INS_ReviewedBy = pacpInspection.ReviewedBy;
                inspection.INS_ReviewerCertificateNumber = pacpInspection.ReviewerCertificateNumber;
                inspection.INS_ContractNumber = pacpInspection.PoNumber;
                inspection.INS_OrderNumber = pacpInspection.WorkOrder;
                inspection.INS_ProjectNo = pacpInspection.Project;
                inspection.INS_State = pacpInspection.InspectionStatus;
                inspection.INS_Pressure = pacpInspection.PressureValue;

                inspection.INS_IsImperial = pacpInspection.IsImperial;
                inspection.INS_Template_REF = m_model.DefaultSecTemplateId;
                inspection.INS_Catalog_REF = m_model.DefaultSecCatalogId;

                // ReverseSetup is resolved through the type-and-Guid lookup rather than copied.
                if (pacpInspection.ReverseSetup != null)
                    inspection.INS_ReverseSetup = KeyMappingLateral[pacpInspection.GetType(), (Guid)pacpInspection.ReverseSetup];

                // For metric inspections the catalog and template are each replaced by a fixed
                // alternative id, but only when the model default equals one particular fixed id;
                // any other default is kept.
                if (!pacpInspection.IsImperial)
                {
                    if (m_model.DefaultSecCatalogId == Guid.Parse("3F418A8C-05C5-46A2-A844-AC3754757F43"))
                        inspection.INS_Catalog_REF = Guid.Parse("091E6689-E9A4-4BB9-962C-DC716582D0B1");

                    if (m_model.DefaultSecTemplateId == Guid.Parse("B111FEDC-EF3E-422D-B8FD-BE60381C3869"))
                        inspection.INS_Template_REF = Guid.Parse("90343C5A-D0D5-442E-A684-86F652C69CAF");
                }


                inspection.V_INS_CCTV = pacpInspection.InspectionTechnologyUsedCctv;
                inspection.V_INS_Laser = pacpInspection.InspectionTechnologyUsedLaser;
                inspection.V_INS_Sonar = pacpInspection.InspectionTechnologyUsedSonar;
                inspection.V_INS_Sidewall = pacpInspection.InspectionTechnologyUsedSidewall;
                inspection.V_INS_Zoom = pacpInspection.InspectionTechnologyUsedZoom;
                inspection.V_INS_Other = pacpInspection.InspectionTechnologyUsedOther;
                inspection.V_INS_DateOfStart = pacpInspection.InspectionDate;
                // Start time combines the date part of the inspection date with the time of day,
                // e.g. a date at midnight plus 09:30 gives that day at 09:30.
                inspection.V_INS_TimeOfStart = pacpInspection.InspectionDate.Date + pacpInspection.InspectionTime;
                // The customer key is computed from the customer text; a mismatch with the
                // inspection's customer is only logged and the inspection is still added.
                var customerKey = BrarezaHelper.ExtrudeCustomerIdByParticipateMapping(pacpInspection.Customer, m_model, job);
                if (inspection.V_INS_Customer != customerKey)
                    Logger.Get<MACP8VxModelMappingHandler>(VXComponent.Brareza).Error("V_INS_Customer is not correctly assigned.");

                // Custom fields are copied before the inspection is added to the model.
                MapCustomFields(pacpInspection, inspection);
                m_model.SectionInspections.Add(inspection);
            }
        }

        /// <summary>
        /// For each LACP inspection: resolves nodes, the main-line section, the lateral section and
        /// the job, then builds the inspection record keyed by InspectionId.
        /// </summary>
        private void MapLacpInspections()
        {
            foreach (var lacpInspection in m_standardModel.LacpInspections)
            {
                var fromNode = GetOrCreateFromNode(lacpInspection);
                var toNode = GetOrCreateToNode(lacpInspection);
                SECTION mainLine = null;
                // The main line is found only among sections already in the model, i.e. PACP
                // sections or earlier laterals whose key equals PipeSegmentReference; otherwise it
                // stays null.
                if (!string.IsNullOrEmpty(lacpInspection.PipeSegmentReference))
                    mainLine = m_model.Sections.FirstOrDefault(t => t.OBJ_Key == lacpInspection.PipeSegmentReference);
                var sectionKey = GetOrCreateSection(lacpInspection, fromNode, toNode, mainLine);
                var job = GetJob(lacpInspection.WorkOrder, lacpInspection.Project);

                var inspection = SECINSP.CreateSECINSP(lacpInspection.InspectionId, sectionKey, "TVI");
                inspection.INS_Job_FK = job.JOB_PK;
                inspection.INS_Key = $"{lacpInspection.InspectionId}";
                // Unlike the PACP mapping, the LACP mapping also fills INS_StartDate and
                // INS_StartTime.
                inspection.INS_StartDate = lacpInspection.InspectionDate;
                inspection.INS_StartTime = lacpInspection.InspectionDate.Date + lacpInspection.InspectionTime;
                inspection.INS_InspectionDir = DirectionValue(lacpInspection.Direction);
                inspection.INS_InspectedLength = lacpInspection.LengthSurveyed.ToDecimal();
                inspection.INS_Purpose = lacpInspection.PurposeOfSurvey;
                inspection.INS_Operator_REF = GetOrCreateOperator(lacpInspection.SurveyedBy, lacpInspection.CertificateNumber);
                inspection.INS_Weather = lacpInspection.Weather;
                inspection.INS_CleanedMethod = lacpInspection.PreCleaning;
                inspection.INS_SheetNumber = lacpInspection.SheetNumber;
                inspection.INS_VideoRef = lacpInspection.MediaLabel;
                inspection.INS_Memo = lacpInspection.AdditionalInfo;
                inspection.INS_Geo_PositionAccuracy = lacpInspection.GpsAccuracy;
                inspection.INS_Geo_ProcessDescription = lacpInspection.CoordinateSystem;
                inspection.INS_ReviewedBy = lacpInspection.ReviewedBy;
                inspection.INS_ReviewerCertificateNumber = lacpInspection.ReviewerCertificateNumber;
                inspection.INS_ConsequenceOfFailure = lacpInspection.ConsequenceOfFailure;
                inspection.INS_Pressure = lacpInspection.PressureValue;
                inspection.INS_StartManhole = lacpInspection.StartManhole;
                inspection.INS_IsImperial = lacpInspection.IsImperial;
                // Laterals start from the model's default lateral template and catalog, not the
                // section defaults.
                inspection.INS_Template_REF = m_model.DefaultLatTemplateId;
                inspection.INS_Catalog_REF = m_model.DefaultLatCatalogId;
                inspection.INS_ContractNumber = lacpInspection.PoNumber;
                inspection.INS_OrderNumber = lacpInspection.WorkOrder;
                inspection.INS_ProjectNo = lacpInspection.Project;
                inspection.INS_State = lacpInspection.InspectionStatus;
                inspection.INS_CleanedDate = lacpInspection.DateCleaned;


                inspection.V_INS_CCTV = lacpInspection.InspectionTechnologyUsedCctv;
                inspection.V_INS_Laser = lacpInspection.InspectionTechnologyUsedLaser;
                inspection.V_INS_Sonar = lacpInspection.InspectionTechnologyUsedSonar;
                // Sidewall is nullable here and is only copied when set, so a null leaves the
                // inspection's current value.
                if (lacpInspection.InspectionTechnologyUsedSidewall != null)
                    inspection.V_INS_Sidewall = (bool)lacpInspection.InspectionTechnologyUsedSidewall;
                inspection.V_INS_Zoom = lacpInspection.InspectionTechnologyUsedZoom;
                inspection.V_INS_Other = lacpInspection.InspectionTechnologyUsedOther;
                inspection.V_INS_DateOfStart = lacpInspection.InspectionDate;
                inspection.V_INS_TimeOfStart = lacpInspection.InspectionDate.Date + lacpInspection.InspectionTime;

                // As for PACP, a customer key mismatch is only logged.
                var customerKey = BrarezaHelper.ExtrudeCustomerIdByParticipateMapping(lacpInspection.Customer, m_model, job);
                if (inspection.V_INS_Customer != customerKey)
                    Logger.Get<MACP8VxModelMappingHandler>(VXComponent.Brareza).Error("V_INS_Customer is not correctly assigned.");

                if (lacpInspection.ReverseSetup != null)
                    inspection.INS_ReverseSetup = KeyMappingLateral[lacpInspection.GetType(), (Guid)lacpInspection.ReverseSetup];

                // Same metric swap as for PACP inspections, using the lateral catalog and template
                // ids.
                if (!lacpInspection.IsImperial)
                {
                    if (m_model.DefaultLatCatalogId == Guid.Parse("B1B7367E-9DFF-4B78-89F0-0BAEE4F7458B"))
                        inspection.INS_Catalog_REF = Guid.Parse("3A41E936-4D60-4A75-830C-8FCF8634E346");

                    if (m_model.DefaultLatTemplateId == Guid.Parse("891DBA03-B82E-4A00-867A-044843317350"))
                        inspection.INS_Template_REF = Guid.Parse("41A0EBFD-2678-4BB2-BFA7-E99272B1AD79");
                }

                MapCustomFields(lacpInspection, inspection);
                m_model.SectionInspections.Add(inspection);
            }
        }

        /// <summary>
        /// Upper-cases the direction before comparing, so "u" gives 2 and "d" gives 1; empty or
        /// other values give null.
        /// </summary>
        private int? DirectionValue(string direction)
        {
            if (string.IsNullOrEmpty(direction))
                return null;

            if (direction.ToUpper() == DirectionUpstream)
                return 2;
            if (direction.ToUpper() == DirectionDownstream)
                return 1;
            return null;
        }

        /// <summary>
        /// Returns the key of the operator whose OP_Key equals the surveyor name, creating one of
        /// type "UKN" when none exists; a missing surveyor name yields null.
        /// </summary>
        private Guid? GetOrCreateOperator(string surveyedBy, string certificateNumber)
        {
            if (string.IsNullOrEmpty(surveyedBy))
                return null;

            // The match is exact, so "J Doe" and "j doe" become two operators.
            var operatorMaster = m_model.Operators.FirstOrDefault(f => f.OP_Key == surveyedBy);
            if (operatorMaster != null)
                return operatorMaster.OP_PK;

            operatorMaster = OPERATOR.CreateOPERATOR(Guid.NewGuid(), "UKN", surveyedBy);
            operatorMaster.OP_Key = surveyedBy;
            // A missing certificate number is stored as "000-000".
            operatorMaster.OP_CertificateNo = string.IsNullOrEmpty(certificateNumber) ? "000-000" : certificateNumber;
            m_model.Operators.Add(operatorMaster);

            return operatorMaster.OP_PK;
        }

        /// <summary>
        /// Returns the upstream node for the manhole key, creating a "NOD" node from the
        /// inspection's upstream data when no node with that key exists; an empty key yields null.
        /// </summary>
        private NODE GetOrCreateFromNode(Pacp8Inspection pacpInspection)
        {
            if (string.IsNullOrEmpty(pacpInspection.UpstreamMh))
                return null;

            // The search covers all nodes of any type, so an existing node with this key is
            // returned without being updated from this inspection.
            var fromNode = m_model.Nodes.FirstOrDefault(f => f.OBJ_Key == pacpInspection.UpstreamMh);
            if (fromNode != null)
                return fromNode;

            fromNode = ObjectCreator.NewNode("NOD", false, false);
            // Each new node gets the project key cached by GetOrCreateProject.
            fromNode.OBJ_Project_FK = GetOrCreateProject();
            fromNode.OBJ_Key = pacpInspection.UpstreamMh;
            fromNode.OBJ_DepthToInvert = pacpInspection.UpRimToInvert.ToDecimal();
            fromNode.OBJ_GradeToInvert = pacpInspection.UpGradeToInvert.ToDecimal();
            fromNode.OBJ_RimToGrade = pacpInspection.UpRimToGrade.ToDecimal();
            fromNode.OBJ_Street = pacpInspection.Street;
            fromNode.OBJ_City = pacpInspection.City;
            // The WKT point is set only when Direction is exactly "D"; MapCoordinates can still
            // update the node's cover point for any direction.
            if (pacpInspection.Direction == "D")
            {
                fromNode.OBJ_Shape_WKT = TORLATIX.Data.ShapeWKTHelper.ToWKTPoint(pacpInspection.UpEasting,
                    pacpInspection.UpNorthing, pacpInspection.UpElevation);
                fromNode.OBJ_Geo_PositionAccuracy = pacpInspection.GpsAccuracy;
                fromNode.OBJ_Geo_ProcessDescription = pacpInspection.MHCoordinateSystem;
            }
            m_model.Nodes.Add(fromNode);

            return fromNode;
        }

        /// <summary>
        /// LACP counterpart: creates an "LNO" node for the upstream key, using the access point
        /// coordinates for the WKT point when Direction is exactly "D".
        /// </summary>
        private NODE GetOrCreateFromNode(Lacp8Inspection lacpInspection)
        {
            if (string.IsNullOrEmpty(lacpInspection.UpstreamMh))
                return null;

            var fromNode = m_model.Nodes.FirstOrDefault(f => f.OBJ_Key == lacpInspection.UpstreamMh);
            if (fromNode != null)
                return fromNode;

            // No depth fields are copied for lateral upstream nodes.
            fromNode = ObjectCreator.NewNode("LNO", false, false);
            fromNode.OBJ_Project_FK = GetOrCreateProject();
            fromNode.OBJ_Key = lacpInspection.UpstreamMh;
            fromNode.OBJ_Street = lacpInspection.Street;
            fromNode.OBJ_City = lacpInspection.City;
            if (lacpInspection.Direction == "D")
            {
                fromNode.OBJ_Shape_WKT = TORLATIX.Data.ShapeWKTHelper.ToWKTPoint(lacpInspection.AccessPointEasting,
                    lacpInspection.AccessPointNorthing, lacpInspection.AccessPointElevation);
                fromNode.OBJ_Geo_PositionAccuracy = lacpInspection.GpsAccuracy;
                fromNode.OBJ_Geo_ProcessDescription = lacpInspection.CoordinateSystem;
            }
            m_model.Nodes.Add(fromNode);

            return fromNode;
        }

        /// <summary>
        /// Returns or creates the downstream "NOD" node, filling depths from the downstream values;
        /// an empty key yields null.
        /// </summary>
        private NODE GetOrCreateToNode(Pacp8Inspection pacpInspection)
        {
            if (string.IsNullOrEmpty(pacpInspection.DownstreamMh))
                return null;

            var toNode = m_model.Nodes.FirstOrDefault(f => f.OBJ_Key == pacpInspection.DownstreamMh);
            if (toNode != null)
                return toNode;

            toNode = ObjectCreator.NewNode("NOD", false, false);
            toNode.OBJ_Project_FK = GetOrCreateProject();
            toNode.OBJ_Key = pacpInspection.DownstreamMh;
            toNode.OBJ_DepthToInvert = pacpInspection.DownRimToInvert.ToDecimal();
            toNode.OBJ_GradeToInvert = pacpInspection.DownGradeToInvert.ToDecimal();
            toNode.OBJ_RimToGrade = pacpInspection.DownRimToGrade.ToDecimal();
            toNode.OBJ_Street = pacpInspection.Street;
            toNode.OBJ_City = pacpInspection.City;

            // The WKT point is set only when Direction is exactly "U".
            if (pacpInspection.Direction == "U")
            {
                toNode.OBJ_Shape_WKT = TORLATIX.Data.ShapeWKTHelper.ToWKTPoint(pacpInspection.DownEasting,
                    pacpInspection.DownNorthing, pacpInspection.DownElevation);
                toNode.OBJ_Geo_PositionAccuracy = pacpInspection.GpsAccuracy;
                toNode.OBJ_Geo_ProcessDescription = pacpInspection.MHCoordinateSystem;
            }

            m_model.Nodes.Add(toNode);
            return toNode;
        }

        /// <summary>
        /// Returns or creates the downstream "CON" node of a lateral, with address data only and no
        /// coordinates.
        /// </summary>
        private NODE GetOrCreateToNode(Lacp8Inspection lacpInspection)
        {
            if (string.IsNullOrEmpty(lacpInspection.DownstreamMh))
                return null;

            var toNode = m_model.Nodes.FirstOrDefault(f => f.OBJ_Key == lacpInspection.DownstreamMh);
            if (toNode != null)
                return toNode;

            toNode = ObjectCreator.NewNode("CON", false, false);
            toNode.OBJ_Project_FK = GetOrCreateProject();
            toNode.OBJ_Key = lacpInspection.DownstreamMh;
            toNode.OBJ_Street = lacpInspection.Street;
            toNode.OBJ_City = lacpInspection.City;

            m_model.Nodes.Add(toNode);
            return toNode;
        }

        /// <summary>
        /// Returns the key of the section whose OBJ_Key equals the segment reference, or creates a
        /// "SEC" section from this inspection; an existing section is returned as is, with no
        /// fields or node links updated.
        /// </summary>
        private Guid GetOrCreateSection(Pacp8Inspection pacpInspection, NODE fromNode, NODE toNode)
        {
            var section = m_model.Sections.FirstOrDefault(f => f.OBJ_Key == pacpInspection.PipeSegmentReference);
            if (section != null)
                return section.OBJ_PK;

            // Relies on GetOrCreateProject having added a project before the mapping steps run;
            // First() throws on an empty list.
            var project = m_model.Projects.First();

            // The new section is created with the inspection id, and that same id is returned at
            // the end.
            section = SECTION.CreateSECTION(pacpInspection.InspectionId, project.PRJ_PK, "SEC");
            section.OBJ_Key = pacpInspection.PipeSegmentReference;

            section.OBJ_Length = pacpInspection.TotalLength.ToDecimal();
            section.OBJ_Shape = pacpInspection.Shape;
            section.OBJ_Size1 = pacpInspection.Height.ToDecimal();
            section.OBJ_Size2 = pacpInspection.Width.ToDecimal();
            section.OBJ_DrainageArea = pacpInspection.DrainageArea;
            section.OBJ_Situation = pacpInspection.LocationCode;
            section.OBJ_Locality = pacpInspection.LocationDetails;
            section.OBJ_Ownership = pacpInspection.Owner;
            // Flow direction is fixed at 1 for every new section.
            section.OBJ_FlowDir = 1;
            section.OBJ_PipeJointLength = pacpInspection.PipeJointLength;
            section.OBJ_Material = pacpInspection.Material;
            section.OBJ_LiningType = pacpInspection.LiningMethod;
            section.OBJ_CoF = pacpInspection.ConsequenceOfFailure.ToDecimal();
            section.OBJ_Geo_PositionAccuracy = pacpInspection.GpsAccuracy;
            // A construction or renewal year such as 1998 becomes 1 January of that year.
            if (pacpInspection.YearConstructed != null)
                section.OBJ_ConstructionDate = new DateTime((int)pacpInspection.YearConstructed, 1, 1);
            if (pacpInspection.YearRenewed != null)
                section.OBJ_RenewDate = new DateTime((int)pacpInspection.YearRenewed, 1, 1);
            section.OBJ_Street = pacpInspection.Street;
            section.OBJ_City = pacpInspection.City;
            section.OBJ_CoatingMethod = pacpInspection.CoatingMethod;
            section.OBJ_Usage = pacpInspection.PipeUse;
            section.OBJ_VerticalDatum = pacpInspection.VerticalDatum;
            section.OBJ_Geo_ProcessDescription = pacpInspection.MHCoordinateSystem;

            // Section end depths use the same source values as the node depth fields.
            section.OBJ_FromNodeDepth = pacpInspection.UpRimToInvert.ToDecimal();
            section.OBJ_FromOffset = pacpInspection.UpGradeToInvert.ToDecimal();
            section.OBJ_ToNodeDepth = pacpInspection.DownRimToInvert.ToDecimal();
            section.OBJ_ToOffset = pacpInspection.DownGradeToInvert.ToDecimal();

            // Runs before the node links are set; invalid coordinate triples are kept in the
            // section's metadata instead.
            MapCoordinates(pacpInspection, section, fromNode, toNode);

            if (fromNode != null)
            {
                section.OBJ_FromNode_REF = fromNode.OBJ_PK;
                // The node's coordinate system is overwritten even when the node was reused from
                // an earlier inspection.
                fromNode.OBJ_Geo_ProcessDescription = pacpInspection.MHCoordinateSystem;
            }

            if (toNode != null)
            {
                section.OBJ_ToNode_REF = toNode.OBJ_PK;
                toNode.OBJ_Geo_ProcessDescription = pacpInspection.MHCoordinateSystem;
            }

            m_model.Sections.Add(section);

            return pacpInspection.InspectionId;
        }

        /// <summary>
        /// Validates the upstream and downstream coordinate triples; a valid triple updates the
        /// matching node's cover point, and an invalid one is stored in the section's metadata.
        /// </summary>
        internal static void MapCoordinates(Pacp8Inspection pacpInspection, SECTION section, NODE fromNode, NODE toNode)
        {
            bool areCordsValid = BrarezaHelper.AreCoordinatesValid(pacpInspection.UpEasting, pacpInspection.UpNorthing,
                pacpInspection.UpElevation, out var x, out var y, out var z);

            if (!areCordsValid)
                Extensions.StoreUpPointToMetadata(pacpInspection, section);

            // The & evaluates both operands; the update needs both a node and a valid triple.
            // Easting goes to X, northing to Y and elevation to Z.
            if (fromNode != null & areCordsValid)
                fromNode.UpdateCoverPoint(new Point3D(){Y = (double)y, X = (double)x, Z = (double)z});

            // The downstream triple is checked independently, so one end can be valid and the
            // other invalid.
            areCordsValid = BrarezaHelper.AreCoordinatesValid(pacpInspection.DownEasting, pacpInspection.DownNorthing,
                pacpInspection.DownElevation, out var x2, out var y2, out var z2);

            if (!areCordsValid)
                Extensions.StoreDownPointToMetadata(pacpInspection, section);

            if (toNode != null & areCordsValid)
                toNode.UpdateCoverPoint(new Point3D() { Y = (double)y2, X = (double)x2, Z = (double)z2 });
        }

        /// <summary>
        /// LACP variant: only the access point triple is checked, and only the upstream node gets a
        /// cover point.
        /// </summary>
        internal static void MapCoordinates(Lacp8Inspection lacpInspection, SECTION lateral, NODE fromNode)
        {
            bool areCordsValid = BrarezaHelper.AreCoordinatesValid(lacpInspection.AccessPointEasting, lacpInspection.AccessPointNorthing,
                lacpInspection.AccessPointElevation, out var x, out var y, out var z);

            if (!areCordsValid)
                Extensions.StoreAccessPointToMetadata(lacpInspection, lateral);

            if (fromNode != null & areCordsValid)
                fromNode.UpdateCoverPoint(new Point3D() { X = (double)x, Y = (double)y, Z = (double)z });
        }

        /// <summary>
        /// Returns the key of the lateral whose OBJ_Key equals the lateral segment reference, or
        /// creates a "LAT" section; the main-line reference passed in becomes the lateral's parent
        /// link.
        /// </summary>
        private Guid GetOrCreateSection(Lacp8Inspection lacpInspection, NODE fromNode, NODE toNode, SECTION mainLine)
        {
            var section = m_model.Sections.FirstOrDefault(f => f.OBJ_Key == lacpInspection.LateralSegmentReference);
            if (section != null)
            {
                // An existing lateral gains a main-line link only if it has none; an existing link
                // is never replaced.
                if (section.OBJ_Section_REF == null && mainLine != null)
                {
                    section.OBJ_Section_REF = mainLine.OBJ_PK;
                }

                return section.OBJ_PK;
            }

            var project = m_model.Projects[0];

            section = SECTION.CreateSECTION(lacpInspection.InspectionId, project.PRJ_PK, "LAT");

            section.OBJ_Key = lacpInspection.LateralSegmentReference;
            // The main-line reference text is kept as the lateral's number even when no main-line
            // section was found.
            section.OBJ_Number = lacpInspection.PipeSegmentReference;
            section.OBJ_Section_REF = mainLine?.OBJ_PK;
            section.OBJ_Length = lacpInspection.TotalLength.ToDecimal();
            section.OBJ_Size1 = lacpInspection.Size.ToDecimal();
            section.OBJ_DrainageArea = lacpInspection.DrainageArea;
            section.OBJ_Situation = lacpInspection.LocationCode;
            section.OBJ_Locality = lacpInspection.LocationDetails;
            section.OBJ_Ownership = lacpInspection.Owner;
            section.OBJ_FlowDir = 1;
            section.OBJ_Material = lacpInspection.Material;
            section.OBJ_LiningType = lacpInspection.LiningMethod;

            // Construction and renewal years are converted with a year-only format.
            section.OBJ_ConstructionDate = lacpInspection.YearConstructed.ToDateTimeSafeSql("yyyy");
            section.OBJ_RenewDate = lacpInspection.YearRenewed.ToDateTimeSafeSql("yyyy");
            section.OBJ_Street = lacpInspection.Street;
            section.OBJ_City = lacpInspection.City;

            section.OBJ_Usage = lacpInspection.PipeUse;
            section.OBJ_PropertyLine = lacpInspection.PropertyLine;
            section.OBJ_AccessPoint = lacpInspection.AccessPoint;
            section.OBJ_TapLocation = lacpInspection.TapLocation;
            section.OBJ_CleanOutRimInvert = lacpInspection.RimInvert;
            section.OBJ_VerticalDatum = lacpInspection.VerticalDatum;
            section.OBJ_CoF = lacpInspection.ConsequenceOfFailure.ToDecimal();
            // Upstream and downstream manhole names are also kept as text on the lateral.
            section.OBJ_FromConnectionPointName = lacpInspection.UpstreamMh;
            section.OBJ_ToConnectionPointName = lacpInspection.DownstreamMh;

            section.OBJ_Geo_PositionAccuracy = lacpInspection.GpsAccuracy;
            section.OBJ_Geo_ProcessDescription = lacpInspection.CoordinateSystem;

            // Invalid access point coordinates go into the lateral's metadata; valid ones update
            // the upstream node.
            MapCoordinates(lacpInspection, section, fromNode);

            if (fromNode != null)
            {
                section.OBJ_FromNode_REF = fromNode.OBJ_PK;
                // The upstream node is re-keyed with the access point; afterwards a lookup by the
                // old UpstreamMh key no longer finds it, so a later inspection with that key
                // creates a new node.
                fromNode.OBJ_Key = lacpInspection.AccessPoint;
                fromNode.OBJ_Geo_ProcessDescription = lacpInspection.CoordinateSystem;
                fromNode.OBJ_Geo_PositionAccuracy = lacpInspection.GpsAccuracy;
            }

            if (toNode != null)
            {
                section.OBJ_ToNode_REF = toNode.OBJ_PK;
            }

            m_model.Sections.Add(section);

            return lacpInspection.InspectionId;
        }

        /// <summary>
        /// Resolves the project key: caches the key of the first existing project, or creates one
        /// when the model has none. Called at the start of the handler and for every new node.
        /// </summary>
        private Guid GetOrCreateProject()
        {
            if (m_model.Projects.Count > 0)
            {
                // Once cached, the key is not re-read even if the list of projects changes.
                if (_projectId == Guid.Empty)
                {
                    _projectId = m_model.Projects.First().PRJ_PK;
                }
            }
            else
            {
                // PACP project names are listed before LACP ones, so the first non-empty PACP name
                // wins; with no name at all, the configured project name is used.
                var projectTmp = new List<string>();
                projectTmp.AddRange(m_standardModel.Inspections.Select(t => t.Project));
                projectTmp.AddRange(m_standardModel.LacpInspections.Select(t => t.Project));
                
                var firstProject = projectTmp.FirstOrDefault(f => !string.IsNullOrEmpty(f)) ?? m_config.ProjectName;

                // The new project is added to the model, which lets GetOrCreateSection read it
                // through Projects.First() and Projects[0].
                var project = CreateProject(m_context);
                project.PRJ_Key = firstProject;
                m_model.Projects.Add(project);
                _projectId = project.PRJ_PK;
            }

            return _projectId;
        }

        /// <summary>
        /// Op codes whose source grade is stored as the S grade.
        /// </summary>
        private static string[] OpCodesGradeS = {
            "B",
            "BSV",
            "BVV",
            "CC",
            "CH2",
            "CH3",
            "CH4",
            "CL",
            "CM",
            "CS",
            "DB",
            "DFBI",
            "DFBR",
            "DFC",
            "DFE",
            "DI",
            "DR",
            "DTBI",
            "DTBR",
            "FC",
            "FH2",
            "FH3",
            "FH4",
            "FL",
            "FM",
            "FS",
            "H",
            "HSV",
            "HVV",
            "JAL",
            "JAM",
            "JAS",
            "JOL",
            "JOLD",
            "JOM",
            "JOMD",
            "JOS",
            "JOSD",
            "JSL",
            "JSM",
            "JSS",
            "LFAS",
            "LFB",
            "LFCS",
            "LFD",
            "LFDC",
            "LFDE",
            "LFDL",
            "LFOC",
            "LFRS",
            "LFUC",
            "LFW",
            "MB",
            "MML",
            "MMM",
            "MMS",
            "MWLS",
            "RPLD",
            "RPP",
            "RPPD",
            "RPR",
            "RPRD",
            "RPZ",
            "RPZD",
            "SAM",
            "SAP",
            "SAV",
            "SCP",
            "SMW",
            "SRC",
            "SRI",
            "SRP",
            "SRV",
            "SSC",
            "SSS",
            "WFC",
            "WFL",
            "WFM",
            "WFS",
            "X",
        };

        /// <summary>
        /// Op codes whose source grade is stored as the O grade; a code in both lists would get
        /// both grades.
        /// </summary>
        private static string[] OpCodesGradeO = {
            "DAE",
            "DAGS",
            "DAR",
            "DAZ",
            "DNF",
            "DNGV",
            "DNZ",
            "DSC",
            "DSF",
            "DSGV",
            "DSZ",
            "IDB",
            "IDC",
            "IDJ",
            "IDL",
            "IGB",
            "IGC",
            "IGJ",
            "IGL",
            "IRB",
            "IRC",
            "IRJ",
            "IRL",
            "ISB",
            "ISC",
            "ISGT",
            "ISJ",
            "ISL",
            "ISSR",
            "ISSRB",
            "ISSRH",
            "ISSRL",
            "ISZ",
            "IWB",
            "IWC",
            "IWJ",
            "IWL",
            "LD",
            "LL",
            "LLD",
            "LLU",
            "LR",
            "LRD",
            "LRU",
            "LU",
            "MCU",
            "MSA",
            "OBB",
            "OBC",
            "OBI",
            "OBJ",
            "OBM",
            "OBN",
            "OBP",
            "OBR",
            "OBS",
            "OBZ",
            "RBB",
            "RBC",
            "RBJ",
            "RBL",
            "RFB",
            "RFC",
            "RFJ",
            "RFL",
            "RMB",
            "RMC",
            "RMJ",
            "RML",
            "RTB",
            "RTC",
            "RTJ",
            "RTL",
            "TBD",
            "TBI",
            "TFD",
            "TFI",
            "TRD",
            "TRI",
            "TSD",
            "TSI",
            "VC",
            "VR",
            "VZ",
        };
    }
}
