/*
 * Lets the user pick the licensing system through a hosted settings control. Each time the form is
 * shown, the system stored in the application configuration is loaded into the control's selector
 * as its enum name. OK parses the selection back into LicensingSystem, writes it to the
 * configuration, closes the form and then calls the control's OnSave. Outside design mode,
 * construction hides the unused base-dialog buttons and applies the VX font to every control.
 */
#region namespace imports

using System;
using System.ComponentModel;
using System.Windows.Forms;

using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.Net.Enums;
using TORLATIX.ValvaRia;

#endregion

namespace TORLATIX.App.ValvaRia.VX.DIALOGS
{
    /// <summary>
    /// dialog for selecting the licensing system.
    /// </summary>
    public class SelectLicensingSystemDialog : DialogBase
    {
        #region class variables

        #region windows forms designer variables

        private IContainer components;

        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.DIALOGS.SelectLicensingSystemDialog";

        /// <summary>
        /// Static, so the title is translated once for the type, not per instance.
        /// </summary>
        private static readonly string m_title = Translation.Txt(CLASS_NAME, "Title", "Select Licensing System");

        private Infragistics.Win.Misc.UltraFlowLayoutManager ultraFlowLayoutManager1;
        private SettingsDialogLicensingControl licensingSettingsControl;

        #endregion

        #endregion

        #region construct

        /// <summary>
        /// creates an object of the class <c>SelectLicensingSystemDialog</c>.
        /// </summary>
        public SelectLicensingSystemDialog()
        {
            InitializeComponent();
            // In design mode the runtime setup is skipped, leaving the designer's layout as it is.
            if (DesignMode == true)
            {
                return;
            }

            SetupControls();
        }

        #endregion

        /// <summary>
        /// Handle <c>Shown</c> event from <see cref="SelectLicensingSystemDialog"/>.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectLicensingSystemDialog_Shown(object sender, EventArgs e)
        {
            // Reading on Shown refreshes the selector from the current configuration every time
            // the form is shown.
            LoadSettings();
        }

        /// <summary>
        /// Handle <c>Click</c> event from <see cref="cmdOk"/>.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmdOk_Click(object sender, EventArgs e)
        {
            // The configuration is written before the form closes, and the control's OnSave runs
            // only after both.
            SaveSettings();
            Close();
            licensingSettingsControl.OnSave();
        }

        private void LoadSettings()
        {
            var key = ValvaRiaCommon.Application.Environment.GetLicensingSystemFromConfiguration();
            
            // ToString gives the member name, the same form that SaveSettings passes to
            // Enum.Parse, so the value round-trips unchanged.
            licensingSettingsControl.LicensingSystem.SelectedValue = key.ToString();
        }

        private void SaveSettings()
        {
            // The selected value must be non-null and a LicensingSystem member name or number;
            // otherwise ToString or Enum.Parse throws before anything is saved.
            var key = (LicensingSystem)Enum.Parse(typeof(LicensingSystem), licensingSettingsControl.LicensingSystem.SelectedValue.ToString());

            ValvaRiaCommon.Application.Environment.SetLicensingSystemInConfiguration(key);
        }

        private void SetupControls()
        {
            Title = m_title;

            //don't show Save and Delete
            cmdOk.Visible = true;
            // The designer gives this button DialogResult.Cancel and makes it the CancelButton, so
            // a click or Esc closes without writing the configuration.
            cmdCancel.Visible = true;
            cmdSave.Visible = false;
            cmdDelete.Visible = false;
            cmdHelp.Visible = false;

            //remove leftover from BaseDialog... 
            cmdOpenFile.Visible = false;

            SetAllVXFont(this);

        }

        private void SetAllVXFont(Control ctrl)
        {

            // Each control gets the VX font at the shared Super.Fontsize but keeps its own style,
            // so bold text stays bold.
            ctrl.Font = CoreUI.VXFont(TORLATIX.App.ValvaRia.VX.Super.Fontsize, ctrl.Font.Style);

            // Recursing through every child means controls nested inside the settings control get
            // the font too.
            foreach (Control childCtrl in ctrl.Controls)
            {
                SetAllVXFont(childCtrl);
            }
        }

        #region class methods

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

        #endregion

        #region Windows Forms Designer generated code

        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            ultraFlowLayoutManager1 = new Infragistics.Win.Misc.UltraFlowLayoutManager(components);
            licensingSettingsControl = new SettingsDialogLicensingControl();
            panelBottom.SuspendLayout();
            panelContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)ultraFlowLayoutManager1).BeginInit();
            SuspendLayout();
            // 
            // cmdCancel
            // 
            cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            cmdCancel.Location = new System.Drawing.Point(491, 4);
            // 
            // cmdDelete
            // 
            cmdDelete.Location = new System.Drawing.Point(206, 4);
            // 
            // cmdHelp
            // 
            cmdHelp.Location = new System.Drawing.Point(287, 4);
            // 
            // cmdOk
            // 
            cmdOk.Location = new System.Drawing.Point(389, 4);
            cmdOk.Click += cmdOk_Click;
            // 
            // cmdOpenFile
            // 
            cmdOpenFile.Location = new System.Drawing.Point(2, 4);
            // 
            // panelBottom
            // 
            panelBottom.Location = new System.Drawing.Point(0, 100);
            panelBottom.Size = new System.Drawing.Size(595, 50);
            // 
            // panelContent
            // 
            panelContent.Controls.Add(licensingSettingsControl);
            panelContent.Size = new System.Drawing.Size(595, 64);
            // 
            // licensingSettingsControl
            // 
            licensingSettingsControl.Dock = System.Windows.Forms.DockStyle.Fill;
            licensingSettingsControl.Location = new System.Drawing.Point(0, 0);
            licensingSettingsControl.Name = "licensingSettingsControl";
            licensingSettingsControl.Size = new System.Drawing.Size(595, 64);
            licensingSettingsControl.TabIndex = 0;
            // 
            // SelectLicensingSystemDialog
            // 
            AcceptButton = cmdOk;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = cmdCancel;
            ClientSize = new System.Drawing.Size(595, 150);
            Name = "SelectLicensingSystemDialog";
            Shown += SelectLicensingSystemDialog_Shown;
            panelBottom.ResumeLayout(false);
            panelContent.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)ultraFlowLayoutManager1).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
