/*
 * Hosts a ctlOSDPanel in the client area and connects it to the application. Load restores the
 * saved window position, creates the panel inside panel2 and wires its three events to local
 * handlers. Those handlers supply data strings for each mask type, answer panel calls and give
 * numeric app data. The bottom buttons forward inspection increment commands to the panel, the
 * combo box sends the inspection object type through the panel's COMMServer, and the observation
 * button sends observation data through m_wc. On closing, the window geometry is saved only if it
 * has changed.
 */
using TORLATIX.Core;
using TORLATIX.MiraRio;
using TORLATIX.MiraRio.UI;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TelleLin
{
    /// <summary>
    /// formPanel creates a childform (ctlOSDPanel) und hosts ist on panel in client area
    /// </summary>
    public partial class frmPanelContainer : Form
    {
        //used in all logging/exception calls 
        private const clsLogging.enmMsgTypes MSG_TYPE = clsLogging.enmMsgTypes.INFO;
        private const string CLASS_NAME = "frmPanelContainer";
        private const clsCore.enmClassTypes CLASS_TYPE = clsCore.enmClassTypes.tpService;

        /// <summary>
        /// Geometry read from the configuration in Load, where -1 means no stored value;
        /// FormClosing compares these with the current bounds to decide whether to write them back.
        /// </summary>
        private int m_x, m_y, m_h, m_w;

        private ValvaRiaCOMM m_wc = null;
        ctlOSDPanel m_panel = null;

        // Konstruktion
        public frmPanelContainer()
        {
            InitializeComponent();
        }
        /// <summary>
        /// The given ValvaRiaCOMM is passed to the panel in Load and used by the observation
        /// button. The parameterless constructor leaves it null, so that button then does nothing.
        /// </summary>
        public frmPanelContainer(ValvaRiaCOMM wc)
        {
            m_wc = wc;
            InitializeComponent();
        }

        /// <summary>
        /// Called when loading the form.
        /// Restores stored x,y,h and w.
        /// And adds ctlOSDPanel as child control.
        /// </summary>
        private void frmPanelContainer_Load(object sender, EventArgs e)
        {
            try
            {
                clsConfiguration cfg = new clsConfiguration(clsCore.RunningAppName);
                m_x = cfg.GetInt(CLASS_NAME, "frmPanelX", -1);
                m_y = cfg.GetInt(CLASS_NAME, "frmPanelY", -1);
                m_h = cfg.GetInt(CLASS_NAME, "frmPanelH", -1);
                m_w = cfg.GetInt(CLASS_NAME, "frmPanelW", -1);
                // The position is restored only when both X and Y were stored; width and height
                // are passed on as read.
                if (m_x != -1 && m_y != -1)
                    clsMaWin.MoveFormToPosition(this, clsMaW.enmPositions.LEFT, clsMaW.enmPositions.TOP, new Rectangle(m_x, m_y, m_w, m_h), 0, 0);

                // m_panel stays null until Load reaches this point, and the button and combo
                // handlers dereference it without a check.
                m_panel = new ctlOSDPanel(m_wc);
                m_panel.Dock = DockStyle.Fill;
                m_panel.Location = new System.Drawing.Point(0, 0);
                m_panel.Name = "panel1";
                m_panel.Size = new System.Drawing.Size(1013, 152);
                m_panel.TabIndex = 0;
                // The panel pulls data through these three events, so each handler must return a
                // value the panel can use, which may be null or an empty string.
                m_panel.GetDBData += new ctlOSDPanel.GetDBDataEvent(p_GetDBData);
                m_panel.PanelCallsApp += new ctlOSDPanel.PanelCallsAppEvent(p_PanelCallsApp);
                m_panel.PanelRequestsAppData += new ctlOSDPanel.PanelRequestsAppDataEvent(p_panel_PanelRequestsAppData);

                panel2.Controls.Add(m_panel);
            }
            catch (Exception ex)
            {
                clsLogging.WriteException(CLASS_TYPE, CLASS_NAME, "Load", "", ex);
                // With a debugger attached the exception is shown and swallowed; otherwise it is
                // logged and rethrown to the caller of Load.
                if (System.Diagnostics.Debugger.IsAttached)
                    MessageBox.Show(ex.ToString(), "Exception in Load()", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                else throw;
            }
        }

        /// <summary>
        /// Called when closing formPanel.
        /// It stores x,y,h and w.
        /// </summary>
        private void frmPanelContainer_FormClosing(object sender, FormClosingEventArgs e)
        {
            // After closing, the observation button's null check stops any further use of the
            // connection.
            m_wc = null;

            clsConfiguration cfg = new clsConfiguration(clsCore.RunningAppName);

            // On the first run all four stored values are -1, so any real bounds differ and all
            // four keys are written.
            if ((m_x != this.Left) || (m_y != this.Top) || (m_w != this.Width) || (m_h != this.Height))
            {
                cfg.Set(CLASS_NAME, "frmPanelX", this.Left);
                cfg.Set(CLASS_NAME, "frmPanelY", this.Top);
                cfg.Set(CLASS_NAME, "frmPanelH", this.Height);
                cfg.Set(CLASS_NAME, "frmPanelW", this.Width);
            }
        }

        private void btnIncFwd_Click(object sender, EventArgs e)
        {
            m_panel.ExecutePanelFunction(ValvaRiaCOMM.PanelFunctions.IncInspectionFwd, null, null);
        }

        private void btnIncRev_Click(object sender, EventArgs e)
        {
            m_panel.ExecutePanelFunction(ValvaRiaCOMM.PanelFunctions.IncInspectionRev, null, null);
        }

        private void btnIncStop_Click(object sender, EventArgs e)
        {
            m_panel.ExecutePanelFunction(ValvaRiaCOMM.PanelFunctions.IncInspectionStop, null, null);
        }

        private void btnObservation_Click(object sender, EventArgs e)
        {
            // Sends the observation string from p_GetDBData as the data argument of the OSD
            // application-data function.
            if (m_wc != null)
                m_wc.ExecuteFunction(ValvaRia.VideoInterfaces.Functions.WCS_OsdProcessApplicationData, 2, 0, 0, p_GetDBData(ValvaRiaCOMM.MaskTypes.Observation));
        }

        private void cboInspectionObject_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_panel.COMMServer == null)     // Called also on intit when no connection exists
                return;

            // Index 0..2 maps to object type 1..3, so choosing "Manhole" at index 2 sends 3. An
            // index of -1, meaning no selection, matches no case and sends nothing.
            switch (cboInspectionObject.SelectedIndex)
            {
                case 0:
                    m_panel.COMMServer.ExecuteFunction(ValvaRia.VideoInterfaces.Functions.WCS_OsdSetInspectionObject, 1, 0, 0, null);     // Inspection object type: section
                    break;
                case 1:
                    m_panel.COMMServer.ExecuteFunction(ValvaRia.VideoInterfaces.Functions.WCS_OsdSetInspectionObject, 2, 0, 0, null);     // Inspection object type: lateral
                    break;
                case 2:
                    m_panel.COMMServer.ExecuteFunction(ValvaRia.VideoInterfaces.Functions.WCS_OsdSetInspectionObject, 3, 0, 0, null);     // Inspection object type: manhole
                    break;
            }
        }

        /// <summary>
        /// Answers the panel's GetDBData event and the observation button by mapping a mask type to
        /// a string from Utils; any type not listed returns an empty string.
        /// </summary>
        private string p_GetDBData(ValvaRiaCOMM.MaskTypes type)
        {
            switch (type)
            {
                case ValvaRiaCOMM.MaskTypes.ProjectBar:
                    return Utils.GetProjectBar();

                case ValvaRiaCOMM.MaskTypes.Observation:
                    return Utils.GetObservation();

                case ValvaRiaCOMM.MaskTypes.LSection:
                    return Utils.GetSectionData();

                case ValvaRiaCOMM.MaskTypes.ProjectManager:
                    return Utils.GetProjectManagerData();

                case ValvaRiaCOMM.MaskTypes.Contractor:
                    return Utils.GetContractorData();

                case ValvaRiaCOMM.MaskTypes.Client:
                    return Utils.GetClientData();
            }
            return "";
        }

        /// <summary>
        /// Answers PanelCallsApp; every function type, listed or not, returns noError.
        /// </summary>
        private ValvaRia.VideoInterfaces.ReturnCodes p_PanelCallsApp(ValvaRiaCOMM.PanelFunctions type, object o1, object o2)
        {
            string s = type.ToString();
            s += ", o1=" + ((o1 == null) ? "null" : o1.ToString());
            s += ", o2=" + ((o2 == null) ? "null" : o2.ToString());

            switch (type)
            {
                case ValvaRiaCOMM.PanelFunctions.IncInspectionFwd:
                    break;
                case ValvaRiaCOMM.PanelFunctions.IncInspectionRev:
                    break;
                case ValvaRiaCOMM.PanelFunctions.IncInspectionStop:
                    break;
            }

            return ValvaRia.VideoInterfaces.ReturnCodes.noError;
        }

        /// <summary>
        /// Returns a boxed Double of 100.0 for Speedometer and null for inclination or any other
        /// request, so callers must handle null.
        /// </summary>
        private object p_panel_PanelRequestsAppData(ValvaRiaCOMM.PanelDataRequests type)
        {
            switch (type)
            {
                case ValvaRiaCOMM.PanelDataRequests.InclinationData:
                    return null;
                case ValvaRiaCOMM.PanelDataRequests.Speedometer:
                    return (Double)100.0;   // cm
            }
            return null;
        }

    }
}
