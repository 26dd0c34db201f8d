/*
 * Shows a node's entries in a list grid with an edit panel, and keeps the grid selection and the
 * model's current entry id in step in both directions. Setting Model subscribes to the model's
 * font and entry-changed events, copies its template and binds both grids. Every handler that
 * reads _model needs Model to have been set first. Actions are enabled from licence, permission
 * and model checks, and each edit action checks CanEdit again. Dragging a row reorders the model
 * list and writes 1-based sort orders back to the user database, and Dispose removes the model
 * subscriptions.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model.Interfaces;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using TORLATIX.Core;
using TORLATIX.Core.Logs;
using TORLATIX.Core.UI.Infrastructure;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Business.Permissions;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.SplashScreen;
using TORLATIX.ValvaRia.UI;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Permissions;
using ValvaRia.UIExtensions;

namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.NodeEntry
{
    public class NodeEntryControl : 
        ListEditBaseControl<NodeEntryRowModel>,
        IGridLayout
    {
		#region Constants

		/// <summary>
		/// Scope key passed to Translation.Msg for the warning shown when adding is refused.
		/// </summary>
		private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.GridContainer";

        #endregion

        #region Fields

        /// <summary>
        /// Null until Model is set, and set back to null on dispose; handlers use it without a null
        /// check.
        /// </summary>
        INodeEntryObjectModel _model;

        private IContainer components;

		#endregion Fields

		#region Properties

		/// <summary>
		/// Write-only and hides the base Model. Template is copied before PrepareGrid so that the
		/// grids are prepared with the model's template already in place.
		/// </summary>
		internal new INodeEntryObjectModel Model
		{
			set
			{
				_model = value;
				_model.GridListFontChanged += OnGridListFontChanged;
				_model.GridEditFontChanged += OnGridEditFontChanged;
                _model.NodeEntryChanged += ModelNodeEntryChanged;

                Template = _model.Template;
                PrepareGrid();
            }
		}

        public UltraGrid Grid => objectList.Grid;
        public string GridName => "NodeEntries";
        /// <summary>
        /// Recomputed on every read. The &amp;&amp; operators short-circuit, so the permission
        /// check runs only when the project licence is valid and the PROJECT_ENTRIES feature
        /// returns OK.
        /// </summary>
        public bool CanEdit =>
			WCProject.CurrentProject.IsLicenseValid &&
			ValvaRiaCommon.Application.Environment.CurrentLicense.CheckFeature(ValvaRiaLicFeatures.PROJECT_ENTRIES).Value == Net.Enums.LicResult.OK &&
			TORLATIXCommon.Application.CurrentUser.HasRequiredPermissionWithNotification(PermissionType.DataEdit);

		#endregion

		private readonly ILogger _logger = Logger.Get<NodeEntryControl>(VXComponent.UI_ProjectView);

		public NodeEntryControl()
        {
            InitializeComponent();

            Grid.SetSelectedRecordStyle();
            InitializeCommands();
            AttachEventHandlers();
			EnableDragDrop();
		}

		#region Event Handlers

		protected override void InitializeCommands()
		{
			base.InitializeCommands();
			CheckLicenseAndPermissions();
		}

		protected override void AttachEventHandlers()
		{
			base.AttachEventHandlers();
			objectList.Grid.AfterSelectChange += OnAfterSelectChange;
		}

        /// <summary>
        /// Used when the current entry may have been filtered out. If no row with the model's id
        /// can be selected, the first filtered-in, non-group-by row becomes current and is scrolled
        /// into view; with no such row the id becomes Guid.Empty.
        /// </summary>
        private void SelectCurrentSectionOrFirst()
        {
            if (!TrySelectRowWithId(_model.NodeEntryId))
            {
                // If Rows is null, the lifted comparison null > 0 is false, so firstRow is null.
                var firstRow = Grid.Rows?.GetFilteredInNonGroupByRows()?.Count() > 0
                    ? Grid.Rows.GetFilteredInNonGroupByRows().FirstOrDefault()
                    : null;
                _model.NodeEntryId = firstRow != null ? ((NodeEntryRowModel)firstRow.ListObject).Id : Guid.Empty;
                if (firstRow != null)
                    Grid.ActiveRowScrollRegion.ScrollRowIntoView(firstRow);
            }
        }

        /// <summary>
        /// Changes of the current id that come from the model move the grid selection to match.
        /// </summary>
        private void ModelNodeEntryChanged(object sender, Guid id)
        {
            SelectObjectOnGrid(id);
        }

        #endregion

        #region Overrides

        /// <summary>
        /// A new filter can hide the current entry, so a visible one is reselected.
        /// </summary>
        protected override void OnAfterRowFilterChanged(object sender, AfterRowFilterChangedEventArgs e)
        {
            base.OnAfterRowFilterChanged(sender, e);
            SelectCurrentSectionOrFirst();
        }

        /// <summary>
        /// Only the first selected row counts, even when several are selected; with no selection
        /// the id becomes Guid.Empty.
        /// </summary>
        protected override void OnAfterSelectChange(object sender, AfterSelectChangeEventArgs e)
        {
            var selectedNode = objectList.Grid.Selected.Rows.Count > 0
                ? objectList.Grid.Selected.Rows[0].ListObject as NodeEntryRowModel
                : null;
            _model.NodeEntryId = selectedNode == null ? Guid.Empty : selectedNode.Id;
        }

        private void OnGridListFontChanged(object sender, FontData e)
        {
            Grid.UpdateGridLayout(_model.GridListFont);
        }

        private void OnGridEditFontChanged(object sender, FontData e)
        {
			editControl.UpdateFont(_model.GridEditFont);
        }

		/// <summary>
		/// The list grid shows the model's own NodeEntries, while the edit grid gets a new list
		/// built from column info requested with true.
		/// </summary>
		private void PrepareGrid()
		{
			Grid.DataSource = _model.NodeEntries;
            Grid.UpdateGridLayout(_model.GridListFont, Color.LightSteelBlue);

            var gridConfig = new GridConfig
			{
				Columns = _model.NodeEntries.Columns,
				ApplicationConfig = TORLATIXCommon.Application.Configuration,
				UserPermissions = TORLATIXCommon.Application.CurrentUser.UserLevel,
			};
			UltraGridExtensions.UpdateColumns(objectList.Grid, gridConfig);

			editControl.Grid.DataSource = new GridModelBindingList<NodeEntryRowModel>(_model.GetNodeEntryColumnsInfo(true));
			editControl.UpdateFont(_model.GridEditFont);
			editControl.UpdateEditColumns(true);

			// Read once so that the licence and permission checks run once for all three buttons;
			// Add depends only on the model's CanAddEntries.
			var canEdit = CanEdit;
			objectList.ActionPanel["ACTION_ADD"].Enabled = _model.CanAddEntries;
			objectList.ActionPanel["ACTION_EDIT"].Enabled = canEdit;
			objectList.ActionPanel["ACTION_DEL"].Enabled = canEdit;
			objectList.ActionPanel["ACTION_MULTIPLE"].Enabled = canEdit;
		    
			objectList.Grid.SetupGridAccessibility();
		}

		/// <summary>
		/// The multi-select toggle chooses the delete path, and a true result from either path
		/// makes the model reload its entries.
		/// </summary>
		protected override void OnDeleteClick()
        {
			if (!CanEdit)
				return;

            bool multipleSelected = false;

            if (objectList.ActionPanel["ACTION_MULTIPLE"].Checked)
            {
                multipleSelected = MultipleDelete();
            }
            else
            {
                multipleSelected = SingleDelete();
            }

            if (multipleSelected)
				_model.GetNodeEntries(true);

			// Runs whichever delete path ran and whatever it returned.
			Cursor.Current = Cursors.Default;
			LoadingBoxGateway.Close();
		}

		/// <summary>
		/// Needs edit rights and a selected row; the panel is shown before the row is loaded into
		/// it.
		/// </summary>
		protected override void OnEditClick()
		{
			if (!CanEdit)
				return;

			NodeEntryRowModel listItem = objectList.Grid.GetSelected<NodeEntryRowModel>();

			if (listItem == null)
				return;

			ShowEdit();
			editControl.Edit(listItem);
		}

		protected override void OnCreateClick()
		{
			if (!CanEdit)
				return;
            
            // Only a model that also implements INodeObjectModel is checked against template
            // conditions; any other model goes straight to creating the entry.
            var nodeModel = _model as INodeObjectModel;
            if (nodeModel != null)
            {
                bool isAddPossible;
                bool isDeletePossible;
                nodeModel.EvaluateTemplateConditions(out _, out isAddPossible, out isDeletePossible);
                if (!isAddPossible)
                {
                    VXMessageBox.Show(Translation.Msg(CLASS_NAME, "OnCreateClick", "Its forbidden to add new node entries under current condition of this node"),
                        TORLATIXCommon.Application.Title,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    return;
                }
            }
            editControl.Edit(_model.CreateNewNodeEntry());
			ShowEdit();
		}

		protected override void ShowEdit()
		{
			base.ShowEdit();
			Messaging.SpreadMessage(this, Messages.EditNodeEntriesStarted, typeof(NODENTRY));
		}

		/// <summary>
		/// Example: with 5 rows, dragging row 1 onto row 3 removes index 1 and inserts at 3, then
		/// writes sort orders 1 to 5 in the new order.
		/// </summary>
		protected override void DoRowDragDrop(UltraGrid grid, UltraGridRow droppedRow, UltraGridRow draggedRow)
		{
			var nodeEntryRows = _model.NodeEntries;
			var nodeEntryRow = draggedRow.ListObject as NodeEntryRowModel;

			//determine which positions is clicked on and set it accordingly
			int currentIndex = (droppedRow == null || droppedRow.Index > grid.Rows.Count ? grid.Rows.Count - 1 : droppedRow.Index);
			currentIndex = (currentIndex < 0 ? 0 : currentIndex);

			//replace rows
			nodeEntryRows.RemoveAt(draggedRow.Index);
			nodeEntryRows.Insert(currentIndex, nodeEntryRow);

			SelectRow(currentIndex);

			// Every entry is attached to the context, not just the moved one, because every sort
			// order is rewritten from the position in the list.
			WCProject.CurrentProject.UserDatabase.ExecuteAction(delegate(WCUSEREntities context)
			{
				nodeEntryRows.ForEach(rowModel => context.Attach(rowModel.DataObject as NODENTRY));

				for (int i = 0; i < nodeEntryRows.Count; i++)
				{
					(nodeEntryRows[i].DataObject as NODENTRY).NOE_SortOrder = i+1;
				}

				context.SaveChanges(false);
			});
            Grid.Rows.Refresh(RefreshRow.FireInitializeRow); // Force the grid to fully reinitialize rows after reordering
        }

        #endregion Overrides

        /// <summary>
        /// Removes the three model subscriptions so that the model no longer holds this control
        /// through its events.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();

                if (_model != null)
                {
                    _model.GridListFontChanged -= OnGridListFontChanged;
                    _model.GridEditFontChanged -= OnGridEditFontChanged;
                    _model.NodeEntryChanged -= ModelNodeEntryChanged;
                    _model = null;
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
        }
    }
}
