/*
 * Implements the macro manager dialog as a passive WinForms view: button clicks are forwarded to a
 * MacroManagerDialogPresenter, and values are copied between the controls and MacroViewModel
 * objects. The constructor builds the controls, localizes the captions, and then creates the
 * presenter with the XML document and this view. ShowData binds the macro list and the action grid
 * and attaches handlers that capture the view model passed in. Those handlers share
 * viewModel.SelectedMacro: clicking in the macro list sets it, and the add, remove and move
 * handlers read it. Dispose detaches every handler, including the runtime delegates kept in
 * fields.
 */
namespace TORLATIX.App.ValvaRia.VX.DIALOGS
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Xml.Linq;
    using TORLATIX.App.ValvaRia.VX.LOGIC.Macro;
    using TORLATIX.App.ValvaRia.VX.LOGIC.Macro.ActionHandlers;
    using TORLATIX.Core;
    using TORLATIX.ValvaRia;
using TORLATIX.Core.UI;
    using Infragistics.Win.UltraWinGrid;
    using ColumnStyle = Infragistics.Win.UltraWinGrid.ColumnStyle;

    /// <summary>
    /// Implements IMacroManagerDialogView on top of DialogBase, whose bottom panel supplies the
    /// cmdSave, cmdOk, cmdCancel, cmdDelete, cmdHelp and cmdOpenFile buttons configured here.
    /// </summary>
    public class MacroManagerDialogView : DialogBase, IMacroManagerDialogView
    {
        /// <summary>
        /// Passed as the first argument of every Translation.Txt call in this class.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.DIALOGS.MacroManagerDialogView";
        /// <summary>
        /// Created last in the constructor, after all controls exist.
        /// </summary>
        private readonly MacroManagerDialogPresenter m_presenter;

        /// <summary>
        /// Set on the first Dispose call so that later calls return at once.
        /// </summary>
        private bool m_isDisposed = false;

        /// <summary>
        /// The runtime handlers are anonymous delegates, so their references are kept in fields;
        /// Dispose can only unsubscribe them through these same instances.
        /// </summary>
        private ClickCellEventHandler gridMacroList_ClickCellHandler;

        private EventHandler btnActionRemove_ClickHandler;

        private CellEventHandler gridActions_ClickCellButtonHandler;

        private EventHandler btnActionAdd_ClickHandler;

        /// <summary>Required designer variable.</summary>
        private System.ComponentModel.IContainer components;
        private GroupBox groupBoxMacroSettings;
        private GroupBox groupBoxMacros;
        private TextBox tbxToolTip;
        private TextBox tbxMacroName;
        private Button btnOpenIcon;
        private PictureBox pictureBoxIcon;
        private Label lblShortcut;
        private Label lblToolTip;
        private Label lblMacroName;
        private Label lblIcon;
        private OpenFileDialog openFileDialogIcon;
        private TextBox tbxShortcut;
        private GroupBox groupBoxActions;
        private UltraGrid gridMacroList;
        private TORLATIX.Core.UI.ButtonBase cmdAddMacro;
        private UltraGrid gridActions;
        private Panel panel1;
        private Button btnActionRemove;
        private Button btnActionAdd;
        private CheckBox cbxExecuteWhenNewObservation;

        /// <summary>
        /// Passes through the presenter's document rather than keeping a copy in the view.
        /// </summary>
        public System.Xml.Linq.XDocument CurrentXmlDocument => m_presenter.CurrentXmlDocument;

        /// <summary>
        /// InitializeComponent must run first because Initialize sets properties on the controls it
        /// creates; the presenter is built last, once the view it receives is fully set up.
        /// </summary>
        public MacroManagerDialogView(XDocument document)
        {
            InitializeComponent();
            Initialize();

            m_presenter = new MacroManagerDialogPresenter(document, this);
        }

        /// <summary>
        /// Sets default dialog configuration and resources
        /// </summary>
        private void Initialize()
        {
            // Buttons
            cmdOpenFile.Visible = false;
            // AutoScaleMode.Font scales the layout with the dialog font.
            AutoScaleMode = AutoScaleMode.Font;
            cmdHelp.Visible = false;

            // Save
            cmdSave.DialogResult = DialogResult.None;
            // Save keeps DialogResult.None, so it saves through the presenter without closing the
            // dialog, unlike OK and Cancel below.
            cmdSave.Appearance.Image = Properties.Resources.icon_5_save_x32;

            // Apply
            cmdOk.DialogResult = DialogResult.OK;

            // Cancel
            cmdCancel.DialogResult = DialogResult.Cancel;

            //Dialog Title
            Title = Translation.Txt(CLASS_NAME, "TitleText", "Macro Manager");
            groupBoxMacros.Text = Translation.Txt(CLASS_NAME, "groupBoxMacros_Text", "List of macros");
            groupBoxMacroSettings.Text = Translation.Txt(CLASS_NAME, "groupBoxMacroSettingsText", "Macro settings");
            lblIcon.Text = Translation.Txt(CLASS_NAME, "lblIconText", "Icon");
            lblMacroName.Text = Translation.Txt(CLASS_NAME, "lblMacroNameText", "Macro name");
            lblToolTip.Text = Translation.Txt(CLASS_NAME, "lblToolTipText", "Tool tip");
            lblShortcut.Text = Translation.Txt(CLASS_NAME, "lblShortcutText", "Shortcut");
            cbxExecuteWhenNewObservation.Text = Translation.Txt(CLASS_NAME, "cbxExecuteWhenNewObservation.Text", "Execute when observation has been added");
            groupBoxActions.Text = Translation.Txt(CLASS_NAME, "groupBoxActionsText", "Action");
        }

        private void cmdSave_Click(object sender, EventArgs e)
        {
            m_presenter.SaveClicked();
        }

        private void cmdOk_Click(object sender, EventArgs e)
        {
            m_presenter.ApplyButtonClicked();
        }

        private void cmdDelete_Click(object sender, EventArgs e)
        {
            m_presenter.DeleteClicked();
        }

        /// <summary>
        /// Once the presenter has added a macro, focus moves to the name box so the user can type
        /// the new name at once.
        /// </summary>
        private void cmdAddMacro_Click(object sender, EventArgs e)
        {
            m_presenter.AddNewClicked();
            tbxMacroName.Focus();
        }

        private void btnOpenIcon_Click(object sender, EventArgs e)
        {
            // Nothing changes unless the user confirms the file dialog and a file name is
            // available.
            if (openFileDialogIcon.ShowDialog(this) == DialogResult.OK && openFileDialogIcon.SafeFileName != null)
            {
                // Image.FromFile keeps the file open for as long as the image is alive, so a copy
                // is shown and the loaded image is released at once.
                using (var loadedImage = Image.FromFile(openFileDialogIcon.FileName))
                {
                    pictureBoxIcon.Image = new Bitmap(loadedImage);
                }
                // The path is stored beside the image because ReadUserInput passes ImageLocation
                // to SetIconPath.
                pictureBoxIcon.ImageLocation = openFileDialogIcon.FileName;
            }
        }

        /// <summary>
        /// Records a key combination rather than typed text. Bare modifier presses are ignored so
        /// that holding Ctrl before a letter does not overwrite the field. Tab and F10 are also
        /// ignored and stay unhandled. Backspace clears the field, and any other key replaces the
        /// whole text with MacroConst.MapKeyToString(e).
        /// </summary>
        private void tbxShortcut_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode.In(Keys.ControlKey, Keys.ShiftKey, Keys.Alt, Keys.Menu, Keys.Tab, Keys.F10))
            {
                return;
            }

            ((TextBox)sender).Text = e.KeyCode.Equals(Keys.Back) ? "" : MacroConst.MapKeyToString(e);

            // Stops the pressed character from also being inserted into the text box.
            e.SuppressKeyPress = true;
            e.Handled = true;
        }

        /// <summary>
        /// The order matters: the macro list is bound before its columns are configured, the action
        /// grid gets its columns before its captions are set, and the handlers are attached last.
        /// Every handler captures this viewModel instance.
        /// </summary>
        public void ShowData(MacroManagerDialogViewModel viewModel)
        {
            InitializeGridMacroList(viewModel);
            InitializeGridActions();

            CreateGridMacroListClickCellEvent(viewModel);
            CreateGridMacroListClickCellButtonEvent(viewModel);

            CreateActionAddButtonClickEvent(viewModel);
            CreateActionRemoveButtonClickEvent(viewModel);
        }

        private void InitializeGridActions()
        {
            // An empty typed list gives the band its columns, so the headers can be captioned
            // before any macro is selected.
            gridActions.DataSource = new List<MacroActionViewModel>();

            gridActions.DisplayLayout.Bands[0].Columns["Number"].Header.Caption = Translation.Txt(CLASS_NAME, "ActionIdHeaderCaption", "Nr.");
            gridActions.DisplayLayout.Bands[0].Columns["ActionId"].Header.Caption = Translation.Txt(CLASS_NAME, "ActionNameHeaderCaption", "Action");
            gridActions.DisplayLayout.Bands[0].Columns["Value"].Header.Caption = Translation.Txt(CLASS_NAME, "ValueHeaderCaption", "Value");
            gridActions.DisplayLayout.Bands[0].Columns["MoveUp"].Header.Caption = Translation.Txt(CLASS_NAME, "UpHeaderCaption", "Up");
            gridActions.DisplayLayout.Bands[0].Columns["MoveDown"].Header.Caption = Translation.Txt(CLASS_NAME, "DownHeaderCaption", "Down");
        }

        private void CreateActionRemoveButtonClickEvent(MacroManagerDialogViewModel viewModel)
        {
            // Each selected row whose list object is an action is removed through the presenter.
            // The grid is then rebound to SelectedMacro.Actions, which is read without a null
            // check, so a macro must already be selected.
            btnActionRemove_ClickHandler = delegate (object sender, EventArgs args)
            {
                foreach (UltraGridRow selectedRow in gridActions.Selected.Rows)
                {
                    if (selectedRow.ListObject is MacroActionViewModel selectedAction)
                    {
                        m_presenter.RemoveAction(selectedAction);
                    }
                }
                gridActions.DataSource = viewModel.SelectedMacro.Actions;
                gridActions.DataBind();
            };

            btnActionRemove.Click += btnActionRemove_ClickHandler;
        }

        private void CreateActionAddButtonClickEvent(MacroManagerDialogViewModel viewModel)
        {
            btnActionAdd_ClickHandler = delegate (object sender, EventArgs args)
            {
                // The presenter adds the action, and the grid is rebound to the selected macro's
                // Actions list so that the new row appears.
                m_presenter.AddActionAddClicked();
                gridActions.DataSource = viewModel.SelectedMacro.Actions;
                gridActions.DataBind();
            };

            btnActionAdd.Click += btnActionAdd_ClickHandler;
        }

        /// <summary>
        /// Handles the Up and Down button cells of the action grid; rows that are not bound to a
        /// MacroActionViewModel are ignored.
        /// </summary>
        private void CreateGridMacroListClickCellButtonEvent(MacroManagerDialogViewModel viewModel)
        {
            gridActions_ClickCellButtonHandler = delegate (object sender, CellEventArgs e)
            {
                if (!(e.Cell.Row.ListObject is MacroActionViewModel selectedAction))
                {
                    return;
                }

                // The bound check uses the grid's active-row state. For example, with three
                // actions, Up on the first row does nothing, and Up on the second row calls
                // MoveItemOnList and rebinds.
                if (e.Cell.Column.Key == "MoveUp"
                    && !((UltraGrid)sender).CurrentState.HasFlag(UltraGridState.ActiveRowFirstInBand))
                {
                    m_presenter.MoveItemOnList(selectedAction, MacroMoveDirection.Up);
                    gridActions.DataSource = viewModel.SelectedMacro.Actions;
                    gridActions.DataBind();

                    // Returning here stops a single click from also reaching the MoveDown branch.
                    return;
                }

                // This is the mirror check: Down on the last row of the band does nothing.
                if (e.Cell.Column.Key == "MoveDown"
                    && !((UltraGrid)sender).CurrentState.HasFlag(UltraGridState.ActiveRowLastInBand))
                {
                    m_presenter.MoveItemOnList(selectedAction, MacroMoveDirection.Down);
                    gridActions.DataSource = viewModel.SelectedMacro.Actions;
                    gridActions.DataBind();
                }
            };

            gridActions.ClickCellButton += gridActions_ClickCellButtonHandler;
        }

        /// <summary>
        /// Handles a click in the macro list: the current macro is saved first so its edits are
        /// kept, then the clicked row becomes SelectedMacro and its fields fill the editors.
        /// </summary>
        private void CreateGridMacroListClickCellEvent(MacroManagerDialogViewModel viewModel)
        {
            gridMacroList_ClickCellHandler = delegate (object sender, ClickCellEventArgs args)
            {
                m_presenter.SaveIfSelectedMacroExist();

                viewModel.SelectedMacro = args.Cell.Row.ListObject as MacroViewModel;

                // If the clicked row carries no MacroViewModel, SelectedMacro becomes null and the
                // editors keep their previous contents.
                if (viewModel.SelectedMacro == null)
                {
                    return;
                }

                tbxMacroName.Text = viewModel.SelectedMacro.Name;
                tbxShortcut.Text = viewModel.SelectedMacro.Shortcut;
                tbxToolTip.Text = viewModel.SelectedMacro.ToolTip;
                cbxExecuteWhenNewObservation.Checked = viewModel.SelectedMacro.ExecuteWhenNewObservation;

                // This binds a new ObservableCollection copied from Actions, whereas the add,
                // remove and move handlers bind SelectedMacro.Actions itself.
                gridActions.DataSource = new System.Collections.ObjectModel.ObservableCollection<MacroActionViewModel>(viewModel.SelectedMacro.Actions);

                // Without an icon, both the image and the path are cleared so the previous macro's
                // icon does not remain. A null Image also makes ReadUserInput skip SetIconPath.
                if (viewModel.SelectedMacro.IsIconExists)
                {
                    pictureBoxIcon.Image = viewModel.SelectedMacro.Icon;
                    pictureBoxIcon.ImageLocation = viewModel.SelectedMacro.IconPath;
                }
                else
                {
                    pictureBoxIcon.Image = null;
                    pictureBoxIcon.ImageLocation = "";
                }
            };

            gridMacroList.ClickCell += gridMacroList_ClickCellHandler;
        }

        /// <summary>
        /// The data is bound first because the band's columns come from MacroViewModel and must
        /// exist before they can be hidden or captioned. Only Icon, Name and IsIconExists stay
        /// visible, and AllowUpdate is off, so the list cannot be edited in place.
        /// </summary>
        private void InitializeGridMacroList(MacroManagerDialogViewModel viewModel)
        {
            RefreshGridData(viewModel.Macros);

            gridMacroList.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            gridMacroList.DisplayLayout.Bands[0].Columns["ToolTip"].Hidden = true;
            gridMacroList.DisplayLayout.Bands[0].Columns["Shortcut"].Hidden = true;
            gridMacroList.DisplayLayout.Bands[0].Columns["IconPath"].Hidden = true;
            gridMacroList.DisplayLayout.Bands[0].Columns["Id"].Hidden = true;
            gridMacroList.DisplayLayout.Bands[0].Columns["ExecuteWhenNewObservation"].Hidden = true;
            gridMacroList.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            // A fixed 45-pixel icon column; ExtendLastColumn then gives the remaining width to the
            // last visible column.
            gridMacroList.DisplayLayout.Bands[0].Columns["Icon"].Width = 45;

            gridMacroList.DisplayLayout.Bands[0].Columns["Icon"].Header.Caption = Translation.Txt(CLASS_NAME, "IconCollumnHeaderCaption", "Icon");
            gridMacroList.DisplayLayout.Bands[0].Columns["Name"].Header.Caption = Translation.Txt(CLASS_NAME, "NameCollumnHeaderCaption", "Name");
            gridMacroList.DisplayLayout.Bands[0].Columns["IsIconExists"].Header.Caption = Translation.Txt(CLASS_NAME, "IsIconExistsCollumnHeaderCaption", "Icon exists");

            gridMacroList.DisplayLayout.Override.RowSizing = RowSizing.Free;
            // Rows start 30 pixels high, and RowSizing.Free lets the user resize them one by one.
            gridMacroList.DisplayLayout.Override.DefaultRowHeight = 30;
            gridMacroList.DisplayLayout.AutoFitStyle = AutoFitStyle.ExtendLastColumn;

            gridMacroList.DisplayLayout.Override.ActiveRowAppearance.BackColor = Color.DodgerBlue;
            gridMacroList.DisplayLayout.Override.ActiveRowAppearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;

            gridMacroList.InitializeRow += gridMacroList_InitializeRow;
        }

        /// <summary>
        /// Each Exists check keeps this styling from failing on a row that lacks the column.
        /// </summary>
        private void gridMacroList_InitializeRow(object sender, InitializeRowEventArgs args)
        {
            if (args.Row.Cells.Exists("Icon"))
            {
                args.Row.Cells["Icon"].Appearance.ImageHAlign = Infragistics.Win.HAlign.Center;
                args.Row.Cells["Icon"].Appearance.ImageVAlign = Infragistics.Win.VAlign.Top;
            }

            if (args.Row.Cells.Exists("Name"))
            {
                args.Row.Cells["Name"].Appearance.TextVAlign = Infragistics.Win.VAlign.Middle;
            }
        }

        /// <summary>
        /// Copies a macro's fields into the editors. Unlike the list-click handler, it sets only
        /// the icon image, not ImageLocation, and binds Actions directly instead of a copy.
        /// </summary>
        public void UpdateUserInput(MacroViewModel macro)
        {
            tbxMacroName.Text = macro.Name;
            tbxShortcut.Text = macro.Shortcut;
            tbxToolTip.Text = macro.ToolTip;
            cbxExecuteWhenNewObservation.Checked = macro.ExecuteWhenNewObservation;
            pictureBoxIcon.Image = macro.IsIconExists ? macro.Icon : null;
            gridActions.SetDataBinding(macro.Actions, null, true);
        }

        public void RefreshGridData(IEnumerable<MacroViewModel> macros)
        {
            // Rebinds the whole macro list, for example after a macro is added or deleted.
            gridMacroList.SetDataBinding(macros, null, true);
        }

        /// <summary>
        /// Works in the opposite direction to UpdateUserInput, writing the editor values back into
        /// the macro.
        /// </summary>
        public void ReadUserInput(MacroViewModel macro)
        {
            macro.Name = tbxMacroName.Text;
            macro.Shortcut = tbxShortcut.Text;
            macro.ToolTip = tbxToolTip.Text;
            macro.ExecuteWhenNewObservation = cbxExecuteWhenNewObservation.Checked;

            // The icon path is written only while an image is shown; otherwise the macro's icon
            // path is left unchanged.
            if (pictureBoxIcon.Image != null)
            {
                macro.SetIconPath(pictureBoxIcon.ImageLocation);
            }
        }

        private void gridActions_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            // Disabled activation keeps the Number column from being edited.
            e.Layout.Bands[0].Columns["Number"].CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;

            gridActions.DisplayLayout.Bands[0].Columns["Id"].Hidden = true;

            // Only add the ValueList once: When InitializeLayout will be called multiple times during application runtime,
            // we append to a custom ValueList and cause unwanted behavior..
            if (!e.Layout.ValueLists.Exists("ActionValueList"))
            {
                e.Layout.ValueLists.Add("ActionValueList").ValueListItems.AddRange(MacroConst.MacroActionTypeTranslations);
            }

            // display a dropdown containing the translated action names
            e.Layout.Bands[0].Columns["ActionId"].ValueList = e.Layout.ValueLists["ActionValueList"];
            // The DropDownList style limits the Action cell to entries from the ActionValueList.
            gridActions.DisplayLayout.Bands[0].Columns["ActionId"].Style = ColumnStyle.DropDownList;
        }

        /// <summary>
        /// Only a change of action type affects the Value cell, so changes in other columns are
        /// ignored.
        /// </summary>
        private void gridActions_CellChange(object sender, CellEventArgs e)
        {
            if (e.Cell.Column.Key == "ActionId")
            {
                ActionId_CellChange(e);
            }
        }

        private void ActionId_CellChange(CellEventArgs e)
        {
            // The action type comes from the selected item of the column's value list rather than
            // from the cell, and the cast expects the list's data values to be MacroActionType.
            var actionType = (MacroActionType)e.Cell.Column.ValueList.GetValue(e.Cell.Column.ValueList.SelectedItemIndex);
            var cell = e.Cell.Row.Cells["Value"];

            ModifyCellValueAppearance(actionType, cell);
        }

        private void gridActions_InitializeRow(object sender, InitializeRowEventArgs e)
        {
            // Styling happens only on a row's first initialization. On reinitialization the row
            // keeps its current Value cell setup, which ActionId_CellChange updates whenever the
            // action type changes.
            if (e.ReInitialize)
            {
                return;
            }

            var cell = e.Row.Cells["Value"];
            var actionTypeCell = e.Row.Cells["ActionId"];

            ModifyCellValueAppearance((MacroActionType)actionTypeCell.Value, cell);
        }

        private void ModifyCellValueAppearance(MacroActionType actionType, UltraGridCell valueCell)
        {
            // Both the input type and the selectable values depend only on the action type, so
            // every row with the same type gets the same Value editor.
            var inputType = actionType.GetValueInputType();
            var values = MacroConst.GetMacroActionValueSelectionForType(actionType);

            // Refresh redraws the cell so the new input type shows at once.
            valueCell.ApplyMacroActionValueInputType(inputType, values).Refresh();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Makes Dispose idempotent; a second call returns before anything is detached or
            // disposed again.
            if (m_isDisposed)
            {
                return;
            }
            m_isDisposed = true;

            // On a managed dispose, every handler is detached (those attached in
            // InitializeComponent, those attached at runtime, and gridMacroList_InitializeRow)
            // before the grids are disposed. base.Dispose still runs in both cases.
            if (disposing)
            {
                btnActionRemove.Click -= btnActionRemove_ClickHandler;
                btnActionAdd.Click -= btnActionAdd_ClickHandler;

                cmdDelete.Click -= cmdDelete_Click;
                cmdSave.Click -= cmdSave_Click;
                cmdOk.Click -= cmdOk_Click;
                gridActions.InitializeLayout -= gridActions_InitializeLayout;
                gridActions.InitializeRow -= gridActions_InitializeRow;
                gridActions.CellChange -= gridActions_CellChange;
                tbxShortcut.KeyDown -= tbxShortcut_KeyDown;
                btnOpenIcon.Click -= btnOpenIcon_Click;
                cmdAddMacro.Click -= cmdAddMacro_Click;

                gridActions.ClickCellButton -= gridActions_ClickCellButtonHandler;

                gridMacroList.ClickCell -= gridMacroList_ClickCellHandler;
                gridMacroList.InitializeRow -= gridMacroList_InitializeRow;

                gridMacroList.Dispose();
                gridActions.Dispose();
                // components is never assigned in this class, so the null-conditional call skips
                // it when it is null.
                components?.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Band 0", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Number");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn4 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ActionId");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn5 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Value");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MoveUp", 0);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MoveDown", 1);
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            this.groupBoxMacros = new System.Windows.Forms.GroupBox();
            this.gridMacroList = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.groupBoxMacroSettings = new System.Windows.Forms.GroupBox();
            this.cbxExecuteWhenNewObservation = new System.Windows.Forms.CheckBox();
            this.groupBoxActions = new System.Windows.Forms.GroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnActionRemove = new System.Windows.Forms.Button();
            this.btnActionAdd = new System.Windows.Forms.Button();
            this.gridActions = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.tbxShortcut = new System.Windows.Forms.TextBox();
            this.tbxToolTip = new System.Windows.Forms.TextBox();
            this.tbxMacroName = new System.Windows.Forms.TextBox();
            this.btnOpenIcon = new System.Windows.Forms.Button();
            this.pictureBoxIcon = new System.Windows.Forms.PictureBox();
            this.lblShortcut = new System.Windows.Forms.Label();
            this.lblToolTip = new System.Windows.Forms.Label();
            this.lblMacroName = new System.Windows.Forms.Label();
            this.lblIcon = new System.Windows.Forms.Label();
            this.openFileDialogIcon = new System.Windows.Forms.OpenFileDialog();
            this.cmdAddMacro = new TORLATIX.Core.UI.ButtonBase();
            this.panelBottom.SuspendLayout();
            this.panelContent.SuspendLayout();
            this.groupBoxMacros.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridMacroList)).BeginInit();
            this.groupBoxMacroSettings.SuspendLayout();
            this.groupBoxActions.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridActions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // cmdCancel
            // 
            this.cmdCancel.Location = new System.Drawing.Point(680, 4);
            // 
            // cmdDelete
            // 
            this.cmdDelete.Location = new System.Drawing.Point(206, 4);
            this.cmdDelete.Click += new System.EventHandler(this.cmdDelete_Click);
            // 
            // cmdSave
            // 
            this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
            // 
            // cmdHelp
            // 
            this.cmdHelp.Location = new System.Drawing.Point(476, 4);
            // 
            // cmdOk
            // 
            this.cmdOk.Location = new System.Drawing.Point(578, 4);
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // cmdOpenFile
            // 
            this.cmdOpenFile.Location = new System.Drawing.Point(2, 4);
            // 
            // panelBottom
            // 
            this.panelBottom.Controls.Add(this.cmdAddMacro);
            this.panelBottom.Location = new System.Drawing.Point(0, 511);
            this.panelBottom.Size = new System.Drawing.Size(784, 50);
            this.panelBottom.Controls.SetChildIndex(this.cmdCancel, 0);
            this.panelBottom.Controls.SetChildIndex(this.cmdOk, 0);
            this.panelBottom.Controls.SetChildIndex(this.cmdHelp, 0);
            this.panelBottom.Controls.SetChildIndex(this.cmdSave, 0);
            this.panelBottom.Controls.SetChildIndex(this.cmdDelete, 0);
            this.panelBottom.Controls.SetChildIndex(this.cmdOpenFile, 0);
            this.panelBottom.Controls.SetChildIndex(this.cmdAddMacro, 0);
            // 
            // panelContent
            // 
            this.panelContent.Controls.Add(this.groupBoxMacroSettings);
            this.panelContent.Controls.Add(this.groupBoxMacros);
            this.panelContent.Size = new System.Drawing.Size(784, 475);
            // 
            // groupBoxMacros
            // 
            this.groupBoxMacros.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBoxMacros.Controls.Add(this.gridMacroList);
            this.groupBoxMacros.Location = new System.Drawing.Point(12, 6);
            this.groupBoxMacros.Name = "groupBoxMacros";
            this.groupBoxMacros.Size = new System.Drawing.Size(236, 463);
            this.groupBoxMacros.TabIndex = 0;
            this.groupBoxMacros.TabStop = false;
            this.groupBoxMacros.Text = "List of macros";
            // 
            // gridMacroList
            // 
            this.gridMacroList.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            this.gridMacroList.DisplayLayout.ColumnChooserEnabled = Infragistics.Win.DefaultableBoolean.False;
            this.gridMacroList.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            this.gridMacroList.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.gridMacroList.DisplayLayout.Override.CellMultiLine = Infragistics.Win.DefaultableBoolean.False;
            this.gridMacroList.DisplayLayout.Override.ColumnAutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.VisibleRows;
            this.gridMacroList.DisplayLayout.Override.ColumnSizingArea = Infragistics.Win.UltraWinGrid.ColumnSizingArea.HeadersOnly;
            this.gridMacroList.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.Single;
            this.gridMacroList.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            this.gridMacroList.DisplayLayout.Override.WrapHeaderText = Infragistics.Win.DefaultableBoolean.True;
            this.gridMacroList.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
            this.gridMacroList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridMacroList.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.gridMacroList.Location = new System.Drawing.Point(3, 16);
            this.gridMacroList.Name = "gridMacroList";
            this.gridMacroList.Size = new System.Drawing.Size(230, 444);
            this.gridMacroList.TabIndex = 0;
            this.gridMacroList.Text = "ultraGrid1";
            // 
            // groupBoxMacroSettings
            // 
            this.groupBoxMacroSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxMacroSettings.Controls.Add(this.cbxExecuteWhenNewObservation);
            this.groupBoxMacroSettings.Controls.Add(this.groupBoxActions);
            this.groupBoxMacroSettings.Controls.Add(this.tbxShortcut);
            this.groupBoxMacroSettings.Controls.Add(this.tbxToolTip);
            this.groupBoxMacroSettings.Controls.Add(this.tbxMacroName);
            this.groupBoxMacroSettings.Controls.Add(this.btnOpenIcon);
            this.groupBoxMacroSettings.Controls.Add(this.pictureBoxIcon);
            this.groupBoxMacroSettings.Controls.Add(this.lblShortcut);
            this.groupBoxMacroSettings.Controls.Add(this.lblToolTip);
            this.groupBoxMacroSettings.Controls.Add(this.lblMacroName);
            this.groupBoxMacroSettings.Controls.Add(this.lblIcon);
            this.groupBoxMacroSettings.Location = new System.Drawing.Point(254, 6);
            this.groupBoxMacroSettings.Name = "groupBoxMacroSettings";
            this.groupBoxMacroSettings.Size = new System.Drawing.Size(518, 463);
            this.groupBoxMacroSettings.TabIndex = 1;
            this.groupBoxMacroSettings.TabStop = false;
            this.groupBoxMacroSettings.Text = "Macro settings";
            // 
            // cbxExecuteWhenNewObservation
            // 
            this.cbxExecuteWhenNewObservation.AutoSize = true;
            this.cbxExecuteWhenNewObservation.Location = new System.Drawing.Point(93, 190);
            this.cbxExecuteWhenNewObservation.Name = "cbxExecuteWhenNewObservation";
            this.cbxExecuteWhenNewObservation.Size = new System.Drawing.Size(232, 17);
            this.cbxExecuteWhenNewObservation.TabIndex = 10;
            this.cbxExecuteWhenNewObservation.Text = "Execute when observation has been added";
            this.cbxExecuteWhenNewObservation.UseVisualStyleBackColor = true;
            // 
            // groupBoxActions
            // 
            this.groupBoxActions.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxActions.Controls.Add(this.panel1);
            this.groupBoxActions.Controls.Add(this.gridActions);
            this.groupBoxActions.Location = new System.Drawing.Point(9, 213);
            this.groupBoxActions.Name = "groupBoxActions";
            this.groupBoxActions.Size = new System.Drawing.Size(503, 244);
            this.groupBoxActions.TabIndex = 9;
            this.groupBoxActions.TabStop = false;
            this.groupBoxActions.Text = "Actions";
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Controls.Add(this.btnActionRemove);
            this.panel1.Controls.Add(this.btnActionAdd);
            this.panel1.Location = new System.Drawing.Point(6, 19);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(491, 46);
            this.panel1.TabIndex = 1;
            // 
            // btnActionRemove
            // 
            this.btnActionRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnActionRemove.Image = global::TORLATIX.App.ValvaRia.VX.Properties.Resources.icon_1_Papierkorb;
            this.btnActionRemove.Location = new System.Drawing.Point(433, 3);
            this.btnActionRemove.Name = "btnActionRemove";
            this.btnActionRemove.Size = new System.Drawing.Size(55, 40);
            this.btnActionRemove.TabIndex = 1;
            this.btnActionRemove.UseVisualStyleBackColor = true;
            // 
            // btnActionAdd
            // 
            this.btnActionAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnActionAdd.Image = global::TORLATIX.App.ValvaRia.VX.Properties.Resources.icon_add_new;
            this.btnActionAdd.Location = new System.Drawing.Point(372, 3);
            this.btnActionAdd.Name = "btnActionAdd";
            this.btnActionAdd.Size = new System.Drawing.Size(55, 40);
            this.btnActionAdd.TabIndex = 0;
            this.btnActionAdd.UseVisualStyleBackColor = true;
            // 
            // gridActions
            // 
            this.gridActions.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            ultraGridColumn3.Header.Caption = "Nr.";
            ultraGridColumn3.Header.VisiblePosition = 0;
            ultraGridColumn3.Width = 40;
            ultraGridColumn4.Header.Caption = "Action";
            ultraGridColumn4.Header.VisiblePosition = 1;
            ultraGridColumn4.Width = 236;
            ultraGridColumn5.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.Edit;
            ultraGridColumn5.Header.VisiblePosition = 2;
            ultraGridColumn1.ButtonDisplayStyle = Infragistics.Win.UltraWinGrid.ButtonDisplayStyle.Always;
            ultraGridColumn1.Header.Caption = "Up";
            ultraGridColumn1.Header.VisiblePosition = 3;
            ultraGridColumn1.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.Button;
            ultraGridColumn1.Width = 50;
            ultraGridColumn2.ButtonDisplayStyle = Infragistics.Win.UltraWinGrid.ButtonDisplayStyle.Always;
            ultraGridColumn2.Header.Caption = "Down";
            ultraGridColumn2.Header.VisiblePosition = 4;
            ultraGridColumn2.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.Button;
            ultraGridColumn2.Width = 50;
            ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumn3,
            ultraGridColumn4,
            ultraGridColumn5,
            ultraGridColumn1,
            ultraGridColumn2});
            this.gridActions.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.gridActions.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            this.gridActions.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.gridActions.DisplayLayout.Override.WrapHeaderText = Infragistics.Win.DefaultableBoolean.True;
            this.gridActions.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
            this.gridActions.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.gridActions.Location = new System.Drawing.Point(6, 71);
            this.gridActions.Name = "gridActions";
            this.gridActions.Size = new System.Drawing.Size(497, 167);
            this.gridActions.TabIndex = 0;
            this.gridActions.Text = "ultraGrid1";
            this.gridActions.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.gridActions_InitializeLayout);
            this.gridActions.InitializeRow += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.gridActions_InitializeRow);
            this.gridActions.CellChange += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.gridActions_CellChange);
            // 
            // tbxShortcut
            // 
            this.tbxShortcut.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbxShortcut.Location = new System.Drawing.Point(93, 164);
            this.tbxShortcut.Name = "tbxShortcut";
            this.tbxShortcut.Size = new System.Drawing.Size(419, 20);
            this.tbxShortcut.TabIndex = 8;
            this.tbxShortcut.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbxShortcut_KeyDown);
            // 
            // tbxToolTip
            // 
            this.tbxToolTip.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbxToolTip.Location = new System.Drawing.Point(93, 111);
            this.tbxToolTip.Multiline = true;
            this.tbxToolTip.Name = "tbxToolTip";
            this.tbxToolTip.Size = new System.Drawing.Size(419, 47);
            this.tbxToolTip.TabIndex = 7;
            // 
            // tbxMacroName
            // 
            this.tbxMacroName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbxMacroName.Location = new System.Drawing.Point(93, 85);
            this.tbxMacroName.Name = "tbxMacroName";
            this.tbxMacroName.Size = new System.Drawing.Size(419, 20);
            this.tbxMacroName.TabIndex = 6;
            // 
            // btnOpenIcon
            // 
            this.btnOpenIcon.Image = global::TORLATIX.App.ValvaRia.VX.Properties.Resources.icon_2_projekt_open;
            this.btnOpenIcon.Location = new System.Drawing.Point(437, 27);
            this.btnOpenIcon.Name = "btnOpenIcon";
            this.btnOpenIcon.Size = new System.Drawing.Size(75, 44);
            this.btnOpenIcon.TabIndex = 5;
            this.btnOpenIcon.UseVisualStyleBackColor = true;
            this.btnOpenIcon.Click += new System.EventHandler(this.btnOpenIcon_Click);
            // 
            // pictureBoxIcon
            // 
            this.pictureBoxIcon.Location = new System.Drawing.Point(93, 19);
            this.pictureBoxIcon.Name = "pictureBoxIcon";
            this.pictureBoxIcon.Size = new System.Drawing.Size(100, 60);
            this.pictureBoxIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxIcon.TabIndex = 4;
            this.pictureBoxIcon.TabStop = false;
            // 
            // lblShortcut
            // 
            this.lblShortcut.AutoSize = true;
            this.lblShortcut.Location = new System.Drawing.Point(6, 167);
            this.lblShortcut.Name = "lblShortcut";
            this.lblShortcut.Size = new System.Drawing.Size(47, 13);
            this.lblShortcut.TabIndex = 3;
            this.lblShortcut.Text = "Shortcut";
            // 
            // lblToolTip
            // 
            this.lblToolTip.AutoSize = true;
            this.lblToolTip.Location = new System.Drawing.Point(6, 114);
            this.lblToolTip.Name = "lblToolTip";
            this.lblToolTip.Size = new System.Drawing.Size(46, 13);
            this.lblToolTip.TabIndex = 2;
            this.lblToolTip.Text = "Tool Tip";
            // 
            // lblMacroName
            // 
            this.lblMacroName.AutoSize = true;
            this.lblMacroName.Location = new System.Drawing.Point(6, 88);
            this.lblMacroName.Name = "lblMacroName";
            this.lblMacroName.Size = new System.Drawing.Size(66, 13);
            this.lblMacroName.TabIndex = 1;
            this.lblMacroName.Text = "Macro name";
            // 
            // lblIcon
            // 
            this.lblIcon.AutoSize = true;
            this.lblIcon.Location = new System.Drawing.Point(6, 43);
            this.lblIcon.Name = "lblIcon";
            this.lblIcon.Size = new System.Drawing.Size(28, 13);
            this.lblIcon.TabIndex = 0;
            this.lblIcon.Text = "Icon";
            // 
            // openFileDialogIcon
            // 
            this.openFileDialogIcon.Filter = "Image Files (*.bmp, *.jpg, *.png, *.ico)|*.bmp;*.jpg;*.png;*.ico";
            // 
            // cmdAddMacro
            // 
            appearance3.Image = global::TORLATIX.App.ValvaRia.VX.Properties.Resources.icon_add_new3;
            appearance3.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance3.ImageVAlign = Infragistics.Win.VAlign.Middle;
            this.cmdAddMacro.Appearance = appearance3;
            this.cmdAddMacro.ImageSize = new System.Drawing.Size(32, 32);
            this.cmdAddMacro.Location = new System.Drawing.Point(206, 4);
            this.cmdAddMacro.Name = "cmdAddMacro";
            this.cmdAddMacro.Size = new System.Drawing.Size(100, 44);
            this.cmdAddMacro.TabIndex = 7;
            this.cmdAddMacro.TooltipText = "";
            this.cmdAddMacro.TooltipTitle = "";
            this.cmdAddMacro.Click += new System.EventHandler(this.cmdAddMacro_Click);
            // 
            // MacroManagerDialogView
            // 
            this.ClientSize = new System.Drawing.Size(784, 561);
            this.Name = "MacroManagerDialogView";
            this.panelBottom.ResumeLayout(false);
            this.panelContent.ResumeLayout(false);
            this.groupBoxMacros.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridMacroList)).EndInit();
            this.groupBoxMacroSettings.ResumeLayout(false);
            this.groupBoxMacroSettings.PerformLayout();
            this.groupBoxActions.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridActions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxIcon)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
