/*
 * Builds the Data Exchange ribbon tab as one main group followed by four further groups: Lucity,
 * Cityworks, Cartegraph and Tyler. Each tool goes through the same steps. It is created on the
 * tab's toolbars manager with a string key and a caption lambda. It then gets a license
 * requirement or a VxButtonTag. Finally it is added to its group with a 32x32 icon at large size.
 * The order of the AddTool calls is the order the tools appear within each group.
 */
using System;
using System.Collections.Immutable;
using System.Windows.Forms;
using TORLATIX.App.ValvaRia.CrossLayer.Plugin;
using TORLATIX.App.ValvaRia.VX.LOGIC.Print;
using TORLATIX.App.ValvaRia.VX.LOGIC.Standard;
using static TORLATIX.Core.Messaging;
using TORLATIX.Core.UI;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Business.Data;
using TORLATIX.ValvaRia.CorporateLink;
using TORLATIX.ValvaRia.DataExchange.Base.ServiceAPI;
using TORLATIX.ValvaRia.DataExchange.UI.Export;
using TORLATIX.ValvaRia.TallaDor.UI;
using TORLATIX.ValvaRia.Inclination.UI;
using TORLATIX.ValvaRia.Monitoring.Standard;
using TORLATIX.ValvaRia.Reporting.UI;
using TORLATIX.ValvaRia.SDK.GIS;
using TORLATIX.ValvaRia.SDK.GIS.Classes;
using TORLATIX.ValvaRia.SDK.GIS.Plugins.Cartegraph;
using TORLATIX.ValvaRia.SDK.GIS.Plugins.Lucity;
using TORLATIX.ValvaRia.SDK.GIS.Plugins.Tyler;
using TORLATIX.ValvaRia.Standards;
using TORLATIX.ValvaRia.Template.Tables;
using TORLATIX.ValvaRia.Transfer.UI;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using ValvaRia.Core.Models.Enums;
using VxIcons = ValvaRia.SharedResources.Resources;
using VxRes = ValvaRia.SharedResources.Resources;
using TORLATIX.ValvaRia.Unfolding;
using TORLATIX.Core;
using static TORLATIX.Core.Translation;
using VX = ValvaRia.SharedResources;
using KontrolUI.Monitoring.Standard;
using TORLATIX.ValvaRia.Report;
using TORLATIX.ValvaRia.Unfolding.Models;
using ValvaRia.Apps.Logic.DataExchange.Monitoring;
using TORLATIX.ValvaRia.Transfer.UI.Status;
using TORLATIX.ValvaRia.Transfer.UI.Upload;
using ValvaRia.Apps.Logic.Import;
using ValvaRia.Logging;
using ValvaRia.Logging;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Ribbon
{
    public static partial class RibbonInitialization
    {

        #region DATA EXCHANGE

        /// <summary>
        /// Fills the given tab in place and returns nothing. The groups it creates hang off the
        /// tab, and each tool is registered with the tab's ribbon toolbars manager, so the caller
        /// only needs to supply the tab.
        /// </summary>
        private static void InitializeMenuDataExchange(RibbonTab tab)
        {
            // Every tool below is registered with this one manager, so each key string in this
            // method is unique.
            var mtm = tab.Ribbon.ToolbarsManager;
            // Captions are passed as lambdas rather than strings, so Txt is called with the
            // translation key and English fallback only when the caption is read.
            var group = tab.NewGroup("DATAEXCHANGE", () => Txt(CLASS_NAME, "RibbonTabDataExchangeGroupDataExchange", "Data exchange"));
            var btnImport = CreateMenuTool<ButtonTool>(mtm, "DATAEXCHANGE_IMPORT", () => Txt(CLASS_NAME, "RibbonTabDataExchangeImport", "Import"));
            // Import and the GIS popup added below use the same range, 3001 to 3500, with the same
            // false flag. A change to this range should usually be made to both.
            btnImport.SetLicenseRange(3001, 3500, false);
            group.AddTool(btnImport, VxRes.VXRibbonIcon32x32("Import"), RibbonToolSize.Large);

            var btnImportDrone = CreateMenuTool<ButtonTool>(mtm, "DRONE_IMPORT", () => Txt(CLASS_NAME, "RibbonTabDataExchangeDroneImport", "Drone import"));
            // Drone import is gated by the single license 3060 rather than by a range.
            btnImportDrone.SetLicense(3060, true);
            group.AddTool(btnImportDrone, VxRes.VXRibbonIcon32x32("Drone"), RibbonToolSize.Large);

            // The popup is built by CreateDataExchangePopup from the same tab and manager. It is
            // then gated and added like an ordinary button.
            var mPopupDataExchange = CreateDataExchangePopup(tab, mtm);
            mPopupDataExchange.SetLicenseRange(3001, 3500, false);
            group.AddTool(mPopupDataExchange, VxRes.VXRibbonIcon32x32("ImportFromGIS"), RibbonToolSize.Large);

            var btnExport = CreateMenuTool<ButtonTool>(mtm, "DATAEXCHANGE_EXPORT", () => Txt(CLASS_NAME, "RibbonTabDataExchangeExport", "Export"));
            // Export and Copy share the range 3501 to 3600 with a true flag, separate from the
            // import range above.
            btnExport.SetLicenseRange(3501, 3600, true);
            group.AddTool(btnExport, VxRes.VXRibbonIcon32x32("Export"), RibbonToolSize.Large);
            var btnCopyProject = CreateMenuTool<ButtonTool>(mtm, "DATAEXCHANGE_COPY_PROJECT", () => Txt(CLASS_NAME, "RibbonTabDataExchangeCopyProject", "Copy"));
            btnCopyProject.SetLicenseRange(3501, 3600, true);
            group.AddTool(btnCopyProject, VxRes.VXRibbonIcon32x32("Copy"), RibbonToolSize.Large);

            var btnConverter = CreateMenuTool<ButtonTool>(mtm, "DATAEXCHANGE_CONVERTER", () => Txt(CLASS_NAME, "RibbonTabDataExchangeConverter", "V8 to VX Converter"));
            // Converter, Merger and Media Distribution all use the range 1001 to 1003. Only Media
            // Distribution passes true.
            btnConverter.SetLicenseRange(1001, 1003, false);
            group.AddTool(btnConverter, VxRes.VXRibbonIcon32x32("Converter"), RibbonToolSize.Large);

            var btnMerger = CreateMenuTool<ButtonTool>(mtm, "DATAEXCHANGE_MERGER", () => Txt(CLASS_NAME, "RibbonTabDataExchangeMerger", "Project Merger"));
            btnMerger.SetLicenseRange(1001, 1003, false);
            group.AddTool(btnMerger, VxRes.VXRibbonIcon32x32("Merger"), RibbonToolSize.Large);

            var btnMedia = CreateMenuTool<ButtonTool>(mtm, "DATAEXCHANGE_MEDIADISTRIBUTION", () => Txt(CLASS_NAME, "RibbonTabDataExchangeMediaDistribution", "Media Distribution"));
            btnMedia.SetLicenseRange(1001, 1003, true);
            group.AddTool(btnMedia, VxRes.VXRibbonIcon32x32("MediaDistribution"), RibbonToolSize.Large);

            var btnTransferTool = CreateMenuTool<ButtonTool>(mtm, "WORKORDER_TRANSFER", () => Txt(CLASS_NAME, "RibbonTabWorkOrderGroupTransfer", "Transfer to Host"));
            // The transfer tool reuses caption keys from the work order tab but is placed in this
            // data exchange group.
            btnTransferTool.SetLicense(1112, true);
            group.AddTool(btnTransferTool, VxRes.VXRibbonIcon32x32("TransferTool"), RibbonToolSize.Large);

            // This tool gets no license call. WithTag returns the tool itself, so the tag, which
            // requires an open project, is attached in the same expression that creates it.
            var btnDataTransferMan = CreateMenuTool<ButtonTool>(mtm, "WORKORDER_DOWNLOADMAN", () => Txt(CLASS_NAME, "RibbonTabWorkOrderGroupDownload", "Download Manager")).WithTag(new VxButtonTag
            {
                EnabledOnlyWithProject = true
            });
            group.AddTool(btnDataTransferMan, VxRes.VXRibbonIcon32x32("RuleMachine"), RibbonToolSize.Large);

            // The Lucity and Cartegraph group captions are fixed strings and are not passed
            // through Txt, unlike the other groups.
            var groupLucity = tab.NewGroup("DATAEXCHANGE_LUCITY", () => "Lucity");
            var btnLucityImport = CreateMenuTool<ButtonTool>(mtm, "DATAEXCHANGE_LUCITY_IMPORT", () => Txt(CLASS_NAME, "RibbonTabDataExchangeImportLucity", "Import"));
            btnLucityImport.SetLicense(4001, false);
            // The Lucity icons are loaded by resource name through TryToLoadFromResources. The
            // other groups use VXRibbonIcon32x32 or Icon32x32.
            groupLucity.AddTool(btnLucityImport, VxRes.TryToLoadFromResources("icon_323_Lucity_import"), RibbonToolSize.Large);

            var btnLucityExport = CreateMenuTool<ButtonTool>(mtm, "DATAEXCHANGE_LUCITY_EXPORT", () => Txt(CLASS_NAME, "RibbonTabDataExchangeExportLucity", "Export"));
            btnLucityExport.SetLicense(4001, true);
            groupLucity.AddTool(btnLucityExport, VxRes.TryToLoadFromResources("icon_324_Lucity_export"), RibbonToolSize.Large);

            // Each external-system group pairs an Import tool with a false flag and an Export tool
            // with a true flag on the same license number: 4001 for Lucity, 4002 for Cityworks,
            // 4004 for Cartegraph and 4006 for Tyler.
            var groupCityworks = tab.NewGroup("DATAEXCHANGE_CITYWORKS", () => Txt(CLASS_NAME, "RibbonTabDataExchangeGroupDataExchangeCityworks", "Cityworks"));
            var btnCityworksImport = CreateMenuTool<ButtonTool>(mtm, "DATAEXCHANGE_CITYWORKS_IMPORT", () => Txt(CLASS_NAME, "RibbonTabDataExchangeImportCityworks", "Import"));
            btnCityworksImport.SetLicense(4002, false);
            groupCityworks.AddTool(btnCityworksImport, VxRes.Icon32x32("Citiworks_Import"), RibbonToolSize.Large);
            var btnCityworksExport = CreateMenuTool<ButtonTool>(mtm, "DATAEXCHANGE_CITYWORKS_EXPORT", () => Txt(CLASS_NAME, "RibbonTabDataExchangeExportCityworks", "Export"));
            btnCityworksExport.SetLicense(4002, true);
            groupCityworks.AddTool(btnCityworksExport, VxRes.Icon32x32("Citiworks_Export"), RibbonToolSize.Large);

            var groupCartegraph = tab.NewGroup("DATAEXCHANGE_CARTEGRAPH", () => "Cartegraph");
            var btnCartegraphImport = CreateMenuTool<ButtonTool>(mtm, "DATAEXCHANGE_CARTEGRAPH_IMPORT", () => Txt(CLASS_NAME, "RibbonTabDataExchangeImportCityworks", "Import"));
            // Instead of calling SetLicense, the Tag is assigned directly: a VxButtonTag built
            // from two license numbers, 4004 and 1515, with false. Any tag CreateMenuTool may have
            // set is replaced.
            btnCartegraphImport.Tag = new VxButtonTag(new int[] { 4004, 1515 }, false);
            groupCartegraph.AddTool(btnCartegraphImport, VxRes.Icon32x32("Cartegraph_Import"), RibbonToolSize.Large);
            // Cartegraph Export first receives the project-required tag through WithTag.
            // SetLicense(4004, true) is then called on the same tool.
            var btnCartegraphExport = CreateMenuTool<ButtonTool>(mtm, "DATAEXCHANGE_CARTEGRAPH_EXPORT", () => Txt(CLASS_NAME, "RibbonTabDataExchangeExportCityworks", "Export")).WithTag(new VxButtonTag
            {
                EnabledOnlyWithProject = true
            });
            btnCartegraphExport.SetLicense(4004, true);
            groupCartegraph.AddTool(btnCartegraphExport, VxRes.Icon32x32("Cartegraph_Export"), RibbonToolSize.Large);

            // The Tyler group is the last one created, so it appears after Cartegraph on the tab.
            var groupTyler = tab.NewGroup("DATAEXCHANGE_TYLER", () => Txt(CLASS_NAME, "RibbonTabDataExchangeGroupDataExchangeTyler", "Tyler"));
            var btnTylerImport = CreateMenuTool<ButtonTool>(mtm, "DATAEXCHANGE_TYLER_IMPORT", () => Txt(CLASS_NAME, "RibbonTabDataExchangeImportTyler", "Import"));
            btnTylerImport.SetLicense(4006, false);
            groupTyler.AddTool(btnTylerImport, VxRes.Icon32x32("Tylertech_Import"), RibbonToolSize.Large);
            var btnTylerExport = CreateMenuTool<ButtonTool>(mtm, "DATAEXCHANGE_TYLER_EXPORT", () => Txt(CLASS_NAME, "RibbonTabDataExchangeExportTyler", "Export"));
            btnTylerExport.SetLicense(4006, true);
            groupTyler.AddTool(btnTylerExport, VxRes.Icon32x32("Tylertech_Export"), RibbonToolSize.Large);
        }
        #endregion
    }
}
