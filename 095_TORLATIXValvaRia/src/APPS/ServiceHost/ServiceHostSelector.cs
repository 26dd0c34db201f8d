/*
 * A modal dialog that lists the plans a service host publishes and lets the caller read back the
 * chosen plan's name. ShowDialog saves default publisher and subscriber addresses to
 * configuration, reads the subscriber address back and starts a listener whose messages reach
 * MessageReceiver. A "PoolJobs" message replaces the list with "name~description" entries for plan
 * jobs, then clears m_refreshSubscriber so later messages change nothing until a refresh sets it
 * again. listPlans_DrawItem draws the two parts of each entry on separate lines, and GetPlan
 * returns the part before the tilde.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TORLATIX.Core.UI;
using TORLATIX.ServiceHost;
using TORLATIX.ValvaRia.Database;
using TORLATIX.Core;

namespace TORLATIX.ValvaRia.APPS.ServiceHost
{
    public class ServiceHostSelector : TORLATIX.Core.UI.BaseDialog
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.APPS.ServiceHost";
        /// <summary>
        /// Makes Dispose run its cleanup at most once.
        /// </summary>
        private bool m_isDisposed = false;
        /// <summary>
        /// Created in ShowDialog only when a subscriber address is configured, so it can stay null;
        /// set back to null when the form closes.
        /// </summary>
        private TORLATIX.ServiceHost.ServiceHostSubscriber m_subscriber;
        private System.ComponentModel.IContainer components;
        private TORLATIX.Core.UI.AdvancedCombo comboServiceHosts;
        private System.Windows.Forms.ListBox listPlans;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;

        private void InitializeResources()
        {
            SuspendLayout();

            TopTitle = TORLATIX.Core.Translation.Txt(CLASS_NAME, "TxtTopTile", "Service Host Selector");
            TopRemarks = TORLATIX.Core.Translation.Txt(CLASS_NAME, "TxtTopRemarks", "Service Host Selector.");
            TopLogo = global::ValvaRia.SharedResources.Resources.DialogIcon48x48("?");

            this.bottomPanel.S2Button.Visible = true;
            this.bottomPanel.S2Button.Text = Translation.Txt(CLASS_NAME, "cmdRefresh", "Refresh");
            this.bottomPanel.S2Button.Enabled = true;

            this.bottomPanel.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;

            this.bottomPanel.OKButton.Enabled = true;

            ResumeLayout(false);
        }

        /// <summary>
        /// While true, the next "PoolJobs" message rebuilds the list. MessageReceiver clears it
        /// after one rebuild, and ShowDialog and the button handlers set it again.
        /// </summary>
        private bool m_refreshSubscriber = true;

        public ServiceHostSelector() : base()
        {
            InitializeComponent();
            this.InitializeResources();
            this.Title = Translation.Txt(CLASS_NAME, "TxtTitle", "Service Host Selector");

        }

        public ServiceHostSelector(string title) : base(title)
        {
            InitializeComponent();
            this.InitializeResources();
        }

        public override DialogResult ShowDialog(ShowMode showMode, PresetMode presetMode,
            TORLATIX.Core.BaseConfig config = null)
        {

            this.m_showMode = showMode;
            this.m_presetMode = presetMode;
            this.m_config = config;

            // Default addresses are written and saved before the subscriber setting is read back,
            // so the read below finds a value on first use.
            TORLATIXCommon.Application.Configuration.SetOnce("[Setting]", "ServiceHostPublisher", ConfigControl.Show,
                "tcp://*:5001");
            TORLATIXCommon.Application.Configuration.SetOnce("[Setting]", "ServiceHostSubscriber", ConfigControl.Show,
                "tcp://localhost:5005");
            TORLATIXCommon.Application.Configuration.Save();

            string sub =
                TORLATIXCommon.Application.Configuration.GetSetting("ServiceHostSubscriber")
                    .Scalar<string>();
            // With an empty setting no listener starts, and the list keeps the designer's "Please
            // wait..." entry.
            if (!string.IsNullOrEmpty(sub))
            {
                comboServiceHosts.Items.Add(sub);
                comboServiceHosts.Text = sub;
                m_refreshSubscriber = true;
                m_subscriber = new ServiceHostSubscriber(sub);
                // The handler is attached before the listener starts, so it is in place for the
                // first message.
                m_subscriber.MessageHandler += MessageReceiver;
                m_subscriber.StartListener();
            }

            return base.ShowDialog();
        }

        private void ServiceHostSelector_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Null when no address was configured; after this handler runs, the field is null, so
            // Dispose does not stop the same subscriber again.
            if (m_subscriber != null)
            {
                m_subscriber.StopListener();
                m_subscriber.MessageHandler -= MessageReceiver;
                m_subscriber.Dispose();
            }

            m_subscriber = null;
        }

        #region REACTION
        protected override void bottomPanel_Button1_Click(object sender, System.EventArgs e)
        {
            m_refreshSubscriber = true;
        }
        protected override void bottomPanel_Button2_Click(object sender, System.EventArgs e)
        {
            // The placeholder stays until the next "PoolJobs" message clears and refills the list.
            this.listPlans.Items.Clear();
            this.listPlans.Items.Add("Please wait...");
            m_refreshSubscriber = true;
        }
        protected override void bottomPanel_ButtonOK_Click(object sender, System.EventArgs e)
        {
        }
        protected override void bottomPanel_ButtonCancel_Click(object sender, System.EventArgs e)
        {          
        }
        private void listPlans_DrawItem(object sender, DrawItemEventArgs e)
        {
            e.DrawBackground();
            // An index of -1 means there is no item to draw; only the background is painted.
            if (e.Index < 0)
            {
                return;
            }

            // For "Nightly~Runs every night" the name goes on the first line and the description
            // goes 15 pixels lower, which fits the 30-pixel ItemHeight. An entry without a tilde
            // draws only its name.
            string[] splitted = this.listPlans.Items[e.Index].ToString().Split('~');
            using (SolidBrush brush = new SolidBrush(e.ForeColor))
            {
                e.Graphics.DrawString(splitted[0], e.Font, brush, e.Bounds);
                Rectangle rect = new Rectangle(e.Bounds.X, e.Bounds.Y+15, e.Bounds.Width,e.Bounds.Height / 2);
                if (splitted.Length > 1)
                {
                    e.Graphics.DrawString(splitted[1], e.Font, brush, rect);
                }
            }

        }
        private void listPlans_MeasureItem(object sender, MeasureItemEventArgs e)
        {
        }
        private void MessageReceiver(object sender, string status, string messageType,
                             string[] messages)
        {
            if (m_refreshSubscriber)
            {
                switch (messageType)
                {
                    case "PoolJobs":
                    {
                        this.listPlans.Items.Clear();
                        foreach (var message in messages)
                        {
                            // Entries that give null or are not of the Plan type are skipped, so
                            // the list can end up empty.
                            ServiceHostJob job = (ServiceHostJob)ServiceHostHelper.SerialToJob(message);
                            if (job != null && job.Type == ServiceHostJobType.Plan)
                            {
                                this.listPlans.Items.Add(job.Name + "~" + job.Description);
                            }
                        }
                        // One snapshot is applied per refresh, so later pool updates do not
                        // reorder the list while the user is choosing.
                        m_refreshSubscriber = false;
                        break;
                    }
                    // These message types are recognised but change nothing.
                    case "DoneJobs":
                    case "FailedJobs":
                    case "Maintenance.ResponseFolderNames":
                    case "Maintenance.ResponseFolderList":
                        break;
                    default:
                        break;
                }
            }

        }

        #endregion

        public string GetPlan {
            // Text is the selected entry's string, so "Nightly~Runs every night" gives "Nightly".
            // With no selection Text is empty, and splitting it returns an empty string.
            get { return this.listPlans.Text.Split('~')[0]; }
        }



        #region Methods

        /// <summary>
        /// Dispose following pattern
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (m_isDisposed)
            {
                return;
            }
            m_isDisposed = true;
            // Handlers and the subscriber are released only on an explicit dispose, not from a
            // finalizer.
            if (disposing)
            {
                listPlans.DrawItem -= listPlans_DrawItem;
                listPlans.MeasureItem -= listPlans_MeasureItem;
                this.FormClosing -= ServiceHostSelector_FormClosing;

                // Still set only if the form was disposed without its closing handler having run.
                if (m_subscriber != null)
                {
                    m_subscriber.StopListener();
                    m_subscriber.MessageHandler -= MessageReceiver;
                    m_subscriber.Dispose();
                }
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // The base dialog's own cleanup runs whether or not disposing is true.
            base.Dispose(disposing);
        }

        #endregion

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.comboServiceHosts = new TORLATIX.Core.UI.AdvancedCombo();
            this.listPlans = new System.Windows.Forms.ListBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.midPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            this.topPanel.Size = new System.Drawing.Size(722, 80);
            this.midPanel.Controls.Add(this.label2);
            this.midPanel.Controls.Add(this.label1);
            this.midPanel.Controls.Add(this.listPlans);
            this.midPanel.Controls.Add(this.comboServiceHosts);
            this.midPanel.Size = new System.Drawing.Size(722, 427);
            this.bottomPanel.Location = new System.Drawing.Point(0, 507);
            this.bottomPanel.Size = new System.Drawing.Size(722, 80);
            this.comboServiceHosts.DisplayMember = "Display";
            this.comboServiceHosts.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboServiceHosts.Enabled = false;
            this.comboServiceHosts.FormattingEnabled = true;
            this.comboServiceHosts.ImageList = null;
            this.comboServiceHosts.Items.AddRange(new object[] {
            "tcp://localhost:5005"});
            this.comboServiceHosts.Location = new System.Drawing.Point(117, 21);
            this.comboServiceHosts.Name = "comboServiceHosts";
            this.comboServiceHosts.SelectedDisplay = "";
            this.comboServiceHosts.Size = new System.Drawing.Size(334, 21);
            this.comboServiceHosts.TabIndex = 0;
            this.comboServiceHosts.ValueMember = "Value";
            // 
            // listPlans
            // 
            this.listPlans.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.listPlans.FormattingEnabled = true;
            this.listPlans.ItemHeight = 30;
            this.listPlans.Items.AddRange(new object[] {
            "Please wait..."});
            this.listPlans.Location = new System.Drawing.Point(117, 63);
            this.listPlans.Name = "listPlans";
            this.listPlans.Size = new System.Drawing.Size(576, 341);
            this.listPlans.TabIndex = 1;
            this.listPlans.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.listPlans_DrawItem);
            this.listPlans.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.listPlans_MeasureItem);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(71, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Service Host:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 63);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(82, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Available Plans:";
            // 
            // ServiceHostSelector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BottomPanelVisible = true;
            this.ButtonCancelVisible = true;
            this.ButtonOKVisible = true;
            this.ClientSize = new System.Drawing.Size(722, 587);
            this.MidPanelVisible = true;
            this.Name = "ServiceHostSelector";
            this.Text = "ServiceHostSelector";
            this.TopPanelVisible = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ServiceHostSelector_FormClosing);
            this.midPanel.ResumeLayout(false);
            this.midPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
