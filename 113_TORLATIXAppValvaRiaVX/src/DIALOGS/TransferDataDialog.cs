/*
 * Asks whether to copy data from the previous asset into the following one. On OK it picks the
 * project form that matches the active tab. For lateral and section tabs it excludes the key and
 * the from/to node references. It then runs the transfer while a loading box is shown. Cancel just
 * closes the dialog. Both buttons also carry a DialogResult, so the modal dialog closes after
 * either handler.
 */
using TORLATIX.App.ValvaRia.VX.LOGIC;
using TORLATIX.Core;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.SplashScreen;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace TORLATIX.App.ValvaRia.VX.DIALOGS
{
    public class TransferDataDialog : Form
    {
        /// <summary>
        /// Created once per dialog, so its ExcludedProperties list lives as long as the dialog
        /// instance.
        /// </summary>
        private readonly TransferData m_transferData;

        #region String constants

        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.DIALOGS.TransferDataDialog";
        /// <summary>
        /// Lets Dispose run its body only once, so repeated calls return early.
        /// </summary>
        private bool m_disposed;

        #endregion

        private IContainer components;
        private Label lblTransferData;
        private TORLATIX.Core.UI.ButtonOK buttonOK1;
        private TORLATIX.Core.UI.ButtonCancel buttonCancel1;

        public TransferDataDialog()
        {
            InitializeComponent();
            InitializeTranslations();
            m_transferData = new TransferData();
        }
        private void InitializeTranslations()
        {
            Text = Translation.Txt(CLASS_NAME, "TransferDataDialogName", "Transfer data");

            this.lblTransferData.Text = Translation.Txt(CLASS_NAME, "TransferDataLabelMessage", "Do you want to transfer the data from the previous asset into the following asset?");
            this.buttonOK1.Text = Translation.Txt(CLASS_NAME, "buttonOK1", "OK");
            this.buttonCancel1.Text = Translation.Txt(CLASS_NAME, "buttonCancel1", "Cancel");
        }

        #region Event Handlers

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The copy runs while the loading box is shown; the box is closed even when the transfer
        /// throws.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Shown before the form is chosen, so the box is already up for the whole transfer.
            LoadingBoxGateway.Show(this);
            var currentProject = WCProject.CurrentProject;

            FormBase currentForm = null;
            // The object key and node references are kept out of the copy for lateral and section
            // objects. The node tab copies without these exclusions.
            var propertiesToExclude = new[] { "OBJ_Key", "OBJ_ToNode_REF", "OBJ_FromNode_REF" };
            // Any tab value other than the three cases leaves currentForm null, and that null is
            // still passed to the transfer.
            switch (currentProject.ActiveSecLatNod)
            {
                case "LAT":
                    currentForm = (FormBase)currentProject.LSForm;
                    m_transferData.ExcludedProperties.AddRange(propertiesToExclude);
                    break;
                case "NOD":
                    currentForm = (FormBase)currentProject.NodeForm;
                    break;
                case "SEC":
                    currentForm = (FormBase)currentProject.SectionForm;
                    m_transferData.ExcludedProperties.AddRange(propertiesToExclude);
                    break;
            }

            try
            {
                m_transferData.TransferDataIntoFollowingObject(currentForm);
            }
            finally
            {
                LoadingBoxGateway.Close(false);
            }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (m_disposed)
                return;

            m_disposed = true;

            if (disposing)
            {
                // Handlers are unhooked only on the managed-dispose path, before the component
                // container is disposed.
                this.buttonOK1.Click -= new System.EventHandler(this.buttonOK_Click);
                this.buttonCancel1.Click -= new System.EventHandler(this.buttonCancel_Click);

                components?.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TransferDataDialog));
            this.lblTransferData = new System.Windows.Forms.Label();
            this.buttonOK1 = new TORLATIX.Core.UI.ButtonOK();
            this.buttonCancel1 = new TORLATIX.Core.UI.ButtonCancel();
            this.SuspendLayout();
            // 
            // lblTransferData
            // 
            this.lblTransferData.Location = new System.Drawing.Point(29, 23);
            this.lblTransferData.Name = "lblTransferData";
            this.lblTransferData.Size = new System.Drawing.Size(235, 43);
            this.lblTransferData.TabIndex = 0;
            this.lblTransferData.Text = "Do you want to transfer the data from the previous asset into the following asset?";
            // 
            // buttonOK1
            // 
            this.buttonOK1.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK1.Image = ((System.Drawing.Image)(resources.GetObject("buttonOK1.Image")));
            this.buttonOK1.Location = new System.Drawing.Point(31, 69);
            this.buttonOK1.Name = "buttonOK1";
            this.buttonOK1.Size = new System.Drawing.Size(100, 50);
            this.buttonOK1.TabIndex = 1;
            this.buttonOK1.Text = "OK";
            this.buttonOK1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonOK1.UseVisualStyleBackColor = true;
            this.buttonOK1.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel1
            // 
            this.buttonCancel1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel1.Image = ((System.Drawing.Image)(resources.GetObject("buttonCancel1.Image")));
            this.buttonCancel1.Location = new System.Drawing.Point(163, 69);
            this.buttonCancel1.Name = "buttonCancel1";
            this.buttonCancel1.Size = new System.Drawing.Size(100, 50);
            this.buttonCancel1.TabIndex = 2;
            this.buttonCancel1.Text = "Cancel";
            this.buttonCancel1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonCancel1.UseVisualStyleBackColor = true;
            this.buttonCancel1.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // TransferDataDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(294, 136);
            this.Controls.Add(this.buttonCancel1);
            this.Controls.Add(this.buttonOK1);
            this.Controls.Add(this.lblTransferData);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TransferDataDialog";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "TransferDataDialog";
            this.ResumeLayout(false);
        }
    }
}
