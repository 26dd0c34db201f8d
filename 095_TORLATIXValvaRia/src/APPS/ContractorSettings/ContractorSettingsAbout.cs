using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using TORLATIX.Core;
using TORLATIX.Core.UI;

namespace TORLATIX.ValvaRia.APPS.ContractorSettings
{
    /// <summary>
    /// Summary description for ContractorSettingsAbout.
    /// </summary>
    public class ContractorSettingsAbout : System.Windows.Forms.Form
    {
        #region [ === LOCALIZATION === ]
        /// <summary>
        /// Key scope passed to Translation.Txt so each text id here is looked up for this dialog
        /// only.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.APPS.ContractorSettings.ContractorSettingsAbout";
        #endregion

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        private System.Windows.Forms.Label labelProduct;
        private System.Windows.Forms.Label labelCopyright;
        private System.Windows.Forms.Label labelVersion;
        private System.Windows.Forms.Button buttonClose;

        #region [ === CTOR & DTOR === ]

        public ContractorSettingsAbout()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            this.Icon = VxIconProvider.GetIcon();

            labelProduct.Text = Translation.Txt(CLASS_NAME, "txtProduct", "ValvaRia VX Contractor Settings Editor");
            labelCopyright.Text = Translation.Txt(CLASS_NAME, "txtCopyright", "(c)Copyright 2015 TORLATIX AG, Switzerland");
            labelVersion.Text = Translation.Txt(CLASS_NAME, "txtVersion", "Version") + " " + ContractorSettingsCreator.EDITOR_VERSION;
            buttonClose.Text = Translation.Txt(CLASS_NAME, "btnClose", "Close");

        }

        /// <summary>
        /// Runs the default constructor first, so the title set here overrides the designer caption
        /// after all labels are translated.
        /// </summary>
        public ContractorSettingsAbout(String title) : this()
        {
            this.Text = title;
        }

        #endregion


        #region [ === MAIN METHODS === ]

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the managed path releases the components container; base.Dispose still runs in
            // both cases.
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ContractorSettingsAbout));
            this.labelProduct = new System.Windows.Forms.Label();
            this.labelCopyright = new System.Windows.Forms.Label();
            this.labelVersion = new System.Windows.Forms.Label();
            this.buttonClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // labelProduct
            //
            this.labelProduct.AutoSize = true;
            this.labelProduct.Location = new System.Drawing.Point(152, 64);
            this.labelProduct.Name = "labelProduct";
            this.labelProduct.Size = new System.Drawing.Size(185, 13);
            this.labelProduct.TabIndex = 0;
            this.labelProduct.Text = "ValvaRia VX Contractor Settings Editor";
            //
            // labelCopyright
            //
            this.labelCopyright.AutoSize = true;
            this.labelCopyright.Location = new System.Drawing.Point(136, 96);
            this.labelCopyright.Name = "labelCopyright";
            this.labelCopyright.Size = new System.Drawing.Size(206, 13);
            this.labelCopyright.TabIndex = 1;
            this.labelCopyright.Text = "(c)Copyright 2015 TORLATIX AG, Switzerland";
            //
            // labelVersion
            //
            this.labelVersion.AutoSize = true;
            this.labelVersion.Location = new System.Drawing.Point(192, 136);
            this.labelVersion.Name = "labelVersion";
            this.labelVersion.Size = new System.Drawing.Size(78, 13);
            this.labelVersion.TabIndex = 2;
            this.labelVersion.Text = "Version 1.0.0.0";
            //
            // buttonClose
            //
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Location = new System.Drawing.Point(144, 208);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(184, 56);
            this.buttonClose.TabIndex = 3;
            this.buttonClose.Text = "Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            //
            // ContractorSettingsAbout
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(480, 325);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.labelVersion);
            this.Controls.Add(this.labelCopyright);
            this.Controls.Add(this.labelProduct);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ContractorSettingsAbout";
            this.ShowInTaskbar = false;
            this.Text = "ContractorSettingsAbout";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #endregion
    }
}
