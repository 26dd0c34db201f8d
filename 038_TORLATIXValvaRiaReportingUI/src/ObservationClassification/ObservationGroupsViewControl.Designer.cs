using System.ComponentModel;
using System.Drawing;
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.ValvaRia.Reporting.Synthesis.CatalogGroups;
using TORLATIX.ValvaRia.Standards;
using Infragistics.Win;
using Infragistics.Win.UltraWinTree;

namespace TORLATIX.ValvaRia.Reporting.UI.ObservationClassification
{
    partial class ObservationGroupsViewControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components;
        private Infragistics.Win.UltraWinTree.UltraTree treeGroups;
        private Infragistics.Win.Misc.UltraPanel mainPanel;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (m_isDisposed)
            {
                return;
            }

            m_isDisposed = true;

            if (disposing)
            {
                treeGroups.AfterSelect -= treeGroups_AfterSelect;
                treeGroups.Enter -= treeGroups_Enter;
                treeGroups.Leave -= treeGroups_Leave;
                treeGroups.Dispose();

                if (components != null)
                {
                    components.Dispose();
                }               
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.treeGroups = new Infragistics.Win.UltraWinTree.UltraTree();
            this.mainPanel = new Infragistics.Win.Misc.UltraPanel();
            ((System.ComponentModel.ISupportInitialize)(this.treeGroups)).BeginInit();
            this.mainPanel.ClientArea.SuspendLayout();
            this.mainPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // treeGroups
            // 
            this.treeGroups.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeGroups.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.treeGroups.Location = new System.Drawing.Point(0, 0);
            this.treeGroups.Name = "treeGroups";
            this.treeGroups.Size = new System.Drawing.Size(454, 469);
            this.treeGroups.TabIndex = 0;
            this.treeGroups.AfterSelect += new Infragistics.Win.UltraWinTree.AfterNodeSelectEventHandler(this.treeGroups_AfterSelect);
            // 
            // mainPanel
            // 
            // 
            // mainPanel.ClientArea
            // 
            this.mainPanel.ClientArea.Controls.Add(this.treeGroups);
            this.mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainPanel.Location = new System.Drawing.Point(0, 0);
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.Size = new System.Drawing.Size(454, 469);
            this.mainPanel.TabIndex = 1;
            // 
            // ObservationGroupsViewControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mainPanel);
            this.Name = "ObservationGroupsViewControl";
            this.Size = new System.Drawing.Size(454, 469);
            ((System.ComponentModel.ISupportInitialize)(this.treeGroups)).EndInit();
            this.mainPanel.ClientArea.ResumeLayout(false);
            this.mainPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
