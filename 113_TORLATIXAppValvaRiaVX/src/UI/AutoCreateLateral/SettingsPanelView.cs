/*
 * Runs the panel for automatic connection creation settings. It loads a view model into check
 * boxes, radio buttons and a naming-pattern combo box, then asks the presenter to save whenever a
 * wired control changes. Users can add, edit and remove naming patterns in the static
 * AvailablePatterns list through a small edit-mode state machine, which ChangePatternEditMode
 * switches and SaveCurrentPattern completes. ShowData has to run before changes are saved, because
 * it attaches the change handlers only after the values are loaded. A delayed hover tooltip,
 * driven by m_toolTipTask and a cancellation source, explains why the checkbox is disabled.
 */
using TORLATIX.App.ValvaRia.Logic.AutoCreateLateral.Infrastructure;
using TORLATIX.Core;
using TORLATIX.ValvaRia.LOGIC.AutoCreateLateral;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace TORLATIX.App.ValvaRia.VX.UI.AutoCreateLateral
{
    public partial class SettingsPanelView : UserControl, ISettingsPanelView
    {
        /// <summary>
        /// Used as the first argument of every Translation lookup in this class.
        /// </summary>
        private const string CLASS_NAME = "PluginAutoCreateConnections.SettingsPanelControl";

        /// <summary>
        /// Stays null at design time, because the constructor creates it only at runtime.
        /// </summary>
        private readonly SettingsPanelPresenter m_presenter;
        /// <summary>
        /// Shows the focus and hover hints that InvokeShowTooltip produces. It is separate from
        /// buttonsTooltip, and Dispose disposes both.
        /// </summary>
        private ToolTip editTooltip = new ToolTip();

        // TOOLTIPS 
        private string cbxNamingPatternTooltip = Translation.Txt(CLASS_NAME, "cbxNamingPatternTooltip", "Naming pattern name");
        // Buttons naming pattern
        private ToolTip buttonsTooltip = new ToolTip();
        /// <summary>
        /// None means browsing, with the combo box as a fixed list. New and Edit make the combo
        /// text editable and show the save, cancel and add-condition buttons.
        /// </summary>
        public enum EditMode
        {
            None,
            New,
            Edit
        }

        /// <summary>
        /// This English text is the fallback; InitializeTranslations replaces it with the
        /// translated text.
        /// </summary>
        private string _executeAfterLateralAutoCreationDisableText = "Not possible due to naming pattern not set";

        public EditMode CurrentEditMode { get; private set; }

        /// <summary>
        /// Holds the pattern being edited in Edit mode, so SaveCurrentPattern can rename it and
        /// replace its variants in place. A null value makes a save add a new pattern.
        /// </summary>
        private NamingPatternModel m_currentEditPattern;
        /// <summary>
        /// Also acts as a flag. While it is non-null, SettingsPanelView_MouseMove starts no new
        /// delay, so each hover shows at most one tooltip until InvokeHideTooltip resets it.
        /// </summary>
        private Task m_toolTipTask;
        private CancellationTokenSource m_toolTipCancellationToken;

        /// <summary>
        /// Dispose invokes this before it removes handlers and disposes the tooltips.
        /// </summary>
        public Action Closing;

        public SettingsPanelView()
        {
            // This has to run before InitializeTranslations and the tooltip setup, because both
            // write to controls that it creates.
            InitializeComponent();

            InitializeTranslations();

            // The change handlers that call m_presenter are attached only in ShowData, so the
            // designer never reaches the null presenter.
            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                m_presenter = new SettingsPanelPresenter(this);
            }

            SetButtonTooltips();
            // Only the focus tooltip handlers are attached here. The save handlers wait for
            // ShowData, so loading the initial values does not trigger saves.
            AddHandlers();
        }

        private void SetButtonTooltips()
        {
            // These ToolTip delays are in milliseconds: a hint appears after 100 ms and stays for
            // 5 s.
            buttonsTooltip.InitialDelay = 100;
            buttonsTooltip.AutoPopDelay = 5000;
            buttonsTooltip.SetToolTip(buttonEdit, Translation.Txt(CLASS_NAME, "buttonEditTooltip", "Edit naming pattern"));
            buttonsTooltip.SetToolTip(buttonAddPattern, Translation.Txt(CLASS_NAME, "buttonAddTooltip", "Add new naming pattern"));
            buttonsTooltip.SetToolTip(buttonRemovePattern, Translation.Txt(CLASS_NAME, "buttonRemoveTooltip", "Remove naming pattern"));
            buttonsTooltip.SetToolTip(buttonSave, Translation.Txt(CLASS_NAME, "buttonSaveTooltip", "Save changes"));
            buttonsTooltip.SetToolTip(buttonAddCondition, Translation.Txt(CLASS_NAME, "btnAddCondTooltip", "Add connection variant"));
            buttonsTooltip.SetToolTip(buttonCancelEdit, Translation.Txt(CLASS_NAME, "btnCnlEditTooltip", "Cancel edit"));
        }

        private void AddHandlers()
        {
            cbxNamingPattern.GotFocus += ShowTooltip;
            cbxNamingPattern.LostFocus += HideTooltip;
        }

        /// <summary>
        /// Dispose calls this. Removing a handler that was never attached does nothing, so it is
        /// harmless if ShowData never ran.
        /// </summary>
        public void RemoveHandlers()
        {
            cbxNamingPattern.GotFocus -= ShowTooltip;
            cbxNamingPattern.LostFocus -= HideTooltip;
            cbxNamingPattern.SelectionChangeCommitted -= cbxRenamingPattern_OnSelectionChangeCommitted;
            chkExecuteAfterLateralAutoCreation.CheckedChanged -= chkExecuteAfterLateralAutoCreation_OnCheckedChanged;
            radioBtn3d.CheckedChanged -= RadioBtn3d_CheckedChanged;
            radioBtn2d.CheckedChanged -= RadioBtn2d_CheckedChanged;
            radioBtnDownstream.CheckedChanged -= RadioBtnDownstream_CheckedChanged;
            radioBtnUpstream.CheckedChanged -= RadioBtnUpstream_CheckedChanged;
            radioBtnUseConnType.CheckedChanged -= RadioBtnUseConnType_CheckedChanged;
        }

        private void ShowTooltip(object sender, EventArgs e)
        {
            m_currentTooltipControl = (Control)sender;
            InvokeShowTooltip();
        }

        /// <summary>
        /// The focus path passes no location, so it uses (0,0). The hover path passes the mouse
        /// position in group box coordinates.
        /// </summary>
        public void InvokeShowTooltip(Point location = default)
        {
            if (m_currentTooltipControl != null)
            {
                string text = string.Empty;
                int locationOffsetY = 46;
                int locationOffsetX = 8;
                // The combo box only counts when its style is DropDown, which happens in edit
                // mode. In browse mode, text stays empty and the combo gets no name hint.
                if (m_currentTooltipControl is TextBox ||
                    m_currentTooltipControl is CheckBox ||
                    m_currentTooltipControl is ComboBox cbxItem && cbxItem.DropDownStyle == ComboBoxStyle.DropDown)
                {
                    switch (m_currentTooltipControl.Name)
                    {
                        case "cbxNamingPattern":
                            text = cbxNamingPatternTooltip;
                            // Keeps the 8 px X offset and puts the hint at the combo box's own
                            // top.
                            locationOffsetY = 0;
                            break;

                        case nameof(chkExecuteAfterLateralAutoCreation):
                            text = _executeAfterLateralAutoCreationDisableText;
                            // This cancels the control's Y so the hint lands 20 px below the
                            // pointer. For example, with the mouse at (40,115) and the checkbox at
                            // (3,110), offsetY = 115-110+20 = 25, so Y = 110+25 = 135 and X = 3+40
                            // = 43.
                            locationOffsetY = location.Y - m_currentTooltipControl.Location.Y + 20;
                            locationOffsetX = location.X;
                            break;
                    }
                }

                // Runs even when no case matched, which passes the empty text and default offsets.
                ManageToolTip(new Point(locationOffsetX, locationOffsetY), text);
            }
        }

        private void ManageToolTip(Point location, string text)
        {
            // InvokeShowTooltip is public, so this may run off the UI
            // thread.
            if (m_currentTooltipControl != null && m_currentTooltipControl.InvokeRequired)
            {
                m_currentTooltipControl.Invoke(new MethodInvoker(() =>
                {
                    editTooltip.Show(text, this, m_currentTooltipControl.Location.X + location.X,
                        m_currentTooltipControl.Location.Y + location.Y);
                }));
            }
            else if (m_currentTooltipControl != null)
            {
                editTooltip.Show(text, this, m_currentTooltipControl.Location.X + location.X,
                    m_currentTooltipControl.Location.Y + location.Y);
            }
        }

        private void HideTooltip(object sender, EventArgs e)
        {
            InvokeHideTooltip();
        }

        public void InvokeHideTooltip()
        {
            m_currentTooltipControl = null;
            // Cancelling lets a pending 250 ms delay end as cancelled. Its continuation then sees
            // the token and shows nothing.
            if (m_toolTipCancellationToken != null && !m_toolTipCancellationToken.IsCancellationRequested)
            {
                m_toolTipCancellationToken.Cancel();
                m_toolTipCancellationToken.Dispose();
                m_toolTipCancellationToken = null;
            }
            // Clearing this lets the next hover over the disabled checkbox start a fresh delay.
            m_toolTipTask = null;
            editTooltip.Hide(this);
        }
        private void InitializeTranslations()
        {
            groupBoxAutoCreateConnectionsSettings.Text = Translation.Txt(CLASS_NAME, "AutoCreateConnectionsSettingsText",
                "Auto create connections settings");
            chkExecuteAfterLateralAutoCreation.Text = Translation.Txt(CLASS_NAME, "ExecuteAfterLateralAutoCreationText",
                "Execute after lateral auto creation");
            groupBoxNamingPattern.Text = Translation.Txt(CLASS_NAME, "NamingPatternText", "Naming pattern");

            radioBtnUseNodeType.Text = Translation.Txt(CLASS_NAME, "RadioBtnUseNodTypeTxt", "Use node type");
            radioBtnUseConnType.Text = Translation.Txt(CLASS_NAME, "RadioBtnUseConnTypeTxt", "Use connection type");

            groupBoxDefaultLateralInspectionDirection.Text = Translation.Txt(CLASS_NAME, "GroupBoxDefaultLateralInspectionDirection"
                , "Default lateral inspection direction");
            radioBtnDownstream.Text = Translation.Txt(CLASS_NAME, "RadioBtnDownstream", "Downstream");
            radioBtnUpstream.Text = Translation.Txt(CLASS_NAME, "RadioBtnUpstream", "Upstream");
            radioBtnNotSetIns.Text = Translation.Txt(CLASS_NAME, "RadioBtnNotSetIns", "Not set");

            groupBoxLateralLength.Text = Translation.Txt(CLASS_NAME, "GroupBoxLateralLength", "Set the lateral length");
            radioBtn2d.Text = Translation.Txt(CLASS_NAME, "RadioBtn2d", "2d Length");
            radioBtn3d.Text = Translation.Txt(CLASS_NAME, "RadioBtn3d", "3d Length");
            radioBtnNotSetLength.Text = Translation.Txt(CLASS_NAME, "RadioBtnNotSetLngth", "Not set");

            _executeAfterLateralAutoCreationDisableText = Translation.Txt(CLASS_NAME,
                "ToolTipExecuteAfterLateralAutoCreation"
                , _executeAfterLateralAutoCreationDisableText);
        }

        #region INTERFACE
        public void ShowData(AutoCreateConnectionsViewModel viewModel)
        {
            // Conditions stay read-only until an edit mode enables them.
            panelConditions.Enabled = false;
            SetupRenamingPatterns(viewModel);
            TriggerAfterLateralAutocreation = viewModel.TriggerAfterLateralAutocreation;
            UseConnectionType = viewModel.UseConnectionType;

            Length2D = viewModel.Length2D;
            Length3D = viewModel.Length3D;
            // Setting both Length properties to false unchecks nothing else, so "Not set" is
            // checked explicitly to show that neither length is chosen.
            if (!Length3D && !Length2D)
            {
                radioBtnNotSetLength.Checked = true;
            }

            Downstream = viewModel.Downstream;
            Upstream = viewModel.Upstream;

            if (!Downstream && !Upstream)
            {
                radioBtnNotSetIns.Checked = true;
            }

            // These handlers are attached after all values are set, so loading does not call
            // SavePluginSettings. Only the connection-type radio is wired because switching the
            // pair also raises its CheckedChanged. The "Not set" radios are unwired too, since
            // choosing one unchecks a wired sibling.
            cbxNamingPattern.SelectionChangeCommitted += cbxRenamingPattern_OnSelectionChangeCommitted;
            chkExecuteAfterLateralAutoCreation.CheckedChanged += chkExecuteAfterLateralAutoCreation_OnCheckedChanged;
            radioBtnUseConnType.CheckedChanged += RadioBtnUseConnType_CheckedChanged;
            radioBtnDownstream.CheckedChanged += RadioBtnDownstream_CheckedChanged;
            radioBtnUpstream.CheckedChanged += RadioBtnUpstream_CheckedChanged;
            radioBtn2d.CheckedChanged += RadioBtn2d_CheckedChanged;
            radioBtn3d.CheckedChanged += RadioBtn3d_CheckedChanged;

            // Triggering after lateral auto creation needs a named pattern, so the checkbox is
            // disabled without one.
            if (String.IsNullOrEmpty(viewModel.SelectedPattern?.Name) && chkExecuteAfterLateralAutoCreation.Enabled)
            {
                chkExecuteAfterLateralAutoCreation.Enabled = false;
            }
        }

        private Control m_currentTooltipControl;
        /// <summary>
        /// A disabled control gets no mouse events, so hovering over the disabled checkbox is
        /// detected from its group box.
        /// </summary>
        private void SettingsPanelView_MouseMove(object sender, MouseEventArgs e)
        {
            // The pointer is in group box coordinates. A null result means empty space, which
            // hides the hint.
            Control currentControl = groupBoxAutoCreateConnectionsSettings.GetChildAtPoint(e.Location);
            if (currentControl != null)
            {
                // This requires the exact CheckBox type and a disabled control. The null
                // m_toolTipTask check stops repeated moves from starting more delays.
                if (currentControl.GetType() == typeof(CheckBox) && !currentControl.Enabled && m_toolTipTask == null)
                {
                    m_toolTipCancellationToken = new CancellationTokenSource();
                    var token = m_toolTipCancellationToken.Token;
                    // The continuation runs whether the delay completes or is cancelled. Its
                    // status and token check let only an uninterrupted 250 ms hover show the hint.
                    m_toolTipTask = Task.Delay(250, token).ContinueWith((task) =>
                    {
                        if (task.Status == TaskStatus.RanToCompletion && !token.IsCancellationRequested)
                        {
                            // This continuation runs on the UI thread, so the shared field is
                            // only touched there.
                            m_currentTooltipControl = currentControl;
                            InvokeShowTooltip(e.Location);
                        }
                    }, TaskScheduler.FromCurrentSynchronizationContext());
                }
            }
            else
            {
                InvokeHideTooltip();
            }
        }

        private void GroupBoxAutoCreateConnectionsSettings_MouseLeave(object sender, EventArgs e)
        {
            InvokeHideTooltip();
        }

        private void SetupRenamingPatterns(AutoCreateConnectionsViewModel viewModel)
        {
            // Binds directly to the shared static list, so the combo box and SaveCurrentPattern
            // edit the same pattern objects.
            cbxNamingPattern.DataSource = AutoCreateConnectionsViewModel.AvailablePatterns;

            SelectedPattern = viewModel.SelectedPattern;
            // Selects by Name, so an entry whose Name matches is chosen even if it is not the view
            // model's object. FindIndex returns -1 when nothing matches, which leaves no
            // selection.
            cbxNamingPattern.SelectedIndex = viewModel.SelectedPattern != null ? AutoCreateConnectionsViewModel.AvailablePatterns.FindIndex(f => f.Name == viewModel.SelectedPattern.Name) : -1;
            // Reads the pattern back from the combo box, so the condition rows match what is
            // actually selected.
            SetEditFields(SelectedPattern);
        }

        public bool Length2D
        {
            get { return radioBtn2d.Checked; }
            set { radioBtn2d.Checked = value; }
        }

        public bool Length3D
        {
            get { return radioBtn3d.Checked; }
            set { radioBtn3d.Checked = value; }
        }

        public bool Downstream
        {
            get { return radioBtnDownstream.Checked; }
            set { radioBtnDownstream.Checked = value; }
        }

        public bool Upstream
        {
            get { return radioBtnUpstream.Checked; }
            set { radioBtnUpstream.Checked = value; }
        }

        public bool TriggerAfterLateralAutocreation
        {
            get { return chkExecuteAfterLateralAutoCreation.Checked; }
            set { chkExecuteAfterLateralAutoCreation.Checked = value; }
        }

        public bool UseConnectionType
        {
            get { return radioBtnUseConnType.Checked; }
            // Setting Checked to false would not check the other radio, so false is applied by
            // checking the node-type radio instead.
            set
            {
                if (value)
                {
                    radioBtnUseConnType.Checked = true;
                }
                else
                {
                    radioBtnUseNodeType.Checked = true;
                }
            }
        }

        public NamingPatternModel SelectedPattern
        {
            get
            {
                // Returns null when nothing is selected or the selected item is not a
                // NamingPatternModel.
                return cbxNamingPattern.SelectedItem as NamingPatternModel;
            }
            set
            {
                cbxNamingPattern.SelectedItem = value;
            }
        }
        public void DisplayMessage(string title, string content)
        {
            MessageBox.Show(this, content, title, MessageBoxButtons.OK);
        }

        #endregion
        #region Event listeners

        private void cbxRenamingPattern_OnSelectionChangeCommitted(object sender, EventArgs e)
        {
            // Outside edit mode, a new selection is saved at once. During an edit, the combo box
            // stays editable so the name can still be typed.
            if (CurrentEditMode == EditMode.None)
            {
                m_presenter.SavePluginSettings();
            }
            else
            {
                cbxNamingPattern.DropDownStyle = ComboBoxStyle.DropDown;
            }

            if (string.IsNullOrEmpty(SelectedPattern?.Name))
            {
                chkExecuteAfterLateralAutoCreation.Enabled = false;
            }
            else
            {
                chkExecuteAfterLateralAutoCreation.Enabled = true;
            }

            // Reloads the condition rows for the chosen pattern. During an edit this replaces rows
            // the user has not saved.
            SetEditFields(SelectedPattern);
        }

        private void chkExecuteAfterLateralAutoCreation_OnCheckedChanged(object sender, EventArgs e)
        {
            m_presenter.SavePluginSettings();
        }

        private void RadioBtnUseConnType_CheckedChanged(object sender, EventArgs e)
        {
            m_presenter.SavePluginSettings();
        }

        private void RadioBtnUpstream_CheckedChanged(object sender, EventArgs e)
        {
            m_presenter.SavePluginSettings();
        }

        private void RadioBtnDownstream_CheckedChanged(object sender, EventArgs e)
        {
            m_presenter.SavePluginSettings();
        }

        private void RadioBtn3d_CheckedChanged(object sender, EventArgs e)
        {
            m_presenter.SavePluginSettings();
        }

        private void RadioBtn2d_CheckedChanged(object sender, EventArgs e)
        {
            m_presenter.SavePluginSettings();
        }

        // Handling naming patterns based on current edit mode
        private void buttonEdit_Click(object sender, EventArgs e)
        {
            ChangePatternEditMode(EditMode.Edit, SelectedPattern);
        }

        private void buttonAddPattern_Click(object sender, EventArgs e)
        {
            ChangePatternEditMode(EditMode.New);
        }

        private void buttonAddCondition_Click(object sender, EventArgs e)
        {
            // Every child of panelConditions must be a VariantRecordControl, because
            // SaveCurrentPattern casts each one.
            panelConditions.Controls.Add(new VariantRecordControl());
        }

        private void buttonRemove_Click(object sender, EventArgs e)
        {
            // Removes the pattern from the shared list, then selects the first remaining pattern,
            // or none if the list is empty.
            AutoCreateConnectionsViewModel.AvailablePatterns.Remove(SelectedPattern);
            RefreshNamingPatternsComboBox(AutoCreateConnectionsViewModel.AvailablePatterns.FirstOrDefault());
            // When no pattern is left, SetEditFields clears the name and shows one blank condition
            // row.
            SetEditFields(SelectedPattern);
            chkExecuteAfterLateralAutoCreation.Enabled = !string.IsNullOrEmpty(SelectedPattern?.Name);
            m_presenter.SavePluginSettings();
        }

        private void buttonCancelEdit_Click(object sender, EventArgs e)
        {
            // Rebinds and reselects the current pattern, then rebuilds its rows from the stored
            // variants, which discards unsaved condition edits.
            ChangePatternEditMode(EditMode.None, SelectedPattern);
            SetEditFields(SelectedPattern);
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            SaveCurrentPattern();
        }

        public void SaveCurrentPattern()
        {
            // Uses the typed combo text, which can differ from the selected pattern's name while
            // editing.
            var currentSelectedName = cbxNamingPattern.Text;
            var patternExisting = AutoCreateConnectionsViewModel.AvailablePatterns.FirstOrDefault(x => x.Name == currentSelectedName);
            bool showViewAfterSave = true;
            // The typed name belongs to a different pattern than the selected one. Yes replaces
            // that pattern's variants, No leaves it unchanged but still selects it, and Cancel
            // keeps edit mode open.
            if (patternExisting != null && SelectedPattern?.Name != currentSelectedName)
            {
                var overwriteCaption = Translation.Msg(CLASS_NAME, "OverwriteCaption", "Overwrite");
                var overwriteResult = MessageBox.Show(Translation.Msg(CLASS_NAME, "OverwriteMessage",
                    "Do you want to overwrite existing pattern \"{0}\"?", currentSelectedName),
                    overwriteCaption, MessageBoxButtons.YesNoCancel);
                if (overwriteResult == DialogResult.Yes)
                {
                    // Builds the pattern's variants from every condition row on the panel, in
                    // panel order.
                    patternExisting.Variants = panelConditions.Controls.Cast<VariantRecordControl>().Select(condRecord => condRecord.ToConnectionCondition()).ToList();
                }
                if (overwriteResult == DialogResult.Cancel)
                {
                    showViewAfterSave = false;
                }
            }
            else if (CurrentEditMode == EditMode.New || (CurrentEditMode == EditMode.Edit && m_currentEditPattern == null))
            {
                // This is a new pattern, or Edit was pressed with nothing selected. The new
                // pattern is added to the list and selected after the rebind.
                patternExisting = new NamingPatternModel()
                {
                    Name = currentSelectedName,
                    Variants = panelConditions.Controls.Cast<VariantRecordControl>().Select(condRecord => condRecord.ToConnectionCondition()).ToList()
                };
                AutoCreateConnectionsViewModel.AvailablePatterns.Add(patternExisting);
                RefreshNamingPatternsComboBox(patternExisting);
            }
            else if (CurrentEditMode == EditMode.Edit)
            {
                // Renames the edited object and replaces its variants in place. The combo box
                // shows the change after the later rebind.
                patternExisting = m_currentEditPattern;
                patternExisting.Name = currentSelectedName;
                patternExisting.Variants = panelConditions.Controls.Cast<VariantRecordControl>().Select(condRecord => condRecord.ToConnectionCondition()).ToList();
            }
            if (showViewAfterSave)
            {
                // Leaves edit mode with the saved pattern selected, then persists. This is skipped
                // when the overwrite prompt was cancelled.
                ChangePatternEditMode(EditMode.None, patternExisting);
                m_presenter.SavePluginSettings();
            }
        }

        private void ChangePatternEditMode(EditMode mode, NamingPatternModel pattern = null)
        {
            CurrentEditMode = mode;
            switch (mode)
            {
                case EditMode.New:
                    // New passes no pattern, so the name is cleared and one blank row is shown.
                    TurnOnEditMode();
                    break;
                case EditMode.Edit:
                    TurnOnEditMode(pattern);
                    break;
                default:
                    TurnOffEditMode(pattern);
                    break;
            }
        }

        private void TurnOnEditMode(NamingPatternModel pattern = null)
        {
            ToggleEditButtons(true);

            panelConditions.Enabled = true;

            m_currentEditPattern = pattern;
            // The style has to change before Focus. Focus raises GotFocus, and InvokeShowTooltip
            // shows the name hint only for a DropDown combo box.
            cbxNamingPattern.DropDownStyle = ComboBoxStyle.DropDown;
            cbxNamingPattern.SelectAll();
            cbxNamingPattern.Focus();
            SetEditFields(pattern);
        }

        private void ToggleEditButtons(bool editEnabled)
        {
            // Each hidden button shares its place with a shown one: Edit with Save, AddPattern
            // with AddCondition, and Remove with CancelEdit. Toggling therefore swaps each pair.
            buttonEdit.Visible = !editEnabled;
            buttonRemovePattern.Visible = !editEnabled;
            buttonAddPattern.Visible = !editEnabled;
            buttonSave.Visible = editEnabled;
            buttonAddCondition.Visible = editEnabled;
            buttonCancelEdit.Visible = editEnabled;
        }

        private void TurnOffEditMode(NamingPatternModel pattern = null)
        {
            ToggleEditButtons(false);

            panelConditions.Enabled = false;
            // DropDownList stops typing, so names change only in edit mode.
            cbxNamingPattern.DropDownStyle = ComboBoxStyle.DropDownList;
            RefreshNamingPatternsComboBox(pattern);
        }

        private void RefreshNamingPatternsComboBox(NamingPatternModel pattern = null)
        {
            // The combo box is unbound first, because Items cannot be cleared while DataSource is
            // set. Rebinding then makes it read the list again after patterns are added, renamed
            // or removed.
            cbxNamingPattern.DataSource = null;
            cbxNamingPattern.Items.Clear();
            cbxNamingPattern.DataSource = AutoCreateConnectionsViewModel.AvailablePatterns;
            SelectedPattern = pattern ?? pattern;
            cbxNamingPattern.Refresh();
        }

        private void SetEditFields(NamingPatternModel pattern)
        {
            // Clears the old rows first, so rows are never appended to a previous pattern's rows.
            panelConditions.Controls.Clear();
            if (pattern == null)
            {
                cbxNamingPattern.Text = String.Empty;
                // A blank row gives a new or empty pattern one condition to fill in.
                panelConditions.Controls.Add(new VariantRecordControl());
                return;
            }

            // One row is added for each variant, so a pattern with no variants shows no rows.
            pattern.Variants.ForEach(condition => panelConditions.Controls.Add(new VariantRecordControl(condition)));
        }

        #endregion
    }
}
