using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model.Interfaces;
using TORLATIX.Core.UI.Infrastructure;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Database;

namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.History
{
    public partial class HistoryControl : UserControl, IGridLayout
    {
        private IHistoryObjectModel _model;
        private GridModelBindingList<HistoryRowModel> _history;

        #region gui

        /// <summary>
        /// The model currently displayed in history
        /// </summary>
        /// <value>Sets the current <see cref="IHistoryObjectModel"/> to show</value>
        internal IHistoryObjectModel Model
        {
            set
            {
                _model = value; 
                // These handlers keep this control reachable from the model, so Dispose removes
                // them.
                _model.BaseObjectChanged += HistoryOwnerChanged;
                _model.GridListFontChanged += OnGridListFontChanged;
            }
        }

        /// <summary>
        /// Returns current history content grid
        /// </summary>
        /// <value>Current grid with history data</value>
        public Infragistics.Win.UltraWinGrid.UltraGrid Grid => historyGrid;

        /// <summary>
        ///  Returns name of current history content grid (used for save and load layout) 
        /// </summary>
        /// <value>Name of show history grid</value>
        public string GridName => "History";

        /// <summary>
        /// Default constructor for Interest Item History GUI
        /// </summary>
        public HistoryControl()
        {
            InitializeComponent();

            historyGrid.SetSelectedRecordStyle();
        }

        /// <summary>
        /// Changes history data when history owner of history changes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void HistoryOwnerChanged(object sender, Guid e)
        {
            // While the control is hidden, RefreshData returns without reloading, so the new
            // owner's rows appear the next time the control becomes visible.
            RefreshData();
        }

        /// <summary>
        /// Detects changes in grid list font and update presentation
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnGridListFontChanged(object sender, Infragistics.Win.FontData e)
        {
            // The font change is applied whether or not the control is visible or has data.
            historyGrid.UpdateGridLayout(_model.GridListFont);
        }

        /// <summary>
        /// Refreshes content of data grid
        /// </summary>
        private void RefreshData()
        {
            // refresh grid when shown only
            if (!Visible || _model == null)
                return;

            // for first time grid is shown there is necessary to prepare data source
            if (_history == null)
            {
                // This runs only on the first visible refresh with a model set. The binding list,
                // layout and column configuration are built once and reused by later refreshes.
                PrepareDataSource();
            }
            // else rebind data for grid - current grid settings are kept
            else
            {
                IList<HistoryRowModel> historyRows = _model.GetHistoryData();

                // A null result leaves the rows already shown in place.
                if (historyRows != null)
                {
                    // Replacing the contents of the existing binding list keeps the grid's current
                    // layout and column settings, which a new data source would reset.
                    _history.ReplaceWith(historyRows, false);
                }
            }
        }

        /// <summary>
        /// Assign data source to grid
        /// </summary>
        private void PrepareDataSource()
        {
            _history = new GridModelBindingList<HistoryRowModel>(_model.GetHistoryColumnsInfo());

            _history.AddRange(_model.GetHistoryData());

            // The list is bound before the layout and column configuration are applied, so that
            // those settings act on the bound columns.
            historyGrid.DataSource = _history;

            historyGrid.UpdateGridLayout(_model.GridListFont, Color.LightGray);
            
            // The configuration and the current user's level are read only here, so they are
            // applied once, when the grid is first filled.
            var gridConfig = new GridConfig
            {
                Columns = _history.Columns,
                ApplicationConfig = TORLATIXCommon.Application.Configuration,
                UserPermissions = TORLATIXCommon.Application.CurrentUser.UserLevel
            };

            historyGrid.UpdateColumns(gridConfig);
        }

        /// <summary>
        /// When control is shown - refresh its data if necessary
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnVisibleChanged(object sender, EventArgs e)
        {
            if (Visible)
            {
                // Hiding the control does nothing. Only becoming visible triggers a load or
                // refresh.
                RefreshData();
            }
        }

        /// <summary>
        /// Unsubscribe events registration
        /// </summary>
        /// <param name="disposing"></param>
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
                    // Detaching both handlers stops the model from keeping a disposed control
                    // alive or calling into it.
                    _model.BaseObjectChanged -= HistoryOwnerChanged;
                    _model.GridListFontChanged -= OnGridListFontChanged;
                    _model = null;
                }
            }

            base.Dispose(disposing);
        }
        #endregion
    }
}
