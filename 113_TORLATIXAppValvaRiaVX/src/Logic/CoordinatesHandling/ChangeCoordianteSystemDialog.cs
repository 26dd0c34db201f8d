/*
 * Modal dialog that lets the user pick one coordinate system from a list the caller supplies, or
 * switch to the "turn off" choice. Callers call LoadCoordinateSystems first, then ExecuteDialog,
 * which marks the passed system as current through ByEPSG and shows the form. After OK,
 * SelectedCoordinateSystem builds a new system object from the chosen EPSG code through
 * TGIS_CSFactory. The combo box runs its own incremental search: KeyPress builds uppercase search
 * text in _typedText, SetTextAtComboBox jumps to the first loaded system whose friendly name
 * contains it, and DropDown refills the list with only the matching systems.
 * _selectedCoordinateSystem is shared by all of these handlers and holds the system the box last
 * chose.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using TORLATIX.Core;
using TatukGIS.NDK;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.CoordinatesHandling
{
    public class ChangeCoordianteSystemDialog : TORLATIX.Core.UI.DialogBase
    {
        public const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.LOGIC.CoordinatesHandling.ChangeCoordianteSystemDialog";
        private System.ComponentModel.IContainer components;
        private RadioButton projectedSystemRadioButton;
        private Button button1;
        private ComboBox comboBox1;
        /// <summary>
        /// Caller-supplied list set by LoadCoordinateSystems; the search, the drop-down filter and
        /// the fallbacks to element 0 all read it, so it must be set and non-empty before the
        /// dialog is used.
        /// </summary>
        private List<TGIS_CSAbstract> _coordinateSystems;
        private RadioButton turnOffRadioButton;
        private TGIS_CSAbstract _selectedCoordinateSystem;
        /// <summary>
        /// Uppercase search text built from keystrokes; it is reset to empty whenever ByEPSG
        /// selects a system.
        /// </summary>
        private string _typedText;
        public TGIS_CSCoordinateSystem SelectedCoordinateSystem
        {
            // With "turn off" checked the result is the factory's EPSG 0 system, whatever is
            // selected in the box; otherwise it is rebuilt from the EPSG code of the current
            // selection rather than returning the stored object.
            get { 
                if (turnOffRadioButton.Checked)
                    return TGIS_CSFactory.ByEPSG(0);
                else
                    return TGIS_CSFactory.ByEPSG(_selectedCoordinateSystem.EPSG);
            }
        }

        public ChangeCoordianteSystemDialog()
        {
            InitializeComponent();
            InitailizeTranslation();

            // Setting DialogResult in the OK and Cancel handlers is what closes the modal form and
            // gives ShowDialog its return value.
            HideFunctionButtons(true);

            cmdOk.Click += CmdOk_Click;
            cmdCancel.Click += CmdCancel_Click;
        }

        private void InitailizeTranslation()
        {
            Text = Translation.Txt(CLASS_NAME, "ChangeCoordianteSystemDialogText", "Coordiante Systems");
            projectedSystemRadioButton.Text = Translation.Txt(CLASS_NAME, "ChangeCoordianteSystemDialogProjectedSystemRadioButton", "Projected system");
            turnOffRadioButton.Text = Translation.Txt(CLASS_NAME, "ChangeCoordianteSystemDialogTurnOffRadioButton", "Turn off (unknown system)");
        }

        private void CmdCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void CmdOk_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // The setup dialog only displays the current selection; nothing from it is read back
            // into this dialog.
            using (var coordsysSetupDlg = new CoordinateSystemSetupDialog())
            {
                coordsysSetupDlg.ShowCoordinateSystem(Owner, _selectedCoordinateSystem);
            }
        }

        private void radioButton1_CheckedChanged(object sender, EventArgs e)
        {
            comboBox1.Enabled = true;
            button1.Enabled = true;
        }

        private void radioButton2_CheckedChanged(object sender, EventArgs e)
        {
            comboBox1.Enabled = false;
            button1.Enabled = false;
        }

        private void radioButton3_CheckedChanged(object sender, EventArgs e)
        {
            comboBox1.Enabled = false;
            button1.Enabled = false;
        }

        /// <summary>
        /// Switching to country-specific mode only relabels the first radio button; the list is
        /// stored as given and the label is not set back on later calls.
        /// </summary>
        public void LoadCoordinateSystems(List<TGIS_CSAbstract> tGIS_CSCoordinateSystems, bool countrySpecificList = false)
        {
            if (countrySpecificList)
                projectedSystemRadioButton.Text = Translation.Txt(CLASS_NAME, "ChangeCoordianteSystemDialogClosestMatchingSystemRadioButton", "Closest matching system");
            _coordinateSystems = tGIS_CSCoordinateSystems;
        }

        public DialogResult ExecuteDialog(IWin32Window owner, TGIS_CSAbstract cs)
        {
            _selectedCoordinateSystem = cs;
            // Checking this button runs its CheckedChanged handler, which enables the combo box
            // and the "..." button.
            projectedSystemRadioButton.Checked = true;

            // If cs.EPSG is not in the loaded list, ByEPSG changes nothing, so cs itself stays
            // selected but the box text is left as it was.
            ByEPSG(cs.EPSG);
            
            return ShowDialog(owner);
        }

        /// <summary>
        /// Selects a coordinate system with a given EPSG code.
        /// </summary>
        /// <param name="epsg">EPSG code of the required coordinate system.</param>
        public void ByEPSG(int epsg)
        {
            try
            {
                // The handler is detached so that setting comboBox1.Text below cannot fire
                // SelectedIndexChanged and overwrite the selection; the finally block re-attaches
                // it even if the loop throws.
                comboBox1.SelectedIndexChanged -= ComboBox1_SelectedIndexChanged;

                // Only the first system with a matching EPSG code is taken; any duplicates later
                // in the list are ignored.
                for (int i = 0; i < _coordinateSystems.Count; ++i)
                    if (epsg == _coordinateSystems[i].EPSG)
                    {
                        _selectedCoordinateSystem = _coordinateSystems[i];
                        comboBox1.Text = GetFriendlyName(_selectedCoordinateSystem);
                        _typedText = "";
                        // Clearing the selection range also makes the next keypress reset
                        // _typedText, because SelectionLength is 0.
                        comboBox1.SelectionStart = 0;
                        comboBox1.SelectionLength = 0;
                        break;
                    }
            }
            finally
            {
                comboBox1.SelectedIndexChanged += ComboBox1_SelectedIndexChanged;
            }
        }

        private void ComboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBox1.SelectedIndex >= 0)
            {
                _selectedCoordinateSystem = comboBox1.Items[comboBox1.SelectedIndex] as TGIS_CSCoordinateSystem;
                comboBox1.Text = ""; // !!! must be here !!!
                comboBox1.Text = GetFriendlyName(_selectedCoordinateSystem);
            }
            else
            {
                // A negative index (no item chosen) falls back to the first loaded system.
                _selectedCoordinateSystem = _coordinateSystems[0];
                comboBox1.Text = GetFriendlyName(_selectedCoordinateSystem);
            }
        }

        private void ComboBox1_KeyPress(object sender, KeyPressEventArgs e)
        {
            comboBox1.DroppedDown = false;

            // A new search starts when the whole text is highlighted or nothing is highlighted;
            // otherwise the key extends the match that SetTextAtComboBox highlighted last time.
            if ((comboBox1.SelectedText == comboBox1.Text) || (comboBox1.SelectionLength == 0))
                _typedText = "";

            // Characters below 32 are control keys; backspace (8) is not appended and is handled
            // below by dropping the last search character.
            if (e.KeyChar >= 32) // not putort chars
                _typedText += new String(char.ToUpper(e.KeyChar), 1);

            if (e.KeyChar == '\b')
                if (_typedText != null && _typedText.Length > 0)
                    SetLengthStr(ref _typedText, _typedText.Length - 1);
            SetTextAtComboBox(comboBox1);

            // Marking the key handled stops the combo box from inserting the character itself, so
            // the text shown is always the one SetTextAtComboBox chose.
            e.Handled = true;
        }

        private void ComboBox1_DropDown(object sender, EventArgs e)
        {
            try
            {
                comboBox1.BeginUpdate();
                // The item list is rebuilt on each drop-down, so it reflects the current
                // _typedText: with empty text every system is listed, otherwise only those whose
                // uppercase friendly name contains it.
                comboBox1.Items.Clear();

                for (int i = 0; i < _coordinateSystems.Count; ++i)
                {
                    string str = GetFriendlyName(_coordinateSystems[i]);

                    if ((String.IsNullOrEmpty(_typedText)) || (IndexOfSubstring(_typedText, ToUpper(str)) >= 0))
                    {
                        // DescriptionEx is written on the shared system objects themselves before
                        // they are added as items.
                        _coordinateSystems[i].DescriptionEx = str;
                        comboBox1.Items.Add(_coordinateSystems[i]);
                    }
                }
            }
            finally
            {
                comboBox1.EndUpdate();
            }
        }

        private int IndexOfSubstring(string subStr, string str)
        {
            // Returns -1 when either string is null or empty, so an empty search never counts as a
            // match here.
            if ((String.IsNullOrEmpty(subStr)) || (String.IsNullOrEmpty(str)))
                return -1;
            else
                return str.IndexOf(subStr);
        }

        /// <summary>
        /// Gets user-friendly part of the coordinate system's name. 
        /// </summary>
        /// <param name="cs">The coordinate system</param>
        /// <returns>string value as its friendly name</returns>
        string GetFriendlyName(TGIS_CSAbstract cs)
        {
            return cs.FriendlyName;
        }

        /// <summary>
        /// Tries set text corresponding to typed text in ListBox.
        /// </summary>
        /// <param name="comboBox"></param>
        void SetTextAtComboBox(ComboBox comboBox)
        {
            // With no search text left, the first loaded system is selected.
            if (String.IsNullOrEmpty(_typedText))
            {
                _selectedCoordinateSystem = _coordinateSystems[0];
                comboBox.Text = GetFriendlyName(_selectedCoordinateSystem);
                return;
            }

            for (int i = 0; i < _coordinateSystems.Count; ++i)
            {
                string friendlyName = GetFriendlyName(_coordinateSystems[i]);
                // For example, search text "UTM" and a friendly name "ABC UTM" give j = 4, so
                // characters 4 to 6 are highlighted and the next key continues that match.
                int j = GetIndex(_typedText, ToUpper(friendlyName));
                if (j >= 0)
                {
                    _selectedCoordinateSystem = _coordinateSystems[i];
                    comboBox.Text = friendlyName;
                    comboBox.SelectionStart = j;
                    comboBox.SelectionLength = _typedText.Length;
                    return;
                }
            }

            // When nothing matches, the last typed character is dropped and the search runs again;
            // each pass shortens the text by one, so it ends either on a match or on the
            // empty-text case above.
            SetLengthStr(ref _typedText, _typedText.Length - 1);
            SetTextAtComboBox(comboBox);
        }

        /// <summary>
        /// Returns uppercase string.
        /// </summary>
        /// <param name="str">The source string</param>
        /// <returns>The uppercase string</returns>
        string ToUpper(string str)
        {
            return str != null ? str.ToUpper() : "";
        }

        /// <summary>
        /// Sets new length for specified string.
        /// </summary>
        /// <param name="str">The string</param>
        /// <param name="length">The new length</param>
        void SetLengthStr(ref string str, int length)
        {
            // A null string is treated as empty; a longer string is cut to length and a shorter
            // one is padded with '\0' characters.
            if (str == null)
                str = "";

            if (str.Length > length)
                str = str.Substring(0, length);
            else
                if (str.Length < length)
                    str = str.PadRight(length, '\0');
        }

        /// <summary>
        /// Gets the index of the first occurrence of a subStr in a str.
        /// </summary>
        /// <param name="subStr">The substring to seek</param>
        /// <param name="str">The string to be searched</param>
        /// <returns>The index of the first occurrence of subStr in str, or -1 if subStr is not present</returns>
        int GetIndex(string subStr, string str)
        {
            // Same rule as IndexOfSubstring: null or empty input on either side yields -1.
            if ((String.IsNullOrEmpty(subStr)) || (String.IsNullOrEmpty(str)))
                return -1;
            else
                return str.IndexOf(subStr);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.button1 = new System.Windows.Forms.Button();
            this.projectedSystemRadioButton = new System.Windows.Forms.RadioButton();
            this.turnOffRadioButton = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.panelBottom.SuspendLayout();
            this.panelContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmdCancel
            // 
            this.cmdCancel.Location = new System.Drawing.Point(308, 4);
            // 
            // cmdDelete
            // 
            this.cmdDelete.Location = new System.Drawing.Point(206, 4);
            // 
            // cmdHelp
            // 
            this.cmdHelp.Location = new System.Drawing.Point(104, 4);
            // 
            // cmdOk
            // 
            this.cmdOk.Location = new System.Drawing.Point(206, 4);
            // 
            // cmdOpenFile
            // 
            this.cmdOpenFile.Location = new System.Drawing.Point(2, 4);
            // 
            // panelBottom
            // 
            this.panelBottom.Location = new System.Drawing.Point(0, 103);
            this.panelBottom.Size = new System.Drawing.Size(412, 50);
            // 
            // panelContent
            // 
            this.panelContent.Controls.Add(this.turnOffRadioButton);
            this.panelContent.Controls.Add(this.projectedSystemRadioButton);
            this.panelContent.Controls.Add(this.button1);
            this.panelContent.Controls.Add(this.comboBox1);
            this.panelContent.Size = new System.Drawing.Size(412, 103);
            // 
            // comboBox1
            // 
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(29, 35);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(344, 21);
            this.comboBox1.TabIndex = 3;
            this.comboBox1.DropDown += new System.EventHandler(this.ComboBox1_DropDown);
            this.comboBox1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ComboBox1_KeyPress);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(379, 33);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(21, 24);
            this.button1.TabIndex = 5;
            this.button1.Text = "...";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // projectedSystemRadioButton
            // 
            this.projectedSystemRadioButton.AutoSize = true;
            this.projectedSystemRadioButton.Location = new System.Drawing.Point(12, 12);
            this.projectedSystemRadioButton.Name = "projectedSystemRadioButton";
            this.projectedSystemRadioButton.Size = new System.Drawing.Size(108, 17);
            this.projectedSystemRadioButton.TabIndex = 7;
            this.projectedSystemRadioButton.TabStop = true;
            this.projectedSystemRadioButton.Text = "Projected system:";
            this.projectedSystemRadioButton.UseVisualStyleBackColor = true;
            this.projectedSystemRadioButton.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // 
            // turnOffRadioButton
            // 
            this.turnOffRadioButton.AutoSize = true;
            this.turnOffRadioButton.Location = new System.Drawing.Point(12, 62);
            this.turnOffRadioButton.Name = "turnOffRadioButton";
            this.turnOffRadioButton.Size = new System.Drawing.Size(150, 17);
            this.turnOffRadioButton.TabIndex = 9;
            this.turnOffRadioButton.TabStop = true;
            this.turnOffRadioButton.Text = "Turn off (unknown system)";
            this.turnOffRadioButton.UseVisualStyleBackColor = true;
            this.turnOffRadioButton.CheckedChanged += new System.EventHandler(this.radioButton3_CheckedChanged);
            // 
            // ChangeCoordianteSystemDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(412, 153);
            this.Name = "ChangeCoordianteSystemDialog";
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.panelBottom.ResumeLayout(false);
            this.panelBottom.PerformLayout();
            this.panelContent.ResumeLayout(false);
            this.panelContent.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
