/*
 * Settings page for choosing the licensing system. It fills a drop-down with the names of the
 * LicensingSystem enum. After a save, it shows a restart notice when the application environment
 * reports that the licensing system changed. The owner reads or binds the choice through
 * LicensingSystem and calls OnSave itself.
 */
using TORLATIX.Core;
using TORLATIX.Net;
using TORLATIX.Net.Enums;
using TORLATIX.Net.UI;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace TORLATIX.App.ValvaRia.VX.DIALOGS
{
    public class SettingsDialogLicensingControl : UserControl
    {
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.DIALOGS.SettingsDialogLicensingControl";

        /// <summary>
        /// Static readonly, so these texts are translated once per type, not once per control.
        /// </summary>
        private static readonly string m_restartNeededTitle = Translation.Msg(CLASS_NAME, "RestartNeededTitle", "ValvaRia VX needs to be restarted");
        private static readonly string m_restartNeededMessage = Translation.Msg(CLASS_NAME, "RestartNeededMessage", "Licensing system was changed.\nPlease restart the VX to use the selected licensing system.");

        private IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        private Label lbLicensingSystem;
        private ComboBox setLicensing_System;

        /// <summary>
        /// Exposes the combo so the owning settings dialog can read or bind the selected value.
        /// </summary>
        public ComboBox LicensingSystem => setLicensing_System;

        public SettingsDialogLicensingControl() : base()
        {
            this.InitializeComponent();

            SetupControls();
        }

        /// <summary>
        /// Does not store anything itself. It only checks, after the caller has saved, whether a
        /// restart is now required.
        /// </summary>
        public void OnSave()
        {
            if (TORLATIX.ValvaRia.ValvaRiaCommon.Application.Environment.RequiresRestartDueToLicensingSystemChange())
                ShowNotification(m_restartNeededTitle, m_restartNeededMessage);
        }

        private void ShowNotification(string title, string remarks)
        {
            // The using block disposes the notification form once its modal ShowDialog returns.
            using (var form = new NotificationForm())
            {
                form.Title = title;
                form.Remarks = remarks;
                form.ShowDialog(this);
            }
        }

        private void SetupControls()
        {
            lbLicensingSystem.Text = Translation.Txt(CLASS_NAME, "LabelLicensingSystem", "Licensing System");

            BindLicensingSystemCombo();
        }

        private void BindLicensingSystemCombo()
        {
            // Each enum name is used for both Value and Display, so SelectedValue is the name
            // string, not the enum value.
            var valueList = Enum.GetNames(typeof(LicensingSystem)).Select(value => new { Value = value, Display = value }).ToList();
            // These member names must match the anonymous type's property names, or binding would
            // find no "Value" or "Display" property.
            setLicensing_System.ValueMember = "Value";
            setLicensing_System.DisplayMember = "Display";
            setLicensing_System.DataSource = valueList;
        }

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
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lbLicensingSystem = new System.Windows.Forms.Label();
            this.setLicensing_System = new System.Windows.Forms.ComboBox();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 32.14953F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 67.85046F));
            this.tableLayoutPanel1.Controls.Add(this.lbLicensingSystem, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.setLicensing_System, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(0, 13, 0, 0);
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 51F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 51F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(535, 51);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // lbLicensingSystem
            // 
            this.lbLicensingSystem.AutoSize = true;
            this.lbLicensingSystem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbLicensingSystem.Location = new System.Drawing.Point(3, 16);
            this.lbLicensingSystem.Margin = new System.Windows.Forms.Padding(3);
            this.lbLicensingSystem.Name = "lbLicensingSystem";
            this.lbLicensingSystem.Size = new System.Drawing.Size(166, 45);
            this.lbLicensingSystem.TabIndex = 0;
            this.lbLicensingSystem.Text = "{{Licensing System}}";
            // 
            // setLicensing_System
            // 
            this.setLicensing_System.Dock = System.Windows.Forms.DockStyle.Fill;
            this.setLicensing_System.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.setLicensing_System.FormattingEnabled = true;
            this.setLicensing_System.Location = new System.Drawing.Point(175, 16);
            this.setLicensing_System.Name = "setLicensing_System";
            this.setLicensing_System.Size = new System.Drawing.Size(357, 21);
            this.setLicensing_System.TabIndex = 1;
            // 
            // SettingsDialogLicensingControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "SettingsDialogLicensingControl";
            this.Size = new System.Drawing.Size(535, 51);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
