/*
 * Builds two ribbon tabs, Statistics and Views, by creating tools through the tab's shared
 * toolbars manager and placing them into named groups in a fixed order. Each tool gets a key, a
 * caption delegate that goes through Translation.Txt, and in most cases a tag or license condition
 * plus an icon. The Views part also sets the font and font-size controls from
 * LayoutProfile.Current, so that profile must be loaded before these methods run.
 */
using System;
using System.Drawing;
using Infragistics.Win.UltraWinToolbars;
using TORLATIX.App.ValvaRia.VX.BusinessComponents;
using TORLATIX.App.ValvaRia.VX.GUI;
using TORLATIX.App.ValvaRia.VX.GUI.FilterWizard;
using TORLATIX.App.ValvaRia.VX.GUI.Management;
using TORLATIX.App.ValvaRia.VX.GUI.Views;
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Setting;
using TORLATIX.ValvaRia.Unfolding;
using TORLATIX.ValvaRia.WebIntegration;
using ValvaRia.SharedResources;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Ribbon
{
    public static partial class RibbonInitialization
    {
        /// <summary>
        /// Fills the given tab with an Analysis group (rating, remove rating, GIS queries) and then
        /// a Statistics group (reports); each tool is added to whichever group the group variable
        /// holds at that moment.
        /// </summary>
        private static void InitializeMenuStatistics(RibbonTab tab)
        {
            // All tools are created on the one manager that owns the ribbon, so each key passed to
            // CreateMenuTool below is unique within this method.
            UltraToolbarsManager manager = tab.Ribbon.ToolbarsManager;
            // The caption is passed as a lambda, so Translation.Txt runs only when the delegate is
            // invoked, not while the group is being built.
            RibbonGroup group = tab.NewGroup("ANALYSIS", () => Translation.Txt(CLASS_NAME, "RibbonTabStatisticsGroupAnalysis", "Analysis"));
            ToolBase tool;
            // The VxButtonTag with EnabledOnlyWithProject set marks this button, and the remove
            // button below, as tied to an open project; the GIS and report tools get a module
            // license instead.
            tool = CreateMenuTool<ButtonTool>(manager, "STATISTICS_RATING", () => Translation.Txt(CLASS_NAME, "RibbonTabStatisticsAnalysisRating", "Rating"))
                    .WithTag(new VxButtonTag {EnabledOnlyWithProject = true});
            group.AddTool(tool,
                          Resources.VXRibbonIcon32x32("Rating"), RibbonToolSize.Large);
            tool = CreateMenuTool<ButtonTool>(manager, "STATISTICS_REMOVE", () => Translation.Txt(CLASS_NAME, "RibbonTabStatisticsAnalysisRemove", "Remove Rating"))
                    .WithTag(new VxButtonTag {EnabledOnlyWithProject = true});
            group.AddTool(tool,
                          Resources.VXRibbonIcon32x32("RemoveStatistics"), RibbonToolSize.Large);
            // No items are added to this popup menu here; it gets only a caption, a module license
            // and a large icon.
            tool = CreateMenuTool<PopupMenuTool>(manager, "STATISTICS_GIS", () => Translation.Txt(CLASS_NAME, "RibbonTabStatisticsAnalysisGIS", "GIS queries"));
            // The module enum value is cast to int before it is passed, and the same two-argument
            // form is used for the reports tool below.
            tool.SetLicense((int)global::TORLATIX.Net.Enums.Modules.GISAnalysis, true);
            group.AddTool(tool,
                          Resources.VXRibbonIcon32x32("GISQueries"), RibbonToolSize.Large);

            // Reassigning group starts the second group, so the reports tool added next does not
            // land in Analysis.
            group = tab.NewGroup("STATISTICS", () => Translation.Txt(CLASS_NAME, "RibbonTabStatisticsGroupStatistics", "Statistics"));
            tool = CreateMenuTool<ButtonTool>(manager, "STATISTICS_REPORTS", () => Translation.Txt(CLASS_NAME, "RibbonTabStatisticsAnalysisReports", "Statistic Reports"));
            tool.SetLicense((int)global::TORLATIX.Net.Enums.Modules.Statistics, true);
            group.AddTool(tool,
                          Resources.VXRibbonIcon32x32("Print"), RibbonToolSize.Large);
        }

        /// <summary>
        /// Fills the given tab with three groups in order: window profile tools, font settings and
        /// data-view grouping tools, all gated by the same three window-profile features.
        /// </summary>
        private static void InitializeMenuViews(RibbonTab tab)
        {
            UltraToolbarsManager manager  = tab.Ribbon.ToolbarsManager;
            RibbonGroup         group    = tab.NewGroup("WINDOWS", () => Translation.Txt(CLASS_NAME, "RibbonTabViewsGroupWindows", "Windows"));
            // No profile entries are added to this combo box here; it gets only its key, caption
            // and a 16x16 image.
            ToolBase            tool     = CreateMenuTool<ComboBoxTool>(manager, "WINDOWS_DOCK_USEPROFILE", () => Translation.Txt(CLASS_NAME, "RibbonTabViewsUserprofile", "Profile"))
                                                  .WithImage("ProfileSelect", RibbonExtensions.RibbonIconSize._16x16);
            // Every tool in this method receives this identical SetLicense call with the three
            // window-profile features.
            tool.SetLicense(true, Features.WindowUserProfile, Features.WindowUserProfileSave, Features.WindowUserProfileSaveAs);
            group.AddTool(tool, RibbonToolSize.Normal);

            tool = CreateMenuTool<ButtonTool>(manager, "WINDOWS_DOCK_SAVEAS", () => Translation.Txt(CLASS_NAME, "RibbonTabViewsSaveUserprofileAs", "Save profile as..."));
            tool.SetLicense(true, Features.WindowUserProfile, Features.WindowUserProfileSave, Features.WindowUserProfileSaveAs);
            group.AddTool(tool,
                          Resources.VXRibbonIcon32x32("ProfileSaveAs"), RibbonToolSize.Normal);

            tool = CreateMenuTool<ButtonTool>(manager, "WINDOWS_DOCK_SAVE", () => Translation.Txt(CLASS_NAME, "RibbonTabViewsSaveCurrentUserprofile", "Save current profile"));
            tool.SetLicense(true, Features.WindowUserProfile, Features.WindowUserProfileSave, Features.WindowUserProfileSaveAs);
            group.AddTool(tool,
                          Resources.VXRibbonIcon32x32("ProfileSave"), RibbonToolSize.Normal);

            tool = CreateMenuTool<ButtonTool>(manager, "WINDOWS_DOCK_SHOWHIDDEN", () => Translation.Txt(CLASS_NAME, "RibbonTabViewsShowHiddenWindows", "Show hidden windows"));
            tool.SetLicense(true, Features.WindowUserProfile, Features.WindowUserProfileSave, Features.WindowUserProfileSaveAs);
            group.AddTool(tool,
                          Resources.VXRibbonIcon32x32("ViewShowHidden"), RibbonToolSize.Normal);

            tool = CreateMenuTool<ButtonTool>(manager, "WINDOWS_DOCK_DELETEPROFILE", () => Translation.Txt(CLASS_NAME, "RibbonTabViewsDeleteProfile", "Delete this profile"));
            tool.SetLicense(true, Features.WindowUserProfile, Features.WindowUserProfileSave, Features.WindowUserProfileSaveAs);
            group.AddTool(tool,
                          Resources.VXRibbonIcon32x32("ProfileDelete"), RibbonToolSize.Normal);

            group = tab.NewGroup("SETTINGS", () => Translation.Txt(CLASS_NAME, "RibbonTabViewsGroupSettings", "View settings"));

            // Unlike the other tools, the two font tools take their image through WithImage and
            // are added without an icon argument.
            tool = CreateMenuTool<FontListTool>(manager, "SETTINGS_FONT", () => Translation.Txt(CLASS_NAME, "RibbonTabViewsSettingsFont", "Font"))
                          .WithImage("ProfileFontname", RibbonExtensions.RibbonIconSize._16x16);
            tool.SetLicense(true, Features.WindowUserProfile, Features.WindowUserProfileSave, Features.WindowUserProfileSaveAs);
            ((FontListTool)tool).Value = LayoutProfile.Current.Fontname;
            group.AddTool(tool, RibbonToolSize.Normal);

            tool = CreateMenuTool<ComboBoxTool>(manager, "SETTINGS_FONTSIZE", () => Translation.Txt(CLASS_NAME, "RibbonTabViewsSettingsSize", "Size"))
                          .WithImage("ProfileFontsize", RibbonExtensions.RibbonIconSize._16x16);
            tool.SetLicense(true, Features.WindowUserProfile, Features.WindowUserProfileSave, Features.WindowUserProfileSaveAs);
            // Adds the integers 8 through 28 inclusive, so the list holds 21 sizes.
            for (Int32 i = 8; i <= 28; i++) ((ComboBoxTool)tool).ValueList.ValueListItems.Add(i);
            ((ComboBoxTool)tool).Value = Convert.ToInt32(LayoutProfile.Current.Fontsize);
            group.AddTool(tool, RibbonToolSize.Normal);

            // Starts the third group; the three tools below all use the GISQueries icon at normal
            // size.
            group = tab.NewGroup("DATAVIEWS", () => Translation.Txt(CLASS_NAME, "RibbonTabViewsGroupDataViews", "Data views"));
            tool = CreateMenuTool<ButtonTool>(manager, "DATAVIEWS_CUSTOMGROUPINGFORM", () => Translation.Txt(CLASS_NAME, "RibbonTabViewsDataViewsCustomGrouping", "Custom grouping"));
            tool.SetLicense(true, Features.WindowUserProfile, Features.WindowUserProfileSave, Features.WindowUserProfileSaveAs);
            group.AddTool(tool,
                          Resources.VXRibbonIcon32x32("GISQueries"), RibbonToolSize.Normal);
            // These two grouping options are StateButtonTools, which hold a checked state, while
            // the form tool above is a plain button.
            tool = CreateMenuTool<StateButtonTool>(manager, "DATAVIEWS_CUSTOMGROUPING", () => Translation.Txt(CLASS_NAME, "RibbonTabViewsDataViewsApplyCustomGrouping", "Apply custom grouping"));
            tool.SetLicense(true, Features.WindowUserProfile, Features.WindowUserProfileSave, Features.WindowUserProfileSaveAs);
            group.AddTool(tool,
                          Resources.VXRibbonIcon32x32("GISQueries"), RibbonToolSize.Normal);
            tool = CreateMenuTool<StateButtonTool>(manager, "DATAVIEWS_SIMPLEGROUPING", () => Translation.Txt(CLASS_NAME, "RibbonTabViewsDataViewsSimpleGrouping", "Simple grouping"));
            tool.SetLicense(true, Features.WindowUserProfile, Features.WindowUserProfileSave, Features.WindowUserProfileSaveAs);
            group.AddTool(tool,
                          Resources.VXRibbonIcon32x32("GISQueries"), RibbonToolSize.Normal);
        }
    }
}
