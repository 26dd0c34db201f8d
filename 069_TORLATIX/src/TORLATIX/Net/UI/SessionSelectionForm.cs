/*
 * Shows one checkbox per available session and reports the chosen session's license id through
 * LicenseId. The checkboxes act like radio buttons: checking one unchecks the others and records
 * its license id. Boxes whose license id equals the current one start checked. OK closes the form
 * only while some box is checked, so the dialog cannot be left with nothing selected.
 */
using TORLATIX.Net.Licensing.Models;
using TORLATIX.Net.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace TORLATIX.Net.UI
{
    public class SessionSelectionForm : Form
    {
        private const string GuiName = "TORLATIX.Net.UI.SessionSelectionForm";
        /// <summary>
        /// Starts as the current license id and changes only when a box is checked; unchecking the
        /// checked box keeps the last value.
        /// </summary>
        private string _licenseId;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        protected Button buttonOK;
        private Label labelTitle;
        private FlowLayoutPanel flowLayoutPanel1;

        public SessionSelectionForm(string currentLicenseId, IReadOnlyList<AvailableSessionModel> sessions)
        {
            InitializeComponent();
            if (!this.DesignMode)
            {
                LicenseId = currentLicenseId;
                LoadGUI();
                CreateCheckBoxes(currentLicenseId, sessions);
            }
        }

        public string LicenseId { get => _licenseId; private set => _licenseId = value; }

        private void ButtonOK_Click(object sender, EventArgs e)
        {
            // With no box checked the click does nothing and the form stays open.
            if (flowLayoutPanel1.Controls.Cast<Control>().Any(x => x is CheckBox && ((CheckBox)x).Checked))
            {
                Close();
            }
        }

        private void CreateCheckBoxes(string selected, IReadOnlyList<AvailableSessionModel> sessions)
        {
            flowLayoutPanel1.Controls.Cast<Control>().Where(x => x is CheckBox).ForEach(RemoveOnCheckEvent); //Do not trigger "OnCheckboxChanged" while clearing
            // Only called from the constructor here, on a panel that has no boxes yet.
            flowLayoutPanel1.Controls.Clear();
            foreach (var session in sessions)
            {
                // Several sessions sharing the current license id would all start checked, since
                // the handler is wired after Checked is set.
                CreateCheckboxForSession(session, session.LicenseId == selected);
            }
        }

        private void LoadGUI()
        {
            Text = NetTranslation.Txt(GuiName, "Title.Window", "Select Session");
            labelTitle.Text = NetTranslation.Txt(GuiName, "Label.Sessions", "Select Session:");
        }

        /// <summary>
        /// Carries the session's license id so the handler can copy it into LicenseId.
        /// </summary>
        private class SessionCheckBox : CheckBox
        {
            private string _sessionId;

            public string SessionId { get => _sessionId; set => _sessionId = value; }
        }

        private void CreateCheckboxForSession(AvailableSessionModel session, bool ischecked)
        {
            var radiobutton = new SessionCheckBox
            {
                SessionId = session.LicenseId,
                Text = $"{session.Number}: {session.ProductName}",
                Checked = ischecked,
                AutoSize = true,
            };
            // Wired after Checked is set, so the initial state fires no event.
            radiobutton.CheckedChanged += OnCheckboxChanged;

            flowLayoutPanel1.Controls.Add(radiobutton);
        }

        private void OnCheckboxChanged(object sender, EventArgs e)
        {
            SessionCheckBox checkbox = sender as SessionCheckBox;
            if (checkbox.Checked)
            {
                LicenseId = checkbox.SessionId;
                // Unchecking the other boxes fires their handlers, which do nothing because those
                // boxes are no longer checked.
                flowLayoutPanel1.Controls.Cast<Control>().Where(x => x is CheckBox && x != checkbox)
                        .ForEach(x => (x as CheckBox).Checked = false); //only have one checkbox enabled (or the event will trigger)
            }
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SessionSelectionForm));
            labelTitle = new Label();
            flowLayoutPanel1 = new FlowLayoutPanel();
            buttonOK = new Button();
            SuspendLayout();
            // 
            // labelTitle
            // 
            labelTitle.AutoSize = true;
            labelTitle.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            labelTitle.Location = new System.Drawing.Point(7, 6);
            labelTitle.Name = "labelTitle";
            labelTitle.Size = new System.Drawing.Size(131, 24);
            labelTitle.TabIndex = 0;
            labelTitle.Text = "Select Session:";
            // 
            // flowLayoutPanel1
            // 
            flowLayoutPanel1.AutoScroll = true;
            flowLayoutPanel1.FlowDirection = FlowDirection.TopDown;
            flowLayoutPanel1.Location = new System.Drawing.Point(12, 37);
            flowLayoutPanel1.Name = "flowLayoutPanel1";
            flowLayoutPanel1.Size = new System.Drawing.Size(225, 190);
            flowLayoutPanel1.TabIndex = 4;
            flowLayoutPanel1.WrapContents = false;
            // 
            // buttonOK
            // 
            buttonOK.Anchor = AnchorStyles.Right;
            buttonOK.Image = (System.Drawing.Image)resources.GetObject("buttonOK.Image");
            buttonOK.Location = new System.Drawing.Point(137, 233);
            buttonOK.Name = "buttonOK";
            buttonOK.Size = new System.Drawing.Size(100, 44);
            buttonOK.TabIndex = 3;
            buttonOK.UseVisualStyleBackColor = true;
            buttonOK.Click += ButtonOK_Click;
            // 
            // SessionSelectionForm
            // 
            AutoScaleMode = AutoScaleMode.Inherit;
            BackColor = System.Drawing.SystemColors.Window;
            ClientSize = new System.Drawing.Size(249, 287);
            ControlBox = false;
            Controls.Add(flowLayoutPanel1);
            Controls.Add(labelTitle);
            Controls.Add(buttonOK);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "SessionSelectionForm";
            ShowIcon = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Select Session";
            TopMost = true;
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// CreateCheckBoxes applies this only to CheckBox controls.
        /// </summary>
        private void RemoveOnCheckEvent(Control item)
        {
            (item as CheckBox).CheckedChanged -= OnCheckboxChanged;
        }
        #endregion

    }

}
