using TORLATIX.Core.UI;
using Infragistics.Win.Misc;

namespace TORLATIX.App.ValvaRia.VX.UI.RehabQueryBulderItems
{
    partial class QueryCondition
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.ComboBox fieldComboBox;
        private System.Windows.Forms.Button orAndBtn;
        private System.Windows.Forms.ComboBox operatorComboBox;
        private System.Windows.Forms.Panel panel;
        private AutoCompleteControl valueAutoCompleteControl;
        private UltraButton bracketOpen;
        private UltraButton bracketClose;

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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.fieldComboBox = new System.Windows.Forms.ComboBox();
            this.orAndBtn = new System.Windows.Forms.Button();
            this.operatorComboBox = new System.Windows.Forms.ComboBox();
            this.valueAutoCompleteControl = new TORLATIX.Core.UI.AutoCompleteControl();
            this.panel = new System.Windows.Forms.Panel();
            this.bracketClose = new Infragistics.Win.Misc.UltraButton();
            this.bracketOpen = new Infragistics.Win.Misc.UltraButton();
            this.panel.SuspendLayout();
            this.SuspendLayout();

            this.fieldComboBox.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.fieldComboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.fieldComboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.fieldComboBox.FormattingEnabled = true;
            this.fieldComboBox.Location = new System.Drawing.Point(124, 4);
            this.fieldComboBox.Name = "fieldComboBox";
            this.fieldComboBox.Size = new System.Drawing.Size(216, 21);
            this.fieldComboBox.TabIndex = 3;
            this.fieldComboBox.DropDownWidth = 350;
            // 
            // orAndBtn
            // 
            this.orAndBtn.AutoSize = true;
            this.orAndBtn.Location = new System.Drawing.Point(3, 3);
            this.orAndBtn.Name = "orAndBtn";
            this.orAndBtn.Size = new System.Drawing.Size(80, 23);
            this.orAndBtn.TabIndex = 1;
            this.orAndBtn.Text = "OR";
            this.orAndBtn.Click += new System.EventHandler(this.orAndCheck_Click);
            // 
            // operatorComboBox
            // 
            this.operatorComboBox.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.operatorComboBox.FormattingEnabled = true;
            this.operatorComboBox.Location = new System.Drawing.Point(346, 4);
            this.operatorComboBox.Name = "operatorComboBox";
            this.operatorComboBox.Size = new System.Drawing.Size(58, 21);
            this.operatorComboBox.TabIndex = 4;
            // 
            // valueAutoCompleteControl
            // 
            this.valueAutoCompleteControl.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.valueAutoCompleteControl.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.valueAutoCompleteControl.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.valueAutoCompleteControl.ClearTextOnDelete = false;
            this.valueAutoCompleteControl.Delay = 300;
            this.valueAutoCompleteControl.FormattingEnabled = true;
            this.valueAutoCompleteControl.Location = new System.Drawing.Point(410, 4);
            this.valueAutoCompleteControl.MaximumNumberOfItemsToDisplay = 10;
            this.valueAutoCompleteControl.MinimumCharactersForUpdatingCollection = 2;
            this.valueAutoCompleteControl.Name = "valueAutoCompleteControl";
            this.valueAutoCompleteControl.OnAutoCompleteSourceUpdate = null;
            this.valueAutoCompleteControl.Size = new System.Drawing.Size(216, 21);
            this.valueAutoCompleteControl.TabIndex = 5;
            // 
            // panel
            // 
            this.panel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panel.BackColor = System.Drawing.SystemColors.Control;
            this.panel.Controls.Add(this.bracketClose);
            this.panel.Controls.Add(this.bracketOpen);
            this.panel.Controls.Add(this.orAndBtn);
            this.panel.Controls.Add(this.fieldComboBox);
            this.panel.Controls.Add(this.operatorComboBox);
            this.panel.Controls.Add(this.valueAutoCompleteControl);
            this.panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel.Location = new System.Drawing.Point(0, 0);
            this.panel.Margin = new System.Windows.Forms.Padding(0);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(666, 29);
            // 
            // bracketClose
            // 
            this.bracketClose.Location = new System.Drawing.Point(631, 3);
            this.bracketClose.Name = "bracketClose";
            this.bracketClose.Size = new System.Drawing.Size(32, 23);
            this.bracketClose.TabIndex = 2;
            this.bracketClose.Text = ")";
            this.bracketClose.Click += new System.EventHandler(this.bracketClose_Click);
            // 
            // bracketOpen
            // 
            this.bracketOpen.Location = new System.Drawing.Point(87, 3);
            this.bracketOpen.Name = "bracketOpen";
            this.bracketOpen.Size = new System.Drawing.Size(32, 23);
            this.bracketOpen.TabIndex = 6;
            this.bracketOpen.Text = "(";
            this.bracketOpen.Click += new System.EventHandler(this.bracketOpen_Click);
            // 
            // QueryCondition
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.panel);
            this.Name = "QueryCondition";
            this.Size = new System.Drawing.Size(666, 29);
            this.panel.ResumeLayout(false);
            this.panel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
