using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using TORLATIX.AlnoLor.My;

namespace TORLATIX.AlnoLor
{
    internal partial class dlgAbout : Form
    {

        //Form overrides dispose to clean up the component list.
        [DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }

            base.Dispose(disposing);
        }

        //Required by the Windows Form Designer

        private System.ComponentModel.IContainer components;

        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.  
        // Do not modify it using the code editor.
        private Label _lblDevDeptCopyright;

        internal virtual Label lblDevDeptCopyright
        {
            [DebuggerNonUserCode()]
            get
            {
                return _lblDevDeptCopyright;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode()]
            set
            {
                _lblDevDeptCopyright = value;
            }
        }

        private Label _lblContainsDevDept;

        internal virtual Label lblContainsDevDept
        {
            [DebuggerNonUserCode()]
            get
            {
                return _lblContainsDevDept;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode()]
            set
            {
                _lblContainsDevDept = value;
            }
        }

        private Label _lblCopyright;

        internal virtual Label lblCopyright
        {
            [DebuggerNonUserCode()]
            get
            {
                return _lblCopyright;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode()]
            set
            {
                _lblCopyright = value;
            }
        }

        private Button _btnOK;

        internal virtual Button btnOK
        {
            [DebuggerNonUserCode()]
            get
            {
                return _btnOK;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode()]
            set
            {
                EventHandler eventHandler = btnOK_Click;
                if (_btnOK != null)
                {
                    _btnOK.Click -= eventHandler;
                }

                _btnOK = value;
                if (_btnOK != null)
                {
                    _btnOK.Click += eventHandler;
                }
            }
        }

        private Label _lblReportBugs1;

        internal virtual Label lblReportBugs1
        {
            [DebuggerNonUserCode()]
            get
            {
                return _lblReportBugs1;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode()]
            set
            {
                _lblReportBugs1 = value;
            }
        }

        private Label _lblVersion3d;

        internal virtual Label lblVersion3d
        {
            [DebuggerNonUserCode()]
            get
            {
                return _lblVersion3d;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode()]
            set
            {
                _lblVersion3d = value;
            }
        }

        private Button _btnShowHistory;

        internal virtual Button btnShowHistory
        {
            [DebuggerNonUserCode()]
            get
            {
                return _btnShowHistory;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode()]
            set
            {
                EventHandler eventHandler = btnShowHistory_Click;
                if (_btnShowHistory != null)
                {
                    _btnShowHistory.Click -= eventHandler;
                }

                _btnShowHistory = value;
                if (_btnShowHistory != null)
                {
                    _btnShowHistory.Click += eventHandler;
                }
            }
        }

        private Button _btnOpenManual;

        internal virtual Button btnOpenManual
        {
            [DebuggerNonUserCode()]
            get
            {
                return _btnOpenManual;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode()]
            set
            {
                EventHandler eventHandler = btnOpenManual_Click;
                if (_btnOpenManual != null)
                {
                    _btnOpenManual.Click -= eventHandler;
                }

                _btnOpenManual = value;
                if (_btnOpenManual != null)
                {
                    _btnOpenManual.Click += eventHandler;
                }
            }
        }

        private TextBox _txtVersions;

        internal virtual TextBox txtVersions
        {
            [DebuggerNonUserCode()]
            get
            {
                return _txtVersions;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode()]
            set
            {
                _txtVersions = value;
            }
        }

        private Label _lblReportBugs3;

        internal virtual Label lblReportBugs3
        {
            [DebuggerNonUserCode()]
            get
            {
                return _lblReportBugs3;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode()]
            set
            {
                _lblReportBugs3 = value;
            }
        }

        private Button _btnCopyToClipboard;

        internal virtual Button btnCopyToClipboard
        {
            [DebuggerNonUserCode()]
            get
            {
                return _btnCopyToClipboard;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode()]
            set
            {
                EventHandler eventHandler = btnCopyToClipboard_Click;
                if (_btnCopyToClipboard != null)
                {
                    _btnCopyToClipboard.Click -= eventHandler;
                }

                _btnCopyToClipboard = value;
                if (_btnCopyToClipboard != null)
                {
                    _btnCopyToClipboard.Click += eventHandler;
                }
            }
        }

        private Label _lblReportBugs2;

