/*
 * Handles the observation grid's mouse, keyboard and cell events and runs the media, distance,
 * time and reference workflows they start. Each handler turns the grid's bound column key into a
 * logical column name: a column with RefersTo uses its Reference, any other uses its own key. It
 * then picks its action with a switch on that name. Changes go through a UserDatabase context: the
 * entity is attached, changed and saved there, and then a RepeaterChanged message is broadcast.
 * Many paths end with _model.GetObservations() to reload the list. The handlers share the model,
 * CurrentObservation (the first selected row), the context-menu item Tags and the
 * _disableScanHandler guard.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using TORLATIX.App.ValvaRia.VX.DIALOGS;
using TORLATIX.App.ValvaRia.VX.LOGIC;
using TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan;
using TORLATIX.App.ValvaRia.VX.LOGIC.Observations;
using TORLATIX.App.ValvaRia.VX.LOGIC.Synchronization;
using static TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model.Enums;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model.Interfaces;
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.Core.UI.Infrastructure;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.Net.Enums;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Permissions;
using TORLATIX.ValvaRia.Database.Records;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.LOGIC;
using TORLATIX.ValvaRia.Business.Permissions;
using TORLATIX.ValvaRia.CommonBase.Extensions;
using TORLATIX.ValvaRia.Inclination;
using TORLATIX.ValvaRia.Standards;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using TORLATIX.ValvaRia.UI;

namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.Observations
{
    public partial class ObservationsControl
    {
        /// <summary>
        /// Runs each time the grid's context menu opens. All media items are hidden first, so that
        /// items shown for an earlier cell do not stay visible for this one. The method then finds
        /// the cell under the cursor and makes its row the current one. The copy, open-folder and
        /// delete items appear only for media columns whose flag is set, and for lateral reference
        /// columns that hold a link. On any early return, the menu keeps only its standard action
        /// items.
        /// </summary>
        private void OnContextMenuPopup(object sender, EventArgs e)
        {
            _copyFileName.Visible = false;
            _copyFilePath.Visible = false;
            _openContainingFolder.Visible = false;
            _deleteMMItem.Visible = false;
            _mmSeparator.Visible = false;

            // Turns the screen cursor position into client coordinates and hit-tests the grid
            // layout there. If no element is under the cursor, the method stops with every media
            // item still hidden.
            var pt = PointToClient(Control.MousePosition);
            UIElement element = Grid.DisplayLayout.UIElement.ElementFromPoint(pt);
            if (element == null) return;

            var cell = (UltraGridCell)element.GetContext(typeof(UltraGridCell), true);
            if (cell == null || cell.Row == null) return;

            // The delete item needs both an enabled grid and edit rights. An old inspection
            // disables the grid through UpdateControlState, so the delete item stays hidden for it
            // even when the user may edit.
            var currentlyEnabled = actionGrid.IsEnabled && CanEdit;

            // Activating and selecting the clicked row makes CurrentObservation point at it. The
            // flag checks below read CurrentObservation, and so do the copy, open-folder and
            // delete click handlers later.
            cell.Row.Activate();
            cell.Row.Selected = true;

            // A grid column with no matching GridColumnInfo gets no media items. A column that
            // refers to another field is handled under that field's name, so the cases below match
            // the logical name and not the bound key.
            var columnInfo = _model.Observations.Columns.FirstOrDefault(col => col.BoundColumn == cell.Column.Key);
            if (columnInfo == null) return;
            var columnName = columnInfo.RefersTo != null ? columnInfo.Reference : cell.Column.Key;

            // The delete confirmation in OnDeleteMMClick reads this column's Caption. All four
            // Tags carry the logical column name, which the click handlers pass to
            // GetMultimediaTypeAndDirectory to find the media type code.
            _lastContextMenuColumn = columnInfo;
            _deleteMMItem.Text = TORLATIX.Core.Translation.Txt(CLASS_NAME, "ContextMenuList_DeleteContextGeneral", "Delete '{0}'", cell.Column.Header.Caption);
            _deleteMMItem.Tag = columnName;
            _openContainingFolder.Tag = columnName;
            _copyFilePath.Tag = columnName;
            _copyFileName.Tag = columnName;

            switch (columnName)
            {
                case DCObservation.V_OBS_Clip:
                case DCObservation.V_OBS_Picture1:
                case DCObservation.V_OBS_Picture2:
                case DCObservation.V_OBS_Picture3:
                case DCObservation.V_OBS_Picture4:
                case DCObservation.V_OBS_Picture5:
                case DCObservation.V_OBS_Picture6:
                case DCObservation.V_OBS_TallaDor:
                case DCObservation.V_OBS_LaserScan:
                case DCObservation.V_OBS_SonarScan:
                case DCObservation.V_OBS_CleverScan:
                    // The media columns hold a bool flag, and false means no file is attached. In
                    // that case the method returns and the copy, open and delete items stay
                    // hidden.
                    if (!(bool)CurrentObservation.GetValue(columnName))
                        return;

                    _copyFileName.Visible = true;
                    _copyFilePath.Visible = true;
                    _openContainingFolder.Visible = true;
                    _deleteMMItem.Visible = currentlyEnabled;
                    _mmSeparator.Visible = true;
                    break;
                case DCObservation.V_OBS_Scan:
                    // The scan column also counts a CleverScan attachment when the template shows
                    // no separate CleverScan column. This is the same fallback that GetScanType
                    // uses to draw the scan icon.
                    if (!((bool)CurrentObservation.GetValue(columnName) ||
                        (!CleverScanColumnPresent() && (bool)CurrentObservation.GetValue(DCObservation.V_OBS_CleverScan))))
                        return;

                    _copyFileName.Visible = true;
                    _copyFilePath.Visible = true;
                    _openContainingFolder.Visible = true;
                    _deleteMMItem.Visible = currentlyEnabled;
                    _mmSeparator.Visible = true;
                    break;
                default:
                    // Lateral reference columns are found by substring, so any bound key that
                    // contains the reference name matches. The delete item is relabelled as
                    // removing the link only. It is shown only when the current observation
                    // actually holds a lateral reference.
                    if (cell.Column.Key.IndexOf(DCObservation.OBS_LateralSection_REF) != -1)
                    {
                        if (CurrentObservation.GetValue(DCObservation.OBS_LateralSection_REF) != null)
                        {
                            _deleteMMItem.Text = TORLATIX.Core.Translation.Txt(CLASS_NAME, "ContextMenuList_DeleteContextLateralLink", "Delete '{0}' (link only)", cell.Column.Header.Caption);
                            _deleteMMItem.Visible = currentlyEnabled;
                            _mmSeparator.Visible = true;
                        }
                    }
                    else
                    {
                        // Every other column keeps the delete item and the separator hidden, so
                        // only the standard action items show.
                        _deleteMMItem.Visible = false;
                        _mmSeparator.Visible = false;
                    }
                    break;
            }
        }

        /// <summary>
        /// Handles clicks on the button column that PrepareISTColumn adds. The cell's Tag records
        /// whether cutting was already done there: null means not yet, and "%EXECUTED%" means done.
        /// A repeat needs two Yes answers. The first Yes clears the Tag, and the second check then
        /// asks the normal question. Answering No at the first prompt leaves the Tag set, so
        /// nothing is sent.
        /// </summary>
        private void OnClickCellButton(object sender, CellEventArgs e)
        {
            e.Cell.Row.Activated = true;
            e.Cell.Row.Selected = true;

            if (e.Cell.Column.Key == "%IST%")
            {
                if ((string)e.Cell.Tag != null && VXMessageBox.Show(TORLATIX.Core.Translation.Msg(CLASS_NAME, "GridObservation_ClickCellButton_IST1", "You already execute cutting on this position.\r\n\r\nAre you sure you want to do it again?"), TORLATIXCommon.Application.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                    e.Cell.Tag = null;

                if ((string)e.Cell.Tag == null)
                {
                    if (VXMessageBox.Show(TORLATIX.Core.Translation.Msg(CLASS_NAME, "GridObservation_ClickCellButton_IST2", "Are you sure you want to execute cutting at this position now?"), TORLATIXCommon.Application.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) != DialogResult.Yes)
                        return;

                    // The cell is marked as executed before the values are sent. The cutting
                    // values come from the project model's section observation, not from the
                    // clicked cell.
                    e.Cell.Tag = "%EXECUTED%";
                    SECOBS observation = WCProject.CurrentProject.ProjectModel.GetSectionObservation();

                    // The Q and O values are converted with the invariant culture, so a stored
                    // "1.5" parses with a dot whatever the UI locale is. The distance is cast
                    // straight from OBS_Distance.Value.
                    Super.ValvaRiaCOMMInstance.ISTSendValues((double)observation.OBS_Distance.Value, Convert.ToDouble(observation.OBS_Q2_Value, CultureInfo.InvariantCulture), Convert.ToDouble(observation.OBS_Q3_Value, CultureInfo.InvariantCulture), Convert.ToDouble(observation.OBS_O1_Value, CultureInfo.InvariantCulture), Convert.ToDouble(observation.OBS_Q1_Value, CultureInfo.InvariantCulture));
                }
            }
        }

        /// <summary>
        /// Saves an in-grid edit only when it is in the rate value column. Other columns and the
        /// MultipleAction column return at once. The new cell value is written to the selected
        /// observation in a fresh context and saved there. A RepeaterChanged message that carries
        /// the column name then tells other views about the change.
        /// </summary>
        private void OnAfterCellUpdate(object sender, CellEventArgs e)
        {
            var columnInfo = _model.Observations.Columns.FirstOrDefault(col => col.BoundColumn == e.Cell.Column.Key);
            if (columnInfo == null || e.Cell.Column.Key == "MultipleAction")
                return;

            var columnName = columnInfo.RefersTo != null ? columnInfo.Reference : columnInfo.BoundColumn;
            if (columnName != DCObservation.OBS_RateValue) return;

            WCProject.CurrentProject.UserDatabase.ExecuteAction(context =>
            {
                context.Attach(CurrentObservation);
                CurrentObservation.SetValue(columnName, e.Cell.Value);
                context.SaveChanges(false);
            });

            Core.Messaging.SpreadMessage(this, Messages.RepeaterChanged, CurrentObservation, columnName);
        }

        /// <summary>
        /// Supplies display values for the binding list. Handled is set to true at the start and
        /// set back to false at the end for any column without a case, so those columns show their
        /// plain value. Media columns become CellImage values, which the _cellImages ValueList
        /// turns into icons. A value counts as present when it is neither null nor false.
        /// </summary>
        private void OnGetValue(object sender, OnGetValueEventArgs e)
        {
            if (e.Handled || e.Row == null)
                return;

            var row = (ObservationRowModel)e.Row;
            e.Handled = true;
            var value = row.GetValue(e.Column);
            var hasValue = value != null && !value.Equals(false);
            var columnName = e.Column.RefersTo != null ? e.Column.Reference : e.Column.BoundColumn;

            switch (columnName)
            {
                case DCObservation.OBS_LateralSection_REF:
                case DCObservation.OBS_Entry_REF:
                    // The choice of icon depends on the raw reference field of the entity. The row
                    // model's value for the column is used only as the tooltip text.
                    if (((EntityObject)row.DataObject).GetValue(columnName) != null)
                    {
                        e.CellValue = CellImage.Lateral;
                        // Each request searches the grid rows one by one for the row bound to this
                        // model. The cell itself shows only an icon, so the readable reference
                        // goes into the tooltip.
                        var referenceRow = actionGrid.Grid.Rows.FirstOrDefault(x => x.ListObject == (object)row);
                        if (referenceRow != null)
                            referenceRow.Cells[e.Column.BoundColumn].ToolTipText = row.GetValue(e.Column)?.ToString();
                    }
                    else
                    {
                        e.CellValue = CellImage.NoPicture;
                        var emptyRow = actionGrid.Grid.Rows.FirstOrDefault(x => x.ListObject == (object)row);
                        if (emptyRow != null)
                            emptyRow.Cells[e.Column.BoundColumn].ToolTipText = string.Empty;
                    }
                    return;
                case DCObservation.V_OBS_Scan:
                    // The icon comes from GetScanType, which merges the ScanEx and CleverScan
                    // flags. On a node without a CleverScan column, a CleverScan-only row shows
                    // the CleverScan icon here.
                    switch (GetScanType(row))
                    {
                        case TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model.Enums.ScanType.None:
                            e.CellValue = CellImage.NoPicture;
                            break;
                        case TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model.Enums.ScanType.CleverScan:
                            e.CellValue = CellImage.CleverScan;
                            break;
                        case TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model.Enums.ScanType.ScanEx:
                            e.CellValue = CellImage.ScanEx;
                            break;
                    }
                    return;
                case DCObservation.V_OBS_LaserScan:
                    e.CellValue = hasValue ? CellImage.LaserScan : CellImage.NoPicture;
                    return;
                case DCObservation.V_OBS_TallaDor:
                    e.CellValue = hasValue ? CellImage.TallaDor : CellImage.NoPicture;
                    return;
                case DCObservation.V_OBS_CleverScan:
                    e.CellValue = hasValue ? CellImage.CleverScan : CellImage.NoPicture;
                    return;
                case DCObservation.V_OBS_Picture1:
                case DCObservation.V_OBS_Picture2:
                case DCObservation.V_OBS_Picture3:
                case DCObservation.V_OBS_Picture4:
                case DCObservation.V_OBS_Picture5:
                case DCObservation.V_OBS_Picture6:
                    e.CellValue = hasValue ? CellImage.Camera : CellImage.NoPicture;
                    return;
                case DCObservation.V_OBS_Clip:
                    e.CellValue = hasValue ? CellImage.Clip : CellImage.NoClip;
                    return;
                case DCObservation.OBS_TimeCtr:
                    // Only the first eight characters of the time counter text are shown.
                    e.CellValue = ((string)value).SafeSubstringAndTrim(0, 8);
                    return;
            }

            e.Handled = false;
        }

        /// <summary>
        /// Returns true when the template shows a dedicated CleverScan column. When no such column
        /// is shown, CleverScan attachments appear through the scan column instead.
        /// </summary>
        private bool CleverScanColumnPresent()
        {
            return _model.Observations.Columns.Any(col => col.BoundColumn == DCObservation.V_OBS_CleverScan);
        }

        /// <summary>
        /// The async void handler. _disableScanHandler drops repeat double-clicks while a scan is
        /// being opened. The flag is cleared again even if the call throws.
        /// </summary>
        private async void OnDoubleClickCell(object sender, DoubleClickCellEventArgs e)
        {
            var row = e.Cell.Row.ListObject as ObservationRowModel;
            var columnInfo = _model.Observations.Columns.FirstOrDefault(col => col.BoundColumn == e.Cell.Column.Key);
            if (columnInfo == null) return;
            var value = row.GetValue(columnInfo);
            var observation = row.DataObject as EntityObject;
            // Columns that refer to another field are dispatched under their Reference name. All
            // other columns use their bound key.
            var columnName = columnInfo.RefersTo != null ? columnInfo.Reference : e.Cell.Column.Key;

            switch (columnName)
            {
                case DCObservation.OBS_Entry_REF:
                    HandleReferenceEntryClick();
                    break;
                case DCObservation.OBS_LateralSection_REF:
                    HandleReferenceLateralClick(row);
                    break;
                case DCObservation.V_OBS_LaserScan:
                    LaserScanInteraction.StartInterface();
                    NotifyPropertyChanged(e.Cell.Column.Key);
                    break;
                case DCObservation.V_OBS_TallaDor:
                    // Without a valid TallaDor licence module, a double-click on this column does
                    // nothing at all, not even opening an existing file.
                    if (ValvaRiaCommon.Application.Environment.CurrentLicense.CheckModule(Modules.TallaDor).Value != LicResult.Valid)
                        break;
                    HandleTallaDorClick(observation, (bool)value);
                    break;
                case DCObservation.V_OBS_Scan:
                case DCObservation.V_OBS_CleverScan:
                    if (_disableScanHandler)
                        break;
                    _disableScanHandler = true;
                    try
                    {
                        var scanType = GetScanType(row);
                        // A double-click on the CleverScan column checks only the CleverScan flag.
                        // A double-click on the scan column counts either kind of scan through
                        // GetScanType. The result decides whether to open the file or to ask for a
                        // new one.
                        var hasScan = columnName == DCObservation.V_OBS_CleverScan
                            ? (bool)observation.GetValue(DCObservation.V_OBS_CleverScan)
                            : scanType != TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model.Enums.ScanType.None;
                        await HandleScanClick(observation, hasScan, e.Cell.Column.Key);
                    }
                    finally
                    {
                        _disableScanHandler = false;
                    }
                    break;
                case DCObservation.V_OBS_Picture1:
                    // Each picture column maps to a type code from PI1 to PI6.
                    // GetMultimediaTypeAndDirectory uses the same mapping for the context menu.
                    HandlePictureClick(e.Cell.Column.Key, observation, (bool)value, "PI1");
                    break;
                case DCObservation.V_OBS_Picture2:
                    HandlePictureClick(e.Cell.Column.Key, observation, (bool)value, "PI2");
                    break;
                case DCObservation.V_OBS_Picture3:
                    HandlePictureClick(e.Cell.Column.Key, observation, (bool)value, "PI3");
                    break;
                case DCObservation.V_OBS_Picture4:
                    HandlePictureClick(e.Cell.Column.Key, observation, (bool)value, "PI4");
                    break;
                case DCObservation.V_OBS_Picture5:
                    HandlePictureClick(e.Cell.Column.Key, observation, (bool)value, "PI5");
                    break;
                case DCObservation.V_OBS_Picture6:
                    HandlePictureClick(e.Cell.Column.Key, observation, (bool)value, "PI6");
                    break;
                case DCObservation.V_OBS_Clip:
                    HandleVideoClick(e.Cell.Column.Key, observation, (bool)value);
                    break;
                case DCObservation.OBS_Distance:
                case DCObservation.OBS_Depth:
                    if (!CanEdit)
                        break;

                    // The live distance from the video interface is used when it reports itself
                    // valid. Otherwise the dialog starts from the cell's current value, or 0 when
                    // that value is not a decimal.
                    var distance = (decimal)Super.ValvaRiaCOMM.GetValue(global::ValvaRia.VideoInterfaces.Values.Distance, out var isDistanceValid);
                    distance = isDistanceValid ? distance : (value as decimal?).GetValueOrDefault();

                    bool accepted;
                    decimal? newDistance;
                    using (var distanceDialog = new DistanceDialog(distance))
                    {
                        accepted = distanceDialog.ShowDialog() == DialogResult.OK;
                        newDistance = distanceDialog.Distance;
                    }

                    // Validation runs only when the user accepted the dialog with a value and the
                    // observation implements IObservation. On failure, all messages are shown
                    // separated by blank lines and the change is dropped.
                    if (accepted && newDistance.HasValue && observation is IObservation distanceObservation)
                    {
                        var validation = ObservationDistanceHelper.ValidDistanceForDefect(_model, distanceObservation, newDistance.Value);
                        if (!validation.IsValid)
                        {
                            VXMessageBox.Show(string.Join(Environment.NewLine + Environment.NewLine, validation.Messages), TORLATIXCommon.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }
                    }

                    // An accepted dialog without a value still reaches HandleNewDepth, which
                    // returns without saving when the distance is null.
                    if (accepted)
                        HandleNewDepth(observation, e.Cell.Column.Key, newDistance);
                    break;
                case DCObservation.V_OBS_SonarScan:
                    // Passes the opposite of the current sonar flag, so the argument is true when
                    // no sonar scan is attached yet.
                    Super.TheMainForm.RunFunction_Sonar(!(bool)value);
                    break;
                case DCObservation.OBS_TimeCtr:
                    if (!CanEdit)
                        break;
                    SetNewTime(observation, value);
                    break;
                case "OBS_Q3_Value":
                    // The joint counter is edited only by users with edit rights, only for pipes,
                    // and only when the first assigned catalogue's country code is "J". Every
                    // other case falls through with no action.
                    if (!CanEdit || !_model.IsPipe || _model.Template.AssignedCatalogs.First().Country != "J")
                        break;

                    using (var jcDialog = new JointCounterDialog())
                    {
                        jcDialog.JointCounter = value?.ToString();
                        if (jcDialog.ShowDialog() == DialogResult.OK)
                        {
                            WCProject.CurrentProject.UserDatabase.ExecuteAction(context =>
                            {
                                // Updates the SECOBS whose key equals _model.ObservationId, the
                                // observation the model holds as current. It saves the change and
                                // broadcasts it from inside the context.
                                var sectionObservation = context.SECOBS.First(x => x.OBS_PK == _model.ObservationId);
                                sectionObservation.OBS_Q3_Value = jcDialog.JointCounter;
                                context.SaveChanges(false);
                                Core.Messaging.SpreadMessage(this, Messages.RepeaterChanged, sectionObservation);
                            });
                        }
                    }
                    break;
                default:
                    // Any other column opens the edit window. OnEditClick checks CanEdit itself,
                    // so read-only users get no window.
                    OnEditClick();
                    break;
            }
        }

        /// <summary>
        /// Decides which scan icon and which media type apply to a row. For pipes, only the ScanEx
        /// flag counts. For nodes, ScanEx wins, and CleverScan counts only when no dedicated column
        /// shows it. For example, take a node row with Scan=false and CleverScan=true. It returns
        /// CleverScan without the column and None with it, because the dedicated column then shows
        /// that scan.
        /// </summary>
        private TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model.Enums.ScanType GetScanType(ObservationRowModel row)
        {
            bool isScan = (bool)((EntityObject)row.DataObject).GetValue(DCObservation.V_OBS_Scan);
            if (_model.IsPipe)
            {
                if (!isScan) return TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model.Enums.ScanType.None;
                return TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model.Enums.ScanType.ScanEx;
            }
            if (isScan) return TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model.Enums.ScanType.ScanEx;
            if (!CleverScanColumnPresent() && (bool)((EntityObject)row.DataObject).GetValue(DCObservation.V_OBS_CleverScan))
                return TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model.Enums.ScanType.CleverScan;
            return TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model.Enums.ScanType.None;
        }

        /// <summary>
        /// Lets the user pick a new time counter for an observation, then saves the new order. All
        /// listed observations are attached on a worker thread while the time dialog is open. They
        /// must all be attached because UpdateSortOrder can change the sort order of any of them.
        /// Cancelling the dialog returns null and nothing is saved.
        /// </summary>
        private async void SetNewTime(EntityObject observation, object value)
        {
            await WCProject.CurrentProject.UserDatabase.ExecuteTask(async context =>
            {
                var attachTask = Task.Run(() =>
                {
                    _model.Observations.ForEach(rowModel => context.Attach(rowModel.DataObject as EntityObject));
                });

                // A time counter that cannot be parsed makes the dialog start at midnight of the
                // current day.
                if (!DateTime.TryParse(((string)value), out var currentTime))
                    currentTime = DateTime.Now.Date;
                string newTime = TimeDialog.GetTime(currentTime);
                if (newTime == null)
                    return;

                await attachTask;
                // The attach task is awaited before any entity changes, so no attach runs at the
                // same time as the writes. The sort order is then worked out again, because a new
                // time can move the observation in the list.
                observation.SetValue(DCObservation.OBS_TimeCtr, newTime);
                _model.Observations.Select(obsRowModel => obsRowModel.DataObject as IObservation)
                    .UpdateSortOrder(_model.CurrentInspection);
                context.SaveChanges(false);
                _model.GetObservations();
                Core.Messaging.SpreadMessage(this, Messages.RepeaterChanged, observation);
            });
        }

        /// <summary>
        /// An existing scan is opened. A new scan is attached only when the user can edit.
        /// SaveNewScanExOrCleverscan contains no await, so it runs to the end before this method
        /// returns. This keeps _disableScanHandler set for the whole file selection.
        /// </summary>
        private async Task HandleScanClick(EntityObject observation, bool hasScan, string columnKey)
        {
            if (hasScan)
            {
                await OpenScanExOrCleverscan(observation, columnKey);
            }
            else if (CanEdit)
                SaveNewScanExOrCleverscan(observation);
        }

        /// <summary>
        /// A CleverScan window that is still closing is awaited first, so that a new launch does
        /// not overlap it. The CleverScan column always launches CleverScan. The scan column
        /// prefers the SCA media file and falls back to CSC only when no dedicated CleverScan
        /// column exists. It then opens CleverScan or ScanEx according to the file found, and does
        /// nothing when no file name is stored.
        /// </summary>
        private async Task OpenScanExOrCleverscan(EntityObject observation, string columnKey)
        {
            if (CleverscanInteraction.CleverScanClosingTask != null)
            {
                await CleverscanInteraction.CleverScanClosingTask;
            }

            await WCProject.CurrentProject.UserDatabase.ExecuteTask(async context =>
            {
                context.Attach(observation);

                // explicitly open cleverscan
                if (columnKey == DCObservation.V_OBS_CleverScan)
                {
                    await CleverscanInteraction.LaunchCleverscanFromObservation(WCProject.CurrentProject, observation as NODOBS);
                    return;
                }

                string scanFile = MediaHelper.GetMediaFile(observation, "SCA");
                if (string.IsNullOrWhiteSpace(scanFile) && !_model.Observations.Columns.Any(colInfo => colInfo.BoundColumn == DCObservation.V_OBS_CleverScan))
                    scanFile = MediaHelper.GetMediaFile(observation, "CSC");
                if (string.IsNullOrWhiteSpace(scanFile))
                    return;

                if (CleverScanHelpers.IsCleverScanFile(scanFile))
                {
                    await CleverscanInteraction.LaunchCleverscanFromObservation(WCProject.CurrentProject, observation as NODOBS);
                    return;
                }

                ScanExInteraction.StartInterface();
            });
        }

        private async void SaveNewScanExOrCleverscan(EntityObject observation)
        {
            // The ScanEx window is hidden before the file dialog opens. The selection uses the SCA
            // type, so the dialog shows the scan filter.
            ScanExInteraction.HideScanEx();
            var scanPath = SelectExternalMediaFile(observation, "SCA");
            if (string.IsNullOrWhiteSpace(scanPath)) return;

            if (observation is NODOBS nodObs)
            {
                // On nodes, a CleverScan file or a zip archive goes through CleverscanInteraction
                // and is given the path of any existing, non-deleted CSC media. The context is
                // saved and the result handled only when the attach succeeds. All other files are
                // stored with SaveNewScan, and the list is reloaded.
                if (CleverScanHelpers.IsCleverScanFile(scanPath) || Path.GetExtension(scanPath).EqualsCaseLess(".zip"))
                {
                    WCProject.CurrentProject.UserDatabase.ExecuteAction(context =>
                    {
                        var selectedNodeObs = context.NODOBS.FirstOrDefault(x => x.OBS_PK == nodObs.OBS_PK);

                        var existingScanPath = selectedNodeObs.NODOBSMM
                            .FirstOrDefault(m => m.OMM_Type == "CSC" && !m.OMM_Deleted.HasValue)
                            ?.OMM_FilePath;

                        var attachResult = CleverscanInteraction.AttachScanToObservation(selectedNodeObs, existingScanPath, scanPath);
                        if (attachResult.IsSuccess())
                        {
                            context.SaveAndSendMessages();
                            CleverscanInteraction.HandleAttachScanResult(attachResult);
                        }
                    });
                }
                else
                {
                    WCProject.CurrentProject.SaveNewScan(observation, scanPath);
                    _model.GetObservations();
                }
            }
            else
            {
                WCProject.CurrentProject.SaveNewScan(observation, scanPath);
                _model.GetObservations();
            }

            // For section observations, the first *.inc file found in the scan's folder is
            // imported into the inspection. GetInclinationPath returns an empty string when there
            // is none.
            if (observation is SECOBS sectObs)
                WCProject.CurrentProject.ImportInclinationFromFile(GetInclinationPath(scanPath), sectObs.OBS_Inspection_FK);
        }

        /// <summary>
        /// An existing TallaDor file opens the TallaDor window. Otherwise a user with edit rights
        /// is asked for a new file.
        /// </summary>
        private void HandleTallaDorClick(EntityObject observation, bool hasTallaDor)
        {
            if (hasTallaDor)
                OpenTallaDor((Guid)observation.GetValue(DCObservation.OBS_PK));
            else if (CanEdit)
                SaveNewTallaDor(observation);
        }

        /// <summary>
        /// Saves a new distance or depth, then brings dependent data up to date. The other rows,
        /// the current observation and, for pipes, the base object and the inspection are attached
        /// first. SetNewDistance may change the inspected length or the main object length. A null
        /// distance, or one equal to the stored value, leaves everything unchanged.
        /// </summary>
        private void HandleNewDepth(EntityObject observation, string distanceField, decimal? currentDistance)
        {
            WCProject.CurrentProject.UserDatabase.ExecuteAction(context =>
            {
                // The row with the model's current observation id is skipped here, so that this
                // observation is attached only once, by the next line.
                _model.Observations.Where(rowModel => rowModel.Id != _model.ObservationId).ForEach(rowModel => context.Attach((EntityObject)rowModel.DataObject));
                context.Attach(_model.CurrentObservation);
                if (_model.IsPipe)
                {
                    context.Attach((EntityObject)_model.BaseObject);
                    context.Attach((EntityObject)_model.CurrentInspection);
                }
                var observationId = (Guid)observation.GetValue(DCObservation.OBS_PK);
                var previousDistance = observation.GetValue(distanceField);
                if (currentDistance == null || ((previousDistance is decimal previousDouble) && previousDouble == currentDistance.Value))
                    return; // no change to the observation distance

                var distanceUpdateResult = ObservationDistanceHelper.SetNewDistance(context, _model, (IObservation)_model.CurrentObservation, currentDistance.Value);

                if (distanceUpdateResult.ObservationDistanceUpdated)
                {
                    // Once the distance has changed, the observation is moved in ScanEx and the
                    // sort order is worked out again before saving. Nodes also commit the user
                    // database. A node whose code type flags have bit 16 set also brings its node
                    // entry and section up to date.
                    ScanExInteraction.MoveObservation(_model.ObservationId, currentDistance.Value, _model.CurrentObservation);
                    _model.Observations.Select(obsRowModel => obsRowModel.DataObject as IObservation).UpdateSortOrder(_model.CurrentInspection);
                    context.SaveChanges(false);
                    if (!_model.IsPipe)
                        WCProject.CurrentProject.UserDatabase.Commit(true);
                    if (observation is NODOBS node && CoreLib.BitMaskTest(CoreLib.DataField(node.OBS_CodeTypeFlags), 16L))
                        NodeEntrySynchronizer.UpdateNodeEntryAndSection(context, node, false);
                    // Inspection and base object changes are broadcast only when their lengths
                    // were actually changed. Validation and a list reload follow, and the
                    // observation change is announced last.
                    if (distanceUpdateResult.InspectedLengthUpdated)
                        Core.Messaging.SpreadMessage(this, Messages.RepeaterChanged, _model.CurrentInspection);
                    if (distanceUpdateResult.MainObjectLengthUpdated)
                        Core.Messaging.SpreadMessage(this, Messages.RepeaterChanged, _model.BaseObject);

                    TORLATIX.App.ValvaRia.VX.Helpers.ValidationHelper.LaunchValidationForCurrentGridObject();

                    _model.GetObservations();
                    Core.Messaging.SpreadMessage(this, Messages.RepeaterChanged, _model.CurrentObservation);
                }
            });
        }

        /// <summary>
        /// During live video, a user with edit rights who double-clicks an empty clip cell is
        /// offered recording into this column, and the method returns at once if they accept.
        /// Otherwise an existing clip is played, or a user with edit rights picks a video file. The
        /// observation is attached only when it is detached, and detached again afterwards. This
        /// leaves it detached for later contexts.
        /// </summary>
        private void HandleVideoClick(string columnKey, EntityObject observation, bool hasVideo)
        {
            if (CanEdit && !hasVideo && Super.MainVideoContainer.CurrentMode == VideoContainer.ContainerMode.LiveVideo && VXMessageBox.Show(_txtStartVideoRecording, TORLATIXCommon.Application.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                Super.MainVideoContainer.Record(String.Empty, columnKey);
                return;
            }

            WCProject.CurrentProject.UserDatabase.ExecuteAction(context =>
            {
                context.AttachIfDetached(observation);
                if (hasVideo)
                {
                    string file = MediaHelper.GetMediaFile(observation, "CLI");
                    PlayVideo(observation, file);
                }
                else if (CanEdit)
                    SaveNewVideo(observation, "CLI");
                context.DetachIfAttached(observation);
            });
        }

        /// <summary>
        /// With a picture and no video running, the photo is shown. With no picture, or with video
        /// running and the overwrite confirmed, a user with edit rights saves a new photo. While
        /// video runs, the new photo is taken as a frame from the video. For example, a picture
        /// with playback running and the overwrite declined does nothing.
        /// </summary>
        private void HandlePictureClick(string columnKey, EntityObject observation, bool hasPicture, string pictureType)
        {
            if (hasPicture && !VideoIsPlaying())
                DisplayPhoto((Guid)observation.GetValue(DCObservation.OBS_PK), pictureType);
            else if (CanEdit && (!hasPicture || (VideoIsPlaying() && OverwritePicture())))
                SaveNewPhoto(observation, columnKey, pictureType);
        }

        /// <summary>
        /// Turns the registered keyboard shortcuts into actions. Nothing happens when shortcuts are
        /// to be skipped or the user cannot edit, and that includes the observation and catalogue
        /// shortcuts. The Edit shortcut returns unhandled while the panel's Edit button is
        /// disabled, as in multiple-action mode. Handled keys are marked so that the key press goes
        /// no further.
        /// </summary>
        protected virtual void OnListKeyDown(object sender, KeyEventArgs e)
        {
            if (UISettings.SkipShortcut())
                return;

            if (!CanEdit)
                return;

            switch (UISettings.Current.CheckKeyboardEntryMapping(e))
            {
                case UISettings.RegisteredKeyActions.New:
                    OnCreateClick();
                    UISettings.SetKeyEventAsHandled(e);
                    break;
                case UISettings.RegisteredKeyActions.Delete:
                    OnDeleteClick();
                    UISettings.SetKeyEventAsHandled(e);
                    break;
                case UISettings.RegisteredKeyActions.Edit:
                    if (!actionGrid.ActionPanel[ActionCode.Edit].Enabled) return;
                    OnEditClick();
                    UISettings.SetKeyEventAsHandled(e);
                    break;
                case UISettings.RegisteredKeyActions.Observation:
                case UISettings.RegisteredKeyActions.QuickFacto:
                case UISettings.RegisteredKeyActions.EventCatalogue:
                    // The mapping is checked again here so that UserCounter is told which of the
                    // three shortcuts was pressed.
                    TORLATIX.App.ValvaRia.VX.Helpers.UserCounter.OnShortCutPressed(UISettings.Current.CheckKeyboardEntryMapping(e));
                    UISettings.SetKeyEventAsHandled(e);
                    break;
            }
        }
    }
}
