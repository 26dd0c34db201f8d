/*
 * Drives a rule machine service and its host process from a Windows Forms editor, using fields the
 * partial form shares across handlers. The handlers that open a service client here first store
 * the result of RMIsConnected in m_RMVersion and proceed only when it is non-empty; each opens a
 * fresh client and disposes it before refreshing the lists. One part shows and deletes predefined
 * position layouts and inspects or ends queued rules, whose rows hold the key text in their first
 * sub-item. Another part starts and stops the rule machine executable, either directly or through
 * a Task Scheduler task. When stopping fails or scheduling is chosen without m_runAsAdmin, the
 * form offers to relaunch itself elevated.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.IO;
using System.Threading;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Diagnostics;
using TaskScheduler;

namespace TORLATIX.ValvaRia.RM.UI
{
    public partial class frmRuleDefinition : Form
    {
        

        /// <summary>
        /// Auswahl Kanallayout
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void listViewPredifinedRulePositions_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Edits to the open rule position are saved first, because m_rulePos is dropped
            // further down once a predefined layout replaces it in the editor.
            if (m_rulePos != null)
            {
                SaveRulePosition(false);
            }
            // An empty version string means there is no connection, and the handler then changes
            // nothing, not even the selection state.
            m_RMVersion = RMIsConnected();
            if (!string.IsNullOrEmpty(m_RMVersion))
            {
                if (listViewPredifinedRulePositions.SelectedItems.Count > 0)
                {
                    using (PRuleMachine.RuleMachineInterfaceClient c = new PRuleMachine.RuleMachineInterfaceClient())
                    {
                        // The first sub-item text is the layout key the service looks the
                        // definition up by; the result is kept in m_posdef for later use by the
                        // form.
                        m_posdef = c.GetDefaultPosition(listViewPredifinedRulePositions.SelectedItems[0].SubItems[0].Text);
                    }

                    ShowPositionDefinition(m_posdef);

                    // Unless the user is about to save it as a predefined layout, the shown
                    // definition is locked; SetReadonly leaves tab controls and pages enabled, so
                    // the tabs can still be switched.
                    if (!checkBoxSaveAsPredefined.Checked)
                    {
                        SetReadonly(tabControlPositionSettings, true);
                    }

                    // The rule position and its list selection are cleared, so the save at the top
                    // of the next call does not write the predefined layout's values into a rule
                    // position.
                    if (m_rulePos != null)
                    {
                        m_rulePos = null;
                        listViewRulePositions.SelectedItems.Clear();
                    }
                }
            }
        }


        /// <summary>
        /// Kontrolle schreibgeschützt anzeigen, alle Elemente rekursiv herunterverfolgen
        /// </summary>
        /// <param name="control"></param>
        /// <param name="readOnly"></param>
        private void SetReadonly(Control control, bool readOnly)
        {
            // A grid is switched to ReadOnly instead of being disabled, so its values cannot be
            // edited but it is not greyed out like the other controls.
            if (control is DataGridView)
            {
                (control as DataGridView).ReadOnly = readOnly;
            }
            else if (!(control is TabControl) && !(control is TabPage))
            {
                // Calling this again with false walks the same tree and enables every control it
                // disabled, along with any that were disabled for other reasons.
                control.Enabled = !readOnly;
            }

            // Recursion reaches controls nested in panels, group boxes and tab pages, so passing
            // the tab control locks the whole settings area.
            foreach (Control ctrl in control.Controls)
            {
                SetReadonly(ctrl, readOnly);
            }
        }

        /// <summary>
        /// Kanallayout   Doppelklick
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void listViewPredifinedRulePositions_DoubleClick(object sender, EventArgs e)
        {
            // Loads the same layout as a selection change, but without saving the current rule
            // position, locking the tabs or clearing m_rulePos.
            m_RMVersion = RMIsConnected();
            if (!string.IsNullOrEmpty(m_RMVersion))
            {
                if (listViewPredifinedRulePositions.SelectedItems.Count > 0)
                {
                    using (PRuleMachine.RuleMachineInterfaceClient c = new PRuleMachine.RuleMachineInterfaceClient())
                    {
                        m_posdef = c.GetDefaultPosition(listViewPredifinedRulePositions.SelectedItems[0].SubItems[0].Text);
                    }

                    ShowPositionDefinition(m_posdef);
                }
            }
        }

        /// <summary>
        /// Taste Löschen    gespeichertes Kanallayout löschen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonDeleteDefaultPosition_Click(object sender, EventArgs e)
        {
            m_RMVersion = RMIsConnected();
            if (!string.IsNullOrEmpty(m_RMVersion))
            {
                if (listViewPredifinedRulePositions.SelectedItems.Count > 0)
                {
                    using (PRuleMachine.RuleMachineInterfaceClient c = new PRuleMachine.RuleMachineInterfaceClient())
                    {
                        // The layout is removed by the key text from the first sub-item;
                        // afterwards the editor is emptied and the list is refilled, so the
                        // deleted entry disappears from view.
                        c.RemoveDefaultPosition(listViewPredifinedRulePositions.SelectedItems[0].SubItems[0].Text);
                    }

                    ShowPositionDefinition(null);
                    FillPredefinedPositionList();
                }
            }
        }

        /// <summary>
        /// Taste Stack   Auftrag entfernen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonQueueRemove_Click(object sender, EventArgs e)
        {
            m_RMVersion = RMIsConnected();
            if (!string.IsNullOrEmpty(m_RMVersion))
            {
                if (listViewQueue.SelectedItems.Count > 0)
                {
                    using (PRuleMachine.RuleMachineInterfaceClient c = new PRuleMachine.RuleMachineInterfaceClient())
                    {
                        // The first sub-item must hold GUID text or Guid.Parse throws; the rule is
                        // fetched again so that removal goes through its InternalID, and a null
                        // result removes nothing.
                        PRuleMachine.Rule rule = c.GetQueuedRule(Guid.Parse(listViewQueue.SelectedItems[0].SubItems[0].Text));
                        if (rule != null)
                        {
                            c.RemoveRule(rule.InternalID);
                        }
                    }

                    // The queue list is rebuilt even when no rule was removed, so it also reflects
                    // changes made by the machine itself.
                    UpdateQueueList();
                }
            }
        }

        /// <summary>
        /// neu Stack   Auftrag stoppen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonQueueStop_Click(object sender, EventArgs e)
        {
            m_RMVersion = RMIsConnected();
            if (!string.IsNullOrEmpty(m_RMVersion))
            {
                if (listViewQueue.SelectedItems.Count > 0)
                {
                    using (PRuleMachine.RuleMachineInterfaceClient c = new PRuleMachine.RuleMachineInterfaceClient())
                    {
                        PRuleMachine.Rule rule = c.GetQueuedRule(Guid.Parse(listViewQueue.SelectedItems[0].SubItems[0].Text));
                        if (rule != null)
                        {
                            // Stopping only marks the rule done and leaves it in the queue;
                            // removing it is the separate Remove button.
                            c.SetRuleState(rule.InternalID, PRuleMachine.ProcessState.done);
                        }

                    }

                    UpdateQueueList();
                }
            }
        }

        /// <summary>
        /// Auswahl Stack
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void listViewQueue_SelectedIndexChanged(object sender, EventArgs e)
        {
            m_RMVersion = RMIsConnected();
            if (!string.IsNullOrEmpty(m_RMVersion))
            {
                if (listViewQueue.SelectedItems.Count > 0)
                {
                    using (PRuleMachine.RuleMachineInterfaceClient c = new PRuleMachine.RuleMachineInterfaceClient())
                    {
                        // The detail list is rebuilt even when the rule is null, so a rule that
                        // has left the queue shows up as an empty list.
                        PRuleMachine.Rule rule = c.GetQueuedRule(Guid.Parse(listViewQueue.SelectedItems[0].SubItems[0].Text));

                        listViewQueueDetail.View = View.Details;
                        listViewQueueDetail.FullRowSelect = true;
                        // Clear drops columns as well as items, which is why all six columns are
                        // added again on every selection; they start at width zero and are sized
                        // after filling.
                        listViewQueueDetail.Clear();

                        listViewQueueDetail.Columns.Add("ID", 0);
                        listViewQueueDetail.Columns.Add("PositionIDHeader", 0);
                        listViewQueueDetail.Columns.Add("ManholeScheduleIDHeader", 0);
                        listViewQueueDetail.Columns.Add("ProcessStateHeader", 0);
                        listViewQueueDetail.Columns.Add("PossiblePointCloud", 0);
                        listViewQueueDetail.Columns.Add("PositionPointCloud", 0);

                        if (rule != null && rule.RulePositions != null)
                        {
                            foreach (PRuleMachine.RulePosition position in rule.RulePositions)
                            {
                                // Only positions with a "PointCloudReader" entry in their result
                                // are listed; when several entries match, the first value is taken
                                // and the rest are ignored.
                                object resultPC = position.Result != null && position.Result.Entry != null ? position.Result.Entry.Where(x => x.ModuleName == "PointCloudReader").Select(x => x.Value).FirstOrDefault() : null;
                                if (resultPC != null)
                                {
                                    string possible_PC = resultPC.ToString();
                                    string position_PC = string.Empty;

                                    if (position.Message != null && position.Message.Entry != null)
                                    {
                                        // The "Position" message entry is optional; without it the
                                        // last column stays an empty string.
                                        object msgPC = position.Message.Entry.Where(x => x.ModuleName == "Position").Select(x => x.Value).FirstOrDefault();
                                        if (msgPC != null)
                                        {
                                            position_PC = msgPC.ToString();
                                        }
                                    }

                                    // Values go in the order the columns were added: InternalID,
                                    // definition ID, definition name, state, then the two point
                                    // cloud texts.
                                    ListViewItem posit = new ListViewItem(new string[] {  position.InternalID.ToString(),
                                                                                          position.PositionDefinition.ID,
                                                                                          position.PositionDefinition.Name,
                                                                                          position.State.ToString(),
                                                                                          possible_PC,
                                                                                          position_PC });
                                    listViewQueueDetail.Items.Add(posit);
                                }
                            }
                        }

                        listViewQueueDetail.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
                        listViewQueueDetail.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
                        // Auto-sizing also widens the first column, so it is set back to zero
                        // width; the ID stays reachable through SubItems[0] for later lookups.
                        listViewQueueDetail.Columns[0].Width = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Taste refresh
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonQueueRefresh_Click(object sender, EventArgs e)
        {
            UpdateQueueList();
        }

        /// <summary>
        /// Laden Rulemaschine
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmRuleDefinition_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Taste DLL bedingt 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonRPCondSelectDllFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            // The text box holds a file path, not a folder, and becomes the starting point of the
            // dialog; the current directory is used when the box is empty.
            dlg.InitialDirectory = textBoxRPCondDllName.Text;

            if (string.IsNullOrEmpty(dlg.InitialDirectory))
            {
                dlg.InitialDirectory = Directory.GetCurrentDirectory();
            }
            if (!dlg.ShowDialog().Equals(DialogResult.Cancel))
            {
                if (!string.IsNullOrEmpty(dlg.FileName))
                {
                    textBoxRPCondDllName.Text = dlg.FileName;
                    // Every type whose full name contains "Poin" overwrites the namespace box, so
                    // the last match in GetTypes order wins, and a file with no match leaves the
                    // box as it was.
                    foreach (Type type in GetTypesOrReport(dlg.FileName))
                    {
                        if (type.FullName.Contains("Poin"))
                        {
                            textBoxRPCondNameSpace.Text = type.FullName;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Taste DLL Routine Ausführen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonRPExecSelectDllFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.InitialDirectory = textBoxRPExecDllName.Text;

            if (string.IsNullOrEmpty(dlg.InitialDirectory))
            {
                dlg.InitialDirectory = Directory.GetCurrentDirectory();
            }

            if (!dlg.ShowDialog().Equals(DialogResult.Cancel))
            {
                if (!string.IsNullOrEmpty(dlg.FileName))
                {
                    textBoxRPExecDllName.Text = dlg.FileName;
                    // Same selection as the condition DLL: the last type containing "Poin" ends up
                    // in the execution namespace box.
                    foreach (Type type in GetTypesOrReport(dlg.FileName))
                    {
                        if (type.FullName.Contains("Poin"))
                        {
                            textBoxRPExecNameSpace.Text = type.FullName;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Taste DLL bedingtes Ergebnis
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonRPResultSelectDllFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.InitialDirectory = textBoxRPResultDllName.Text;

            if (string.IsNullOrEmpty(dlg.InitialDirectory))
            {
                dlg.InitialDirectory = Directory.GetCurrentDirectory();
            }
            if (!dlg.ShowDialog().Equals(DialogResult.Cancel))
            {
                if (!string.IsNullOrEmpty(dlg.FileName))
                {
                    textBoxRPResultDllName.Text = dlg.FileName;
                    // Same selection again, filling the result namespace box from the chosen DLL's
                    // last matching type.
                    foreach (Type type in GetTypesOrReport(dlg.FileName))
                    {
                        if (type.FullName.Contains("Poin"))
                        {
                            textBoxRPResultNameSpace.Text = type.FullName;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The types of the assembly at the path; a file that is no .NET assembly, or whose types
        /// cannot all be loaded, is reported in a message box and gives no types.
        /// </summary>
        private Type[] GetTypesOrReport(string path)
        {
            try
            {
                // LoadFile loads the assembly into the running process, where it stays after its
                // types are read; exceptions other than the two caught below reach the caller.
                return Assembly.LoadFile(path).GetTypes();
            }
            catch (BadImageFormatException ex)
            {
                MessageBox.Show(this, ex.Message);
            }
            catch (ReflectionTypeLoadException ex)
            {
                MessageBox.Show(this, ex.Message);
            }
            // Returning an empty array rather than null lets the callers' foreach loops run zero
            // times after the message has been shown.
            return Type.EmptyTypes;
        }

        /// <summary>
        /// Auswahl Auftrageliste 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void listViewQueueDetail_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Auswahl Kanallayout Liste 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void listViewPositions_Click(object sender, EventArgs e)
        {
            if (listViewPositions.SelectedItems.Count > 0)
            {
                // The third sub-item holds the position name, which is matched against
                // PositionDefinition.Name in m_rule; on duplicate names the first position wins,
                // and no match gives null.
                string selectedPosition = listViewPositions.SelectedItems[0].SubItems[2].Text;

                PRuleMachine.RulePosition rp = m_rule.RulePositions.Where(x => x.PositionDefinition.Name == selectedPosition).FirstOrDefault();

                listViewParameter.View = View.Details;
                listViewParameter.FullRowSelect = true;
                listViewParameter.Clear();
                listViewParameter.Columns.Add("Name", -1);
                listViewParameter.Columns.Add("Value", -1);
                // The parameter list and its stored XML are reset before ShowResumeDetail shows
                // the newly chosen position, so nothing from the previous position remains.
                m_modulParameterXml = string.Empty;

                // This is the m_rulePos that the layout selection handler saves and then clears.
                m_rulePos = rp;
                ShowResumeDetail();
            }
        }

        private void dataGridRPExecConditions_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {

        }

        private void textBoxRPCondDllName_TextChanged(object sender, EventArgs e)
        {

        }

        private void toolStripMenuItemEnableLog_Click(object sender, EventArgs e)
        {
            RMSetLogState(true);
            // The menu follows the state read back from the machine, not the requested one: if
            // enabling fails, the enable item stays visible.
            m_LogState = RMGetLogState();
            if (m_LogState)
            {
                toolStripMenuItemEnableLog.Visible = false;
                toolStripMenuItemDisableLog.Visible = true;
            }
            else
            {
                toolStripMenuItemEnableLog.Visible = true;
                toolStripMenuItemDisableLog.Visible = false;
            }
        }

        private void toolStripMenuItemDisableLog_Click(object sender, EventArgs e)
        {
            RMSetLogState(false);
            // As with enabling, a disable that does not take effect leaves the disable item
            // visible.
            m_LogState = RMGetLogState();
            if (m_LogState)
            {
                toolStripMenuItemEnableLog.Visible = false;
                toolStripMenuItemDisableLog.Visible = true;
            }
            else
            {
                toolStripMenuItemEnableLog.Visible = true;
                toolStripMenuItemDisableLog.Visible = false;
            }
        }

        private void toolStripMenuItemSettings_Click(object sender, EventArgs e)
        {
            toolStripMenuItemRuleMachineSettings_Click(sender, e);
        }

        private void toolStripMenuItemRuleMachineSettings_Click(object sender, EventArgs e)
        {
            // An empty version means the machine is not reachable, so start and the scheduler
            // option are offered; otherwise only stopping is offered.
            if (RMIsConnected()==String.Empty)
            {
                buttonStartRuleMachine.Enabled = true;
                buttonStopRuleMachine.Enabled = false;
                checkBoxStartWithTaskmanager.Enabled = true;
                labelAdminRightsNeeded.Enabled = true;
            }
            else
            {
                buttonStartRuleMachine.Enabled = false;
                buttonStopRuleMachine.Enabled = true;
                checkBoxStartWithTaskmanager.Enabled = false;
                labelAdminRightsNeeded.Enabled = false;
            }
            ShowPanelRuleMachineSettings();

        }

        private void ShowPanelRuleMachineSettings()
        {
            // The panel is laid out by hand below the title and wizard strip, with 15 pixels on
            // the left and 45 pixels held back from the parent's width and height; for example, a
            // parent 600 high with a 60 pixel title and a 25 pixel strip gives a panel 470 pixels
            // high at top 85.
            panelRuleMachineSettings.Dock = DockStyle.None;
            panelRuleMachineSettings.Top = panelTitle.Height + mstWizard.Height;
            panelRuleMachineSettings.Height = panelSettingsContent.Parent.Height - panelTitle.Height - mstWizard.Height - 45;
            panelRuleMachineSettings.Left = 15;
            panelRuleMachineSettings.Width = panelSettingsContent.Parent.Width- 45;
            // Anchoring on all four sides after the manual placement makes the panel grow and
            // shrink with the form while keeping these margins.
            panelRuleMachineSettings.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

            panelRuleMachineSettings.Visible = true;
            panelRuleMachineSettings.BringToFront();
            labelTitle.Text = "MenuItemRuleMachineSettings";
            labelTitleDescription.Text = "RuleMachineSettingsDescription";
            // The other three content panels are hidden so that only the settings panel remains
            // visible in the shared area.
            panelWizardContent.Visible = false;
            panelSettingsContent.Visible = false;
            panelQueueContent.Visible = false;
        }

        private void buttonStartRuleMachine_Click(object sender, EventArgs e)
        {
            // The button is disabled while the handler runs, since the polling below blocks the UI
            // thread for up to eleven seconds.
            buttonStartRuleMachine.Enabled = false;
            string path = "ValvaRiaRuleMachine.exe";
            // The executable is expected in the same folder as this assembly, not in the working
            // directory.
            string m_processPath = Path.Combine(
                    Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), path);

            if (checkBoxStartWithTaskmanager.Checked)
            {
                // Without m_runAsAdmin, a click only tries to relaunch elevated; the scheduled
                // task is created and run only when m_runAsAdmin is already true.
                if (!m_runAsAdmin)
                {
                    m_runAsAdmin = SelfElevate();
                }
                else
                {
                    CreateSchedule(m_processPath, true);

                    int counter = 0;
                    // Polls once a second until the machine answers: counter runs from 0 while it
                    // is at most 10, so at most 11 sleeps happen before counter reaches 11 and the
                    // loop ends.
                    while (RMIsConnected() == string.Empty && counter <= 10)
                    {
                        counter++;
                        System.Threading.Thread.Sleep(1000);
                    }
                }
            }
            else
            {
                try
                {
                    // Errors from launching the process, such as a missing executable, are shown
                    // in a message box; the scheduler branch has no such catch here, because
                    // CreateSchedule handles its own errors.
                    StartRuleMachine(m_processPath);
                    int counter = 0;
                    while (RMIsConnected() == string.Empty && counter <= 10)
                    {
                        counter++;
                        System.Threading.Thread.Sleep(1000);
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, ex.Message);
                }
            }
            // The interface is refreshed whether or not the machine came up within the polling
            // time.
            RefreshInterface();
            buttonStartRuleMachine.Enabled = true;
        }
        private void StartRuleMachine(string m_processPath)
        {
            ProcessStartInfo rmStartInfo = new ProcessStartInfo();
            rmStartInfo.CreateNoWindow = true;
            rmStartInfo.UseShellExecute = true;
            string RuleMachineInternalServicePort = "9001";
            // The port text is passed as the only command-line argument of the rule machine.
            rmStartInfo.Arguments = RuleMachineInternalServicePort;

            rmStartInfo.WorkingDirectory = Environment.CurrentDirectory;
            rmStartInfo.FileName = m_processPath;

            // The process object is not kept; the rule machine runs on its own, and stopping later
            // finds it by process name.
            Process p = Process.Start(rmStartInfo);
        }

        private void checkBoxStartWithTaskmanager_CheckedChanged(object sender, EventArgs e)
        {

        }

        private static bool SelfElevate()
        {
            bool runAsAdmin = false;
            ProcessStartInfo startInfo = new ProcessStartInfo();
            startInfo.UseShellExecute = true;

            startInfo.CreateNoWindow = true;
            startInfo.WorkingDirectory = Environment.CurrentDirectory;
            startInfo.FileName = Assembly.GetEntryAssembly().Location;
            // The "runas" verb asks Windows for elevation; if the user declines, Process.Start
            // throws, the exception is swallowed, and false is returned.
            startInfo.Verb = "runas";

            try
            {
                Process.Start(startInfo);
                runAsAdmin = true;
                // Exit tells the application's message loops to end and then returns, so true
                // still reaches the caller; the elevated copy starts as a new process with its own
                // fresh state.
                Application.Exit();  // Quit itself
            }
            catch (Exception ex)
            {
            }

            return runAsAdmin;
        }

        private void buttonStopRuleMachine_Click(object sender, EventArgs e)
        {
            string path = "ValvaRiaRuleMachine.exe";
            string m_processPath = Path.Combine(
                    Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), path);
            // The scheduled task is stopped first, if it exists, so that a task-started machine is
            // ended through the scheduler before any process is killed.
            CreateSchedule(m_processPath, false);
            List<Process> procesList = Process.GetProcesses().ToList();
            // Process names carry no ".exe", so the file name is cut to "valvariarulemachine" and
            // compared without regard to case.
            List<Process> ruleMachineProc = procesList.FindAll(p => p.ProcessName.ToLower() == path.Replace(".exe", "").ToLower());
            foreach (Process proc in ruleMachineProc)
            {
                try
                {
                    // Kill can fail, for example on a process running under another account
                    // without rights; such failures are swallowed, and the check below detects any
                    // survivors.
                    proc.Kill();
                }
                catch(Exception ex)
                {
                }

            }

            procesList = Process.GetProcesses().ToList();
            ruleMachineProc = procesList.FindAll(p => p.ProcessName.ToLower() == path.Replace(".exe", "").ToLower());
            // A machine that is still running when this instance lacks m_runAsAdmin leads to an
            // offer to relaunch elevated; an already elevated instance only refreshes.
            if (ruleMachineProc.Count>0 && m_runAsAdmin == false)
            {
                if(MessageBox.Show(null, "CanNotStopRuleMachineMessage", "", MessageBoxButtons.OKCancel)== DialogResult.OK)
                {
                    m_runAsAdmin = SelfElevate();
                }
            }
            RefreshInterface();
        }
        /// <summary>
        /// Starts or stops the "RuleMachine" task in the scheduler folder "\ValvaRiaTasks". The
        /// folder and task are only created when start is true; a stop with neither present only
        /// connects and releases.
        /// </summary>
        public void CreateSchedule(string appPath, bool start)
        {
            // DBNull.Value is passed where RegisterTaskDefinition takes no user or password and
            // where Run takes no parameters.
            object dbNull = DBNull.Value;

            TaskScheduler.ITaskService taskSchedul = new TaskScheduler.TaskScheduler();

            // With every argument omitted, Connect uses the local Task Scheduler service and the
            // current user's credentials.
            taskSchedul.Connect(Missing.Value, Missing.Value, Missing.Value, Missing.Value);
            ITaskFolder valvaRiaUpdate = null;
            // Only the root folder's direct subfolders are searched; if several carried the name,
            // the last one would be kept.
            foreach (ITaskFolder folder in taskSchedul.GetFolder("\\").GetFolders(0))
            {
                if (folder.Name == "ValvaRiaTasks")
                {
                    valvaRiaUpdate = folder;
                }
            }
            // Stopping never creates the folder, so valvaRiaUpdate can stay null here and all
            // later steps check for it.
            if (valvaRiaUpdate == null && start == true)
            {
                valvaRiaUpdate = taskSchedul.GetFolder("\\").CreateFolder("ValvaRiaTasks", Missing.Value);
            }

            IRegisteredTask updTask = null;
            if (valvaRiaUpdate != null)
            {
                foreach (IRegisteredTask task in valvaRiaUpdate.GetTasks(1))
                {
                    if (task.Name == "RuleMachine")
                    {
                        updTask = task;
                    }
                }
            }
            if (updTask == null && start == true)
            {

                try
                {
                    ITaskDefinition taskDef = taskSchedul.NewTask(0);
                    // When a start request arrives while the task is already running, the new
                    // instance is ignored, so repeated starts do not launch a second machine.
                    taskDef.Settings.MultipleInstances = _TASK_INSTANCES_POLICY.TASK_INSTANCES_IGNORE_NEW;
                    taskDef.RegistrationInfo.Description = "RuleMachine";
                    taskDef.Settings.Hidden = false;
                    // The task runs as SYSTEM through a service-account logon; registering such a
                    // task needs administrator rights, which is why the start handler calls this
                    // only when m_runAsAdmin is true.
                    taskDef.Principal.UserId = "NT AUTHORITY\\SYSTEM";

                    taskDef.Principal.LogonType = _TASK_LOGON_TYPE.TASK_LOGON_SERVICE_ACCOUNT;

                    // The boot trigger is created but disabled, so the task does not start at boot
                    // and runs only through Run below; its start boundary is the current UTC time
                    // without a zone suffix.
                    IBootTrigger time = (IBootTrigger)taskDef.Triggers.Create(_TASK_TRIGGER_TYPE2.TASK_TRIGGER_BOOT);
                    time.StartBoundary = DateTime.UtcNow.ToString("yyyy-MM-dd'T'HH:mm:ss");
                    time.Enabled = false;

                    IExecAction action = (IExecAction)taskDef.Actions.Create(_TASK_ACTION_TYPE.TASK_ACTION_EXEC);
                    action.Path = appPath;
                    action.Arguments = "";

                    // The working directory is the Documents folder of the user who registers the
                    // task, not the executable's folder.
                    action.WorkingDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

                    // Create-or-update replaces any task of the same name in the folder; if any
                    // step up to here throws, the catch leaves updTask null and nothing is run.
                    updTask = valvaRiaUpdate.RegisterTaskDefinition("RuleMachine", taskDef, (int)_TASK_CREATION.TASK_CREATE_OR_UPDATE, dbNull, dbNull, _TASK_LOGON_TYPE.TASK_LOGON_SERVICE_ACCOUNT, Missing.Value);

                    // ReleaseComObject is repeated until the wrapper's count reaches zero so the
                    // COM object is really freed; DoEvents keeps the window responsive between
                    // releases.
                    while (System.Runtime.InteropServices.Marshal.ReleaseComObject(time) != 0) { Application.DoEvents(); }
                    time = null;
                    while (System.Runtime.InteropServices.Marshal.ReleaseComObject(action) != 0) { Application.DoEvents(); }
                    action = null;
                    while (System.Runtime.InteropServices.Marshal.ReleaseComObject(taskDef) != 0) { Application.DoEvents(); }
                    taskDef = null;
                }
                catch (Exception ex)
                {

                }
            }
            // Run and Stop errors are swallowed, so a task that fails to start shows up only
            // through the connection polling in the caller.
            try
            {
                if (updTask != null)
                {
                    if (start)
                    {
                        updTask.Run(dbNull);
                    }
                    else
                    {
                        updTask.Stop(0);
                    }

                }
            }
            catch (Exception ex)
            {

            }
            if(valvaRiaUpdate!=null)
            {
                // The folder wrapper is released fully before the service wrapper that produced
                // it.
                while (System.Runtime.InteropServices.Marshal.ReleaseComObject(valvaRiaUpdate) != 0) { Application.DoEvents(); }
                valvaRiaUpdate = null;
            }


            while (System.Runtime.InteropServices.Marshal.ReleaseComObject(taskSchedul) != 0) { Application.DoEvents(); }
            taskSchedul = null;
            // The forced collection and the wait for finalizers clean up COM wrappers that were
            // not released explicitly, such as the folder enumerations and the found task.
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        /// <summary>
        /// Taste ok 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonCancelQueue_Click(object sender, EventArgs e)
        {
            // The queue panel's confirm button closes the whole form rather than only the panel.
            this.Close();
        }
    }
}
