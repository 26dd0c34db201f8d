namespace TORLATIX.ValvaRia.DataExchange.UI.Controls
{
    partial class DatabaseImporter
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.comboImports = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.layoutPanelWorklow = new System.Windows.Forms.FlowLayoutPanel();
            this.lbDatabaseLabel = new Infragistics.Win.Misc.UltraLabel();
            this.btnBack = new Infragistics.Win.Misc.UltraButton();
            this.btnNext = new Infragistics.Win.Misc.UltraButton();
            this.ultraButton1 = new Infragistics.Win.Misc.UltraButton();
            ((System.ComponentModel.ISupportInitialize)(this.comboImports)).BeginInit();
            this.SuspendLayout();
            // 
            // comboImports
            // 
            this.comboImports.Location = new System.Drawing.Point(3, 27);
            this.comboImports.Name = "comboImports";
            this.comboImports.Size = new System.Drawing.Size(482, 21);
            this.comboImports.TabIndex = 0;
            this.comboImports.SelectionChanged += new System.EventHandler(this.comboImports_SelectionChanged);
            // 
            // layoutPanelWorklow
            // 
            this.layoutPanelWorklow.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.layoutPanelWorklow.Location = new System.Drawing.Point(3, 56);
            this.layoutPanelWorklow.Name = "layoutPanelWorklow";
            this.layoutPanelWorklow.Size = new System.Drawing.Size(749, 381);
            this.layoutPanelWorklow.TabIndex = 1;
            // 
            // lbDatabaseLabel
            // 
            this.lbDatabaseLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.lbDatabaseLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbDatabaseLabel.Location = new System.Drawing.Point(4, 3);
            this.lbDatabaseLabel.Name = "lbDatabaseLabel";
            this.lbDatabaseLabel.Size = new System.Drawing.Size(481, 20);
            this.lbDatabaseLabel.TabIndex = 2;
            this.lbDatabaseLabel.Text = "Select import source";
            // 
            // btnBack
            // 
            this.btnBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnBack.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBack.Location = new System.Drawing.Point(300, 443);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(75, 23);
            this.btnBack.TabIndex = 3;
            this.btnBack.Text = "Back";
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // btnNext
            // 
            this.btnNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnNext.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNext.Location = new System.Drawing.Point(410, 443);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(75, 23);
            this.btnNext.TabIndex = 4;
            this.btnNext.Text = "Next";
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // ultraButton1
            // 
            this.ultraButton1.Location = new System.Drawing.Point(547, 27);
            this.ultraButton1.Name = "ultraButton1";
            this.ultraButton1.Size = new System.Drawing.Size(75, 23);
            this.ultraButton1.TabIndex = 5;
            this.ultraButton1.Text = "ultraButton1";
            this.ultraButton1.Click += new System.EventHandler(this.ultraButton1_Click);
            // 
            // DatabaseImporter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ultraButton1);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.btnBack);
            this.Controls.Add(this.lbDatabaseLabel);
            this.Controls.Add(this.layoutPanelWorklow);
            this.Controls.Add(this.comboImports);
            this.Name = "DatabaseImporter";
            this.Size = new System.Drawing.Size(770, 479);
            ((System.ComponentModel.ISupportInitialize)(this.comboImports)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Infragistics.Win.UltraWinEditors.UltraComboEditor comboImports;
        private System.Windows.Forms.FlowLayoutPanel layoutPanelWorklow;
        private Infragistics.Win.Misc.UltraLabel lbDatabaseLabel;
        private Infragistics.Win.Misc.UltraButton btnBack;
        private Infragistics.Win.Misc.UltraButton btnNext;
        private Infragistics.Win.Misc.UltraButton ultraButton1;
    }
}
