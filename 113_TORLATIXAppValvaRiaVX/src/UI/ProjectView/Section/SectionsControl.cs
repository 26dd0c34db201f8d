/*
 * Shows the sections, or the laterals when the constructor flag is set, in a paged grid, with a
 * combo of the selected section's inspections below it. The Model setter subscribes to the model's
 * events and calls PrepareGrid, which binds both controls and starts loading the current page.
 * When the sections list resets, OnSectionsListChanged selects a row and calls RunDataLoadingTask.
 * That task loads inspection and document counts, node data and grouping data on a worker thread,
 * and UpdateGridWithLoadedData applies them on the UI thread. Grid selection changes pass through
 * a 200 ms timer before the section id reaches the model. Page changes disable the UI and cache
 * multi-selections first, then restore both once the new page has loaded.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using TORLATIX.App.ValvaRia.VX.Helpers;
using TORLATIX.App.ValvaRia.VX.LOGIC;
using TORLATIX.App.ValvaRia.VX.LOGIC.CopyObject;
using TORLATIX.App.ValvaRia.VX.LOGIC.Filter;
using TORLATIX.App.ValvaRia.VX.LOGIC.GridCaching;
using TORLATIX.App.ValvaRia.VX.LOGIC.GroupBy;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model.Interfaces;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.SharedFeatures;
using TORLATIX.App.ValvaRia.VX.UI.StaticEvents;
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.Core.UI.Infrastructure;
using TORLATIX.Net.Enums;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.EFModelCreation;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.Data.ValueTypes;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Permissions;
using TORLATIX.ValvaRia.Database.Filter;
using TORLATIX.ValvaRia.LOGIC;
using TORLATIX.ValvaRia.LOGIC.InspectionOperations;
using TORLATIX.ValvaRia.SplashScreen;
using TORLATIX.ValvaRia.Template;
using TORLATIX.ValvaRia.UI;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using ValvaRia.UIExtensions;
using static TORLATIX.Core.Translation;
using static TORLATIX.ValvaRia.SplashScreen.LoadingBoxGateway;
using static TORLATIX.ValvaRia.WCProject;
using Timer = System.Windows.Forms.Timer;
using ValvaRiaApplication = TORLATIX.ValvaRia.ValvaRiaCommon.Application;

namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.Section
{
    /// <summary>
    /// Grid control for one object type, fixed by IsLateral, that also implements IGridLayout
    /// through GridName and Grid. The Model must be assigned before any method that reads _model
    /// runs.
    /// </summary>
    public class SectionsControl : SectionListDesignerControl, IGridLayout
    {
        /// <summary>
        /// Context key passed to Txt for every caption added in InitializeCommands.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.GridContainer";

        /// <summary>
        /// Set together with the next field by OnInspectionStartDateAndTimeUpdated.
        /// OnInspectionRowSelected reads both and clears them when the combo loses its selection.
        /// </summary>
        private bool _inspectionStartDateAndTimeWereUpdated;
        private Guid _inspectionIdWithUpdatedStartDateAndTime = Guid.Empty;

        /// <summary>
        /// The observation entry dialog that is open at the moment. It is kept so that
        /// DetachEventHandlers can remove the start date/time handler from it.
        /// </summary>
        private ObservationEntryDialog _observationEntryDialog;

        private ISectionObjectModel _model;
        /// <summary>
        /// Action panel codes that DisableUiElementsOnRecording and EnableUiElementsOnRecording
        /// switch off and on together.
        /// </summary>
        private readonly List<string> UiRecordingActionCodes = new List<string>() { "ACTION_ADD", "ACTION_DEL", "ACTION_COPY", "ACTION_PASTE", "ACTION_MULTIPLE", "ACTION_FILTER", "ACTION_EXPORT", "ACTION_SAVE_LAYOUT", "ACTION_CLEAR_LAYOUT", "ACTION_SAVE", "ACTION_CANCEL", "TRANSFER_DATA" };

        /// <summary>
        /// Set by PrepareGrid. Both list-change handlers ignore events until it is true, and
        /// OnVisibleChanged calls PrepareGrid only while it is false.
        /// </summary>
        private bool _gridPrepared;
        /// <summary>
        /// True only while UpdateFilterInfo is changing column filters, so OnAfterRowFilterChanged
        /// ignores the filter events those changes raise.
        /// </summary>
        private bool _updatingFilterInfo;
        public bool RefreshEnabled { get; internal set; } = true;

        /// <summary>
        /// Debounce timer for grid selection. Its Tick runs OnDelayedSelectChange _delay
        /// milliseconds after the last AfterSelectChange.
        /// </summary>
        private Timer _selectionDelayTimer;
        private int _delay = 200;

        /// <summary>
        /// Remembers rows selected in multiple-action mode for each page, so a selection survives a
        /// page change. It is built from the paging control and the grid.
        /// </summary>
        private MultiSelectionGridCache<SectionRowModel> _multiSelectionGridCache;

        private System.ComponentModel.IContainer components;
        private UltraCombo inspectionsCombo;
        private PagingControl pages;

        /// <summary>
        /// Write-only. Assigning it subscribes seven model events and then prepares the grid.
        /// </summary>
        internal ISectionObjectModel Model
        {
            set
            {
                _model = value;
                _model.GridListFontChanged += OnGridListFontChanged;
                _model.Sections.ListChanged += OnSectionsListChanged;
                _model.Inspections.ListChanged += OnInspectionsListChanged;
                _model.BaseObjectChanged += OnSectionChanged;
                _model.InspectionChanged += OnInspectionChanged;
                _model.PageCountChanged += OnPageCountChanged;
                _model.SettingsSaved += OnSettingsSaved;

                // Runs after the subscriptions so that the list and page-count events raised by
                // the first load reach this control's handlers.
                PrepareGrid();
            }
        }

        #region IGridLayoutResettable Members

        /// <summary>
        /// Name under which IGridLayout stores this grid's layout.
        /// </summary>
        public string GridName => "GridSections";

        public UltraGrid Grid => this.objectList.Grid;

        #endregion IGridLayoutResettable Members

        public bool IsLateral { get; }

        /// <summary>
        /// Order matters. InitializeComponent creates the combo and the paging control that later
        /// steps use. IsLateral must be set before InitializeCommands, which adds the
        /// go-to-main-line action only for laterals. AttachEventHandlers comes last because it
        /// subscribes to the timer created by InitializeDelayTimer.
        /// </summary>
        public SectionsControl(bool laterals)
        {
            this.IsLateral = laterals;

            InitializeComponent();
            InitializeCommands();
            InitializeDelayTimer();
            InitializeMultipleSelectionCache();
            InitializePagingControl();
            InitializeInspectionsCombo();

            AttachEventHandlers();
        }

        public SectionRowModel SelectedSection
        {
            get
            {
                // Null when no row is selected, which is why the click handlers check this
                // property first.
                return this.Grid.GetSelected<SectionRowModel>();
            }
        }

        public MultiSelectionGridCache<SectionRowModel> MultiSelectionGridCache => _multiSelectionGridCache;

        /// <summary>
        /// The id goes to the model only when the base class actually selected a row, so the model
        /// never points at a section missing from the grid.
        /// </summary>
        public override bool TrySelectRowWithId(Guid sectionId)
        {
            var selected = base.TrySelectRowWithId(sectionId);
            if (selected)
            {
                _model.SectionId = sectionId;
            }

            return selected;
        }

        /// <summary>
        /// Starts again on page 1 and reloads sections, page count and inspections. Revalidation is
        /// requested only when the validator module is licensed.
        /// </summary>
        public override void ResetControl()
        {
            if (ValvaRiaApplication.Environment.CurrentLicense.CheckModule(Modules.WCValidator).Value == LicResult.Valid)
            {
                ValidationHelper.MarkToRevalidateAll();
            }

            // The page is set back to 1 before the load, so the paging control and the loaded data
            // name the same page.
            pages.CurrentPage = 1;

            // The continuation runs on the UI thread, because spreading EndProcessing touches UI
            // state.
            _model.GetSectionsAsync(1)
                .ContinueWith(ancestor =>
                {
                    Messaging.SpreadMessage(this, Messages.EndProcessing);
                }, TaskScheduler.FromCurrentSynchronizationContext());

            _model.UpdatePageCount();
            _model.GetInspections();
        }

        /// <summary>
        /// In multiple-action mode, returns the ids cached as selected on the current page.
        /// Otherwise it returns every section id on the current page, not only the selected row.
        /// With 50 rows on the page and one row selected, that is all 50 ids.
        /// </summary>
        public IEnumerable<Guid> GetSelectedSectionIds()
        {
            if (Grid.IsMultipleActionMode())
            {
                return _multiSelectionGridCache.GetSelectedItems().Select(t => t.Id);
            }

            return _model.Sections.Select(rowModel => rowModel.Id);
        }

        /// <summary>
        /// Same as GetSelectedSectionIds, except that in multiple-action mode it returns the cached
        /// selections of every page. Outside that mode it still covers only the loaded page.
        /// </summary>
        public IEnumerable<Guid> GetSelectedSectionIdsFromAllPages()
        {
            if (Grid.IsMultipleActionMode())
            {
                return _multiSelectionGridCache.GetSelectedItemsFromAllPages().Select(t => t.Id);
            }

            return _model.Sections.Select(rowModel => rowModel.Id);
        }

        /// <summary>
        /// Returns a completed task when the page is already shown, so no reload happens. Otherwise
        /// it moves the paging control first and then loads that page.
        /// </summary>
        public Task GoToPage(int pageNumber)
        {
            if (this.pages.CurrentPage == pageNumber)
            {
                return Task.CompletedTask;
            }

            this.pages.CurrentPage = pageNumber;

            return _model.GetSectionsAsync(pageNumber);
        }

        public int GetCurrentPageNumber()
        {
            return this.pages.CurrentPage;
        }

        /// <summary>
        /// Undoes DisableUiElementsOnRecording by enabling the combo, the grid and each action in
        /// UiRecordingActionCodes.
        /// </summary>
        public void EnableUiElementsOnRecording()
        {
            this.inspectionsCombo.Enabled = true;
            this.objectList.Grid.Enabled = true;

            UiRecordingActionCodes.ForEach((actionCode) =>
            {
                this.objectList.ActionPanel.Enable(actionCode);
            });
        }

        /// <summary>
        /// Locks the combo, the grid and each recording-related action while recording is running.
        /// </summary>
        public void DisableUiElementsOnRecording()
        {
            this.inspectionsCombo.Enabled = false;
            this.objectList.Grid.Enabled = false;

            UiRecordingActionCodes.ForEach((actionCode) =>
            {
                this.objectList.ActionPanel.Disable(actionCode);
            });
        }

        public void EditCurrentSection()
        {
            this.OnEditClick();
        }

        /// <summary>
        /// Runs on the calling thread. It shows the loading box, fills one CustomGroupByData from
        /// every grouping strategy for the sections on the current page, and writes it into each
        /// filtered-in data row. The final Close pairs with the Show call.
        /// </summary>
        protected override void LoadExternalGroupingData()
        {
            var groupingStrategies = _customGroupBy.GetDataLoadingStrategies(_model.BaseObjectType);
            var groupByData = new CustomGroupByData();

            LoadingBoxGateway.Show(Super.TheMainForm);

            CurrentProject.UserDatabase.ExecuteAction(context =>
            {
                // Ids are collected into a list once and then shared by every strategy inside the
                // same database action.
                var sectionsIds = _model.Sections.Select(rowModel => rowModel.Id).ToList();

                groupingStrategies.ForEach((groupingStrategy) =>
                {
                    groupingStrategy.LoadRehabGroupingData(sectionsIds, _model.Sections, context, groupByData);
                    groupingStrategy.LoadData(sectionsIds, context, groupByData, IsLateral);
                });
            });

            // Row models are prepared before the grouping values are written into the rows.
            PrepareRehabRowModels();

            foreach (var row in this.Grid.Rows.GetFilteredInNonGroupByRows())
            {
                SetRowCustomGroupByData(groupByData, row);
            }

            Close();
        }

        /// <summary>
        /// When the model has a section id, returns that row or null. It does not fall back to the
        /// first row in that case. Only when the id is empty does it return the first filtered-in
        /// non-group-by row.
        /// </summary>
        protected override UltraGridRow TryGetCurrentRowOrFirst()
        {
            if (_model.SectionId != Guid.Empty)
            {
                return this.Grid.Rows.GetFilteredInNonGroupByRows().FirstOrDefault(gridRow => (gridRow.ListObject as SectionRowModel)?.Id == _model.SectionId);
            }

            if (this.Grid.Rows.Count > 0)
            {
                return this.Grid.Rows.GetFilteredInNonGroupByRows().FirstOrDefault();
            }

            return null;
        }

        /// <summary>
        /// The drop-down is as wide as the whole control. OnBeforeInspectionsDropDown sets the
        /// width again before each drop-down so that resizes are followed.
        /// </summary>
        private void InitializeInspectionsCombo()
        {
            this.inspectionsCombo.ReadOnly = false;
            this.inspectionsCombo.DropDownWidth = this.Width;
            this.inspectionsCombo.DisplayLayout.AutoFitStyle = AutoFitStyle.ResizeAllColumns;
            this.inspectionsCombo.EditAreaDisplayStyle = Infragistics.Win.UltraWinGrid.EditAreaDisplayStyle.DisplayText;
        }

        /// <summary>
        /// Binds and styles the sections grid and the inspections combo, then starts loading the
        /// current page. _gridPrepared becomes true as soon as the load has started, not when it
        /// finishes. OnGridPrepared runs on the UI thread after the load completes.
        /// </summary>
        private void PrepareGrid()
        {
            SetSectionsGrid();

            GridAccessibilityExtensions.SetupGridAccessibility(Grid);

            this.Grid.SetFlowDirValueList();

            SetInspectionsCombo();

            _model.GetSectionsAsync(pages.CurrentPage).
              ContinueWith(ancestor =>
              {
                  Messaging.SpreadMessage(this, Messages.EndProcessing);

                  OnGridPrepared();
              }, TaskScheduler.FromCurrentSynchronizationContext());

            _gridPrepared = true;

            ToggleDragAndDrop();
        }

        /// <summary>
        /// Counts the non-deleted sections of this control's type in the database. Drag and drop is
        /// switched on only when they all fit on one page, since DoRowDragDrop renumbers only rows
        /// of the loaded page. With PageSize 100, 80 sections enable it and 150 do not. Nothing
        /// here ever disables it.
        /// </summary>
        private void ToggleDragAndDrop()
        {
            CurrentProject.UserDatabase.ExecuteAction(context =>
            {
                string type = IsLateral ? "LAT" : "SEC";
                if (context.SECTION.Where(sec => sec.OBJ_Deleted == null && sec.OBJ_Type == type).Count() <= _model.PageSize) // COUNT QUERY
                {
                    EnableDragDrop();
                }
            });
        }

        /// <summary>
        /// Binds the combo to the model's inspections. A hidden column is added and used as the
        /// display member; OnInitializeInspectionRow fills it with job, date and time text, and the
        /// edit area shows that combined text.
        /// </summary>
        private void SetInspectionsCombo()
        {
            this.inspectionsCombo.DataSource = _model.Inspections;
            var hiddenColumn = this.inspectionsCombo.DisplayLayout.Bands[0].Columns.Add("InspectionsComboHiddenColumn");
            hiddenColumn.Hidden = true;
            this.inspectionsCombo.DisplayMember = hiddenColumn.Key;

            this.inspectionsCombo.UpdateUltraComboLayout(_model.GridListFont, Color.LightSteelBlue);

            var config = new GridConfig()
            {
                Columns = _model.Inspections.Columns,
                ApplicationConfig = TORLATIXCommon.Application.Configuration,
                UserPermissions = TORLATIXCommon.Application.CurrentUser.UserLevel,
                HeaderColor = Color.LightSteelBlue,
                ShowRowNumbersInsteadOfSortOrder = UISettings.Current.GeneralSettings_GridShowRowNumbers,
            };

            this.inspectionsCombo.UpdateColumns(config);
            this.inspectionsCombo.SetSelectedRecordStyle(UISettings.Current.GeneralColors_SelectedRecord);
        }

        /// <summary>
        /// Binds the grid to the current page's sections and adds the inspection and document count
        /// columns that UpdateGridWithLoadedData fills in later. Header colour depends on whether
        /// laterals or sections are shown.
        /// </summary>
        private void SetSectionsGrid()
        {
            var headerColor = IsLateral ? UISettings.Current.GeneralColors_Laterals : UISettings.Current.GeneralColors_Sections;

            this.Grid.DataSource = _model.Sections;
            this.Grid.AppendInspectionCountColumn(backColor: headerColor);
            this.Grid.AppendDocumentCountColumn(backColor: headerColor);

            this.Grid.UpdateGridLayout(_model.GridListFont, Color.LightSteelBlue);

            var config = new GridConfig()
            {
                Columns = _model.Sections.Columns,
                ApplicationConfig = TORLATIXCommon.Application.Configuration,
                UserPermissions = TORLATIXCommon.Application.CurrentUser.UserLevel,
                HeaderColor = IsLateral ? UISettings.Current.GeneralColors_Laterals : UISettings.Current.GeneralColors_Sections,
                ShowRowNumbersInsteadOfSortOrder = UISettings.Current.GeneralSettings_GridShowRowNumbers,
            };

            this.Grid.UpdateColumns(config);

            this.Grid.SetSelectedRecordStyle(UISettings.Current.GeneralColors_SelectedRecord);

            // Kept in a field so that OnPageChanged can shift the row numbers by the page offset.
            this._rowIndexHandler = new RowNumberCreationFilter();
            this.Grid.CreationFilter = this._rowIndexHandler;

            // With AppearancesOnly, filtered-out rows stay in the grid and only look different.
            // That is why the code walks GetFilteredInNonGroupByRows instead of Rows.
            this.Grid.DisplayLayout.Override.RowFilterAction = RowFilterAction.AppearancesOnly;
        }

        /// <summary>
        /// Before a page change, background validation is paused, the grid, combo and action panel
        /// are disabled, and the selections on the page being left are cached. OnPageChanged undoes
        /// this once the new page has loaded. Validation restarts in RunDataLoadingTask's
        /// continuation.
        /// </summary>
        private void InitializePagingControl()
        {
            pages.CurrentPage = 1;
            pages.BeforePageChange += ((sender, e) =>
            {
                ValidationHelper.PauseBackgroundValidation();
                Grid.Enabled = false;
                inspectionsCombo.Enabled = false;
                objectList.ActionPanel.Enabled = false;

                _multiSelectionGridCache.CacheCurrentPageSelections();
            });
            pages.OnPageChanged = OnPageChanged;
        }

        private void OnPageChanged()
        {
            // Row numbers continue from earlier pages. With PageSize 50 on page 3, the offset is
            // 50 × 2 = 100.
            this._rowIndexHandler.Offset = this._model.PageSize * (pages.CurrentPage - 1);
            _model.GetSectionsAsync(pages.CurrentPage).
                ContinueWith(ancestor =>
                {
                    Grid.Enabled = true;
                    inspectionsCombo.Enabled = true;
                    objectList.ActionPanel.Enabled = true;

                    // The new page's rows exist by now, so cached selections for this page can be
                    // applied to them again.
                    _multiSelectionGridCache.RefreshSelections();

                    Close();
                    Messaging.SpreadMessage(this, Messages.EndProcessing);
                }, TaskScheduler.FromCurrentSynchronizationContext());
        }

        /// <summary>
        /// Token source of the most recent data load. RunDataLoadingTask cancels it before starting
        /// the next one.
        /// </summary>
        private CancellationTokenSource _dataLoadingTokenSource;
        private RowNumberCreationFilter _rowIndexHandler;

        /// <summary>
        /// The filter-selected action is usable only while multiple-action mode is checked.
        /// Switching the mode either way drops every cached selection.
        /// </summary>
        protected override void OnMultipleActionClick()
        {
            base.OnMultipleActionClick();

            if (objectList.ActionPanel.Contains("ACTION_FILTER_SELECTED"))
            {
                objectList.ActionPanel["ACTION_FILTER_SELECTED"].Enabled = objectList.ActionPanel["ACTION_MULTIPLE"].Checked;
            }
            _multiSelectionGridCache.Clear();
        }

        /// <summary>
        /// Adds the inspection, transfer-data and filter-selected actions to the base actions. All
        /// of them share one ItemOptions instance for size, alignment and margin.
        /// </summary>
        protected override void InitializeCommands()
        {
            base.InitializeCommands();

            var options = new ItemOptions()
            {
                Align = Alignment.Center,
                Size = new Size(24, 24),
                AcceptFocus = false,
                Margin = new Padding(0, 0, 6, 0)
            };

            //revert
            var cmdRevert = ActionItem.CreateNewInspectionRevertItem(
                Txt(
                    CLASS_NAME,
                    "ContextMenuList_RevertInspection",
                    "Create new inspection from other side"),
                OnRevertInspectionClick);

            cmdRevert.Options = options;
            objectList.ActionPanel.Add(cmdRevert);

            //new
            var cmdNew = ActionItem.CreateNewInspectionItem(
                 Txt(
                     CLASS_NAME,
                     "contextMenuList_NewInspection",
                     "Create new inspection"),
                OnNewInspectionClick);

            cmdNew.Options = options;
            objectList.ActionPanel.Add(cmdNew);

            //copy data
            var cmdCopyData = ActionItem.TransferDataItem(
                 Txt(
                     CLASS_NAME,
                     "ContextMenuList_TransferData",
                     "Transfer data"),
                OnCopyDataClick);

            cmdCopyData.Options = options;
            objectList.ActionPanel.Add(cmdCopyData);

            //filter selected
            var cmdFilterSelected = ActionItem.CreateFilterSelectedItem(
                 Txt(
                     CLASS_NAME,
                     "ContextMenuList_FilterSelected",
                     "Filter selected"),
                () => OnFilterSelectedClick(GetSelectedSectionIdsFromAllPages().ToArray()));

            cmdFilterSelected.Options = options;
            objectList.ActionPanel.Add(cmdFilterSelected);

            if (IsLateral)
            {
                var caption = Txt(
                         CLASS_NAME,
                         "ButtonNavigation_GoToMainSection",
                         "Goto corresponding main section");
                // Its code, ACTION_GO_TO_MAIN_LINE, is the key UpdateGoToMainLineCmd uses to find
                // this item and toggle it.
                var cmdGoToMain = new ActionItem(
                    "ACTION_GO_TO_MAIN_LINE",
                    caption,
                    true,
                    true,
                    global::ValvaRia.SharedResources.Resources.ImageButtonNavigation16x16("correspondingMainSection"),
                    OnGoToMainLine);

                cmdGoToMain.Options = options;
                objectList.ActionPanel.Add(cmdGoToMain);
            }

            // Runs after every action item has been added.
            CheckLicenseAndPermissions();
        }

        /// <summary>
        /// Base handlers are attached first. The timer, grid, combo and filter handlers attached
        /// here are removed again in DetachEventHandlers.
        /// </summary>
        protected override void AttachEventHandlers()
        {
            base.AttachEventHandlers();

            _selectionDelayTimer.Tick += OnDelayedSelectChange;
            Grid.AfterSelectChange += OnAfterSelectChange;
            Grid.AfterSortChange += OnAfterSortChange;

            inspectionsCombo.RowSelected += OnInspectionRowSelected;
            inspectionsCombo.InitializeRow += OnInitializeInspectionRow;
            inspectionsCombo.BeforeDropDown += OnBeforeInspectionsDropDown;

            objectList.FilterInfoUpdated += OnFilterInfoUpdated;
            // Clearing the filter from the list clears the active tab's VX filter, broadcasts
            // VX_FILTER_CLEAR with that filter as sender, and resets the main video container.
            objectList.ClearFilterCallback = new System.Action(() =>
            {
                var filter = (VxFilter)VxFilterProvider.VxFilter;
                filter.ClearActiveTabFilter();
                Messaging.SpreadMessage(filter, Messages.VX_FILTER_CLEAR);

                Super.MainVideoContainer.Reset();
            });

            // Static events fire for any form. The handlers keep only ObservationEntryDialog
            // instances.
            StaticEventHandlers.FormIsOpened += OnObservationEntryDialogOpened;
            StaticEventHandlers.FormIsClosed += OnObservationEntryDialogClosed;
        }

        /// <summary>
        /// Opening any other form overwrites the field with null, because the as-cast fails for it.
        /// </summary>
        private void OnObservationEntryDialogOpened(object sender, EventArgs e)
        {
            _observationEntryDialog = sender as ObservationEntryDialog;
            if (_observationEntryDialog != null)
            {
                _observationEntryDialog.InspectionStartDateAndTimeUpdated += OnInspectionStartDateAndTimeUpdated;
            }
        }

        /// <summary>
        /// Any form closing clears the reference, whichever form it was.
        /// </summary>
        private void OnObservationEntryDialogClosed(object sender, EventArgs e)
        {
            _observationEntryDialog = null;
        }

        /// <summary>
        /// Only records the id. It takes effect the next time the inspections combo loses its
        /// selection.
        /// </summary>
        private void OnInspectionStartDateAndTimeUpdated(Guid id)
        {
            _inspectionStartDateAndTimeWereUpdated = true;
            _inspectionIdWithUpdatedStartDateAndTime = id;
        }

        protected override void DetachEventHandlers()
        {
            _selectionDelayTimer.Tick -= OnDelayedSelectChange;
            Grid.AfterSelectChange -= OnAfterSelectChange;
            Grid.AfterSortChange -= OnAfterSortChange;

            inspectionsCombo.RowSelected -= OnInspectionRowSelected;
            inspectionsCombo.InitializeRow -= OnInitializeInspectionRow;
            inspectionsCombo.BeforeDropDown -= OnBeforeInspectionsDropDown;

            objectList.FilterInfoUpdated -= OnFilterInfoUpdated;

            if (_observationEntryDialog != null)
            {
                _observationEntryDialog.InspectionStartDateAndTimeUpdated -= OnInspectionStartDateAndTimeUpdated;
            }

            StaticEventHandlers.FormIsOpened -= OnObservationEntryDialogOpened;
            StaticEventHandlers.FormIsClosed -= OnObservationEntryDialogClosed;
        }

        /// <summary>
        /// A changed filter can remove rows that were cached as selected, so the whole cache is
        /// dropped.
        /// </summary>
        private void OnFilterInfoUpdated(object sender, EventArgs e)
        {
            _multiSelectionGridCache.Clear();
        }

        /// <summary>
        /// Created disabled. It starts only when OnAfterSelectChange restarts it.
        /// </summary>
        private void InitializeDelayTimer()
        {
            _selectionDelayTimer = new Timer();
            _selectionDelayTimer.Interval = _delay;
            _selectionDelayTimer.Enabled = false;
        }

        private void InitializeMultipleSelectionCache()
        {
            _multiSelectionGridCache = new MultiSelectionGridCache<SectionRowModel>(pages, Grid);
        }

        /// <summary>
        /// The item exists only for laterals. It is enabled when the current section refers to a
        /// main section.
        /// </summary>
        private void UpdateGoToMainLineCmd()
        {
            var cmd = objectList.ActionPanel.GetItem("ACTION_GO_TO_MAIN_LINE");
            if (cmd != null)
            {
                cmd.Enabled = _model.CurrentSection?.OBJ_Section_REF != null;
            }
        }

        /// <summary>
        /// Column keys use '|' between path parts. UpdateFilterInfo turns filter column paths into
        /// this form by replacing '.' with '|'.
        /// </summary>
        private readonly string FromNodeColumnKey = "OBJ_FromNode_REF|OBJ_Key";

        private readonly string ToNodeColumnKey = "OBJ_ToNode_REF|OBJ_Key";

        /// <summary>
        /// Ids are copied from the bound list on the UI thread, so the worker uses a fixed list
        /// even if the page changes meanwhile. A new load cancels the previous load's token, but a
        /// load that already passed its checks still completes and is applied.
        /// </summary>
        private void RunDataLoadingTask()
        {
            List<DataLoadInfo> sectionNodesIds = _model.Sections.Select(rowModel => new DataLoadInfo { SectionId = rowModel.Id, FromNodeId = rowModel.FromNodeId, ToNodeId = rowModel.ToNodeId }).ToList();

            _dataLoadingTokenSource?.Cancel();
            _dataLoadingTokenSource = new CancellationTokenSource();
            var token = _dataLoadingTokenSource.Token;

            Task.Run(() =>
            {
                // The loading box is shown from the worker thread. It is closed in the
                // continuation, which runs on the UI thread.
                LoadingBoxGateway.Show(Super.TheMainForm);
                return LoadData(sectionNodesIds, token);
            }, token)
            .ContinueWith((ancestor =>
            {
                // A task cancelled before it started has no result, so the grid is left as it is.
                // LoadData returns an empty result when the token is cancelled during the load,
                // so rows then get zero counts rather than stale ones.
                if (!ancestor.IsCanceled)
                {
                    UpdateGridWithLoadedData(ancestor.Result);
                }

                Close();
                // Restarts the background validation that BeforePageChange paused.
                ValidationHelper.StartBackgroundValidation();
            }), TaskScheduler.FromCurrentSynchronizationContext());
        }

        /// <summary>
        /// Runs on a worker thread. It returns an object with empty collections when cancellation
        /// was requested or there is no project. The token is checked between queries inside one
        /// database action, so a late cancellation keeps what was already loaded and skips the
        /// rest.
        /// </summary>
        private SectionLoadedData LoadData(List<DataLoadInfo> sectionNodesIds, CancellationToken token)
        {
            var loadResult = new SectionLoadedData();

            if (token.IsCancellationRequested
                || CurrentProject == null)
            {
                return loadResult;
            }

            IEnumerable<Guid> sectionIds = sectionNodesIds.Select(ids => ids.SectionId);
            // From and to node ids are flattened, skipping nulls. Sections A(n1,n2) and B(n2,none)
            // give n1, n2, n2. The duplicate is harmless because the queries only test Contains.
            IEnumerable<Guid> nodeIds = sectionNodesIds
                .SelectMany(ids => new List<Guid?> { ids.FromNodeId, ids.ToNodeId })
                .Where(guid => guid != null).Select(guid => guid.Value);

            CurrentProject?.UserDatabase.ExecuteAction(context =>
            {
                if (token.IsCancellationRequested)
                {
                    return;
                }
                loadResult.SectionsInfo = GetSectionsInfo(context, sectionIds);

                if (token.IsCancellationRequested)
                {
                    return;
                }
                loadResult.Nodes = GetNodesInfo(context, nodeIds);

                if (token.IsCancellationRequested)
                {
                    return;
                }

                // Grouping data is loaded only when a custom group-by is active.
                // UpdateGridWithLoadedData applies it under the same condition.
                if (IsCustomGroupBy)
                {
                    _customGroupBy.GetDataLoadingStrategies(_model.BaseObjectType).ForEach((groupingStrategy) =>
                    {
                        groupingStrategy.LoadRehabGroupingData(sectionIds, _model.Sections, context, loadResult.GroupByData);
                        groupingStrategy.LoadData(sectionIds, context, loadResult.GroupByData, IsLateral);
                    });
                }
            });

            return loadResult;
        }

        /// <summary>
        /// Per-row ids copied to the worker thread: the section and its optional from and to nodes.
        /// </summary>
        private class DataLoadInfo
        {
            public Guid SectionId { get; set; }
            public Guid? FromNodeId { get; set; }
            public Guid? ToNodeId { get; set; }
        }

        /// <summary>
        /// Counts the non-deleted inspections of these sections that pass the active filter.
        /// Queries run without tracking. A section is marked Inspected when any of its inspections
        /// has one of the three low bits of INS_Control set. Sections without a matching inspection
        /// get no entry.
        /// </summary>
        private Dictionary<Guid, SectionInfo> GetSectionsInfo(WCUSEREntities context, IEnumerable<Guid> sectionIds)
        {
            var activeQuery = ViewModelDataProvider.GetActiveFilterOrNull(this._model.IsLateral ? SewerItemType.Lateral : SewerItemType.Section);
            var inspections = VxFilterProvider.VxFilter.PrepareQuery<SECINSP>("SECTION", activeQuery, context)
              .AppendQuery(query => query.Where(insp => sectionIds.Contains(insp.INS_Section_FK) && insp.INS_Deleted == null))
              .ExecuteQuery(withNoTrackingOnly: true)
              .Select(insp => new { SecId = insp.INS_Section_FK, Control = insp.INS_Control })
              .GroupBy(insp => insp.SecId)
              .ToDictionary(
                 group => group.Key,
                 group => new SectionInfo
                 {
                     InspectionsCount = group.Count(),
                     Inspected = group.Any(secinsp => (secinsp.Control & 7L) > 0)
                 });

            // Documents are counted only for sections that already have an entry. That makes the
            // indexer below always find its key.
            var documentsCount = context.DOCU.Where(t => t.DOC_Record_REF != null && inspections.Keys.Contains(t.DOC_Record_REF.Value) && t.DOC_Deleted == null)
                                        .GroupBy(t => t.DOC_Record_REF.Value)
                                        .ToDictionary(t => t.Key, t => t.Count());

            foreach (var item in documentsCount)
            {
                inspections[item.Key].DocumentsCount = item.Value;
            }

            return inspections;
        }

        /// <summary>
        /// Loads the non-deleted nodes among the given ids. A node is Inspected when it has a
        /// non-deleted inspection whose INS_Control has bit value 2 set. The inspected ids are read
        /// once into a distinct list and then looked up for each node.
        /// </summary>
        private Dictionary<Guid, NodeInfo> GetNodesInfo(WCUSEREntities context, IEnumerable<Guid> nodeIds)
        {
            var nodes = new Dictionary<Guid, NodeInfo>();

            var nodesQuery = context.NODE.Where(t => t.OBJ_Deleted == null && nodeIds.Contains(t.OBJ_PK));
            var inspectedNodes = context.NODINSP.Where(t => nodeIds.Contains(t.INS_Node_FK) && t.INS_Deleted == null && (t.INS_Control & 2L) == 2L).Select(t => t.INS_Node_FK).Distinct().ToList();
            foreach (var node in nodesQuery)
            {
                var nodeInfo = new NodeInfo()
                {
                    Node = node,
                    Inspected = inspectedNodes.Contains(node.OBJ_PK)
                };

                nodes.Add(node.OBJ_PK, nodeInfo);
            }

            return nodes;
        }

        /// <summary>
        /// Runs on the UI thread. For each filtered-in row that still has a list object and is not
        /// disposed, it writes the counts, colours cells, sets the node objects and queues
        /// validation. Sections missing from the result get counts of 0.
        /// </summary>
        private void UpdateGridWithLoadedData(SectionLoadedData data)
        {
            PrepareRehabRowModels();

            foreach (var row in this.Grid.Rows.GetFilteredInNonGroupByRows().Where(row => row.ListObject != null && !row.Disposed))
            {
                var model = row.ListObject as SectionRowModel;
                data.SectionsInfo.TryGetValue(model.Id, out SectionInfo sectionInfo);

                row.UpdateInspectionsCount(sectionInfo?.InspectionsCount ?? 0);
                row.UpdateDocumentsCount(sectionInfo?.DocumentsCount ?? 0);

                // The length cell is coloured only for sections that have at least one filtered
                // inspection and none of them inspected. A section with no entry has a null
                // Inspected, which is not equal to false.
                if (UISettings.Current.GeneralColors_NotInspectedSections != Color.Empty
                    && row.Cells.Exists("OBJ_Length")
                    && sectionInfo?.Inspected == false)
                {
                    var cell = row.Cells["OBJ_Length"];
                    cell.Appearance.BackColor = UISettings.Current.GeneralColors_NotInspectedSections;
                    var brightness = UISettings.Current.GeneralColors_NotInspectedSections.GetBrightness();
                    // GetBrightness returns HSL lightness from 0 to 1. Below 0.75 the text is
                    // white, otherwise black. Yellow (255,255,0) gives 0.5, so the text is white;
                    // LightYellow (255,255,224) gives about 0.94, so it is black.
                    cell.Appearance.ForeColor = brightness < 0.75 ? Color.White : Color.Black;
                    cell.SelectedAppearance.BackColor = UISettings.Current.GeneralColors_NotInspectedSections;
                    cell.SelectedAppearance.ForeColor = brightness < 0.75 ? Color.White : Color.Black;
                }

                // The dictionary key is a non-nullable Guid, so a missing node id is replaced
                // before the lookup.
                data.Nodes.TryGetValue(model.FromNodeId ?? Guid.Empty, out NodeInfo fromNodeInfo);
                if (

                    UISettings.Current.GeneralColors_InspectedManholes != Color.Empty
                    && row.Cells.Exists(FromNodeColumnKey)
                    && fromNodeInfo?.Inspected == true)
                {
                    var cell = row.Cells[FromNodeColumnKey];
                    cell.Appearance.BackColor = UISettings.Current.GeneralColors_InspectedManholes;
                    var brightness = UISettings.Current.GeneralColors_InspectedManholes.GetBrightness();
                    cell.Appearance.ForeColor = brightness < 0.75 ? Color.White : Color.Black;
                    cell.SelectedAppearance.BackColor = UISettings.Current.GeneralColors_InspectedManholes;
                    cell.SelectedAppearance.ForeColor = brightness < 0.75 ? Color.White : Color.Black;
                }

                data.Nodes.TryGetValue(model.ToNodeId ?? Guid.Empty, out NodeInfo toNodeInfo);
                if (

                    UISettings.Current.GeneralColors_InspectedManholes != Color.Empty
                    && row.Cells.Exists(ToNodeColumnKey)
                    && toNodeInfo?.Inspected == true)
                {
                    var cell = row.Cells[ToNodeColumnKey];
                    cell.Appearance.BackColor = UISettings.Current.GeneralColors_InspectedManholes;
                    var brightness = UISettings.Current.GeneralColors_InspectedManholes.GetBrightness();
                    cell.Appearance.ForeColor = brightness < 0.75 ? Color.White : Color.Black;
                    cell.SelectedAppearance.BackColor = UISettings.Current.GeneralColors_InspectedManholes;
                    cell.SelectedAppearance.ForeColor = brightness < 0.75 ? Color.White : Color.Black;
                }

                if (IsCustomGroupBy)
                {
                    SetRowCustomGroupByData(data.GroupByData, row);
                }

                // Nodes not found in the loaded data are passed as null.
                model.SetNodes(fromNodeInfo?.Node, toNodeInfo?.Node);

                if (row.Band.Columns.Exists("Validation"))
                {
                    ValidationHelper.ShowValidationOrAddToQueue(model, row.Cells["Validation"]);
                }

                // Runs once for each processed row inside the loop. It re-sorts band 0 after the
                // new values, reselects the current section when a custom group-by is active, and
                // reloads the row data.
                this.Grid.DisplayLayout.Bands[0].SortedColumns.RefreshSort(true);
                if (IsCustomGroupBy)
                {
                    SelectCurrentSectionOrFirst();
                }

                this.Grid.Rows.Refresh(RefreshRow.ReloadData);
            }
        }

        /// <summary>
        /// True only when the row's visible index lies between the first and last visible rows of
        /// the active scroll region. Any exception from the grid counts as not visible.
        /// </summary>
        private bool RowIsVisible(UltraGridRow row) 
        {
            var rowRgion = Grid.ActiveRowScrollRegion;
            try
            {
                return rowRgion != null
                   && rowRgion.VisibleRows.Count > 0
                   && row.VisibleIndex >= rowRgion.VisibleRows[0].Row.VisibleIndex
                   && row.VisibleIndex <= rowRgion.VisibleRows[rowRgion.VisibleRows.Count - 1].Row.VisibleIndex;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// When the model's section is in the grid, that row is selected and its inspections are
        /// reloaded. Otherwise the model is pointed at the first filtered-in row, or at Guid.Empty
        /// when none is left, and the grid scrolls to the top.
        /// </summary>
        private void SelectCurrentSectionOrFirst()
        {
            if (!TrySelectRowWithId(_model.SectionId)) // default selection if restored section is not in grid
            {
                var row = Grid.Rows?.GetFilteredInNonGroupByRows().Count() > 0 ? Grid.Rows?.GetFilteredInNonGroupByRows().First() : null;
                _model.SectionId = row != null ? ((SectionRowModel)row.ListObject).Id : Guid.Empty;

                Grid.ActiveRowScrollRegion.Scroll(RowScrollAction.Top);
            }
            else
            {
                _model.GetInspections();
            }
        }

        /// <summary>
        /// Filter changes made by UpdateFilterInfo itself are ignored. Other changes also reselect
        /// the current section or the first row.
        /// </summary>
        protected override void OnAfterRowFilterChanged(object sender, AfterRowFilterChangedEventArgs e)
        {
            if (_updatingFilterInfo)
            {
                return;
            }

            base.OnAfterRowFilterChanged(sender, e);
            SelectCurrentSectionOrFirst();
        }

        /// <summary>
        /// For a lateral, finds the newest non-deleted observation that refers to this lateral,
        /// ordered by inspection start date and then start time. The main section is then selected
        /// at that inspection and observation. Without a match, only the main section is selected.
        /// </summary>
        private void OnGoToMainLine()
        {
            var section = (SECTION)SelectedSection.DataObject;
            var refToMain = section.OBJ_Section_REF;
            if (refToMain == null)
            {
                return;
            }
            Guid? inspectionId = null;
            Guid? observationId = null;
            CurrentProject.UserDatabase.ExecuteAction(context =>
            {
                var match = (
                         from insp in context.SECINSP
                         join obs in context.SECOBS on insp.INS_PK equals obs.OBS_Inspection_FK
                         where insp.INS_Deleted == null
                         && obs.OBS_Deleted == null
                         && obs.OBS_LateralSection_REF == section.OBJ_PK
                         orderby insp.INS_StartDate descending, insp.INS_StartTime descending
                         select new { obs.OBS_Inspection_FK, obs.OBS_PK }).FirstOrDefault();

                if (match != null)
                {
                    inspectionId = match.OBS_Inspection_FK;
                    observationId = match.OBS_PK;
                }
            });

            GridSelectionHelper.SelectSection(refToMain.Value, inspectionId, observationId);

            if (VX.VideoRecording.ProceedSwitchToMainSection(refToMain.Value))
            {
                Super.MainVideoContainer.Record();
            }
        }

        private void OnNewInspectionClick()
        {
            if (this.SelectedSection == null)
            {
                return;
            }

            // Row model of the inspection currently chosen for the selected section.
            var inspectionRow = this.SelectedSection.GetCurrentInspectionRowModel();
            // The dialog starts from a saved inspection; a section without one gets a new row model.
            if (inspectionRow.IsNew)
            {
                return;
            }

            var insp = inspectionRow.DataObject as SECINSP;
            using (var newInspDialog = new NewInspectionDialog(insp.INS_PK, this.SelectedSection.Id, ObjectType.SectionOrLateral))
            {
                CurrentProject.UserDatabase.ExecuteAction(context =>
                {
                    // Built inside the same context so the new-inspection dialog can show the
                    // combine option only when there are inspections to merge.
                    var combineDialog = new MultiCombineInspectionDialog(context, SelectedSection.Id);
                    newInspDialog.SetCombineInspectionsOptionVisibility(combineDialog.HasInspectionsToMerge);

                    if (newInspDialog.ShowDialog(Super.TheMainForm) == DialogResult.OK)
                    {
                        bool proceed = true;

                        if (newInspDialog.IsCombineInspectionsSelected)
                        {
                            combineDialog.SelectSection(this.SelectedSection.Id);
                            proceed = combineDialog.ShowDialog(Super.TheMainForm) == DialogResult.OK;
                        }

                        // Counts are refreshed only when the dialog was confirmed and, if
                        // combining was chosen, the combine dialog too.
                        if (proceed)
                        {
                            this.Grid.ActiveRow.UpdateInspectionsCount(this.SelectedSection);
                            this.Grid.ActiveRow.UpdateDocumentsCount(this.SelectedSection);

                            this.SelectedSection.InvalidateLastInspectionDate();
                        }
                    }
                });
            }
        }

        /// <summary>
        /// The grid background turns light yellow when the active filter or any connected filter
        /// applies. Grid column filters are cleared, then an empty condition is added to the column
        /// of each active filter condition. _updatingFilterInfo is held meanwhile, so
        /// OnAfterRowFilterChanged ignores these changes.
        /// </summary>
        internal void UpdateFilterInfo(VXFilterQueryDefinition filterQuery, IEnumerable<VXFilterQueryDefinition> connectedFilterQueries, bool isFilterActive)
        {
            var hasFilter = isFilterActive || (connectedFilterQueries?.Count() > 0);

            objectList.UpdateFilterInfo(
              isFilterActive ? filterQuery.GetDescription(_model.Template) : null,
              VXFilterExtensions.GetConnectedFiltersDescription(connectedFilterQueries),
              LayoutProfile.Current?.Font,
              UISettings.Current.GeneralColors_ActiveFilterInformation);

            _updatingFilterInfo = true;

            Color bgColor = hasFilter ? Color.LightYellow : Color.Empty;
            Grid.DisplayLayout.Override.CellAppearance.BackColor = bgColor;
            Grid.DisplayLayout.Appearance.BackColor = bgColor;
            Grid.DisplayLayout.Bands[0].ColumnFilters.ClearAllFilters(); // called for repeated CTRL+SHIFT+F for a page with no filter results

            if (isFilterActive) // mark in red filter conditions
            {
                var colFilters = Grid.DisplayLayout.Bands[0].ColumnFilters;

                foreach (var condition in filterQuery.Conditions)
                {
                    // Filter paths use '.', grid keys use '|'. "OBJ_FromNode_REF.OBJ_Key" becomes
                    // "OBJ_FromNode_REF|OBJ_Key", which matches FromNodeColumnKey. Columns missing
                    // from the grid are skipped by the null-conditional Add.
                    string markColumn = condition.IsReferenceEmptyCondition ? condition.EmptyConditionColumn.Replace(".", "|") : condition.Column.Replace(".", "|");

                    var filter = colFilters.All.FirstOrDefault(x => ((ColumnFilter)x).Column.Key == markColumn) as ColumnFilter;

                    filter?.FilterConditions.Add(new FilterCondition());
                }
            }

            _updatingFilterInfo = false;
        }

        /// <summary>
        /// Attaches the model's current section and inspection to a new context. The object creator
        /// builds a new inspection from them with direction Blank, and the context saves it. Then
        /// the active row's counts are refreshed and the new inspection is broadcast.
        /// </summary>
        private void OnRevertInspectionClick()
        {
            if (this.SelectedSection == null)
            {
                return;
            }

            SECINSP newInspection = null;
            CurrentProject.UserDatabase.ExecuteAction(context =>
            {
                context.Attach(_model.CurrentSection);
                context.Attach(_model.CurrentSecInsp);

                newInspection = CurrentProject.ObjectCreator.NewInspectionFromExisting(
                                        _model.CurrentSecInsp,
                                        _model.CurrentSection,
                                        true,
                                        InspectionDirection.Blank,
                                        false) as SECINSP;

                context.SaveChanges();
            });

            this.Grid.ActiveRow.UpdateInspectionsCount(this.SelectedSection);
            this.Grid.ActiveRow.UpdateDocumentsCount(this.SelectedSection);

            this.SelectedSection.InvalidateLastInspectionDate();

            Messaging.SpreadMessage(this, Messages.VM_ADD_INSPECTION, newInspection);
            Messaging.SpreadMessage(this, Messages.VM_OBJECT_LIST_BUTTON_SELECT_NODE, _model.CurrentSection);
        }

        /// <summary>
        /// Moves the dragged row within the current page's list and renumbers the sort orders in
        /// between. The dragged section takes the drop target's old sort order, or the page's row
        /// count when there is no target section. Each section on the page is attached so the
        /// changes save in one SaveChanges call.
        /// </summary>
        protected override void DoRowDragDrop(UltraGrid grid, UltraGridRow droppedRow, UltraGridRow draggedRow)
        {
            var sections = _model.Sections;

            var draggedSection = draggedRow.ListObject as SectionRowModel;
            var droppedSection = droppedRow.ListObject as SectionRowModel;

            // Check about moving to filtered out and non-grid rows
            int takenFrom = draggedRow.Index;
            // Indexes past the end are clamped to the last row and negative ones to 0.
            int insertAt = (droppedRow == null || droppedRow.Index > grid.Rows.Count) ? grid.Rows.Count - 1
                            :
                              (droppedRow.Index < 0 ? 0 : droppedRow.Index);

            sections.RemoveAt(draggedRow.Index);
            sections.Insert(insertAt, draggedSection);

            Grid.Rows[insertAt].Selected = true;

            CurrentProject.UserDatabase.ExecuteAction(context =>
            {
                // Attach(-1) is not working, apply to all sections since adding one would also figure out the main object.
                sections.ForEach(rowModel => context.Attach(rowModel.DataObject as EntityObject));
                (draggedSection.DataObject as SECTION).OBJ_SortOrder = (droppedSection != null) ? (droppedSection.DataObject as SECTION).OBJ_SortOrder : sections.Count;

                // Moving down from 2 to 5 gives min 2 and max 6. Rows 2 to 4, which are the
                // sections that were at 3 to 5, each lose 1. Moving up from 5 to 2 gives min 3 and
                // max 6. Rows 3 to 5, the sections that were at 2 to 4, each gain 1. The dragged
                // row itself is skipped.
                int min = takenFrom < insertAt ? takenFrom : insertAt + 1;
                int max = (takenFrom > insertAt ? takenFrom : insertAt) + 1;

                for (int i = min; i < max; i++) // iterate only those rows that are modified, not all Section
                {
                    if (i != insertAt)
                    {
                        if (i < insertAt)
                        {
                            SECTION sec = sections[i].DataObject as SECTION;
                            sec.OBJ_SortOrder = sec.OBJ_SortOrder - 1; // - count of dragged rows above from target row
                        }
                        else
                        {
                            SECTION sec = sections[i].DataObject as SECTION;
                            sec.OBJ_SortOrder = sec.OBJ_SortOrder + 1; // + count of dragged rows below from target row
                        }
                    }
                }
                context.SaveChanges();
            });

            this.Grid.Rows.Refresh(RefreshRow.ReloadData);
        }

        /// <summary>
        /// A pending debounced selection is applied first, so editing opens the row the user just
        /// selected and not the previous one. Nothing opens when no section id is set.
        /// </summary>
        protected override void OnEditClick()
        {
            if (_selectionDelayTimer.Enabled)
            {
                OnDelayedSelectChange(this, EventArgs.Empty);
            }

            if (_model.SectionId == Guid.Empty)
            {
                return;
            }

            FormBase.ActiveForm.Edit(_model.SectionId);
            this.SelectedSection.InvalidateLastInspectionDate();
        }

        protected override void OnCreateClick()
        {
            FormBase.ActiveForm.CreateNew();
        }

        protected override void BaseOnRevertInspectionClick()
        {
            OnRevertInspectionClick();
        }

        /// <summary>
        /// Deletes only when the user holds Delete permission and a section is selected. If the
        /// base delete leaves no active row, the row now at the old index is selected, or the last
        /// row when the index ran past the end. Deleting row 4 of 5 selects row 3. An emptied list
        /// clears the model's section id.
        /// </summary>
        protected override void OnDeleteClick()
        {
            if (TORLATIXCommon.Application.CurrentUser.HasRequiredPermissionWithNotification(TORLATIX.ValvaRia.Business.Permissions.PermissionType.Delete) == false)
            {
                return;
            }

            if (SelectedSection == null)
            {
                return;
            }

            var index = this.Grid.ActiveRow?.Index ?? 0;
            var parentCollection = this.Grid.ActiveRow?.ParentCollection;

            base.OnDeleteClick();

            if (Grid.ActiveRow != null)
            {
                return;
            }

            if (parentCollection == null || parentCollection.Count <= 0)
            {
                _model.SectionId = Guid.Empty;

                return;
            }

            if (index >= parentCollection.Count)
            {
                index = parentCollection.Count - 1;
            }

            parentCollection[index].Selected = true;
        }

        /// <summary>
        /// Runs only with a selected section and an open project. The inspection type comes from
        /// the model's inspection at the combo's selected row index, or null with no selection.
        /// When the dialog reports CopyToNew, the grid scrolls down and the model's current section
        /// is opened for editing.
        /// </summary>
        protected override void OnCopyDataClick()
        {
            if (SelectedSection == null)
            {
                return;
            }

            if (CurrentProject == null)
            {
                return;
            }

            var inspectionType = inspectionsCombo.SelectedRow == null ? null : (_model.Inspections[inspectionsCombo.SelectedRow.Index].DataObject as SECINSP)?.INS_Type;
            if (CopyDataDialog.ShowCopyDialog(typeof(SECTION), (EntityObject)SelectedSection.DataObject, inspectionType)?.CopyToNew ?? false)
            {
                this.Grid.ActiveRowScrollRegion.Scroll(RowScrollAction.LastVisibleRow);
                FormBase.ActiveForm.Edit(_model.SectionId);
            }
        }

        private void OnBeforeInspectionsDropDown(object sender, EventArgs e)
        {
            this.inspectionsCombo.DropDownWidth = this.Width;
        }

        /// <summary>
        /// A null row means the combo lost its selection. If an inspection's start date or time was
        /// just changed, that inspection is found again by id and reselected once. Both flags are
        /// reset even when it is not found. A real selection is passed to the model by id.
        /// </summary>
        private void OnInspectionRowSelected(object sender, RowSelectedEventArgs e)
        {
            if (e.Row == null)
            {
                if (_inspectionStartDateAndTimeWereUpdated && _inspectionIdWithUpdatedStartDateAndTime != Guid.Empty)
                {
                    var rowToReselect = (sender as UltraCombo).Rows.Cast<UltraGridRow>().FirstOrDefault(row => (row.ListObject as SecInspRowModel)?.Id == _inspectionIdWithUpdatedStartDateAndTime);
                    if (rowToReselect != null)
                    {
                        (sender as UltraCombo).SelectedRow = rowToReselect;
                    }

                    _inspectionIdWithUpdatedStartDateAndTime = Guid.Empty;
                    _inspectionStartDateAndTimeWereUpdated = false;
                }
                return;
            }
            _model.InspectionId = (e.Row.ListObject as SecInspRowModel).Id;
        }

        /// <summary>
        /// Stops the timer so it fires once per burst of changes. With no selection, or a group-by
        /// row selected, the model's section id becomes Guid.Empty. Otherwise it takes the first
        /// selected row's id and refreshes the go-to-main-line action.
        /// </summary>
        private void OnDelayedSelectChange(object sender, System.EventArgs e)
        {
            if (Grid.Selected.Rows.Count == 0 || Grid.Selected.Rows[0] is UltraGridGroupByRow)
            {
                _selectionDelayTimer.Stop();

                // For multiple selection use the selected ids from SelectedRows. Data object row model may be invalid(filtered out).
                _model.SectionId = Guid.Empty;
                return;
            }

            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
            _model.SectionId = (Grid.Selected.Rows[0].ListObject as SectionRowModel).Id;
            UpdateGoToMainLineCmd();
            _selectionDelayTimer.Stop();
            System.Windows.Forms.Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Each change restarts the 200 ms wait. Arrow presses every 100 ms update the model only
        /// once, 200 ms after the last press.
        /// </summary>
        private void OnAfterSelectChange(object sender, AfterSelectChangeEventArgs e)
        {
            _selectionDelayTimer.Stop();
            _selectionDelayTimer.Start();
        }

        /// <summary>
        /// Mirrors the model's current inspection in the combo by selecting only the row with that
        /// id.
        /// </summary>
        private void OnInspectionChanged(object sender, Guid inspectionId)
        {
            if (inspectionsCombo.Rows == null)
            {
                return;
            }

            foreach (UltraGridRow row in inspectionsCombo.Rows)
            {
                if ((row.ListObject as SecInspRowModel)?.Id == inspectionId)
                {
                    row.Selected = true;
                }
                else
                {
                    row.Selected = false;
                }
            }
        }

        private void OnPageCountChanged(object sender, int newPageCount)
        {
            pages.PageCount = newPageCount;
        }

        /// <summary>
        /// Syncs grid selection to a section id the model reports. Nothing happens when that single
        /// row is already selected. AfterSelectChange is detached meanwhile, so this selection does
        /// not restart the timer and write the id back. When no row matches, a non-empty id clears
        /// the selection and an empty id leaves it as it is.
        /// </summary>
        private void OnSectionChanged(object sender, Guid guid)
        {
            if (Grid.Rows != null && Grid.Selected.Rows.Count == 1 && (Grid.Selected.Rows[0].ListObject as SectionRowModel)?.Id == guid)
            {
                return;
            }

            this.Grid.AfterSelectChange -= OnAfterSelectChange;

            var rowToReselect = this.Grid.Rows.GetFilteredInNonGroupByRows().FirstOrDefault(gridRow =>
            {
                var model = gridRow.ListObject as SectionRowModel;
                if (model == null)
                {
                    return false;
                }
                return model.Id == guid;
            });
            if (rowToReselect != null)
            {
                Grid.Selected.Rows.Clear();
                rowToReselect.Selected = true;
            }
            else if (guid != Guid.Empty)
            {
                this.Grid.Selected.Rows.Clear();
            }

            this.Grid.AfterSelectChange += OnAfterSelectChange;
        }

        /// <summary>
        /// Only list resets and item changes after the grid is prepared are handled, and only when
        /// rows exist. Each row's accessible name is set to the object's primary key. Then a row is
        /// selected and the background data load restarts.
        /// </summary>
        private void OnSectionsListChanged(object sender, ListChangedEventArgs e)
        {
            if (_model == null || !_gridPrepared || (e.ListChangedType != ListChangedType.Reset && e.ListChangedType != ListChangedType.ItemChanged))
            {
                return;
            }

            if (_model.Sections.Count > 0 && this.Grid.Rows.Count > 0)
            {
                foreach (var row in this.Grid.Rows)
                {
                    row.AccessibilityObject.Name = ((row.ListObject as SectionRowModel)?.DataObject as IMainSewerObject)?.OBJ_PK.ToString();
                }

                SelectCurrentSectionOrFirst();
                UpdateGoToMainLineCmd();

                RunDataLoadingTask();
            }
        }

        /// <summary>
        /// Selects the first inspection after the list resets, but only while visible and prepared.
        /// When called off the UI thread, the selection is posted to the combo's thread.
        /// </summary>
        private void OnInspectionsListChanged(object sender, ListChangedEventArgs e)
        {
            if (!this.Visible || _model == null || !_gridPrepared || (e.ListChangedType != ListChangedType.Reset))
            {
                return;
            }

            if (_model.Inspections.Count > 0)
            {
                if (inspectionsCombo.InvokeRequired)
                {
                    inspectionsCombo.BeginInvoke(new System.Action(SelectFirstRow));
                    return;
                }

                SelectFirstRow();
            }
        }

        private void SelectFirstRow()
        {
            this.inspectionsCombo.Rows[0].Selected = true;
        }

        /// <summary>
        /// Puts the inspection state image on the first cell. The hidden display column gets the
        /// job text, followed by " - date" and " - time" when present. Job "J7" with no date and
        /// time "10:30" gives "J7 - 10:30". Without job text the hidden column is not set at all.
        /// </summary>
        private void OnInitializeInspectionRow(object sender, InitializeRowEventArgs e)
        {
            if (e.Row == null)
            {
                return;
            }

            var cellImage = CellImages.GetInspectionCombinedAbandonedCompletedImage(((SecInspRowModel)e.Row.ListObject).DataObject as IObjectInspection);
            e.Row.Cells[0].Appearance.Image = cellImage;

            var inspJobText = string.Empty;
            var dateText = string.Empty;
            var timeText = string.Empty;

            foreach (UltraGridCell cell in e.Row.Cells)
            {
                if (cell.Column.Key.Contains("INS_Job_FK"))
                {
                    inspJobText = cell.Text;
                }
                else if (cell.Column.Key == "V_INS_DateOfStart")
                {
                    dateText = cell.Text;
                }
                else if (cell.Column.Key == "V_INS_TimeOfStart")
                {
                    timeText = cell.Text;
                }
            }

            if (!string.IsNullOrEmpty(inspJobText))
            {
                var combinedText = inspJobText;

                if (!string.IsNullOrEmpty(dateText))
                {
                    combinedText += " - " + dateText;
                }

                if (!string.IsNullOrEmpty(timeText))
                {
                    combinedText += " - " + timeText;
                }

                e.Row.Cells["InspectionsComboHiddenColumn"].Value = combinedText;
                e.Row.Cells["InspectionsComboHiddenColumn"].Appearance.Image = cellImage;
            }
        }

        /// <summary>
        /// Applies the model's new list font to both the grid and the combo.
        /// </summary>
        private void OnGridListFontChanged(object sender, FontData e)
        {
            Grid.UpdateGridLayout(_model.GridListFont);
            inspectionsCombo.UpdateUltraComboLayout(_model.GridListFont);
        }

        /// <summary>
        /// Prepares the grid on first becoming visible if the Model setter has not already done so.
        /// </summary>
        private void OnVisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible && !_gridPrepared)
            {
                PrepareGrid();
            }
        }

        /// <summary>
        /// Unsubscribes from the model's font, list and settings events, clears both model lists
        /// and drops the model. DetachEventHandlers then removes the control and static event
        /// handlers.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }

                if (_model != null)
                {
                    _model.GridListFontChanged -= OnGridListFontChanged;
                    _model.Sections.ListChanged -= OnSectionsListChanged;
                    _model.Inspections.ListChanged -= OnInspectionsListChanged;
                    _model.SettingsSaved -= OnSettingsSaved;
                    _model.Sections.Clear();
                    _model.Inspections.Clear();
                    _model = null;
                }

                DetachEventHandlers();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Header colour is reapplied only when the saved setting differs from the first header's
        /// current colour.
        /// </summary>
        private void OnSettingsSaved(object sender, EventArgs e)
        {
            var color = _model.IsLateral ? UISettings.Current.GeneralColors_Laterals : UISettings.Current.GeneralColors_Sections;
            if (this.Grid?.GetFirstColumnHeaderBackColor() != color)
            {
                this.Grid?.SetColumnHeadersBackColor(color);
            }
        }

        /// <summary>
        /// Only moves the paging control, and only for pages 1 to PageCount. Other numbers are
        /// ignored. No data is loaded here.
        /// </summary>
        internal void SetPageNumber(int pageNumber)
        {
            if (pageNumber >= 1 && pageNumber <= pages.PageCount)
            {
                this.pages.CurrentPage = pageNumber;
            }
        }

        /// <summary>
        /// Designer layout. The combo and the paging control are anchored bottom-left under the
        /// list. The OnPageChanged delegate read from resources is replaced by
        /// InitializePagingControl.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SectionsControl));
            this.inspectionsCombo = new UltraCombo();
            this.pages = new PagingControl();
            ((ISupportInitialize)(this.inspectionsCombo)).BeginInit();
            this.SuspendLayout();
            // 
            // objectList
            // 
            this.objectList.Size = new Size(730, 336);
            // 
            // editControl
            // 
            this.editControl.Size = new Size(730, 336);
            // 
            // inspectionsCombo
            // 
            this.inspectionsCombo.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.inspectionsCombo.DisplayStyle = EmbeddableElementDisplayStyle.Office2007;
            this.inspectionsCombo.DropDownStyle = UltraComboStyle.DropDownList;
            this.inspectionsCombo.Location = new Point(5, 311);
            this.inspectionsCombo.Name = "inspectionsCombo";
            this.inspectionsCombo.Size = new Size(241, 22);
            this.inspectionsCombo.TabIndex = 1;
            // 
            // pages
            // 
            this.pages.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.pages.CurrentPage = 0;
            this.pages.Location = new Point(252, 307);
            this.pages.Name = "pages";
            this.pages.OnPageChanged = (System.Action)resources.GetObject("pages.OnPageChanged");
            this.pages.PageCount = 0;
            this.pages.Size = new Size(250, 30);
            this.pages.TabIndex = 2;
            // 
            // SectionsControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.inspectionsCombo);
            this.Controls.Add(this.pages);
            this.Name = "SectionsControl";
            this.Size = new Size(730, 336);
            this.VisibleChanged += new EventHandler(this.OnVisibleChanged);
            this.Controls.SetChildIndex(this.editControl, 0);
            this.Controls.SetChildIndex(this.objectList, 0);
            this.Controls.SetChildIndex(this.pages, 0);
            this.Controls.SetChildIndex(this.inspectionsCombo, 0);
            ((ISupportInitialize)(this.inspectionsCombo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Result of one background load. Every collection starts non-null, so an empty result from
        /// LoadData can be applied without null checks.
        /// </summary>
        private class SectionLoadedData
        {
            public CustomGroupByData GroupByData { get; set; } = new CustomGroupByData();
            public Dictionary<Guid, NodeInfo> Nodes { get; set; } = new Dictionary<Guid, NodeInfo>();
            public Dictionary<Guid, SectionInfo> SectionsInfo { get; set; } = new Dictionary<Guid, SectionInfo>();
        }

        /// <summary>
        /// A loaded node and whether it has a matching inspection.
        /// </summary>
        private class NodeInfo
        {
            public NODE Node { get; set; }
            public bool Inspected { get; set; }
        }

        /// <summary>
        /// Per-section counts and the Inspected flag built in GetSectionsInfo. DocumentsCount stays
        /// 0 when a section has no documents.
        /// </summary>
        private class SectionInfo
        {
            public int InspectionsCount { get; set; }
            public int DocumentsCount { get; set; }
            public bool Inspected { get; set; }
        }
    }
}
