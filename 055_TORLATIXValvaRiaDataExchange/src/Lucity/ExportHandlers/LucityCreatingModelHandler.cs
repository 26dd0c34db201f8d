/*
 * Builds a Lucity work-order model from the ValvaRia export model as one step in a chain of data
 * exchange handlers. HandleRequestInternal checks the standard and stores the context, config and
 * source model in fields that every mapping method reads, so those fields must be set before any
 * mapping runs. Each job of type TVI that has a number and at least one exportable inspection
 * becomes a work order holding PACP inspections. Each inspection holds observations, and each
 * observation holds its media documents plus an optional web video link document. A section is
 * dropped with a logged warning when any of its inspections in the job is not ready.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Lucity.Model;
using System;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Common.Helpers;
using TORLATIX.ValvaRia.Data.EF;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Lucity.ExportHandlers
{
    public class LucityCreatingModelHandler : DataExchangeHandler
    {
        /// <summary>
        /// Full type name used as the lookup scope for the translated warning text.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.Lucity.ExportHandlers.LucityCreatingModelHandler";
        /// <summary>
        /// Export settings read from the context; they supply the project path, the video link and
        /// the service that creates PACP inspections.
        /// </summary>
        private LucityExportConfig m_config;
        /// <summary>
        /// Source ValvaRia data that all lookups for jobs, inspections, observations, media, nodes,
        /// operators and participants go through.
        /// </summary>
        private ValvariaModelExport m_model;
        /// <summary>
        /// Passes the next handler in the chain to the base class.
        /// </summary>
        public LucityCreatingModelHandler(DataExchangeHandler successor) : base(successor) { }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            // The context is checked against the LUCITY standard before any config or model is
            // read from it.
            EnsureStandardIsValid(context, new[] { "LUCITY" });
            _context = context;
            m_config = context.GetConfig<LucityExportConfig>();
            m_model = context.GetValvariaModel<ValvariaModelExport>();
            // A standard model left on the context by an earlier handler is reused; otherwise a
            // new one is created. Its work order list is replaced during mapping either way.
            var standardModel = context.GetStandardModel<LucityStandardModel>() ?? new LucityStandardModel();
            CreateWorkOrdersMapping(standardModel);
            context.SetStandardModel(standardModel);
        }

        private void CreateWorkOrdersMapping(LucityStandardModel standardModel)
        {
            standardModel.WorkOrders = new List<LucityWorkOrder>();
            // Jobs of any other type, or without a number, are skipped. ToList takes a snapshot of
            // the filtered jobs before mapping starts.
            foreach (var job in m_model.Jobs.Where(x => x.JOB_Type == "TVI" && x.JOB_Number != null).ToList())
            {
                MapJob(standardModel, job);
            }
        }

        private void MapJob(LucityStandardModel standardModel, JOB job)
        {
            // Jobs with no exportable inspection produce no work order at all.
            var inspectionsList = GetInspectionsForExport(job);
            if (inspectionsList.Count == 0)
                return;
            var lucityWorkOrder = new LucityWorkOrder
            {
                AutoNumber = job.JOB_Key,
                WorkOrderNumber = job.JOB_Number,
                WorkOrderCreationDate = job.JOB_Date,
                PacpInspections = new List<LucityPACPInspection>()
            };

            // The work order is added before its inspections are mapped; MapInspection adds each
            // PACP inspection to this work order's list.
            standardModel.WorkOrders.Add(lucityWorkOrder);
            foreach (var inspection in inspectionsList)
            {
                var pacp = MapInspection(lucityWorkOrder, inspection, job);
                // The observation list is created here, after MapInspection returns, because
                // MapObservation adds to it during MapObservations.
                pacp.Observations = new List<LucityPACPObservations>();
                MapObservations(pacp, inspection);
            }
        }

        private List<SECINSP> GetInspectionsForExport(JOB job)
        {
            var result = new List<SECINSP>(0);
            // This job's inspections are grouped by their section object, so every inspection of
            // one section is judged together.
            var inspectionsGroupedBySection = m_model.SectionInspections.Where(x =>
                x.INS_Job_FK == job.JOB_PK).GroupBy(x => x.SECTION, x => x);
            foreach (var inspectionGroup in inspectionsGroupedBySection)
            {
                // One unready inspection excludes the whole section. For example, if a section has
                // one completed and one open inspection, neither is exported and a single warning
                // naming the section key is logged.
                if (inspectionGroup.Any(x => !IsInspectionReadyForExport(x)))
                {
                    var message = Translation.Txt(CLASS_NAME, "NotCompletedInspectionsForSection", "Section {0} is not send because of not completed inspection(s)", inspectionGroup.Key.OBJ_Key);
                    _context.LogWarning(message);
                    continue;
                }
                result.AddRange(inspectionGroup);
            }
            return result;
        }

        /// <summary>
        /// Any one of the completed, abandoned or combined flags is enough.
        /// </summary>
        private bool IsInspectionReadyForExport(SECINSP inspection)
        {
            return inspection.V_INS_Completed || inspection.V_INS_Abandoned || inspection.V_INS_Combined;
        }

        /// <summary>
        /// Observations are matched by the inspection key. For each one, its media documents are
        /// attached first and the section video link after them.
        /// </summary>
        private void MapObservations(LucityPACPInspection pacpInspection, SECINSP inspection)
        {
            var observations = m_model.SectionObservations.Where(x => x.OBS_Inspection_FK == inspection.INS_PK).ToList();
            foreach (var observation in observations)
            {
                var pacpObservation = MapObservation(pacpInspection,observation);
                // Media rows are matched by the observation key.
                var media = m_model.SectionObservationMedias.Where(x => x.OMM_Observation_FK == observation.OBS_PK).ToList();
                MapMedia(pacpObservation, media);
                // Called once per observation, so every observation of a section gets its own copy
                // of the section link document.
                MapDocuments(inspection.SECTION, pacpObservation);
            }
        }

        /// <summary>
        /// Appends a document that points at the section's web view. MapMedia must run first
        /// because it creates the Documents list this method adds to.
        /// </summary>
        private void MapDocuments(SECTION section, LucityPACPObservations pacpObservation)
        {
            // Sections whose deleted marker is set get no link, and neither do sections when the
            // configured link is blank.
            if (section.OBJ_Deleted == null && !string.IsNullOrWhiteSpace(m_config.LucityService.Credentials.PrimaryWebVideoLink))
            {
                var url = BuildPrimaryWebVideoLink(m_config.LucityService.Credentials.PrimaryWebVideoLink, section.OBJ_PK);

                pacpObservation.Documents.Add(new LucityDocument
                {
                    Url = url,
                    Path = url,
                    ViewDocumentUrl = url,
                    CanDelete = true,
                    CanEdit = true,
                    Description = section.OBJ_Key ?? ""
                });
            }
        }

        /// <summary>
        /// Appends the query for the section view to the configured base link, keeping any query
        /// the base link already has.
        /// </summary>
        private static string BuildPrimaryWebVideoLink(string primaryWebVideoLink, Guid sectionId)
        {
            // Surrounding spaces and trailing slashes are removed. For example, " base/ " becomes
            // "base?type=SECTION_VIEW&selectSewerElementId=<id>", while "base?a=1" becomes
            // "base?a=1&type=...".
            var normalized = primaryWebVideoLink.Trim().TrimEnd('/');
            var separator = normalized.Contains("?") ? "&" : "?";
            return $"{normalized}{separator}type=SECTION_VIEW&selectSewerElementId={sectionId}";
        }

        /// <summary>
        /// Replaces the observation's document list with one document per media row, so any
        /// documents set before this call are lost.
        /// </summary>
        private void MapMedia(LucityPACPObservations pacpObservation, List<SECOBSMM> media)
        {
            pacpObservation.Documents = new List<LucityDocument>();
            foreach (var mediaItem in media)
            {
                var document = new LucityDocument();
                // Only media whose type starts with "PI" get a file name and a "Picture"
                // description. Other media types are still added as empty documents.
                if (mediaItem.OMM_Type.StartsWith("PI"))
                {
                    document.FileName = GetSourceFilePath(mediaItem.OMM_FileName, "Picture\\Sec");
                    document.Description = "Picture";
                }

                pacpObservation.Documents.Add(document);
            }
        }

        /// <summary>
        /// A file name that exists as given is returned unchanged. Otherwise only its file name
        /// part is kept and placed under the project path and subfolder; for example, a missing
        /// "D:\old\img1.jpg" becomes ProjectPath\Picture\Sec\img1.jpg.
        /// </summary>
        private string GetSourceFilePath(string fileName, string pathType)
        {
            if (File.Exists(fileName))
                return fileName;
            return Path.Combine(m_config.ProjectPath, pathType, Path.GetFileName(fileName));
        }

        /// <summary>
        /// Creates a PACP observation, attaches it to the inspection first and then fills it from
        /// the observation's fields.
        /// </summary>
        private LucityPACPObservations MapObservation(LucityPACPInspection pacpInspection,SECOBS observation)
        {
            var pacpObservation = new LucityPACPObservations();
            pacpInspection.Observations.Add(pacpObservation);

            pacpObservation.SequenceNumber = observation.OBS_SortOrder;
            pacpObservation.Distance = observation.OBS_Distance;
            pacpObservation.PACPCodeCode = observation.OBS_OpCode;
            // VCRTime contains: hhmmss. ValvaRia format: hh:mm:ss. To convert we remove ':'
            if (observation.OBS_TimeCtr != null)
            {
                // For example, "01:02:03" becomes "010203"; that string is kept as VCRTime, and
                // Counter is set to 10203 only when it parses as an integer.
                var s = observation.OBS_TimeCtr.Replace(":", "");
                s = s.SafeSubstringAndTrim(0, 6);
                pacpObservation.VCRTime = s;
                if (Int32.TryParse(s, out var i))
                    pacpObservation.Counter = i;
            }
            pacpObservation.ClockAtOrFrom = observation.OBS_ClockPos1;
            pacpObservation.ClockTo = observation.OBS_ClockPos2;

            // Both dimension values are converted to 64-bit integers and the percent value to an
            // int, all through invariant-culture conversion helpers.
            pacpObservation.ValueDimension1 = observation.OBS_Q1_Value.ToInteger64(CultureInfo.InvariantCulture);
            pacpObservation.ValueDimension2 = observation.OBS_Q2_Value.ToInteger64(CultureInfo.InvariantCulture);
            pacpObservation.ValuePercent = observation.OBS_Q3_Value.ToInteger(CultureInfo.InvariantCulture);
            pacpObservation.ContinuousDefectNumber = observation.OBS_CD_Code1;
            pacpObservation.ContinuousDefectFootage = observation.OBS_ContDefectLength;
            // A joint flag with no value is exported as false.
            pacpObservation.Joint = observation.OBS_AtJoint ?? false;
            pacpObservation.StructuralGrade = observation.OBS_GradeS.ToInteger();
            pacpObservation.StructuralNumber = observation.OBS_ScoreS.ToInteger();

            pacpObservation.OperationsAndMaintenanceGrade = observation.OBS_GradeO.ToInteger();
            pacpObservation.OperationsAndMaintenanceNumber = observation.OBS_ScoreO.ToInteger();

            // The remarks text comes from a helper that combines the memo with the observation
            // key.
            pacpObservation.Remarks = ValvaRiaObservationRemarksHelper.BuildRemarks(observation.OBS_Memo, observation.OBS_PK);
            return pacpObservation;
        }

        /// <summary>
        /// Creates a PACP inspection through the configured service and attaches it to the work
        /// order first. It then fills the inspection from the section, its end nodes, the operator,
        /// the inspection record, the job and the customer participant.
        /// </summary>
        private LucityPACPInspection MapInspection(LucityWorkOrder workOrder,SECINSP inspection, JOB job)
        {
            var pacpInspection = m_config.LucityService.PreparePacpInspection();
            workOrder.PacpInspections.Add(pacpInspection);
            var section = inspection.SECTION;
            // The section's from-node is used as the downstream structure and its to-node as the
            // upstream structure. A node that is not found leaves its fields unset.
            var downStreamNode = m_model.Nodes.FirstOrDefault(x => x.OBJ_PK == section.OBJ_FromNode_REF);
            var upstreamNode = m_model.Nodes.FirstOrDefault(x => x.OBJ_PK == section.OBJ_ToNode_REF);
            // The operator and the customer participant are optional; when one is not found, its
            // fields are left unset or set to null.
            var ope = m_model.Operators.FirstOrDefault(x => x.OP_PK == inspection.INS_Operator_REF);
            var participant = m_model.Participants.FirstOrDefault(x => x.P_PK == inspection.V_INS_Customer);


            // This value is replaced below by the section flow direction, and replaced again by
            // the inspection direction when that direction has a value.
            pacpInspection.SurveyDirectionCode = inspection.INS_InspectionDir == 1 ? "D" : "U";
            pacpInspection.PipeRecordNumber = section.OBJ_SortOrder;
            pacpInspection.City = section.OBJ_City;
            pacpInspection.Address = section.OBJ_Street;
            pacpInspection.PurchaseOrderNumber = section.OBJ_CityKey;
            pacpInspection.YearBuilt = section.OBJ_ConstructionDate?.Year;
            pacpInspection.DrainageArea = section.OBJ_DrainageArea;
            pacpInspection.SurveyDirectionCode = section.OBJ_FlowDir == 1 ? "D" : "U";
            pacpInspection.AlternatePipeID = section.OBJ_Key;
            pacpInspection.Length = section.OBJ_Length;
            pacpInspection.PipeLiningCode = section.OBJ_LiningType;
            pacpInspection.LocationDetails = section.OBJ_Locality;
            pacpInspection.PipeMaterialCode = section.OBJ_Material;
            pacpInspection.Owner = section.OBJ_Ownership;
            pacpInspection.PipeSectionLength = section.OBJ_PipeJointLength.ToDecimal();
            pacpInspection.YearRenewed = section.OBJ_RenewDate?.Year;
            pacpInspection.PipeUseType = section.OBJ_SectionType;
            pacpInspection.PACPPipeShapeCode = section.OBJ_Shape;
            pacpInspection.LocationCode = section.OBJ_Situation;
            pacpInspection.DiameterOrHeight = section.OBJ_Size1;
            pacpInspection.PipeWidth = section.OBJ_Size2;
            // Integer versions of both size values are exported alongside the raw values.
            pacpInspection.PipeDiameterOrHeight = section.OBJ_Size1.ToInteger();
            pacpInspection.PACPPipeWidth = section.OBJ_Size2.ToInteger();
            pacpInspection.PipeRecordNumber = section.OBJ_SortOrder;
            pacpInspection.PipeUseCode = section.OBJ_Usage;

            if (downStreamNode != null)
            {
                pacpInspection.DownStreamStructure = downStreamNode.OBJ_Key;
                pacpInspection.DownStreamRimToInvert = downStreamNode.OBJ_DepthToInvert;
                pacpInspection.DownStreamRimToGrade = downStreamNode.OBJ_RimToGrade;
                pacpInspection.DownStreamGradeToInvert = downStreamNode.OBJ_GradeToInvert;
                // The coordinate system and the X and Y coordinates come only from the downstream
                // node.
                pacpInspection.StructureCoordinateSystem = downStreamNode.OBJ_Geo_ProcessDescription;
                pacpInspection.DownStreamXCoordinate = downStreamNode.V_OBJ_Shape_WKT_X;
                pacpInspection.DownStreamYCoordinate = downStreamNode.V_OBJ_Shape_WKT_Y;
            }

            if (upstreamNode != null)
            {
                pacpInspection.UpStreamStructure = upstreamNode.OBJ_Key;
                pacpInspection.UpStreamRimToInvert = upstreamNode.OBJ_DepthToInvert;
                pacpInspection.UpStreamRimToGrade = upstreamNode.OBJ_RimToGrade;
                pacpInspection.UpStreamGradeToInvert = upstreamNode.OBJ_GradeToInvert;
            }

            if (ope != null)
            {
                pacpInspection.CertificateNumber = ope.OP_CertificateNo;
                pacpInspection.SurveyedBy = ope.OP_Key;
            }

            pacpInspection.PreCleaningCode = GetPreCleaningCode(inspection.INS_Cleaned, inspection.INS_Template_REF);
            pacpInspection.PreCleaningDate = inspection.INS_CleanedDate;
            pacpInspection.WeatherCode = inspection.INS_Weather;
            pacpInspection.FlowControlCode = inspection.INS_Drainage;
            pacpInspection.SurveyLength = inspection.INS_InspectedLength;
            // When the inspection direction has a value, it decides the final direction: 1 gives
            // "D" and any other number gives "U". When it has no value, the section flow direction
            // set above is kept.
            if (inspection.INS_InspectionDir != null)
                pacpInspection.SurveyDirectionCode = inspection.INS_InspectionDir == 1 ? "D" : "U";
            pacpInspection.AdditionalInfo = inspection.INS_Memo;
            pacpInspection.PressureValue = inspection.INS_Pressure;
            pacpInspection.SurveyReasonCode = inspection.INS_Purpose;
            pacpInspection.ReverseRecordNumber = inspection.INS_ReverseSetup;
            pacpInspection.SheetNumber = inspection.INS_SheetNumber;
            pacpInspection.InspectionDate = inspection.INS_StartDate;
            pacpInspection.InspectionTime = inspection.INS_StartTime;
            pacpInspection.MediaLabel = inspection.INS_VideoRef;

            pacpInspection.Project = job.JOB_Description;
            pacpInspection.WorkOrder = job.JOB_Number;
            pacpInspection.WorkOrderNumber = workOrder.WorkOrderNumber;
            // Stays null when no participant matches the inspection's customer reference.
            pacpInspection.Customer = participant?.P_Key;
            return pacpInspection;
        }

        /// <summary>
        /// Turns the cleaning state into a PACP letter by a table that depends on the inspection
        /// template. A null state, a template outside the two groups, or a value with no listed
        /// case gives null. For example, 1 gives "H" in both groups, but 0 gives "L" only in the
        /// first group.
        /// </summary>
        private string GetPreCleaningCode(int? cleaned, Guid? template)
        {
            if (cleaned == null)
                return null;

            // First template group: values 0 to 3 are mapped.
            if (template == Guid.Parse("BAF77BEE-01AB-42BE-A121-3FF47D32AA90") ||
                template == Guid.Parse("1DE0D100-37B3-4A5E-97DE-7B5C9A4FBF72"))
            {
                switch (cleaned)
                {
                    case 0:
                        return "L"; //None - Low pressure cleaning
                    case 1:
                        return "H"; //Partial - High pressure cleaning
                    case 2:
                        return "N"; //Done - Not cleaned
                    case 3:
                        return "X"; //Scheduled - Not rated
                }
            }
            // Second template group: values 1 to 5 are mapped, and 0 falls through to null.
            if (template == Guid.Parse("B111FEDC-EF3E-422D-B8FD-BE60381C3869") ||
                template == Guid.Parse("90343C5A-D0D5-442E-A684-86F652C69CAF"))
            {
                switch (cleaned)
                {
                    case 1:
                        return "H"; //Partial - Cleaned with high-pressure jetting
                    case 2:
                        return "L"; //Done - Cleaned with low-pressure jetting
                    case 3:
                        return "N"; //Scheduled - Not cleaned between laterals
                    case 4:
                        return "X"; //None - Not rated
                    case 5:
                        return "Z"; //Unknown - Unknown cleaning type
                }
            }

            return null;
        }
    }
}
