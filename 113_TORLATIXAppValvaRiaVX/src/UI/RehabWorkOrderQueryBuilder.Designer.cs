namespace TORLATIX.App.ValvaRia.VX.UI
{
	partial class RehabWorkOrderQueryBuilder
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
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
            this.rehabCatalogCombo = new System.Windows.Forms.ComboBox();
            this.row1Panel = new System.Windows.Forms.Panel();
            this.forAllSectionsCheckBox = new System.Windows.Forms.CheckBox();
            this.row2Panel = new System.Windows.Forms.Panel();
            this.ifElseTableLPanel = new System.Windows.Forms.TableLayoutPanel();
            this.elseAddActivityBtn = new System.Windows.Forms.Button();
            this.elseRemoveActivityBtn = new System.Windows.Forms.Button();
            this.thenAddActivityBtn = new System.Windows.Forms.Button();
            this.thenRemoveActivityBtn = new System.Windows.Forms.Button();
            this.ifRemoveConditionBtn = new System.Windows.Forms.Button();
            this.ifFLPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.ifLabel = new System.Windows.Forms.Label();
            this.elseLabel = new System.Windows.Forms.Label();
            this.thenLabel = new System.Windows.Forms.Label();
            this.ifAddConditionBtn = new System.Windows.Forms.Button();
            this.thenFLPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.elseFLPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.queryTextBox = new System.Windows.Forms.RichTextBox();
            this.queryTableLPanel = new System.Windows.Forms.TableLayoutPanel();
            this.queryCondition = new TORLATIX.App.ValvaRia.VX.UI.RehabQueryBulderItems.QueryCondition();
            this.thenActivity = new TORLATIX.App.ValvaRia.VX.UI.RehabQueryBulderItems.RehabActivity();
            this.elseActivity = new TORLATIX.App.ValvaRia.VX.UI.RehabQueryBulderItems.RehabActivity();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.panelBottom.SuspendLayout();
            this.panelContent.SuspendLayout();
            this.row1Panel.SuspendLayout();
            this.row2Panel.SuspendLayout();
            this.ifElseTableLPanel.SuspendLayout();
            this.ifFLPanel.SuspendLayout();
            this.thenFLPanel.SuspendLayout();
            this.elseFLPanel.SuspendLayout();
            this.queryTableLPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmdCancel
            // 
            this.cmdCancel.Location = new System.Drawing.Point(696, 4);
            // 
            // cmdDelete
            // 
            this.cmdDelete.Location = new System.Drawing.Point(206, 4);
            // 
            // cmdHelp
            // 
            this.cmdHelp.Location = new System.Drawing.Point(492, 4);
            // 
            // cmdOk
            // 
            this.cmdOk.Location = new System.Drawing.Point(594, 4);
            // 
            // cmdOpenFile
            // 
            this.cmdOpenFile.Location = new System.Drawing.Point(2, 4);
            // 
            // panelBottom
            // 
            this.panelBottom.Location = new System.Drawing.Point(0, 400);
            this.panelBottom.Size = new System.Drawing.Size(800, 50);
            // 
            // panelContent
            // 
            this.panelContent.BackColor = System.Drawing.Color.DimGray;
            this.panelContent.Controls.Add(this.queryTableLPanel); 
            this.panelContent.Size = new System.Drawing.Size(800, 400);
            // 
            // rehabCatalogCombo
            // 
            this.rehabCatalogCombo.Dock = System.Windows.Forms.DockStyle.Left;
            this.rehabCatalogCombo.FormattingEnabled = true;
            this.rehabCatalogCombo.Location = new System.Drawing.Point(0, 0);
            this.rehabCatalogCombo.Name = "rehabCatalogCombo";
            this.rehabCatalogCombo.Size = new System.Drawing.Size(299, 21);
            this.rehabCatalogCombo.TabIndex = 1;
            // 
            // row1Panel
            // 
            this.row1Panel.Controls.Add(this.forAllSectionsCheckBox);
            this.row1Panel.Controls.Add(this.rehabCatalogCombo);
            this.row1Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.row1Panel.Location = new System.Drawing.Point(3, 3);
            this.row1Panel.Name = "row1Panel";
            this.row1Panel.Size = new System.Drawing.Size(794, 24);
            // 
            // forAllSectionsCheckBox
            // 
            this.forAllSectionsCheckBox.AutoSize = true;
            this.forAllSectionsCheckBox.Location = new System.Drawing.Point(306, 3);
            this.forAllSectionsCheckBox.Name = "forAllSectionsCheckBox";
            this.forAllSectionsCheckBox.Size = new System.Drawing.Size(110, 17);
            this.forAllSectionsCheckBox.TabIndex = 2;
            this.forAllSectionsCheckBox.Text = "run for all sections";
            this.forAllSectionsCheckBox.UseVisualStyleBackColor = true;
            // 
            // row2Panel
            // 
            this.row2Panel.AutoScroll = true;
            this.row2Panel.BackColor = System.Drawing.SystemColors.Control;
            this.row2Panel.Controls.Add(this.ifElseTableLPanel);
            this.row2Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.row2Panel.Location = new System.Drawing.Point(3, 33);
            this.row2Panel.Name = "row2Panel";
            this.row2Panel.Size = new System.Drawing.Size(794, 253);
            // 
            // ifElseTableLPanel
            // 
            this.ifElseTableLPanel.AutoSize = true;
            this.ifElseTableLPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ifElseTableLPanel.BackColor = System.Drawing.SystemColors.Control;
            this.ifElseTableLPanel.ColumnCount = 4;
            this.ifElseTableLPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.ifElseTableLPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 666F));
            this.ifElseTableLPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.ifElseTableLPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.ifElseTableLPanel.Controls.Add(this.elseAddActivityBtn, 3, 2);
            this.ifElseTableLPanel.Controls.Add(this.elseRemoveActivityBtn, 2, 2);
            this.ifElseTableLPanel.Controls.Add(this.thenAddActivityBtn, 3, 1);
            this.ifElseTableLPanel.Controls.Add(this.thenRemoveActivityBtn, 2, 1);
            this.ifElseTableLPanel.Controls.Add(this.ifRemoveConditionBtn, 2, 0);
            this.ifElseTableLPanel.Controls.Add(this.ifFLPanel, 1, 0);
            this.ifElseTableLPanel.Controls.Add(this.ifLabel, 0, 0);
            this.ifElseTableLPanel.Controls.Add(this.elseLabel, 0, 2);
            this.ifElseTableLPanel.Controls.Add(this.thenLabel, 0, 1);
            this.ifElseTableLPanel.Controls.Add(this.ifAddConditionBtn, 3, 0);
            this.ifElseTableLPanel.Controls.Add(this.thenFLPanel, 1, 1);
            this.ifElseTableLPanel.Controls.Add(this.elseFLPanel, 1, 2);
            this.ifElseTableLPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.ifElseTableLPanel.Location = new System.Drawing.Point(0, 0);
            this.ifElseTableLPanel.Name = "ifElseTableLPanel";
            this.ifElseTableLPanel.RowCount = 3;
            this.ifElseTableLPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ifElseTableLPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ifElseTableLPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ifElseTableLPanel.Size = new System.Drawing.Size(794, 100);
            // 
            // elseAddActivityBtn
            // 
            this.elseAddActivityBtn.Location = new System.Drawing.Point(749, 70);
            this.elseAddActivityBtn.Name = "elseAddActivityBtn";
            this.elseAddActivityBtn.Size = new System.Drawing.Size(24, 27);
            this.elseAddActivityBtn.TabIndex = 10;
            this.elseAddActivityBtn.UseVisualStyleBackColor = true;
            this.elseAddActivityBtn.Click += new System.EventHandler(this.elseAddActivityBtn_Click);
            // 
            // elseRemoveActivityBtn
            // 
            this.elseRemoveActivityBtn.Location = new System.Drawing.Point(719, 70);
            this.elseRemoveActivityBtn.Name = "elseRemoveActivityBtn";
            this.elseRemoveActivityBtn.Size = new System.Drawing.Size(24, 27);
            this.elseRemoveActivityBtn.TabIndex = 11;
            this.elseRemoveActivityBtn.UseVisualStyleBackColor = true;
            this.elseRemoveActivityBtn.Click += new System.EventHandler(this.elseRemoveActionBtn_Click);
            // 
            // thenAddActivityBtn
            // 
            this.thenAddActivityBtn.Location = new System.Drawing.Point(749, 36);
            this.thenAddActivityBtn.Name = "thenAddActivityBtn";
            this.thenAddActivityBtn.Size = new System.Drawing.Size(24, 28);
            this.thenAddActivityBtn.TabIndex = 7;
            this.thenAddActivityBtn.UseVisualStyleBackColor = true;
            this.thenAddActivityBtn.Click += new System.EventHandler(this.thenAddActivityBtn_Click);
            // 
            // thenRemoveActivityBtn
            // 
            this.thenRemoveActivityBtn.Location = new System.Drawing.Point(719, 36);
            this.thenRemoveActivityBtn.Name = "thenRemoveActivityBtn";
            this.thenRemoveActivityBtn.Size = new System.Drawing.Size(24, 27);
            this.thenRemoveActivityBtn.TabIndex = 8;
            this.thenRemoveActivityBtn.UseVisualStyleBackColor = true;
            this.thenRemoveActivityBtn.Click += new System.EventHandler(this.thenRemoveActionBtn_Click);
            // 
            // ifRemoveConditionBtn
            // 
            this.ifRemoveConditionBtn.Location = new System.Drawing.Point(719, 3);
            this.ifRemoveConditionBtn.Name = "ifRemoveConditionBtn";
            this.ifRemoveConditionBtn.Size = new System.Drawing.Size(24, 27);
            this.ifRemoveConditionBtn.TabIndex = 5;
            this.ifRemoveConditionBtn.UseVisualStyleBackColor = true;
            this.ifRemoveConditionBtn.Click += new System.EventHandler(this.ifRemoveConditionBtn_Click);
            // 
            // ifFLPanel
            // 
            this.ifFLPanel.AutoSize = true;
            this.ifFLPanel.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ifFLPanel.Controls.Add(this.queryCondition);
            this.ifFLPanel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ifFLPanel.Location = new System.Drawing.Point(50, 2);
            this.ifFLPanel.Margin = new System.Windows.Forms.Padding(0, 2, 0, 2);
            this.ifFLPanel.Name = "ifFLPanel";
            this.ifFLPanel.Size = new System.Drawing.Size(666, 29);
            this.ifFLPanel.TabIndex = 3;
            this.ifFLPanel.WrapContents = false;
            // 
            // ifLabel
            // 
            this.ifLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.ifLabel.AutoSize = true;
            this.ifLabel.Location = new System.Drawing.Point(3, 0);
            this.ifLabel.Name = "ifLabel";
            this.ifLabel.Size = new System.Drawing.Size(13, 33);
            this.ifLabel.Text = "If";
            this.ifLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // elseLabel
            // 
            this.elseLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.elseLabel.AutoSize = true;
            this.elseLabel.Location = new System.Drawing.Point(3, 67);
            this.elseLabel.Name = "elseLabel";
            this.elseLabel.Size = new System.Drawing.Size(26, 33);
            this.elseLabel.Text = "else";
            this.elseLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // thenLabel
            // 
            this.thenLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.thenLabel.AutoSize = true;
            this.thenLabel.Location = new System.Drawing.Point(3, 33);
            this.thenLabel.Name = "thenLabel";
            this.thenLabel.Size = new System.Drawing.Size(28, 34);
            this.thenLabel.Text = "then";
            this.thenLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ifAddConditionBtn
            // 
            this.ifAddConditionBtn.Location = new System.Drawing.Point(749, 3);
            this.ifAddConditionBtn.Name = "ifAddConditionBtn";
            this.ifAddConditionBtn.Size = new System.Drawing.Size(24, 27);
            this.ifAddConditionBtn.TabIndex = 4;
            this.ifAddConditionBtn.UseVisualStyleBackColor = true;
            this.ifAddConditionBtn.Click += new System.EventHandler(this.ifAddConditionBtn_Click);
            // 
            // thenFLPanel
            // 
            this.thenFLPanel.AutoSize = true;
            this.thenFLPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.thenFLPanel.BackColor = System.Drawing.SystemColors.ControlLight;
            this.thenFLPanel.Controls.Add(this.thenActivity);
            this.thenFLPanel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.thenFLPanel.Location = new System.Drawing.Point(50, 35);
            this.thenFLPanel.Margin = new System.Windows.Forms.Padding(0, 2, 0, 2);
            this.thenFLPanel.Name = "thenFLPanel";
            this.thenFLPanel.Size = new System.Drawing.Size(666, 29);
            this.thenFLPanel.TabIndex = 6;
            this.thenFLPanel.WrapContents = false;
            // 
            // elseFLPanel
            //
            this.elseFLPanel.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.elseFLPanel.AutoSize = true;
            this.elseFLPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.elseFLPanel.BackColor = System.Drawing.SystemColors.ControlLight;
            this.elseFLPanel.Controls.Add(this.elseActivity);
            this.elseFLPanel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.elseFLPanel.Location = new System.Drawing.Point(50, 69);
            this.elseFLPanel.Margin = new System.Windows.Forms.Padding(0, 2, 0, 2);
            this.elseFLPanel.Name = "elseFLPanel";
            this.elseFLPanel.Size = new System.Drawing.Size(666, 29);
            this.elseFLPanel.TabIndex = 9;
            this.elseFLPanel.WrapContents = false;
            // 
            // queryTextBox
            // 
            this.queryTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.queryTextBox.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.queryTextBox.Location = new System.Drawing.Point(3, 292);
            this.queryTextBox.Name = "queryTextBox";
            this.queryTextBox.Size = new System.Drawing.Size(794, 105);
            this.queryTextBox.TabIndex = 12;
            this.queryTextBox.Text = "";
            // 
            // queryTableLPanel
            //
            this.queryTableLPanel.BackColor = System.Drawing.SystemColors.Control;
            this.queryTableLPanel.ColumnCount = 1;
            this.queryTableLPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.queryTableLPanel.Controls.Add(this.queryTextBox, 0, 2);
            this.queryTableLPanel.Controls.Add(this.row2Panel, 0, 1);
            this.queryTableLPanel.Controls.Add(this.row1Panel, 0, 0);
            this.queryTableLPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.queryTableLPanel.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.FixedSize;
            this.queryTableLPanel.Location = new System.Drawing.Point(0, 0);
            this.queryTableLPanel.Margin = new System.Windows.Forms.Padding(0);
            this.queryTableLPanel.Name = "queryTableLPanel";
            this.queryTableLPanel.RowCount = 3;
            this.queryTableLPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.queryTableLPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 70F));
            this.queryTableLPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.queryTableLPanel.Size = new System.Drawing.Size(800, 400);
            // 
            // queryCondition
            // 
            this.queryCondition.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.queryCondition.Location = new System.Drawing.Point(0, 0);
            this.queryCondition.Margin = new System.Windows.Forms.Padding(0);
            this.queryCondition.Name = "queryCondition";
            this.queryCondition.Size = new System.Drawing.Size(667, 29);
            // 
            // thenActivity
            //
            this.thenActivity.AutoSize = true;
            this.thenActivity.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.thenActivity.Location = new System.Drawing.Point(0, 0);
            this.thenActivity.Margin = new System.Windows.Forms.Padding(0);
            this.thenActivity.Name = "thenActivity";
            this.thenActivity.QueryPartType = TORLATIX.App.ValvaRia.VX.LOGIC.RehabCatalog.QueryComponentType.THEN;
            this.thenActivity.Size = new System.Drawing.Size(667, 29);
            // 
            // elseActivity
            //
            this.elseActivity.AutoSize = true;
            this.elseActivity.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.elseActivity.Location = new System.Drawing.Point(0, 0);
            this.elseActivity.Margin = new System.Windows.Forms.Padding(0);
            this.elseActivity.Name = "elseActivity";
            this.elseActivity.QueryPartType = TORLATIX.App.ValvaRia.VX.LOGIC.RehabCatalog.QueryComponentType.ELSE;
            this.elseActivity.Size = new System.Drawing.Size(667, 29);
            // 
            // RehabWorkOrderQueryBuilder
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Name = "RehabWorkOrderQueryBuilder";
            this.Text = "RehabWorkOrderQueryBuilder";
            this.Title = "RehabWorkOrderQueryBuilder";
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.panelBottom.ResumeLayout(false);
            this.panelBottom.PerformLayout();
            this.panelContent.ResumeLayout(false);
            this.row1Panel.ResumeLayout(false);
            this.row1Panel.PerformLayout();
            this.row2Panel.ResumeLayout(false);
            this.row2Panel.PerformLayout();
            this.ifElseTableLPanel.ResumeLayout(false);
            this.ifElseTableLPanel.PerformLayout();
            this.ifFLPanel.ResumeLayout(false);
            this.thenFLPanel.ResumeLayout(false);
            this.thenFLPanel.PerformLayout();
            this.elseFLPanel.ResumeLayout(false);
            this.elseFLPanel.PerformLayout();
            this.queryTableLPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

		#endregion

		private System.Windows.Forms.ComboBox rehabCatalogCombo;
		private System.Windows.Forms.Panel row1Panel;
		private System.Windows.Forms.Panel row2Panel;
        private System.Windows.Forms.RichTextBox queryTextBox;
        private System.Windows.Forms.Label ifLabel;
		private System.Windows.Forms.Label elseLabel;
		private System.Windows.Forms.Label thenLabel;
        private System.Windows.Forms.TableLayoutPanel ifElseTableLPanel;
        private System.Windows.Forms.FlowLayoutPanel ifFLPanel;

        private System.Windows.Forms.TableLayoutPanel queryTableLPanel;
        private System.Windows.Forms.Button ifRemoveConditionBtn;
		private System.Windows.Forms.Button ifAddConditionBtn;
		private RehabQueryBulderItems.QueryCondition queryCondition;
		private System.Windows.Forms.Button elseAddActivityBtn;
		private System.Windows.Forms.Button elseRemoveActivityBtn;
		private System.Windows.Forms.Button thenAddActivityBtn;
		private System.Windows.Forms.Button thenRemoveActivityBtn;
		private System.Windows.Forms.FlowLayoutPanel thenFLPanel;
		private System.Windows.Forms.FlowLayoutPanel elseFLPanel;
		private RehabQueryBulderItems.RehabActivity thenActivity;
		private RehabQueryBulderItems.RehabActivity elseActivity;
		private System.Windows.Forms.CheckBox forAllSectionsCheckBox;
	}
}
