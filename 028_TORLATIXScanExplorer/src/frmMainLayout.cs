/*
 * Two modal dialogs for the scan explorer. dlgRestriction shows a restriction text and returns OK
 * only after the user ticks an acceptance box. dlgAbout reports the program version, runtime and
 * machine details and every loaded assembly in a read-only text box. Its buttons open the version
 * history file or the current log file through the shell. Both forms are built by
 * InitializeComponent in their constructors. The history and log actions read the shared
 * frmBase.SE object for the language, application path and log file.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.ScanExplorer.My;
using TORLATIX.ScanExplorer.My.Resources;
using TORLATIX.ValvaRia.MQ;
using Microsoft.VisualBasic;

namespace TORLATIX.ScanExplorer
{
    /// <summary>
    /// Modal dialog that shows a restriction and requires explicit acceptance. Because btnOK and
    /// btnCancel carry DialogResult values, ShowDialog returns OK or Cancel without any click
    /// handler.
    /// </summary>
    internal class dlgRestriction : Form
    {

        // Form overrides dispose to clean up the component list.
        [DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            // The try/finally makes base.Dispose run even if disposing the component container
            // throws.
            try
            {
                if (disposing && components is object)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.  
        // Do not modify it using the code editor.
        private CheckBox withEventsField_chkAccepted;
        /// <summary>
        /// Designer-style event property: assigning a control moves the CheckedChanged subscription
        /// to the new instance, so the OK-button logic follows whichever checkbox is current.
        /// </summary>
        internal virtual CheckBox chkAccepted
        {
            get
            {
                return withEventsField_chkAccepted;
            }

            // Synchronized locks on the form instance for the setter, so the detach-then-attach
            // pair runs as one step.
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // Unhooks the old control first; otherwise a replaced checkbox would keep calling
                // chkAccepted_CheckedChanged.
                if (withEventsField_chkAccepted is object)
                {
                    withEventsField_chkAccepted.CheckedChanged -= chkAccepted_CheckedChanged;
                }

                withEventsField_chkAccepted = value;
                // A null assignment only detaches and leaves no handler attached.
                if (withEventsField_chkAccepted is object)
                {
                    withEventsField_chkAccepted.CheckedChanged += chkAccepted_CheckedChanged;
                }
            }
        }

        private Button withEventsField_btnOK;
        internal virtual Button btnOK
        {
            get
            {
                return withEventsField_btnOK;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                withEventsField_btnOK = value;
            }
        }

        private Label withEventsField_lblRestriction;
        internal virtual Label lblRestriction
        {
            get
            {
                return withEventsField_lblRestriction;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                withEventsField_lblRestriction = value;
            }
        }

        private Button withEventsField_btnCancel;
        internal virtual Button btnCancel
        {
            get
            {
                return withEventsField_btnCancel;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                withEventsField_btnCancel = value;
            }
        }
        /// <summary>
        /// Builds the controls and their layout. btnOK starts disabled and is only enabled through
        /// the checkbox handler. The anchors keep the buttons and checkbox at the bottom while the
        /// bordered label stretches with the form.
        /// </summary>
        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            chkAccepted = new CheckBox();
            btnOK = new Button();
            lblRestriction = new Label();
            btnCancel = new Button();
            SuspendLayout();
            // 
            // chkAccepted
            // 
            chkAccepted.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left);
            chkAccepted.Location = new Point(12, 209);
            chkAccepted.Name = "chkAccepted";
            chkAccepted.Size = new Size(331, 32);
            chkAccepted.TabIndex = 1;
            chkAccepted.Text = "Yes I understood this restriction and accept it.";
            // 
            // btnOK
            // 
            btnOK.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right);
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Enabled = false;
            btnOK.Image = Resources.ok;
            btnOK.Location = new Point(441, 204);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(75, 44);
            btnOK.TabIndex = 2;
            // 
            // lblRestriction
            // 
            lblRestriction.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
            lblRestriction.BorderStyle = BorderStyle.Fixed3D;
            lblRestriction.Location = new Point(12, 9);
            lblRestriction.Name = "lblRestriction";
            lblRestriction.Size = new Size(504, 186);
            lblRestriction.TabIndex = 0;
            // 
            // btnCancel
            // 
            btnCancel.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right);
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Image = Resources.not_ok;
            btnCancel.Location = new Point(358, 204);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 44);
            btnCancel.TabIndex = 9;
            // 
            // dlgRestriction
            // 
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(528, 251);
            Controls.Add(btnCancel);
            Controls.Add(btnOK);
            Controls.Add(chkAccepted);
            Controls.Add(lblRestriction);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "dlgRestriction";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Restriction";
            ResumeLayout(false);
        }

        private IContainer components;
        /// <summary>
        /// InitializeComponent must run first, because the RestrictionText setter writes straight
        /// into lblRestriction.
        /// </summary>
        internal dlgRestriction()
        {
            InitializeComponent();
            // The window icon comes from the shared resources rather than from the designer code.
            Icon = Resources.ScanEx;
        }

        private string m_sRestrictionText;
        /// <summary>
        /// The setter updates the label immediately, so the text can be set either before or after
        /// the dialog is shown.
        /// </summary>
        internal string RestrictionText
        {
            get
            {
                return m_sRestrictionText;
            }

            set
            {
                m_sRestrictionText = value;
                lblRestriction.Text = value;
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Reapplies the stored text when the form loads, so the label shows the last value
            // assigned to RestrictionText.
            lblRestriction.Text = m_sRestrictionText;
        }

        private void chkAccepted_CheckedChanged(object sender, EventArgs e)
        {
            // Follows the checkbox both ways: unticking it disables OK again, so the dialog can
            // only return OK while the box is ticked.
            btnOK.Enabled = chkAccepted.Checked;
        }
    }
    /// <summary>
    /// About dialog. OnLoad fills in the version label and a diagnostic report. The other handlers
    /// open files through the shell.
    /// </summary>
    internal class dlgAbout : Form
    {
        private frmMain m_oMain;
        // Form overrides dispose to clean up the component list.
        protected override void Dispose(bool disposing)
        {
            // Unlike dlgRestriction, no try/finally is used here, so base.Dispose runs only if
            // components.Dispose returns normally.
            if (disposing && components is object)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.  
        // Do not modify it using the code editor.
        private Label withEventsField_lblVersion;
        internal virtual Label lblVersion
        {
            get
            {
                return withEventsField_lblVersion;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                withEventsField_lblVersion = value;
            }
        }

        private Label withEventsField_lblCopyright;
        internal virtual Label lblCopyright
        {
            get
            {
                return withEventsField_lblCopyright;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                withEventsField_lblCopyright = value;
            }
        }

        private Button withEventsField_btnOK;
        internal virtual Button btnOK
        {
            get
            {
                return withEventsField_btnOK;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                withEventsField_btnOK = value;
            }
        }

        private Label withEventsField_lblReportBugs1;
        internal virtual Label lblReportBugs1
        {
            get
            {
                return withEventsField_lblReportBugs1;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                withEventsField_lblReportBugs1 = value;
            }
        }

        private Label withEventsField_lblReportBugs2;
        internal virtual Label lblReportBugs2
        {
            get
            {
                return withEventsField_lblReportBugs2;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                withEventsField_lblReportBugs2 = value;
            }
        }

        private Button withEventsField_cmdShowHistory;
        /// <summary>
        /// Same event-property pattern as chkAccepted: reassigning the button moves its Click
        /// subscription to the new instance.
        /// </summary>
        internal virtual Button cmdShowHistory
        {
            get
            {
                return withEventsField_cmdShowHistory;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (withEventsField_cmdShowHistory is object)
                {
                    withEventsField_cmdShowHistory.Click -= cmdShowHistory_Click;
                }

                withEventsField_cmdShowHistory = value;
                if (withEventsField_cmdShowHistory is object)
                {
                    withEventsField_cmdShowHistory.Click += cmdShowHistory_Click;
                }
            }
        }

        private TextBox withEventsField_txtVersions;
        internal virtual TextBox txtVersions
        {
            get
            {
                return withEventsField_txtVersions;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                withEventsField_txtVersions = value;
            }
        }

        private Button withEventsField_btnCopyInfos;
        /// <summary>
        /// Click is wired here even though InitializeComponent sets this button to invisible.
        /// </summary>
        internal virtual Button btnCopyInfos
        {
            get
            {
                return withEventsField_btnCopyInfos;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (withEventsField_btnCopyInfos is object)
                {
                    withEventsField_btnCopyInfos.Click -= btnCopyInfos_Click;
                }

                withEventsField_btnCopyInfos = value;
                if (withEventsField_btnCopyInfos is object)
                {
                    withEventsField_btnCopyInfos.Click += btnCopyInfos_Click;
                }
            }
        }

        private Button withEventsField_btnShowLogFile;
        internal virtual Button btnShowLogFile
        {
            get
            {
                return withEventsField_btnShowLogFile;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (withEventsField_btnShowLogFile is object)
                {
                    withEventsField_btnShowLogFile.Click -= btnShowLogFile_Click;
                }

                withEventsField_btnShowLogFile = value;
                if (withEventsField_btnShowLogFile is object)
                {
                    withEventsField_btnShowLogFile.Click += btnShowLogFile_Click;
                }
            }
        }
        /// <summary>
        /// Lays out a fixed-size, top-most dialog. The labels and buttons are centred in a
        /// 472-pixel column. txtVersions is multiline and read-only with a vertical scroll bar, so
        /// the long assembly report can be scrolled but not edited.
        /// </summary>
        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            lblVersion = new Label();
            lblCopyright = new Label();
            lblReportBugs1 = new Label();
            btnOK = new Button();
            lblReportBugs2 = new Label();
            cmdShowHistory = new Button();
            txtVersions = new TextBox();
            btnCopyInfos = new Button();
            btnShowLogFile = new Button();
            SuspendLayout();
            // 
            // lblVersion
            // 
            lblVersion.Location = new Point(96, 8);
            lblVersion.Name = "lblVersion";
            lblVersion.Size = new Size(472, 13);
            lblVersion.TabIndex = 7;
            lblVersion.Text = "Version: ";
            lblVersion.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblCopyright
            // 
            lblCopyright.Location = new Point(96, 65);
            lblCopyright.Name = "lblCopyright";
            lblCopyright.Size = new Size(472, 24);
            lblCopyright.TabIndex = 8;
            lblCopyright.Text = "Copyright: Example Labs Ltd., Sampletown";
            lblCopyright.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblReportBugs1
            // 
            lblReportBugs1.Location = new Point(96, 88);
            lblReportBugs1.Name = "lblReportBugs1";
            lblReportBugs1.Size = new Size(472, 20);
            lblReportBugs1.TabIndex = 9;
            lblReportBugs1.Text = "Please report bugs to support@helpdesk.example";
            lblReportBugs1.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // btnOK
            // 
            btnOK.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left);
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Image = Resources.ok;
            btnOK.Location = new Point(299, 425);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(75, 44);
            btnOK.TabIndex = 1;
            // 
            // lblReportBugs2
            // 
            lblReportBugs2.Location = new Point(96, 109);
            lblReportBugs2.Name = "lblReportBugs2";
            lblReportBugs2.Size = new Size(472, 20);
            lblReportBugs2.TabIndex = 10;
            lblReportBugs2.Text = "Please provide us with a screenshot AND a detailed error description.";
            lblReportBugs2.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // cmdShowHistory
            // 
            cmdShowHistory.Location = new Point(99, 33);
            cmdShowHistory.Name = "cmdShowHistory";
            cmdShowHistory.Size = new Size(469, 24);
            cmdShowHistory.TabIndex = 16;
            cmdShowHistory.Text = "Show version history";
            // 
            // txtVersions
            // 
            txtVersions.Location = new Point(11, 140);
            txtVersions.Multiline = true;
            txtVersions.Name = "txtVersions";
            txtVersions.ReadOnly = true;
            txtVersions.ScrollBars = ScrollBars.Vertical;
            txtVersions.Size = new Size(639, 206);
            txtVersions.TabIndex = 19;
            // 
            // btnCopyInfos
            // 
            btnCopyInfos.Location = new Point(99, 362);
            btnCopyInfos.Name = "btnCopyInfos";
            btnCopyInfos.Size = new Size(469, 24);
            btnCopyInfos.TabIndex = 21;
            btnCopyInfos.Text = "Copy System and Log Information to Clipboard";
            btnCopyInfos.Visible = false;
            // 
            // btnShowLogFile
            // 
            btnShowLogFile.Location = new Point(99, 392);
            btnShowLogFile.Name = "btnShowLogFile";
            btnShowLogFile.Size = new Size(469, 24);
            btnShowLogFile.TabIndex = 22;
            btnShowLogFile.Text = "Show Log File";
            // 
            // dlgAbout
            // 
            AutoScaleBaseSize = new Size(5, 13);
            ClientSize = new Size(661, 474);
            Controls.Add(btnShowLogFile);
            Controls.Add(btnCopyInfos);
            Controls.Add(txtVersions);
            Controls.Add(cmdShowHistory);
            Controls.Add(lblReportBugs2);
            Controls.Add(lblReportBugs1);
            Controls.Add(lblCopyright);
            Controls.Add(lblVersion);
            Controls.Add(btnOK);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "dlgAbout";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "About ValvaRia ScanExplorer";
            TopMost = true;
            ResumeLayout(false);
            PerformLayout();
        }

        private IContainer components;
        /// <summary>
        /// The caller's main form is stored before the controls are built.
        /// </summary>
        internal dlgAbout(frmMain oMain)
        {
            m_oMain = oMain;
            InitializeComponent();
            Icon = Resources.ScanEx;
        }

        protected override void OnLoad(EventArgs e)
        {
            System.Reflection.Assembly assem;
            System.Reflection.AssemblyName assemName;
            string sDate = "";
            base.OnLoad(e);
            assem = System.Reflection.Assembly.GetExecutingAssembly();
            assemName = assem.GetName();
            // Reads the on-disk assembly file to stamp the version with its last write time.
            var oAssemblyFile = new System.IO.FileInfo(System.Reflection.Assembly.GetExecutingAssembly().Location);
            // If the file is not found, sDate stays empty and the version is shown without a
            // timestamp. For example, version a.b.c.d then becomes "a.b.c.d (DotNet: x)".
            if (oAssemblyFile.Exists)
                sDate = " (" + oAssemblyFile.LastWriteTime.ToString() + ")";
            lblVersion.Text = assemName.Version.ToString() + sDate + " (DotNet: " + Environment.Version.ToString() + 
                              ")";
            {
                System.Text.StringBuilder withBlock;
                withBlock = new System.Text.StringBuilder();
                withBlock.AppendLine("ScanExplorer Version: " + assemName.Version.ToString() + sDate);
                withBlock.AppendLine("DotNet Version: " + Environment.Version.ToString());
                withBlock.AppendLine("OS Version: " + Environment.OSVersion.ToString());
                withBlock.AppendLine("Processor count: " + Environment.ProcessorCount);
                // The MyProject.Computer values come from the Visual Basic My namespace. The
                // memory figures are raw byte counts written without formatting.
                withBlock.AppendLine("Network available: " + MyProject.Computer.Network.IsAvailable.ToString());
                withBlock.AppendLine("Primary monitor size: " + (SystemInformation.PrimaryMonitorSize.Width).ToString() + " x " + SystemInformation.PrimaryMonitorSize.Height);
                withBlock.AppendLine("Number of monitor: " + SystemInformation.MonitorCount);
                withBlock.AppendLine("Total Physical memory: " + MyProject.Computer.Info.TotalPhysicalMemory);
                withBlock.AppendLine("Total Virtual memory: " + MyProject.Computer.Info.TotalVirtualMemory);
                withBlock.AppendLine("Avail. Physical memory: " + MyProject.Computer.Info.AvailablePhysicalMemory);
                withBlock.AppendLine("Avail. Virtual memory: " + MyProject.Computer.Info.AvailableVirtualMemory);
                // Adds one dashed block per assembly loaded in the current AppDomain at the moment
                // the form loads, so the report grows with the number of loaded assemblies.
                foreach (System.Reflection.Assembly oAssembly in AppDomain.CurrentDomain.GetAssemblies())
                {
                    // The foreach iteration variable cannot be passed by ref, so it is copied into
                    // a local for GetAssemblyInfo.
                    System.Reflection.Assembly assembly = oAssembly;
                    withBlock.AppendLine("------------------------------------------------------");
                    withBlock.AppendLine("Assembly name " + GetAssemblyInfo(ref assembly, AssemblyInfo.FullName));
                    withBlock.AppendLine("Assembly version " + GetAssemblyInfo(ref assembly, AssemblyInfo.Version));
                    withBlock.AppendLine("Assembly location " + GetAssemblyInfo(ref assembly, AssemblyInfo.Location));
                    withBlock.AppendLine("Assembly name processor architecture " + GetAssemblyInfo(ref assembly, AssemblyInfo.ProcessorArchitecture));
                    withBlock.AppendLine("Assembly code base " + GetAssemblyInfo(ref assembly, AssemblyInfo.CodeBase));
                    withBlock.AppendLine("Assembly called by " + GetAssemblyInfo(ref assembly, AssemblyInfo.CallingAssembly));
                    withBlock.AppendLine("Assembly From GAC " + GetAssemblyInfo(ref assembly, AssemblyInfo.GlobalAssemblyCache));
                    withBlock.AppendLine("Assembly Image runtime version " + GetAssemblyInfo(ref assembly, AssemblyInfo.ImageRuntimeVersion));
                    withBlock.AppendLine("Assembly Host context " + GetAssemblyInfo(ref assembly, AssemblyInfo.HostContext));
                    withBlock.AppendLine("Assembly Escaped code base " + GetAssemblyInfo(ref assembly, AssemblyInfo.EscapedCodeBase));
                }

                // The whole report is assigned in one step after the loop, rather than appended
                // line by line to the text box.
                txtVersions.Text = withBlock.ToString();
            }
        }

        /// <summary>
        /// Selects which single property GetAssemblyInfo returns. The explicit values 0 to 9 match
        /// the order in which OnLoad writes the report lines.
        /// </summary>
        public enum AssemblyInfo
        {
            FullName = 0,
            Version = 1,
            Location = 2,
            ProcessorArchitecture = 3,
            CodeBase = 4,
            CallingAssembly = 5,
            GlobalAssemblyCache = 6,
            ImageRuntimeVersion = 7,
            HostContext = 8,
            EscapedCodeBase = 9
        }
        /// <summary>
        /// Returns one property of the given assembly as text. Any exception is caught and turns
        /// into "Unknown". For example, Location and CodeBase can throw for dynamic assemblies. A
        /// value not covered by the switch also falls through to "Unknown".
        /// </summary>
        private string GetAssemblyInfo(ref System.Reflection.Assembly assembly, AssemblyInfo assemblyInfo)
        {
            try
            {
                switch (assemblyInfo)
                {
                    case AssemblyInfo.FullName:
                        {
                            return assembly.FullName;
                        }

                    case AssemblyInfo.Version:
                        {
                            return assembly.GetName().Version.ToString();
                        }

                    case AssemblyInfo.Location:
                        {
                            return assembly.Location;
                        }

                    case AssemblyInfo.ProcessorArchitecture:
                        {
                            return assembly.GetName().ProcessorArchitecture.ToString();
                        }

                    case AssemblyInfo.CodeBase:
                        {
                            return assembly.GetName().CodeBase;
                        }

                    case AssemblyInfo.CallingAssembly:
                        {
                            // This value comes from the call stack, not from the assembly
                            // argument, so it names the caller of GetAssemblyInfo.
                            return System.Reflection.Assembly.GetCallingAssembly().FullName;
                        }

                    case AssemblyInfo.GlobalAssemblyCache:
                        {
                            // GlobalAssemblyCache is a bool, so the report shows True or False.
                            return assembly.GlobalAssemblyCache.ToString();
                        }

                    case AssemblyInfo.ImageRuntimeVersion:
                        {
                            return assembly.ImageRuntimeVersion;
                        }

                    case AssemblyInfo.HostContext:
                        {
                            return assembly.HostContext.ToString();
                        }

                    case AssemblyInfo.EscapedCodeBase:
                        {
                            return assembly.EscapedCodeBase;
                        }
                }
            }
            catch (Exception ex)
            {
            }

            return "Unknown";
        }

        private void cmdShowHistory_Click(object sender, EventArgs e)
        {
            string sHistoryFile;
            // Four language settings select the German history file, and every other language uses
            // the default file. The non-short-circuit | operators evaluate all four comparisons.
            if (frmBase.SE.Language == clsTranslation.enmLanguages.GERMANY | frmBase.SE.Language == clsTranslation.enmLanguages.AUSTRIA | frmBase.SE.Language == clsTranslation.enmLanguages.SUISSE_GE | frmBase.SE.Language == clsTranslation.enmLanguages.BELGIUM_GE)
            {
                sHistoryFile = frmBase.SE.AppPathSE + @"\ValvaRia8ScanExplorerHistory_DE.txt";
            }
            else
            {
                sHistoryFile = frmBase.SE.AppPathSE + @"\ValvaRia8ScanExplorerHistory.txt";
            }

            // The existence check runs first, so a missing file gives a plain message instead of a
            // shell error.
            var fi = new System.IO.FileInfo(sHistoryFile) ;
            if (fi.Exists)
            {
                try
                {
                    // Process.Start on a file path opens it with the program associated with its
                    // extension.
                    System.Diagnostics.Process.Start(fi.FullName);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Starting the file: " + fi.FullName + " failed.");
                }
            }
            else
            {
                MessageBox.Show("File: " + fi.FullName + " does not exist.");
            }
        }

        private clsElecardPlayer m_oPlayer;
        private void btnCopyInfos_Click(object sender, EventArgs e)
        {
        }

        private void btnShowLogFile_Click(object sender, EventArgs e)
        {
            // Proceeds only when LogFile is non-empty and the file exists. Because & does not
            // short-circuit, File.Exists is called even for an empty path. When the check fails,
            // the click does nothing and shows no message.
            if ((frmBase.SE.LogFile ?? "") != (@"" ?? "") & System.IO.File.Exists(frmBase.SE.LogFile))
            {
                try
                {
                    // Flushes pending log output first, so the opened file includes the latest
                    // entries.
                    frmBase.SE.LogFlush();
                    System.Diagnostics.Process.Start(frmBase.SE.LogFile);
                }
                catch (Exception exp)
                {
                    MessageBox.Show("Opening the log file: " + frmBase.SE.LogFile + " failed.");
                }
            }
        }
    }
}
