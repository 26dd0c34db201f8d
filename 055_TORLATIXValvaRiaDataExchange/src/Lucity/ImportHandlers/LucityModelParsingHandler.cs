/*
 * Fetches the assets of one selected Lucity work order from the Lucity service, adds pipe or
 * structure inventory details to them, and puts that work order into a LucityStandardModel on the
 * exchange context. The handler is one link of a chain built with a successor, and
 * LucityVxModelMappingHandler later reads the same standard model back. LoadAssets must run before
 * LoadInventories, because LoadInventories walks the Assets list that LoadAssets assigns. A
 * missing ID or an asset-count mismatch logs an error and throws InvalidOperationException, which
 * happens before any model is set.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Lucity.Model;
using TORLATIX.ValvaRia.DataExchange.Lucity.Services;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Lucity.ImportHandlers
{
    public class LucityModelParsingHandler : DataExchangeHandler
    {
        /// <summary>
        /// Passed as the first argument to every Translation call in this class, so message keys
        /// are looked up under the class's full name.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.Lucity.ImportHandlers.LucityModelParsingHandler";

        protected override string StatusText => Translation.Txt(CLASS_NAME, "LucityModelParsingHandler_StatusText", "Model parsed");

        public LucityModelParsingHandler(DataExchangeHandler successor) : base(successor)
        {
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            var config = context.GetConfig<LucityImportConfig>();
            // Only the first selected work order is loaded here, and the standard model built at
            // the end holds just this one.
            var workOrder = config.SelectedWorkOrders[0];

            context.LogInfo(Translation.Txt(CLASS_NAME, "TxtImportingWorkOrder", "Importing Lucity work order {0} (ID {1}).",
                workOrder.WorkOrderNumber, workOrder.AutoNumber));

            // Every service call below is made with AutoNumber, so a blank or whitespace-only
            // value stops the import here, after logging, instead of querying the service with it.
            if (string.IsNullOrWhiteSpace(workOrder.AutoNumber))
            {
                var message = Translation.Msg(CLASS_NAME, "MsgMissingWorkOrderId",
                    "Lucity work order {0} has no internal ID. Its assets cannot be loaded.", workOrder.WorkOrderNumber);
                context.LogError(message);
                throw new InvalidOperationException(message);
            }

            // Assets must be assigned first, because LoadInventories iterates workOrder.Assets and
            // fills inventory objects on those same asset instances.
            workOrder.Assets = LoadAssets(context, config.LucityService, workOrder);
            LoadInventories(context, config.LucityService, workOrder);

            context.SetStandardModel(new LucityStandardModel
            {
                WorkOrders = new List<LucityWorkOrder> { workOrder }
            });
        }

        /// <summary>
        /// Returns the assets only when the number retrieved equals the count the service reported
        /// first; any difference throws, so a partial list never reaches mapping.
        /// </summary>
        private List<LucityWorkOrderAsset> LoadAssets(DataExchangeContext context, LucityService service, LucityWorkOrder workOrder)
        {
            var reportedCount = service.GetAssetsCount(workOrder.AutoNumber);
            context.LogInfo(Translation.Txt(CLASS_NAME, "TxtReportedAssetCount", "Lucity work order {0} (ID {1}): API reports {2} assets.",
                workOrder.WorkOrderNumber, workOrder.AutoNumber, reportedCount));

            // Math.Max keeps the last argument at 1 or more. With a reported count of 0, a request
            // for 1 is made, and if one asset comes back anyway, the count check below throws
            // because 1 != 0.
            var assets = service.GetAssets(workOrder.AutoNumber, 0, Math.Max(1, reportedCount)).ToList();
            context.LogInfo(Translation.Txt(CLASS_NAME, "TxtRetrievedAssetCount", "Lucity work order {0} (ID {1}): retrieved {2} assets.",
                workOrder.WorkOrderNumber, workOrder.AutoNumber, assets.Count));

            // Each retrieved asset is logged before the count check, so the log still shows what
            // came back when the import then fails.
            foreach (var asset in assets)
            {
                context.LogInfo(Translation.Txt(CLASS_NAME, "TxtRetrievedAsset",
                    "Lucity work order {0} (ID {1}): asset ID {2}, key {3}, inventory type {4}, linking ID {5}.",
                    workOrder.WorkOrderNumber, workOrder.AutoNumber, asset.AutoNumber?.ToString() ?? "null",
                    asset.AssetCommonID1, asset.AssetInventoryID?.ToString() ?? "null", asset.AssetLinkingID?.ToString() ?? "null"));
            }

            if (assets.Count != reportedCount)
            {
                var message = Translation.Msg(CLASS_NAME, "MsgAssetCountMismatch",
                    "Lucity work order {0} (ID {1}): API reports {2} assets, but {3} were retrieved. Import stopped because the asset list is incomplete or has changed.",
                    workOrder.WorkOrderNumber, workOrder.AutoNumber, reportedCount, assets.Count);
                context.LogError(message);
                throw new InvalidOperationException(message);
            }

            if (assets.Count == 0)
            {
                context.LogInfo(Translation.Txt(CLASS_NAME, "TxtNoAssignedAssets",
                    "Lucity work order {0} (ID {1}) has no assigned assets. The work order will be imported without sections or nodes.",
                    workOrder.WorkOrderNumber, workOrder.AutoNumber));
            }

            return assets;
        }

        /// <summary>
        /// Only assets of inventory type 6 or 2 get details, both keyed by AssetLinkingID: type 6
        /// loads PipeInventory and type 2 loads StructureInventory. Other types pass through
        /// untouched and are reported later by the mapping handler.
        /// </summary>
        private void LoadInventories(DataExchangeContext context, LucityService service, LucityWorkOrder workOrder)
        {
            foreach (var asset in workOrder.Assets)
            {
                if (asset.AssetInventoryID == 6 ||
                    asset.AssetInventoryID == 2)
                {
                    if (asset.AssetLinkingID != null)
                    {
                        if (asset.AssetInventoryID == 6)
                        {
                            asset.PipeInventory = service.GetPipeInventory(asset.AssetLinkingID.Value);
                        }
                        else
                        {
                            asset.StructureInventory = service.GetStructureInventory(asset.AssetLinkingID.Value);
                        }
                    }

                    // The warning fires both when AssetLinkingID is null, so nothing was
                    // requested, and when the service returned no inventory; the asset is kept
                    // either way.
                    if (asset.PipeInventory == null && asset.StructureInventory == null)
                    {
                        context.LogWarning(Translation.Msg(CLASS_NAME, "MsgMissingInventory",
                            "Lucity work order {0} (ID {1}): asset ID {2} has no inventory details. Its base asset data will still be imported.",
                            workOrder.WorkOrderNumber, workOrder.AutoNumber, asset.AutoNumber?.ToString() ?? "null"));
                    }
                }
            }
        }
    }
}
