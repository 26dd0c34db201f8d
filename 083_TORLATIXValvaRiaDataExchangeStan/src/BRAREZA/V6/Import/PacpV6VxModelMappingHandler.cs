/*
 * Maps a parsed PACP / LACP 6.0 standard model into the ValvaRia import model as one handler in a
 * chain, building jobs, nodes, sections, laterals, inspections, observations, media and documents.
 * HandleRequestInternal loads the config, standard model and target model into fields that every
 * mapping method reads, then calls those methods in a fixed order. Source ids are turned into
 * Guids through two PublicKeyMapping instances, one for PACP main-line records and one for LACP
 * lateral records, so conditions and media can reach the inspections and observations mapped
 * before them. Nodes, operators, participants and jobs are looked up by key in the target model
 * before a new one is created, so repeated keys share one record.
 */
using TORLATIX.Core;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Common.BRAREZA;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Common;
using TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.V6.Entities;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.V6.Import
{
    /// <summary>
    /// Fills the ValvaRia model only when the file standard mentions PACP or LACP; any other input
    /// returns before a field is set or a record is added.
    /// </summary>
    public class PacpV6VxModelMappingHandler : VxModelMappingHandler
    {
        /// <summary>
        /// Both direction constants are compared with the upper-cased direction text in
        /// DirectionValue; any other text counts as downstream.
        /// </summary>
        private const string DirectionUpstream = "U";
        private const string DirectionUpstreamFull = "UPSTREAM";
        /// <summary>
        /// m_model, m_standardModel, m_config and m_context are assigned at the start of
        /// HandleRequestInternal and read by all mapping methods, so none of those methods can run
        /// before that assignment.
        /// </summary>
        private ValvariaModelImport m_model;
        private PacpV6 m_standardModel;
        private DataExchangeImportConfig m_config;
        /// <summary>
        /// Turns PACP source ids into Guids per entity type; MapInspections, MapConditions and the
        /// PACP media methods all index it with the same InspectionId or ConditionId, which is how
        /// observations and media reach the rows created earlier.
        /// </summary>
        private readonly PublicKeyMapping KeyMappingSection;
        /// <summary>
        /// Same role as KeyMappingSection, but for LACP records; because it is a separate map, an
        /// LACP inspection and a PACP inspection with the same source id are looked up in different
        /// maps.
        /// </summary>
        private readonly PublicKeyMapping KeyMappingLateral;
        private DataExchangeContext m_context;
        string[] codesWithJointRequired = new string[] { "RMJ", "RFJ", "RTJ", "RBJ", "OBJ" };
        string[] codesWithJointNotAllowed = new string[] { "ACB", "ACOH", "ACOM", "ACOP", "ADP", "AEP", "AJB", "AM", "AMH", "AOC", "ATC", "AWA", "AWW", "D", "DB", "DH ", "DI", "DV", "GRT", "GTFJ", "GTFL", "GTPJ", "GTPL", "GTUJ", "GTUL", "ISGT", "ISSR", "ISSRB", "ISSRH", "ISSRL", "ISZ", "JAL", "JAM", "JOL", "JOM", "JSL", "JSM", "KW", "KD", "KI", "LD", "LL", "LLD", "LLU", "LR", "LRD", "LRU", "LU", "MB", "MCU", "MGO", "MGP", "MJL", "MLC", "MMC", "MML", "MMM", "MMS", "MSA", "MSC", "MWL", "MWLS", "MWM", "MYN", "MYV", "OBB", "OBC", "OBI", "OBM", "OBN", "OBP", "OBR", "OBS", "OBZ", "RBB", "RBC", "RBL", "RFB", "RFC", "RFL", "RMB", "RMC", "RML", "RTB", "RTC", "RTL", "XB", "XP" };
        /// <summary>
        /// Constructor
        /// </summary>
        public PacpV6VxModelMappingHandler(DataExchangeHandler successor) : base(successor)
        {
            // The two maps are created once per handler and are not cleared in
            // HandleRequestInternal, so their entries last for the handler's lifetime.
            KeyMappingSection = new PublicKeyMapping();
            KeyMappingLateral = new PublicKeyMapping();
        }

        /// <summary>
        /// Standard specific mapping of values from standard model to ValvaRia model
        /// </summary>
        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            // getters
            EnsureStandardIsValid(context, new string[] { "PACP / LACP / MACP 6.0" });

            //tylko PACP
            if (!context.FileStandard.ContainsCaseLess("pacp") && !context.FileStandard.ContainsCaseLess("lacp"))
                return;

            m_config = context.GetConfig<DataExchangeImportConfig>();
            // A missing standard model is replaced by a new PacpV6, so m_standardModel itself is
            // not null in the mapping methods below.
            m_standardModel = context.GetStandardModel<PacpV6>() ?? new PacpV6();
            m_model = context.GetValvariaModel<ValvariaModelImport>();
            m_context = context;

            // Preload
            PrepareObjectCreator(m_config, m_context);

            // mapping 
            MapProject();
            // Order matters. MapProject has just added the project that section and lateral
            // creation read with Projects.First(). Conditions must be mapped before the media
            // methods, which look up observations in SectionObservations. PACP inspections run
            // before LACP ones so that laterals can find their parent PACP section by key.
            MapJob();
            MapInspections();
            MapConditions();
            MapMediaConditions();
            MapMediaInspections();
            MapLacpInspections();
            MapLacpConditions();
            MapLacpMediaConditions();
            MapLacpMediaInspections();
        }

        /// <summary>
        /// Adds one TVI job that carries the model's default catalog and template ids for sections,
        /// laterals and nodes, with no number, description or key set.
        /// </summary>
        private void MapJob()
        {
            var job = JOB.CreateJOB(Guid.NewGuid(), "TVI");
            job.JOB_DefSectionCat_REF = m_model.DefaultSecCatalogId;
            job.JOB_DefSectionTpl_REF = m_model.DefaultSecTemplateId;
            job.JOB_DefLateralCat_REF = m_model.DefaultLatCatalogId;
            job.JOB_DefLateralTpl_REF = m_model.DefaultLatTemplateId;
            job.JOB_DefNodeCat_REF = m_model.DefaultNodCatalogId;
            job.JOB_DefNodeTpl_REF = m_model.DefaultNodTemplateId;
            m_model.Jobs.Add(job);
        }

        /// <summary>
        /// Returns the TVI job that matches the work order and project, creating and registering
        /// one when none matches.
        /// </summary>
        private JOB GetJob(string workorder, string project)
        {
            var projectCopy = project?.Trim();
            // The lookup uses BrarezaHelper's predicate with the untrimmed project and keeps only
            // TVI jobs. When nothing matches, a new job is built below.
            var job = m_model.Jobs.Where(BrarezaHelper.GetJobPredicate(workorder, project)).FirstOrDefault(f => f.JOB_Type == "TVI");
            if (job == null)
            {
                job = JOB.CreateJOB(Guid.NewGuid(), "TVI");
                job.JOB_Number = workorder;
                job.JOB_Description = projectCopy;
                job.JOB_DefSectionCat_REF = m_model.DefaultSecCatalogId;
                job.JOB_DefSectionTpl_REF = m_model.DefaultSecTemplateId;
                job.JOB_DefLateralCat_REF = m_model.DefaultLatCatalogId;
                job.JOB_DefLateralTpl_REF = m_model.DefaultLatTemplateId;
                job.JOB_DefNodeCat_REF = m_model.DefaultNodCatalogId;
                job.JOB_DefNodeTpl_REF = m_model.DefaultNodTemplateId;
                // Empty parts become "-" before the key is built. For example, workorder null and
                // project " Main " give JOB_Key "- Main". JOB_Number keeps the original workorder
                // because it was assigned before this replacement.
                workorder = string.IsNullOrEmpty(workorder) ? "-" : workorder;
                projectCopy = string.IsNullOrEmpty(projectCopy) ? "-" : projectCopy;
                job.JOB_Key = (workorder + " " + projectCopy).Trim();
                m_model.Jobs.Add(job);
            }
            return job;
        }

        /// <summary>
        /// The PACP and LACP overloads only pick the work order and project fields and share the
        /// keyed lookup above.
        /// </summary>
        private JOB GetJob(InspectionsV6 pacpInspection)
        {
            return GetJob(pacpInspection.WorkOrder, pacpInspection.Project);
        }

        private JOB GetJob(LacpInspectionsV6 lacpInspection)
        {
            return GetJob(lacpInspection.WorkOrder, lacpInspection.Project);
        }

        /// <summary>
        /// Runs two passes over MediaConditions. Rows with an ImageReference become photo media on
        /// their condition's observation. Rows with a VideoFile become a clip on the first
        /// observation of that inspection or, failing that, an inspection document. imagesCount is
        /// shared by both passes, so sort orders keep rising across photos and clips; for example,
        /// three photos take 1 to 3 and the first clip takes 4.
        /// </summary>
        private void MapMediaConditions()
        {
            int imagesCount = 1;
            foreach (var item in m_standardModel.MediaConditions.Where(f => !string.IsNullOrEmpty(f.ImageReference)))
            {
                // Look for coresponding Condition
                Guid secObs = KeyMappingSection[typeof(SECOBS), item.ConditionId];

                // ChooseCorrectPhotoType runs before Add, so the first image of an observation
                // sees no media yet and gets PI1, while later ones get PI2. The result then passes
                // through HandlePictureFilter together with "PI".
                var obsImage = SECOBSMM.CreateSECOBSMM(Guid.NewGuid(), secObs, HandlePictureFilter(ChooseCorrectPhotoType(secObs), "PI"), item.ImageReference);
                // Trim removes leading and trailing characters found in PathHelper.PathSeperators
                // from the stored path.
                obsImage.OMM_FilePath = item.ImagePath.Trim(PathHelper.PathSeperators);
                obsImage.OMM_SortOrder = imagesCount++;
                m_model.SectionMedias.Add(obsImage);
            }
            foreach (var item in m_standardModel.MediaConditions.Where(f => !string.IsNullOrEmpty(f.VideoFile)))
            {
                // Look for coresponding Condition
                Guid obsPk = KeyMappingSection[typeof(SECOBS), item.ConditionId];

                // The condition is used only to find its inspection; the clip itself goes on the
                // first observation found for that inspection.
                Guid? insPk = m_model.SectionObservations.FirstOrDefault(x => x.OBS_PK.Equals(obsPk))?.OBS_Inspection_FK;
                var firstObs = m_model.SectionObservations.FirstOrDefault(x => x.OBS_Inspection_FK.Equals(insPk));
                bool anyImages = false;
                if (firstObs != null)
                {
                    // Only an existing CLI media on that first observation counts here; photos on
                    // it do not block a clip.
                    anyImages = m_model.SectionMedias.Any(x => x.OMM_Observation_FK.Equals(firstObs.OBS_PK) && x.OMM_Type.Equals("CLI"));
                }
                // One clip at most is attached per first observation. The first video becomes CLI
                // media, and any later video for the same inspection is stored as a DOC_CLI
                // document on the inspection instead; a video whose inspection has no observation
                // is stored the same way.
                if (firstObs != null && !anyImages)
                {
                    var obsImage = SECOBSMM.CreateSECOBSMM(Guid.NewGuid(), firstObs.OBS_PK, "CLI", item.VideoFile);
                    obsImage.OMM_FilePath = item.VideoFilePath.Trim(PathHelper.PathSeperators);
                    obsImage.OMM_SortOrder = imagesCount++;
                    m_model.SectionMedias.Add(obsImage);
                }
                else  // doczepiamy dokument bo brak zdjecia
                {
                    // The document points at the inspection row through DOC_Record_REF together
                    // with the SECINSP table id.
                    var doc = DOCU.CreateDOCU(Guid.NewGuid(), "DOC_CLI", item.VideoFile);
                    doc.DOC_Record_REF = insPk;
                    doc.DOC_TableDir_REF = TableCacheHelper.SECINSPPk;
                    doc.DOC_FilePath = item.VideoFilePath;
                    m_model.Documents.Add(doc);
                }
            }
        }

        /// <summary>
        /// Same two passes as MapMediaConditions, but condition ids resolve through
        /// KeyMappingLateral, and the sort counter starts again at 1 for LACP media.
        /// </summary>
        private void MapLacpMediaConditions()
        {
            int imagesCount = 1;
            foreach (var item in m_standardModel.LacpMediaConditions.Where(f => !string.IsNullOrEmpty(f.ImageReference)))
            {
                // Look for coresponding Condition
                Guid secObs = KeyMappingLateral[typeof(SECOBS), item.ConditionId];
                var obsImage = SECOBSMM.CreateSECOBSMM(Guid.NewGuid(), secObs, HandlePictureFilter(ChooseCorrectPhotoType(secObs), "PI"), item.ImageReference);
                obsImage.OMM_FilePath = item.ImagePath.Trim(PathHelper.PathSeperators);
                obsImage.OMM_SortOrder = imagesCount++;
                m_model.SectionMedias.Add(obsImage);
            }
            foreach (var item in m_standardModel.LacpMediaConditions.Where(f => !string.IsNullOrEmpty(f.VideoFile)))
            {
                // Look for coresponding Condition
                Guid obsPk = KeyMappingLateral[typeof(SECOBS), item.ConditionId];

                // As in the PACP pass, the lateral condition only locates its inspection, and the
                // clip goes on that inspection's first observation.
                Guid? insPk = m_model.SectionObservations.FirstOrDefault(x => x.OBS_PK.Equals(obsPk))?.OBS_Inspection_FK;
                var firstObs = m_model.SectionObservations.FirstOrDefault(x => x.OBS_Inspection_FK.Equals(insPk));
                bool anyImages = false;
                if (firstObs != null)
                {
                    anyImages = m_model.SectionMedias.Any(x => x.OMM_Observation_FK.Equals(firstObs.OBS_PK) && x.OMM_Type.Equals("CLI"));
                }

                if (firstObs != null && !anyImages)
                {
                    var obsImage = SECOBSMM.CreateSECOBSMM(Guid.NewGuid(), firstObs.OBS_PK, "CLI", item.VideoFile);
                    obsImage.OMM_FilePath = item.VideoFilePath.Trim(PathHelper.PathSeperators);
                    obsImage.OMM_SortOrder = imagesCount++;
                    m_model.SectionMedias.Add(obsImage);
                }
                else  // doczepiamy dokument bo brak zdjecia
                {
                    var doc = DOCU.CreateDOCU(Guid.NewGuid(), "DOC_CLI", item.VideoFile);
                    doc.DOC_Record_REF = insPk;
                    doc.DOC_TableDir_REF = TableCacheHelper.SECINSPPk;
                    doc.DOC_FilePath = item.VideoFilePath;
                    m_model.Documents.Add(doc);
                }
            }
        }

        /// <summary>
        /// Copies the ten custom fields of every PacpCustomFields row with this inspection's id
        /// onto INS_Spare1 to INS_Spare10. With several matching rows the last one wins; with none,
        /// the spare fields are left untouched.
        /// </summary>
        private void MapCustomFields(InspectionsV6 pacpInspection, SECINSP inspection)
        {
            foreach (var customField in m_standardModel.PacpCustomFields.Where(f => f.InspectionId == pacpInspection.InspectionId))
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
        /// LACP counterpart reading LacpCustomFields, with the same last-row-wins behaviour.
        /// </summary>
        private void MapCustomFields(LacpInspectionsV6 lacpInspection, SECINSP inspection)
        {
            foreach (var customField in m_standardModel.LacpCustomFields.Where(f => f.InspectionId == lacpInspection.InspectionId))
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
        /// Returns PI1 when no media in the model points at the observation yet and PI2 otherwise.
        /// For example, an observation's first photo gets PI1 and the second gets PI2. Any media
        /// type on the observation counts, CLI and SCA included.
        /// </summary>
        private string ChooseCorrectPhotoType(Guid secObs)
        {
            if (!m_model.SectionMedias.Any(f => f.OMM_Observation_FK == secObs))
            {
                return "PI1";
            }
            return "PI2";
        }

        /// <summary>
        /// Each media inspection row is resolved to its inspection Guid and to the first
        /// observation mapped for that inspection, so MapConditions must have run already. Scan
        /// files, clips and other files then take one of three branches.
        /// </summary>
        private void MapMediaInspections()
        {
            foreach (var item in m_standardModel.MediaInspections)
            {
                var videoName = item.VideoName;
                var extensionFile = Path.GetExtension(videoName);

                Guid secinspPk = KeyMappingSection[typeof(SECINSP), item.InspectionId];

                var firstObs = m_model.SectionObservations.FirstOrDefault(x => x.OBS_Inspection_FK.Equals(secinspPk));
                bool anyImages = false;
                if (firstObs != null)
                {
                    anyImages = m_model.SectionMedias.Any(x => x.OMM_Observation_FK.Equals(firstObs.OBS_PK) && x.OMM_Type.Equals("CLI"));
                }
                string docType = DocumentHelpers.GetDocumentTypeFromExtension(item.VideoName);
                // Scan detection accepts an .IPF file, or a .TXT file whose name contains HEADER.
                // For example, "A1HEADER.TXT" counts as a scan and "NOTES.TXT" does not.
                if (extensionFile.EqualsCaseLess(".IPF") || ((extensionFile.EqualsCaseLess(".TXT")) && (videoName.ContainsCaseLess("HEADER"))))
                {
                    // A scan file with no observation to attach to is dropped: neither media nor
                    // document is created for it.
                    if (firstObs != null)
                    {
                        string path = string.Empty;
                        // A rooted VideoLocation is discarded and an empty path is stored; only
                        // relative locations are kept.
                        if (!Path.IsPathRooted(item.VideoLocation))
                            path = item.VideoLocation;
                        var obsImage = SECOBSMM.CreateSECOBSMM(Guid.NewGuid(), firstObs.OBS_PK, "SCA", videoName);
                        // Flags the observation as having a scan, alongside the SCA media record.
                        firstObs.V_OBS_Scan = true;
                        obsImage.OMM_FilePath = path;
                        m_model.SectionMedias.Add(obsImage);
                    }
                }
                else if (docType == "DOC_CLI" && firstObs != null && !anyImages)
                {
                    var obsImage = SECOBSMM.CreateSECOBSMM(Guid.NewGuid(), firstObs.OBS_PK, "CLI", item.VideoName);
                    obsImage.OMM_FilePath = item.VideoLocation;
                    // The sort order is one past the media already on the observation's SECOBSMM
                    // navigation; for example, two items there give 3.
                    obsImage.OMM_SortOrder = firstObs.SECOBSMM.Count() + 1;
                    m_model.SectionMedias.Add(obsImage);
                }
                else  // doczepiamy dokument bo przeglad bez zdjecia 
                {
                    var doc = DOCU.CreateDOCU(Guid.NewGuid(), docType, item.VideoName);
                    doc.DOC_Record_REF = secinspPk;
                    doc.DOC_TableDir_REF = TableCacheHelper.SECINSPPk;
                    doc.DOC_FilePath = item.VideoLocation;
                    m_model.Documents.Add(doc);
                }
            }
        }

        /// <summary>
        /// LACP counterpart of MapMediaInspections using KeyMappingLateral. It has no scan branch,
        /// so .IPF and header files go to the CLI or document branches according to their detected
        /// type.
        /// </summary>
        private void MapLacpMediaInspections()
        {
            foreach (var item in m_standardModel.LacpMediaInspections)
            {
                Guid secinspPk = KeyMappingLateral[typeof(SECINSP), item.InspectionId];

                var firstObs = m_model.SectionObservations.FirstOrDefault(x => x.OBS_Inspection_FK.Equals(secinspPk));
                bool anyImages = false;
                if (firstObs != null)
                {
                    anyImages = m_model.SectionMedias.Any(x => x.OMM_Observation_FK.Equals(firstObs.OBS_PK) && x.OMM_Type.Equals("CLI"));
                }

                var docType = DocumentHelpers.GetDocumentTypeFromExtension(item.VideoName);
                if (docType == "DOC_CLI" && firstObs != null && !anyImages)
                {
                    var obsImage = SECOBSMM.CreateSECOBSMM(Guid.NewGuid(), firstObs.OBS_PK, "CLI", item.VideoName);
                    obsImage.OMM_FilePath = item.VideoLocation;
                    obsImage.OMM_SortOrder = firstObs.SECOBSMM.Count() + 1;
                    m_model.SectionMedias.Add(obsImage);
                }
                else  // doczepiamy dokument bo przeglad bez zdjecia 
                {
                    var doc = DOCU.CreateDOCU(Guid.NewGuid(), docType, item.VideoName);
                    doc.DOC_Record_REF = secinspPk;
                    doc.DOC_TableDir_REF = TableCacheHelper.SECINSPPk;
                    doc.DOC_FilePath = item.VideoLocation;
                    m_model.Documents.Add(doc);
                }
            }
        }

        /// <summary>
        /// Creates one SECOBS per PACP condition. It uses KeyMappingSection both for the
        /// observation's own Guid and for its inspection's Guid, so it links to the SECINSP made in
        /// MapInspections.
        /// </summary>
        private void MapConditions()
        {
            foreach (var pacpConditions in m_standardModel.Conditions)
            {
                var conditionId = KeyMappingSection[typeof(SECOBS), pacpConditions.ConditionId];
                var inspId = KeyMappingSection[typeof(SECINSP), pacpConditions.InspectionId];

                var obsconditions = SECOBS.CreateSECOBS(conditionId, inspId);
                // A null distance becomes 0.
                obsconditions.OBS_Distance = pacpConditions.Distance.GetValueOrDefault();
                obsconditions.OBS_OpCode = pacpConditions.PacpCode;
                obsconditions.OBS_ClockPos1 = pacpConditions.ClockAtFrom;
                obsconditions.OBS_ClockPos2 = pacpConditions.ClockTo;
                obsconditions.OBS_Q1_Value = pacpConditions.Value1StDimension;
                obsconditions.OBS_Q2_Value = pacpConditions.Value2NdDimension;
                obsconditions.OBS_Q3_Value = pacpConditions.ValuePercent;
                // ImportConverter splits the Continuous text into the two continuous-defect codes.
                obsconditions.OBS_CD_Code1 = ImportConverter.ContinuousDefectCode1(pacpConditions.Continuous);
                obsconditions.OBS_CD_Code2 = ImportConverter.ContinuousDefectCode2(pacpConditions.Continuous);
                obsconditions.OBS_AtJoint = pacpConditions.Joint;
                obsconditions.OBS_Memo = pacpConditions.Remarks;

                // OBS_TimeCtr prefers VcrTime parsed strictly as HHmmss; for example, "013045"
                // becomes "01:30:45". A value that does not parse, such as "250000", falls through
                // to Counter. If both are absent, the field stays as CreateSECOBS left it.
                DateTime time = DateTime.MinValue;
                if (!string.IsNullOrWhiteSpace(pacpConditions.VcrTime) && DateTime.TryParseExact(pacpConditions.VcrTime, "HHmmss", CultureInfo.InvariantCulture, DateTimeStyles.None, out time))
                {
                    obsconditions.OBS_TimeCtr = time.ToString("HH:mm:ss", CultureInfo.InvariantCulture);
                }
                else if (pacpConditions.Counter != null)
                {
                    if (pacpConditions.Counter > 0)
                    {
                        // Counter is taken as seconds and printed as a time of day; for example,
                        // 3725 gives "01:02:05". Only the hour of the day is printed, so 90000
                        // seconds shows as "01:00:00".
                        var pacpConditionsCounter = TimeSpan.FromSeconds(pacpConditions.Counter.Value);
                        obsconditions.OBS_TimeCtr = new DateTime(pacpConditionsCounter.Ticks).ToString("HH:mm:ss", CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        // A zero or negative counter gives "00:00:00".
                        obsconditions.OBS_TimeCtr = "00:00:00";
                    }
                }
                m_model.SectionObservations.Add(obsconditions);
            }
        }

        /// <summary>
        /// LACP counterpart of MapConditions, identical except that both keys come from
        /// KeyMappingLateral.
        /// </summary>
        private void MapLacpConditions()
        {
            foreach (var pacpLacpConditions in m_standardModel.LacpConditions)
            {
                var conditionId = KeyMappingLateral[typeof(SECOBS), pacpLacpConditions.ConditionId];
                var inspId = KeyMappingLateral[typeof(SECINSP), pacpLacpConditions.InspectionId];

                var obsconditions = SECOBS.CreateSECOBS(conditionId, inspId);
                obsconditions.OBS_Distance = pacpLacpConditions.Distance.GetValueOrDefault();
                obsconditions.OBS_OpCode = pacpLacpConditions.PacpCode;
                obsconditions.OBS_ClockPos1 = pacpLacpConditions.ClockAtFrom;
                obsconditions.OBS_ClockPos2 = pacpLacpConditions.ClockTo;
                obsconditions.OBS_Q1_Value = pacpLacpConditions.Value1StDimension;
                obsconditions.OBS_Q2_Value = pacpLacpConditions.Value2NdDimension;
                obsconditions.OBS_Q3_Value = pacpLacpConditions.ValuePercent;
                obsconditions.OBS_CD_Code1 = ImportConverter.ContinuousDefectCode1(pacpLacpConditions.Continuous);
                obsconditions.OBS_CD_Code2 = ImportConverter.ContinuousDefectCode2(pacpLacpConditions.Continuous);
                obsconditions.OBS_AtJoint = pacpLacpConditions.Joint;
                obsconditions.OBS_Memo = pacpLacpConditions.Remarks;

                DateTime time = DateTime.MinValue;
                if (!string.IsNullOrWhiteSpace(pacpLacpConditions.VcrTime) && DateTime.TryParseExact(pacpLacpConditions.VcrTime, "HHmmss", CultureInfo.InvariantCulture, DateTimeStyles.None, out time))
                {
                    obsconditions.OBS_TimeCtr = time.ToString("HH:mm:ss", CultureInfo.InvariantCulture);
                }
                else if (pacpLacpConditions.Counter != null)
                {
                    if (pacpLacpConditions.Counter > 0)
                    {
                        var pacpConditionsCounter = TimeSpan.FromSeconds(pacpLacpConditions.Counter.Value);
                        obsconditions.OBS_TimeCtr = new DateTime(pacpConditionsCounter.Ticks).ToString("HH:mm:ss", CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        obsconditions.OBS_TimeCtr = "00:00:00";
                    }
                }
                m_model.SectionObservations.Add(obsconditions);
            }
        }

#pragma warning disable S3776 // Cognitive Complexity of methods should not be too high
        /// <summary>
        /// For each PACP inspection, resolves or creates its upstream and downstream nodes, its
        /// pipe section and its job before building the SECINSP, so the section and job foreign
        /// keys are set on every inspection.
        /// </summary>
        private void MapInspections()
        {
            foreach (var pacpInspection in m_standardModel.Inspections)
            {
                var fromNode = GetOrCreateFromNode(pacpInspection);
                var toNode = GetOrCreateToNode(pacpInspection);
                Guid pk = GetOrCreateSection(pacpInspection, fromNode, toNode);

                // The inspection Guid comes from KeyMappingSection by InspectionId, the same key
                // that MapConditions and MapMediaInspections use for it.
                Guid inspectionPk = KeyMappingSection[typeof(SECINSP), pacpInspection.InspectionId];
                var job = GetJob(pacpInspection);

                var inspection = SECINSP.CreateSECINSP(inspectionPk, pk, "TVI");
                inspection.INS_Job_FK = job.JOB_PK;
                // INS_Key is the source InspectionId as text.
                inspection.INS_Key = string.Format($"{pacpInspection.InspectionId}");
                inspection.INS_StartDate = pacpInspection.Date;
                inspection.INS_StartTime = pacpInspection.Time;
                // Gives 2 for upstream and 1 for anything else, including a missing direction.
                inspection.INS_InspectionDir = DirectionValue(pacpInspection.Direction);
                inspection.INS_InspectedLength = pacpInspection.LengthSurveyed;
                inspection.INS_Purpose = ImportConverter.MapPurposeToValue(pacpInspection.Purpose);

                inspection.INS_Drainage = ImportConverter.MapFlowControlToValue(pacpInspection.FlowControl);

                // Gives null when SurveyedBy is empty; otherwise gives the key of an operator
                // shared by all inspections with the same SurveyedBy text.
                inspection.INS_Operator_REF = GetOrCreateOperator(pacpInspection.SurveyedBy, pacpInspection.CertificateNumber);
                inspection.INS_Weather = ImportConverter.MapWeatherToValue(pacpInspection.Weather);

                inspection.INS_Cleaned = ImportConverter.MapPreCleanded(pacpInspection.PreCleaning);

                inspection.INS_CleanedDate = pacpInspection.DateCleaned;
                inspection.INS_SheetNumber = pacpInspection.SheetNumber;
                inspection.INS_VideoRef = pacpInspection.MediaLabel;
                inspection.INS_ReverseSetup = pacpInspection.ReverseSetup;

                inspection.INS_Memo = pacpInspection.AdditionalInfo;
                inspection.INS_Shape_WKT = ShapeWKTHelper.ToWKTPoint(pacpInspection.Easting, pacpInspection.Northing, pacpInspection.Elevation);

                inspection.INS_Geo_PositionAccuracy = ImportConverter.MapGpsAccuracyToValue(pacpInspection.GpsAccuracy);

                inspection.INS_IsImperial = pacpInspection.IsImperial;

                // Inspections on main-line sections take the default section template and catalog;
                // LACP inspections take the lateral defaults instead.
                inspection.INS_Template_REF = m_model.DefaultSecTemplateId;
                inspection.INS_Catalog_REF = m_model.DefaultSecCatalogId;

                // AssignParticipant reads INS_Job_FK.Value, so it has to be called after the job
                // key is set above.
                AssignParticipant(pacpInspection.Customer, inspection);

                MapCustomFields(pacpInspection, inspection);

                m_model.SectionInspections.Add(inspection);
            }
        }

        /// <summary>
        /// Links the customer to the inspection's job as a CLI participant. A blank customer is
        /// skipped, and an existing CLI participant with the same key is reused. A JOBPX is added
        /// only if that participant is not already on the job, so ten inspections of one customer
        /// in one job yield one participant and one JOBPX.
        /// </summary>
        private void AssignParticipant(string customer, SECINSP inspection)
        {
            if (string.IsNullOrWhiteSpace(customer))
            {
                return;
            }
            var participant = m_model.Participants.FirstOrDefault(x => x.P_Key.EqualsCaseLess(customer) && x.P_Type == "CLI");
            if (participant == null)
            {
                participant = new PARTICIPANT()
                {
                    P_PK = Guid.NewGuid(),
                    P_Type = "CLI",
                    P_Key = customer,
                    P_Name1 = customer
                };
                m_model.Participants.Add(participant);
            }

            // ensure no doubles
            if (m_model.Jobpxs.Any(x => x.JPX_Participant_REF == participant.P_PK &&
                                        x.JPX_Job_FK == inspection.INS_Job_FK.Value))
            {
                return;
            }

            var jobpx = new JOBPX()
            {
                JPX_PK = Guid.NewGuid(),
                JPX_Participant_REF = participant.P_PK,
                JPX_Job_FK = inspection.INS_Job_FK.Value,
                JPX_Type = "CLI",
            };

            m_model.Jobpxs.Add(jobpx);
        }
        /// <summary>
        /// LACP counterpart of MapInspections. It creates laterals instead of sections, records
        /// StartManhole, and maps no flow control.
        /// </summary>
        private void MapLacpInspections()
        {
            foreach (var pacpInspection in m_standardModel.LacpInspections)
            {
                var fromNode = GetOrCreateFromNode(pacpInspection);
                var toNode = GetOrCreateToNode(pacpInspection);
                Guid pk = GetOrCreateLateral(pacpInspection, fromNode, toNode);

                Guid inspectionPk = KeyMappingLateral[typeof(SECINSP), pacpInspection.InspectionId];
                var job = GetJob(pacpInspection);

                var inspection = SECINSP.CreateSECINSP(inspectionPk, pk, "TVI");
                inspection.INS_Job_FK = job.JOB_PK;
                inspection.INS_Key = string.Format($"{pacpInspection.InspectionId}");
                inspection.INS_StartDate = pacpInspection.Date;
                inspection.INS_StartTime = pacpInspection.Time;
                inspection.INS_InspectionDir = DirectionValue(pacpInspection.Direction);
                inspection.INS_InspectedLength = pacpInspection.LengthSurveyed;
                inspection.INS_Purpose = ImportConverter.MapPurposeToValue(pacpInspection.Purpose);
                inspection.INS_Operator_REF = GetOrCreateOperator(pacpInspection.SurveyedBy, pacpInspection.CertificateNumber);
                inspection.INS_Weather = ImportConverter.MapWeatherToValue(pacpInspection.Weather);
                inspection.INS_Cleaned = ImportConverter.MapPreCleanded(pacpInspection.PreCleaning);

                inspection.INS_CleanedDate = pacpInspection.DateCleaned;
                inspection.INS_SheetNumber = pacpInspection.SheetNumber;
                inspection.INS_VideoRef = pacpInspection.MediaLabel;
                inspection.INS_ReverseSetup = pacpInspection.ReverseSetup;

                inspection.INS_Memo = pacpInspection.AdditionalInfo;
                inspection.INS_Shape_WKT = ShapeWKTHelper.ToWKTPoint(pacpInspection.Easting, pacpInspection.Northing, pacpInspection.Elevation);

                inspection.INS_Geo_PositionAccuracy = ImportConverter.MapGpsAccuracyToValue(pacpInspection.GpsAccuracy);

                inspection.INS_StartManhole = pacpInspection.StartManhole;
                inspection.INS_IsImperial = pacpInspection.IsImperial;

                inspection.INS_Template_REF = m_model.DefaultLatTemplateId;
                inspection.INS_Catalog_REF = m_model.DefaultLatCatalogId;
                AssignParticipant(pacpInspection.Customer, inspection);

                MapCustomFields(pacpInspection, inspection);

                m_model.SectionInspections.Add(inspection);
            }
        }
#pragma warning restore S3776 // Cognitive Complexity of methods should not be too high

        /// <summary>
        /// Returns 2 for "U" or "UPSTREAM" after upper-casing, so "upstream" gives 2. It returns 1
        /// for null, empty, or any other text such as "D".
        /// </summary>
        private int? DirectionValue(string direction)
        {
            if (string.IsNullOrEmpty(direction))
            {
                return 1;
            }
            direction = direction.ToUpper();
            return direction == DirectionUpstream || direction == DirectionUpstreamFull ? 2 : 1;
        }

        /// <summary>
        /// Operators are matched on the exact SurveyedBy text. A new operator gets type UKN and
        /// certificate "000-000" when none is given. A later row's certificate is not applied to an
        /// operator that already exists.
        /// </summary>
        private Guid? GetOrCreateOperator(string surveyedBy, string certificateNumber)
        {
            if (string.IsNullOrEmpty(surveyedBy))
            {
                return null;
            }

            var op = m_model.Operators.FirstOrDefault(f => f.OP_Key == surveyedBy);
            if (op != null)
            {
                return op.OP_PK;
            }

            op = OPERATOR.CreateOPERATOR(Guid.NewGuid(), "UKN", surveyedBy);
            op.OP_Key = surveyedBy;
            op.OP_CertificateNo = string.IsNullOrEmpty(certificateNumber) ? "000-000" : certificateNumber;
            m_model.Operators.Add(op);

            return op.OP_PK;
        }

        /// <summary>
        /// The upstream manhole becomes the from node. Nodes are shared by exact OBJ_Key across all
        /// PACP and LACP inspections, so depth, street and city come from the first inspection that
        /// names the manhole.
        /// </summary>
        private NODE GetOrCreateFromNode(InspectionsV6 pacpInspection)
        {
            if (string.IsNullOrEmpty(pacpInspection.UpstreamMh))
            {
                return null;
            }
            var existingNode = m_model.Nodes.FirstOrDefault(f => f.OBJ_Key == pacpInspection.UpstreamMh);
            if (existingNode != null)
            {
                return existingNode;
            }

            var node = ObjectCreator.NewNode("NOD", false, false);
            node.OBJ_Key = pacpInspection.UpstreamMh;
            node.OBJ_DepthToInvert = pacpInspection.UpRimToInvert;
            node.OBJ_GradeToInvert = pacpInspection.UpGradeToInvert;
            node.OBJ_RimToGrade = pacpInspection.UpRimToGrade;
            node.OBJ_Street = pacpInspection.Street;
            node.OBJ_City = pacpInspection.City;

            m_model.Nodes.Add(node);

            return node;
        }

        /// <summary>
        /// Downstream counterpart that uses the Down* depth fields.
        /// </summary>
        private NODE GetOrCreateToNode(InspectionsV6 pacpInspection)
        {
            if (string.IsNullOrEmpty(pacpInspection.DownstreamMh))
            {
                return null;
            }
            var existingNode = m_model.Nodes.FirstOrDefault(f => f.OBJ_Key == pacpInspection.DownstreamMh);
            if (existingNode != null)
            {
                return existingNode;
            }

            var node = ObjectCreator.NewNode("NOD", false, false);
            node.OBJ_Key = pacpInspection.DownstreamMh;
            node.OBJ_DepthToInvert = pacpInspection.DownRimToInvert;
            node.OBJ_GradeToInvert = pacpInspection.DownGradeToInvert;
            node.OBJ_RimToGrade = pacpInspection.DownRimToGrade;
            node.OBJ_Street = pacpInspection.Street;
            node.OBJ_City = pacpInspection.City;

            m_model.Nodes.Add(node);

            return node;
        }

        /// <summary>
        /// LACP nodes carry only key, street and city, with no depth values.
        /// </summary>
        private NODE GetOrCreateFromNode(LacpInspectionsV6 lacpInspection)
        {
            if (string.IsNullOrEmpty(lacpInspection.UpstreamMh))
            {
                return null;
            }
            var existingNode = m_model.Nodes.FirstOrDefault(f => f.OBJ_Key == lacpInspection.UpstreamMh);
            if (existingNode != null)
            {
                return existingNode;
            }

            var node = ObjectCreator.NewNode("NOD", false, false);
            node.OBJ_Key = lacpInspection.UpstreamMh;
            node.OBJ_Street = lacpInspection.Street;
            node.OBJ_City = lacpInspection.City;

            m_model.Nodes.Add(node);

            return node;
        }

        private NODE GetOrCreateToNode(LacpInspectionsV6 lacpInspection)
        {
            if (string.IsNullOrEmpty(lacpInspection.DownstreamMh))
            {
                return null;
            }
            var existingNode = m_model.Nodes.FirstOrDefault(f => f.OBJ_Key == lacpInspection.DownstreamMh);
            if (existingNode != null)
            {
                return existingNode;
            }

            // A new LACP downstream node is created as CON rather than NOD. If a node with that
            // key already exists, it is returned whatever its type.
            var node = ObjectCreator.NewNode("CON", false, false);
            node.OBJ_Key = lacpInspection.DownstreamMh;
            node.OBJ_Street = lacpInspection.Street;
            node.OBJ_City = lacpInspection.City;
            m_model.Nodes.Add(node);
            return node;
        }

        /// <summary>
        /// Reuses a section whose OBJ_Key equals PipeSegmentReference, searching every entry in
        /// Sections, laterals included; an empty reference always creates a new section. New
        /// sections are keyed by the inspection id through KeyMappingSection, so each unmatched
        /// inspection yields its own section.
        /// </summary>
        private Guid GetOrCreateSection(InspectionsV6 pacpInspection, NODE fromNode, NODE toNode)
        {
            SECTION section = null;
            if (!string.IsNullOrEmpty(pacpInspection.PipeSegmentReference))
            {
                section = m_model.Sections.FirstOrDefault(f => f.OBJ_Key == pacpInspection.PipeSegmentReference);
                if (section != null)
                {
                    return section.OBJ_PK;
                }
            }

            // First() throws when no project exists, which is why MapProject runs before the
            // inspections.
            var project = m_model.Projects.First();

            var pk = KeyMappingSection[typeof(SECTION), pacpInspection.InspectionId];

            section = SECTION.CreateSECTION(pk, project.PRJ_PK, "SEC");
            section.OBJ_Key = pacpInspection.PipeSegmentReference;
            section.OBJ_Length = pacpInspection.TotalLength;
            section.OBJ_Shape = ImportConverter.MapShapeToValue(pacpInspection.Shape);
            section.OBJ_Size1 = pacpInspection.Height;
            section.OBJ_Size2 = pacpInspection.Width;
            section.OBJ_DrainageArea = pacpInspection.DrainageArea;
            section.OBJ_Situation = ImportConverter.MapSituationToValue(pacpInspection.LocationCode);
            section.OBJ_Locality = pacpInspection.LocationDetails;
            section.OBJ_Usage = ImportConverter.MapUsageToValue(pacpInspection.SewerUse);
            section.OBJ_Ownership = pacpInspection.Owner;
            // Flow direction is fixed at 1; the inspection's own direction is stored on the
            // SECINSP instead.
            section.OBJ_FlowDir = 1;
            section.OBJ_PipeJointLength = pacpInspection.PipeJointLength;
            section.OBJ_Material = ImportConverter.MapPipeMaterialValue(pacpInspection.Material);
            section.OBJ_LiningType = ImportConverter.MapLiningPipeToValue(pacpInspection.LiningMethod);
            // Year strings go through ToDateTimeSafeSql with the "yyyy" format.
            section.OBJ_ConstructionDate = pacpInspection.YearLaid.ToDateTimeSafeSql("yyyy");
            section.OBJ_RenewDate = pacpInspection.YearRenewed.ToDateTimeSafeSql("yyyy");
            section.OBJ_FinalCategory = pacpInspection.SewerCategory;
            section.OBJ_CityKey = pacpInspection.PoNumber;
            section.OBJ_Street = pacpInspection.Street;
            section.OBJ_City = pacpInspection.City;
            section.OBJ_Geo_ProcessDescription = pacpInspection.CoordinateSystem;
            // A missing node leaves the matching from or to reference unset.
            if (fromNode != null)
            {
                section.OBJ_FromNode_REF = fromNode.OBJ_PK;
            }
            if (toNode != null)
            {
                section.OBJ_ToNode_REF = toNode.OBJ_PK;
            }
            m_model.Sections.Add(section);

            return pk;
        }

        /// <summary>
        /// Looks up the parent PACP section by PipeSegmentReference and an existing lateral by
        /// LateralSegmentReference. An existing lateral gains a parent only if it had none, and its
        /// key is then returned without updating its other fields.
        /// </summary>
        private Guid GetOrCreateLateral(LacpInspectionsV6 lacpInspection, NODE fromNode, NODE toNode)
        {
            SECTION lateral = null;

            SECTION parentSection = null;
            if (!string.IsNullOrEmpty(lacpInspection.PipeSegmentReference))
            {
                parentSection = m_model.Sections.FirstOrDefault(f => f.OBJ_Key == lacpInspection.PipeSegmentReference);
            }
            if (!string.IsNullOrEmpty(lacpInspection.LateralSegmentReference))
            {
                lateral = m_model.Sections.FirstOrDefault(f => f.OBJ_Key == lacpInspection.LateralSegmentReference);
                if (lateral != null)
                {
                    if (!lateral.OBJ_Section_REF.HasValue && parentSection != null)
                    {
                        lateral.OBJ_Section_REF = parentSection.OBJ_PK;
                    }
                    return lateral.OBJ_PK;
                }
            }

            // Same precondition as for sections: a project must already be in the model.
            var project = m_model.Projects.First();

            var pk = KeyMappingLateral[typeof(SECTION), lacpInspection.InspectionId];

            lateral = SECTION.CreateSECTION(pk, project.PRJ_PK, "LAT");
            lateral.OBJ_Key = lacpInspection.LateralSegmentReference;
            // OBJ_Number keeps the pipe segment reference even when no parent section was found
            // for it.
            lateral.OBJ_Number = lacpInspection.PipeSegmentReference;
            if (parentSection != null)
            {
                lateral.OBJ_Section_REF = parentSection.OBJ_PK;
            }
            lateral.OBJ_Size1 = lacpInspection.Size;
            lateral.OBJ_DrainageArea = lacpInspection.DrainageArea;
            // Location, usage, material and lining are copied straight from the LACP record,
            // without the ImportConverter mapping used for PACP sections.
            lateral.OBJ_Situation = lacpInspection.LocationCode;
            lateral.OBJ_Locality = lacpInspection.LocationDetails;
            lateral.OBJ_Usage = lacpInspection.SewerUse;
            lateral.OBJ_Length = lacpInspection.TotalLength;
            lateral.OBJ_Ownership = lacpInspection.Owner;
            lateral.OBJ_FlowDir = 1;
            lateral.OBJ_Material = lacpInspection.Material;
            lateral.OBJ_LiningType = lacpInspection.LiningMethod;
            lateral.OBJ_ConstructionDate = lacpInspection.YearLaid.ToDateTimeSafeSql("yyyy");
            lateral.OBJ_CityKey = lacpInspection.PoNumber;
            lateral.OBJ_Street = lacpInspection.Street;
            lateral.OBJ_City = lacpInspection.City;
            lateral.OBJ_PropertyLine = lacpInspection.PropertyLine;
            lateral.OBJ_TapLocation = lacpInspection.TapLocation;
            lateral.OBJ_CleanOut = lacpInspection.CleanOut;
            lateral.OBJ_CleanOutRimInvert = lacpInspection.CleanOutRimInvert;
            lateral.OBJ_District = lacpInspection.BuildingAddress;
            lateral.OBJ_Geo_ProcessDescription = lacpInspection.CoordinateSystem;

            if (fromNode != null)
            {
                lateral.OBJ_FromNode_REF = fromNode.OBJ_PK;
            }
            if (toNode != null)
            {
                lateral.OBJ_ToNode_REF = toNode.OBJ_PK;
            }
            m_model.Sections.Add(lateral);

            return pk;
        }
        /// <summary>
        /// Maps Project information, Create default project.
        /// </summary>
        private void MapProject()
        {
            // Creates the project through CreateProject and keys it with the configured project
            // name. It must run before any section or lateral is created.
            var project = CreateProject(m_context);
            project.PRJ_Key = m_config.ProjectName;
            m_model.Projects.Add(project);
        }
    }
}
