/*
 * Accumulates usage counts in memory. Tile layers, modules and catalogs each map a key to how
 * often it was used, and TotalStats sums every call to the three Use methods. Tile counts go
 * through ConcurrentDictionary and Interlocked, while module and catalog counts use a plain
 * Dictionary and plain increments. Clear resets modules, catalogs and the total but keeps
 * TileUsage, so after it the total can be smaller than the tile counts still held.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;

namespace TORLATIX.ValvaRia.Monitoring.Model
{
    public class VXStatistics
    {
        /// <summary>
        /// Keys for ModuleUsages. No values are assigned, so each member's number is its position
        /// counted from 0. Inserting or removing a member renumbers all that follow it; adding at
        /// the end keeps the existing numbers.
        /// </summary>
        public enum Module
        {
            /// <summary>
            /// Numbered 0; DataImport is 1, and so on down to TylerExport at 89.
            /// </summary>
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

            // the names ValvaRia VX's main window counts its commands under
            ADMIN_CLEAN_INSPECTIONS,
            /// <summary>
            /// Numbered 91, since ADMIN_CLEAN_INSPECTIONS above takes 90, right after TylerExport.
            /// </summary>
            ADMIN_CLEAR_COORDINATES,
            ADMIN_COORD_CHANGE_PROJ,
            ADMIN_DDMS_JOB_FIXER,
            ADMIN_INC_EXP,
            ADMIN_REORDER_SORTORDER,
            ADMIN_RESTORE_INC_FROM_DB,
            /// <summary>
            /// AUTO_LATERALS and AutoLaterals are distinct members with separate counts. Similar
            /// names in the two groups are never merged.
            /// </summary>
            AUTO_LATERALS,
            CALCULATE_INVERT_LEVELS,
            COMBINEABANDONED,
            DRAWING_Settings_ManholeDrawings,
            DX_EXPORT,
            DX_EXPORT_CONVERT,
            DX_EXPORT_COPY_PROJECT,
            DX_EXPORT_MERGE,
            DX_EXPORT_WEBUPLOAD,
            DX_IMPORT,
            DX_IMPORT_FROM_GDB,
            DX_IMPORT_SHAPE,
            DX_TRANSFER,
            EXT_CS_SCANNER,
            EXT_CS_SCANNER_BULKLOAD,
            FILTER_EDIT_FILTER,
            FILTER_SHOW_INSPECTED_ONLY,
            HARDWARE_LaserScanner,
            HARDWARE_UnfoldingScan,
            INTEGRATION_WC3D,
            MACROS_MANAGE,
            MAIN_ASSET_REFRESH,
            MAIN_CatalogEditor,
            MAIN_MIRACULIXEDITOR,
            MAIN_RehabCatalogEditor,
            MAIN_TRANSFER_DATA,
            MAIN_TemplateDesigner,
            MEASUREMENT_SONAR_RECORDER,
            MEASUREMENT_SONAR_VISUALISATION,
            MEAS_2POINTLASER,
            MEAS_INCLINATION_REPROCESS,
            MEAS_Measurements_Inclination,
            MEAS_Measurements_Temperature,
            MISC_PhotoResize,
            MISC_REMOVE_SCORING,
            MISC_WCDRAW_OBJECT,
            MISC_WCDRAW_PROJECT,
            MOVE_INSPECTION,
            Menu__Info____ValvaRia_Monitor,
            Menu__Program____Catalogue_Editor_Pipes,
            Menu__Program____Catalogue_Editor_Rehab,
            Menu__Program____Converter_Editor,
            Menu__Program____Template_Editor,
            Menu__Program____Thesaurus_Management,
            PIPELINESPLIT,
            PLUGIN_TALLADOR,
            PLUGIN__DEDUPLICATION,
            PLUGIN__FILTER,
            PLUGIN__IMPORT_AMEMERGER,
            PLUGIN__MEDIA_DISTRIBUTION,
            PLUGIN__REPORT_GENERATOR,
            PLUGIN__SCAN_SCANEX,
            PLUGIN__VALIDATION,
            RAUSCH_SCANNER,
            RAUSCH_VIEWER,
            REPORT_DESIGNER,
            REPORT_DOCUMENT_BROWSER,
            REPORT_WORK_LOG,
            SEARCH_AND_REPLACE,
            SPIRALLO_SCAN,
            STAT_Statistics_DocCenter,
            ValvaRiaDataExchangeCartegraphExport,
            ValvaRiaDataExchangeCartegraphImport,
            ValvaRiaDataExchangeCitizWorksExport,
            ValvaRiaDataExchangeCitizWorksImport,
            ValvaRiaDataExchangeLucitExport,
            ValvaRiaDataExchangeLucitImport,
            ValvaRiaDataExchangeTylerExport,
            ValvaRiaDataExchangeTylerImport,
            ValvaRia_GlobalMeta,
            ValvaRia_Settings_ServiceHost,
            WORKORDER_DOWNLOAD,
            WORKORDER_GAEBIMPORT,
            WORKORDER_GROUPEXPORT,
            WORKORDER_JOBOVERVIEW,
            WORKORDER_MANAGE,
            WORKORDER_MANAGEINVOICE,
            WORKORDER_TRANSFER,
            WORK_ORDER_LOGIC_QUERIES,
            WORK_ORDER_PRINT_EXPORT_CATALOG,
            WORK_ORDER_PRINT_PLANNED_METHOD,
            WORK_ORDER_REHAB_PLANNING_DONE,
            WORK_ORDER_UPDATETOCATALOG,
            WORK_ORDER_WIZARD,
            /// <summary>
            /// Last member, numbered 181, giving 182 members in all.
            /// </summary>
            WebsiteProjects,
        }
        /// <summary>
        /// Maps layer name to hit count. It is the only collection here built for concurrent
        /// writes, and the only one Clear leaves untouched.
        /// </summary>
        public ConcurrentDictionary<string, int> TileUsage { get; private set; } = new ConcurrentDictionary<string, int>();
        /// <summary>
        /// Holds only modules used at least once since the last Clear; an unused module has no key
        /// rather than a 0.
        /// </summary>
        public Dictionary<VXStatistics.Module, int> ModuleUsages { get; private set; } = new Dictionary<Module, int>();
        /// <summary>
        /// Same rule as ModuleUsages, keyed by catalog name; keys compare case-sensitively because
        /// the default string comparer is used.
        /// </summary>
        public Dictionary<string, int> CatalogUsages { get; private set; } = new Dictionary<string, int>();

        /// <summary>
        /// Backing field, so UseTiles can pass it by ref to Interlocked.Increment, which a property
        /// cannot be.
        /// </summary>
        private int totalStats;
        public int TotalStats { get { return totalStats; } private set { totalStats = value; } }

        /// <summary>
        /// Example: after UseTiles("a") three times and UseModule(Printing) once, TotalStats is 4;
        /// Clear then leaves TileUsage["a"] at 3 and sets TotalStats to 0.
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
            // makes AddOrUpdate throw ArgumentNullException.
            TileUsage.AddOrUpdate(tileLayerName, 1, (key, count) => count + 1);
            Interlocked.Increment(ref totalStats);
        }

        /// <summary>
        /// Example: calling UseModule(Printing) twice from empty leaves ModuleUsages[Printing] at 2
        /// and adds 2 to TotalStats.
        /// </summary>
        public void UseModule(VXStatistics.Module mod)
        {
            // Looks the key up first, so the first use adds it with 1 and later uses increment it;
            // indexing a missing key would throw KeyNotFoundException.
            if (ModuleUsages.ContainsKey(mod))
            {
                ModuleUsages[mod]++;
            }
            else
            {
                ModuleUsages.Add(mod, 1);
            }
            // Goes through the property setter with a plain read and write, not Interlocked as in
            // UseTiles.
            TotalStats++;
        }

        /// <summary>
        /// A null catalog name throws ArgumentNullException from ContainsKey before anything is
        /// counted.
        /// </summary>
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
            // Each call adds exactly one to the total, whatever the catalog.
            TotalStats++;
        }
    }
}
