namespace TORLATIX.App.ValvaRia.VX.LOGIC.CoordinatesHandling
{
    partial class CoordinateSystemSetupDialog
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.projectedSystemPage = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.nameOfGeographicSystemTextBox = new System.Windows.Forms.TextBox();
            this.projectionLabel = new System.Windows.Forms.Label();
            this.projectionTextBox = new System.Windows.Forms.TextBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.centralMeridianLabel = new System.Windows.Forms.Label();
            this.centralMeridianTextBox = new System.Windows.Forms.TextBox();
            this.falseEastingLabel = new System.Windows.Forms.Label();
            this.falseEastingTextBox = new System.Windows.Forms.TextBox();
            this.scaleFactorLabel = new System.Windows.Forms.Label();
            this.scaleFactorTextBox = new System.Windows.Forms.TextBox();
            this.latitudeOfOriginLabel = new System.Windows.Forms.Label();
            this.latitudeOfOriginTextBox = new System.Windows.Forms.TextBox();
            this.falseNorthingLabel = new System.Windows.Forms.Label();
            this.falseNorthingTextBox = new System.Windows.Forms.TextBox();
            this.unitLabel = new System.Windows.Forms.Label();
            this.unitTextBox = new System.Windows.Forms.TextBox();
            this.geographicSystemLabel = new System.Windows.Forms.Label();
            this.geographicSystemTextBox = new System.Windows.Forms.TextBox();
            this.wktPage = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.fullWtkTextBox = new System.Windows.Forms.TextBox();
            this.prettyWktCheckBox = new System.Windows.Forms.CheckBox();
            this.exportButton = new System.Windows.Forms.Button();
            this.geographicSystemPage = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.nameOfGeographicSystemTextBox2 = new System.Windows.Forms.TextBox();
            this.datumLabel = new System.Windows.Forms.Label();
            this.datumLabelTextBox = new System.Windows.Forms.TextBox();
            this.primeMeridiamLabel = new System.Windows.Forms.Label();
            this.primeMeridiamTextBox = new System.Windows.Forms.TextBox();
            this.unitLabel2 = new System.Windows.Forms.Label();
            this.unitTextBox2 = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.panelBottom.SuspendLayout();
            this.panelContent.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.projectedSystemPage.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.wktPage.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.geographicSystemPage.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmdCancel
            // 
            this.cmdCancel.Location = new System.Drawing.Point(268, 4);
            // 
            // cmdDelete
            // 
            this.cmdDelete.Location = new System.Drawing.Point(206, 4);
            // 
            // cmdHelp
            // 
            this.cmdHelp.Location = new System.Drawing.Point(64, 4);
            // 
            // cmdOk
            // 
            this.cmdOk.Location = new System.Drawing.Point(166, 4);
            // 
            // cmdOpenFile
            // 
            this.cmdOpenFile.Location = new System.Drawing.Point(2, 4);
            // 
            // panelBottom
            // 
            this.panelBottom.Location = new System.Drawing.Point(0, 400);
            this.panelBottom.Size = new System.Drawing.Size(372, 50);
            // 
            // panelContent
            // 
            this.panelContent.Controls.Add(this.tabControl1);
            this.panelContent.Size = new System.Drawing.Size(372, 400);
            // 
            // tabControl1
            // 
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(372, 400);
            this.tabControl1.TabIndex = 0;
            // 
            // projectedSystemPage
            // 
            this.projectedSystemPage.Controls.Add(this.tableLayoutPanel1);
            this.projectedSystemPage.Location = new System.Drawing.Point(4, 22);
            this.projectedSystemPage.Name = "projectedSystemPage";
            this.projectedSystemPage.Padding = new System.Windows.Forms.Padding(3);
            this.projectedSystemPage.Size = new System.Drawing.Size(364, 374);
            this.projectedSystemPage.TabIndex = 0;
            this.projectedSystemPage.Text = "Projected System";
            this.projectedSystemPage.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.nameOfGeographicSystemTextBox, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.projectionLabel, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.projectionTextBox, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.unitLabel, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.unitTextBox, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.geographicSystemLabel, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.geographicSystemTextBox, 0, 7);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 9;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 145F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(358, 368);
            this.tableLayoutPanel1.TabIndex = 8;
            // 
            // nameOfGeographicSystemTextBox
            // 
            this.nameOfGeographicSystemTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.nameOfGeographicSystemTextBox.Location = new System.Drawing.Point(3, 3);
            this.nameOfGeographicSystemTextBox.Name = "nameOfGeographicSystemTextBox";
            this.nameOfGeographicSystemTextBox.ReadOnly = true;
            this.nameOfGeographicSystemTextBox.Size = new System.Drawing.Size(352, 20);
            this.nameOfGeographicSystemTextBox.TabIndex = 0;
            // 
            // projectionLabel
            // 
            this.projectionLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.projectionLabel.Location = new System.Drawing.Point(3, 38);
            this.projectionLabel.Margin = new System.Windows.Forms.Padding(3, 14, 3, 0);
            this.projectionLabel.Name = "projectionLabel";
            this.projectionLabel.Size = new System.Drawing.Size(352, 13);
            this.projectionLabel.TabIndex = 1;
            this.projectionLabel.Text = "Projection";
            // 
            // projectionTextBox
            // 
            this.projectionTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.projectionTextBox.Location = new System.Drawing.Point(3, 54);
            this.projectionTextBox.Name = "projectionTextBox";
            this.projectionTextBox.ReadOnly = true;
            this.projectionTextBox.Size = new System.Drawing.Size(352, 20);
            this.projectionTextBox.TabIndex = 2;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.Controls.Add(this.centralMeridianLabel, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.centralMeridianTextBox, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.falseEastingLabel, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.falseEastingTextBox, 0, 3);
            this.tableLayoutPanel2.Controls.Add(this.scaleFactorLabel, 0, 4);
            this.tableLayoutPanel2.Controls.Add(this.scaleFactorTextBox, 0, 5);
            this.tableLayoutPanel2.Controls.Add(this.latitudeOfOriginLabel, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.latitudeOfOriginTextBox, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.falseNorthingLabel, 1, 2);
            this.tableLayoutPanel2.Controls.Add(this.falseNorthingTextBox, 1, 3);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 78);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 7;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.Size = new System.Drawing.Size(352, 139);
            this.tableLayoutPanel2.TabIndex = 9;
            // 
            // centralMeridianLabel
            // 
            this.centralMeridianLabel.AutoSize = true;
            this.centralMeridianLabel.Location = new System.Drawing.Point(3, 0);
            this.centralMeridianLabel.Name = "centralMeridianLabel";
            this.centralMeridianLabel.Size = new System.Drawing.Size(83, 13);
            this.centralMeridianLabel.TabIndex = 8;
            this.centralMeridianLabel.Text = "Central Meridian";
            // 
            // centralMeridianTextBox
            // 
            this.centralMeridianTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.centralMeridianTextBox.Location = new System.Drawing.Point(3, 16);
            this.centralMeridianTextBox.Name = "centralMeridianTextBox";
            this.centralMeridianTextBox.ReadOnly = true;
            this.centralMeridianTextBox.Size = new System.Drawing.Size(169, 20);
            this.centralMeridianTextBox.TabIndex = 9;
            // 
            // falseEastingLabel
            // 
            this.falseEastingLabel.AutoSize = true;
            this.falseEastingLabel.Location = new System.Drawing.Point(3, 37);
            this.falseEastingLabel.Name = "falseEastingLabel";
            this.falseEastingLabel.Size = new System.Drawing.Size(70, 13);
            this.falseEastingLabel.TabIndex = 12;
            this.falseEastingLabel.Text = "False Easting";
            // 
            // falseEastingTextBox
            // 
            this.falseEastingTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.falseEastingTextBox.Location = new System.Drawing.Point(3, 53);
            this.falseEastingTextBox.Name = "falseEastingTextBox";
            this.falseEastingTextBox.ReadOnly = true;
            this.falseEastingTextBox.Size = new System.Drawing.Size(169, 20);
            this.falseEastingTextBox.TabIndex = 11;
            // 
            // scaleFactorLabel
            // 
            this.scaleFactorLabel.AutoSize = true;
            this.scaleFactorLabel.Location = new System.Drawing.Point(3, 74);
            this.scaleFactorLabel.Name = "scaleFactorLabel";
            this.scaleFactorLabel.Size = new System.Drawing.Size(67, 13);
            this.scaleFactorLabel.TabIndex = 10;
            this.scaleFactorLabel.Text = "Scale Factor";
            // 
            // scaleFactorTextBox
            // 
            this.scaleFactorTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.scaleFactorTextBox.Location = new System.Drawing.Point(3, 90);
            this.scaleFactorTextBox.Name = "scaleFactorTextBox";
            this.scaleFactorTextBox.ReadOnly = true;
            this.scaleFactorTextBox.Size = new System.Drawing.Size(169, 20);
            this.scaleFactorTextBox.TabIndex = 13;
            // 
            // latitudeOfOriginLabel
            // 
            this.latitudeOfOriginLabel.Location = new System.Drawing.Point(178, 0);
            this.latitudeOfOriginLabel.Name = "latitudeOfOriginLabel";
            this.latitudeOfOriginLabel.Size = new System.Drawing.Size(100, 13);
            this.latitudeOfOriginLabel.TabIndex = 14;
            this.latitudeOfOriginLabel.Text = "Latitude Of Origin";
            // 
            // latitudeOfOriginTextBox
            // 
            this.latitudeOfOriginTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.latitudeOfOriginTextBox.Location = new System.Drawing.Point(178, 16);
            this.latitudeOfOriginTextBox.Name = "latitudeOfOriginTextBox";
            this.latitudeOfOriginTextBox.ReadOnly = true;
            this.latitudeOfOriginTextBox.Size = new System.Drawing.Size(169, 20);
            this.latitudeOfOriginTextBox.TabIndex = 15;
            // 
            // falseNorthingLabel
            // 
            this.falseNorthingLabel.Location = new System.Drawing.Point(178, 37);
            this.falseNorthingLabel.Name = "falseNorthingLabel";
            this.falseNorthingLabel.Size = new System.Drawing.Size(100, 13);
            this.falseNorthingLabel.TabIndex = 16;
            this.falseNorthingLabel.Text = "False Northing";
            // 
            // falseNorthingTextBox
            // 
            this.falseNorthingTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.falseNorthingTextBox.Location = new System.Drawing.Point(178, 53);
            this.falseNorthingTextBox.Name = "falseNorthingTextBox";
            this.falseNorthingTextBox.ReadOnly = true;
            this.falseNorthingTextBox.Size = new System.Drawing.Size(169, 20);
            this.falseNorthingTextBox.TabIndex = 17;
            // 
            // unitLabel
            // 
            this.unitLabel.Location = new System.Drawing.Point(3, 220);
            this.unitLabel.Name = "unitLabel";
            this.unitLabel.Size = new System.Drawing.Size(100, 13);
            this.unitLabel.TabIndex = 3;
            this.unitLabel.Text = "Unit";
            // 
            // unitTextBox
            // 
            this.unitTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.unitTextBox.Location = new System.Drawing.Point(3, 236);
            this.unitTextBox.Name = "unitTextBox";
            this.unitTextBox.ReadOnly = true;
            this.unitTextBox.Size = new System.Drawing.Size(352, 20);
            this.unitTextBox.TabIndex = 5;
            // 
            // geographicSystemLabel
            // 
            this.geographicSystemLabel.Location = new System.Drawing.Point(3, 257);
            this.geographicSystemLabel.Name = "geographicSystemLabel";
            this.geographicSystemLabel.Size = new System.Drawing.Size(100, 13);
            this.geographicSystemLabel.TabIndex = 6;
            this.geographicSystemLabel.Text = "Geographic System";
            // 
            // geographicSystemTextBox
            // 
            this.geographicSystemTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.geographicSystemTextBox.Location = new System.Drawing.Point(3, 273);
            this.geographicSystemTextBox.Name = "geographicSystemTextBox";
            this.geographicSystemTextBox.ReadOnly = true;
            this.geographicSystemTextBox.Size = new System.Drawing.Size(352, 20);
            this.geographicSystemTextBox.TabIndex = 7;
            // 
            // wktPage
            // 
            this.wktPage.Controls.Add(this.tableLayoutPanel3);
            this.wktPage.Location = new System.Drawing.Point(4, 22);
            this.wktPage.Name = "wktPage";
            this.wktPage.Padding = new System.Windows.Forms.Padding(3);
            this.wktPage.Size = new System.Drawing.Size(364, 374);
            this.wktPage.TabIndex = 1;
            this.wktPage.Text = "WKT";
            this.wktPage.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 2;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 75F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel3.Controls.Add(this.fullWtkTextBox, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.prettyWktCheckBox, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.exportButton, 1, 0);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 2;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(358, 368);
            this.tableLayoutPanel3.TabIndex = 1;
            // 
            // fullWtkTextBox
            // 
            this.tableLayoutPanel3.SetColumnSpan(this.fullWtkTextBox, 2);
            this.fullWtkTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fullWtkTextBox.Location = new System.Drawing.Point(3, 32);
            this.fullWtkTextBox.Multiline = true;
            this.fullWtkTextBox.Name = "fullWtkTextBox";
            this.fullWtkTextBox.ReadOnly = true;
            this.fullWtkTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.fullWtkTextBox.Size = new System.Drawing.Size(352, 333);
            this.fullWtkTextBox.TabIndex = 0;
            // 
            // prettyWktCheckBox
            // 
            this.prettyWktCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.prettyWktCheckBox.AutoSize = true;
            this.prettyWktCheckBox.Location = new System.Drawing.Point(3, 3);
            this.prettyWktCheckBox.Name = "prettyWktCheckBox";
            this.prettyWktCheckBox.Size = new System.Drawing.Size(81, 23);
            this.prettyWktCheckBox.TabIndex = 1;
            this.prettyWktCheckBox.Text = "Pretty WKT";
            this.prettyWktCheckBox.UseVisualStyleBackColor = true;
            // 
            // exportButton
            // 
            this.exportButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.exportButton.Location = new System.Drawing.Point(280, 3);
            this.exportButton.Name = "exportButton";
            this.exportButton.Size = new System.Drawing.Size(75, 23);
            this.exportButton.TabIndex = 3;
            this.exportButton.Text = "Export...";
            this.exportButton.UseVisualStyleBackColor = true;
            // 
            // geographicSystemPage
            // 
            this.geographicSystemPage.Controls.Add(this.tableLayoutPanel4);
            this.geographicSystemPage.Location = new System.Drawing.Point(4, 22);
            this.geographicSystemPage.Name = "geographicSystemPage";
            this.geographicSystemPage.Size = new System.Drawing.Size(364, 374);
            this.geographicSystemPage.TabIndex = 2;
            this.geographicSystemPage.Text = "Geographic System";
            this.geographicSystemPage.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.ColumnCount = 1;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.Controls.Add(this.nameOfGeographicSystemTextBox2, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.datumLabel, 0, 1);
            this.tableLayoutPanel4.Controls.Add(this.datumLabelTextBox, 0, 2);
            this.tableLayoutPanel4.Controls.Add(this.primeMeridiamLabel, 0, 3);
            this.tableLayoutPanel4.Controls.Add(this.primeMeridiamTextBox, 0, 4);
            this.tableLayoutPanel4.Controls.Add(this.unitLabel2, 0, 5);
            this.tableLayoutPanel4.Controls.Add(this.unitTextBox2, 0, 6);
            this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel4.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 8;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel4.Size = new System.Drawing.Size(364, 374);
            this.tableLayoutPanel4.TabIndex = 9;
            // 
            // nameOfGeographicSystemTextBox2
            // 
            this.nameOfGeographicSystemTextBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.nameOfGeographicSystemTextBox2.Location = new System.Drawing.Point(3, 3);
            this.nameOfGeographicSystemTextBox2.Name = "nameOfGeographicSystemTextBox2";
            this.nameOfGeographicSystemTextBox2.ReadOnly = true;
            this.nameOfGeographicSystemTextBox2.Size = new System.Drawing.Size(358, 20);
            this.nameOfGeographicSystemTextBox2.TabIndex = 0;
            // 
            // datumLabel
            // 
            this.datumLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.datumLabel.Location = new System.Drawing.Point(3, 38);
            this.datumLabel.Margin = new System.Windows.Forms.Padding(3, 14, 3, 0);
            this.datumLabel.Name = "datumLabel";
            this.datumLabel.Size = new System.Drawing.Size(358, 13);
            this.datumLabel.TabIndex = 1;
            this.datumLabel.Text = "Datum";
            // 
            // datumLabelTextBox
            // 
            this.datumLabelTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.datumLabelTextBox.Location = new System.Drawing.Point(3, 54);
            this.datumLabelTextBox.Name = "datumLabelTextBox";
            this.datumLabelTextBox.ReadOnly = true;
            this.datumLabelTextBox.Size = new System.Drawing.Size(358, 20);
            this.datumLabelTextBox.TabIndex = 2;
            // 
            // primeMeridiamLabel
            // 
            this.primeMeridiamLabel.Location = new System.Drawing.Point(3, 89);
            this.primeMeridiamLabel.Margin = new System.Windows.Forms.Padding(3, 14, 3, 0);
            this.primeMeridiamLabel.Name = "primeMeridiamLabel";
            this.primeMeridiamLabel.Size = new System.Drawing.Size(100, 13);
            this.primeMeridiamLabel.TabIndex = 3;
            this.primeMeridiamLabel.Text = "Prime meridiam";
            // 
            // primeMeridiamTextBox
            // 
            this.primeMeridiamTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.primeMeridiamTextBox.Location = new System.Drawing.Point(3, 105);
            this.primeMeridiamTextBox.Name = "primeMeridiamTextBox";
            this.primeMeridiamTextBox.ReadOnly = true;
            this.primeMeridiamTextBox.Size = new System.Drawing.Size(358, 20);
            this.primeMeridiamTextBox.TabIndex = 5;
            // 
            // unitLabel2
            // 
            this.unitLabel2.Location = new System.Drawing.Point(3, 140);
            this.unitLabel2.Margin = new System.Windows.Forms.Padding(3, 14, 3, 0);
            this.unitLabel2.Name = "unitLabel2";
            this.unitLabel2.Size = new System.Drawing.Size(100, 13);
            this.unitLabel2.TabIndex = 6;
            this.unitLabel2.Text = "Unit";
            // 
            // unitTextBox2
            // 
            this.unitTextBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.unitTextBox2.Location = new System.Drawing.Point(3, 156);
            this.unitTextBox2.Name = "unitLabelTextBox2";
            this.unitTextBox2.ReadOnly = true;
            this.unitTextBox2.Size = new System.Drawing.Size(358, 20);
            this.unitTextBox2.TabIndex = 7;
            // 
            // CoordinateSystemSetupDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(372, 450);
            this.Name = "CoordinateSystemSetupDialog";
            this.Text = "CoordinateSystemSetupDialog";
            this.Title = "CoordinateSystemSetupDialog";
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.panelBottom.ResumeLayout(false);
            this.panelBottom.PerformLayout();
            this.panelContent.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.projectedSystemPage.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.wktPage.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.geographicSystemPage.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage wktPage;
        private System.Windows.Forms.TextBox fullWtkTextBox;
        private System.Windows.Forms.TabPage projectedSystemPage;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.TextBox unitTextBox;
        private System.Windows.Forms.Label unitLabel;
        private System.Windows.Forms.TextBox geographicSystemTextBox;
        private System.Windows.Forms.Label geographicSystemLabel;
        private System.Windows.Forms.TextBox centralMeridianTextBox;
        private System.Windows.Forms.Label centralMeridianLabel;
        private System.Windows.Forms.TextBox projectionTextBox;
        private System.Windows.Forms.Label projectionLabel;
        private System.Windows.Forms.TextBox nameOfGeographicSystemTextBox;
        private System.Windows.Forms.TextBox scaleFactorTextBox;
        private System.Windows.Forms.Label scaleFactorLabel;
        private System.Windows.Forms.TextBox falseEastingTextBox;
        private System.Windows.Forms.Label falseEastingLabel;
        private System.Windows.Forms.TextBox latitudeOfOriginTextBox;
        private System.Windows.Forms.Label latitudeOfOriginLabel;
        private System.Windows.Forms.TextBox falseNorthingTextBox;
        private System.Windows.Forms.Label falseNorthingLabel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.CheckBox prettyWktCheckBox;
        private System.Windows.Forms.Button exportButton;
        private System.Windows.Forms.TabPage geographicSystemPage;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.TextBox nameOfGeographicSystemTextBox2;
        private System.Windows.Forms.Label datumLabel;
        private System.Windows.Forms.TextBox datumLabelTextBox;
        private System.Windows.Forms.Label primeMeridiamLabel;
        private System.Windows.Forms.TextBox primeMeridiamTextBox;
        private System.Windows.Forms.Label unitLabel2;
        private System.Windows.Forms.TextBox unitTextBox2;
    }
}
