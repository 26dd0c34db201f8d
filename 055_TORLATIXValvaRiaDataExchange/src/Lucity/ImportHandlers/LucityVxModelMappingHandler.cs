/*
 * Turns the Lucity standard model into ValvaRia import entities: one project, one JOB for the
 * first work order, a NODE for each type 2 asset and a SECTION for each type 6 asset, each with an
 * inspection row linked to the job. HandleRequestInternal sets the _model field first, and every
 * map method appends to that shared model, so those methods are only valid after it is set.
 * Sections that have pipe inventory also create bare endpoint nodes from the upstream and
 * downstream structure names. FractionToDecimal turns cover sizes written as inch fractions into
 * decimals.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Lucity.Model;
using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace TORLATIX.ValvaRia.DataExchange.Lucity.ImportHandlers
{
    public class LucityVxModelMappingHandler : DORVOLIOVxModelMappingHandler
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.Lucity.ImportHandlers.LucityVxModelMappingHandler";

        protected override string StatusText => Translation.Txt(CLASS_NAME, "LucityVxModelMappingHandler_StatusText", "Mapping values");

        /// <summary>
        /// Holds the ValvaRia model being filled during one HandleRequestInternal call; every map
        /// method reads its default catalog and template IDs and appends to its collections.
        /// </summary>
        private ValvariaModelImport _model;

        public LucityVxModelMappingHandler(DataExchangeHandler successor) : base(successor)
        {
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            var model = context.GetStandardModel<LucityStandardModel>();
            _model = context.GetValvariaModel<ValvariaModelImport>();

            // First() takes the single work order the parsing handler placed in the model; an
            // empty list would make First() throw InvalidOperationException.
            var workOrder = model.WorkOrders.First();

            // The project is created and added before mapping because every node and section
            // stores its PRJ_PK as OBJ_Project_FK.
            var project = CreateProject(context, "ValvaRia Import from LUCITY");
            _model.Projects.Add(project);

            MapWorkOrder(context, workOrder, project);
        }

        private void MapWorkOrder(DataExchangeContext context, LucityWorkOrder workOrder, PROJECT project)
        {
            // The job carries the model's default node, section and lateral catalogs and
            // templates, and each inspection created per asset points back to it through JOB_PK.
            var job = new JOB
            {
                JOB_PK = Guid.NewGuid(),
                JOB_Key = workOrder.AutoNumber,
                JOB_Number = workOrder.WorkOrderNumber,
                JOB_Description = workOrder.StatusType,
                JOB_Date = workOrder.WorkOrderCreationDate,
                JOB_Type = "TVI",
                JOB_IsDefault = true,
                JOB_DefLateralCat_REF = _model.DefaultLatCatalogId,
                JOB_DefLateralTpl_REF = _model.DefaultLatTemplateId,
                JOB_DefNodeCat_REF = _model.DefaultNodCatalogId,
                JOB_DefNodeTpl_REF = _model.DefaultNodTemplateId,
                JOB_DefSectionCat_REF = _model.DefaultSecCatalogId,
                JOB_DefSectionTpl_REF = _model.DefaultSecTemplateId
            };
            _model.Jobs.Add(job);

            MapAssets(context, workOrder, job, project);
        }

        private void MapAssets(DataExchangeContext context, LucityWorkOrder workOrder, JOB job, PROJECT project)
        {
            // Counts taken before the loop let the summary report only entities added in this
            // call, including the endpoint nodes MapSection creates. Example: 5 assets, where one
            // has an unsupported type, three are pipes with both endpoint names, and one is a
            // structure. The summary then reads mapped 4, skipped 1, 3 sections, and 1 + 6 = 7
            // nodes.
            var sectionCountBefore = _model.Sections.Count;
            var nodeCountBefore = _model.Nodes.Count;
            var skippedAssets = 0;

            foreach (var asset in workOrder.Assets)
            {
                // A null AssetInventoryID matches no case and falls to default, so it is counted
                // as skipped.
                switch (asset.AssetInventoryID)
                {
                    case 2:
                        MapNode(workOrder, asset, job, project);
                        break;
                    case 6:
                        MapSection(workOrder, asset, job, project);
                        break;
                    default:
                        skippedAssets++;
                        context.LogWarning(Translation.Msg(CLASS_NAME, "MsgUnsupportedAssetType",
                            "Lucity work order {0} (ID {1}): skipped asset ID {2}, key {3}, because inventory type {4} is not supported.",
                            workOrder.WorkOrderNumber, workOrder.AutoNumber, asset.AutoNumber?.ToString() ?? "null",
                            asset.AssetCommonID1, asset.AssetInventoryID?.ToString() ?? "null"));
                        break;
                }
            }

            context.LogInfo(Translation.Txt(CLASS_NAME, "TxtAssetMappingSummary",
                "Lucity work order {0} (ID {1}): retrieved {2} assets, mapped {3}, skipped {4}; created {5} sections and {6} nodes.",
                workOrder.WorkOrderNumber, workOrder.AutoNumber, workOrder.Assets.Count,
                workOrder.Assets.Count - skippedAssets, skippedAssets,
                _model.Sections.Count - sectionCountBefore, _model.Nodes.Count - nodeCountBefore));
        }

        private void MapNode(LucityWorkOrder workOrder, LucityWorkOrderAsset asset, JOB job, PROJECT project)
        {
            // The memo joins both descriptions with a space; C# concatenation treats a null part
            // as empty, so two null descriptions give a single space.
            var node = new NODE
            {
                OBJ_PK = Guid.NewGuid(),
                OBJ_Project_FK = project.PRJ_PK,
                OBJ_Key = asset.AssetCommonID1,
                OBJ_OldKey = asset.AssetCommonID2,
                OBJ_Memo = asset.AssetDescription1 + " " + asset.AssetDescription2,
                OBJ_SortOrder = asset.AutoNumber,
                OBJ_Type = "NOD"
            };

            // Structure inventory is optional; without it, the node keeps only the asset
            // identifiers plus the work order's division, city and street.
            LucityStructureInventory structure = asset.StructureInventory;
            if (structure != null)
            {
                node.OBJ_Locality = structure.GeneralLocation;
                node.OBJ_Street = structure.Street;
                node.OBJ_City = structure.CityType;
                node.OBJ_Access = structure.ComponentTypeType;
                // Each surface flag is a case-sensitive substring test on SurfaceTypeType. A null
                // value makes the ?. expression null, and == true turns that into false, and
                // several flags can be true at once.
                node.V_OBJ_SurfaceTypeAsphalt = structure.SurfaceTypeType?.Contains("Asphalt") == true;
                node.V_OBJ_SurfaceTypeCCollar = structure.SurfaceTypeType?.Contains("Concrete") == true;
                node.V_OBJ_SurfaceTypeGravel = structure.SurfaceTypeType?.Contains("Gravel") == true;
                node.V_OBJ_SurfaceTypeGrassDirt = structure.SurfaceTypeType?.Contains("Dirt") == true;
                node.OBJ_Size1 = structure.DiameterOrLength;
                node.OBJ_Size2 = structure.Width;
                node.OBJ_Ownership = structure.OwnerType;
                node.OBJ_ConstructionDate = structure.InstallationDate;
                node.OBJ_CoverMaterial = structure.CoverTypeType;
                node.OBJ_State = structure.StatusType;

                // A cover part is added only when cover type text exists; its size goes through
                // FractionToDecimal, so an unparsable size leaves NOP_Size1 null.
                if (structure.CoverTypeType != null)
                {
                    var coverPart = new NODPART
                    {
                        NOP_PK = Guid.NewGuid(),
                        NOP_Type = "COV",
                        NOP_Node_FK = node.OBJ_PK,
                        NOP_CoverType = structure.CoverTypeCode,
                        NOP_Size1 = FractionToDecimal(structure.CoverSizeType)
                    };
                    _model.NodeParts.Add(coverPart);
                }
            }

            node.OBJ_DivisionKey = workOrder.DivisionType;
            node.OBJ_Division = workOrder.DivisionCode;
            // The work order's city and street fill in only where the structure gave none,
            // including when there was no structure at all.
            node.OBJ_City = node.OBJ_City ?? workOrder.City;
            node.OBJ_Street = node.OBJ_Street ?? workOrder.WorkOrderStreet;

            _model.Nodes.Add(node);

            // Each node made from an asset gets exactly one inspection linked to the job, using
            // the default node catalog and template.
            var nodeInsp = new NODINSP
            {
                INS_PK = Guid.NewGuid(),
                INS_Node_FK = node.OBJ_PK,
                INS_Job_FK = job.JOB_PK,
                INS_Type = "TVI",
                INS_Catalog_REF = _model.DefaultNodCatalogId,
                INS_Template_REF = _model.DefaultNodTemplateId
            };
            _model.NodeInspections.Add(nodeInsp);
        }

        private void MapSection(LucityWorkOrder workOrder, LucityWorkOrderAsset asset, JOB job, PROJECT project)
        {
            var section = new SECTION
            {
                OBJ_PK = Guid.NewGuid(),
                OBJ_Project_FK = project.PRJ_PK,
                OBJ_Key = asset.AssetCommonID1,
                OBJ_OldKey = asset.AssetCommonID2,
                OBJ_Memo = asset.AssetDescription1 + " " + asset.AssetDescription2,
                OBJ_Number = Convert.ToString(asset.AutoNumber),
                OBJ_Type = "SEC"
            };

            LucityPipeInventory pipe = asset.PipeInventory;
            if (pipe != null)
            {
                // With pipe inventory, the sort order comes from the pipe's own AutoNumber, while
                // OBJ_Number above holds the asset's AutoNumber as text.
                section.OBJ_SortOrder = pipe.AutoNumber;
                section.OBJ_ConstructionDate = pipe.DateConstructed;
                section.OBJ_PipeHeightOrDia = pipe.DiameterOrHeight;
                section.OBJ_Size1 = pipe.DiameterOrHeight;
                section.OBJ_Size2 = pipe.PipeWidth;
                section.OBJ_Length = pipe.Length;
                section.OBJ_Ownership = pipe.OwnerType;
                section.OBJ_PipeJointLength = pipe.PipeSectionLength.ToString();
                section.OBJ_RenewDate = pipe.ReplacementDate;
                section.OBJ_Locality = pipe.LocationType;
                section.OBJ_FlowDir = 1;

                // Each non-empty upstream or downstream name produces a new NODE holding only
                // project, type and key, and the section references it through OBJ_FromNode_REF or
                // OBJ_ToNode_REF. These endpoint nodes get no inspection, unlike nodes made from
                // type 2 assets.
                if (!string.IsNullOrEmpty(pipe.UpStreamStructure))
                {
                    var node = new NODE
                    {
                        OBJ_PK = Guid.NewGuid(),
                        OBJ_Project_FK = project.PRJ_PK,
                        OBJ_Type = "NOD",
                        OBJ_Key = pipe.UpStreamStructure
                    };
                    _model.Nodes.Add(node);
                    section.OBJ_FromNode_REF = node.OBJ_PK;
                }

                if (!string.IsNullOrEmpty(pipe.DownStreamStructure))
                {
                    var node = new NODE
                    {
                        OBJ_PK = Guid.NewGuid(),
                        OBJ_Project_FK = project.PRJ_PK,
                        OBJ_Type = "NOD",
                        OBJ_Key = pipe.DownStreamStructure
                    };
                    _model.Nodes.Add(node);
                    section.OBJ_ToNode_REF = node.OBJ_PK;
                }
            }

            section.OBJ_DivisionKey = workOrder.DivisionType;
            section.OBJ_Division = workOrder.DivisionCode;
            // Unlike MapNode, sections take city and street only from the work order, since no
            // pipe field sets them.
            section.OBJ_City = workOrder.City;
            section.OBJ_Street = workOrder.WorkOrderStreet;

            _model.Sections.Add(section);

            var sectionInsp = new SECINSP
            {
                INS_PK = Guid.NewGuid(),
                INS_Section_FK = section.OBJ_PK,
                INS_Job_FK = job.JOB_PK,
                INS_Type = "TVI",
                INS_Catalog_REF = _model.DefaultSecCatalogId,
                INS_Template_REF = _model.DefaultSecTemplateId
            };
            _model.SectionInspections.Add(sectionInsp);
        }

        /// <summary>
        /// Converts a fraction of an inch to a decimal if possible
        /// </summary>
        private decimal? FractionToDecimal(string fraction)
        {
            // Null or empty input returns null, which MapNode stores as an unknown cover size.
            if (string.IsNullOrEmpty(fraction))
            {
                return null;
            }

            // "inch" is stripped before "in", because the other order would turn "1/2 inch" into
            // "1/2 ch". Both removals ignore case.
            fraction = Regex.Replace(fraction, "inch", "", RegexOptions.IgnoreCase);
            fraction = Regex.Replace(fraction, "in", "", RegexOptions.IgnoreCase);
            fraction = fraction.Trim();

            // Plain numbers parse here and skip the fraction logic; for example, "24 in" becomes
            // "24".
            if (decimal.TryParse(fraction, out decimal decimalValue))
            {
                return decimalValue;
            }

            // Splitting on spaces and slashes turns "3/4" into two parts, giving 3 / 4 = 0.75, and
            // "1 1/2" into three parts, giving 1 + 1/2 = 1.5. Any other count of parts, or a part
            // that is not an integer, falls through to null.
            var parts = fraction.Split(new[] { ' ', '/' });

            if (parts.Length == 2 || parts.Length == 3)
            {
                if (int.TryParse(parts[0], out int first) && int.TryParse(parts[1], out int second))
                {
                    if (parts.Length == 2)
                    {
                        return (decimal)first / second;
                    }
                    else if (int.TryParse(parts[2], out int third))
                    {
                        return first + (decimal)second / third;
                    }
                }
            }

            return null;
        }
    }
}
