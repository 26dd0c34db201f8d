/*
 * Shows job position cost rows in a list grid with a separate edit grid. Setting Model binds both
 * grids to the model's data, sets fonts and columns, and subscribes to the model's font, job
 * position and cost events. The add, edit, delete and multiple actions depend on a valid license
 * and the InspectionEdit permission. Add also needs a non-empty job position. Edit and create open
 * the edit area and broadcast TABLE_EDIT_STARTED for JOBPOSCOST.
 */
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model.Interfaces;
using TORLATIX.Core;
using static TORLATIX.Core.Messaging;
using TORLATIX.Core.UI.Infrastructure;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Business.Permissions;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Permissions;
using TORLATIX.ValvaRia.UI;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.Rehabilitation
{
    public partial class JobPosCostControl : JobPosCostDesignerControl, IGridLayout
    {
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.UI.ProjectView.Rehabilitation.JobPosCostControl";

        private IRehabObjectModel _model;

        /// <summary>
        /// Setting the model fills both grids; the handlers are attached before PrepareGrid runs,
        /// so model events raised afterwards reach this control.
        /// </summary>
        internal IRehabObjectModel Model
        {
            set
            {
                _model = value;
                _model.GridListFontChanged += OnGridListFontChanged;
                _model.GridEditFontChanged += OnGridEditFontChanged;
                _model.JobPositionChanged += OnModelJobPositionChanged;
                _model.JobPositionCostChanged += OnModelJobPosCostChanged;

                this.Template = _model.Template;
                PrepareGrid();
            }
        }

        #region IGridLayout Implementation

        public UltraGrid Grid { get { return objectList.Grid; } }

        public string GridName { get { return "GridJobPosCost"; } }

        #endregion

        public bool CanEdit
        {
            get
            {
                // This is evaluated on every read. Because of the short-circuit, the permission
                // check only runs when the license is valid.
                return WCProject.CurrentProject.IsLicenseValid && TORLATIXCommon.Application.CurrentUser.HasRequiredPermissionWithNotification(PermissionType.InspectionEdit);
            }
        }

        public JobPosCostControl()
        {
            InitializeComponent();
			this.objectList.Grid.SetSelectedRecordStyle();
            InitializeCommands();
        }

        protected override void InitializeCommands()
        {
            base.InitializeCommands();
            // This runs after the base commands are created, so the license and permission state
            // is applied to them.
            CheckLicenseAndPermissions();
        }

        private void PrepareGrid()
        {
            objectList.Grid.DataSource = _model.JobPosCosts;
            objectList.Grid.UpdateGridLayout(_model.GridListFont, Color.LightSteelBlue);

            var columnsOptions = new GridConfig
            {
                Columns = _model.JobPosCosts.Columns,
                ApplicationConfig = (BaseConfig)TORLATIXCommon.Application.Configuration,
                UserPermissions = TORLATIXCommon.Application.CurrentUser.UserLevel
            };
            // Column visibility and setup are derived from the application configuration and the
            // current user's level.
            objectList.Grid.UpdateColumns(columnsOptions);
            // Setup edit area
            editControl.Grid.DataSource = new GridModelBindingList<JobPosCostRowModel>(_model.GetJobPosCostColumnsInfo(true));
            editControl.UpdateFont(_model.GridEditFont);
            editControl.UpdateEditColumns(true);

            // CanEdit is read once, so all four actions are enabled from the same result.
            var canEdit = CanEdit;
            // Even a user who may edit cannot add while JobPosId is Guid.Empty;
            // OnModelJobPositionChanged updates this later.
            objectList.ActionPanel["ACTION_ADD"].Enabled = canEdit && _model.JobPosId != Guid.Empty;
            objectList.ActionPanel["ACTION_EDIT"].Enabled = canEdit;
            objectList.ActionPanel["ACTION_DEL"].Enabled = canEdit;
            objectList.ActionPanel["ACTION_MULTIPLE"].Enabled = canEdit;
        }

        protected override void OnEditClick()
        {
            if (!CanEdit)
            {
                return;
            }

            var selectedEntity = objectList.Grid.GetSelected<JobPosCostRowModel>();
            // With no row selected the click does nothing and the edit area stays closed.
            if (selectedEntity == null)
            {
                return;
            }
            ShowEdit();
            editControl.Edit(selectedEntity);
        }

        protected override void OnCreateClick()
        {
            if (!CanEdit)
            {
                return;
            }

            var entity = _model.CreateNewJobPosCost();
            // A new cost gets translated default text in COST_Text1, falling back to "New
            // protocol".
            entity.SetValue("COST_Text1", Core.Translation.Txt(CLASS_NAME, "JobPosCost_NewProtocol", "New protocol"));
            editControl.Edit(entity);
            ShowEdit();
        }

        protected override void ShowEdit()
        {
            base.ShowEdit();
            // Other listeners learn that editing of JOBPOSCOST has started.
            Messaging.SpreadMessage(this, Messages.TABLE_EDIT_STARTED, typeof(JOBPOSCOST));
        }

        private void OnModelJobPositionChanged(object sender, Guid jobPosId)
        {
            // Only the add action is recomputed; edit, delete and multiple keep their current
            // state.
            objectList.ActionPanel["ACTION_ADD"].Enabled = CanEdit && jobPosId != Guid.Empty;
        }

        private void OnModelJobPosCostChanged(object sender, Guid jobPosCostId)
        {
            // A changed cost id moves the grid selection to the row with that id.
            SelectObjectOnGrid(jobPosCostId);
        }

        private void OnGridEditFontChanged(object sender, FontData e)
        {
            editControl.UpdateFont(_model.GridEditFont);
        }

        private void OnGridListFontChanged(object sender, FontData e)
        {
            // The list font is reapplied without the LightSteelBlue colour argument that
            // PrepareGrid passes.
            objectList.Grid.UpdateGridLayout(_model.GridListFont);
        }
    }
}
