/*
 * Extension methods that build an Infragistics ribbon in a fluent style. Tabs and groups are
 * created with a caption, either given as strings or taken from a caption expression, and the same
 * caption is passed on to SetRanorexInfo on the element's accessibility object. Tools are looked
 * up and added to groups, navigation menus and popup menus by their Key. The With and SetLicense
 * methods return the tool they change so calls can be chained. SetLicense, SetLicenseRange and
 * WithTag all write the single Tag property, so whichever runs last wins.
 */
using TORLATIX.Core.UI;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinExplorerBar;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTabs;
using System.Drawing;
using System.Windows.Forms;
using System;
using ValvaRia.UIExtensions;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Ribbon
{
    public static class RibbonExtensions
    {
        /// <summary>
        /// Chooses which resource lookup WithImage uses for a named image.
        /// </summary>
        public enum RibbonIconSize
        {
            _16x16,
            _32x32
        }

        /// <summary>
        /// Uses the resolved accessibility instance when there is one and falls back to
        /// AccessibilityInstance otherwise. A null control or a null translationClassName makes the
        /// call do nothing; the other arguments are passed on unchecked.
        /// </summary>
        public static void SetTextRanorex(
          this UIElement control,
          string translatedText,
          string translationClassName,
          string translationMethodName,
          TranslationTopic translationTopic = TranslationTopic.misc)
        {
            AccessibleObject accessibility = control == null ? null : control.AccessibilityInstanceResolved;
            if (accessibility == null && control != null)
                accessibility = control.AccessibilityInstance;
            if (accessibility == null || translationClassName == null)
                return;
            accessibility.SetRanorexInfo(translatedText, translationClassName, translationMethodName, translationTopic);
        }

        /// <summary>
        /// The cast to object lets the generic T be compared with null; when T is a value type the
        /// check is never true.
        /// </summary>
        public static void SetTextRanorex<T>(
          this T control,
          string translatedText,
          string translationClassName,
          string translationMethodName,
          TranslationTopic translationTopic = TranslationTopic.misc)
          where T : ITabItem
        {
            if (translationClassName == null || (object)control == null)
                return;
            AccessibleObject obj = control.AccessibilityObject;
            if (obj == null)
                return;
            obj.SetRanorexInfo(translatedText, translationClassName, translationMethodName, translationTopic);
        }

        /// <summary>
        /// Returns the same control whether or not any info was set, so it can sit inside a chain.
        /// </summary>
        public static T WithTextRanorex<T>(
          this T control,
          string translatedText,
          string translationClassName,
          string translationMethodName,
          TranslationTopic translationTopic = TranslationTopic.misc)
          where T : ToolBase
        {
            if (translationClassName != null)
            {
                ToolBase toolBase = (ToolBase)control;
                if ((object)toolBase != null)
                {
                    AccessibleObject accessibility = toolBase.AccessibilityObject;
                    if (accessibility != null)
                        accessibility.SetRanorexInfo(translatedText, translationClassName, translationMethodName, translationTopic);
                }
            }
            return control;
        }

        public static ToolBase GetTool(this UltraToolbarsManager tlbrManager, string key)
        {
            return tlbrManager.GetTool<ToolBase>(key);
        }

        /// <summary>
        /// IndexOf gives a negative index for an unknown key, and the method then returns
        /// default(T), which is null. If the tool stored under the key is not a T, the cast throws
        /// InvalidCastException.
        /// </summary>
        public static T GetTool<T>(this UltraToolbarsManager tlbrManager, string key) where T : ToolBase
        {
            int index = ((KeyedSubObjectsCollectionBase)tlbrManager.Tools).IndexOf(key);
            if (index >= 0)
                return (T)((ToolsCollectionBase)tlbrManager.Tools)[index];
            else
                return default(T);
        }

        /// <summary>
        /// Replaces any Tag already on the tool, including one set through WithTag.
        /// </summary>
        public static T SetLicense<T>(this T tool, int slot, bool enableOnlyWithProject = false) where T : ToolBase
        {
            ((SubObjectBase)tool).Tag = (object)new VxButtonTag(slot, enableOnlyWithProject);
            return tool;
        }

        /// <summary>
        /// Fills an inclusive range, so fromSlot 3 and toSlot 5 give slots {3, 4, 5}. When toSlot
        /// is fromSlot - 1 the array is empty. A lower toSlot gives a negative length, and the
        /// allocation throws OverflowException.
        /// </summary>
        public static T SetLicenseRange<T>(this T tool, int fromSlot, int toSlot, bool enableOnlyWithProject = false) where T : ToolBase
        {
            int[] slots = new int[toSlot - fromSlot + 1];
            for (int slot = fromSlot; slot <= toSlot; ++slot)
                slots[slot - fromSlot] = slot;
            ((SubObjectBase)tool).Tag = (object)new VxButtonTag(slots, enableOnlyWithProject);
            return tool;
        }

        /// <summary>
        /// Calling this with no slots stores an empty slot array.
        /// </summary>
        public static T SetLicense<T>(this T tool, bool enableOnlyWithProject, params int[] slots) where T : ToolBase
        {
            ((SubObjectBase)tool).Tag = (object)new VxButtonTag(slots, enableOnlyWithProject);
            return tool;
        }

        /// <summary>
        /// The group entry is added by the tool's Key and then read back by that same Key to set
        /// its preferred ribbon size.
        /// </summary>
        public static void AddTool(
          this RibbonGroup grp,
          ToolBase tool,
          RibbonToolSize size = RibbonToolSize.Default)
        {
            ((ToolsCollectionBase)grp.Tools).AddTool(((KeyedSubObjectBase)tool).Key);
            ((ToolsCollectionBase)grp.Tools)[((KeyedSubObjectBase)tool).Key].InstanceProps.PreferredSizeOnRibbon = size;
        }

        /// <summary>
        /// The image is set on the tool object that was passed in, not on the group's instance, and
        /// the size defaults to Large instead of Default.
        /// </summary>
        public static void AddTool(
          this RibbonGroup grp,
          ToolBase tool,
          Image image,
          RibbonToolSize imageSize = RibbonToolSize.Large)
        {
            tool.CustomizedImage = image;
            grp.AddTool(tool, imageSize);
        }

        /// <summary>
        /// Same steps as the RibbonGroup overload, applied to the navigation menu's tool
        /// collection.
        /// </summary>
        public static void AddTool(
          this NavigationMenu navigationMenu,
          ToolBase tool,
          RibbonToolSize size = RibbonToolSize.Default)
        {
            ((ToolsCollectionBase)((ApplicationMenuAreaBase)navigationMenu).Tools).AddTool(((KeyedSubObjectBase)tool).Key);
            ((ToolsCollectionBase)((ApplicationMenuAreaBase)navigationMenu).Tools)[((KeyedSubObjectBase)tool).Key].InstanceProps.PreferredSizeOnRibbon = size;
        }

        public static void AddTool(
          this NavigationMenu navigationMenu,
          ToolBase tool,
          Image image,
          RibbonToolSize imageSize = RibbonToolSize.Large)
        {
            tool.CustomizedImage = image;
            navigationMenu.AddTool(tool, imageSize);
        }

        /// <summary>
        /// Adds the tool by Key only; no ribbon size is set for popup menu entries.
        /// </summary>
        public static void AddTool(this PopupMenuTool grp, ToolBase tool)
        {
            grp.Tools.AddTool(((KeyedSubObjectBase)tool).Key);
        }

        /// <summary>
        /// GetTranslationParameters turns the caption expression into the caption text and the
        /// translation names, and the string overload then builds the tab from them.
        /// </summary>
        public static RibbonTab NewTab(
          this Infragistics.Win.UltraWinToolbars.Ribbon ribbon,
          string key,
          System.Linq.Expressions.Expression<Func<string>> getCaption)
        {
            string caption;
            string translationClassName;
            string translationMethodName;
            TranslationTopic translationTopic;
            getCaption.GetTranslationParameters(out caption, out translationClassName, out translationMethodName, out translationTopic);

            return ribbon.NewTab(key, caption, translationClassName, translationMethodName, translationTopic);
        }

        public static RibbonTab NewTab(
          this Infragistics.Win.UltraWinToolbars.Ribbon ribbon,
          string key,
          string caption,
          string translationClassName,
          string translationMethodName,
          TranslationTopic translationTopic = TranslationTopic.misc)
        {
            RibbonTab ribbonTab = ribbon.Tabs.Add(key);
            // Clears any groups the new tab holds, so it starts empty before NewGroup adds to it.
            ribbonTab.Groups.Clear();
            ribbonTab.Caption = caption;
            // The caption doubles as the translated text passed to SetTextRanorex.
            ribbonTab.SetTextRanorex(caption, translationClassName, translationMethodName, translationTopic);
            return ribbonTab;
        }

        /// <summary>
        /// Same pattern as the expression-based NewTab, producing a group.
        /// </summary>
        public static RibbonGroup NewGroup(
          this RibbonTab tab,
          string key,
          System.Linq.Expressions.Expression<Func<string>> getCaption)
        {
            string caption;
            string translationClassName;
            string translationMethodName;
            TranslationTopic translationTopic;

            getCaption.GetTranslationParameters(out caption, out translationClassName, out translationMethodName, out translationTopic);

            return tab.NewGroup(key, caption, translationClassName, translationMethodName, translationTopic);
        }

        public static RibbonGroup NewGroup(
          this RibbonTab tab,
          string key,
          string caption,
          string translationClassName,
          string translationMethodName,
          TranslationTopic translationTopic = TranslationTopic.misc)
        {
            // The group's UIElement receives its info before the group is added to the tab's
            // Groups collection.
            RibbonGroup grp = new RibbonGroup(key, caption);
            grp.UIElement.SetTextRanorex(caption, translationClassName, translationMethodName, translationTopic);

            tab.Groups.Add(grp);
            return grp;
        }

        /// <summary>
        /// Overwrites the Tag, so a VxButtonTag set by SetLicense is lost if this is called
        /// afterwards.
        /// </summary>
        public static T WithTag<T>(this T tool, object tag) where T : ToolBase
        {
            ((SubObjectBase)tool).Tag = tag;
            return tool;
        }

        public static T WithImage<T>(this T tool, string imageName, RibbonIconSize iconSize= RibbonIconSize._32x32) where T : ToolBase
        {
            // Any value that is not _16x16, including values outside the enum, falls through to
            // the 32x32 lookup.
            switch (iconSize)
            {
                case RibbonIconSize._16x16: return tool.WithImage(global::ValvaRia.SharedResources.Resources.VXRibbonIcon16x16(imageName));
                default:
                case RibbonIconSize._32x32: return tool.WithImage(global::ValvaRia.SharedResources.Resources.VXRibbonIcon32x32(imageName));
            }
        }

        /// <summary>
        /// Sets CustomizedImage directly. The string-based WithImage overload resolves the named
        /// image and then ends here.
        /// </summary>
        public static T WithImage<T>(this T tool, Image image) where T : ToolBase
        {
            ((ToolBase)tool).CustomizedImage = image;
            return tool;
        }
    }
}
