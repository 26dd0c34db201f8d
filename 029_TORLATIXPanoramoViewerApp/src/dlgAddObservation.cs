/*
 * Lets the user pick or type an observation code and choose whether to attach a photo, then hands
 * both back through two internal fields. On load it fills the combo box from a newline-separated
 * list file in the app config folder, replaces the button captions with icons and sets tooltips.
 * OK copies the uppercased code and the checkbox state into the fields before setting
 * DialogResult, so a caller should read them only after an OK result. Return and Escape typed in
 * the combo box go to the same OK and Cancel handlers.
 */
using TORLATIX.Core;
using TORLATIX.PanoramoViewerApp.Properties;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.ResourcesPool;

using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace TORLATIX.PanoramoViewerApp
{
    public class dlgAddObservation : System.Windows.Forms.Form
    {
        /// <summary>
        /// Only btnOK_Click assigns these, so after Cancel they keep whatever values they already
        /// held.
        /// </summary>
        internal string observationCode = string.Empty;
        internal bool withPhoto = false;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label lblObsCode;
        private System.Windows.Forms.CheckBox chkWithPhoto;
        private System.Windows.Forms.ComboBox cboObsCode;

        public dlgAddObservation()
        {
            InitializeComponent();
        }

        private void dlgAddObservation_Load(object sendr, EventArgs e)
        {
            try
            {
                // If the list file does not exist, the combo box stays empty and the user can
                // still type a free code.
                string fullFileName = Path.Combine(clsCore.RunningAppConfigFolder, CommonData.GetObservationListFileName);
                if (File.Exists(fullFileName))
                {
                    // StringSplitOptions.None keeps empty entries, so a file that ends in a
                    // newline adds a blank item to the list.
                    var simpleObsCodeList = File.ReadAllText(fullFileName).Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
                    cboObsCode.Items.Clear();
                    foreach (var item in simpleObsCodeList)
                    {
                        cboObsCode.Items.Add(item.ToUpperInvariant());
                    }
                }

                // Each caption is cleared after its icon is set, so the 50x50 buttons show only
                // the image.
                btnOK.Image = ImageResources.ButtonIcon32x32("Ok");
                btnOK.Text = "";
                btnCancel.Image = ImageResources.ButtonIcon32x32("Cancel");
                btnCancel.Text = "";

                SetToolTips();
            }
            catch (Exception ee)
            {
                // A failure while reading the file or loading icons is logged here and then
                // swallowed. The dialog still opens with whatever was set before the exception.
                clsLogging.WriteException(clsCore.enmClassTypes.ctFrmLogin, "dlgAddObservation", "dlgAddObservation_Load", "", ee);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // cancel
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// The typed or chosen text is uppercased with the current culture, while the list items
        /// were uppercased with the invariant culture.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Store the observation info
            observationCode = cboObsCode.Text.ToUpper();
            withPhoto = chkWithPhoto.Checked;

            // Setting DialogResult closes a modally shown dialog. btnOK also carries
            // DialogResult.OK from the designer.
            DialogResult = DialogResult.OK;
        }

        private void cboObsCode_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Return and Escape are marked handled so the combo box does not also act on them. The
            // button handlers are then called with null arguments, which they never read.
            if (e.KeyChar == Convert.ToChar(Keys.Return))
            {
                e.Handled = true;
                btnOK_Click(null, null);
            }
            else if (e.KeyChar == Convert.ToChar(Keys.Escape))
            {
                e.Handled = true;
                btnCancel_Click(null, null);
            }
            else if (char.IsLetter(e.KeyChar))
            {
                // Letters are uppercased as they are typed, so the text matches the uppercased
                // list; for example, typing 'a' inserts 'A'.
                e.KeyChar = char.ToUpper(e.KeyChar);
            }
        }

        private void SetToolTips()
        {
            // Setting AutomaticDelay first derives all the delays from it. InitialDelay and
            // ReshowDelay then override two of them, so AutoPopDelay stays at ten times 5000,
            // which is 50000 ms.
            ToolTip toolTip1 = new ToolTip()
            {
                AutomaticDelay = 5000,
                InitialDelay = 1000,
                ReshowDelay = 500,
                Active = true,
                ShowAlways = true
            };
            toolTip1.SetToolTip(lblObsCode, "Observation code");
            toolTip1.SetToolTip(cboObsCode, "Observation code");
            toolTip1.SetToolTip(chkWithPhoto, "Add photo to observation");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //Required method for Designer support - do not modify
        //the contents of this method with the code editor.
        private void InitializeComponent()
        {
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblObsCode = new System.Windows.Forms.Label();
            this.chkWithPhoto = new System.Windows.Forms.CheckBox();
            this.cboObsCode = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            //
            //btnOK
            //
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(48, 72);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(50, 50);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            //
            //btnCancel
            //
            this.btnCancel.Location = new System.Drawing.Point(104, 72);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(50, 50);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            //
            //lblObsCode
            //
            this.lblObsCode.Image = global::TORLATIX.PanoramoViewerApp.Properties.Resources.icon_eye_24x24;
            this.lblObsCode.Location = new System.Drawing.Point(16, 8);
            this.lblObsCode.Name = "lblObsCode";
            this.lblObsCode.Size = new System.Drawing.Size(48, 24);
            this.lblObsCode.TabIndex = 4;
            //
            //chkWithPhoto
            //
            this.chkWithPhoto.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkWithPhoto.Image = global::TORLATIX.PanoramoViewerApp.Properties.Resources.icon_video_panel_take_photo_24x24;
            this.chkWithPhoto.Location = new System.Drawing.Point(8, 32);
            this.chkWithPhoto.Name = "chkWithPhoto";
            this.chkWithPhoto.Size = new System.Drawing.Size(78, 25);
            this.chkWithPhoto.TabIndex = 1;
            this.chkWithPhoto.UseVisualStyleBackColor = true;
            //
            //cboObsCode
            //
            this.cboObsCode.FormattingEnabled = true;
            this.cboObsCode.Location = new System.Drawing.Point(72, 8);
            this.cboObsCode.Name = "cboObsCode";
            this.cboObsCode.Size = new System.Drawing.Size(104, 21);
            this.cboObsCode.TabIndex = 0;
            this.cboObsCode.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cboObsCode_KeyPress);
            //
            //dlgAddObservation
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6.0F, 13.0F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(196, 130);
            this.Controls.Add(this.cboObsCode);
            this.Controls.Add(this.chkWithPhoto);
            this.Controls.Add(this.lblObsCode);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "dlgAddObservation";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "TORLATIX Panoramo Viewer";
            this.Load += new System.EventHandler(this.dlgAddObservation_Load);
            this.ResumeLayout(false);
        }
    }
}
