// Stand-in for Infragistics.Win (not served by any registry): the embeddable editors a grid
// column uses for its cells, editor buttons, and the base of the stand-in controls.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win
{
    public partial class EmbeddableEditorBase : IDisposable
    {
        public virtual void Dispose() { }
    }

    /// <summary>Plain text editor, the default editor of a grid column.</summary>
    public partial class EditorWithText : EmbeddableEditorBase
    {
        public object ValueList { get; set; }
    }

    public partial class EditorWithCombo : EditorWithText
    {
    }

    /// <summary>The editor of a column with an input mask (the stand-in shows the text as typed).</summary>
    public partial class EditorWithMask : EmbeddableEditorBase
    {
    }

    public partial class EditorButtonBase : Infragistics.Shared.KeyedSubObjectBase
    {
        public Appearance Appearance { get; } = new Appearance();

        public bool Visible { get; set; } = true;

        public bool Enabled { get; set; } = true;

        public int Width { get; set; }
    }

    public partial class EditorButtonsCollection : Infragistics.Shared.KeyedSubObjectsCollectionBase
    {
        public EditorButtonBase this[int index] => (EditorButtonBase)GetItem(index);

        public EditorButtonBase this[string key] => (EditorButtonBase)GetItem(key);

        public EditorButtonBase Add(EditorButtonBase button)
        {
            InternalAdd(button);
            return button;
        }

        /// <summary>Raised when buttons are added or removed (the editor shows them anew).</summary>
        internal event EventHandler Changed;

        protected override void OnChanged() => Changed?.Invoke(this, EventArgs.Empty);

        public void Clear() => InternalClear();
    }

    /// <summary>Resolves what a control binds to (Mono's ListBindingHelper lacks parts of this).</summary>
    internal static partial class ListResolver
    {
        /// <summary>The list a data source and member name: an IListSource's list, a DataSet table's view, a property's list.</summary>
        public static System.Collections.IList GetList(object dataSource, string dataMember)
        {
            if (string.IsNullOrEmpty(dataMember) && dataSource is System.Data.DataSet firstOf && firstOf.Tables.Count > 0)
                return firstOf.Tables[0].DefaultView; // a DataSet without member binds its first table
            object source = dataSource is IListSource ls ? ls.GetList() : dataSource;
            if (!string.IsNullOrEmpty(dataMember))
            {
                if (dataSource is System.Data.DataSet ds && ds.Tables.Contains(dataMember))
                    return ds.Tables[dataMember].DefaultView;
                var pd = source is ITypedList tl ? tl.GetItemProperties(null).Find(dataMember, true)
                    : TypeDescriptor.GetProperties(source).Find(dataMember, true);
                var first = source is System.Collections.IList l && l.Count > 0 ? l[0] : source;
                source = pd?.GetValue(first);
                if (source is IListSource inner) source = inner.GetList();
            }
            if (source is System.Collections.IList list) return list;
            if (source is System.Collections.IEnumerable e && !(source is string))
                return new System.Collections.ArrayList(System.Linq.Enumerable.ToList(System.Linq.Enumerable.Cast<object>(e)));
            return null;
        }

        /// <summary>The properties of the items of a list.</summary>
        public static PropertyDescriptorCollection GetItemProperties(System.Collections.IList list)
        {
            if (list == null) return PropertyDescriptorCollection.Empty;
            if (list is ITypedList typed) return typed.GetItemProperties(null);
            var indexer = list.GetType().GetProperty("Item", new[] { typeof(int) });
            if (indexer != null && indexer.PropertyType != typeof(object))
                return TypeDescriptor.GetProperties(indexer.PropertyType);
            return list.Count > 0 && list[0] != null ? TypeDescriptor.GetProperties(list[0]) : PropertyDescriptorCollection.Empty;
        }
    }

    /// <summary>A component (such as an editor control) that hands a grid column its editor.</summary>
    public partial interface IProvidesEmbeddableEditor
    {
        EmbeddableEditorBase Editor { get; }
    }

    /// <summary>Base of the stand-in controls: a UserControl with an Appearance.</summary>
    public partial class UltraControlBase : UserControl, ISupportInitialize
    {
        public Appearance Appearance { get; set; } = new Appearance();

        public DefaultableBoolean UseOsThemes { get; set; }

        public virtual void BeginInit() { }

        public virtual void EndInit() { }

        /// <summary>Applies the Appearance's colours and font to a hosted WinForms control.</summary>
        protected void ApplyAppearance(Control target, AppearanceBase appearance)
        {
            if (appearance == null) return;
            if (!appearance.BackColor.IsEmpty) target.BackColor = appearance.BackColor;
            if (!appearance.ForeColor.IsEmpty) target.ForeColor = appearance.ForeColor;
            if (appearance.HasFontData) target.Font = appearance.GetFont(Font);
        }
    }
}

namespace Infragistics.Win.UltraWinTabs
{
    /// <summary>A tab of a tab control or ribbon.</summary>
    public partial interface ITabItem
    {
        System.Windows.Forms.AccessibleObject AccessibilityObject { get; }

        string Text { get; }
    }
}

namespace Infragistics.Win.UltraWinEditors
{
    /// <summary>A button of an editor (its caption), in the namespace the callers import.</summary>
    public partial class EditorButton : EditorButtonBase
    {
        public EditorButton() { }

        public EditorButton(string key) { Key = key; }

        public string Text { get; set; }
    }
}
