/*
 * A Windows Forms monitor that receives debug messages through a named mailslot and shows them
 * with timestamps in a text box. A timer polls the mailslot, reads each message, and uses its
 * leading type number to choose between appending text, clearing the display, opening or closing a
 * log file, and changing or closing the window. MessageProtocol takes every displayed line,
 * including user comments, and feeds the log file, the match counter and the pause buffer. Load
 * must create the mailslot before it enables the timer, so the polling code can use oMS without a
 * null check.
 */
using TORLATIX.Core;
using TORLATIX.Core.Comm;
using System;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace DebugMonitorNET
{
    public partial class frmDebugMonitorNET : Form
    {
        /// <summary>
        /// Used with WM_SETREDRAW to turn repainting of the message text box off and on during
        /// large batches.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        public static extern Int32 SendMessage(IntPtr hWnd, Int32 wMsg, bool wParam, Int32 lParam);

        // Typ-nummer der Mailslot-protokolle
        const int e_MLDMSetText = 0;
        /// <summary>
        /// Message type numbers read from the first two bytes of each mailslot message; type 2 has
        /// no case in the tick handler and is ignored.
        /// </summary>
        const int e_MLDMSetUnicodeText = 8;
        const int e_MLDMCls = 1;
        const int e_MLDMSetWatchValue = 2;
        const int e_MLDMOpenLogFile = 3;
        const int e_MLDMCloseLogFile = 4;
        const int e_MLDMWinMinimize = 5;
        const int e_MLDMWinRestore = 6;
        const int e_MLDMExit = 7;

        /// <summary>
        /// The standard Windows redraw-control message number.
        /// </summary>
        const int WM_SETREDRAW = 11;

        /// <summary>
        /// Receive buffer passed by ref to ReadData; DataLen then holds the byte count of the
        /// message just read.
        /// </summary>
        byte[] Data = new byte[50000];          // Puffer für den Mailslot
        UInt32 DataLen;
        /// <summary>
        /// Messages read since start or the last reset; shown in the count label and the window
        /// title.
        /// </summary>
        int m_MessageCount;

        /// <summary>
        /// While true, MessageProtocol collects lines in m_PausedText instead of the text box.
        /// </summary>
        bool m_IsPausing = false;
        string m_PausedText = "";
        /// <summary>
        /// Drives the run-time label; restarted on reset and when a log file is opened.
        /// </summary>
        System.Diagnostics.Stopwatch m_StopWatch = new System.Diagnostics.Stopwatch();

        System.IO.FileStream m_LogStream = null;
        clsMailslot oMS = null;
        clsConfiguration m_cfg;

        /// <summary>
        /// The window icon is taken from the running executable.
        /// </summary>
        public frmDebugMonitorNET()
        {
            InitializeComponent();
            this.Icon = System.Drawing.Icon.ExtractAssociatedIcon(System.Windows.Forms.Application.ExecutablePath);
        }

        /// <summary>
        /// Builds the title from the assembly version, reads an optional mailslot suffix, creates
        /// the mailslot, restores the saved window position and only then starts polling.
        /// </summary>
        private void frmDebugMonitorNET_Load(object sender, EventArgs e)
        {
            Version version = Assembly.GetExecutingAssembly().GetName().Version;
            this.Text = "TORLATIX DebugMonitorNET V" + version.Major + "." + version.Minor + "." + version.Build + "." + version.Revision + "(.Net 4)";
            m_MonoFont = new Font(FontFamily.GenericMonospace, 8);
            m_DefaultFont = this.txtMessageProtokoll.Font;
            m_StopWatch.Restart();

            String MailSlotPostfix = "";

            // parse command line datasource and mailslot name which is after the -p parameter...
            string[] sCommadLineParams = System.Environment.GetCommandLineArgs();
            // GetCommandLineArgs includes the program path; if several arguments start with -p,
            // the last one wins.
            foreach (string s in sCommadLineParams)
            {
                if (s.StartsWith("-p"))
                {
                    // For example "-p Test" gives "Test", so the mailslot name becomes
                    // "MLMailSlotDataToDebugTest".
                    MailSlotPostfix = s.Remove(0, 2).Trim();
                }
            }
            this.lblMailSlotPostfix.Text = MailSlotPostfix;

            // connect MRU to counting boxx
            clsMRU mru_CountStrings = new clsMRU();
            // Wires the count search combo box to an MRU list kept under the key "CountStrings".
            mru_CountStrings.Init(null, "CountStrings");
            mru_CountStrings.Connect(cboSearchForCount);

            // If the mailslot cannot be created the form closes before the timer is enabled, so no
            // tick runs.
            try
            {
                if (!OpenMailslot(MailSlotPostfix))
                {
                    this.Close();
                    return;
                }
            }
            catch
            {
                // Any exception escaping here is reported as the core library being absent.
                MessageBox.Show(this, "TORLATIX.Core.dll is missing.", "DebugMonitorNET");
                this.Close();
                return;
            }

            m_cfg = new clsConfiguration(clsCore.RunningAppName);

            // position form on last pos..
            Rectangle rWinPos = m_cfg.GetRectangle("DebugMonitor", "frmRect", Bounds);
            // Places the form at the saved rectangle, falling back to the current bounds when
            // nothing was stored.
            clsMaWin.MoveFormToPosition(this, clsMaW.enmPositions.left, clsMaW.enmPositions.top, rWinPos, Bounds.Width, 300);

            // Enabled last so that oMS and m_cfg exist before the first tick.
            this.timer1.Enabled = true;
        }

        /// <summary>
        /// RestoreBounds is saved when minimized or maximized so the next start gets a normal-sized
        /// window.
        /// </summary>
        private void frmDebugMonitorNET_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (m_cfg != null)
            {
                // save form coordinates for next startup
                m_cfg.Set("DebugMonitor", "frmRect", WindowState == FormWindowState.Normal ? this.Bounds : this.RestoreBounds);
            }
            // Runs even when Load closed early, since CloseLogFile ignores a null stream.
            CloseLogFile();
        }

        private bool OpenMailslot(string sMailSlotPostfix)
        {
            try
            {
                oMS = new clsMailslot();
                // A nonzero result counts as failure; a second instance using the same suffix is
                // the likely cause.
                if (oMS.CreateMailslot("MLMailSlotDataToDebug" + sMailSlotPostfix) != 0)
                {
                    MessageBox.Show(this, "Failed to create the mailslot.\r\nDebugMonitorNet is probably already running.", "DebugMonitorNET");
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, "Exception in OpenMailslot(): " + ex.Message, "DebugMonitorNET");
                return false;
            }
        }

        private void btnResetLog_Click(object sender, EventArgs e)
        {
            ResetLog();
        }

        /// <summary>
        /// Toggles pausing; on resume MessageProtocol(null) flushes the buffered lines into the
        /// text box.
        /// </summary>
        private void btnPause_Click(object sender, EventArgs e)
        {
            if (m_IsPausing)
            {
                m_IsPausing = false;
                btnPause.BackColor = Color.Green;
                MessageProtocol(null);
            }
            else
            {
                m_IsPausing = true;
                btnPause.BackColor = Color.Red;
            }
        }
        /// <summary>
        /// dlgOpenLogFile is a save dialog, so the user may name a file that does not exist yet.
        /// </summary>
        private void btnOpenLogFile_Click(object sender, EventArgs e)
        {
            dlgOpenLogFile.RestoreDirectory = true;
            dlgOpenLogFile.DefaultExt = "log";
            dlgOpenLogFile.Filter = "log files (*.log)|*.log";
            dlgOpenLogFile.InitialDirectory = @"c:\";
            if (this.dlgOpenLogFile.ShowDialog() == DialogResult.OK)
            {
                if (OpenLogFile(dlgOpenLogFile.FileName))
                {
                    this.lblLogFile.Text = dlgOpenLogFile.FileName;
                }
            }
        }

        /// <summary>
        /// Clears the label even when no file was open.
        /// </summary>
        private void btnCloseLogFile_Click(object sender, EventArgs e)
        {
            CloseLogFile();
            this.lblLogFile.Text = "";
        }

        /// <summary>
        /// Copies the whole text box, not the pause buffer.
        /// </summary>
        private void btnCopyToClipboard_Click(object sender, EventArgs e)
        {
            CopyToClipboard();
        }

        /// <summary>
        /// Both fonts are created in Load; the default is the text box font captured there.
        /// </summary>
        private void chkMonospacedFont_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chkMonospacedFont.Checked)
                this.txtMessageProtokoll.Font = m_MonoFont;
            else
                this.txtMessageProtokoll.Font = m_DefaultFont;
        }

        private void chkStayOnTop_CheckedChanged(object sender, EventArgs e)
        {
            this.TopMost = chkStayOnTop.Checked;
        }


        int m_MsgCount;

        /// <summary>
        /// Goes through MessageProtocol, so the comment is timestamped, logged, counted and
        /// buffered while paused, just like a received message.
        /// </summary>
        private void btnInsertComment_Click(object sender, EventArgs e)
        {
            String sTemp = String.Format("+++_Internal.Comment(): CCCC, _: {0}", txtComment.Text);
            MessageProtocol(sTemp);
        }

        Font m_DefaultFont;
        Font m_MonoFont;
        /// <summary>
        /// Last whole second written to the run-time label, so the label only changes once per
        /// second.
        /// </summary>
        long m_LastDisplayOfTime;
        /// <summary>
        /// Number of lines containing the count search text; reset by ResetLog.
        /// </summary>
        int m_TxtFountCnt;

        /// <summary>
        /// Polls the mailslot, updates status labels and processes messages; the interval drops to
        /// 1 ms while more than one message waits and is 100 ms otherwise.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            UInt32 dwMessageCount = 0;
            UInt32 dwMessageSize = 0;
            UInt32 i = 0;                                       // loop counter
            bool bReadFailed = false;

            // On a failed check the label shows "Error" and nothing is read on this tick.
            if (oMS.CheckMailslot(out dwMessageCount, out dwMessageSize) == 0)
                this.lblWaitingMessages.Text = dwMessageCount.ToString();
            else
            {
                this.lblWaitingMessages.Text = "Error";
                return;
            }

            // statisktik
            long lMillisec = (m_StopWatch.ElapsedMilliseconds / 1000);
            // Seconds, despite the name: 61500 ms gives 61, shown as "00:01:01".
            if (lMillisec != m_LastDisplayOfTime)
            {
                this.lblRunTime.Text = TimeSpan.FromSeconds(lMillisec).ToString();
                m_LastDisplayOfTime = lMillisec;
            }

            // bei vielen Nachrichten schnell hintereinander: Interval der timer1 verkleinern
            if (dwMessageCount > 1)
                timer1.Interval = 1;
            else
                timer1.Interval = 100;         // 100ms = 600 pro Minute

            // check if there are messages...
            if (dwMessageCount > 0)
            {
                // performance ver 1.1.0.4: if there are a lot of messages, then hid textbox to speed up
                if (dwMessageCount > 30 && m_IsPausing == false)
                {
                    // With a big backlog the text box stops repainting and is hidden, so appending
                    // 30 lines causes no per-line redraw; when paused the box is left as it is,
                    // since lines go to the buffer.
                    SendMessage(this.txtMessageProtokoll.Handle, WM_SETREDRAW, false, 0);
                    txtMessageProtokoll.Visible = false;
                }

                // With 30 or fewer waiting the body runs once per tick; with more it reads up to
                // 30, e.g. 45 waiting gives 30 reads now and the rest on later 1 ms ticks.
                do
                {
                    // A failed read ends the batch and skips the count label update.
                    if (oMS.ReadData(ref Data, out DataLen) != 0)
                    {
                        bReadFailed = true;
                        break;
                    }

                    m_MessageCount++;

                    // Little-endian 16-bit type: bytes 0x08, 0x00 give 8, Unicode text.
                    int nType = Data[0] + Data[1] * 256;
                    m_MsgCount++;

                    string text;
                    switch (nType)
                    {
                        case e_MLDMSetText:
                            // Text messages carry their payload from byte 4; the system ANSI code
                            // page decodes type 0 and UTF-16 decodes type 8.
                            text = System.Text.Encoding.Default.GetString(Data, 4, (int)DataLen - 4);
                            MessageProtocol(text);
                            break;
                        case e_MLDMSetUnicodeText:
                            text = System.Text.Encoding.Unicode.GetString(Data, 4, (int)DataLen - 4);
                            MessageProtocol(text);
                            break;
                        case e_MLDMCls:
                            ResetLog();
                            break;
                        case e_MLDMOpenLogFile:
                            // The log file path starts at byte 2, not 4 as in the text types.
                            text = System.Text.Encoding.Default.GetString(Data, 2, (int)DataLen - 2);
                            if (OpenLogFile(text))
                            {
                                this.lblLogFile.Text = text;
                            }
                            break;
                        case e_MLDMCloseLogFile:
                            CloseLogFile();
                            this.lblLogFile.Text = "";
                            break;
                        case e_MLDMWinMinimize:
                            this.WindowState = FormWindowState.Minimized;
                            break;
                        case e_MLDMWinRestore:
                            this.WindowState = FormWindowState.Normal;
                            break;
                        // Closing the form also ends this application, since it is the main form.
                        case e_MLDMExit:
                            this.Close();
                            break;
                        default:
                            break;
                    }
                    i++;
                } while ((i < 30) && (dwMessageCount > 30));

                // aktualisieren der Anzeige:
                if (!bReadFailed)
                {
                    // The window title is replaced by the message count, overwriting the version
                    // title set in Load.
                    lblMessageCount.Text = m_MessageCount.ToString();
                    this.Text = lblMessageCount.Text;
                }

                // Wenn die textbox nicht ins resume gesetzt wurde, dann ist sie noch unsichtbar
                if (txtMessageProtokoll.Visible == false)
                {
                    // Any box hidden above is shown again here, and ScrollToCaret moves the view
                    // to the newest text.
                    SendMessage(this.txtMessageProtokoll.Handle, WM_SETREDRAW, true, 0);
                    this.txtMessageProtokoll.Visible = true;
                    this.txtMessageProtokoll.ScrollToCaret();
                }
            }
        }

        /// <summary>
        /// Also restarts the stopwatch, so the run time counts from the reset; the pause buffer is
        /// dropped too.
        /// </summary>
        private void ResetLog()
        {
            txtMessageProtokoll.Text = "";
            m_PausedText = "";
            m_MessageCount = 0;
            lblMessageCount.Text = m_MessageCount.ToString();
            m_StopWatch.Restart();
            m_TxtFountCnt = 0;
            lblSearchForCount.Text = "---";
        }


        /// <summary>
        /// Only one log file is open at a time; FileMode.Create empties an existing file of the
        /// same name.
        /// </summary>
        private bool OpenLogFile(string name)
        {
            try
            {
                if (m_LogStream != null)
                {
                    CloseLogFile();
                }
                // Restarting the stopwatch makes the run time count from the start of the log.
                m_LogStream = System.IO.File.Open(name, System.IO.FileMode.Create);
                m_StopWatch.Restart();
                return true;
            }
            catch
            {
                MessageBox.Show(this, "The log file could not be opened");
                return false;
            }
        }

        /// <summary>
        /// Safe to call with no file open.
        /// </summary>
        private void CloseLogFile()
        {
            try
            {
                if (m_LogStream != null)
                {
                    m_LogStream.Close();
                    m_LogStream.Dispose();
                }
            }
            catch
            {
                MessageBox.Show(this, "Error closing the log file");
                return;
            }
            finally
            {
                // Cleared even when closing throws, so later writes are skipped rather than
                // retried.
                m_LogStream = null;
            }
        }

        /// <summary>
        /// Writes UTF-8 without a byte order mark, whatever encoding the message arrived in; does
        /// nothing when no file is open.
        /// </summary>
        private void WriteToLogFile(String text)
        {
            try
            {
                if (m_LogStream != null)
                {
                    byte[] bytes = System.Text.Encoding.UTF8.GetBytes(text);
                    m_LogStream.Write(bytes, 0, bytes.Length);
                }
            }
            catch
            {
                MessageBox.Show(this, "Error writing to log file");
            }
        }

        private void CopyToClipboard()
        {
            Clipboard.Clear();
            if (this.txtMessageProtokoll.Text.Length > 0)
            {
                // SetText rejects an empty string, hence the length check; Clear ensures an empty
                // log leaves the clipboard empty.
                Clipboard.SetText(this.txtMessageProtokoll.Text);
            }
        }

        /// <summary>
        /// Central path for displayed text: null means flush the pause buffer only, any other text
        /// is timestamped and handled.
        /// </summary>
        private void MessageProtocol(String text)
        {
            string s;

            
            // Lines are logged before the pause check, so the log file stays complete while the
            // display is paused.
            if (text != null)
            {
                s = DateTime.Now.ToLongTimeString() + " " + text + "\r\n";

                // write to logfile /////////////////////////////////////
                WriteToLogFile(s);
            }
            else
            {
                s = "";                        // reset datenstring. Sonst wird beim UnPause derselbe text nochmals angehängt.
            }

            #region count text ///////////////////////////////////////
            // Counts lines, not occurrences: a line containing the search text twice adds one.
            if (this.chkCountText.Checked && cboSearchForCount.Text.Length > 0)
            {
                if (s.Contains(cboSearchForCount.Text))
                {
                    m_TxtFountCnt++;
                    lblSearchForCount.Text = m_TxtFountCnt.ToString();
                }
            }
            #endregion ///////////////////////////////////////////////

            #region pause ////////////////////////////////////////////
            // While paused, lines accumulate in the buffer and nothing reaches the text box.
            if (m_IsPausing)
            {
                this.m_PausedText += s;
                // if the paused string is too long...
                if (this.m_PausedText.Length > 15000)

                {
                    // At over 15000 characters the oldest 3000 are dropped, e.g. 15200 becomes
                    // 12200; this may cut a line in half.
                    this.m_PausedText = m_PausedText.Remove(0, 3000);
                }
                return;
            }
            #endregion //////////////////////////////////////////////

            #region unpause
            else
            {
                // The first line after resuming, or the null flush, carries the whole buffer with
                // it.
                if (m_PausedText.Length > 0)
                {
                    s = m_PausedText + s;
                    m_PausedText = "";
                }
            }
            #endregion
            

            // Trims the oldest 20000 characters once the box holds over 80000, keeping it roughly
            // between 60000 and 80000.
            if (this.txtMessageProtokoll.Text.Length > 80000)
            {
                this.txtMessageProtokoll.Text = this.txtMessageProtokoll.Text.Remove(0, 20000);
            }
            // AppendText keeps the caret at the end, so the view follows new lines.
            this.txtMessageProtokoll.AppendText(s);
        }
    }
}
