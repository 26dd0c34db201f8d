/*
 * Window that lists web scan jobs from the connector in a details ListView, one row per job,
 * colored by status. The constructor builds the controls and translates the title and checkbox.
 * Init must run before the form is shown, because it stores the connector, adds the translated
 * columns and does the first load, and the timer's LoadJobs needs the connector. While Refresh is
 * checked, the list reloads on each 500 ms tick; when it is unchecked, the manual refresh button
 * appears instead.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.AI.SDK;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TORLATIX.ValvaRia.AI.UI.WebScanner
{
    public class WebScanManager : Form
    {
        public AIConnector Connector { get; private set; }

        private const string CLASS_NAME = "TORLATIX.ValvaRia.AI.UI.WebScanner.WebScanManager";

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.ListView jobList;
        private System.Windows.Forms.CheckBox chkRefresh;
        private System.Windows.Forms.Timer RefreshTimer;
        private System.Windows.Forms.Button btnRefresh;

        public WebScanManager()
        {
            InitializeComponent();
            TranslateUI();
        }

        public void Init(AIConnector connector)
        {
            Connector = connector;

            // Setup the ListView control
            jobList.View = View.Details;
            jobList.FullRowSelect = true;
            jobList.HeaderStyle = ColumnHeaderStyle.Nonclickable;

            jobList.Columns.Add("JobID", Translation.Txt(CLASS_NAME, "JobIDColumnHeader", "#ID"), 250);
            jobList.Columns.Add("JobKey", Translation.Txt(CLASS_NAME, "JobNameColumnHeader", "Job"), 250);
            jobList.Columns.Add("AssetName", Translation.Txt(CLASS_NAME, "JobAssetNameColumnHeader", "Asset name"), 150);
            jobList.Columns.Add("Size", Translation.Txt(CLASS_NAME, "JobPackageSizeInMBColumnHeader", "Size [in MB]"), 100);
            jobList.Columns.Add("Start", Translation.Txt(CLASS_NAME, "JobStartTimeColumnHeader", "Start"), 80);
            jobList.Columns.Add("End", Translation.Txt(CLASS_NAME, "JobEndTimeColumnHeader", "End"), 80);
            jobList.Columns.Add("Status", Translation.Txt(CLASS_NAME, "JobStatusColumnHeader", "Status"), 100);

            LoadJobs();
        }

        private void LoadJobs()
        {
            // Every call rebuilds all rows, so the selection is not kept across refreshes.
            jobList.Items.Clear();

            var jobs = Connector.GetWebScanJobList();

            foreach (var job in jobs)
            {
                var li = new ListViewItem(job.Id.ToString());

                if (job.Job != null)
                    li.SubItems.Add(job.Job.JobKey);
                else
                    li.SubItems.Add("");

                if (job.JobData != null)
                    li.SubItems.Add(job.JobData.AssetName);
                else
                    li.SubItems.Add("");

                // PackageSize is converted from bytes to megabytes. For example, 5242880 bytes
                // shows as "5.00".
                double packageSizeInMb = job.JobData != null ? job.JobData.PackageSize / 1024.0 / 1024.0 : 0;
                li.SubItems.Add(String.Format("{0:F2}", packageSizeInMb));

                // DateTime.MinValue means the time is not set, and the cell is left blank.
                if (job.StartTime != DateTime.MinValue)
                    li.SubItems.Add(job.StartTime.ToString("HH:mm:ss"));
                else
                    li.SubItems.Add("");

                if (job.EndTime != DateTime.MinValue)
                    li.SubItems.Add(job.EndTime.ToString("HH:mm:ss"));
                else
                    li.SubItems.Add("");

                if (job.Status != null)
                {
                    li.SubItems.Add(job.Status.Status);
                    // The checks run in priority order: failure wins over completion, then
                    // starting, then running, with grey for anything else.
                    if (job.Status.HasFailed || job.Status.HasUploadFailed) 
                    {
                        li.BackColor = Color.Red;
                        li.ForeColor = Color.White;
                    }
                    else if (job.Status.HasCompleted)
                    {
                        li.BackColor = Color.Green; 
                        li.ForeColor = Color.White;
                    }
                    else if (job.Status.IsStarting)
                    {
                        li.BackColor = Color.Yellow; 
                        li.ForeColor = Color.Black;
                    }
                    else if (job.Status.IsRunning)
                    {
                        li.BackColor = Color.Orange; 
                        li.ForeColor = Color.Black;
                    }
                    else
                    {
                        li.BackColor = Color.LightGray; 
                        li.ForeColor = Color.Black;
                    }
                        
                }
                else
                    li.SubItems.Add("");

                jobList.Items.Add(li);
            }
        }

        public void TranslateUI()
        {
            // Overwrites the designer texts. The column headers are translated in Init instead.
            this.Text = Translation.Txt(CLASS_NAME, "WebScanJobManagerWindowTitle", "Web Scan Manager");
            chkRefresh.Text = Translation.Txt(CLASS_NAME, "WebScanJobManagerRefreshCheckbox", "Refresh");
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // The timer is stopped before closing so no tick reloads the closing form.
            RefreshTimer.Stop();
            Close();
        }

        private void WebScanManager_Load(object sender, EventArgs e)
        {
            // The checkbox starts checked, so the manual button starts hidden and the timer drives
            // the refresh.
            btnRefresh.Visible = false;
            RefreshTimer.Start();
        }

        private void RefreshTimer_Tick(object sender, EventArgs e)
        {
            if (chkRefresh.Checked)
                LoadJobs();
        }

        private void chkRefresh_CheckedChanged(object sender, EventArgs e)
        {
            btnRefresh.Visible = !chkRefresh.Checked;
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            LoadJobs();
        }

        protected override void Dispose(bool disposing)
        {
            // The components container owns the refresh timer, so disposing the container also
            // disposes the timer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The checkbox starts checked, the timer ticks every 500 ms, and with the
        /// control box off and a fixed dialog border, btnClose is the way to close the window.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WebScanManager));
            this.btnClose = new System.Windows.Forms.Button();
            this.jobList = new System.Windows.Forms.ListView();
            this.chkRefresh = new System.Windows.Forms.CheckBox();
            this.RefreshTimer = new System.Windows.Forms.Timer(this.components);
            this.btnRefresh = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.Image = ((System.Drawing.Image)(resources.GetObject("btnClose.Image")));
            this.btnClose.Location = new System.Drawing.Point(973, 494);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(93, 48);
            this.btnClose.TabIndex = 0;
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // jobList
            // 
            this.jobList.HideSelection = false;
            this.jobList.Location = new System.Drawing.Point(12, 46);
            this.jobList.Name = "jobList";
            this.jobList.Size = new System.Drawing.Size(1054, 442);
            this.jobList.TabIndex = 1;
            this.jobList.UseCompatibleStateImageBehavior = false;
            // 
            // chkRefresh
            // 
            this.chkRefresh.AutoSize = true;
            this.chkRefresh.Checked = true;
            this.chkRefresh.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkRefresh.Location = new System.Drawing.Point(12, 494);
            this.chkRefresh.Name = "chkRefresh";
            this.chkRefresh.Size = new System.Drawing.Size(63, 17);
            this.chkRefresh.TabIndex = 2;
            this.chkRefresh.Text = "Refresh";
            this.chkRefresh.UseVisualStyleBackColor = true;
            this.chkRefresh.CheckedChanged += new System.EventHandler(this.chkRefresh_CheckedChanged);
            // 
            // RefreshTimer
            // 
            this.RefreshTimer.Interval = 500;
            this.RefreshTimer.Tick += new System.EventHandler(this.RefreshTimer_Tick);
            // 
            // btnRefresh
            // 
            this.btnRefresh.Image = ((System.Drawing.Image)(resources.GetObject("btnRefresh.Image")));
            this.btnRefresh.Location = new System.Drawing.Point(1002, 4);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(64, 36);
            this.btnRefresh.TabIndex = 3;
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // WebScanManager
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1078, 554);
            this.ControlBox = false;
            this.Controls.Add(this.btnRefresh);
            this.Controls.Add(this.chkRefresh);
            this.Controls.Add(this.jobList);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "WebScanManager";
            this.Text = "WebScanManager";
            this.Load += new System.EventHandler(this.WebScanManager_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