        internal virtual Label lblReportBugs2
        {
            [DebuggerNonUserCode()]
            get
            {
                return _lblReportBugs2;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode()]
            set
            {
                _lblReportBugs2 = value;
            }
        }

        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(dlgAbout));
            this.lblCopyright = new System.Windows.Forms.Label();
            this.lblReportBugs1 = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.lblReportBugs2 = new System.Windows.Forms.Label();
            this.lblDevDeptCopyright = new System.Windows.Forms.Label();
            this.lblContainsDevDept = new System.Windows.Forms.Label();
            this.lblVersion3d = new System.Windows.Forms.Label();
            this.btnShowHistory = new System.Windows.Forms.Button();
            this.btnOpenManual = new System.Windows.Forms.Button();
            this.txtVersions = new System.Windows.Forms.TextBox();
            this.lblReportBugs3 = new System.Windows.Forms.Label();
            this.btnCopyToClipboard = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            //lblCopyright
            //
            this.lblCopyright.Anchor = (AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left));
            this.lblCopyright.Location = new System.Drawing.Point(18, 377);
            this.lblCopyright.Name = "lblCopyright";
            this.lblCopyright.Size = new System.Drawing.Size(641, 20);
            this.lblCopyright.TabIndex = 8;
            this.lblCopyright.Text = "Copyright: TORLATIX AG, Sampletown, Exampleland";
            this.lblCopyright.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            //lblReportBugs1
            //
            this.lblReportBugs1.Anchor = (AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left));
            this.lblReportBugs1.Location = new System.Drawing.Point(21, 417);
            this.lblReportBugs1.Name = "lblReportBugs1";
            this.lblReportBugs1.Size = new System.Drawing.Size(638, 20);
            this.lblReportBugs1.TabIndex = 9;
            this.lblReportBugs1.Text = "Please report bugs to support@vendor.example";
            this.lblReportBugs1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            //btnOK
            //
            this.btnOK.Anchor = AnchorStyles.Bottom;
            this.btnOK.BackColor = System.Drawing.Color.White;
            this.btnOK.BackgroundImage = (Image)resources.GetObject("btnOK.BackgroundImage");
            this.btnOK.BackgroundImageLayout = ImageLayout.Stretch;
            this.btnOK.FlatStyle = FlatStyle.Popup;
            this.btnOK.Image = (Image)resources.GetObject("btnOK.Image");
            this.btnOK.Location = new System.Drawing.Point(304, 490);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(64, 32);
            this.btnOK.TabIndex = 1;
            this.btnOK.UseVisualStyleBackColor = false;
            //
            //lblReportBugs2
            //
            this.lblReportBugs2.Anchor = (AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left));
            this.lblReportBugs2.Location = new System.Drawing.Point(18, 437);
            this.lblReportBugs2.Name = "lblReportBugs2";
            this.lblReportBugs2.Size = new System.Drawing.Size(641, 20);
            this.lblReportBugs2.TabIndex = 10;
            this.lblReportBugs2.Text = "Please provide us with a screenshot AND a detailed error description.";
            this.lblReportBugs2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            //lblDevDeptCopyright
            //
            this.lblDevDeptCopyright.Anchor = (AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left));
            this.lblDevDeptCopyright.Location = new System.Drawing.Point(18, 397);
            this.lblDevDeptCopyright.Name = "lblDevDeptCopyright";
            this.lblDevDeptCopyright.Size = new System.Drawing.Size(641, 20);
            this.lblDevDeptCopyright.TabIndex = 11;
            this.lblDevDeptCopyright.Text = "Portion of copyright © devDept Software. All Rights Reserved.";
            this.lblDevDeptCopyright.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            //lblContainsDevDept
            //
            this.lblContainsDevDept.Anchor = (AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left));
            this.lblContainsDevDept.Location = new System.Drawing.Point(18, 357);
            this.lblContainsDevDept.Name = "lblContainsDevDept";
            this.lblContainsDevDept.Size = new System.Drawing.Size(641, 20);
            this.lblContainsDevDept.TabIndex = 12;
            this.lblContainsDevDept.Text = "This product includes software developed by devDept Software (http://www.devdept.com).";
            this.lblContainsDevDept.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            //lblVersion3d
            //
            this.lblVersion3d.Location = new System.Drawing.Point(98, 9);
            this.lblVersion3d.Name = "lblVersion3d";
            this.lblVersion3d.Size = new System.Drawing.Size(480, 20);
            this.lblVersion3d.TabIndex = 14;
            this.lblVersion3d.Text = "AlnoLor Version: ";
            this.lblVersion3d.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            //btnShowHistory
            //
            this.btnShowHistory.Anchor = (AnchorStyles)AnchorStyles.Top | AnchorStyles.Right;
            this.btnShowHistory.BackgroundImage = (Image)resources.GetObject("btnShowHistory.BackgroundImage");
            this.btnShowHistory.BackgroundImageLayout = ImageLayout.Stretch;
            this.btnShowHistory.FlatStyle = FlatStyle.Popup;
            this.btnShowHistory.Location = new System.Drawing.Point(180, 35);
            this.btnShowHistory.Name = "btnShowHistory";
            this.btnShowHistory.Size = new System.Drawing.Size(316, 28);
            this.btnShowHistory.TabIndex = 16;
            this.btnShowHistory.Text = "Show AlnoLor Version History";
            this.btnShowHistory.UseVisualStyleBackColor = true;
            //
            //btnOpenManual
            //
            this.btnOpenManual.Anchor = (AnchorStyles)AnchorStyles.Top | AnchorStyles.Right;
            this.btnOpenManual.BackgroundImage = (Image)resources.GetObject("btnOpenManual.BackgroundImage");
            this.btnOpenManual.BackgroundImageLayout = ImageLayout.Stretch;
            this.btnOpenManual.FlatStyle = FlatStyle.Popup;
            this.btnOpenManual.Location = new System.Drawing.Point(180, 69);
            this.btnOpenManual.Name = "btnOpenManual";
            this.btnOpenManual.Size = new System.Drawing.Size(316, 28);
            this.btnOpenManual.TabIndex = 17;
            this.btnOpenManual.Text = "Open AlnoLor User Manual";
            this.btnOpenManual.UseVisualStyleBackColor = true;
            //
            //txtVersions
            //
            this.txtVersions.Location = new System.Drawing.Point(12, 115);
            this.txtVersions.Multiline = true;
            this.txtVersions.Name = "txtVersions";
            this.txtVersions.ReadOnly = true;
            this.txtVersions.ScrollBars = ScrollBars.Vertical;
            this.txtVersions.Size = new System.Drawing.Size(647, 183);
            this.txtVersions.TabIndex = 18;
            //
            //lblReportBugs3
            //
            this.lblReportBugs3.Anchor = (AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left));
            this.lblReportBugs3.Location = new System.Drawing.Point(18, 457);
            this.lblReportBugs3.Name = "lblReportBugs3";
            this.lblReportBugs3.Size = new System.Drawing.Size(641, 20);
            this.lblReportBugs3.TabIndex = 19;
            this.lblReportBugs3.Text = "Please copy also the content of the system information in the textbox above.";
            this.lblReportBugs3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            //btnCopyToClipboard
            //
            this.btnCopyToClipboard.Anchor = (AnchorStyles)AnchorStyles.Top | AnchorStyles.Right;
            this.btnCopyToClipboard.BackgroundImage = (Image)resources.GetObject("btnCopyToClipboard.BackgroundImage");
            this.btnCopyToClipboard.BackgroundImageLayout = ImageLayout.Stretch;
            this.btnCopyToClipboard.FlatStyle = FlatStyle.Popup;
            this.btnCopyToClipboard.Location = new System.Drawing.Point(180, 313);
            this.btnCopyToClipboard.Name = "btnCopyToClipboard";
            this.btnCopyToClipboard.Size = new System.Drawing.Size(316, 28);
            this.btnCopyToClipboard.TabIndex = 20;
            this.btnCopyToClipboard.Text = "Copy System Information to Clipboard";
            this.btnCopyToClipboard.UseVisualStyleBackColor = true;
            //
            //dlgAbout
            //
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(675, 534);
            this.Controls.Add(this.btnCopyToClipboard);
            this.Controls.Add(this.lblReportBugs3);
            this.Controls.Add(this.txtVersions);
            this.Controls.Add(this.btnOpenManual);
            this.Controls.Add(this.btnShowHistory);
            this.Controls.Add(this.lblVersion3d);
            this.Controls.Add(this.lblContainsDevDept);
            this.Controls.Add(this.lblDevDeptCopyright);
            this.Controls.Add(this.lblReportBugs2);
            this.Controls.Add(this.lblReportBugs1);
            this.Controls.Add(this.lblCopyright);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "dlgAbout";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "About AlnoLor";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        internal dlgAbout(frmMain oMain)
        {
            Load += dlgAbout_Load;
            FormClosing += dlgAbout_FormClosing;

            m_oMain = oMain;
            m_oMain.Enabled = false;

            InitializeComponent();
        }
    }
}
