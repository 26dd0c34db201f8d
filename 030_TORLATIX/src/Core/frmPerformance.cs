/*
 * Shows live resource figures for one Windows process (by default the running one) in a tabbed
 * dialog, with rolling graphs for private memory, handle count, CPU load and managed heap. Load
 * resolves the process, opens the Process performance counters for it, then selects a display
 * time; that selection runs InitGraphs, which builds the four clsRollingGraph instances, sets the
 * timer interval from the display time and graph width, and starts the timer. Each timer tick is
 * marshalled to the UI thread and runs timer_Tick. timer_Tick looks the process up again by ID,
 * fills the labels, pushes one sample into each graph, and calls LogData when the auto-log
 * interval has passed. Closing stops the timer, disposes the counters and saves the window
 * rectangle to the configuration.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Timers;
using System.Windows.Forms;

using System.Runtime.InteropServices;

namespace TORLATIX.Core {
    public class frmPerformance : Form {
        private const clsLogging.enmMsgTypes MSG_TYPE = clsLogging.enmMsgTypes.Info;
        private const clsCore.enmClassTypes CLASS_TYPE = clsCore.enmClassTypes.System;
        /// <summary>
        /// Used as the configuration section for the window rectangle and network adapter, and as
        /// the log source name, so changing it orphans previously saved settings.
        /// </summary>
        private const string CLASS_NAME = "frmAppPerformance";
        private const double MegaByte = 1048576.0;      // = 1024 * 1024
        private const double KiloByte = 1024.0;

        clsConfiguration m_cfg;
        /// <summary>
        /// Fires on a thread-pool thread; InitGraphs overwrites the interval, so 1000 ms only holds
        /// until the first display time is chosen.
        /// </summary>
        private System.Timers.Timer m_BackgroundTimer = new System.Timers.Timer(1000.0);

        /// <summary>
        /// Measures time since the last InitGraphs or Reset; it drives the running-time label and
        /// the auto-log schedule.
        /// </summary>
        private Stopwatch m_sw = new Stopwatch();
        private TimeSpan m_RunningTime;

        private Process m_WatchedProcess;
        /// <summary>
        /// Zero means "watch this process"; Load replaces it with the real ID in that case.
        /// </summary>
        private int m_WatchedProcessID;                 // ID of the watched process

        /// <summary>
        /// Must be set before the form loads, because Load reads the ID only once to choose the
        /// process.
        /// </summary>
        public int ProcessID {
            get { return m_WatchedProcessID; }
            set { m_WatchedProcessID = value; }
        }

        /// <summary>
        /// Created in Load against the Process category instance that matches the watched PID;
        /// cpuCounterTotal is machine-wide instead.
        /// </summary>
        PerformanceCounter ramCounter;
        PerformanceCounter cpuCounterProcessor;
        PerformanceCounter cpuCounterUser;
        PerformanceCounter cpuCounterKernel;
        PerformanceCounter IOBytesPerSec;
        PerformanceCounter IOOpsPerSec;
        PerformanceCounter cpuCounterTotal;

        /// <summary>
        /// Divisor for the per-process CPU counters, which add up load across all logical
        /// processors.
        /// </summary>
        private int m_processors;
        /// <summary>
        /// Null until an adapter is chosen; bandwidth holds that adapter's Current Bandwidth read
        /// once at selection time.
        /// </summary>
        private PerformanceCounter pfcNetwork;
        private float bandwidth;
        private string NetworkAdapter;

        /// <summary>
        /// Rebuilt by InitGraphs on every display-time change, so any settings made on the old
        /// instances are lost unless InitGraphs copies them again.
        /// </summary>
        private clsRollingGraph m_MemoryGraph;
        private clsRollingGraph m_HandleGraph;
        private clsRollingGraph m_CpuGraph;
        private clsRollingGraph m_GCGraph;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblCPUCounter;
        private System.Windows.Forms.Label lblCPUCounterTotal;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblProcessRAM;
        private System.Windows.Forms.Button btnListCounters;
        private System.Windows.Forms.ComboBox cboCategories;
        private System.Windows.Forms.ComboBox cboNetworkInterfaces;
        private System.Windows.Forms.Label lblUtilization;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblBytesTotalSec;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lblTestValue;
        private System.Windows.Forms.Label lblCPUCounterUser;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label lblIOBytesPerSec;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label lblIOOpsPerSec;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label lblCPUCounterKernel;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label lblMemFreed;
        private System.Windows.Forms.Label lblMemAfterGC;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label lblMemBeforeGC;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label lblGCAllocatedCur;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Button btnGarbageCollect;
        private System.Windows.Forms.Label lblHandleCountCur;
        private System.Windows.Forms.Label lblPagedMemorySizeCur;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label lblPagedSystemMemorySizeCur;
        private System.Windows.Forms.Label lblNonpagedSystemMemorySizeCur;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label lblPrivateMemorySizeCur;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label lblPeakPagedMemorySize;
        private System.Windows.Forms.Label lblVirtualMemorySizeCur;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label lblPeakVirtualMemorySize;
        private System.Windows.Forms.Label lblPeakWorkingSet;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label lblWorkingSetCur;
        private System.Windows.Forms.Label lblPrivilegedProcessorTime;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label lblUserProcessorTime;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label lblTotalProcessorTime;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.PictureBox picCpuGraph;
        private System.Windows.Forms.PictureBox picHandleGraph;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.PictureBox picMemoryGraph;
        private System.Windows.Forms.Button btnResetAll;
        private System.Windows.Forms.Button btnLockMinMaxMemoryGraph;
        private System.Windows.Forms.Button btnLockMinMaxCpuGraph;
        private System.Windows.Forms.Button btnLockMinMaxHandleGraph;
        private System.Windows.Forms.GroupBox grpNetwork;
        private System.Windows.Forms.Label lblUserHandleCountCur;
        private System.Windows.Forms.Label lblGDIHandleCountCur;
        private System.Windows.Forms.GroupBox grpGC;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label lblPeakGDIHandleCount;
        private System.Windows.Forms.Label lblPeakUserHandleCount;
        private System.Windows.Forms.CheckBox chkCpuGraphShowZero;
        private System.Windows.Forms.CheckBox chkHandleGraphShowZero;
        private System.Windows.Forms.CheckBox chkMemoryGraphShowZero;
        private System.Windows.Forms.Button btnSetMarkers;
        private System.Windows.Forms.ComboBox cboDisplayTime;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label lblRunningTime;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.CheckBox chkGCGraphShowZero;
        private System.Windows.Forms.Button btnLockMinMaxGCGraph;
        private System.Windows.Forms.Label lblGCGraph;
        private System.Windows.Forms.PictureBox picGCGraph;
        private System.Windows.Forms.Label lblTickInterval;
        private System.Windows.Forms.GroupBox grpLogging;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.ComboBox cboAutoLogInterval;
        private System.Windows.Forms.Button btnLogNow;
        private CheckBox chkLogHandles;
        private CheckBox chkLogMemory;
        private Label lblProcessStopped;
        private CheckBox chkMemoryGraphLockScale;
        private CheckBox chkHandleGraphLockScale;
        private CheckBox chkMemoryGraphLockScaleMax;
        private NumericUpDown numMemoryGraphMax;
        private NumericUpDown numMemoryGraphMin;
        private Label label32;
        private Label label19;
        private CheckBox chkMemoryGraphMarkAllMax;

        /// <summary>
        /// Win32 call returning the count of GDI or USER objects for a process handle; flag 0 is
        /// current GDI, 1 current USER, 2 peak GDI and 4 peak USER.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("User32")]              // GetGuiResources() is in USER32.DLL
        private static extern int GetGuiResources(IntPtr hProcess, int uiFlags);

        public frmPerformance() {
            InitializeComponent();
        }

        private void frmPerformance_Load(object sender, EventArgs e) {
            // Created first so FormClosing can always save the window rectangle, even when Load
            // returns early.
            m_cfg = new clsConfiguration(clsCore.RunningAppName);

            // If we're not watching an external process, we watch ourselves.
            
            if (m_WatchedProcessID == 0) {
                m_WatchedProcess = Process.GetCurrentProcess();
                m_WatchedProcessID = m_WatchedProcess.Id;
            }
            else {
                // Get the process with the ID given by the caller.

                try {
                    m_WatchedProcess = Process.GetProcessById(m_WatchedProcessID);
                }
                catch {
                    MessageBox.Show("Can't get process with ID " + m_WatchedProcessID.ToString());
                    this.Close();
                    return;
                }

                // Test if we can get a handle for the watched process.
                // Process.GetProcessByID() does not throw an exception if the process does not exist.
                // We test for the handle, which throws an exception when the process does not exist.

                try {
                    IntPtr h = m_WatchedProcess.Handle;
                }
                catch {
                    MessageBox.Show("Can't get the handle of process with ID " + m_WatchedProcessID.ToString());
                    this.Close();
                    return;
                }
            }

            // If the external process is not us, then hide the C# GC graph

            if (m_WatchedProcessID != Process.GetCurrentProcess().Id) {
                picGCGraph.Visible = false;
                lblGCGraph.Visible = false;
                chkGCGraphShowZero.Visible = false;
                btnLockMinMaxGCGraph.Visible = false;
                grpGC.Visible = false;
            }

            // Get the last statistics window position from the config file (and move the window there).
            // Do not set a window size - set the rectangle's width and height to 0.
            
            Rectangle rc = m_cfg.GetRectangle(CLASS_NAME, "frmRect", Bounds);
            // Zero width and height so MoveFormToPosition restores only the saved position and
            // keeps the designer size.
            rc.Width = 0;
            rc.Height = 0;
            clsMaW.MoveFormToPosition(this, clsMaW.enmPositions.posUnchanged, clsMaW.enmPositions.posUnchanged, rc, 150, 150);

            // Index 0 is "off"; its handler fails to parse that text and leaves auto-logging
            // disabled.
            cboAutoLogInterval.SelectedIndex = 0;

            m_processors = Environment.ProcessorCount;

            // Title shows the resolved process, which in the self-watching case is this
            // application.
            this.Text = m_WatchedProcess.ProcessName + " - PID " + m_WatchedProcess.Id.ToString();

            // create our counters not knowing the process instance
            cpuCounterTotal = new PerformanceCounter();
            // The "_Total" instance already averages across all processors, so its value is shown
            // without dividing by m_processors.
            cpuCounterTotal.CategoryName = "Processor";
            cpuCounterTotal.CounterName = "% Processor Time";
            cpuCounterTotal.InstanceName = "_Total";

            // create our counters for the process performance counter instance; they should appear in the list.
            string instanceName = GetProcessInstanceName(m_WatchedProcess);
            // Working Set arrives in bytes and is shown in MB by timer_Tick; all six counters
            // share the instance name found just above.
            ramCounter = new PerformanceCounter("Process", "Working Set", instanceName);
            cpuCounterProcessor = new PerformanceCounter("Process", "% Processor Time", instanceName);
            cpuCounterUser = new PerformanceCounter("Process", "% User Time", instanceName);
            cpuCounterKernel = new PerformanceCounter("Process", "% Privileged Time", instanceName);
            IOBytesPerSec = new PerformanceCounter("Process", "IO Data Bytes/sec", instanceName);
            IOOpsPerSec = new PerformanceCounter("Process", "IO Data Operations/sec", instanceName);


            // Subscribed before the next line, because selecting a display time runs InitGraphs,
            // which enables the timer.
            m_BackgroundTimer.Elapsed += new ElapsedEventHandler(m_BackgroundTimer_Elapsed);
            // Index 3 is "10" minutes; setting it raises SelectedIndexChanged, which builds the
            // graphs and takes the first sample, so it must come after every counter above exists.
            cboDisplayTime.SelectedIndex = 3;
        }

        /// <summary>
        /// Several processes with the same executable name appear as "name", "name#1", "name#2" and
        /// so on; this reads each candidate's "ID Process" counter and returns the one whose raw
        /// value equals the PID. A candidate that disappears during the scan throws
        /// InvalidOperationException and is skipped. If none match, the bare process name is
        /// returned.
        /// </summary>
        private static string GetProcessInstanceName(Process process) {
            PerformanceCounterCategory cat = new PerformanceCounterCategory("Process");
            foreach (string instance in cat.GetInstanceNames()) {
                if (instance != process.ProcessName && !instance.StartsWith(process.ProcessName + "#"))
                    continue;
                try {
                    // Opened read-only and disposed right away; only RawValue is needed, so no
                    // second sample is taken.
                    using (PerformanceCounter idCounter = new PerformanceCounter("Process", "ID Process", instance, true)) {
                        if ((int)idCounter.RawValue == process.Id)
                            return instance;
                    }
                }
                catch (InvalidOperationException) { }
            }
            return process.ProcessName;
        }

        private void frmPerformance_FormClosing(object sender, FormClosingEventArgs e) {
            // The timer is stopped before the counters are disposed so that a later tick does not
            // read disposed counters.
            m_BackgroundTimer.Stop();
            m_BackgroundTimer.Dispose();
            // Null entries are skipped because pfcNetwork exists only after an adapter is picked,
            // and the process counters are missing if Load returned early.
            foreach (PerformanceCounter pc in new PerformanceCounter[] { ramCounter, cpuCounterProcessor, cpuCounterUser, cpuCounterKernel, IOBytesPerSec, IOOpsPerSec, cpuCounterTotal, pfcNetwork }) {
                if (pc != null)
                    pc.Dispose();
            }

            // Save the forms window state.

            m_cfg.Set(CLASS_NAME, "frmRect", this.WindowState == FormWindowState.Normal ? Bounds : RestoreBounds);

        }

        #region Paint handlers

        /// <summary>
        /// The graphs exist only after InitGraphs has run from Load; each paint handler just hands
        /// the Graphics and client area to its graph.
        /// </summary>
        private void picMemoryGraph_Paint(object sender, PaintEventArgs e) {
            m_MemoryGraph.Paint(e.Graphics, picMemoryGraph.ClientRectangle);
        }

        private void picHandleGraph_Paint(object sender, PaintEventArgs e){
            m_HandleGraph.Paint(e.Graphics, picHandleGraph.ClientRectangle);
        }

        private void picCpuGraph_Paint(object sender, PaintEventArgs e){
            m_CpuGraph.Paint(e.Graphics, picCpuGraph.ClientRectangle);
        }

        private void picGCGraph_Paint(object sender, PaintEventArgs e) {
            m_GCGraph.Paint(e.Graphics, picGCGraph.ClientRectangle);
        }

        #endregion

        #region Button click handlers

        private void btnResetAll_Click(object sender, EventArgs e) {
            // Restarting the stopwatch zeroes the running-time label; clearing m_LastAutolog makes
            // the next auto-log happen one full interval after the reset.
            m_sw.Reset();
            m_sw.Start();
            m_LastAutolog = 0;
            m_MemoryGraph.ResetGraph();
            picMemoryGraph.Invalidate();
            m_HandleGraph.ResetGraph();
            picHandleGraph.Invalidate();
            m_CpuGraph.ResetGraph();
            picCpuGraph.Invalidate();
            m_GCGraph.ResetGraph();
            picGCGraph.Invalidate();
        }

        /// <summary>
        /// Each graph records a marker at its current position, and each picture box is repainted
        /// to show it.
        /// </summary>
        private void btnSetMarkers_Click(object sender, EventArgs e) {
            m_MemoryGraph.SetMarker();
            m_HandleGraph.SetMarker();
            m_CpuGraph.SetMarker();
            m_GCGraph.SetMarker();
            picMemoryGraph.Invalidate();
            picHandleGraph.Invalidate();
            picCpuGraph.Invalidate();
            picGCGraph.Invalidate();
        }

        private void btnLockMinMaxMemoryGraph_Click(object sender, EventArgs e) {
            // The marker is set right after locking so the lock point is visible on the graph.
            m_MemoryGraph.LockMinMax();
            m_MemoryGraph.SetMarker();
            picMemoryGraph.Invalidate();
        }



        private void chkMemoryGraphLockScale_CheckedChanged(object sender, EventArgs e) {
            m_MemoryGraph.LockScale = chkMemoryGraphLockScale.Checked;
            picMemoryGraph.Invalidate();
        }

        private void chkMemoryGraphMarkAllMax_CheckedChanged(object sender, EventArgs e) {
            m_MemoryGraph.MarkAllMax = chkMemoryGraphMarkAllMax.Checked;
            picMemoryGraph.Invalidate();
        }

        private void chkMemoryGraphLockScaleMax_CheckedChanged(object sender, EventArgs e) {
            m_MemoryGraph.LockScaleMax = chkMemoryGraphLockScaleMax.Checked;
            picMemoryGraph.Invalidate();
            // While the lock is on, the spinners let the user edit the scale bounds; their ranges
            // are centred on the current scale.
            if (chkMemoryGraphLockScaleMax.Checked) {
                numMemoryGraphMax.Enabled = true;
                numMemoryGraphMin.Enabled = true;

                float min = m_MemoryGraph.ScaleMin;
                float max = m_MemoryGraph.ScaleMax;

                // Example: ScaleMax 450.7 gives Minimum 150, Maximum 750 and Value 450; ScaleMax
                // 120 gives Minimum 0 because the range is floored at zero. Minimum and Maximum
                // are set before Value so the new value fits the range.
                numMemoryGraphMax.Minimum = (int) (max > 300.0f ? max - 300.0f : 0);
                numMemoryGraphMax.Maximum = (int) (max + 300);
                // Setting Value raises numMemoryGraphMax_ValueChanged, which writes the
                // whole-number value back into ScaleMax.
                numMemoryGraphMax.Value = (int)(max);
                numMemoryGraphMin.Minimum = (int)(min > 300.0f ? min - 300.0f : 0);
                numMemoryGraphMin.Maximum = (int)(min + 300);
                numMemoryGraphMin.Value = (int)(min);
            }
            else {
                numMemoryGraphMax.Enabled = false;
                numMemoryGraphMin.Enabled = false;
            }
        }

        private void numMemoryGraphMin_ValueChanged(object sender, EventArgs e) {
            // A minimum above the maximum is pulled back to the maximum; that assignment raises
            // this handler again, and the second pass takes the else branch and applies the value.
            if (numMemoryGraphMin.Value > numMemoryGraphMax.Value)  {
                numMemoryGraphMin.Value = numMemoryGraphMax.Value;
            }
            else {
                m_MemoryGraph.ScaleMin = (float)numMemoryGraphMin.Value;
                picMemoryGraph.Invalidate();
            }
        }

        private void numMemoryGraphMax_ValueChanged(object sender, EventArgs e) {
            // Mirror of the minimum handler: a maximum below the minimum is raised to it, and the
            // re-entered handler applies it.
            if (numMemoryGraphMax.Value < numMemoryGraphMin.Value) {
                numMemoryGraphMax.Value = numMemoryGraphMin.Value;
            }
            else {
                m_MemoryGraph.ScaleMax = (float)numMemoryGraphMax.Value;
                picMemoryGraph.Invalidate();
            }
        }

        private void btnLockMinMaxGCGraph_Click(object sender, EventArgs e) {
            m_GCGraph.LockMinMax();
            m_GCGraph.SetMarker();
            picGCGraph.Invalidate();
        }

        private void btnLockMinMaxHandleGraph_Click(object sender, EventArgs e) {
            m_HandleGraph.LockMinMax();
            m_HandleGraph.SetMarker();
            picHandleGraph.Invalidate();
        }

        private void btnLockMinMaxCpuGraph_Click(object sender, EventArgs e) {
            m_CpuGraph.LockMinMax();
            m_CpuGraph.SetMarker();
            picCpuGraph.Invalidate();
        }

        private void chkMemoryGraphShowZero_CheckedChanged(object sender, EventArgs e) {
            m_MemoryGraph.AlwaysShowZero = chkMemoryGraphShowZero.Checked;
            picMemoryGraph.Invalidate();
        }

        private void chkHandleGraphShowZero_CheckedChanged(object sender, EventArgs e) {
            m_HandleGraph.AlwaysShowZero = chkHandleGraphShowZero.Checked;
            picHandleGraph.Invalidate();
        }

        private void chkHandleGraphLockScale_CheckedChanged(object sender, EventArgs e) {
            m_HandleGraph.LockScale = chkHandleGraphLockScale.Checked;
            picHandleGraph.Invalidate();
        }

        private void chkCpuGraphShowZero_CheckedChanged(object sender, EventArgs e) {
            m_CpuGraph.AlwaysShowZero = chkCpuGraphShowZero.Checked;
            picCpuGraph.Invalidate();
        }

        private void chkGCGraphShowZero_CheckedChanged(object sender, EventArgs e) {
            m_GCGraph.AlwaysShowZero = chkGCGraphShowZero.Checked;
            picGCGraph.Invalidate();
        }

        private void cboDisplayTime_SelectedIndexChanged(object sender, EventArgs e) {
            // The items are minutes (1 to 60); InitGraphs expects seconds. Example: "10" gives 600
            // seconds.
            int displayTimeMin = 360;

            int.TryParse(this.cboDisplayTime.Text, out displayTimeMin);
            InitGraphs(displayTimeMin * 60);
        }

        private void btnGarbageCollect_Click(object sender, EventArgs e) {
            long mem1, mem2;

            // The first reading is taken without forcing a collection; GetTotalMemory(true) below
            // waits for collection and finalizers before reading, so the difference approximates
            // what was reclaimed. Example: 52.43 MB before and 31.10 MB after show 21.33 MB freed.
            mem1 = GC.GetTotalMemory(false);
            GC.Collect();
            mem2 = GC.GetTotalMemory(true);

            lblMemBeforeGC.Text  = (mem1 / MegaByte).ToString("0.00") + " MB";
            lblMemAfterGC.Text = (mem2 / MegaByte).ToString("0.00") + " MB";
            lblMemFreed.Text = ((mem1 - mem2) / MegaByte).ToString("0.00") + " MB";
        }

        private void cboNetworkInterfaces_SelectedIndexChanged(object sender, EventArgs e) {
            PerformanceCounter pfc_bw;
            PerformanceCounter pfc_nw;

            // Current Bandwidth is read once with NextValue and the counter is disposed at once;
            // the value is kept in bandwidth for the utilization figure in timer_Tick.
            pfc_bw = new PerformanceCounter();
            pfc_bw.CategoryName = "Network Interface";
            pfc_bw.CounterName = "Current Bandwidth";
            pfc_bw.InstanceName = cboNetworkInterfaces.SelectedItem.ToString();

            bandwidth = pfc_bw.NextValue();
            pfc_bw.Dispose();

            pfc_nw = new PerformanceCounter();
            pfc_nw.CategoryName = "Network Interface";
            pfc_nw.CounterName = "Bytes Total/sec";
            pfc_nw.InstanceName = cboNetworkInterfaces.SelectedItem.ToString();

            // The previous adapter counter is disposed before being replaced so each selection
            // leaves only one open counter.
            if (pfcNetwork != null)
                pfcNetwork.Dispose();
            pfcNetwork = pfc_nw;

            // The adapter name is written to the configuration only when it differs from the last
            // one stored.
            if (cboNetworkInterfaces.Text != NetworkAdapter) {
                m_cfg.Set(CLASS_NAME, "NetworkAdapter", cboNetworkInterfaces.Text);
                NetworkAdapter = cboNetworkInterfaces.Text;
            }


        }

        private void btnListCounters_Click(object sender, EventArgs e) {
            ListCounters();
        }

        void m_BackgroundTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Elapsed runs off the UI thread, so the tick is queued with BeginInvoke; timer_Tick
            // updates controls and must run on the UI thread.
            if (this.InvokeRequired)
                this.BeginInvoke(new BackgroundTimerElapsedDelegate(this.timer_Tick));
            else
                this.timer_Tick();
        }

        #endregion

        /// <summary>
        /// Milliseconds between automatic LogData calls; zero means off.
        /// </summary>
        int m_AutologInterval;
        /// <summary>
        /// Stopwatch milliseconds at the last automatic log; compared against m_sw in timer_Tick.
        /// </summary>
        long m_LastAutolog;
        private void cboAutoLogInterval_SelectedIndexChanged(object sender, EventArgs e) {
            int interval;

            // Example: "5" gives 5000 ms; "off" fails to parse and sets 0, which turns
            // auto-logging off.
            if (int.TryParse(cboAutoLogInterval.Text, out interval))
                m_AutologInterval = interval * 1000;
            else
                m_AutologInterval = 0;
        }

        private void btnLogNow_Click(object sender, EventArgs e) {
            LogData();
        }

        private delegate void BackgroundTimerElapsedDelegate();
        
        /// <summary>
        /// One sampling pass. It re-reads the process, updates every label, feeds one value each to
        /// the memory, handle, GC and CPU graphs, and finally checks the auto-log schedule. pos
        /// records the last step reached so a logged exception shows roughly where it happened.
        /// </summary>
        private void timer_Tick() {
            double dVal;
            
            TimeSpan tmpTimeSpan;
            int pos = 0;

            // Integer division cuts to whole seconds. Example: 12,345 ms gives 12, shown as
            // 00:00:12.
            m_RunningTime = TimeSpan.FromSeconds(m_sw.ElapsedMilliseconds / 1000);
            lblRunningTime.Text = m_RunningTime.ToString();

            // Get the process by its ID. This is because the m_WatchedProcess object gets "obsolete" if the 
            // watched process is replaced. In such a case, we will continue to get the ID of a terminated 
            // process. The malfunction can be observed when the InterfaceMgr restarts the GisApp.
            
            Process proc;

            try {
                proc = Process.GetProcessById(m_WatchedProcessID);
            }

            catch {
                // When the process is gone the labels and graphs keep their last values and only
                // the warning is shown.
                lblProcessStopped.Visible = true;
                return;
            }

            try {
                // The pos values are breadcrumbs for the exception log only; they have no other
                // effect.
                pos = 100;
                dVal = proc.NonpagedSystemMemorySize64 / MegaByte;
                lblNonpagedSystemMemorySizeCur.Text = dVal.ToString("0.00") + " MB";

                pos = 101;
                dVal = proc.PagedSystemMemorySize64 / MegaByte;
                lblPagedSystemMemorySizeCur.Text = dVal.ToString("0.00") + " MB";
                
                dVal = proc.PagedMemorySize64 / MegaByte;
                lblPagedMemorySizeCur.Text = dVal.ToString("0.00") + " MB";

                dVal = proc.PeakPagedMemorySize64 / MegaByte;
                lblPeakPagedMemorySize.Text = dVal.ToString("0.00") + " MB";

                dVal = proc.PrivateMemorySize64 / MegaByte;
                lblPrivateMemorySizeCur.Text = dVal.ToString("0.00") + " MB";

                // The memory graph plots private memory in MB, the value just shown in
                // lblPrivateMemorySizeCur.
                m_MemoryGraph.NextValue = dVal;
                picMemoryGraph.Invalidate();

                dVal = proc.VirtualMemorySize64 / MegaByte;
                lblVirtualMemorySizeCur.Text = dVal.ToString("0.00") + " MB";

                dVal = proc.PeakVirtualMemorySize64 / MegaByte;
                lblPeakVirtualMemorySize.Text = dVal.ToString("0.00") + " MB";

                dVal = proc.WorkingSet64 / MegaByte;
                lblWorkingSetCur.Text = dVal.ToString("0.00") + " MB";

                dVal = proc.PeakWorkingSet64 / MegaByte;
                lblPeakWorkingSet.Text = dVal.ToString("0.00") + " MB";

                // The handle count is both shown and fed to the handle graph.
                dVal = proc.HandleCount;
                lblHandleCountCur.Text = dVal.ToString();

                m_HandleGraph.NextValue = dVal;
                picHandleGraph.Invalidate();

                pos = 150;
                // Flags 0, 1, 2 and 4 select current GDI, current USER, peak GDI and peak USER
                // objects.
                dVal = GetGuiResources(m_WatchedProcess.Handle, 0);
                lblGDIHandleCountCur.Text = dVal.ToString();

                pos = 151;
                dVal = GetGuiResources(m_WatchedProcess.Handle, 1);
                lblUserHandleCountCur.Text = dVal.ToString();

                dVal = GetGuiResources(m_WatchedProcess.Handle, 2);
                lblPeakGDIHandleCount.Text = dVal.ToString();

                dVal = GetGuiResources(m_WatchedProcess.Handle, 4);
                lblPeakUserHandleCount.Text = dVal.ToString();

                tmpTimeSpan = proc.PrivilegedProcessorTime;
                lblPrivilegedProcessorTime.Text = tmpTimeSpan.ToString();

                tmpTimeSpan = proc.TotalProcessorTime;
                lblTotalProcessorTime.Text = tmpTimeSpan.ToString();

                tmpTimeSpan = proc.UserProcessorTime;
                lblUserProcessorTime.Text = tmpTimeSpan.ToString();

                // This figure is always this application's managed heap, whichever process is
                // watched; Load hides its controls when another process is watched.
                dVal = GC.GetTotalMemory(false) / MegaByte; ;
                lblGCAllocatedCur.Text = dVal.ToString("0.00") + " MB";

                m_GCGraph.NextValue = dVal;
                picGCGraph.Invalidate();

                pos = 200;
                // Rate counters return 0 on their first NextValue, because they need two samples,
                // so the first tick after Load shows 0 % here and for the process counters.
                lblCPUCounterTotal.Text = cpuCounterTotal.NextValue().ToString("##0.0")+ " %";

                float fVal = cpuCounterProcessor.NextValue();
                // The process counter adds up load across all cores. Example: 150 on 4 processors
                // is shown and graphed as 37.5 %.
                lblCPUCounter.Text = (fVal / m_processors).ToString("##0.0") + " %";
                m_CpuGraph.NextValue = fVal / m_processors;
                picCpuGraph.Invalidate();

                fVal = cpuCounterUser.NextValue();
                lblCPUCounterUser.Text = (fVal / m_processors).ToString("##0.0") + " %";

                fVal = cpuCounterKernel.NextValue();
                lblCPUCounterKernel.Text = (fVal / m_processors).ToString("##0.0") + " %";

                fVal = IOBytesPerSec.NextValue();
                // Divided by 1024, so the "kb" figure is in units of 1024 bytes.
                lblIOBytesPerSec.Text = (fVal / KiloByte).ToString("0.00")+ " kb";

                fVal = IOOpsPerSec.NextValue();
                lblIOOpsPerSec.Text = fVal.ToString("0");

                fVal = ramCounter.NextValue();
                lblProcessRAM.Text = (fVal / MegaByte).ToString("0.00") + " MB";

                if (pfcNetwork != null) {
                    float byteTotal = pfcNetwork.NextValue();
                    lblBytesTotalSec.Text = (byteTotal / (float)MegaByte).ToString("0.00");
                    // Bytes per second times 8 gives bits per second, compared against the
                    // adapter's bandwidth in bits per second. Example: 1,250,000 B/s on a
                    // 100,000,000 bit/s adapter gives 10 %.
                    double utilization = 8.0f * byteTotal / bandwidth * 100;
                    lblUtilization.Text = utilization.ToString("##0.00")+ "%";
                }

                if (m_AutologInterval > 0) {
                    // Example: with 5000 ms and a last log at 0, the first auto-log happens on the
                    // first tick after 5 seconds, and the next one at least 5 seconds after that.
                    if (m_sw.ElapsedMilliseconds > m_LastAutolog + m_AutologInterval) {
                        LogData();
                        m_LastAutolog = m_sw.ElapsedMilliseconds;
                    }
                }
            }
            catch (Exception ex) {
                // Any failure ends this tick early; the next tick tries again from the start.
                clsLogging.WriteException(clsCore.enmClassTypes.System, "frmPerformance", "timer_Tick", "pos=" + pos.ToString(), ex);
            }
        }

        private void ListCounters() {
            // list performance threads for the given process:
            foreach (ProcessThread thread in m_WatchedProcess.Threads) {
            }

            // list performance counters:

            PerformanceCounterCategory[] cats;

            // Each category name is written to the log and added to cboCategories; the list is
            // cleared first so repeated clicks do not add the names twice.
            cats = PerformanceCounterCategory.GetCategories();
            cboCategories.Items.Clear();
            foreach (PerformanceCounterCategory cat in cats) {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.System, CLASS_NAME, "ListCounters", cat.CategoryName);
                cboCategories.Items.Add(cat.CategoryName);

                string[] instanceNames = cat.GetInstanceNames();

                // categories without instances have no dependency on a "counter instance"
                if (instanceNames.Length == 0) {
                    PerformanceCounter[] counters = cat.GetCounters();
                    foreach (PerformanceCounter counter in counters) {
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.System, CLASS_NAME, "ListCounters", "----- " + counter.CounterName);
                    }
                }
                else {
                    // categories with instances depend from an instance name
                    // we list the counters for the first instance
                    foreach (string instanceName in instanceNames) {
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.System, CLASS_NAME, "ListCounters", "+++++ Instance name: " + instanceName);
                    }
                    
                    PerformanceCounter[] counters = cat.GetCounters(instanceNames[0]);
                    foreach (PerformanceCounter counter in counters) {
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.System, CLASS_NAME, "ListCounters", "----- " + counter.CounterName);
                    }
                }
            }
        }

        void InitGraphs(int displayTime) {
            // The graph keeps one sample per pixel column at most. Example: 600 seconds in a
            // 606-pixel area gives 600 samples; 3600 seconds gives 606 samples.
            int width = displayTime < picMemoryGraph.ClientSize.Width ? displayTime : picMemoryGraph.ClientSize.Width;

            m_MemoryGraph = new clsRollingGraph(width);
            m_MemoryGraph.ValueUnit = "MB";
            m_MemoryGraph.FontColor = Color.Black;
            m_MemoryGraph.GridColor = Color.Red;
            m_MemoryGraph.GridYSpacing = 20;
            m_MemoryGraph.GraphName = "mem";

            m_HandleGraph = new clsRollingGraph(width);
            m_HandleGraph.ValueUnit = "";
            m_HandleGraph.FontColor = Color.Black;
            m_HandleGraph.GridColor = Color.Red;
            m_HandleGraph.GridYSpacing = 20;

            m_CpuGraph = new clsRollingGraph(width);
            m_CpuGraph.ValueUnit = "%";
            m_CpuGraph.FontColor = Color.Black;
            m_CpuGraph.GridColor = Color.Red;
            m_CpuGraph.GridYSpacing = 20;

            m_GCGraph = new clsRollingGraph(width);
            m_GCGraph.ValueUnit = "MB";
            m_GCGraph.FontColor = Color.Black;
            m_GCGraph.GridColor = Color.Red;
            m_GCGraph.GridYSpacing = 20;

            // New graphs start with their own defaults, so the current checkbox states are copied
            // in again.
            m_MemoryGraph.AlwaysShowZero = chkMemoryGraphShowZero.Checked;
            m_HandleGraph.AlwaysShowZero = chkHandleGraphShowZero.Checked;
            m_CpuGraph.AlwaysShowZero = chkCpuGraphShowZero.Checked;
            m_GCGraph.AlwaysShowZero = chkGCGraphShowZero.Checked;

            picMemoryGraph.Invalidate();
            picHandleGraph.Invalidate();
            picCpuGraph.Invalidate();
            picGCGraph.Invalidate();

            // The stopwatch and auto-log baseline restart together with the new graphs, so running
            // time counts from the last display-time change.
            m_sw.Reset();
            m_sw.Start();
            m_LastAutolog = 0;

            // One sample per second while the time span fits the width; otherwise the ticks are
            // spread so that width samples cover displayTime. Example: 3600 s over 600 samples
            // gives 1000 * 3600 / 600 = 6000 ms.
            if (displayTime <= width) {
                m_BackgroundTimer.Interval = 1000;
            }
            else {
                m_BackgroundTimer.Interval = 1000 * displayTime / width;
            }

            lblTickInterval.Text = m_BackgroundTimer.Interval.ToString();

            // An immediate sample fills the labels without waiting a full interval; enabling the
            // timer afterwards starts periodic sampling.
            timer_Tick();
            m_BackgroundTimer.Enabled = true;
        }

        void LogData() {
            double memoryMB, GCMB;
            int handles,  gdiHandles, userHandles;

            Process proc;

            try {
                // The process is looked up again by ID, as in timer_Tick; if it is gone nothing is
                // logged.
                proc = Process.GetProcessById(m_WatchedProcessID);
            }
            catch {
                return;
            }

            // Each block runs only when its checkbox is ticked, and both start ticked. The GC
            // figure comes from this application.
            if (chkLogMemory.Checked) {
                memoryMB = proc.PrivateMemorySize64 / MegaByte;
                GCMB = GC.GetTotalMemory(false) / MegaByte;
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Performance, clsCore.enmClassTypes.System, CLASS_NAME, "LogData", "Private memory: " + memoryMB.ToString("0.00") + "MB, GC allocated: " + GCMB.ToString("0.00") + "MB");
            }

            if (chkLogHandles.Checked) {
                handles = proc.HandleCount;
                // Same flags as in timer_Tick: 0 for current GDI objects, 1 for current USER
                // objects.
                gdiHandles = GetGuiResources(m_WatchedProcess.Handle, 0);
                userHandles = GetGuiResources(m_WatchedProcess.Handle, 1);
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Performance, clsCore.enmClassTypes.System, CLASS_NAME, "LogData", "Handles: " + handles.ToString() + ", GDI handles: " + gdiHandles.ToString() + ", User handles: " + userHandles.ToString());
            }
        }

        #region  ==== Designer code: ==========================================================================================

        /// <summary>
        /// Disposes designer-held components, then the form itself.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The four tab pages are added in the order tabPage3, tabPage4, tabPage1,
        /// tabPage2, which matches their captions 1 to 4. The "Show zero" and logging checkboxes
        /// start checked, and the display-time list holds minutes.
        /// </summary>
        private void InitializeComponent() {
            this.lblCPUCounter = new System.Windows.Forms.Label();
            this.lblCPUCounterTotal = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblProcessRAM = new System.Windows.Forms.Label();
            this.btnListCounters = new System.Windows.Forms.Button();
            this.cboCategories = new System.Windows.Forms.ComboBox();
            this.cboNetworkInterfaces = new System.Windows.Forms.ComboBox();
            this.lblUtilization = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lblBytesTotalSec = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lblTestValue = new System.Windows.Forms.Label();
            this.lblCPUCounterUser = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.lblIOBytesPerSec = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.lblIOOpsPerSec = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.lblCPUCounterKernel = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.label32 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.numMemoryGraphMax = new System.Windows.Forms.NumericUpDown();
            this.numMemoryGraphMin = new System.Windows.Forms.NumericUpDown();
            this.chkMemoryGraphLockScaleMax = new System.Windows.Forms.CheckBox();
            this.chkHandleGraphLockScale = new System.Windows.Forms.CheckBox();
            this.chkMemoryGraphLockScale = new System.Windows.Forms.CheckBox();
            this.lblProcessStopped = new System.Windows.Forms.Label();
            this.lblTickInterval = new System.Windows.Forms.Label();
            this.lblRunningTime = new System.Windows.Forms.Label();
            this.cboDisplayTime = new System.Windows.Forms.ComboBox();
            this.label15 = new System.Windows.Forms.Label();
            this.btnSetMarkers = new System.Windows.Forms.Button();
            this.chkCpuGraphShowZero = new System.Windows.Forms.CheckBox();
            this.chkHandleGraphShowZero = new System.Windows.Forms.CheckBox();
            this.chkMemoryGraphShowZero = new System.Windows.Forms.CheckBox();
            this.btnLockMinMaxCpuGraph = new System.Windows.Forms.Button();
            this.btnLockMinMaxHandleGraph = new System.Windows.Forms.Button();
            this.btnLockMinMaxMemoryGraph = new System.Windows.Forms.Button();
            this.btnResetAll = new System.Windows.Forms.Button();
            this.label28 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.picCpuGraph = new System.Windows.Forms.PictureBox();
            this.picHandleGraph = new System.Windows.Forms.PictureBox();
            this.label22 = new System.Windows.Forms.Label();
            this.picMemoryGraph = new System.Windows.Forms.PictureBox();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.chkGCGraphShowZero = new System.Windows.Forms.CheckBox();
            this.btnLockMinMaxGCGraph = new System.Windows.Forms.Button();
            this.lblGCGraph = new System.Windows.Forms.Label();
            this.picGCGraph = new System.Windows.Forms.PictureBox();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.grpLogging = new System.Windows.Forms.GroupBox();
            this.chkLogHandles = new System.Windows.Forms.CheckBox();
            this.chkLogMemory = new System.Windows.Forms.CheckBox();
            this.label31 = new System.Windows.Forms.Label();
            this.cboAutoLogInterval = new System.Windows.Forms.ComboBox();
            this.btnLogNow = new System.Windows.Forms.Button();
            this.lblPeakUserHandleCount = new System.Windows.Forms.Label();
            this.lblPeakGDIHandleCount = new System.Windows.Forms.Label();
            this.grpGC = new System.Windows.Forms.GroupBox();
            this.btnGarbageCollect = new System.Windows.Forms.Button();
            this.label12 = new System.Windows.Forms.Label();
            this.lblMemBeforeGC = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.lblMemAfterGC = new System.Windows.Forms.Label();
            this.lblMemFreed = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.lblGCAllocatedCur = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.lblUserHandleCountCur = new System.Windows.Forms.Label();
            this.lblGDIHandleCountCur = new System.Windows.Forms.Label();
            this.lblUserProcessorTime = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.lblTotalProcessorTime = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.lblPrivilegedProcessorTime = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.lblPeakWorkingSet = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.lblWorkingSetCur = new System.Windows.Forms.Label();
            this.lblPeakVirtualMemorySize = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.lblVirtualMemorySizeCur = new System.Windows.Forms.Label();
            this.lblPeakPagedMemorySize = new System.Windows.Forms.Label();
            this.lblPrivateMemorySizeCur = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.lblHandleCountCur = new System.Windows.Forms.Label();
            this.lblPagedMemorySizeCur = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.lblPagedSystemMemorySizeCur = new System.Windows.Forms.Label();
            this.lblNonpagedSystemMemorySizeCur = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.grpNetwork = new System.Windows.Forms.GroupBox();
            this.chkMemoryGraphMarkAllMax = new System.Windows.Forms.CheckBox();
            this.tabControl1.SuspendLayout();
            this.tabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMemoryGraphMax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMemoryGraphMin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picCpuGraph)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picHandleGraph)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picMemoryGraph)).BeginInit();
            this.tabPage4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picGCGraph)).BeginInit();
            this.tabPage1.SuspendLayout();
            this.grpLogging.SuspendLayout();
            this.grpGC.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.grpNetwork.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblCPUCounter
            // 
            this.lblCPUCounter.AutoSize = true;
            this.lblCPUCounter.Location = new System.Drawing.Point(116, 42);
            this.lblCPUCounter.Name = "lblCPUCounter";
            this.lblCPUCounter.Size = new System.Drawing.Size(19, 13);
            this.lblCPUCounter.TabIndex = 0;
            this.lblCPUCounter.Text = "----";
            // 
            // lblCPUCounterTotal
            // 
            this.lblCPUCounterTotal.AutoSize = true;
            this.lblCPUCounterTotal.Location = new System.Drawing.Point(116, 18);
            this.lblCPUCounterTotal.Name = "lblCPUCounterTotal";
            this.lblCPUCounterTotal.Size = new System.Drawing.Size(19, 13);
            this.lblCPUCounterTotal.TabIndex = 1;
            this.lblCPUCounterTotal.Text = "----";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(75, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "total CPU load";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 42);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(92, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "process CPU load";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 186);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(71, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "process RAM";
            // 
            // lblProcessRAM
            // 
            this.lblProcessRAM.AutoSize = true;
            this.lblProcessRAM.Location = new System.Drawing.Point(116, 186);
            this.lblProcessRAM.Name = "lblProcessRAM";
            this.lblProcessRAM.Size = new System.Drawing.Size(19, 13);
            this.lblProcessRAM.TabIndex = 5;
            this.lblProcessRAM.Text = "----";
            // 
            // btnListCounters
            // 
            this.btnListCounters.Location = new System.Drawing.Point(8, 344);
            this.btnListCounters.Name = "btnListCounters";
            this.btnListCounters.Size = new System.Drawing.Size(120, 23);
            this.btnListCounters.TabIndex = 6;
            this.btnListCounters.Text = "List Counters";
            this.btnListCounters.UseVisualStyleBackColor = true;
            this.btnListCounters.Visible = false;
            this.btnListCounters.Click += new System.EventHandler(this.btnListCounters_Click);
            // 
            // cboCategories
            // 
            this.cboCategories.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCategories.FormattingEnabled = true;
            this.cboCategories.Location = new System.Drawing.Point(136, 344);
            this.cboCategories.Name = "cboCategories";
            this.cboCategories.Size = new System.Drawing.Size(184, 21);
            this.cboCategories.Sorted = true;
            this.cboCategories.TabIndex = 7;
            this.cboCategories.Visible = false;
            // 
            // cboNetworkInterfaces
            // 
            this.cboNetworkInterfaces.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboNetworkInterfaces.FormattingEnabled = true;
            this.cboNetworkInterfaces.Location = new System.Drawing.Point(8, 16);
            this.cboNetworkInterfaces.Name = "cboNetworkInterfaces";
            this.cboNetworkInterfaces.Size = new System.Drawing.Size(216, 21);
            this.cboNetworkInterfaces.Sorted = true;
            this.cboNetworkInterfaces.TabIndex = 8;
            this.cboNetworkInterfaces.SelectedIndexChanged += new System.EventHandler(this.cboNetworkInterfaces_SelectedIndexChanged);
            // 
            // lblUtilization
            // 
            this.lblUtilization.AutoSize = true;
            this.lblUtilization.Location = new System.Drawing.Point(128, 64);
            this.lblUtilization.Name = "lblUtilization";
            this.lblUtilization.Size = new System.Drawing.Size(25, 13);
            this.lblUtilization.TabIndex = 37;
            this.lblUtilization.Text = "------";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(8, 64);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(52, 13);
            this.label4.TabIndex = 36;
            this.label4.Text = "Utilization";
            // 
            // lblBytesTotalSec
            // 
            this.lblBytesTotalSec.AutoSize = true;
            this.lblBytesTotalSec.Location = new System.Drawing.Point(128, 48);
            this.lblBytesTotalSec.Name = "lblBytesTotalSec";
            this.lblBytesTotalSec.Size = new System.Drawing.Size(25, 13);
            this.lblBytesTotalSec.TabIndex = 35;
            this.lblBytesTotalSec.Text = "------";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(8, 48);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(45, 13);
            this.label5.TabIndex = 34;
            this.label5.Text = "MB/sec";
            // 
            // lblTestValue
            // 
            this.lblTestValue.AutoSize = true;
            this.lblTestValue.Location = new System.Drawing.Point(336, 352);
            this.lblTestValue.Name = "lblTestValue";
            this.lblTestValue.Size = new System.Drawing.Size(19, 13);
            this.lblTestValue.TabIndex = 38;
            this.lblTestValue.Text = "----";
            this.lblTestValue.Visible = false;
            // 
            // lblCPUCounterUser
            // 
            this.lblCPUCounterUser.AutoSize = true;
            this.lblCPUCounterUser.Location = new System.Drawing.Point(116, 66);
            this.lblCPUCounterUser.Name = "lblCPUCounterUser";
            this.lblCPUCounterUser.Size = new System.Drawing.Size(19, 13);
            this.lblCPUCounterUser.TabIndex = 40;
            this.lblCPUCounterUser.Text = "----";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(12, 66);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(92, 13);
            this.label7.TabIndex = 39;
            this.label7.Text = "process CPU user";
            // 
            // lblIOBytesPerSec
            // 
            this.lblIOBytesPerSec.AutoSize = true;
            this.lblIOBytesPerSec.Location = new System.Drawing.Point(116, 138);
            this.lblIOBytesPerSec.Name = "lblIOBytesPerSec";
            this.lblIOBytesPerSec.Size = new System.Drawing.Size(19, 13);
            this.lblIOBytesPerSec.TabIndex = 42;
            this.lblIOBytesPerSec.Text = "----";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(12, 138);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(78, 13);
            this.label8.TabIndex = 41;
            this.label8.Text = "process IO B/s";
            // 
            // lblIOOpsPerSec
            // 
            this.lblIOOpsPerSec.AutoSize = true;
            this.lblIOOpsPerSec.Location = new System.Drawing.Point(116, 162);
            this.lblIOOpsPerSec.Name = "lblIOOpsPerSec";
            this.lblIOOpsPerSec.Size = new System.Drawing.Size(19, 13);
            this.lblIOOpsPerSec.TabIndex = 44;
            this.lblIOOpsPerSec.Text = "----";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(12, 162);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(83, 13);
            this.label10.TabIndex = 43;
            this.label10.Text = "process IO op/s";
            // 
            // lblCPUCounterKernel
            // 
            this.lblCPUCounterKernel.AutoSize = true;
            this.lblCPUCounterKernel.Location = new System.Drawing.Point(116, 90);
            this.lblCPUCounterKernel.Name = "lblCPUCounterKernel";
            this.lblCPUCounterKernel.Size = new System.Drawing.Size(19, 13);
            this.lblCPUCounterKernel.TabIndex = 46;
            this.lblCPUCounterKernel.Text = "----";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(12, 90);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(101, 13);
            this.label9.TabIndex = 45;
            this.label9.Text = "process CPU kernel";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(621, 433);
            this.tabControl1.TabIndex = 47;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.chkMemoryGraphMarkAllMax);
            this.tabPage3.Controls.Add(this.label32);
            this.tabPage3.Controls.Add(this.label19);
            this.tabPage3.Controls.Add(this.numMemoryGraphMax);
            this.tabPage3.Controls.Add(this.numMemoryGraphMin);
            this.tabPage3.Controls.Add(this.chkMemoryGraphLockScaleMax);
            this.tabPage3.Controls.Add(this.chkHandleGraphLockScale);
            this.tabPage3.Controls.Add(this.chkMemoryGraphLockScale);
            this.tabPage3.Controls.Add(this.lblProcessStopped);
            this.tabPage3.Controls.Add(this.lblTickInterval);
            this.tabPage3.Controls.Add(this.lblRunningTime);
            this.tabPage3.Controls.Add(this.cboDisplayTime);
            this.tabPage3.Controls.Add(this.label15);
            this.tabPage3.Controls.Add(this.btnSetMarkers);
            this.tabPage3.Controls.Add(this.chkCpuGraphShowZero);
            this.tabPage3.Controls.Add(this.chkHandleGraphShowZero);
            this.tabPage3.Controls.Add(this.chkMemoryGraphShowZero);
            this.tabPage3.Controls.Add(this.btnLockMinMaxCpuGraph);
            this.tabPage3.Controls.Add(this.btnLockMinMaxHandleGraph);
            this.tabPage3.Controls.Add(this.btnLockMinMaxMemoryGraph);
            this.tabPage3.Controls.Add(this.btnResetAll);
            this.tabPage3.Controls.Add(this.label28);
            this.tabPage3.Controls.Add(this.label26);
            this.tabPage3.Controls.Add(this.picCpuGraph);
            this.tabPage3.Controls.Add(this.picHandleGraph);
            this.tabPage3.Controls.Add(this.label22);
            this.tabPage3.Controls.Add(this.picMemoryGraph);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(613, 407);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "1";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(208, 24);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(26, 13);
            this.label32.TabIndex = 105;
            this.label32.Text = "max";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(136, 24);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(23, 13);
            this.label19.TabIndex = 104;
            this.label19.Text = "min";
            // 
            // numMemoryGraphMax
            // 
            this.numMemoryGraphMax.Enabled = false;
            this.numMemoryGraphMax.Location = new System.Drawing.Point(240, 24);
            this.numMemoryGraphMax.Name = "numMemoryGraphMax";
            this.numMemoryGraphMax.Size = new System.Drawing.Size(48, 20);
            this.numMemoryGraphMax.TabIndex = 103;
            this.numMemoryGraphMax.ValueChanged += new System.EventHandler(this.numMemoryGraphMax_ValueChanged);
            // 
            // numMemoryGraphMin
            // 
            this.numMemoryGraphMin.Enabled = false;
            this.numMemoryGraphMin.Location = new System.Drawing.Point(160, 24);
            this.numMemoryGraphMin.Name = "numMemoryGraphMin";
            this.numMemoryGraphMin.Size = new System.Drawing.Size(48, 20);
            this.numMemoryGraphMin.TabIndex = 102;
            this.numMemoryGraphMin.ValueChanged += new System.EventHandler(this.numMemoryGraphMin_ValueChanged);
            // 
            // chkMemoryGraphLockScaleMax
            // 
            this.chkMemoryGraphLockScaleMax.AutoSize = true;
            this.chkMemoryGraphLockScaleMax.Location = new System.Drawing.Point(160, 4);
            this.chkMemoryGraphLockScaleMax.Name = "chkMemoryGraphLockScaleMax";
            this.chkMemoryGraphLockScaleMax.Size = new System.Drawing.Size(96, 17);
            this.chkMemoryGraphLockScaleMax.TabIndex = 101;
            this.chkMemoryGraphLockScaleMax.Text = "lock scale max";
            this.chkMemoryGraphLockScaleMax.UseVisualStyleBackColor = true;
            this.chkMemoryGraphLockScaleMax.CheckedChanged += new System.EventHandler(this.chkMemoryGraphLockScaleMax_CheckedChanged);
            // 
            // chkHandleGraphLockScale
            // 
            this.chkHandleGraphLockScale.AutoSize = true;
            this.chkHandleGraphLockScale.Location = new System.Drawing.Point(304, 164);
            this.chkHandleGraphLockScale.Name = "chkHandleGraphLockScale";
            this.chkHandleGraphLockScale.Size = new System.Drawing.Size(74, 17);
            this.chkHandleGraphLockScale.TabIndex = 100;
            this.chkHandleGraphLockScale.Text = "lock scale";
            this.chkHandleGraphLockScale.UseVisualStyleBackColor = true;
            this.chkHandleGraphLockScale.CheckedChanged += new System.EventHandler(this.chkHandleGraphLockScale_CheckedChanged);
            // 
            // chkMemoryGraphLockScale
            // 
            this.chkMemoryGraphLockScale.AutoSize = true;
            this.chkMemoryGraphLockScale.Location = new System.Drawing.Point(304, 4);
            this.chkMemoryGraphLockScale.Name = "chkMemoryGraphLockScale";
            this.chkMemoryGraphLockScale.Size = new System.Drawing.Size(74, 17);
            this.chkMemoryGraphLockScale.TabIndex = 99;
            this.chkMemoryGraphLockScale.Text = "lock scale";
            this.chkMemoryGraphLockScale.UseVisualStyleBackColor = true;
            this.chkMemoryGraphLockScale.CheckedChanged += new System.EventHandler(this.chkMemoryGraphLockScale_CheckedChanged);
            // 
            // lblProcessStopped
            // 
            this.lblProcessStopped.AutoSize = true;
            this.lblProcessStopped.BackColor = System.Drawing.Color.Red;
            this.lblProcessStopped.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblProcessStopped.Location = new System.Drawing.Point(240, 376);
            this.lblProcessStopped.Name = "lblProcessStopped";
            this.lblProcessStopped.Size = new System.Drawing.Size(149, 20);
            this.lblProcessStopped.TabIndex = 98;
            this.lblProcessStopped.Text = "process not running";
            this.lblProcessStopped.Visible = false;
            // 
            // lblTickInterval
            // 
            this.lblTickInterval.AutoSize = true;
            this.lblTickInterval.Location = new System.Drawing.Point(160, 392);
            this.lblTickInterval.Name = "lblTickInterval";
            this.lblTickInterval.Size = new System.Drawing.Size(19, 13);
            this.lblTickInterval.TabIndex = 96;
            this.lblTickInterval.Text = "----";
            // 
            // lblRunningTime
            // 
            this.lblRunningTime.AutoSize = true;
            this.lblRunningTime.Location = new System.Drawing.Point(160, 376);
            this.lblRunningTime.Name = "lblRunningTime";
            this.lblRunningTime.Size = new System.Drawing.Size(19, 13);
            this.lblRunningTime.TabIndex = 95;
            this.lblRunningTime.Text = "----";
            // 
            // cboDisplayTime
            // 
            this.cboDisplayTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDisplayTime.FormattingEnabled = true;
            this.cboDisplayTime.Items.AddRange(new object[] {
            "1",
            "3",
            "6",
            "10",
            "15",
            "30",
            "60"});
            this.cboDisplayTime.Location = new System.Drawing.Point(104, 376);
            this.cboDisplayTime.Name = "cboDisplayTime";
            this.cboDisplayTime.Size = new System.Drawing.Size(40, 21);
            this.cboDisplayTime.TabIndex = 94;
            this.cboDisplayTime.SelectedIndexChanged += new System.EventHandler(this.cboDisplayTime_SelectedIndexChanged);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(8, 380);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(91, 13);
            this.label15.TabIndex = 93;
            this.label15.Text = "Display time (min.)";
            // 
            // btnSetMarkers
            // 
            this.btnSetMarkers.Location = new System.Drawing.Point(440, 376);
            this.btnSetMarkers.Name = "btnSetMarkers";
            this.btnSetMarkers.Size = new System.Drawing.Size(75, 23);
            this.btnSetMarkers.TabIndex = 92;
            this.btnSetMarkers.Text = "Marker";
            this.btnSetMarkers.UseVisualStyleBackColor = true;
            this.btnSetMarkers.Click += new System.EventHandler(this.btnSetMarkers_Click);
            // 
            // chkCpuGraphShowZero
            // 
            this.chkCpuGraphShowZero.AutoSize = true;
            this.chkCpuGraphShowZero.Checked = true;
            this.chkCpuGraphShowZero.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkCpuGraphShowZero.Location = new System.Drawing.Point(416, 268);
            this.chkCpuGraphShowZero.Name = "chkCpuGraphShowZero";
            this.chkCpuGraphShowZero.Size = new System.Drawing.Size(76, 17);
            this.chkCpuGraphShowZero.TabIndex = 91;
            this.chkCpuGraphShowZero.Text = "Show zero";
            this.chkCpuGraphShowZero.UseVisualStyleBackColor = true;
            this.chkCpuGraphShowZero.CheckedChanged += new System.EventHandler(this.chkCpuGraphShowZero_CheckedChanged);
            // 
            // chkHandleGraphShowZero
            // 
            this.chkHandleGraphShowZero.AutoSize = true;
            this.chkHandleGraphShowZero.Checked = true;
            this.chkHandleGraphShowZero.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkHandleGraphShowZero.Location = new System.Drawing.Point(416, 164);
            this.chkHandleGraphShowZero.Name = "chkHandleGraphShowZero";
            this.chkHandleGraphShowZero.Size = new System.Drawing.Size(76, 17);
            this.chkHandleGraphShowZero.TabIndex = 90;
            this.chkHandleGraphShowZero.Text = "Show zero";
            this.chkHandleGraphShowZero.UseVisualStyleBackColor = true;
            this.chkHandleGraphShowZero.CheckedChanged += new System.EventHandler(this.chkHandleGraphShowZero_CheckedChanged);
            // 
            // chkMemoryGraphShowZero
            // 
            this.chkMemoryGraphShowZero.AutoSize = true;
            this.chkMemoryGraphShowZero.Checked = true;
            this.chkMemoryGraphShowZero.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMemoryGraphShowZero.Location = new System.Drawing.Point(416, 4);
            this.chkMemoryGraphShowZero.Name = "chkMemoryGraphShowZero";
            this.chkMemoryGraphShowZero.Size = new System.Drawing.Size(76, 17);
            this.chkMemoryGraphShowZero.TabIndex = 89;
            this.chkMemoryGraphShowZero.Text = "Show zero";
            this.chkMemoryGraphShowZero.UseVisualStyleBackColor = true;
            this.chkMemoryGraphShowZero.CheckedChanged += new System.EventHandler(this.chkMemoryGraphShowZero_CheckedChanged);
            // 
            // btnLockMinMaxCpuGraph
            // 
            this.btnLockMinMaxCpuGraph.Location = new System.Drawing.Point(504, 264);
            this.btnLockMinMaxCpuGraph.Name = "btnLockMinMaxCpuGraph";
            this.btnLockMinMaxCpuGraph.Size = new System.Drawing.Size(91, 23);
            this.btnLockMinMaxCpuGraph.TabIndex = 88;
            this.btnLockMinMaxCpuGraph.Text = "Lock min/max";
            this.btnLockMinMaxCpuGraph.UseVisualStyleBackColor = true;
            this.btnLockMinMaxCpuGraph.Click += new System.EventHandler(this.btnLockMinMaxCpuGraph_Click);
            // 
            // btnLockMinMaxHandleGraph
            // 
            this.btnLockMinMaxHandleGraph.Location = new System.Drawing.Point(504, 160);
            this.btnLockMinMaxHandleGraph.Name = "btnLockMinMaxHandleGraph";
            this.btnLockMinMaxHandleGraph.Size = new System.Drawing.Size(91, 23);
            this.btnLockMinMaxHandleGraph.TabIndex = 87;
            this.btnLockMinMaxHandleGraph.Text = "Lock min/max";
            this.btnLockMinMaxHandleGraph.UseVisualStyleBackColor = true;
            this.btnLockMinMaxHandleGraph.Click += new System.EventHandler(this.btnLockMinMaxHandleGraph_Click);
            // 
            // btnLockMinMaxMemoryGraph
            // 
            this.btnLockMinMaxMemoryGraph.Location = new System.Drawing.Point(504, 0);
            this.btnLockMinMaxMemoryGraph.Name = "btnLockMinMaxMemoryGraph";
            this.btnLockMinMaxMemoryGraph.Size = new System.Drawing.Size(91, 23);
            this.btnLockMinMaxMemoryGraph.TabIndex = 86;
            this.btnLockMinMaxMemoryGraph.Text = "Lock min/max";
            this.btnLockMinMaxMemoryGraph.UseVisualStyleBackColor = true;
            this.btnLockMinMaxMemoryGraph.Click += new System.EventHandler(this.btnLockMinMaxMemoryGraph_Click);
            // 
            // btnResetAll
            // 
            this.btnResetAll.Location = new System.Drawing.Point(520, 376);
            this.btnResetAll.Name = "btnResetAll";
            this.btnResetAll.Size = new System.Drawing.Size(75, 23);
            this.btnResetAll.TabIndex = 85;
            this.btnResetAll.Text = "Reset";
            this.btnResetAll.UseVisualStyleBackColor = true;
            this.btnResetAll.Click += new System.EventHandler(this.btnResetAll_Click);
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(8, 272);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(93, 13);
            this.label28.TabIndex = 80;
            this.label28.Text = "Process CPU load";
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(8, 168);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(46, 13);
            this.label26.TabIndex = 79;
            this.label26.Text = "Handles";
            // 
            // picCpuGraph
            // 
            this.picCpuGraph.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picCpuGraph.Location = new System.Drawing.Point(0, 288);
            this.picCpuGraph.Name = "picCpuGraph";
            this.picCpuGraph.Size = new System.Drawing.Size(608, 80);
            this.picCpuGraph.TabIndex = 78;
            this.picCpuGraph.TabStop = false;
            this.picCpuGraph.Paint += new System.Windows.Forms.PaintEventHandler(this.picCpuGraph_Paint);
            // 
            // picHandleGraph
            // 
            this.picHandleGraph.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picHandleGraph.Location = new System.Drawing.Point(0, 184);
            this.picHandleGraph.Name = "picHandleGraph";
            this.picHandleGraph.Size = new System.Drawing.Size(608, 80);
            this.picHandleGraph.TabIndex = 77;
            this.picHandleGraph.TabStop = false;
            this.picHandleGraph.Paint += new System.Windows.Forms.PaintEventHandler(this.picHandleGraph_Paint);
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(8, 8);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(79, 13);
            this.label22.TabIndex = 76;
            this.label22.Text = "Private memory";
            // 
            // picMemoryGraph
            // 
            this.picMemoryGraph.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picMemoryGraph.Location = new System.Drawing.Point(0, 48);
            this.picMemoryGraph.Name = "picMemoryGraph";
            this.picMemoryGraph.Size = new System.Drawing.Size(608, 112);
            this.picMemoryGraph.TabIndex = 75;
            this.picMemoryGraph.TabStop = false;
            this.picMemoryGraph.Paint += new System.Windows.Forms.PaintEventHandler(this.picMemoryGraph_Paint);
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.chkGCGraphShowZero);
            this.tabPage4.Controls.Add(this.btnLockMinMaxGCGraph);
            this.tabPage4.Controls.Add(this.lblGCGraph);
            this.tabPage4.Controls.Add(this.picGCGraph);
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Size = new System.Drawing.Size(613, 407);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "2";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // chkGCGraphShowZero
            // 
            this.chkGCGraphShowZero.AutoSize = true;
            this.chkGCGraphShowZero.Checked = true;
            this.chkGCGraphShowZero.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkGCGraphShowZero.Location = new System.Drawing.Point(416, 4);
            this.chkGCGraphShowZero.Name = "chkGCGraphShowZero";
            this.chkGCGraphShowZero.Size = new System.Drawing.Size(76, 17);
            this.chkGCGraphShowZero.TabIndex = 94;
            this.chkGCGraphShowZero.Text = "Show zero";
            this.chkGCGraphShowZero.UseVisualStyleBackColor = true;
            this.chkGCGraphShowZero.CheckedChanged += new System.EventHandler(this.chkGCGraphShowZero_CheckedChanged);
            // 
            // btnLockMinMaxGCGraph
            // 
            this.btnLockMinMaxGCGraph.Location = new System.Drawing.Point(504, 0);
            this.btnLockMinMaxGCGraph.Name = "btnLockMinMaxGCGraph";
            this.btnLockMinMaxGCGraph.Size = new System.Drawing.Size(91, 23);
            this.btnLockMinMaxGCGraph.TabIndex = 93;
            this.btnLockMinMaxGCGraph.Text = "Lock min/max";
            this.btnLockMinMaxGCGraph.UseVisualStyleBackColor = true;
            this.btnLockMinMaxGCGraph.Click += new System.EventHandler(this.btnLockMinMaxGCGraph_Click);
            // 
            // lblGCGraph
            // 
            this.lblGCGraph.AutoSize = true;
            this.lblGCGraph.Location = new System.Drawing.Point(8, 8);
            this.lblGCGraph.Name = "lblGCGraph";
            this.lblGCGraph.Size = new System.Drawing.Size(68, 13);
            this.lblGCGraph.TabIndex = 91;
            this.lblGCGraph.Text = "GC allocated";
            // 
            // picGCGraph
            // 
            this.picGCGraph.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picGCGraph.Location = new System.Drawing.Point(0, 24);
            this.picGCGraph.Name = "picGCGraph";
            this.picGCGraph.Size = new System.Drawing.Size(608, 112);
            this.picGCGraph.TabIndex = 90;
            this.picGCGraph.TabStop = false;
            this.picGCGraph.Paint += new System.Windows.Forms.PaintEventHandler(this.picGCGraph_Paint);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.grpLogging);
            this.tabPage1.Controls.Add(this.lblPeakUserHandleCount);
            this.tabPage1.Controls.Add(this.lblPeakGDIHandleCount);
            this.tabPage1.Controls.Add(this.grpGC);
            this.tabPage1.Controls.Add(this.label30);
            this.tabPage1.Controls.Add(this.label29);
            this.tabPage1.Controls.Add(this.lblUserHandleCountCur);
            this.tabPage1.Controls.Add(this.lblGDIHandleCountCur);
            this.tabPage1.Controls.Add(this.lblUserProcessorTime);
            this.tabPage1.Controls.Add(this.label27);
            this.tabPage1.Controls.Add(this.lblTotalProcessorTime);
            this.tabPage1.Controls.Add(this.label25);
            this.tabPage1.Controls.Add(this.lblPrivilegedProcessorTime);
            this.tabPage1.Controls.Add(this.label24);
            this.tabPage1.Controls.Add(this.lblPeakWorkingSet);
            this.tabPage1.Controls.Add(this.label23);
            this.tabPage1.Controls.Add(this.lblWorkingSetCur);
            this.tabPage1.Controls.Add(this.lblPeakVirtualMemorySize);
            this.tabPage1.Controls.Add(this.label20);
            this.tabPage1.Controls.Add(this.lblVirtualMemorySizeCur);
            this.tabPage1.Controls.Add(this.lblPeakPagedMemorySize);
            this.tabPage1.Controls.Add(this.lblPrivateMemorySizeCur);
            this.tabPage1.Controls.Add(this.label21);
            this.tabPage1.Controls.Add(this.lblHandleCountCur);
            this.tabPage1.Controls.Add(this.lblPagedMemorySizeCur);
            this.tabPage1.Controls.Add(this.label14);
            this.tabPage1.Controls.Add(this.lblPagedSystemMemorySizeCur);
            this.tabPage1.Controls.Add(this.lblNonpagedSystemMemorySizeCur);
            this.tabPage1.Controls.Add(this.label16);
            this.tabPage1.Controls.Add(this.label17);
            this.tabPage1.Controls.Add(this.label18);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(613, 407);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "3";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // grpLogging
            // 
            this.grpLogging.Controls.Add(this.chkLogHandles);
            this.grpLogging.Controls.Add(this.chkLogMemory);
            this.grpLogging.Controls.Add(this.label31);
            this.grpLogging.Controls.Add(this.cboAutoLogInterval);
            this.grpLogging.Controls.Add(this.btnLogNow);
            this.grpLogging.Location = new System.Drawing.Point(328, 248);
            this.grpLogging.Name = "grpLogging";
            this.grpLogging.Size = new System.Drawing.Size(208, 104);
            this.grpLogging.TabIndex = 81;
            this.grpLogging.TabStop = false;
            this.grpLogging.Text = "Logging";
            // 
            // chkLogHandles
            // 
            this.chkLogHandles.AutoSize = true;
            this.chkLogHandles.Checked = true;
            this.chkLogHandles.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkLogHandles.Location = new System.Drawing.Point(112, 32);
            this.chkLogHandles.Name = "chkLogHandles";
            this.chkLogHandles.Size = new System.Drawing.Size(65, 17);
            this.chkLogHandles.TabIndex = 70;
            this.chkLogHandles.Text = "Handles";
            this.chkLogHandles.UseVisualStyleBackColor = true;
            // 
            // chkLogMemory
            // 
            this.chkLogMemory.AutoSize = true;
            this.chkLogMemory.Checked = true;
            this.chkLogMemory.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkLogMemory.Location = new System.Drawing.Point(112, 16);
            this.chkLogMemory.Name = "chkLogMemory";
            this.chkLogMemory.Size = new System.Drawing.Size(63, 17);
            this.chkLogMemory.TabIndex = 69;
            this.chkLogMemory.Text = "Memory";
            this.chkLogMemory.UseVisualStyleBackColor = true;
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(8, 64);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(75, 13);
            this.label31.TabIndex = 68;
            this.label31.Text = "Auto log (sec.)";
            // 
            // cboAutoLogInterval
            // 
            this.cboAutoLogInterval.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboAutoLogInterval.FormattingEnabled = true;
            this.cboAutoLogInterval.Items.AddRange(new object[] {
            "off",
            "1",
            "2",
            "5",
            "10",
            "30",
            "60"});
            this.cboAutoLogInterval.Location = new System.Drawing.Point(88, 60);
            this.cboAutoLogInterval.Name = "cboAutoLogInterval";
            this.cboAutoLogInterval.Size = new System.Drawing.Size(40, 21);
            this.cboAutoLogInterval.TabIndex = 1;
            this.cboAutoLogInterval.SelectedIndexChanged += new System.EventHandler(this.cboAutoLogInterval_SelectedIndexChanged);
            // 
            // btnLogNow
            // 
            this.btnLogNow.Location = new System.Drawing.Point(8, 24);
            this.btnLogNow.Name = "btnLogNow";
            this.btnLogNow.Size = new System.Drawing.Size(80, 24);
            this.btnLogNow.TabIndex = 0;
            this.btnLogNow.Text = "Log now";
            this.btnLogNow.UseVisualStyleBackColor = true;
            this.btnLogNow.Click += new System.EventHandler(this.btnLogNow_Click);
            // 
            // lblPeakUserHandleCount
            // 
            this.lblPeakUserHandleCount.AutoSize = true;
            this.lblPeakUserHandleCount.Location = new System.Drawing.Point(248, 200);
            this.lblPeakUserHandleCount.Name = "lblPeakUserHandleCount";
            this.lblPeakUserHandleCount.Size = new System.Drawing.Size(22, 13);
            this.lblPeakUserHandleCount.TabIndex = 80;
            this.lblPeakUserHandleCount.Text = "-----";
            // 
            // lblPeakGDIHandleCount
            // 
            this.lblPeakGDIHandleCount.AutoSize = true;
            this.lblPeakGDIHandleCount.Location = new System.Drawing.Point(248, 184);
            this.lblPeakGDIHandleCount.Name = "lblPeakGDIHandleCount";
            this.lblPeakGDIHandleCount.Size = new System.Drawing.Size(22, 13);
            this.lblPeakGDIHandleCount.TabIndex = 79;
            this.lblPeakGDIHandleCount.Text = "-----";
            // 
            // grpGC
            // 
            this.grpGC.Controls.Add(this.btnGarbageCollect);
            this.grpGC.Controls.Add(this.label12);
            this.grpGC.Controls.Add(this.lblMemBeforeGC);
            this.grpGC.Controls.Add(this.label11);
            this.grpGC.Controls.Add(this.lblMemAfterGC);
            this.grpGC.Controls.Add(this.lblMemFreed);
            this.grpGC.Controls.Add(this.label6);
            this.grpGC.Controls.Add(this.label13);
            this.grpGC.Controls.Add(this.lblGCAllocatedCur);
            this.grpGC.Location = new System.Drawing.Point(8, 248);
            this.grpGC.Name = "grpGC";
            this.grpGC.Size = new System.Drawing.Size(264, 104);
            this.grpGC.TabIndex = 78;
            this.grpGC.TabStop = false;
            this.grpGC.Text = "GC";
            // 
            // btnGarbageCollect
            // 
            this.btnGarbageCollect.Location = new System.Drawing.Point(8, 40);
            this.btnGarbageCollect.Name = "btnGarbageCollect";
            this.btnGarbageCollect.Size = new System.Drawing.Size(56, 24);
            this.btnGarbageCollect.TabIndex = 49;
            this.btnGarbageCollect.Text = "GC";
            this.btnGarbageCollect.UseVisualStyleBackColor = true;
            this.btnGarbageCollect.Click += new System.EventHandler(this.btnGarbageCollect_Click);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(72, 40);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(55, 13);
            this.label12.TabIndex = 52;
            this.label12.Text = "before GC";
            // 
            // lblMemBeforeGC
            // 
            this.lblMemBeforeGC.AutoSize = true;
            this.lblMemBeforeGC.Location = new System.Drawing.Point(160, 40);
            this.lblMemBeforeGC.Name = "lblMemBeforeGC";
            this.lblMemBeforeGC.Size = new System.Drawing.Size(22, 13);
            this.lblMemBeforeGC.TabIndex = 53;
            this.lblMemBeforeGC.Text = "-----";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(72, 56);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(46, 13);
            this.label11.TabIndex = 54;
            this.label11.Text = "after GC";
            // 
            // lblMemAfterGC
            // 
            this.lblMemAfterGC.AutoSize = true;
            this.lblMemAfterGC.Location = new System.Drawing.Point(160, 56);
            this.lblMemAfterGC.Name = "lblMemAfterGC";
            this.lblMemAfterGC.Size = new System.Drawing.Size(22, 13);
            this.lblMemAfterGC.TabIndex = 55;
            this.lblMemAfterGC.Text = "-----";
            // 
            // lblMemFreed
            // 
            this.lblMemFreed.AutoSize = true;
            this.lblMemFreed.Location = new System.Drawing.Point(160, 72);
            this.lblMemFreed.Name = "lblMemFreed";
            this.lblMemFreed.Size = new System.Drawing.Size(22, 13);
            this.lblMemFreed.TabIndex = 56;
            this.lblMemFreed.Text = "-----";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(72, 72);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(31, 13);
            this.label6.TabIndex = 57;
            this.label6.Text = "freed";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(8, 24);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(68, 13);
            this.label13.TabIndex = 50;
            this.label13.Text = "GC allocated";
            // 
            // lblGCAllocatedCur
            // 
            this.lblGCAllocatedCur.AutoSize = true;
            this.lblGCAllocatedCur.Location = new System.Drawing.Point(160, 24);
            this.lblGCAllocatedCur.Name = "lblGCAllocatedCur";
            this.lblGCAllocatedCur.Size = new System.Drawing.Size(22, 13);
            this.lblGCAllocatedCur.TabIndex = 51;
            this.lblGCAllocatedCur.Text = "-----";
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(8, 200);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(79, 13);
            this.label30.TabIndex = 77;
            this.label30.Text = "USER Handles";
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(8, 184);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(68, 13);
            this.label29.TabIndex = 76;
            this.label29.Text = "GDI Handles";
            // 
            // lblUserHandleCountCur
            // 
            this.lblUserHandleCountCur.AutoSize = true;
            this.lblUserHandleCountCur.Location = new System.Drawing.Point(168, 200);
            this.lblUserHandleCountCur.Name = "lblUserHandleCountCur";
            this.lblUserHandleCountCur.Size = new System.Drawing.Size(22, 13);
            this.lblUserHandleCountCur.TabIndex = 75;
            this.lblUserHandleCountCur.Text = "-----";
            // 
            // lblGDIHandleCountCur
            // 
            this.lblGDIHandleCountCur.AutoSize = true;
            this.lblGDIHandleCountCur.Location = new System.Drawing.Point(168, 184);
            this.lblGDIHandleCountCur.Name = "lblGDIHandleCountCur";
            this.lblGDIHandleCountCur.Size = new System.Drawing.Size(22, 13);
            this.lblGDIHandleCountCur.TabIndex = 74;
            this.lblGDIHandleCountCur.Text = "-----";
            // 
            // lblUserProcessorTime
            // 
            this.lblUserProcessorTime.AutoSize = true;
            this.lblUserProcessorTime.Location = new System.Drawing.Point(488, 32);
            this.lblUserProcessorTime.Name = "lblUserProcessorTime";
            this.lblUserProcessorTime.Size = new System.Drawing.Size(22, 13);
            this.lblUserProcessorTime.TabIndex = 73;
            this.lblUserProcessorTime.Text = "-----";
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(328, 32);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(99, 13);
            this.label27.TabIndex = 72;
            this.label27.Text = "UserProcessorTime";
            // 
            // lblTotalProcessorTime
            // 
            this.lblTotalProcessorTime.AutoSize = true;
            this.lblTotalProcessorTime.Location = new System.Drawing.Point(488, 56);
            this.lblTotalProcessorTime.Name = "lblTotalProcessorTime";
            this.lblTotalProcessorTime.Size = new System.Drawing.Size(22, 13);
            this.lblTotalProcessorTime.TabIndex = 71;
            this.lblTotalProcessorTime.Text = "-----";
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(328, 56);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(101, 13);
            this.label25.TabIndex = 70;
            this.label25.Text = "TotalProcessorTime";
            // 
            // lblPrivilegedProcessorTime
            // 
            this.lblPrivilegedProcessorTime.AutoSize = true;
            this.lblPrivilegedProcessorTime.Location = new System.Drawing.Point(488, 8);
            this.lblPrivilegedProcessorTime.Name = "lblPrivilegedProcessorTime";
            this.lblPrivilegedProcessorTime.Size = new System.Drawing.Size(22, 13);
            this.lblPrivilegedProcessorTime.TabIndex = 69;
            this.lblPrivilegedProcessorTime.Text = "-----";
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(328, 8);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(123, 13);
            this.label24.TabIndex = 68;
            this.label24.Text = "PrivilegedProcessorTime";
            // 
            // lblPeakWorkingSet
            // 
            this.lblPeakWorkingSet.AutoSize = true;
            this.lblPeakWorkingSet.Location = new System.Drawing.Point(248, 128);
            this.lblPeakWorkingSet.Name = "lblPeakWorkingSet";
            this.lblPeakWorkingSet.Size = new System.Drawing.Size(22, 13);
            this.lblPeakWorkingSet.TabIndex = 67;
            this.lblPeakWorkingSet.Text = "-----";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(8, 128);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(63, 13);
            this.label23.TabIndex = 66;
            this.label23.Text = "WorkingSet";
            // 
            // lblWorkingSetCur
            // 
            this.lblWorkingSetCur.AutoSize = true;
            this.lblWorkingSetCur.Location = new System.Drawing.Point(168, 128);
            this.lblWorkingSetCur.Name = "lblWorkingSetCur";
            this.lblWorkingSetCur.Size = new System.Drawing.Size(22, 13);
            this.lblWorkingSetCur.TabIndex = 65;
            this.lblWorkingSetCur.Text = "-----";
            // 
            // lblPeakVirtualMemorySize
            // 
            this.lblPeakVirtualMemorySize.AutoSize = true;
            this.lblPeakVirtualMemorySize.Location = new System.Drawing.Point(248, 104);
            this.lblPeakVirtualMemorySize.Name = "lblPeakVirtualMemorySize";
            this.lblPeakVirtualMemorySize.Size = new System.Drawing.Size(22, 13);
            this.lblPeakVirtualMemorySize.TabIndex = 64;
            this.lblPeakVirtualMemorySize.Text = "-----";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(8, 104);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(93, 13);
            this.label20.TabIndex = 63;
            this.label20.Text = "VirtualMemorySize";
            // 
            // lblVirtualMemorySizeCur
            // 
            this.lblVirtualMemorySizeCur.AutoSize = true;
            this.lblVirtualMemorySizeCur.Location = new System.Drawing.Point(168, 104);
            this.lblVirtualMemorySizeCur.Name = "lblVirtualMemorySizeCur";
            this.lblVirtualMemorySizeCur.Size = new System.Drawing.Size(22, 13);
            this.lblVirtualMemorySizeCur.TabIndex = 62;
            this.lblVirtualMemorySizeCur.Text = "-----";
            // 
            // lblPeakPagedMemorySize
            // 
            this.lblPeakPagedMemorySize.AutoSize = true;
            this.lblPeakPagedMemorySize.Location = new System.Drawing.Point(248, 56);
            this.lblPeakPagedMemorySize.Name = "lblPeakPagedMemorySize";
            this.lblPeakPagedMemorySize.Size = new System.Drawing.Size(22, 13);
            this.lblPeakPagedMemorySize.TabIndex = 61;
            this.lblPeakPagedMemorySize.Text = "-----";
            // 
            // lblPrivateMemorySizeCur
            // 
            this.lblPrivateMemorySizeCur.AutoSize = true;
            this.lblPrivateMemorySizeCur.Location = new System.Drawing.Point(168, 80);
            this.lblPrivateMemorySizeCur.Name = "lblPrivateMemorySizeCur";
            this.lblPrivateMemorySizeCur.Size = new System.Drawing.Size(22, 13);
            this.lblPrivateMemorySizeCur.TabIndex = 60;
            this.lblPrivateMemorySizeCur.Text = "-----";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(8, 80);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(97, 13);
            this.label21.TabIndex = 59;
            this.label21.Text = "PrivateMemorySize";
            // 
            // lblHandleCountCur
            // 
            this.lblHandleCountCur.AutoSize = true;
            this.lblHandleCountCur.Location = new System.Drawing.Point(168, 168);
            this.lblHandleCountCur.Name = "lblHandleCountCur";
            this.lblHandleCountCur.Size = new System.Drawing.Size(22, 13);
            this.lblHandleCountCur.TabIndex = 48;
            this.lblHandleCountCur.Text = "-----";
            // 
            // lblPagedMemorySizeCur
            // 
            this.lblPagedMemorySizeCur.AutoSize = true;
            this.lblPagedMemorySizeCur.Location = new System.Drawing.Point(168, 56);
            this.lblPagedMemorySizeCur.Name = "lblPagedMemorySizeCur";
            this.lblPagedMemorySizeCur.Size = new System.Drawing.Size(22, 13);
            this.lblPagedMemorySizeCur.TabIndex = 47;
            this.lblPagedMemorySizeCur.Text = "-----";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(8, 56);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(95, 13);
            this.label14.TabIndex = 46;
            this.label14.Text = "PagedMemorySize";
            // 
            // lblPagedSystemMemorySizeCur
            // 
            this.lblPagedSystemMemorySizeCur.AutoSize = true;
            this.lblPagedSystemMemorySizeCur.Location = new System.Drawing.Point(168, 32);
            this.lblPagedSystemMemorySizeCur.Name = "lblPagedSystemMemorySizeCur";
            this.lblPagedSystemMemorySizeCur.Size = new System.Drawing.Size(22, 13);
            this.lblPagedSystemMemorySizeCur.TabIndex = 45;
            this.lblPagedSystemMemorySizeCur.Text = "-----";
            // 
            // lblNonpagedSystemMemorySizeCur
            // 
            this.lblNonpagedSystemMemorySizeCur.AutoSize = true;
            this.lblNonpagedSystemMemorySizeCur.Location = new System.Drawing.Point(168, 8);
            this.lblNonpagedSystemMemorySizeCur.Name = "lblNonpagedSystemMemorySizeCur";
            this.lblNonpagedSystemMemorySizeCur.Size = new System.Drawing.Size(22, 13);
            this.lblNonpagedSystemMemorySizeCur.TabIndex = 44;
            this.lblNonpagedSystemMemorySizeCur.Text = "-----";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(8, 168);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(46, 13);
            this.label16.TabIndex = 42;
            this.label16.Text = "Handles";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(8, 32);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(129, 13);
            this.label17.TabIndex = 41;
            this.label17.Text = "PagedSystemMemorySize";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(8, 8);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(148, 13);
            this.label18.TabIndex = 40;
            this.label18.Text = "NonpagedSystemMemorySize";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.grpNetwork);
            this.tabPage2.Controls.Add(this.label1);
            this.tabPage2.Controls.Add(this.lblCPUCounterKernel);
            this.tabPage2.Controls.Add(this.lblCPUCounter);
            this.tabPage2.Controls.Add(this.label9);
            this.tabPage2.Controls.Add(this.lblCPUCounterTotal);
            this.tabPage2.Controls.Add(this.lblIOOpsPerSec);
            this.tabPage2.Controls.Add(this.label2);
            this.tabPage2.Controls.Add(this.label10);
            this.tabPage2.Controls.Add(this.label3);
            this.tabPage2.Controls.Add(this.lblIOBytesPerSec);
            this.tabPage2.Controls.Add(this.lblProcessRAM);
            this.tabPage2.Controls.Add(this.label8);
            this.tabPage2.Controls.Add(this.btnListCounters);
            this.tabPage2.Controls.Add(this.lblCPUCounterUser);
            this.tabPage2.Controls.Add(this.cboCategories);
            this.tabPage2.Controls.Add(this.label7);
            this.tabPage2.Controls.Add(this.lblTestValue);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(613, 407);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "4";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // grpNetwork
            // 
            this.grpNetwork.Controls.Add(this.cboNetworkInterfaces);
            this.grpNetwork.Controls.Add(this.lblBytesTotalSec);
            this.grpNetwork.Controls.Add(this.label4);
            this.grpNetwork.Controls.Add(this.lblUtilization);
            this.grpNetwork.Controls.Add(this.label5);
            this.grpNetwork.Location = new System.Drawing.Point(296, 8);
            this.grpNetwork.Name = "grpNetwork";
            this.grpNetwork.Size = new System.Drawing.Size(240, 88);
            this.grpNetwork.TabIndex = 47;
            this.grpNetwork.TabStop = false;
            this.grpNetwork.Text = "Network";
            this.grpNetwork.Visible = false;
            // 
            // chkMemoryGraphMarkAllMax
            // 
            this.chkMemoryGraphMarkAllMax.AutoSize = true;
            this.chkMemoryGraphMarkAllMax.Location = new System.Drawing.Point(304, 24);
            this.chkMemoryGraphMarkAllMax.Name = "chkMemoryGraphMarkAllMax";
            this.chkMemoryGraphMarkAllMax.Size = new System.Drawing.Size(84, 17);
            this.chkMemoryGraphMarkAllMax.TabIndex = 106;
            this.chkMemoryGraphMarkAllMax.Text = "mark all max";
            this.chkMemoryGraphMarkAllMax.UseVisualStyleBackColor = true;
            this.chkMemoryGraphMarkAllMax.CheckedChanged += new System.EventHandler(this.chkMemoryGraphMarkAllMax_CheckedChanged);
            // 
            // frmPerformance
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(621, 433);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "frmPerformance";
            this.Text = "frmPerformance";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmPerformance_FormClosing);
            this.Load += new System.EventHandler(this.frmPerformance_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMemoryGraphMax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMemoryGraphMin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picCpuGraph)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picHandleGraph)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picMemoryGraph)).EndInit();
            this.tabPage4.ResumeLayout(false);
            this.tabPage4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picGCGraph)).EndInit();
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.grpLogging.ResumeLayout(false);
            this.grpLogging.PerformLayout();
            this.grpGC.ResumeLayout(false);
            this.grpGC.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.grpNetwork.ResumeLayout(false);
            this.grpNetwork.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
