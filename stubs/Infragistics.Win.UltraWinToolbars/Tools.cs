// Stand-in for Infragistics.Win.UltraWinToolbars (not served by any registry): the tools a
// toolbars manager holds (buttons, state buttons, popup menus, combo boxes, labels, ...). A
// tool is registered once in the manager's Tools (the root tool); groups, menus and toolbars
// hold instances of it that share its SharedProps and have their own InstanceProps.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
    public enum RibbonToolSize { Default, ImageOnly, Normal, Large }

    public enum ToolDisplayStyle { Default, DefaultForToolType, ImageOnlyOnToolbars, TextOnlyAlways, TextOnlyInMenus, ImageAndText }

    public enum ToolbarStyle { Default, Office2000, OfficeXP, Office2003, VisualStudio2005, Office2007, Office2010, Office2013, WindowsVista }

    public enum QuickAccessToolbarLocation { AboveRibbon, BelowRibbon }

    public enum FileMenuStyle { Default, ApplicationMenu, ApplicationMenu2010, None }

    public enum MenuAnimationStyle { Default, None, Random, Unfold, Slide, FadeInOut }

    public enum StateButtonMenuDisplayStyle { Default, DisplayCheckmark, DisplayToolImage }

    public partial class SharedProps : ToolPropsBase
    {
        private readonly ToolBase _root;
        private string _caption;
        private bool _enabled = true;
        private bool _visible = true;

        internal SharedProps(ToolBase root) { _root = root; }

        public ToolBase RootTool => _root;

        public override string Caption { get => _caption; set { _caption = value; Changed(); } }
        public bool Enabled { get => _enabled; set { _enabled = value; Changed(); } }
        public bool Visible { get => _visible; set { _visible = value; Changed(); } }
        public string ToolTipText { get; set; }
        public string ToolTipTitle { get; set; }
        public Shortcut Shortcut { get; set; }
        public bool ShowInCustomizer { get; set; } = true;
        public string Category { get; set; }
        public string DescriptionOnMenu { get; set; }
        /// <summary>
        /// Width is kept but never read in this stub, so combo and text boxes take the strip's
        /// default size, while Infragistics sizes such a tool by this width.
        /// </summary>
        public int Width { get; set; }
        /// <summary>
        /// DisplayStyle is kept but not applied here, so items show their caption and any image
        /// whatever the style, unlike Infragistics, which shows image, text or both as the style
        /// says.
        /// </summary>
        public ToolDisplayStyle DisplayStyle { get; set; }
        public AppearancesSmall AppearancesSmall { get; } = new AppearancesSmall();
        /// <summary>
        /// The large image is used only when no small image is set (see ImageResolved), while
        /// Infragistics shows it on tools drawn large in the ribbon.
        /// </summary>
        public AppearancesLarge AppearancesLarge { get; } = new AppearancesLarge();
        public Appearance Appearance => AppearancesSmall.Appearance;
        public bool AllowMultipleInstances { get; set; } = true;
        public bool Spring { get; set; }
        public bool MergeOrder { get; set; }

        internal void Changed() => _root.ToolbarsManager?.MarkChanged();
    }

    public partial class AppearancesSmall
    {
        public Appearance Appearance { get; set; } = new Appearance();
        public Appearance DisabledAppearance { get; set; } = new Appearance();
        public Appearance HotTrackAppearance { get; set; } = new Appearance();
    }

    public partial class AppearancesLarge
    {
        public Appearance Appearance { get; set; } = new Appearance();
        public Appearance DisabledAppearance { get; set; } = new Appearance();
        public Appearance HotTrackAppearance { get; set; } = new Appearance();
    }

    public partial class InstanceProps : ToolPropsBase
    {
        private readonly ToolBase _tool;
        private DefaultableBoolean _visible;

        internal InstanceProps(ToolBase tool) { _tool = tool; }

        /// <summary>
        /// The ribbon sizes are kept but never used, since this stub shows the ribbon as menus;
        /// Infragistics lays a group's tools out large, normal or image-only by them.
        /// </summary>
        public RibbonToolSize PreferredSizeOnRibbon { get; set; }
        public RibbonToolSize MinimumSizeOnRibbon { get; set; }
        public DefaultableBoolean Visible { get => _visible; set { _visible = value; _tool.ToolbarsManager?.MarkChanged(); } }
        public bool IsFirstInGroup { get; set; }
        public override string Caption { get; set; }
        public int Width { get; set; }
        public ToolDisplayStyle DisplayStyle { get; set; }
        public AppearancesSmall AppearancesSmall { get; } = new AppearancesSmall();
        public AppearancesLarge AppearancesLarge { get; } = new AppearancesLarge();
    }

    public abstract partial class ToolBase : Infragistics.Shared.KeyedSubObjectBase
    {
        private InstanceProps _instanceProps;
        private AccessibleObject _accessibilityObject;

        protected ToolBase(string key)
        {
            Key = key;
            SharedProps = new SharedProps(this);
        }

        /// <summary>Properties all instances of this tool share (those of the root tool).</summary>
        public SharedProps SharedProps { get; private set; }

        public InstanceProps InstanceProps => _instanceProps ??= new InstanceProps(this);

        /// <summary>The shared properties (the same object as SharedProps).</summary>
        public SharedProps SharedPropsInternal => SharedProps;

        /// <summary>The ribbon group this instance sits in, or null.</summary>
        public RibbonGroup OwningRibbonGroup => (Owner as ToolsCollection)?.Owner as RibbonGroup;

        public UltraToolbarsManager ToolbarsManager { get; internal set; }

        /// <summary>True for the tool in the manager's Tools, false for an instance in a group, menu or toolbar.</summary>
        public bool IsRootTool => ReferenceEquals(SharedProps.RootTool, this);

        public ToolBase RootTool => SharedProps.RootTool;

        public string CaptionResolved => CustomizedCaption ?? InstanceProps.Caption ?? SharedProps.Caption ?? Key;

        public bool VisibleResolved => SharedProps.Visible && _instanceProps?.Visible != DefaultableBoolean.False;

        public bool EnabledResolved => SharedProps.Enabled;

        public RibbonToolSize RibbonCustomizedMinimumSize { get; set; }

        public RibbonToolSize RibbonCustomizedPreferredSize { get; set; }

        public Image CustomizedImage
        {
            get => _customizedImage;
            set { _customizedImage = value; SharedProps.Changed(); }
        }
        private Image _customizedImage;

        public string CustomizedCaption { get; set; }

        public ToolDisplayStyle CustomizedDisplayStyle { get; set; }

        /// <summary>The image shown: the customized image, else the small appearance's image.</summary>
        public Image ImageResolved => CustomizedImage ?? SharedProps.AppearancesSmall.Appearance.Image as Image
            ?? SharedProps.AppearancesLarge.Appearance.Image as Image;

        public AccessibleObject AccessibilityObject => _accessibilityObject ??= new ToolAccessibleObject(this);

        public object Owner { get; internal set; }

        /// <summary>An instance of this tool for a group, menu or toolbar.</summary>
        internal virtual ToolBase CreateInstance()
        {
            var copy = (ToolBase)MemberwiseClone();
            copy._instanceProps = null;
            copy._accessibilityObject = null;
            copy.SharedProps = SharedProps;
            return copy;
        }

        /// <summary>Raises the manager's ToolClick for this tool.</summary>
        internal virtual void Click() => ToolbarsManager?.OnToolClick(this, null);

        private sealed class ToolAccessibleObject : AccessibleObject
        {
            private readonly ToolBase _tool;
            private string _name;

            public ToolAccessibleObject(ToolBase tool) { _tool = tool; }

            public override string Name { get => _name ?? _tool.CaptionResolved; set => _name = value; }
        }
    }

    public partial class ButtonTool : ToolBase
    {
        public ButtonTool(string key) : base(key) { }

        private ToolClickEventHandler _toolClick;

        /// <summary>Raised when the tool (any instance of it) is clicked, before the manager's ToolClick.</summary>
        public event ToolClickEventHandler ToolClick
        {
            add => ((ButtonTool)RootTool)._toolClick += value;
            remove => ((ButtonTool)RootTool)._toolClick -= value;
        }

        internal override void Click()
        {
            ((ButtonTool)RootTool)._toolClick?.Invoke(this, new ToolClickEventArgs(this, null));
            base.Click();
        }
    }

    public partial class StateButtonTool : ButtonTool
    {
        private bool _checked;

        public StateButtonTool(string key) : base(key) { }

        public StateButtonTool(string key, string optionSetKey) : base(key) { OptionSetKey = optionSetKey; }

        public string OptionSetKey { get; set; }

        public StateButtonMenuDisplayStyle MenuDisplayStyle { get; set; }

        /// <summary>Sets the checked state without raising ToolValueChanged.</summary>
        public void InitializeChecked(bool value) => ((StateButtonTool)RootTool)._checked = value;

        /// <summary>Checked state; shared by the tool's instances, and exclusive within its option set.</summary>
        public bool Checked
        {
            get => ((StateButtonTool)RootTool)._checked;
            set
            {
                var root = (StateButtonTool)RootTool;
                if (root._checked == value) return;
                root._checked = value;
                if (value && !string.IsNullOrEmpty(OptionSetKey) && ToolbarsManager != null)
                    foreach (var other in ToolbarsManager.Tools.OfType<StateButtonTool>())
                        if (other != root && other.OptionSetKey == OptionSetKey) other.Checked = false;
                SharedProps.Changed();
                ToolValueChanged?.Invoke(this, new ToolEventArgs(this));
                ToolbarsManager?.OnToolValueChanged(this);
            }
        }

        /// <summary>Raised on the tool when its value changed (before the manager's ToolValueChanged).</summary>
        public event ToolEventHandler ToolValueChanged;

        internal override void Click()
        {
            Checked = string.IsNullOrEmpty(OptionSetKey) ? !Checked : true;
            base.Click();
        }
    }

    public partial class LabelTool : ToolBase
    {
        public LabelTool(string key) : base(key) { }
    }

    public partial class PopupMenuTool : ToolBase
    {
        public PopupMenuTool(string key) : base(key)
        {
            Tools = new ToolsCollection(this);
        }

        public ToolsCollection Tools { get; private set; }

        public PopupMenuSettings Settings { get; } = new PopupMenuSettings();

        public DropDownArrowStyle DropDownArrowStyle { get; set; }

        internal override ToolBase CreateInstance()
        {
            var copy = (PopupMenuTool)base.CreateInstance();
            copy.Tools = Tools;
            return copy;
        }
    }

    public enum DropDownArrowStyle { Default, None, Standard, Segmented, SegmentedStateButton }

    public partial class PopupMenuSettings
    {
        public Appearance Appearance { get; set; } = new Appearance();
        public DefaultableBoolean UseLargeImages { get; set; }
    }

    public partial class PopupControlContainerTool : ToolBase
    {
        public PopupControlContainerTool(string key) : base(key) { }

        public Control PopupControl { get; set; }
    }

    public partial class ControlContainerTool : ToolBase
    {
        public ControlContainerTool(string key) : base(key) { }
    }

    public partial class TextBoxTool : ToolBase
    {
        public TextBoxTool(string key) : base(key) { }

        public string Text { get; set; }
    }

    public partial class ComboBoxTool : ToolBase
    {
        private object _value;

        public ComboBoxTool(string key) : base(key) { }

        public ValueList ValueList { get; set; } = new ValueList();

        public DropDownStyle DropDownStyle { get; set; }

        /// <summary>The selected item's value; the value list's SelectedIndex follows it, and a list selected by its index gives it.</summary>
        public object Value
        {
            get => _value ?? ValueList.SelectedItem?.DataValue;
            set
            {
                _text = null;
                ValueList.SelectedIndex = ValueList.ValueListItems.IndexOf(ValueList.FindByDataValue(value));
                if (Equals(_value, value)) return;
                _value = value;
                SharedProps.Changed();
                ((ComboBoxTool)RootTool)._toolValueChanged?.Invoke(this, new ToolEventArgs(this));
                ToolbarsManager?.OnToolValueChanged(this);
            }
        }

        /// <summary>Raised on the tool when its value changed (a picked item or a set Value), before the manager's ToolValueChanged.</summary>
        public event ToolEventHandler ToolValueChanged
        {
            add => ((ComboBoxTool)RootTool)._toolValueChanged += value;
            remove => ((ComboBoxTool)RootTool)._toolValueChanged -= value;
        }
        private ToolEventHandler _toolValueChanged;

        public int SelectedIndex
        {
            get => ValueList.ValueListItems.IndexOf(SelectedItem);
            set => Value = value >= 0 && value < ValueList.ValueListItems.Count ? ValueList.ValueListItems[value].DataValue : null;
        }

        public ValueListItem SelectedItem => ValueList.FindByDataValue(Value);

        public bool AutoComplete { get; set; }

        public bool IsInEditMode { get; internal set; }

        public int SelectionStart { get; set; }

        public int SelectionLength { get; set; }

        /// <summary>The selected part of the text; setting it replaces that part and puts the caret after it.</summary>
        public string SelectedText
        {
            get => Text.Substring(SelectionStartClamped, SelectionLengthClamped);
            set
            {
                int start = SelectionStartClamped;
                Text = Text.Remove(start, SelectionLengthClamped).Insert(start, value ?? string.Empty);
                SelectionStart = start + (value ?? string.Empty).Length;
                SelectionLength = 0;
            }
        }

        private int SelectionStartClamped => Math.Max(0, Math.Min(SelectionStart, Text.Length));

        private int SelectionLengthClamped => Math.Max(0, Math.Min(SelectionLength, Text.Length - SelectionStartClamped));

        /// <summary>The text in the box: what was typed or set, else the selected item's text.</summary>
        public string Text
        {
            get => _text ?? SelectedItem?.DisplayText ?? Value?.ToString() ?? string.Empty;
            set { _text = value; SharedProps.Changed(); }
        }
        private string _text;

        /// <summary>Raised for each key typed into the combo box, before the box takes it.</summary>
        public event ToolKeyPressEventHandler ToolKeyPress
        {
            add => ((ComboBoxTool)RootTool)._toolKeyPress += value;
            remove => ((ComboBoxTool)RootTool)._toolKeyPress -= value;
        }
        private ToolKeyPressEventHandler _toolKeyPress;

        internal void OnToolKeyPress(ToolKeyPressEventArgs e)
        {
            ((ComboBoxTool)RootTool)._toolKeyPress?.Invoke(this, e);
            ToolbarsManager?.OnToolKeyPress(e);
        }
    }

    public partial class FontListTool : ComboBoxTool
    {
        public FontListTool(string key) : base(key) { }
    }

    public partial class PopupGalleryTool : ToolBase
    {
        public PopupGalleryTool(string key) : base(key) { }

        public GalleryToolItemCollection Items { get; } = new GalleryToolItemCollection();

        public event GalleryToolItemEventHandler GalleryToolItemClick;

        public ShowGalleryItemText ShowItemText { get; set; }
        /// <summary>
        /// The column counts are kept but not used, because the gallery shows here as a plain menu
        /// of its items, whereas Infragistics lays the items out in these numbers of columns.
        /// </summary>
        public int MinPreviewColumns { get; set; }
        public int MaxPreviewColumns { get; set; }
        public int MinDropDownColumns { get; set; }
        public int MaxDropDownColumns { get; set; }

        /// <summary>A click on one of the gallery's items.</summary>
        public void PerformItemClick(GalleryToolItem item) => GalleryToolItemClick?.Invoke(this, new GalleryToolItemEventArgs(this, item));
    }

    public enum ShowGalleryItemText { Default, Yes, No }

    public partial class GalleryToolItemEventArgs : EventArgs
    {
        public GalleryToolItemEventArgs(PopupGalleryTool tool, GalleryToolItem item) { Tool = tool; Item = item; }
        public PopupGalleryTool Tool { get; }
        public GalleryToolItem Item { get; }
    }

    public delegate void GalleryToolItemEventHandler(object sender, GalleryToolItemEventArgs e);

    public partial class GalleryToolItem : Infragistics.Shared.KeyedSubObjectBase
    {
        public GalleryToolItem(string key) { Key = key; }
        public string Title { get; set; }
        public string Description { get; set; }
        public Appearance Appearance { get; set; } = new Appearance();
    }

    public partial class GalleryToolItemCollection : Infragistics.Shared.KeyedSubObjectsCollectionBase
    {
        public GalleryToolItem this[int index] => (GalleryToolItem)GetItem(index);
        public GalleryToolItem this[string key] => (GalleryToolItem)GetItem(key);
        public GalleryToolItem Add(string key) { var i = new GalleryToolItem(key); InternalAdd(i); return i; }
        public void Clear() => InternalClear();
    }

    public partial class ListToolItem : Infragistics.Shared.KeyedSubObjectBase
    {
        public ListToolItem(string key) { Key = key; }
        public string Text { get; set; }
    }
}
