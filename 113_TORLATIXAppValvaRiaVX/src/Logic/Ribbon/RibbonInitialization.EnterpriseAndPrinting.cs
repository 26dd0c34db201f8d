/*
 * Builds ribbon groups for coding services, auto-created connections, enterprise actions and
 * reports. Each method creates tools through CreateMenuTool under a string key with a caption
 * delegate, optionally attaches a VxButtonTag or a license, and adds each tool to its group with a
 * 32x32 icon at large size. The tab-based methods take the toolbars manager from tab.Ribbon and
 * create their own group. InitializeAutoCreateConnections instead fills a manager and group
 * supplied by its caller.
 */
using TORLATIX.Core.UI;
using Infragistics.Win.UltraWinToolbars;
using System;
using System.Linq.Expressions;
using System.Windows.Forms;
using ValvaRia.SharedResources;
using static TORLATIX.Core.Translation;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Ribbon
{
    public static partial class RibbonInitialization
    {
        private static void InitializeMenuCodingServices(RibbonTab tab)
        {
            UltraToolbarsManager toolBarsManager = tab.Ribbon.ToolbarsManager;
            // The caption is passed as a lambda around Txt, so the translated text is looked up
            // when the delegate runs, with "Coding Services" as the fallback.
            RibbonGroup grp = tab.NewGroup("CODINGSERVICES", () => Txt(CLASS_NAME, "RibbonTabCodingServiceseGroupCodingServices", "Coding Services"));
            ToolBase tool;

            // The caption lambda returns a fixed literal and does not go through Txt, unlike the
            // other tools here.
            tool = CreateMenuTool<ButtonTool>(toolBarsManager, "CODING_SERVICES", () => "CloudCode");
            grp.AddTool(tool, Resources.VXRibbonIcon32x32("CodeMe"), RibbonToolSize.Large);
        }

        /// <summary>
        /// Adds two large tools to the given group: a single button and a popup menu holding
        /// Execute and Open settings buttons. All four carry a VxButtonTag with
        /// EnabledOnlyWithProject set to true.
        /// </summary>
        private static void InitializeAutoCreateConnections(UltraToolbarsManager tlbrManager, RibbonGroup grp)
        {
            //Single button - auto create laterals
            ButtonTool tool = CreateMenuTool<ButtonTool>(tlbrManager, "AUTOLATERALS", _getAutoCreateLateralsCaption)
                .WithTag(new VxButtonTag { EnabledOnlyWithProject = true });
            grp.AddTool(tool, Resources.VXRibbonIcon32x32("AutoLaterals"), RibbonToolSize.Large);

            //Button with menu - auto create connections
            PopupMenuTool toolAutoConnect = CreateMenuTool<PopupMenuTool>(tlbrManager, "AUTO_CREATE_CONNECTIONS",
                () => Txt(CLASS_NAME, "RibbonTabToolsAutoConnections", "Auto create connections"))
                .WithTag(new VxButtonTag { EnabledOnlyWithProject = true });

            // auto create connections - execute
            tool = CreateMenuTool<ButtonTool>(tlbrManager, "AUTO_CREATE_CONNECTIONS_EXECUTE",
                () => Txt(CLASS_NAME, "RibbonTabToolsAutoConnections_Execute", "Execute")).WithTag(new VxButtonTag { EnabledOnlyWithProject = true });
            // The child buttons are attached to the popup through its own AddTool before the popup
            // itself is added to the group.
            toolAutoConnect.AddTool(tool);

            // auto create connections - settings
            tool = CreateMenuTool<ButtonTool>(tlbrManager, "AUTO_CREATE_CONNECTIONS_SETTINGS",
                () => Txt(CLASS_NAME, "RibbonTabToolsAutoConnections_Settings", "Open settings")).WithTag(new VxButtonTag { EnabledOnlyWithProject = true });
            toolAutoConnect.AddTool(tool);
            
            grp.AddTool(toolAutoConnect, Resources.VXRibbonIcon32x32("AutoConnections"), RibbonToolSize.Large);
        }

        /// <summary>
        /// Four tools in this group get the same VxButtonTag(4005, false), assigned directly to Tag
        /// rather than through WithTag. They use Resources.Icon32x32 rather than the VX ribbon icon
        /// set.
        /// </summary>
        private static void InitializeMenuEnterprise(RibbonTab tab)
        {
            UltraToolbarsManager toolBarsManager = tab.Ribbon.ToolbarsManager;
            RibbonGroup grp = tab.NewGroup("ENTERPRISE", () => Txt(CLASS_NAME, "RibbonTabEnterpriseGroup", "Enterprise"));

            ToolBase tool;
            // ENTERPRISE_VIEW is a StateButtonTool, so it holds a checked state, while the other
            // three are plain buttons.
            tool = CreateMenuTool<StateButtonTool>(toolBarsManager, "ENTERPRISE_VIEW", () => Txt(CLASS_NAME, "RibbonTabEnterpriseView", "Enterprise View"));
            tool.Tag = new VxButtonTag(4005, false);
            grp.AddTool(tool, Resources.Icon32x32("enterprise_project_list"), RibbonToolSize.Large);

            tool = CreateMenuTool<ButtonTool>(toolBarsManager, "ENTERPRISE_SYNC", () => Txt(CLASS_NAME, "RibbonTabEnterpriseSync", "Synchronize"));
            tool.Tag = new VxButtonTag(4005, false);
            grp.AddTool(tool, Resources.Icon32x32("enterprise_refresh"), RibbonToolSize.Large);

            tool = CreateMenuTool<ButtonTool>(toolBarsManager, "ENTERPRISE_UPLOADMEDIA", () => Txt(CLASS_NAME, "RibbonTabEnterpriseUploadMedia", "Upload Media"));
            tool.Tag = new VxButtonTag(4005, false);
            grp.AddTool(tool, Resources.Icon32x32("enterprise_upload"), RibbonToolSize.Large);

            tool = CreateMenuTool<ButtonTool>(toolBarsManager, "ENTERPRISE_OVERVIEW", () => Txt(CLASS_NAME, "RibbonTabEnterpriseOverview", "Overview"));
            tool.Tag = new VxButtonTag(4005, false);
            grp.AddTool(tool, Resources.Icon32x32("enterprise_overview"), RibbonToolSize.Large);
        }

        /// <summary>
        /// The doc center and work log buttons are tagged EnabledOnlyWithProject. The designer and
        /// generator are tagged through RibbonExtensions.SetLicense with their own numbers instead.
        /// </summary>
        private static void InitializeMenuPrinting(RibbonTab tab)
        {
            UltraToolbarsManager toolBarsManager = tab.Ribbon.ToolbarsManager;
            RibbonGroup grp = tab.NewGroup("REPORTS", () => Txt(CLASS_NAME, "RibbonTabPrintingGroupReports", "Reports"));

            ToolBase tool;

            tool = CreateMenuTool<ButtonTool>(toolBarsManager, "REPORT_DOCCENTER", () => Txt(CLASS_NAME, "RibbonTabPrintingRportsDocCenter", "Printing panel"))
                .WithTag(new VxButtonTag { EnabledOnlyWithProject = true });
            grp.AddTool(tool, Resources.VXRibbonIcon32x32("Print"), RibbonToolSize.Large);

            tool = CreateMenuTool<ButtonTool>(toolBarsManager, "REPORT_DESIGNER", () => Txt(CLASS_NAME, "RibbonTabPrintingRportsDesigner", "Report designer"));
            // SetLicense acts on the tool before it is placed in the group, and the report
            // generator below follows the same order with a different number.
            RibbonExtensions.SetLicense(tool, 1503, true);
            grp.AddTool(tool, Resources.VXRibbonIcon32x32("ReportDesigner"), RibbonToolSize.Large);

            tool = CreateMenuTool<ButtonTool>(toolBarsManager, "REPORT_GENERATOR", () => Txt(CLASS_NAME, "RibbonTabPrintingRportsGenerator", "Report generator"));
            RibbonExtensions.SetLicense(tool, 1103, true);
            grp.AddTool(tool, Resources.VXRibbonIcon32x32("ReportGenerator"), RibbonToolSize.Large);

            // Like the doc center button, this button is gated on an open project through WithTag.
            tool = CreateMenuTool<ButtonTool>(toolBarsManager, "REPORT_WORKLOG", () => Txt(CLASS_NAME, "RibbonTabPrintingReportsWorkLog", "Work Log Report"))
                .WithTag(new VxButtonTag { EnabledOnlyWithProject = true });
            grp.AddTool(tool, Resources.VXRibbonIcon32x32("ReportWorkLog"), RibbonToolSize.Large);
        }
    }
}
