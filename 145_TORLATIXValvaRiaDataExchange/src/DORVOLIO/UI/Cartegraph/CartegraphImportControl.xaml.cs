/*
 * Shows tasks from the Cartegraph service in a grid that can be paged, sorted and searched, and
 * records which tasks the user picks for import. Load binds the grid and starts a background
 * download that fills _allTasks. LoadTasks rebuilds the visible rows from _allTasks by filtering,
 * sorting and slicing to the current page. Selection is kept by task ID in _selectedTaskIds, so
 * checks survive paging, sorting and searching. Next copies the matching tasks into the config
 * that Load stored, so Load has to run first.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

using TORLATIX.Core;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Common;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cartegraph;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.UI.Common;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cartegraph.Model;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cartegraph.Services;
using ValvaRia.SharedResources;
using System.ComponentModel;
using System.Windows.Threading;
using System.Collections.ObjectModel;
using System.Reflection;


namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.UI.Cartegraph
{
    public partial class CartegraphImportControl : UserControl, IAMEControl
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.DORVOLIO.UI.Cartegraph.CartegraphImportControl";
        private CartegraphConfig _cartegraphConfig = null;

        /// <summary>
        /// Paging state is 1-based. _hasMorePages is recomputed by each LoadTasks and gates
        /// Next_Click, and the background worker replaces _allTasks as a whole rather than editing
        /// it.
        /// </summary>
        private int _currentPage = 1;
        private int _pageSize = 1000;
        private string _currentFilter = "";
        private bool _hasMorePages = true;
        private List<cgTasksClass> _allTasks = new List<cgTasksClass>();

        /// <summary>
        /// Selection is keyed by IDField alone, so rows with a null or empty ID are never tracked
        /// and lose their check when the page is rebuilt.
        /// </summary>
        private HashSet<string> _selectedTaskIds = new HashSet<string>();
        public ObservableCollection<TaskRowModel> TaskRows { get; set; } = new ObservableCollection<TaskRowModel>();

        private string _currentSortColumn;
        private ListSortDirection _currentSortDirection;

        private readonly CartegraphForm _form;

        /// <summary>
        /// Encodes the GDI+ image as PNG into memory and decodes it as a WPF image. OnLoad reads
        /// the whole stream during EndInit, so the using block can dispose the stream before the
        /// image is displayed.
        /// </summary>
        public static BitmapImage ConvertToBitmapImage(System.Drawing.Image img)
        {
            using (var ms = new MemoryStream())
            {
                // Save as PNG
                img.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                ms.Position = 0;

                var bi = new BitmapImage();
                bi.BeginInit();
                bi.CacheOption = BitmapCacheOption.OnLoad; // load now, allow stream disposal
                bi.StreamSource = ms;
                bi.EndInit();
                bi.Freeze(); // make it cross-thread safe and faster for WPF
                return bi;
            }
        }

        /// <summary>
        /// Replaces the four navigation buttons' content with 16-pixel icons. The form is kept so
        /// Load can set which wizard buttons are shown.
        /// </summary>
        public CartegraphImportControl(CartegraphForm form)
        {
            InitializeComponent();
            btnFirst.Content = new Image
            {
                Source = ConvertToBitmapImage(global::ValvaRia.SharedResources.Resources.ImageButtonNavigation16x16("first")),
                Width = 16,
                Height = 16
            };

            btnPrevious.Content = new Image
            {
                Source = ConvertToBitmapImage(global::ValvaRia.SharedResources.Resources.ImageButtonNavigation16x16("prev")),
                Width = 16,
                Height = 16
            };

            btnNext.Content = new Image
            {
                Source = ConvertToBitmapImage(global::ValvaRia.SharedResources.Resources.ImageButtonNavigation16x16("next")),
                Width = 16,
                Height = 16
            };

            btnLast.Content = new Image
            {
                Source = ConvertToBitmapImage(global::ValvaRia.SharedResources.Resources.ImageButtonNavigation16x16("last")),
                Width = 16,
                Height = 16
            };

            _form = form;
        }




        /// <summary>
        /// Rows checked on the grid are copied into _selectedTaskIds first, because TaskRows is
        /// cleared below and their state would otherwise be lost.
        /// </summary>
        private void LoadTasks()
        {
            foreach (var selectedRow in TaskRows.Where(r => r.IsSelected && !string.IsNullOrEmpty(r.IDField)))
            {
                _selectedTaskIds.Add(selectedRow.IDField);
            }

            var filteredTasks = FilterTasks();

            if (!string.IsNullOrEmpty(_currentSortColumn))
            {
                // The sort key is read by reflection from the property named by the column's
                // SortMemberPath. If no such property exists, every key is null and OrderBy keeps
                // the filtered order.
                Func<cgTasksClass, object> sortFunc = t => typeof(cgTasksClass).GetProperty(_currentSortColumn)?.GetValue(t, null);
                if (_currentSortDirection == ListSortDirection.Ascending)
                    filteredTasks = filteredTasks.OrderBy(sortFunc).ToList();
                else
                    filteredTasks = filteredTasks.OrderByDescending(sortFunc).ToList();
            }

            // With a page size of 1000, page 3 skips 2000 tasks and takes the next 1000.
            var pagedTasks = filteredTasks.Skip((_currentPage - 1) * _pageSize).Take(_pageSize);
            TaskRows.Clear();
            foreach (var task in pagedTasks)
            {
                var row = new TaskRowModel(task);
                // Checks are restored from the ID set, so a task picked on another page or before
                // a search is shown as checked again.
                if (!string.IsNullOrEmpty(row.IDField) && _selectedTaskIds.Contains(row.IDField))
                {
                    row.IsSelected = true;
                }
                TaskRows.Add(row);
            }

            // For 2500 filtered tasks, page 2 gives 2500 > 2000, so there are more pages. Page 3
            // gives 2500 > 3000, which is false.
            _hasMorePages = filteredTasks.Count > (_currentPage * _pageSize);
            UpdatePageIndicator();
            UpdateSelectAllCheckBox();
        }

        /// <summary>
        /// Splits the filter on commas and spaces and keeps a task if its WorkOrderField or IDField
        /// contains any token, comparing case-sensitively. For example, "WO12, 45" yields the
        /// tokens "WO12" and "45". With no filter the shared _allTasks list itself is returned.
        /// </summary>
        private List<cgTasksClass> FilterTasks()
        {
            if (string.IsNullOrEmpty(_currentFilter))
                return _allTasks;

            var filterValues = _currentFilter.Split(new[] { ',', ' ' }).Where(x => !string.IsNullOrEmpty(x));

            if(!string.IsNullOrEmpty(_currentFilter))
                return _allTasks.Where(t=> (t.WorkOrderField != null && filterValues.Any(filterValue => t.WorkOrderField.Contains(filterValue))) ||
                    (t.IDField != null && filterValues.Any(filterValue => t.IDField.Contains(filterValue)))) .ToList();
            return _allTasks;
        }



        /// <summary>
        /// Returns to page 1 because the old page number may lie past the end of the filtered
        /// results.
        /// </summary>
        private void Search_Click(object sender, RoutedEventArgs e)
        {
            _currentFilter = SearchBox.Text.Trim();
            _currentPage = 1;
            LoadTasks();
        }

        private void Next_Click(object sender, RoutedEventArgs e)
        {
            if (_hasMorePages)
            {
                _currentPage++;
                LoadTasks();
            }
        }

        private void Previous_Click(object sender, RoutedEventArgs e)
        {
            if (_currentPage > 1)
            {
                _currentPage--;
                LoadTasks();
            }
        }

        /// <summary>
        /// Filters again on every read, and never returns less than 1, so an empty list shows "Page
        /// 1 of 1". For example, 2001 tasks at 1000 per page give ceil(2.001) = 3.
        /// </summary>
        private int TotalPages
        {
            get
            {
                var filteredTasks = FilterTasks();
                return Math.Max(1, (int)Math.Ceiling((double)filteredTasks.Count / _pageSize));
            }
        }

        private void First_Click(object sender, RoutedEventArgs e)
        {
            if (_currentPage != 1)
            {
                _currentPage = 1;
                LoadTasks();
            }
        }

        private void Last_Click(object sender, RoutedEventArgs e)
        {
            var total = TotalPages;
            if (_currentPage != total)
            {
                _currentPage = total;
                LoadTasks();
            }
        }

        private void UpdatePageIndicator()
        {
            PageIndicator.Text = $"Page {_currentPage} of {TotalPages}";
        }

        /// <summary>
        /// Both the row flag and the ID set are updated, so the check survives the next LoadTasks.
        /// </summary>
        private void CheckBox_Checked(object sender, RoutedEventArgs e)
        {
            var checkBox = sender as CheckBox;
            var taskRow = checkBox?.DataContext as TaskRowModel;
            if (taskRow != null && !string.IsNullOrEmpty(taskRow.IDField))
            {
                taskRow.IsSelected = true;
                _selectedTaskIds.Add(taskRow.IDField);
            }
            UpdateSelectAllCheckBox();
            UpdateSelectedCountIndicator();
        }

        private void CheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            var checkBox = sender as CheckBox;
            var taskRow = checkBox?.DataContext as TaskRowModel;
            if (taskRow != null && !string.IsNullOrEmpty(taskRow.IDField))
            {
                taskRow.IsSelected = false;
                _selectedTaskIds.Remove(taskRow.IDField);
            }
            UpdateSelectAllCheckBox();
            UpdateSelectedCountIndicator();
        }

        /// <summary>
        /// Marking the event handled stops the grid's own sort, which would reorder only the
        /// current page held in TaskRows. Instead all filtered tasks are sorted. A column that is
        /// unsorted or descending becomes ascending.
        /// </summary>
        private void TaskGrid_Sorting(object sender, DataGridSortingEventArgs e)
        {
            e.Handled = true;

            // Toggle sort direction
            var column = e.Column;
            var direction = (column.SortDirection == ListSortDirection.Ascending)
                ? ListSortDirection.Descending
                : ListSortDirection.Ascending;

            _currentSortColumn = column.SortMemberPath;
            _currentSortDirection = direction;

            // Show sort direction on the sorted column
            column.SortDirection = direction;

            _currentPage = 1;
            LoadTasks();
        }
        private void PageSizeComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var selectedItem = PageSizeComboBox.SelectedItem as ComboBoxItem;
            // Items whose content is not a number are ignored, and the current page size is kept.
            if (selectedItem != null && int.TryParse(selectedItem.Content.ToString(), out int newPageSize))
            {
                _pageSize = newPageSize;
                _currentPage = 1; // Reset to first page
                LoadTasks(); // Reload tasks based on the new page size
            }
        }

        /// <summary>
        /// Logs in, then requests pages of 1000 at offset (page-1)*1000 until a page comes back
        /// short. For example, 2300 tasks arrive as 1000, 1000 and 300, and the loop stops after
        /// the third request. With exactly 2000, a third request returns 0 and ends it. Only the
        /// first page reloads the grid. Any exception, including one from the login, is shown in a
        /// message box.
        /// </summary>
        private void StartBackgroundDownloadAllTasks(CartegraphService service)
        {
            Task.Run(async () =>
            {
              try
              {
                var allTasks = new List<cgTasksClass>();
                int page = 1;
                int pageSize = 1000;
                bool hasMore = true;

                await service.Login();

                while (hasMore)
                {
                    var result = await service.ClassesGet<cgTasksClass>(CartegraphService.IMPORT_TASK_FILTER, pageSize, (page - 1) * pageSize);
                    if (result.Count > 0)
                    {
                        allTasks.AddRange(result);
                    }
                    
                    hasMore = (result.Count == pageSize);

                    // Update _allTasks for early access/search while still downloading
                    if (page == 1)
                    {
                        // Show first 1000 as soon as they arrive; a copy is shown so the worker can keep appending
                        _allTasks = new List<cgTasksClass>(allTasks);
                        this.Dispatcher.Invoke(() => LoadTasks());
                    }
                    page++;
                }
                // Final fill
                _allTasks = allTasks;

                // Only the indicator is refreshed here. The visible rows stay as loaded from the
                // first page until the user searches, sorts or changes page.
                this.Dispatcher.Invoke(() => 
                { 
                    UpdatePageIndicator(); // Update page indicator
                });
              }
              catch (Exception ex)
              {
                this.Dispatcher.Invoke(() => VXMessageBox.Show(ex.Message));
              }
            });
        }

        #region IAMEControl Methods

        /// <summary>
        /// Returns true even when nothing is selected, but then skips the success callback, so the
        /// wizard does not advance. Selected IDs are matched against _allTasks, so only tasks
        /// present there reach TasksToImport.
        /// </summary>
        public bool Next(Action success = null)
        {
            if (_selectedTaskIds == null || _selectedTaskIds.Count() == 0)
            {
                VXMessageBox.Show($"No tasks selected. Please select tasks to proceed.");
                return true;
            }
            _cartegraphConfig.TasksToImport = _allTasks.Where(t => _selectedTaskIds.Contains(t.IDField)).ToList();

            success?.Invoke();
            return true;

        }
        #endregion

        #region IAMEControl Implementation

        /// <summary>
        /// The config must be a CartegraphConfig, or the cast throws. The grid is bound to TaskRows
        /// before the download starts, so the first page appears as soon as LoadTasks fills it.
        /// </summary>
        public void Load(DORVOLIOConfig config)
        {
            _cartegraphConfig = (CartegraphConfig)config;
            _form.SetVisibilityButtons(false, true, false, true);
            // Bind the observable collection to the grid
            this.Dispatcher.Invoke(() => TaskGrid.ItemsSource = TaskRows);

            StartBackgroundDownloadAllTasks(_cartegraphConfig.CartegraphService);
        }



        #endregion

        /// <summary>
        /// Affects only the rows on the current page, and picks on other pages are left unchanged.
        /// The grid is refreshed so its checkboxes redraw with the new flags.
        /// </summary>
        private void SelectAllCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            foreach (TaskRowModel row in TaskRows)
            {
                row.IsSelected = true;
                if (!string.IsNullOrEmpty(row.IDField)) _selectedTaskIds.Add(row.IDField);
            }
            TaskGrid.Items.Refresh();
        }

        private void SelectAllCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            foreach (TaskRowModel row in TaskRows)
            {
                row.IsSelected = false;
                if (!string.IsNullOrEmpty(row.IDField)) _selectedTaskIds.Remove(row.IDField);
            }
            TaskGrid.Items.Refresh();
            UpdateSelectAllCheckBox();
        }

        /// <summary>
        /// Uses three states: unchecked when no row on the page is selected, checked when all are,
        /// and indeterminate (null) otherwise. An empty page counts as none selected.
        /// </summary>
        private void UpdateSelectAllCheckBox()
        {
            if (SelectAllCheckBox == null) return;
            int selectedCount = TaskRows.Count(r => r.IsSelected);
            if (selectedCount == 0)
                SelectAllCheckBox.IsChecked = false;
            else if (selectedCount == TaskRows.Count)
                SelectAllCheckBox.IsChecked = true;
            else
                SelectAllCheckBox.IsChecked = null;
            UpdateSelectedCountIndicator();
        }

        private DispatcherTimer _searchTimer;

        /// <summary>
        /// Debounces typing: each keystroke restarts a 500 ms timer, and the filter is applied only
        /// after typing pauses. The timer is created once, on the first keystroke.
        /// </summary>
        private void SearchBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (_searchTimer == null)
            {
                _searchTimer = new DispatcherTimer();
                _searchTimer.Interval = TimeSpan.FromMilliseconds(500);
                _searchTimer.Tick += SearchTimer_Tick;
            }
            _searchTimer.Stop();
            _searchTimer.Start();
        }

        private void SearchTimer_Tick(object sender, EventArgs e)
        {
            // Stopping the timer makes each pause apply the filter once instead of every 500 ms.
            _searchTimer.Stop();
            _currentFilter = SearchBox.Text.Trim();
            _currentPage = 1;
            LoadTasks();
        }

        private void UpdateSelectedCountIndicator()
        {
            if (SelectedCountIndicator != null)
            {
                // Counts selected IDs across all pages, not just the rows shown.
                SelectedCountIndicator.Text = $"Selected: {_selectedTaskIds.Count}";
            }
        }
    }
}
