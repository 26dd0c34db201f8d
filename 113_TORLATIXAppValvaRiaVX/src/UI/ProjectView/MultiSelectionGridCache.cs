/*
 * Keeps a paged grid's multi-selection across page changes by storing each page's selected items
 * under its page number. Call CacheCurrentPageSelections before leaving a page and
 * RefreshSelections after the new page is loaded. The two getters then combine the stored sets
 * with the grid's live selection. Caching and restoring only act while the grid is in
 * multiple-action mode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model;
using TORLATIX.Core.UI.Infrastructure;
using Infragistics.Win.UltraWinGrid;

namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView
{
    public class MultiSelectionGridCache<T> where T : EditModelBase
    {
        /// <summary>
        /// Keyed by page number; each set holds the items selected on that page when it was last
        /// left.
        /// </summary>
        private readonly Dictionary<int, HashSet<T>> _cache;
        private readonly PagingControl _pages;
        private readonly UltraGrid _grid;

        public MultiSelectionGridCache(PagingControl pages, UltraGrid ultraGrid)
        {
            _pages = pages;
            _grid = ultraGrid;
            _cache = new Dictionary<int, HashSet<T>>();
        }

        /// <summary>
        /// Call before leaving a page. A page whose selection is empty is not stored, and an earlier
        /// selection cached for it is removed.
        /// </summary>
        public void CacheCurrentPageSelections()
        {
            if (_grid.IsMultipleActionMode() && _grid.IsAnyMultipleSelection())
            {
                _cache[_pages.CurrentPage] = new HashSet<T>(_grid.GetMultipleSelected<T>());
            }
            else if (_grid.IsMultipleActionMode())
            {
                _cache.Remove(_pages.CurrentPage);
            }
        }

        public void RefreshSelections()
        {
            if (_grid.IsMultipleActionMode() && _cache.TryGetValue(_pages.CurrentPage, out HashSet<T> selectedItems))
            {
                _grid.UnselectAllMultipleSelected();
                // Rows are matched by Id rather than by reference, so cached items reselect any
                // row carrying the same Id.
                _grid.TryMultipleSelect<T>(i => selectedItems.Select(s => s.Id).Contains(i.Id), false);
            }
        }

        public IEnumerable<T> GetSelectedItems()
        {
            // The current page's cached set is skipped because the live grid selection stands in
            // for that page.
            return _cache.Where(x => x.Key != _pages.CurrentPage).SelectMany(x => x.Value).Concat(_grid.GetMultipleSelected<T>());
        }

        public IEnumerable<T> GetSelectedItemsFromAllPages()
        {
            // Unlike GetSelectedItems, the current page's cached set is included as well as the
            // live grid selection.
            return _cache.SelectMany(x => x.Value).Concat(_grid.GetMultipleSelected<T>());
        }

        public void Clear()
        {
            _cache.Clear();
        }
    }
}
