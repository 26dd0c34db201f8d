/*
 * Shows scoring rows in a single grid and reloads them from the model lazily. A refresh request is
 * remembered in _needRefresh and carried out only when the control is visible, a model is set and
 * no layout is in progress. The grid and its binding list are built on the first refresh that
 * actually runs. Inspection changes force a refresh, and becoming visible runs any pending one.
 * Dispose detaches the model handlers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model.Interfaces;
using TORLATIX.Core;
using static TORLATIX.Core.Messaging;
using TORLATIX.Core.UI.Infrastructure;
using TORLATIX.ValvaRia;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.ViewModel;
using TORLATIX.ValvaRia.Database;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView
{
    public partial class ScoringControl : UserControl, IGridLayout
    {
        /// <summary>
        /// This is set by a forced request and cleared only after data has actually been loaded.
        /// </summary>
        private bool _needRefresh;
        private GridModelBindingList<ScoringRowModel> _scoring;
        private IScoringObjectModel _model;

        public ScoringControl()
        {
            InitializeComponent();
			this.scoringGrid.SetSelectedRecordStyle();
        }

        internal IScoringObjectModel Model
        {
            set
            {
                _model = value;
                _model.InspectionChanged += OnInspectionChanges;
                _model.GridListFontChanged += OnGridListFontChanged;
                // If the control is hidden at this point, the load waits until it becomes visible.
                RefreshData(true);
            }
        }

        #region IGridLayout Implementation

        public UltraGrid Grid { get { return scoringGrid; } }

        public string GridName { get { return "Scoring"; } }

        #endregion

        private void OnGridListFontChanged(object sender, FontData e)
        {
            scoringGrid.UpdateGridLayout(_model.GridListFont);
        }

        private void OnInspectionChanges(object sender, Guid e)
        {
            RefreshData(true);
        }

        private void PrepareGrid()
        {
            _scoring = new GridModelBindingList<ScoringRowModel>(_model.GetScoringColumnsInfo());
            scoringGrid.DataSource = _scoring;
            scoringGrid.UpdateGridLayout(_model.GridListFont, Color.LightGray);

            var param = new GridConfig
            {
                Columns = _scoring.Columns,
                ApplicationConfig = (BaseConfig)TORLATIXCommon.Application.Configuration,
                UserPermissions = TORLATIXCommon.Application.CurrentUser.UserLevel
            };
            scoringGrid.UpdateColumns(param);
        }

        public void RefreshData(bool forceRefresh = false)
        {
            // The OR-assignment keeps an earlier forced request pending when a later call, such as
            // OnVisibleChanged, passes false.
            _needRefresh |= forceRefresh;
            if (this.Visible && _model != null && !_model.LayoutInProgress && _needRefresh)
            {
                // PrepareGrid runs once; later refreshes only replace the contents of the existing
                // binding list.
                if (_scoring == null)
                {
                    PrepareGrid();
                }
                _scoring.ReplaceWith(_model.GetScoringData());
                _needRefresh = false;
            }
        }

        private void OnVisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible)
            {
                // A refresh that was deferred while the control was hidden runs now; if none is
                // pending, nothing is reloaded.
                RefreshData();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }

                // Handlers are removed so the model does not keep calling this disposed control.
                // Setting _model to null makes any later RefreshData call do nothing.
                if (_model != null)
                {
                    _model.InspectionChanged -= OnInspectionChanges;
                    _model.GridListFontChanged -= OnGridListFontChanged;
                    _model = null;
                }
            }
            base.Dispose(disposing);
        }
    }
}
