/*
 * Teardown for the control: on disposing it frees the designer components, unhooks the model,
 * grid, editor and video container handlers, and drops the model reference.
 */
using System.ComponentModel;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Core.UI.Infrastructure;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using Infragistics.Win.UltraWinGrid;
using TORLATIX.ValvaRia;

namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.Observations
{
    public partial class ObservationsControl
    {
        /// <summary>
        /// Set to true while one scan double-click is opening or attaching a scan. Both scan
        /// columns share this single guard.
        /// </summary>
        private bool _disableScanHandler;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();

                // The rate value column exists only in some layouts. This check matches the one in
                // PrepareGrid, which subscribes the editor handler.
                if (actionGrid.Grid.DisplayLayout.Bands[0].Columns.Exists("OBS_RateValue"))
                    actionGrid.Grid.DisplayLayout.Bands[0].Columns["OBS_RateValue"].Editor.SelectionChanged -= EditorOnSelectionChanged;
                if (_model != null)
                {
                    _model.GridListFontChanged -= OnGridListFontChanged;
                    _model.InspectionChanged -= OnInspectionChanged;
                    _model.ObservationChanged -= OnObservationChanged;
                    _model.Observations.ListChanged -= OnObservationsListChanged;
                    _model.SettingsSaved -= OnSettingsSaved;
                    _model = null;
                }

                // Removes the key and double-click handlers. UpdateControlState also calls this
                // when it locks an old inspection.
                DetachEditHandlers();
                actionGrid.Grid.ContextMenuStrip.Opening -= OnContextMenuPopup;
                actionGrid.Grid.AfterSelectChange -= OnAfterSelectChange;
                actionGrid.Grid.BeforeSelectChange -= OnBeforeSelectChange;
                actionGrid.Grid.AfterCellUpdate -= OnAfterCellUpdate;
                actionGrid.Grid.AfterRowFilterChanged -= OnAfterRowFilterChanged;
                actionGrid.Grid.DragEnter -= OnDragEnter;
                actionGrid.Grid.DragOver -= OnDragOver;
                actionGrid.Grid.DragDrop -= OnDragDrop;
                actionGrid.Grid.SelectionDrag -= OnSelectionDrag;
                if (Super.HasActiveVideoContainer)
                    Super.MainVideoContainer.VideoPositionChanged -= OnVideoPositionChanged;
                actionGrid.Grid.ClickCellButton -= OnClickCellButton;
            }

            base.Dispose(disposing);
        }

        private void DetachEditHandlers()
        {
            actionGrid.Grid.KeyDown -= OnListKeyDown;
            actionGrid.Grid.DoubleClickCell -= OnDoubleClickCell;
        }
    }
}
