namespace TORLATIX.ValvaRia.DataExchange.UI.MiraculixEditor
{
    partial class AdvancedMappingView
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
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance addAppearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            this.flowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.btnAdd = new Infragistics.Win.Misc.UltraButton();
            this.btnRemove = new Infragistics.Win.Misc.UltraButton();
            this.btnClear = new Infragistics.Win.Misc.UltraButton();
            this.panelRemove = new System.Windows.Forms.Panel();
            this.dataGridElements = new System.Windows.Forms.DataGridView();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.catalogFieldElementControl5 = new CatalogFieldElementControl();
            this.catalogFieldElementControl1 = new CatalogFieldElementControl();
            this.catalogFieldElementControl2 = new CatalogFieldElementControl();
            this.catalogFieldElementControl3 = new CatalogFieldElementControl();
            this.flowLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridElements)).BeginInit();
            this.SuspendLayout();
            // 
            // flowLayoutPanel
            // 
            this.flowLayoutPanel.AutoScroll = true;
            this.flowLayoutPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.flowLayoutPanel.Controls.Add(this.catalogFieldElementControl5);
            this.flowLayoutPanel.Controls.Add(this.catalogFieldElementControl1);
            this.flowLayoutPanel.Controls.Add(this.catalogFieldElementControl2);
            this.flowLayoutPanel.Controls.Add(this.catalogFieldElementControl3);
            this.flowLayoutPanel.Location = new System.Drawing.Point(70, 114);
            this.flowLayoutPanel.Name = "flowLayoutPanel";
            this.flowLayoutPanel.Size = new System.Drawing.Size(484, 183);
            this.flowLayoutPanel.TabIndex = 0;
            // 
            // btnAdd
            // 
            appearance5.Image = global::TORLATIX.ValvaRia.DataExchange.UI.Properties.Resources.icon_new;
            appearance5.TextHAlignAsString = "Center";
            this.btnAdd.Appearance = appearance5;
            this.btnAdd.ImageSize = new System.Drawing.Size(32, 32);
            this.btnAdd.Location = new System.Drawing.Point(12, 114);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(42, 42);
            this.btnAdd.TabIndex = 1;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnRemove
            // 
            addAppearance.Image = global::TORLATIX.ValvaRia.DataExchange.UI.Properties.Resources.icon_remove;
            addAppearance.TextHAlignAsString = "Center";
            this.btnRemove.Appearance = addAppearance;
            this.btnRemove.ImageSize = new System.Drawing.Size(32, 32);
            this.btnRemove.Location = new System.Drawing.Point(12, 162);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(42, 42);
            this.btnRemove.TabIndex = 2;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // btnClear
            // 
            appearance1.Image = global::TORLATIX.ValvaRia.DataExchange.UI.Properties.Resources.icon_redcross;
            appearance1.TextHAlignAsString = "Center";
            this.btnClear.Appearance = appearance1;
            this.btnClear.ImageSize = new System.Drawing.Size(32, 32);
            this.btnClear.Location = new System.Drawing.Point(12, 210);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(42, 42);
            this.btnClear.TabIndex = 3;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // panelRemove
            // 
            this.panelRemove.AllowDrop = true;
            this.panelRemove.BackgroundImage = global::TORLATIX.ValvaRia.DataExchange.UI.Properties.Resources.icon_garbage;
            this.panelRemove.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.panelRemove.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelRemove.Location = new System.Drawing.Point(12, 259);
            this.panelRemove.Name = "panelRemove";
            this.panelRemove.Size = new System.Drawing.Size(52, 38);
            this.panelRemove.TabIndex = 4;
            this.panelRemove.DragDrop += new System.Windows.Forms.DragEventHandler(this.panelRemove_DragDrop);
            this.panelRemove.DragOver += new System.Windows.Forms.DragEventHandler(this.panelRemove_DragOver);
            // 
            // dataGridElements
            // 
            this.dataGridElements.AllowDrop = true;
            this.dataGridElements.AllowUserToAddRows = false;
            this.dataGridElements.AllowUserToDeleteRows = false;
            this.dataGridElements.AllowUserToResizeColumns = false;
            this.dataGridElements.AllowUserToResizeRows = false;
            this.dataGridElements.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridElements.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dataGridElements.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridElements.ColumnHeadersVisible = false;
            this.dataGridElements.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column3,
            this.Column4});
            this.dataGridElements.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dataGridElements.GridColor = System.Drawing.SystemColors.ControlLight;
            this.dataGridElements.Location = new System.Drawing.Point(12, 15);
            this.dataGridElements.MultiSelect = false;
            this.dataGridElements.Name = "dataGridElements";
            this.dataGridElements.ReadOnly = true;
            this.dataGridElements.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dataGridElements.RowHeadersVisible = false;
            this.dataGridElements.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
            this.dataGridElements.RowTemplate.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dataGridElements.RowTemplate.DefaultCellStyle.BackColor = System.Drawing.SystemColors.Control;
            this.dataGridElements.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.dataGridElements.RowTemplate.DefaultCellStyle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(6)))), ((int)(((byte)(147)))), ((int)(((byte)(193)))));
            this.dataGridElements.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dataGridElements.ShowEditingIcon = false;
            this.dataGridElements.ShowRowErrors = false;
            this.dataGridElements.Size = new System.Drawing.Size(542, 80);
            this.dataGridElements.TabIndex = 5;
            this.dataGridElements.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView1_CellMouseDown);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(184, 312);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(108, 47);
            this.btnSave.TabIndex = 6;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(314, 312);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(119, 47);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // Column1
            // 
            this.Column1.HeaderText = "Column1";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            // 
            // Column2
            // 
            this.Column2.HeaderText = "Column2";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            // 
            // Column3
            // 
            this.Column3.HeaderText = "Column3";
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            // 
            // Column4
            // 
            this.Column4.HeaderText = "Column4";
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            // 
            // catalogFieldElementControl5
            // 
            this.catalogFieldElementControl5.ElementType = TORLATIX.ValvaRia.DataExchange.UI.MiraculixEditor.CatalogFieldElementType.Empty;
            this.catalogFieldElementControl5.Location = new System.Drawing.Point(3, 3);
            this.catalogFieldElementControl5.Name = "catalogFieldElementControl5";
            this.catalogFieldElementControl5.Size = new System.Drawing.Size(110, 44);
            this.catalogFieldElementControl5.TabIndex = 4;
            // 
            // catalogFieldElementControl1
            // 
            this.catalogFieldElementControl1.ElementType = TORLATIX.ValvaRia.DataExchange.UI.MiraculixEditor.CatalogFieldElementType.Empty;
            this.catalogFieldElementControl1.Location = new System.Drawing.Point(119, 3);
            this.catalogFieldElementControl1.Name = "catalogFieldElementControl1";
            this.catalogFieldElementControl1.Size = new System.Drawing.Size(110, 44);
            this.catalogFieldElementControl1.TabIndex = 0;
            // 
            // catalogFieldElementControl2
            // 
            this.catalogFieldElementControl2.ElementType = TORLATIX.ValvaRia.DataExchange.UI.MiraculixEditor.CatalogFieldElementType.Empty;
            this.catalogFieldElementControl2.Location = new System.Drawing.Point(235, 3);
            this.catalogFieldElementControl2.Name = "catalogFieldElementControl2";
            this.catalogFieldElementControl2.Size = new System.Drawing.Size(110, 44);
            this.catalogFieldElementControl2.TabIndex = 1;
            // 
            // catalogFieldElementControl3
            // 
            this.catalogFieldElementControl3.ElementType = TORLATIX.ValvaRia.DataExchange.UI.MiraculixEditor.CatalogFieldElementType.Empty;
            this.catalogFieldElementControl3.Location = new System.Drawing.Point(351, 3);
            this.catalogFieldElementControl3.Name = "catalogFieldElementControl3";
            this.catalogFieldElementControl3.Size = new System.Drawing.Size(110, 44);
            this.catalogFieldElementControl3.TabIndex = 2;
            // 
            // AdvancedMappingView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(563, 371);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.dataGridElements);
            this.Controls.Add(this.panelRemove);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.btnRemove);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.flowLayoutPanel);
            this.Name = "AdvancedMappingView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "AdvancedMappingView";
            this.flowLayoutPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridElements)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel;
        private CatalogFieldElementControl catalogFieldElementControl1;
        private CatalogFieldElementControl catalogFieldElementControl2;
        private CatalogFieldElementControl catalogFieldElementControl3;
        private CatalogFieldElementControl catalogFieldElementControl5;
        private Infragistics.Win.Misc.UltraButton btnAdd;
        private Infragistics.Win.Misc.UltraButton btnRemove;
        private Infragistics.Win.Misc.UltraButton btnClear;
        private System.Windows.Forms.Panel panelRemove;
        private System.Windows.Forms.DataGridView dataGridElements;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
    }
}
