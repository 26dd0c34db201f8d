/*
 * Writes Cartegraph inspection IDs back to the local database after export. It gathers INS_PK and
 * INS_Foreign_REF from every sewer-main and storm-pipe pair in the standard model and keeps those
 * that have a foreign ID. Each ID is then copied onto the matching SECINSP row, and the changes
 * are saved. It depends on an earlier handler having set INS_Foreign_REF on the pairs.
 */
namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cartegraph.ExportHandlers
{
    using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cartegraph.Model;
    using TORLATIX.ValvaRia.DataExchange.Base.Common;
    using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
    using System;
    using System.Linq;

    public class CartegraphSaveCartegraphIdsInVx : DataExchangeHandler
    {
        private CartegraphStandardModel _standardModel;

        private CartegraphExportConfig _config;

        private IExportDatabaseProvider _exportDatabaseProvider;

        public CartegraphSaveCartegraphIdsInVx(DataExchangeHandler successor, IExportDatabaseProvider exportDatabaseProvider) : base(successor)
        {
            // The provider is required, so a null argument fails at construction rather than at
            // export time.
            _exportDatabaseProvider = exportDatabaseProvider ?? throw new ArgumentNullException(nameof(exportDatabaseProvider));
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            _config = context.GetConfig<CartegraphExportConfig>();
            _standardModel = context.GetStandardModel<CartegraphStandardModel>();

            // The export database is disposed once the changes are saved.
            using (var database = _exportDatabaseProvider.GetExportDatabase(
                _context.GetConfig<DataExchangeExportConfig>().DatabaseConnection,
                _context.GetConfig<DataExchangeExportConfig>().ExportDataFilter,
                _config.ConfigInfo))
            {
                UpdateForeignIds(database.UserDatabase.Entity);
                database.UserDatabase.Entity.SaveChanges(false);
            }
        }

        private void UpdateForeignIds(Data.EF.WCUSEREntities context)
        {
            var idPairs = _standardModel.InspectionsByAssetId.Values
                .SelectMany(x => x)
                .Select(pair => (INS_PK: pair.SecInsp?.INS_PK, pair.SecInsp?.INS_Foreign_REF))
                .Concat(_standardModel.StormPipeInspectionsByAssetId.Values
                    .SelectMany(x => x)
                    .Select(pair => (INS_PK: pair.SecInsp?.INS_PK, pair.SecInsp?.INS_Foreign_REF)));

            // Pairs without a PK or without a foreign ID, such as inspections skipped during
            // export, are left out. The same INS_PK appearing twice would make ToDictionary throw.
            var idMap = idPairs
                .Where(p => p.INS_PK.HasValue && !string.IsNullOrEmpty(p.INS_Foreign_REF))
                .ToDictionary(p => p.INS_PK.Value, p => p.INS_Foreign_REF);

            var updateIDs = idMap.Keys.ToList();

            // Only rows whose INS_PK is in the map are loaded and changed; all other rows keep
            // their current foreign reference.
            foreach (var inspection in context.SECINSP.Where(x => updateIDs.Contains(x.INS_PK)))
            {
                inspection.INS_Foreign_REF = idMap[inspection.INS_PK];
            }
        }
    }
}
