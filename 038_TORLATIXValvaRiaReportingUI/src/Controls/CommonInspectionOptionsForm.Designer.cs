using System.ComponentModel;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Reporting.Base;

namespace TORLATIX.ValvaRia.Reporting.UI.Controls
{
    partial class CommonInspectionOptionsForm
    {
        private System.ComponentModel.IContainer components = null;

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
            this.cbPrintNodesWithNoPartsOrEntries = new System.Windows.Forms.CheckBox();
            this.cbPrintInspectedOnly = new System.Windows.Forms.CheckBox();
            this.cbOldestInspectionsFirst = new System.Windows.Forms.CheckBox();
            this.cbGroupLinkedInspections = new System.Windows.Forms.CheckBox();
            this.cbOnlyMostRecentInspection = new System.Windows.Forms.CheckBox();
            this.cbPrintRepeatingInspectionsOnce = new System.Windows.Forms.CheckBox();
            this.cbPrintInspectionsWithNoObservations = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // cbPrintNodesWithNoPartsOrEntries
            // 
            this.cbPrintNodesWithNoPartsOrEntries.AutoSize = true;
            this.cbPrintNodesWithNoPartsOrEntries.Location = new System.Drawing.Point(3, 72);
            this.cbPrintNodesWithNoPartsOrEntries.Name = "cbPrintNodesWithNoPartsOrEntries";
            this.cbPrintNodesWithNoPartsOrEntries.Size = new System.Drawing.Size(188, 17);
            this.cbPrintNodesWithNoPartsOrEntries.TabIndex = 3;
            this.cbPrintNodesWithNoPartsOrEntries.Text = "Print nodes with no parts or entries";
            this.cbPrintNodesWithNoPartsOrEntries.UseVisualStyleBackColor = true;
            // 
            // cbPrintInspectedOnly
            // 
            this.cbPrintInspectedOnly.AutoSize = true;
            this.cbPrintInspectedOnly.Location = new System.Drawing.Point(3, 49);
            this.cbPrintInspectedOnly.Name = "cbPrintInspectedOnly";
            this.cbPrintInspectedOnly.Size = new System.Drawing.Size(155, 17);
            this.cbPrintInspectedOnly.TabIndex = 2;
            this.cbPrintInspectedOnly.Text = "Print only inspected objects";
            this.cbPrintInspectedOnly.UseVisualStyleBackColor = true;
            // 
            // cbOldestInspectionsFirst
            // 
            this.cbOldestInspectionsFirst.AutoSize = true;
            this.cbOldestInspectionsFirst.Location = new System.Drawing.Point(3, 95);
            this.cbOldestInspectionsFirst.Name = "cbOldestInspectionsFirst";
            this.cbOldestInspectionsFirst.Size = new System.Drawing.Size(152, 17);
            this.cbOldestInspectionsFirst.TabIndex = 4;
            this.cbOldestInspectionsFirst.Text = "Inspection order oldest first";
            this.cbOldestInspectionsFirst.UseVisualStyleBackColor = true;
            // 
            // cbGroupLinkedInspections
            // 
            this.cbGroupLinkedInspections.AutoSize = true;
            this.cbGroupLinkedInspections.Location = new System.Drawing.Point(3, 3);
            this.cbGroupLinkedInspections.Name = "cbGroupLinkedInspections";
            this.cbGroupLinkedInspections.Size = new System.Drawing.Size(216, 17);
            this.cbGroupLinkedInspections.TabIndex = 0;
            this.cbGroupLinkedInspections.Text = "Group linked object inspections together";
            this.cbGroupLinkedInspections.UseVisualStyleBackColor = true;
            // 
            // cbOnlyMostRecentInspection
            // 
            this.cbOnlyMostRecentInspection.AutoSize = true;
            this.cbOnlyMostRecentInspection.Location = new System.Drawing.Point(3, 118);
            this.cbOnlyMostRecentInspection.Margin = new System.Windows.Forms.Padding(0);
            this.cbOnlyMostRecentInspection.Name = "cbOnlyMostRecentInspection";
            this.cbOnlyMostRecentInspection.Size = new System.Drawing.Size(178, 17);
            this.cbOnlyMostRecentInspection.TabIndex = 5;
            this.cbOnlyMostRecentInspection.Text = "Print only most recent inspection";
            this.cbOnlyMostRecentInspection.UseVisualStyleBackColor = true;
            // 
            // cbPrintRepeatingInspectionsOnce
            // 
            this.cbPrintRepeatingInspectionsOnce.AutoSize = true;
            this.cbPrintRepeatingInspectionsOnce.Location = new System.Drawing.Point(3, 26);
            this.cbPrintRepeatingInspectionsOnce.Name = "cbPrintRepeatingInspectionsOnce";
            this.cbPrintRepeatingInspectionsOnce.Size = new System.Drawing.Size(199, 17);
            this.cbPrintRepeatingInspectionsOnce.TabIndex = 1;
            this.cbPrintRepeatingInspectionsOnce.Text = "Print repeating inspections only once";
            this.cbPrintRepeatingInspectionsOnce.UseVisualStyleBackColor = true;
            // 
            // cbPrintInspectionsWithNoObservations
            // 
            this.cbPrintInspectionsWithNoObservations.AutoSize = true;
            this.cbPrintInspectionsWithNoObservations.Location = new System.Drawing.Point(3, 141);
            this.cbPrintInspectionsWithNoObservations.Margin = new System.Windows.Forms.Padding(0);
            this.cbPrintInspectionsWithNoObservations.Name = "cbPrintInspectionsWithNoObservations";
            this.cbPrintInspectionsWithNoObservations.Size = new System.Drawing.Size(203, 17);
            this.cbPrintInspectionsWithNoObservations.TabIndex = 6;
            this.cbPrintInspectionsWithNoObservations.Text = "Print inspections with no observations";
            this.cbPrintInspectionsWithNoObservations.UseVisualStyleBackColor = true;
            // 
            // CommonInspectionOptionsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cbPrintInspectionsWithNoObservations);
            this.Controls.Add(this.cbPrintRepeatingInspectionsOnce);
            this.Controls.Add(this.cbOnlyMostRecentInspection);
            this.Controls.Add(this.cbGroupLinkedInspections);
            this.Controls.Add(this.cbPrintNodesWithNoPartsOrEntries);
            this.Controls.Add(this.cbOldestInspectionsFirst);
            this.Controls.Add(this.cbPrintInspectedOnly);
            this.Name = "CommonInspectionOptionsForm";
            this.Size = new System.Drawing.Size(235, 160);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.CheckBox cbPrintNodesWithNoPartsOrEntries;
        private System.Windows.Forms.CheckBox cbPrintInspectedOnly;
        private System.Windows.Forms.CheckBox cbOldestInspectionsFirst;
        private System.Windows.Forms.CheckBox cbGroupLinkedInspections;
        private System.Windows.Forms.CheckBox cbOnlyMostRecentInspection;
        private System.Windows.Forms.CheckBox cbPrintRepeatingInspectionsOnce;
        private System.Windows.Forms.CheckBox cbPrintInspectionsWithNoObservations;
    }
}
