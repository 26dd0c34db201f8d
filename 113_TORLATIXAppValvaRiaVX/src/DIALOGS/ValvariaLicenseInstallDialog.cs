/*
 * Shows a borderless dialog that reports whether a license installation succeeded, using the
 * panels and buttons inherited from DialogBase. The constructor stores the outcome flag and then
 * fills the single label from the current license read through the application environment, so the
 * text depends on both the flag and the license key. Every control in the tree then gets the VX
 * font at the shared size while keeping its own style.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.Net;
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.ValvaRia;

namespace TORLATIX.App.ValvaRia.VX.DIALOGS
{
    public class ValvariaLicenseInstallDialog : DialogBase
    {
        #region Constants

        private static readonly string m_title = Translation.Txt(CLASS_NAME, "Title", "License Installation");
        private static readonly string m_success = Translation.Txt(CLASS_NAME, "lblInfo", "License has beed succesfully installed.");
        private static readonly string m_error = Translation.Txt(CLASS_NAME, "lblInfoError", "License has not been installed properly.");
        private static readonly string m_viewer = Translation.Txt(CLASS_NAME, "lblInfoViewer", "License has not been installed. Application will run in Viewer mode.");
        private static readonly string m_keyid = Translation.Txt(CLASS_NAME, "keyId", "License Key: ");

        /// <summary>
        /// Because this is a const, the static field initializers above can use it even though it
        /// comes later in the file.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.DIALOGS.ValvariaLicenseInstallDialog";

        #endregion

        #region Variables

        private bool _isSuccess = false;

        private IContainer components;
        private Label lblInfo;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ValvariaLicenseInstallDialog" /> class.
        /// </summary>
        public ValvariaLicenseInstallDialog(bool isSuccess)
        {
            InitializeComponent();
            // In the designer no license is read, the flag stays false and the label keeps its
            // placeholder text.
            if (DesignMode)
                return;
            _isSuccess = isSuccess;
            SetupControls();
        }

        #endregion
        
        #region Methods

        private void SetupControls()
        {
            Title = m_title;
            lblInfo.Text = String.Format("{0}{1}\r\n\r\n", m_keyid, _isSuccess ? CurrentLicense.KeyId : "invalid");
            // The viewer check reads the real key even when the flag is false, and its message
            // replaces both outcome messages; for example, success with key "Viewer-1" gives the
            // key line followed by the viewer text.
            if(CurrentLicense.KeyId.ToLower().Contains("viewer"))
            {
                lblInfo.Text += m_viewer;
            }
            else
            {
                lblInfo.Text += _isSuccess ? m_success : m_error;
            }
            
            // Exactly one of OK and Cancel is shown, and both handlers just close the dialog.
            cmdOk.Visible = _isSuccess;
            cmdCancel.Visible = !_isSuccess;
            SetAllVXFont(this);
        }

        private void SetAllVXFont(Control ctrl)
        {
            // Each control keeps its own style, so bold text stays bold, and recursion reaches
            // nested children.
            ctrl.Font = CoreUI.VXFont(Super.Fontsize, ctrl.Font.Style);
            foreach (Control c in ctrl.Controls)
            {
                SetAllVXFont(c);
            }
        }

        #endregion

        #region Properties

        TORLATIX.Net.Net CurrentLicense
        {
            get { return ValvaRiaCommon.Application.Environment.CurrentLicense; }
        }

        #endregion

        #region Events

        private void cmdOk_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        #endregion

        #region Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblInfo = new Label();
            ((ISupportInitialize)(this.errorProvider)).BeginInit();
            this.panelBottom.SuspendLayout();
            this.panelContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmdCancel
            // 
            this.cmdCancel.Location = new Point(510, 4);
            this.cmdCancel.Click += new EventHandler(this.cmdCancel_Click);
            // 
            // cmdDelete
            // 
            this.cmdDelete.Location = new Point(206, 4);
            this.cmdDelete.Visible = false;
            // 
            // cmdSave
            // 
            this.cmdSave.Visible = false;
            // 
            // cmdHelp
            // 
            this.cmdHelp.Location = new Point(306, 4);
            this.cmdHelp.Visible = false;
            // 
            // cmdOk
            // 
            this.cmdOk.Location = new Point(408, 4);
            this.cmdOk.Click += new EventHandler(this.cmdOk_Click);
            // 
            // cmdOpenFile
            // 
            this.cmdOpenFile.Location = new Point(2, 4);
            this.cmdOpenFile.Visible = false;
            // 
            // panelBottom
            // 
            this.panelBottom.Location = new Point(0, 176);
            this.panelBottom.Size = new Size(614, 50);
            // 
            // panelContent
            // 
            this.panelContent.Controls.Add(this.lblInfo);
            this.panelContent.Size = new Size(614, 140);
            // 
            // lblInfo
            // 
            this.lblInfo.AutoSize = true;
            this.lblInfo.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            this.lblInfo.Location = new Point(12, 60);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new Size(51, 13);
            this.lblInfo.TabIndex = 3;
            this.lblInfo.Text = "{{lblInfo}}";
            // 
            // ValvariaLicenseInstallDialog
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(614, 226);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "ValvariaLicenseInstallDialog";
            this.Text = "ValvariaLicenseInstallDialog";
            ((ISupportInitialize)(this.errorProvider)).EndInit();
            this.panelBottom.ResumeLayout(false);
            this.panelContent.ResumeLayout(false);
            this.panelContent.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
