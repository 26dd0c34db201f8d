using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using TORLATIX.ValvaRia.Database;
using Microsoft.Win32;
using TORLATIX.Core;
using TORLATIX.App.ValvaRia.SHARED;
using System.IO;
using System.IO.Compression;
using System.Xml.Serialization;

namespace TORLATIX.App.ValvaRia.VX.DIALOGS
{
    public class AboutBoxDialog : TORLATIX.Core.UI.DialogBase
    {
        #region CONSTANTS -------------------------------------------------------------------
        #region CLASS
        /// <summary>
        /// Scope passed as the first argument of every Translation.Txt call in this dialog.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.DIALOGS.AboutBoxDialog";
        #endregion

        #region Constants
        /// <summary>
        /// Init finds the label pairs by these prefixes plus a 1-based index, so the designer names
        /// assemblyNameLabel1..4 and assemblyVersionLabel1..4 must keep this form.
        /// </summary>
        private const string ASSEMBLY_NAME_LABEL_PREFIX = "assemblyNameLabel";
        private const string ASSEMBLY_VERSION_LABEL_PREFIX = "assemblyVersionLabel";
        #endregion
        #endregion

        #region VARIABLES -------------------------------------------------------------------
        /// <summary>
        /// Maps each listed file name to "v" plus its FileVersion, or to "" when neither searched
        /// folder has the file. It is filled once by InitializeFileVersions and read again by
        /// cmdCopyInfo_Click.
        /// </summary>
        private Dictionary<string, string> m_filesDict;
        #endregion

        #region CONTROLS -------------------------------------------------------------------
        private IContainer components = null;
        private System.Windows.Forms.Label assemblyVersionLabel4;
        private System.Windows.Forms.Label assemblyVersionLabel3;
        private System.Windows.Forms.Label assemblyVersionLabel2;
        private System.Windows.Forms.Label assemblyVersionLabel1;
        private System.Windows.Forms.Label assemblyNameLabel4;
        private System.Windows.Forms.Label assemblyNameLabel3;
        private System.Windows.Forms.Label assemblyNameLabel2;
        private System.Windows.Forms.Label assemblyNameLabel1;
        private System.Windows.Forms.Label versionOverviewLabel;
        private System.Windows.Forms.Label windowsVersionLabel;
        private System.Windows.Forms.Label windowsLabel;
        private System.Windows.Forms.Label copyrightsLabel;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label allRightsReservedLabel;
        private System.Windows.Forms.Label releaseTypeLabel;
        private System.Windows.Forms.Label releaseLabel;
        private System.Windows.Forms.Button cmdCopyInfo;
        private System.Windows.Forms.ListBox installedFrameworksListBox;
        private System.Windows.Forms.Label installedDotNetVersionsLabel;
        private System.Windows.Forms.ListBox installedThirdPartyComponentsListBox;
        private System.Windows.Forms.Label installedThirdPartyComponentsLabel;
        #endregion

        #region CONSTRUCTOR -----------------------------------------------------------------
        /// <summary>
        /// Controls must exist before translations and Init set their texts. The list boxes are
        /// filled last, from the registry and a file, each time the dialog is built.
        /// </summary>
        public AboutBoxDialog()
        {
            this.InitializeComponent();

            InitializeTranslations();

            Init();

            DotNetFrameworks.PrepareList(this.installedFrameworksListBox);
            ThirdPartyComponents.PrepareList(this.installedThirdPartyComponentsListBox);
        }

