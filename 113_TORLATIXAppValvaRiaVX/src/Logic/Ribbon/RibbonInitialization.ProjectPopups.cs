/*
 * Builds the ribbon's popup menus for web project management, backup creation, backup restore,
 * active-project backup and GIS import, plus a reporting group. Each popup builder asks
 * CreateMenuTool for a PopupMenuTool registered under a string key on the shared
 * UltraToolbarsManager. It then creates child ButtonTools the same way, gives them an image name
 * and sometimes a VxButtonTag or license range, and adds them to the popup in the order they
 * appear. Captions are passed as Translation.Txt lambdas with an English fallback rather than
 * fixed strings. Each builder returns the finished popup for its caller to place.
 */
using System.Linq;
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.Core_WIN.UI.Icons;
using Infragistics.Win.UltraWinToolbars;
using TORLATIX.App.ValvaRia.VX.LOGIC.Ribbons;
using TORLATIX.App.ValvaRia.VX.LOGIC.Menu.Definitions;
using TORLATIX.Data.Interfaces;
using TORLATIX.App.ValvaRia.VX.LOGIC.Ribbons.TabInspection;
using TORLATIX.App.ValvaRia.VX.UI.Ribbons;
using TORLATIX.ValvaRia.DBAccess.Entities;
using TORLATIX.ValvaRia.DBAccess.Exceptions.UIAddons;
using TORLATIX.ValvaRia.Plugin;
using TORLATIX.ValvaRia.Services.Infrastructure.UI.Services;
using TORLATIX.ValvaRia.Standards.Media;
using TORLATIX.ValvaRia.UI;
using TORLATIX.ValvaRia.WindowHelpers;
using Point = System.Drawing.Point;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Ribbon
{
    public static partial class RibbonInitialization
    {
        /// <summary>
        /// Builds the web projects popup with three buttons: manage, upload the current project,
        /// and upload as a Miraculix project.
        /// </summary>
        private static PopupMenuTool CreateWebPopup(UltraToolbarsManager tlbrManager)
        {
            // The popup and its first button share the same translation key and caption but use
            // different tool keys, so the manager can tell the two tools apart.
            PopupMenuTool wpMain = CreateMenuTool<PopupMenuTool>(tlbrManager, "DATAEXCHANGE_MANAGEWEBPROJECTS_POPUP",
                () => Translation.Txt(CLASS_NAME, "RibbonTabToolsManageWebProjects", "Manage Web Projects"));

            // One variable is reused for every child button; each tool is added to the popup
            // before the variable is reassigned.
            ToolBase wptWebProject =
                CreateMenuTool<ButtonTool>(tlbrManager, "DATAEXCHANGE_MANAGEWEBPROJECTS",
                        () => Translation.Txt(CLASS_NAME, "RibbonTabToolsManageWebProjects", "Manage Web Projects"))
                    .WithImage("WebUpload");
            // Adding the button here puts "Manage Web Projects" first in the popup.
            wpMain.AddTool(wptWebProject);

            // Upload the current project containing database and media files in the currently active project.
            // The button is dependant to the condition that there are an active project loaded.
            wptWebProject = CreateMenuTool<ButtonTool>(tlbrManager, "DATAEXCHANGE_MANAGEWEBPROJECTS_UPLOADPROJECT",
                    () => Translation.Txt(CLASS_NAME, "RibbonTabToolsManageWebProjectsUploadProject", "Upload current project"))
                .WithImage("WebUploadCurrentProject")
                .WithTag(new VxButtonTag { EnabledOnlyWithProject = true });
            // Only this button in the popup carries the project-only tag; the manage and Miraculix
            // buttons have no such tag.
            wpMain.AddTool(wptWebProject);

            // Upload the current project as a Miraculix project.
            wptWebProject =
                CreateMenuTool<ButtonTool>(tlbrManager, "DATAEXCHANGE_MANAGEWEBPROJECTS_UPLOADPROJECT_MIRACULIX",
                        () => Translation.Txt(CLASS_NAME, "RibbonTabToolsManageWebProjectsUploadProjectMiraculix", "Upload Miraculix project"))
                    .WithImage("WebUploadToMiraculix");

            // The Miraculix upload is added last, so it appears at the bottom of the popup.
            wpMain.AddTool(wptWebProject);
            return wpMain;
        }

        /// <summary>
        /// Fills the reporting ribbon group by delegating to two helpers that share the same
        /// manager and group.
        /// </summary>
        private static void CreateReportingToolbarGroup(UltraToolbarsManager toolbarsManager, RibbonGroup ribbonGroup)
        {
            // Plugin buttons are created before the media renaming buttons.
            CreateReportingPluginButtons(toolbarsManager, ribbonGroup);
            CreateMediaRenamingButtons(toolbarsManager, ribbonGroup);
        }

        /// <summary>
        /// Builds the "Create" backup popup with a file target and a web cloud target.
        /// </summary>
        private static PopupMenuTool CreateBackupPopup(UltraToolbarsManager tlbrManager)
        {
            PopupMenuTool mpMain = CreateMenuTool<PopupMenuTool>(tlbrManager, "MENU_BACKUP_CREATE",
                () => Translation.Txt(CLASS_NAME, "RibbonTabToolsBackupCreate", "Create"));

            // Create Backup File
            ToolBase wptMenuCreate = CreateMenuTool<ButtonTool>(tlbrManager, "MENU_BACKUP_CREATE_FILE",
                    () => Translation.Txt(CLASS_NAME, "RibbonTabToolsBackupCreateFile", "Create to file"))
                .WithImage("BackupCreateToFile");
            // The file backup is added before the cloud backup, so it appears first.
            mpMain.AddTool(wptMenuCreate);

            // Create Cloud Backup
            wptMenuCreate = CreateMenuTool<ButtonTool>(tlbrManager, "MENU_BACKUP_CREATE_WEB",
                    () => Translation.Txt(CLASS_NAME, "RibbonTabToolsBackupCreateCloud", "Create to Web Cloud"))
                .WithImage("WebUpload");
            // This cloud backup button reuses the "WebUpload" image also used by the manage web
            // projects button.
            mpMain.AddTool(wptMenuCreate);
            return mpMain;
        }

        /// <summary>
        /// Builds the "Restore" backup popup, which mirrors the create popup: restore from file
        /// first, then from the web cloud.
        /// </summary>
        private static PopupMenuTool CreateRestorePopup(UltraToolbarsManager tlbrManager)
        {
            PopupMenuTool mpMain = CreateMenuTool<PopupMenuTool>(tlbrManager, "MENU_BACKUP_RESTORE",
                () => Translation.Txt(CLASS_NAME, "RibbonTabToolsBackupRestore", "Restore"));

            // Restore Backup File
            ToolBase wptMenuRestore = CreateMenuTool<ButtonTool>(tlbrManager,
                    "MENU_BACKUP_RESTORE_FILE",
                    () => Translation.Txt(CLASS_NAME, "RibbonTabToolsBackupRestoreFile", "Restore from file"))
                .WithImage("BackupRestoreFromFile");
            // Restore from file is added first, matching the order of the create popup.
            mpMain.AddTool(wptMenuRestore);

            // Restore Cloud Backup
            wptMenuRestore = CreateMenuTool<ButtonTool>(tlbrManager,
                    "MENU_BACKUP_RESTORE_WEB",
                    () => Translation.Txt(CLASS_NAME, "RibbonTabToolsBackupRestoreCloud", "Restore from Web Cloud"))
                .WithImage("BackupRestoreFromWeb");
            // Cloud restore uses its own image, unlike cloud backup, which shares "WebUpload".
            mpMain.AddTool(wptMenuRestore);
            return mpMain;
        }


        /// <summary>
        /// Builds the active-project popup that backs up the project now or restores its database.
        /// </summary>
        private static PopupMenuTool CreateProjectPopup(UltraToolbarsManager tlbrManager)
        {
            // The project-only tag sits on the popup itself, so both child buttons depend on it
            // rather than carrying their own tag.
            PopupMenuTool ppMainMenu = CreateMenuTool<PopupMenuTool>(tlbrManager, "MENU_BACKUP_PROJECT",
                () => Translation.Txt(CLASS_NAME, "RibbonTabToolsBackupProject", "Project"))
                .WithTag(new VxButtonTag { EnabledOnlyWithProject = true });

            // Backup Active Project
            ToolBase wpcProjectBackup =
                CreateMenuTool<ButtonTool>(tlbrManager, "MENU_BACKUP_PROJECT_NOW",
                        () => Translation.Txt(CLASS_NAME, "RibbonTabToolsBackupProjectBackupProjectNow",
                            "Backup project now"))
                    .WithImage("BackupRestoreProjectDatabase");

            // "Backup project now" is added before the restore entry.
            ppMainMenu.AddTool(wpcProjectBackup);

            // Restore Backup activeproject to current
            wpcProjectBackup = CreateMenuTool<ButtonTool>(tlbrManager, "MENU_BACKUP_PROJECT_RESTORE",
                    () => Translation.Txt(CLASS_NAME, "RibbonTabToolsBackupProjectRestoreProjectDatabase",
                        "Restore project database"))
                .WithImage("icon-database-open");

            // The restore entry uses the "icon-database-open" image name, unlike the camel-case
            // names used elsewhere.
            ppMainMenu.AddTool(wpcProjectBackup);
            return ppMainMenu;
        }

        /// <summary>
        /// Builds the "Import from GIS" popup holding shapefile and GeoDatabase import buttons.
        /// </summary>
        private static PopupMenuTool CreateDataExchangePopup(RibbonTab tab, UltraToolbarsManager tlbrManager)
        {
            PopupMenuTool wpcExchangeMenu = CreateMenuTool<PopupMenuTool>(tlbrManager, "DATAEXCHANGE_IMPORT_POPUP",
                () => Translation.Txt(CLASS_NAME, "RibbonTabDataExchangeImportGIS", "Import from GIS"));

            // shape button
            ToolBase wptShape =
                CreateMenuTool<ButtonTool>(tlbrManager, "DATAEXCHANGE_IMPORT_SHAPE",
                        () => Translation.Txt(CLASS_NAME, "RibbonTabDataExchangeImportShape", "Import shape"))
                    .WithImage("ImportShape").SetLicenseRange(100001, 100003, false);
            // The shape import button carries the license range 100001 to 100003 with false as the
            // third argument.
            wpcExchangeMenu.AddTool(wptShape);

            // GDB import button
            wptShape = CreateMenuTool<ButtonTool>(tlbrManager, "DATAEXCHANGE_IMPORT_FROM_GDB",
                    () => Translation.Txt(CLASS_NAME, "RibbonTabDataExchangeImportGDB", "Import GeoDatabase"))
                .WithImage("ImportGeo").SetLicenseRange(100001, 100003, false);

            // The GeoDatabase button uses the same license range arguments as the shape button.
            wpcExchangeMenu.AddTool(wptShape);
            return wpcExchangeMenu;
        }
    }
}
