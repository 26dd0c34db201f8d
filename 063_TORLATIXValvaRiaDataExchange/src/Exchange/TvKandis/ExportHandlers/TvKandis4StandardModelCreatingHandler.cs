/*
 * Builds a Kandis4StandardModel from the export model on the context. For each section inspection
 * it appends a project-information block, a section-survey block and one block per observation. It
 * then adds a survey block and observation blocks for each node inspection, connection blocks for
 * sections and for nodes, and a final end mark. Each content block created here is followed by a
 * BlockChange separator block. The lookup helpers read m_valvariaModel, which is assigned at the
 * start of each request, so they only work after that assignment.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Exchange.TvKandis.Entities;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.TvKandis.ExportHandlers
{
    /// <summary>
    /// This handler is going to create the Sequence for the kandis4.
    /// </summary>
    internal partial class TvKandis4StandardModelCreatingHandler : DataExchangeHandler
    {
        private DataExchangeExportConfig m_config;
        /// <summary>
        /// Source data for every lookup helper. It is replaced on each request.
        /// </summary>
        private ValvariaModelExport m_valvariaModel;

        public TvKandis4StandardModelCreatingHandler(DataExchangeHandler successor)
            : base(successor)
        {
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            // Validation against the INFONET standard runs before any config or model is read.
            EnsureStandardIsValid(context, new[] { "INFONET" });

            this.m_config = context.GetConfig<DataExchangeExportConfig>();
            this.m_valvariaModel = context.GetValvariaModel<ValvariaModelExport>();

            Kandis4StandardModel standardModel = new Kandis4StandardModel();

            // Passed by ref so that only the first section inspection's project block receives the
            // one-time entries.
            bool isStartBlockCreated = false;
            // Only the first job is used. When there is none the value is null, and GEM becomes
            // empty while KKAT and AK are left out.
            JOB job = this.m_valvariaModel.Jobs.FirstOrDefault();
            foreach (SECINSP secInsp in this.m_valvariaModel.SectionInspections)
            {
                // The per-inspection order (project, survey, observations) fixes the block order
                // in the output.
                CreateStartingBlock(standardModel, secInsp, job, ref isStartBlockCreated);
                CreateSectionSurveyBlock(standardModel, secInsp.SECTION, secInsp);
                CreateSectionObservationBlock(standardModel, secInsp);
            }

            foreach (var nodeInsp in this.m_valvariaModel.NodeInspections)
            {
                CreateManholeSurveyBlock(standardModel, nodeInsp);
                CreateManholeObservation(standardModel, nodeInsp);
            }

            foreach (var secInsp in this.m_valvariaModel.SectionInspections)
            {
                CreateSectionConnectionBlock(standardModel, secInsp);
            }

            foreach (var nodeInsp in this.m_valvariaModel.NodeInspections)
            {
                CreateManholeConnectionBlock(standardModel, nodeInsp);
            }

            CreateEndingBlock(standardModel);
            context.SetStandardModel(standardModel);
        }

        private void CreateManholeObservation(Kandis4StandardModel standardModel, NODINSP nodeInspection)
        {
            // Photo and video references come from the inspection, so every observation block of
            // one manhole repeats them.
            foreach (NODOBS nodeObservation in nodeInspection.NODOBS)
            {
                Block manholeObservationBlock = new Block(SequenceBlock.ManholeObservation);
                manholeObservationBlock.AddEntryCode("NF", nodeInspection.INS_PhotoRef);
                manholeObservationBlock.AddEntryCode("DOC", nodeInspection.INS_VideoRef);
                manholeObservationBlock.AddEntryCode("SK", nodeObservation.OBS_OpCode);
                manholeObservationBlock.AddEntryCode("VZ", nodeObservation.OBS_TimeCtr.SubstringSafe(0, 8));
                manholeObservationBlock.AddEntryCode("BME", nodeObservation.OBS_Memo);

                // Each observation block is followed by its own BlockChange separator.
                standardModel.AddBlockToSequence(manholeObservationBlock);
                CreateBlockChange(standardModel);
            }
        }

        private void CreateManholeSurveyBlock(Kandis4StandardModel standardModel, NODINSP nodeInspection)
        {
            Block manholeSurveyBlock = new Block(SequenceBlock.ManholeSurvey);
            NODE node = nodeInspection.NODE;

            manholeSurveyBlock.AddEntryCode("SNR", node.OBJ_Key);
            manholeSurveyBlock.AddEntryCode("SHU", node.OBJ_Map);
            manholeSurveyBlock.AddEntryCode("STR", node.OBJ_Street);
            manholeSurveyBlock.AddEntryCode("OT", node.OBJ_City);
            manholeSurveyBlock.AddEntryCode("RW", node.V_OBJ_Shape_WKT_X);
            manholeSurveyBlock.AddEntryCode("HW", node.V_OBJ_Shape_WKT_Y);
            manholeSurveyBlock.AddEntryCode("SA", GetNodeBuildingType(node.OBJ_Node_REF));
            manholeSurveyBlock.AddEntryCode("BJ", node.OBJ_ConstructionDate, false);
            manholeSurveyBlock.AddEntryCode("SH", node.V_OBJ_Shape_WKT_Z);
            // The height comes from the first node part linked to this node. When there is none,
            // the null value adds no DH entry.
            manholeSurveyBlock.AddEntryCode("DH", GetNodePartHeight(node.OBJ_PK));
            manholeSurveyBlock.AddEntryCode("ST", node.OBJ_DepthToInvert);
            manholeSurveyBlock.AddEntryCode("DM", node.OBJ_Size1);
            manholeSurveyBlock.AddEntryCode("SB", node.OBJ_Size2);
            manholeSurveyBlock.AddEntryCode("SM", node.OBJ_Material);
            manholeSurveyBlock.AddEntryCode("EIG", node.OBJ_Ownership);

            // An unknown or missing operator still writes UA, but as an empty string.
            manholeSurveyBlock.AddEntryCode("UA", GetOperatorName(nodeInspection.INS_Operator_REF));
            // The start and end times are written in the same day.month.year form as dates, so the
            // time of day does not appear.
            manholeSurveyBlock.AddEntryCode("UB", nodeInspection.INS_StartTime, true);
            manholeSurveyBlock.AddEntryCode("UE", nodeInspection.INS_EndTime, true);
            manholeSurveyBlock.AddEntryCode("WET", nodeInspection.INS_Weather);
            manholeSurveyBlock.AddEntryCode("VB", nodeInspection.INS_VideoMedia);
            manholeSurveyBlock.AddEntryCode("DOC", nodeInspection.INS_VideoRef);
            manholeSurveyBlock.AddEntryCode("BME", nodeInspection.INS_Memo);
            manholeSurveyBlock.AddEntryCode("BME", nodeInspection.INS_Memo);

            standardModel.AddBlockToSequence(manholeSurveyBlock);
            CreateBlockChange(standardModel);
        }

        private decimal? GetNodePartHeight(Guid nodeId)
        {
            // Matches on the part's node foreign key. The first match wins if several parts belong
            // to the node.
            NODPART nodeBuilding = this.m_valvariaModel.NodeParts.FirstOrDefault(f => f.NOP_Node_FK == nodeId);
            return nodeBuilding == null ? null : nodeBuilding.NOP_Height;
        }

        private string GetNodeBuildingType(Guid? noderef)
        {
            NODBLDG nodeBuilding = this.m_valvariaModel.NodeBuildings.FirstOrDefault(f => f.NOB_PK == noderef);
            // Returns an empty string rather than null when nothing matches, so SA is still
            // written, just empty.
            return nodeBuilding == null ? string.Empty : nodeBuilding.NOB_Type;
        }

        private void CreateSectionObservationBlock(Kandis4StandardModel standardModel, SECINSP sectionInspection)
        {
            foreach (SECOBS sectionObservation in sectionInspection.SECOBS)
            {
                Block sectionObservationBlock = new Block(SequenceBlock.SectionObservation);
                sectionObservationBlock.AddEntryCode("NF", sectionInspection.INS_PhotoRef);
                sectionObservationBlock.AddEntryCode("DOC", sectionInspection.INS_VideoRef);
                // Distance, op code and time counter come from the observation, while the photo
                // and video references come from the parent inspection.
                sectionObservationBlock.AddEntryCode("LSA", sectionObservation.OBS_Distance);
                sectionObservationBlock.AddEntryCode("SK", sectionObservation.OBS_OpCode);
                sectionObservationBlock.AddEntryCode("VZ", sectionObservation.OBS_TimeCtr.SubstringSafe(0, 8));
                sectionObservationBlock.AddEntryCode("BME", sectionObservation.OBS_Memo.SubstringSafe(0, 75));

                standardModel.AddBlockToSequence(sectionObservationBlock);
                CreateBlockChange(standardModel);
            }
        }

        private void CreateSectionSurveyBlock(Kandis4StandardModel standardModel, SECTION section, SECINSP sectionInspection)
        {
            Block baseInformationBlock = new Block(SequenceBlock.SectionSurvey);
            baseInformationBlock.AddEntryCode("STR", section.OBJ_StreetKey);
            baseInformationBlock.AddEntryCode("OT", section.OBJ_CityKey);
            // The from-node and to-node references are resolved to node keys through GetNodeKey.
            // An unresolved reference writes an empty ANF or END.
            baseInformationBlock.AddEntryCode("ANF", GetNodeKey(section.OBJ_FromNode_REF));
            baseInformationBlock.AddEntryCode("END", GetNodeKey(section.OBJ_ToNode_REF));
            baseInformationBlock.AddEntryCode("HAS", section.OBJ_FromMap);
            baseInformationBlock.AddEntryCode("HES", section.OBJ_ToMap);
            baseInformationBlock.AddEntryCode("KSA", section.OBJ_Drainage);
            baseInformationBlock.AddEntryCode("KSN", section.OBJ_Usage);
            baseInformationBlock.AddEntryCode("NR", section.OBJ_Group);
            baseInformationBlock.AddEntryCode("KN", section.OBJ_Spare2);

            baseInformationBlock.AddEntryCode("HN", section.OBJ_Key);
            baseInformationBlock.AddEntryCode("FL", GetInspectionDirection(sectionInspection.INS_InspectionDir));
            baseInformationBlock.AddEntryCode("UB", sectionInspection.INS_StartTime, true);
            baseInformationBlock.AddEntryCode("UE", sectionInspection.INS_EndTime, true);
            baseInformationBlock.AddEntryCode("HL", section.OBJ_Length);
            baseInformationBlock.AddEntryCode("RO", section.OBJ_PipeLength);
            baseInformationBlock.AddEntryCode("BL", section.OBJ_Spare3);
            baseInformationBlock.AddEntryCode("PF", section.OBJ_Shape);
            baseInformationBlock.AddEntryCode("PH", section.OBJ_Size1);
            baseInformationBlock.AddEntryCode("PB", section.OBJ_Size2);
            baseInformationBlock.AddEntryCode("RM", section.OBJ_Material);
            baseInformationBlock.AddEntryCode("IS", section.OBJ_Protection);
            baseInformationBlock.AddEntryCode("LAG", section.OBJ_Locality);
            baseInformationBlock.AddEntryCode("BJ", section.OBJ_ConstructionDate, false);
            baseInformationBlock.AddEntryCode("WSZ", section.OBJ_ProtectionArea);
            baseInformationBlock.AddEntryCode("UG", section.OBJ_FloodArea);
            baseInformationBlock.AddEntryCode("AM", section.OBJ_Spare4);
            baseInformationBlock.AddEntryCode("EB", section.OBJ_Catchment);
            baseInformationBlock.AddEntryCode("SHA", section.OBJ_FromNodeDepth);
            baseInformationBlock.AddEntryCode("SHE", section.OBJ_ToNodeDepth);
            baseInformationBlock.AddEntryCode("KA", section.OBJ_AssetNumber);
            baseInformationBlock.AddEntryCode("PW", section.OBJ_Spare1);
            baseInformationBlock.AddEntryCode("EIG", section.OBJ_Ownership);

            baseInformationBlock.AddEntryCode("UA", sectionInspection.INS_Method);
            baseInformationBlock.AddEntryCode("WET", sectionInspection.INS_Weather);
            baseInformationBlock.AddEntryCode("UL", sectionInspection.INS_InspectedLength);
            baseInformationBlock.AddEntryCode("VB", sectionInspection.INS_VideoMedia);
            // DOC is written with an empty value here instead of the inspection's video reference.
            baseInformationBlock.AddEntryCode("DOC", "");

            standardModel.AddBlockToSequence(baseInformationBlock);
            CreateBlockChange(standardModel);
        }

        private string GetInspectionDirection(int? insInspectionDir)
        {
            if (!insInspectionDir.HasValue)
            {
                return string.Empty;
            }

            // 2 maps to "gagen" and any other set value maps to "in", for example 1 gives "in".
            // Null was already handled above.
            return insInspectionDir.GetValueOrDefault() == 2 ? "gagen" : "in";
        }

        private string GetNodeKey(Guid? nodePk)
        {
            // A null reference equals no node's key, so it falls through to the empty string.
            NODE node = this.m_valvariaModel.Nodes.FirstOrDefault(f => f.OBJ_PK == nodePk);

            // A node with a null or empty key also yields an empty string, so the caller never
            // receives null.
            if (node != null && !string.IsNullOrEmpty(node.OBJ_Key))
            {
                return node.OBJ_Key;
            }

            return string.Empty;
        }

        private LOCATION GetLocation(Guid? locationPk)
        {
            // Returning null early skips the lookup when there is no reference.
            if (!locationPk.HasValue)
            {
                return null;
            }

            return this.m_valvariaModel.Locations.FirstOrDefault(f => f.LOC_PK == locationPk);
        }

        private void CreateStartingBlock(
            Kandis4StandardModel standardModel,
            SECINSP sectionInspection,
            JOB job,
            ref bool isStartBlockCreated)
        {
            Block projectInformationBlock = new Block(SequenceBlock.ProjectInformation);
            // VERS is a fixed value written into every project-information block.
            projectInformationBlock.AddEntryCode("VERS", "TVKAN4.0");
            projectInformationBlock.AddEntryCode("GEM", GetJobLocationComunityKey(job));
            projectInformationBlock.AddEntryCode("UD", sectionInspection.INS_StartDate, false);
            projectInformationBlock.AddEntryCode("UN", sectionInspection.INS_Key);
            // KKAT is added only when the job has a non-empty JOB_DefStandard; otherwise the key
            // is absent rather than empty.
            if (job != null && !string.IsNullOrEmpty(job.JOB_DefStandard))
            {
                projectInformationBlock.AddEntryCode("KKAT", job.JOB_DefStandard);
            }

            // The first section inspection's block also carries operator, observer, equipment, job
            // key, project location and project key. Later project blocks hold only VERS, GEM, UD,
            // UN and KKAT.
            if (!isStartBlockCreated)
            {
                isStartBlockCreated = true; // only once!
                projectInformationBlock.AddEntryCode("UF", GetOperatorName(sectionInspection.INS_Operator_REF));
                // AG is written with an empty value.
                projectInformationBlock.AddEntryCode("AG", "");
                projectInformationBlock.AddEntryCode("NU", sectionInspection.INS_Observer);
                projectInformationBlock.AddEntryCode("UZ", GetEquipmentName(sectionInspection.INS_Equipment_REF));

                if (job != null && !string.IsNullOrEmpty(job.JOB_Key))
                {
                    projectInformationBlock.AddEntryCode("AK", job.JOB_Key);
                }

                projectInformationBlock.AddEntryCode("LAGE", GetProjectLocation());
                projectInformationBlock.AddEntryCode("PRO", GetProjectKey());
            }

            // A project-information block is appended for every section inspection, not only the
            // first.
            standardModel.AddBlockToSequence(projectInformationBlock);
            CreateBlockChange(standardModel);
        }

        private void CreateEndingBlock(Kandis4StandardModel standardModel)
        {
            // The end mark carries no entries and is not followed by a BlockChange.
            standardModel.AddBlockToSequence(new Block(SequenceBlock.ProjectEndMark));
        }

        private void CreateBlockChange(Kandis4StandardModel standardModel)
        {
            // An entry-less block used as a separator after each content block.
            standardModel.AddBlockToSequence(new Block(SequenceBlock.BlockChange));
        }

        private string GetProjectKey()
        {
            // Uses the first project only. A missing project or empty key gives an empty string.
            var project = this.m_valvariaModel.Projects.FirstOrDefault();
            if (project == null || string.IsNullOrEmpty(project.PRJ_Key))
            {
                return string.Empty;
            }

            return project.PRJ_Key;
        }

        private string GetProjectLocation()
        {
            var project = this.m_valvariaModel.Projects.FirstOrDefault();
            // Checking HasValue here means GetLocation's null guard is never the reason for an
            // empty result.
            if (project == null || !project.PRJ_Location_REF.HasValue)
            {
                return string.Empty;
            }

            LOCATION location = GetLocation(project.PRJ_Location_REF);
            if (location == null)
            {
                return string.Empty;
            }

            // The location's key is returned as stored, so it may be null if the location has
            // none.
            return location.LOC_Key;
        }

        private string GetEquipmentName(Guid? insEquipmentRef)
        {
            if (!insEquipmentRef.HasValue)
            {
                return string.Empty;
            }

            // Reading .Value is safe here because the HasValue check above returned early
            // otherwise.
            EQUIPMENT equipment = this.m_valvariaModel.Equipments.FirstOrDefault(f => f.EQ_PK == insEquipmentRef.Value);

            if (equipment == null)
            {
                return string.Empty;
            }

            // Returns the equipment's key as its name. Missing references and unknown equipment
            // both give an empty string.
            return equipment.EQ_Key;
        }

        private string GetOperatorName(Guid? insOperatorRef)
        {
            if (!insOperatorRef.HasValue)
            {
                return string.Empty;
            }

            OPERATOR user = this.m_valvariaModel.Operators.FirstOrDefault(f => f.OP_PK == insOperatorRef.Value);

            if (user == null)
            {
                return string.Empty;
            }

            // OP_Name1 is used as the operator's name. Missing references and unknown operators
            // give an empty string.
            return user.OP_Name1;
        }

        private string GetJobLocationComunityKey(JOB job)
        {
            if (job == null || !job.JOB_Location_REF.HasValue)
            {
                return string.Empty;
            }

            // Looks up the job's location directly rather than through GetLocation and returns its
            // community key for the GEM entry.
            LOCATION location = this.m_valvariaModel.Locations.FirstOrDefault(f => f.LOC_PK == job.JOB_Location_REF);
            if (location == null)
            {
                return string.Empty;
            }

            return location.LOC_CommunityKey;
        }
    }
}
