/*
 * Shows a strip where the user picks a section inspection from a combo box and then forward or
 * backward. Each radio button is enabled only when the measurement dictionary holds a measurement
 * of that method for the chosen inspection. Init builds a fresh combo box and shows the strip.
 * Every selection or radio change raises ForwardBackwardChanged with Result None. OK or Cancel
 * raise it once more with that result, then dispose the combo box and hide the strip.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TORLATIX.Core;

using TORLATIX.ValvaRia.SDK.GIS.Model;

namespace TORLATIX.App.AlnoLor.VX.Features.PathManipulation {
    public class ForwardBackwardControl : UserControl {
        /// <summary>
        /// Measurements keyed by inspection Id; GetSecmesByMethod looks up the list for whichever
        /// inspection is selected.
        /// </summary>
        private Dictionary<Guid, List<SectionMeasurement>> _secmesDict;
        private Guid _currentInspection;
        private ComboBox cmbInspection;
        private IContainer components;
        private Button btnCancel;
        private Button btnOK;
        private RadioButton rbForward;
        private RadioButton rbBackward;

        #region events

        public event ForwardBackwardChangedEventHandler ForwardBackwardChanged;

        #endregion

        private const string CLASS_NAME = "TORLATIX.App.AlnoLor.VX.ForwardBackwardControl";

        public ForwardBackwardControl() {
            InitializeComponent();
            Visible = false;
            if (DesignMode == false) {
                InitializeTranslation();
            }
        }

        /// <summary>
        /// Valid only while a combo box exists, that is between Init and the next hide; the cast
        /// throws if the bound items are not SectionInspection.
        /// </summary>
        public SectionInspection Inspection => (SectionInspection)cmbInspection.SelectedItem;

        private void InitializeTranslation() {
            rbForward.Text = Translation.Txt(CLASS_NAME, "Forward", "Forward");
            rbBackward.Text = Translation.Txt(CLASS_NAME, "Backward", "Backward");
        }

        public void Init(List<SectionInspection> secinspList, Dictionary<Guid, List<SectionMeasurement>> secmesDict) {
            CreateComboBox();
            // The dictionary is set before DataSource because binding the list and selecting the
            // first entry run OnInspectionChanged, which looks it up.
            _secmesDict = secmesDict;
            _currentInspection = Guid.Empty;
            cmbInspection.DataSource = secinspList;
            cmbInspection.DisplayMember = "Key";
            cmbInspection.ValueMember = "Id";
            // Throws on an empty list, so secinspList needs at least one entry.
            cmbInspection.SelectedIndex = 0;

            Visible = true;
            BringToFront();
        }

        /// <summary>
        /// Runs on every Init because HideDialog disposes the previous combo box.
        /// </summary>
        private void CreateComboBox() {
            this.cmbInspection = new ComboBox();
            SuspendLayout();

            // 
            // cmbInspection
            // 
            this.cmbInspection.FormattingEnabled = true;
            this.cmbInspection.Location = new System.Drawing.Point(6, 11);
            this.cmbInspection.Name = "cmbInspection";
            this.cmbInspection.Size = new System.Drawing.Size(171, 21);
            this.cmbInspection.TabIndex = 27;
            this.cmbInspection.SelectedIndexChanged += new EventHandler(OnInspectionChanged);
            Controls.Add(this.cmbInspection);

            ResumeLayout(false);
            PerformLayout();
        }

        private void UpdateGUI() {
            btnOK.Enabled = true;
        }

        public void OnForwardBackwardChanged(DialogResult result = DialogResult.None) {
            ForwardBackwardChanged?.Invoke(this, new ForwardBackwardChangedEventArgs(rbForward.Checked, result));
        }

        public void Cancel() {
            HideDialog(DialogResult.Cancel);
        }

        private void BtnOK_Click(object sender, EventArgs e) {
            HideDialog(DialogResult.OK);
        }

        private void BtnCancel_Click(object sender, EventArgs e) {
            HideDialog(DialogResult.Cancel);
        }

        /// <summary>
        /// The event goes out before the combo box is removed, so handlers that read Inspection
        /// still see the selection. Init must have run since the last hide, because afterwards the
        /// combo box is gone.
        /// </summary>
        private void HideDialog(DialogResult result) {
            OnForwardBackwardChanged(result);
            Controls.Remove(this.cmbInspection);
            this.cmbInspection.SelectedIndexChanged -= new EventHandler(OnInspectionChanged);
            this.cmbInspection.Dispose();
            Visible = false;
        }

        /// <summary>
        /// Wired to CheckedChanged of both buttons, so one switch between them raises the event
        /// twice: once for the button losing its check and once for the button gaining it.
        /// </summary>
        private void OnRadioButtonClick(object sender, EventArgs e) {
            UpdateGUI();
            OnForwardBackwardChanged();
        }

        private void OnInspectionChanged(object sender, EventArgs e) {
            _currentInspection = (cmbInspection.SelectedItem as SectionInspection).Id;

            rbForward.Enabled = GetSecmesByMethod("forward") != null;
            rbBackward.Enabled = GetSecmesByMethod("backward") != null;

            // Forward wins when both methods exist; when neither does, backward is still checked
            // although disabled.
            if (rbForward.Enabled) rbForward.Checked = true;
            else rbBackward.Checked = true;

            UpdateGUI();
            OnForwardBackwardChanged();
        }

        /// <summary>
        /// Returns null when the inspection has no dictionary entry or none of its measurements has
        /// exactly this Method string. Needs Init first, because the dictionary is unset before it.
        /// </summary>
        public SectionMeasurement GetSecmesByMethod(string method) {
            if (_secmesDict.TryGetValue(_currentInspection, out var item) == false) return null;

            return item.Find(s => s.Method == method);
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.btnCancel = new Button();
            this.btnOK = new Button();
            this.rbForward = new RadioButton();
            this.rbBackward = new RadioButton();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btnCancel.Image = Properties.Resources.btnCancel;
            this.btnCancel.Location = new System.Drawing.Point(409, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(50, 36);
            this.btnCancel.TabIndex = 22;
            this.btnCancel.Tag = "409";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new EventHandler(BtnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btnOK.Image = Properties.Resources.btnOK;
            this.btnOK.Location = new System.Drawing.Point(353, 3);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(50, 36);
            this.btnOK.TabIndex = 21;
            this.btnOK.Tag = "353";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new EventHandler(BtnOK_Click);
            // 
            // rbForward
            // 
            this.rbForward.AutoSize = true;
            this.rbForward.Location = new System.Drawing.Point(255, 4);
            this.rbForward.Name = "rbForward";
            this.rbForward.Size = new System.Drawing.Size(63, 17);
            this.rbForward.TabIndex = 26;
            this.rbForward.TabStop = true;
            this.rbForward.Text = "Forward";
            this.rbForward.UseVisualStyleBackColor = true;
            this.rbForward.CheckedChanged += new EventHandler(OnRadioButtonClick);
            // 
            // rbBackward
            // 
            this.rbBackward.AutoSize = true;
            this.rbBackward.Location = new System.Drawing.Point(255, 22);
            this.rbBackward.Name = "rbBackward";
            this.rbBackward.Size = new System.Drawing.Size(73, 17);
            this.rbBackward.TabIndex = 27;
            this.rbBackward.TabStop = true;
            this.rbBackward.Text = "Backward";
            this.rbBackward.UseVisualStyleBackColor = true;
            this.rbBackward.CheckedChanged += new EventHandler(OnRadioButtonClick);
            // 
            // ForwardBackwardControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BorderStyle = BorderStyle.FixedSingle;
            this.Controls.Add(this.rbBackward);
            this.Controls.Add(this.rbForward);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Name = "ForwardBackwardControl";
            this.Size = new System.Drawing.Size(464, 42);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

    /// <summary>
    /// Forward is true when the forward button was checked; Result is None for changes while the
    /// strip is open, and OK or Cancel when it closes.
    /// </summary>
    public class ForwardBackwardChangedEventArgs : EventArgs {
        public ForwardBackwardChangedEventArgs(bool forward, DialogResult result) {
            this.Forward = forward;
            this.Result = result;
        }

        public bool Forward { get; set; }
        public DialogResult Result { get; set; }
    }
}
