/*
 * Shows a video container in a separate window. The dialog uses a container passed to its
 * constructor, or else borrows the main container from its current parent, or else creates a new
 * one. It then docks that container into its panel and sets its dialog-active flag. On closing,
 * only a borrowed container is moved back to its original parent and its flag is cleared. The
 * settings dialog also gains a drive entry type shown by its caption and a set of setting key
 * names.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using TORLATIX.ValvaRia;
using TORLATIX.Core.UI;

namespace TORLATIX.App.ValvaRia.VX
{
    public partial class SettingsDialog : DialogBase
    {
        // Network drive structure
        private class NetworkDrive
        {
            public string Key { get; set; }
            public string Caption { get; set; }

            /// <summary>
            /// List controls display items through ToString, so returning Caption makes a drive
            /// appear by its caption instead of its type name.
            /// </summary>
            public override string ToString()
            {
                return this.Caption;
            }
        }

        public static class OSDConsts
        {
            public const string PROJECTBAR_SEC = "ProjectbarSEC";
            public const string PROJECTBAR_NOD = "ProjectbarNOD";
            public const string PROJECTBAR_LAT = "ProjectbarLAT";
            public const string ADDITIONAL_OBS_FIELD = "AdditionalObsField";
        }
    }

    public class VideoWindowDialog : Form
    {
        /// <summary>
        /// Non-null only when the main container was borrowed; FormClosing uses this to decide
        /// whether to hand the control back.
        /// </summary>
        private Control m_OriginalVideoContainer;
        private VideoContainer m_CtrlVideoContainer;
        #region constructor

        public VideoWindowDialog()
        {
            Initialize();
            this.Icon = TORLATIX.Core.UI.VxIconProvider.GetIcon();
        }

        public VideoWindowDialog(VideoContainer videoContainer)
        {
            // This is set before Initialize, so InitializeVideoContainer keeps this container and
            // neither borrows nor creates one.
            m_CtrlVideoContainer = videoContainer;
            Initialize();
            this.Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);
        }

        private void Initialize()
        {
            InitializeComponent();
            if (!DesignMode)
            {
                this.Text = "Live video";

                InitializeEventHandlers();
                InitializeVideoContainer();
            }
        }

        private void InitializeEventHandlers()
        {
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.VideoWindowDialog_KeyDown);
            this.Activated += new EventHandler(VideoWindowDialog_Activated);
            this.Deactivate += new EventHandler(VideoWindowDialog_Deactivate);
            this.FormClosing += new FormClosingEventHandler(VideoWindowDialog_FormClosing);
        }

        void VideoWindowDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (m_OriginalVideoContainer != null)
            {
                // The container is detached from the panel before it is re-added to its old
                // parent, then made visible with its flag reset. This runs before disposal, so the
                // form's own cleanup of its child controls does not reach the borrowed control.
                this.panelVideoContainer.Controls.Remove(m_CtrlVideoContainer);
                m_OriginalVideoContainer.Controls.Add(m_CtrlVideoContainer);
                m_CtrlVideoContainer.ObsVideoDialogActive = false;
                m_CtrlVideoContainer.Visible = true;
            }
        }

        void VideoWindowDialog_Deactivate(object sender, EventArgs e)
        {
        }

        void VideoWindowDialog_Activated(object sender, EventArgs e)
        {
        }

        private void InitializeVideoContainer()
        {
            if (m_CtrlVideoContainer == null)
            {
                if (Super.MainVideoContainer != null)
                {
                    m_CtrlVideoContainer = Super.MainVideoContainer;
                    m_OriginalVideoContainer = m_CtrlVideoContainer.Parent;
                    // The container is detached here so that it has a single parent once it is
                    // added to the panel below.
                    m_OriginalVideoContainer.Controls.Remove(m_CtrlVideoContainer);
                }
                else
                {
                    m_CtrlVideoContainer = new VideoContainer();
                }
            }

            // The client area is sized before docking, so the window opens at the video's size.
            // For example, a 640x480 container gives a 640x480 client area instead of the
            // designer's 369x323.
            this.ClientSize = new Size(m_CtrlVideoContainer.Width, m_CtrlVideoContainer.Height);
            this.panelVideoContainer.Controls.Add(m_CtrlVideoContainer);
            m_CtrlVideoContainer.Dock = DockStyle.Fill;
            
            m_CtrlVideoContainer.Visible = true;
            m_CtrlVideoContainer.ObsVideoDialogActive = true;
        }

        #endregion

        #region eventhandling

        private void VideoWindowDialog_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is set in InitializeComponent, so Escape reaches the form even while the
            // video control has focus.
            if(e.KeyCode.Equals(Keys.Escape))
                this.Close();
        }

        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        
        #endregion

        private void InitializeComponent()
        {
            this.panelVideoContainer = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // panelVideoContainer
            // 
            this.panelVideoContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelVideoContainer.Location = new System.Drawing.Point(0, 0);
            this.panelVideoContainer.Margin = new System.Windows.Forms.Padding(2);
            this.panelVideoContainer.Name = "panelVideoContainer";
            this.panelVideoContainer.Size = new System.Drawing.Size(369, 323);
            this.panelVideoContainer.TabIndex = 0;
            // 
            // VideoWindowDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(369, 323);
            this.Controls.Add(this.panelVideoContainer);
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MinimizeBox = false;
            this.Name = "VideoWindowDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "VideoWindowForm";
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panelVideoContainer;
    }
}
