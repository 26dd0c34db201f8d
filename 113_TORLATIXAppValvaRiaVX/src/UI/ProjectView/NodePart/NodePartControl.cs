/*
 * Shows the part list of the current node in a grid and edits one part at a time in a separate
 * edit grid, both fed from an INodePartObjectModel. Setting Model subscribes to the model's
 * events, binds the grid and sets the buttons, so it must happen before any click or selection
 * handler runs. Selection flows both ways: a grid selection writes NodePartId into the model, and
 * the model's NodePartChanged event selects the row in the grid. Edit, delete and create first
 * check license, permission and node type through CanEdit. A change of part type while editing
 * rebuilds the edit columns for the new type instead of saving.
 */
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model.Interfaces;
using TORLATIX.ValvaRia.Business.Permissions;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Permissions;
using TORLATIX.ValvaRia.EFExtensions;
using TORLATIX.Core.Logs;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model;
using TORLATIX.Core.UI.Infrastructure;
using TORLATIX.Net.Enums;
using TORLATIX.ValvaRia.SplashScreen;
using TORLATIX.ValvaRia.UI;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using static TORLATIX.ValvaRia.SplashScreen.LoadingBoxGateway;
using ValvaRia.UIExtensions;
using TORLATIX.ValvaRia.Data.EFModelCreation;

namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.NodePart
{
    public class NodePartControl : ListEditBaseControl<NodePartRowModel>, TORLATIX.ValvaRia.IGridLayout
    {
        #region Constants..........................................................

        private readonly TORLATIX.Core.Logs.ILogger _logger = TORLATIX.Core.Logs.Logger.Get<NodePartControl>(TORLATIX.Core.Logs.VXComponent.ValvaRiaGui);
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.GridContainer";

        #endregion

        #region Fields.............................................................

        private INodePartObjectModel _model;
        private IContainer components;

        #endregion

        #region Properties.........................................................

        /// <summary>
        /// Write-only; the order matters, because Template and the event handlers must be in place
        /// before PrepareGrid reads NodeParts and fonts from the model.
        /// </summary>
        internal INodePartObjectModel Model
        {
            set
            {
                _model = value;
                _model.GridListFontChanged += OnGridListFontChanged;
                _model.GridEditFontChanged += OnGridEditFontChanged;
                _model.NodePartChanged += ModelNodePartChanged;
                _model.BaseObjectChanged += NodeObjectChanged;
                Template = _model.Template;
                PrepareGrid();
            }
        }

        public UltraGrid Grid
        {
            get { return objectList.Grid; }
        }

        public string GridName
        {
            get { return "NodeParts"; }
        }
        
        public bool CanEdit
        {
            get
            {
                // Editing needs a valid project license, the licensed feature, and write
                // permission for the current user; if any check fails, editing is off whatever the
                // node type.
                if (!((TORLATIX.ValvaRia.WCProject.CurrentProject.IsLicenseValid
                   && TORLATIX.ValvaRia.ValvaRiaCommon.Application.Environment.CurrentLicense
                       .CheckFeature(1002).Value == LicResult.OK)
                    && TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.CurrentUser.HasRequiredPermissionWithNotification(
                        PermissionType.Write)))
                    return false;

                // With no current node, the type falls back to "CON"; node types listed in
                // NodeTypesWithoutNodeParts never allow part edits.
                string type = _model.CurrentNode?.OBJ_Type ?? "CON";

                return ObjectCreator.NodeTypesWithoutNodeParts.Contains(type) ? false : true;
            }
        }

        #endregion

        #region Constructor........................................................

        /// <summary>
        /// Commands are set up before handlers and drag-drop, and InitializeCommands also runs the
        /// license and permission check.
        /// </summary>
        public NodePartControl()
        {            
            InitializeComponent();
            objectList.Grid.SetSelectedRecordStyle();
            InitializeCommands();
            AttachEventHandlers();
            EnableDragDrop();
        }        

        #endregion

        #region Methods...........................................................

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

        private void ModelNodePartChanged(object sender, Guid id)
        {
            SelectObjectOnGrid(id);
        }

        private void NodeObjectChanged(object sender, Guid e)
        {
            UpdateButtons();
        }

        /// <summary>
        /// Pushes the first selected row's Id to the model, or Guid.Empty when nothing is selected
        /// or the row is not a NodePartRowModel.
        /// </summary>
        protected override void OnAfterSelectChange(object sender, AfterSelectChangeEventArgs e)
        {
            NodePartRowModel selected = objectList.Grid.Selected.Rows.Count > 0
                ? objectList.Grid.Selected.Rows[0].ListObject as NodePartRowModel
                : null;
            _model.NodePartId = selected != null ? selected.Id : Guid.Empty;
        }

        private void OnGridListFontChanged(object sender, FontData e)
        {           
            objectList.Grid.UpdateGridLayout(_model.GridListFont, null);
        }

        private void OnGridEditFontChanged(object sender, FontData e)
        {
            editControl.UpdateFont(_model.GridEditFont);
        }

        /// <summary>
        /// Binds the list to the model's parts, styles it with the list font, applies column
        /// settings from the app configuration and user level, then builds an empty edit grid and
        /// sets the buttons.
        /// </summary>
        private void PrepareGrid()
        {
            objectList.Grid.DataSource = _model.NodeParts;
            objectList.Grid.UpdateGridLayout(_model.GridListFont, Color.LightSteelBlue);
            objectList.Grid.SetupGridAccessibility();

            GridConfig config = new GridConfig()
            {
                Columns = _model.NodeParts.Columns,
                ApplicationConfig = TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Configuration,
                UserPermissions = TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.CurrentUser.UserLevel
            };

            objectList.Grid.UpdateColumns(config);
            PrepareEditGrid();

            UpdateButtons();
        }

        /// <summary>
        /// Add follows the model's CanAddParts alone; Edit, Delete and Multiple follow CanEdit.
        /// </summary>
        private void UpdateButtons()
        {
            bool canEdit = CanEdit;

            objectList.ActionPanel["ACTION_ADD"].Enabled = _model.CanAddParts;
            objectList.ActionPanel["ACTION_EDIT"].Enabled = canEdit;
            objectList.ActionPanel["ACTION_DEL"].Enabled = canEdit;
            objectList.ActionPanel["ACTION_MULTIPLE"].Enabled = canEdit;
        }

        /// <summary>
        /// The edit columns depend on the part type, so the edit grid is rebound whenever the type
        /// being edited changes.
        /// </summary>
        private void PrepareEditGrid(string type = "UKN")
        {
            editControl.Grid.DataSource =
               new GridModelBindingList<NodePartRowModel>(_model.GetNodePartColumnsInfo(true, type));
            editControl.UpdateFont(_model.GridEditFont);
            editControl.UpdateEditColumns(true);
        }

        /// <summary>
        /// Reads NOP_Type from the object being edited, rebuilds the edit columns for that type and
        /// reopens the same object so entered values stay in place.
        /// </summary>
        private void SetPartTypeTemplateAndContinueEdit()
        {
            var nodePartModel = editControl.GetObject();
            var nodeType = (string)nodePartModel.GetValue(editControl.GetColumn("NOP_Type"));
            PrepareEditGrid(nodeType);
            editControl.Edit(nodePartModel);
        }
        #region Events...........................................................

        protected override void OnDeleteClick()
        {
            if (!CanEdit)
                return;

            bool result = false;
            // When the Multiple toggle is checked, deletion goes through MultipleDelete; otherwise
            // only the selected part is deleted.
            if (objectList.ActionPanel["ACTION_MULTIPLE"].Checked)
            {
                result = MultipleDelete(null, true);
            }
            else
            {
                result = SingleDelete();
            }

            // Reloads the parts only after a successful delete; the cursor and loading box are
            // reset in every case.
            if (result)
                _model.GetNodeParts(true);

            Cursor.Current = Cursors.Default;
            LoadingBoxGateway.Close(false);
        }

        protected override void OnEditClick()
        {
            if (!CanEdit)
                return;

            NodePartRowModel model = objectList.Grid.GetSelected<NodePartRowModel>();

            if (model == null)
                return;

            // The edit columns are built from the type stored on the part's entity before the
            // editor is shown.
            PrepareEditGrid(((NODPART)model.DataObject).NOP_Type);
            ShowEdit();
            editControl.Edit(model);
        }

        protected override void OnCreateClick()
        {
            if (!CanEdit)
                return;

            // Template conditions are checked only when the model is also an INodeObjectModel; of
            // the three results only sectionCondition can block the create.
            var nodeModel = _model as INodeObjectModel;
            if (nodeModel != null)
            {
                bool sectionCondition, connectionCondition, nodePartCondition;
                nodeModel.EvaluateTemplateConditions(out sectionCondition, out connectionCondition, out nodePartCondition);
                if (!sectionCondition)
                {
                    TORLATIX.Core.UI.MessageDialogs.VXMessageBox.Show(TORLATIX.Core.Translation.Msg(CLASS_NAME, "OnCreateClick","Its forbidden to add new node parts under current condition of this node"), TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Title,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }

            // A new part starts with the default-type edit columns; picking a type later triggers
            // the rebuild in OnEditSave.
            PrepareEditGrid();
            editControl.Edit(_model.CreateNewNodePart());
            ShowEdit();
        }

        protected override void ShowEdit()
        {
            base.ShowEdit();
            // Broadcasts that an editor for a NODPART object was opened.
            TORLATIX.Core.Messaging.SpreadMessage(this, TORLATIX.Core.Messages.EditorObjectCreated, typeof(NODPART));
        }

        protected override void OnEditSave()
        {
            // A changed part type does not save: the edit grid is rebuilt for the new type and the
            // flag cleared, so the user must save again to commit.
            if (editControl.GetObject().PartTypeChanged)
            {
                SetPartTypeTemplateAndContinueEdit();
                editControl.GetObject().ClearTypeChangeFlag();
                return;
            }
            base.OnEditSave();
        }

        protected override void DoRowDragDrop(UltraGrid grid, UltraGridRow droppedRow, UltraGridRow draggedRow)
        {
            // NodeParts must be a Collection<NodePartRowModel>, or this cast throws.
            Collection<NodePartRowModel> partModels = (Collection<NodePartRowModel>)_model.NodeParts;
            NodePartRowModel node = draggedRow.ListObject as NodePartRowModel;

            // No drop row or an index past the row count gives the last index, a negative index
            // gives 0, and any other index is kept. Example: with 5 rows, dragging row 1 onto row
            // 3 removes index 1, inserts at 3 and selects row 3.
            int newIndex = droppedRow == null || droppedRow.Index > grid.Rows.Count? grid.Rows.Count - 1 : droppedRow.Index < 0? 0 : droppedRow.Index;

            partModels.RemoveAt(draggedRow.Index);
            partModels.Insert(newIndex, node);
            SelectRow(newIndex);

            // After the move the model resets the sort order to match the new list positions.
            _model.ResetSortOrder();
        }
        #endregion

        #region Dispose............................................................

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();

                // Detaches all four model handlers so the model no longer holds references to this
                // disposed control.
                if (_model != null)
                {
                    _model.GridListFontChanged -= OnGridListFontChanged;
                    _model.GridEditFontChanged -= OnGridEditFontChanged;
                    _model.NodePartChanged -= ModelNodePartChanged;
                    _model.BaseObjectChanged -= NodeObjectChanged;
                    _model = null;
                }
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code.................................

        private void InitializeComponent()
        {
        }

        #endregion        

        #endregion
    }
}
