/*
 * Turns the Tyler standard model built by earlier handlers into Valvaria import records: one
 * project, a default job, one job per work order, a node or section per asset, and inspections
 * linked to those objects and jobs. PerformMapping runs these steps in a fixed order because later
 * steps look up what earlier ones created. Inspections find their job through the work order ID
 * stored as the job's foreign reference, and Tyler inspections find their node or section through
 * the asset ID stored as its number. Any failure is rethrown wrapped in one translated import
 * error.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Common;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Tyler.Model;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Tyler.Services;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Tyler.ImportHandlers {
    public class TylerVxModelMappingHandler : DORVOLIOVxModelMappingHandler {
        private const string CLASS_NAME =
            "TORLATIX.ValvaRia.DataExchange.DORVOLIO.Tyler.ImportHandlers.TylerVxModelMappingHandler";

        private string[] SECTIONSTYPE = { "LINE", "PIPE" };
        /// <summary>
        /// Asset types that become nodes; any other type, including null or a different spelling or
        /// case, is mapped as a section.
        /// </summary>
        private string[] NODESTYPE = { "INLET", "MNHLE", "NODE" };
        /// <summary>
        /// HandleRequestInternal fills these fields before any mapping method runs, and the mapping
        /// methods read them from there.
        /// </summary>
        private TylerStandardModel _standardModel;
        private ValvariaModelImport _model;
        private TylerImportConfig _config;
        private TylerService _service;
        private List<MappingItem> _mapping = new List<MappingItem>();

        protected override string StatusText => Translation.Txt(CLASS_NAME, "TylerVxModelMappingHandler_StatusText",
            "Mapping values");

        public TylerVxModelMappingHandler(DataExchangeHandler successor) : base(successor) { }

        protected override void HandleRequestInternal(DataExchangeContext context) {
            _standardModel = context.GetStandardModel<TylerStandardModel>();
            _model = context.GetValvariaModel<ValvariaModelImport>();
            _config = context.GetConfig<TylerImportConfig>();
            _service = _config.TylerService;

            // An exception of any type from mapping is replaced by a general translated error that
            // keeps the original as its inner exception.
            try {
                PerformMapping(context);
            }
            catch (Exception e) {
                throw new Exception(Translation.Txt(CLASS_NAME, "TylerVxMapping",
                        "Error occurred while importing data from Tyler."),
                    innerException: e
                );
            }
        }

        private void PerformMapping(DataExchangeContext context) {
            PROJECT project = CreateProject(context, "ValvaRia Import from Tyler");
            _model.Projects.Add(project);

            // The default job has no foreign reference, so the lookups by work order ID never pick
            // it.
            AddDefaultJob();

            // Work Orders
            foreach (var workOrder in _standardModel.WorkOrders) {
                MapWorkOrder(workOrder);
            }

            // Assets
            foreach (var keyPair in _standardModel.WorkOrdersEntities) {
                foreach (var asset in keyPair.Value) {
                    MapAsset(asset, keyPair.Key.WorkOrderId);
                }
            }

            // Inspections
            foreach (var keyPair in _standardModel.WorkorderInspections) {
                foreach (var tvInspection in keyPair.Value) {
                    MapInspection(tvInspection, keyPair.Key);
                }
            }
        }

        /// <summary>
        /// Key and number both hold the work order's Number as text, while the WorkOrderId goes
        /// into the foreign reference that inspections later match on.
        /// </summary>
        private void MapWorkOrder(WorkOrderBase workOrder) {
            var job = CreateNewJob();
            job.JOB_Key = workOrder.Number.ToString();
            job.JOB_Number = workOrder.Number.ToString();
            job.JOB_Foreign_REF = workOrder.WorkOrderId.ToString();
            _model.Jobs.Add(job);
        }

        /// <summary>
        /// Creates one node or section for the asset, owned by the first project in the model. It
        /// also adds one placeholder inspection with no foreign reference, which MapInspection can
        /// claim later, and nodes get their standard set of parts.
        /// </summary>
        private void MapAsset(WorkOrderAsset asset, int workOrderId) {
            Guid projectId = _model.Projects[0].PRJ_PK;
            if (NODESTYPE.Contains(asset.AssetType)) {
                var node = new NODE {
                    OBJ_PK = Guid.NewGuid(),
                    OBJ_Project_FK = projectId,
                    OBJ_Type = "NOD",
                    OBJ_Key = asset.AssetCode,
                    OBJ_Number = asset.AssetId.ToString(),
                };
                AssignNodPart(node, _model);
                NODINSP inspection = CreateNodeInspection(workOrderId, node);
                node.NODINSP.Add(inspection);
                _model.NodeInspections.Add(inspection);
                _model.Nodes.Add(node);
            }
            else {
                var section = new SECTION {
                    OBJ_PK = Guid.NewGuid(),
                    OBJ_Project_FK = projectId,
                    OBJ_Type = "SEC",
                };
                SECINSP inspection = CreateInspection(workOrderId, section);
                section.SECINSP.Add(inspection);
                _model.SectionInspections.Add(inspection);
                _model.Sections.Add(section);
                section.OBJ_Key = asset.AssetCode;
                section.OBJ_Number = asset.AssetId.ToString();
                section.OBJ_Length = asset.Length;
            }
        }

        /// <summary>
        /// Attaches one Tyler inspection to the node or section whose number equals its AssetId. If
        /// neither exists, the inspection is dropped, and if both match, both get an inspection.
        /// </summary>
        private void MapInspection(TvInspection tvInspection, WorkOrderBase workOrder) {
            SECTION section = _model.Sections.FirstOrDefault(sec =>
                    sec.OBJ_Number == tvInspection.AssetId.ToString()
            );
            NODE node = _model.Nodes.FirstOrDefault(n => n.OBJ_Number == tvInspection.AssetId.ToString());
            if (section == null && node == null) {
                return;
            }

            JOB job = _model.Jobs.FirstOrDefault(j => j.JOB_Foreign_REF == workOrder.WorkOrderId.ToString());
            if (section != null) {
                // An inspection is reused if it has no foreign reference yet (the placeholder from
                // MapAsset) or already carries this inspection's ID. Example: asset 42 has its
                // placeholder, and inspection 100 claims it and sets the reference to "100".
                // Inspection 101 for the same asset then finds no match, so a new inspection is
                // created.
                SECINSP secInspection = section.SECINSP.FirstOrDefault(x =>
                    x.INS_Foreign_REF == null || x.INS_Foreign_REF == tvInspection.AssetInspectionId.ToString());
                if (secInspection == null) {
                    secInspection = CreateInspection(workOrder.WorkOrderId, section);
                    section.SECINSP.Add(secInspection);
                    _model.SectionInspections.Add(secInspection);
                }

                // When no job matches, the job link set at creation is left unchanged.
                if (job != null) {
                    secInspection.INS_Job_FK = job.JOB_PK;
                }

                secInspection.INS_Foreign_REF = tvInspection.AssetInspectionId.ToString();
            }

            if (node != null) {
                // The same reuse rule as for sections applies here.
                NODINSP nodeInspection = node.NODINSP.FirstOrDefault(x =>
                    x.INS_Foreign_REF == null || x.INS_Foreign_REF == tvInspection.AssetInspectionId.ToString());
                if (nodeInspection == null) {
                    nodeInspection = CreateNodeInspection(workOrder.WorkOrderId, node);
                    node.NODINSP.Add(nodeInspection);
                    _model.NodeInspections.Add(nodeInspection);
                }

                if (job != null) {
                    nodeInspection.INS_Job_FK = job.JOB_PK;
                }

                nodeInspection.INS_Foreign_REF = tvInspection.AssetInspectionId.ToString();
            }
        }

        /// <summary>
        /// The default job carries key "01" and the default flag, but no work order number or
        /// foreign reference.
        /// </summary>
        private void AddDefaultJob() {
            var defaultJob = CreateNewJob();
            defaultJob.JOB_Key = "01";
            defaultJob.JOB_IsDefault = true;
            _model.Jobs.Add(defaultJob);
        }

        /// <summary>
        /// Each job is a TVI job that copies the model's default catalog and template IDs for
        /// sections, laterals and nodes.
        /// </summary>
        private JOB CreateNewJob() {
            return new JOB {
                JOB_PK = Guid.NewGuid(),
                JOB_Type = "TVI",
                JOB_DefSectionCat_REF = _model.DefaultSecCatalogId,
                JOB_DefSectionTpl_REF = _model.DefaultSecTemplateId,
                JOB_DefLateralCat_REF = _model.DefaultLatCatalogId,
                JOB_DefLateralTpl_REF = _model.DefaultLatTemplateId,
                JOB_DefNodeCat_REF = _model.DefaultNodCatalogId,
                JOB_DefNodeTpl_REF = _model.DefaultNodTemplateId,
            };
        }

        /// <summary>
        /// The job link comes from matching the work order ID against each job's foreign reference.
        /// It stays null when no job matches, for example if this is called before the work orders
        /// are mapped.
        /// </summary>
        private SECINSP CreateInspection(int workOrderId, SECTION section) {
            return new SECINSP {
                INS_PK = Guid.NewGuid(),
                INS_Type = "TVI",
                INS_Section_FK = section.OBJ_PK,
                INS_Template_REF = _model.DefaultSecTemplateId,
                INS_Catalog_REF = _model.DefaultSecCatalogId,
                INS_Job_FK = _model.Jobs.FirstOrDefault(job => job.JOB_Foreign_REF == workOrderId.ToString())?.JOB_PK
            };
        }

        private NODINSP CreateNodeInspection(int workOrderId, NODE node) {
            return new NODINSP {
                INS_PK = Guid.NewGuid(),
                INS_Type = "TVI",
                INS_Node_FK = node.OBJ_PK,
                INS_Template_REF = _model.DefaultNodTemplateId,
                INS_Catalog_REF = _model.DefaultNodCatalogId,
                INS_Job_FK = _model.Jobs.FirstOrDefault(job => job.JOB_Foreign_REF == workOrderId.ToString())?.JOB_PK
            };
        }

        /// <summary>
        /// Adds ten parts linked to the node to the model's node part list, one per fixed type
        /// code, each with its own key. Sort orders 1 to 10 are each used once, so COV sorts first,
        /// then INS, TOP, FRA and so on, up to ACC at 10.
        /// </summary>
        private void AssignNodPart(NODE node, ValvariaModelImport vxModel) {
            vxModel.NodeParts.Add(new NODPART() { NOP_PK = Guid.NewGuid(), NOP_Node_FK = node.OBJ_PK, NOP_SortOrder = 10, NOP_Type = "ACC" });
            vxModel.NodeParts.Add(new NODPART() { NOP_PK = Guid.NewGuid(), NOP_Node_FK = node.OBJ_PK, NOP_SortOrder = 8, NOP_Type = "BEN" });
            vxModel.NodeParts.Add(new NODPART() { NOP_PK = Guid.NewGuid(), NOP_Node_FK = node.OBJ_PK, NOP_SortOrder = 7, NOP_Type = "CHA" });
            vxModel.NodeParts.Add(new NODPART() { NOP_PK = Guid.NewGuid(), NOP_Node_FK = node.OBJ_PK, NOP_SortOrder = 9, NOP_Type = "CHN" });
            vxModel.NodeParts.Add(new NODPART() { NOP_PK = Guid.NewGuid(), NOP_Node_FK = node.OBJ_PK, NOP_SortOrder = 1, NOP_Type = "COV" });
            vxModel.NodeParts.Add(new NODPART() { NOP_PK = Guid.NewGuid(), NOP_Node_FK = node.OBJ_PK, NOP_SortOrder = 2, NOP_Type = "INS" });
            vxModel.NodeParts.Add(new NODPART() { NOP_PK = Guid.NewGuid(), NOP_Node_FK = node.OBJ_PK, NOP_SortOrder = 4, NOP_Type = "FRA" });
            vxModel.NodeParts.Add(new NODPART() { NOP_PK = Guid.NewGuid(), NOP_Node_FK = node.OBJ_PK, NOP_SortOrder = 5, NOP_Type = "SHA" });
            vxModel.NodeParts.Add(new NODPART() { NOP_PK = Guid.NewGuid(), NOP_Node_FK = node.OBJ_PK, NOP_SortOrder = 6, NOP_Type = "TAP" });
            vxModel.NodeParts.Add(new NODPART() { NOP_PK = Guid.NewGuid(), NOP_Node_FK = node.OBJ_PK, NOP_SortOrder = 3, NOP_Type = "TOP" });
        }
    }
}
