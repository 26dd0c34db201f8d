/*
 * Shows a temperature graph for one inspection by pairing a ValvaRiaTemperature data object with a
 * TemperatureZedGraphVisualizer that draws onto the zedGraph control. The constructor builds both,
 * translates captions and loads the fixed-scale and Fahrenheit options from the project's print
 * settings. OnLoad checks that data exists, reads it, applies smoothing and draws. Every option
 * control ends in UpdateGraph, which copies control state onto the temperature object before the
 * visualizer redraws, while m_initialise suppresses redraws during programmatic setup. Printing
 * builds a report from the same temperature object and settings, and Show Data opens a point view
 * over it.
 */
using System;
using System.Drawing;

using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.Inclination.ZedGraphVisualization;
using TORLATIX.ValvaRia.Reporting.Base;
using TORLATIX.ValvaRia.Reporting.Base.Reports.Measurements;
using TORLATIX.ValvaRia.Reporting.UI;
using ZedGraph;

namespace TORLATIX.ValvaRia.Inclination.UI
{
    public partial class MainFormTemperature : Form
    {
        /// <summary>
        /// Translated column header text, filled in by InitializeTranslation.
        /// </summary>
        private string m_txtPointViewColumnHeader;
        /// <summary>
        /// Form to center on when loading; null centers on the screen's working area instead.
        /// </summary>
        private Form m_parentForm;
        private Guid m_inspPK;
        /// <summary>
        /// Class name for translation
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.Inclination.UI.MainFormTemperature";

        /// <summary>
        /// Holds the data and display options that UpdateGraph sets and the visualizer, report and
        /// point view read.
        /// </summary>
        private ValvaRiaTemperature m_temperature;
        private TemperatureZedGraphVisualizer m_temperatureVisualizer;
        /// <summary>
        /// Last mouse position seen over the graph, compared on each move event.
        /// </summary>
        private int prevMouseX;
        private int prevMouseY;
        /// <summary>
        /// Source of the initial fixed-scale and Fahrenheit options, and the settings handed to the
        /// report when printing.
        /// </summary>
        private TORLATIX.ValvaRia.Reporting.Base.PrintSettings m_printSettings;
        /// <summary>
        /// While true, UpdateGraph returns at once, so control values assigned in the constructor
        /// and OnLoad fire their change handlers without drawing.
        /// </summary>
        private bool m_initialise = true;

        /// <summary>
        /// Set by the caller before showing, applied to the checkbox in OnLoad and written back
        /// from it in OnFormClosing, so the caller can read the final state after the form closes.
        /// </summary>
        public bool SmoothTemperature { get; set; }
        public bool ShowGridLines { get; set; }

        /// <summary>
        /// Constructor of the temperature form.
        /// </summary>
        public MainFormTemperature(Guid inspPK, TORLATIX.ValvaRia.Data.EF.WCUSEREntities dbContext, Form parentForm = null)
        {
            InitializeComponent();
            // The designer host only needs the controls, so no data objects are created there.
            if (DesignMode) return;

            this.Icon = TORLATIX.Core.UI.VxIconProvider.GetIcon();
            m_parentForm = parentForm;
            m_inspPK = inspPK;

            m_temperature = new ValvaRiaTemperature(m_inspPK, dbContext, TORLATIX.ValvaRia.WCProject.CurrentProject.ProjectUnit());
            // Must exist before InitializeTranslation, which uses it to convert the distance label
            // units.
            m_temperatureVisualizer = new TemperatureZedGraphVisualizer(m_temperature, zedGraph);
            InitializeTranslation();
            m_printSettings = new TORLATIX.ValvaRia.Reporting.VxPrintSettings(TORLATIX.ValvaRia.WCProject.CurrentProject);

            // These assignments raise UI_Changed, which does nothing yet because m_initialise is
            // still true.
            chkDrawTemperatureFixedScale.Checked = m_printSettings.OptSectionTemperature.FixedYAxis;
            txtTempScaleMax.Text = m_printSettings.OptSectionTemperature.FixedYMaximum;
            txtTempScaleMin.Text = m_printSettings.OptSectionTemperature.FixedYMinimum;
            chkDisplayFahrenheit.Checked = m_printSettings.OptSectionTemperature.DisplayFahrenheit;

            m_initialise = false;

        }
        /// <summary>
        /// Tracks the mouse position over the graph
        /// </summary>
        private bool zedGraph_MouseMoveEvent(ZedGraphControl sender, MouseEventArgs e)
        {
            // Returning true for an unchanged position stops ZedGraph from handling the move
            // further; any real move is recorded and passed on.
            if (e.X == prevMouseX && e.Y == prevMouseY)
                return true;

            prevMouseX = e.X;
            prevMouseY = e.Y;
            return false;
        }

