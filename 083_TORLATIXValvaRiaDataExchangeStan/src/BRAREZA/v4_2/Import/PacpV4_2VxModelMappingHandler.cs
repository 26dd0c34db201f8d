/*
 * Turns the PACP 4.2 standard model on the exchange context into ValvaRia model rows: a project,
 * jobs, nodes, sections, inspections, observations, participants, operators and media records.
 * HandleRequestInternal stores the context, config and both models in fields, then calls the Map
 * methods in a fixed order that later steps depend on. Conditions and media find their inspection
 * and observation Guids through KeyMapping from PACP ids, so they rely on it giving the same Guid
 * for a type and id as when the inspections were mapped. Nodes, sections, operators, participants
 * and customer jobs are looked up by key in the model first, so repeated keys across inspections
 * give a single row.
 */
using System;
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
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v4_2.Entities;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v4_2.Import
{
    public class PacpV4_2VxModelMappingHandler : VxModelMappingHandler
    {
        /// <summary>
        /// Direction values are upper-cased before they are compared with these two constants.
        /// </summary>
        private const string DirectionUpstream = "U";
        private const string DirectionUpstreamFull = "UPSTREAM";
        /// <summary>
        /// These four fields are set at the start of each request and are read by all the Map and
        /// GetOrCreate methods.
        /// </summary>
        private ValvariaModelImport m_model;
        private PacpV4_2 m_standardModel;
        private DataExchangeImportConfig m_config;
        /// <summary>
        /// Created once in the constructor rather than per request, so every request handled by
        /// this instance uses the same mapping object.
        /// </summary>
        private readonly PublicKeyMapping KeyMapping;
        private DataExchangeContext m_context;

        private string[] codesWithJointRequired = {"RMJ", "RFJ", "RTJ", "RBJ", "OBJ"};

        private string[] codesWithJointNotAllowed = { "ACB", "ACOH", "ACOM", "ACOP", "ADP", "AEP", "AJB", "AM", "AMH", "AOC", "ATC", "AWA", "AWW", "D", "DB", "DH ", "DI", "DV", "GRT", "GTFJ", "GTFL", "GTPJ", "GTPL", "GTUJ", "GTUL", "ISGT", "ISSR", "ISSRB", "ISSRH", "ISSRL", "ISZ", "JAL", "JAM", "JOL", "JOM", "JSL", "JSM", "KW", "KD", "KI", "LD", "LL", "LLD", "LLU", "LR", "LRD", "LRU", "LU", "MB", "MCU", "MGO", "MGP", "MJL", "MLC", "MMC", "MML", "MMM", "MMS", "MSA", "MSC", "MWL", "MWLS", "MWM", "MYN", "MYV", "OBB", "OBC", "OBI", "OBM", "OBN", "OBP", "OBR", "OBS", "OBZ", "RBB", "RBC", "RBL", "RFB", "RFC", "RFL", "RMB", "RMC", "RML", "RTB", "RTC", "RTL", "XB", "XP" };

        public PacpV4_2VxModelMappingHandler(DataExchangeHandler successor) 
            : base(successor)
        {
            KeyMapping = new PublicKeyMapping();
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            EnsureStandardIsValid(context, "PACP / MACP 4.2");

            if (!context.FileStandard.ContainsCaseLess("pacp"))
            {
                return;
            }

            // The config and the ValvaRia model are read with no fallback, while a missing
            // standard model is replaced by an empty PacpV4_2.
            m_config = context.GetConfig<DataExchangeImportConfig>();
            m_standardModel = context.GetStandardModel<PacpV4_2>() ?? new PacpV4_2();
            m_model = context.GetValvariaModel<ValvariaModelImport>();
            m_context = context;

            // This has to run before MapInspections, because the node helpers create nodes through
            // ObjectCreator.
            PrepareObjectCreator(m_config, m_context);
            // MapProject comes first because GetOrCreateSection takes m_model.Projects.First() as
            // the owner of new sections.
            MapProject();
            // GetJob falls back to m_model.Jobs.First() for inspections without a customer, so at
            // least one job has to exist before MapInspections.
            MapJob();

            // Inspections are mapped before conditions, and conditions before media, because each
            // later step links to rows created by the earlier one through KeyMapping.
            MapInspections();
            MapConditions();
            MapMediaInspections();
            MapMediaConditions();
        }

        /// <summary>
        /// Adds a keyless TVI job with the model's default section, lateral and node catalogs and
        /// templates. When the model had no jobs before, this is the job that GetJob returns for
        /// inspections without a customer.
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
        /// Each distinct customer gets one TVI job, matched exactly on JOB_Key. For example, two
        /// inspections with Customer "A" share one job, while "a" gets a job of its own.
        /// </summary>
        private JOB GetJob(InspectionsV4_2 pacpInspection)
        {
            if (string.IsNullOrWhiteSpace(pacpInspection.Customer))
            {
                return m_model.Jobs.First();
            }

            var job = m_model.Jobs.FirstOrDefault(f => f.JOB_Type == "TVI" && f.JOB_Key == pacpInspection.Customer);

            if (job == null)
            {
                job = JOB.CreateJOB(Guid.NewGuid(), "TVI");
                job.JOB_Key = pacpInspection.Customer;
                job.JOB_DefSectionCat_REF = m_model.DefaultSecCatalogId;
                job.JOB_DefSectionTpl_REF = m_model.DefaultSecTemplateId;
                job.JOB_DefLateralCat_REF = m_model.DefaultLatCatalogId;
                job.JOB_DefLateralTpl_REF = m_model.DefaultLatTemplateId;
                job.JOB_DefNodeCat_REF = m_model.DefaultNodCatalogId;
                job.JOB_DefNodeTpl_REF = m_model.DefaultNodTemplateId;
                job.JOB_Description = pacpInspection.Customer;
                
                m_model.Jobs.Add(job);
            }

            return job;
        }

        /// <summary>
        /// Images are mapped in a first pass and videos in a second, with one counter for the sort
        /// order across both. Two images and one video therefore get 1, 2 and 3, and a row holding
        /// both an image and a video gives two media rows.
        /// </summary>
        private void MapMediaConditions()
        {
            var mediaReferanceNumber = 1;

            foreach (var pacpMediaConditionse in m_standardModel.MediaConditions.Where(f => !string.IsNullOrEmpty(f.ImageReference)))
            {
                // The observation Guid comes from the same KeyMapping entry that MapConditions
                // used to create the observation.
                Guid observationId = KeyMapping[typeof(SECOBS), pacpMediaConditionse.ConditionId];

                // The photo type is chosen before the image is added, so the first image on an
                // observation gets PI1 and later ones get PI2.
                var image = SECOBSMM.CreateSECOBSMM(Guid.NewGuid(), observationId, ChooseCorrectPhotoType(observationId), pacpMediaConditionse.ImageReference);
                // Leading and trailing slashes and backslashes are removed from the stored path.
                image.OMM_FilePath = pacpMediaConditionse.ImagePath.Trim(new[] { '\\', '/' });
                image.OMM_SortOrder = mediaReferanceNumber++;

                m_model.SectionMedias.Add(image);
            }

            foreach (var pacpMediaConditionse in m_standardModel.MediaConditions.Where(f => !string.IsNullOrEmpty(f.VideoFile)))
            {
                Guid observationId = KeyMapping[typeof(SECOBS), pacpMediaConditionse.ConditionId];

                var video = SECOBSMM.CreateSECOBSMM(Guid.NewGuid(), observationId, "CLI", pacpMediaConditionse.VideoFile);
                video.OMM_FilePath = pacpMediaConditionse.VideoFilePath.Trim(new[] { '\\', '/' });
                video.OMM_SortOrder = mediaReferanceNumber++;

                m_model.SectionMedias.Add(video);
            }
        }

        /// <summary>
        /// Copies the ten custom fields into INS_Spare1 to INS_Spare10. If several rows share the
        /// inspection id, each one overwrites the last, so the last row wins; with no matching row
        /// the spare fields are left untouched.
        /// </summary>
        private void MapCustomFields(int inspectionId, SECINSP inspection)
        {
            foreach (var customFields in m_standardModel.PacpCustomFields.Where(f => f.InspectionId == inspectionId))
            {
                inspection.INS_Spare1 = customFields.CustomFieldOne;
                inspection.INS_Spare2 = customFields.CustomFieldTwo;
                inspection.INS_Spare3 = customFields.CustomFieldThree;
                inspection.INS_Spare4 = customFields.CustomFieldFour;
                inspection.INS_Spare5 = customFields.CustomFieldFive;
                inspection.INS_Spare6 = customFields.CustomFieldSix;
                inspection.INS_Spare7 = customFields.CustomFieldSeven;
                inspection.INS_Spare8 = customFields.CustomFieldEight;
                inspection.INS_Spare9 = customFields.CustomFieldNine;
                inspection.INS_Spare10 = customFields.CustomFieldTen;
            }
        }

        /// <summary>
        /// Counts any media row already attached to the observation, not only photos, when deciding
        /// between PI1 and PI2.
        /// </summary>
        private string ChooseCorrectPhotoType(Guid secObs)
        {
            if (!m_model.SectionMedias.Any(f => f.OMM_Observation_FK == secObs))
            {
                return "PI1";
            }
            else
            {
                return "PI2";
            }
        }

        /// <summary>
        /// Creates one document per media inspection row and attaches it to the inspection through
        /// DOC_Record_REF together with the SECINSP table reference. The document type is taken
        /// from the extension of the video name.
        /// </summary>
        private void MapMediaInspections()
        {
            foreach (var pacpMediaInspection in m_standardModel.MediaInspections)
            {
                Guid inspectionId = KeyMapping[typeof(SECINSP), pacpMediaInspection.InspectionId];

                var movie = DOCU.CreateDOCU(
                    Guid.NewGuid(),
                    DocumentHelpers.GetDocumentTypeFromExtension(pacpMediaInspection.VideoName),
                    pacpMediaInspection.VideoName);

                movie.DOC_Record_REF = inspectionId;
                movie.DOC_TableDir_REF = TableCacheHelper.SECINSPPk;
                movie.DOC_FilePath = pacpMediaInspection.VideoLocation;

                m_model.Documents.Add(movie);
            }
        }

        private void MapConditions()
        {
            foreach (var pacpCondition in m_standardModel.Conditions)
            {
                Guid observationId = KeyMapping[typeof(SECOBS), pacpCondition.ConditionId];
                Guid inspectionId = KeyMapping[typeof(SECINSP), pacpCondition.InspectionId];

                var observation = SECOBS.CreateSECOBS(observationId, inspectionId);
                // A missing distance is stored as 0.
                observation.OBS_Distance = pacpCondition.Distance ?? 0;
                observation.OBS_OpCode = pacpCondition.PacpCode;
                observation.OBS_ClockPos1 = pacpCondition.ClockAtFrom;
                observation.OBS_ClockPos2 = pacpCondition.ClockTo;
                observation.OBS_Q1_Value = pacpCondition.Value1StDimension;
                observation.OBS_Q2_Value = pacpCondition.Value2NdDimension;
                observation.OBS_Q3_Value = pacpCondition.ValuePercent;
                observation.OBS_CD_Code1 = ImportConverter.ContinuousDefectCode1(pacpCondition.Continuous);
                observation.OBS_CD_Code2 = ImportConverter.ContinuousDefectCode2(pacpCondition.Continuous);
                observation.OBS_AtJoint = pacpCondition.Joint;
                observation.OBS_Memo = pacpCondition.Remarks;

                var time = DateTime.MinValue;
                // VcrTime in HHmmss form takes precedence; for example "013005" is stored as
                // "01:30:05".
                if (!string.IsNullOrWhiteSpace(pacpCondition.VcrTime) && DateTime.TryParseExact(
                    pacpCondition.VcrTime,
                    "HHmmss",
                    CultureInfo.InvariantCulture,
                    DateTimeStyles.None,
                    out time))
                {
                    observation.OBS_TimeCtr = time.ToString("HH:mm:ss", CultureInfo.InvariantCulture);
                }
                else
                {
                    // When VcrTime is empty or not parseable, Counter is read as seconds; for
                    // example 3725 gives "01:02:05". If Counter is null as well, OBS_TimeCtr is
                    // left unset.
                    if (pacpCondition.Counter.HasValue)
                    {
                        if (pacpCondition.Counter > 0)
                        {
                            var timespanConverter = TimeSpan.FromSeconds(pacpCondition.Counter.Value);
                            observation.OBS_TimeCtr = new DateTime(timespanConverter.Ticks).ToString("HH:mm:ss", CultureInfo.InvariantCulture);
                        }
                        else
                        {
                            // Zero and negative counters both give "00:00:00", so a negative value
                            // never reaches the TimeSpan and DateTime conversion.
                            observation.OBS_TimeCtr = "00:00:00";
                        }
                    }
                }

                m_model.SectionObservations.Add(observation);
            }
        }

        private void MapInspections()
        {
            foreach (var pacpInspection in m_standardModel.Inspections)
            {
                // Nodes and the section are resolved before the inspection so the section can hold
                // references to its upstream and downstream nodes.
                NODE fromNode = GetOrCreateFromNode(pacpInspection);
                NODE toNode = GetOrCreateToNode(pacpInspection);
                Guid sectionId = GetOrCreateSection(pacpInspection, fromNode, toNode);

                Guid inspectionId = KeyMapping[typeof(SECINSP), pacpInspection.InspectionId];
                Guid jobId = GetJob(pacpInspection).JOB_PK;

                var inspection = SECINSP.CreateSECINSP(inspectionId, sectionId, "TVI");

                inspection.INS_Job_FK = jobId;
                // The PACP inspection id is kept as text so the imported inspection can be traced
                // back to its source row.
                inspection.INS_Key = $"{pacpInspection.InspectionId}";
                inspection.INS_StartDate = pacpInspection.Date;
                inspection.INS_StartTime = pacpInspection.Time;
                inspection.INS_InspectionDir = DirectionValue(pacpInspection.Direction);
                inspection.INS_InspectedLength = pacpInspection.LengthSurveyed;
                inspection.INS_Purpose = ImportConverter.MapPurposeToValue(pacpInspection.Purpose);
                inspection.INS_Drainage = ImportConverter.MapFlowControlToValue(pacpInspection.FlowControl);
                inspection.INS_Operator_REF = GetOrCreateOperator(pacpInspection.SurveyedBy, pacpInspection.CertificateNumber);
                inspection.INS_Weather = ImportConverter.MapWeatherToValue(pacpInspection.Weather);
                inspection.INS_Cleaned = ImportConverter.MapPreCleanded(pacpInspection.PreCleaning);
                inspection.INS_CleanedDate = pacpInspection.DateCleaned;
                inspection.INS_SheetNumber = pacpInspection.SheetNumber;
                inspection.INS_VideoRef = pacpInspection.MediaLabel;
                inspection.INS_ReverseSetup = pacpInspection.ReverseSetup;
                inspection.INS_IsImperial = pacpInspection.IsImperial;
                inspection.INS_Template_REF = m_model.DefaultSecTemplateId;
                inspection.INS_Catalog_REF = m_model.DefaultSecCatalogId;

                // This has to follow the INS_Job_FK assignment, because AssignParticipant reads
                // INS_Job_FK.Value to link the customer to the job.
                AssignParticipant(pacpInspection, inspection);

                MapCustomFields(pacpInspection.InspectionId, inspection);

                m_model.SectionInspections.Add(inspection);
            }
        }

        /// <summary>
        /// Creates one CLI participant per customer, matched with EqualsCaseLess, along with a
        /// JOBPX row linking it to the job of the inspection that first introduced that customer.
        /// Later inspections with the same customer add nothing. For example, "A" and "a" get
        /// separate jobs in GetJob but share one participant, which is linked only to the first
        /// job.
        /// </summary>
        private void AssignParticipant(InspectionsV4_2 pacpInspection, SECINSP inspection)
        {
            if (string.IsNullOrWhiteSpace(pacpInspection.Customer))
            {
                return;
            }

            var candidate = m_model.Participants.FirstOrDefault(x => x.P_Key.EqualsCaseLess(pacpInspection.Customer) && x.P_Type == "CLI");

            if (candidate != null)
            {
                return;
            }

            var participant = new PARTICIPANT();
            participant.P_PK = Guid.NewGuid();
            participant.P_Type = "CLI";
            participant.P_Key = pacpInspection.Customer;
            participant.P_Name1 = pacpInspection.Customer;

            m_model.Participants.Add(participant);

            var jobParticipantCustomer = new JOBPX();
            jobParticipantCustomer.JPX_PK = Guid.NewGuid();
            jobParticipantCustomer.JPX_Participant_REF = participant.P_PK;
            jobParticipantCustomer.JPX_Job_FK = inspection.INS_Job_FK.Value;
            jobParticipantCustomer.JPX_Type = "CLI";

            m_model.Jobpxs.Add(jobParticipantCustomer);
        }

        /// <summary>
        /// "U" or "UPSTREAM" in any letter case gives 2. Null, empty or any other text gives 1; for
        /// example "Up" and "Downstream" both give 1.
        /// </summary>
        private int? DirectionValue(string direction)
        {
            if (string.IsNullOrEmpty(direction))
            {
                return 1;
            }

            direction = direction.ToUpper();

            if (direction == DirectionUpstream || direction == DirectionUpstreamFull)
            {
                return 2;
            }

            return 1;
        }

        /// <summary>
        /// Operators are matched exactly on the surveyor name, and an empty name gives no operator
        /// reference. The certificate number is set only when the operator is created, with
        /// "000-000" when it is empty, so a later inspection with a different certificate keeps the
        /// first one.
        /// </summary>
        private Guid? GetOrCreateOperator(string surveyedBy, string certificateNumber)
        {
            if (string.IsNullOrEmpty(surveyedBy))
            {
                return null;
            }

            var result = m_model.Operators.FirstOrDefault(f => f.OP_Key == surveyedBy);
            if (result != null)
            {
                return result.OP_PK;
            }

            result = OPERATOR.CreateOPERATOR(Guid.NewGuid(), "UKN", surveyedBy);
            result.OP_Key = surveyedBy;
            result.OP_CertificateNo = string.IsNullOrEmpty(certificateNumber) ? "000-000" : certificateNumber;

            m_model.Operators.Add(result);

            return result.OP_PK;
        }

        private Guid? GetOrCreateCustomer(string customer)
        {
            if (string.IsNullOrEmpty(customer))
            {
                return null;
            }

            var result = m_model.Participants.FirstOrDefault(f => f.P_Key == customer);
            if (result == null)
            {
                result = PARTICIPANT.CreatePARTICIPANT(Guid.NewGuid(), "CLI");
                result.P_Key = customer;

                m_model.Participants.Add(result);
            }

            return result.P_PK;
        }

        /// <summary>
        /// The upstream manhole becomes the from node. A manhole already in the model, for example
        /// one added as another pipe's downstream node, is reused with its existing depths and
        /// address. An empty manhole id gives null, and the section then gets no from node
        /// reference.
        /// </summary>
        private NODE GetOrCreateFromNode(InspectionsV4_2 pacpInspection)
        {
            if (string.IsNullOrEmpty(pacpInspection.UpstreamMh))
            {
                return null;
            }
            
            var result = m_model.Nodes.FirstOrDefault(f => f.OBJ_Key == pacpInspection.UpstreamMh);
            if (result != null)
            {
                return result;
            }

            result = ObjectCreator.NewNode("NOD", false, false);
            result.OBJ_Key = pacpInspection.UpstreamMh;
            result.OBJ_DepthToInvert = pacpInspection.UpRimToInvert;
            result.OBJ_GradeToInvert = pacpInspection.UpGradeToInvert;
            result.OBJ_RimToGrade = pacpInspection.UpRimToGrade;
            result.OBJ_Street = pacpInspection.Street;
            result.OBJ_City = pacpInspection.City;

            m_model.Nodes.Add(result);

            return result;
        }

        /// <summary>
        /// This is the downstream counterpart of GetOrCreateFromNode. It uses the Down depth fields
        /// and searches the same m_model.Nodes list, so a manhole shared by two pipes becomes one
        /// node.
        /// </summary>
        private NODE GetOrCreateToNode(InspectionsV4_2 pacpInspection)
        {
            if (string.IsNullOrEmpty(pacpInspection.DownstreamMh))
            {
                return null;
            }

            var result = m_model.Nodes.FirstOrDefault(f => f.OBJ_Key == pacpInspection.DownstreamMh);
            if (result != null)
            {
                return result;
            }

            result = ObjectCreator.NewNode("NOD", false, false);
            result.OBJ_Key = pacpInspection.DownstreamMh;
            result.OBJ_DepthToInvert = pacpInspection.DownRimToInvert;
            result.OBJ_GradeToInvert = pacpInspection.DownGradeToInvert;
            result.OBJ_RimToGrade = pacpInspection.DownRimToGrade;
            result.OBJ_Street = pacpInspection.Street;
            result.OBJ_City = pacpInspection.City;

            m_model.Nodes.Add(result);

            return result;
        }

        /// <summary>
        /// Sections are matched on PipeSegmentReference, so a second inspection of the same pipe
        /// returns the existing section's Guid, and all attributes come from the first inspection
        /// of that pipe. The Guid of a new section is taken from KeyMapping under the SECTION type,
        /// keyed by the inspection id.
        /// </summary>
        private Guid GetOrCreateSection(InspectionsV4_2 pacpInspection, NODE fromNode, NODE toNode)
        {
            var result = m_model.Sections.FirstOrDefault(f => f.OBJ_Key == pacpInspection.PipeSegmentReference);
            if (result != null)
            {
                return result.OBJ_PK;
            }

            var project = m_model.Projects.First();

            var sectionId = KeyMapping[typeof(SECTION), pacpInspection.InspectionId];
            result = SECTION.CreateSECTION(sectionId, project.PRJ_PK, "SEC");
            result.OBJ_Key = pacpInspection.PipeSegmentReference;
            result.OBJ_Length = pacpInspection.TotalLength;
            result.OBJ_Shape = ImportConverter.MapShapeToValue(pacpInspection.Shape);
            result.OBJ_Size1 = pacpInspection.Height;
            result.OBJ_Size2 = pacpInspection.Width;
            result.OBJ_DrainageArea = pacpInspection.DrainageArea;
            result.OBJ_Situation = ImportConverter.MapSituationToValue(pacpInspection.LocationCode);
            result.OBJ_Locality = pacpInspection.LocationDetails;
            result.OBJ_Usage = ImportConverter.MapUsageToValue(pacpInspection.SewerUse);
            result.OBJ_Ownership = pacpInspection.Owner;
            // The flow direction is always set to 1, whatever the inspection direction.
            result.OBJ_FlowDir = 1;
            result.OBJ_PipeJointLength = pacpInspection.PipeJointLength;
            result.OBJ_Material = ImportConverter.MapPipeMaterialValue(pacpInspection.Material);
            result.OBJ_LiningType = ImportConverter.MapLiningPipeToValue(pacpInspection.LiningMethod);
            // Year values are parsed with the yyyy format.
            result.OBJ_ConstructionDate = pacpInspection.YearLaid.ToDateTimeSafeSql("yyyy");
            result.OBJ_RenewDate = pacpInspection.YearRenewed.ToDateTimeSafeSql("yyyy");
            result.OBJ_FinalCategory = pacpInspection.SewerCategory;
            result.OBJ_CityKey = pacpInspection.PoNumber;
            result.OBJ_Street = pacpInspection.Street;
            result.OBJ_City = pacpInspection.City;

            if (fromNode != null)
            {
                result.OBJ_FromNode_REF = fromNode.OBJ_PK;
            }

            if (toNode != null)
            {
                result.OBJ_ToNode_REF = toNode.OBJ_PK;
            }

            m_model.Sections.Add(result);

            return sectionId;
        }

        /// <summary>
        /// The project comes from the base class's CreateProject, and its key is the ProjectName
        /// from the import config.
        /// </summary>
        private void MapProject()
        {
            var project = CreateProject(m_context);

            project.PRJ_Key = m_config.ProjectName;
            m_model.Projects.Add(project);
        }
    }
}
