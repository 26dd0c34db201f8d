/*
 * A user control that shows the observations of the current pipe section, lateral or node
 * inspection. They appear in an Infragistics grid inside an ActionGrid with New, Edit, Delete and
 * Multiple Action buttons. Assigning Model subscribes to the model's events and builds the grid,
 * and VisibleChanged builds it later if that has not happened yet. The grid selection and
 * _model.ObservationId are kept in step both ways, with guards so that neither side echoes the
 * other. Media files are chosen and copied by SelectExternalMediaFile, shown through the video
 * container, and managed from the context menu. Rows at the same distance can be reordered by
 * dragging, and a work-order method dropped on a section observation creates a linked job
 * position.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.App.ValvaRia.VX.LOGIC;
using TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan;
using TORLATIX.App.ValvaRia.VX.LOGIC.Filter;
using TORLATIX.App.ValvaRia.VX.LOGIC.Filter.Rows;
using TORLATIX.App.ValvaRia.VX.LOGIC.Observations;
using TORLATIX.App.ValvaRia.VX.LOGIC.ObservationWindow;
using TORLATIX.App.ValvaRia.VX.LOGIC.ScanEx;
using TORLATIX.App.ValvaRia.VX.LOGIC.Synchronization;
using TORLATIX.App.ValvaRia.VX.LOGIC.Workaround;
using static TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model.Enums;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model.Interfaces;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.NodeEntry;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.SectionLateral;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Template.AssignImages;
using TORLATIX.App.ValvaRia.VX.UI.FileManagerCommon;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.ViewModel;
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.Core.UI.Infrastructure;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Business.Permissions;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Filter;
using TORLATIX.ValvaRia.Database.Permissions;
using TORLATIX.ValvaRia.Database.Records;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Helper;
using TORLATIX.ValvaRia.Inclination;
using TORLATIX.ValvaRia.LOGIC;
using TORLATIX.ValvaRia.Plugin;
using TORLATIX.ValvaRia.CommonBase.Extensions;
using TORLATIX.ValvaRia.Standards;
using TORLATIX.ValvaRia.Template;
using TORLATIX.ValvaRia.Transfer.UI;
using TORLATIX.ValvaRia.UI;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using ValvaRia.Validation.DataEntry.BRAREZA;
using Resources = global::ValvaRia.SharedResources.Resources;
using TORLATIX.Net.Enums;
using ValvaRia.UIExtensions;

namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.Observations
{
    public partial class ObservationsControl : UserControl, IGridLayout
    {
        /// <summary>
        /// Text for the question that offers to start recording from live video. HandleVideoClick
        /// asks it when an empty clip cell is double-clicked.
        /// </summary>
        private readonly string _txtStartVideoRecording = TORLATIX.Core.Translation.Msg(CLASS_NAME, "RequestMediaFile_StartVideoRecording", "Do you want to start recording from Live video?");
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.GridContainer";
        /// <summary>
        /// Set to false while this control writes the grid selection to the model.
        /// OnObservationChanged then does not select the same row again.
        /// </summary>
        private bool _selectRow = true;
        private IObservationObjectModel _model;
        private WCTemplate _template;
        /// <summary>
        /// Set to true once PrepareGrid has run. The list-change and inspection-state handlers do
        /// nothing before that.
        /// </summary>
        private bool _gridPrepared;
        /// <summary>
        /// The progress display of the copy in progress. CopyProgressHandler sets it to null when
        /// the copy completes, so later callbacks leave it alone.
        /// </summary>
        private ProgressNotification _progress;
        private ToolStripSeparator _mmSeparator;
        private ToolStripItem _deleteMMItem;
        private ToolStripItem _copyFileName;
        private ToolStripItem _copyFilePath;
        private ToolStripItem _openContainingFolder;
        private GridColumnInfo _lastContextMenuColumn;
        /// <summary>
        /// One shared ValueList that maps each CellImage value to an icon. SetImagesList binds it
        /// to every image column.
        /// </summary>
        private ValueList _cellImages;

        /// <summary>
        /// Assigning a model subscribes to its events, keeps its template for the plugins, and
        /// builds the grid at once. The model must be assigned before the control becomes visible,
        /// because OnVisibleChanged calls PrepareGrid, which reads _model.
        /// </summary>
        internal IObservationObjectModel Model
        {
            set
            {
                _model = value;
                _model.GridListFontChanged += OnGridListFontChanged;
                _model.InspectionChanged += OnInspectionChanged;
                _model.ObservationChanged += OnObservationChanged;
                _model.Observations.ListChanged += OnObservationsListChanged;
                _model.SettingsSaved += OnSettingsSaved;
                _template = _model.Template;
                PrepareGrid();
            }
        }

        /// <summary>
        /// Worked out again on each read. The user must not be in viewer mode, must hold a valid
        /// licence and must have edit permission. One more condition must also hold: the
        /// observations belong to a plain pipe that is not a lateral, or the video recording
        /// feature is licensed, or the observations belong to a lateral and the section entry
        /// module is licensed. For example, node observations without the video recording feature
        /// are read-only.
        /// </summary>
        public bool CanEdit 
            => !Super.ViewerMode && IsLicenseValid && TORLATIX.ValvaRia.Database.Permissions.PermissionExtensions.HasRequiredPermissionWithNotification(TORLATIXCommon.Application.CurrentUser, PermissionType.EditPipeData) 
               && ((_model.IsPipe && !_model.IsLateral) || (ValvaRiaCommon.Application.Environment.CurrentLicense.CheckFeature(FeatureDefinitions.FI11_VideoRecording).Value == LicResult.Valid) 
               || (_model.IsPipe && _model.IsLateral && ValvaRiaCommon.Application.Environment.CurrentLicense?.CheckModule(Modules.SectionEntry).Value == LicResult.Valid));
        
        public UltraGrid Grid => actionGrid.Grid;

        public string GridName => "Observations";

        public bool IsMultiselectChecked => actionGrid.ActionPanel[ActionCode.Multiple].Checked;

        /// <summary>
        /// Returns the entity of the first selected row. With nothing selected it falls back to the
        /// first grid row, and it returns null only when the grid has no rows. Callers that attach
        /// or cast it expect a row to exist.
        /// </summary>
        private EntityObject CurrentObservation
        {
            get
            {
                if (actionGrid.Grid.Selected.Rows.Count > 0)
                    return ((ObservationRowModel)actionGrid.Grid.Selected.Rows[0].ListObject).DataObject as EntityObject;
                if (actionGrid.Grid.Rows.Count > 0)
                    return ((ObservationRowModel)actionGrid.Grid.Rows[0].ListObject).DataObject as EntityObject;
                return null;
            }
        }

        private bool IsLicenseValid => WCProject.CurrentProject?.IsLicenseValid ?? false;

        /// <summary>
        /// InitializeComponent must run first, because every later step uses actionGrid.
        /// InitializeCommands assigns the grid's context menu before the extra media items are
        /// added to it.
        /// </summary>
        public ObservationsControl()
        {
            InitializeComponent();
            actionGrid.Grid.SetSelectedRecordStyle();

            InitializeCommands();
            InitializeImagesList();
            AttachEventHandlers();
        }

        internal void NewObservation() => OnCreateClick();

        /// <summary>
        /// Deletes observations through DeleteMediaDialog, which does the work in a context. An
        /// empty list does nothing. While video recording is running, the delete is refused if any
        /// of the observations has a clip. CleverScan observation-change messages are suppressed
        /// while the dialog is open. The list is reloaded afterwards whatever the user chose.
        /// </summary>
        public void DeleteObservations(List<Guid> toDelete)
        {
            if (toDelete.Count == 0)
                return;

            if (FormBase.ActiveForm.IsVideoRecordingStarted && ObsWithVideoWillBeDeleted(toDelete))
            {
                VXMessageBox.Show(TORLATIX.Core.Translation.Msg(CLASS_NAME, "ObsCtrlCantDelete",
                    "You can't delete observation with video attached during video recording"), TORLATIXCommon.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            WCProject.CurrentProject.UserDatabase.ExecuteAction(context =>
            {
                CleverScanHelpers.SuppressObservationChangeMessage = true;
                using (var dialog = new DeleteMediaDialog(context))
                {
                    dialog.InitializeObservations(toDelete, _model.IsPipe);
                    dialog.ShowDialog();
                }
                CleverScanHelpers.SuppressObservationChangeMessage = false;
            });

            _model.GetObservations();
        }

        /// <summary>
        /// Loads the non-deleted observations with the given keys from SECOBS or NODOBS, depending
        /// on the model. Returns true if any of them has the clip flag set.
        /// </summary>
        private bool ObsWithVideoWillBeDeleted(List<Guid> toDelete)
        {
            bool hasObsWithVideoAttached = false;
            WCProject.CurrentProject.UserDatabase.ExecuteAction(context =>
            {
                IEnumerable<EntityObject> observations = _model.IsPipe
                    ? context.SECOBS.Where(obs => toDelete.Contains(obs.OBS_PK) && obs.OBS_Deleted == null).ToList()
                        .Cast<EntityObject>()
                    : context.NODOBS.Where(obs => toDelete.Contains(obs.OBS_PK) && obs.OBS_Deleted == null).ToList()
                        .Cast<EntityObject>();
                hasObsWithVideoAttached = observations.Any(obs => (bool)obs.GetValue(DCObservation.V_OBS_Clip));
            });
            return hasObsWithVideoAttached;
        }

        /// <summary>
        /// Builds the four action buttons and links them to the grid's context menu. In viewer mode
        /// or with an invalid licence every action is disabled. Otherwise each missing create, edit
        /// or delete permission disables its matching action.
        /// </summary>
        private void InitializeCommands()
        {
            var itemOptions = new ItemOptions
            {
                Align = Alignment.Center,
                Size = new Size(24, 24),
                AcceptFocus = false,
                Margin = new Padding(0, 0, 6, 0)
            };

            var addObservation = ActionItem.CreateAddItem(TORLATIX.Core.Translation.Txt(CLASS_NAME, "ContextMenuList_New", "New"), OnCreateClick);
            addObservation.Options = itemOptions;
            actionGrid.ActionPanel.Add(addObservation, pullRight: true);

            var editObservation = ActionItem.CreateEditItem(TORLATIX.Core.Translation.Txt(CLASS_NAME, "ContextMenuList_Edit", "Edit"), OnEditClick);
            editObservation.Options = itemOptions;
            actionGrid.ActionPanel.Add(editObservation, pullRight: true);

            var deleteObservation = ActionItem.CreateDeleteItem(TORLATIX.Core.Translation.Txt(CLASS_NAME, "ContextMenuList_Delete", "Delete"), OnDeleteClick);
            deleteObservation.Options = itemOptions;
            actionGrid.ActionPanel.Add(deleteObservation, pullRight: true);

            var multipleAction = ActionItem.CreateMultipleItem(TORLATIX.Core.Translation.Txt(CLASS_NAME, "contextMenuList_MultipleAction", "Multiple Action"), OnMultipleActionClick);
            multipleAction.Options = itemOptions;
            actionGrid.ActionPanel.Add(multipleAction, pullRight: true);

            actionGrid.ActionPanel.AssignContextMenu(actionGrid.Grid);
            AssignAdditionalContextMenuItems();

            if (Super.ViewerMode || !WCProject.CurrentProject.IsLicenseValid)
                actionGrid.ActionPanel.DisableAll(false);
            else
                actionGrid.ApplyUserPermission(
                    !TORLATIXCommon.Application.CurrentUser.HasRequiredPermission(PermissionType.CreatePipeData),
                    !TORLATIXCommon.Application.CurrentUser.HasRequiredPermission(PermissionType.EditPipeData),
                    !TORLATIXCommon.Application.CurrentUser.HasRequiredPermission(PermissionType.DeletePipeData));
        }

        /// <summary>
        /// Adds one item for each CellImage member, with the enum value as the data value. The icon
        /// is looked up by the member's name, and NoPicture comes from a different image list than
        /// the others. DataValueAndPicture makes the picture show.
        /// </summary>
        private void InitializeImagesList()
        {
            _cellImages = new ValueList();
            foreach (CellImage cellImage in Enum.GetValues(typeof(CellImage)).Cast<CellImage>())
            {
                var valueListItem = new ValueListItem(cellImage);
                valueListItem.Appearance.Image = cellImage == CellImage.NoPicture
                    ? Resources.Multimedia_16x16.Images[cellImage.ToString()]
                    : Resources.MultimediaIcon16x16(cellImage.ToString());
                _cellImages.ValueListItems.Add(valueListItem);
            }

            _cellImages.DisplayStyle = ValueListDisplayStyle.DataValueAndPicture;
        }

        /// <summary>
        /// The media items are added after the standard action items. They stay hidden until
        /// OnContextMenuPopup shows them for a suitable cell.
        /// </summary>
        private void AssignAdditionalContextMenuItems()
        {
            _mmSeparator = new ToolStripSeparator();
            _deleteMMItem = new ToolStripMenuItem("Delete", Resources.ButtonIcon16x16("Delete"), OnDeleteMMClick);
            _copyFileName = new ToolStripMenuItem(TORLATIX.Core.Translation.Txt(CLASS_NAME, "contextMenuList_CopyFileName", "Copy file name"), Resources.ButtonIcon16x16("Copy"), OnCopyFileName);
            _copyFilePath = new ToolStripMenuItem(TORLATIX.Core.Translation.Txt(CLASS_NAME, "contextMenuList_CopyFilePath", "Copy file path"), Resources.ButtonIcon16x16("Copy"), OnCopyFilePath);
            _openContainingFolder = new ToolStripMenuItem(TORLATIX.Core.Translation.Txt(CLASS_NAME, "contextMenuList_OpenContainingFolder", "Open containing folder"), Resources.TryToLoadFromResources("open_containing_folder"), OnOpenContainingFolder);

            actionGrid.Grid.ContextMenuStrip.Items.AddRange(new ToolStripItem[] { _copyFileName, _copyFilePath, _openContainingFolder, _mmSeparator, _deleteMMItem });
        }

        /// <summary>
        /// Maps a logical column name to a media type code and returns its folder under the project
        /// path. For example, Picture3 on a pipe gives "PI3" and ProjectPath\Picture\Sec. For the
        /// scan columns the active row decides. Only a CleverScan result from GetScanType gives
        /// CSC, so on a pipe even the CleverScan column resolves to SCA. Unknown columns give UKN
        /// and the Misc folder.
        /// </summary>
        private string GetMultimediaTypeAndDirectory(string columnKey, out string multimediaType)
        {
            var mediaDirectoryName = "";
            switch (columnKey)
            {
                case DCObservation.V_OBS_Clip:
                    multimediaType = "CLI";
                    mediaDirectoryName = _model.IsPipe ? "Video\\Sec" : "Video\\Nod";
                    break;
                case DCObservation.V_OBS_Picture1:
                    multimediaType = "PI1";
                    mediaDirectoryName = _model.IsPipe ? "Picture\\Sec" : "Picture\\Nod";
                    break;
                case DCObservation.V_OBS_Picture2:
                    multimediaType = "PI2";
                    mediaDirectoryName = _model.IsPipe ? "Picture\\Sec" : "Picture\\Nod";
                    break;
                case DCObservation.V_OBS_Picture3:
                    multimediaType = "PI3";
                    mediaDirectoryName = _model.IsPipe ? "Picture\\Sec" : "Picture\\Nod";
                    break;
                case DCObservation.V_OBS_Picture4:
                    multimediaType = "PI4";
                    mediaDirectoryName = _model.IsPipe ? "Picture\\Sec" : "Picture\\Nod";
                    break;
                case DCObservation.V_OBS_Picture5:
                    multimediaType = "PI5";
                    mediaDirectoryName = _model.IsPipe ? "Picture\\Sec" : "Picture\\Nod";
                    break;
                case DCObservation.V_OBS_Picture6:
                    multimediaType = "PI6";
                    mediaDirectoryName = _model.IsPipe ? "Picture\\Sec" : "Picture\\Nod";
                    break;
                case DCObservation.V_OBS_TallaDor:
                    multimediaType = "ESC";
                    mediaDirectoryName = "Module\\TallaDor";
                    break;
                case DCObservation.V_OBS_LaserScan:
                    multimediaType = "LSC";
                    mediaDirectoryName = "Module\\Laser";
                    break;
                case DCObservation.V_OBS_SonarScan:
                    multimediaType = "SON";
                    mediaDirectoryName = "Module\\ScanCam";
                    break;
                case DCObservation.V_OBS_Scan:
                case DCObservation.V_OBS_CleverScan:
                    var observationModel = actionGrid.Grid.ActiveRow?.ListObject as ObservationRowModel;
                    var scanExOrCleverscan = GetScanType(observationModel);
                    switch (scanExOrCleverscan)
                    {
                        case TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model.Enums.ScanType.CleverScan:
                            multimediaType = "CSC";
                            mediaDirectoryName = "Module\\CleverScan";
                            break;
                        default:
                            multimediaType = "SCA";
                            mediaDirectoryName = "Module\\ScanEx";
                            break;
                    }
                    break;
                default:
                    multimediaType = "UKN";
                    mediaDirectoryName = "Misc";
                    break;
            }

            return Path.Combine(WCProject.CurrentProject.ProjectPath, mediaDirectoryName);
        }

        /// <summary>
        /// Key, double-click, selection, edit, filter, drag and video position handlers are
        /// subscribed once here. UpdateControlState later removes or adds only the key and
        /// double-click pair.
        /// </summary>
        private void AttachEventHandlers()
        {
            AttachEditHandlers();

            actionGrid.Grid.ContextMenuStrip.Opening += OnContextMenuPopup;
            actionGrid.Grid.AfterSelectChange += OnAfterSelectChange;
            actionGrid.Grid.BeforeSelectChange += OnBeforeSelectChange;
            actionGrid.Grid.AfterCellUpdate += OnAfterCellUpdate;
            actionGrid.Grid.AfterRowFilterChanged += OnAfterRowFilterChanged;
            Super.MainVideoContainer.VideoPositionChanged += OnVideoPositionChanged;

            actionGrid.Grid.DragEnter += OnDragEnter;
            actionGrid.Grid.DragOver += OnDragOver;
            actionGrid.Grid.DragDrop += OnDragDrop;
            actionGrid.Grid.SelectionDrag += OnSelectionDrag;
            actionGrid.Grid.AllowDrop = true;
        }

        /// <summary>
        /// Holding only Ctrl cancels the selection change, so Ctrl-click cannot change the
        /// selection. The comparison is exact, so Ctrl together with Shift does not cancel.
        /// </summary>
        private void OnBeforeSelectChange(object sender, BeforeSelectChangeEventArgs e)
        {
            if (Control.ModifierKeys == Keys.Control)
                e.Cancel = true;
        }

        /// <summary>
        /// The cells get a light yellow background while any filter is active. Only columns that
        /// are known for ObservationRowModel are passed on to the observation filter.
        /// </summary>
        private void OnAfterRowFilterChanged(object sender, AfterRowFilterChangedEventArgs e)
        {
            Grid.DisplayLayout.Override.CellAppearance.BackColor = Grid.IsFilterActive() ? Color.LightYellow : Color.Empty;

            if (!actionGrid.Grid.TryGetColumn<ObservationRowModel>(e.Column.Key, out var columnInfo))
                return;
            (VxFilterProvider.VxFilter as VxFilter).HandleObservationFilter(_model.BaseObjectType, e, columnInfo);
        }

        /// <summary>
        /// Starts dragging the selected rows as a SelectedRowsCollection with the Move effect.
        /// OnDragDrop reads that collection back.
        /// </summary>
        private void OnSelectionDrag(object sender, CancelEventArgs e)
        {
            (sender as UltraGrid).DoDragDrop((sender as UltraGrid).Selected.Rows, DragDropEffects.Move);
        }

        /// <summary>
        /// Only pipe grids accept a row of the SINGLEMETHOD table, and they show the Link effect
        /// for it. For row reordering the effect is set in OnDragOver.
        /// </summary>
        private void OnDragEnter(object sender, DragEventArgs e)
        {
            if (_model.IsPipe)
            {
                var row = (DataRow)e.Data.GetData(typeof(DataRow));
                if (row != null && row.Table.TableName == "SINGLEMETHOD")
                    e.Effect = DragDropEffects.Link;
            }
        }

        /// <summary>
        /// Handles two kinds of drop. A SINGLEMETHOD row dropped on a section observation creates a
        /// job position at its distance, or at -1 when it has none. The position is linked to the
        /// observation's defect code and key, saved, and passed to an open job overview dialog. Any
        /// other drop reorders rows, using the first dragged row and the row under the drop point.
        /// </summary>
        private void OnDragDrop(object sender, DragEventArgs e)
        {
            var row = e.Data.GetData(typeof(DataRow)) as DataRow;
            if (row != null && row.Table.TableName == "SINGLEMETHOD")
            {
                var uiElement = Grid.DisplayLayout.UIElement.HitTest(e.X, e.Y);
                if (AccessibleObjectWrapper.FromAccessibleObject(uiElement) is UltraGridCell.CellAccessibleObject cell && (cell.Cell.Row?.IsDataRow ?? false))
                {
                    if (cell.Cell.Row.ListObject is ObservationRowModel observationWrapper)
                    {
                        if (observationWrapper.DataObject is SECOBS observation)
                        {
                            JOBPOS jobPos = null;

                            jobPos = FormBase.ActiveForm.CurrentWorkOrderPlanningPanel.New(row.Field<Guid>("SM_PK"), observation.OBS_Distance ?? -1, -1, WOMMethods.WOMMethodType.SectionPosition, false);

                            jobPos.POS_DefectCode = observation.OBS_OpCode;
                            jobPos.POS_Defect_REF = observation.OBS_PK;
                            
                            WCProject.CurrentProject.UserDatabase.Entity.SaveChanges(false);
                            if (WorkOrderJobOverviewDialog.Current != null)
                                WorkOrderJobOverviewDialog.Current.NewJobPos(jobPos);
                        }
                    }
                }
            }
            else
            {
                UltraGrid sourceControl = (UltraGrid)sender;
                UIElement uiElement = sourceControl.DisplayLayout.UIElement.ElementFromPoint(sourceControl.PointToClient(new Point(e.X, e.Y)));
                UltraGridRow dropTargedRow = uiElement.GetContext(typeof(UltraGridRow), true) as UltraGridRow;
                SelectedRowsCollection selectedRowsCollection = e.Data.GetData(typeof(SelectedRowsCollection)) as SelectedRowsCollection;
                UltraGridRow draggedRow = selectedRowsCollection[0];
                DoRowDragDrop(sourceControl, dropTargedRow, draggedRow);
            }
        }

        /// <summary>
        /// While a work-order method is dragged, the pointer shows Link only over a cell, and the
        /// row under the pointer becomes the selected row. While rows are dragged, the grid scrolls
        /// one line when the pointer is within 30 pixels of the top or 20 pixels of the bottom.
        /// Move is allowed only where CanDragDrop agrees.
        /// </summary>
        private void OnDragOver(object sender, DragEventArgs e)
        {
            var row = e.Data.GetData(typeof(DataRow)) as DataRow;
            if (row != null && row.Table.TableName == "SINGLEMETHOD")
            {
                var uiElement = Grid.DisplayLayout.UIElement.HitTest(e.X, e.Y);
                if (AccessibleObjectWrapper.FromAccessibleObject(uiElement) is UltraGridCell.CellAccessibleObject cell)
                {
                    e.Effect = DragDropEffects.Link;
                    if (!cell.Cell.Row.IsActiveRow)
                    {
                        cell.Cell.Row.Activate();
                        cell.Cell.Row.Selected = true;
                    }
                }
                else
                {
                    e.Effect = DragDropEffects.None;
                }
            }
            else
            {
                UltraGrid sourceControl = (UltraGrid)sender;
                Point pointOnControl = sourceControl.PointToClient(new Point(e.X, e.Y));
                UIElement uiElement = sourceControl.DisplayLayout.UIElement.ElementFromPoint(pointOnControl);
                UltraGridRow dropTargedRow = uiElement.GetContext(typeof(UltraGridRow), true) as UltraGridRow;
                SelectedRowsCollection selectedRowsCollection = e.Data.GetData(typeof(SelectedRowsCollection)) as SelectedRowsCollection;
                UltraGridRow draggedRow = selectedRowsCollection?[0];
                if (pointOnControl.Y < 30)
                {
                    sourceControl.ActiveRowScrollRegion.Scroll(RowScrollAction.LineUp);
                }
                else if (pointOnControl.Y > (sourceControl.Height - 20))
                {
                    sourceControl.ActiveRowScrollRegion.Scroll(RowScrollAction.LineDown);
                }
                if (CanDragDrop(dropTargedRow, draggedRow))
                    e.Effect = DragDropEffects.Move;
                else
                    e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// Moves the dragged row in the binding list, then saves the new sort orders. The insert
        /// index is clamped to the rows that exist. Sort orders from the lower to the higher of the
        /// two indexes are set to each row's list position. For example, dragging index 3 to index
        /// 1 in [a,b,c,d] gives [a,d,b,c], and d, b and c get 1, 2 and 3.
        /// </summary>
        private void DoRowDragDrop(UltraGrid grid, UltraGridRow droppedRow, UltraGridRow draggedRow)
        {
            GridModelBindingList<ObservationRowModel> observations = _model.Observations;
            var draggedObservation = draggedRow.ListObject as ObservationRowModel;
            var droppedObservation = droppedRow.ListObject as ObservationRowModel;

            var takenFrom = draggedRow.Index;
            var insertAt = droppedRow == null || droppedRow.Index > grid.Rows.Count ? grid.Rows.Count - 1 : droppedRow.Index < 0 ? 0 : droppedRow.Index;

            observations.RemoveAt(draggedRow.Index);
            observations.Insert(insertAt, draggedObservation);
            Grid.Rows[insertAt].Selected = true;

            WCProject.CurrentProject.UserDatabase.ExecuteAction(context =>
            {
                observations.ForEach(rowModel => context.Attach(rowModel.DataObject as EntityObject));

                // The dragged observation first takes the target's sort order, or the row count
                // when there is no target. The loop below then overwrites it with its list
                // position.
                if (draggedObservation.DataObject.GetType() == typeof(SECOBS))
                    (draggedObservation.DataObject as SECOBS).OBS_SortOrder = droppedObservation != null ? (droppedObservation.DataObject as SECOBS).OBS_SortOrder : observations.Count;

                if (draggedObservation.DataObject.GetType() == typeof(NODOBS))
                    (draggedObservation.DataObject as NODOBS).OBS_SortOrder = droppedObservation != null ? (droppedObservation.DataObject as NODOBS).OBS_SortOrder : observations.Count;

                var minIndex = takenFrom < insertAt ? takenFrom : insertAt;
                var maxIndex = takenFrom < insertAt ? insertAt : takenFrom;
                for (int i = minIndex, end = maxIndex + 1; i < end; i++)
                {
                    if (draggedObservation.DataObject.GetType() == typeof(SECOBS))
                        (observations[i].DataObject as SECOBS).OBS_SortOrder = i;
                    else
                        (observations[i].DataObject as NODOBS).OBS_SortOrder = i;
                }

                context.SaveChanges(false);
            });

            // Reloads the grid data so the rows show the saved order.
            Grid.Rows.Refresh(RefreshRow.ReloadData);
        }

        /// <summary>
        /// Allows a drop only between two observations that both have a distance, or a depth for
        /// node observations, and whose values are equal at two decimals. A missing value counts as
        /// -1 and blocks the drop. Math.Round on a decimal rounds halves to even, so 12.345 and
        /// 12.344 both become 12.34 and may be swapped, while 12.35 and 12.34 may not.
        /// </summary>
        private bool CanDragDrop(UltraGridRow droppedRow, UltraGridRow draggedRow)
        {
            bool canDragDrop = false;
            if (droppedRow != null)
            {
                var dropTargetedObservation = droppedRow.ListObject as ObservationRowModel;
                var draggedObservation = draggedRow?.ListObject as ObservationRowModel;

                if (dropTargetedObservation != null && draggedObservation != null)
                {
                    var propertyToBeChecked = dropTargetedObservation.DataObject.GetType() == typeof(SECOBS) ? nameof(SECOBS.OBS_Distance) : nameof(NODOBS.OBS_Depth);
                    var dropTargetDistance = (decimal?)((EntityObject)dropTargetedObservation.DataObject).GetValue(propertyToBeChecked) ?? -1;
                    var draggedObservationDistance = (decimal?)((EntityObject)draggedObservation.DataObject).GetValue(propertyToBeChecked) ?? -1;
                    canDragDrop = dropTargetDistance > -1 && draggedObservationDistance > -1 && (Math.Round(dropTargetDistance, 2) == Math.Round(draggedObservationDistance, 2));
                }
            }
            return canDragDrop;
        }

        private void AttachEditHandlers()
        {
            actionGrid.Grid.KeyDown += OnListKeyDown;
            actionGrid.Grid.DoubleClickCell += OnDoubleClickCell;
        }

        /// <summary>
        /// Video position events count only when the video is not paused and synchronisation is on.
        /// The grid's kind must also match the project's active object type. The lateral check
        /// comes last and overrides "SEC", because a lateral is also a pipe.
        /// </summary>
        private bool ShouldProccesVideoPositionChanged()
        {
            if (Super.MainVideoContainer.IsVideoPaused) return false;
            if (Super.MainVideoContainer.IsSynchronizationEnabled)
            {
                if (_model == null)
                    return false;
                string lat = "NOD";
                if (_model.IsPipe)
                    lat = "SEC";
                if (_model.IsLateral)
                    lat = "LAT";
                return lat == WCProject.CurrentProject.ActiveSecLatNod;
            }
            return false;
        }

        /// <summary>
        /// Follows the video position by picking the observation whose time counter is the latest
        /// one not after the position. Observations sorted before the playing observation are
        /// skipped. The search stops at another observation with its own clip, or at the first time
        /// past the position. For example, with times of 0, 10 and 30 seconds from the playing one
        /// onward and the position at 20 seconds, the 10-second one is picked. Time counters that
        /// cannot be parsed are ignored.
        /// </summary>
        private void OnVideoPositionChanged(object sender, VideoPositionChangedEventArgs args)
        {
            if (!ShouldProccesVideoPositionChanged()) return;
            if (!(_model?.Observations?.Count > 0)) return;

            // When the playing observation is the last row, the list is walked in reverse order.
            var observations = _model.Observations.Last().Id == args.Observation.OBS_PK
                ? _model.Observations.Reverse()
                : _model.Observations;

            var latestTime = double.MinValue;
            IObservation newObservation = null;
            foreach (var observationModel in observations)
            {
                var obsTimeCtr = Convert.ToString(((EntityObject)observationModel.DataObject).GetValue(DCObservation.OBS_TimeCtr));
                var obsSortOrder = Convert.ToInt32(((EntityObject)observationModel.DataObject).GetValue(DCObservation.OBS_SortOrder));

                var isVideoClip = Convert.ToBoolean(((EntityObject)observationModel.DataObject).GetValue(DCObservation.V_OBS_Clip));

                if (TimeSpan.TryParse(obsTimeCtr, out var timeCtr))
                {
                    if (args.Observation.OBS_SortOrder > obsSortOrder) continue;

                    if (isVideoClip && observationModel.Id != args.Observation.OBS_PK)
                        break;

                    if (timeCtr.TotalSeconds > args.VideoPosition.TotalSeconds)
                        break;

                    if (latestTime < timeCtr.TotalSeconds)
                    {
                        latestTime = timeCtr.TotalSeconds;
                        newObservation = (IObservation)observationModel.DataObject;
                    }
                }
            }

            if (newObservation != null)
                _model.ObservationId = newObservation.OBS_PK;
        }

        /// <summary>
        /// The header colour is changed only when the saved settings colour differs from the colour
        /// shown now.
        /// </summary>
        private void OnSettingsSaved(object sender, EventArgs e)
        {
            var currentHeaderColor = Grid?.GetFirstColumnHeaderBackColor();
            var settingsColor = UISettings.Current.GeneralColors_Observations;
            if (currentHeaderColor != settingsColor)
                Grid?.SetColumnHeadersBackColor(UISettings.Current.GeneralColors_Observations);
        }

        /// <summary>
        /// An empty selection is not allowed to stay: the active row is selected again instead.
        /// Otherwise the selected observation becomes the model's current one, with _selectRow
        /// false so the model does not push the selection back. The video is moved to its time
        /// counter, the description is spoken if enabled, and ScanEx moves to its distance and
        /// clock position. Each of these falls back to 0 when its value is missing.
        /// </summary>
        private void OnAfterSelectChange(object sender, AfterSelectChangeEventArgs e)
        {
            if (actionGrid.Grid.Selected.Rows.Count == 0)
            {
                if (actionGrid.Grid.ActiveRow != null)
                    actionGrid.Grid.ActiveRow.Selected = true;
                return;
            }

            if (!(CurrentObservation is IObservation observation)) return;

            _selectRow = false;
            _model.ObservationId = observation.OBS_PK;
            _selectRow = true;

            ProgressNotificationReceiver.Main.ResetAnimation();

            if (Super.MainVideoContainer.IsSynchronizationEnabled)
                Super.MainVideoContainer.SetPlaybackTimePosition(observation.OBS_TimeCtr);
            if (UISettings.Current.Speech_Activate)
                Super.SpeechSpeak(observation.OBS_Observation);

            var distance = observation.V_OBS_Distance ?? 0;
            var clockPos = observation.OBS_ClockPos1 ?? 0;
            ScanExInteraction.SetPosition((float)distance, clockPos, -1);
        }

        /// <summary>
        /// Builds the grid from the model. The reference columns are switched to images, and the
        /// button column is added for those models. OnGetValue is hooked before the data source is
        /// bound, so the first paint already shows icons. UpdateControlState runs while
        /// _gridPrepared is still false. It therefore sets only the menu state, and locking for old
        /// inspections waits for the next inspection change.
        /// </summary>
        private void PrepareGrid()
        {
            _model.Observations.Columns.Where(e => e.Reference == DCObservation.OBS_LateralSection_REF || e.Reference == DCObservation.OBS_Entry_REF)
                ?.ForEach(refCol => refCol.TemplateType = typeof(Image));

            if (_model.IsIST)
                PrepareISTColumn();

            _model.Observations.OnGetValue += OnGetValue;
            actionGrid.Grid.DataSource = _model.Observations;
            actionGrid.Grid.UpdateGridLayout(_model.GridListFont, Color.LightSteelBlue);
            var gridConfig = new GridConfig
            {
                Columns = _model.Observations.Columns,
                ApplicationConfig = TORLATIXCommon.Application.Configuration,
                UserPermissions = TORLATIXCommon.Application.CurrentUser.UserLevel,
                HeaderColor = UISettings.Current.GeneralColors_Observations,
                ShowRowNumbersInsteadOfSortOrder = UISettings.Current.GeneralSettings_GridShowRowNumbers
            };
            actionGrid.Grid.UpdateColumns(gridConfig);
            SetImagesList();

            // The rate value column is made editable only when the licence is not in demo mode.
            // Its editor commits the value as soon as a choice is picked.
            if (actionGrid.Grid.DisplayLayout.Bands[0].Columns.Exists("OBS_RateValue"))
            {
                var column = actionGrid.Grid.DisplayLayout.Bands[0].Columns["OBS_RateValue"];
                column.Editor.SelectionChanged += EditorOnSelectionChanged;
                if (ValvaRiaCommon.Application.Environment.CurrentLicense.KeyMode != LicMode.Demo)
                    column.CellActivation = Activation.AllowEdit;
            }

            UpdateControlState(_model.InspectionId);

            actionGrid.ActionPanel[ActionCode.Add].Enabled = CanEdit;
            actionGrid.ActionPanel[ActionCode.Edit].Enabled = CanEdit;
            actionGrid.ActionPanel[ActionCode.Delete].Enabled = CanEdit;
            actionGrid.ActionPanel[ActionCode.Multiple].Enabled = CanEdit;

            Grid.SetupGridAccessibility();
            _gridPrepared = true;
        }

        /// <summary>
        /// Runs plugins on the grid, then runs row-binding plugins once for each grid row, all
        /// inside one database context. The grid uses the stored template name, while each row uses
        /// the name of the project's current section template.
        /// </summary>
        private void RunPlugins()
        {
            var gridWithPhoto = new PluginModelGridWithPhoto()
            {
                Grid = Grid,
                MainType = _model.IsPipe ? typeof(SECOBS) : typeof(NODOBS),
                CurrentTemplateKey = _template.Name
            };

            PluginRunner.RunPlugins(new PluginContext(gridWithPhoto, PluginExecutionType.InDataGrid));

            WCProject.CurrentProject.UserDatabase.ExecuteAction(context =>
            {
                foreach (var row in Grid.Rows)
                {
                    var rowWithPhoto = new PluginModelRowWithPhoto()
                    {
                        Row = row,
                        MainType = _model.IsPipe ? typeof(SECOBS) : typeof(NODOBS),
                        Entity = (row.ListObject as ObservationRowModel).DataObject as EntityObject,
                        CurrentTemplateKey = WCProject.CurrentProject.CurrentTemplateSection.Name,
                        DbContext = context
                    };

                    PluginRunner.RunPlugins(new PluginContext(rowWithPhoto, PluginExecutionType.RowDataBinding));
                }
            });
        }

        /// <summary>
        /// Leaves edit mode with the chosen value applied as soon as a rate is picked.
        /// AfterCellUpdate can then save it at once.
        /// </summary>
        private void EditorOnSelectionChanged(object sender, EventArgs e)
        {
            (sender as EditorWithCombo)?.ExitEditMode(false, true);
        }

        private void SetActionMenusEnabled(bool enabled = true)
        {
            actionGrid.ActionPanel.Enabled = enabled;
            actionGrid.Grid.ContextMenuStrip.Enabled = enabled;
        }

        /// <summary>
        /// Each column that the grid layout set to the Image style becomes a drop-down bound to the
        /// shared ValueList. The CellImage values from OnGetValue then show as pictures.
        /// </summary>
        private void SetImagesList()
        {
            var observationBand = actionGrid.Grid.DisplayLayout.Bands[0];
            observationBand.Layout.ValueLists.Add(_cellImages);

            for (var i = 0; i < observationBand.Columns.Count; i++)
            {
                var column = observationBand.Columns[i];
                if (column.Style != Infragistics.Win.UltraWinGrid.ColumnStyle.Image)
                    continue;

                column.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDown;
                column.ValueList = _cellImages;
            }
        }

        /// <summary>
        /// Adds an unbound, centred button column, 40 pixels wide, with filtering turned off.
        /// OnClickCellButton uses each cell's Tag to record whether cutting was done.
        /// </summary>
        private void PrepareISTColumn()
        {
            var column = actionGrid.Grid.DisplayLayout.Bands[0].Columns.Add("%IST%", "-");

            column.Header.Appearance.TextHAlign = HAlign.Center;
            column.AllowRowFiltering = DefaultableBoolean.False;
            column.Width = 40;
            column.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.Button;
            column.ButtonDisplayStyle = Infragistics.Win.UltraWinGrid.ButtonDisplayStyle.Always;
            column.CellButtonAppearance.BackColor = Color.LightGray;
            column.CellButtonAppearance.Image = Resources.ButtonIcon16x16("ISTCutting");
            column.CellButtonAppearance.ImageHAlign = HAlign.Center;
            column.CellAppearance.TextHAlign = HAlign.Center;
            column.Header.ToolTipText = TORLATIX.Core.Translation.Tip(CLASS_NAME, "AddISTGridColumns_Cut", "Click to cut at this position");
            column.CellActivation = Activation.AllowEdit;
            actionGrid.Grid.ClickCellButton += OnClickCellButton;
        }

        /// <summary>
        /// Refused while a 3D measurement is running. An existing lateral link is kept up to date
        /// and the lateral is selected in the section grid. With no link, a user with edit rights
        /// can create or choose a lateral. The row argument is not read; CurrentObservation
        /// decides.
        /// </summary>
        private void HandleReferenceLateralClick(ObservationRowModel row)
        {
            if (CurrentObservation == null) return;
            if (Super.TheMainForm.Measurement3DInProgress)
            {
                VXMessageBox.Show(TORLATIX.Core.Translation.Txt(CLASS_NAME, "NewLateralCreationAllowed_During3DGS", "Operation not allowed during a 3DGS measurement."), TORLATIX.Core.Translation.Txt(CLASS_NAME, "NewLateralCreationAllowed_NotAllowed", "Not Allowed"));
                return;
            }

            if (CurrentObservation is SECOBS obs)
            {
                if (obs.OBS_LateralSection_REF.HasValue)
                {
                    AutoCreateLateralsService.MaintainObservationLateralConnection(obs);
                    SelectLateral(obs.OBS_LateralSection_REF.Value);
                    return;
                }
            }

            if (CanEdit)
                CreateOrSelectLateral();
        }

        /// <summary>
        /// Refused while a 3D measurement is running. Casts the current observation to NODOBS, then
        /// opens the linked node entry, or lets a user with edit rights create or choose one.
        /// </summary>
        private void HandleReferenceEntryClick()
        {
            if (CurrentObservation == null) return;
            if (Super.TheMainForm.Measurement3DInProgress)
            {
                VXMessageBox.Show(TORLATIX.Core.Translation.Txt(CLASS_NAME, "NewEntryCreationAllowed_During3DGS", "Node Entry creation is not allowed during a 3DGS measurement."), TORLATIX.Core.Translation.Txt(CLASS_NAME, "NewEntryCreationAllowed_NotAllowed", "Operation not Allowed"));
                return;
            }

            if (((NODOBS)CurrentObservation).OBS_Entry_REF.HasValue)
                SelectNodeEntry(((NODOBS)CurrentObservation).OBS_Entry_REF.Value);
            else if (CanEdit)
                CreateOrSelectNodeEntry();
        }

        private void SelectNodeEntry(Guid nodeEntryId)
        {
            // Returns without opening anything when the entry no longer exists.
            var entry = WCProject.CurrentProject.UserDatabase.ExecuteFunc(
                context => context.NODENTRY.FirstOrDefault(n => n.NOE_PK == nodeEntryId));
            if (entry == null)
                return;

            ShowEditFormForNewNodeEntry(entry);
        }

        private void SelectLateral(Guid lateralId)
        {
            // Returns without selecting anything when the lateral section no longer exists.
            var lateral = WCProject.CurrentProject.UserDatabase.ExecuteFunc(context => context.SECTION.FirstOrDefault(section => section.OBJ_PK == lateralId));
            if (lateral == null)
                return;

            GridSelectionHelper.SelectSection(lateralId);
        }

        /// <summary>
        /// Sizes the dialog like the owning FormBase, which is the parent form or its owner. A
        /// newly created lateral is set up together with its non-deleted parent section and opened
        /// in the lateral editor. The current row's cached lateral is reset either way, so its
        /// reference cell reads the link again.
        /// </summary>
        private void CreateOrSelectLateral()
        {
            using (var lateralDialog = new LateralSelectionDialog(_model.ObservationId, _model.BaseObjectId, _model.InspectionId))
            {
                var form = (FormBase)(ParentForm is FormBase ? ParentForm : ParentForm.Owner);
                lateralDialog.Size = form.Size;
                lateralDialog.ShowDialog(form);

                WCProject.CurrentProject.UserDatabase.ExecuteAction(context =>
                {
                    if (lateralDialog.NewlyCreatedLateral != null)
                    {
                        SECTION section = context.SECTION.FirstOrDefault(sec =>
                            sec.OBJ_PK == lateralDialog.NewlyCreatedLateral.OBJ_Section_REF && sec.OBJ_Deleted == null);
                        VX.VideoRecording.ProceedCreateNewLateral(section, lateralDialog.NewlyCreatedLateral);
                        ShowEditFormForNewLateral(lateralDialog.NewlyCreatedLateral);
                    }
                });
            }

            _model.Observations.FirstOrDefault(obsRowModel => obsRowModel.Id == _model.ObservationId)?.ResetLateral();
        }

        private void CreateOrSelectNodeEntry()
        {
            // Uses the same owner and sizing as CreateOrSelectLateral. Only a newly created entry
            // opens the node editor.
            using (var nodeEntryDialog = new NodeEntrySelectionDialog(_model.ObservationId, _model.BaseObjectId))
            {
                var form = (FormBase)(ParentForm is FormBase ? ParentForm : ParentForm.Owner);
                nodeEntryDialog.Size = form.Size;
                nodeEntryDialog.ShowDialog(form);

                if (nodeEntryDialog.NewlyCreatedNodeEntry != null)
                    ShowEditFormForNewNodeEntry(nodeEntryDialog.NewlyCreatedNodeEntry);
            }
        }

        private void ShowEditFormForNewLateral(SECTION newlyCreatedLateral)
        {
            // The lateral editor must be running before the form is read from the project,
            // selected and opened for editing.
            Super.TheMainForm.RunFunction_LSEditor();
            var lsForm = (LSForm)WCProject.CurrentProject.LSForm;

            lsForm.TrySelectSection(newlyCreatedLateral);
            lsForm.Edit(newlyCreatedLateral.OBJ_PK);
        }

        private void ShowEditFormForNewNodeEntry(NODENTRY newlyCreatedNodeEntry)
        {
            // The node editor must be running before its form can select the parent node and open
            // the wizard on the new entry.
            Super.TheMainForm.RunFunction_NodeEditor();
            var nodeForm = (NodeForm)WCProject.CurrentProject.NodeForm;
            nodeForm.TrySelectMainObjectWithId(newlyCreatedNodeEntry.NOE_Node_FK);
            nodeForm.TryOpenNodeWizardWithRowId(newlyCreatedNodeEntry.NOE_PK);
        }

        private void PlayVideo(EntityObject observation, string fileName)
        {
            Super.MainVideoContainer.PlayVideofile(fileName, observation);
        }

        /// <summary>
        /// The default button is the second one, No, so pressing Enter does not overwrite a photo.
        /// </summary>
        private bool OverwritePicture()
        {
            return VXMessageBox.Show(TORLATIX.Core.Translation.Txt(CLASS_NAME, "RequestMediaFile_OverwritePhoto", "Do you want to overwrite existing photo?"), TORLATIXCommon.Application.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) == DialogResult.Yes;
        }

        /// <summary>
        /// True during live video or during playback. Picture clicks then take a frame instead of
        /// showing the stored photo.
        /// </summary>
        private static bool VideoIsPlaying()
        {
            return Super.MainVideoContainer.CurrentMode.HasFlag(VideoContainer.ContainerMode.LiveVideo) || Super.MainVideoContainer.CurrentMode.HasFlag(VideoContainer.ContainerMode.PlaybackVideo);
        }

        private void SaveNewVideo(EntityObject observation, string multimediaType)
        {
            // Does nothing when the file dialog was cancelled. Otherwise the video is stored under
            // the CLI-style type given by the caller and played at once.
            var fileName = SelectExternalMediaFile(observation, multimediaType);
            if (!String.IsNullOrEmpty(fileName))
            {
                fileName = WCProject.CurrentProject.SaveNewVideo(observation, fileName, multimediaType);
                PlayVideo(observation, fileName);
            }
        }

        /// <summary>
        /// Shows a photo together with every other photo of the inspection for browsing. Without a
        /// file name, the stored media file of the given type is used. A name without a backslash
        /// has no folder and stops the method. The clicked file's folder is taken as the folder of
        /// all the other photos too.
        /// </summary>
        private void DisplayPhoto(Guid observationId, string multimediaType, string fileName = null)
        {
            WCProject.CurrentProject.UserDatabase.ExecuteAction(context =>
            {
                var observation = GetObservation(observationId, context);
                if (String.IsNullOrEmpty(fileName))
                    fileName = MediaHelper.GetMediaFile(observation, multimediaType);

                if (fileName.IndexOf("\\", StringComparison.Ordinal) < 0) return;

                var baseFolder = fileName.Substring(0, fileName.LastIndexOf("\\", StringComparison.Ordinal));
                var photos = GetInspectionPhotoList(context, baseFolder);
                Super.MainVideoContainer.PlayPhotofile(fileName, photos);
            });
        }

        private EntityObject GetObservation(Guid observationId, WCUSEREntities context)
        {
            // Node and section observations live in different tables, and only non-deleted rows
            // are returned.
            return !_model.IsPipe
                ? context.NODOBS.FirstOrDefault(obs => obs.OBS_PK == observationId && obs.OBS_Deleted == null)
                : (EntityObject)context.SECOBS.FirstOrDefault(obs => obs.OBS_PK == observationId && obs.OBS_Deleted == null);
        }

        /// <summary>
        /// The TallaDor window opens only if a module licence session can be obtained. The
        /// session is logged out straight after, not when the window closes. The cast to
        /// SectionForm assumes a section form exists.
        /// </summary>
        private void OpenTallaDor(Guid observationId, string scanFileName = null)
        {
            var moduleHandle = ValvaRiaCommon.Application.Environment.CurrentLicense.LoginModule(Modules.TallaDor);
            if (moduleHandle > 0)
            {
                var tallador = TORLATIX.ValvaRia.TallaDor.UI.MainForm.GetInstance();
                // The window is shown only when loading succeeds. The current pipe distance is
                // sent to TallaDor either way.
                if (tallador.LoadTallaDor(_model.InspectionId, _model.BaseObjectId, FormBase.ActiveForm.CurrentTemplate.Unit()))
                    tallador.Show();
                TORLATIX.ValvaRia.TallaDor.UI.MainForm.DistanceChanged(_model.BaseObjectId, (WCProject.CurrentProject.SectionForm as SectionForm).GetVisualPipe().GetCurrentDistance());

                ValvaRiaCommon.Application.Environment.CurrentLicense.LogoutSession(moduleHandle);
            }
        }

        /// <summary>
        /// Stores the chosen TallaDor file, refreshes the cell icon and opens the window. An empty
        /// result from the file selection, as after a cancel, does nothing.
        /// </summary>
        private void SaveNewTallaDor(EntityObject observation)
        {
            var fileName = SelectExternalMediaFile(observation, "ESC");
            if (fileName != "")
            {
                WCProject.CurrentProject.SaveNewTallaDor(observation, fileName);
                NotifyPropertyChanged(DCObservation.V_OBS_TallaDor);
                OpenTallaDor((Guid)observation.GetValue(DCObservation.OBS_PK), fileName);
            }
        }

        /// <summary>
        /// While video runs, a frame is taken and may be rejected in the preview, which deletes it
        /// and returns an empty name. Otherwise the user picks a file. The photo is stored and the
        /// row model updated in one context. Only a photo picked from a file is shown afterwards,
        /// so a frame from live video does not break into the running video.
        /// </summary>
        private void SaveNewPhoto(EntityObject observation, string propertyName, string multimediaType)
        {
            var fromLiveVideo = false;
            var fileName = "";
            if (VideoIsPlaying())
            {
                fileName = Super.MainVideoContainer.PhotoFromLiveVideo(true);
                fileName = PicturePreviewAcceptance(fileName);
                fromLiveVideo = true;
            }
            else
                fileName = SelectExternalMediaFile(observation, multimediaType);

            if (!String.IsNullOrEmpty(fileName))
            {
                WCProject.CurrentProject.UserDatabase.ExecuteAction(context =>
                {
                    fileName = WCProject.CurrentProject.SaveNewPhoto(observation, fileName, multimediaType);
                    _model.Observations.Update(observation);
                    context.SaveChanges(false);
                });
                if (!fromLiveVideo)
                    DisplayPhoto((Guid)observation.GetValue(DCObservation.OBS_PK), multimediaType, fileName);
            }
        }

        /// <summary>
        /// Lists the non-deleted picture media, the types beginning with PI, of the non-deleted
        /// observations of the current inspection. They are sorted by distance, then sort order,
        /// then type, so PI1 comes before PI2 at the same position. Each path is baseFolder plus
        /// the stored file name. Sections are tagged LAT or SEC, and nodes are tagged NOD.
        /// </summary>
        private List<VideoContainerPhotoViewModel> GetInspectionPhotoList(WCUSEREntities context, string baseFolder)
        {
            if (_model.IsPipe)
            {
                var parentType = _model.IsLateral ? "LAT" : "SEC";
                return context.SECOBSMM.Join(context.SECOBS,
                        obsMM => obsMM.OMM_Observation_FK,
                        obs => obs.OBS_PK,
                        (obsMM, obs) => new { obsMM, obs })
                    .Where(
                        t1 => t1.obs.OBS_Inspection_FK == _model.InspectionId && t1.obs.OBS_Deleted == null &&
                              t1.obsMM.OMM_Deleted == null && t1.obsMM.OMM_Type.StartsWith("PI"))
                    .OrderBy(t1 => t1.obs.OBS_Distance).ThenBy(t1 => t1.obs.OBS_SortOrder).ThenBy(t1 => t1.obsMM.OMM_Type)
                    .Select(t1 => new { t1.obs.OBS_PK, t1.obsMM.OMM_PK, t1.obsMM.OMM_FileName })
                    .ToList().Select(x => new VideoContainerPhotoViewModel()
                    {
                        MediaId = x.OMM_PK,
                        ParentId = x.OBS_PK,
                        PhotoPath = Path.Combine(baseFolder, x.OMM_FileName),
                        ParentType = parentType
                    }).ToList();
            }
            else
            {
                var parentType = "NOD";
                return context.NODOBSMM.Join(context.NODOBS,
                        obsMM => obsMM.OMM_Observation_FK,
                        obs => obs.OBS_PK,
                        (obsMM, obs) => new { obsMM, obs })
                    .Where(
                        t1 => t1.obs.OBS_Inspection_FK == _model.InspectionId && t1.obs.OBS_Deleted == null &&
                              t1.obsMM.OMM_Deleted == null && t1.obsMM.OMM_Type.StartsWith("PI"))
                    .OrderBy(t1 => t1.obs.OBS_Distance).ThenBy(t1 => t1.obs.OBS_SortOrder).ThenBy(t1 => t1.obsMM.OMM_Type)
                    .Select(t1 => new { t1.obs.OBS_PK, t1.obsMM.OMM_PK, t1.obsMM.OMM_FileName })
                    .ToList().Select(x => new VideoContainerPhotoViewModel()
                    {
                        ParentId = x.OBS_PK,
                        MediaId = x.OMM_PK,
                        PhotoPath = Path.Combine(baseFolder, x.OMM_FileName),
                        ParentType = parentType
                    }).ToList();
            }
        }

        /// <summary>
        /// Asks for an external media file and copies it into the project. It returns the path that
        /// the caller should store, or an empty string when the dialog was cancelled or the file
        /// was rejected. The target name starts with the current object's key, cleaned of
        /// characters not allowed in file names, followed by an underscore. Most types then
        /// broadcast a message naming the copied file.
        /// </summary>
        private string SelectExternalMediaFile(EntityObject observation, string multimediaType)
        {
            var sourcePath = "";
            var lat = "";
            var refName = "";
            var entityId = Guid.Empty;
            var isMisc = false;

            var currentData = WCProject.CurrentProject.ProjectModel;
            if (_model.IsPipe)
            {
                lat = "Sec";
                // The key comes from the project model's current lateral, section or node, not
                // from the observation that was passed in.
                refName = (_model.IsLateral ? currentData.GetLateral() : currentData.GetSection())?.OBJ_Key;
                entityId = (_model.IsLateral ? currentData.GetLateralObservation() : currentData.GetSectionObservation())?.OBS_PK ?? Guid.Empty;
            }
            else
            {
                lat = "Nod";
                refName = currentData.GetNode()?.OBJ_Key;
                entityId = currentData.GetNodeObservation()?.OBS_PK ?? Guid.Empty;
                isMisc = true;
            }

            if (refName == null)
                refName = string.Empty;
            refName = Super.StripUnallowedFilenameChars(refName) + "_";

            FileHandler fileHandler = null;
            var fileToCopy = "";
            var photoFilesFilter = TORLATIX.Core.Translation.Alt(CLASS_NAME, "SelectExternalMediaFile_AllPhotoFiles", "All photo files");
            var videoFilesFilter = TORLATIX.Core.Translation.Alt(CLASS_NAME, "SelectExternalMediaFile_AllVideoFiles", "All video files");
            var allFilesFilter = TORLATIX.Core.Translation.Alt(CLASS_NAME, "SelectExternalMediaFile_AllFiles", "All files");
            var scanExFilesFilter = TORLATIX.Core.Translation.Alt(CLASS_NAME, "SelectExternalMediaFile_AllScanExFiles", "Scan Explorer Files");
            var tallaDorFilesFilter = TORLATIX.Core.Translation.Alt(CLASS_NAME, "SelectExternalMediaFile_AllTallaDorFiles", "TallaDor Files");
            var cleverScanFilesFilter = TORLATIX.Core.Translation.Alt(CLASS_NAME, "SelectExternalMediaFile_AllCleverScanFiles", "CleverScan Files");

            using (var importMediaFileDialog = new OpenFileDialog())
            {
                importMediaFileDialog.Multiselect = false;
                importMediaFileDialog.CheckFileExists = true;
                var guid = Guid.NewGuid();
                // Scan and TallaDor targets use the prefix plus a new GUID with dashes turned into
                // underscores. Pictures use the GUID with dashes plus a yyyyMMdd_HHmmss timestamp,
                // and videos use the GUID alone.
                var fileName = refName + guid.ToString().Replace("-", "_");
                // Misc\Transfer is the starting folder, except for pictures and videos, which
                // start in their own project folders.
                importMediaFileDialog.InitialDirectory = Path.Combine(WCProject.CurrentProject.ProjectPath, "Misc\\Transfer");
                if (multimediaType.StartsWith("PI"))
                {
                    importMediaFileDialog.Title = TORLATIX.Core.Translation.Txt(CLASS_NAME, "SelectExternalMediaFile_SelectPhoto", "Select photo file");
                    importMediaFileDialog.Filter = $"{photoFilesFilter}|*.bmp;*.gif;*.jpg;*.jpeg;*.png|{allFilesFilter} (*.*)|*.*";
                    var picturePath = Path.Combine(WCProject.CurrentProject.ProjectPath, "Picture", lat);
                    fileToCopy = Path.Combine(picturePath, refName + guid + "_" + DateTime.Now.ToString("yyyyMMdd_HHmmss"));
                    importMediaFileDialog.InitialDirectory = picturePath;
                }
                else if (multimediaType.Equals("CLI") || multimediaType.Equals("CL2") || multimediaType.Equals("CL3"))
                {
                    importMediaFileDialog.Title = TORLATIX.Core.Translation.Txt(CLASS_NAME, "SelectExternalMediaFile_SelectVideo", "Select video file");
                    importMediaFileDialog.Filter = $"{videoFilesFilter}|*.mpg;*.mpeg;*.avi;*.mp2;*.mp4;*.wmv;*.asf|{allFilesFilter} (*.*)|*.*";
                    var videoPath = Path.Combine(WCProject.CurrentProject.ProjectPath, "Video", lat);
                    fileToCopy = Path.Combine(videoPath, refName + guid);
                    importMediaFileDialog.InitialDirectory = videoPath;
                }
                else if (multimediaType.Equals("SCA"))
                {
                    importMediaFileDialog.Title = TORLATIX.Core.Translation.Txt(CLASS_NAME, "SelectExternalMediaFile_SelectScanEx", "Select scan file");
                    // Node observations also accept export.x3d files and zip archives in the scan
                    // filter.
                    importMediaFileDialog.Filter = $"{scanExFilesFilter}|header*.txt;*.ipf;*.r3d{(isMisc ? ";export.x3d;*.zip" : string.Empty)}|{allFilesFilter} (*.*)|*.*";
                    fileToCopy = Path.Combine(WCProject.CurrentProject.ProjectPath, "Module\\ScanEx", fileName);
                }
                else if (multimediaType.Equals("ESC"))
                {
                    importMediaFileDialog.Title = TORLATIX.Core.Translation.Txt(CLASS_NAME, "SelectExternalMediaFile_SelectTallaDorDetailsFile", "Select tallador details file");
                    importMediaFileDialog.Filter = $"{tallaDorFilesFilter}|*.csv|{allFilesFilter} (*.*)|*.*";
                    fileToCopy = Path.Combine(WCProject.CurrentProject.ProjectPath, "Module\\TallaDor", fileName);
                }
                else if (multimediaType.Equals("CSC"))
                {
                    importMediaFileDialog.Title = TORLATIX.Core.Translation.Txt(CLASS_NAME, "SelectExternalMediaFile_SelectCleverScan", "Select scan file");
                    importMediaFileDialog.Filter = $"{cleverScanFilesFilter}|export.x3d|{allFilesFilter} (*.*)|*.*|*.zip";
                    fileToCopy = Path.Combine(WCProject.CurrentProject.ProjectPath, "Module\\CleverScan", fileName);
                }

                if (importMediaFileDialog.ShowDialog() == DialogResult.OK)
                {
                    var isPhotoFile = multimediaType.StartsWith("PI");
                    // A picture that is not a valid image shows a warning. sourcePath stays empty,
                    // so the method returns an empty string.
                    if (isPhotoFile && !CoreLib.IsValidImageFile(importMediaFileDialog.FileName))
                    {
                        VXMessageBox.Show(TORLATIX.Core.Translation.Msg(CLASS_NAME, "SelectExternalMediaFile_PhotoFileInvalid", "This file is not a valid photo"), TORLATIXCommon.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    else if (File.Exists(importMediaFileDialog.FileName))
                    {
                        fileHandler = new FileHandler(importMediaFileDialog.FileName);
                        _progress = new ProgressNotification(0.0f, 100.0f);

                        // Any scan path that contains "RPP", in any letter case, goes to the RPP
                        // importer. The importer also gives a video, which is saved as the clip.
                        // The scan message is sent here, because the early return skips the common
                        // broadcast at the end.
                        if (multimediaType.Equals("SCA") || multimediaType.Equals("CSC"))
                        {
                            FileInfo file = new FileInfo(importMediaFileDialog.FileName);
                            if (file.FullName.ToUpperInvariant().Contains("RPP"))
                            {
                                var importResult = ImportRppScan.Import(ParentForm, fileHandler, fileToCopy, file, _progress, CopyProgressHandler, lat, refName);
                                if (!importResult.Imported)
                                    return string.Empty;

                                WCProject.CurrentProject.SaveNewVideo(observation, importResult.VideoPath, "CLI");

                                Core.Messaging.SpreadMessage(this, Messages.ObservationScanSelected, sourcePath, fileHandler);

                                return Path.Combine(importResult.ScanFilePath, importMediaFileDialog.SafeFileName);
                            }

                            // CleverScan files and zip archives are returned as the original path
                            // without copying. The caller imports them, and no selection message
                            // is sent.
                            if (CleverScanHelpers.IsCleverScanFile(importMediaFileDialog.FileName))
                                return importMediaFileDialog.FileName;

                            if (Path.GetExtension(importMediaFileDialog.FileName).EqualsCaseLess(".zip"))
                                return importMediaFileDialog.FileName;

                            // An IPF file is copied alone into a folder named after the target.
                            // Any other scan format copies its whole folder, subfolders included.
                            // For that copy, progress is measured against the total size of all
                            // the files.
                            if (file.Extension.ContainsCaseLess("IPF"))
                            {
                                _progress.ProgressStart(0.0f, TORLATIX.Core.Translation.Alt(CLASS_NAME, "SelectExternalMediaFile_CopyFileProgress", "Import file '{0}'", fileHandler.Filename));
                                if (!Directory.Exists(fileToCopy))
                                    Directory.CreateDirectory(fileToCopy);
                                var filePath = Path.Combine(fileToCopy, file.Name);
                                fileHandler.CopyTo(filePath, true, CopyProgressHandler);
                            }
                            else
                            {
                                var directory = file.Directory;
                                DirectoryInfo source = new DirectoryInfo(directory.FullName);
                                var directoryLength = source.EnumerateFiles("*.*", SearchOption.AllDirectories).Sum(fi => fi.Length);
                                _progress.ProgressStart(0, TORLATIX.Core.Translation.Alt(CLASS_NAME, "SelectExternalMediaFile_CopyDirectoryProgress", "Import directory '{0}'", directory.Name));

                                var progress = new DirectoryProgress(_progress, directoryLength);
                                Super.DirectoryCopy(directory.FullName, fileToCopy, true, false, progress.CopyProgressDirectory);
                            }

                            // The returned path points to the selected file's name inside the
                            // copied folder, for example ScanEx\<name>\header.txt.
                            sourcePath = fileToCopy + @"\" + file.Name;
                        }
                        else
                        {
                            // The source extension is added in lower case, so a picture ending in
                            // .JPG is stored ending in .jpg.
                            fileToCopy += fileHandler.FileInfo.Extension.ToLowerInvariant();

                            _progress.ProgressStart(0.0f, TORLATIX.Core.Translation.Alt(CLASS_NAME, "SelectExternalMediaFile_CopyFileProgress", "Import file '{0}'", fileHandler.Filename));
                            fileHandler.CopyTo(fileToCopy, true, CopyProgressHandler);

                            // A .txt file with the same base name next to a source video is copied
                            // beside the stored video.
                            if (multimediaType.Equals("CLI") || multimediaType.Equals("CL2") || multimediaType.Equals("CL3"))
                            {
                                FileInfo gpsFileDest = new FileInfo(fileToCopy);
                                FileInfo gpsFileSource = new FileInfo(importMediaFileDialog.FileName);
                                string gpsDest = gpsFileDest.Directory + "\\" + gpsFileDest.Name.Replace(gpsFileDest.Extension, ".txt");
                                string gpsSource = gpsFileSource.Directory + "\\" + gpsFileSource.Name.Replace(gpsFileSource.Extension, ".txt");
                                if (File.Exists(gpsSource))
                                    File.Copy(gpsSource, gpsDest);
                            }
                            else if (multimediaType.Equals("ESC"))
                            {
                                // TallaDor needs two more files, a summary and a defect file,
                                // picked one after another with the same dialog. Cancelling either
                                // one skips it without error.
                                importMediaFileDialog.Filter = $"{tallaDorFilesFilter}|*.csv|{allFilesFilter} (*.*)|*.*";
                                importMediaFileDialog.Title = TORLATIX.Core.Translation.Txt(CLASS_NAME, "SelectExternalMediaFile_SelectTallaDorSummaryFile", "Select tallador summary file");
                                fileHandler = CopyTallaDorFile(importMediaFileDialog, fileName + "_summary", fileHandler);
                                importMediaFileDialog.Title = TORLATIX.Core.Translation.Txt(CLASS_NAME, "SelectExternalMediaFile_SelectTallaDorDefectFile", "Select tallador defect file");
                                fileHandler = CopyTallaDorFile(importMediaFileDialog, fileName + "_defect", fileHandler);
                            }
                            sourcePath = fileToCopy;
                        }
                    }
                }
            }

            // Exactly one message is sent, chosen by the type prefix. CSC and unknown types send
            // none from here.
            if (sourcePath != "")
            {
                if (multimediaType.StartsWith("PI"))
                {
                    Core.Messaging.SpreadMessage(this, Messages.ObservationPhotoSelected, sourcePath, fileHandler);
                }
                else if (multimediaType.StartsWith("CLI") || multimediaType.StartsWith("CL2") || multimediaType.StartsWith("CL3"))
                {
                    Core.Messaging.SpreadMessage(this, Messages.ObservationVideoSelected, sourcePath, fileHandler);
                }
                else if (multimediaType.StartsWith("SCA"))
                {
                    Core.Messaging.SpreadMessage(this, Messages.ObservationScanSelected, sourcePath, fileHandler);
                }
                else if (multimediaType.StartsWith("ESC"))
                {
                    Core.Messaging.SpreadMessage(this, Messages.ObservationTallaDorSelected, sourcePath, fileHandler);
                }
            }
            return sourcePath;
        }

        internal void ResetControl()
        {
            _model.GetObservations();
        }

        /// <summary>
        /// Copies one extra TallaDor file as &lt;fileTo&gt; plus its lower-case extension into
        /// Module\TallaDor. A cancelled dialog or a missing file returns the previous handler. The
        /// caller therefore keeps the last file that was actually copied.
        /// </summary>
        private FileHandler CopyTallaDorFile(OpenFileDialog dlg, string fileTo, FileHandler fileFrom)
        {
            if (dlg.ShowDialog() != DialogResult.OK)
                return fileFrom;
            if (!File.Exists(dlg.FileName))
                return fileFrom;

            fileFrom = new FileHandler(dlg.FileName);
            fileTo = Path.Combine(WCProject.CurrentProject.ProjectPath, "Module\\TallaDor", fileTo) + fileFrom.FileInfo.Extension.ToLowerInvariant();
            _progress = new ProgressNotification(0.0f, 100.0f);
            _progress.ProgressStart(0.0f, TORLATIX.Core.Translation.Alt(CLASS_NAME, "SelectExternalMediaFile_CopyFileProgress", "Import file '{0}'", fileFrom.Filename));
            fileFrom.CopyTo(fileTo, true, CopyProgressHandler);
            return fileFrom;
        }

        /// <summary>
        /// Copy callback that keeps the UI responsive and reports progress. When transferred
        /// reaches total, the progress ends and is cleared, so later calls change nothing. With
        /// total 0 this happens at once and nothing is divided by zero. Otherwise the percentage
        /// uses integer division, so 250 of 1000 bytes gives 25. The copy is always allowed to
        /// continue.
        /// </summary>
        private FileHandler.CopyProgressResult CopyProgressHandler(
            long total,
            long transferred,
            long streamSize,
            long StreamByteTrans,
            uint dwStreamNumber,
            FileHandler.CopyProgressCallbackReason reason,
            IntPtr hSourceFile,
            IntPtr hDestinationFile,
            IntPtr lpData)
        {
            Application.DoEvents();

            if (_progress != null)
            {
                if (transferred >= total)
                {
                    _progress.ProgressEnd();
                    _progress = null;
                }
                else
                    _progress.Progress((transferred * 100) / total);
            }

            return FileHandler.CopyProgressResult.ProgressContinue;
        }
        /// <summary>
        /// The preview is on by default. Rejecting the picture deletes the captured file and
        /// returns an empty string, which stops the save.
        /// </summary>
        private string PicturePreviewAcceptance(string file)
        {
            if (TORLATIXCommon.Application.Configuration.GetFirstSettingBool("GeneralSettings_OpenPicturePreviewDialog", true) && File.Exists(file))
            {
                using (var dlg = new PicturePreview(file))
                {
                    if (dlg.ShowDialog(this) != DialogResult.OK)
                    {
                        File.Delete(file);
                        file = String.Empty;
                    }
                }
            }
            return file;
        }

        /// <summary>
        /// Returns OK without asking once the user has chosen to hide the warning. That choice is
        /// saved only when the user answered OK and ticked the box.
        /// </summary>
        private static DialogResult OverwriteDistance()
        {
            var result = DialogResult.OK;
            if (!TORLATIXCommon.Application.Configuration.GetFirstSettingBool("GeneralSettings_HideDistanceEditWarning"))
            {
                var resultExt = VXMessageBox.Show(TORLATIX.Core.Translation.Msg(CLASS_NAME, "GridList_RequestSetDistance", "Overwrite distance?"), TORLATIXCommon.Application.Title, MessageBoxButtons.OKCancel, true);
                if (resultExt.DialogResult == DialogResult.OK && resultExt.CheckboxResult)
                {
                    TORLATIXCommon.Application.Configuration.SetSetting("GeneralSettings_HideDistanceEditWarning", ConfigControl.CheckBox, resultExt.CheckboxResult);
                    TORLATIXCommon.Application.Configuration.Save();
                }
                result = resultExt.DialogResult;
            }
            return result;
        }

        /// <summary>
        /// Returns the first *.inc file that Directory.GetFiles lists in the scan's folder. A null
        /// path or a folder without such a file gives an empty string.
        /// </summary>
        private string GetInclinationPath(string filePath)
        {
            if (filePath != null)
            {
                string[] inc = Directory.GetFiles(Path.GetDirectoryName(filePath), "*.inc");
                if (!inc.Any())
                    return string.Empty;
                return inc[0];
            }

            return string.Empty;
        }

        /// <summary>
        /// With no row given, the first selected row is used, so a row must be selected. The row
        /// model raises the change, and the grid redraws that cell.
        /// </summary>
        private void NotifyPropertyChanged(string columnName, ObservationRowModel changedRow = null)
        {
            if (changedRow == null)
                changedRow = (ObservationRowModel)actionGrid.Grid.Selected.Rows[0].ListObject;
            changedRow.NotifyPropertyChanged(columnName);
        }

        /// <summary>
        /// The path is copied only when the file exists, so a missing file leaves the clipboard as
        /// it was.
        /// </summary>
        private void OnCopyFilePath(object sender, EventArgs e)
        {
            var filePath = GetScanMediaFilePath();
            if (File.Exists(filePath))
                Clipboard.SetText(filePath);
        }

        private void OnCopyFileName(object sender, EventArgs e)
        {
            var filePath = GetScanMediaFilePath();
            if (File.Exists(filePath))
                Clipboard.SetText(Path.GetFileName(filePath));
        }

        /// <summary>
        /// Finds the file behind the context-menu column. The folder defaults to the type's project
        /// folder. A stored path that is an existing folder replaces it, and a stored relative path
        /// is used under the default folder only when that folder exists. For example, a stored
        /// "Sub" under Picture\Sec gives Picture\Sec\Sub. All four menu Tags hold the same column
        /// name, so the copy-name item's Tag serves every item.
        /// </summary>
        private string GetScanMediaFilePath()
        {
            var fileDirectory = "";
            var fileName = "";
            var path = GetMultimediaTypeAndDirectory((string)_copyFileName.Tag, out var multimediaType);

            WCProject.CurrentProject.UserDatabase.ExecuteAction(context =>
            {
                var obsId = (Guid)CurrentObservation.GetValue(DCObservation.OBS_PK);
                var fileInfo = !_model.IsPipe
                    ? context.NODOBSMM.Where(obsMM => obsMM.OMM_Observation_FK == obsId && obsMM.OMM_Deleted == null && obsMM.OMM_Type == multimediaType)
                        .Select(x => new { x.OMM_FilePath, x.OMM_FileName }).FirstOrDefault()
                    : context.SECOBSMM.Where(obsMM => obsMM.OMM_Observation_FK == obsId && obsMM.OMM_Deleted == null && obsMM.OMM_Type == multimediaType)
                        .Select(x => new { x.OMM_FilePath, x.OMM_FileName }).FirstOrDefault();
                if (!string.IsNullOrWhiteSpace(fileInfo.OMM_FilePath))
                {
                    if (Directory.Exists(fileInfo.OMM_FilePath))
                    {
                        path = fileInfo.OMM_FilePath;
                    }
                    else
                    {
                        var custom = Path.Combine(path, fileInfo.OMM_FilePath);
                        if (Directory.Exists(custom))
                            path = custom;
                    }
                }
                fileDirectory = path;
                fileName = fileInfo.OMM_FileName;
            });

            return Path.Combine(fileDirectory, fileName);
        }

        /// <summary>
        /// Deletes after a confirmation whose default is No. A lateral reference column removes the
        /// lateral, node and entry links. The lateral's own section link is cleared only when no
        /// other observation still points at the lateral. Any other column marks the media record
        /// deleted, clears its flag and refreshes the cell. Saving, the broadcast and validation
        /// follow in both cases.
        /// </summary>
        private void OnDeleteMMClick(object sender, EventArgs e)
        {
            if (VXMessageBox.Show(TORLATIX.Core.Translation.Msg(CLASS_NAME, "ContextMenuList_DeleteContext_ConfirmMessage", "Are you sure you want to delete '{0}'?", _lastContextMenuColumn.Caption), TORLATIXCommon.Application.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                return;

            GetMultimediaTypeAndDirectory((string)_deleteMMItem.Tag, out var multimediaType);

            WCProject.CurrentProject.UserDatabase.ExecuteAction(context =>
            {
                context.Attach(CurrentObservation);
                if (_deleteMMItem.Tag.ToString().IndexOf(DCObservation.OBS_LateralSection_REF) != -1)
                {
                    var observation = (SECOBS)CurrentObservation;
                    var section = context.SECTION.FirstOrDefault(x => x.OBJ_PK == observation.OBS_LateralSection_REF);
                    observation.OBS_LateralSection_REF = null;
                    observation.OBS_ConnectedNode_REF = null;
                    observation.OBS_Entry_REF = null;

                    if (DeleteMediaDialog.CountOtherObservationsWithSameLateralREF(context, observation,
                        new HashSet<Guid>(new[] { observation.OBS_PK }))
                        == 0)
                    {
                        if (section != null)
                            section.OBJ_Section_REF = null;

                        (actionGrid.Grid.Selected.Rows[0].ListObject as ObservationRowModel).ResetLateral();
                    }
                }
                else
                {
                    var obsId = (Guid)CurrentObservation.GetValue(DCObservation.OBS_PK);
                    var entityToDelete = !_model.IsPipe ?
                        (EntityObject)context.NODOBSMM.FirstOrDefault(obsMM => obsMM.OMM_Observation_FK == obsId && obsMM.OMM_Deleted == null && obsMM.OMM_Type == multimediaType) :
                        context.SECOBSMM.FirstOrDefault(obsMM => obsMM.OMM_Observation_FK == obsId && obsMM.OMM_Deleted == null && obsMM.OMM_Type == multimediaType);

                    // For pipe scans, inclination data is handled even when no scan media record
                    // is found below.
                    if (_model.IsPipe && multimediaType == "SCA")
                    {
                        // if observation has no more scan assigned then remove all measurements that were connected to this scan
                        DeleteScanAttachedInclination(context);
                    }

                    if (entityToDelete != null)
                    {
                        context.MarkDeleted(entityToDelete);
                        CurrentObservation.SetValue(_deleteMMItem.Tag.ToString(), false);
                        NotifyPropertyChanged(_deleteMMItem.Tag.ToString());
                    }
                }
                
                context.SaveAndSendMessages();
                TORLATIX.App.ValvaRia.VX.Helpers.ValidationHelper.LaunchValidationForCurrentGridObject();
            });
        }

        /// <summary>
        /// Does nothing when the inspection has no INC measurements. Measurements named
        /// ValvaRiaDigiSewer are deleted without asking. Otherwise the user must confirm, with No
        /// as the default, before the INC data is deleted.
        /// </summary>
        private void DeleteScanAttachedInclination(WCUSEREntities context)
        {
            if (!ValvaRiaMeasurement.CheckExistence(_model.InspectionId, context, "INC"))
                return;

            if (ValvaRiaMeasurement.CheckExistence(_model.InspectionId, context, t => t.MES_Name == "ValvaRiaDigiSewer"))
            {
                ValvaRiaMeasurement.DeleteMeasurements(_model.InspectionId, context, t => t.MES_Name == "ValvaRiaDigiSewer");
                return;
            }

            if (VXMessageBox.Show(TORLATIX.Core.Translation.Msg(CLASS_NAME, "DeleteScanAttachedInclination_Confirmation", "Delete the inclination data attached to this scan?"), TORLATIXCommon.Application.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                ValvaRiaMeasurement.DeleteMeasurements(_model.InspectionId, context, "INC");
            }
        }

        /// <summary>
        /// Node models check their template conditions and warn when new observations are not
        /// allowed. Other models can always create observations.
        /// </summary>
        private bool IsCreateAllowed()
        {
            if (_model is INodeObjectModel nodeModel)
            {
                nodeModel.EvaluateTemplateConditions(out var editMode, out var insertMode, out var nodeCreationAllowed);
                if (!nodeCreationAllowed)
                {
                    VXMessageBox.Show(TORLATIX.Core.Translation.Msg(CLASS_NAME, "OnCreateClick", "Its forbidden to add new node observations under current condition of this node"),
                        TORLATIXCommon.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Opens the new-observation window for the current inspection. A successful result whose
        /// code type flags have bit 2 set starts the NewObservation macro. The grid then scrolls to
        /// the current row.
        /// </summary>
        private void OnCreateClick()
        {
            if (!IsCreateAllowed()) return;

            var form = (FormBase)(ParentForm is FormBase ? ParentForm : ParentForm.Owner);

            var result = ObservationWindowService.Instance.NewObservation(_model.CurrentInspection);

            if (result.Type != ObservationResultType.Success) return;

            var quickFacto = (long?)(result.Observation as EntityObject).GetValue("OBS_CodeTypeFlags");
            if (quickFacto.HasValue && CoreLib.BitMaskTestAny(quickFacto, 2L))
                Core.Messaging.SpreadMessage(this, Messages.ExecuteMacro, TORLATIX.App.ValvaRia.VX.LOGIC.Macro.MacroConst.ExecuteMacroFrom.NewObservation);

            ScrollToCurrentRowOrFirst();
        }

        /// <summary>
        /// Looks only at rows that pass the filter and are not group-by rows. It scrolls to the
        /// model's current observation, or to the first such row when that one is not shown.
        /// </summary>
        protected void ScrollToCurrentRowOrFirst()
        {
            UltraGridRow row = null;
            if (_model.ObservationId != Guid.Empty)
                row = Grid.Rows.GetFilteredInNonGroupByRows()
                    .FirstOrDefault(gridRow => ((ObservationRowModel)gridRow.ListObject)?.Id == _model.ObservationId);

            if (row == null && Grid.Rows.Count > 0)
                row = Grid.Rows.GetFilteredInNonGroupByRows().First();

            if (row != null)
                actionGrid.Grid.ActiveRowScrollRegion.ScrollRowIntoView(row);
        }

        private void OnEditClick()
        {
            if (!CanEdit) return;

            // Only an IObservation opens the edit window, so a model with no current observation
            // does nothing.
            if (_model.CurrentObservation is IObservation observation)
                ObservationWindowService.Instance.EditObservation(observation);
        }

        /// <summary>
        /// In multiple-action mode, the keys of the rows returned by GetMultipleSelected are
        /// deleted. Otherwise only the first selected row is deleted. With no selection nothing
        /// happens.
        /// </summary>
        private void OnDeleteClick()
        {
            if (actionGrid.Grid.Selected.Rows == null || actionGrid.Grid.Selected.Rows.Count == 0)
                return;

            List<Guid> toDelete;
            if (actionGrid.ActionPanel[ActionCode.Multiple].Checked)
                toDelete = actionGrid.Grid.GetMultipleSelected<ObservationRowModel>().Select(rowModel => rowModel.Id).ToList();
            else
                toDelete = new List<Guid> { ((ObservationRowModel)actionGrid.Grid.Selected.Rows[0].ListObject).Id };
            DeleteObservations(toDelete);
        }

        /// <summary>
        /// Switches multiple-action mode on or off and shows or hides the selection column to
        /// match. Edit and Add are disabled while the mode is on and enabled again when it is
        /// switched off.
        /// </summary>
        private void OnMultipleActionClick()
        {
            actionGrid.ActionPanel[ActionCode.Multiple].Checked = !actionGrid.ActionPanel[ActionCode.Multiple].Checked;
            if (actionGrid.ActionPanel[ActionCode.Multiple].Checked)
            {
                actionGrid.ActionPanel[ActionCode.Edit].Enabled = false;
                actionGrid.ActionPanel[ActionCode.Add].Enabled = false;
            }
            else
            {
                actionGrid.ActionPanel[ActionCode.Edit].Enabled = true;
                actionGrid.ActionPanel[ActionCode.Add].Enabled = true;
            }
            actionGrid.Grid.SwitchMultipleActionColumn(actionGrid.ActionPanel[ActionCode.Multiple].Checked);
        }

        /// <summary>
        /// Reacts only to Reset notifications once the grid is prepared and visible. Each row's
        /// accessible name is set to the observation key. The model's current observation is kept
        /// when it is still in the grid, and otherwise the first observation takes its place. Open
        /// defects are then coloured and row plugins run.
        /// </summary>
        private void OnObservationsListChanged(object sender, ListChangedEventArgs e)
        {
            if (!Visible || _model == null || !_gridPrepared || e.ListChangedType != ListChangedType.Reset)
                return;

            if (_model.Observations.Count > 0)
            {
                foreach (var row in Grid.Rows)
                    row.AccessibilityObject.Name = ((row.ListObject as ObservationRowModel)?.DataObject as IObservation)?.OBS_PK.ToString();

                if (_model.ObservationId != Guid.Empty)
                {
                    var exists = SelectObservationOnGrid(_model.ObservationId);
                    if (!exists)
                        _model.ObservationId = _model.Observations[0].Id;
                }
                else
                    _model.ObservationId = _model.Observations[0].Id;

                ChangeRowColor();
                RunPlugins();
            }
        }

        private void OnInspectionChanged(object sender, Guid inspectionId)
        {
            UpdateControlState(inspectionId);
        }

        /// <summary>
        /// The action menus are enabled only while an inspection is set. For an old inspection, the
        /// grid is disabled and the key and double-click handlers are removed, so it becomes
        /// read-only. Those handlers are added again only when the grid was disabled, so they are
        /// never subscribed twice.
        /// </summary>
        private void UpdateControlState(Guid inspectionId)
        {
            SetActionMenusEnabled((inspectionId != Guid.Empty));
            if (!Visible || !_gridPrepared)
                return;

            var isOldInspection = false;
            WCProject.CurrentProject.UserDatabase.ExecuteAction(context =>
            {
                isOldInspection = _model.IsPipe
                    ? context.SECINSP.FirstOrDefault(insp => insp.INS_Deleted == null && insp.INS_PK == inspectionId)?.V_INS_Old ?? false
                    : context.NODINSP.FirstOrDefault(insp => insp.INS_Deleted == null && insp.INS_PK == inspectionId)?.V_INS_Old ?? false
                    ;
            });

            if (isOldInspection)
            {
                actionGrid.Disable();
                DetachEditHandlers();
            }
            else
            {
                if (!actionGrid.IsEnabled)
                {
                    actionGrid.Enable();
                    AttachEditHandlers();
                }
            }
        }

        private void OnObservationChanged(object sender, Guid observationId)
        {
            if (!Visible) return;
            // Selects the row only when the change did not come from this control's own selection,
            // as marked by _selectRow.
            if (_selectRow && observationId != Guid.Empty)
                SelectObservationOnGrid(observationId);
        }

        /// <summary>
        /// Selects only the row with the given key and clears the selection of every other row. The
        /// selection events are detached meanwhile, so this neither writes back to the model nor
        /// falls under the Ctrl cancel. Returns whether the row was found.
        /// </summary>
        private bool SelectObservationOnGrid(Guid observationId)
        {
            var found = false;
            actionGrid.Grid.BeforeSelectChange -= OnBeforeSelectChange;
            actionGrid.Grid.AfterSelectChange -= OnAfterSelectChange;
            foreach (var row in actionGrid.Grid.Rows)
            {
                if (((ObservationRowModel)row.ListObject)?.Id == observationId)
                {
                    row.Selected = true;
                    found = true;
                }
                else
                    row.Selected = false;
            }
            actionGrid.Grid.AfterSelectChange += OnAfterSelectChange;
            actionGrid.Grid.BeforeSelectChange += OnBeforeSelectChange;
            return found;
        }

        private void ChangeRowColor()
        {
            foreach (var gridRow in actionGrid.Grid.Rows)
            {
                // Only section observations marked as open continuous defects get the settings
                // colour as their row background.
                var observation = (gridRow.ListObject as ObservationRowModel)?.DataObject as SECOBS;
                if (observation != null && observation.V_OBS_OpenContDefect)
                    gridRow.Appearance.BackColor = UISettings.Current.GeneralColors_OpenContDefect;
            }
        }

        private void OnGridListFontChanged(object sender, FontData e)
        {
            actionGrid.Grid.UpdateGridLayout(_model.GridListFont);
        }

        private void OnVisibleChanged(object sender, EventArgs e)
        {
            // Builds the grid the first time the control becomes visible, when the Model setter
            // has not already done so.
            if (Visible && !_gridPrepared)
                PrepareGrid();
        }

        private void OnOpenContainingFolder(object sender, EventArgs e)
        {
            string filePath = GetScanMediaFilePath();
            // The folder is opened only when the file itself still exists.
            if (File.Exists(filePath))
                Process.Start(Path.GetDirectoryName(filePath));
        }

        /// <summary>
        /// Data values that OnGetValue stores in the media cells and that _cellImages maps to
        /// icons. Each member's name is also the name of its resource image, so renaming a member
        /// needs a matching resource name.
        /// </summary>
        private enum CellImage
        {
            NoPicture = 0,
            Lateral = 1,
            CleverScan = 2,
            ScanEx = 3,
            LaserScan = 4,
            TallaDor = 5,
            Camera = 6,
            Clip = 7,
            NoClip = 8,
        }
    }
}
