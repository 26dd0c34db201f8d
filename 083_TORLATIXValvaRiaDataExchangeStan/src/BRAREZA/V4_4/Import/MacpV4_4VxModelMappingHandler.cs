/*
 * Converts a parsed MACP 4.4 manhole inspection file into the import model that the handler chain
 * shares, but only when the context's file standard mentions "macp". HandleRequestInternal stores
 * the standard model and the import model in fields, then CreateProject adds one project and a
 * default TVI job and walks every inspection. For each inspection, MapNodes builds a node, picks
 * or creates a job, and builds a node inspection with its custom fields, observations and media.
 * It then links customer and operator records and adds the node's connections and its eight
 * structural parts. MapJob has to run before the inspections are walked, because GetJob falls back
 * to the first job in the model.
 */
using System;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Common.BRAREZA;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.V4_4.Entities;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using DataExchangeContext = TORLATIX.ValvaRia.DataExchange.Base.Infrastructure.DataExchangeContext;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.V4_4.Import
{
    /// <summary>
    /// Import handler for MACP 4.4 data; the successor given to the constructor is handed to the
    /// base handler.
    /// </summary>
    public class MacpV4_4VxModelMappingHandler : VxModelMappingHandler
    {
        #region members

        /// <summary>
        /// Parsed MACP 4.4 source, taken from the context on each call to HandleRequestInternal.
        /// </summary>
        private MacpV4_4 m_standardModel;

        /// <summary>
        /// Target import model, reused from the context or newly created, read by MapJob and GetJob
        /// for the default catalog and template ids and their job list.
        /// </summary>
        private ValvariaModelImport m_model;

        #endregion

        #region

        public MacpV4_4VxModelMappingHandler(DataExchangeHandler successor) : base(successor)
        {
        }

        #endregion

        #region

        /// <summary>
        /// The match on the file standard ignores case, so "MACP" or "Macp" also qualify; any other
        /// standard returns without reading or writing the context.
        /// </summary>
        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            if (!context.FileStandard.ContainsCaseLess("macp"))
            {
                return;
            }

            m_standardModel = context.GetStandardModel<MacpV4_4>();
            // Reusing an existing model lets earlier handlers' projects, jobs and lookups stay in
            // place, and the later participant and operator searches also see their entries.
            m_model = context.GetValvariaModel<ValvariaModelImport>() ?? new ValvariaModelImport();

            CreateProject(m_standardModel, m_model, context);

            // The model is written back even if it already came from the context, so a new
            // instance becomes visible to later handlers.
            context.SetValvariaModel(m_model);
        }

        /// <summary>
        /// Order matters: the project must exist before nodes can reference its key, and MapJob
        /// must add a job before MapNodes calls GetJob.
        /// </summary>
        private void CreateProject(MacpV4_4 standardModel, ValvariaModelImport vxModel, DataExchangeContext context)
        {
            // Calls the base-class overload that takes only the context; its key is then replaced
            // by the configured project name.
            var project = CreateProject(context);
            project.PRJ_Key = context.GetConfig<DataExchangeImportConfig>().ProjectName;
            
            vxModel.Projects.Add(project);

            MapJob();

            MapNodes(standardModel, vxModel, project.PRJ_PK);
        }

        /// <summary>
        /// Adds a TVI job with no number or description that carries the model's default section,
        /// lateral and node catalogs and templates, as the fallback for inspections without work
        /// order and project.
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
        /// Returns the job for an inspection's work order and project pair, creating and
        /// registering it on first use so later inspections with the same pair share it.
        /// </summary>
        private JOB GetJob(MacpInspectionsV4_4 macpInspection)
        {
            // Only when both values are blank is the fallback used, and that is the first job in
            // the model's list, which is not necessarily the one MapJob added if the context model
            // already had jobs.
            if (string.IsNullOrWhiteSpace(macpInspection.WorkOrder) && string.IsNullOrWhiteSpace(macpInspection.Project))
            {
                return m_model.Jobs.First();
            }

            // Both number and description must match exactly (case-sensitive), and only TVI jobs
            // count; a pair with one side blank still gets its own job here.
            var job = m_model.Jobs.Where(f => f.JOB_Number == macpInspection.WorkOrder && f.JOB_Description == macpInspection.Project).FirstOrDefault(f => f.JOB_Type == "TVI");
            if (job == null)
            {
                job = JOB.CreateJOB(Guid.NewGuid(), "TVI");
                // Key is the two values joined by a space, for example work order "W12" and
                // project "North" give "W12 North".
                job.JOB_Key = macpInspection.WorkOrder + " " + macpInspection.Project;
                job.JOB_Number = macpInspection.WorkOrder;
                job.JOB_Description = macpInspection.Project;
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

        /// <summary>
        /// Each source inspection produces one node and one node inspection; nothing merges nodes
        /// that share a manhole number.
        /// </summary>
        private void MapNodes(MacpV4_4 standardModel, ValvariaModelImport vxModel, Guid project)
        {
            foreach (var macpInspection in standardModel.Inspections)
            {
                var job = GetJob(macpInspection);
                var node = CreateNode(macpInspection, project);
                // The inspection is created before participant and operator assignment because
                // those steps read its job key and set its operator reference.
                var inspection = CreateInspection(macpInspection, node, job, standardModel, vxModel);
                
                AssignParticipant(macpInspection, inspection, vxModel);
                AssignOperator(macpInspection, inspection, vxModel);
                AssignNodeEntry(macpInspection, node, standardModel, vxModel);
                AssignNodPart(macpInspection, node, vxModel);

                // Node and inspection are added only after their parts, entries, observations and
                // media have already been added to the model.
                vxModel.Nodes.Add(node);
                vxModel.NodeInspections.Add(inspection);
            }
        }

        /// <summary>
        /// Always adds exactly eight parts per node (ACC, BEN, CHA, CHN, COV, SHA, TAP, TOP), even
        /// when the matching source fields are empty; all share the node key and use the inspection
        /// id as their key.
        /// </summary>
        private void AssignNodPart(MacpInspectionsV4_4 macpInspection, NODE node, ValvariaModelImport vxModel)
        {
            vxModel.NodeParts.Add(
                new NODPART
                {
                    NOP_PK = Guid.NewGuid(),
                    NOP_Node_FK = node.OBJ_PK,
                    NOP_Key = macpInspection.InspectionId.ToString(),
                    NOP_Type = "ACC",
                    NOP_Steps = macpInspection.StepNumber,
                    NOP_StepsMaterial = ImportConverter.MapStepMaterialToValue(macpInspection.StepMaterial)
                });

            // Bench part: material, presence and lining are each turned into stored values by
            // ImportConverter.
            vxModel.NodeParts.Add(
                new NODPART
                {
                    NOP_PK = Guid.NewGuid(),
                    NOP_Node_FK = node.OBJ_PK,
                    NOP_Key = macpInspection.InspectionId.ToString(),
                    NOP_Type = "BEN",
                    NOP_Material = ImportConverter.MapNodeMaterialToValue(macpInspection.BenchMaterial),
                    NOP_BenchPresent = ImportConverter.MapBenchPresentToValue(macpInspection.BenchPresent),
                    NOP_Lining = ImportConverter.MapNodeLiningToValue(macpInspection.BenchLining)
                });

            // Wall part: diameter and the second size go to the two size columns, and interior and
            // exterior lining go to the two lining columns.
            vxModel.NodeParts.Add(
                new NODPART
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
                    NOP_Lining2 = ImportConverter.MapNodeLiningToValue(macpInspection.WallLiningExterior)
                });

            // Channel part: the boolean installed flag is stored as "Y" or "N".
            vxModel.NodeParts.Add(
                new NODPART
                {
                    NOP_PK = Guid.NewGuid(),
                    NOP_Node_FK = node.OBJ_PK,
                    NOP_Key = macpInspection.InspectionId.ToString(),
                    NOP_Type = "CHN",
                    NOP_Material = ImportConverter.MapNodeMaterialToValue(macpInspection.ChannelMaterial),
                    NOP_ChannelInstalled = macpInspection.ChannelInstalled ? "Y" : "N",
                    NOP_InsertType = ImportConverter.MapChannelTypeToValue(macpInspection.ChannelType),
                    NOP_Exposures = ImportConverter.GetChannelExposure(macpInspection.ChannelExposure)
                });

            // Cover and frame part: general columns are reused for frame values, for example
            // NOP_Entry holds the frame bearing surface width and NOP_InvertLevel the frame depth,
            // both converted with ToDecimal.
            vxModel.NodeParts.Add(
                new NODPART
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
                    V_NOP_CoverConditionSound = macpInspection.CoverConditionSound,
                    V_NOP_CoverConditionBroken = macpInspection.CoverConditionBroken,
                    V_NOP_CoverConditionCorroded = macpInspection.CoverConditionCorroded,
                    V_NOP_CoverConditionCracked = macpInspection.CoverConditionCracked,
                    V_NOP_CoverConditionBoltsMissing = macpInspection.CoverConditionBoltsMissing,
                    V_NOP_CoverConditionMissing = macpInspection.CoverConditionMissing,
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
                    NOP_InvertLevel = macpInspection.FrameDepth.ToDecimal()
                });

            // Chimney part: two materials fill the first and second material columns and the clear
            // opening goes into NOP_Exit.
            vxModel.NodeParts.Add(
                new NODPART
                {
                    NOP_PK = Guid.NewGuid(),
                    NOP_Node_FK = node.OBJ_PK,
                    NOP_Key = macpInspection.InspectionId.ToString(),
                    NOP_Type = "SHA",
                    V_NOP_InsertConditionSound = macpInspection.InsertConditionSound,
                    V_NOP_InsertConditionPoorlyFitting = macpInspection.InsertConditionPoorlyFitting,
                    V_NOP_InsertConditionCracked = macpInspection.InsertConditionCracked,
                    V_NOP_InsertConditionLeaking = macpInspection.InsertConditionLeaking,
                    V_NOP_InsertConditionInsertFell = macpInspection.InsertConditionInsertFell,
                    NOP_Material = ImportConverter.MapNodeMaterialToValue(macpInspection.ChimneyMaterial1),
                    NOP_Material2 = ImportConverter.MapNodeMaterialToValue(macpInspection.ChimneyMaterial2),
                    NOP_InsertType = ImportConverter.MapChimneyIniToValue(macpInspection.ChimneyInI),
                    NOP_Exit = macpInspection.ChimneyClearOpening,
                    NOP_DepthTo = macpInspection.ChimneyDepth.ToDecimal(),
                    NOP_Lining = ImportConverter.MapNodeLiningToValue(macpInspection.ChimneyLiningInterior),
                    NOP_Lining2 = ImportConverter.MapNodeLiningToValue(macpInspection.ChimneyLiningExterior)
                });

            // Cone part: cone depth is converted with ToDecimal before it is stored in
            // NOP_DepthTo.
            vxModel.NodeParts.Add(
                new NODPART
                {
                    NOP_PK = Guid.NewGuid(),
                    NOP_Node_FK = node.OBJ_PK,
                    NOP_Type = "TAP",
                    NOP_InsertType = ImportConverter.MapConeTypeToValue(macpInspection.ConeType),
                    NOP_Key = macpInspection.InspectionId.ToString(),
                    NOP_Material = ImportConverter.MapNodeMaterialToValue(macpInspection.ConeMaterial),
                    NOP_DepthTo = macpInspection.ConeDepth.ToDecimal(),
                    NOP_Lining = ImportConverter.MapNodeLiningToValue(macpInspection.ConeLiningInterior),
                    NOP_Lining2 = ImportConverter.MapNodeLiningToValue(macpInspection.ConeLiningExterior)
                });

            // Adjustment ring part: ring type goes to NOP_PartType and ring height is converted
            // with ToDecimal.
            vxModel.NodeParts.Add(
                new NODPART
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
                    NOP_Height = macpInspection.AdjustmentRingHeight.ToDecimal()
                });
        }

        /// <summary>
        /// Copies the ten custom field values into the ten spare columns; when several custom field
        /// rows share the inspection id, each overwrites the previous, so the last one's values
        /// remain, and with none the spares stay unset.
        /// </summary>
        private void AssignCustomFields(NODINSP inspection, MacpV4_4 standardModel, int inspectionId)
        {
            foreach (var customFields in standardModel.CustomFields.Where(f => f.InspectionId == inspectionId))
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
        /// Adds one node entry per connection row with the same inspection id; an inspection
        /// without connections gets no entries.
        /// </summary>
        private void AssignNodeEntry(MacpInspectionsV4_4 macpInspection, NODE node, MacpV4_4 standardModel, ValvariaModelImport vxModel)
        {
            foreach (var nodEntry in standardModel.Connections.Where(f => f.InspectionId == macpInspection.InspectionId))
            {
                var entry = new NODENTRY
                {
                    NOE_PK = Guid.NewGuid(),
                    NOE_Node_FK = node.OBJ_PK,
                    NOE_SortOrder = nodEntry.PipeNumber.ToInteger(),
                    NOE_ClockPosition = nodEntry.ClockPosition,
                    NOE_Drop = nodEntry.RimToInvert.ToDecimal(),
                    NOE_Type = ImportConverter.MapEntryDirectionToValue(nodEntry.Direction),
                    NOE_Material = ImportConverter.MapNodeMaterialToValue(nodEntry.Material),
                    NOE_Shape = ImportConverter.MapShapeToValue(nodEntry.Shape),
                    NOE_Size1 = nodEntry.Height != null
                        ? new decimal?(nodEntry.Height.Value)
                        : null,
                    NOE_Size2 = nodEntry.Width != null
                        ? new decimal?(nodEntry.Width.Value)
                        : null,
                    NOE_SealCondition = ImportConverter.MapSealConditionToValue(nodEntry.SealCondition),
                    NOE_SpecialCondition = ImportConverter.MapSpecialConditionToValue(nodEntry.SpecialCondition),
                    NOE_StructureID = nodEntry.StructureId
                };

                vxModel.NodeEntries.Add(entry);
            }
        }

        /// <summary>
        /// Builds the node inspection tied to the given job and node, and keyed by the source
        /// inspection id as a string; AssignObservations later parses that key back to find its
        /// conditions and media.
        /// </summary>
        private NODINSP CreateInspection(MacpInspectionsV4_4 macpInspection, NODE node, JOB job, MacpV4_4 standardModel, ValvariaModelImport vxModel)
        {
            var inspection = new NODINSP
            {
                INS_PK = Guid.NewGuid(),
                INS_Job_FK = job.JOB_PK,
                INS_Node_FK = node.OBJ_PK,
                INS_Key = macpInspection.InspectionId.ToString(),
                INS_Type = "TVI",
                INS_Purpose = ImportConverter.MapNodePurposeToValue(macpInspection.Purpose),
                INS_Weather = ImportConverter.MapWeatherToValue(macpInspection.Weather),
                INS_CleanedMethod = ImportConverter.MapPreCleandedString(macpInspection.PreCleaning),
                INS_CleanedDate = macpInspection.DateCleaned,
                INS_VideoRef = macpInspection.MediaLabel,
                INS_IsImperial = macpInspection.IsImperial,
                INS_Memo = macpInspection.AdditionalInfo,
                INS_RunOff = ImportConverter.MapRunOffToValue(macpInspection.PotentialFomRunoff),
                INS_Template_REF = vxModel.DefaultNodTemplateId,
                INS_Catalog_REF = vxModel.DefaultNodCatalogId,
                INS_StartDate = macpInspection.Date,
                INS_StartTime = macpInspection.Time,
                INS_ProcessingState = ImportConverter.MapProcessingStateToValue(macpInspection.InspectionStatus),
                INS_EvidenceSurcharge = macpInspection.EvidenceSurcharge ? "Y" : "N",
                INS_SheetNumber = macpInspection.SheetNumber,
                INS_Pressure = macpInspection.PressureValue
            };
            
            // Custom fields are applied after the initializer so that they fill the spare columns
            // of the finished inspection.
            AssignCustomFields(inspection, standardModel, macpInspection.InspectionId);
            AssignObservations(inspection, standardModel, vxModel);

            return inspection;
        }

        /// <summary>
        /// Adds one observation per condition row whose inspection id equals the parsed inspection
        /// key, attaching each condition's images, then adds the inspection-level videos and
        /// pictures once after the loop.
        /// </summary>
        private void AssignObservations(NODINSP insp, MacpV4_4 standardModel, ValvariaModelImport vxModel)
        {
            foreach (var macpConditionsV4_4 in standardModel.Conditions.Where(x => x.InspectionId == insp.INS_Key.ToInteger()))
            {
                var observation = CreateNodeObs(insp, macpConditionsV4_4);

                vxModel.NodeObservations.Add(observation);

                AssignObservationMedia(macpConditionsV4_4, observation, standardModel, vxModel);
            }

            CreateInspectionMedia(insp, standardModel, vxModel);
        }

        /// <summary>
        /// Attaches each non-empty image reference of a condition as observation media, numbering
        /// photo slots in source order.
        /// </summary>
        private void AssignObservationMedia(MacpConditionsV4_4 obs, NODOBS secObs, MacpV4_4 standardModel, ValvariaModelImport vxModel)
        {
            // The counter increases only for images that pass the filter, so skipped rows with an
            // empty reference do not use up a slot.
            var counter = 0;
            foreach (var condMedia in standardModel.ConditionsMedia.Where(f => f.ConditionId == obs.ConditionId && !string.IsNullOrEmpty(f.ImageReference)))
            {
                var nodobsmm = NODOBSMM.CreateNODOBSMM(Guid.NewGuid(), secObs.OBS_PK, ChooseCorrectPhotoType(counter), condMedia.ImageReference);
                nodobsmm.OMM_FilePath = condMedia.ImagePath;
                nodobsmm.OMM_FileName = condMedia.ImageReference;

                vxModel.NodeObservationMedias.Add(nodobsmm);

                counter++;
            }
        }

        /// <summary>
        /// Maps the image's position to a photo slot: 0 to PI1 through 3 to PI4, and every later
        /// position to PI5; six images give PI1, PI2, PI3, PI4, PI5, PI5.
        /// </summary>
        private string ChooseCorrectPhotoType(int counter)
        {
            switch (counter)
            {
                case 0:
                    return "PI1";
                case 1:
                    return "PI2";
                case 2:
                    return "PI3";
                case 3:
                    return "PI4";
                default:
                    return "PI5";
            }
        }

        /// <summary>
        /// Creates document records for the inspection's media rows: each row with a video name
        /// yields a DOC_CLI document and each row with an image name a DOC_PIC document, so one row
        /// can yield both.
        /// </summary>
        private void CreateInspectionMedia(NODINSP insp, MacpV4_4 standardModel, ValvariaModelImport vxModel)
        {
            // Recovers the numeric inspection id from the key that CreateInspection wrote as a
            // string.
            var inspId = insp.INS_Key.ToInteger();
            var videoMedia = standardModel.InspectionsMedias.Where(x => x.InspectionId == inspId && !string.IsNullOrWhiteSpace(x.VideoName));
            var imageMedia = standardModel.InspectionsMedias.Where(x => x.InspectionId == inspId && !string.IsNullOrWhiteSpace(x.ImageName));

            foreach (var video in videoMedia)
            {
                var cliDocu = DOCU.CreateDOCU(Guid.NewGuid(), "DOC_CLI", video.VideoName);
                // Record reference plus table reference tie the document to this inspection row in
                // the NODINSP table.
                cliDocu.DOC_Record_REF = insp.INS_PK;
                cliDocu.DOC_TableDir_REF = TableCacheHelper.NODINSPPk;
                cliDocu.DOC_FilePath = video.VideoLocation;

                vxModel.Documents.Add(cliDocu);
            }

            foreach (var image in imageMedia)
            {
                var photoDocu = DOCU.CreateDOCU(Guid.NewGuid(), "DOC_PIC", image.ImageName);
                photoDocu.DOC_Record_REF = insp.INS_PK;
                photoDocu.DOC_TableDir_REF = TableCacheHelper.NODINSPPk;
                photoDocu.DOC_FilePath = image.ImageLocation;

                vxModel.Documents.Add(photoDocu);
            }
        }

        /// <summary>
        /// Maps one condition row to an observation owned by the inspection; the VCR time becomes
        /// the video counter through ToInteger, and the counter becomes the time counter as a
        /// string.
        /// </summary>
        private NODOBS CreateNodeObs(NODINSP insp, MacpConditionsV4_4 ob)
        {
            var observation = new NODOBS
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
                OBS_CD_Code1 = GetCode1(ob),
                OBS_CD_Code2 = GetCode2(ob),
                OBS_AtJoint = ob.Joint,
                OBS_Memo = ob.Remarks,
                OBS_PartType = ob.MhComponentId
            };

            return observation;
        }

        /// <summary>
        /// Reduces the first character of Continuous to a code: "S" gives "1", "F" gives "9", and a
        /// blank value or any other character gives "0"; for example "S01" gives "1".
        /// </summary>
        private string GetCode2(MacpConditionsV4_4 ob)
        {
            if (string.IsNullOrWhiteSpace(ob.Continuous))
            {
                return "0";
            }

            var code2 = ob.Continuous.SafeSubstringAndTrim(0, 1);
            if (string.IsNullOrWhiteSpace(code2))
            {
                return "0";
            }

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
        /// Returns null for a blank Continuous value, otherwise the leading three-character slice
        /// as returned by SafeSubstringAndTrim, so "S01" stays "S01".
        /// </summary>
        private string GetCode1(MacpConditionsV4_4 ob)
        {
            if (string.IsNullOrWhiteSpace(ob.Continuous))
            {
                return null;
            }

            return ob.Continuous.SafeSubstringAndTrim(0, 3);
        }

        /// <summary>
        /// Links the inspection's customer to its job as a CLI participant, reusing an existing CLI
        /// participant whose key matches the customer name regardless of case.
        /// </summary>
        private void AssignParticipant(MacpInspectionsV4_4 macpInspection, NODINSP insp, ValvariaModelImport vxModel)
        {
            // A blank customer adds neither a participant nor a job link.
            if (string.IsNullOrWhiteSpace(macpInspection.Customer))
            {
                return;
            }

            var participant = vxModel.Participants.FirstOrDefault(x => x.P_Key.EqualsCaseLess(macpInspection.Customer) && x.P_Type == "CLI");
            if (participant == null)
            {
                participant = new PARTICIPANT
                {
                    P_PK = Guid.NewGuid(),
                    P_Type = "CLI",
                    P_Key = macpInspection.Customer,
                    P_Name1 = macpInspection.Customer
                };

                vxModel.Participants.Add(participant);
            }

            // Only one link per participant and job pair is added, so many inspections of the same
            // customer in one job share a single JOBPX row.
            if (vxModel.Jobpxs.Any(x => x.JPX_Participant_REF == participant.P_PK && x.JPX_Job_FK == insp.INS_Job_FK))
            {
                return;
            }

            var px = new JOBPX
            {
                JPX_PK = Guid.NewGuid(),
                JPX_Participant_REF = participant.P_PK,
                JPX_Job_FK = insp.INS_Job_FK.Value,
                JPX_Type = "CLI"
            };
            vxModel.Jobpxs.Add(px);
        }

        /// <summary>
        /// Sets the inspection's operator from SurveyedBy, reusing an OPE operator whose key
        /// matches regardless of case; a blank value leaves the operator reference unset.
        /// </summary>
        private void AssignOperator(MacpInspectionsV4_4 macpInspection, NODINSP insp, ValvariaModelImport vxModel)
        {
            if (string.IsNullOrWhiteSpace(macpInspection.SurveyedBy))
            {
                return;
            }

            var op = vxModel.Operators.FirstOrDefault(x => x.OP_Key.EqualsCaseLess(macpInspection.SurveyedBy) && x.OP_Type == "OPE");
            if (op != null)
            {
                // A reused operator keeps its stored certificate number; the one in this
                // inspection is ignored.
                insp.INS_Operator_REF = op.OP_PK;
                return;
            }

            op = new OPERATOR
            {
                OP_PK = Guid.NewGuid(),
                OP_Key = macpInspection.SurveyedBy,
                OP_Type = "OPE",
                OP_Name1 = macpInspection.SurveyedBy,
                OP_CertificateNo = macpInspection.CertificateNumber
            };

            insp.INS_Operator_REF = op.OP_PK;

            vxModel.Operators.Add(op);
        }

        /// <summary>
        /// Builds a NOD node under the project, keyed by the manhole number, and converts coded
        /// fields with ImportConverter.
        /// </summary>
        private NODE CreateNode(MacpInspectionsV4_4 manholeInspection, Guid project)
        {
            var node = new NODE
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
                OBJ_CityKey = manholeInspection.PoNumber,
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
                V_OBJ_SurfaceTypeAsphalt = manholeInspection.SurfaceTypeAsphalt,
                V_OBJ_SurfaceTypeCPavement = manholeInspection.SurfaceTypeConcretePavement,
                V_OBJ_SurfaceTypeCCollar = manholeInspection.SurfaceTypeConcreteCollar,
                V_OBJ_SurfaceTypeGrassDirt = manholeInspection.SurfaceTypeGrassDirt,
                V_OBJ_SurfaceTypeGravel = manholeInspection.SurfaceTypeGravel,
                V_OBJ_SurfaceTypeOther = manholeInspection.SurfaceTypeOther                
            };

            // Missing northing, easting or elevation are each replaced by 0, so a manhole without
            // coordinates gets the cover point (0, 0, 0); northing goes to X and easting to Y.
            node.UpdateCoverPoint(new Point3D
            {
                X = (double)(manholeInspection.Northing ?? 0),
                Y = (double)(manholeInspection.Easting ?? 0),
                Z = (double)(manholeInspection.Elevation ?? 0)
            });            

            return node;
        }
        #endregion
    }
}
