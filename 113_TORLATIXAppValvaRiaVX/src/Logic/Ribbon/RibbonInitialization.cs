/*
 * Builds the application's ribbon on an Infragistics UltraToolbarsManager and supplies shared
 * captions for the lateral auto-creation feature. InitializeRibbon creates the global menu only
 * when no "MAIN_INFO" tool exists yet. It then creates twelve tabs in a fixed order and hands each
 * to its own initializer. Every tool passes through CreateMenuTool, which builds the tool from its
 * key, sets a default tag and caption, and registers it with the manager.
 * CreateCoordinateHandlingPopup uses that helper to assemble a popup of coordinate buttons, each
 * tagged with the ClearCoordinateType flags it affects.
 */
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.App.ValvaRia.VX.LOGIC.ClearCoordinate;
using Infragistics.Win.UltraWinToolbars;
using System;
using System.Linq.Expressions;
using Infragistics.Shared;
using static TORLATIX.Core.Translation;
using static ValvaRia.UIExtensions.RanorexExtensions;
using ValvaRia.UIExtensions;
using Infragistics.Win;
using static TORLATIX.App.ValvaRia.VX.LOGIC.ClearCoordinate.ClearCoordinateType;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Ribbon
{
    public static partial class RibbonInitialization
    {
        /// <summary>
        /// The caption is held as an expression so the same lambda can be compiled for its text
        /// here, while the Txt key and default stay visible as data.
        /// </summary>
        private static readonly Expression<Func<string>> _getAutoCreateLateralsCaption =
            () => Txt(CLASS_NAME, "RibbonTabAutoCreateLaterals", "Automatically create laterals");

        /// <summary>
        /// Compiled and invoked once during static initialization, so the caption keeps the
        /// translation that was active when the class was first used.
        /// </summary>
        public static readonly string AutoCreateLateralsCaption = _getAutoCreateLateralsCaption.Compile().Invoke();

        /// <summary>
        /// The connections caption is the same string instance as the laterals caption.
        /// </summary>
        public static readonly string AutoCreateConnectionsCaption = AutoCreateLateralsCaption;

        /// <summary>
        /// Only the caption part is translated; the suffix stays English. With the default text
        /// this yields "Automatically create laterals not set!".
        /// </summary>
        public static readonly string AutoCreateLateralsNotSetTooltipText = AutoCreateLateralsCaption + " not set!";

        private const String CLASS_NAME = "TORLATIX.App.ValvaRia.VX.MainForm";

        /// <summary>
        /// Expression overload: the lambda is decoded into caption, class, method and topic instead
        /// of being evaluated, so the tool can also record where its text came from.
        /// </summary>
        private static T CreateMenuTool<T>(this UltraToolbarsManager tlbr, String key, Expression<Func<String>> getCaption) where T : ToolBase
        {
            getCaption.GetTranslationParameters(out String caption, out String className, out String methodName, out TranslationTopic topic);
            T tool = CreateMenuTool<T>(tlbr, key, caption);
            // Runs after the string overload has set the caption, then stores the translation
            // origin alongside the text on the shared properties.
            tool.SharedProps.SetTextRanorex(caption, className, methodName, topic);
            return tool;
        }

        private static T CreateMenuTool<T>(this UltraToolbarsManager tlbr, String key, String caption) where T : ToolBase
        {
            // Creates T through a constructor taking one string, the key. Every ToolBase type used
            // here must therefore provide such a constructor.
            T tool = ObjectActivator.GetActivator<T>(typeof(String)).Invoke(key);
            // Every new tool starts with the string tag "0".
            tool.Tag = "0";
            // An empty or null caption falls back to the key, so a missing translation shows text
            // such as "ADMIN_CLEAR_NODE_COORDINATE" rather than a blank button.
            tool.SharedProps.Caption = String.IsNullOrEmpty(caption) ? key : caption;
            // The tool is registered on the manager before being returned, so callers can place
            // the same instance into popups or groups.
            tlbr.Tools.Add(tool);

            return tool;
        }

        public static void InitializeRibbon(UltraToolbarsManager tlbrManager)
        {
            // Guards the global menu so it is built only when the "MAIN_INFO" tool is absent.
            if (tlbrManager.GetTool("MAIN_INFO") == null)
            {
                InitializeMenuGlobal(tlbrManager);
            }

            // Tabs appear on the ribbon in the order of these calls. Each tab gets a fixed key and
            // a translatable caption.
            InitializeMenuProjects(tlbrManager.Ribbon.NewTab("PROJECTS", () => Txt(CLASS_NAME, "RibbonTabProjects", "Projects")));
            InitializeMenuPrinting(tlbrManager.Ribbon.NewTab("PRINTING", () => Txt(CLASS_NAME, "RibbonTabPrinting", "Printing")));
            InitializeMenuEnterprise(tlbrManager.Ribbon.NewTab("ENTERPRISE", () => Txt(CLASS_NAME, "RibbonTabEnterprise", "Enterprise")));
            InitializeMenuCodingServices(tlbrManager.Ribbon.NewTab("CODINGSERVICES", () => Txt(CLASS_NAME, "RibbonTabCodingServices", "Coding Services")));
            InitializeMenuDataExchange(tlbrManager.Ribbon.NewTab("DATAEXCHANGE", () => Txt(CLASS_NAME, "RibbonTabDataExchange", "Data Exchange")));
            InitializeMenuTools(tlbrManager.Ribbon.NewTab("TOOLS", () => Txt(CLASS_NAME, "RibbonTabTools", "Tools")));
            InitializeMenuEdit(tlbrManager.Ribbon.NewTab("EDIT", () => Txt(CLASS_NAME, "RibbonTabEdit", "Edit")));
            InitializeMenuViews(tlbrManager.Ribbon.NewTab("VIEWS", () => Txt(CLASS_NAME, "RibbonTabViews", "Views")));
            // Unlike the other tabs, this caption's default text does not match its key.
            InitializeMenuStatistics(tlbrManager.Ribbon.NewTab("STATISTICS", () => Txt(CLASS_NAME, "RibbonTabStatistics", "ValvaRia Analyst")));
            InitializeMenuExtModules(tlbrManager.Ribbon.NewTab("EXTMODULES", () => Txt(CLASS_NAME, "RibbonTabExtModules", "Extended Modules")));
            InitializeMenuWorkOrder(tlbrManager.Ribbon.NewTab("WORKORDER", () => Txt(CLASS_NAME, "RibbonTabWorkOrder", "Work Order Management")));
            InitializeMenuMacros(tlbrManager.Ribbon.NewTab("MACROS", () => Txt(CLASS_NAME, "RibbonTabMacros", "Macros")));
        }

        private static PopupMenuTool CreateCoordinateHandlingPopup(UltraToolbarsManager tlbrManager)
        {
            ToolBase tool;
            // The popup itself is tagged "ADMIN_TOOL", while its child buttons carry
            // ClearCoordinateType flags.
            PopupMenuTool popUpCoordinateHandling = CreateMenuTool<PopupMenuTool>(tlbrManager, "ADMIN_COORDINATE_HANDLING", (() => Txt(CLASS_NAME, "RibbonTabCoordinateHandling", "Coordinate handling"))).WithTag(new VxButtonTag { TagValue = "ADMIN_TOOL", EnabledOnlyWithProject = true }).WithImage("CoordinateHandling", RibbonExtensions.RibbonIconSize._32x32);
            popUpCoordinateHandling.SharedProps.Enabled = true;

            // The flags are combined with |, so this button and "clear all" below cover sections,
            // laterals, nodes and observations together.
            tool = CreateMenuTool<ButtonTool>(tlbrManager, "COORDINATE_CHANGE_PROJECTION", (() => Txt(CLASS_NAME, "RibbonTabCoordinateChangeProjection", "Change projection system"))).WithTag(new VxButtonTag { TagValue = Section | Lateral | Node | ClearCoordinateType.Observations, EnabledOnlyWithProject = true }).WithImage("ChangeProjectionSystem", RibbonExtensions.RibbonIconSize._32x32);
            popUpCoordinateHandling.AddTool(tool);

            tool = CreateMenuTool<ButtonTool>(tlbrManager, "ADMIN_CLEAR_ALL_COORDINATE", (() => Txt(CLASS_NAME, "RibbonTabClearAllCoordinate", "Clear all coordinates"))).WithTag(new VxButtonTag { TagValue = Section | Lateral | Node | ClearCoordinateType.Observations, EnabledOnlyWithProject = true }).WithImage("ClearAll", RibbonExtensions.RibbonIconSize._32x32);
            popUpCoordinateHandling.AddTool(tool);

            tool = CreateMenuTool<ButtonTool>(tlbrManager, "ADMIN_CLEAR_SECTION_COORDINATE", (() => Txt(CLASS_NAME, "RibbonTabClearSectionCoordinate", "Clear section coordinates"))).WithTag(new VxButtonTag { TagValue = Section, EnabledOnlyWithProject = true }).WithImage("ClearSection", RibbonExtensions.RibbonIconSize._32x32);
            popUpCoordinateHandling.AddTool(tool);

            tool = CreateMenuTool<ButtonTool>(tlbrManager, "ADMIN_CLEAR_NODE_COORDINATE", (() => Txt(CLASS_NAME, "RibbonTabClearNodeCoordinate", "Clear node coordinates"))).WithTag(new VxButtonTag { TagValue = Node, EnabledOnlyWithProject = true }).WithImage("ClearNode", RibbonExtensions.RibbonIconSize._32x32);
            popUpCoordinateHandling.AddTool(tool);

            tool = CreateMenuTool<ButtonTool>(tlbrManager, "ADMIN_CLEAR_LATERAL_COORDINATE", (() => Txt(CLASS_NAME, "RibbonTabClearLateralCoordinate", "Clear lateral coordinates"))).WithTag(new VxButtonTag { TagValue = Lateral, EnabledOnlyWithProject = true }).WithImage("ClearLateral", RibbonExtensions.RibbonIconSize._32x32);
            popUpCoordinateHandling.AddTool(tool);

            tool = CreateMenuTool<ButtonTool>(tlbrManager, "ADMIN_CLEAR_SECTIONS_LATERAL_COORDINATE", (() => Txt(CLASS_NAME, "RibbonTabClearSectionAndLateralCoordinate", "Clear section and lateral Coordinates"))).WithTag(new VxButtonTag { TagValue = Section | Lateral, EnabledOnlyWithProject = true }).WithImage("ClearSectionLateral", RibbonExtensions.RibbonIconSize._32x32);
            popUpCoordinateHandling.AddTool(tool);

            tool = CreateMenuTool<ButtonTool>(tlbrManager, "ADMIN_CLEAR_OBSERVATIONS_COORDINATE", (() => Txt(CLASS_NAME, "RibbonTabClearObservationsCoordinate", "Clear observation coordinates"))).WithTag(new VxButtonTag { TagValue = ClearCoordinateType.Observations, EnabledOnlyWithProject = true }).WithImage("ClearObservations", RibbonExtensions.RibbonIconSize._32x32);
            popUpCoordinateHandling.AddTool(tool);
            // The popup is returned, not placed on any tab here, so the caller decides where it
            // appears.
            return popUpCoordinateHandling;
        }
    }
}
