/*
 * Drives the project grid. It finds which data types the project holds, builds DataGrid columns
 * and rows for the chosen tab, and loads a row's inspections in the background. Row and inspection
 * choices are broadcast as ProjectItemDTO messages on the shared Prism event aggregator. The
 * constructor first reads the data flags, which decide the starting tab and whether a
 * CleverScanService exists, and then fills the first grid. On the Nodes tab, the CleverScan
 * service supplies each row's check mark and launches the external viewer.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Annotations;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.GridBaseModule.Models;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.ProjectModule.Models;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Infrastracture;
using static TORLATIX.ValvaRia.VX.LightViewer.Desktop.Infrastracture.Event;
using Prism.Commands;
using Prism.Events;
using NLog;

namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.ProjectModule.ViewModels
{
    public class ProjectViewModel : INotifyPropertyChanged
    {
        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

        private readonly IProjectService m_dataService;
        /// <summary>
        /// Index of the shown tab, compared against ProjectDataInfos values and copied into every
        /// published ProjectItemDTO.
        /// </summary>
        private int m_currentTab;

        /// <summary>
        /// Replaced by PrepareTemplateInfo before DataForSelectedTabPrepared is raised, so handlers
        /// of that event see the new tab's columns.
        /// </summary>
        public List<DataGridTextColumn> Template { get; set; }

        /// <summary>
        /// Event fired when data for currently selected tab is prepared.
        /// </summary>
        public event EventHandler DataForSelectedTabPrepared;

        /// <summary>
        /// Event fired when data for currently selected tab is changed.
        /// </summary>
        public event EventHandler DataForSelectedTabChanged;

        private ReadOnlyCollection<ProjectItemRow> m_RowItems { get; set; }
        public ReadOnlyCollection<ProjectItemRow> RowItems
        {
            get
            {
                return m_RowItems;
            }
            set
            {
                if (m_RowItems == value)
                {
                    return;
                }
                m_RowItems = value;
                OnPropertyChanged();
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;

        private InspectionModel m_selectedInspection { get; set; }
        public InspectionModel SelectedInspection
        {
            get
            {
                return m_selectedInspection;
            }
            set
            {
                if (m_selectedInspection == value)
                {
                    return;
                }
                m_selectedInspection = value;
                OnPropertyChanged();

                // The message goes out before the CleverScan cell update, and also when the new
                // value is null, in which case a null DTO is published.
                FireEventAggregatorForInspection(value);

                // Only update CleverScan results when selection actually changes
                if (m_currentTab == (int)ProjectDataInfos.Nodes && HasCleverScanData && value != null)
                {
                    // Passes the content document id because UpdateCleverScanDataGridCell looks
                    // for the grid row whose Id equals it.
                    UpdateCleverScanDataGridCell(value.ContentDocumentId, value.Id);
                }
            }
        }

        public CollectionView m_inspections { get; set; }
        public CollectionView Inspections
        {
            get
            {
                return m_inspections;
            }
            set
            {
                if (m_inspections == value)
                {
                    return;
                }
                m_inspections = value;
                OnPropertyChanged();
                // HasAnyInspections is derived from this collection, so its change is raised here
                // as well.
                OnPropertyChanged(nameof(HasAnyInspections));
            }
        }

        /// <summary>
        /// True whenever Inspections collection has at lease one instance.
        /// </summary>
        public bool HasAnyInspections => Inspections?.Count > 0;

        private int m_selectedDataType { get; set; }
        public int SelectedDataType
        {
            get { return m_selectedDataType; }
            set
            {
                if (m_selectedDataType == value)
                {
                    return;
                }
                m_selectedDataType = value;
                OnPropertyChanged();
            }
        }


        private readonly IEventAggregator eventAggregator;

        public ICommand ChangeProjectDataType { get; private set; }

        /// <summary>
        /// Switches the grid to another tab; a null command parameter is ignored.
        /// </summary>
        private void OnChangeProjectDataType(int? tab)
        {
            if (!tab.HasValue)
                return;

            m_currentTab = tab.Value;

            var templateColumns = PrepareTemplateInfo(tab.Value);
            // Raised after Template is rebuilt but before the rows are fetched.
            DataForSelectedTabPrepared?.Invoke(this, EventArgs.Empty);
            var projectItems = m_dataService.GetDataForView(tab.Value, templateColumns);

            if (m_currentTab == (int)ProjectDataInfos.Nodes)
            {
                // The CleverScan dictionary is filled before RowItems is set, so the
                // OBJ_CleverScan cells already carry their mark when the grid gets the rows.
                if (HasCleverScanData && m_cleverScanService != null)
                {
                    m_cleverScanService.FillCleverScanInspectionsDictionary(projectItems, m_dataService);
                }
            }

            RowItems = new ReadOnlyCollection<ProjectItemRow>(projectItems);

            // Ids of "0" tell subscribers that no inspection is selected after the tab change.
            var dto = new ProjectItemDTO
            {
                InspectionId = "0",
                ContentDocumentId = "0",
                SelectedTab = m_currentTab
            };

            eventAggregator.GetEvent<PubSubEvent<ProjectItemDTO>>().Publish(dto);
        }

        public bool HasSectionData { get; set; }
        public bool HasLateralData { get; set; }
        public bool HasNodeData { get; set; }
        public bool HasCleverScanData { get; set; }

        #region Loading State

        private bool _isLoading;
        public bool IsLoading
        {
            get => _isLoading;
            set
            {
                if (_isLoading != value)
                {
                    _isLoading = value;
                    OnPropertyChanged();
                }
            }
        }

        private string _loadingMessage;
        public string LoadingMessage
        {
            get => _loadingMessage;
            set
            {
                if (_loadingMessage != value)
                {
                    _loadingMessage = value;
                    OnPropertyChanged();
                }
            }
        }

        private static readonly TimeSpan _loadingTimeout = TimeSpan.FromSeconds(30);
        /// <summary>
        /// Each load creates a fresh source that cancels itself after _loadingTimeout; the finally
        /// block disposes and clears it.
        /// </summary>
        private CancellationTokenSource _cts;

        #endregion

        public ProjectViewModel(IProjectService dataService)
        {
            if (dataService == null)
            {
                // A null service is rejected with ArgumentException rather than
                // ArgumentNullException.
                throw new ArgumentException("dataService");
            }
            eventAggregator = Event.EventInstance.EventAggregator;
            m_dataService = dataService;
            ChangeProjectDataType = new DelegateCommand<int?>(OnChangeProjectDataType);
            // Must run before InitDataToDisplay, which reads the Has...Data flags and the
            // CleverScan service that this call sets up.
            PrepareEachDataTypeCount();
            InitDataToDisplay();
        }

        public async Task FillInspectionsAsync(ProjectItemRow projectItem)
        {
            // Prevent multiple concurrent loads
            if (IsLoading)
            {
                _logger.Debug("Loading already in progress - ignoring duplicate call");
                return;
            }

            // Show loading indicator
            await Application.Current.Dispatcher.InvokeAsync(() =>
            {
                IsLoading = true;
                LoadingMessage = "Loading inspection data...";
            }, DispatcherPriority.Send);

            // Force immediate UI render
            await Task.Yield();
            // Awaiting an empty call at Render priority lets queued layout and render work run
            // first, so the indicator is drawn before the data load begins.
            await Application.Current.Dispatcher.InvokeAsync(() => { }, DispatcherPriority.Render);

            // Create cancellation token with timeout
            _cts?.Dispose();
            _cts = new CancellationTokenSource();
            _cts.CancelAfter(_loadingTimeout);
            Stopwatch stopwatch = Stopwatch.StartNew();

            try
            {
                // The data service call runs on a thread-pool thread. The token is checked only as
                // the task starts, so a call already in progress runs to completion even past the
                // timeout.
                await Task.Run(() =>
                {
                    _cts.Token.ThrowIfCancellationRequested();

                    // Parse ID with error handling
                    if (projectItem.Inspections == null)
                    {
                        // An unparsable Id leaves Inspections null, and the dispatcher step below
                        // then treats the item as having no inspections.
                        if (!int.TryParse(projectItem.Id, out int projectItemId))
                        {
                            _logger.Warn($"Cannot parse projectItem.Id: '{projectItem.Id}' to int");
                            return; // Exit gracefully
                        }
                        projectItem.Inspections = m_dataService.GetInspectionsForProjectItem(projectItemId);
                    }
                }, _cts.Token);

                await Application.Current.Dispatcher.InvokeAsync(() =>
                {
                    LoadingMessage = "Loading video and media...";
                }, DispatcherPriority.Send);

                // A timeout reached during the data call is caught here. Returning still runs the
                // finally block, which clears the loading state, but Inspections stays unchanged.
                if (_cts.Token.IsCancellationRequested)
                    return;

                // Publish event to load video/media
                await Application.Current.Dispatcher.InvokeAsync(() =>
                {
                    // A null inspection list, as left by an unparsable Id, becomes a null view,
                    // for which HasAnyInspections is false.
                    Inspections = projectItem.Inspections != null ? new CollectionView(projectItem.Inspections) : null;

                    if (HasAnyInspections)
                    {
                        var firstInspection = (InspectionModel)Inspections.GetItemAt(0);

                        var dto = new ProjectItemDTO
                        {
                            ContentDocumentId = firstInspection.ContentDocumentId.ToString(),
                            InspectionId = firstInspection.Id,
                            SelectedTab = m_currentTab
                        };

                        // This DTO is published directly. Setting SelectedInspection next
                        // publishes another one through FireEventAggregatorForInspection if the
                        // selection changed.
                        eventAggregator.GetEvent<PubSubEvent<ProjectItemDTO>>().Publish(dto);
                        SelectedInspection = firstInspection;
                    }
                    else
                    {
                        SelectedInspection = null;
                        {
                            // Subscribers are told which row Id has no inspections.
                            var args = new MissingInspectionEventArgs { ItemId = projectItem.Id };
                            eventAggregator.GetEvent<PubSubEvent<MissingInspectionEventArgs>>().Publish(args);
                        }
                    }
                });

                stopwatch.Stop();
                _logger.Info($"Loading completed in {stopwatch.ElapsedMilliseconds}ms");
            }
            catch (OperationCanceledException)
            {
                stopwatch.Stop();
                // Timeouts and other cancellations both arrive here and are told apart only by
                // elapsed time, so any cancellation at 30 seconds or later is reported as a
                // timeout.
                if (stopwatch.Elapsed >= _loadingTimeout)
                {
                    _logger.Warn($"Loading timed out after {_loadingTimeout.TotalSeconds}s");
                    await Application.Current.Dispatcher.InvokeAsync(() =>
                    {
                        LoadingMessage = "Loading timeout";
                        MessageBox.Show(
                            $"Loading inspection data timed out after {_loadingTimeout.TotalSeconds} seconds.\nPlease try again.",
                            "Loading Timeout",
                            MessageBoxButton.OK,
                            MessageBoxImage.Warning);
                    }, DispatcherPriority.Send);
                }
                else
                {
                    _logger.Info("Loading cancelled");
                    await Application.Current.Dispatcher.InvokeAsync(() =>
                    {
                        LoadingMessage = "Cancelled";
                    }, DispatcherPriority.Send);
                }
            }
            catch (Exception ex)
            {
                stopwatch.Stop();
                // Errors from the data service or the dispatcher work land here and are shown in a
                // message box on the UI thread.
                _logger.Error(ex, $"Error loading inspections: {ex.Message}");

                await Application.Current.Dispatcher.InvokeAsync(() =>
                {
                    LoadingMessage = "Error loading data";
                    MessageBox.Show(
                        $"Failed to load inspection data:\n{ex.Message}",
                        "Loading Error",
                        MessageBoxButton.OK,
                        MessageBoxImage.Error);
                }, DispatcherPriority.Send);
            }
            finally
            {
                // Hide loading indicator
                await Application.Current.Dispatcher.InvokeAsync(() =>
                {
                    IsLoading = false;
                    LoadingMessage = "";
                }, DispatcherPriority.Send);

                // Together with the dispose before each load, this keeps no token source alive
                // after its load ends.
                _cts?.Dispose();
                _cts = null;
            }
        }

        private List<GridColumnInfo> PrepareTemplateInfo(int currentTab)
        {
            var templateColumns = m_dataService.GetTemplateColumnInfoForView(currentTab).ToList();
            // Capacity is one more than the data columns, leaving room for the row number column
            // that CreateRowNumberColumn appends.
            Template = new List<DataGridTextColumn>(templateColumns.Count + 1);

            foreach (var col in templateColumns)
            {
                // Dots in the bound column name become dashes in the binding path, e.g. "OBJ.Name"
                // binds to "OBJ-Name". GridDataConverter receives the column info as its
                // parameter.
                var column = new DataGridTextColumn
                {
                    Header = col.Caption,
                    Binding = new Binding(col.BoundColumn.Replace('.', '-'))
                    {
                        Converter = new GridDataConverter(),
                        ConverterParameter = col
                    },
                    Visibility = col.Visible ? Visibility.Visible : Visibility.Collapsed
                };
                // Check-mark and flow-direction columns use the DataGridCellCentered style
                // resource; FindResource throws if that key is not defined.
                if (col.BoundColumn.Equals("OBJ_CleverScan") || col.BoundColumn.Equals("OBJ_FlowDir"))
                {
                    column.CellStyle = (Style)Application.Current.FindResource("DataGridCellCentered"); ;
                }

                Template.Add(column);
            }

            return templateColumns;
        }

        private void CreateRowNumberColumn()
        {
            // The row number binds to the containing DataGridRow, and RowToIndexConverter turns
            // that row into its number.
            var columnBinding = new DataGridTextColumn
            {
                Header = "#",
                Binding = new System.Windows.Data.Binding()
                {
                    RelativeSource = new RelativeSource(
                        RelativeSourceMode.FindAncestor,
                        typeof(DataGridRow),
                        1),
                    Converter = new Extensions.RowToIndexConverter()
                }
            };

            Template.Add(columnBinding);
        }

        private void InitDataToDisplay()
        {
            // Columns are first prepared for tab 0. The Sections branch uses them as they are, and
            // the other branches rebuild them for their own tab.
            var templateColumns = PrepareTemplateInfo(0);
            var projectItems = new List<ProjectItemRow>(0);

            // Same order as PrepareEachDataTypeCount: sections, then lateral, then nodes. With no
            // data, the grid starts empty.
            if (HasSectionData)
            {
                projectItems = m_dataService.GetDataForView((int)ProjectDataInfos.Sections, templateColumns);
            }
            else if (HasLateralData)
            {
                templateColumns = PrepareTemplateInfo((int)ProjectDataInfos.Lateral);
                projectItems = m_dataService.GetDataForView((int)ProjectDataInfos.Lateral, templateColumns);
            }
            else if (projectItems.Count == 0 && HasNodeData)
            {
                templateColumns = PrepareTemplateInfo((int)ProjectDataInfos.Nodes);
                projectItems = m_dataService.GetDataForView((int)ProjectDataInfos.Nodes, templateColumns);
                // m_cleverScanService exists only when the project has CleverScan data; otherwise
                // the call is skipped.
                m_cleverScanService?.FillCleverScanInspectionsDictionary(projectItems, m_dataService);
            }

            RowItems = new ReadOnlyCollection<ProjectItemRow>(projectItems);
        }

        private void PrepareEachDataTypeCount()
        {
            // The result is read by position as sections, lateral, nodes and CleverScan, so it
            // must hold at least four flags.
            var tableDataExists = m_dataService.CheckIfDataExists();
            HasSectionData = tableDataExists[0];
            HasLateralData = tableDataExists[1];
            HasNodeData = tableDataExists[2];
            HasCleverScanData = tableDataExists[3];

            if (HasCleverScanData)
            {
                // This is the only place the service is created, so every CleverScan path in this
                // class checks it for null.
                m_cleverScanService = new CleverScanService();
            }

            SelectedDataType = HasSectionData ? (int)ProjectDataInfos.Sections
                : HasLateralData ? (int)ProjectDataInfos.Lateral
                : HasNodeData ? (int)ProjectDataInfos.Nodes
                : 0;

            // Keeps the tab index in step with the selected data type from the start, before any
            // tab command arrives.
            m_currentTab = SelectedDataType;
        }

        private void FireEventAggregatorForInspection(InspectionModel inspModel)
        {
            // A null selection publishes a null DTO, so subscribers must accept null. ToString on
            // a null ContentDocumentId would throw.
            ProjectItemDTO dto = inspModel != null
                ? new ProjectItemDTO
                {
                    ContentDocumentId = inspModel.ContentDocumentId.ToString(),
                    InspectionId = inspModel.Id,
                    SelectedTab = m_currentTab
                }
                : null;

            eventAggregator.GetEvent<PubSubEvent<ProjectItemDTO>>().Publish(dto);
        }

        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Refreshes the CleverScan mark of the row matching the content document id. With no
        /// service or no matching row, nothing changes.
        /// </summary>
        private void UpdateCleverScanDataGridCell(string contentDocumentId, string inspectionId)
        {
            if (m_cleverScanService == null)
            {
                return;
            }
            var item = RowItems?.FirstOrDefault(f => f.Id.Equals(contentDocumentId));
            if (item == null)
            {
                return;
            }
            // Sets a check mark when the inspection has a CleverScan file, otherwise an empty
            // cell; DataForSelectedTabChanged then tells listeners that the row data changed.
            item.Dict["OBJ_CleverScan"] = m_cleverScanService.CleverScanDataExistsForInspection(inspectionId) ? "√" : "";
            DataForSelectedTabChanged?.Invoke(this, EventArgs.Empty);
        }

        public void RunCleverScan()
        {
            if (m_cleverScanService == null)
            {
                return;
            }
            // Does nothing when the project has no CleverScan data. The launch also needs the
            // dictionary filled and the selected inspection's id present in it.
            m_cleverScanService.ShowCleverScanDataForCurrentInspection(SelectedInspection);
        }

        private CleverScanService m_cleverScanService;
    }
}
