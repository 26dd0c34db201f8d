// Stand-in for Infragistics.Win.UltraWinGrid (not served by any registry): the grid layout,
// its bands and the override settings that decide what a user may do in the grid.
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace Infragistics.Win.UltraWinGrid
{
    public partial class UltraGridLayout : Infragistics.Shared.KeyedSubObjectBase
    {
        internal UltraGridLayout(UltraGridBase grid)
        {
            Grid = grid;
            Bands = new BandsCollection(this);
        }

        public UltraGridBase Grid { get; }

        /// <summary>Bands the designer made, taken over in their order.</summary>
        public BandsSerializer BandsSerializer => new BandsSerializer(this);

        /// <summary>Drops the bands' column settings and sorting.</summary>
        internal void Reset() => Bands.Clear();

        public BandsCollection Bands { get; }

        public UltraGridOverride Override { get; } = new UltraGridOverride();

        public Appearance Appearance { get; set; } = new Appearance();

        public Appearance CaptionAppearance { get; set; } = new Appearance();

        /// <summary>Sizes the columns to their contents (the view fits them to the grid).</summary>
        public void PerformAutoResizeColumns(bool sizeHiddenColumns, PerformAutoSizeType autoSizeType) => Grid.RefreshView();

        /// <summary>
        /// Like the other overload, this ignores all three arguments and only calls
        /// Grid.RefreshView; the library sizes each column to its contents and counts the header
        /// text when includeHeader is true.
        /// </summary>
        public void PerformAutoResizeColumns(bool sizeHiddenColumns, PerformAutoSizeType autoSizeType, bool includeHeader) => Grid.RefreshView();

        public AppearancesCollection Appearances { get; } = new AppearancesCollection();

        public ValueListsCollection ValueLists { get; } = new ValueListsCollection();

        public GroupByBox GroupByBox { get; } = new GroupByBox();

        public RowSelectorImages RowSelectorImages { get; } = new RowSelectorImages();

        public AutoFitStyle AutoFitStyle { get; set; }

        public ScrollBounds ScrollBounds { get; set; }

        public ScrollStyle ScrollStyle { get; set; }

        public UIElementBorderStyle BorderStyle { get; set; }

        public DefaultableBoolean CaptionVisible { get; set; }

        public int MaxColScrollRegions { get; set; }

        public int MaxRowScrollRegions { get; set; }

        public ViewStyle ViewStyle { get; set; }

        private ViewStyleBand _viewStyleBand;

        /// <summary>The view style; OutlookGroupBy groups the rows by the group-by columns.</summary>
        public ViewStyleBand ViewStyleBand
        {
            get => _viewStyleBand;
            set
            {
                if (_viewStyleBand == value) return;
                _viewStyleBand = value;
                if (Bands.Count > 0 && Bands[0].SortedColumns.GroupByColumns.Count > 0) Grid.SortRows();
            }
        }

        public int InterBandSpacing { get; set; }

        /// <summary>How many band levels are shown (the stand-in shows the first band).</summary>
        public int MaxBandDepth { get; set; } = 100;

        /// <summary>The visible rows of the grid, in display order.</summary>
        public RowsCollection Rows => Grid.Rows;

        /// <summary>Redraws the grid after layout settings changed.</summary>
        public void RefreshView() => Grid.RefreshView();
    }

    public partial class BandsCollection : Infragistics.Shared.KeyedSubObjectsCollectionBase, IEnumerable<UltraGridBand>
    {
        private readonly UltraGridLayout _layout;

        internal BandsCollection(UltraGridLayout layout) { _layout = layout; }

        /// <summary>The first band always exists, even before a data source is bound.</summary>
        public UltraGridBand this[int index]
        {
            get
            {
                // Any index past the end adds empty bands up to that index, so Bands[2] on an
                // empty collection creates Band 0, Band 1 and Band 2; the library throws for an
                // index out of range instead.
                while (index >= InnerList.Count)
                    InnerList.Add(new UltraGridBand(_layout, InnerList.Count, InnerList.Count == 0 ? "Band 0" : "Band " + InnerList.Count));
                return (UltraGridBand)GetItem(index);
            }
        }

        public UltraGridBand this[string key] => (UltraGridBand)GetItem(key);

        internal void Clear() => InnerList.Clear();

        /// <summary>Takes a band made outside the grid (by the designer) as the next band.</summary>
        internal void Adopt(UltraGridBand band)
        {
            // The first band made before binding is empty and is replaced.
            bool replace = InnerList.Count == 1 && ((UltraGridBand)InnerList[0]).Columns.Count == 0;
            band.Attach(_layout, replace ? 0 : InnerList.Count);
            if (replace) InnerList[0] = band;
            else InnerList.Add(band);
        }

        public new IEnumerator<UltraGridBand> GetEnumerator() => InnerList.Cast<UltraGridBand>().ToList().GetEnumerator();
    }

    public partial class UltraGridOverride
    {
        public DefaultableBoolean AllowDelete { get; set; }
        public DefaultableBoolean AllowUpdate { get; set; }
        public AllowAddNew AllowAddNew { get; set; }
        public DefaultableBoolean AllowRowFiltering { get; set; }
        public AllowColSizing AllowColSizing { get; set; }
        public AllowColMoving AllowColMoving { get; set; }
        public AllowColSwapping AllowColSwapping { get; set; }
        public AllowGroupMoving AllowGroupMoving { get; set; }
        public AllowGroupSwapping AllowGroupSwapping { get; set; }
        public AllowMultiCellOperation AllowMultiCellOperations { get; set; }
        public ColumnAutoSizeMode ColumnAutoSizeMode { get; set; }
        public DefaultableBoolean AllowGroupBy { get; set; }
        public CellClickAction CellClickAction { get; set; }
        public HeaderClickAction HeaderClickAction { get; set; }
        public HeaderStyle HeaderStyle { get; set; }
        public RowFilterMode RowFilterMode { get; set; }
        public RowFilterAction RowFilterAction { get; set; }
        public RowSizing RowSizing { get; set; }
        public SelectType SelectTypeCell { get; set; }
        public SelectType SelectTypeCol { get; set; }
        public SelectType SelectTypeRow { get; set; }
        public UIElementBorderStyle BorderStyleCell { get; set; }
        public UIElementBorderStyle BorderStyleRow { get; set; }
        public UIElementBorderStyle BorderStyleHeader { get; set; }
        public int CellPadding { get; set; }
        public int CellSpacing { get; set; }
        public int DefaultRowHeight { get; set; }
        public DefaultableBoolean RowSelectors { get; set; }
        public int RowSelectorWidth { get; set; }
        public RowSelectorNumberStyle RowSelectorNumberStyle { get; set; }
        public RowSelectorHeaderStyle RowSelectorHeaderStyle { get; set; }
        public DefaultableBoolean ActiveAppearancesEnabled { get; set; }
        public DefaultableBoolean SelectedAppearancesEnabled { get; set; }
        public DefaultableBoolean CellMultiLine { get; set; }
        public AllowRowSummaries AllowRowSummaries { get; set; }
        public int RowSizingAutoMaxLines { get; set; }
        public DefaultableBoolean WrapHeaderText { get; set; }
        public Appearance TemplateAddRowAppearance { get; set; } = new Appearance();
        public Appearance TemplateAddRowCellAppearance { get; set; } = new Appearance();
        public Appearance CardAreaAppearance { get; set; } = new Appearance();
        public Appearance GroupByRowAppearance { get; set; } = new Appearance();
        public Appearance HeaderAppearance { get; set; } = new Appearance();
        public Appearance CellAppearance { get; set; } = new Appearance();
        public Appearance RowAppearance { get; set; } = new Appearance();
        public Appearance RowAlternateAppearance { get; set; } = new Appearance();
        public Appearance ActiveRowAppearance { get; set; } = new Appearance();
        public Appearance ActiveCellAppearance { get; set; } = new Appearance();
        public Appearance SelectedRowAppearance { get; set; } = new Appearance();
        public Appearance SelectedCellAppearance { get; set; } = new Appearance();
        public Appearance RowSelectorAppearance { get; set; } = new Appearance();
        public Appearance RowSelectorHeaderAppearance { get; set; } = new Appearance();
        public Appearance FilterRowAppearance { get; set; } = new Appearance();
    }

    public partial class GroupByBox
    {
        public string Prompt { get; set; }
        /// <summary>
        /// The group-by box starts hidden in this stub, while the library shows it unless Hidden is
        /// set.
        /// </summary>
        public bool Hidden { get; set; } = true;
        public Appearance Appearance { get; set; } = new Appearance();
        public Appearance BandLabelAppearance { get; set; } = new Appearance();
        public Appearance PromptAppearance { get; set; } = new Appearance();
        public UIElementBorderStyle BorderStyle { get; set; }
    }

    public partial class RowSelectorImages
    {
        public Image DataChangedImage { get; set; }
        public Image ActiveAndDataChangedImage { get; set; }
        public Image ActiveRowImage { get; set; }
        public Image AddNewRowImage { get; set; }
    }

    public partial class BandsSerializer
    {
        private readonly UltraGridLayout _layout;

        internal BandsSerializer(UltraGridLayout layout) { _layout = layout; }

        public void Add(UltraGridBand band) => _layout.Bands.Adopt(band);
    }

    public enum RowFilterAction { Default, AppearancesOnly, DisableFilteredOutRows, HideFilteredOutRows }

    /// <summary>The scroll region of the rows; brings a row into view.</summary>
    public partial class RowScrollRegion
    {
        private readonly UltraGridBase _grid;

        internal RowScrollRegion(UltraGridBase grid) { _grid = grid; }

        public void ScrollRowIntoView(UltraGridRow row) => _grid.ScrollRowIntoView(row);
    }
}
