/*
 * Lets the user record a keyboard shortcut for each of a fixed set of actions by pressing the key
 * combination inside a text box next to that action's label. The designer code puts every label
 * and text box pair into a scrolling panel inside a group box, and wires the KeyDown event of
 * every text box to one shared handler. That handler turns the pressed keys into text such as
 * "Control+S" and writes it into the box. After the controls exist, the constructor replaces the
 * label texts with translated ones and gives each row a tooltip through one shared tooltip
 * manager. The Text of the text boxes is the only state the key handler produces.
 */
using TORLATIX.Core;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinToolTip;
using Infragistics.Win.UltraWinEditors;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace TORLATIX.App.ValvaRia.VX.DIALOGS.Settings
{
    /// <summary>
    /// User control holding the shortcut rows, one label and one text box per action, all built by
    /// InitializeComponent and all sharing Keyboardmapping_KeyDown.
    /// </summary>
    public class ShortKeysControl : UserControl
    {
        /// <summary>
        /// Passed as the first argument to every Translation.Txt and Translation.Tip call below,
        /// together with a per-control key and an English text that matches the designer's.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.DIALOGS.Settings.ShortKeysControl";
        #region Constructor and destructor

        /// <summary>
        /// Constructor
        /// </summary>
        public ShortKeysControl()
        {
            // Must run first, because InitializeTranslations writes to the labels. SetToolTip also
            // walks each control's Parent chain, which only exists once the designer code has
            // added the controls to the panel and group box.
            InitializeComponent();

            // Overwrites the designer's English label texts, so any text set in the designer is
            // replaced whenever Translation returns something else.
            InitializeTranslations();
        }

        #endregion

        #region Events

        #region Keyboard mapping events
        /// <summary>
        /// Shared KeyDown handler for every shortcut text box. It replaces the box's text with a
        /// readable name for the pressed combination instead of letting the key be typed. Backspace
        /// clears the box. Tab and lone modifier keys fall through unhandled.
        /// </summary>
        private void Keyboardmapping_KeyDown(object sender, KeyEventArgs e)
        {
            // Stays empty when no modifier is held, so a plain key such as F5 produces just "F5".
            string modifiers = string.Empty;
            switch (e.KeyCode)
            {
                // Backspace clears the shortcut rather than deleting one character, so a recorded
                // combination is removed as a whole.
                case Keys.Back:
                    ((Control)sender).Text = "";
                    // Suppressing KeyPress stops the text box from running its own Backspace
                    // editing on top of the cleared text.
                    e.SuppressKeyPress = true;
                    e.Handled = true;
                    break;
                // Tab is left unhandled so focus can still move between rows. The modifier keys
                // (Shift, Control, Menu for Alt) and F10 are ignored on their own, so pressing
                // Control before S does not overwrite the box with "ControlKey" first.
                case Keys.Tab:
                case Keys.ShiftKey:
                case Keys.ControlKey:
                case Keys.Menu:
                case Keys.F10:
                case Keys.Alt:
                    break;
                default:
                    // Modifiers is a flag combination, and its ToString joins the flag names with
                    // ", ". Replacing that separator with "+" and adding a trailing "+" gives, for
                    // Control held with S, "Control+" followed by "S".
                    if (e.Modifiers != Keys.None)
                        modifiers = e.Modifiers.ToString().Replace(", ", "+") + "+";
                    // The KeyCode enum name is used as it is, so the digit 1 appears as "D1" and
                    // Delete as "Delete", not as the typed character.
                    string letter = string.Format("{0}", e.KeyCode);

                    ((TextBoxBase)sender).Text = modifiers + letter;
                    // Without SuppressKeyPress the character of the key, for example "s", would be
                    // inserted after the text just written. Handled stops further processing of
                    // the key.
                    e.SuppressKeyPress = true;
                    e.Handled = true;
                    break;
            }
        }
        #endregion
        #endregion

        #region Private methods
        /// <summary>
        /// For each row, in turn: sets the label from Translation.Txt, fetches a tooltip text from
        /// Translation.Tip, then calls SetToolTip with the freshly translated label so the tooltip
        /// title uses the translated wording.
        /// </summary>
        private void InitializeTranslations()
        {
            // Set before any SetToolTip call, because SetToolTip reads this group box's Text for
            // the tooltip title. Moving this line lower would leave the earlier tooltips titled
            // with the untranslated caption.
            groupBoxShortKeys.Text = Translation.Txt(CLASS_NAME, "groupBoxShortKeys", "Keyboard entry - Mapping");
            lblKeyboardEntryMapping_Cancel.Text = Translation.Txt(CLASS_NAME, "lblKeyboardEntryMapping_Cancel", "Cancel new/edit");
            var toolTip = Translation.Tip(CLASS_NAME, "setKeyboardEntryMapping_Cancel", "Set the shortcut key to be used for cancel new/edit data");
            // Passes the label's Text after it has been translated on the line above; swapping the
            // two lines would put the designer text into the title.
            SetToolTip(setKeyboardEntryMapping_Cancel, lblKeyboardEntryMapping_Cancel.Text, toolTip);
            lblKeyboardEntryMapping_DeleteRecord.Text = Translation.Txt(CLASS_NAME, "lblKeyboardEntryMapping_DeleteRecord", "Delete record");
            toolTip = Translation.Tip(CLASS_NAME, "setKeyboardEntryMapping_DeleteRecord", "Set the shortcut key to be used for delete record");
            SetToolTip(setKeyboardEntryMapping_DeleteRecord, lblKeyboardEntryMapping_DeleteRecord.Text, toolTip);
            lblKeyboardEntryMapping_EditData.Text = Translation.Txt(CLASS_NAME, "lblKeyboardEntryMapping_EditData", "Edit data");
            toolTip = Translation.Tip(CLASS_NAME, "setKeyboardEntryMapping_EditData", "Set the shortcut key to be used for edit data");
            SetToolTip(setKeyboardEntryMapping_EditData, lblKeyboardEntryMapping_EditData.Text, toolTip);
            lblKeyboardEntryMapping_NewRecord.Text = Translation.Txt(CLASS_NAME, "lblKeyboardEntryMapping_NewRecord", "New record");
            toolTip = Translation.Tip(CLASS_NAME, "setKeyboardEntryMapping_NewRecord", "Set the shortcut key to be used for new record");
            SetToolTip(setKeyboardEntryMapping_NewRecord, lblKeyboardEntryMapping_NewRecord.Text, toolTip);
            lblKeyboardEntryMapping_PauseRec.Text = Translation.Txt(CLASS_NAME, "lblKeyboardEntryMapping_PauseRec", "Pause video recording");
            toolTip = Translation.Tip(CLASS_NAME, "setKeyboardEntryMapping_PauseRec", "Set the shortcut key to be used for pause video recording");
            SetToolTip(setKeyboardEntryMapping_PauseRec, lblKeyboardEntryMapping_PauseRec.Text, toolTip);
            lblKeyboardEntryMapping_Photo.Text = Translation.Txt(CLASS_NAME, "lblKeyboardEntryMapping_Photo", "Photo");
            toolTip = Translation.Tip(CLASS_NAME, "setKeyboardEntryMapping_Photo", "Set the shortcut key to be used for photo taking");
            SetToolTip(setKeyboardEntryMapping_Photo, lblKeyboardEntryMapping_Photo.Text, toolTip);
            lblKeyboardEntryMapping_SaveData.Text = Translation.Txt(CLASS_NAME, "lblKeyboardEntryMapping_SaveData", "Save data");
            toolTip = Translation.Tip(CLASS_NAME, "setKeyboardEntryMapping_SaveData", "Set the shortcut key to be used for save data");
            SetToolTip(setKeyboardEntryMapping_SaveData, lblKeyboardEntryMapping_SaveData.Text, toolTip);
            lblKeyboardEntryMapping_StartRec.Text = Translation.Txt(CLASS_NAME, "lblKeyboardEntryMapping_StartRec", "Start video recording");
            toolTip = Translation.Tip(CLASS_NAME, "setKeyboardEntryMapping_StartRec", "Set the shortcut key to be used for start video recording");
            SetToolTip(setKeyboardEntryMapping_StartRec, lblKeyboardEntryMapping_StartRec.Text, toolTip);
            lblKeyboardEntryMapping_StopRec.Text = Translation.Txt(CLASS_NAME, "lblKeyboardEntryMapping_StopRec", "Stop video recording");
            toolTip = Translation.Tip(CLASS_NAME, "setKeyboardEntryMapping_StopRec", "Set the shortcut key to be used for stop video recording");
            SetToolTip(setKeyboardEntryMapping_StopRec, lblKeyboardEntryMapping_StopRec.Text, toolTip);
            lblKeyboardEntryMapping_QuickAddObs.Text = Translation.Txt(CLASS_NAME, "lblKeyboardEntryMapping_QuickAddObs", "Quick-add observation");
            toolTip = Translation.Tip(CLASS_NAME, "setKeyboardEntryMapping_QuickAddObs", "Set the shortcut key to be used for quick adding observations");
            SetToolTip(setKeyboardEntryMapping_QuickAddObs, lblKeyboardEntryMapping_QuickAddObs.Text, toolTip);
            lblKeyboardEntryMapping_QuickEditObs.Text = Translation.Txt(CLASS_NAME, "lblKeyboardEntryMapping_QuickEditObs", "Quick-edit observation");
            toolTip = Translation.Tip(CLASS_NAME, "setKeyboardEntryMapping_QuickEditObs", "Set the shortcut key to be used for quick editing observations");
            SetToolTip(setKeyboardEntryMapping_QuickEditObs, lblKeyboardEntryMapping_QuickEditObs.Text, toolTip);
            lblKeyboardEntryMapping_PlayVideo.Text = Translation.Txt(CLASS_NAME, "lblKeyboardEntryMapping_PlayVideo", "Play video");
            toolTip = Translation.Tip(CLASS_NAME, "setKeyboardEntryMapping_PlayVideo", "Set the shortcut key to be used for play video");
            SetToolTip(setKeyboardEntryMapping_PlayVideo, lblKeyboardEntryMapping_PlayVideo.Text, toolTip);
            lblKeyboardEntryMapping_PauseVideo.Text = Translation.Txt(CLASS_NAME, "lblKeyboardEntryMapping_PauseVideo", "Pause video");
            toolTip = Translation.Tip(CLASS_NAME, "setKeyboardEntryMapping_PauseVideo", "Set the shortcut key to be used for pause video");
            SetToolTip(setKeyboardEntryMapping_PauseVideo, lblKeyboardEntryMapping_PauseVideo.Text, toolTip);
            lblKeyboardEntryMapping_NewRevertInspection.Text = Translation.Txt(CLASS_NAME, "lblKeyboardEntryMapping_NewRevertInspection", "Create new inspection from other side");
            toolTip = Translation.Tip(CLASS_NAME, "setKeyboardEntryMapping_NewRevertInspection", "Set the shortcut key to be used for create new inspection from other side");
            SetToolTip(setKeyboardEntryMapping_NewRevertInspection, lblKeyboardEntryMapping_NewRevertInspection.Text, toolTip);
            lblKeyboardEntryMapping_OpenReportCenter.Text = Translation.Txt(CLASS_NAME, "lblKeyboardEntryMapping_OpenReportCenter", "Printing panel");
            toolTip = Translation.Tip(CLASS_NAME, "setKeyboardEntryMapping_OpenReportCenter", "Set the shortcut key to be used for open printing panel");
            SetToolTip(setKeyboardEntryMapping_OpenReportCenter, lblKeyboardEntryMapping_OpenReportCenter.Text, toolTip);
            lblKeyboardEntryMapping_TransferData.Text = Translation.Txt(CLASS_NAME, "lblKeyboardEntryMapping_TransferData", "Transfer data");
            toolTip = Translation.Tip(CLASS_NAME, "setKeyboardEntryMapping_TransferData", "Copy data from previous section/lateral/node to current one");
            SetToolTip(setKeyboardEntryMapping_TransferData, lblKeyboardEntryMapping_TransferData.Text, toolTip);
            lblKeyboardEntryMapping_OSDFreeText.Text = Translation.Txt(CLASS_NAME, "lblKeyboardEntryMapping_OSDFreeText", "Show OSD Text");
            toolTip = Translation.Tip(CLASS_NAME, "setKeyboardEntryMapping_OSDFreeText", "Toggle OSD Keyboard shortcuts");
            SetToolTip(setKeyboardEntryMapping_OSDFreeText, lblKeyboardEntryMapping_OSDFreeText.Text, toolTip);
            lblKeyboardEntryMapping_CounterPlus.Text = Translation.Txt(CLASS_NAME, "lblKeyboardEntryMapping_CounterPlus", "Increment counter");
            toolTip = Translation.Tip(CLASS_NAME, "lblKeyboardEntryMapping_CounterPlus", "Increment counter");
            // For the counter rows the tooltip is attached to the label rather than the text box.
            // The title still works, because labels also sit in panelShortKeys inside the group
            // box.
            SetToolTip(lblKeyboardEntryMapping_CounterPlus, lblKeyboardEntryMapping_CounterPlus.Text, toolTip);
            lblKeyboardEntryMapping_CounterMinus.Text = Translation.Txt(CLASS_NAME, "lblKeyboardEntryMapping_CounterMinus", "Decrement counter");
            toolTip = Translation.Tip(CLASS_NAME, "lblKeyboardEntryMapping_CounterMinus", "Decrement counter");
            SetToolTip(lblKeyboardEntryMapping_CounterMinus, lblKeyboardEntryMapping_CounterMinus.Text, toolTip);
            lblKeyboardEntryMapping_CounterReset.Text = Translation.Txt(CLASS_NAME, "lblKeyboardEntryMapping_CounterReset", "Reset counter");
            toolTip = Translation.Tip(CLASS_NAME, "lblKeyboardEntryMapping_CounterReset", "Reset counter");
            SetToolTip(lblKeyboardEntryMapping_CounterReset, lblKeyboardEntryMapping_CounterReset.Text, toolTip);
        }

        /// <summary>
        /// Builds and registers one tooltip. The title is the group box caption and the row label
        /// joined by " - ", and the body is the translated tooltip text.
        /// </summary>
        private void SetToolTip(System.Windows.Forms.Control control, string controlLabel, string toolTipText)
        {
            // Control.Parent is panelShortKeys, and its Parent is groupBoxShortKeys. This gives,
            // for example, "Keyboard entry - Mapping - Save data". A control placed outside the
            // panel would get a different title, or a null Parent here.
            var toolTipTitle = control.Parent.Parent.Text + " - " + controlLabel;

            // Uses the default tooltip image, with the title built above.
            var ultraToolTipInfo = new UltraToolTipInfo(toolTipText, ToolTipImage.Default, toolTipTitle, DefaultableBoolean.True);

            // Registers the tooltip with the single manager shared by all rows, which therefore
            // holds every tooltip this control creates.
            _toolTip.SetUltraToolTip(control, ultraToolTipInfo);
        }

        #endregion
        /// <summary>
        /// Created with new and without a container, so Dispose releases it explicitly instead of
        /// relying on the components container.
        /// </summary>
        private UltraToolTipManager _toolTip = new UltraToolTipManager();

        /// <summary>
        /// Container for designer components. Dispose checks it for null before disposing it.
        /// </summary>
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            // Designer components registered in the container and the tooltip manager are disposed
            // here. Child controls are disposed by base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing)
            {
                // The tooltip manager is not part of components, so without this call it would
                // stay alive after the control is disposed.
                _toolTip.Dispose();
            }
            // Disposes the child controls, including the group box, the panel and every row.
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBoxShortKeys = new Infragistics.Win.Misc.UltraGroupBox();
            this.panelShortKeys = new System.Windows.Forms.Panel();
            this.setKeyboardEntryMapping_CounterReset = new System.Windows.Forms.TextBox();
            this.setKeyboardEntryMapping_CounterMinus = new System.Windows.Forms.TextBox();
            this.lblKeyboardEntryMapping_CounterReset = new System.Windows.Forms.Label();
            this.lblKeyboardEntryMapping_CounterMinus = new System.Windows.Forms.Label();
            this.setKeyboardEntryMapping_CounterPlus = new System.Windows.Forms.TextBox();
            this.lblKeyboardEntryMapping_CounterPlus = new System.Windows.Forms.Label();
            this.setKeyboardEntryMapping_TransferData = new System.Windows.Forms.TextBox();
            this.setKeyboardEntryMapping_OpenReportCenter = new System.Windows.Forms.TextBox();
            this.lblKeyboardEntryMapping_TransferData = new System.Windows.Forms.Label();
            this.lblKeyboardEntryMapping_OpenReportCenter = new System.Windows.Forms.Label();
            this.setKeyboardEntryMapping_NewRevertInspection = new System.Windows.Forms.TextBox();
            this.lblKeyboardEntryMapping_NewRevertInspection = new System.Windows.Forms.Label();
            this.setKeyboardEntryMapping_PauseVideo = new System.Windows.Forms.TextBox();
            this.lblKeyboardEntryMapping_PauseVideo = new System.Windows.Forms.Label();
            this.setKeyboardEntryMapping_PlayVideo = new System.Windows.Forms.TextBox();
            this.lblKeyboardEntryMapping_PlayVideo = new System.Windows.Forms.Label();
            this.setKeyboardEntryMapping_QuickEditObs = new System.Windows.Forms.TextBox();
            this.lblKeyboardEntryMapping_QuickEditObs = new System.Windows.Forms.Label();
            this.setKeyboardEntryMapping_QuickAddObs = new System.Windows.Forms.TextBox();
            this.lblKeyboardEntryMapping_QuickAddObs = new System.Windows.Forms.Label();
            this.setKeyboardEntryMapping_Photo = new System.Windows.Forms.TextBox();
            this.lblKeyboardEntryMapping_Photo = new System.Windows.Forms.Label();
            this.setKeyboardEntryMapping_StopRec = new System.Windows.Forms.TextBox();
            this.lblKeyboardEntryMapping_StopRec = new System.Windows.Forms.Label();
            this.setKeyboardEntryMapping_PauseRec = new System.Windows.Forms.TextBox();
            this.lblKeyboardEntryMapping_PauseRec = new System.Windows.Forms.Label();
            this.setKeyboardEntryMapping_StartRec = new System.Windows.Forms.TextBox();
            this.lblKeyboardEntryMapping_StartRec = new System.Windows.Forms.Label();
            this.setKeyboardEntryMapping_DeleteRecord = new System.Windows.Forms.TextBox();
            this.lblKeyboardEntryMapping_DeleteRecord = new System.Windows.Forms.Label();
            this.setKeyboardEntryMapping_NewRecord = new System.Windows.Forms.TextBox();
            this.lblKeyboardEntryMapping_NewRecord = new System.Windows.Forms.Label();
            this.setKeyboardEntryMapping_Cancel = new System.Windows.Forms.TextBox();
            this.lblKeyboardEntryMapping_Cancel = new System.Windows.Forms.Label();
            this.setKeyboardEntryMapping_SaveData = new System.Windows.Forms.TextBox();
            this.lblKeyboardEntryMapping_SaveData = new System.Windows.Forms.Label();
            this.setKeyboardEntryMapping_EditData = new System.Windows.Forms.TextBox();
            this.lblKeyboardEntryMapping_EditData = new System.Windows.Forms.Label();
            this.lblKeyboardEntryMapping_OSDFreeText = new System.Windows.Forms.Label();
            this.setKeyboardEntryMapping_OSDFreeText = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxShortKeys)).BeginInit();
            this.groupBoxShortKeys.SuspendLayout();
            this.panelShortKeys.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxShortKeys
            // 
            this.groupBoxShortKeys.Controls.Add(this.panelShortKeys);
            this.groupBoxShortKeys.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxShortKeys.Location = new System.Drawing.Point(0, 0);
            this.groupBoxShortKeys.Name = "groupBoxShortKeys";
            this.groupBoxShortKeys.Size = new System.Drawing.Size(540, 550);
            this.groupBoxShortKeys.TabIndex = 2;
            this.groupBoxShortKeys.Text = "Keyboard entry - Mapping";
            this.groupBoxShortKeys.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
            // 
            // panelShortKeys
            // 
            this.panelShortKeys.AutoScroll = true;
            this.panelShortKeys.Controls.Add(this.lblKeyboardEntryMapping_EditData);
            this.panelShortKeys.Controls.Add(this.setKeyboardEntryMapping_CounterReset);
            this.panelShortKeys.Controls.Add(this.setKeyboardEntryMapping_CounterMinus);
            this.panelShortKeys.Controls.Add(this.lblKeyboardEntryMapping_CounterReset);
            this.panelShortKeys.Controls.Add(this.lblKeyboardEntryMapping_CounterMinus);
            this.panelShortKeys.Controls.Add(this.setKeyboardEntryMapping_CounterPlus);
            this.panelShortKeys.Controls.Add(this.lblKeyboardEntryMapping_CounterPlus);
            this.panelShortKeys.Controls.Add(this.setKeyboardEntryMapping_TransferData);
            this.panelShortKeys.Controls.Add(this.setKeyboardEntryMapping_OpenReportCenter);
            this.panelShortKeys.Controls.Add(this.lblKeyboardEntryMapping_TransferData);
            this.panelShortKeys.Controls.Add(this.lblKeyboardEntryMapping_OpenReportCenter);
            this.panelShortKeys.Controls.Add(this.setKeyboardEntryMapping_NewRevertInspection);
            this.panelShortKeys.Controls.Add(this.lblKeyboardEntryMapping_NewRevertInspection);
            this.panelShortKeys.Controls.Add(this.setKeyboardEntryMapping_PauseVideo);
            this.panelShortKeys.Controls.Add(this.lblKeyboardEntryMapping_PauseVideo);
            this.panelShortKeys.Controls.Add(this.setKeyboardEntryMapping_PlayVideo);
            this.panelShortKeys.Controls.Add(this.lblKeyboardEntryMapping_PlayVideo);
            this.panelShortKeys.Controls.Add(this.setKeyboardEntryMapping_QuickEditObs);
            this.panelShortKeys.Controls.Add(this.lblKeyboardEntryMapping_QuickEditObs);
            this.panelShortKeys.Controls.Add(this.setKeyboardEntryMapping_QuickAddObs);
            this.panelShortKeys.Controls.Add(this.lblKeyboardEntryMapping_QuickAddObs);
            this.panelShortKeys.Controls.Add(this.setKeyboardEntryMapping_Photo);
            this.panelShortKeys.Controls.Add(this.lblKeyboardEntryMapping_Photo);
            this.panelShortKeys.Controls.Add(this.setKeyboardEntryMapping_StopRec);
            this.panelShortKeys.Controls.Add(this.lblKeyboardEntryMapping_StopRec);
            this.panelShortKeys.Controls.Add(this.setKeyboardEntryMapping_PauseRec);
            this.panelShortKeys.Controls.Add(this.lblKeyboardEntryMapping_PauseRec);
            this.panelShortKeys.Controls.Add(this.setKeyboardEntryMapping_StartRec);
            this.panelShortKeys.Controls.Add(this.lblKeyboardEntryMapping_StartRec);
            this.panelShortKeys.Controls.Add(this.setKeyboardEntryMapping_DeleteRecord);
            this.panelShortKeys.Controls.Add(this.lblKeyboardEntryMapping_DeleteRecord);
            this.panelShortKeys.Controls.Add(this.setKeyboardEntryMapping_NewRecord);
            this.panelShortKeys.Controls.Add(this.lblKeyboardEntryMapping_NewRecord);
            this.panelShortKeys.Controls.Add(this.setKeyboardEntryMapping_Cancel);
            this.panelShortKeys.Controls.Add(this.lblKeyboardEntryMapping_Cancel);
            this.panelShortKeys.Controls.Add(this.setKeyboardEntryMapping_SaveData);
            this.panelShortKeys.Controls.Add(this.lblKeyboardEntryMapping_SaveData);
            this.panelShortKeys.Controls.Add(this.setKeyboardEntryMapping_EditData);
            this.panelShortKeys.Controls.Add(this.lblKeyboardEntryMapping_OSDFreeText);
            this.panelShortKeys.Controls.Add(this.setKeyboardEntryMapping_OSDFreeText);
            this.panelShortKeys.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelShortKeys.Location = new System.Drawing.Point(3, 16);
            this.panelShortKeys.Name = "panelShortKeys";
            this.panelShortKeys.Size = new System.Drawing.Size(534, 531);
            this.panelShortKeys.TabIndex = 0;
            // 
            // setKeyboardEntryMapping_CounterReset
            // 
            this.setKeyboardEntryMapping_CounterReset.Location = new System.Drawing.Point(220, 494);
            this.setKeyboardEntryMapping_CounterReset.Name = "setKeyboardEntryMapping_CounterReset";
            this.setKeyboardEntryMapping_CounterReset.ShortcutsEnabled = false;
            this.setKeyboardEntryMapping_CounterReset.Size = new System.Drawing.Size(200, 20);
            this.setKeyboardEntryMapping_CounterReset.TabIndex = 46;
            this.setKeyboardEntryMapping_CounterReset.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Keyboardmapping_KeyDown);
            // 
            // setKeyboardEntryMapping_CounterMinus
            // 
            this.setKeyboardEntryMapping_CounterMinus.Location = new System.Drawing.Point(220, 467);
            this.setKeyboardEntryMapping_CounterMinus.Name = "setKeyboardEntryMapping_CounterMinus";
            this.setKeyboardEntryMapping_CounterMinus.ShortcutsEnabled = false;
            this.setKeyboardEntryMapping_CounterMinus.Size = new System.Drawing.Size(200, 20);
            this.setKeyboardEntryMapping_CounterMinus.TabIndex = 47;
            this.setKeyboardEntryMapping_CounterMinus.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Keyboardmapping_KeyDown);
            // 
            // lblKeyboardEntryMapping_CounterReset
            // 
            this.lblKeyboardEntryMapping_CounterReset.AutoSize = true;
            this.lblKeyboardEntryMapping_CounterReset.Location = new System.Drawing.Point(12, 498);
            this.lblKeyboardEntryMapping_CounterReset.Name = "lblKeyboardEntryMapping_CounterReset";
            this.lblKeyboardEntryMapping_CounterReset.Size = new System.Drawing.Size(74, 13);
            this.lblKeyboardEntryMapping_CounterReset.TabIndex = 44;
            this.lblKeyboardEntryMapping_CounterReset.Text = "Reset counter";
            // 
            // lblKeyboardEntryMapping_CounterMinus
            // 
            this.lblKeyboardEntryMapping_CounterMinus.AutoSize = true;
            this.lblKeyboardEntryMapping_CounterMinus.Location = new System.Drawing.Point(12, 471);
            this.lblKeyboardEntryMapping_CounterMinus.Name = "lblKeyboardEntryMapping_CounterMinus";
            this.lblKeyboardEntryMapping_CounterMinus.Size = new System.Drawing.Size(98, 13);
            this.lblKeyboardEntryMapping_CounterMinus.TabIndex = 45;
            this.lblKeyboardEntryMapping_CounterMinus.Text = "Decrement counter";
            // 
            // setKeyboardEntryMapping_CounterPlus
            // 
            this.setKeyboardEntryMapping_CounterPlus.Location = new System.Drawing.Point(220, 440);
            this.setKeyboardEntryMapping_CounterPlus.Name = "setKeyboardEntryMapping_CounterPlus";
            this.setKeyboardEntryMapping_CounterPlus.ShortcutsEnabled = false;
            this.setKeyboardEntryMapping_CounterPlus.Size = new System.Drawing.Size(200, 20);
            this.setKeyboardEntryMapping_CounterPlus.TabIndex = 43;
            this.setKeyboardEntryMapping_CounterPlus.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Keyboardmapping_KeyDown);
            // 
            // lblKeyboardEntryMapping_CounterPlus
            // 
            this.lblKeyboardEntryMapping_CounterPlus.AutoSize = true;
            this.lblKeyboardEntryMapping_CounterPlus.Location = new System.Drawing.Point(12, 444);
            this.lblKeyboardEntryMapping_CounterPlus.Name = "lblKeyboardEntryMapping_CounterPlus";
            this.lblKeyboardEntryMapping_CounterPlus.Size = new System.Drawing.Size(96, 13);
            this.lblKeyboardEntryMapping_CounterPlus.TabIndex = 42;
            this.lblKeyboardEntryMapping_CounterPlus.Text = "Increment counter ";
            // 
            // setKeyboardEntryMapping_TransferData
            // 
            this.setKeyboardEntryMapping_TransferData.Location = new System.Drawing.Point(220, 413);
            this.setKeyboardEntryMapping_TransferData.Name = "setKeyboardEntryMapping_TransferData";
            this.setKeyboardEntryMapping_TransferData.ShortcutsEnabled = false;
            this.setKeyboardEntryMapping_TransferData.Size = new System.Drawing.Size(200, 20);
            this.setKeyboardEntryMapping_TransferData.TabIndex = 41;
            this.setKeyboardEntryMapping_TransferData.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Keyboardmapping_KeyDown);
            // 
            // setKeyboardEntryMapping_OpenReportCenter
            // 
            this.setKeyboardEntryMapping_OpenReportCenter.Location = new System.Drawing.Point(220, 386);
            this.setKeyboardEntryMapping_OpenReportCenter.Name = "setKeyboardEntryMapping_OpenReportCenter";
            this.setKeyboardEntryMapping_OpenReportCenter.ShortcutsEnabled = false;
            this.setKeyboardEntryMapping_OpenReportCenter.Size = new System.Drawing.Size(200, 20);
            this.setKeyboardEntryMapping_OpenReportCenter.TabIndex = 41;
            this.setKeyboardEntryMapping_OpenReportCenter.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Keyboardmapping_KeyDown);
            // 
            // lblKeyboardEntryMapping_TransferData
            // 
            this.lblKeyboardEntryMapping_TransferData.AutoSize = true;
            this.lblKeyboardEntryMapping_TransferData.Location = new System.Drawing.Point(12, 417);
            this.lblKeyboardEntryMapping_TransferData.Name = "lblKeyboardEntryMapping_TransferData";
            this.lblKeyboardEntryMapping_TransferData.Size = new System.Drawing.Size(70, 13);
            this.lblKeyboardEntryMapping_TransferData.TabIndex = 40;
            this.lblKeyboardEntryMapping_TransferData.Text = "Transfer data";
            // 
            // lblKeyboardEntryMapping_OpenReportCenter
            // 
            this.lblKeyboardEntryMapping_OpenReportCenter.AutoSize = true;
            this.lblKeyboardEntryMapping_OpenReportCenter.Location = new System.Drawing.Point(12, 390);
            this.lblKeyboardEntryMapping_OpenReportCenter.Name = "lblKeyboardEntryMapping_OpenReportCenter";
            this.lblKeyboardEntryMapping_OpenReportCenter.Size = new System.Drawing.Size(71, 13);
            this.lblKeyboardEntryMapping_OpenReportCenter.TabIndex = 40;
            this.lblKeyboardEntryMapping_OpenReportCenter.Text = "Printing panel";
            // 
            // setKeyboardEntryMapping_NewRevertInspection
            // 
            this.setKeyboardEntryMapping_NewRevertInspection.Location = new System.Drawing.Point(220, 359);
            this.setKeyboardEntryMapping_NewRevertInspection.Name = "setKeyboardEntryMapping_NewRevertInspection";
            this.setKeyboardEntryMapping_NewRevertInspection.ShortcutsEnabled = false;
            this.setKeyboardEntryMapping_NewRevertInspection.Size = new System.Drawing.Size(200, 20);
            this.setKeyboardEntryMapping_NewRevertInspection.TabIndex = 39;
            this.setKeyboardEntryMapping_NewRevertInspection.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Keyboardmapping_KeyDown);
            // 
            // lblKeyboardEntryMapping_NewRevertInspection
            // 
            this.lblKeyboardEntryMapping_NewRevertInspection.AutoSize = true;
            this.lblKeyboardEntryMapping_NewRevertInspection.Location = new System.Drawing.Point(12, 363);
            this.lblKeyboardEntryMapping_NewRevertInspection.Name = "lblKeyboardEntryMapping_NewRevertInspection";
            this.lblKeyboardEntryMapping_NewRevertInspection.Size = new System.Drawing.Size(184, 13);
            this.lblKeyboardEntryMapping_NewRevertInspection.TabIndex = 38;
            this.lblKeyboardEntryMapping_NewRevertInspection.Text = "Create new inspection from other side";
            // 
            // setKeyboardEntryMapping_PauseVideo
            // 
            this.setKeyboardEntryMapping_PauseVideo.Location = new System.Drawing.Point(220, 332);
            this.setKeyboardEntryMapping_PauseVideo.Name = "setKeyboardEntryMapping_PauseVideo";
            this.setKeyboardEntryMapping_PauseVideo.ShortcutsEnabled = false;
            this.setKeyboardEntryMapping_PauseVideo.Size = new System.Drawing.Size(200, 20);
            this.setKeyboardEntryMapping_PauseVideo.TabIndex = 37;
            this.setKeyboardEntryMapping_PauseVideo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Keyboardmapping_KeyDown);
            // 
            // lblKeyboardEntryMapping_PauseVideo
            // 
            this.lblKeyboardEntryMapping_PauseVideo.AutoSize = true;
            this.lblKeyboardEntryMapping_PauseVideo.Location = new System.Drawing.Point(12, 336);
            this.lblKeyboardEntryMapping_PauseVideo.Name = "lblKeyboardEntryMapping_PauseVideo";
            this.lblKeyboardEntryMapping_PauseVideo.Size = new System.Drawing.Size(66, 13);
            this.lblKeyboardEntryMapping_PauseVideo.TabIndex = 36;
            this.lblKeyboardEntryMapping_PauseVideo.Text = "Pause video";
            // 
            // setKeyboardEntryMapping_PlayVideo
            // 
            this.setKeyboardEntryMapping_PlayVideo.Location = new System.Drawing.Point(220, 305);
            this.setKeyboardEntryMapping_PlayVideo.Name = "setKeyboardEntryMapping_PlayVideo";
            this.setKeyboardEntryMapping_PlayVideo.ShortcutsEnabled = false;
            this.setKeyboardEntryMapping_PlayVideo.Size = new System.Drawing.Size(200, 20);
            this.setKeyboardEntryMapping_PlayVideo.TabIndex = 35;
            this.setKeyboardEntryMapping_PlayVideo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Keyboardmapping_KeyDown);
            // 
            // lblKeyboardEntryMapping_PlayVideo
            // 
            this.lblKeyboardEntryMapping_PlayVideo.AutoSize = true;
            this.lblKeyboardEntryMapping_PlayVideo.Location = new System.Drawing.Point(12, 309);
            this.lblKeyboardEntryMapping_PlayVideo.Name = "lblKeyboardEntryMapping_PlayVideo";
            this.lblKeyboardEntryMapping_PlayVideo.Size = new System.Drawing.Size(56, 13);
            this.lblKeyboardEntryMapping_PlayVideo.TabIndex = 34;
            this.lblKeyboardEntryMapping_PlayVideo.Text = "Play video";
            // 
            // setKeyboardEntryMapping_QuickEditObs
            // 
            this.setKeyboardEntryMapping_QuickEditObs.Location = new System.Drawing.Point(220, 278);
            this.setKeyboardEntryMapping_QuickEditObs.Name = "setKeyboardEntryMapping_QuickEditObs";
            this.setKeyboardEntryMapping_QuickEditObs.ShortcutsEnabled = false;
            this.setKeyboardEntryMapping_QuickEditObs.Size = new System.Drawing.Size(200, 20);
            this.setKeyboardEntryMapping_QuickEditObs.TabIndex = 33;
            this.setKeyboardEntryMapping_QuickEditObs.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Keyboardmapping_KeyDown);
            // 
            // lblKeyboardEntryMapping_QuickEditObs
            // 
            this.lblKeyboardEntryMapping_QuickEditObs.AutoSize = true;
            this.lblKeyboardEntryMapping_QuickEditObs.Location = new System.Drawing.Point(12, 282);
            this.lblKeyboardEntryMapping_QuickEditObs.Name = "lblKeyboardEntryMapping_QuickEditObs";
            this.lblKeyboardEntryMapping_QuickEditObs.Size = new System.Drawing.Size(113, 13);
            this.lblKeyboardEntryMapping_QuickEditObs.TabIndex = 32;
            this.lblKeyboardEntryMapping_QuickEditObs.Text = "Quick-edit observation";
            // 
            // setKeyboardEntryMapping_QuickAddObs
            // 
            this.setKeyboardEntryMapping_QuickAddObs.Location = new System.Drawing.Point(220, 251);
            this.setKeyboardEntryMapping_QuickAddObs.Name = "setKeyboardEntryMapping_QuickAddObs";
            this.setKeyboardEntryMapping_QuickAddObs.ShortcutsEnabled = false;
            this.setKeyboardEntryMapping_QuickAddObs.Size = new System.Drawing.Size(200, 20);
            this.setKeyboardEntryMapping_QuickAddObs.TabIndex = 31;
            this.setKeyboardEntryMapping_QuickAddObs.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Keyboardmapping_KeyDown);
            // 
            // lblKeyboardEntryMapping_QuickAddObs
            // 
            this.lblKeyboardEntryMapping_QuickAddObs.AutoSize = true;
            this.lblKeyboardEntryMapping_QuickAddObs.Location = new System.Drawing.Point(12, 255);
            this.lblKeyboardEntryMapping_QuickAddObs.Name = "lblKeyboardEntryMapping_QuickAddObs";
            this.lblKeyboardEntryMapping_QuickAddObs.Size = new System.Drawing.Size(114, 13);
            this.lblKeyboardEntryMapping_QuickAddObs.TabIndex = 30;
            this.lblKeyboardEntryMapping_QuickAddObs.Text = "Quick-add observation";
            // 
            // setKeyboardEntryMapping_Photo
            // 
            this.setKeyboardEntryMapping_Photo.Location = new System.Drawing.Point(220, 224);
            this.setKeyboardEntryMapping_Photo.Name = "setKeyboardEntryMapping_Photo";
            this.setKeyboardEntryMapping_Photo.ShortcutsEnabled = false;
            this.setKeyboardEntryMapping_Photo.Size = new System.Drawing.Size(200, 20);
            this.setKeyboardEntryMapping_Photo.TabIndex = 29;
            this.setKeyboardEntryMapping_Photo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Keyboardmapping_KeyDown);
            // 
            // lblKeyboardEntryMapping_Photo
            // 
            this.lblKeyboardEntryMapping_Photo.AutoSize = true;
            this.lblKeyboardEntryMapping_Photo.Location = new System.Drawing.Point(12, 228);
            this.lblKeyboardEntryMapping_Photo.Name = "lblKeyboardEntryMapping_Photo";
            this.lblKeyboardEntryMapping_Photo.Size = new System.Drawing.Size(28, 13);
            this.lblKeyboardEntryMapping_Photo.TabIndex = 28;
            this.lblKeyboardEntryMapping_Photo.Text = "Foto";
            // 
            // setKeyboardEntryMapping_StopRec
            // 
            this.setKeyboardEntryMapping_StopRec.Location = new System.Drawing.Point(220, 197);
            this.setKeyboardEntryMapping_StopRec.Name = "setKeyboardEntryMapping_StopRec";
            this.setKeyboardEntryMapping_StopRec.ShortcutsEnabled = false;
            this.setKeyboardEntryMapping_StopRec.Size = new System.Drawing.Size(200, 20);
            this.setKeyboardEntryMapping_StopRec.TabIndex = 27;
            this.setKeyboardEntryMapping_StopRec.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Keyboardmapping_KeyDown);
            // 
            // lblKeyboardEntryMapping_StopRec
            // 
            this.lblKeyboardEntryMapping_StopRec.AutoSize = true;
            this.lblKeyboardEntryMapping_StopRec.Location = new System.Drawing.Point(12, 201);
            this.lblKeyboardEntryMapping_StopRec.Name = "lblKeyboardEntryMapping_StopRec";
            this.lblKeyboardEntryMapping_StopRec.Size = new System.Drawing.Size(105, 13);
            this.lblKeyboardEntryMapping_StopRec.TabIndex = 26;
            this.lblKeyboardEntryMapping_StopRec.Text = "Stop video recording";
            // 
            // setKeyboardEntryMapping_PauseRec
            // 
            this.setKeyboardEntryMapping_PauseRec.Location = new System.Drawing.Point(220, 170);
            this.setKeyboardEntryMapping_PauseRec.Name = "setKeyboardEntryMapping_PauseRec";
            this.setKeyboardEntryMapping_PauseRec.ShortcutsEnabled = false;
            this.setKeyboardEntryMapping_PauseRec.Size = new System.Drawing.Size(200, 20);
            this.setKeyboardEntryMapping_PauseRec.TabIndex = 25;
            this.setKeyboardEntryMapping_PauseRec.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Keyboardmapping_KeyDown);
            // 
            // lblKeyboardEntryMapping_PauseRec
            // 
            this.lblKeyboardEntryMapping_PauseRec.AutoSize = true;
            this.lblKeyboardEntryMapping_PauseRec.Location = new System.Drawing.Point(12, 174);
            this.lblKeyboardEntryMapping_PauseRec.Name = "lblKeyboardEntryMapping_PauseRec";
            this.lblKeyboardEntryMapping_PauseRec.Size = new System.Drawing.Size(113, 13);
            this.lblKeyboardEntryMapping_PauseRec.TabIndex = 24;
            this.lblKeyboardEntryMapping_PauseRec.Text = "Pause video recording";
            // 
            // setKeyboardEntryMapping_StartRec
            // 
            this.setKeyboardEntryMapping_StartRec.Location = new System.Drawing.Point(220, 143);
            this.setKeyboardEntryMapping_StartRec.Name = "setKeyboardEntryMapping_StartRec";
            this.setKeyboardEntryMapping_StartRec.ShortcutsEnabled = false;
            this.setKeyboardEntryMapping_StartRec.Size = new System.Drawing.Size(200, 20);
            this.setKeyboardEntryMapping_StartRec.TabIndex = 23;
            this.setKeyboardEntryMapping_StartRec.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Keyboardmapping_KeyDown);
            // 
            // lblKeyboardEntryMapping_StartRec
            // 
            this.lblKeyboardEntryMapping_StartRec.AutoSize = true;
            this.lblKeyboardEntryMapping_StartRec.Location = new System.Drawing.Point(12, 147);
            this.lblKeyboardEntryMapping_StartRec.Name = "lblKeyboardEntryMapping_StartRec";
            this.lblKeyboardEntryMapping_StartRec.Size = new System.Drawing.Size(105, 13);
            this.lblKeyboardEntryMapping_StartRec.TabIndex = 22;
            this.lblKeyboardEntryMapping_StartRec.Text = "Start video recording";
            // 
            // setKeyboardEntryMapping_DeleteRecord
            // 
            this.setKeyboardEntryMapping_DeleteRecord.Location = new System.Drawing.Point(220, 116);
            this.setKeyboardEntryMapping_DeleteRecord.Name = "setKeyboardEntryMapping_DeleteRecord";
            this.setKeyboardEntryMapping_DeleteRecord.ShortcutsEnabled = false;
            this.setKeyboardEntryMapping_DeleteRecord.Size = new System.Drawing.Size(200, 20);
            this.setKeyboardEntryMapping_DeleteRecord.TabIndex = 21;
            this.setKeyboardEntryMapping_DeleteRecord.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Keyboardmapping_KeyDown);
            // 
            // lblKeyboardEntryMapping_DeleteRecord
            // 
            this.lblKeyboardEntryMapping_DeleteRecord.AutoSize = true;
            this.lblKeyboardEntryMapping_DeleteRecord.Location = new System.Drawing.Point(12, 120);
            this.lblKeyboardEntryMapping_DeleteRecord.Name = "lblKeyboardEntryMapping_DeleteRecord";
            this.lblKeyboardEntryMapping_DeleteRecord.Size = new System.Drawing.Size(71, 13);
            this.lblKeyboardEntryMapping_DeleteRecord.TabIndex = 20;
            this.lblKeyboardEntryMapping_DeleteRecord.Text = "Delete record";
            // 
            // setKeyboardEntryMapping_NewRecord
            // 
            this.setKeyboardEntryMapping_NewRecord.Location = new System.Drawing.Point(220, 89);
            this.setKeyboardEntryMapping_NewRecord.Name = "setKeyboardEntryMapping_NewRecord";
            this.setKeyboardEntryMapping_NewRecord.ShortcutsEnabled = false;
            this.setKeyboardEntryMapping_NewRecord.Size = new System.Drawing.Size(200, 20);
            this.setKeyboardEntryMapping_NewRecord.TabIndex = 19;
            this.setKeyboardEntryMapping_NewRecord.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Keyboardmapping_KeyDown);
            // 
            // lblKeyboardEntryMapping_NewRecord
            // 
            this.lblKeyboardEntryMapping_NewRecord.AutoSize = true;
            this.lblKeyboardEntryMapping_NewRecord.Location = new System.Drawing.Point(12, 93);
            this.lblKeyboardEntryMapping_NewRecord.Name = "lblKeyboardEntryMapping_NewRecord";
            this.lblKeyboardEntryMapping_NewRecord.Size = new System.Drawing.Size(62, 13);
            this.lblKeyboardEntryMapping_NewRecord.TabIndex = 18;
            this.lblKeyboardEntryMapping_NewRecord.Text = "New record";
            // 
            // setKeyboardEntryMapping_Cancel
            // 
            this.setKeyboardEntryMapping_Cancel.Location = new System.Drawing.Point(220, 62);
            this.setKeyboardEntryMapping_Cancel.Name = "setKeyboardEntryMapping_Cancel";
            this.setKeyboardEntryMapping_Cancel.ShortcutsEnabled = false;
            this.setKeyboardEntryMapping_Cancel.Size = new System.Drawing.Size(200, 20);
            this.setKeyboardEntryMapping_Cancel.TabIndex = 17;
            this.setKeyboardEntryMapping_Cancel.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Keyboardmapping_KeyDown);
            // 
            // lblKeyboardEntryMapping_Cancel
            // 
            this.lblKeyboardEntryMapping_Cancel.AutoSize = true;
            this.lblKeyboardEntryMapping_Cancel.Location = new System.Drawing.Point(12, 66);
            this.lblKeyboardEntryMapping_Cancel.Name = "lblKeyboardEntryMapping_Cancel";
            this.lblKeyboardEntryMapping_Cancel.Size = new System.Drawing.Size(85, 13);
            this.lblKeyboardEntryMapping_Cancel.TabIndex = 16;
            this.lblKeyboardEntryMapping_Cancel.Text = "Cancel new/edit";
            // 
            // setKeyboardEntryMapping_SaveData
            // 
            this.setKeyboardEntryMapping_SaveData.Location = new System.Drawing.Point(220, 35);
            this.setKeyboardEntryMapping_SaveData.Name = "setKeyboardEntryMapping_SaveData";
            this.setKeyboardEntryMapping_SaveData.ShortcutsEnabled = false;
            this.setKeyboardEntryMapping_SaveData.Size = new System.Drawing.Size(200, 20);
            this.setKeyboardEntryMapping_SaveData.TabIndex = 13;
            this.setKeyboardEntryMapping_SaveData.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Keyboardmapping_KeyDown);
            // 
            // lblKeyboardEntryMapping_SaveData
            // 
            this.lblKeyboardEntryMapping_SaveData.AutoSize = true;
            this.lblKeyboardEntryMapping_SaveData.Location = new System.Drawing.Point(12, 39);
            this.lblKeyboardEntryMapping_SaveData.Name = "lblKeyboardEntryMapping_SaveData";
            this.lblKeyboardEntryMapping_SaveData.Size = new System.Drawing.Size(56, 13);
            this.lblKeyboardEntryMapping_SaveData.TabIndex = 12;
            this.lblKeyboardEntryMapping_SaveData.Text = "Save data";
            // 
            // setKeyboardEntryMapping_EditData
            // 
            this.setKeyboardEntryMapping_EditData.Location = new System.Drawing.Point(220, 8);
            this.setKeyboardEntryMapping_EditData.Name = "setKeyboardEntryMapping_EditData";
            this.setKeyboardEntryMapping_EditData.ShortcutsEnabled = false;
            this.setKeyboardEntryMapping_EditData.Size = new System.Drawing.Size(200, 20);
            this.setKeyboardEntryMapping_EditData.TabIndex = 11;
            this.setKeyboardEntryMapping_EditData.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Keyboardmapping_KeyDown);
            // 
            // lblKeyboardEntryMapping_EditData
            // 
            this.lblKeyboardEntryMapping_EditData.AutoSize = true;
            this.lblKeyboardEntryMapping_EditData.Location = new System.Drawing.Point(12, 12);
            this.lblKeyboardEntryMapping_EditData.Name = "lblKeyboardEntryMapping_EditData";
            this.lblKeyboardEntryMapping_EditData.Size = new System.Drawing.Size(49, 13);
            this.lblKeyboardEntryMapping_EditData.TabIndex = 2;
            this.lblKeyboardEntryMapping_EditData.Text = "Edit data";
            // 
            // lblKeyboardEntryMapping_OSDFreeText
            // 
            this.lblKeyboardEntryMapping_OSDFreeText.AutoSize = true;
            this.lblKeyboardEntryMapping_OSDFreeText.Location = new System.Drawing.Point(12, 525);
            this.lblKeyboardEntryMapping_OSDFreeText.Name = "lblKeyboardEntryMapping_OSDFreeText";
            this.lblKeyboardEntryMapping_OSDFreeText.Size = new System.Drawing.Size(84, 13);
            this.lblKeyboardEntryMapping_OSDFreeText.TabIndex = 48;
            this.lblKeyboardEntryMapping_OSDFreeText.Text = "Show OSD Text";
            // 
            // setKeyboardEntryMapping_OSDFreeText
            // 
            this.setKeyboardEntryMapping_OSDFreeText.Location = new System.Drawing.Point(220, 521);
            this.setKeyboardEntryMapping_OSDFreeText.Name = "setKeyboardEntryMapping_OSDFreeText";
            this.setKeyboardEntryMapping_OSDFreeText.ShortcutsEnabled = false;
            this.setKeyboardEntryMapping_OSDFreeText.Size = new System.Drawing.Size(200, 20);
            this.setKeyboardEntryMapping_OSDFreeText.TabIndex = 49;
            this.setKeyboardEntryMapping_OSDFreeText.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Keyboardmapping_KeyDown);
            // 
            // ShortKeysControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.groupBoxShortKeys);
            this.Name = "ShortKeysControl";
            this.Size = new System.Drawing.Size(540, 550);
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxShortKeys)).EndInit();
            this.groupBoxShortKeys.ResumeLayout(false);
            this.panelShortKeys.ResumeLayout(false);
            this.panelShortKeys.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Its Text is the first half of every tooltip title, so changing this caption changes all
        /// tooltip titles.
        /// </summary>
        private UltraGroupBox groupBoxShortKeys;
        /// <summary>
        /// Scrolls when the rows, which reach below y=520, do not fit the visible area.
        /// </summary>
        private System.Windows.Forms.Panel panelShortKeys;
        /// <summary>
        /// Each setKeyboardEntryMapping_ text box shows the combination text built by
        /// Keyboardmapping_KeyDown. Its ShortcutsEnabled is off, so combinations such as Control+C
        /// reach that handler instead of the text box's own clipboard commands.
        /// </summary>
        private System.Windows.Forms.TextBox setKeyboardEntryMapping_TransferData;
        private System.Windows.Forms.TextBox setKeyboardEntryMapping_OpenReportCenter;
        /// <summary>
        /// Each lblKeyboardEntryMapping_ label names one action. Its translated Text becomes the
        /// second half of the tooltip title for its row.
        /// </summary>
        private System.Windows.Forms.Label lblKeyboardEntryMapping_TransferData;
        private System.Windows.Forms.Label lblKeyboardEntryMapping_OpenReportCenter;
        private System.Windows.Forms.TextBox setKeyboardEntryMapping_NewRevertInspection;
        private System.Windows.Forms.Label lblKeyboardEntryMapping_NewRevertInspection;
        private System.Windows.Forms.TextBox setKeyboardEntryMapping_PauseVideo;
        private System.Windows.Forms.Label lblKeyboardEntryMapping_PauseVideo;
        private System.Windows.Forms.TextBox setKeyboardEntryMapping_PlayVideo;
        private System.Windows.Forms.Label lblKeyboardEntryMapping_PlayVideo;
        private System.Windows.Forms.TextBox setKeyboardEntryMapping_QuickEditObs;
        private System.Windows.Forms.Label lblKeyboardEntryMapping_QuickEditObs;
        private System.Windows.Forms.TextBox setKeyboardEntryMapping_QuickAddObs;
        private System.Windows.Forms.Label lblKeyboardEntryMapping_QuickAddObs;
        private System.Windows.Forms.TextBox setKeyboardEntryMapping_Photo;
        private System.Windows.Forms.Label lblKeyboardEntryMapping_Photo;
        private System.Windows.Forms.TextBox setKeyboardEntryMapping_StopRec;
        private System.Windows.Forms.Label lblKeyboardEntryMapping_StopRec;
        private System.Windows.Forms.TextBox setKeyboardEntryMapping_PauseRec;
        private System.Windows.Forms.Label lblKeyboardEntryMapping_PauseRec;
        private System.Windows.Forms.TextBox setKeyboardEntryMapping_StartRec;
        private System.Windows.Forms.Label lblKeyboardEntryMapping_StartRec;
        private System.Windows.Forms.TextBox setKeyboardEntryMapping_DeleteRecord;
        private System.Windows.Forms.Label lblKeyboardEntryMapping_DeleteRecord;
        private System.Windows.Forms.TextBox setKeyboardEntryMapping_NewRecord;
        private System.Windows.Forms.Label lblKeyboardEntryMapping_NewRecord;
        private System.Windows.Forms.TextBox setKeyboardEntryMapping_Cancel;
        private System.Windows.Forms.Label lblKeyboardEntryMapping_Cancel;
        private System.Windows.Forms.TextBox setKeyboardEntryMapping_SaveData;
        private System.Windows.Forms.Label lblKeyboardEntryMapping_SaveData;
        private System.Windows.Forms.TextBox setKeyboardEntryMapping_EditData;
        private System.Windows.Forms.Label lblKeyboardEntryMapping_EditData;
        private System.Windows.Forms.TextBox setKeyboardEntryMapping_CounterReset;
        private System.Windows.Forms.TextBox setKeyboardEntryMapping_CounterMinus;
        private System.Windows.Forms.Label lblKeyboardEntryMapping_CounterReset;
        private System.Windows.Forms.Label lblKeyboardEntryMapping_CounterMinus;
        private System.Windows.Forms.TextBox setKeyboardEntryMapping_CounterPlus;
        private System.Windows.Forms.Label lblKeyboardEntryMapping_CounterPlus;
        private System.Windows.Forms.Label lblKeyboardEntryMapping_OSDFreeText;
        /// <summary>
        /// Sits at the bottom of the panel, after the counter rows, although it is translated
        /// before them in InitializeTranslations.
        /// </summary>
        private System.Windows.Forms.TextBox setKeyboardEntryMapping_OSDFreeText;
    }
}
