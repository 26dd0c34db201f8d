using System;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.ValvaRia.Inclination.ZedGraphVisualization;
using ZedGraph;

namespace TORLATIX.ValvaRia.Inclination.UI
{
    /// <summary>
    /// The inclination window of a section inspection (VX's ribbon INCLINATION): the altitude and inclination curves of
    /// its inclination measurement, with the options the main window keeps as settings. The options act on the
    /// measurement as the inclination report applies its print options: DisplayInclinationCurve the inclination axis,
    /// CalculationMethodVAV the VAV class evaluation, FitToAltitudes the node invert altitudes (only when both exist),
    /// FitToTestLength the distance axis fitted to the measured length, VAVClasses the out-of-class lines drawn
    /// (bits 1 = A, 2 = B, 4 = C; 0 draws all three, as the report).
    /// </summary>
    public class MainForm : Form
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.Inclination.UI.MainForm";

        private readonly Form m_parentForm;
        private readonly ValvaRiaInclination m_inclination;
        private readonly InclinationZedGraphVisualizer m_visualizer;
        private readonly ZedGraphControl zedGraph = new ZedGraphControl { Dock = DockStyle.Fill };
        private readonly System.Windows.Forms.Label lblName = new System.Windows.Forms.Label { Dock = DockStyle.Top, Height = 24 };
        private readonly CheckBox chkDisplayInclination = new CheckBox { Dock = DockStyle.Top };
        private readonly CheckBox chkSmooth = new CheckBox { Dock = DockStyle.Top };
        private readonly CheckBox chkShowGridlines = new CheckBox { Dock = DockStyle.Top };
        private readonly CheckBox chkVAV = new CheckBox { Dock = DockStyle.Top };
        private readonly CheckBox chkFitToAltitudes = new CheckBox { Dock = DockStyle.Top };
        private readonly CheckBox chkFitToTestLength = new CheckBox { Dock = DockStyle.Top };
        private readonly Button btnShowData = new Button { Dock = DockStyle.Bottom };
        private readonly Button btnSave = new Button { Dock = DockStyle.Bottom };
        private bool m_initialise = true;

        public bool DisplayInclinationCurve { get; set; }
        public bool SmoothInclination { get; set; }
        public bool ShowGridLines { get; set; }
        public bool CalculationMethodVAV { get; set; }
        public bool FitToAltitudes { get; set; }
        public bool FitToTestLength { get; set; }
        public int VAVClasses { get; set; }

        public MainForm(Guid inspPK, TORLATIX.ValvaRia.Data.EF.WCUSEREntities dbContext, Form parentForm = null)
        {
            m_parentForm = parentForm;
            Width = 1000;
            Height = 640;
            var options = new Panel { Dock = DockStyle.Right, Width = 240, Padding = new Padding(6) };
            options.Controls.Add(chkFitToTestLength);
            options.Controls.Add(chkFitToAltitudes);
            options.Controls.Add(chkVAV);
            options.Controls.Add(chkShowGridlines);
            options.Controls.Add(chkSmooth);
            options.Controls.Add(chkDisplayInclination);
            options.Controls.Add(lblName);
            options.Controls.Add(btnShowData);
            options.Controls.Add(btnSave);
            Controls.Add(zedGraph);
            Controls.Add(options);
            if (DesignMode) return;

            Icon = TORLATIX.Core.UI.VxIconProvider.GetIcon();
            m_inclination = new ValvaRiaInclination(inspPK, dbContext, TORLATIX.ValvaRia.WCProject.CurrentProject.ProjectUnit());
            m_visualizer = new InclinationZedGraphVisualizer(m_inclination, zedGraph);
            InitializeTranslation();

            chkSmooth.CheckedChanged += (s, e) => { if (!m_initialise) m_inclination.Filter(chkSmooth.Checked); UpdateGraph(); };
            foreach (var box in new[] { chkDisplayInclination, chkShowGridlines, chkVAV, chkFitToAltitudes, chkFitToTestLength })
                box.CheckedChanged += (s, e) => UpdateGraph();
            btnSave.Click += (s, e) =>
            {
                // The save dialog opens in the project's Misc\Report folder.
                zedGraph.SaveFileDialog.InitialDirectory = System.IO.Path.Combine(TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.ProjectRoot, "Misc", "Report");
                zedGraph.SaveAs(zedGraph.SaveFileDialog.FileName);
            };
            btnShowData.Click += (s, e) =>
            {
                using (var pointView = new PointViewForm(m_inclination, this))
                    pointView.ShowDialog();
            };
        }

