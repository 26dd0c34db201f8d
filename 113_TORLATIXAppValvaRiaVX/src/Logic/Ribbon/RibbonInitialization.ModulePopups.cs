/*
 * Builds the ribbon's dropdown popup menus for several modules: inclination data, AI scanner,
 * inclination, CleverScan, logic queries and ValvaRia Draw. Each method makes a PopupMenuTool
 * through CreateMenuTool with a key and a localized caption, then adds ButtonTool children to it
 * and returns the filled popup. Captions go in as lambdas around Txt with an English fallback, so
 * the text is produced only when the helper invokes them. Popups and children carry matching
 * licence numbers, button tags or images.
 */
using TORLATIX.Core.UI;
using System.Linq.Expressions;

using static TORLATIX.App.ValvaRia.VX.LOGIC.Ribbon.RibbonExtensions;
using static TORLATIX.Core.Translation;
using Infragistics.Win.UltraWinToolbars;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Ribbon
{
  public static partial class RibbonInitialization
  {
    #region Private Methods

    private static PopupMenuTool CreateInclinationDataPopup(UltraToolbarsManager tlbrManager)
    {
      // Typed as ToolBase so each ButtonTool child can be kept in this one variable, which is
      // reused for every child.
      ToolBase menu;
      // The same tag settings go on the popup and on both buttons, so the whole menu is marked as
      // an admin tool that is enabled only with a project.
      var tag = new VxButtonTag { TagValue = "ADMIN_TOOL", EnabledOnlyWithProject = true };
      var popup = CreateMenuTool<PopupMenuTool>(tlbrManager, "INCLINATION_DATA", () => Txt(CLASS_NAME, "RibbonTabInclinationData", "Inclination data")).WithTag(tag);
      popup.SharedProps.Enabled = true;
      // Key, caption and image all follow the same INCLINATION_DATA pattern, so a further child
      // can be added by repeating this create-and-add pair.
      menu = CreateMenuTool<ButtonTool>(tlbrManager, "INCLINATION_DATA_RESTORE", () => Txt(CLASS_NAME, "RibbonTabInclinationDataRestore", "Restore")).WithImage("InclinationDataRestore", RibbonIconSize._32x32).WithTag(tag);
      popup.AddTool(menu);
      menu = CreateMenuTool<ButtonTool>(tlbrManager, "INCLINATION_EXPORT_TO_EXCEL", () => Txt(CLASS_NAME, "RibbonTabInclinationDataExportExcel", "Export to excel")).WithImage("InclinationDataExportExcel", RibbonIconSize._32x32).WithTag(tag);
      popup.AddTool(menu);
      return popup;
    }

    private static PopupMenuTool CreateAIScannerPopup(UltraToolbarsManager tlbrManager)
    {
      ToolBase menu;
      var popup = CreateMenuTool<PopupMenuTool>(tlbrManager, "AUTOMATIC_DETECTION_SCANNER", () => Txt(CLASS_NAME, "RibbonTabAutomaticDetectionScanner", "AI Scanner"));
      // The popup and both of its buttons get licence 6001, so the children carry the same licence
      // as their parent.
      popup.SetLicense(6001);
      // In the Infragistics toolbar, a segmented arrow draws the dropdown arrow as a separate
      // part, so the popup's own face can be clicked apart from opening the menu.
      popup.DropDownArrowStyle = DropDownArrowStyle.Segmented;
      menu = CreateMenuTool<ButtonTool>(tlbrManager, "AUTOMATIC_DETECTION_SCANALL", () => Txt(CLASS_NAME, "RibbonTabAutomaticDetectionWebScannerSCanAll", "Scan all"));
      menu.SetLicense(6001);
      popup.AddTool(menu);
      menu = CreateMenuTool<ButtonTool>(tlbrManager, "AUTOMATIC_DETECTION_WEBSCANNERMANAGER", () => Txt(CLASS_NAME, "RibbonTabAutomaticDetectionWebScannerManager", "Web Scanner Manager"));
      menu.SetLicense(6001);
      popup.AddTool(menu);
      return popup;
    }

    private static PopupMenuTool CreateInclinationPopup(UltraToolbarsManager tlbrManager)
    {
      ToolBase menu;
      var popup = CreateMenuTool<PopupMenuTool>(tlbrManager, "MEASUREMENT_INCLINATION", () => Txt(CLASS_NAME, "RibbonTabExtModulesMeassurementInclination", "Inclination")).WithImage("Inclination", RibbonIconSize._32x32);
      // Only this popup call passes the extra true argument; its two children get licence 1301
      // without it.
      popup.SetLicense(1301, true);
      popup.DropDownArrowStyle = DropDownArrowStyle.Segmented;
      menu = CreateMenuTool<ButtonTool>(tlbrManager, "INCLINATION_REPROCESS", () => Txt(CLASS_NAME, "RibbonTabExtModulesInclinationReprocess", "Reprocess data")).WithImage("InclinationReprocess", RibbonIconSize._32x32);
      menu.SetLicense(1301);
      popup.AddTool(menu);
      menu = CreateMenuTool<ButtonTool>(tlbrManager, "INCLINATION_IGNORE_LENGTH", () => Txt(CLASS_NAME, "RibbonTabInclinationIgnoreLength", "Ignore length")).WithImage("InclinationIgnore", RibbonIconSize._32x32);
      menu.SetLicense(1301);
      popup.AddTool(menu);
      return popup;
    }

    private static PopupMenuTool CreateCleverScanPopup(UltraToolbarsManager tlbrManager)
    {
      ToolBase menu;
      var popup = CreateMenuTool<PopupMenuTool>(tlbrManager, "EXT_CS_SCANNER", () => Txt(CLASS_NAME, "RibbonTabExtModulesCSScanner", "CleverScan")).WithImage("CleverScan", RibbonIconSize._32x32);
      // The single Bulk Load child gets the same licence, 1414, as the CleverScan popup.
      popup.SetLicense(1414);
      popup.DropDownArrowStyle = DropDownArrowStyle.Segmented;
      menu = CreateMenuTool<ButtonTool>(tlbrManager, "EXT_CS_SCANNER_BULKLOAD", () => Txt(CLASS_NAME, "RibbonTabExtModulesCSScannerBulkLoad", "Bulk Load")).WithImage("BulkLoadCleverScan", RibbonIconSize._32x32);
      menu.SetLicense(1414);
      popup.AddTool(menu);
      return popup;
    }

    private static PopupMenuTool CreateLogicQueriesPopup(UltraToolbarsManager tlbrManager)
    {
      ToolBase menu;
      var popup = CreateMenuTool<PopupMenuTool>(tlbrManager, "WORK_ORDER_LOGIC_QUERIES", () => Txt(CLASS_NAME, "RibbonTabWorkOrderLogicQueries", "Logic Queries")).WithImage("WorkOrderQuery", RibbonIconSize._32x32);
      popup.SetLicense(1514);
      // The popup and its Execute button each get their own project-only tag, alongside licence
      // 1514.
      popup.WithTag(new VxButtonTag { EnabledOnlyWithProject = true });
      popup.DropDownArrowStyle = DropDownArrowStyle.Segmented;
      menu = CreateMenuTool<ButtonTool>(tlbrManager, "WORK_ORDER_LOGIC_QUERIES_EXECUTE", () => Txt(CLASS_NAME, "RibbonTabWorkOrderLogicQueriesExecute", "Execute"));
      menu.SetLicense(1514);
      menu.WithTag(new VxButtonTag { EnabledOnlyWithProject = true });
      popup.AddTool(menu);
      return popup;
    }

    private static PopupMenuTool CreateValvaRiaDrawPopup(UltraToolbarsManager tlbrManager)
    {
      ToolBase menu;
      // Only the popup is tagged as project-only and no licence is set. The Project and Selected
      // item buttons get images but no tag.
      var popup = CreateMenuTool<PopupMenuTool>(tlbrManager, "MISC_WCDRAW", () => Txt(CLASS_NAME, "RibbonTabExtModulesMiscWCDraw", "ValvaRia Draw")).WithTag(new VxButtonTag { EnabledOnlyWithProject = true });
      menu = CreateMenuTool<ButtonTool>(tlbrManager, "MISC_WCDRAW_PROJECT", () => Txt(CLASS_NAME, "RibbonTabExtModulesMiscWCDrawProject", "Project")).WithImage("DrawProject", RibbonIconSize._32x32);
      popup.AddTool(menu);
      menu = CreateMenuTool<ButtonTool>(tlbrManager, "MISC_WCDRAW_OBJECT", () => Txt(CLASS_NAME, "RibbonTabExtModulesMiscWCDrawSelectItem", "Selected item")).WithImage("DrawSectionNode", RibbonIconSize._32x32);
      popup.AddTool(menu);
      return popup;
    }
    #endregion
  }
}
