using System.Collections.Concurrent;
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.Monitoring.Model
{
    /// <summary>
    /// Counts how often modules, catalogs and map-tile layers are used. TotalStats is the sum of
    /// all three kinds of count, one per Use call.
    /// </summary>
    public class VXStatistics
    {
        /// <summary>
        /// Each member is used as a key in ModuleUsages.
        /// </summary>
        public enum Module
        {
            DataExport,
            DataImport,
            DataMerger,
            Printing,
            MoveInspection,
            PipeLineSplit,
            CalculateInterLevel,
            CombinedAbandoned,
            ContractorSettings,
            WorkOrderManage,
            WorkOrderCreateInvoice,
            ManageMacro,
            WorkOrderJobOverview,
            WorkOrderGroupExport,
            WorkOrderWizard,
            AutoLaterals,
            ProjectRefresh,
            ManageWebProject,
            StatisticsReporting,
            Inclination,
            ImportShape,
            CopyProject,
            Converter,
            MediaDistribution,
            Validation,
            LucityImport,
            LucityExport,
            CityworksExport,
            CityworksImport,
            ReportDesigner,
            Rating,
            ReportGenerator,
            AIScanner,
            RaushViewer,
            RaushScanner,
            Spirallo,
            ExtSpirallo,
            GAEBImport,
            WorkOrderUpdateCatalog,
            WorkOrderPrintPlannedMethod,
            WorkOrderLogicQueries,
            WorkOrderTransfer,
            WorkOrderRehabPlanningDone,
            WorkOrderDownloadManager,
            GlobalMeta,
            SonarRecorder,
            SonarViewer,
            LaserScan,
            ScanExplorer,
            CleverScan,
            CleverScanBulkImport,
            DataExchangeTransfer,
            ManageWebUploadProject,
            InclinationReprocess,
            TemperatureMeasurement,
            TallaDor,
            AlnoLor,
            PhotoResize,
            ValvaRiaDrawProject,
            ValvaRiaDrawObject,
            ScanExScanner,
            ProTouchExport,
            TemplateEditor,
            CatalogEditor,
            RehabCatalogEditor,
            MiraculixEditor,
            ServiceHost,
            RemoveRating,
            FilterShowInspectedOnly,
            EditUserFilter,
            SearchAndReplace,
            ManholeSymbols,
            TransferData,
            DocumentBrowser,
            ReorderSortorder,
            CleanInspections,
            DDMSJobChecker,
            Measurement2PointLaser,
            ClearCoordinates,
            CoordinateChangeProjection,
            InclinationDataRestore,
            InclinationExportToExcel,
            LiteTemplateEditor,
            CartegraphExport,
            NewDataMerger,
            WorkOrderExportCatalog,
            ImportGeoDB,
            CartegraphImport,
            TylerImport,
            TylerExport,

        }
        public ConcurrentDictionary<string, int> TileUsage { get; private set; } = new ConcurrentDictionary<string, int>();
        public Dictionary<VXStatistics.Module, int> ModuleUsages { get; private set; } = new Dictionary<Module, int>();
        public Dictionary<string, int> CatalogUsages { get; private set; } = new Dictionary<string, int>();

        public int TotalStats { get; private set; }

        /// <summary>
        /// TileUsage is not emptied here, so tile counts carry across a Clear while TotalStats
        /// restarts at zero.
        /// </summary>
        public void Clear()
        {
            ModuleUsages.Clear();
            CatalogUsages.Clear();
            TotalStats = 0;
        }

        public void UseTiles(string tileLayerName)
        {
            // A new layer starts at 1; only an existing key is incremented. A null layer name
            // makes TryAdd throw ArgumentNullException.
            if(!TileUsage.TryAdd(tileLayerName, 1))
            {
                TileUsage[tileLayerName]++;
            }
            // For example, two tile calls and one module call give TotalStats 3.
            TotalStats++;
        }

        public void UseModule(VXStatistics.Module mod)
        {
            // A null catalog name makes ContainsKey throw ArgumentNullException.
            if (ModuleUsages.ContainsKey(mod))
            {
                ModuleUsages[mod]++;
            }
            else
            {
                ModuleUsages.Add(mod, 1);
            }
            TotalStats++;
        }

        public void UseCatalog(string catalog)
        {
            if (CatalogUsages.ContainsKey(catalog))
            {
                CatalogUsages[catalog]++;
            }
            else
            {
                CatalogUsages.Add(catalog, 1);
            }
            TotalStats++;
        }
    }
}
