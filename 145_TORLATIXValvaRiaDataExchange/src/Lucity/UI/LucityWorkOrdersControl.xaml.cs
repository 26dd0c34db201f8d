/*
 * Second Lucity import step: it shows work orders in pages of 20 and stores the user's selection
 * in the shared config. Each page load goes through LoadWorkOrdersAsync, including the first load
 * and the paging buttons. Each call cancels the previous one. The token source stored in
 * _loadCancellation decides which call may re-enable navigation when it ends. Counting happens
 * only on the first load and sets the page range that paging uses. Any failed request marks the
 * shared config as unauthenticated, so Next refuses until a later load succeeds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using TORLATIX.Core;
using TORLATIX.Core.Logs;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Common;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.UI.Common;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.UI.Lucity;
using TORLATIX.ValvaRia.DataExchange.Lucity;
using TORLATIX.ValvaRia.DataExchange.Lucity.Model;
using TORLATIX.ValvaRia.DataExchange.Lucity.Services;

namespace TORLATIX.ValvaRia.DataExchange.Lucity.UI
{
    /// <summary>
    /// Interaction logic for LucityWorkOrdersControl.xaml
    /// </summary>
    public partial class LucityWorkOrdersControl : UserControl, IAMEControl
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.Lucity.UI.LucityWorkOrdersControl";
        private static readonly ILogger _logger = Logger.Get("LucityWorkOrdersControl", VXComponent.DataExchange);
        /// <summary>
        /// Callback to the form's SetVisibilityButtons; the second constructor lets it be passed in
        /// directly.
        /// </summary>
        private readonly Action<bool, bool, bool, bool> _setVisibilityButtons;
        private readonly int _pageSize = 20;
        /// <summary>
        /// Zero-based index of the page shown now; it changes only after that page loads
        /// successfully.
        /// </summary>
        private int _currentPage;
        /// <summary>
        /// Zero-based index of the last page, taken from the most recent count.
        /// </summary>
        private int _maxPage;
        private LucityService _lucityService;
        private LucityConfig _config;
        /// <summary>
        /// Non-null while a load is running; Next refuses during that time.
        /// </summary>
        private CancellationTokenSource _loadCancellation;

        public LucityWorkOrdersControl(LucityForm lucityForm)
            : this(lucityForm.SetVisibilityButtons)
        {
        }

        public LucityWorkOrdersControl(Action<bool, bool, bool, bool> setVisibilityButtons)
        {
            _setVisibilityButtons = setVisibilityButtons ?? throw new ArgumentNullException(nameof(setVisibilityButtons));
            InitializeComponent();
            WorkOrderDataGrid.AutoGeneratingColumn += WorkOrderDataGridOnAutoGeneratingColumn;
            // Unloading cancels any pending load so it cannot touch the grid afterwards.
            Unloaded += (sender, args) => _loadCancellation?.Cancel();
        }

        /// <summary>
        /// Gives the listed work-order properties headers and fixed positions 0 to 6 and hides
        /// every other generated column.
        /// </summary>
        private void WorkOrderDataGridOnAutoGeneratingColumn(object sender, DataGridAutoGeneratingColumnEventArgs e)
        {
            if (e.PropertyName == "WorkOrderNumber")
            {
                e.Column.Header = Translation.Txt(CLASS_NAME, "LucityWorkOrderNumber", "Work order #");
                e.Column.DisplayIndex = 0;
            }
            else if (e.PropertyName == "CategoryType")
            {
                e.Column.Header = Translation.Txt(CLASS_NAME, "LucityWorkOrderCategory", "Category");
                e.Column.DisplayIndex = 1;
            }
            else if (e.PropertyName == "MaintaskType")
            {
                e.Column.Header = Translation.Txt(CLASS_NAME, "LucityWorkMaintask", "Main Task");
                e.Column.DisplayIndex = 2;
            }
            else if (e.PropertyName == "SupervisorType")
            {
                e.Column.Header = Translation.Txt(CLASS_NAME, "LucityWorkSupervisor", "Supervisor");
                e.Column.DisplayIndex = 3;
            }
            else if (e.PropertyName == "StatusType")
            {
                e.Column.Header = Translation.Txt(CLASS_NAME, "LucityWorkOrderStatus", "Status");
                e.Column.DisplayIndex = 4;
            }
            else if (e.PropertyName == "StatusDate")
            {
                e.Column.Header = Translation.Txt(CLASS_NAME, "LucityWorkOrdeStatusDate", "Status Date");
                e.Column.DisplayIndex = 5;
            }
            else if (e.PropertyName == "StartDate")
            {
                e.Column.Header = Translation.Txt(CLASS_NAME, "LucityWorkOrderStartDate", "Start Date");
                e.Column.DisplayIndex = 6;
            }
            else
            {
                e.Column.Visibility = Visibility.Hidden;
            }
        }

        public bool Next(Action success = null)
        {
            // Refuses while a page is loading or after the last load failed.
            if (_loadCancellation != null || !_config.Authenticated)
            {
                return false;
            }

            if (WorkOrderDataGrid.SelectedCells.Count == 0)
            {
                VXMessageBox.Show(Translation.Txt(CLASS_NAME, "LucityWorkOrderPleaseSelect", "Please select work order"));
                return false;
            }

            // Copies every selected row. The project name comes from the first element of
            // SelectedItems.
            _config.SelectedWorkOrders = WorkOrderDataGrid.SelectedItems.Cast<LucityWorkOrder>().ToArray();
            _config.ProjectName = _config.SelectedWorkOrders[0].WorkOrderNumber;
            success?.Invoke();
            return true;
        }

        public void Load(DORVOLIOConfig config)
        {
            // The returned task is dropped; errors are handled inside LoadWorkOrdersAsync.
            LoadAsync(config);
        }

        public Task LoadAsync(DORVOLIOConfig config)
        {
            _config = (LucityConfig)config;
            _lucityService = _config.LucityService;
            // Starts on page 0 and reloads the count so the page range is set.
            return LoadWorkOrdersAsync(0, true);
        }

        public async Task LoadWorkOrdersAsync(int page, bool reloadCount = false)
        {
            // Cancels any earlier load. That load's finally block then sees a different token
            // source and leaves navigation alone.
            _loadCancellation?.Cancel();
            CancellationTokenSource cancellation = new CancellationTokenSource();
            _loadCancellation = cancellation;

            // Clears the grid, shows "." as the page number, and disables paging until this load
            // ends.
            WorkOrderDataGrid.ItemsSource = null;
            WorkOrdersPageCurrent.Text = ".";
            NavigationStackPanel.IsEnabled = false;
            _setVisibilityButtons(false, false, false, true);

            try
            {
                string workOrderFilter = _lucityService.Credentials.WorkOrderFilter;
                if (reloadCount)
                {
                    LucityOperationResult<int> countResult = await _lucityService
                        .GetWorkOrdersCountAsync(cancellation.Token, workOrderFilter)
                        .ConfigureAwait(true);

                    // A load canceled during the await stops here instead of overwriting newer
                    // results.
                    cancellation.Token.ThrowIfCancellationRequested();
                    if (!countResult.IsSuccess)
                    {
                        ShowLoadFailure(countResult.Error, countResult.ResponseCode);
                        return;
                    }

                    // Integer division gives the last page index. For example, 45 orders give
                    // (44)/20 = 2, pages 0 to 2, and "3" is shown. 20 orders give 19/20 = 0, a
                    // single page. 0 orders give -1/20 = 0 because C# truncates toward zero, and
                    // the page count is shown as "0".
                    _maxPage = Math.Max(0, (countResult.Data - 1) / _pageSize);
                    WorkOrdersCount.Text = countResult.Data.ToString();
                    WorkOrdersPageCount.Text = (countResult.Data == 0 ? 0 : _maxPage + 1).ToString();
                    // Paging controls appear only when there is more than one page.
                    NavigationStackPanel.Visibility = _maxPage > 0 ? Visibility.Visible : Visibility.Hidden;
                }

                // Skips page * 20 orders; for example, page 2 starts at offset 40.
                LucityOperationResult<List<LucityWorkOrder>> workOrdersResult = await _lucityService
                    .GetWorkOrdersAsync(page * _pageSize, _pageSize, "WorkOrderNumber", "DESC", cancellation.Token, workOrderFilter)
                    .ConfigureAwait(true);

                cancellation.Token.ThrowIfCancellationRequested();
                if (!workOrdersResult.IsSuccess)
                {
                    ShowLoadFailure(workOrdersResult.Error, workOrdersResult.ResponseCode);
                    return;
                }

                _currentPage = page;
                // A successful page load also marks the config as authenticated.
                _config.Authenticated = true;
                WorkOrderDataGrid.ItemsSource = workOrdersResult.Data;
                WorkOrdersPageCurrent.Text = workOrdersResult.Data != null && workOrdersResult.Data.Count > 0 ? (page + 1).ToString() : "0";
                // The second button flag is enabled only when the page returned at least one work
                // order.
                _setVisibilityButtons(false, workOrdersResult.Data != null && workOrdersResult.Data.Count > 0, false, true);
            }
            catch (OperationCanceledException) when (cancellation.IsCancellationRequested)
            {
                _logger.Warning("Loading Lucity work orders was canceled.");
            }
            catch (Exception ex)
            {
                _logger.Exception(ex, "Cannot load Lucity work orders.");
                if (!cancellation.IsCancellationRequested)
                {
                    ShowLoadFailure(null, null);
                }
            }
            finally
            {
                // Only the most recent load clears the field and re-enables paging; loads replaced
                // by a newer one leave both untouched.
                if (ReferenceEquals(_loadCancellation, cancellation))
                {
                    _loadCancellation = null;
                    NavigationStackPanel.IsEnabled = true;
                }

                cancellation.Dispose();
            }
        }

        private void ShowLoadFailure(LucityApiError? error, int? responseCode)
        {
            // Marks the config unauthenticated so Next refuses. The first button flag is turned on
            // and the page number is blanked.
            _config.Authenticated = false;
            WorkOrdersPageCurrent.Text = string.Empty;
            _setVisibilityButtons(true, false, false, true);
            VXMessageBox.Show(LucityConnectionMessages.GetFailureMessage(error, responseCode));
        }

        /// <summary>
        /// An async void handler; exceptions from the load are already caught inside
        /// LoadWorkOrdersAsync.
        /// </summary>
        private async void FirstPageBtn_Click(object sender, RoutedEventArgs e)
        {
            await LoadWorkOrdersAsync(0).ConfigureAwait(true);
        }

        private async void LastPageBtn_Click(object sender, RoutedEventArgs e)
        {
            // Uses _maxPage from the last count; paging does not refresh the count.
            await LoadWorkOrdersAsync(_maxPage).ConfigureAwait(true);
        }

        private async void PrevPageBtn_Click(object sender, RoutedEventArgs e)
        {
            // Stops at the first page; the next handler stops the same way at _maxPage.
            if (_currentPage == 0)
            {
                return;
            }

            await LoadWorkOrdersAsync(_currentPage - 1).ConfigureAwait(true);
        }

        private async void NextPageBtn_Click(object sender, RoutedEventArgs e)
        {
            if (_currentPage == _maxPage)
            {
                return;
            }

            await LoadWorkOrdersAsync(_currentPage + 1).ConfigureAwait(true);
        }
    }
}
