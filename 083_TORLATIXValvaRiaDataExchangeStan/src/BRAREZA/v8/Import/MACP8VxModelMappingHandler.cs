/*
 * Maps a parsed MACP8 manhole inspection model into the Valvaria import model, and runs only when
 * the context's file standard name contains "macp". HandleRequestInternal extends the model
 * already in the context or starts a new one. It makes sure a project exists, then builds jobs
 * before nodes, because each inspection later looks up its job by trimmed work order and project.
 * For every inspection it creates a node, an inspection with its observations and media, an
 * operator link, pipe entries and a fixed set of node parts, all appended to the shared vxModel
 * collections. Records are joined by newly generated GUIDs. The source inspection id is kept as
 * text in INS_Key and NOP_Key and parsed back when observations and media are matched.
 */
using TORLATIX.Core;
using TORLATIX.Core.Logs;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Common.BRAREZA;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v8.Entities;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using TORLATIX.ValvaRia.Template;
using System;
using System.IO;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v8.Import
{
    /// <summary>
    /// Handler that fills a ValvariaModelImport from a MACP8Model. Every mapping step calls Add on
    /// collections of the one vxModel it receives, so running it again on the same model adds
    /// records rather than replacing them.
    /// </summary>
    public class MACP8VxModelMappingHandler : VxModelMappingHandler
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.Exchange.BRAREZA.v8.Import.MACP8VxModelMappingHandler";

        /// <summary>
        /// Hands the successor handler to the base constructor; the class keeps no state of its own
        /// apart from the CLASS_NAME constant.
        /// </summary>
        public MACP8VxModelMappingHandler(DataExchangeHandler successor) : base(successor) { }

        /// <summary>
        /// Returns at once for any file standard whose name lacks "macp". For example, "MACP8" and
        /// "macp" both pass as ContainsCaseLess compares them. Otherwise it maps the whole standard
        /// model in one call and stores the result back in the context.
        /// </summary>
        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            if (!context.FileStandard.ContainsCaseLess("macp"))
                return;

            var standardModel = context.GetStandardModel<MACP8Model>();
            // A model left in the context by an earlier step is extended; only when none exists
            // does the mapping start from an empty ValvariaModelImport.
            var vxModel = context.GetValvariaModel<ValvariaModelImport>() ?? new ValvariaModelImport();
            CreateProject(standardModel, vxModel, context);

            // The model is written back even when it came from the context, so a model created
            // above is also stored there.
            context.SetValvariaModel(vxModel);
        }

        /// <summary>
        /// Only the first project of the model is used. A new project is created, and keyed with
        /// the configured project name, only when the model has none, so an existing project keeps
        /// its key. Jobs must be mapped before nodes, because MapNodes resolves each inspection's
        /// job through GetJob and CreateInspection reads JOB_PK from it.
        /// </summary>
        private void CreateProject(MACP8Model standardModel, ValvariaModelImport vxModel, DataExchangeContext context)
        {
            var project = vxModel.Projects.FirstOrDefault();
            if (project == null)
            {
                // The one-argument overload builds the project from the context; its key is then
                // taken from the import configuration's ProjectName.
                project = CreateProject(context);
                vxModel.Projects.Add(project);
                project.PRJ_Key = context.GetConfig<DataExchangeImportConfig>().ProjectName;
            }

            MapJobs(standardModel, vxModel, context);
            MapNodes(standardModel, vxModel, project.PRJ_PK);
        }

        /// <summary>
        /// Matches trimmed WorkOrder and Project against JOB_Number and JOB_Description. MapJobs
        /// sets those from the same trimmed values, null included, before its "-" substitution, so
        /// a missing work order matches a job whose number is null. After MapJobs, every inspection
        /// has such a job. When several jobs share the pair, the earliest one in vxModel.Jobs is
        /// returned.
        /// </summary>
        private JOB GetJob(Macp8Inspection macpInspection, ValvariaModelImport vxModel)
        {
            return vxModel.Jobs.FirstOrDefault(t => t.JOB_Number == macpInspection.WorkOrder?.Trim() && t.JOB_Description == macpInspection.Project?.Trim());
        }

        /// <summary>
        /// Adds the job from CreateProjectJob first, then one TVI job per distinct pair of trimmed
        /// work order and project. The anonymous-type key compares by value, so " WO1" and "WO1 "
        /// fall into the same group. Each job copies the model's default lateral, node and section
        /// catalog and template ids.
        /// </summary>
        private void MapJobs(MACP8Model standardModel, ValvariaModelImport vxModel, DataExchangeContext context)
        {
            // CreateProjectJob receives 0 as its second argument, and its job is added before the
            // per-group jobs, so it comes first in vxModel.Jobs.
            var projectJob = CreateProjectJob(context, 0);
            vxModel.Jobs.Add(projectJob);
            foreach (var group in standardModel.Inspections.GroupBy(x => new { WorkOrder = x.WorkOrder?.Trim(), Project = x.Project?.Trim() }))
            {
                var wo = group.Key.WorkOrder;
                var pn = group.Key.Project;
                var job = JOB.CreateJOB(Guid.NewGuid(), "TVI");
                job.JOB_Description = pn;
                job.JOB_Number = wo;
                // The "-" placeholder is applied only after JOB_Number and JOB_Description are
                // set. Those two keep null or empty values for GetJob to match, while JOB_Key
                // always has text on both sides. For example, work order "WO7" with no project
                // gives the key "WO7 -", and a group with neither value gives "- -".
                wo = string.IsNullOrEmpty(wo) ? "-" : wo;
                pn = string.IsNullOrEmpty(pn) ? "-" : pn;
                job.JOB_Key = $"{wo} {pn}".Trim();
                job.JOB_DefLateralCat_REF = vxModel.DefaultLatCatalogId;
                job.JOB_DefLateralTpl_REF = vxModel.DefaultLatTemplateId;
                job.JOB_DefNodeCat_REF = vxModel.DefaultNodCatalogId;
                job.JOB_DefNodeTpl_REF = vxModel.DefaultNodTemplateId;
                job.JOB_DefSectionCat_REF = vxModel.DefaultSecCatalogId;
                job.JOB_DefSectionTpl_REF = vxModel.DefaultSecTemplateId;
                vxModel.Jobs.Add(job);
            }
        }

        /// <summary>
        /// Creates one node per inspection, not per manhole number, so two inspections of the same
        /// manhole give two NODE records with different OBJ_PK values. The order matters:
        /// CreateInspection needs the node and the job, and AssignOperator then sets the operator
        /// reference on the inspection that CreateInspection returned. The node and inspection are
        /// added to the model only after their entries, parts and observations, which refer to them
        /// by primary key rather than by looking them up in the model.
        /// </summary>
        private void MapNodes(MACP8Model standardModel, ValvariaModelImport vxModel, Guid project)
        {
            // Node Import
            foreach (var macpInspection in standardModel.Inspections)
            {
                var job = GetJob(macpInspection, vxModel);
                var manhole = CreateNode(macpInspection, project);
                var inspection = CreateInspection(macpInspection, manhole, job, standardModel, vxModel);

                AssignOperator(macpInspection, inspection, job, vxModel);

                AssignNodeEntry(macpInspection, manhole, standardModel, vxModel);

                AssignNodPart(macpInspection, manhole, vxModel);

                vxModel.Nodes.Add(manhole);
                vxModel.NodeInspections.Add(inspection);
            }
        }

        /// <summary>
        /// Always adds the same ten parts (ACC, BEN, CHA, CHN, COV, INS, FRA, SHA, TAP, TOP) for
        /// each inspection, whether or not the source filled their fields. Each part is tied to the
        /// node by NOP_Node_FK and to the source inspection by its id in NOP_Key. Condition text
        /// goes through ImportConverter.MapConditionToValue, and measurement text through
        /// ToDecimal.
        /// </summary>
        private void AssignNodPart(Macp8Inspection macpInspection, NODE node, ValvariaModelImport vxModel)
        {
            vxModel.NodeParts.Add(new NODPART
            {
                NOP_PK = Guid.NewGuid(),
                NOP_Node_FK = node.OBJ_PK,
                NOP_Key = macpInspection.InspectionId.ToString(),
                NOP_Type = "ACC",
                NOP_Material = macpInspection.StepMaterial,
                NOP_Steps = macpInspection.StepNumber,
                NOP_StepsMaterial = macpInspection.StepMaterial,
            });
            vxModel.NodeParts.Add(new NODPART
            {
                NOP_PK = Guid.NewGuid(),
                NOP_Node_FK = node.OBJ_PK,
                NOP_Key = macpInspection.InspectionId.ToString(),
                NOP_Type = "BEN",
                NOP_Material = macpInspection.BenchMaterial,
                NOP_BenchPresent = macpInspection.BenchPresent,
                NOP_Condition = ImportConverter.MapConditionToValue(macpInspection.BenchCondition),
                NOP_Lining = macpInspection.BenchLining,
            });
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
                NOP_Condition = ImportConverter.MapConditionToValue(macpInspection.WallCondition),
            });
            // Channel exposure text is shortened by GetChannelExposure to a one-letter code when
            // it matches one of the known phrases.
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
                NOP_InsertType = macpInspection.ChannelType,
            });

            // Besides the cover data, this part also carries the frame, seal and insert flags and
            // the frame measurements. The INS and FRA parts below repeat those values on their own
            // records.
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
                V_NOP_CoverTypeRemovableCenter = macpInspection.CoverTypeRemovableCenter,
                V_NOP_CoverTypeVentedHoles = macpInspection.CoverTypeVentedHoles,
                V_NOP_CoverTypeVentedGrate = macpInspection.CoverTypeVentedGrate,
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
                V_NOP_FrameConditionLoose = macpInspection.FrameConditionLoose,
                V_NOP_SealConditionSound = macpInspection.SealConditionSound,
                V_NOP_SealConditionCracked = macpInspection.SealConditionCracked,
                V_NOP_SealConditionLoose = macpInspection.SealConditionLoose,
                V_NOP_SealConditionOffset = macpInspection.SealConditionOffset,
                V_NOP_SealConditionMissing = macpInspection.SealConditionMissing,
                V_NOP_SealConditionUnknown = macpInspection.SealConditionUnknown,
                NOP_Number = macpInspection.HoleNumber,
                NOP_BearingDia = macpInspection.CoverBearingSurfaceDia.ToDecimal(),
                NOP_BearingWidth = macpInspection.CoverBearingSurfaceWidth.ToDecimal(),
                NOP_FrameFit = macpInspection.CoverFrameFit,
                NOP_InsertType = macpInspection.CoverInsertMaterial,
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
                V_NOP_InsertConditionCorroded = macpInspection.InsertConditionCorroded,
            });
            // Uses CoverInsertMaterial as the insert type, the same value the COV part stores in
            // NOP_InsertType.
            vxModel.NodeParts.Add(new NODPART
            {
                NOP_PK = Guid.NewGuid(),
                NOP_Node_FK = node.OBJ_PK,
                NOP_Key = macpInspection.InspectionId.ToString(),
                NOP_Type = "INS",

                NOP_InsertType = macpInspection.CoverInsertMaterial,
                V_NOP_InsertConditionSound = macpInspection.InsertConditionSound,
                V_NOP_InsertConditionPoorlyFitting = macpInspection.InsertConditionPoorlyFitting,
                V_NOP_InsertConditionCracked = macpInspection.InsertConditionCracked,
                V_NOP_InsertConditionLeaking = macpInspection.InsertConditionLeaking,
                V_NOP_InsertConditionInsertFell = macpInspection.InsertConditionInsertFell,
                V_NOP_InsertConditionCorroded = macpInspection.InsertConditionCorroded,
            });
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
                V_NOP_FrameConditionLoose = macpInspection.FrameConditionLoose,

                V_NOP_SealConditionSound = macpInspection.SealConditionSound,
                V_NOP_SealConditionCracked = macpInspection.SealConditionCracked,
                V_NOP_SealConditionLoose = macpInspection.SealConditionLoose,
                V_NOP_SealConditionOffset = macpInspection.SealConditionOffset,
                V_NOP_SealConditionMissing = macpInspection.SealConditionMissing,
                V_NOP_SealConditionUnknown = macpInspection.SealConditionUnknown,

                NOP_Entry = macpInspection.FrameBearingSurfaceWidth.ToDecimal(),
                NOP_DepthTo = macpInspection.FrameBearingSurfaceDepth.ToDecimal(),
                NOP_HoleDia = macpInspection.FrameClearOpenDiam.ToDecimal(),
                NOP_HoleWidth = macpInspection.FrameClearOpenWidth.ToDecimal(),

                NOP_Height = macpInspection.FrameOffsetDistance,
                NOP_Sealing = macpInspection.FrameSealInflow,
                NOP_InvertLevel = macpInspection.FrameDepth.ToDecimal(),
            });

            // ChimneyPresent is stored in NOP_BenchPresent and the clear opening in NOP_Exit,
            // reusing columns that other part types use for other data.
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
                NOP_BenchPresent = macpInspection.ChimneyPresent,
            });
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
                NOP_InsertType = macpInspection.ConeType,
            });
            // The adjustment ring type goes to NOP_PartType, while other parts put their type text
            // in NOP_InsertType.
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
        /// Turns a hole diameter band into a letter from A to E. It compares the trimmed text
        /// exactly and case-sensitively, including the "&amp;lt;" and "&amp;gt;" entity text as
        /// written. For instance, "  &amp;gt; 2 inch (50mm) " trims to the E case. Null, blank and
        /// unmatched values are returned as given and untrimmed, so NOP_HoleSize may hold the full
        /// phrase.
        /// </summary>
        private string GetHoleSize(string holeDiameter)
        {
            if (string.IsNullOrWhiteSpace(holeDiameter))
                return holeDiameter;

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
                    return holeDiameter;
            }
        }

        /// <summary>
        /// Compares case-insensitively through ToUpperInvariant but does not trim. For example,
        /// "Fully Opened" gives "F", while " Closed" with a leading space falls to the default and
        /// is returned unchanged in its original case. Null or blank input is passed through as it
        /// is.
        /// </summary>
        private string GetChannelExposure(string channelExposure)
        {
            if (string.IsNullOrWhiteSpace(channelExposure))
                return channelExposure;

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
        /// Every custom field row for the inspection id overwrites all ten spare fields. With
        /// several rows, the last one in standardModel.CustomFields wins, including its empty
        /// values. With no row, the spares keep whatever the inspection already had.
        /// </summary>
        private void AssignCustomFields(NODINSP inspection, MACP8Model standardModel, Guid inspectionId)
        {
            foreach (var cf in standardModel.CustomFields.Where(f => f.InspectionId == inspectionId))
            {
                inspection.INS_Spare1 = cf.CustomFieldOne;
                inspection.INS_Spare2 = cf.CustomFieldTwo;
                inspection.INS_Spare3 = cf.CustomFieldThree;
                inspection.INS_Spare4 = cf.CustomFieldFour;
                inspection.INS_Spare5 = cf.CustomFieldFive;
                inspection.INS_Spare6 = cf.CustomFieldSix;
                inspection.INS_Spare7 = cf.CustomFieldSeven;
                inspection.INS_Spare8 = cf.CustomFieldEight;
                inspection.INS_Spare9 = cf.CustomFieldNine;
                inspection.INS_Spare10 = cf.CustomFieldTen;
            }
        }

        /// <summary>
        /// Adds one NODENTRY for each connection whose InspectionId equals this inspection's, all
        /// attached to the node created for it. Connections of other inspections are picked up when
        /// their own inspection is mapped. PipeNumber text becomes the sort order and RimToInvert
        /// becomes the drop.
        /// </summary>
        private void AssignNodeEntry(Macp8Inspection macpInspection, NODE node, MACP8Model standardModel, ValvariaModelImport vxModel)
        {
            foreach (var macpConnection in standardModel.Connections.Where(x => x.InspectionId == macpInspection.InspectionId))
            {
                var neo = new NODENTRY
                {
                    NOE_PK = Guid.NewGuid(),
                    NOE_Node_FK = node.OBJ_PK,
                    NOE_SortOrder = macpConnection.PipeNumber.ToInteger(),
                    NOE_ClockPosition = macpConnection.ClockPosition,
                    NOE_Drop = macpConnection.RimToInvert.ToDecimal(),
                    NOE_Type = GetNeoTyp(macpConnection.Direction),
                    NOE_Material = macpConnection.Material,
                    NOE_Shape = macpConnection.Shape,
                    NOE_Size1 = macpConnection.Height != null ? (decimal?)macpConnection.Height : null,
                    NOE_Size2 = macpConnection.Width != null ? (decimal?)macpConnection.Width : null,
                    NOE_PipeCondition = macpConnection.PipeCondition,
                    NOE_SealCondition = macpConnection.SealCondition,
                    NOE_SpecialCondition = macpConnection.PipeType,
                    NOE_StructureID = macpConnection.StructureId,
                    NOE_Memo = macpConnection.Comments,
                };
                vxModel.NodeEntries.Add(neo);
            }
        }

        /// <summary>
        /// Maps pipe direction to an entry type. "in" or "I" in any case gives "INL", and "out" or
        /// "O" gives "OUL". Any other non-blank value, including one with surrounding spaces such
        /// as " IN", gives "UKN". Null or blank direction is returned unchanged, so NOE_Type
        /// receives that blank value rather than "UKN".
        /// </summary>
        private string GetNeoTyp(string direction)
        {
            if (string.IsNullOrWhiteSpace(direction))
                return direction;

            var d = direction.ToUpperInvariant();
            switch (d)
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
        /// Builds the TVI node inspection linked to the node and the job, and keeps the source id
        /// as text in INS_Key. It then fills custom fields and observations, which parse INS_Key
        /// back into a Guid. As a side effect it copies a non-empty PoNumber onto the shared job.
        /// When several inspections of one job carry different PO numbers, the last one mapped
        /// wins.
        /// </summary>
        private NODINSP CreateInspection(Macp8Inspection macpInspection, NODE node, JOB job, MACP8Model standardModel, ValvariaModelImport vxModel)
        {
            // INS_StartTime combines only the date part of InspectionDate with the InspectionTime
            // span. A date value of some day at 10:00 with a time of 08:15 becomes that day at
            // 08:15. If either value is missing, the start time is null while INS_StartDate still
            // gets the date. INS_Cleaned comes from GetCleaned, while INS_CleanedMethod keeps the
            // raw PreCleaning text.
            var nodinsp = new NODINSP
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
                INS_StartTime = macpInspection.InspectionDate.HasValue && macpInspection.InspectionTime.HasValue
                                ? macpInspection.InspectionDate.Value.Date + macpInspection.InspectionTime.Value
                                : (DateTime?)null,

                INS_ProcessingState = macpInspection.InspectionStatus,

                INS_ReviewedBy = macpInspection.ReviewedBy,
                INS_ReviewerCertificateNumber = macpInspection.ReviewerCertificateNumber,
                INS_SheetNumber = macpInspection.SheetNumber,
                INS_OrderNumber = macpInspection.WorkOrder,
                INS_ProjectNo = macpInspection.Project,
                INS_ContractNumber = macpInspection.PoNumber,
            };

            job.JOB_ContractNumber = string.IsNullOrEmpty(macpInspection.PoNumber) ? job.JOB_ContractNumber : macpInspection.PoNumber;

            AssignCustomFields(nodinsp, standardModel, macpInspection.InspectionId);

            // AssignObservations ends with CreateInspectionMedia. Inspection-level files are
            // therefore handled only after all observations of this inspection are in
            // vxModel.NodeObservations, which lets scan and client files attach to the first of
            // them.
            AssignObservations(nodinsp, standardModel, vxModel);

            return nodinsp;
        }

        /// <summary>
        /// Picks the first template of the default node catalog whose key contains "Level" followed
        /// by the inspection level, using an ordinal, case-sensitive Contains. Level 1 gives
        /// "Level1", which also matches a key such as "Level12" if that key comes first. With no
        /// match, the model's default node template is used.
        /// </summary>
        private Guid? GetInspectionTemplate(ValvariaModelImport vxModel, Macp8Inspection macpInspection)
        {
            var templateCatalog = TemplateCatalogProvider.GetEntriesForACatalog(vxModel.DefaultNodCatalogId).FirstOrDefault(x => x.TemplateKey.Contains($"Level{macpInspection.InspectionLevel}"));
            return templateCatalog?.TemplateId ?? vxModel.DefaultNodTemplateId;
        }

        /// <summary>
        /// Each matching condition becomes a NODOBS that is added to the model before its media are
        /// processed. AssignObservationMedia looks up the inspection's first observation in
        /// vxModel.NodeObservations and would otherwise find nothing for the first condition.
        /// INS_Key is parsed inside the filter for each condition, so it must hold a valid Guid
        /// string, as CreateInspection sets it.
        /// </summary>
        private void AssignObservations(NODINSP insp, MACP8Model standardModel, ValvariaModelImport vxModel)
        {
            foreach (var ob in standardModel.Conditions.Where(x => x.InspectionId == Guid.Parse(insp.INS_Key)))
            {
                var nodObs = CreateNodObs(insp, ob);
                vxModel.NodeObservations.Add(nodObs);

                AssignObservationMedia(ob, nodObs, standardModel, vxModel);
            }

            CreateInspectionMedia(insp, standardModel, vxModel);
        }

        /// <summary>
        /// Attaches the condition's picture files to its own observation, typed PI1 to PI5 in
        /// order. It then routes the condition's client files: the first one goes to the
        /// inspection's first observation as a CLI media when that observation has none, and the
        /// others become DOC_CLI documents on the inspection. Pictures are filtered on a non-empty
        /// FilePath, while client files are filtered on a non-empty FileName.
        /// </summary>
        private void AssignObservationMedia(Macp8Condition obs, NODOBS nodObs, MACP8Model standardModel, ValvariaModelImport vxModel)
        {
            // counter advances only for kept pictures and client media. With three pictures, they
            // get PI1, PI2 and PI3 with sort orders 1 to 3, and a following client photo gets sort
            // order 4. A fifth picture and any later ones are all PI5.
            var counter = 1;
            foreach (var photo in standardModel.ConditionsMedias.Where(f => f.ConditionId == obs.ConditionId && !string.IsNullOrEmpty(f.FilePath)))
            {
                if (DocumentHelpers.GetDocumentTypeFromExtension(photo.FileName) != "DOC_PIC")
                    continue;

                var docType = ChooseCorrectPhotoType(counter);
                var docuNodObsMm = NODOBSMM.CreateNODOBSMM(Guid.NewGuid(), nodObs.OBS_PK, docType, photo.FileName);

                docuNodObsMm.OMM_FilePath = photo.FilePath;
                docuNodObsMm.OMM_SortOrder = counter++;
                vxModel.NodeObservationMedias.Add(docuNodObsMm);

            }
            // insPk is the inspection's primary key, which DOC_Record_REF also receives below. The
            // caller has already added nodObs, so the lookup finds at least nodObs itself. For
            // later conditions it finds an earlier observation, so a client photo from a later
            // condition is attached to the inspection's first observation.
            var insPk = nodObs.OBS_Inspection_FK;
            var firstObs = vxModel.NodeObservations.FirstOrDefault(x => x.OBS_Inspection_FK.Equals(insPk));

            // The check runs once, before the loop, and is set inside it once a client photo has
            // been added to the first observation.
            var hasClientPhotoInDb = false;
            if (firstObs != null)
            {
                hasClientPhotoInDb = vxModel.NodeObservationMedias.Any(x => x.OMM_Observation_FK.Equals(firstObs.OBS_PK) && x.OMM_Type.Equals("CLI"));
            }
            foreach (var clientPhoto in standardModel.ConditionsMedias
                .Where(f => f.ConditionId == obs.ConditionId && !string.IsNullOrEmpty(f.FileName)))
            {
                if (DocumentHelpers.GetDocumentTypeFromExtension(clientPhoto.FileName) != "DOC_CLI")
                    continue;

                if (firstObs != null && !hasClientPhotoInDb)
                {
                    var photoCli = NODOBSMM.CreateNODOBSMM(Guid.NewGuid(), firstObs.OBS_PK, "CLI",
                        clientPhoto.FileName);
                    photoCli.OMM_FilePath = clientPhoto.FilePath;
                    photoCli.OMM_SortOrder = counter++;
                    vxModel.NodeObservationMedias.Add(photoCli);
                    hasClientPhotoInDb = true;
                }
                else
                {
                    // Client files beyond the first, or any client file when the first observation
                    // already has a CLI media, are stored as inspection documents that point to
                    // the NODINSP table through TableCacheHelper.NODINSPPk.
                    var docuCLIENT_PIC = DOCU.CreateDOCU(Guid.NewGuid(), "DOC_CLI", clientPhoto.FileName);
                    docuCLIENT_PIC.DOC_Record_REF = insPk;
                    docuCLIENT_PIC.DOC_TableDir_REF = TableCacheHelper.NODINSPPk;

                    docuCLIENT_PIC.DOC_FilePath = clientPhoto.FilePath;
                    vxModel.Documents.Add(docuCLIENT_PIC);
                }

            }
        }

        /// <summary>
        /// Counts 1 to 4 map to PI1 to PI4, and every other value maps to PI5. At most four
        /// pictures per observation therefore get distinct types.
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

        /// <summary>
        /// Routes each named inspection-level file by type. Pictures become DOC_PIC documents on
        /// the inspection. .IPF files, and .TXT files whose name contains "HEADER", become SCA
        /// media on the first observation, and .X3D files become CSC media. Client files become a
        /// CLI media or a DOC_CLI document, and anything else becomes a document of the type
        /// derived from the extension. The extension checks run before the client check, so a scan
        /// or X3D file never takes the client branch.
        /// </summary>
        private void CreateInspectionMedia(NODINSP insp, MACP8Model standardModel, ValvariaModelImport vxModel)
        {
            var inspId = Guid.Parse(insp.INS_Key);
            foreach (var media in standardModel.InspectionsMedias
                .Where(x => !string.IsNullOrEmpty(x.FileName) && x.InspectionId == inspId))
            {
                // Inspection pictures are kept as documents on the inspection rather than as
                // observation media, and the rest of the loop body is skipped for them.
                if (DocumentHelpers.GetDocumentTypeFromExtension(media.FileName) == "DOC_PIC")
                {
                    var docuPIC = DOCU.CreateDOCU(Guid.NewGuid(), "DOC_PIC", media.FileName);
                    docuPIC.DOC_Record_REF = insp.INS_PK;
                    docuPIC.DOC_TableDir_REF = TableCacheHelper.NODINSPPk;

                    docuPIC.DOC_FilePath = media.FilePath;
                    vxModel.Documents.Add(docuPIC);

                    continue;
                }

                var medFile = media.FileName;
                var extension = Path.GetExtension(medFile);

                var nodinspPk = insp.INS_PK;
                // firstObs and hasClientPhotoInDb are looked up again for every file, against the
                // media list as it stands when that file is reached.
                var firstObs = vxModel.NodeObservations.FirstOrDefault(x => x.OBS_Inspection_FK.Equals(nodinspPk));
                var hasClientPhotoInDb = false;
                if (firstObs != null)
                {
                    hasClientPhotoInDb = vxModel.NodeObservationMedias.Any(x => x.OMM_Observation_FK.Equals(firstObs.OBS_PK) && x.OMM_Type.Equals("CLI"));
                }

                var docType = DocumentHelpers.GetDocumentTypeFromExtension(media.FileName);

                // A .txt file takes this branch only when its name contains "HEADER" as
                // ContainsCaseLess compares it. Other .txt files fall through to the document
                // branches.
                if (extension.EqualsCaseLess(".IPF") || (extension.EqualsCaseLess(".TXT") && medFile.ContainsCaseLess("HEADER")))
                {
                    // When the inspection has no observation, scan and X3D files are not recorded
                    // at all.
                    if (firstObs != null)
                    {
                        // Only a relative FilePath is stored. A rooted path such as
                        // "C:\scans\a.ipf" leaves OMM_FilePath as an empty string, while
                        // "scans\a.ipf" is kept as given.
                        var pathToStore = string.Empty;
                        if (!Path.IsPathRooted(media.FilePath))
                        {
                            pathToStore = media.FilePath;
                        }

                        var photoSca = NODOBSMM.CreateNODOBSMM(Guid.NewGuid(), firstObs.OBS_PK, "SCA", medFile);
                        firstObs.V_OBS_Scan = true;
                        photoSca.OMM_FilePath = pathToStore;
                        vxModel.NodeObservationMedias.Add(photoSca);
                    }
                }
                else if (extension.EqualsCaseLess(".X3D"))
                {
                    if (firstObs != null)
                    {
                        var pathToStore = string.Empty;
                        if (!Path.IsPathRooted(media.FilePath))
                        {
                            pathToStore = media.FilePath;
                        }

                        var photoCsc = NODOBSMM.CreateNODOBSMM(Guid.NewGuid(), firstObs.OBS_PK, "CSC", medFile);
                        firstObs.V_OBS_CleverScan = true;
                        // The extension from Path.GetExtension keeps its dot and original case,
                        // for example ".x3d", and is stored in OMM_FileType.
                        photoCsc.OMM_FileType = extension;
                        photoCsc.OMM_FilePath = pathToStore;
                        vxModel.NodeObservationMedias.Add(photoCsc);
                    }
                }
                else if (docType == "DOC_CLI")
                {
                    // With no first observation, or one that already has a CLI media, the client
                    // file becomes a DOC_CLI document on the inspection instead.
                    if (firstObs != null && !hasClientPhotoInDb)
                    {
                        var photoCli = NODOBSMM.CreateNODOBSMM(Guid.NewGuid(), firstObs.OBS_PK, "CLI",
                            media.FileName);
                        photoCli.OMM_FilePath = media.FilePath;
                        // The sort order follows the count of the observation's NODOBSMM
                        // collection, not the counter used in AssignObservationMedia.
                        photoCli.OMM_SortOrder = firstObs.NODOBSMM.Count() + 1;
                        vxModel.NodeObservationMedias.Add(photoCli);
                    }
                    else
                    {
                        var docu = DOCU.CreateDOCU(Guid.NewGuid(), "DOC_CLI", media.FileName);
                        docu.DOC_Record_REF = insp.INS_PK;
                        docu.DOC_TableDir_REF = TableCacheHelper.NODINSPPk;

                        docu.DOC_FilePath = media.FilePath;
                        vxModel.Documents.Add(docu);
                    }
                }
                else
                {
                    // At this point docType is whatever GetDocumentTypeFromExtension returned for
                    // the name, and it is neither DOC_PIC nor DOC_CLI.
                    var docu = DOCU.CreateDOCU(Guid.NewGuid(), docType, media.FileName);
                    docu.DOC_Record_REF = insp.INS_PK;
                    docu.DOC_TableDir_REF = TableCacheHelper.NODINSPPk;

                    docu.DOC_FilePath = media.FilePath;
                    vxModel.Documents.Add(docu);
                }
            }
        }

        /// <summary>
        /// Copies one condition into an observation of the given inspection. The Continuous text is
        /// split into OBS_CD_Code1, its leading part from GetCode1, and OBS_CD_Code2, a flag that
        /// GetCode2 derives from its first character.
        /// </summary>
        private NODOBS CreateNodObs(NODINSP insp, Macp8Condition ob)
        {
            var nodeObservation = new NODOBS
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
                OBS_GradeS = ob.Grade != null ? (decimal?)ob.Grade : null,
            };
            return nodeObservation;
        }

        /// <summary>
        /// The text returned by SafeSubstringAndTrim(0, 1) is compared case-sensitively. Only "S"
        /// gives "1" and only "F" gives "9"; blank input or any other result gives "0".
        /// </summary>
        private string GetCode2(Macp8Condition ob)
        {
            if (string.IsNullOrWhiteSpace(ob.Continuous))
                return "0";

            var code2 = ob.Continuous.SafeSubstringAndTrim(0, 1);
            if (string.IsNullOrWhiteSpace(code2))
                return "0";

            switch (code2)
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
        /// Returns null for blank Continuous, and otherwise what SafeSubstringAndTrim(0, 3) yields.
        /// OBS_CD_Code1 is therefore null when there is no continuous marker, while OBS_CD_Code2 is
        /// "0" in that case.
        /// </summary>
        private string GetCode1(Macp8Condition ob)
        {
            if (string.IsNullOrWhiteSpace(ob.Continuous))
                return null;

            return ob.Continuous.SafeSubstringAndTrim(0, 3);
        }

        /// <summary>
        /// Blank PreCleaning is stored as 3. Any other text is converted by ToInteger, so "1"
        /// becomes 1, while the raw text still goes to INS_CleanedMethod.
        /// </summary>
        private int? GetCleaned(string preCleaning)
        {
            if (string.IsNullOrWhiteSpace(preCleaning))
                return 3;

            return preCleaning.ToInteger();
        }

        /// <summary>
        /// Links the inspection to an OPE operator whose key equals SurveyedBy as EqualsCaseLess
        /// compares it, and creates one when none exists. A blank surveyor leaves INS_Operator_REF
        /// unset. New operators are added to vxModel.Operators, so later inspections by the same
        /// surveyor, say "ABC" then "abc", reuse that record. V_INS_DateOfStart, V_INS_TimeOfStart
        /// and the customer check are reached only when a new operator is created.
        /// </summary>
        private void AssignOperator(Macp8Inspection macpInspection, NODINSP insp, JOB job, ValvariaModelImport vxModel)
        {
            if (string.IsNullOrWhiteSpace(macpInspection.SurveyedBy))
                return;

            var vxOperator = vxModel.Operators.FirstOrDefault(x => x.OP_Key.EqualsCaseLess(macpInspection.SurveyedBy) && x.OP_Type == "OPE");

            if (vxOperator != null)
            {
                insp.INS_Operator_REF = vxOperator.OP_PK;
                return;
            }

            var op = new OPERATOR
            {
                OP_PK = Guid.NewGuid(),
                OP_Key = macpInspection.SurveyedBy,
                OP_Type = "OPE",
                OP_Name1 = macpInspection.SurveyedBy,
                OP_CertificateNo = macpInspection.CertificateNumber,
            };

            insp.INS_Operator_REF = op.OP_PK;
            insp.V_INS_DateOfStart = macpInspection.InspectionDate;
            // The lifted addition is null if either value is null. Unlike INS_StartTime, it adds
            // the time to the full InspectionDate value without taking its Date part first.
            insp.V_INS_TimeOfStart = macpInspection.InspectionDate + macpInspection.InspectionTime;

            // The customer id from BrarezaHelper is only compared with V_INS_Customer; a mismatch
            // is logged as an error and neither value is changed.
            var customerGuid = insp.V_INS_Customer;
            var customersIds = BrarezaHelper.ExtrudeCustomerIdByParticipateMapping(macpInspection.Customer, vxModel, job);

            if (customerGuid != customersIds)
            {
                Logger.Get<MACP8VxModelMappingHandler>(VXComponent.DataExchange).Error("V_INS_Customer is not correctly assigned.");
            }

            vxModel.Operators.Add(op);
        }

        /// <summary>
        /// Checks easting, northing and elevation through BrarezaHelper.AreCoordinatesValid, which
        /// also gives them back as decimals x, y and z. On failure, StorePointToMetadata is called
        /// with the node and no cover point is set. Valid values are converted to double and set as
        /// X, Y and Z of the node's cover point.
        /// </summary>
        internal static void MapCoordinates(Macp8Inspection manholeInspection, NODE node)
        {
            decimal x, y, z;

            if (!BrarezaHelper.AreCoordinatesValid(manholeInspection.Easting, manholeInspection.Northing,
                manholeInspection.Elevation, out x, out y, out z))
            {
                manholeInspection.StorePointToMetadata(node);
                return;
            }

            node.UpdateCoverPoint(new Point3D { Y = (double)y, X = (double)x, Z = (double)z });
        }

        /// <summary>
        /// Builds a NOD node in the given project from the inspection's manhole data, with a new
        /// OBJ_PK on each call, and sets its coordinates through MapCoordinates before returning
        /// it. A year value N becomes 1 January of N, and a missing year gives null.
        /// </summary>
        private NODE CreateNode(Macp8Inspection manholeInspection, Guid project)
        {
            // OBJ_DepthToInvert prefers RimToLowest and falls back to RimToInvert only when
            // RimToLowest is null or empty, while OBJ_RimToInvert always takes RimToInvert.
            var node = new NODE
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
                OBJ_CoF = manholeInspection.ConsequenceOfFailure.ToDecimal(),
                OBJ_ConstructionDate = manholeInspection.YearConstructed != null ? (DateTime?)new DateTime(manholeInspection.YearConstructed.Value, 1, 1) : null,
                OBJ_RenewDate = manholeInspection.YearRenewed != null ? (DateTime?)new DateTime(manholeInspection.YearRenewed.Value, 1, 1) : null,
                OBJ_DepthToInvert = string.IsNullOrEmpty(manholeInspection.RimToLowest) ? manholeInspection.RimToInvert.ToDecimal() : manholeInspection.RimToLowest.ToDecimal(),
                OBJ_GradeToInvert = manholeInspection.GradeToInvert.ToDecimal(),
                OBJ_RimToGrade = manholeInspection.RimToGrade.ToDecimal(),
                OBJ_RimToGradeExposed = manholeInspection.RimToGradeExposed.ToDecimal(),
                OBJ_RimToInvert = manholeInspection.RimToInvert.ToDecimal(),

                OBJ_Geo_ProcessDescription = manholeInspection.CoordinateSystem,
                OBJ_Geo_PositionAccuracy = manholeInspection.GpsAccuracy,
                OBJ_Memo = manholeInspection.AdditionalComponentInformation,
                OBJ_Difficulty = manholeInspection.OtherManholeAppurtenances,
                OBJ_VerticalDatum = manholeInspection.VerticalDatum,
                V_OBJ_SurfaceTypeAsphalt = manholeInspection.SurfaceTypeAsphalt,
                V_OBJ_SurfaceTypeCPavement = manholeInspection.SurfaceTypeConcretePavement,
                V_OBJ_SurfaceTypeCCollar = manholeInspection.SurfaceTypeConcreteCollar,
                V_OBJ_SurfaceTypeGrassDirt = manholeInspection.SurfaceTypeGrassDirt,
                V_OBJ_SurfaceTypeGravel = manholeInspection.SurfaceTypeGravel,
                V_OBJ_SurfaceTypeOther = manholeInspection.SurfaceTypeOther,
            };
            // Coordinates are set after the initializer because MapCoordinates works on the
            // finished node object.
            MapCoordinates(manholeInspection, node);
            return node;
        }
    }
}
