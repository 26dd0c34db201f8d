/*
 * Builds the ribbon's Edit tab as four groups, Asset, Inspection, Reporting and View, each created
 * by tab.NewGroup with a lambda that supplies its translated caption. Every tool is created on the
 * ribbon's single UltraToolbarsManager, which is also passed to the helpers that build the
 * coordinate handling, 3D, inclination and reporting tools. Most buttons carry a VxButtonTag
 * recording conditions such as needing an open project, an "ADMIN_TOOL" marking or license slots.
 * The 3D tools popup is assembled here and handed back to the Asset group as one tool.
 */
using TORLATIX.App.ValvaRia.VX.CLASS;
using TORLATIX.App.ValvaRia.VX.LOGIC.Flyouts;
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.ValvaRia.DataExchange.UI;
using TORLATIX.ValvaRia.TallaDor.UI;
using TORLATIX.ValvaRia.Inclination.UI;
using TORLATIX.ValvaRia.Transfer.Enums;
using TORLATIX.ValvaRia.Transfer.UI;
using Infragistics.Win.UltraWinToolbars;
using System.Windows;
using TORLATIX.ValvaRia.Reporting.UI;
using TORLATIX.ValvaRia.WebIntegration.UI;
using System.Windows.Forms;
using TORLATIX.ValvaRia.Unfolding.UI;
using ValvaRia.SharedResources;
using TORLATIX.SDK.GIS.ArcGIS;
using TORLATIX.SDK.GIS;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Standards;
using TORLATIX.SDK.GIS.Geomapfish;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Ribbon
{
    public static partial class RibbonInitialization
    {
        private static void InitializeMenuEdit(RibbonTab tab)
        {
            // The same manager is handed to every helper below, so the popups and buttons from
            // other methods are registered with the same manager as the ones created inline.
            UltraToolbarsManager tlbrManager = tab.Ribbon.ToolbarsManager;

            #region Group "Asset"

            // The group variable is reassigned at each region, so every AddTool call lands in
            // whichever group was created most recently.
            RibbonGroup group = tab.NewGroup("ASSET", () => Translation.Txt(CLASS_NAME, "RibbonTabEditGroupAsset", "Asset"));

            group.AddTool(CreateCoordinateHandlingPopup(tlbrManager), Resources.VXRibbonIcon32x32("CoordinateHandling"), RibbonToolSize.Large);
            group.AddTool(Create3dMeasurementToolsPopup(tlbrManager), Resources.VXRibbonIcon32x32("icon-3D-letters-32x32"), RibbonToolSize.Large);
            group.AddTool(CreateInclinationDataPopup(tlbrManager), Resources.VXRibbonIcon32x32("Inclination"), RibbonToolSize.Large);

            // This tag combines the admin marking and the project requirement with a license slot
            // added through AddLicenseSlot, unlike the plain project-only tags on the next two
            // buttons.
            VxButtonTag snapPipesTag = new VxButtonTag() { TagValue = "ADMIN_TOOL", EnabledOnlyWithProject = true };
            snapPipesTag.AddLicenseSlot(1603, 0);
            group.AddTool(
                tlbrManager.CreateMenuTool<ButtonTool>("SNAP_PIPES_TO_NODES", () => Translation.Txt(CLASS_NAME, "RibbonTabPipeToNodes", "Snap Pipes to Nodes")).WithTag(snapPipesTag),
                Resources.VXRibbonIcon32x32("SnapPipesToNodes"), RibbonToolSize.Large);

            group.AddTool(
                tlbrManager.CreateMenuTool<ButtonTool>("SORT", () => Translation.Txt(CLASS_NAME, "RibbonTabToolsSorting", "Data Sorting")).WithTag(new VxButtonTag() { EnabledOnlyWithProject = true }),
                Resources.VXRibbonIcon32x32("Sorting"), RibbonToolSize.Large);

            group.AddTool(
                tlbrManager.CreateMenuTool<ButtonTool>("REORDER_SORTORDER", () => Translation.Txt(CLASS_NAME, "RibbonTabToolsReorderSortorder", "Regenerate sort-order")).WithTag(new VxButtonTag() { EnabledOnlyWithProject = true }),
                Resources.VXRibbonIcon32x32("ReorderSortorder"), RibbonToolSize.Large);


            #endregion

            #region Group "Inspection"            
            group = tab.NewGroup("INSPECTION", () => Translation.Txt(CLASS_NAME, "RibbonTabEditGroupInspection", "Inspection"));            

            group.AddTool(
                tlbrManager.CreateMenuTool<ButtonTool>("TRANSFER_DATA", () => Translation.Txt(CLASS_NAME, "RibbonTabToolsTransferData", "Transfer data")).WithTag(new VxButtonTag() { EnabledOnlyWithProject = true }),
                Resources.VXRibbonIcon32x32("TransferData"), RibbonToolSize.Large);

            // These Inspection buttons attach their icon through WithImage and use the AddTool
            // overload without an icon argument, while the Asset buttons pass the icon to AddTool
            // instead.
            group.AddTool(
                tlbrManager.CreateMenuTool<ButtonTool>("CLEAN_INSPECTIONS", () => Translation.Txt(CLASS_NAME, "RibbonTabToolsCleanInspections", "Delete empty inspections")).WithImage("CleanInspections", RibbonExtensions.RibbonIconSize._32x32).WithTag(new VxButtonTag() { EnabledOnlyWithProject = true }),
                RibbonToolSize.Large);

            group.AddTool(
                tlbrManager.CreateMenuTool<ButtonTool>("ROUND_MEASUREMENT_VALUES", () => Translation.Txt(CLASS_NAME, "RibbonTabToolsRoundMeasurementValues", "Round measurement values")).WithImage("RoundMeasurement", RibbonExtensions.RibbonIconSize._32x32).WithTag(new VxButtonTag() { EnabledOnlyWithProject = true }),
                RibbonToolSize.Large);              
            group.AddTool(
                tlbrManager.CreateMenuTool<ButtonTool>("DDMS_JOB_CHECKER", () => Translation.Txt(CLASS_NAME, "RibbonJobChecker", "Job Checker")).WithImage("DDMSJobChecker", RibbonExtensions.RibbonIconSize._32x32).WithTag(new VxButtonTag() { EnabledOnlyWithProject = true }),
                RibbonToolSize.Large);

            #endregion
            #region Group "Report"
            group = tab.NewGroup("REPORTING", () => Translation.Txt(CLASS_NAME, "RibbonTabEditGroupReporting", "Reporting"));

            // The Reporting group is filled by a helper that receives the group itself rather than
            // returning a single tool, so that helper decides how many tools it holds.
            CreateReportingToolbarGroup(tlbrManager, group);
            #endregion

            #region Group "View"
            group = tab.NewGroup("VIEW", () => Translation.Txt(CLASS_NAME, "RibbonTabEditGroupView", "View"));

            // This is the only button here without a tag, so it has no project or license
            // condition recorded.
            group.AddTool(
                tlbrManager.CreateMenuTool<ButtonTool>("MANHOLE_SYMBOLS", () => Translation.Txt(CLASS_NAME, "RibbonTabToolsManholeSymbols", "Manhole symbols")),
                Resources.VXRibbonIcon32x32("ManholeSymbols"), RibbonToolSize.Large);

            // A StateButtonTool keeps a checked state, unlike the plain ButtonTools, and its tag
            // comes from the two-argument VxButtonTag constructor instead of an initializer.
            group.AddTool(
                tlbrManager.CreateMenuTool<StateButtonTool>("MANHOLE_NORTH_UP", () => Translation.Txt(CLASS_NAME, "RibbonTabToolsManholeNorthUp", "Nodes North Up")).WithTag(new VxButtonTag(1514, true)),
                Resources.VXRibbonIcon32x32("icon-set-north-32x32"), RibbonToolSize.Large);
            #endregion            
        }
        /// <summary>
        /// Returns the popup itself. retval is reused to hold each child button just long enough to
        /// add it.
        /// </summary>
        private static ToolBase Create3dMeasurementToolsPopup(UltraToolbarsManager tlbrManager)
        {
            ToolBase retval;
            #region PopupTool "3D Tools" in Group Asset

            VxButtonTag buttonTag = new VxButtonTag() { TagValue = "ADMIN_TOOL", EnabledOnlyWithProject = true };
            PopupMenuTool measurement3dPopup = tlbrManager.CreateMenuTool<PopupMenuTool>("ADMIN_3D_MEASUREMENT_TOOLS", () => Translation.Txt(CLASS_NAME, "RibbonTab3dMeasurementTools", "3D Tools")).WithTag(buttonTag).WithImage("icon-3D-letters-32x32", RibbonExtensions.RibbonIconSize._32x32);

            // The popup is switched on explicitly after its tag is attached, while each child
            // button keeps its own tag with its own license conditions.
            measurement3dPopup.SharedProps.Enabled = true;

            // VxButtonTagBuilder.And produces a tag for the pair of slots 1433 and 1514. It is
            // then given the same admin marking and project requirement as the other tags, which
            // the builder call does not set.
            buttonTag = VxButtonTagBuilder.And(new int[] { 1433, 1514 });
            buttonTag.TagValue = "ADMIN_TOOL";
            buttonTag.EnabledOnlyWithProject = true;
            retval = tlbrManager.CreateMenuTool<ButtonTool>("ADMIN_UPDATE_3D_MEASUREMENT", () => Translation.Txt(CLASS_NAME, "RibbonTabUpdate3DMeasurement", "3D Measurement v14 → v15")).WithImage("3DRegenerate", RibbonExtensions.RibbonIconSize._32x32).WithTag(buttonTag);
            measurement3dPopup.AddTool(retval);

            // A fresh tag is needed here. This button depends on slot 1433 only, so reusing the
            // combined tag would wrongly carry slot 1514 as well.
            buttonTag = new VxButtonTag() { TagValue = "ADMIN_TOOL", EnabledOnlyWithProject = true };
            buttonTag.AddLicenseSlot(1433, 0);
            retval = tlbrManager.CreateMenuTool<ButtonTool>("ADMIN_UPDATE_Z_OF_NODES_BASED_ON_MEASUREMENT", () => Translation.Txt(CLASS_NAME, "RibbonTabUpdateUpdateZOfNodesBasedOn3dMeasurement", "Fit Nodes to Measurements")).WithImage("icon-3D-recalc-node-32x32", RibbonExtensions.RibbonIconSize._32x32).WithTag(buttonTag);
            measurement3dPopup.AddTool(retval);

            #endregion
            // The popup is returned rather than retval, which at this point still refers to the
            // last child button.
            return measurement3dPopup;
        }
    }
}
