/*
 * Turns the parsed Gemini model into ValvaRia import entities. It builds one project, then manhole
 * nodes with their inspections, observations and media, then sections with their inspections,
 * observations, photos, jobs and operators. The project is added first because creating a node
 * without a project key takes the first project in the model. XML manholes are mapped before the
 * text-file section inspections, and both use model.Nodes, so a section whose FromPointNo or
 * ToPointNo equals a manhole name links to that manhole's node. Jobs, operators and nodes are
 * looked up by key before new ones are made, so a repeated key reuses one entity. Only the plain
 * "GEMINI" standard name is accepted here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Exchange.Gemini.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;


namespace TORLATIX.ValvaRia.DataExchange.Exchange.Gemini.ImportHandlers
{
    public class GeminiVxModelMappingHandler : VxModelMappingHandler
    {

        public DataExchangeImportConfig m_config { get; set; }
        /// <summary>
        /// Assigned in HandleRequestInternal before any mapping; GetOrCreateJob passes m_context to
        /// CreateProjectJob, so it must be set before the section loop.
        /// </summary>
        public DataExchangeContext m_context { get; set; }
        public GeminiVxModelMappingHandler(DataExchangeHandler successor) : base(successor)
        {
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            EnsureStandardIsValid(context, new[] { "GEMINI" });
            var model = context.GetStandardModel<GeminiStandardModel>();
            var valvariaModel = context.GetValvariaModel<ValvariaModelImport>();
            m_config = context.GetConfig<DataExchangeImportConfig>();
            m_context = context;
            var project = CreateProject(context);
            valvariaModel.Projects.Add(project);
            foreach (var nodeIData in model.GeminiXmlModel.Manholes)
            {
                NODINSP nodInsp = MapNodeInspection(valvariaModel, nodeIData);
                foreach (var observationData in nodeIData.Observations)
                {
                    MapNodeObservations(valvariaModel, observationData, nodInsp);
                }
            }
            foreach (var sectionInspectionData in model.SectionInspection)
            {
                // The job is resolved first because MapInspection takes its JOB_PK, and the
                // inspection's INS_PK then links its observations; the section and the inspection
                // enter the model only once mapping is done.
                var job = GetOrCreateJob(sectionInspectionData, valvariaModel);
                var section = MapSection(project, sectionInspectionData, valvariaModel);
                var inspection = MapInspection(section, job, sectionInspectionData, valvariaModel);
                MapObservations(sectionInspectionData.Observations, inspection.INS_PK, valvariaModel);
                valvariaModel.SectionInspections.Add(inspection);
                valvariaModel.Sections.Add(section);
            }
        }

        private NODINSP MapNodeInspection(ValvariaModelImport model, GeminiManholeInspection data, JOB job = null)
        {
            // Manholes with the same name share one node, and the node fields set below take the
            // values of the last such manhole.
            var node = GetOrCreateNode(data.Name, model);
            var inspection = CreateNodeInspection(node, model);
            if (job != null)
            inspection.INS_Job_FK = job.JOB_PK;
            inspection.INS_Catalog_REF = model.DefaultNodCatalogId;
            inspection.INS_Template_REF = model.DefaultNodTemplateId;
            // Start date and time are copied only when present; otherwise the new inspection keeps
            // what it already holds.
            if (data.InspectionStartDate != null)
                inspection.INS_StartDate = data.InspectionStartDate;
            if (data.InspectionStartTime != null)
                inspection.INS_StartTime = data.InspectionStartTime;
            inspection.INS_Memo = data.Remark;
            node.OBJ_DepthToInvert = data.DepthToInvert;
            node.OBJ_City = data.City;
            node.OBJ_Street = data.Street;
            node.OBJ_NodeType = data.NodeType;
            // A missing coordinate becomes 0: CoordX null and CoordY 12.5 give X = 0 and Y = 12.5.
            node.UpdateCoverPoint(point => new Point3D { X = (double)(data.CoordX ?? default(decimal)), Y = (double)(data.CoordY ?? default(decimal)), Z = (double)(data.CoordZ ?? default(decimal))});
            return inspection;
        }

        private void MapNodeObservations(ValvariaModelImport model, GeminiManholeObservation data, NODINSP inspection)
        {
            var nodeInspObservation = NODOBS.CreateNODOBS(Guid.NewGuid(), inspection.INS_PK);
            nodeInspObservation.OBS_Depth = data.Depth;
            nodeInspObservation.OBS_OpCode = data.OpCode;
            nodeInspObservation.OBS_Memo = data.Text;
            // Each non-empty media name becomes its own media row keyed to this observation's
            // OBS_PK, with one code per kind: PI1, PI2, SCA for the scan and CLI for the video.
            if (!string.IsNullOrEmpty(data.Photo1))
            {
                var photo1 = NODOBSMM.CreateNODOBSMM(Guid.NewGuid(), nodeInspObservation.OBS_PK, "PI1", data.Photo1);
                model.NodeObservationMedias.Add(photo1);
            }

            if (!string.IsNullOrEmpty(data.Photo2))
            {
                var photo1 = NODOBSMM.CreateNODOBSMM(Guid.NewGuid(), nodeInspObservation.OBS_PK, "PI2", data.Photo2);
                model.NodeObservationMedias.Add(photo1);
            }

            if (!string.IsNullOrEmpty(data.Scan))
            {
                var scanEx = NODOBSMM.CreateNODOBSMM(Guid.NewGuid(), nodeInspObservation.OBS_PK, "SCA", data.Scan);
                model.NodeObservationMedias.Add(scanEx);
            }

            if (!string.IsNullOrEmpty(data.Video))
            {
                var video = NODOBSMM.CreateNODOBSMM(Guid.NewGuid(), nodeInspObservation.OBS_PK, "CLI", data.Video);
                model.NodeObservationMedias.Add(video);
            }

            model.NodeObservations.Add(nodeInspObservation);
        }

        private void MapObservations(List<ObservationsData> observations, Guid inspectionPk, ValvariaModelImport model)
        {
            foreach (var observation in observations)
            {
                var dbObservation = SECOBS.CreateSECOBS(Guid.NewGuid(), inspectionPk);
                // The field names are the column names from the "Obs=" header of the text file,
                // such as Distance and ClockPosition.
                dbObservation.OBS_Distance = observation["Distance"].ToDecimal();
                dbObservation.OBS_OpCode = observation["Observation"];
                dbObservation.OBS_ClockPos1 = observation["ClockPosition"].ToInteger();
                dbObservation.OBS_RateValue = observation["Rank"].ToInteger();
                dbObservation.OBS_TimeCtr = observation["VideoPos"];
                dbObservation.OBS_Observation = observation["Comment"];
                MapMedia(model, observation, dbObservation.OBS_PK);

                model.SectionObservations.Add(dbObservation);
            }
        }

        private void MapMedia(ValvariaModelImport model, ObservationsData observation, Guid obsPk)
        {
            // Sections carry a single photo kind, so an observation without a Photo value gets no
            // media row.
            if (string.IsNullOrEmpty(observation["Photo"]))
            {
                return;
            }
            var newMedia = SECOBSMM.CreateSECOBSMM(Guid.NewGuid(), obsPk, "PI1", observation["Photo"]);
            model.SectionMedias.Add(newMedia);

        }

        private SECINSP MapInspection(SECTION section, JOB job, InspectionData sectionInspectionData, ValvariaModelImport model)
        {
            var inspection = SECINSP.CreateSECINSP(Guid.NewGuid(), section.OBJ_PK, "TVI");           
            inspection.INS_Job_FK = job.JOB_PK;
            inspection.INS_Purpose = sectionInspectionData["Purpose"];
            // The date text is converted with the format yyyy.MM.dd, e.g. 2020.03.15.
            inspection.INS_StartDate = sectionInspectionData["Date"].ToDateTimeSafeSql("yyyy.MM.dd");
            inspection.INS_Weather = sectionInspectionData["Weather"];
            inspection.INS_OrderNumber = sectionInspectionData["ArchiveRef"];
            inspection.INS_RateValue = sectionInspectionData["DamageScore"].ToDecimal();
            inspection.INS_Catalog_REF = model.DefaultSecCatalogId;
            inspection.INS_Template_REF = model.DefaultSecTemplateId;

            // Any non-empty PreWashed value other than "N" counts as cleaned: "Y" gives 1, "N"
            // gives 0, and an empty value leaves INS_Cleaned unset.
            if (!string.IsNullOrEmpty(sectionInspectionData["PreWashed"]))
            {
                inspection.INS_Cleaned = sectionInspectionData["PreWashed"] != "N" ? 1 : 0;
            }

            inspection.INS_Operator_REF = MapOperator(sectionInspectionData["Signature"], model);

            return inspection;
        }

        private SECTION MapSection(PROJECT project, InspectionData sectionInspectionData, ValvariaModelImport model)
        {
            var section = SECTION.CreateSECTION(Guid.NewGuid(), project.PRJ_PK, "SEC");
            section.OBJ_FlowDir = 1;
            section.OBJ_Key = sectionInspectionData["PipeID"];
            section.OBJ_Street = sectionInspectionData["Street"];
            section.OBJ_SectionType = sectionInspectionData["PipeFeature"];
            section.OBJ_Material = sectionInspectionData["Material"];
            section.OBJ_Size1 = sectionInspectionData["Dimension"].ToDecimal();
            section.OBJ_Size2 = sectionInspectionData["VerticalDim"].ToDecimal();
            section.OBJ_Length = sectionInspectionData["PipeLength"].ToDecimal();
            section.OBJ_Shape = sectionInspectionData["PipeForm"];
            section.OBJ_Memo = sectionInspectionData["Comment"];
            // An end node is linked only when its key is present and not blank, so the
            // GetOrCreateNode overload below never receives a null key.
            if (sectionInspectionData.Data.ContainsKey("FromPointNo") && !string.IsNullOrWhiteSpace(sectionInspectionData["FromPointNo"]))
            {
                section.OBJ_FromNode_REF = GetOrCreateNode(sectionInspectionData["FromPointNo"], model, project.PRJ_PK);

            }
            if (sectionInspectionData.Data.ContainsKey("ToPointNo") && !string.IsNullOrWhiteSpace(sectionInspectionData["ToPointNo"]))
            {
                section.OBJ_ToNode_REF = GetOrCreateNode(sectionInspectionData["ToPointNo"], model, project.PRJ_PK);
            }

            return section;
        }

        private Guid? MapOperator(string opName, ValvariaModelImport model)
        {
            if (string.IsNullOrEmpty(opName))
            {
                return null;
            }
            // Operators are matched by exact, case-sensitive key. A new operator stores the
            // signature as OP_Key, so later inspections with the same signature reuse it; an empty
            // signature leaves the inspection without an operator.
            var op = model.Operators.FirstOrDefault(f => f.OP_Key == opName);
            if (op != null)
            {
                return op.OP_PK;
            }

            op = OPERATOR.CreateOPERATOR(Guid.NewGuid(), "UKN", opName);
            op.OP_Key = opName;
            model.Operators.Add(op);
            return op.OP_PK;
        }

        private Guid? GetOrCreateNode(string key, ValvariaModelImport model, Guid projectPk)
        {
            // Returns only the node's key, which serves as a section end reference; the lookup is
            // case-sensitive.
            var node = model.Nodes.FirstOrDefault(f => key.Equals(f.OBJ_Key));
            if (node != null)
            {
                return node.OBJ_PK;
            }

            var newNode = NODE.CreateNODE(Guid.NewGuid(), projectPk, "NOD");
            newNode.OBJ_Key = key;
            model.Nodes.Add(newNode);
            return newNode.OBJ_PK;
        }

        private NODE GetOrCreateNode(string key, ValvariaModelImport model)
        {
            // A null key skips the lookup, so each call with null creates a fresh node with no
            // key.
            if (key != null)
            {
                var node = model.Nodes.FirstOrDefault(f => key.Equals(f.OBJ_Key));
                if (node != null)
                {
                    return node;
                }
            }

            // Relies on HandleRequestInternal having added the project already; First throws if
            // Projects is empty.
            var project = model.Projects.First();

            var newNode = NODE.CreateNODE(Guid.NewGuid(), project.PRJ_PK, "NOD");
            newNode.OBJ_Key = key;
            model.Nodes.Add(newNode);
            return newNode;
        }


        private JOB GetOrCreateJob(InspectionData sectionInspectionData, ValvariaModelImport model)
        {
            var jobKey = sectionInspectionData["Workorder"];
            // Jobs are grouped by Workorder, and an existing job keeps its number unless that
            // number is empty. Example: an inspection with Workorder W1 and no OrderID, then one
            // with W1 and OrderID 77, leave job W1 numbered 77.
            var job = model.Jobs.FirstOrDefault(f => f.JOB_Key == jobKey);
            if (job != null)
            {
                if (string.IsNullOrEmpty(job.JOB_Number))
                {
                    job.JOB_Number = sectionInspectionData["OrderID"];
                }
                return job;
            }

            job = CreateProjectJob(m_context);
            job.JOB_Key = jobKey;
            job.JOB_Number = sectionInspectionData["OrderID"];
            model.Jobs.Add(job);
            return job;
        }

        private NODINSP CreateNodeInspection(NODE node, ValvariaModelImport model)
        {
            // The inspection is added to model.NodeInspections here, so the caller only has to
            // fill its fields.
            var nodInsp = NODINSP.CreateNODINSP(Guid.NewGuid(), node.OBJ_PK, "TVI");
            nodInsp.INS_InspectedLength = 0;
            nodInsp.INS_SortOrder = 1;
            model.NodeInspections.Add(nodInsp);
            return nodInsp;
        }

    }
}
