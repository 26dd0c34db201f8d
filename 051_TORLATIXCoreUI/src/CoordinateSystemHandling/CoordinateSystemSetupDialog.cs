/*
 * Shows a TatukGIS coordinate system in a read-only, tabbed dialog and lets the user save its WKT
 * text as a .prj file. The constructor builds the controls, applies translated captions and wires
 * the OK, pretty-WKT and export handlers. The caller then passes a system to ShowCoordinateSystem,
 * which stores it in _coordinateSystem, adds the tab pages that suit its type, fills their text
 * boxes and opens the dialog modally. The pretty-WKT toggle later reads _coordinateSystem again to
 * switch between two WKT forms, and export writes whatever the WKT box currently holds.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Text;
using TatukGIS.NDK;

namespace TORLATIX.Core.UI.CoordinateSystemHandling
{
    /// <summary>
    /// Dialog die für das Einstellen von Koordinatensystemen verwendet wird.
    /// </summary>
    public class CoordinateSystemSetupDialog : DialogBase
    {
        /// <summary>
        /// Klassenname dieser Klasse.
        /// </summary>
        public const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.LOGIC.CoordinatesHandling.CoordinateSystemSetupDialog";

        /// <summary>
        /// Koordinatensystem das im Dialog angezeigt wird.
        /// </summary>
        private TGIS_CSAbstract _coordinateSystem;

        private System.ComponentModel.IContainer components;

        private TabControl tabControl1;
        private TabPage projectedSystemPage;
        private TabPage wktPage;
        private TableLayoutPanel tableLayoutPanel1;
        /// <summary>
        /// Used for every coordinate system type: ShowCoordinateSystem fills it, the pretty-WKT
        /// toggle replaces its text, and export writes its current text to disk.
        /// </summary>
        private TextBox fullWtkTextBox;
        private TableLayoutPanel tableLayoutPanel2;
        private global::System.Windows.Forms.TextBox unitTextBox;
        private global::System.Windows.Forms.Label unitLabel;
        private global::System.Windows.Forms.TextBox geographicSystemTextBox;
        private global::System.Windows.Forms.Label geographicSystemLabel;
        private global::System.Windows.Forms.TextBox centralMeridianTextBox;
        private global::System.Windows.Forms.Label centralMeridianLabel;
        private global::System.Windows.Forms.TextBox projectionTextBox;
        private global::System.Windows.Forms.Label projectionLabel;
        /// <summary>
        /// Despite its name, shows the WKT property of a projected system at the top of the
        /// projected page.
        /// </summary>
        private global::System.Windows.Forms.TextBox nameOfGeographicSystemTextBox;
        private global::System.Windows.Forms.TextBox scaleFactorTextBox;
        private global::System.Windows.Forms.Label scaleFactorLabel;
        private global::System.Windows.Forms.TextBox falseEastingTextBox;
        private global::System.Windows.Forms.Label falseEastingLabel;
        private global::System.Windows.Forms.TextBox latitudeOfOriginTextBox;
        private global::System.Windows.Forms.Label latitudeOfOriginLabel;
        private global::System.Windows.Forms.TextBox falseNorthingTextBox;
        private global::System.Windows.Forms.Label falseNorthingLabel;
        private TableLayoutPanel tableLayoutPanel3;
        private CheckBox prettyWktCheckBox;
        private Button exportButton;
        /// <summary>
        /// Like the other two pages, created in InitializeComponent but not added to tabControl1
        /// there; ShowCoordinateSystem adds it only for geographic systems.
        /// </summary>
        private TabPage geographicSystemPage;
        private TableLayoutPanel tableLayoutPanel4;
        private TextBox nameOfGeographicSystemTextBox2;
        private global::System.Windows.Forms.Label datumLabel;
        private global::System.Windows.Forms.TextBox datumLabelTextBox;
        private global::System.Windows.Forms.Label primeMeridiamLabel;
        private global::System.Windows.Forms.TextBox primeMeridiamTextBox;
        private global::System.Windows.Forms.Label unitLabel2;
        private global::System.Windows.Forms.TextBox unitTextBox2;

        public CoordinateSystemSetupDialog()
        {
            // Must run first, because the translation and the event subscriptions below reference
            // controls it creates.
            InitializeComponent();
            InitializeTranslation();
            HideFunctionButtons(true);

            // Together with hiding Cancel below, this leaves OK as the button that closes the
            // dialog.
            this.cmdOk.Click += this.CmdOk_Click;

            this.prettyWktCheckBox.CheckedChanged += this.PrettyWktCheckBox_CheckedChanged;

            this.exportButton.Click += this.ExportButton_Click;
            this.cmdCancel.Visible = false;
        }

        /// <summary>
        /// Asks for a .prj target, confirming before overwriting an existing file, and saves the
        /// WKT box's text exactly as shown, so the pretty or full form is exported depending on the
        /// checkbox. Cancelling the file dialog writes nothing.
        /// </summary>
        private void ExportButton_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog saveFileDialog = new SaveFileDialog())
            {
                saveFileDialog.DefaultExt = "prj";
                saveFileDialog.OverwritePrompt = true;
                saveFileDialog.Filter = "WKT Projection file|*.prj";
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    SaveToFile(this.fullWtkTextBox.Text, saveFileDialog.FileName);
                }
            }
        }

        public void SaveToFile(String str, String path)
        {
            // Passing false for append truncates an existing file instead of adding to it; the
            // text is encoded with Encoding.Default, which depends on the platform. Errors from
            // the path or the disk propagate to the caller.
            using (var writer = new StreamWriter(path, false, Encoding.Default))
            {
                writer.Write(str);
            }
        }

        /// <summary>
        /// Rebuilds the WKT box from _coordinateSystem rather than reformatting its current text.
        /// When checked, the pretty form spans many lines, so wrapping is turned off and a
        /// horizontal scroll bar is added; unchecked restores the designer's vertical-only, wrapped
        /// layout with the FullWKT form. If the stored system is null or not a
        /// TGIS_CSCoordinateSystem, the box is left unchanged.
        /// </summary>
        private void PrettyWktCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            var projectedCoordinateSystem = this._coordinateSystem as TGIS_CSCoordinateSystem;
            if (projectedCoordinateSystem != null)
            {
                if (prettyWktCheckBox.Checked)
                {
                    fullWtkTextBox.ScrollBars = ScrollBars.Both;
                    fullWtkTextBox.WordWrap = false;
                    fullWtkTextBox.Text = projectedCoordinateSystem.PrettyWKT;
                }
                else
                {
                    fullWtkTextBox.ScrollBars = ScrollBars.Vertical;
                    fullWtkTextBox.WordWrap = true;
                    fullWtkTextBox.Text = projectedCoordinateSystem.FullWKT;
                }
            }
        }

        /// <summary>
        /// Replaces designer captions with translations looked up under CLASS_NAME and a
        /// per-control key, passing the English caption as the third argument.
        /// </summary>
        private void InitializeTranslation()
        {
            this.Text = Translation.Txt(CLASS_NAME, "CoordinateSystemSetupDialogText", "Coordinate System Setup");
            this.projectedSystemPage.Text = Translation.Txt(CLASS_NAME, "CoordinateSystemSetupDialogProjectedSystemPage", "Projected System");
            this.wktPage.Text = Translation.Txt(CLASS_NAME, "CoordinateSystemSetupDialogWktPage", "WKT");
            this.projectionLabel.Text = Translation.Txt(CLASS_NAME, "CoordinateSystemSetupDialogProjectionLabel", "Projection");
            this.unitLabel.Text = Translation.Txt(CLASS_NAME, "CoordinateSystemSetupDialogUnitLabel", "Unit");
            this.geographicSystemLabel.Text = Translation.Txt(CLASS_NAME, "CoordinateSystemSetupDialogGeographicSystemLabel", "Geographic system");
            this.centralMeridianLabel.Text = Translation.Txt(CLASS_NAME, "CoordinateSystemSetupDialogCentralMeridianLabel", "Central meridian");
            this.falseEastingLabel.Text = Translation.Txt(CLASS_NAME, "CoordinateSystemSetupDialogFalseEastingLabel", "False easting");
            this.scaleFactorLabel.Text = Translation.Txt(CLASS_NAME, "CoordinateSystemSetupDialogScaleFactorLabel", "Scale factor");
            this.latitudeOfOriginLabel.Text = Translation.Txt(CLASS_NAME, "CoordinateSystemSetupDialogLatitudeOfOriginLabel", "Latitude of origin");
            this.falseNorthingLabel.Text = Translation.Txt(CLASS_NAME, "CoordinateSystemSetupDialogFalseNorthingLabel", "False northing");
            this.prettyWktCheckBox.Text = Translation.Txt(CLASS_NAME, "CoordinateSystemSetupDialogPrettyWktCheckBox", "Pretty WKT");
            this.exportButton.Text = Translation.Txt(CLASS_NAME, "CoordinateSystemSetupDialogExportButton", "Export...");
            this.datumLabel.Text = Translation.Txt(CLASS_NAME, "CoordinateSystemSetupDialogDatumLabel", "Datum");
            this.primeMeridiamLabel.Text = Translation.Txt(CLASS_NAME, "CoordinateSystemSetupDialogPrimeMeridiamLabel", "Prime meridiam");
            // Reuses the projected page's unit key, so both unit labels always get the same
            // caption.
            this.unitLabel2.Text = Translation.Txt(CLASS_NAME, "CoordinateSystemSetupDialogUnitLabel", "Unit");
        }

        private void CmdOk_Click(object sender, EventArgs e)
        {
            // Assigning DialogResult on a form shown with ShowDialog closes it and makes
            // ShowDialog return OK.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Fills the dialog and shows it modally, returning only after the user closes it. The tab
        /// control starts with no pages, so the tabs present depend on the type of cs.
        /// </summary>
        public void ShowCoordinateSystem(Form owner, TGIS_CSAbstract cs)
        {
            // Suspended so the page additions below cause a single layout pass at ResumeLayout.
            tabControl1.SuspendLayout();

            _coordinateSystem = cs;

            //PRojected Systems
            if (this._coordinateSystem is TGIS_CSProjectedCoordinateSystem)
            {
                // Added before the WKT page, so the type-specific page is the first tab and is
                // selected when the dialog opens.
                tabControl1.Controls.Add(projectedSystemPage);

                TGIS_CSProjectedCoordinateSystem projectedCoordinateSystem = (TGIS_CSProjectedCoordinateSystem)this._coordinateSystem;
                // The short WKT property goes in the top box; the full form goes to the WKT tab.
                this.nameOfGeographicSystemTextBox.Text = projectedCoordinateSystem.WKT;
                this.fullWtkTextBox.Text = projectedCoordinateSystem.FullWKT;
                this.geographicSystemTextBox.Text = projectedCoordinateSystem.Geocs.FriendlyName;
                this.projectionTextBox.Text = projectedCoordinateSystem.Projection.FriendlyName;
                this.unitTextBox.Text = projectedCoordinateSystem.Units.FriendlyName;
                this.scaleFactorTextBox.Text = TatukGIS.RTL.__Global.DotFloatToStr(projectedCoordinateSystem.ProjectionParams.ScaleFactor);
                this.falseEastingTextBox.Text = TatukGIS.RTL.__Global.DotFloatToStr(projectedCoordinateSystem.ProjectionParams.FalseEasting);
                this.falseNorthingTextBox.Text = TatukGIS.RTL.__Global.DotFloatToStr(projectedCoordinateSystem.ProjectionParams.FalseNorthing);
                this.latitudeOfOriginTextBox.Text = TatukGIS.NDK.__Global.GisLatitudeToStr(projectedCoordinateSystem.ProjectionParams.LatitudeOfOrigin);
                // The central meridian is shown relative to the geographic system's prime
                // meridian: a CentralMeridian of 12 with a prime meridian longitude of 2 displays
                // as 10, both in the same angle unit.
                this.centralMeridianTextBox.Text = TatukGIS.NDK.__Global.GisLongitudeToStr(projectedCoordinateSystem.ProjectionParams.CentralMeridian - projectedCoordinateSystem.Geocs.PrimeMeridian.Longitude);
            }
            //Geographic Systems
            else if (this._coordinateSystem is TGIS_CSGeographicCoordinateSystem)
            {
                tabControl1.Controls.Add(geographicSystemPage);

                // The is test above guarantees this as cast yields a non-null value.
                TGIS_CSGeographicCoordinateSystem geographicCs = this._coordinateSystem as TGIS_CSGeographicCoordinateSystem;
                this.nameOfGeographicSystemTextBox2.Text = geographicCs.WKT;
                this.fullWtkTextBox.Text = geographicCs.FullWKT;
                this.datumLabelTextBox.Text = geographicCs.Datum.FriendlyName;
                this.primeMeridiamTextBox.Text = geographicCs.PrimeMeridian.FriendlyName;
                this.unitTextBox2.Text = geographicCs.Units.FriendlyName;

            }
            else
            {
                // Neither projected nor geographic: only the WKT tab is added below, and the WKT
                // box shows the plain WKT property, not FullWKT.
                nameOfGeographicSystemTextBox.Text = _coordinateSystem.WKT;
                this.fullWtkTextBox.Text = _coordinateSystem.WKT;
            }

            // Added for every system type, always as the last tab.
            tabControl1.Controls.Add(wktPage);

            tabControl1.ResumeLayout(false);

            // Blocks until the dialog is closed; the DialogResult is not passed back to the caller
            // by this method.
            ShowDialog(owner);
        }

        /// <summary>
        /// Creates every control, positions the inherited buttons and panels, and places
        /// tabControl1 inside panelContent. The three tab pages are built and filled with controls
        /// but not added to tabControl1; ShowCoordinateSystem does that for each system type.
        /// </summary>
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
            this.cmdCancel.Location = new System.Drawing.Point(268, 4);
            this.cmdDelete.Location = new System.Drawing.Point(206, 4);
            this.cmdHelp.Location = new System.Drawing.Point(64, 4);
            this.cmdOk.Location = new System.Drawing.Point(166, 4);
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
            this.fullWtkTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fullWtkTextBox.Location = new System.Drawing.Point(3, 32);
            this.fullWtkTextBox.Multiline = true;
            this.fullWtkTextBox.Name = "fullWtkTextBox";
            this.fullWtkTextBox.ReadOnly = true;
            this.fullWtkTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.fullWtkTextBox.Size = new System.Drawing.Size(352, 333);
            this.fullWtkTextBox.TabIndex = 0;
            this.tableLayoutPanel3.SetColumnSpan(this.fullWtkTextBox, 2);
            // 
            // prettyWktCheckBox
            // 
            this.prettyWktCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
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
    }
}