        /// <summary>
        /// Main Form Load event
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Without temperature data the form shows a message and closes before reading or
            // drawing anything.
            if (!m_temperature.CheckExistence())
            {
                VXMessageBox.Show(
                    Translation.Msg(CLASS_NAME, "msgNoTemperature", "No temperature available for this Section"),
                    Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                Close();
                return;
            }

            this.CenterForm(m_parentForm);
            // Setting the checkboxes raises their handlers; chkSmoothTemp_CheckedChanged still
            // calls Filter here, but its redraw is suppressed.
            m_initialise = true;
            chkSmoothTemp.Checked = SmoothTemperature;
            chkShowGridlines.Checked = ShowGridLines;
            m_initialise = false;
            // If reading fails, the mouse handler is never attached and no graph is drawn.
            if (!m_temperature.ReadDataFromDB())
            {
                return;
            }
            // Smoothing is applied again now that data has been read, since any earlier Filter
            // call ran before the read.
            m_temperature.Filter(chkSmoothTemp.Checked);
            zedGraph.MouseMoveEvent += zedGraph_MouseMoveEvent;
            UpdateGraph();
            SetSize();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            // Removing a handler that was never attached, as after a failed read, has no effect.
            zedGraph.MouseMoveEvent -= zedGraph_MouseMoveEvent;
            SmoothTemperature = chkSmoothTemp.Checked;
            ShowGridLines = chkShowGridlines.Checked;
        }
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            SetSize();
        }
        /// <summary>
        /// Translation
        /// </summary>
        private void InitializeTranslation()
        {
            this.Text = Translation.Txt(CLASS_NAME, "formCaption", "ValvaRia VX Temperature");
            chkSmoothTemp.Text = Translation.Txt(CLASS_NAME, "chkSmoothTemp", "Smooth Temperature");
            chkShowGridlines.Text = Translation.Txt(CLASS_NAME, "chkShowGridlines", "Show Gridlines");
            tabPageSettings.Text = Translation.Txt(CLASS_NAME, "tabPageSettings", "Settings");
            tabPageInclinationGraph.Text = Translation.Txt(CLASS_NAME, "tabPageTemperatureGraph", "Temperature Graph");
            // Distance captions pass through the visualizer so that the meter unit in the text is
            // replaced by the project unit.
            lblDistance.Text = m_temperatureVisualizer.UpdateMeterUnitToProjectUnit(Translation.Txt(CLASS_NAME, "lblDistance", "Distance [m]"));
            lblDistanceStart.Text = m_temperatureVisualizer.UpdateMeterUnitToProjectUnit(Translation.Txt(CLASS_NAME, "lblDistanceStart", "Start"));
            lblDistanceEnd.Text = m_temperatureVisualizer.UpdateMeterUnitToProjectUnit(Translation.Txt(CLASS_NAME, "lblDistanceEnd", "End"));
            btnSave.Text = Translation.Txt(CLASS_NAME, "btnSave", "Save graph");
            chkDrawTemperatureFixedScale.Text = Translation.Txt(CLASS_NAME, "chkDrawTempFixedScale", "Draw Temperature at a Fixed Scale");
            lblIncScaleMaximum.Text = Translation.Txt(CLASS_NAME, "lblTempScaleMaximum", "Maximum");
            lblIncScaleMinimum.Text = Translation.Txt(CLASS_NAME, "lblTempScaleMinimum", "Minimum");
            chkDisplayFahrenheit.Text = Translation.Txt(CLASS_NAME, "chkDisplayFahrenheit", "Display Fahrenheit");

            m_txtPointViewColumnHeader = Translation.Txt(CLASS_NAME, "PointViewColumnHeader", "Temperature [°C]");

        }

        private void SetSize()
        {
        }

