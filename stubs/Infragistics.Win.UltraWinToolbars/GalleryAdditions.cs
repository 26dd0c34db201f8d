// Stand-in for Infragistics.Win.UltraWinToolbars (not served by any registry): the gallery's items and groups as
// VX's macro list fills them, and the drop-down event of a popup control container. The manager shows a gallery as a
// drop-down menu of its items (a click raises GalleryToolItemClick) and a container tool as a drop-down holding its
// control (AfterToolDropdown is raised when it opens).
using System.Collections.Generic;
using System.Linq;

namespace Infragistics.Win.UltraWinToolbars
{
    public partial class GalleryToolItem
    {
        public GalleryToolItem(string key, string title) : this(key) { Title = title; }
        public string ToolTipText { get; set; }
        public string ToolTipTitle { get; set; }
        public GalleryToolItemSettings Settings { get; } = new GalleryToolItemSettings();
    }

    public partial class GalleryToolItemSettings
    {
        public Appearance Appearance { get; set; } = new Appearance();
    }

    public partial class GalleryToolItemCollection
    {
        public void AddRange(GalleryToolItem[] items)
        {
            foreach (var item in items) InternalAdd(item);
        }

        public IEnumerable<GalleryToolItem> Items => InnerList.Cast<GalleryToolItem>();
    }

    /// <summary>A named group of gallery items, listed by their keys.</summary>
    public partial class GalleryToolItemGroup : Infragistics.Shared.KeyedSubObjectBase
    {
        public GalleryToolItemGroup(string key, string text, string[] itemKeys)
        {
            Key = key;
            Text = text;
            ItemKeys = itemKeys ?? new string[0];
        }
        public string Text { get; set; }
        public string[] ItemKeys { get; }
    }

    public partial class GalleryToolItemGroupCollection : Infragistics.Shared.KeyedSubObjectsCollectionBase
    {
        public GalleryToolItemGroup this[int index] => (GalleryToolItemGroup)GetItem(index);
        public GalleryToolItemGroup this[string key] => (GalleryToolItemGroup)GetItem(key);
        public GalleryToolItemGroup Add(GalleryToolItemGroup group) { InternalAdd(group); return group; }
        public void Clear() => InternalClear();
    }

    public partial class PopupGalleryTool
    {
        public GalleryToolItemGroupCollection Groups { get; } = new GalleryToolItemGroupCollection();
    }

}
