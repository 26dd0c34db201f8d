/*
 * Shows service-host jobs that arrive as bus messages in a grid, and sends maintenance requests
 * back through ServiceHostHelper. Load copies the saved settings into the Properties tab. Shown
 * starts a subscriber and a publisher if none exist yet, registers MessageReceiver and binds the
 * grid to bindingJobs. Each message then updates the toolbar state and the status bar, and adds to
 * the job list that is pushed into bindingJobs. The toolbar buttons publish requests for the job
 * at bindingJobs.Current. Save Config writes the settings and restarts both connections, and
 * FormClosing detaches every handler.
 */
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.Core.UI.MessageDialogs;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace TORLATIX.ServiceHost
{
    // Service host job user interface
    public partial class ServiceHostMiniUI : Form
    {
        // Status string
        private string m_statusHostID = null;
        /// <summary>
        /// Written together with m_statusHostID as out parameters of ServiceHostHelper.SplitStatus;
        /// m_statusRun decides which toolbar buttons are enabled.
        /// </summary>
        private string m_statusHostIP = null;
        private string m_statusHostVersion = null;
        private string m_statusHostMemory = null;
        private string m_statusRun = null;
        private string m_statusPool = null;
        private string m_statusDone = null;
        private string m_statusFailed = null;
        /// <summary>
        /// Compared with each incoming status string; the status is split again and the buttons
        /// re-evaluated whenever the two differ.
        /// </summary>
        private string m_lastStatus = "";

        // Current selected job
        private List<ServiceHostJob> m_jobList = new List<ServiceHostJob>();
        /// <summary>
        /// Row index last clicked in the grid; starts at 0, so the first row is selected after each
        /// rebuild until the user clicks another row.
        /// </summary>
        private int m_currentJobIndex = 0;
        /// <summary>
        /// Created on the first status-change signal, reused for later signals, and closed when the
        /// main form closes.
        /// </summary>
        private ServiceHostMiniUIInfo m_jobInfo = null;

        // Host status counters
        private int m_hStatusRunning = 0;
        /// <summary>
        /// Count only Single jobs whose SenderName contains this computer's name. All three are
        /// reset to zero together when a PoolJobs message arrives, so they describe one pool, done
        /// and failed cycle.
        /// </summary>
        private int m_hStatusDone = 0;
        private int m_hStatusError = 0;

        // Binding description
        private DataGridViewTextBoxColumn m_jobPrimaryKey = new DataGridViewTextBoxColumn();
        /// <summary>
        /// Each column's DataPropertyName must match a property of ServiceHostJob, because the grid
        /// fills rows from the jobs that MessageReceiver adds to bindingJobs.
        /// </summary>
        private DataGridViewTextBoxColumn m_jobName = new DataGridViewTextBoxColumn();
        private DataGridViewTextBoxColumn m_jobType = new DataGridViewTextBoxColumn();
        private DataGridViewTextBoxColumn m_jobDateTime = new DataGridViewTextBoxColumn();
        private DataGridViewTextBoxColumn m_jobPriority = new DataGridViewTextBoxColumn();
        private DataGridViewTextBoxColumn m_jobStartTime = new DataGridViewTextBoxColumn();
        private DataGridViewTextBoxColumn m_jobEndTime = new DataGridViewTextBoxColumn();
        private DataGridViewTextBoxColumn m_jobIntervall = new DataGridViewTextBoxColumn();
        private DataGridViewTextBoxColumn m_jobSenderId = new DataGridViewTextBoxColumn();
        private DataGridViewTextBoxColumn m_jobSenderName = new DataGridViewTextBoxColumn();
        private DataGridViewImageColumn m_jobStatus = new DataGridViewImageColumn();
        private DataGridViewTextBoxColumn m_jobProgress = new DataGridViewTextBoxColumn();
        private DataGridViewTextBoxColumn m_jobResult = new DataGridViewTextBoxColumn();

        // Constructor
        public ServiceHostMiniUI()
        {
            // InitializeComponents
            InitializeComponent();

            // Set icon
            this.Icon = VxIconProvider.GetIcon();

            // +++++ Window title
            Text = "ServiceHostMiniUI - [Version 1.0.2.14]";

            // Local IP
            labelLocalIP.Text = "Local IP: " + CoreLib.GetLocalIPAddress();

            // Host status images
            toolStripStatusRunning.Image = imageHostStatus.Images["gear_run"];
            toolStripStatusDone.Image = imageHostStatus.Images["gear_stop"];
            toolStripStatusFailed.Image = imageHostStatus.Images["gear_error"];

            // Fill grid
            m_jobPrimaryKey.Name = "PrimaryKey";
            m_jobPrimaryKey.HeaderText = "PrimaryKey";
            m_jobPrimaryKey.DataPropertyName = "PrimaryKey";
            m_jobPrimaryKey.Visible = false;
            // Hidden columns get their minimum width; the column is kept so the key stays part of
            // the bound row layout, while the buttons read PrimaryKey from the bound job object
            // itself.
            m_jobPrimaryKey.Width = m_jobPrimaryKey.MinimumWidth;

            m_jobName.Name = "Name";
            m_jobName.HeaderText = "Name";
            m_jobName.DataPropertyName = "Name";
            m_jobName.Visible = true;
            m_jobName.Width = 300;

            m_jobType.Name = "Type";
            m_jobType.HeaderText = "Type";
            m_jobType.DataPropertyName = "Type";
            m_jobType.Visible = false;
            m_jobType.Width = 100;

            m_jobDateTime.Name = "DateTime";
            m_jobDateTime.HeaderText = "Created";
            m_jobDateTime.DataPropertyName = "DateTime";
            m_jobDateTime.Visible = true;
            m_jobDateTime.Width = 150;

            m_jobPriority.Name = "Priority";
            m_jobPriority.HeaderText = "Priority";
            m_jobPriority.DataPropertyName = "Priority";
            m_jobPriority.Visible = false;
            m_jobPriority.Width = 50;

            m_jobStartTime.Name = "StartTime";
            m_jobStartTime.HeaderText = "Start time";
            m_jobStartTime.DataPropertyName = "StartTime";
            m_jobStartTime.Visible = false;
            m_jobStartTime.Width = 150;

            m_jobEndTime.Name = "EndTime";
            m_jobEndTime.HeaderText = "End time";
            m_jobEndTime.DataPropertyName = "EndTime";
            m_jobEndTime.Visible = false;
            m_jobEndTime.Width = m_jobEndTime.MinimumWidth;

            m_jobIntervall.Name = "Intervall";
            m_jobIntervall.HeaderText = "Intervall";
            m_jobIntervall.DataPropertyName = "Intervall";
            m_jobIntervall.Visible = false;
            m_jobIntervall.Width = 100;

            m_jobSenderId.Name = "SenderId";
            m_jobSenderId.HeaderText = "Sender Id";
            m_jobSenderId.DataPropertyName = "SenderId";
            m_jobSenderId.Visible = false;
            m_jobSenderId.Width = m_jobSenderId.MinimumWidth;

            m_jobSenderName.Name = "SenderName";
            m_jobSenderName.HeaderText = "Sender name";
            m_jobSenderName.DataPropertyName = "SenderName";
            m_jobSenderName.Visible = true;
            m_jobSenderName.Width = 200;

            m_jobStatus.Name = "Status";
            m_jobStatus.HeaderText = "St";
            // Binds to StatusImage rather than the Status string; MessageReceiver sets that image
            // through JobStatusToImage before it adds a job.
            m_jobStatus.DataPropertyName = "StatusImage";
            m_jobStatus.Visible = true;
            m_jobStatus.Width = 32;

            m_jobProgress.Name = "Progress";
            m_jobProgress.HeaderText = "%";
            m_jobProgress.DataPropertyName = "Progress";
            m_jobProgress.Visible = true;
            m_jobProgress.Width = 40;

            m_jobResult.Name = "Result";
            m_jobResult.HeaderText = "Result";
            m_jobResult.DataPropertyName = "Result";
            m_jobResult.Visible = false;
            m_jobResult.Width = 550;

            // The order given here is the display order, so Result comes before Progress; Result
            // is hidden, so "%" appears right after the status image.
            gridJob.Columns.AddRange(new DataGridViewColumn[] { m_jobPrimaryKey, m_jobName, m_jobType, m_jobDateTime, m_jobPriority, m_jobStartTime, m_jobEndTime, m_jobIntervall, m_jobSenderId, m_jobSenderName, m_jobStatus, m_jobResult, m_jobProgress });
        }

        // ServiceHostMiniUI loaded
        private void ServiceHostMiniUI_Load(object sender, EventArgs e)
        {
            // +++++ Service host settings
            textRemotePublisher.Text = BaseConfig.Scalar<string>((object[])ServiceHostHelper.Configuration.GetSetting("ServiceHostRemotePublisher"), 0);
            textRemoteSubscriber.Text = BaseConfig.Scalar<string>((object[])ServiceHostHelper.Configuration.GetSetting("ServiceHostRemoteSubscriber"), 0);

            // +++++ Maintenance
            textMaintenance.Text = ServiceHostHelper.MaintenanceName = BaseConfig.Scalar<string>((object[])ServiceHostHelper.Configuration.GetSetting("ServiceHostMaintenanceName"), 0);

            // +++++ Job filter
            checkShowJobsDone.Checked = BaseConfig.Scalar<bool>((object[])ServiceHostHelper.Configuration.GetSetting("ServiceHostShowJobsDone"), 0);
            checkShowJobsFailed.Checked = BaseConfig.Scalar<bool>((object[])ServiceHostHelper.Configuration.GetSetting("ServiceHostShowJobsFailed"), 0);
            checkShowAllSender.Checked = BaseConfig.Scalar<bool>((object[])ServiceHostHelper.Configuration.GetSetting("ServiceHostShowAllSender"), 0);
            checkShowAllTypes.Checked = BaseConfig.Scalar<bool>((object[])ServiceHostHelper.Configuration.GetSetting("ServiceHostShowAllTypes"), 0);
            checkSigStatusChange.Checked = BaseConfig.Scalar<bool>((object[])ServiceHostHelper.Configuration.GetSetting("ServiceHostSignalizeStatusChange"), 0);
        }

        // ServiceHostFormMini shown
        private void ServiceHostMiniUI_Shown(object sender, EventArgs e)
        {
            // Load has already run, so the text boxes hold the configured addresses. Existing
            // connections are kept, so reopening the form does not start a second subscriber or
            // publisher.
            if (ServiceHostHelper.Subscriber == null)
                ServiceHostHelper.StartSubscriber(textRemoteSubscriber.Text);
            if(ServiceHostHelper.Publisher==null)
                ServiceHostHelper.StartPublisher(textRemotePublisher.Text);

            // Register MessageReceived operation
            ServiceHostHelper.MessageReceiverHandler += new ServiceHost_MessageReceived(MessageReceiver);

            // Set data source
            gridJob.DataSource = bindingJobs;
        }

        // ServiceHostFormMini closing
        private void ServiceHostMiniUI_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Unregister MessageReceived operation
            ServiceHostHelper.MessageReceiverHandler -= new ServiceHost_MessageReceived(MessageReceiver);

            // Unhook events
            toolButtonDeleteJob.Click -= toolButtonDeleteJob_Click;
            toolButtonResumeJob.Click -= toolButtonResumeJob_Click;
            toolButtonPauseJob.Click -= toolButtonPauseJob_Click;
            toolButtonRunServiceHost.Click -= toolButtonRunServiceHost_Click;
            toolButtonStopServiceHost.Click -= toolButtonStopServiceHost_Click;

            toolStripButton1.Click -= toolStripButton1_Click;
            toolStripButton2.Click -= toolStripButton2_Click;

            // Each handler attached in the designer is removed, including this closing handler and
            // the Load and Shown handlers.
            tabControlMain.SelectedIndexChanged -= tabControlMain_SelectedIndexChanged;
            gridJob.Click -= gridJob_Click;
            buttonSaveConfig.Click -= buttonSaveConfig_Click;
            FormClosing -= ServiceHostMiniUI_FormClosing;
            Load -= ServiceHostMiniUI_Load;
            Shown -= ServiceHostMiniUI_Shown;

            // Dispose grid
            gridJob.Dispose();

            // Release resources
            if (m_jobInfo != null)
                m_jobInfo.Close();
            // Dropping the reference after Close keeps a closed popup from being shown again.
            m_jobInfo = null;
        }

        // Receiver for status messages
        private void MessageReceiver(object sender, string status, string messageType, string[] messages)
        {
            // Refresh status string
            if (m_lastStatus != status)
            {
                // Splits the combined status string into the eight host fields in one call.
                ServiceHostHelper.SplitStatus(status,
                                              out m_statusHostID,
                                              out m_statusHostIP,
                                              out m_statusHostVersion,
                                              out m_statusHostMemory,
                                              out m_statusRun,
                                              out m_statusPool,
                                              out m_statusDone,
                                              out m_statusFailed);

                // Activate running status
                if (m_statusRun == "1")
                {
                    // A run flag of "1" means the host is running: deleting and stopping are
                    // allowed and starting is not. Any other value, null included, gives the
                    // reverse. The resume and pause buttons are not changed here.
                    toolButtonDeleteJob.Enabled = true;
                    toolButtonRunServiceHost.Enabled = false;
                    toolButtonStopServiceHost.Enabled = true;
                }
                else
                {
                    toolButtonDeleteJob.Enabled = false;
                    toolButtonRunServiceHost.Enabled = true;
                    toolButtonStopServiceHost.Enabled = false;
                }
            }

            // +++++ Create main status message
            string messageStr = "";
            // A Status message leaves the text empty and so clears the status label. Any type
            // other than Status, Error or Info gives a generic line, e.g. "PoolJobs" becomes
            // "Message type [PoolJobs] received...". Error reads messages 0 to 3 and Info reads
            // messages 0 and 2.
            if (messageType != "Status" && messageType != "Error" && messageType != "Info")
                messageStr = "Message type [" + messageType + "] received...";
            else if (messageType == "Error")
                messageStr = "Message type [" + messageType + "] received for [Message: " + messages[0] + ", Maint: " + messages[1] + ", Pool/File: " + messages[2] + ", File/Guid: " + messages[3] + "]...";
            else if (messageType == "Info")
                messageStr = "Message type [" + messageType + "] received for [Message: " + messages[0] + ", Maint: " + messages[2] + "]...";
            toolStripStatusMain.Text = messageStr;

            // +++++ Collect jobs for list
            switch (messageType)
            {
                // +++++ PoolJobs
                case "PoolJobs":
                    // PoolJobs starts a new list and zeroes all counters. DoneJobs and FailedJobs
                    // only append, so they extend the list built from the latest pool.
                    m_jobList.Clear();
                    m_hStatusError = m_hStatusDone = m_hStatusRunning = 0;
                    foreach (var msg in messages)
                    {
                        ServiceHostJob job = (ServiceHostJob)ServiceHostHelper.SerialToJob(msg);
                        // Jobs that SerialToJob cannot turn into a job come back null and are
                        // skipped. The type filter keeps only Single jobs unless "Show all types"
                        // is checked. The sender filter keeps only jobs whose SenderName contains
                        // this computer's name unless "Show all sender" is checked.
                        if (job != null)
                        {
                            // Filter job types to display
                            if (checkShowAllTypes.Checked || (job.Type == ServiceHostJobType.Single && checkShowAllTypes.Checked == false))
                            {
                                // Filter sender
                                if (checkShowAllSender.Checked || (job.SenderName.Contains(CoreLib.ComputerName()) && checkShowAllSender.Checked == false))
                                {
                                    // <<<<<<<<<< Update programms currently running
                                    if (job.Type == ServiceHostJobType.Single && job.SenderName.Contains(CoreLib.ComputerName()))
                                    {
                                        // Single jobs from this computer are marked and counted as
                                        // running, e.g. a job named "Merge" is shown as "Merge -
                                        // current".
                                        job.Name = job.Name + " - current";
                                        m_hStatusRunning++;
                                    }
                                    job.StatusImage = JobStatusToImage(job.Status);
                                    m_jobList.Add(job);
                                }
                            }
                        }
                    }
                    break;

                // +++++ DoneJobs
                case "DoneJobs":
                    // Done jobs are added only when "Show jobs done" is checked, and they run
                    // through the same type and sender filters as pool jobs.
                    if (checkShowJobsDone.Checked)
                    {
                        foreach (var msg in messages)
                        {
                            ServiceHostJob job = (ServiceHostJob)ServiceHostHelper.SerialToJob(msg);
                            if (job != null)
                            {
                                // Filter job types to display
                                if (checkShowAllTypes.Checked || (job.Type == ServiceHostJobType.Single && checkShowAllTypes.Checked == false))
                                {
                                    // Filter sender
                                    if (checkShowAllSender.Checked || (job.SenderName.Contains(CoreLib.ComputerName()) && checkShowAllSender.Checked == false))
                                    {
                                        // <<<<<<<<<< Update programms currently running
                                        if (job.Type == ServiceHostJobType.Single && job.SenderName.Contains(CoreLib.ComputerName()))
                                            m_hStatusDone++;
                                        job.StatusImage = JobStatusToImage(job.Status);
                                        // Forced to 100 so that finished jobs always show
                                        // complete, whatever progress value they were sent with.
                                        job.Progress = 100;
                                        m_jobList.Add(job);
                                    }
                                }
                            }
                        }
                    }
                    break;

                // +++++ FailedJobs
                case "FailedJobs":
                    // Failed jobs are added only when "Show jobs failed" is checked, and their
                    // progress is set to 0.
                    if (checkShowJobsFailed.Checked)
                    {
                        foreach (var msg in messages)
                        {
                            ServiceHostJob job = (ServiceHostJob)ServiceHostHelper.SerialToJob(msg);
                            if (job != null)
                            {
                                // Filter job types to display
                                if (checkShowAllTypes.Checked || (job.Type == ServiceHostJobType.Single && checkShowAllTypes.Checked == false))
                                {
                                    // Filter sender
                                    if (checkShowAllSender.Checked || (job.SenderName.Contains(CoreLib.ComputerName()) && checkShowAllSender.Checked == false))
                                    {
                                        // <<<<<<<<<< Update programms currently running
                                        if (job.Type == ServiceHostJobType.Single && job.SenderName.Contains(CoreLib.ComputerName()))
                                            m_hStatusError++;
                                        job.StatusImage = JobStatusToImage(job.Status);
                                        job.Progress = 0;
                                        m_jobList.Add(job);
                                    }
                                }
                            }
                        }
                    }

                    // +++++ Update grid
                    bindingJobs.Clear();
                    // The grid and the counters are rebuilt inside the FailedJobs case, so jobs
                    // gathered from PoolJobs and DoneJobs appear once a FailedJobs message
                    // arrives. This happens even when failed jobs are filtered out.
                    foreach (var item in m_jobList)
                        bindingJobs.Add(item);
                    // The saved selection is restored only while it is still in range; e.g. with
                    // index 5 and only 3 rows, the position is left as it is.
                    if (bindingJobs.Count > m_currentJobIndex)
                        bindingJobs.Position = m_currentJobIndex;

                    // +++++ Update status bar
                    toolStripStatusRunning.Text = m_hStatusRunning.ToString();
                    // Shows the counters gathered since the last PoolJobs message.
                    toolStripStatusDone.Text = m_hStatusDone.ToString();
                    toolStripStatusFailed.Text = m_hStatusError.ToString();
                    break;

                // +++++ Signalize job finished event
                case "Signal.JobDone":
                case "Signal.JobFailed":
                case "Signal.JobError":
                    // All three signals share one popup. It appears only if the signal carries at
                    // least one entry and "Signalize status change" is checked, and messages[0] is
                    // shown as the job name.
                    if (messages.Length > 0 && checkSigStatusChange.Checked)
                    {
                        // The popup is created on first use and then reused, so repeated signals
                        // update one window instead of opening new ones.
                        if (m_jobInfo == null)
                            m_jobInfo = new ServiceHostMiniUIInfo();
                        m_jobInfo.labelMiniUIInfo.Text = "Status of job '" + messages[0] + "' has changed";
                        m_jobInfo.Show();
                        m_jobInfo.BringToFront();
                    }
                    break;
            }
        }

        // Convert job status to image
        private Image JobStatusToImage(string status)
        {
            // Six status strings map to image keys of the same name. Any other value, null
            // included, falls through to the "Nothing" image; the "NothingX" key is never chosen
            // here.
            switch (status)
            {
                case "Running": return imageJobStatus.Images["Running"];
                case "Done": return imageJobStatus.Images["Done"];
                case "Repeat": return imageJobStatus.Images["Repeat"];
                case "Failed": return imageJobStatus.Images["Failed"];
                case "Waiting": return imageJobStatus.Images["Waiting"];
                case "Error": return imageJobStatus.Images["Error"];
            }
            return imageJobStatus.Images["Nothing"];
        }

        // Grid click
        private void gridJob_Click(object sender, EventArgs e)
        {
            // Remembers the clicked row so that the next grid rebuild can select it again.
            if (gridJob.CurrentRow != null)
                m_currentJobIndex = gridJob.CurrentRow.Index;
        }

        // Delete job
        private void toolButtonDeleteJob_Click(object sender, EventArgs e)
        {
            // Only Single jobs can be deleted; the request names the "JobsPool" pool and the job's
            // primary key as text.
            if (bindingJobs.Current != null)
            {
                ServiceHostJob job = (ServiceHostJob)bindingJobs.Current;
                if (job.Type == ServiceHostJobType.Single)
                    ServiceHostHelper.Publish("Maintenance.RequestDeleteJob", new string[] { "JobsPool"
                                                                                                                , job.PrimaryKey.ToString() });
            }
        }

        // Resume job
        private void toolButtonResumeJob_Click(object sender, EventArgs e)
        {
            if (bindingJobs.Current != null)
            {
                ServiceHostJob job = (ServiceHostJob)bindingJobs.Current;
                // Sends the same pool name and key layout as delete, but with no check on the job
                // type.
                ServiceHostHelper.Publish("Maintenance.RequestResumeJob", new string[] { "JobsPool", job.PrimaryKey.ToString() });
            }
        }

        // Pause job
        private void toolButtonPauseJob_Click(object sender, EventArgs e)
        {
            if (bindingJobs.Current != null)
            {
                ServiceHostJob job = (ServiceHostJob)bindingJobs.Current;
                ServiceHostHelper.Publish("Maintenance.RequestPauseJob", new string[] { "JobsPool", job.PrimaryKey.ToString() });
            }
        }

        // Run service host
        private void toolButtonRunServiceHost_Click(object sender, EventArgs e)
        {
            // Check whether there is a service host running
            if (string.IsNullOrEmpty(ServiceHostHelper.Ping()) == false)
                ServiceHostHelper.Publish("Maintenance.RequestRunManager", new string[] { "" });
            else
                VXMessageBox.Show("No service host available!", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        // Stop service host
        private void toolButtonStopServiceHost_Click(object sender, EventArgs e)
        {
            // Sent without the Ping check that run uses, with a single empty argument.
            ServiceHostHelper.Publish("Maintenance.RequestStopManager", new string[] { "" });
        }

        // Tab page changed
        private void tabControlMain_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 is the "Jobs scheduled" tab, so returning to it empties the grid. The grid
            // fills again when the next FailedJobs message rebuilds it.
            if (tabControlMain.SelectedIndex == 0)
                bindingJobs.Clear();
        }

        // Save config
        private void buttonSaveConfig_Click(object sender, EventArgs e)
        {
            // +++++ Service host settings
            ServiceHostHelper.Configuration.SetSetting("ServiceHostRemotePublisher", ConfigControl.None, new object[] { textRemotePublisher.Text });
            ServiceHostHelper.Configuration.SetSetting("ServiceHostRemoteSubscriber", ConfigControl.None, new object[] { textRemoteSubscriber.Text });

            // +++++ Maintenance
            ServiceHostHelper.Configuration.SetSetting("ServiceHostMaintenanceName", ConfigControl.None, new object[] { textMaintenance.Text });

            // +++++ Job filter
            ServiceHostHelper.Configuration.SetSetting("ServiceHostShowJobsDone", ConfigControl.None, new object[] { checkShowJobsDone.Checked });
            ServiceHostHelper.Configuration.SetSetting("ServiceHostShowJobsFailed", ConfigControl.None, new object[] { checkShowJobsFailed.Checked });
            ServiceHostHelper.Configuration.SetSetting("ServiceHostShowAllSender", ConfigControl.None, new object[] { checkShowAllSender.Checked });
            ServiceHostHelper.Configuration.SetSetting("ServiceHostShowAllTypes", ConfigControl.None, new object[] { checkShowAllTypes.Checked });
            ServiceHostHelper.Configuration.SetSetting("ServiceHostSignalizeStatusChange", ConfigControl.None, new object[] { checkSigStatusChange.Checked });

            // Persists the settings set above before the connections are rebuilt.
            ServiceHostHelper.Configuration.Save();

            // Both connections are stopped, then the subscriber and publisher are started again
            // with the addresses now in the text boxes, so changed endpoints take effect without
            // reopening the form.
            ServiceHostHelper.StopPublisher();
            ServiceHostHelper.StopSubscriber();
            ServiceHostHelper.StartSubscriber(textRemoteSubscriber.Text);
            ServiceHostHelper.StartPublisher(textRemotePublisher.Text);
        }

        // Start serial job programm '1'
        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            // Builds the first example Single job as a serialized string and publishes it as a
            // save request together with its file name.
            string serialStr = ServiceHostHelper.SingleJobExample1();
            ServiceHostHelper.Publish("Maintenance.RequestSaveJob", new string[] { "VX-Merge.shf", serialStr });
        }

        // Start serial job programm '2'
        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            // Same as button 1, but uses the second example job and a different file name.
            string serialStr = ServiceHostHelper.SingleJobExample2();
            ServiceHostHelper.Publish("Maintenance.RequestSaveJob", new string[] { "VX-Merge_Version-2.shf", serialStr });
        }
    }
}
