/*
 * Turns a parsed PACP/LACP 4.4 standard model into ValvaRia import records: projects, jobs, nodes,
 * sections, laterals, inspections, observations, participants, operators and media.
 * HandleRequestInternal takes the config, the standard model and the target model from the
 * context, keeps them in fields, and then runs a fixed sequence of Map methods that append to the
 * target model's collections. Two PublicKeyMapping instances turn source ids into Guids, one for
 * PACP rows and one for LACP rows, and every Map method shares them. Observation and media records
 * point to inspections only through Guids looked up by type and id, so those links hold only if
 * each lookup for the same type and id gives back the same Guid. The order of calls matters,
 * because later steps find the project, the default job, nodes and main sections through what
 * earlier steps added.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Common.BRAREZA;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.V4_4.Entities;
using INS = TORLATIX.ValvaRia.Data.EF.SECINSP;
using BRAREZAUtilityLookups = TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure.BrarezaHelper;
namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.V4_4.Import
{
    /// <summary>
    /// A chain-of-responsibility handler built on a successor. It writes into the ValvaRia model
    /// only for PACP or LACP 4.4 files. Section rows and lateral rows are kept apart by their key
    /// mappings, but both end up in the same Sections, SectionInspections, SectionObservations and
    /// SectionMedias collections.
    /// </summary>
    public class PacpV4_4VxModelMappingHandler : VxModelMappingHandler
    {
        #region Private constants

        /// <summary>
        /// DirectionValue compares the upper-cased inspection direction with this code and with
        /// DirectionUpstreamFull. A match gives 2, and anything else gives 1.
        /// </summary>
        private const string DirectionUpstream = "U";
        private const string DirectionUpstreamFull = "UPSTREAM";

        private readonly string[] codesWithJointRequired =
        {
            "RMJ", "RFJ", "RTJ", "RBJ", "OBJ"

        };
        private readonly string[] codesWithJointNotAllowed =
        {
            "ACB", "ACOH", "ACOM", "ACOP", "ADP", "AEP", "AJB", "AM", "AMH", "AOC", "ATC", "AWA",
            "AWW", "D", "DB", "DH ", "DI", "DV", "GRT", "GTFJ", "GTFL", "GTPJ", "GTPL", "GTUJ", "GTUL", "ISGT", "ISSR",
            "ISSRB", "ISSRH", "ISSRL", "ISZ", "JAL", "JAM", "JOL",
            "JOM", "JSL", "JSM", "KW", "KD", "KI", "LD", "LL", "LLD", "LLU", "LR", "LRD", "LRU", "LU", "MB", "MCU", "MGO",
            "MGP", "MJL", "MLC", "MMC", "MML", "MMM", "MMS", "MSA", "MSC", "MWL", "MWLS", "MWM", "MYN", "MYV", "OBB",
            "OBC", "OBI", "OBM", "OBN", "OBP", "OBR", "OBS", "OBZ", "RBB", "RBC", "RBL", "RFB", "RFC", "RFL", "RMB",
            "RMC", "RML", "RTB", "RTC", "RTL", "XB", "XP"

        };
        #endregion

        #region Private members

        /// <summary>
        /// Set on each HandleRequestInternal call before any Map method runs. All created records
        /// are appended to its collections.
        /// </summary>
        private ValvariaModelImport m_model;
        private PacpV4_4 m_standardModel;
        private DataExchangeImportConfig m_config;
        /// <summary>
        /// Turns PACP source ids into Guids by entity type and source id. The indexer is read with
        /// the same (type, id) pair in more than one method, for example typeof(INS) with an
        /// InspectionId in both MapInspections and MapConditions, so an observation ends up
        /// carrying its inspection's key.
        /// </summary>
        private readonly PublicKeyMapping KeyMappingSection;
        /// <summary>
        /// Kept separate from KeyMappingSection, so an id number that appears in both the PACP and
        /// the LACP tables is looked up in two different mappings.
        /// </summary>
        private readonly PublicKeyMapping KeyMappingLateral;
        private DataExchangeContext m_context;

        #endregion

        #region Ctor

        /// <summary>
        /// Both key mappings are created once per handler instance, not once per request. A second
        /// request on the same instance therefore looks ids up in the same mappings again.
        /// </summary>
        public PacpV4_4VxModelMappingHandler(DataExchangeHandler successor) : base(successor)
        {
            KeyMappingSection = new PublicKeyMapping();
            KeyMappingLateral = new PublicKeyMapping();
        }

        #endregion

        #region Protected overrides

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            // Checks the context's standard against the single accepted label before anything is
            // read.
            EnsureStandardIsValid(context, new[] { "PACP / LACP / MACP 4.4" });

            // A file standard that mentions neither "pacp" nor "lacp" (case-insensitive), for
            // example one naming only MACP, returns here with the model untouched.
            if (!context.FileStandard.ContainsCaseLess("pacp") && !context.FileStandard.ContainsCaseLess("lacp"))
            {
                return;
            }

            m_config = context.GetConfig<DataExchangeImportConfig>();

            // A missing standard model is replaced by a new default PacpV4_4, so the Map methods
            // below still have an instance to read.
            m_standardModel = context.GetStandardModel<PacpV4_4>() ?? new PacpV4_4();

            m_model = context.GetValvariaModel<ValvariaModelImport>();

            m_context = context;

            // Must run before the mapping steps, because the node helpers create nodes through
            // ObjectCreator.
            PrepareObjectCreator(m_config, m_context);

            // Runs first because GetOrCreateSection and GetOrCreateLateral take
            // m_model.Projects.First() as the owner of every new section.
            MapProject();

            // Adds the default job before any inspection is mapped. GetJob falls back to
            // m_model.Jobs.First() when an inspection has neither work order nor project.
            MapJob();
            // Sections must be added before the lateral steps. GetOrCreateLateral finds its main
            // section by key among the sections already in m_model.Sections.
            MapInspections();
            MapConditions();
            // Media runs after the inspections and conditions it refers to. ChooseCorrectPhotoType
            // inspects SectionMedias while the media rows are being added.
            MapMediaInspections();
            MapMediaConditions();

            MapLacpInspections();
            MapLacpConditions();
            MapLacpMediaInspections();
            MapLacpMediaConditions();
        }

        #endregion

        #region Map Job

        /// <summary>
        /// Adds the fallback job of type "TVI". It has no key, number or description and carries
        /// the model's default catalog and template references. If Jobs held nothing beforehand,
        /// this is the job that GetJob's Jobs.First() later returns.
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
        /// Finds or creates the "TVI" job for a PACP inspection, so inspections that share work
        /// order and project share one job.
        /// </summary>
        private JOB GetJob(InspectionsV4_4 pacpInspection)
        {
            // When both fields are blank, the inspection goes to the first job in the model rather
            // than creating a job with an empty key.
            if (string.IsNullOrWhiteSpace(pacpInspection.WorkOrder) && string.IsNullOrWhiteSpace(pacpInspection.Project))
            {
                return m_model.Jobs.First();
            }

            // The match rule comes from BrarezaHelper.GetJobPredicate. Only jobs of type "TVI" are
            // accepted among the matches.
            var job = m_model.Jobs
                .Where(BRAREZAUtilityLookups.GetJobPredicate(pacpInspection.WorkOrder, pacpInspection.Project))
                .FirstOrDefault(f => f.JOB_Type == "TVI");

            if (job == null)
            {
                //create job
                job = JOB.CreateJOB(Guid.NewGuid(), "TVI");
                // The key joins the two fields with a space, and a null part concatenates as
                // empty. WorkOrder "W12" with Project "North" gives "W12 North", and WorkOrder
                // "W12" with Project null gives "W12 ".
                job.JOB_Key = pacpInspection.WorkOrder + " " + pacpInspection.Project;
                job.JOB_Number = pacpInspection.WorkOrder;
                job.JOB_Description = pacpInspection.Project;
                job.JOB_DefSectionCat_REF = m_model.DefaultSecCatalogId;
                job.JOB_DefSectionTpl_REF = m_model.DefaultSecTemplateId;
                job.JOB_DefLateralCat_REF = m_model.DefaultLatCatalogId;
                job.JOB_DefLateralTpl_REF = m_model.DefaultLatTemplateId;
                job.JOB_DefNodeCat_REF = m_model.DefaultNodCatalogId;
                job.JOB_DefNodeTpl_REF = m_model.DefaultNodTemplateId;
                // New jobs are appended to m_model.Jobs, so later inspections with the same values
                // find this one instead of creating another.
                m_model.Jobs.Add(job);
            }

            return job;
        }

        /// <summary>
        /// LACP variant of GetJob. It matches JOB_Number and JOB_Description to the work order and
        /// project by plain equality instead of through the helper predicate. Jobs created by
        /// either overload can be found by the other when the values match.
        /// </summary>
        private JOB GetJob(LacpInspectionsV4_4 lacpInspection)
        {
            if (string.IsNullOrWhiteSpace(lacpInspection.WorkOrder) && string.IsNullOrWhiteSpace(lacpInspection.Project))
            {
                return m_model.Jobs.First();
            }

            // Equality here is exact and case-sensitive, and a null WorkOrder matches a job whose
            // JOB_Number is also null.
            var job = m_model.Jobs
                .Where(f => f.JOB_Number == lacpInspection.WorkOrder && f.JOB_Description == lacpInspection.Project)
                .FirstOrDefault(f => f.JOB_Type == "TVI");

            if (job == null)
            {
                //create job
                job = JOB.CreateJOB(Guid.NewGuid(), "TVI");
                job.JOB_Key = lacpInspection.WorkOrder + " " + lacpInspection.Project;
                job.JOB_Number = lacpInspection.WorkOrder;
                job.JOB_Description = lacpInspection.Project;
                job.JOB_DefSectionCat_REF = m_model.DefaultSecCatalogId;
                job.JOB_DefSectionTpl_REF = m_model.DefaultSecTemplateId;
                job.JOB_DefLateralCat_REF = m_model.DefaultLatCatalogId;
                job.JOB_DefLateralTpl_REF = m_model.DefaultLatTemplateId;
                job.JOB_DefNodeCat_REF = m_model.DefaultNodCatalogId;
                job.JOB_DefNodeTpl_REF = m_model.DefaultNodTemplateId;
                m_model.Jobs.Add(job);
            }

            return job;
        }
        #endregion

        #region Map Section Media Conditions

        /// <summary>
        /// Adds one SECOBSMM row for each image and each video of a PACP condition. Each row is
        /// tied to the observation Guid that MapConditions stored under the same ConditionId.
        /// </summary>
        private void MapMediaConditions()
        {
            // One counter runs across both loops, so videos sort after all images. Two images and
            // one video get sort orders 1, 2 and 3.
            var orderNum = 1;
            foreach (var condition in m_standardModel.MediaConditions.Where(f => !string.IsNullOrEmpty(f.ImageReference)))
            {
                var pk = KeyMappingSection[typeof(SECOBS), condition.ConditionId];
                // The photo type is decided before the row is added. The first image of an
                // observation therefore finds no earlier media and gets "PI1", and every later
                // image gets "PI2".
                var media = SECOBSMM.CreateSECOBSMM(Guid.NewGuid(), pk, ChooseCorrectPhotoType(pk), condition.ImageReference);
                // Leading and trailing backslashes and forward slashes are stripped.
                // "\\clips\\a\\" is stored as "clips\\a".
                media.OMM_FilePath = condition.ImagePath.Trim('\\', '/');
                media.OMM_SortOrder = orderNum++;
                m_model.SectionMedias.Add(media);
            }

            // Video rows are written after every image row, so they cannot change the PI1/PI2
            // choice made for images.
            foreach (var condition in m_standardModel.MediaConditions.Where(f => !string.IsNullOrEmpty(f.VideoFile)))
            {
                var pk = KeyMappingSection[typeof(SECOBS), condition.ConditionId];
                // Videos are always stored with media type "CLI", whatever the extension.
                var media = SECOBSMM.CreateSECOBSMM(Guid.NewGuid(), pk, "CLI", condition.VideoFile);
                media.OMM_FilePath = condition.VideoFilePath.Trim('\\', '/');
                media.OMM_SortOrder = orderNum++;
                m_model.SectionMedias.Add(media);
            }
        }


        #endregion
        #region Map Lateral Media Conditions

        /// <summary>
        /// Lateral counterpart of MapMediaConditions. It reads LacpMediaConditions and the lateral
        /// key mapping but writes into the same SectionMedias collection.
        /// </summary>
        private void MapLacpMediaConditions()
        {
            // The counter starts again at 1, so lateral media sort orders overlap the section
            // media ones. They belong to different observation Guids.
            var orderNum = 1;
            foreach (var condition in m_standardModel.LacpMediaConditions.Where(f => !string.IsNullOrEmpty(f.ImageReference)))
            {
                var pk = KeyMappingLateral[typeof(SECOBS), condition.ConditionId];
                var media = SECOBSMM.CreateSECOBSMM(Guid.NewGuid(), pk, ChooseCorrectPhotoType(pk), condition.ImageReference);
                media.OMM_FilePath = condition.ImagePath.Trim('\\', '/');
                media.OMM_SortOrder = orderNum++;
                m_model.SectionMedias.Add(media);
            }

            foreach (var condition in m_standardModel.LacpMediaConditions.Where(f => !string.IsNullOrEmpty(f.VideoFile)))
            {
                var pk = KeyMappingLateral[typeof(SECOBS), condition.ConditionId];
                var media = SECOBSMM.CreateSECOBSMM(Guid.NewGuid(), pk, "CLI", condition.VideoFile);
                media.OMM_FilePath = condition.VideoFilePath.Trim('\\', '/');
                media.OMM_SortOrder = orderNum++;
                m_model.SectionMedias.Add(media);
            }
        }
        #endregion
        #region Map Inspection Custom Fields

        /// <summary>
        /// Copies the ten PACP custom fields of one inspection into INS_Spare1 to INS_Spare10.
        /// </summary>
        private void MapCustomFields(int inspectionId, INS inspection)
        {
            // Every row for the inspection overwrites all ten spares. With several rows for one
            // InspectionId the last one wins, and with none the spares keep whatever value they
            // already had.
            foreach (var customField in m_standardModel.PacpCustomFields.Where(f => f.InspectionId == inspectionId))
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
        /// The lateral counterpart of MapCustomFields, from the LACP custom-field rows.
        /// </summary>
        private void MapLacpCustomFields(int inspectionId, INS inspection)
        {
            foreach (var customField in m_standardModel.LacpCustomFields.Where(f => f.InspectionId == inspectionId))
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

        #endregion

        #region Map Section & Lateral Tv Inspection (Media)

        /// <summary>
        /// Picks the photo type for a new observation image from what SectionMedias already holds
        /// for that observation. No earlier media gives "PI1", otherwise "PI2".
        /// </summary>
        private string ChooseCorrectPhotoType(Guid secObs)
        {
            // Scans the whole SectionMedias list each time, so section and lateral media are both
            // considered. Each lateral observation has its own Guid, though.
            if (m_model.SectionMedias.Any(f => f.OMM_Observation_FK == secObs))
            {
                return "PI2";
            }
            return "PI1";
        }

        /// <summary>
        /// Adds one DOCU document for each PACP media-inspection row and attaches it to the
        /// inspection Guid through the table-directory reference.
        /// </summary>
        private void MapMediaInspections()
        {
            foreach (var mediaInspection in m_standardModel.MediaInspections)
            {
                var pk = KeyMappingSection[typeof(INS), mediaInspection.InspectionId];
                // The document type is derived from the extension of VideoName by DocumentHelpers.
                var docu = DOCU.CreateDOCU(Guid.NewGuid(), DocumentHelpers.GetDocumentTypeFromExtension(mediaInspection.VideoName), mediaInspection.VideoName);
                docu.DOC_Record_REF = pk;
                // Together with DOC_Record_REF, this table reference says which SECINSP record the
                // document belongs to.
                docu.DOC_TableDir_REF = TableCacheHelper.SECINSPPk;
                docu.DOC_FilePath = mediaInspection.VideoLocation;
                m_model.Documents.Add(docu);
            }
        }

        /// <summary>
        /// Lateral counterpart of MapMediaInspections. It also points at the SECINSP table, because
        /// lateral inspections are stored in SectionInspections as well.
        /// </summary>
        private void MapLacpMediaInspections()
        {
            foreach (var mediaInspection in m_standardModel.LacpMediaInspections)
            {
                var pk = KeyMappingLateral[typeof(INS), mediaInspection.InspectionId];
                var docu = DOCU.CreateDOCU(Guid.NewGuid(), DocumentHelpers.GetDocumentTypeFromExtension(mediaInspection.VideoName), mediaInspection.VideoName);
                docu.DOC_Record_REF = pk;
                docu.DOC_TableDir_REF = TableCacheHelper.SECINSPPk;
                docu.DOC_FilePath = mediaInspection.VideoLocation;
                m_model.Documents.Add(docu);
            }
        }


        #endregion

        #region Map Section Observations

        /// <summary>
        /// Builds one SECOBS observation for each PACP condition. Its own Guid comes from the
        /// ConditionId and its parent Guid from the condition's InspectionId, both through
        /// KeyMappingSection.
        /// </summary>
        private void MapConditions()
        {
            foreach (var condition in m_standardModel.Conditions)
            {
                var secondId = KeyMappingSection[typeof(SECOBS), condition.ConditionId];
                // The same (INS, InspectionId) lookup as in MapInspections, so the observation
                // points at the inspection created there.
                var firstId = KeyMappingSection[typeof(INS), condition.InspectionId];

                SECOBS secObs = SECOBS.CreateSECOBS(secondId, firstId);

                // A missing distance is stored as 0.
                secObs.OBS_Distance = condition.Distance.GetValueOrDefault();
                secObs.OBS_OpCode = condition.PacpCode;
                secObs.OBS_ClockPos1 = condition.ClockAtFrom;
                secObs.OBS_ClockPos2 = condition.ClockTo;
                secObs.OBS_Q1_Value = condition.Value1StDimension;
                secObs.OBS_Q2_Value = condition.Value2NdDimension;
                secObs.OBS_Q3_Value = condition.ValuePercent;
                // The continuous-defect value is split into two codes by ImportConverter, and both
                // are stored.
                secObs.OBS_CD_Code1 = ImportConverter.ContinuousDefectCode1(condition.Continuous);
                secObs.OBS_CD_Code2 = ImportConverter.ContinuousDefectCode2(condition.Continuous);
                secObs.OBS_AtJoint = condition.Joint;
                secObs.OBS_Memo = condition.Remarks;

                var insertTime = DateTime.MinValue;
                // A VCR time in "HHmmss" form wins over the counter. "013005" becomes "01:30:05".
                // A value that does not parse falls through to the counter.
                if (!string.IsNullOrWhiteSpace(condition.VcrTime) &&
                    DateTime.TryParseExact(condition.VcrTime, "HHmmss", CultureInfo.InvariantCulture, DateTimeStyles.None, out insertTime))
                {
                    secObs.OBS_TimeCtr = insertTime.ToString("HH:mm:ss", CultureInfo.InvariantCulture);
                }
                else if (condition.Counter.HasValue)
                {
                    // A positive counter is read as seconds and formatted as a time of day. 3725
                    // gives 01:02:05. Values of a day or more wrap, so 90000 gives "01:00:00".
                    if (condition.Counter > 0)
                    {
                        var totalTime = TimeSpan.FromSeconds(condition.Counter.Value);
                        secObs.OBS_TimeCtr = new DateTime(totalTime.Ticks).ToString("HH:mm:ss", CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        // A counter of zero or less is stored as "00:00:00". When there is neither
                        // a parsable VCR time nor a counter, OBS_TimeCtr is left unset.
                        secObs.OBS_TimeCtr = "00:00:00";
                    }
                }
                m_model.SectionObservations.Add(secObs);
            }
        }
        /// <summary>
        /// Lateral counterpart of MapConditions, using the LACP conditions and KeyMappingLateral.
        /// The observations go into the same SectionObservations collection.
        /// </summary>
        private void MapLacpConditions()
        {
            foreach (var condition in m_standardModel.LacpConditions)
            {
                var secondId = KeyMappingLateral[typeof(SECOBS), condition.ConditionId];
                // The parent Guid comes from the lateral mapping, so it matches the inspection
                // created in MapLacpInspections for the same InspectionId.
                var firstId = KeyMappingLateral[typeof(INS), condition.InspectionId];

                SECOBS secObs = SECOBS.CreateSECOBS(secondId, firstId);

                secObs.OBS_Distance = condition.Distance.GetValueOrDefault();
                secObs.OBS_OpCode = condition.PacpCode;
                secObs.OBS_ClockPos1 = condition.ClockAtFrom;
                secObs.OBS_ClockPos2 = condition.ClockTo;
                secObs.OBS_Q1_Value = condition.Value1StDimension;
                secObs.OBS_Q2_Value = condition.Value2NdDimension;
                secObs.OBS_Q3_Value = condition.ValuePercent;
                secObs.OBS_CD_Code1 = ImportConverter.ContinuousDefectCode1(condition.Continuous);
                secObs.OBS_CD_Code2 = ImportConverter.ContinuousDefectCode2(condition.Continuous);
                secObs.OBS_AtJoint = condition.Joint;
                secObs.OBS_Memo = condition.Remarks;

                var insertTime = DateTime.MinValue;
                if (!string.IsNullOrWhiteSpace(condition.VcrTime) &&
                    DateTime.TryParseExact(condition.VcrTime, "HHmmss", CultureInfo.InvariantCulture, DateTimeStyles.None, out insertTime))
                {
                    secObs.OBS_TimeCtr = insertTime.ToString("HH:mm:ss", CultureInfo.InvariantCulture);
                }
                else if (condition.Counter.HasValue)
                {
                    if (condition.Counter > 0)
                    {
                        var totalTime = TimeSpan.FromSeconds(condition.Counter.Value);
                        secObs.OBS_TimeCtr = new DateTime(totalTime.Ticks).ToString("HH:mm:ss", CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        secObs.OBS_TimeCtr = "00:00:00";
                    }
                }
                m_model.SectionObservations.Add(secObs);
            }
        }

        #endregion

        #region Map Section TV Inspections (TVInspections)

        /// <summary>
        /// Creates one SECINSP record of type "TVI" for each PACP inspection, after resolving its
        /// nodes, section, job, operator and customer participant.
        /// </summary>
        private void MapInspections()
        {
            foreach (var pacpInspection in m_standardModel.Inspections)
            {
                // Nodes are resolved first so the section can reference them. Either one is null
                // when its manhole id is empty.
                var nodeFrom = GetOrCreateFromNode(pacpInspection);
                var nodeTo = GetOrCreateToNode(pacpInspection);

                // Gives the Guid of an existing section with the same segment reference, or of a
                // newly created one.
                var sectionId = GetOrCreateSection(pacpInspection, nodeFrom, nodeTo);

                var inspectionId = KeyMappingSection[typeof(INS), pacpInspection.InspectionId];
                //generated PK
                var jobId = GetJob(pacpInspection).JOB_PK;

                // The inspection's own Guid comes from the (INS, InspectionId) lookup. Conditions
                // and media reach the inspection through that same lookup.
                INS ins = INS.CreateSECINSP(inspectionId, sectionId, "TVI");
                // INS_Job_FK must be set before AssignParticipant, which reads INS_Job_FK.Value to
                // link the customer to the job.
                ins.INS_Job_FK = jobId;
                // The key is the source InspectionId as text. Id 42 gives "42".
                ins.INS_Key = $"{pacpInspection.InspectionId}";
                ins.INS_StartDate = pacpInspection.Date;
                ins.INS_StartTime = pacpInspection.Time;
                // An empty or unrecognised direction maps to 1, and "U" or "UPSTREAM" in any
                // letter case maps to 2.
                ins.INS_InspectionDir = DirectionValue(pacpInspection.Direction);
                ins.INS_InspectedLength = pacpInspection.LengthSurveyed;
                ins.INS_Purpose = ImportConverter.MapPurposeToValue(pacpInspection.Purpose);
                ins.INS_Drainage = ImportConverter.MapFlowControlToValue(pacpInspection.FlowControl);
                ins.INS_Operator_REF = GetOrCreateOperator(pacpInspection.SurveyedBy, pacpInspection.CertificateNumber);
                ins.INS_Weather = ImportConverter.MapWeatherToValue(pacpInspection.Weather);
                ins.INS_Cleaned = ImportConverter.MapPreCleanded(pacpInspection.PreCleaning);
                ins.INS_CleanedDate = pacpInspection.DateCleaned;
                ins.INS_SheetNumber = pacpInspection.SheetNumber;
                ins.INS_VideoRef = pacpInspection.MediaLabel;
                ins.INS_ReverseSetup = pacpInspection.ReverseSetup;
                ins.INS_Memo = pacpInspection.AdditionalInfo;
                ins.INS_IsImperial = pacpInspection.IsImperial;

                // New PACP inspections take the model's default section template and catalog.
                ins.INS_Template_REF = m_model.DefaultSecTemplateId;
                ins.INS_Catalog_REF = m_model.DefaultSecCatalogId;

                AssignParticipant(pacpInspection, ins);
                // Custom fields are applied last, and they overwrite the spare fields.
                MapCustomFields(pacpInspection.InspectionId, ins);

                m_model.SectionInspections.Add(ins);
            }
        }

        #region Map Node Participants
        /// <summary>
        /// Links the inspection's customer to its job as a "CLI" participant. At most one
        /// participant per customer name and one job link per participant and job are created.
        /// </summary>
        private void AssignParticipant(InspectionsV4_4 pacpInspection, INS inspection)
        {

            // A blank customer creates neither a participant nor a job link.
            if (string.IsNullOrWhiteSpace(pacpInspection.Customer))
            {
                return;
            }


            // Customers are matched case-insensitively on P_Key. "City Works" and "CITY WORKS"
            // share one participant, and the first spelling seen is kept.
            var model = m_model.Participants.FirstOrDefault(x => x.P_Key.EqualsCaseLess(pacpInspection.Customer) && x.P_Type == "CLI");

            if (model == null)
            {
                model = new PARTICIPANT
                {
                    P_PK = Guid.NewGuid(),
                    P_Type = "CLI",
                    P_Key = pacpInspection.Customer,
                    P_Name1 = pacpInspection.Customer

                };
                m_model.Participants.Add(model);
            }



            // If the participant is already linked to this job, nothing more is added. Two
            // inspections with the same customer and job give one JOBPX, and the same customer on
            // two jobs gives two.
            if (m_model.Jobpxs.Any(x => x.JPX_Participant_REF == model.P_PK && x.JPX_Job_FK == inspection.INS_Job_FK.Value))
            {
                return;
            }

            var jobpx = new JOBPX
            {
                JPX_PK = Guid.NewGuid(),
                JPX_Participant_REF = model.P_PK,
                JPX_Job_FK = inspection.INS_Job_FK.Value,
                JPX_Type = "CLI"
            };

            m_model.Jobpxs.Add(jobpx);

        }
        #endregion

        #endregion
        #region Map Section Lateral TV Inspections (LTVInspections)

        /// <summary>
        /// Creates the lateral inspections. They go into SectionInspections as "TVI" records that
        /// reference a lateral section instead of a main section.
        /// </summary>
        private void MapLacpInspections()
        {
            foreach (var lacpInspection in m_standardModel.LacpInspections)
            {
                var nodeFrom = GetOrCreateFromNode(lacpInspection);
                var nodeTo = GetOrCreateToNode(lacpInspection);

                // Lateral inspections are keyed on LateralSegmentReference and are linked to a
                // main section if one with PipeSegmentReference already exists.
                var lateralId = GetOrCreateLateral(lacpInspection, nodeFrom, nodeTo);

                // Uses the lateral mapping, so LACP inspection ids cannot pick up the Guid of a
                // PACP inspection with the same number.
                var inspectionId = KeyMappingLateral[typeof(INS), lacpInspection.InspectionId];
                //generated PK
                var jobId = GetJob(lacpInspection).JOB_PK;

                INS ins = INS.CreateSECINSP(inspectionId, lateralId, "TVI");
                ins.INS_Job_FK = jobId;
                ins.INS_Key = $"{lacpInspection.InspectionId}";
                ins.INS_StartDate = lacpInspection.Date;
                ins.INS_StartTime = lacpInspection.Time;
                ins.INS_InspectionDir = DirectionValue(lacpInspection.Direction);
                ins.INS_InspectedLength = lacpInspection.LengthSurveyed;
                ins.INS_Purpose = ImportConverter.MapPurposeToValue(lacpInspection.Purpose);
                ins.INS_Operator_REF = GetOrCreateOperator(lacpInspection.SurveyedBy, lacpInspection.CertificateNumber);

                ins.INS_Weather = ImportConverter.MapWeatherToValue(lacpInspection.Weather);
                ins.INS_Cleaned = ImportConverter.MapPreCleanded(lacpInspection.PreCleaning);
                ins.INS_CleanedDate = lacpInspection.DateCleaned;
                ins.INS_SheetNumber = lacpInspection.SheetNumber;
                ins.INS_VideoRef = lacpInspection.MediaLabel;
                ins.INS_ReverseSetup = lacpInspection.ReverseSetup;
                ins.INS_Memo = lacpInspection.AdditionalInfo;
                ins.INS_IsImperial = lacpInspection.IsImperial;
                // Lateral inspections take the default lateral template and catalog instead of the
                // section ones.
                ins.INS_Template_REF = m_model.DefaultLatTemplateId;
                ins.INS_Catalog_REF = m_model.DefaultLatCatalogId;

                // Calls the LacpInspectionsV4_4 overload of AssignParticipant. INS_Job_FK was set
                // above, which it needs.
                AssignParticipant(lacpInspection, ins);
                MapLacpCustomFields(lacpInspection.InspectionId, ins);
                m_model.SectionInspections.Add(ins);
            }
        }

        /// <summary>
        /// LACP overload with the same rules as the PACP AssignParticipant: skip a blank customer,
        /// match the participant case-insensitively, and add each job link only once.
        /// </summary>
        private void AssignParticipant(LacpInspectionsV4_4 pacpInspection, INS inspection)
        {

            if (string.IsNullOrWhiteSpace(pacpInspection.Customer))
            {
                return;
            }


            var model = m_model.Participants.FirstOrDefault(x => x.P_Key.EqualsCaseLess(pacpInspection.Customer) && x.P_Type == "CLI");

            if (model == null)
            {
                model = new PARTICIPANT
                {
                    P_PK = Guid.NewGuid(),
                    P_Type = "CLI",
                    P_Key = pacpInspection.Customer,
                    P_Name1 = pacpInspection.Customer

                };
                m_model.Participants.Add(model);
            }

            if (m_model.Jobpxs.Any(x => x.JPX_Participant_REF == model.P_PK && x.JPX_Job_FK == inspection.INS_Job_FK.Value))
            {
                return;
            }

            var jobpx = new JOBPX
            {
                JPX_PK = Guid.NewGuid(),
                JPX_Participant_REF = model.P_PK,
                JPX_Job_FK = inspection.INS_Job_FK.Value,
                JPX_Type = "CLI"
            };

            m_model.Jobpxs.Add(jobpx);

        }

        #endregion

        #region Section Helpers

        /// <summary>
        /// Turns the free-text direction into the inspection direction code, 2 for upstream and 1
        /// for everything else.
        /// </summary>
        private int? DirectionValue(string direction)
        {
            if (string.IsNullOrEmpty(direction))
            {
                return 1;
            }

            // Upper-casing makes the comparison ignore case, so "u" and "Upstream" both give 2.
            direction = direction.ToUpper();
            if (direction == DirectionUpstream || direction == DirectionUpstreamFull)
            {
                return 2;
            }

            return 1;
        }

        /// <summary>
        /// Returns the Guid of the operator whose key equals surveyedBy, creating one if none
        /// exists. It returns null when no surveyor is given, and the inspection then has no
        /// operator.
        /// </summary>
        private Guid? GetOrCreateOperator(string surveyedBy, string certificateNumber)
        {
            if (string.IsNullOrEmpty(surveyedBy))
            {
                return null;
            }
            // Operator keys are matched exactly and case-sensitively, unlike customer names.
            var op = m_model.Operators.FirstOrDefault(f => f.OP_Key == surveyedBy);
            if (op != null)
            {
                return op.OP_PK;
            }

            // New operators get the type code "UKN" and use the surveyor name both as name and as
            // key.
            op = OPERATOR.CreateOPERATOR(Guid.NewGuid(), "UKN", surveyedBy);
            op.OP_Key = surveyedBy;
            // A missing certificate number is stored as "000-000".
            op.OP_CertificateNo = string.IsNullOrEmpty(certificateNumber) ? "000-000" : certificateNumber;

            m_model.Operators.Add(op);
            return op.OP_PK;
        }

        /// <summary>
        /// Gives the node for the upstream manhole, reusing one with the same key from any earlier
        /// PACP or LACP inspection.
        /// </summary>
        private NODE GetOrCreateFromNode(InspectionsV4_4 pacpInspection)
        {
            // An empty manhole id gives null, and the section is then created without a from-node
            // reference.
            if (string.IsNullOrEmpty(pacpInspection.UpstreamMh))
            {
                return null;
            }

            // An existing node is returned unchanged. Depth and address values from later
            // inspections are not written onto it.
            var node = m_model.Nodes.FirstOrDefault(f => f.OBJ_Key == pacpInspection.UpstreamMh);
            if (node != null)
            {
                return node;
            }

            //create a node
            node = ObjectCreator.NewNode("NOD", false, false);
            // A new upstream node takes the upstream rim-to-invert, grade-to-invert and
            // rim-to-grade values from the inspection.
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
        /// Same as GetOrCreateFromNode but for the downstream manhole, and it fills the node from
        /// the downstream depth values.
        /// </summary>
        private NODE GetOrCreateToNode(InspectionsV4_4 pacpInspection)
        {
            if (string.IsNullOrEmpty(pacpInspection.DownstreamMh))
            {
                return null;
            }

            //we can assume that from node is created
            var node = m_model.Nodes.FirstOrDefault(f => f.OBJ_Key == pacpInspection.DownstreamMh);
            if (node != null)
            {
                return node;
            }

            //create a node
            node = ObjectCreator.NewNode("NOD", false, false);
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
        /// Upstream node for a lateral. It is created as a "NOD" node with only key, street and
        /// city, because no depth values are copied from LACP rows.
        /// </summary>
        private NODE GetOrCreateFromNode(LacpInspectionsV4_4 lacpInspection)
        {
            if (string.IsNullOrEmpty(lacpInspection.UpstreamMh))
            {
                return null;
            }

            var node = m_model.Nodes.FirstOrDefault(f => f.OBJ_Key == lacpInspection.UpstreamMh);
            if (node != null)
            {
                return node;
            }

            //create a node
            node = ObjectCreator.NewNode("NOD", false, false);
            node.OBJ_Key = lacpInspection.UpstreamMh;
            node.OBJ_Street = lacpInspection.Street;
            node.OBJ_City = lacpInspection.City;
            m_model.Nodes.Add(node);
            return node;
        }

        /// <summary>
        /// Downstream end of a lateral. When no node with that key exists, it is created with type
        /// "CON" rather than "NOD". An existing node with the same key keeps its type.
        /// </summary>
        private NODE GetOrCreateToNode(LacpInspectionsV4_4 lacpInspection)
        {
            if (string.IsNullOrEmpty(lacpInspection.DownstreamMh))
            {
                return null;
            }

            //we can assume that from node is created
            var node = m_model.Nodes.FirstOrDefault(f => f.OBJ_Key == lacpInspection.DownstreamMh);
            if (node != null)
            {
                return node;
            }

            //create a node
            node = ObjectCreator.NewNode("CON", false, false);
            node.OBJ_Key = lacpInspection.DownstreamMh;
            node.OBJ_Street = lacpInspection.Street;
            node.OBJ_City = lacpInspection.City;
            m_model.Nodes.Add(node);
            return node;
        }

        /// <summary>
        /// Returns the Guid of the section whose key equals PipeSegmentReference, or creates one
        /// from the inspection's pipe data.
        /// </summary>
        private Guid GetOrCreateSection(InspectionsV4_4 pacpInspection, NODE fromNode, NODE toNode)
        {
            // Sections are found by segment reference. Several inspections of one pipe share a
            // section, and only the first inspection's attributes are stored on it.
            var section = m_model.Sections.FirstOrDefault(f => f.OBJ_Key == pacpInspection.PipeSegmentReference);
            if (section != null)
            {
                return section.OBJ_PK;
            }
            // Every new section belongs to the first project in the model, which MapProject added.
            var project = m_model.Projects.First();
            // A new section's Guid comes from the inspection id, not from the segment reference.
            // The segment reference is only used for the lookup above.
            var sectionId = KeyMappingSection[typeof(SECTION), pacpInspection.InspectionId];
            section = SECTION.CreateSECTION(sectionId, project.PRJ_PK, "SEC");

            section.OBJ_Key = pacpInspection.PipeSegmentReference;
            section.OBJ_Length = pacpInspection.TotalLength;
            // Shape, situation, usage, material and lining values go through ImportConverter here.
            // The lateral path stores the raw values instead.
            section.OBJ_Shape = ImportConverter.MapShapeToValue(pacpInspection.Shape);
            section.OBJ_Size1 = pacpInspection.Height;
            section.OBJ_Size2 = pacpInspection.Width;
            section.OBJ_DrainageArea = pacpInspection.DrainageArea;
            section.OBJ_Situation = ImportConverter.MapSituationToValue(pacpInspection.LocationCode);
            section.OBJ_Locality = pacpInspection.LocationDetails;
            section.OBJ_Usage = ImportConverter.MapUsageToValue(pacpInspection.SewerUse);
            section.OBJ_Ownership = pacpInspection.Owner;
            // Every new section gets flow direction 1, whatever the inspection direction.
            section.OBJ_FlowDir = 1;
            section.OBJ_PipeJointLength = pacpInspection.PipeJointLength;

            section.OBJ_Material = ImportConverter.MapPipeMaterialValue(pacpInspection.Material);
            section.OBJ_LiningType = ImportConverter.MapLiningPipeToValue(pacpInspection.LiningMethod);
            section.OBJ_ConstructionDate = pacpInspection.YearLaid.ToDateTimeSafeSql("yyyy");
            section.OBJ_RenewDate = pacpInspection.YearRenewed.ToDateTimeSafeSql("yyyy");
            section.OBJ_FinalCategory = pacpInspection.SewerCategory;
            section.OBJ_CityKey = pacpInspection.PoNumber;

            section.OBJ_Street = pacpInspection.Street;
            section.OBJ_City = pacpInspection.City;

            // Node references are set only when the node exists, so a missing manhole id leaves
            // the reference empty.
            if (fromNode != null)
            { section.OBJ_FromNode_REF = fromNode.OBJ_PK; }

            if (toNode != null)
            { section.OBJ_ToNode_REF = toNode.OBJ_PK; }

            m_model.Sections.Add(section);

            return sectionId;
        }

        /// <summary>
        /// Returns the Guid of the lateral keyed by LateralSegmentReference, creating it as a "LAT"
        /// section if needed, and links it to the main section named by PipeSegmentReference when
        /// one is found.
        /// </summary>
        private Guid GetOrCreateLateral(LacpInspectionsV4_4 lacpInspection, NODE fromNode, NODE toNode)
        {
            SECTION mainsection = null;

            // The main section is looked up only when a pipe segment reference is given. It can
            // only be found if it was added earlier, for example by MapInspections.
            if (!string.IsNullOrEmpty(lacpInspection.PipeSegmentReference))
            {
                mainsection = m_model.Sections.FirstOrDefault(t => t.OBJ_Key == lacpInspection.PipeSegmentReference);
            }

            var lateral = m_model.Sections.FirstOrDefault(f => f.OBJ_Key == lacpInspection.LateralSegmentReference);
            if (lateral != null)
            {
                // An existing lateral gets a parent link only if it has none yet. A link that is
                // already set is never replaced.
                if (!lateral.OBJ_Section_REF.HasValue && mainsection != null)
                {
                    lateral.OBJ_Section_REF = mainsection.OBJ_PK;
                }

                return lateral.OBJ_PK;
            }

            var project = m_model.Projects.First();
            // Like sections, a new lateral's Guid comes from the inspection id, through the
            // lateral mapping.
            var sectionId = KeyMappingLateral[typeof(SECTION), lacpInspection.InspectionId];
            lateral = SECTION.CreateSECTION(sectionId, project.PRJ_PK, "LAT");

            lateral.OBJ_Key = lacpInspection.LateralSegmentReference;
            // The main pipe's reference is also kept as the lateral's number, even when no main
            // section was found.
            lateral.OBJ_Number = lacpInspection.PipeSegmentReference;
            if (mainsection != null)
            {
                lateral.OBJ_Section_REF = mainsection.OBJ_PK;
            }
            // Lateral attributes are copied as given, without ImportConverter. The length comes
            // from the surveyed length, because LACP rows here carry no total length.
            lateral.OBJ_Size1 = lacpInspection.Size;
            lateral.OBJ_DrainageArea = lacpInspection.DrainageArea;
            lateral.OBJ_Situation = lacpInspection.LocationCode;
            lateral.OBJ_Locality = lacpInspection.LocationDetails;
            lateral.OBJ_Usage = lacpInspection.SewerUse;
            lateral.OBJ_Length = lacpInspection.LengthSurveyed;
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

            if (fromNode != null)
            { lateral.OBJ_FromNode_REF = fromNode.OBJ_PK; }

            if (toNode != null)
            { lateral.OBJ_ToNode_REF = toNode.OBJ_PK; }

            m_model.Sections.Add(lateral);

            return sectionId;
        }

        #endregion


        #region Map Project

        /// <summary>
        /// Creates the project that GetOrCreateSection and GetOrCreateLateral attach new sections
        /// to, keyed by the configured project name.
        /// </summary>
        private void MapProject()
        {
            var project = CreateProject(m_context);
            project.PRJ_Key = m_config.ProjectName;
            m_model.Projects.Add(project);
        }

        #endregion
    }
}
