/*
 * Turns a parsed MACP manhole inspection model into a Valvaria import model, and runs only when
 * the context's file standard contains "macp". CreateProject adds one project. It then builds the
 * jobs before the nodes, because GetJob later looks up each inspection's job among the jobs
 * already added. For each inspection, MapNodes creates a node and an inspection record, then
 * attaches the operator, connections as node entries, ten fixed node parts, observations and their
 * media, and inspection-level documents. Each child record links to its parent through a Guid key
 * generated at creation time. Lookups such as the first observation of an inspection or an
 * existing operator read the shared vxModel collections, so these depend on what earlier steps
 * have already added.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Common.BRAREZA;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using TORLATIX.ValvaRia.Template;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v7.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v7.Import
{
    /// <summary>
    /// MACP-specific mapping step in the handler chain; the successor passed to the constructor
    /// goes straight to the base class.
    /// </summary>
    public class MACP7VxModelMappingHandler : VxModelMappingHandler
    {
        public MACP7VxModelMappingHandler(DataExchangeHandler successor) : base(successor)
        {

        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            // Only MACP files are handled here. Any other standard returns at once and leaves the
            // Valvaria model untouched.
            if (!context.FileStandard.ContainsCaseLess("macp"))
            {
                return;
            }

            // The standard model must already be in the context, placed there by an earlier step
            // of the chain.
            var standardModel = context.GetStandardModel<MACP7Model>();
            // A Valvaria model left in the context by an earlier handler is extended rather than
            // replaced; a fresh ValvariaModelImport is only created when none exists.
            var vxModel = context.GetValvariaModel<ValvariaModelImport>() ?? new ValvariaModelImport();

            CreateProject(standardModel, vxModel, context);

            // Storing the model back makes a newly created instance visible to later handlers; for
            // a reused instance it sets the same object again.
            context.SetValvariaModel(vxModel);
        }

        /// <summary>
        /// Builds one project for the whole file, then the jobs, then the nodes. The order matters:
        /// MapNodes resolves each inspection's job through GetJob, which only finds jobs that
        /// MapJobs has already added.
        /// </summary>
        private void CreateProject(MACP7Model standardModel, ValvariaModelImport vxModel, DataExchangeContext context)
        {
            // The base helper creates the project entity; its key is then replaced by the project
            // name from the import configuration.
            var sourceProject = CreateProject(context);

            sourceProject.PRJ_Key = context.GetConfig<DataExchangeImportConfig>().ProjectName;

            vxModel.Projects.Add(sourceProject);

            MapJobs(standardModel, vxModel, context);
            // Every node created for this file is tied to this single project through its primary
            // key.
            MapNodes(standardModel, vxModel, sourceProject.PRJ_PK);
        }

        /// <summary>
        /// Finds the first job in vxModel.Jobs whose number and description equal the inspection's
        /// trimmed WorkOrder and Project. Null on both sides compares equal, so an inspection with
        /// no work order matches a job whose JOB_Number is null. MapJobs creates one job per
        /// distinct trimmed pair, so it must run before this lookup.
        /// </summary>
        private JOB GetJob(MacpInspection macpInspection, ValvariaModelImport vxModel)
        {
            return vxModel.Jobs.FirstOrDefault(t => t.JOB_Number == macpInspection.WorkOrder?.Trim() && t.JOB_Description == macpInspection.Project?.Trim());
        }

        /// <summary>
        /// Adds a default project job first, then one "TVI" job for each distinct combination of
        /// trimmed WorkOrder and trimmed Project across all inspections.
        /// </summary>
        private void MapJobs(MACP7Model standardModel, ValvariaModelImport vxModel, DataExchangeContext context)
        {
            var defaultJob = CreateProjectJob(context, 0);

            vxModel.Jobs.Add(defaultJob);

            // Grouping is on the trimmed values. A null WorkOrder and a blank one that trims to ""
            // therefore form separate groups and separate jobs, even though both end up with the
            // same "-" placeholder in JOB_Key.
            foreach (var group in standardModel.Inspections.GroupBy(x => new { WorkOrder = x.WorkOrder?.Trim(), Project = x.Project?.Trim() }))
            {
                var jobNo = group.Key.WorkOrder;
                var projName = group.Key.Project;
                var jobEntity = JOB.CreateJOB(Guid.NewGuid(), "TVI");

                // Number and description get the trimmed values before any placeholder is applied,
                // so GetJob can still match them against the inspection's raw trimmed fields.
                jobEntity.JOB_Description = projName;
                jobEntity.JOB_Number = jobNo;
                // The "-" placeholder is used only to build the key. For example, WorkOrder "WO12"
                // with a null Project gives JOB_Key "WO12 -", and both empty gives "- -".
                jobNo = string.IsNullOrEmpty(jobNo) ? "-" : jobNo;
                projName = string.IsNullOrEmpty(projName) ? "-" : projName;

                jobEntity.JOB_Key = $"{jobNo} {projName}".Trim();

                vxModel.Jobs.Add(jobEntity);
            }
        }

        /// <summary>
        /// Processes inspections one at a time in source order. CreateInspection already adds the
        /// observations and media to vxModel, while the node and the inspection record themselves
        /// are added only at the end of each pass. Each inspection gets its own new node; nodes are
        /// not merged by manhole number.
        /// </summary>
        private void MapNodes(MACP7Model standardModel, ValvariaModelImport vxModel, Guid project)
        {
            foreach (var macpInspection in standardModel.Inspections)
            {
                // This lookup yields null only if no job matches, but MapJobs has created a job
                // for every trimmed WorkOrder/Project pair present.
                var job = GetJob(macpInspection, vxModel);
                var node = CreateNode(macpInspection, project);
                var inspection = CreateInspection(macpInspection, node, job, standardModel, vxModel);

                // Operator, node entries and node parts are attached after the inspection exists,
                // because they need its record or the node's OBJ_PK.
                AssignOperator(macpInspection, inspection, vxModel);
                AssignNodeEntry(macpInspection, node, standardModel, vxModel);
                AssignNodPart(macpInspection, node, vxModel);

                vxModel.Nodes.Add(node);
                vxModel.NodeInspections.Add(inspection);
            }
        }

        /// <summary>
        /// Always adds ten parts for every inspection, with types ACC, BEN, CHA, CHN, COV, INS,
        /// FRA, SHA, TAP and TOP. Parts are added even when the source fields are empty. Each part
        /// gets a new primary key, points to the node, and uses the inspection id as its key. Some
        /// source fields, such as the frame and insert conditions and the frame dimensions, are
        /// written both to the cover part and to their own INS and FRA parts.
        /// </summary>
        private void AssignNodPart(MacpInspection macpInspection, NODE node, ValvariaModelImport vxModel)
        {
            // Access Hole
            vxModel.NodeParts.Add(new NODPART
            {
                NOP_PK = Guid.NewGuid(),
                NOP_Node_FK = node.OBJ_PK,
                NOP_Key = macpInspection.InspectionId.ToString(),
                NOP_Type = "ACC",
                NOP_Material = macpInspection.StepMaterial,
                NOP_Steps = macpInspection.StepNumber,
                NOP_StepsMaterial = macpInspection.StepMaterial
            });

            // Bench
            vxModel.NodeParts.Add(new NODPART
            {
                NOP_PK = Guid.NewGuid(),
                NOP_Node_FK = node.OBJ_PK,
                NOP_Key = macpInspection.InspectionId.ToString(),
                NOP_Type = "BEN",
                NOP_Material = macpInspection.BenchMaterial,
                NOP_BenchPresent = macpInspection.BenchPresent,
                NOP_Condition = ImportConverter.MapConditionToValue(macpInspection.BenchCondition),
                NOP_Lining = macpInspection.BenchLining
            });

            // Wall
            vxModel.NodeParts.Add(new NODPART
            {
                NOP_PK = Guid.NewGuid(),
                NOP_Node_FK = node.OBJ_PK,
                NOP_Key = macpInspection.InspectionId.ToString(),
                NOP_Type = "CHA",
                NOP_Size1 = macpInspection.WallDiam,
                NOP_Size2 = macpInspection.WallBySize,
                NOP_Material = macpInspection.WallMaterial,
                NOP_DepthTo = macpInspection.WallDepth.ToDecimal(),
                NOP_Lining = macpInspection.WallLiningInterior,
                NOP_Lining2 = macpInspection.WallLiningExterior,
                NOP_Condition = ImportConverter.MapConditionToValue(macpInspection.WallCondition)
            });

            // Channel
            vxModel.NodeParts.Add(new NODPART
            {
                NOP_PK = Guid.NewGuid(),
                NOP_Node_FK = node.OBJ_PK,
                NOP_Key = macpInspection.InspectionId.ToString(),
                NOP_Type = "CHN",
                NOP_Material = macpInspection.ChannelMaterial,
                NOP_ChannelInstalled = macpInspection.ChannelInstalled,
                NOP_Exposures = GetChannelExposure(macpInspection.ChannelExposure),
                NOP_Condition = ImportConverter.MapConditionToValue(macpInspection.ChannelCondition),
                NOP_InsertType = macpInspection.ChannelType
            });

            // Cover
            vxModel.NodeParts.Add(new NODPART
            {
                NOP_PK = Guid.NewGuid(),
                NOP_Node_FK = node.OBJ_PK,
                NOP_Key = macpInspection.InspectionId.ToString(),
                NOP_Type = "COV",
                NOP_Shape = macpInspection.CoverShape,
                NOP_Size1 = macpInspection.CoverSize.ToDecimal(),
                NOP_Size2 = macpInspection.CoverSizeWidth.ToDecimal(),
                NOP_Material = macpInspection.CoverMaterial,
                NOP_CenterCoverSize = macpInspection.CenterCoverSize.ToDecimal(),
                V_NOP_CoverTypeSolid = macpInspection.CoverTypeSolid,
                V_NOP_CoverTypeVented = macpInspection.CoverTypeVented,
                V_NOP_CoverTypeGasketed = macpInspection.CoverTypeGasketed,
                V_NOP_CoverTypeBolted = macpInspection.CoverTypeBolted,
                V_NOP_CoverTypeInnerCover = macpInspection.CoverTypeInnerCover,
                V_NOP_CoverTypeLocking = macpInspection.CoverTypeLocking,
                V_NOP_CoverTypeHatchSingle = macpInspection.CoverTypeHatchSingle,
                V_NOP_CoverTypeHatchDouble = macpInspection.CoverTypeHatchDouble,
                V_NOP_CoverTypeLamphole = macpInspection.CoverTypeLamphole,
                V_NOP_CoverConditionSound = macpInspection.CoverConditionSound,
                V_NOP_CoverConditionCracked = macpInspection.CoverConditionCracked,
                V_NOP_CoverConditionBroken = macpInspection.CoverConditionBroken,
                V_NOP_CoverConditionCorroded = macpInspection.CoverConditionCorroded,
                V_NOP_CoverConditionBoltsMissing = macpInspection.CoverConditionBoltsMissing,
                V_NOP_CoverConditionMissing = macpInspection.CoverConditionMissing,
                V_NOP_CoverConditionRestraintMissing = macpInspection.CoverConditionRestraintMissing,
                V_NOP_CoverConditionRestraintDefective = macpInspection.CoverConditionRestraintDefective,
                V_NOP_FrameConditionSound = macpInspection.FrameConditionSound,
                V_NOP_FrameConditionCracked = macpInspection.FrameConditionCracked,
                V_NOP_FrameConditionBroken = macpInspection.FrameConditionBroken,
                V_NOP_FrameConditionMissing = macpInspection.FrameConditionMissing,
                V_NOP_FrameConditionCorroded = macpInspection.FrameConditionCorroded,
                V_NOP_FrameConditionCoated = macpInspection.FrameConditionCoated,
                V_NOP_SealConditionSound = macpInspection.SealConditionSound,
                V_NOP_SealConditionCracked = macpInspection.SealConditionCracked,
                V_NOP_SealConditionLoose = macpInspection.SealConditionLoose,
                V_NOP_SealConditionOffset = macpInspection.SealConditionOffset,
                V_NOP_SealConditionMissing = macpInspection.SealConditionMissing,
                NOP_Number = macpInspection.HoleNumber,
                NOP_BearingDia = macpInspection.CoverBearingSurfaceDia.ToDecimal(),
                NOP_BearingWidth = macpInspection.CoverBearingSurfaceWidth.ToDecimal(),
                NOP_FrameFit = macpInspection.CoverFrameFit,
                NOP_InsertType = macpInspection.CoverInsertType,
                NOP_Material2 = macpInspection.FrameMaterial,
                NOP_Entry = macpInspection.FrameBearingSurfaceWidth.ToDecimal(),
                NOP_DepthTo = macpInspection.FrameBearingSurfaceDepth.ToDecimal(),
                NOP_HoleDia = macpInspection.FrameClearOpenDiam.ToDecimal(),
                NOP_HoleWidth = macpInspection.FrameClearOpenWidth.ToDecimal(),
                NOP_Height = macpInspection.FrameOffsetDistance,
                NOP_HoleSize = GetHoleSize(macpInspection.HoleDiameter),
                NOP_Sealing = macpInspection.FrameSealInflow,
                NOP_InvertLevel = macpInspection.FrameDepth.ToDecimal(),
                V_NOP_InsertConditionSound = macpInspection.InsertConditionSound,
                V_NOP_InsertConditionPoorlyFitting = macpInspection.InsertConditionPoorlyFitting,
                V_NOP_InsertConditionCracked = macpInspection.InsertConditionCracked,
                V_NOP_InsertConditionLeaking = macpInspection.InsertConditionLeaking,
                V_NOP_InsertConditionInsertFell = macpInspection.InsertConditionInsertFell,
                V_NOP_InsertConditionCorroded = macpInspection.InsertConditionCorroded
            });

            // Insert
            vxModel.NodeParts.Add(new NODPART
            {
                NOP_PK = Guid.NewGuid(),
                NOP_Node_FK = node.OBJ_PK,
                NOP_Key = macpInspection.InspectionId.ToString(),
                NOP_Type = "INS",
                NOP_InsertType = macpInspection.CoverInsertType,
                V_NOP_InsertConditionSound = macpInspection.InsertConditionSound,
                V_NOP_InsertConditionPoorlyFitting = macpInspection.InsertConditionPoorlyFitting,
                V_NOP_InsertConditionCracked = macpInspection.InsertConditionCracked,
                V_NOP_InsertConditionLeaking = macpInspection.InsertConditionLeaking,
                V_NOP_InsertConditionInsertFell = macpInspection.InsertConditionInsertFell,
                V_NOP_InsertConditionCorroded = macpInspection.InsertConditionCorroded
            });

            // Frame
            vxModel.NodeParts.Add(new NODPART
            {
                NOP_PK = Guid.NewGuid(),
                NOP_Node_FK = node.OBJ_PK,
                NOP_Key = macpInspection.InspectionId.ToString(),
                NOP_Type = "FRA",
                NOP_Material2 = macpInspection.FrameMaterial,
                V_NOP_FrameConditionSound = macpInspection.FrameConditionSound,
                V_NOP_FrameConditionCracked = macpInspection.FrameConditionCracked,
                V_NOP_FrameConditionBroken = macpInspection.FrameConditionBroken,
                V_NOP_FrameConditionMissing = macpInspection.FrameConditionMissing,
                V_NOP_FrameConditionCorroded = macpInspection.FrameConditionCorroded,
                V_NOP_FrameConditionCoated = macpInspection.FrameConditionCoated,
                V_NOP_SealConditionSound = macpInspection.SealConditionSound,
                V_NOP_SealConditionCracked = macpInspection.SealConditionCracked,
                V_NOP_SealConditionLoose = macpInspection.SealConditionLoose,
                V_NOP_SealConditionOffset = macpInspection.SealConditionOffset,
                V_NOP_SealConditionMissing = macpInspection.SealConditionMissing,
                NOP_Entry = macpInspection.FrameBearingSurfaceWidth.ToDecimal(),
                NOP_DepthTo = macpInspection.FrameBearingSurfaceDepth.ToDecimal(),
                NOP_HoleDia = macpInspection.FrameClearOpenDiam.ToDecimal(),
                NOP_HoleWidth = macpInspection.FrameClearOpenWidth.ToDecimal(),
                NOP_Height = macpInspection.FrameOffsetDistance,
                NOP_Sealing = macpInspection.FrameSealInflow,
                NOP_InvertLevel = macpInspection.FrameDepth.ToDecimal()
            });

            // Chimney
            vxModel.NodeParts.Add(new NODPART
            {
                NOP_PK = Guid.NewGuid(),
                NOP_Node_FK = node.OBJ_PK,
                NOP_Key = macpInspection.InspectionId.ToString(),
                NOP_Type = "SHA",
                NOP_Material = macpInspection.ChimneyMaterial1,
                NOP_Material2 = macpInspection.ChimneyMaterial2,
                NOP_InsertType = macpInspection.ChimneyInI,
                NOP_Exit = macpInspection.ChimneyClearOpening,
                NOP_DepthTo = macpInspection.ChimneyDepth.ToDecimal(),
                NOP_Lining = macpInspection.ChimneyLiningInterior,
                NOP_Lining2 = macpInspection.ChimneyLiningExterior,
                NOP_Condition = ImportConverter.MapConditionToValue(macpInspection.ChimneyCondition),
                NOP_BenchPresent = macpInspection.ChimneyPresent
            });

            // Cone
            vxModel.NodeParts.Add(new NODPART
            {
                NOP_PK = Guid.NewGuid(),
                NOP_Node_FK = node.OBJ_PK,
                NOP_Type = "TAP",
                NOP_Key = macpInspection.InspectionId.ToString(),
                NOP_Material = macpInspection.ConeMaterial,
                NOP_DepthTo = macpInspection.ConeDepth.ToDecimal(),
                NOP_Lining = macpInspection.ConeLiningInterior,
                NOP_Lining2 = macpInspection.ConeLiningExterior,
                NOP_Condition = ImportConverter.MapConditionToValue(macpInspection.ConeCondition),
                NOP_InsertType = macpInspection.ConeType
            });

            // Top section
            vxModel.NodeParts.Add(new NODPART
            {
                NOP_PK = Guid.NewGuid(),
                NOP_Node_FK = node.OBJ_PK,
                NOP_Key = macpInspection.InspectionId.ToString(),
                NOP_Type = "TOP",
                NOP_PartType = macpInspection.AdjustmentRingType,
                NOP_Material = macpInspection.AdjustmentRingMaterial,
                V_NOP_RingConditionSound = macpInspection.RingConditionSound,
                V_NOP_RingConditionCracked = macpInspection.RingConditionCracked,
                V_NOP_RingConditionBroken = macpInspection.RingConditionBroken,
                V_NOP_RingConditionCorroded = macpInspection.RingConditionCorroded,
                V_NOP_RingConditionLeaking = macpInspection.RingConditionLeaking,
                V_NOP_RingConditionPoorInstall = macpInspection.RingConditionPoorInstall,
                NOP_Height = macpInspection.AdjustmentRingHeight.ToDecimal()
            });
        }

        /// <summary>
        /// Blank or null input is returned as it is. Otherwise the trimmed text must equal one of
        /// five fixed range labels exactly; these map to the codes "A" through "E" in ascending
        /// order of size.
        /// </summary>
        private string GetHoleSize(string holeDiameter)
        {
            if (string.IsNullOrWhiteSpace(holeDiameter))
            {
                return holeDiameter;
            }

            switch (holeDiameter.Trim())
            {
                case "&lt;= 1/2 inch (13mm)":
                    return "A";
                case "&gt; 1/2 inch (13mm) &lt;= 1 inch (25mm)":
                    return "B";
                case "&gt; 1 inch (25mm) &lt;= 1 1/2 inch (38mm)":
                    return "C";
                case "&gt; 1 1/2 inch (38mm) &lt;= 2 inch(50mm)":
                    return "D";
                case "&gt; 2 inch (50mm)":
                    return "E";
                default:
                    // Text that matches no label comes back untouched, including any surrounding
                    // whitespace, since only the switch value was trimmed.
                    return holeDiameter;
            }
        }
        
        /// <summary>
        /// Compares the upper-cased text, so "Fully Opened" and "FULLY OPENED" both give "F". Blank
        /// input and unmatched text are returned unchanged rather than coded.
        /// </summary>
        private string GetChannelExposure(string channelExposure)
        {
            if (string.IsNullOrWhiteSpace(channelExposure))
            {
                return channelExposure;
            }

            switch (channelExposure.ToUpperInvariant())
            {
                case "CLOSED":
                    return "C";
                case "FULLY OPENED":
                    return "F";
                case "PARTIALLY OPENED":
                    return "P";
                default:
                    return channelExposure;
            }
        }

        /// <summary>
        /// Copies the ten custom field values into the inspection's spare fields. If several
        /// custom-field rows share the inspection id, each row overwrites the previous one, so the
        /// last row wins. With no matching row, the spares stay as the constructor left them.
        /// </summary>
        private void AssignCustomFields(NODINSP inspection, MACP7Model standardModel, int inspectionId)
        {
            foreach (var field in standardModel.CustomFields.Where(f => f.InspectionId == inspectionId))
            {
                inspection.INS_Spare1 = field.CustomFieldOne;
                inspection.INS_Spare2 = field.CustomFieldTwo;
                inspection.INS_Spare3 = field.CustomFieldThree;
                inspection.INS_Spare4 = field.CustomFieldFour;
                inspection.INS_Spare5 = field.CustomFieldFive;
                inspection.INS_Spare6 = field.CustomFieldSix;
                inspection.INS_Spare7 = field.CustomFieldSeven;
                inspection.INS_Spare8 = field.CustomFieldEight;
                inspection.INS_Spare9 = field.CustomFieldNine;
                inspection.INS_Spare10 = field.CustomFieldTen;
            }
        }

        /// <summary>
        /// Adds one node entry per connection row carrying this inspection's id, all linked to the
        /// node just created. An inspection with no connections gets no entries.
        /// </summary>
        private void AssignNodeEntry(MacpInspection macpInspection, NODE node, MACP7Model standardModel, ValvariaModelImport vxModel)
        {
            foreach (var macpConnection in standardModel.Connections.Where(x => x.InspectionId == macpInspection.InspectionId))
            {
                // PipeNumber becomes the sort order through ToInteger. Null Height or Width stays
                // null instead of becoming zero. The direction text is coded by GetNeoTyp.
                var nodeEntry = new NODENTRY
                {
                    NOE_PK = Guid.NewGuid(),
                    NOE_Node_FK = node.OBJ_PK,
                    NOE_SortOrder = macpConnection.PipeNumber.ToInteger(),
                    NOE_ClockPosition = macpConnection.ClockPosition,
                    NOE_Drop = macpConnection.RimToInvert.ToDecimal(),
                    NOE_Type = GetNeoTyp(macpConnection.Direction),
                    NOE_Material = macpConnection.Material,
                    NOE_Shape = macpConnection.Shape,
                    NOE_Size1 = macpConnection.Height.HasValue ? macpConnection.Height.Value : (decimal?)null,
                    NOE_Size2 = macpConnection.Width.HasValue ? macpConnection.Width.Value : (decimal?)null,
                    NOE_PipeCondition = macpConnection.PipeCondition,
                    NOE_SealCondition = macpConnection.SealCondition,
                    NOE_SpecialCondition = macpConnection.PipeType,
                    NOE_StructureID = macpConnection.StructureId,
                    NOE_Memo = macpConnection.Comments
                };

                vxModel.NodeEntries.Add(nodeEntry);
            }
        }

        /// <summary>
        /// Maps a connection direction case-insensitively: "IN" or "I" gives "INL", and "OUT" or
        /// "O" gives "OUL". Any other non-blank value becomes "UKN", while blank or null input is
        /// returned unchanged.
        /// </summary>
        private string GetNeoTyp(string direction)
        {
            if (string.IsNullOrWhiteSpace(direction))
            {
                return direction;
            }

            switch (direction.ToUpperInvariant())
            {
                case "IN":
                case "I":
                    return "INL";
                case "OUT":
                case "O":
                    return "OUL";
                default:
                    return "UKN";
            }
        }
        
        /// <summary>
        /// Builds the "TVI" inspection record linked to the job and node, and uses the model's
        /// default node catalog. PreCleaning feeds two fields: GetCleaned derives a number from it,
        /// and INS_CleanedMethod keeps the raw text.
        /// </summary>
        private NODINSP CreateInspection(MacpInspection macpInspection, NODE node, JOB job, MACP7Model standardModel, ValvariaModelImport vxModel)
        {
            var inspection = new NODINSP()
            {
                INS_PK = Guid.NewGuid(),
                INS_Job_FK = job.JOB_PK,
                INS_Node_FK = node.OBJ_PK,
                INS_Key = macpInspection.InspectionId.ToString(),
                INS_Type = "TVI",
                INS_Purpose = macpInspection.Purpose,
                INS_Weather = macpInspection.Weather,
                INS_Cleaned = GetCleaned(macpInspection.PreCleaning),
                INS_CleanedDate = macpInspection.DateCleaned,
                INS_VideoRef = macpInspection.MediaLabel,
                INS_IsImperial = macpInspection.IsImperial,
                INS_Memo = macpInspection.AdditionalInfo,
                INS_RunOff = macpInspection.InflowPotentialFromRunoff,
                INS_Template_REF = GetInspectionTemplate(vxModel, macpInspection),
                INS_ConsequenceOfFailure = macpInspection.ConsequenceOfFailure,
                INS_CleanedMethod = macpInspection.PreCleaning,
                INS_EvidenceSurcharge = macpInspection.EvidenceSurcharge,
                INS_Catalog_REF = vxModel.DefaultNodCatalogId,
                INS_StartDate = macpInspection.InspectionDate,
                INS_StartTime = macpInspection.InspectionTime,
                INS_ProcessingState = macpInspection.InspectionStatus,
                INS_ReviewedBy = macpInspection.ReviewedBy,
                INS_ReviewerCertificateNumber = macpInspection.ReviewerCertificateNumber,
                INS_SheetNumber = macpInspection.SheetNumber,
            };

            // Several inspections can share one job. Each non-empty PoNumber overwrites the
            // contract number, so the last non-empty value processed wins; an empty PoNumber keeps
            // the existing one.
            job.JOB_ContractNumber = string.IsNullOrEmpty(macpInspection.PoNumber) ? job.JOB_ContractNumber : macpInspection.PoNumber;

            // Custom fields are assigned before observations. AssignObservations reads the
            // inspection id back from INS_Key, which must already hold the InspectionId string set
            // above.
            AssignCustomFields(inspection, standardModel, macpInspection.InspectionId);
            AssignObservations(inspection, standardModel, vxModel);

            return inspection;
        }
        
        /// <summary>
        /// Takes the first template of the default node catalog whose key contains "Level" followed
        /// by the inspection level; for example, level 2 looks for "Level2". If nothing matches,
        /// the template falls back to the model's default node template id.
        /// </summary>
        private Guid? GetInspectionTemplate(ValvariaModelImport vxModel, MacpInspection macpInspection)
        {
            return TemplateCatalogProvider.GetEntriesForACatalog(vxModel.DefaultNodCatalogId, false).FirstOrDefault(x => x.TemplateKey.Contains("Level" + macpInspection.InspectionLevel))?.TemplateId ?? vxModel.DefaultNodTemplateId;
        }

        /// <summary>
        /// Creates one observation per condition row whose InspectionId equals INS_Key parsed back
        /// to an integer. Each observation is added to vxModel before its media, because
        /// AssignObservationMedia looks up the inspection's first observation in that collection.
        /// Inspection-level media are handled only after all observations, so they can attach to
        /// the first one.
        /// </summary>
        private void AssignObservations(NODINSP insp, MACP7Model standardModel, ValvariaModelImport vxModel)
        {
            foreach (var ob in standardModel.Conditions.Where(x => x.InspectionId == insp.INS_Key.ToInteger()))
            {
                var nodeObs = CreateNodObs(insp, ob);

                vxModel.NodeObservations.Add(nodeObs);
                AssignObservationMedia(ob, nodeObs, standardModel, vxModel);
            }

            CreateInspectionMedia(insp, standardModel, vxModel);
        }

        /// <summary>
        /// Images of this condition become photo media on this observation. Video files of the
        /// condition are not attached here: at most one becomes a "CLI" clip on the inspection's
        /// first observation, and the rest become inspection documents.
        /// </summary>
        private void AssignObservationMedia(MacpCondition obs, NODOBS nodObs, MACP7Model standardModel, ValvariaModelImport vxModel)
        {
            // The counter is shared by the image loop and the clip. With two images, for example,
            // they get sort orders 1 and 2, and a clip added afterwards gets 3.
            var counter = 1;

            foreach (var media in standardModel.ConditionsMedia.Where(f =>f.ConditionId == obs.ConditionId && !string.IsNullOrEmpty(f.ImageReference)))
            {
                // The photo type comes from the counter before it is incremented, so the first
                // image gets PI1 and the second PI2.
                var dbMedia = NODOBSMM.CreateNODOBSMM(Guid.NewGuid(), nodObs.OBS_PK, ChooseCorrectPhotoType(counter), media.ImageReference);

                dbMedia.OMM_FilePath = media.ImagePath;
                dbMedia.OMM_SortOrder = counter++;
                
                vxModel.NodeObservationMedias.Add(dbMedia);
            }

            // The parent observation's inspection key is the record that any documents below point
            // to.
            var insPk = nodObs.OBS_Inspection_FK;
            
            // The current observation was added to vxModel before this call, so this lookup finds
            // at least that one. It returns the earliest observation of the same inspection.
            var firstObs = vxModel.NodeObservations.FirstOrDefault(x => x.OBS_Inspection_FK.Equals(insPk));

            // hasCli is evaluated once here, before the video loop, and is set inside it once a
            // clip has been added.
            var hasCli = false;

            if (firstObs != null)
            {
                // Checks whether the first observation already has a clip, for example one added
                // while an earlier condition was processed. This keeps clips to at most one per
                // inspection.
                hasCli = vxModel.NodeObservationMedias.Any(x => x.OMM_Observation_FK.Equals(firstObs.OBS_PK) && x.OMM_Type.Equals("CLI"));
            }

            foreach (var media in standardModel.ConditionsMedia.Where(f => f.ConditionId == obs.ConditionId && !string.IsNullOrEmpty(f.VideoFile)))
            {
                // Only the first video while no clip exists becomes the clip. Setting hasCli
                // inside the branch routes every later video of this condition to the document
                // branch.
                if (firstObs != null && !hasCli)
                {
                    var dbMedia = NODOBSMM.CreateNODOBSMM(Guid.NewGuid(), firstObs.OBS_PK, "CLI", media.VideoFile);

                    dbMedia.OMM_FilePath = media.VideoFilePath;
                    dbMedia.OMM_SortOrder = counter++;

                    vxModel.NodeObservationMedias.Add(dbMedia);
                    hasCli = true;
                }
                else
                {
                    // Videos that cannot become the clip are kept as "DOC_CLI" documents, attached
                    // to the inspection record through its primary key and the inspection table
                    // reference.
                    var dbMedia = DOCU.CreateDOCU(Guid.NewGuid(), "DOC_CLI", media.VideoFile);

                    dbMedia.DOC_Record_REF = insPk;
                    dbMedia.DOC_TableDir_REF = TableCacheHelper.NODINSPPk;
                    dbMedia.DOC_FilePath = media.VideoFilePath;

                    vxModel.Documents.Add(dbMedia);
                }

            }
        }

        /// <summary>
        /// Maps a one-based image position to a photo type: positions 1 to 4 give PI1 to PI4, and
        /// every higher position, such as the sixth image, gives PI5.
        /// </summary>
        private string ChooseCorrectPhotoType(int counter)
        {
            switch (counter)
            {
                case 1:
                    return "PI1";
                case 2:
                    return "PI2";
                case 3:
                    return "PI3";
                case 4:
                    return "PI4";
                default:
                    return "PI5";
            }
        }

        private void CreateInspectionMedia(NODINSP insp, MACP7Model standardModel, ValvariaModelImport vxModel)
        {
            // Recovers the numeric inspection id from the string key in order to filter the
            // inspection-level media rows.
            var inspId = insp.INS_Key.ToInteger();

            // Both filters are deferred LINQ queries; each is enumerated once by its loop below. A
            // row with both a video name and an image name shows up in both loops.
            var videoMedia = standardModel.InspectionsMedias.Where(x => x.InspectionId == inspId && !string.IsNullOrWhiteSpace(x.VideoName));

            var orderedImageMedia = standardModel.InspectionsMedias.Where(x => x.InspectionId == inspId && !string.IsNullOrWhiteSpace(x.ImageName));

            foreach (var media in videoMedia)
            {
                var createdVideoFile = media.VideoName;
                var extension = Path.GetExtension(createdVideoFile);
                var nodinspPk = insp.INS_PK;
                // The first observation and its clip state are looked up again on every pass. A
                // clip added in an earlier pass is therefore seen, and later videos fall through
                // to documents.
                var firstObs = vxModel.NodeObservations.FirstOrDefault(x => x.OBS_Inspection_FK.Equals(nodinspPk));

                var hasCli = false;

                if (firstObs != null)
                {
                    hasCli = vxModel.NodeObservationMedias.Any(x => x.OMM_Observation_FK.Equals(firstObs.OBS_PK) && x.OMM_Type.Equals("CLI"));
                }

                var docType = DocumentHelpers.GetDocumentTypeFromExtension(media.VideoName);

                // Files ending in ".IPF", or ".TXT" files whose name contains "HEADER" (in any
                // case), are treated as scan data. When the inspection has no observations, such a
                // file produces no record at all.
                if (extension.EqualsCaseLess(".IPF") || (extension.EqualsCaseLess(".TXT") && createdVideoFile.ContainsCaseLess("HEADER")))
                {
                    if (firstObs != null)
                    {
                        var validPath = string.Empty;

                        // Only a relative location is kept as the scan's file path; a rooted path
                        // is replaced by an empty string.
                        if (!Path.IsPathRooted(media.VideoLocation))
                        {
                            validPath = media.VideoLocation;
                        }

                        // The scan is attached to the first observation as "SCA" media, and that
                        // observation's scan flag is set.
                        var dbMedia = NODOBSMM.CreateNODOBSMM(Guid.NewGuid(), firstObs.OBS_PK, "SCA", createdVideoFile);

                        firstObs.V_OBS_Scan = true;
                        dbMedia.OMM_FilePath = validPath;

                        vxModel.NodeObservationMedias.Add(dbMedia);
                    }
                }
                else if (docType == "DOC_CLI" && firstObs != null && !hasCli)
                {
                    // Reaching this branch requires the extension helper to classify the file as
                    // "DOC_CLI", an existing first observation, and no clip yet. The clip is
                    // placed after the media already in the observation's NODOBSMM collection.
                    var dbMedia = NODOBSMM.CreateNODOBSMM(Guid.NewGuid(), firstObs.OBS_PK, "CLI", media.VideoName);

                    dbMedia.OMM_FilePath = media.VideoLocation;
                    dbMedia.OMM_SortOrder = firstObs.NODOBSMM.Count() + 1;

                    vxModel.NodeObservationMedias.Add(dbMedia);
                }
                else
                {
                    // Every other video, as well as clips once one exists, is stored as an
                    // inspection document of the type derived from its extension, with its
                    // location as the file path.
                    var dbMedia = DOCU.CreateDOCU(Guid.NewGuid(), docType, media.VideoName);
  
                    dbMedia.DOC_Record_REF = insp.INS_PK;
                    dbMedia.DOC_TableDir_REF = TableCacheHelper.NODINSPPk;
                    dbMedia.DOC_FilePath = media.VideoLocation;

                    vxModel.Documents.Add(dbMedia);
                }

            }

            // Each inspection image becomes a "DOC_PIC" document on the inspection record; these
            // images are not attached to observations.
            foreach (var media in orderedImageMedia)
            {
                var dbMedia = DOCU.CreateDOCU(Guid.NewGuid(), "DOC_PIC", media.ImageName);

                dbMedia.DOC_Record_REF = insp.INS_PK;
                dbMedia.DOC_TableDir_REF = TableCacheHelper.NODINSPPk;
                dbMedia.DOC_FilePath = media.ImageLocation;

                vxModel.Documents.Add(dbMedia);
            }
        }
        
        /// <summary>
        /// Maps one condition row to an observation of the given inspection. The condition's
        /// continuous marker is split into two codes, and a null grade stays null.
        /// </summary>
        private NODOBS CreateNodObs(NODINSP insp, MacpCondition ob)
        {
            var nodeObs = new NODOBS
            {
                OBS_PK = Guid.NewGuid(),
                OBS_Inspection_FK = insp.INS_PK,
                OBS_Depth = ob.Distance.ToDecimal(),
                OBS_PartType = ob.MhComponentId,
                OBS_OpCode = ob.MacpCode,
                OBS_VideoCtr = ob.VcrTime.ToInteger(),
                OBS_TimeCtr = ob.Counter.ToString(),
                OBS_ClockPos1 = ob.ClockAtFrom,
                OBS_ClockPos2 = ob.ClockTo,
                OBS_Q1_Value = ob.Value1StDimension,
                OBS_Q2_Value = ob.Value2NdDimension,
                OBS_Q3_Value = ob.ValuePercent,
                OBS_CD_Code1 = GetCode1(ob),
                OBS_CD_Code2 = GetCode2(ob),
                OBS_AtJoint = ob.Joint,
                OBS_AtStep = ob.Step,
                OBS_Memo = ob.Remarks,
                OBS_GradeS = ob.Grade.HasValue ? ob.Grade.Value : (decimal?)null
            };

            return nodeObs;
        }

        /// <summary>
        /// Derives the continuity flag from the first character of the Continuous text: "S" gives
        /// "1" and "F" gives "9". Blank text or any other character gives "0".
        /// </summary>
        private string GetCode2(MacpCondition ob)
        {
            if (string.IsNullOrWhiteSpace(ob.Continuous))
            {
                return "0";
            }

            // The one-character result may itself be blank, for example when the text starts with
            // a space, so it is checked again before the switch.
            var substring = ob.Continuous.SafeSubstringAndTrim(0, 1);
            
            // SSS - start – end.. 1
            // FFF.....9
            if (string.IsNullOrWhiteSpace(substring))
            {
                return "0";
            }

            switch (substring)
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
        /// Returns null for blank text. Otherwise it returns the first three characters of the
        /// Continuous marker as cut and trimmed by SafeSubstringAndTrim.
        /// </summary>
        private string GetCode1(MacpCondition ob)
        {
            if (string.IsNullOrWhiteSpace(ob.Continuous))
            {
                return null;
            }
            
            return ob.Continuous.SafeSubstringAndTrim(0, 3);
        }
        
        /// <summary>
        /// Blank or null PreCleaning yields 3. Any other text goes through ToInteger, so the result
        /// depends on that conversion.
        /// </summary>
        private int? GetCleaned(string preCleaning)
        {
            if (string.IsNullOrWhiteSpace(preCleaning))
            {
                return 3;
            }

            return preCleaning.ToInteger();
        }

        /// <summary>
        /// Inspections without SurveyedBy get no operator reference. Otherwise an existing "OPE"
        /// operator is reused when its key matches SurveyedBy case-insensitively; if none matches,
        /// a new one is created.
        /// </summary>
        private void AssignOperator(MacpInspection macpInspection, NODINSP insp, ValvariaModelImport vxModel)
        {
            if (string.IsNullOrWhiteSpace(macpInspection.SurveyedBy))
            {
                return;
            }

            var operatorFromVxModel = vxModel.Operators.FirstOrDefault(x => x.OP_Key.EqualsCaseLess(macpInspection.SurveyedBy) && x.OP_Type == "OPE");

            if (operatorFromVxModel != null)
            {
                insp.INS_Operator_REF = operatorFromVxModel.OP_PK;
            }
            else
            {
                // A newly created operator is added to vxModel, so later inspections by the same
                // surveyor reuse it. Its certificate number therefore comes from the first
                // inspection that created it.
                var operatorEntity = new OPERATOR
                {
                    OP_PK = Guid.NewGuid(),
                    OP_Key = macpInspection.SurveyedBy,
                    OP_Type = "OPE",
                    OP_Name1 = macpInspection.SurveyedBy,
                    OP_CertificateNo = macpInspection.CertificateNumber
                };

                insp.INS_Operator_REF = operatorEntity.OP_PK;

                vxModel.Operators.Add(operatorEntity);
            }
        }

        /// <summary>
        /// Builds the node for one inspection, keyed by ManholeNumber. Years are parsed with the
        /// "yyyy" format, and RimToInvert is written to both OBJ_DepthToInvert and OBJ_RimToInvert.
        /// </summary>
        private NODE CreateNode(MacpInspection manholeInspection, Guid project)
        {
            var node = new NODE()
            {
                OBJ_PK = Guid.NewGuid(),
                OBJ_Project_FK = project,
                OBJ_Type = "NOD",
                OBJ_Key = manholeInspection.ManholeNumber,
                OBJ_Usage = manholeInspection.MhUse,
                OBJ_Access = manholeInspection.AccessType,
                OBJ_Ownership = manholeInspection.Owner,
                OBJ_Drainage = manholeInspection.DrainageArea,
                OBJ_City = manholeInspection.City,
                OBJ_Street = manholeInspection.Street,
                OBJ_Situation = manholeInspection.LocationCode,
                OBJ_Locality = manholeInspection.LocationDetails,
                OBJ_ConstructionDate = manholeInspection.YearConstructed.ToDateTimeSafeSql("yyyy"),
                OBJ_RenewDate = manholeInspection.YearRenewed.ToDateTimeSafeSql("yyyy"),
                OBJ_DepthToInvert = manholeInspection.RimToInvert.ToDecimal(),
                OBJ_GradeToInvert = manholeInspection.GradeToInvert.ToDecimal(),
                OBJ_RimToGrade = manholeInspection.RimToGrade.ToDecimal(),
                OBJ_RimToGradeExposed = manholeInspection.RimToGradeExposed.ToDecimal(),
                OBJ_RimToInvert = manholeInspection.RimToInvert.ToDecimal(),
                OBJ_Geo_ProcessDescription = manholeInspection.CoordinateSystem,
                OBJ_Geo_PositionAccuracy = manholeInspection.GpsAccuracy,
                OBJ_Memo = manholeInspection.AdditionalComponentInfo,
                OBJ_Importance = manholeInspection.Category,
                OBJ_Spare10 = manholeInspection.Customer,
                OBJ_VerticalDatum = manholeInspection.VerticalDatum,
                V_OBJ_SurfaceTypeAsphalt = manholeInspection.SurfaceTypeAsphalt,
                V_OBJ_SurfaceTypeCPavement = manholeInspection.SurfaceTypeConcretePavement,
                V_OBJ_SurfaceTypeCCollar = manholeInspection.SurfaceTypeConcreteCollar,
                V_OBJ_SurfaceTypeGrassDirt = manholeInspection.SurfaceTypeGrassDirt,
                V_OBJ_SurfaceTypeGravel = manholeInspection.SurfaceTypeGravel,
                V_OBJ_SurfaceTypeOther = manholeInspection.SurfaceTypeOther
            };

            // Missing coordinates become 0. Northing goes to Y, Easting to X and Elevation to Z,
            // each converted to double.
            node.UpdateCoverPoint(new Point3D()
            {
                Y = (double)manholeInspection.Northing.GetValueOrDefault(),
                X = (double)manholeInspection.Easting.GetValueOrDefault(),
                Z = (double)manholeInspection.Elevation.GetValueOrDefault()
            });

            return node;
        }
    }
}