        private void InitializeTranslations()
        {
            Text = TORLATIX.Core.Translation.Txt(CLASS_NAME, "Title", "About");
            allRightsReservedLabel.Text = TORLATIX.Core.Translation.Txt(CLASS_NAME, "AllRightsReservedLabel", "All rights reserved");
            windowsLabel.Text = TORLATIX.Core.Translation.Txt(CLASS_NAME, "WindowsVersionLabel", "Windows version:");
            releaseLabel.Text = TORLATIX.Core.Translation.Txt(CLASS_NAME, "ReleaseLabel", "Release:");
            installedDotNetVersionsLabel.Text = TORLATIX.Core.Translation.Txt(CLASS_NAME, "InstalledDotNetVersionsLabel", "Installed .NET Framework versions:");
            installedThirdPartyComponentsLabel.Text = TORLATIX.Core.Translation.Txt(CLASS_NAME, "installedThirdPartyComponentsLabel", "Installed 3rd Party software:");
            cmdCopyInfo.Text = TORLATIX.Core.Translation.Txt(CLASS_NAME, "ButtonCopyInfo", "Copy Info");
        }
        /// <summary>
        /// Combines ProductName with the bitness of the operating system, not of the process, e.g.
        /// "Windows 10 Pro (x64)". A key that cannot be opened gives "", and a missing ProductName
        /// gives just " (x64)".
        /// </summary>
        private string GetWindowsVersionFromRegistry()
        {
            using (RegistryKey rk = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion", false))
            {
                if (rk == null)
                    return string.Empty;

                return string.Format("{0} ({1})", rk.GetValue("ProductName"), System.Environment.Is64BitOperatingSystem ? "x64" : "x86");
            }
        }

        private void InitializeFileVersions()
        {
            m_filesDict = new Dictionary<string, string>
            {
                { "ValvaRiaVX.exe", ""},
                { "TORLATIX.Core.dll", "" },
                { "TORLATIX.Tech.CS.dll", "" },
                { "TORLATIX.ValvaRia.MediaDistribution.dll", "" }
            };

            // Keys are copied to a list first because the loop writes back into the same
            // dictionary, and changing it while enumerating its live Keys can throw.
            foreach (var fileName in m_filesDict.Keys.ToList())
            {
                string filePath = Path.Combine(TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.ProgramRoot, "Assemblies", fileName);
                string filePath2 = Path.Combine(Directory.GetCurrentDirectory(), fileName);

                string version = string.Empty;

                if (File.Exists(filePath2))
                {
                    version = string.Format("v{0}", FileVersionInfo.GetVersionInfo(filePath2).FileVersion);
                }
                else if (File.Exists(filePath))
                {
                    version = string.Format("v{0}", FileVersionInfo.GetVersionInfo(filePath).FileVersion);
                }

                m_filesDict[fileName] = version;
            }
        }

        private void Init()
        {
            InitializeFileVersions();

            windowsVersionLabel.Text = GetWindowsVersionFromRegistry();

            var allAssemblyNameLabels = panelContent.Controls.OfType<Label>().Where(p => p.Name.Contains(ASSEMBLY_NAME_LABEL_PREFIX)).OrderBy(p => p.Name).ToList();
            var allAssemblyVersionLabels = panelContent.Controls.OfType<Label>().Where(p => p.Name.Contains(ASSEMBLY_VERSION_LABEL_PREFIX)).OrderBy(p => p.Name).ToList();

            // counter pairs the n-th enumerated entry with the labels ending in n. The four
            // entries meet four label pairs, and the lookups match on exact names, so the sorting
            // above does not decide the pairing.
            var counter = 1;
            foreach (var entry in m_filesDict)
            {
                allAssemblyNameLabels.FirstOrDefault(a => a.Name == string.Format("{0}{1}", ASSEMBLY_NAME_LABEL_PREFIX, counter)).Text = entry.Key;
                allAssemblyVersionLabels.FirstOrDefault(a => a.Name == string.Format("{0}{1}", ASSEMBLY_VERSION_LABEL_PREFIX, counter)).Text = entry.Value;
                counter++;
            }

            var ownerCompany = Assembly.GetEntryAssembly().GetCustomAttributes(typeof(AssemblyCompanyAttribute), false).Cast<AssemblyCompanyAttribute>().ToList();
            if (ownerCompany.Any())
            {
                copyrightsLabel.Text = string.Format("© {0} {1}", DateTime.Now.Year, ownerCompany.FirstOrDefault().Company);
            }

            // Without the attribute the label reads "-PROD-"; an attribute Value of DEV would read
            // "-DEV-".
            var releaseAttribute = Assembly.GetEntryAssembly().GetCustomAttributes(typeof(AssemblyReleaseVersionType), false).Cast<AssemblyReleaseVersionType>().ToList();
            releaseTypeLabel.Text = String.Format("-{0}-", releaseAttribute.Any() ? releaseAttribute.FirstOrDefault().Value : "PROD");
        }

        /// <summary>
        /// The empty body skips the base implementation, so setting Text, such as the translated
        /// title, raises no TextChanged event.
        /// </summary>
        protected override void OnTextChanged(EventArgs e)
        {
        }

        /// <summary>
        /// Reads the current label texts, so the report carries the translated captions. File lines
        /// end with a tab pair and a bare \n, while the other lines use AppendLine. The separator
        /// lines keep the text non-empty, which Clipboard.SetText requires.
        /// </summary>
        private void cmdCopyInfo_Click(object sender, EventArgs e)
        {
            var sb = new StringBuilder();

            // Info content
            sb.AppendLine(TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Name);
            sb.AppendLine(string.Format("{0} {1}", this.releaseLabel.Text, this.releaseTypeLabel.Text));
            sb.AppendLine(string.Format("{0} {1}", this.windowsLabel.Text, this.windowsVersionLabel.Text));

            sb.AppendLine("------------------------------------------------------");

            foreach (var file in m_filesDict)
            {
                sb.AppendFormat("{0}\t\t{1}\n", file.Key, file.Value);
            }

            sb.AppendLine("------------------------------------------------------");

            sb.AppendLine(installedDotNetVersionsLabel.Text);
            foreach (var item in installedFrameworksListBox.Items)
            {
                sb.AppendLine(item.ToString());
            }


            sb.AppendLine("------------------------------------------------------");

            sb.AppendLine(installedThirdPartyComponentsLabel.Text);
            foreach (var item in installedThirdPartyComponentsListBox.Items)
            {
                sb.AppendLine(item.ToString());
            }


            // Put to clipboard
            Clipboard.SetText(sb.ToString());
        }
        #endregion

        #region METHODS ---------------------------------------------------------------------
        #endregion

        #region FORM METHODS ----------------------------------------------------------------
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Of the base dialog's buttons set here, only cmdOk stays visible, and it returns
        /// DialogResult.OK. The label names set here are the ones Init searches for.
        /// </summary>
        private void InitializeComponent()
        {
            this.versionOverviewLabel = new System.Windows.Forms.Label();
            this.assemblyNameLabel1 = new System.Windows.Forms.Label();
            this.assemblyNameLabel2 = new System.Windows.Forms.Label();
            this.assemblyNameLabel3 = new System.Windows.Forms.Label();
            this.assemblyNameLabel4 = new System.Windows.Forms.Label();
            this.assemblyVersionLabel1 = new System.Windows.Forms.Label();
            this.assemblyVersionLabel2 = new System.Windows.Forms.Label();
            this.assemblyVersionLabel3 = new System.Windows.Forms.Label();
            this.assemblyVersionLabel4 = new System.Windows.Forms.Label();
            this.windowsLabel = new System.Windows.Forms.Label();
            this.windowsVersionLabel = new System.Windows.Forms.Label();
            this.copyrightsLabel = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.allRightsReservedLabel = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.releaseLabel = new System.Windows.Forms.Label();
            this.releaseTypeLabel = new System.Windows.Forms.Label();
            this.cmdCopyInfo = new System.Windows.Forms.Button();
            this.installedFrameworksListBox = new System.Windows.Forms.ListBox();
            this.installedDotNetVersionsLabel = new System.Windows.Forms.Label();
            this.installedThirdPartyComponentsLabel = new System.Windows.Forms.Label();
            this.installedThirdPartyComponentsListBox = new System.Windows.Forms.ListBox();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.panelBottom.SuspendLayout();
            this.panelContent.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // cmdHelp
            // 
            this.cmdHelp.Function = TORLATIX.Core.UI.ButtonBase.FunctionType.Undefined;
            this.cmdHelp.Location = new System.Drawing.Point(147, 4);
            this.cmdHelp.Visible = false;
            // 
            // cmdDelete
            // 
            this.cmdDelete.Location = new System.Drawing.Point(206, 4);
            this.cmdDelete.Visible = false;
            // 
            // cmdCancel
            // 
            this.cmdCancel.Location = new System.Drawing.Point(351, 4);
            this.cmdCancel.Visible = false;
            // 
            // cmdOk
            // 
            this.cmdOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmdOk.Location = new System.Drawing.Point(249, 4);
            // 
            // cmdSave
            // 
            this.cmdSave.Visible = false;
            // 
            // cmdOpenFile
            // 
            this.cmdOpenFile.Location = new System.Drawing.Point(2, 4);
            this.cmdOpenFile.Visible = false;
            // 
            // panelBottom
            // 
            this.panelBottom.Location = new System.Drawing.Point(0, 531);
            this.panelBottom.Size = new System.Drawing.Size(455, 50);
            // 
            // panelContent
            // 
            this.panelContent.Controls.Add(this.installedThirdPartyComponentsListBox);
            this.panelContent.Controls.Add(this.installedThirdPartyComponentsLabel);
            this.panelContent.Controls.Add(this.installedDotNetVersionsLabel);
            this.panelContent.Controls.Add(this.installedFrameworksListBox);
            this.panelContent.Controls.Add(this.cmdCopyInfo);
            this.panelContent.Controls.Add(this.releaseTypeLabel);
            this.panelContent.Controls.Add(this.releaseLabel);
            this.panelContent.Controls.Add(this.panel1);
            this.panelContent.Controls.Add(this.windowsVersionLabel);
            this.panelContent.Controls.Add(this.windowsLabel);
            this.panelContent.Controls.Add(this.assemblyVersionLabel4);
            this.panelContent.Controls.Add(this.assemblyVersionLabel3);
            this.panelContent.Controls.Add(this.assemblyVersionLabel2);
            this.panelContent.Controls.Add(this.assemblyVersionLabel1);
            this.panelContent.Controls.Add(this.assemblyNameLabel4);
            this.panelContent.Controls.Add(this.assemblyNameLabel3);
            this.panelContent.Controls.Add(this.assemblyNameLabel2);
            this.panelContent.Controls.Add(this.assemblyNameLabel1);
            this.panelContent.Controls.Add(this.versionOverviewLabel);
            this.panelContent.Size = new System.Drawing.Size(455, 531);
            // 
            // versionOverviewLabel
            // 
            this.versionOverviewLabel.AutoSize = true;
            this.versionOverviewLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.versionOverviewLabel.Location = new System.Drawing.Point(15, 96);
            this.versionOverviewLabel.Name = "versionOverviewLabel";
            this.versionOverviewLabel.Size = new System.Drawing.Size(104, 13);
            this.versionOverviewLabel.TabIndex = 0;
            this.versionOverviewLabel.Text = "Version overview";
            // 
            // assemblyNameLabel1
            // 
            this.assemblyNameLabel1.AutoSize = true;
            this.assemblyNameLabel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.assemblyNameLabel1.Location = new System.Drawing.Point(15, 119);
            this.assemblyNameLabel1.Name = "assemblyNameLabel1";
            this.assemblyNameLabel1.Size = new System.Drawing.Size(111, 13);
            this.assemblyNameLabel1.TabIndex = 1;
            this.assemblyNameLabel1.Text = "AssemblyNameLabel1";
            // 
            // assemblyNameLabel2
            // 
            this.assemblyNameLabel2.AutoSize = true;
            this.assemblyNameLabel2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.assemblyNameLabel2.Location = new System.Drawing.Point(15, 143);
            this.assemblyNameLabel2.Name = "assemblyNameLabel2";
            this.assemblyNameLabel2.Size = new System.Drawing.Size(111, 13);
            this.assemblyNameLabel2.TabIndex = 2;
            this.assemblyNameLabel2.Text = "AssemblyNameLabel2";
            // 
            // assemblyNameLabel3
            // 
            this.assemblyNameLabel3.AutoSize = true;
            this.assemblyNameLabel3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.assemblyNameLabel3.Location = new System.Drawing.Point(15, 167);
            this.assemblyNameLabel3.Name = "assemblyNameLabel3";
            this.assemblyNameLabel3.Size = new System.Drawing.Size(111, 13);
            this.assemblyNameLabel3.TabIndex = 3;
            this.assemblyNameLabel3.Text = "AssemblyNameLabel3";
            // 
            // assemblyNameLabel4
            // 
            this.assemblyNameLabel4.AutoSize = true;
            this.assemblyNameLabel4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.assemblyNameLabel4.Location = new System.Drawing.Point(15, 191);
            this.assemblyNameLabel4.Name = "assemblyNameLabel4";
            this.assemblyNameLabel4.Size = new System.Drawing.Size(111, 13);
            this.assemblyNameLabel4.TabIndex = 4;
            this.assemblyNameLabel4.Text = "AssemblyNameLabel4";
            // 
            // assemblyVersionLabel1
            // 
            this.assemblyVersionLabel1.AutoSize = true;
            this.assemblyVersionLabel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.assemblyVersionLabel1.Location = new System.Drawing.Point(214, 119);
            this.assemblyVersionLabel1.Name = "assemblyVersionLabel1";
            this.assemblyVersionLabel1.Size = new System.Drawing.Size(118, 13);
            this.assemblyVersionLabel1.TabIndex = 5;
            this.assemblyVersionLabel1.Text = "AssemblyVersionLabel1";
            // 
            // assemblyVersionLabel2
            // 
            this.assemblyVersionLabel2.AutoSize = true;
            this.assemblyVersionLabel2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.assemblyVersionLabel2.Location = new System.Drawing.Point(214, 143);
            this.assemblyVersionLabel2.Name = "assemblyVersionLabel2";
            this.assemblyVersionLabel2.Size = new System.Drawing.Size(118, 13);
            this.assemblyVersionLabel2.TabIndex = 6;
            this.assemblyVersionLabel2.Text = "AssemblyVersionLabel2";
            // 
            // assemblyVersionLabel3
            // 
            this.assemblyVersionLabel3.AutoSize = true;
            this.assemblyVersionLabel3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.assemblyVersionLabel3.Location = new System.Drawing.Point(214, 167);
            this.assemblyVersionLabel3.Name = "assemblyVersionLabel3";
            this.assemblyVersionLabel3.Size = new System.Drawing.Size(118, 13);
            this.assemblyVersionLabel3.TabIndex = 7;
            this.assemblyVersionLabel3.Text = "AssemblyVersionLabel3";
            // 
            // assemblyVersionLabel4
            // 
            this.assemblyVersionLabel4.AutoSize = true;
            this.assemblyVersionLabel4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.assemblyVersionLabel4.Location = new System.Drawing.Point(214, 191);
            this.assemblyVersionLabel4.Name = "assemblyVersionLabel4";
            this.assemblyVersionLabel4.Size = new System.Drawing.Size(118, 13);
            this.assemblyVersionLabel4.TabIndex = 8;
            this.assemblyVersionLabel4.Text = "AssemblyVersionLabel4";
            // 
            // windowsLabel
            // 
            this.windowsLabel.AutoSize = true;
            this.windowsLabel.Location = new System.Drawing.Point(15, 222);
            this.windowsLabel.Name = "windowsLabel";
            this.windowsLabel.Size = new System.Drawing.Size(89, 13);
            this.windowsLabel.TabIndex = 9;
            this.windowsLabel.Text = "Windows Version";
            // 
            // windowsVersionLabel
            // 
            this.windowsVersionLabel.AutoSize = true;
            this.windowsVersionLabel.Location = new System.Drawing.Point(214, 222);
            this.windowsVersionLabel.Name = "windowsVersionLabel";
            this.windowsVersionLabel.Size = new System.Drawing.Size(60, 13);
            this.windowsVersionLabel.TabIndex = 10;
            this.windowsVersionLabel.Text = "Windows 8";
            // 
            // copyrightsLabel
            // 
            this.copyrightsLabel.AutoSize = true;
            this.copyrightsLabel.Location = new System.Drawing.Point(14, 12);
            this.copyrightsLabel.Name = "copyrightsLabel";
            this.copyrightsLabel.Size = new System.Drawing.Size(187, 13);
            this.copyrightsLabel.TabIndex = 10;
            this.copyrightsLabel.Text = "Example Company, 1000 Sampletown, Sampleland";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.allRightsReservedLabel);
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Controls.Add(this.copyrightsLabel);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(455, 57);
            this.panel1.TabIndex = 11;
            // 
            // allRightsReservedLabel
            // 
            this.allRightsReservedLabel.AutoSize = true;
            this.allRightsReservedLabel.Location = new System.Drawing.Point(14, 33);
            this.allRightsReservedLabel.Name = "allRightsReservedLabel";
            this.allRightsReservedLabel.Size = new System.Drawing.Size(90, 13);
            this.allRightsReservedLabel.TabIndex = 12;
            this.allRightsReservedLabel.Text = "All rights reserved";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox1.Image = global::TORLATIX.App.ValvaRia.VX.Properties.Resources.ValvaRia_Logo_RGB_KLEIN_2;
            this.pictureBox1.Location = new System.Drawing.Point(261, 8);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(182, 40);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 11;
            this.pictureBox1.TabStop = false;
            // 
            // releaseLabel
            // 
            this.releaseLabel.AutoSize = true;
            this.releaseLabel.Location = new System.Drawing.Point(15, 66);
            this.releaseLabel.Name = "releaseLabel";
            this.releaseLabel.Size = new System.Drawing.Size(46, 13);
            this.releaseLabel.TabIndex = 12;
            this.releaseLabel.Text = "Release";
            // 
            // releaseTypeLabel
            // 
            this.releaseTypeLabel.AutoSize = true;
            this.releaseTypeLabel.Location = new System.Drawing.Point(214, 66);
            this.releaseTypeLabel.Name = "releaseTypeLabel";
            this.releaseTypeLabel.Size = new System.Drawing.Size(35, 13);
            this.releaseTypeLabel.TabIndex = 13;
            this.releaseTypeLabel.Text = "-DEV-";
            // 
            // cmdCopyInfo
            // 
            this.cmdCopyInfo.Image = global::TORLATIX.App.ValvaRia.VX.Properties.Resources.Copy_32_h_p;
            this.cmdCopyInfo.Location = new System.Drawing.Point(369, 134);
            this.cmdCopyInfo.Name = "cmdCopyInfo";
            this.cmdCopyInfo.Size = new System.Drawing.Size(72, 59);
            this.cmdCopyInfo.TabIndex = 14;
            this.cmdCopyInfo.Text = "Copy Info";
            this.cmdCopyInfo.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.cmdCopyInfo.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.cmdCopyInfo.UseVisualStyleBackColor = true;
            this.cmdCopyInfo.Click += new System.EventHandler(this.cmdCopyInfo_Click);
            // 
            // installedFrameworksListBox
            // 
            this.installedFrameworksListBox.FormattingEnabled = true;
            this.installedFrameworksListBox.Location = new System.Drawing.Point(17, 260);
            this.installedFrameworksListBox.Name = "installedFrameworksListBox";
            this.installedFrameworksListBox.Size = new System.Drawing.Size(424, 108);
            this.installedFrameworksListBox.TabIndex = 15;
            // 
            // installedDotNetVersionsLabel
            // 
            this.installedDotNetVersionsLabel.AutoSize = true;
            this.installedDotNetVersionsLabel.Location = new System.Drawing.Point(15, 243);
            this.installedDotNetVersionsLabel.Name = "installedDotNetVersionsLabel";
            this.installedDotNetVersionsLabel.Size = new System.Drawing.Size(172, 13);
            this.installedDotNetVersionsLabel.TabIndex = 16;
            this.installedDotNetVersionsLabel.Text = "Installed .NET Framework Versions";
            // 
            // installedThirdPartyComponentsLabel
            // 
            this.installedThirdPartyComponentsLabel.AutoSize = true;
            this.installedThirdPartyComponentsLabel.Location = new System.Drawing.Point(15, 386);
            this.installedThirdPartyComponentsLabel.Name = "installedThirdPartyComponentsLabel";
            this.installedThirdPartyComponentsLabel.Size = new System.Drawing.Size(134, 13);
            this.installedThirdPartyComponentsLabel.TabIndex = 17;
            this.installedThirdPartyComponentsLabel.Text = "Installed 3rd Party software";
            // 
            // installedThirdPartyComponentsListBox
            // 
            this.installedThirdPartyComponentsListBox.FormattingEnabled = true;
            this.installedThirdPartyComponentsListBox.Location = new System.Drawing.Point(17, 402);
            this.installedThirdPartyComponentsListBox.Name = "installedThirdPartyComponentsListBox";
            this.installedThirdPartyComponentsListBox.Size = new System.Drawing.Size(424, 108);
            this.installedThirdPartyComponentsListBox.TabIndex = 18;
            // 
            // AboutBoxDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(455, 581);
            this.Name = "AboutBoxDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "AboutBoxDialog";
            this.Title = "AboutBoxDialog";
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.panelBottom.ResumeLayout(false);
            this.panelContent.ResumeLayout(false);
            this.panelContent.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region EVENTS ----------------------------------------------------------------------
        #endregion
    }
}
