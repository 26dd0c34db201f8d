/*
 * Draws the altitude and inclination curves of one inspection's inclination measurement, with six
 * check boxes that change how the data is processed and drawn. The caller sets the six bool
 * properties before showing the form. OnLoad first checks that data exists and reads it, closing
 * the form if not. It then copies the properties into the check boxes, clears m_initialise and
 * draws once. After that, every check box change runs UpdateGraph, which pushes the options into
 * m_inclination and has the visualizer redraw zedGraph. OnFormClosing copies the check box states
 * back into the properties. VAVClasses is only held for the caller.
 */
using System;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.ValvaRia.Inclination.ZedGraphVisualization;
using ZedGraph;

namespace TORLATIX.ValvaRia.Inclination.UI
{
    /// <summary>
    /// The inclination window of a section inspection (VX's inclination tool, MainForm.ModuleLaunchers): the
    /// altitude and inclination curves of the inspection's inclination measurement, with the
    /// display options the caller restores before and stores after the dialog.
    /// </summary>
    public class MainForm : Form
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.Inclination.UI.MainForm";

        /// <summary>
        /// This is used only to center the form in OnLoad and may be null.
        /// </summary>
        private readonly Form m_parentForm;
        /// <summary>
        /// Holds the options and the measurement data; the visualizer was built over this same
        /// object.
        /// </summary>
        private readonly ValvaRiaInclination m_inclination;
        private readonly InclinationZedGraphVisualizer m_visualizer;
        private readonly ZedGraphControl zedGraph = new ZedGraphControl { Dock = DockStyle.Fill };
        private readonly CheckBox chkDisplayInclinationCurve = new CheckBox { AutoSize = true };
        private readonly CheckBox chkSmoothInclination = new CheckBox { AutoSize = true };
        private readonly CheckBox chkShowGridLines = new CheckBox { AutoSize = true };
        private readonly CheckBox chkCalculationMethodVAV = new CheckBox { AutoSize = true };
        private readonly CheckBox chkFitToAltitudes = new CheckBox { AutoSize = true };
        private readonly CheckBox chkFitToTestLength = new CheckBox { AutoSize = true };
        /// <summary>
        /// Stays true until OnLoad has set every check box, so the CheckedChanged events that
        /// setting raises trigger no redraw, and nothing draws before the data is read.
        /// </summary>
        private bool m_initialise = true;

        public bool DisplayInclinationCurve { get; set; }
        public bool SmoothInclination { get; set; }
        public bool ShowGridLines { get; set; }
        public bool CalculationMethodVAV { get; set; }
        public bool FitToAltitudes { get; set; }
        public bool FitToTestLength { get; set; }

        /// <summary>The tolerance class set of the VAV method the caller keeps with the other options.</summary>
        public int VAVClasses { get; set; }

        /// <summary>
        /// No data is read here; OnLoad does that, so the properties may still be set after
        /// construction.
        /// </summary>
        public MainForm(Guid inspPK, TORLATIX.ValvaRia.Data.EF.WCUSEREntities dbContext, Form parentForm = null)
        {
            m_parentForm = parentForm;
            m_inclination = new ValvaRiaInclination(inspPK, dbContext, TORLATIX.ValvaRia.WCProject.CurrentProject.ProjectUnit());
            m_visualizer = new InclinationZedGraphVisualizer(m_inclination, zedGraph);

            Text = Translation.Txt(CLASS_NAME, "formCaption", "ValvaRia VX Inclination");
            Width = 1000;
            Height = 700;
            chkDisplayInclinationCurve.Text = Translation.Txt(CLASS_NAME, "chkDisplayInclinationCurve", "Display inclination curve");
            chkSmoothInclination.Text = Translation.Txt(CLASS_NAME, "chkSmoothInclination", "Smooth inclination");
            chkShowGridLines.Text = Translation.Txt(CLASS_NAME, "chkShowGridlines", "Show Gridlines");
            chkCalculationMethodVAV.Text = Translation.Txt(CLASS_NAME, "chkCalculationMethodVAV", "Calculation method VAV");
            chkFitToAltitudes.Text = Translation.Txt(CLASS_NAME, "chkFitToAltitudes", "Fit to altitudes");
            chkFitToTestLength.Text = Translation.Txt(CLASS_NAME, "chkFitToTestLength", "Fit to test length");

            var options = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            foreach (var check in new[] { chkDisplayInclinationCurve, chkSmoothInclination, chkShowGridLines, chkCalculationMethodVAV, chkFitToAltitudes, chkFitToTestLength })
            {
                // All six boxes share one handler, so any change reprocesses and redraws
                // everything.
                check.CheckedChanged += UI_Changed;
                options.Controls.Add(check);
            }
            // The Fill graph is added before the Top panel, so the panel docks first and the graph
            // gets the area below it.
            Controls.Add(zedGraph);
            Controls.Add(options);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Without inclination data the form closes before the graph is drawn.
            if (!m_inclination.CheckExistence() || !m_inclination.ReadDataFromDB())
            {
                VXMessageBox.Show(
                    Translation.Msg(CLASS_NAME, "msgNoInclination", "No inclination available for this Section"),
                    Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                // Closing here ends the dialog before it is shown; the return leaves m_initialise
                // true, so UpdateGraph never runs.
                Close();
                return;
            }

            this.CenterForm(m_parentForm);
            // Each assignment can raise CheckedChanged, but m_initialise is still true, so no
            // redraw happens until the single call below.
            chkDisplayInclinationCurve.Checked = DisplayInclinationCurve;
            chkSmoothInclination.Checked = SmoothInclination;
            chkShowGridLines.Checked = ShowGridLines;
            chkCalculationMethodVAV.Checked = CalculationMethodVAV;
            chkFitToAltitudes.Checked = FitToAltitudes;
            chkFitToTestLength.Checked = FitToTestLength;
            m_initialise = false;
            UpdateGraph();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            // Copies the choices back so the caller can store them after the form closes.
            DisplayInclinationCurve = chkDisplayInclinationCurve.Checked;
            SmoothInclination = chkSmoothInclination.Checked;
            ShowGridLines = chkShowGridLines.Checked;
            CalculationMethodVAV = chkCalculationMethodVAV.Checked;
            FitToAltitudes = chkFitToAltitudes.Checked;
            FitToTestLength = chkFitToTestLength.Checked;
        }

        private void UI_Changed(object sender, EventArgs e)
        {
            // Ignores the changes made while OnLoad copies in the properties.
            if (!m_initialise)
                UpdateGraph();
        }

        /// <summary>
        /// Processes the readings again with the chosen options (smoothing, altitudes fitted to the
        /// manholes' inverts) and draws them (inclination curve, grid, VAV tolerance classes, the
        /// distance axis over the measured length only).
        /// </summary>
        private void UpdateGraph()
        {
            // The processing options are set before Filter runs, and the display options before
            // CreateGraph redraws.
            m_inclination.UsePipeAltitude = chkFitToAltitudes.Checked;
            m_inclination.ModeVAV = chkCalculationMethodVAV.Checked;
            // Filtering runs on every change, even when the smoothing box itself did not change.
            m_inclination.Filter(chkSmoothInclination.Checked);
            m_inclination.DisplayY2 = chkDisplayInclinationCurve.Checked;
            m_inclination.ShowGridlines = chkShowGridLines.Checked;
            m_inclination.PosFixScale = chkFitToTestLength.Checked;
            m_visualizer.CreateGraph();
        }
    }
}
