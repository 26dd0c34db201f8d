/*
 * Builds the work order ribbon tab from two groups, Manage and Printing, filled in a fixed order.
 * Each button is made by CreateMenuTool from the shared toolbars manager with a key and a
 * translated caption, then gets a license requirement, and is then added to the current group with
 * a large 32x32 icon.
 */
namespace TORLATIX.App.ValvaRia.VX.LOGIC.Ribbon
{
    using TORLATIX.Core;
    using TORLATIX.ValvaRia.Business.Controller;
    using TORLATIX.ValvaRia.Business.Facade;
    using TORLATIX.ValvaRia.DataExchange;
    using Infragistics.Win.UltraWinToolbars;

    public static partial class RibbonInitialization
    {
        /// <summary>
        /// The single tool variable is reused for each button, and the order of the AddTool calls
        /// sets the order of the buttons inside each group.
        /// </summary>
        private static void InitializeMenuWorkOrder(RibbonTab tab)
        {
            ToolBase tool;
            // The manager comes from the tab's own ribbon, so CreateMenuTool and
            // CreateLogicQueriesPopup register every tool with the toolbars manager that owns this
            // tab.
            UltraToolbarsManager manager = tab.Ribbon.ToolbarsManager;
            // The caption is passed as a delegate, not a string, so Translation.Txt runs only when
            // NewGroup or the ribbon calls it, not here.
            RibbonGroup group = tab.NewGroup("MANAGE", () => Translation.Txt(CLASS_NAME, "RibbonTabWorkOrderManage", "Manage"));
            tool = CreateMenuTool<ButtonTool>(manager, "WORKORDER_MANAGE", () => Translation.Txt(CLASS_NAME, "RibbonTabWorkOrderManageWorkOrders", "Manage Work Orders"));
            // These buttons are gated by the WorkOrder module, whose enum value is cast to int
            // because SetLicense is called with an int here.
            tool.SetLicense((int)global::TORLATIX.Net.Enums.Modules.WorkOrder);
            group.AddTool(tool, global::ValvaRia.SharedResources.Resources.VXRibbonIcon32x32("ManageWorkOrders"), RibbonToolSize.Large);
            tool = CreateMenuTool<ButtonTool>(manager, "WORKORDER_JOBOVERVIEW", () => Translation.Txt(CLASS_NAME, "RibbonTabWorkOrderJobOverview", "Job Overview"));
            tool.SetLicense((int)global::TORLATIX.Net.Enums.Modules.WorkOrder);
            group.AddTool(tool, global::ValvaRia.SharedResources.Resources.VXRibbonIcon32x32("WorkOrderJobOverview"), RibbonToolSize.Large);
            tool = CreateMenuTool<ButtonTool>(manager, "WORKORDER_CREATEINVOICE", () => Translation.Txt(CLASS_NAME, "RibbonTabWorkOrderCreateInvoice", "Create Invoice"));
            // Create Invoice is gated by the invoice editor permission flag rather than the
            // WorkOrder module, so access depends on a different license item.
            tool.SetLicense(LicenseItemPermissionsFlag.EDITOR_INVOICE);
            group.AddTool(tool, global::ValvaRia.SharedResources.Resources.VXRibbonIcon32x32("WorkOrderCreateInvoice"), RibbonToolSize.Large);
            tool = CreateMenuTool<ButtonTool>(manager, "WORKORDER_GAEBIMPORT", () => Translation.Txt(CLASS_NAME, "RibbonTabWorkOrderImport", "GAEB Import"));
            // GAEB Import reuses the same invoice editor permission as Create Invoice, not the
            // WorkOrder module.
            tool.SetLicense(LicenseItemPermissionsFlag.EDITOR_INVOICE);
            group.AddTool(tool, global::ValvaRia.SharedResources.Resources.VXRibbonIcon32x32("GAEBImport"), RibbonToolSize.Large);
            tool = CreateMenuTool<ButtonTool>(manager, "WORKORDER_GROUPEXPORT", () => Translation.Txt(CLASS_NAME, "RibbonTabWorkOrderGroupExport", "Group Export"));
            tool.SetLicense((int)global::TORLATIX.Net.Enums.Modules.WorkOrder);
            group.AddTool(tool, global::ValvaRia.SharedResources.Resources.VXRibbonIcon32x32("GroupExport"), RibbonToolSize.Large);
            tool = CreateMenuTool<ButtonTool>(manager, "WORK_ORDER_WIZARD", () => Translation.Txt(CLASS_NAME, "RibbonTabWorkOrderWizard", "Work order wizard"));
            tool.SetLicense((int)global::TORLATIX.Net.Enums.Modules.WorkOrder);
            group.AddTool(tool, global::ValvaRia.SharedResources.Resources.VXRibbonIcon32x32("WorkOrderWizard"), RibbonToolSize.Large);
            tool = CreateMenuTool<ButtonTool>(manager, "WORK_ORDER_UPDATETOCATALOG", () => Translation.Txt(CLASS_NAME, "RibbonTabWorkOrderUpdateToCatalog", "Update to Catalog"));
            tool.SetLicense((int)global::TORLATIX.Net.Enums.Modules.WorkOrder);
            group.AddTool(tool, global::ValvaRia.SharedResources.Resources.VXRibbonIcon32x32("WorkOrderUpdateToCatalog"), RibbonToolSize.Large);
            // The queries popup is built by CreateLogicQueriesPopup and added like a button, but
            // no SetLicense call is made on it in this method.
            PopupMenuTool popup = CreateLogicQueriesPopup(manager);
            group.AddTool(popup, global::ValvaRia.SharedResources.Resources.VXRibbonIcon32x32("WorkOrderQuery"), RibbonToolSize.Large);
            // Reassigning group sends every tool created after this line to the Printing group
            // instead of Manage.
            group = tab.NewGroup("PRINTING", () => Translation.Txt(CLASS_NAME, "RibbonTabWorkOrderPrinting", "Printing"));
            tool = CreateMenuTool<ButtonTool>(manager, "WORK_ORDER_PRINT_PLANNED_METHOD", () => Translation.Txt(CLASS_NAME, "RibbonTabWorkOrderAufmassblatt", "Planned Method"));
            tool.SetLicense((int)global::TORLATIX.Net.Enums.Modules.WorkOrder);
            group.AddTool(tool, global::ValvaRia.SharedResources.Resources.VXRibbonIcon32x32("Print"), RibbonToolSize.Large);
            tool = CreateMenuTool<ButtonTool>(manager, "WORK_ORDER_PRINT_EXPORT_CATALOG", () => Translation.Txt(CLASS_NAME, "RibbonTabWorkOrderExportcatalog", "Export Catalog"));
            tool.SetLicense((int)global::TORLATIX.Net.Enums.Modules.WorkOrder);
            group.AddTool(tool, global::ValvaRia.SharedResources.Resources.VXRibbonIcon32x32("tools_csv_export"), RibbonToolSize.Large);
            tool = CreateMenuTool<ButtonTool>(manager, "WORK_ORDER_REHAB_PLANNING_DONE", () => Translation.Txt(CLASS_NAME, "RibbonTabWorkOrderRehabPlannningDone", "Rehab Planning Done"));
            // This tool's icon is set on CustomizedImage directly, and this method passes it to no
            // AddTool call.
            tool.CustomizedImage = global::ValvaRia.SharedResources.Resources.VXRibbonIcon32x32("WorkOrderRehabPlanningDone");
            tool.SetLicense((int)global::TORLATIX.Net.Enums.Modules.WorkOrder);
        }
    }
}
