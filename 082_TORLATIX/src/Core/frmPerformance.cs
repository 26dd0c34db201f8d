/*
 * Shows a live performance monitor for one Windows process: memory, handle, CPU and IO figures as
 * labels, plus four rolling graphs. On load the form resolves the watched process (its own process
 * when ProcessID is 0) and binds performance counters to that process's instance. Choosing a
 * display time runs InitGraphs, which rebuilds the graphs, sets the timer interval and starts the
 * timer. Each System.Timers.Timer tick is marshalled to the UI thread, where timer_Tick re-reads
 * the process, updates the labels, feeds the graphs and triggers auto-logging. The UI handlers
 * change graph scaling, markers and zero-line settings and repaint the matching picture box;
 * closing the form disposes the timer and counters and saves the window rectangle.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Threading;
using System.Timers;

namespace TORLATIX.Core
{
    public partial class frmPerformance : Form
    {
        private const clsLogging.enmMsgTypes MSG_TYPE = clsLogging.enmMsgTypes.High;
        /// <summary>
        /// Used as the class type when timer_Tick logs an exception.
        /// </summary>
        private const clsCore.enmClassTypes CLASS_TYPE = clsCore.enmClassTypes.LabAutomation;
        /// <summary>
        /// Serves as the configuration section for the window rectangle and the network adapter,
        /// and as the source name in log messages.
        /// </summary>
        private const string CLASS_NAME = "frmAppPerformance";

        /// <summary>
        /// Elapsed is raised on a thread-pool thread, so the handler marshals to the UI thread.
        /// InitGraphs replaces this interval and is what enables the timer.
        /// </summary>
        private System.Timers.Timer m_BackgroundTimer = new System.Timers.Timer(1000);        // this timer triggers the periodic reading of the process data
        /// <summary>
        /// Measures the running time since the last reset and drives the auto-log schedule.
        /// InitGraphs and the Reset button restart it.
        /// </summary>
        private Stopwatch m_sw = new Stopwatch();
        private clsConfiguration m_cfg;
        private System.TimeSpan m_RunningTime;
        /// <summary>
        /// Opened once in Load and kept for its Handle, which GetGuiResources needs. The per-tick
        /// figures come from a fresh Process object instead.
        /// </summary>
        private Process m_WatchedProcess = null;
        private int m_WatchedProcessID = 0;
        /// <summary>
        /// Must be set before the form loads. A value of 0 means the form watches its own process,
        /// and Load then replaces it with the real PID.
        /// </summary>
        public int ProcessID { get { return m_WatchedProcessID; } set { m_WatchedProcessID = value;}}

        /// <summary>
        /// These are double so that dividing a long byte count gives a fractional result rather
        /// than integer division.
        /// </summary>
        private const double MegaByte = 1024 * 1024;
        private const double KiloByte = 1024;
        /// <summary>
        /// All but cpuCounterTotal are bound to the watched process's counter instance. They are
        /// created in Load and disposed in FormClosing.
        /// </summary>
        private PerformanceCounter ramCounter, cpuCounterProcessor, cpuCounterUser, cpuCounterKernel, IOBytesPerSec, IOOpsPerSec, cpuCounterTotal;
        /// <summary>
        /// The logical processor count, used to scale per-process CPU percentages down to a share
        /// of the whole machine.
        /// </summary>
        private int m_processors;
        /// <summary>
        /// Stays null until a network interface is chosen, and timer_Tick skips the network figures
        /// while it is null.
        /// </summary>
        private PerformanceCounter pfcNetwork = null;
        /// <summary>
        /// The link speed in bits per second, read once from "Current Bandwidth" when the interface
        /// changes.
        /// </summary>
        private float bandwidth;
        /// <summary>
        /// The adapter name last written to configuration, kept so an unchanged selection is not
        /// saved again.
        /// </summary>
        private string NetworkAdapter = null;

        /// <summary>
        /// All four graphs are rebuilt by InitGraphs. The paint handlers and UI handlers
        /// dereference them without null checks.
        /// </summary>
        private clsRollingGraph m_MemoryGraph;
        private clsRollingGraph m_HandleGraph;
        private clsRollingGraph m_CpuGraph;
        private clsRollingGraph m_GCGraph;

        /// <summary>
        /// The auto-log period in milliseconds; 0 turns auto-logging off.
        /// </summary>
        private int m_AutologInterval = 0;
        /// <summary>
        /// The stopwatch reading, in milliseconds, at the last auto-log. Every stopwatch restart
        /// resets it to 0.
        /// </summary>
        private long m_LastAutolog = 0;

        /// <summary>
        /// The Win32 call that returns a GDI or USER object count for a process handle, chosen by
        /// the flag argument.
        /// </summary>
        [DllImport("User32")]
        private static extern int GetGuiResources(IntPtr hProcess, int uiFlags);

        public frmPerformance()
        {
            InitializeComponent();
        }

        #region Event handling
        private void frmPerformance_Load(object sender, EventArgs e)
        {
            // Creates the configuration first, because FormClosing writes to it even when Load
            // closes the form early.
            m_cfg = new clsConfiguration(clsCore.RunningAppName);

            if (m_WatchedProcessID == 0)
            {
                // Get my own process
                m_WatchedProcess = Process.GetCurrentProcess();
                m_WatchedProcessID = m_WatchedProcess.Id;
            }
            else
            {
                // GetProcessById throws when no process has that ID, so the form reports the error
                // and closes without building any counters.
                try { m_WatchedProcess = Process.GetProcessById(m_WatchedProcessID); } 
                catch {
                    MessageBox.Show("Can't get process with ID " + m_WatchedProcessID.ToString());
                    Close();
                    return;
                }
                try
                {
                   // Reading Handle opens the process and throws when access is denied. Probing it
                   // here fails once, up front, instead of in every GetGuiResources call during
                   // ticks.
                   IntPtr handle = m_WatchedProcess.Handle;
                }
                catch
                {
                    MessageBox.Show("Can't get the handle of process with ID " + m_WatchedProcessID.ToString());
                    Close();
                    return;
                }
            }

            // GC.GetTotalMemory measures only this application's managed heap, so the GC graph and
            // GC group would not describe another process and are hidden.
            if (m_WatchedProcessID != Process.GetCurrentProcess().Id)
            {
                picGCGraph.Visible = false;
                lblGCGraph.Visible = false;
                chkGCGraphShowZero.Visible = false;
                btnLockMinMaxGCGraph.Visible = false;

                grpGC.Visible = false;
            }
            Rectangle r = m_cfg.GetRectangle(CLASS_NAME, "frmRect", this.Bounds);
            // Width and height are zeroed so only the saved location reaches the positioning call.
            // The saved rectangle falls back to the current bounds when none is stored.
            r.Width = 0;
            r.Height = 0;
            clsMaWin.MoveFormToPosition(this, clsMaW.enmPositions.TopLeft, clsMaW.enmPositions.TopLeft, r, 150, 150);

            // Index 0 is "off". Its handler fails to parse that text and sets the auto-log
            // interval to 0.
            cboAutoLogInterval.SelectedIndex = 0;
            m_processors = Environment.ProcessorCount;
            this.Text = m_WatchedProcess.ProcessName +" - PID " + m_WatchedProcess.Id.ToString();

            // "_Total" of the "Processor" category is the CPU load of the whole machine across all
            // processors.
            cpuCounterTotal = new PerformanceCounter();
            cpuCounterTotal.CategoryName = "Processor";
            cpuCounterTotal.CounterName = "% Processor Time";
            cpuCounterTotal.InstanceName = "_Total";

            // Process counters are addressed by instance name, not by PID. When several processes
            // share a name, the bare name could match the wrong one.
            string instanceName = GetProcessInstanceName(m_WatchedProcess);
            ramCounter = new PerformanceCounter("Process", "Working Set", instanceName);
            cpuCounterProcessor = new PerformanceCounter("Process", "% Processor Time", instanceName);
            cpuCounterUser = new PerformanceCounter("Process", "% User Time", instanceName);
            cpuCounterKernel = new PerformanceCounter("Process", "% Privileged Time", instanceName);
            IOBytesPerSec = new PerformanceCounter("Process", "IO Data Bytes/sec", instanceName);
            IOOpsPerSec = new PerformanceCounter("Process", "IO Data Operations/sec", instanceName);

            // The handler is subscribed only here. InitGraphs just changes the interval, so
            // changing the display time again does not stack handlers.
            m_BackgroundTimer.Elapsed += m_BackgroundTimer_Elapsed;
            // This must come last. Index 3 ("10") raises SelectedIndexChanged, which calls
            // InitGraphs(600); that runs a first tick against the counters created above and then
            // enables the timer.
            cboDisplayTime.SelectedIndex = 3;
        }

        /// <summary>
        /// Finds the "Process" category instance that belongs to this PID. Processes that share a
        /// name appear as name, name#1, name#2 and so on. Only those candidates are checked, by
        /// comparing each one's "ID Process" value with the PID. For example, with "app" and
        /// "app#1", the one whose ID equals process.Id is returned.
        /// </summary>
        private static string GetProcessInstanceName(Process process)
        {
            foreach (string instance in new PerformanceCounterCategory("Process").GetInstanceNames())
            {
                if (instance != process.ProcessName && !instance.StartsWith(process.ProcessName + "#"))
                    continue;
                // An instance can disappear between enumeration and reading, which throws
                // InvalidOperationException. That candidate is then skipped.
                try
                {
                    // The counter is opened read-only. Its raw "ID Process" value is the PID of
                    // the process behind that instance.
                    using (PerformanceCounter idCounter = new PerformanceCounter("Process", "ID Process", instance, true))
                    {
                        if ((int)idCounter.RawValue == process.Id)
                            return instance;
                    }
                }
                catch (InvalidOperationException) { }
            }
            // If no instance matches, the bare process name is used.
            return process.ProcessName;
        }

        private void frmPerformance_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Disposing the timer first stops new ticks from reading counters that are about to be
            // disposed.
            m_BackgroundTimer.Dispose();
            // Null-conditional disposal is needed because pfcNetwork may never have been created,
            // and every counter is null when Load closed the form early.
            foreach (PerformanceCounter pc in new PerformanceCounter[] { ramCounter, cpuCounterProcessor, cpuCounterUser, cpuCounterKernel, IOBytesPerSec, IOOpsPerSec, cpuCounterTotal, pfcNetwork })
            {
                pc?.Dispose();
            }
            // When the form is minimized or maximized, RestoreBounds holds the normal rectangle,
            // so the next Load restores a normal-sized window.
            m_cfg.Set(CLASS_NAME, "frmRect", (WindowState == System.Windows.Forms.FormWindowState.Normal) ? this.Bounds : this.RestoreBounds);
        }
        #endregion

        #region Memory graph
        private void picMemoryGraph_Paint(object sender, PaintEventArgs e)
        {
            // Each paint handler delegates to its graph, passing the client area so the border is
            // not drawn over.
            m_MemoryGraph.Paint(e.Graphics, picMemoryGraph.ClientRectangle);
        }
                
        private void picHandleGraph_Paint(object sender, PaintEventArgs e)
        {
            m_HandleGraph.Paint(e.Graphics, picHandleGraph.ClientRectangle);
        }

        private void picCpuGraph_Paint(object sender, PaintEventArgs e)
        {
            m_CpuGraph.Paint(e.Graphics, picCpuGraph.ClientRectangle);
        }

        private void picGCGraph_Paint(object sender, PaintEventArgs e)
        {
            m_GCGraph.Paint(e.Graphics, picGCGraph.ClientRectangle);
        }
        #endregion

        #region User interface handling
        /// <summary>
        /// Restarts timing and clears the history of all four graphs. The timer interval and graph
        /// widths stay as they are.
        /// </summary>
        private void btnResetAll_Click(object sender, EventArgs e)
        {
            m_sw.Reset();
            m_sw.Start();
            // Resetting to 0 keeps the auto-log schedule in line with the restarted stopwatch.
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

        private void btnSetMarkers_Click(object sender, EventArgs e)
        {
            // Sets a marker on every graph at the same moment, so the four curves can be compared
            // at one point in time.
            m_MemoryGraph.SetMarker();
            m_HandleGraph.SetMarker();
            m_CpuGraph.SetMarker();
            m_GCGraph.SetMarker();
            picMemoryGraph.Invalidate();
            picHandleGraph.Invalidate();
            picCpuGraph.Invalidate();
            picGCGraph.Invalidate();
        }

        private void btnLockMinMaxMemoryGraph_Click(object sender, EventArgs e)
        {
            // Locks the current min/max and marks the moment the lock was taken.
            m_MemoryGraph.LockMinMax();
            m_MemoryGraph.SetMarker();
            picMemoryGraph.Invalidate();
        }

        private void chkMemoryGraphLockScale_CheckedChanged(object sender, EventArgs e)
        {
            m_MemoryGraph.LockScale = chkMemoryGraphLockScale.Checked;
            picMemoryGraph.Invalidate();
        }

        private void chkMemoryGraphMarkAllMax_CheckedChanged(object sender, EventArgs e)
        {
            m_MemoryGraph.MarkAllMax = chkMemoryGraphMarkAllMax.Checked;
            picMemoryGraph.Invalidate();
        }

        /// <summary>
        /// Enabling the max lock seeds both spinners with a window of ±300 around the current
        /// scale, clamped at 0, and truncates the values to integers. For example, a ScaleMax of
        /// 450.7 gives a range of 150 to 750 and a value of 450; a ScaleMin of 120 gives 0 to 420.
        /// Setting Value raises ValueChanged, which writes the values back into the graph.
        /// </summary>
        private void chkMemoryGraphLockScaleMax_CheckedChanged(object sender, EventArgs e)
        {
            m_MemoryGraph.LockScaleMax = chkMemoryGraphLockScaleMax.Checked;
            picMemoryGraph.Invalidate();
            if(chkMemoryGraphLockScaleMax.Checked)
            { 
                numMemoryGraphMax.Enabled = true;
                numMemoryGraphMin.Enabled = true;

                float curMin = m_MemoryGraph.ScaleMin;
                float curMax = m_MemoryGraph.ScaleMax;


                numMemoryGraphMax.Minimum = (int)(curMax > 300 ? curMax - 300 : 0);
                numMemoryGraphMax.Maximum = (int)(curMax + 300);
                numMemoryGraphMax.Value = (int)curMax;

                numMemoryGraphMin.Minimum = (int)(curMin > 300 ? curMin - 300 : 0);
                numMemoryGraphMin.Maximum = (int)(curMin + 300);
                numMemoryGraphMin.Value = (int)curMin;

            }
            else
            {
                numMemoryGraphMax.Enabled = false;
                numMemoryGraphMin.Enabled = false;
            }
        }

        /// <summary>
        /// If min would exceed max, it is snapped back to max and the method returns. The
        /// assignment raises this handler again, and that second pass, now with min equal to max,
        /// applies ScaleMin, so the scale is written only once.
        /// </summary>
        private void numMemoryGraphMin_ValueChanged(object sender, EventArgs e)
        {
            if(numMemoryGraphMin.Value > numMemoryGraphMax.Value)
            {
                numMemoryGraphMin.Value = numMemoryGraphMax.Value;
                return;
            }
            m_MemoryGraph.ScaleMin = (float) numMemoryGraphMin.Value;
            picMemoryGraph.Invalidate();
        }

        /// <summary>
        /// Mirrors the min handler: max is never allowed below min, and the re-entrant call applies
        /// the clamped value.
        /// </summary>
        private void numMemoryGraphMax_ValueChanged(object sender, EventArgs e)
        {
            if(numMemoryGraphMax.Value < numMemoryGraphMin.Value)
            {
                numMemoryGraphMax.Value = numMemoryGraphMin.Value;
                return;
            }
            m_MemoryGraph.ScaleMax = (float)numMemoryGraphMax.Value;
            picMemoryGraph.Invalidate();
        }

        private void btnLockMinMaxGCGraph_Click(object sender, EventArgs e)
        {
            m_GCGraph.LockMinMax();
            m_GCGraph.SetMarker();
            picGCGraph.Invalidate();
        }
        private void btnLockMinMaxHandleGraph_Click(object sender, EventArgs e)
        {
            m_HandleGraph.LockMinMax();
            m_HandleGraph.SetMarker();
            picHandleGraph.Invalidate();
        }

        private void btnLockMinMaxCpuGraph_Click(object sender, EventArgs e)
        {
            m_CpuGraph.LockMinMax();
            m_CpuGraph.SetMarker();
            picCpuGraph.Invalidate();
        }

        private void chkMemoryGraphShowZero_CheckedChanged(object sender, EventArgs e)
        {
            m_MemoryGraph.AlwaysShowZero = chkMemoryGraphShowZero.Checked;
            picMemoryGraph.Invalidate();
        }

        private void chkHandleGraphShowZero_CheckedChanged(object sender, EventArgs e)
        {
            m_HandleGraph.AlwaysShowZero = chkHandleGraphShowZero.Checked;
            picHandleGraph.Invalidate();
        }

        private void chkHandleGraphLockScale_CheckedChanged(object sender, EventArgs e)
        {
            m_HandleGraph.LockScale = chkHandleGraphLockScale.Checked;
            picHandleGraph.Invalidate();
        }

        private void chkCpuGraphShowZero_CheckedChanged(object sender, EventArgs e)
        {
            m_CpuGraph.AlwaysShowZero = chkCpuGraphShowZero.Checked;
            picCpuGraph.Invalidate();
        }

        private void chkGCGraphShowZero_CheckedChanged(object sender, EventArgs e)
        {
            m_GCGraph.AlwaysShowZero = chkGCGraphShowZero.Checked;
            picGCGraph.Invalidate();
        }

        /// <summary>
        /// Every item in the list is a whole number of minutes, so the parse succeeds. For example,
        /// "30" gives InitGraphs(1800) seconds, which discards all graph history.
        /// </summary>
        private void cboDisplayTime_SelectedIndexChanged(object sender, EventArgs e)
        {
            int minutes = 360;
            Int32.TryParse(cboDisplayTime.Text, out minutes);
            InitGraphs(minutes * 60);
        }
       
        private void btnGarbageCollect_Click(object sender, EventArgs e)
        {
            // The reading before the collection is taken without forcing a GC.
            long before = GC.GetTotalMemory(false);
            GC.Collect();
            // Passing true makes GetTotalMemory collect and wait before it measures. For example,
            // 80 MB before and 30 MB after show "50.00 MB" freed.
            long after = GC.GetTotalMemory(true);

            lblMemBeforeGC.Text = (before / MegaByte).ToString("0.00") + " MB";
            lblMemAfterGC.Text = (after / MegaByte).ToString("0.00") + " MB";
            lblMemFreed.Text = ((before - after) / MegaByte).ToString("0.00") + " MB";
        }

        private void cboNetworkInterfaces_SelectedIndexChanged(object sender, EventArgs e)
        {
            var netBytes = new PerformanceCounter();
            netBytes.CategoryName = "Network Interface";
            netBytes.CounterName = "Current Bandwidth";
            netBytes.InstanceName = cboNetworkInterfaces.SelectedItem.ToString();
            // The bandwidth is read once and kept for the utilization calculation. The temporary
            // counter is disposed straight away.
            bandwidth = netBytes.NextValue();
            netBytes.Dispose();

            var pfc = new PerformanceCounter();
            pfc.CategoryName = "Network Interface";
            pfc.CounterName = "Bytes Total/sec";
            pfc.InstanceName = cboNetworkInterfaces.SelectedItem.ToString();
            // The previous interface counter is disposed before it is replaced, so only one
            // network counter stays open.
            pfcNetwork?.Dispose();
            pfcNetwork = pfc;
            // Configuration is written only when the choice differs from the name already saved.
            if (cboNetworkInterfaces.Text != NetworkAdapter)
            {
                m_cfg.Set(CLASS_NAME, "NetworkAdapter", cboNetworkInterfaces.Text);
                NetworkAdapter = cboNetworkInterfaces.Text;
            }
        }

        private void btnListCounters_Click(object sender, EventArgs e)
        {
            ListCounters();
        }

        private void cboAutoLogInterval_SelectedIndexChanged(object sender, EventArgs e)
        {
            int interval;
            // "off" fails to parse and disables auto-logging; "5" becomes 5000 ms.
            if (Int32.TryParse(cboAutoLogInterval.Text, out interval))
            {
                m_AutologInterval = interval*1000;
            }
            else
            {
                m_AutologInterval = 0;
            }
        }

        private void btnLogNow_Click(object sender, EventArgs e)
        {
            LogData();
        }

        #endregion
        #region timer
        private void m_BackgroundTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // With no synchronizing object set, Elapsed runs off the UI thread. BeginInvoke queues
            // timer_Tick on the UI thread without blocking the pool thread, so ticks run one at a
            // time there.
            if (InvokeRequired)
            {
                BeginInvoke(new BackgroundTimerElapsedDelegate(timer_Tick));
                return;
            }
            timer_Tick();
        }

        private delegate void BackgroundTimerElapsedDelegate();
        #endregion

        #region Graphs
        /// <summary>
        /// Samples every figure once per timer interval on the UI thread. A failed step is logged
        /// instead of being thrown into the message loop.
        /// </summary>
        private void timer_Tick()
        {
            // Records how far the tick got, so that a logged exception shows roughly which block
            // failed.
            int pos = 0;
            // Integer division drops the milliseconds; for example, 12345 ms is shown as 00:00:12.
            m_RunningTime = TimeSpan.FromSeconds(m_sw.ElapsedMilliseconds / 1000);
            lblRunningTime.Text = m_RunningTime.ToString();

            double memvalue;
            TimeSpan cputime;
            Process myProcess;
            // The process is looked up again on each tick to detect that it has exited. After
            // exit, the red label appears and the graphs stop receiving values.
            try { myProcess = Process.GetProcessById(m_WatchedProcessID); }
            catch { lblProcessStopped.Visible = true; return; }
            
            try { 
                pos = 100;
                // Memory
                memvalue = myProcess.NonpagedSystemMemorySize64 / MegaByte;
                // Each byte count is divided by 1024² and shown with two decimals; for example,
                // 52428800 bytes shows as "50.00 MB".
                lblNonpagedSystemMemorySizeCur.Text = memvalue.ToString("0.00") + " MB";
                pos = 101;
                memvalue = myProcess.PagedSystemMemorySize64 / MegaByte;
                lblPagedSystemMemorySizeCur.Text = memvalue.ToString("0.00") + " MB";
                memvalue = myProcess.PagedMemorySize64 / MegaByte;
                lblPagedMemorySizeCur.Text = memvalue.ToString("0.00") + " MB";
                memvalue = myProcess.PeakPagedMemorySize64 / MegaByte;
                lblPeakPagedMemorySize.Text = memvalue.ToString("0.00") + " MB";
                memvalue = myProcess.PrivateMemorySize64 / MegaByte;
                lblPrivateMemorySizeCur.Text = memvalue.ToString("0.00") + " MB";
                // Only private memory feeds the memory graph; the other sizes appear as labels
                // only.
                m_MemoryGraph.NextValue = memvalue;
                picMemoryGraph.Invalidate();
                memvalue = myProcess.VirtualMemorySize64 / MegaByte;
                lblVirtualMemorySizeCur.Text = memvalue.ToString("0.00") + " MB";
                memvalue = myProcess.PeakVirtualMemorySize64 / MegaByte;
                lblPeakVirtualMemorySize.Text = memvalue.ToString("0.00") + " MB";
                memvalue = myProcess.WorkingSet64 / MegaByte;
                lblWorkingSetCur.Text = memvalue.ToString("0.00") + " MB";
                memvalue = myProcess.PeakWorkingSet64 / MegaByte;
                lblPeakWorkingSet.Text = memvalue.ToString("0.00") + " MB";


                memvalue = myProcess.HandleCount;
                lblHandleCountCur.Text = memvalue.ToString();
                // The kernel handle count feeds the handle graph.
                m_HandleGraph.NextValue = memvalue;
                picHandleGraph.Invalidate();

                pos = 150;
                // Per the Win32 API, flags 0 and 1 return the current GDI and USER object counts,
                // and flags 2 and 4 return their peaks. The handle comes from the process opened
                // in Load.
                memvalue = GetGuiResources(m_WatchedProcess.Handle, 0);
                lblGDIHandleCountCur.Text = memvalue.ToString();
                pos = 151;
                memvalue = GetGuiResources(m_WatchedProcess.Handle, 1);
                lblUserHandleCountCur.Text = memvalue.ToString();

                memvalue = GetGuiResources(m_WatchedProcess.Handle, 2);
                lblPeakGDIHandleCount.Text = memvalue.ToString();
                memvalue = GetGuiResources(m_WatchedProcess.Handle, 4);
                lblPeakUserHandleCount.Text = memvalue.ToString();

                // timing
                cputime = myProcess.PrivilegedProcessorTime;
                lblPrivilegedProcessorTime.Text = cputime.ToString();
                cputime = myProcess.TotalProcessorTime;
                lblTotalProcessorTime.Text = cputime.ToString();
                cputime = myProcess.UserProcessorTime;
                lblUserProcessorTime.Text = cputime.ToString();

                // This figure always comes from this application's own heap, whichever process is
                // being watched.
                memvalue = GC.GetTotalMemory(false) / MegaByte;
                lblGCAllocatedCur.Text = memvalue.ToString("0.00") + " MB";
                m_GCGraph.NextValue = memvalue;
                picGCGraph.Invalidate();

                pos = 200;
                // A rate counter returns 0 on its first NextValue, so the first tick after
                // InitGraphs shows 0 for the counter-based figures.
                lblCPUCounterTotal.Text = cpuCounterTotal.NextValue().ToString("##0.0") + " %";

                float wert = cpuCounterProcessor.NextValue();
                // The process counter is summed over all cores. For example, a raw value of 200 on
                // 8 processors is shown as 25.0 %.
                lblCPUCounter.Text = (wert / m_processors).ToString("##0.0") + " %";
                m_CpuGraph.NextValue = wert / m_processors;
                picCpuGraph.Invalidate();

                wert = cpuCounterUser.NextValue();
                lblCPUCounterUser.Text = (wert / m_processors).ToString("##0.0") + " %";



                wert = cpuCounterKernel.NextValue();
                lblCPUCounterKernel.Text = (wert / m_processors).ToString("##0.0") + " %";

                wert = IOBytesPerSec.NextValue();
                // Bytes per second are divided by 1024 before display.
                lblIOBytesPerSec.Text = (wert / KiloByte).ToString("0.00") + " kb";
                wert = IOOpsPerSec.NextValue();
                lblIOOpsPerSec.Text = wert.ToString("0");

                wert = ramCounter.NextValue();
                lblProcessRAM.Text = (wert / MegaByte).ToString("0.00")+" MB";

                if (pfcNetwork != null)
                {
                    var net = pfcNetwork.NextValue();
                    lblBytesTotalSec.Text = (net / (1024 * 1024)).ToString("0.00");
                    // Bytes are converted to bits and compared with the link speed. For example,
                    // 1,250,000 B/s on a 100,000,000 bit/s link gives 10.00%.
                    double util = 100 * (net * 8) / bandwidth;
                    lblUtilization.Text = util.ToString("##0.00") + "%";
                }
                // Logs at most once per tick once the interval has passed. For example, with 5000
                // ms, a tick at 5200 ms logs and the next is due after 10200 ms.
                if (m_AutologInterval > 0 && m_sw.ElapsedMilliseconds > m_LastAutolog + m_AutologInterval)
                {
                    LogData();
                    m_LastAutolog = m_sw.ElapsedMilliseconds;
                }

            }
            catch(Exception ex)
            {
                // The exception is logged together with the last pos value reached.
                clsLogging.WriteException(CLASS_TYPE, "frmPerformance", "timer_Tick", "pos=" + pos.ToString(), ex);
            }
        }

        /// <summary>
        /// Logs every counter category on the machine and adds each name to the category box. For
        /// each category it logs the instance names, then the counters of the first instance;
        /// categories with no instances have their counters listed directly.
        /// </summary>
        private void ListCounters()
        {
            foreach (ProcessThread pt in m_WatchedProcess.Threads)
            {
            }
            PerformanceCounterCategory[] pcc = PerformanceCounterCategory.GetCategories();
            cboCategories.Items.Clear();
            foreach (PerformanceCounterCategory pc in pcc)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.High, clsCore.enmClassTypes.LabAutomation, CLASS_NAME, "ListCounters", pc.CategoryName);
                cboCategories.Items.Add(pc.CategoryName);
                // Counters of a multi-instance category can only be listed for a named instance,
                // so the first instance stands in for the rest.
                string[] instances = pc.GetInstanceNames();
                if(instances.Length == 0)
                {
                    foreach (PerformanceCounter counter in pc.GetCounters())
                    {
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.High, clsCore.enmClassTypes.LabAutomation, CLASS_NAME, "ListCounters", "----- " + counter.CounterName);
                    }
                }
                else
                {
                    foreach (string instance in instances)
                    {
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.High, clsCore.enmClassTypes.LabAutomation, CLASS_NAME, "ListCounters", "+++++ Instance name: "+ instance);
                    }
                    foreach (PerformanceCounter counter in pc.GetCounters(instances[0]))
                    {
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.High, clsCore.enmClassTypes.LabAutomation, CLASS_NAME, "ListCounters", "----- " + counter.CounterName);
                    }
                }
            }
        }

        /// <summary>
        /// The display time is given in seconds. The graphs hold at most one point per pixel of
        /// width, and the timer is stretched so that the full width covers the display time.
        /// </summary>
        private void InitGraphs(int displayTime)
        {
            // All four graphs use the memory graph's width, since they share a size. Assuming a
            // client width of 606, 10 minutes (600 s) gives width 600, while 30 minutes gives 606.
            int graphWidth = (displayTime < picMemoryGraph.ClientSize.Width) ? displayTime : picMemoryGraph.ClientSize.Width;
            m_MemoryGraph = new clsRollingGraph(graphWidth);
            m_MemoryGraph.ValueUnit = "MB";
            m_MemoryGraph.FontColor = Color.Black;
            m_MemoryGraph.GridColor = Color.Red;
            m_MemoryGraph.GridYSpacing = 20;
            m_MemoryGraph.GraphName = "mem";

            m_HandleGraph = new clsRollingGraph(graphWidth);
            m_HandleGraph.ValueUnit = "";
            m_HandleGraph.FontColor = Color.Black;
            m_HandleGraph.GridColor = Color.Red;
            m_HandleGraph.GridYSpacing = 20;

            m_CpuGraph = new clsRollingGraph(graphWidth);
            m_CpuGraph.ValueUnit = "%";
            m_CpuGraph.FontColor = Color.Black;
            m_CpuGraph.GridColor = Color.Red;
            m_CpuGraph.GridYSpacing = 20;

            m_GCGraph = new clsRollingGraph(graphWidth);
            m_GCGraph.ValueUnit = "MB";
            m_GCGraph.FontColor = Color.Black;
            m_GCGraph.GridColor = Color.Red;
            m_GCGraph.GridYSpacing = 20;

            // The new graphs take over the current checkbox states so that the zero-line option
            // survives a rebuild.
            m_MemoryGraph.AlwaysShowZero = chkMemoryGraphShowZero.Checked;
            m_HandleGraph.AlwaysShowZero = chkHandleGraphShowZero.Checked;
            m_CpuGraph.AlwaysShowZero = chkCpuGraphShowZero.Checked;
            m_GCGraph.AlwaysShowZero = chkGCGraphShowZero.Checked;

            picMemoryGraph.Invalidate();
            picHandleGraph.Invalidate();
            picCpuGraph.Invalidate();
            picGCGraph.Invalidate();

            // The stopwatch and auto-log restart together so that the running time and the log
            // schedule match the fresh graphs.
            m_sw.Reset();
            m_sw.Start();
            m_LastAutolog = 0;
            // When there are at least as many pixels as seconds, the timer samples once per
            // second. Otherwise the integer result spreads the time over the width; for example,
            // 1800000 / 606 gives 2970 ms.
            if (displayTime <= graphWidth)
            {
                m_BackgroundTimer.Interval = 1000;
            }
            else
            {
                m_BackgroundTimer.Interval = (1000 * displayTime) / graphWidth;
            }
            lblTickInterval.Text = m_BackgroundTimer.Interval.ToString();
            // A tick runs immediately so that the labels fill before the first timer interval
            // passes.
            timer_Tick();
            m_BackgroundTimer.Enabled = true;

        }

        /// <summary>
        /// Writes the checked groups of figures as single log lines. It is called from the Log now
        /// button and from the auto-log step in timer_Tick.
        /// </summary>
        private void LogData()
        {
            double memvalue, gcMemValue;
            Process myProcess;
            int handleCount, guiHandleCount, userHandleCount;

            try
            {
                myProcess = Process.GetProcessById(m_WatchedProcessID);
            }
            catch
            {
                // If the process has exited, nothing is logged and no error is raised.
                return;
            }

            if (chkLogMemory.Checked)
            {
                memvalue = myProcess.PrivateMemorySize64 / MegaByte;
                // The GC figure is this application's own heap, as in timer_Tick.
                gcMemValue = GC.GetTotalMemory(false) / MegaByte;
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.System, clsCore.enmClassTypes.LabAutomation, CLASS_NAME, "LogData",
                    "Private memory: " + memvalue.ToString("0.00") + "MB, GC allocated: " + gcMemValue.ToString("0.00") + "MB");
            }
            if (chkLogHandles.Checked)
            {
                handleCount = myProcess.HandleCount;
                // Flags 0 and 1 give the current GDI and USER counts, which are the same figures
                // timer_Tick shows.
                guiHandleCount = GetGuiResources(m_WatchedProcess.Handle, 0);
                userHandleCount = GetGuiResources(m_WatchedProcess.Handle, 1);
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.System, clsCore.enmClassTypes.LabAutomation, CLASS_NAME, "LogData",
                    "Handles: " + handleCount.ToString() + ", GDI handles: " + guiHandleCount.ToString() + ", User handles: " + userHandleCount.ToString());

            }

        }
        #endregion

    }
}
