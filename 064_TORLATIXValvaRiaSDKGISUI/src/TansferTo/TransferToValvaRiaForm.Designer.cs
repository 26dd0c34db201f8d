namespace TORLATIX.ValvaRia.SDK.GIS.UI.TansferTo
{
    partial class TransferToValvaRiaForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TransferToValvaRiaForm));
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblSummary = new System.Windows.Forms.Label();
            this.transferProgress = new System.Windows.Forms.ProgressBar();
            this.lblWarningNoZValue = new System.Windows.Forms.Label();
            this.cbxGenerateNodes = new System.Windows.Forms.CheckBox();
            this.transferToValvaRiaModelBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.rbnZCoordinateFromShape = new System.Windows.Forms.RadioButton();
            this.rbnZCoordinateFromField = new System.Windows.Forms.RadioButton();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.pnlSectionShapeSettings = new System.Windows.Forms.Panel();
            this.cbShapeDirection = new System.Windows.Forms.ComboBox();
            this.cbxFixedShape = new System.Windows.Forms.CheckBox();
            this.lblSectionPointsDirection = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.cbxZCoordinateField = new System.Windows.Forms.ComboBox();
            this.refreshProgressTimer = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.transferToValvaRiaModelBindingSource)).BeginInit();
            this.flowLayoutPanel1.SuspendLayout();
            this.pnlSectionShapeSettings.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(202, 214);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(110, 45);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "Transfer";
            this.btnOk.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(320, 214);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(110, 45);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblSummary
            // 
            this.lblSummary.Location = new System.Drawing.Point(0, 0);
            this.lblSummary.Margin = new System.Windows.Forms.Padding(0);
            this.lblSummary.Name = "lblSummary";
            this.lblSummary.Size = new System.Drawing.Size(399, 22);
            this.lblSummary.TabIndex = 2;
            this.lblSummary.Text = "Items ready for transfer to ValvaRia";
            // 
            // transferProgress
            // 
            this.transferProgress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.transferProgress.Location = new System.Drawing.Point(16, 198);
            this.transferProgress.Name = "transferProgress";
            this.transferProgress.Size = new System.Drawing.Size(414, 10);
            this.transferProgress.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.transferProgress.TabIndex = 3;
            this.transferProgress.Visible = false;
            // 
            // lblWarningNoZValue
            // 
            this.lblWarningNoZValue.ForeColor = System.Drawing.Color.Red;
            this.lblWarningNoZValue.Location = new System.Drawing.Point(0, 22);
            this.lblWarningNoZValue.Margin = new System.Windows.Forms.Padding(0);
            this.lblWarningNoZValue.Name = "lblWarningNoZValue";
            this.lblWarningNoZValue.Size = new System.Drawing.Size(399, 22);
            this.lblWarningNoZValue.TabIndex = 4;
            this.lblWarningNoZValue.Text = "Missing Z Coordinate";
            this.lblWarningNoZValue.Visible = false;
            // 
            // cbxGenerateNodes
            // 
            this.cbxGenerateNodes.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.transferToValvaRiaModelBindingSource, "GenerateNodesFromSectionLayer", true));
            this.cbxGenerateNodes.Location = new System.Drawing.Point(3, 47);
            this.cbxGenerateNodes.Name = "cbxGenerateNodes";
            this.cbxGenerateNodes.Size = new System.Drawing.Size(399, 22);
            this.cbxGenerateNodes.TabIndex = 5;
            this.cbxGenerateNodes.Text = "Generate nodes";
            this.cbxGenerateNodes.UseVisualStyleBackColor = true;
            // 
            // transferToValvaRiaModelBindingSource
            // 
            this.transferToValvaRiaModelBindingSource.DataSource = typeof(TORLATIX.ValvaRia.SDK.GIS.UI.TansferTo.TransferToValvaRiaModel);
            // 
            // rbnZCoordinateFromShape
            // 
            this.rbnZCoordinateFromShape.Checked = true;
            this.rbnZCoordinateFromShape.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.transferToValvaRiaModelBindingSource, "IsZCoordianteFromShape", true));
            this.rbnZCoordinateFromShape.Location = new System.Drawing.Point(3, 3);
            this.rbnZCoordinateFromShape.Name = "rbnZCoordinateFromShape";
            this.rbnZCoordinateFromShape.Size = new System.Drawing.Size(399, 24);
            this.rbnZCoordinateFromShape.TabIndex = 6;
            this.rbnZCoordinateFromShape.TabStop = true;
            this.rbnZCoordinateFromShape.Text = "Take z coordinate from shape";
            this.rbnZCoordinateFromShape.UseVisualStyleBackColor = true;
            this.rbnZCoordinateFromShape.CheckedChanged += new System.EventHandler(this.rbnZCoordinateFrom_CheckedChanged);
            // 
            // rbnZCoordinateFromField
            // 
            this.rbnZCoordinateFromField.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.transferToValvaRiaModelBindingSource, "IsZCoordianteFromField", true));
            this.rbnZCoordinateFromField.Location = new System.Drawing.Point(3, 27);
            this.rbnZCoordinateFromField.Name = "rbnZCoordinateFromField";
            this.rbnZCoordinateFromField.Size = new System.Drawing.Size(399, 20);
            this.rbnZCoordinateFromField.TabIndex = 7;
            this.rbnZCoordinateFromField.Text = "Take z coordinate from field";
            this.rbnZCoordinateFromField.UseVisualStyleBackColor = true;
            this.rbnZCoordinateFromField.CheckedChanged += new System.EventHandler(this.rbnZCoordinateFrom_CheckedChanged);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel1.Controls.Add(this.lblSummary);
            this.flowLayoutPanel1.Controls.Add(this.lblWarningNoZValue);
            this.flowLayoutPanel1.Controls.Add(this.cbxGenerateNodes);
            this.flowLayoutPanel1.Controls.Add(this.pnlSectionShapeSettings);
            this.flowLayoutPanel1.Controls.Add(this.panel1);
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(16, 13);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(410, 179);
            this.flowLayoutPanel1.TabIndex = 8;
            // 
            // pnlSectionShapeSettings
            // 
            this.pnlSectionShapeSettings.Controls.Add(this.cbShapeDirection);
            this.pnlSectionShapeSettings.Controls.Add(this.cbxFixedShape);
            this.pnlSectionShapeSettings.Controls.Add(this.lblSectionPointsDirection);
            this.pnlSectionShapeSettings.Location = new System.Drawing.Point(0, 72);
            this.pnlSectionShapeSettings.Margin = new System.Windows.Forms.Padding(0);
            this.pnlSectionShapeSettings.Name = "pnlSectionShapeSettings";
            this.pnlSectionShapeSettings.Size = new System.Drawing.Size(407, 49);
            this.pnlSectionShapeSettings.TabIndex = 11;
            // 
            // cbShapeDirection
            // 
            this.cbShapeDirection.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.transferToValvaRiaModelBindingSource, "Direction", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbShapeDirection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbShapeDirection.FormattingEnabled = true;
            this.cbShapeDirection.Location = new System.Drawing.Point(179, 25);
            this.cbShapeDirection.Name = "cbShapeDirection";
            this.cbShapeDirection.Size = new System.Drawing.Size(218, 21);
            this.cbShapeDirection.TabIndex = 9;
            // 
            // cbxFixedShape
            // 
            this.cbxFixedShape.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.transferToValvaRiaModelBindingSource, "MarkShapeAsFixed", true));
            this.cbxFixedShape.Location = new System.Drawing.Point(3, 4);
            this.cbxFixedShape.Name = "cbxFixedShape";
            this.cbxFixedShape.Size = new System.Drawing.Size(170, 22);
            this.cbxFixedShape.TabIndex = 10;
            this.cbxFixedShape.Text = "Mark shape as fixed";
            this.cbxFixedShape.UseVisualStyleBackColor = true;
            // 
            // lblSectionPointsDirection
            // 
            this.lblSectionPointsDirection.Location = new System.Drawing.Point(0, 26);
            this.lblSectionPointsDirection.Name = "lblSectionPointsDirection";
            this.lblSectionPointsDirection.Size = new System.Drawing.Size(176, 22);
            this.lblSectionPointsDirection.TabIndex = 12;
            this.lblSectionPointsDirection.Text = "Section points direction";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.cbxZCoordinateField);
            this.panel1.Controls.Add(this.rbnZCoordinateFromField);
            this.panel1.Controls.Add(this.rbnZCoordinateFromShape);
            this.panel1.Location = new System.Drawing.Point(0, 121);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(399, 50);
            this.panel1.TabIndex = 8;
            // 
            // cbxZCoordinateField
            // 
            this.cbxZCoordinateField.DataBindings.Add(new System.Windows.Forms.Binding("SelectedItem", this.transferToValvaRiaModelBindingSource, "ZCoordinateFiled", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbxZCoordinateField.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxZCoordinateField.Enabled = false;
            this.cbxZCoordinateField.FormattingEnabled = true;
            this.cbxZCoordinateField.Location = new System.Drawing.Point(178, 26);
            this.cbxZCoordinateField.Name = "cbxZCoordinateField";
            this.cbxZCoordinateField.Size = new System.Drawing.Size(218, 21);
            this.cbxZCoordinateField.TabIndex = 8;
            // 
            // refreshProgressTimer
            // 
            this.refreshProgressTimer.Tick += new System.EventHandler(this.refreshProgressTimer_Tick);
            // 
            // TransferToValvaRiaForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(442, 271);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.transferProgress);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TransferToValvaRiaForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Transfer to ValvaRia";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TransferToValvaRiaForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.transferToValvaRiaModelBindingSource)).EndInit();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.pnlSectionShapeSettings.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label lblSummary;
        private System.Windows.Forms.ProgressBar transferProgress;
        private System.Windows.Forms.Label lblWarningNoZValue;
        private System.Windows.Forms.CheckBox cbxGenerateNodes;
        private System.Windows.Forms.RadioButton rbnZCoordinateFromShape;
        private System.Windows.Forms.RadioButton rbnZCoordinateFromField;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ComboBox cbxZCoordinateField;
        private System.Windows.Forms.Timer refreshProgressTimer;
        private System.Windows.Forms.Panel pnlSectionShapeSettings;
        private System.Windows.Forms.ComboBox cbShapeDirection;
        private System.Windows.Forms.CheckBox cbxFixedShape;
        private System.Windows.Forms.BindingSource transferToValvaRiaModelBindingSource;
        private System.Windows.Forms.Label lblSectionPointsDirection;
    }
}
