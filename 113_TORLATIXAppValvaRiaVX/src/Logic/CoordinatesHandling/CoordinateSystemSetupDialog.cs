/*
 * Shows a TatukGIS coordinate system read-only in a modal dialog and can save its WKT text to a
 * .prj file. ShowCoordinateSystem must be called first: it stores the system, fills the fields and
 * adds the tab pages that match the system's type, then opens the dialog. The Pretty WKT check box
 * and the Export button both use the stored system and the WKT text box that ShowCoordinateSystem
 * fills. The designer code adds no pages to tabControl1, so the dialog has no tabs until
 * ShowCoordinateSystem adds them.
 */
using System;
using System.IO;
using System.Text;

using System.Windows.Forms;
using TORLATIX.Core;
using TatukGIS.NDK;
using static TatukGIS.RTL.__Global;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.CoordinatesHandling
{
    public partial class CoordinateSystemSetupDialog : TORLATIX.Core.UI.DialogBase
    {
        /// <summary>
        /// Set only by ShowCoordinateSystem. The check box handler reads it to switch between
        /// FullWKT and PrettyWKT.
        /// </summary>
        private TGIS_CSAbstract _coordinateSystem;

        public CoordinateSystemSetupDialog()
        {
            InitializeComponent();
            InitailizeTranslation();
            // Hiding Cancel as well leaves OK as the visible closing button. Its handler below
            // sets DialogResult to OK.
            HideFunctionButtons(true);
            this.cmdOk.Click += CmdOk_Click;
            this.prettyWktCheckBox.CheckedChanged += PrettyWktCheckBox_CheckedChanged;
            this.exportButton.Click += ExportButton_Click;

            cmdCancel.Visible = false;
        }

        /// <summary>
        /// Exports whatever the WKT box holds at that moment, so the file gets the pretty form when
        /// the check box is ticked and the full form otherwise.
        /// </summary>
        private void ExportButton_Click(object sender, EventArgs e)
        {
            using (var dialog = new SaveFileDialog())
            {
                dialog.DefaultExt = "prj";
                dialog.OverwritePrompt = true;
                dialog.Filter = "WKT Projection file|*.prj";
                if (dialog.ShowDialog()==DialogResult.OK)
                {
                    SaveToFile(this.fullWtkTextBox.Text, dialog.FileName);
                }
            }
        }
        /// <summary>
        /// Passing false for append means an existing file is overwritten rather than added to. The
        /// save dialog has already asked the user about overwriting.
        /// </summary>
        public void SaveToFile(string str,string path) 
        {
            using (StreamWriter sw = new StreamWriter(path, false, Encoding.Default))
            {
                sw.Write(str);
            }
        }

        /// <summary>
        /// Does nothing unless the stored system is a TGIS_CSCoordinateSystem; in that case the box
        /// keeps its current text.
        /// </summary>
        private void PrettyWktCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            var cs = this._coordinateSystem as TGIS_CSCoordinateSystem;
            if (cs !=null)
            {
                // Pretty WKT is spread over indented lines, so wrapping is turned off and a
                // horizontal scroll bar is added to keep each line intact. Unticking restores the
                // designer settings, vertical scroll bar with wrapping, and shows FullWKT again.
                if (this.prettyWktCheckBox.Checked)
                {
                    this.fullWtkTextBox.ScrollBars = ScrollBars.Both;
                    this.fullWtkTextBox.WordWrap = false;
                    this.fullWtkTextBox.Text = cs.PrettyWKT;

                }
                else 
                {
                    this.fullWtkTextBox.ScrollBars = ScrollBars.Vertical;
                    this.fullWtkTextBox.WordWrap = true;
                    this.fullWtkTextBox.Text = cs.FullWKT;
                }
            }
        }

        #region Translation
        public const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.LOGIC.CoordinatesHandling.CoordinateSystemSetupDialog";
        private void InitailizeTranslation()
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
            // Uses the same key as unitLabel, so both Unit labels always show the same translated
            // text.
            this.unitLabel2.Text = Translation.Txt(CLASS_NAME, "CoordinateSystemSetupDialogUnitLabel", "Unit");
        }
        #endregion

        
        /// <summary>
        /// Setting DialogResult on a form shown with ShowDialog closes it and returns OK to the
        /// caller.
        /// </summary>
        private void CmdOk_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// cs must not be null: a null value fails both type checks and then throws at the WKT read
        /// in the last branch. Layout stays suspended while pages are added, so the tab control
        /// lays out once. The WKT page is added last, so it is the second tab for projected and
        /// geographic systems and the only tab otherwise. The call blocks until the dialog closes.
        /// </summary>
        public void ShowCoordinateSystem(Form owner, TGIS_CSAbstract cs)
        {
            tabControl1.SuspendLayout();

            this._coordinateSystem = cs;

            if (this._coordinateSystem is TGIS_CSProjectedCoordinateSystem)
            {
                this.tabControl1.Controls.Add(this.projectedSystemPage);
                TGIS_CSProjectedCoordinateSystem projCs = (TGIS_CSProjectedCoordinateSystem)this._coordinateSystem;

                this.nameOfGeographicSystemTextBox.Text = projCs.WKT;
                this.fullWtkTextBox.Text = projCs.FullWKT;
                this.geographicSystemTextBox.Text = projCs.Geocs.FriendlyName;
                this.projectionTextBox.Text = projCs.Projection.FriendlyName;
                this.unitTextBox.Text = projCs.Units.FriendlyName;

                this.scaleFactorTextBox.Text = DotFloatToStr(projCs.ProjectionParams.ScaleFactor);
                this.falseEastingTextBox.Text = DotFloatToStr(projCs.ProjectionParams.FalseEasting);
                this.falseNorthingTextBox.Text = DotFloatToStr(projCs.ProjectionParams.FalseNorthing);
                this.latitudeOfOriginTextBox.Text = TatukGIS.NDK.__Global.GisLatitudeToStr(projCs.ProjectionParams.LatitudeOfOrigin);
                // The central meridian is shown relative to the prime meridian. For example, a
                // central meridian of 0.5 with a prime meridian longitude of 0.2 gives 0.3 before
                // formatting.
                this.centralMeridianTextBox.Text = TatukGIS.NDK.__Global.GisLongitudeToStr(projCs.ProjectionParams.CentralMeridian - projCs.Geocs.PrimeMeridian.Longitude);
            }

            else if (this._coordinateSystem is TGIS_CSGeographicCoordinateSystem)
            {
                this.tabControl1.Controls.Add(this.geographicSystemPage);
                var geoSys = this._coordinateSystem as TGIS_CSGeographicCoordinateSystem;

                this.nameOfGeographicSystemTextBox2.Text = geoSys.WKT;
                this.fullWtkTextBox.Text = geoSys.FullWKT;
                this.datumLabelTextBox.Text = geoSys.Datum.FriendlyName;
                this.primeMeridiamTextBox.Text = geoSys.PrimeMeridian.FriendlyName;
                this.unitTextBox2.Text = geoSys.Units.FriendlyName;
            }
            else
            {
                this.nameOfGeographicSystemTextBox.Text = this._coordinateSystem.WKT;
            }
            this.tabControl1.Controls.Add(this.wktPage);

            tabControl1.ResumeLayout(false);

            ShowDialog(owner);
        }
    }

    
}
