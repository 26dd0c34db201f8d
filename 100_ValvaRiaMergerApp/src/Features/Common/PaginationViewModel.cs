/*
 * Pages an in-memory list for a grid. LoadDataAsync pulls the whole list once through the supplied
 * delegate; after that, the First, Next, Prev and Last commands and page-size changes slice it
 * into GridItems with Skip and Take. The 1-based _pageIndex and _numberOfRecPerPage are the state
 * that every navigation step reads and updates. PageInformation shows the end position of the
 * shown page against the total. LoadDataAsync must complete before any navigation, because every
 * mode reads List.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.CommandWpf;
using System.Windows.Input;

namespace Valvaria.Merger.App.Features.Common
{
    public class PaginationViewModel<T> : ViewModelBase
    {
        /// <summary>
        /// Called on each LoadDataAsync; its result replaces List.
        /// </summary>
        private Func<Task<List<T>>> _getData;
        /// <summary>
        /// 1-based number of the page currently in GridItems.
        /// </summary>
        private int _pageIndex = 1;
        private int _numberOfRecPerPage = 50;

        private string _pageInformation;

        public string PageInformation
        {
            get => _pageInformation;
            set => Set(ref _pageInformation, value);
        }

        public List<T> List { get; set; }

        private List<T> _gridItems;

        public List<T> GridItems
        {
            get => _gridItems;
            set => Set(ref _gridItems, value);
        }

        /// <summary>
        /// Page-size choices; the first entry is also the starting page size.
        /// </summary>
        public List<int> RecordsPerPage { get; } = new List<int>
        {
            50, 100, 150, 200, 250, 300
        };

        #region nav

        private bool _prevEnabled;
        private bool _firstEnabled;
        private bool _nextEnabled;
        private bool _lastEnabled;

        public bool PrevEnabled
        {
            get => _prevEnabled;
            set => Set(ref _prevEnabled, value);
        }

        public bool FirstEnabled
        {
            get => _firstEnabled;
            set => Set(ref _firstEnabled, value);
        }

        public bool NextEnabled
        {
            get => _nextEnabled;
            set => Set(ref _nextEnabled, value);
        }

        public bool LastEnabled
        {
            get => _lastEnabled;
            set => Set(ref _lastEnabled, value);
        }

        private int _pagingModeSelectedItem;

        public int PagingModeSelectedItem
        {
            get => _pagingModeSelectedItem;
            set
            {
                // Set returns false when the value is unchanged, so picking the same size again
                // does not reset to page 1.
                if (Set(ref _pagingModeSelectedItem, value))
                {
                    Navigate(PagingMode.PageCountChange);
                }
            }
        }

        public string ItemsPerPageText => CommonViewsTranslations.ItemsPerPageText + ": ";

        public ICommand FirstCommand { get; }
        public ICommand NextCommand { get; }
        public ICommand PrevCommand { get; }
        public ICommand LastCommand { get; }

        public PaginationViewModel(Func<Task<List<T>>> getData)
        {
            FirstCommand = new RelayCommand(First);
            NextCommand = new RelayCommand(Next);
            PrevCommand = new RelayCommand(Prev);
            LastCommand = new RelayCommand(Last);

            // Written to the field rather than the property, so no Navigate runs here, before List
            // has been loaded.
            _pagingModeSelectedItem = RecordsPerPage[0];
            _getData = getData;
        }

        public async Task LoadDataAsync()
        {
            List = await _getData();
            // Always fills GridItems from the start of the list; _pageIndex is not reset here.
            GridItems = List.Take(_numberOfRecPerPage).ToList();
            var count = GridItems.Count;

            PageInformation = GetPageInfo(count, List.Count);
        }

        /// <summary>
        /// Builds text in the form "shown end of total", with the total taken from List.Count.
        /// </summary>
        private string GetPageInfo(int count, int countAll)
        {
            return $"{count} of {List.Count}";
        }

        #endregion

        private void First()
        {
            Navigate(PagingMode.First);
        }

        private void Next()
        {
            Navigate(PagingMode.Next);
        }

        private void Prev()
        {
            Navigate(PagingMode.Previous);
        }

        private void Last()
        {
            Navigate(PagingMode.Last);
        }

        private void Navigate(PagingMode mode)
        {
            switch (mode)
            {
                case PagingMode.Next:
                    PrevEnabled = true;
                    FirstEnabled = true;
                    // Allows moving on while the current page end (index × page size) is below
                    // the total; e.g. 100 items, 50 per page, page 2 gives 100 > 100 as false, so
                    // no empty third page is shown.
                    if (List.Count > _pageIndex * _numberOfRecPerPage)
                    {
                        int count;
                        if (List.Skip(_pageIndex * _numberOfRecPerPage).Take(_numberOfRecPerPage).Count() < 0)
                        {
                            GridItems = List.Skip(_pageIndex * _numberOfRecPerPage - _numberOfRecPerPage)
                                .Take(_numberOfRecPerPage).ToList();
                            count = _pageIndex * _numberOfRecPerPage +
                                        List.Skip(_pageIndex * _numberOfRecPerPage).Take(_numberOfRecPerPage)
                                            .Count();
                        }
                        else
                        {
                            // Shows the page after the current one, then advances the index. E.g.
                            // with 120 items at 50 per page, Next from page 1 shows items 51–100
                            // as "100 of 120" and moves to page 2; a further Next shows 101–120 as
                            // "120 of 120".
                            GridItems = List.Skip(_pageIndex * _numberOfRecPerPage).Take(_numberOfRecPerPage).ToList();
                            count = _pageIndex * _numberOfRecPerPage +
                                        List.Skip(_pageIndex * _numberOfRecPerPage).Take(_numberOfRecPerPage)
                                            .Count();
                            _pageIndex++;
                        }

                        PageInformation = GetPageInfo(count, List.Count);
                    }
                    else
                    {
                        // Past the last page, Next only disables itself and Last; Prev and First
                        // were already enabled above.
                        NextEnabled = false;
                        LastEnabled = false;
                    }

                    break;
                case PagingMode.Previous:
                    NextEnabled = true;
                    LastEnabled = true;
                    // On page 1, Prev instead disables Prev and First and leaves GridItems
                    // unchanged.
                    if (_pageIndex > 1)
                    {
                        _pageIndex--;
                        if (_pageIndex == 1)
                        {
                            GridItems = List.Take(_numberOfRecPerPage).ToList();
                            var count1 = List.Take(_numberOfRecPerPage).Count();
                            PageInformation = GetPageInfo(count1, List.Count);
                        }
                        else
                        {
                            GridItems = List.Skip(_pageIndex * _numberOfRecPerPage - _numberOfRecPerPage)
                                .Take(_numberOfRecPerPage)
                                .ToList();
                            var count2 = _pageIndex * _numberOfRecPerPage;
                            // The shown end is page × size, capped at the total; e.g. going back
                            // to page 2 of 120 items at 50 gives min(100, 120) = 100.
                            var a = Math.Min(count2, List.Count);
                            PageInformation = GetPageInfo(a, List.Count);
                        }
                    }
                    else
                    {
                        PrevEnabled = false;
                        FirstEnabled = false;
                    }

                    break;
                case PagingMode.First:
                    // First is carried out as a Previous step from page 2, so it lands on page 1
                    // and enables Next and Last whatever page was shown before.
                    _pageIndex = 2;
                    Navigate(PagingMode.Previous);
                    break;
                case PagingMode.Last:
                    // The index is set to the page before the last, so the following Next shows
                    // the last page. E.g. 120 items at 50 gives 119 / 50 = 2, and Next then shows
                    // 101–120 and sets the index to 3. With an empty list the index becomes 0, and
                    // Next only disables Next and Last.
                    _pageIndex = (List.Count - 1) / _numberOfRecPerPage;
                    Navigate(PagingMode.Next);
                    break;
                case PagingMode.PageCountChange:
                    _pageIndex = 1;
                    // Reads the property, whose backing field the setter has just updated before
                    // calling Navigate.
                    _numberOfRecPerPage = PagingModeSelectedItem;
                    GridItems = List.Take(_numberOfRecPerPage).ToList();
                    var count3 = List.Take(_numberOfRecPerPage).Count();
                    PageInformation = GetPageInfo(count3, List.Count);
                    // After returning to page 1, all four buttons are enabled, Prev and First
                    // included.
                    NextEnabled = true;
                    LastEnabled = true;
                    PrevEnabled = true;
                    FirstEnabled = true;
                    break;
            }
        }
    }
}
