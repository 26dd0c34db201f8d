/*
 * Builds the ribbon's 2010-style application menu and a macro group on a ribbon tab. Both methods
 * create every tool through CreateMenuTool with a string key and a caption delegate that calls
 * Translation.Txt with an English fallback. InitializeMenuGlobal fills the application menu's
 * navigation menu. Along the way it attaches licence rules, icons and an information popup.
 * InitializeMenuMacros takes its toolbars manager from the tab it receives, adds a manage button
 * and a macro gallery, and turns gallery clicks into a DO_MACRO message to the main form.
 */
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.Core.UI.Ribbon;
using TORLATIX.Core.UI.Sizers;
using TORLATIX.ValvaRia.DataExchange.WorkflowExchangeModes;
using TORLATIX.ValvaRia.Standards.WorkflowMgmt.UI.ControlPoints;
using Infragistics.Win.UltraWinToolbars;
using System;
using ValvaRia.SharedResources;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Ribbon
{
    public static partial class RibbonInitialization
    {
        /// <summary>
        /// Initialisation of the Customized Ribbon Toolbar
        /// </summary>
        public static void InitializeMenuGlobal(UltraToolbarsManager tlbrManager)
        {

            // Holds the navigation menu of the 2010 application menu, the list that the AddTool
            // calls below fill in order.
            var menu = tlbrManager.Ribbon.ApplicationMenu2010.NavigationMenu;

            // Switches the ribbon's file menu to the 2010 application menu, the style whose
            // navigation menu is filled below.
            tlbrManager.Ribbon.FileMenuStyle = FileMenuStyle.ApplicationMenu2010;

            // Global

            var btnAccount = CreateMenuTool<ButtonTool>(tlbrManager, "MAIN_LOGIN", () =>
          
               Translation.Txt(CLASS_NAME, "MenuGlobalLogin", "Login"));

            // Register the icon that the menu button will use as its customized image
            menu.AddTool(btnAccount, Resources.VXRibbonIcon32x32("Login"));

            // The caption goes in as a delegate rather than a string, so Translation.Txt runs
            // whenever CreateMenuTool or the tool invokes it, not here.
            var btnSettings = CreateMenuTool<ButtonTool>(tlbrManager, "MAIN_SETTINGS", () =>
                Translation.Txt(CLASS_NAME, "MenuGlobalSettings", "Settings"));
            // Settings, user management and template editor all get the same range, 1001 to 1003,
            // with false, so one licence rule covers all three buttons.
            btnSettings.SetLicenseRange(1001, 1003, false);

            menu.AddTool(btnSettings, Resources.VXRibbonIcon32x32("Settings"));

            var btnUserManagement = CreateMenuTool<ButtonTool>(tlbrManager, "MAIN_USERS", () =>

                Translation.Txt(CLASS_NAME, "MenuGlobalUsers", "User management"));
            // Same licence range as the settings button above.
            btnUserManagement.SetLicenseRange(1001, 1003, false);

            menu.AddTool(btnUserManagement, Resources.VXRibbonIcon32x32("UserMgmt"));

            var btnTemplateEditor = CreateMenuTool<ButtonTool>(tlbrManager, "MAIN_TEMPLATES", () =>
                Translation.Txt(CLASS_NAME, "MenuGlobalTemplates", "Template editor"));
            // Same licence range as the settings and user management buttons.
            btnTemplateEditor.SetLicenseRange(1001, 1003, false);

            menu.AddTool(btnTemplateEditor, Resources.VXRibbonIcon32x32("TemplateEditor"));

            var btnCatalogEditor = CreateMenuTool<ButtonTool>(tlbrManager, "MAIN_CATALOGS", () =>
                Translation.Txt(CLASS_NAME, "MenuGlobalCatalogs", "Catalog editor"));
            // Uses a single licence number, 1503, instead of a range.
            btnCatalogEditor.SetLicense(1503, false);

            // Reuses the TemplateEditor icon, so this button shows the same image as the template
            // editor.
            menu.AddTool(btnCatalogEditor, Resources.VXRibbonIcon32x32("TemplateEditor"));

            var btnRehabCatalogEditor = CreateMenuTool<ButtonTool>(tlbrManager, "MAIN_REHABCATALOGS", () =>
                Translation.Txt(CLASS_NAME, "MenuGlobalRehabCatalogs", "Rehab Catalog editor"));
            // Has its own single licence, 1112, separate from the catalog editor's 1503.
            btnRehabCatalogEditor.SetLicense(1112, false);

            // Also reuses the TemplateEditor icon.
            menu.AddTool(btnRehabCatalogEditor, Resources.VXRibbonIcon32x32("TemplateEditor"));

            // Miraculix Editor in Ribbon
            var btnMiraculixEditor = CreateMenuTool<ButtonTool>(tlbrManager, "MAIN_MIRACULIXEDITOR", () =>
                Translation.Txt(CLASS_NAME, "MiraculixEditor", "Miraculix editor"));

            // No licence call comes before this AddTool, so this method sets no licence rule on
            // the Miraculix editor button.
            menu.AddTool(btnMiraculixEditor, Resources.VXRibbonIcon32x32("TemplateEditor"));

            // Menu - MAIN_CONTRACTORSETTINGS 

            var btnContractorSettings = CreateMenuTool<ButtonTool>(tlbrManager, "MAIN_CONTRACTORSETTINGS", () =>

                Translation.Txt(CLASS_NAME, "MenuGlobalContractorSettings", "Contractor Settings"));

            // Sets the image directly on the tool's CustomizedImage property; this method never
            // adds this button to the navigation menu.
            btnContractorSettings.CustomizedImage = Resources.VXRibbonIcon32x32("RuleMachine");

            // Menu - Service Host Manager SERVICEHOST

            var serviceHostManager = CreateMenuTool<ButtonTool>(tlbrManager,
               "MAIN_SERVICEHOST", () => Translation.Txt(CLASS_NAME, "MenuGlobalServiceHost", "Service Host"));

            // Added to the menu after the Miraculix editor, so it appears below it.
            menu.AddTool(serviceHostManager, Resources.VXRibbonIcon32x32("ServiceHost"));

            // Properties - MAIN_METADBUPDATE 

            var metaDBUpdate = CreateMenuTool<ButtonTool>(tlbrManager,
                "MAIN_METADBUPDATE", () => Translation.Txt(CLASS_NAME, "MenuGlobalMetaDBUpdate", "Update meta database"));

            // Uses the Export icon for the meta database update entry.
            menu.AddTool(metaDBUpdate, Resources.VXRibbonIcon32x32("Export"));

            // MenuToolsSERVICEHOST - Manager License MAIN_LICENSES

            var licensesTool = CreateMenuTool<PopupMenuTool>(tlbrManager,
                "MAIN_LICENSES", () => Translation.Txt(CLASS_NAME, "MenuGlobalLicenses", "Licenses")).WithImage(Resources.Icon32x32("user_login"));

            // Properties - MAIN_HELP 

            var helpTool = CreateMenuTool<ButtonTool>(tlbrManager,
                "MAIN_HELP", () => Translation.Txt(CLASS_NAME, "MenuGlobalHelp", "Help")).WithImage(Resources.Icon32x32("general_question"));

            // Menu - MAIN_INFO 
            var infoTool = CreateMenuTool<PopupControlContainerTool>(tlbrManager,
                "MAIN_INFO",
                () => Translation.Txt(CLASS_NAME, "MenuGlobalInfo", "Program information"))
                .WithImage("ProgramInformation", RibbonExtensions.RibbonIconSize._32x32);

            // No image argument here, because WithImage on the line above already set the 32x32
            // ProgramInformation image.
            menu.AddTool(infoTool);

            // Menu - MAIN_ABOUT 
            var aboutTool = CreateMenuTool<ButtonTool>(tlbrManager,
                "MAIN_ABOUT", () => Translation.Txt(CLASS_NAME, "MenuGlobalAbout", "About"));

            // Uses ButtonIcon32x32 rather than VXRibbonIcon32x32, so this image comes from the
            // button icon set.
            menu.AddTool(aboutTool, Resources.ButtonIcon32x32("About"));

            // Menu - MAIN_EXIT 

            var exitTool = CreateMenuTool<ButtonTool>(tlbrManager,
                "MAIN_EXIT", () => Translation.Txt(CLASS_NAME, "MenuGlobalExit", "Exit"));

            // Exit is the last AddTool, so it sits at the end of the navigation menu.
            menu.AddTool(exitTool, Resources.ButtonIcon32x32("Cancel"));
        }

        /// <summary>
        /// Gets the toolbars manager from the tab's own ribbon, so the macro tools are created on
        /// the same manager that owns the tab.
        /// </summary>
        private static void InitializeMenuMacros(RibbonTab tab)
        {
            var tlbrManager = tab.Ribbon.ToolbarsManager;

            // Macro gruppe erzeugen
            var macroRibbonGroup = tab.NewGroup("Macro", () => Translation.Txt(CLASS_NAME, "RibbonTabMacroManage", "Manage"));

            // --- Bestandteile und Gruppierung --- 

            // Makro Manage 
            var menuToolsToolsMacrosManager = CreateMenuTool<ButtonTool>(tlbrManager, "MACROS_MANAGE",
                () =>Translation.Txt(CLASS_NAME, "RibbonTabMacrosManage", "Manage Macros"))
                .WithTag(new VxButtonTag{EnabledOnlyWithProject = true});

            // The manage button is tagged EnabledOnlyWithProject, like the gallery below.
            macroRibbonGroup.AddTool(menuToolsToolsMacrosManager, Resources.VXRibbonIcon32x32("ManageMakro"));

            // Makro List
            PopupGalleryTool menuToolsToolsMacrosList_ret = CreateMenuTool<PopupGalleryTool>(tlbrManager, "MACROS_LIST",
                () => Translation.Txt(CLASS_NAME, "RibbonTabMacrosList", "Macros list"));

            // Each click sends DO_MACRO to the main form with the ExecuteMacroFrom key and the
            // clicked item's Tag unboxed to Guid. Every gallery item therefore needs a Guid Tag: a
            // Tag of another type throws InvalidCastException, and a null Tag throws
            // NullReferenceException.
            menuToolsToolsMacrosList_ret.GalleryToolItemClick += (sender, args) => Messaging.SpreadMessage(Super.TheMainForm, Messages.DO_MACRO,
                                                                                    LOGIC.Macro.MacroConst.ExecuteMacroFrom.Key, (Guid)args.Item.Tag);
            // Shows each gallery item's text under its image.
            menuToolsToolsMacrosList_ret.ShowItemText = ShowGalleryItemText.Yes;
            // Minimum and maximum are both 6 for preview and drop-down, so the gallery always lays
            // out exactly six columns.
            menuToolsToolsMacrosList_ret.MinPreviewColumns = 6;
            menuToolsToolsMacrosList_ret.MinDropDownColumns = 6;
            menuToolsToolsMacrosList_ret.MaxPreviewColumns = 6;
            menuToolsToolsMacrosList_ret.MaxDropDownColumns = 6;

            // Sets the list icon and the same EnabledOnlyWithProject tag as the manage button.
            menuToolsToolsMacrosList_ret.WithImage(Resources.VXRibbonIcon32x32("icon-macro-list-32x32"))
                .WithTag(new VxButtonTag { EnabledOnlyWithProject = true });

            // The gallery joins the group empty, since this method adds no items to it.
            macroRibbonGroup.AddTool(menuToolsToolsMacrosList_ret);

        }
    }
}
