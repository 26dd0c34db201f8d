/*
 * Turns a parsed MACP version 6 manhole inspection model into the Valvaria import model as one
 * step of a data-exchange handler chain, and does nothing for files whose standard name lacks
 * "macp". For each source inspection it finds or creates a job by work order and project, and
 * builds a new node. It also builds a node inspection with its observations, custom fields and
 * media, an operator reference, pipe connection entries and a fixed set of eight node parts.
 * Everything is appended to the collections of one ValvariaModelImport. That model is taken from
 * the context when one is there, so rows added earlier are kept, and it is written back at the
 * end. Lookups for jobs, operators and an inspection's first observation search those collections,
 * so the order in which rows are added decides what later calls find.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Common.BRAREZA;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.V6.Entities;
using System;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.V6.Import
{
    /// <summary>
    /// MACP v6 import step that plugs into the VxModelMappingHandler chain; its instance fields are
    /// reset on every request, so one instance handles requests one at a time.
    /// </summary>
    public class MacpV6VxModelMappingHandler : TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers.VxModelMappingHandler
    {
        private MacpV6 m_standardModel;
        /// <summary>
        /// Target model for the current request; MapJob and GetJob read defaults and jobs from this
        /// field instead of taking a parameter, so it must be set before CreateProject runs.
        /// </summary>
        private ValvariaModelImport m_model;

        /// <summary>
        /// Only passes the successor handler to the base class; there is no MACP-specific setup.
        /// </summary>
        public MacpV6VxModelMappingHandler(DataExchangeHandler successor)
            : base(successor)
        {

        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            // The match is a case-insensitive substring test, so any file standard whose name
            // contains "macp" is handled and all others leave the context untouched.
            if (!context.FileStandard.ContainsCaseLess("macp"))
            {
                return;
            }

            m_standardModel = context.GetStandardModel<MacpV6>();
            // Reusing an existing model keeps rows added by earlier handlers; a new empty model is
            // used only when the context has none.
            m_model = context.GetValvariaModel<ValvariaModelImport>() ?? new ValvariaModelImport();
            // m_model has to be assigned above before this call, because MapJob and GetJob work on
            // the field.
            this.CreateProject(m_standardModel, m_model, context);
            // Stores the filled model back so later handlers see the new project, jobs, nodes and
            // inspections.
            context.SetValvariaModel(m_model);
        }

        /// <summary>
        /// Builds the single project for this import and then maps every inspection under it; all
        /// nodes created later point to this project's key.
        /// </summary>
        private void CreateProject(MacpV6 standardModel, ValvariaModelImport vxModel, DataExchangeContext context)
        {
            // Calls the context-based CreateProject overload inherited from the base class, not
            // this private method, so it does not recurse.
            PROJECT newProject = this.CreateProject(context);
            // The project key comes from the import configuration, not from the MACP file, so
            // every imported node lands in the project named by the user.
            newProject.PRJ_Key = context.GetConfig<DataExchangeImportConfig>().ProjectName;
            vxModel.Projects.Add(newProject);
            // Adds one default job before any inspection is mapped; GetJob may later match it only
            // if an inspection's work order and trimmed project equal this job's number and
            // description.
            this.MapJob();
            this.MapNodes(standardModel, vxModel, newProject.PRJ_PK);
        }

        /// <summary>
        /// Creates a job of type "TVI" that carries the model's default section, lateral and node
        /// catalogs and templates, so those defaults are on record even when every inspection gets
        /// its own job.
        /// </summary>
        private void MapJob()
        {
            JOB job = JOB.CreateJOB(Guid.NewGuid(), "TVI");
            job.JOB_DefSectionCat_REF = m_model.DefaultSecCatalogId;
            job.JOB_DefSectionTpl_REF = m_model.DefaultSecTemplateId;
            job.JOB_DefLateralCat_REF = m_model.DefaultLatCatalogId;
            job.JOB_DefLateralTpl_REF = m_model.DefaultLatTemplateId;
            job.JOB_DefNodeCat_REF = m_model.DefaultNodCatalogId;
            job.JOB_DefNodeTpl_REF = m_model.DefaultNodTemplateId;
            m_model.Jobs.Add(job);
        }

        /// <summary>
        /// Finds the job for a work order and project pair, or creates and registers one, so
        /// inspections that share both values share one job.
        /// </summary>
        private JOB GetJob(String workorder, String project)
        {
            // Only the project is trimmed, so " P1 " and "P1" map to the same job, while work
            // orders are compared exactly as given.
            var projectName = project?.Trim();
            // The lookup uses ordinal string equality, so a null work order and an empty one are
            // different and each gets its own job.
            JOB job = m_model.Jobs.Where(f => f.JOB_Number == workorder && f.JOB_Description == projectName).FirstOrDefault(f => f.JOB_Type == "TVI");
            if (job == null)
            {
                job = JOB.CreateJOB(Guid.NewGuid(), "TVI");
                job.JOB_Number = workorder;
                job.JOB_Description = projectName;
                job.JOB_DefSectionCat_REF = m_model.DefaultSecCatalogId;
                job.JOB_DefSectionTpl_REF = m_model.DefaultSecTemplateId;
                job.JOB_DefLateralCat_REF = m_model.DefaultLatCatalogId;
                job.JOB_DefLateralTpl_REF = m_model.DefaultLatTemplateId;
                job.JOB_DefNodeCat_REF = m_model.DefaultNodCatalogId;
                job.JOB_DefNodeTpl_REF = m_model.DefaultNodTemplateId;

                // The "-" placeholders are applied only to the local copies after JOB_Number and
                // JOB_Description have been set, so the stored fields keep the raw values and the
                // next lookup with the same raw values still matches.
                workorder = String.IsNullOrEmpty(workorder) ? "-" : workorder;
                projectName = String.IsNullOrEmpty(projectName) ? "-" : projectName;
                // Example: work order "WO12" with no project gives the key "WO12 -"; with neither
                // value the key is "- -", which empty and null inputs share.
                job.JOB_Key = $"{workorder} {projectName}".Trim();
                m_model.Jobs.Add(job);
            }
            return job;
        }
        
        /// <summary>
        /// Convenience overload that takes the work order and project straight from the inspection
        /// row.
        /// </summary>
        private JOB GetJob(MacpInspectionsV6 macpInspection)
        {
            return GetJob(macpInspection.WorkOrder, macpInspection.Project);
        }

        /// <summary>
        /// Walks every MACP inspection once and creates a fresh node for each one, with no merging
        /// of rows that share a manhole number.
        /// </summary>
        private void MapNodes(MacpV6 standardModel, ValvariaModelImport vxModel, Guid project)
        {
            foreach (MacpInspectionsV6 macpInspection in standardModel.Inspections)
            {
                JOB job = this.GetJob(macpInspection);
                // The node key is set here, before the inspection and parts that point to it are
                // built.
                NODE node = this.CreateNode(macpInspection, project);
                // Building the inspection also adds its observations, observation media and
                // documents to the model, so those rows exist before the node and inspection
                // themselves are added below.
                NODINSP insp = this.CreateInspection(macpInspection, node, job, standardModel, vxModel);
                // Runs after CreateInspection because it writes the operator reference onto the
                // inspection just built.
                this.AssignOperator(macpInspection, insp, vxModel);
                this.AssignNodeEntry(macpInspection, node, standardModel, vxModel);
                this.AssignNodPart(macpInspection, node, vxModel);
                // Node and inspection are appended only after all their dependent rows, so each
                // entry, part and observation already carries their keys.
                vxModel.Nodes.Add(node);
                vxModel.NodeInspections.Add(insp);
            }
        }

        /// <summary>
        /// Always adds eight part rows per node, one for each type code from ACC to TOP, whether or
        /// not the source row has data for that part; each row is keyed by the inspection id as
        /// text.
        /// </summary>
        private void AssignNodPart(MacpInspectionsV6 macpInspection, NODE node, ValvariaModelImport vxModel)
        {
            // Step count and step material of the manhole.
            vxModel.NodeParts.Add(new NODPART()
            {
                NOP_PK = Guid.NewGuid(),
                NOP_Node_FK = node.OBJ_PK,
                NOP_Key = macpInspection.InspectionId.ToString(),
                NOP_Type = "ACC",
                NOP_Steps = macpInspection.StepNumber,
                NOP_StepsMaterial = ImportConverter.MapStepMaterialToValue(macpInspection.StepMaterial),
            });
            // Bench part: material, whether a bench is present and its lining, each run through
            // its ImportConverter mapping.
            vxModel.NodeParts.Add(new NODPART()
            {
                NOP_PK = Guid.NewGuid(),
                NOP_Node_FK = node.OBJ_PK,
                NOP_Key = macpInspection.InspectionId.ToString(),
                NOP_Type = "BEN",
                NOP_Material = ImportConverter.MapNodeMaterialToValue(macpInspection.BenchMaterial),
                NOP_BenchPresent = ImportConverter.MapBenchPresentToValue(macpInspection.BenchPresent),
                NOP_Lining = ImportConverter.MapNodeLiningToValue(macpInspection.BenchLining),
            });
            // Wall part: NOP_Size1 and NOP_Size2 take the wall diameter and the second wall size,
            // and NOP_Lining and NOP_Lining2 hold the interior and exterior lining.
            vxModel.NodeParts.Add(new NODPART()
            {
                NOP_PK = Guid.NewGuid(),
                NOP_Node_FK = node.OBJ_PK,
                NOP_Key = macpInspection.InspectionId.ToString(),
                NOP_Type = "CHA",
                NOP_Size1 = macpInspection.WallDiam,
                NOP_Size2 = macpInspection.WallBySize,
                NOP_Material = ImportConverter.MapNodeMaterialToValue(macpInspection.WallMaterial),
                NOP_DepthTo = macpInspection.WallDepth,
                NOP_Lining = ImportConverter.MapNodeLiningToValue(macpInspection.WallLiningInterior),
                NOP_Lining2 = ImportConverter.MapNodeLiningToValue(macpInspection.WallLiningExterior),
            });
            // Channel part; NOP_InsertType is reused here for the channel type, and the exposure
            // goes through GetChannelExposure rather than a Map method.
            vxModel.NodeParts.Add(new NODPART()
            {
                NOP_PK = Guid.NewGuid(),
                NOP_Node_FK = node.OBJ_PK,
                NOP_Key = macpInspection.InspectionId.ToString(),
                NOP_Type = "CHN",
                NOP_Material = ImportConverter.MapNodeMaterialToValue(macpInspection.ChannelMaterial),
                NOP_ChannelInstalled = ImportConverter.MapChannelInstalledToValue(macpInspection.ChannelInstalled),
                NOP_InsertType = ImportConverter.MapChannelTypeToValue(macpInspection.ChannelType),
                NOP_Exposures = ImportConverter.GetChannelExposure(macpInspection.ChannelExposure),
            });
            // Cover part: the cover, frame, seal and insert condition flags are copied one to one
            // into the V_ fields. Frame measures reuse generic slots: bearing surface width to
            // NOP_Entry, bearing depth to NOP_DepthTo, clear opening to NOP_HoleDia and frame
            // depth to NOP_InvertLevel.
            vxModel.NodeParts.Add(new NODPART()
            {
                NOP_PK = Guid.NewGuid(),
                NOP_Node_FK = node.OBJ_PK,
                NOP_Key = macpInspection.InspectionId.ToString(),
                NOP_Type = "COV",
                NOP_Shape = ImportConverter.MapCoverShapeToValue(macpInspection.CoverShape),
                NOP_Size1 = macpInspection.CoverSize,
                NOP_Size2 = macpInspection.CoverSizeWidth,
                NOP_Material = ImportConverter.MapNodeMaterialToValue(macpInspection.CoverMaterial),
                V_NOP_CoverTypeSolid = macpInspection.CoverTypeSolid,
                V_NOP_CoverTypeVented = macpInspection.CoverTypeVented,
                V_NOP_CoverTypeGasketed = macpInspection.CoverTypeGasketed,
                V_NOP_CoverTypeBolted = macpInspection.CoverTypeBolted,
                V_NOP_CoverTypeInnerCover = macpInspection.CoverTypeInnerCover,
                V_NOP_CoverTypeLocking = macpInspection.CoverTypeLocking,
                V_NOP_CoverTypeHatchDouble = macpInspection.CoverTypeHatchDouble,
                V_NOP_CoverTypeHatchSingle = macpInspection.CoverTypeHatchSingle,
                V_NOP_CoverTypeLamphole = macpInspection.CoverTypeLamphole,
                V_NOP_CoverConditionSound = macpInspection.CoverConditionSound,
                V_NOP_CoverConditionBroken = macpInspection.CoverConditionBroken,
                V_NOP_CoverConditionCorroded = macpInspection.CoverConditionCorroded,
                V_NOP_CoverConditionCracked = macpInspection.CoverConditionCracked,
                V_NOP_CoverConditionBoltsMissing = macpInspection.CoverConditionBoltsMissing,
                V_NOP_CoverConditionMissing = macpInspection.CoverConditionMissing,
                V_NOP_CoverConditionRestraintDefective = macpInspection.CoverConditionRestraintDefective,
                V_NOP_CoverConditionRestraintMissing = macpInspection.CoverConditionRestraintMissing,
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
                V_NOP_InsertConditionSound = macpInspection.InsertConditionSound,
                V_NOP_InsertConditionPoorlyFitting = macpInspection.InsertConditionPoorlyFitting,
                V_NOP_InsertConditionCracked = macpInspection.InsertConditionCracked,
                V_NOP_InsertConditionLeaking = macpInspection.InsertConditionLeaking,
                V_NOP_InsertConditionInsertFell = macpInspection.InsertConditionInsertFell,
                V_NOP_InsertConditionCorroded = macpInspection.InsertConditionCorroded,

                NOP_Number = macpInspection.HoleNumber,
                NOP_BearingDia = macpInspection.CoverBearingSurfaceDia,
                NOP_BearingWidth = macpInspection.CoverBearingSurfaceDiaWidth,
                NOP_FrameFit = ImportConverter.MapFrameFitToValue(macpInspection.CoverFrameFit),
                NOP_InsertType = ImportConverter.MapCoverInsertTypeToValue(macpInspection.CoverInsertType),
                NOP_Material2 = ImportConverter.MapNodeMaterialToValue(macpInspection.FrameMaterial),
                NOP_Entry = macpInspection.FrameBearingSurfaceWidth.ToDecimal(),
                NOP_DepthTo = macpInspection.FrameBearingSurfaceDepth.ToDecimal(),
                NOP_HoleDia = macpInspection.FrameClearOpenDiam.ToDecimal(),
                NOP_Height = macpInspection.FrameOffsetDistance,
                NOP_HoleSize = ImportConverter.MapHoleDiameterToValue(macpInspection.HoleDiameter),
                NOP_Sealing = ImportConverter.MapSealingToValue(macpInspection.FrameSealInflow),
                NOP_InvertLevel = macpInspection.FrameDepth.ToDecimal(),
            });
            // Chimney part: two materials, clear opening in NOP_Exit and depth in NOP_DepthTo,
            // with interior and exterior lining as for the wall.
            vxModel.NodeParts.Add(new NODPART()
            {
                NOP_PK = Guid.NewGuid(),
                NOP_Node_FK = node.OBJ_PK,
                NOP_Key = macpInspection.InspectionId.ToString(),
                NOP_Type = "SHA",
                NOP_Material = ImportConverter.MapNodeMaterialToValue(macpInspection.ChimneyMaterial1),
                NOP_Material2 = ImportConverter.MapNodeMaterialToValue(macpInspection.ChimneyMaterial2),
                NOP_InsertType = ImportConverter.MapChimneyIniToValue(macpInspection.ChimneyInI),
                NOP_Exit = macpInspection.ChimneyClearOpening,
                NOP_DepthTo = macpInspection.ChimneyDepth.ToDecimal(),
                NOP_Lining = ImportConverter.MapNodeLiningToValue(macpInspection.ChimneyLiningInterior),
                NOP_Lining2 = ImportConverter.MapNodeLiningToValue(macpInspection.ChimneyLiningExterior),
            });
            // Cone part: the cone type is stored in NOP_Concentricity, and depth and linings are
            // filled as for the other parts.
            vxModel.NodeParts.Add(new NODPART()
            {
                NOP_PK = Guid.NewGuid(),
                NOP_Node_FK = node.OBJ_PK,
                NOP_Type = "TAP",
                NOP_Concentricity = ImportConverter.MapConeTypeToValue(macpInspection.ConeType),
                NOP_Key = macpInspection.InspectionId.ToString(),
                NOP_Material = ImportConverter.MapNodeMaterialToValue(macpInspection.ConeMaterial),
                NOP_DepthTo = macpInspection.ConeDepth.ToDecimal(),
                NOP_Lining = ImportConverter.MapNodeLiningToValue(macpInspection.ConeLiningInterior),
                NOP_Lining2 = ImportConverter.MapNodeLiningToValue(macpInspection.ConeLiningExterior),
            });
            // Adjustment ring part: ring type in NOP_PartType, the six ring condition flags,
            // height and material.
            vxModel.NodeParts.Add(new NODPART()
            {
                NOP_PK = Guid.NewGuid(),
                NOP_Node_FK = node.OBJ_PK,
                NOP_Key = macpInspection.InspectionId.ToString(),
                NOP_Type = "TOP",
                NOP_PartType = ImportConverter.MapAdjustmentRingTypeToValue(macpInspection.AdjustmentRingType),
                V_NOP_RingConditionSound = macpInspection.RingConditionSound,
                V_NOP_RingConditionCracked = macpInspection.RingConditionCracked,
                V_NOP_RingConditionBroken = macpInspection.RingConditionBroken,
                V_NOP_RingConditionCorroded = macpInspection.RingConditionCorroded,
                V_NOP_RingConditionLeaking = macpInspection.RingConditionLeaking,
                V_NOP_RingConditionPoorInstall = macpInspection.RingConditionPoorInstall,
                NOP_Height = macpInspection.AdjustmentRingHeight.ToDecimal(),
                NOP_Material = ImportConverter.MapNodeMaterialToValue(macpInspection.AdjustmentRingMaterial),
            });
        }

        /// <summary>
        /// Copies the ten custom text fields of the matching custom-field rows into INS_Spare1 to
        /// INS_Spare10.
        /// </summary>
        private void AssignCustomFields(NODINSP inspection, MacpV6 standardModel, int inspectionId)
        {
            // Each matching row overwrites all ten spares, so with several rows for one inspection
            // the last row wins, and with none the spares stay unset.
            foreach (MacpCustomField customField in standardModel.CustomFields.Where(f => f.InspectionId == inspectionId))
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
        /// Adds one node entry per connection row of this inspection; an inspection without
        /// connections gets no entries.
        /// </summary>
        private void AssignNodeEntry(MacpInspectionsV6 macpInspection, NODE node, MacpV6 standardModel, ValvariaModelImport vxModel)
        {
            var connections = standardModel.Connections.Where(x => x.InspectionId == macpInspection.InspectionId);
            foreach (MacpConnectionsV6 connection in connections)
            {
                NODENTRY entry = new NODENTRY();
                entry.NOE_PK = Guid.NewGuid();
                entry.NOE_Node_FK = node.OBJ_PK;
                // The pipe number is converted to an integer and used as the entry's sort order.
                entry.NOE_SortOrder = connection.PipeNumber.ToInteger();
                entry.NOE_ClockPosition = connection.ClockPosition;
                entry.NOE_Drop = connection.RimToInvert.ToDecimal();
                entry.NOE_Type = ImportConverter.MapEntryDirectionToValue(connection.Direction);
                entry.NOE_Material = ImportConverter.MapNodeMaterialToValue(connection.Material);
                entry.NOE_Shape = ImportConverter.MapShapeToValue(connection.Shape);
                // A null height or width stays null; any other value is copied as is.
                entry.NOE_Size1 = connection.Height == null ? (decimal?)null : connection.Height.GetValueOrDefault();
                entry.NOE_Size2 = connection.Width == null ? (decimal?)null : connection.Width.GetValueOrDefault();
                // Pipe condition and seal condition share the same MapPipeSealContionsV6ToValue
                // mapping.
                entry.NOE_PipeCondition = ImportConverter.MapPipeSealContionsV6ToValue(connection.PipeCondition);
                entry.NOE_SealCondition = ImportConverter.MapPipeSealContionsV6ToValue(connection.SealCondition);
                entry.NOE_SpecialCondition = ImportConverter.MapSpecialConditionToValue(connection.SpecialCondition);
                entry.NOE_Memo = connection.Comments;
                entry.NOE_StructureID = connection.StructureId;
                vxModel.NodeEntries.Add(entry);
            }
        }

        /// <summary>
        /// Builds the node inspection for one MACP row, links it to the node and job, and then
        /// fills custom fields, observations and media that depend on its key and primary key.
        /// </summary>
        private NODINSP CreateInspection(MacpInspectionsV6 macpInspection, NODE node, JOB job, MacpV6 standardModel, ValvariaModelImport vxModel)
        {
            NODINSP insp = new NODINSP();
            insp.INS_PK = Guid.NewGuid();
            insp.INS_Job_FK = job.JOB_PK;
            insp.INS_Node_FK = node.OBJ_PK;
            // The key is the MACP inspection id as text; AssignObservations and
            // CreateInspectionMedia turn it back into an integer to find their rows.
            insp.INS_Key = macpInspection.InspectionId.ToString();
            insp.INS_Type = "TVI";
            insp.INS_Purpose = ImportConverter.MapNodePurposeToValue(macpInspection.Purpose);
            insp.INS_Weather = ImportConverter.MapWeatherToValue(macpInspection.Weather);
            insp.INS_CleanedMethod = ImportConverter.MapPreCleandedString(macpInspection.PreCleaning);
            insp.INS_CleanedDate = macpInspection.DateCleaned;
            insp.INS_VideoRef = macpInspection.MediaLabel;
            insp.INS_IsImperial = macpInspection.IsImperial;
            insp.INS_Memo = macpInspection.AdditionalInfo;
            insp.INS_RunOff = ImportConverter.MapRunOffToValue(macpInspection.PotentialFomRunoff);
            // INS_Template_REF gets the model default here, but the assignment further down
            // replaces it.
            insp.INS_Template_REF = vxModel.DefaultNodTemplateId;
            insp.INS_Catalog_REF = vxModel.DefaultNodCatalogId;
            insp.INS_StartDate = macpInspection.Date;
            insp.INS_StartTime = macpInspection.Time;
            insp.INS_ProcessingState = ImportConverter.MapProcessingStateToValue(macpInspection.InspectionStatus);
            insp.INS_EvidenceSurcharge = ImportConverter.MapEvidenceSurchargeToValue(macpInspection.EvidenceSurcharge);
            insp.INS_SheetNumber = macpInspection.SheetNumber;
            insp.INS_Pressure = macpInspection.PressureValue;
            // This later assignment decides the stored template, taken from the inspection level
            // and the unit system.
            insp.INS_Template_REF = ImportConverter.MapInspectionLevelToValue(macpInspection.InspectionLevel, macpInspection.IsImperial);
            // The job is shared by every inspection with the same work order and project, so the
            // last non-empty PO number among them ends up as the contract number; empty values
            // leave it unchanged.
            job.JOB_ContractNumber = String.IsNullOrEmpty(macpInspection.PoNumber) ? job.JOB_ContractNumber : macpInspection.PoNumber;
            this.AssignCustomFields(insp, standardModel, macpInspection.InspectionId);
            // Must come after INS_Key and INS_PK are set, since observations are matched by the
            // key and linked by the primary key.
            this.AssignObservations(insp, standardModel, vxModel);
            return insp;
        }

        /// <summary>
        /// Maps each condition row of the inspection to an observation with its media, then
        /// attaches the inspection-level media.
        /// </summary>
        private void AssignObservations(NODINSP insp, MacpV6 standardModel, ValvariaModelImport vxModel)
        {
            var conditions = standardModel.Conditions.Where(x => x.InspectionId == insp.INS_Key.ToInteger());
            foreach (MacpConditionsV6 ob in conditions)
            {
                NODOBS nodObs = this.CreateNodeObs(insp, ob);
                // The observation is added to the model before its media are mapped, so the
                // first-observation lookup in AssignObservationMedia and CreateInspectionMedia can
                // find it.
                vxModel.NodeObservations.Add(nodObs);
                this.AssignObservationMedia(ob, nodObs, standardModel, vxModel);
            }

            // create inspection media
            this.CreateInspectionMedia(insp, standardModel, vxModel);
        }

        /// <summary>
        /// Turns the media rows of one condition into photo media on the observation and video
        /// files into either one clip on the inspection's first observation or documents on the
        /// inspection.
        /// </summary>
        private void AssignObservationMedia(MacpConditionsV6 obs, NODOBS nodObs, MacpV6 standardModel, ValvariaModelImport vxModel)
        {
            // One counter numbers photos and then clips for this condition, and also picks the
            // photo type.
            var counter = 1;

            // Only rows with a non-empty image reference become photos.
            foreach (MacpConditionMedia media in standardModel.ConditionsMedia.Where(f => f.ConditionId == obs.ConditionId && !String.IsNullOrEmpty(f.ImageReference)))
            {
                NODOBSMM nodObsMedia = NODOBSMM.CreateNODOBSMM(
                    Guid.NewGuid(),
                    nodObs.OBS_PK,
                    this.ChooseCorrectPhotoType(counter),
                    media.ImageReference);
                nodObsMedia.OMM_FilePath = media.ImagePath;
                nodObsMedia.OMM_SortOrder = counter++;
                vxModel.NodeObservationMedias.Add(nodObsMedia);
            }

            var insPk = nodObs.OBS_Inspection_FK;
            // The first observation stored for this inspection; because the caller added nodObs
            // before this call, this is never null here, though it may be an earlier observation
            // than nodObs.
            var firstObs = vxModel.NodeObservations.FirstOrDefault(x => x.OBS_Inspection_FK.Equals(insPk));
            var containsClip = false;
            if (firstObs != null)
            {
                // Checks whether that first observation already has a clip, so each inspection
                // gets at most one clip through this method.
                containsClip = vxModel.NodeObservationMedias.Any(x =>
                    x.OMM_Observation_FK.Equals(firstObs.OBS_PK) && x.OMM_Type.Equals("CLI"));
            }

            foreach (MacpConditionMedia media in standardModel.ConditionsMedia.Where(f => f.ConditionId == obs.ConditionId && !String.IsNullOrEmpty(f.VideoFile)))
            {
                // The first video seen while no clip exists becomes the clip on the first
                // observation; containsClip is then set so the remaining videos take the document
                // path.
                if (firstObs != null && !containsClip)
                {
                    NODOBSMM nodObsMedia = NODOBSMM.CreateNODOBSMM(
                        Guid.NewGuid(),
                        firstObs.OBS_PK,
                        "CLI",
                        media.VideoFile);
                    nodObsMedia.OMM_FilePath = media.VideoFilePath;
                    // The clip continues the photo numbering; after two photos it gets sort order
                    // 3.
                    nodObsMedia.OMM_SortOrder = counter++;
                    vxModel.NodeObservationMedias.Add(nodObsMedia);
                    containsClip = true;
                }
                else
                {
                    // Extra videos are stored as "DOC_CLI" documents on the inspection record
                    // instead of as observation media.
                    DOCU nodObsMedia = DOCU.CreateDOCU(Guid.NewGuid(), "DOC_CLI", media.VideoFile);
                    nodObsMedia.DOC_Record_REF = insPk;
                    nodObsMedia.DOC_TableDir_REF = TableCacheHelper.NODINSPPk;
                    nodObsMedia.DOC_FilePath = media.VideoFilePath;
                    vxModel.Documents.Add(nodObsMedia);
                }
            }
        }

        /// <summary>
        /// Maps the running photo counter to a photo type: 1 to 4 give PI1 to PI4, and every other
        /// value, including 5 and above, gives PI5.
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
        /// Sorts the inspection-level media: metafiles become scan media on the first observation,
        /// one video becomes its clip, and other videos and all pictures become documents on the
        /// inspection.
        /// </summary>
        private void CreateInspectionMedia(NODINSP insp, MacpV6 standardModel, ValvariaModelImport vxModel)
        {
            // The key was set from an integer id, so this turns it back into that id for matching
            // the media rows.
            int? inspId = insp.INS_Key.ToInteger();
            
            // Rows whose name is null, empty or whitespace are skipped; a row with both a video
            // and an image name appears in both lists and yields two records.
            var videos = standardModel.InspectionsMedias.Where(x => x.InspectionId == inspId && !string.IsNullOrWhiteSpace(x.VideoName));
            var pictures = standardModel.InspectionsMedias.Where(x => x.InspectionId == inspId && !string.IsNullOrWhiteSpace(x.ImageName));

            foreach (MacpInspectionMedia video in videos)
            {
                string fileName = video.VideoName;
                string extension = System.IO.Path.GetExtension(fileName);
                var nodinspPk = insp.INS_PK;
                // The first observation is looked up again for each video, so a clip added in an
                // earlier pass is seen by the containsClip check below.
                var firstObs = vxModel.NodeObservations.FirstOrDefault(x => x.OBS_Inspection_FK.Equals(nodinspPk));

                var containsClip = false;
                if (firstObs != null)
                {
                    containsClip = vxModel.NodeObservationMedias.Any(x =>
                        x.OMM_Observation_FK.Equals(firstObs.OBS_PK) && x.OMM_Type.Equals("CLI"));
                }

                // The document type is derived from the file name's extension and decides below
                // whether a video can become a clip.
                string type = TORLATIX.ValvaRia.Data.DocumentHelpers.GetDocumentTypeFromExtension(video.VideoName);

                // && binds tighter than ||, so this matches any ".IPF" file, or a ".TXT" file
                // whose name contains "HEADER"; both tests ignore case.
                if (extension.EqualsCaseLess(".IPF") || extension.EqualsCaseLess(".TXT") && fileName.ContainsCaseLess("HEADER") )
                {
                    // IPF files are metafiles and go into the "scanned" tab; also header files
                    if (firstObs != null)
                    {
                        var filePath = String.Empty;
                        // Only a relative location is kept as the file path; a rooted location
                        // leaves the path empty.
                        if (!System.IO.Path.IsPathRooted(video.VideoLocation))
                        {
                            filePath = video.VideoLocation;
                        }

                        NODOBSMM nodObsMedia = NODOBSMM.CreateNODOBSMM(
                            Guid.NewGuid(),
                            firstObs.OBS_PK,
                            "SCA",
                            fileName);
                        // Flags the first observation as having a scan so the scan media belongs
                        // to it.
                        firstObs.V_OBS_Scan = true;
                        nodObsMedia.OMM_FilePath = filePath;
                        vxModel.NodeObservationMedias.Add(nodObsMedia);
                    }
                }
                else if (type == "DOC_CLI" && firstObs != null && !containsClip)
                {
                    // AVI, MP4, and others go into the Clips tab
                    NODOBSMM nodObsMedia = NODOBSMM.CreateNODOBSMM(
                        Guid.NewGuid(),
                        firstObs.OBS_PK,
                        "CLI",
                        video.VideoName);
                    nodObsMedia.OMM_FilePath = video.VideoLocation;
                    // The sort order puts the clip after the media already counted in the first
                    // observation's NODOBSMM collection.
                    nodObsMedia.OMM_SortOrder = firstObs.NODOBSMM.Count() + 1;
                    vxModel.NodeObservationMedias.Add(nodObsMedia);
                }
                else
                {
                    // Any other video, or a clip-type video when a clip already exists or no
                    // observation exists, becomes a document of the derived type on the
                    // inspection.
                    DOCU doc = DOCU.CreateDOCU(Guid.NewGuid(), type, video.VideoName);
                    doc.DOC_Record_REF = insp.INS_PK;
                    doc.DOC_TableDir_REF = TableCacheHelper.NODINSPPk;
                    doc.DOC_FilePath = video.VideoLocation;
                    vxModel.Documents.Add(doc);
                }
            }

            // Every picture becomes a "DOC_PIC" document on the inspection, with the image
            // location as its path.
            foreach (MacpInspectionMedia picture in pictures)
            {
                DOCU doc = DOCU.CreateDOCU(Guid.NewGuid(), "DOC_PIC", picture.ImageName);
                doc.DOC_Record_REF = insp.INS_PK;
                doc.DOC_TableDir_REF = TableCacheHelper.NODINSPPk;
                doc.DOC_FilePath = picture.ImageLocation;
                vxModel.Documents.Add(doc);
            }
        }

        /// <summary>
        /// Copies one MACP condition row into an observation linked to the inspection; the two
        /// continuous-defect codes come from GetCode1 and GetCode2.
        /// </summary>
        private NODOBS CreateNodeObs(NODINSP insp, MacpConditionsV6 ob)
        {
            return new NODOBS()
            {
                OBS_PK = Guid.NewGuid(),
                OBS_Inspection_FK = insp.INS_PK,
                OBS_Depth = ob.Distance,
                OBS_OpCode = ob.MacpCode,
                OBS_VideoCtr = ob.VcrTime.ToInteger(),
                OBS_TimeCtr = ob.Counter.ToString(),
                OBS_ClockPos1 = ob.ClockAtFrom,
                OBS_ClockPos2 = ob.ClockTo,
                OBS_Q1_Value = ob.Value1StDimension,
                OBS_Q2_Value = ob.Value2NdDimension,
                OBS_Q3_Value = ob.ValuePercent,
                OBS_CD_Code1 = this.GetCode1(ob),
                OBS_CD_Code2 = this.GetCode2(ob),
                OBS_AtStep = ob.Step,
                OBS_AtJoint = ob.Joint,
                OBS_Memo = ob.Remarks,
                OBS_PartType = ob.MhComponentId
            };
        }

        /// <summary>
        /// Reads the first character of Continuous as the continuous-defect marker: "S" gives "1",
        /// "F" gives "9", and blank or any other value gives "0".
        /// </summary>
        private String GetCode2(MacpConditionsV6 ob)
        {
            if (String.IsNullOrWhiteSpace(ob.Continuous))
            {
                return "0";
            }


            string item = ob.Continuous.SafeSubstringAndTrim(0, 1);
            if (String.IsNullOrWhiteSpace(item))
            {
                return "0";
            }

            // The comparison is case-sensitive, so "S01" yields "1" but "s01" yields "0".
            switch (item)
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
        /// Returns the first three characters of Continuous, trimmed, as the continuous-defect
        /// code, or null when Continuous is blank; "S01" yields "S01".
        /// </summary>
        private String GetCode1(MacpConditionsV6 ob)
        {
            if (String.IsNullOrWhiteSpace(ob.Continuous))
            {
                return null;
            }

            return ob.Continuous.SafeSubstringAndTrim(0, 3);
        }

        /// <summary>
        /// Links the inspection to an operator named by SurveyedBy, reusing an operator of type
        /// "OPE" already in the model, so each surveyor is created once per model.
        /// </summary>
        private void AssignOperator(MacpInspectionsV6 macpInspection, NODINSP insp, ValvariaModelImport vxModel)
        {
            // No surveyor means the inspection keeps no operator reference and no operator is
            // created.
            if (String.IsNullOrWhiteSpace(macpInspection.SurveyedBy))
            {
                return;
            }
            // The key comparison ignores case, so "Smith" and "SMITH" share one operator, which
            // keeps the spelling and certificate number of the first inspection that created it.
            var op = vxModel.Operators.FirstOrDefault(x => x.OP_Key.EqualsCaseLess(macpInspection.SurveyedBy) && x.OP_Type == "OPE");
            if (op != null)
            {
                insp.INS_Operator_REF = op.OP_PK;
            }
            else
            {
                OPERATOR operatorSolution = new OPERATOR();
                operatorSolution.OP_PK = Guid.NewGuid();
                operatorSolution.OP_Key = macpInspection.SurveyedBy;
                operatorSolution.OP_Type = "OPE";
                operatorSolution.OP_Name1 = macpInspection.SurveyedBy;
                operatorSolution.OP_CertificateNo = macpInspection.CertificateNumber;
                insp.INS_Operator_REF = operatorSolution.OP_PK;
                vxModel.Operators.Add(operatorSolution);
            }
        }

        /// <summary>
        /// Builds a new manhole node under the given project from the inspection's location,
        /// ownership, depth and surface data.
        /// </summary>
        private NODE CreateNode(MacpInspectionsV6 manholeInspection, Guid project)
        {
            NODE node = new NODE()
            {
                OBJ_PK = Guid.NewGuid(),
                OBJ_Project_FK = project,
                OBJ_Type = "NOD",
                OBJ_Key = manholeInspection.ManholeNumber,
                OBJ_Usage = ImportConverter.MapUsageToValue(manholeInspection.MhUse),
                OBJ_Access = ImportConverter.MapAccessTypeToValue(manholeInspection.AccessType),
                OBJ_Ownership = manholeInspection.Owner,
                OBJ_Drainage = manholeInspection.DrainageArea,
                OBJ_City = manholeInspection.City,
                OBJ_Street = manholeInspection.Street,
                OBJ_Situation = ImportConverter.MapSituationToValue(manholeInspection.LocationCode),
                OBJ_Locality = manholeInspection.LocationDetails,
                OBJ_ConstructionDate = manholeInspection.YearBuilt.ToDateTimeSafeSql("yyyy"),
                OBJ_RenewDate = manholeInspection.YearRenewed.ToDateTimeSafeSql("yyyy"),
                OBJ_DepthToInvert = manholeInspection.RimToInvert,
                OBJ_GradeToInvert = manholeInspection.GradeToInvert,
                OBJ_RimToGrade = manholeInspection.RimToGrade,
                OBJ_RimToInvert = manholeInspection.RimToInvert,
                OBJ_Geo_ProcessDescription = manholeInspection.CoordinateSystem,
                OBJ_Geo_PositionAccuracy = ImportConverter.MapGpsAccuracyToValue(manholeInspection.GpsAccuracy),
                OBJ_Importance = manholeInspection.Category,
                OBJ_Spare10 = manholeInspection.Customer,
                OBJ_Memo = manholeInspection.AdditionalComponentInfo,
                V_OBJ_SurfaceTypeAsphalt = manholeInspection.SurfaceTypeAsphalt,
                V_OBJ_SurfaceTypeCPavement = manholeInspection.SurfaceTypeConcretePavement,
                V_OBJ_SurfaceTypeCCollar = manholeInspection.SurfaceTypeConcreteCollar,
                V_OBJ_SurfaceTypeGrassDirt = manholeInspection.SurfaceTypeGrassDirt,
                V_OBJ_SurfaceTypeGravel = manholeInspection.SurfaceTypeGravel,
                V_OBJ_SurfaceTypeOther = manholeInspection.SurfaceTypeOther,
            };
            // Missing coordinates become 0, with Northing as Y and Easting as X; Northing 5000
            // with no Easting or Elevation gives the point X 0, Y 5000, Z 0.
            node.UpdateCoverPoint(new SDK.GIS.Infrastructure.Dimension.Point3D
            {
                Y = (double)(manholeInspection.Northing ?? 0),
                X = (double)(manholeInspection.Easting ?? 0),
                Z = (double)(manholeInspection.Elevation ?? 0),
            });
            return node;
        }
    }
}
