/*
 * Builds the Projects ribbon tab: a Manage group with large buttons for project and project-list
 * handling plus a template control, then a Meta data group with one button for assigning
 * participants. Each tool is made by CreateMenuTool from a key and a caption lambda, then added to
 * the current group with a 32x32 icon. Several buttons carry a VxButtonTag with
 * EnabledOnlyWithProject set, and one gets a license range.
 */
using System.Windows.Forms;
using TORLATIX.App.ValvaRia.VX.LOGIC.Ribbon.RehabActivities;
using TORLATIX.App.ValvaRia.VX.LOGIC.RehabCatalog;
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.Core.UI.RibbonBar;
using TORLATIX.Net.Enums;
using TORLATIX.Tech.CS;
using TORLATIX.Tech.CS.Paths;
using TORLATIX.ValvaRia.CommonBase.Extensions;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Filter;
using TORLATIX.ValvaRia.Plugin.UI;
using Infragistics.Win.UltraWinToolbars;

using ValvaRia.Api.Contracts;
using ValvaRia.Api.Contracts.Constants;
using ValvaRia.SharedResources;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Ribbon
{
    public static partial class RibbonInitialization
    {
        private static void InitializeMenuProjects(RibbonTab tab)
        {
            // Every CreateMenuTool call below registers its tool with this one toolbars manager.
            UltraToolbarsManager baseView = tab.Ribbon.ToolbarsManager;

            // MANAGE
            ToolBase tool;
            // Captions are passed as lambdas, so the Translation.Txt lookup runs whenever the
            // callee invokes it rather than once here.
            RibbonGroup group = tab.NewGroup("MANAGER",
                () => Translation.Txt(CLASS_NAME, "RibbonTabProjectsGroupManager", "Manage"));

            // The single tool variable is reused for each button; the braces after each creation
            // are only a scope block grouping that button's setup.
            tool = CreateMenuTool<ButtonTool>(baseView, "PROJECT_NEW",
                () => Translation.Txt(CLASS_NAME, "RibbonTabProjectsNewProject", "New project"));
            {
                // Limits New project to the MANAGER through ENTERPRISE license editions; no other
                // button in this method sets a range.
                tool.SetLicenseRange(LicenseEditions.MANAGER, LicenseEditions.ENTERPRISE);
                group.AddTool(tool, Resources.VXRibbonIcon32x32("ProjectNew"), RibbonToolSize.Large);
            }

            tool = CreateMenuTool<ButtonTool>(baseView, "PROJECT_OPEN",
                () => Translation.Txt(CLASS_NAME, "RibbonTabProjectsOpenProject", "Open project"));
            {
                group.AddTool(tool, Resources.VXRibbonIcon32x32("ProjectOpen"), RibbonToolSize.Large);
            }

            // The VxButtonTag is attached in the same statement that creates the tool; Refresh
            // project and the metadata button get the same tag.
            tool = CreateMenuTool<ButtonTool>(baseView, "PROJECT_CLOSE",
                () => Translation.Txt(CLASS_NAME, "RibbonTabProjectsCloseProject", "Close project")).WithTag(new VxButtonTag
                {
                    EnabledOnlyWithProject = true
                });
            {
                group.AddTool(tool, Resources.VXRibbonIcon32x32("ProjectClose"), RibbonToolSize.Large);
            }

            tool = CreateMenuTool<ButtonTool>(baseView, "PROJECT_REFRESH",
                () => Translation.Txt(CLASS_NAME, "RibbonTabProjectsProjectRefresh", "Refresh project")).WithTag(new VxButtonTag
                {
                    EnabledOnlyWithProject = true
                });
            {
                group.AddTool(tool, Resources.VXRibbonIcon32x32("ProjectRefresh"), RibbonToolSize.Large);
            }

            tool = CreateMenuTool<ButtonTool>(baseView, "PROJECT_LIST",
                () => Translation.Txt(CLASS_NAME, "RibbonTabProjectsManageProjects", "Manage projects"));
            {
                group.AddTool(tool, Resources.VXRibbonIcon32x32("ProjectList"), RibbonToolSize.Large);
            }

            tool = CreateMenuTool<ButtonTool>(baseView, "REFRESH_PROJECT_LIST",
                () => Translation.Txt(CLASS_NAME, "RibbonTabProjectsRefreshListProjects", "Refresh list"));
            {
                group.AddTool(tool, Resources.VXRibbonIcon32x32("ProjectListRefresh"), RibbonToolSize.Large);
            }

            tool = CreateMenuTool<ButtonTool>(baseView, "PROJECT_TEMPLATE_CONTROL",
                () => Translation.Txt(CLASS_NAME, "RibbonTabProjectsTemplateControl", "Template control"));
            {
                // Hidden but still created and added, so its key exists in the toolbars manager
                // and setting Visible later is enough to show it.
                tool.SharedProps.Visible = false;
                group.AddTool(tool, Resources.VXRibbonIcon32x32("TemplateEditor"), RibbonToolSize.Large);
            }

            // METADATA
            group = tab.NewGroup("METADATA",
        () => Translation.Txt(CLASS_NAME, "RibbonTabProjectsGroupMetaData", "Meta data"));
            // group now refers to the new METADATA group, so this tool lands there and not under
            // Manage.
            tool = CreateMenuTool<ButtonTool>(baseView, "PROJECT_METADATA_EDIT",
                () => Translation.Txt(CLASS_NAME, "RibbonTabProjectsMetaDataEdit", "Assign project participants")).WithTag(new VxButtonTag
                {
                    EnabledOnlyWithProject = true
                });
            group.AddTool(tool, Resources.VXRibbonIcon32x32("MetaData"), RibbonToolSize.Large);
        }
    }
}