        private void InitializeTranslation()
        {
            Text = Translation.Txt(CLASS_NAME, "formCaption", "ValvaRia VX Inclination");
            chkDisplayInclination.Text = Translation.Txt(CLASS_NAME, "chkDisplayInclination", "Display Inclination Curve");
            chkSmooth.Text = Translation.Txt(CLASS_NAME, "chkSmoothInc", "Smooth Inclination");
            chkShowGridlines.Text = Translation.Txt(CLASS_NAME, "chkShowGridlines", "Show Gridlines");
            chkVAV.Text = Translation.Txt(CLASS_NAME, "chkCalculationMethodVAV", "Calculation Method VAV");
            chkFitToAltitudes.Text = Translation.Txt(CLASS_NAME, "chkFitToAltitudes", "Fit to Manhole Altitudes");
            chkFitToTestLength.Text = Translation.Txt(CLASS_NAME, "chkFitToTestLength", "Fit to Test Length");
            btnShowData.Text = Translation.Txt(CLASS_NAME, "btnShowData", "Show Data");
            btnSave.Text = Translation.Txt(CLASS_NAME, "btnSave", "Save graph");
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Without inclination data the form closes before the graph is drawn.
            if (!m_inclination.CheckExistence())
            {
                VXMessageBox.Show(Translation.Msg(CLASS_NAME, "msgNoInclination", "No inclination available for this Section"),
                    Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                Close();
                return;
            }

            this.CenterForm(m_parentForm);
            m_initialise = true;
            chkDisplayInclination.Checked = DisplayInclinationCurve;
            chkSmooth.Checked = SmoothInclination;
            chkShowGridlines.Checked = ShowGridLines;
            chkVAV.Checked = CalculationMethodVAV;
            chkFitToAltitudes.Checked = FitToAltitudes;
            chkFitToTestLength.Checked = FitToTestLength;
            m_initialise = false;
            // If reading fails, the form stays open with an empty graph.
            if (!m_inclination.ReadDataFromDB())
                return;
            // The node altitudes can be used only when both invert levels are known.
            chkFitToAltitudes.Enabled = m_inclination.FromNodeInvert.HasValue && m_inclination.ToNodeInvert.HasValue;
            m_inclination.Filter(chkSmooth.Checked);
            UpdateGraph();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            // Copies the choices back so the caller can keep them after the form closes.
            DisplayInclinationCurve = chkDisplayInclination.Checked;
            SmoothInclination = chkSmooth.Checked;
            ShowGridLines = chkShowGridlines.Checked;
            CalculationMethodVAV = chkVAV.Checked;
            FitToAltitudes = chkFitToAltitudes.Checked;
            FitToTestLength = chkFitToTestLength.Checked;
        }

        private void UpdateGraph()
        {
            if (m_initialise)
                return;

            m_inclination.DisplayY2 = chkDisplayInclination.Checked;
            m_inclination.ShowGridlines = chkShowGridlines.Checked;
            m_inclination.ModeVAV = chkVAV.Checked;
            m_inclination.UsePipeAltitude = chkFitToAltitudes.Enabled && chkFitToAltitudes.Checked;
            m_inclination.PosFixScale = chkFitToTestLength.Checked;
            m_inclination.DisplayOutA = VAVClasses == 0 || (VAVClasses & 1) != 0;
            m_inclination.DisplayOutB = VAVClasses == 0 || (VAVClasses & 2) != 0;
            m_inclination.DisplayOutC = VAVClasses == 0 || (VAVClasses & 4) != 0;
            m_visualizer.CreateGraph();
            lblName.Text = m_inclination.SecMesName;
        }
    }
}
