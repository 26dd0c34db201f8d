/*
 * Converts the Valvaria export model into the Infonet standard model and stores it in the context
 * for later handlers. Each inspection not marked deleted yields one section record, and each
 * non-deleted observation of it yields one observation record in a single flat list. The job
 * number, project name and contractor are looked up once and copied onto every section. Sections
 * are then filled with statistics, upstream and downstream node data and the operator key from the
 * model's shared collections. Direction value 1 maps to "D"; any other value, including null, maps
 * to "U".
 */
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Extensions;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Exchange.Infonet.Entities;
using TORLATIX.ValvaRia.DataExchange.Exchange.Infonet.Infrastructure;
using System.IO;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.Infonet.ExportHandlers
{
    internal class InfonetModelCreatingHandler : DataExchangeHandler
    {
        #region Constants

        private const string InfonetInspectiondirDownstream = "D";
        private const string InfonetInspectiondirUpstream = "U";
        /// <summary>
        /// INS_InspectionDir is compared with this value for Setup, MeasureFrom and the surveyed
        /// distances.
        /// </summary>
        private const int ValvariaInspectionDirectionWithTheFlow = 1;
        /// <summary>
        /// PreCleaned gets this only when INS_Cleaned is 1, and an empty string otherwise.
        /// </summary>
        private const string InfonetPrecleanedTrueValue = "Y";

        #endregion

        /// <summary>
        /// Set on each request and read by the lookup helpers for operators, nodes, jobs, projects
        /// and participants.
        /// </summary>
        private ValvariaModelExport m_model;
        private DataExchangeExportConfigInfonet m_config;

        public InfonetModelCreatingHandler(DataExchangeHandler successor)
            : base(successor)
        {
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            EnsureStandardIsValid(context, "INFONET");

            m_config = context.GetConfig<DataExchangeExportConfigInfonet>();

            m_model = context.GetValvariaModel<ValvariaModelExport>();

            var standardModel = new InfonetStandardModel();

            // These come from the first job and project only and are the same for every section,
            // so they are computed once before the loop.
            var jobNumber = GetJobNumber();
            var projectName = GetProjectName();
            var contractorName = GetContractorName();

            // An inspection counts as live only when INS_Deleted is null. Because observations are
            // built inside this loop, a deleted inspection's observations are skipped too.
            foreach (var inspection in m_model.SectionInspections.Where(x => x.INS_Deleted == null))
            {
                var section = CreateSectionInfonetStandardModel(inspection);

                section.JobNumber = jobNumber;
                section.ProjectName = projectName;
                section.Contractor = contractorName;

                standardModel.Sections.Add(section);

                // Observations keep the inspection order. Their SurveyId comes from the same
                // OBJ_SortOrder as the section's SurveyId, which links each one back to its
                // section.
                CreateObservationsStandardModel(inspection, standardModel);
            }

            context.SetStandardModel(standardModel);
        }

        #region Private method(s)

        private void CreateObservationsStandardModel(SECINSP inspection, InfonetStandardModel standardModel)
        {
            foreach (var observation in inspection.SECOBS.Where(x => x.OBS_Deleted == null))
            {
                // MeasureFrom uses the same direction rule as the section's Setup, so each
                // observation carries its inspection's U or D.
                var observationInfonetStandardModel = new ObservationInfonet
                {
                    RelDistFrom = observation.OBS_Distance,
                    Continuity = observation.OBS_CD_Code1,
                    Condition = observation.OBS_OpCode,
                    MeasureFrom = inspection.INS_InspectionDir == ValvariaInspectionDirectionWithTheFlow
                        ? InfonetInspectiondirDownstream
                        : InfonetInspectiondirUpstream,
                    Remarks = observation.OBS_Memo
                };

                if (observation.OBS_ClockPos1 != null)
                {
                    observationInfonetStandardModel.PositionFrom = observation.OBS_ClockPos1;
                }

                if (observation.OBS_ClockPos2 != null)
                {
                    observationInfonetStandardModel.PositionTo = observation.OBS_ClockPos2;
                }

                // ObsId and SurveyId are non-nullable here, so a missing sort order leaves them at
                // 0.
                if (observation.OBS_SortOrder != null)
                {
                    observationInfonetStandardModel.ObsId = observation.OBS_SortOrder.Value;
                }

                if (inspection.SECTION.OBJ_SortOrder != null)
                {
                    observationInfonetStandardModel.SurveyId = inspection.SECTION.OBJ_SortOrder.Value;
                }

                // In WithoutPath mode the media entries are never read, so those observations have
                // no photo number or name.
                if (m_config.ExportingMediaFilesType != ExportingMediaFilesType.WithoutPath)
                {
                    // Only the first media entry of type "PI1" is used; any other entries of the
                    // observation are ignored.
                    var photoMediaModParentheses = observation.SECOBSMM.FirstOrDefault(f => f.OMM_Type == "PI1");

                    if (photoMediaModParentheses != null)
                    {
                        observationInfonetStandardModel.PhotoNumber = photoMediaModParentheses.OMM_FileNo;
                        // A stored folder is joined with the name, for example "C:\p" and "a.jpg"
                        // give "C:\p\a.jpg". This combined string is what the renaming handler
                        // resolves and matches against renaming sources.
                        observationInfonetStandardModel.PhotoFileName = string.IsNullOrEmpty(photoMediaModParentheses.OMM_FilePath)
                            ? photoMediaModParentheses.OMM_FileName
                            : Path.Combine(photoMediaModParentheses.OMM_FilePath, photoMediaModParentheses.OMM_FileName);
                    }
                }

                standardModel.Observations.Add(observationInfonetStandardModel);
            }
        }

        private SectionInfonet CreateSectionInfonetStandardModel(SECINSP inspection)
        {
            var section = inspection.SECTION;

            // The surveyed length goes to one side by direction. Example: direction 1 with length
            // 42.5 gives UsSurveyedDistance 0 and DsSurveyedDistance 42.5; any other direction
            // gives Us 42.5 and Ds 0.
            var sectionInfonet = new SectionInfonet
            {
                SurveyId = section.OBJ_SortOrder,
                PipeAssetNo = section.OBJ_Key,
                Material = section.OBJ_Material,
                Diameter = section.OBJ_Size2,
                LineLength = section.OBJ_Length,
                Criticality = inspection.INS_Priority,
                DateStarted = inspection.INS_StartDate,
                TimeStatus = string.Empty,

                Setup = inspection.INS_InspectionDir == ValvariaInspectionDirectionWithTheFlow
                    ? InfonetInspectiondirDownstream
                    : InfonetInspectiondirUpstream,

                PreCleaned = inspection.INS_Cleaned != null && inspection.INS_Cleaned == 1 ? InfonetPrecleanedTrueValue : string.Empty,
                CompStatus = inspection.INS_State,
                Comments = inspection.INS_Memo,
                PipeStatus = inspection.INS_Operating,
                DiaHeight = section.OBJ_Size1,
                VideoRecorderNo = inspection.INS_VideoMedia,
                Drawing = inspection.INS_PhotoRef,
                ContractNo = inspection.INS_ContractNumber,
                LineNo = section.OBJ_ConnectionName,
                Weather = inspection.INS_Weather,

                UsSurveyedDistance = inspection.INS_InspectionDir == ValvariaInspectionDirectionWithTheFlow
                    ? 0m
                    : inspection.INS_InspectedLength,

                DsSurveyedDistance = inspection.INS_InspectionDir == ValvariaInspectionDirectionWithTheFlow
                    ? inspection.INS_InspectedLength
                    : 0m,

                JointSpacing = section.OBJ_PipeLength,
                Use = section.OBJ_Usage,
                Shape = section.OBJ_Shape
            };

            if (inspection.INS_StartTime != null)
            {
                sectionInfonet.TimeStarted = inspection.INS_StartTime;
            }

            FillSectionStatPart(inspection, sectionInfonet);

            FillFromNodePart(section, sectionInfonet);

            FillToNodePart(section, sectionInfonet);

            FillOperatorPart(inspection, sectionInfonet);

            return sectionInfonet;
        }

        /// <summary>
        /// SurveyedBy stays unset when the inspection has no operator reference or no operator with
        /// that key exists.
        /// </summary>
        private void FillOperatorPart(SECINSP inspection, SectionInfonet sectionInfonet)
        {
            if (inspection.INS_Operator_REF == null)
            {
                return;
            }

            var operatorEF = m_model.Operators.FirstOrDefault(f => f.OP_PK == inspection.INS_Operator_REF);

            if (operatorEF != null)
            {
                sectionInfonet.SurveyedBy = operatorEF.OP_Key;
            }
        }

        /// <summary>
        /// Structural grades come from the first live "STR" statistic and service grades from the
        /// first live "OPE" one. Only the service part has a total, and a missing statistic leaves
        /// its fields at their defaults.
        /// </summary>
        private static void FillSectionStatPart(SECINSP inspection, SectionInfonet sectionInfonet)
        {
            var obsOfNatureOfDefects = inspection.SECSTAT.FirstOrDefault(f => f.STA_Type == "STR" && f.STA_Deleted == null);

            if (obsOfNatureOfDefects != null)
            {
                sectionInfonet.StrPeakGrade = obsOfNatureOfDefects.STA_PeakScore;
                sectionInfonet.StrMeanGrade = obsOfNatureOfDefects.STA_MeanScore;
                sectionInfonet.StrNoDef = obsOfNatureOfDefects.STA_DefectCount;
            }

            var obsOfCalc = inspection.SECSTAT.FirstOrDefault(f => f.STA_Type == "OPE" && f.STA_Deleted == null);

            if (obsOfCalc != null)
            {
                sectionInfonet.SerPeakGrade = obsOfCalc.STA_PeakScore;
                sectionInfonet.SerMean = obsOfCalc.STA_MeanScore;
                sectionInfonet.SerTotal = obsOfCalc.STA_TotalScore;
                sectionInfonet.SerNoDef = obsOfCalc.STA_DefectCount;
            }
        }

        /// <summary>
        /// The node must match the section's to-node reference and not be deleted; otherwise the
        /// downstream fields stay unset.
        /// </summary>
        private void FillToNodePart(SECTION section, SectionInfonet sectionInfonet)
        {
            var downstreamNode = m_model.Nodes.FirstOrDefault(f => f.OBJ_PK == section.OBJ_ToNode_REF && f.OBJ_Deleted == null);

            if (downstreamNode != null)
            {
                sectionInfonet.DsNode = downstreamNode.OBJ_Key;
                sectionInfonet.DownNodeType = downstreamNode.OBJ_NodeType;
                sectionInfonet.DownDepth = downstreamNode.OBJ_DepthToInvert;
                sectionInfonet.DownStreetNum = downstreamNode.OBJ_StreetKey;
                sectionInfonet.DownLocation = downstreamNode.OBJ_Street;
            }
        }

        /// <summary>
        /// Same rule as FillToNodePart, using the from-node reference and the upstream fields.
        /// </summary>
        private void FillFromNodePart(SECTION section, SectionInfonet sectionInfonet)
        {
            var upstreamNode = m_model.Nodes.FirstOrDefault(f => f.OBJ_PK == section.OBJ_FromNode_REF && f.OBJ_Deleted == null);

            if (upstreamNode != null)
            {
                sectionInfonet.UsNode = upstreamNode.OBJ_Key;
                sectionInfonet.UpNodeType = upstreamNode.OBJ_NodeType;
                sectionInfonet.UpDepth = upstreamNode.OBJ_DepthToInvert;
                sectionInfonet.UpStreetNum = upstreamNode.OBJ_StreetKey;
                sectionInfonet.UpLocation = upstreamNode.OBJ_Street;
            }
        }

        /// <summary>
        /// Returns an empty string, never null, when there is no project or its key is null or
        /// empty.
        /// </summary>
        private string GetProjectName()
        {
            var project = m_model.Projects.FirstOrDefault();

            if (project == null || string.IsNullOrEmpty(project.PRJ_Key))
            {
                return string.Empty;
            }

            return project.PRJ_Key;
        }

        /// <summary>
        /// Unlike GetProjectName, a null JOB_Key is returned unchanged; an empty string comes back
        /// only when no job exists.
        /// </summary>
        private string GetJobNumber()
        {
            var job = m_model.Jobs.FirstOrDefault();

            if (job == null)
            {
                return string.Empty;
            }

            return job.JOB_Key;
        }

        /// <summary>
        /// The contractor is the participant referenced by the first "CON" entry of the first job.
        /// Any missing link gives an empty string, but a found participant's P_Name1 is returned
        /// even if it is null.
        /// </summary>
        private string GetContractorName()
        {
            var job = m_model.Jobs.FirstOrDefault();

            if (job != null && job.JOBPX != null)
            {
                var contractor = job.JOBPX.FirstOrDefault(f => f.JPX_Type == "CON");

                if (contractor != null && contractor.JPX_Participant_REF != null)
                {
                    var participant = m_model.Participants.FirstOrDefault(f => f.P_PK == contractor.JPX_Participant_REF.Value);

                    if (participant == null)
                    {
                        return string.Empty;
                    }

                    return participant.P_Name1;
                }
            }

            return string.Empty;
        }

        #endregion
    }
}
