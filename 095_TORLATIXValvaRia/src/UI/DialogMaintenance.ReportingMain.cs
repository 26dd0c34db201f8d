/*
 * A maintenance dialog built on BaseDialog that sets the sizes of its top, middle and bottom
 * panels, shows the OK, Cancel and Help buttons, and gives them icons taken from the shared
 * resource library. Each constructor runs InitializeComponent before InitializeResources, so the
 * layout and visibility flags are set before the logo and button images are assigned. ShowDialog
 * passes its arguments to the base dialog unchanged.
 */
#region --- Using directives ---
using System;
using System.Data.Common;
using System.Drawing;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Business;
using ValvaRia.SharedResources;

#endregion

namespace TORLATIX.ValvaRia.UI
{
    public class ReportingMainForm : TORLATIX.Core.UI.BaseDialog
    {
        #region --- Init ---
        private void InitializeResources()
        {
            base.TopLogo = global::ValvaRia.SharedResources.Resources.DialogIcon48x48("Maintenance");

            // Icons are looked up by key: Button1 and Button2 get the connect and create-script
            // icons, and the OK button gets the create-database icon.
            this.Button1Image = global::ValvaRia.SharedResources.Resources.ButtonIcon32x32("Connect");
            this.Button2Image = global::ValvaRia.SharedResources.Resources.ButtonIcon32x32("CreateScript");
            this.ButtonOKImage = global::ValvaRia.SharedResources.Resources.ButtonIcon32x32("CreateDatabase");
        }
        #endregion

        #region --- Constructor & Destructor ---
        public ReportingMainForm()
        {
            InitializeComponent();
            InitializeResources();
        }
        public ReportingMainForm(string title)
            : base(title)
        {
            InitializeComponent();
            InitializeResources();
        }
        #endregion 

        #region --- Functions ---
        /// <summary>
        /// Adds no behaviour of its own: showMode, presetMode and the optional config go straight
        /// to BaseDialog.ShowDialog, with config null when it is omitted.
        /// </summary>
        public override DialogResult ShowDialog(ShowMode showMode, PresetMode presetMode, BaseConfig config = null)
        {

            return base.ShowDialog(showMode, presetMode, config);
        }

        #endregion

        #region --- Events ---

        private void ReportingMainForm_Load(object sender, EventArgs e)
        {
        }


        private void ReportingMainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            
        }
        #endregion



        #region --- Dispose ---

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region --- Components ---
        private System.ComponentModel.IContainer components;

        #region --- InitializeComponent ---
        /// <summary>
        /// The panels stack vertically in the 673x450 client area: the top panel covers 0 to 80,
        /// the middle 80 to 370, and the bottom 370 to 450. Changing one height means moving the
        /// panels below it and ClientSize to match.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // topPanel
            // 
            this.topPanel.Size = new System.Drawing.Size(673, 80);
            // 
            // midPanel
            // 
            this.midPanel.Location = new System.Drawing.Point(0, 80);
            this.midPanel.Size = new System.Drawing.Size(673, 290);
            // 
            // bottomPanel
            // 
            this.bottomPanel.Location = new System.Drawing.Point(0, 370);
            this.bottomPanel.Size = new System.Drawing.Size(673, 80);
            // 
            // ReportingMainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BottomPanelVisible = true;
            this.ButtonCancelVisible = true;
            this.ButtonHelpVisible = true;
            this.ButtonOKVisible = true;
            this.ClientSize = new System.Drawing.Size(673, 450);
            this.MidPanelVisible = true;
            this.Name = "ReportingMainForm";
            this.Text = "ReportingMainForm";
            this.TopPanelVisible = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ReportingMainForm_FormClosing);
            this.Load += new System.EventHandler(this.ReportingMainForm_Load);
            this.ResumeLayout(false);

        }
        #endregion
        #endregion


    }
}
