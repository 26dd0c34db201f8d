/*
 * Loading the panel functions dialog fills the service tab from settings and from the COMM's
 * alternate flags, shows the assembly versions, drops the tab pages not selected by TabPagesShown,
 * and then makes panel buttons draggable when in config mode. Outside config mode a button click
 * runs its panel function on ctlOSDPanel. The service checkboxes write straight to the COMM,
 * except the service features box, which only sets a flag that makes closing call SaveConfig. The
 * remaining handlers send OSD test output, show garbage collector figures or open folders.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.MiraRio.UI;
using ValvaRia.VideoInterfaces;

namespace TORLATIX.MiraRio
{
    /// <summary>
    /// The panel functions dialog of the OSD panel (ctlOSDPanel): in config mode its buttons are dragged onto the
    /// panel's pages; otherwise a click runs the button's panel function. The service tab reaches the COMM directly.
    /// </summary>
    public partial class frmAllPanelFunctions
    {
        private const string CLASS_NAME = "frmAllPanelFunctions";

        private readonly bool m_ConfigMode;
        private readonly ctlOSDPanel m_Panel;
        private readonly ValvaRiaCOMM m_wc;
        private readonly bool m_ShowIcons;
        private readonly ToolTip m_PanelTips = new ToolTip();
        private readonly DragAndDrop.ControlDragDropHelper m_DragHelper = new DragAndDrop.ControlDragDropHelper();
        /// <summary>
        /// Set only by chkServiceFeatures_CheckedChanged and read once when the form closes.
        /// </summary>
        private bool m_ConfigChanged;

        internal frmAllPanelFunctions(bool configMode, ctlOSDPanel panel, ValvaRiaCOMM wc)
        {
            InitializeComponent();
            m_ConfigMode = configMode;
            m_Panel = panel;
            m_wc = wc;
            m_ShowIcons = (bool)Settings.GetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.ShowIconsInAllFunctions);
        }

        /// <summary>The tab pages shown, one bit per page in the dialog's order (bit 0 the first); 0 shows all.</summary>
        public int TabPagesShown { get; set; }

        private void frmAllPanelFunctions_Load(object sender, EventArgs e)
        {
            InitLanguage();
            LoadConfig();
            LoadFreeTextConfig();
            // The COMM may be null, so every access to m_wc in this class is guarded by a null
            // check or ?.
            if (m_wc != null)
            {
                chkUseAlternateDeviceFunctions.Checked = m_wc.UseAlternateFunctions;
                chkUseAlternateDeviceValues.Checked = m_wc.UseAlternateValues;
                chkUseOtherDeviceManualObjects.Checked = m_wc.UseOtherDeviceForManualObjects;
            }
            lblTORLATIXValvaRiaCOMMInfo.Text = "TORLATIX.MiraRio " + ValvaRiaCOMM.GetAssFileVersion();
            lblTORLATIXTechCSInfo.Text = "TORLATIX.Tech " + typeof(TORLATIX.Tech.Multimedia.clsVCR).Assembly.GetName().Version;
            lblTORLATIXCoreInfo.Text = "TORLATIX.Core " + typeof(clsCore).Assembly.GetName().Version;
            if (TabPagesShown != 0)
            {
                // The pages are copied first because each Remove shifts the positions in TabPages,
                // while bit i must keep referring to the page's original position. Example:
                // TabPagesShown 5 (binary 101) keeps pages 0 and 2 and removes page 1 and any
                // pages after 2.
                TabPage[] pages = new TabPage[tabControl1.TabPages.Count];
                for (int i = 0; i < pages.Length; i++) pages[i] = tabControl1.TabPages[i];
                for (int i = 0; i < pages.Length; i++)
                    if ((TabPagesShown & (1 << i)) == 0) tabControl1.TabPages.Remove(pages[i]);
            }
            // This runs after the removal, so buttons on removed pages are not made draggable.
            PrepareControls(tabControl1.Controls);
        }

        private void frmAllPanelFunctions_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Saving happens only when the service features checkbox changed; the other service
            // checkboxes have already written their values to the COMM.
            if (m_ConfigChanged) SaveConfig();
        }

        /// <summary>In config mode every panel button among the controls (and their children) becomes draggable onto the panel.</summary>
        private void PrepareControls(Control.ControlCollection controls)
        {
            foreach (Control c in controls)
            {
                if (c is Button && c.Tag is PanelButtonTag && m_ConfigMode)
                    m_DragHelper.AssignControl(c, m_DragHelper.MouseDown, m_DragHelper.MouseUp, m_DragHelper.MouseMove, null, null);
                // The recursion goes into every control with children, whatever its type, so
                // buttons nested in panels or group boxes are found too.
                if (c.HasChildren) PrepareControls(c.Controls);
            }
        }

        /// <summary>Outside config mode a click runs the button's panel function on the panel.</summary>
        private void AllButtons_Click(object sender, EventArgs e)
        {
            // In config mode a click does nothing, because the buttons serve as drag sources
            // there.
            if (m_ConfigMode) return;
            PanelButtonTag tag = ((Control)sender).Tag as PanelButtonTag;
            // Controls without a PanelButtonTag, or whose function is FuInvalid, are ignored.
            if (tag == null || tag.funcID == IntPanelFunctions.FuInvalid) return;
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Norm, clsCore.enmClassTypes.DLG, CLASS_NAME, "AllButtons_Click", tag.funcID.ToString());
            m_Panel.IntExecutePanelFunction(tag.funcID);
        }

        #region service tab

        private void chkServiceFeatures_CheckedChanged(object sender, EventArgs e) => m_ConfigChanged = true;

        private void chkDeviceBackgroundTask_CheckedChanged(object sender, EventArgs e) =>
            m_wc?.ExecuteFunction(Functions.SetDevicesBgndTask, chkDeviceBackgroundTask.Checked ? 1 : 0);

        private void chkUseAlternateDeviceFunctions_CheckedChanged(object sender, EventArgs e)
        {
            if (m_wc != null) m_wc.UseAlternateFunctions = chkUseAlternateDeviceFunctions.Checked;
        }

        private void chkUseAlternateDeviceValues_CheckedChanged(object sender, EventArgs e)
        {
            if (m_wc != null) m_wc.UseAlternateValues = chkUseAlternateDeviceValues.Checked;
        }

        private void chkUseOtherDeviceManualObjects_CheckedChanged(object sender, EventArgs e)
        {
            if (m_wc != null) m_wc.UseOtherDeviceForManualObjects = chkUseOtherDeviceManualObjects.Checked;
        }

        private void btnWCCLS_Click(object sender, EventArgs e) => m_wc?.ExecuteFunction(Functions.ClearScreen, 0, 0, 1);

        /// <summary>Writes the chosen test line (character sets) in the top line of the OSD.</summary>
        private void btnWriteText_Click(object sender, EventArgs e) => m_wc?.ExecuteFunction(Functions.WriteTextXY, 0, 0, 0, cboWrite.Text);

        /// <summary>
        /// Fills the OSD with test lines: each line shows its number (alignment test: digits counting the columns);
        /// overfill writes one column and one line more than the OSD holds.
        /// </summary>
        private void btnFillScreen1_Click(object sender, EventArgs e)
        {
            if (m_wc == null) return;
            // Overfill adds one to each size. Example: an OSD of 40 by 16 with both overfill boxes
            // checked is filled with 41 columns and 17 rows.
            int cols = m_wc.QueryFeature(Functions.mi_Function_QueryOSDWidth) + (chkOverFillX.Checked ? 1 : 0);
            int rows = m_wc.QueryFeature(Functions.mi_Function_QueryOSDHeight) + (chkOverFillY.Checked ? 1 : 0);
            // The screen is cleared first so that text from earlier writes does not remain between
            // the test lines.
            m_wc.ExecuteFunction(Functions.ClearScreen, 0, 0, 1);
            for (int y = 0; y < rows; y++)
            {
                // Math.Max turns a negative reported width into an empty line, so new char[] does
                // not throw.
                char[] line = new char[Math.Max(cols, 0)];
                for (int x = 0; x < line.Length; x++)
                    line[x] = chkAlignmentTest.Checked ? (char)('0' + x % 10) : (char)('A' + y % 26);
                // Each row is written from column 0. The third argument is 1 only when the
                // transparent background box is checked.
                m_wc.ExecuteFunction(Functions.WriteTextXY, 0, y, chkTransparentBg.Checked ? 1 : 0, new string(line));
            }
        }

        private void btnServiceData_Click(object sender, EventArgs e) => m_wc?.DevelopInfoDlg(this);

        private void btnAllDeviceFeatures_Click(object sender, EventArgs e) => new dlgAllDeviceFeatures().Show(this);

        private void btnGCInfo_Click(object sender, EventArgs e)
        {
            // GetTotalMemory(false) reports the current figure without forcing a collection first.
            MessageBox.Show(this, string.Format("Memory: {0:N0} bytes\nCollections: gen0 {1}, gen1 {2}, gen2 {3}",
                GC.GetTotalMemory(false), GC.CollectionCount(0), GC.CollectionCount(1), GC.CollectionCount(2)), Text);
        }

        private void btnGCCollect_Click(object sender, EventArgs e)
        {
            // The collection and the wait for finalizers run before the figures are shown, so the
            // message reflects memory after the collection.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            btnGCInfo_Click(sender, e);
        }

        private void btnOpenAppFolder_Click(object sender, EventArgs e) => OpenFolder(Application.StartupPath);
        private void btnOpenAssembliesFolder_Click(object sender, EventArgs e) => OpenFolder(Path.GetDirectoryName(ValvaRiaCOMM.GetAssLocation()));
        private void btnOpenAppConfigFolder_Click(object sender, EventArgs e) => OpenFolder(clsCore.AppDataPathMiscSettings);

        private void OpenFolder(string folder)
        {
            // A folder that cannot be opened is only logged with its path and the exception; the
            // user sees no message.
            try { Process.Start(folder); }
            catch (Exception ex) { clsLogging.WriteException(clsCore.enmClassTypes.DLG, CLASS_NAME, "OpenFolder", folder, ex); }
        }

        #endregion
    }
}