        /// <summary>
        /// Draw the graph
        /// </summary>
        private void UpdateGraph()
        {
            if (m_initialise)
                return;

            m_temperature.ShowGridlines = chkShowGridlines.Checked;
            double val1 = 0d;
            double val2 = 0d;

            // The fixed scale is used only when the box is checked, both texts parse as numbers in
            // the current culture and minimum is below maximum; for example "-5" and "40" give a
            // -5 to 40 axis, while "40" and "-5" fall back to automatic scaling.
            m_temperature.TempFixScale = chkDrawTemperatureFixedScale.Checked && double.TryParse(txtTempScaleMin.Text, out val1) && double.TryParse(txtTempScaleMax.Text, out val2) && (val1 < val2);
            // Both limits are stored even when the fixed scale is off, and are 0 for any value
            // that was not parsed.
            m_temperature.TempFixScaleMinimum = val1;
            m_temperature.TempFixScaleMaximum = val2;
            m_temperature.DisplayFahrenheit = chkDisplayFahrenheit.Checked;
            // The visualizer reads the options just set, then the text fields are refreshed from
            // the same object.
            m_temperatureVisualizer.CreateGraph();
            ShowDetails();
        }

        /// <summary>
        /// Displays info about a measurement
        /// </summary>
        private void ShowDetails()
        {
            lblName.Text = m_temperature.SecMesName;
            // Distances use two decimals, so 12.5 shows as "12.50".
            txtStartDist.Text = m_temperature.StartDist.ToString("F2");
            txtEndDist.Text = m_temperature.EndDist.ToString("F2");
        }

        /// <summary>
        /// Process a change in a radio button or checkbox setting
        /// </summary>
        private void UI_Changed(object sender, EventArgs e)
        {
            // Senders that are not radio buttons, such as checkboxes and text boxes, always
            // redraw.
            var radBtn = (sender as RadioButton);
            // A radio button that was just unchecked does not update the visualization.
            if (radBtn != null && !radBtn.Checked)
                return;

            UpdateGraph();
        }

        /// <summary>
        /// Turn smoothing on or off
        /// </summary>        
        private void chkSmoothTemp_CheckedChanged(object sender, EventArgs e)
        {
            // Smoothing changes the data itself, so Filter runs before the redraw.
            m_temperature.Filter(chkSmoothTemp.Checked);
            UpdateGraph();
        }

        /// <summary>
        /// Save the graph as an image
        /// </summary>        
        private void btnSave_Click(object sender, EventArgs e)
        {
            // Only the dialog's starting folder is set; SaveAs receives the dialog's current file
            // name.
            zedGraph.SaveFileDialog.InitialDirectory = System.IO.Path.Combine(TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.ProjectRoot, "Misc", "Report");
            zedGraph.SaveAs(zedGraph.SaveFileDialog.FileName);
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                // Disabled while the report is generated and previewed so the click cannot run
                // again.
                this.btnPrint.Enabled = false;
                /**
                 * Create Report
                 */
                var reportData = new ReportObjectAndInspection();
                reportData.ForSection(m_printSettings, MainObjectType.Section, m_inspPK);
                // Preview page number is reset to 0 before each report.
                m_printSettings.OptGeneral.PreviewPageNumber = 0;
                var report = new TemperatureReport("SEC-Temperature.lst", reportData);
                report.m_printSettings = m_printSettings;
                // The report draws from the same temperature object as the form, including its
                // current smoothing and scale options.
                report.Temperature = m_temperature;
                report.GenerateReport(designTemplate: false, createPreview: true, reportTitle: m_printSettings.ReportTitle_Temperature);

                /**
                 * Merge Preview files and show Report
                 */
                var outputFileName = m_printSettings.MergePreviewFiles("");
                // A preview window opens only when merging produced a file name; it is modal and
                // disposed once closed.
                if (!string.IsNullOrWhiteSpace(outputFileName))
                {
                    using (var frmReportPreview = new ReportPreview(outputFileName, m_printSettings))
                    {
                        frmReportPreview.ShowDialog(this);
                    }
                }
                //Delete all preview files.
                m_printSettings.DeletePreviewFiles();
                this.btnPrint.Enabled = true;
            }
            catch (Exception ex)
            {
                // The button is re-enabled before the exception propagates, so a failed print does
                // not leave it disabled.
                this.btnPrint.Enabled = true;
                throw ex;
            }
        }

        private void btnShowData_Click(object sender, EventArgs e)
        {
            // Modal point view over the same temperature data, disposed when it closes.
            using (PointViewForm pointView = new PointViewForm(m_temperature, this))
            {
                pointView.ShowDialog();
            }
        }
    }
}
