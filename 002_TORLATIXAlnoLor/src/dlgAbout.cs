/*
 * Shows the application's About dialog and the system details useful in a bug report. The
 * constructor disables the main window, and FormClosing re-enables it, so the main window stays
 * locked for as long as the dialog is open. On Load, the dialog fills the version label and the
 * read-only text box with runtime, OpenGL, hardware and assembly details. The OpenGL details come
 * from the main form's vpp member. The buttons open the version history file or the user manual
 * PDF, or copy the text box contents to the clipboard.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using TORLATIX.Core;

namespace TORLATIX.AlnoLor
{

    internal partial class dlgAbout
    {
        /// <summary>
        /// Owner window passed to the constructor; read on Load for OpenGL details and re-enabled
        /// on close.
        /// </summary>
        private frmMain m_oMain;

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes a modally shown form, and FormClosing then re-enables
            // the owner.
            this.DialogResult = DialogResult.OK;
        }
        private void dlgAbout_FormClosing(object sender, FormClosingEventArgs e)
        {
            m_oMain.Enabled = true;
        }

        private void dlgAbout_Load(object sender, EventArgs e)
        {
            // The version comes from this assembly's metadata, and the write time comes from the
            // file on disk.
            var oVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;

            var oFileInfo = new FileInfo(System.Reflection.Assembly.GetExecutingAssembly().Location);

            string sWriteTime = "";
            if (oFileInfo.Exists)
            { 
                sWriteTime = " (" + oFileInfo.LastWriteTime.ToString() + ")";
            }

            lblVersion3d.Text = "AlnoLor Version: " + oVersion.ToString() + sWriteTime;

            // Each line ends in CRLF so that the multiline text box breaks lines and the copied
            // text keeps them.
            txtVersions.Text += "AlnoLor Version: " + oVersion.ToString() + sWriteTime + "\r\n";
            txtVersions.Text += "DotNet Version: " + Environment.Version.ToString() + "\r\n";
            txtVersions.Text += "OS Version: " + Environment.OSVersion.ToString() + "\r\n";
            txtVersions.Text += "Processor count: " + Environment.ProcessorCount.ToString() + "\r\n";
            // These three values need m_oMain.vpp to be usable when the dialog loads.
            txtVersions.Text += "OpenGL Version: " + m_oMain.vpp.OpenglVersion.ToString() + "\r\n";
            txtVersions.Text += "OpenGL Renderer: " + m_oMain.vpp.OpenglRenderer.ToString() + "\r\n";
            txtVersions.Text += "OpenGL max. Texture size: " + m_oMain.vpp.MaxTextureSize.ToString() + " pixels\r\n";

            txtVersions.Text += "Network available: " + My.MyProject.Computer.Network.IsAvailable.ToString() + "\r\n";
            txtVersions.Text += "Primary monitor size: " + SystemInformation.PrimaryMonitorSize.Width.ToString() + " x " + SystemInformation.PrimaryMonitorSize.Height.ToString() + "\r\n";
            txtVersions.Text += "Number of monitor: " + SystemInformation.MonitorCount.ToString() + "\r\n";
            txtVersions.Text += "Total Physical memory: " + My.MyProject.Computer.Info.TotalPhysicalMemory.ToString() + "\r\n";
            txtVersions.Text += "Total Virtual memory: " + My.MyProject.Computer.Info.TotalVirtualMemory.ToString() + "\r\n";
            txtVersions.Text += "Avail. Physical memory: " + My.MyProject.Computer.Info.AvailablePhysicalMemory.ToString() + "\r\n";
            txtVersions.Text += "Avail. Virtual memory: " + My.MyProject.Computer.Info.AvailableVirtualMemory.ToString() + "\r\n";

            // Lists every assembly loaded in the current domain at the moment the dialog opens,
            // each block headed by a dashed separator.
            var assemblies = AppDomain.CurrentDomain.GetAssemblies();
            int i, loopTo;
            for (i = 0, loopTo = assemblies.Length - 1; i <= loopTo; i++)
            {
                var curAssembly = assemblies[i];
                txtVersions.Text += "------------------------------------------------------\r\n";
                txtVersions.Text += "Assembly name " + curAssembly.FullName + "\r\n";
                txtVersions.Text += "Assembly version " + curAssembly.GetName().Version.ToString() + "\r\n";
                // Dynamic assemblies have no file, and Location or CodeBase throws for them, so an
                // empty string is written instead.
                txtVersions.Text += "Assembly location " + (curAssembly.IsDynamic ? "" : curAssembly.Location) + "\r\n";
                // The architecture is written as its numeric enum value, not its name.
                txtVersions.Text += "Assembly name processor architecture " + Conversions.ToString((int)curAssembly.GetName().ProcessorArchitecture) + "\r\n";
                txtVersions.Text += "Assembly code base " + (curAssembly.IsDynamic ? "" : curAssembly.GetName().CodeBase) + "\r\n";
                // GetCallingAssembly does not depend on curAssembly, so this line shows the same
                // value in every block.
                txtVersions.Text += "Assembly called by " + System.Reflection.Assembly.GetCallingAssembly().FullName + "\r\n";
                txtVersions.Text += "Assembly From GAC " + curAssembly.GlobalAssemblyCache.ToString() + "\r\n";
                txtVersions.Text += "Assembly Image runtime version " + curAssembly.ImageRuntimeVersion + "\r\n";
                txtVersions.Text += "Assembly Host context " + Conversions.ToString(curAssembly.HostContext) + "\r\n";
                txtVersions.Text += "Assembly Escaped code base " + (curAssembly.IsDynamic ? "" : curAssembly.EscapedCodeBase) + "\r\n";
            }
        }

        private void btnShowHistory_Click(object sender, EventArgs e)
        {
            // The history file is expected next to the executable.
            string sFile = Application.StartupPath + "\\AlnoLorHistory.txt";
            if (File.Exists(sFile))
            {
                try
                {
                    // The path is handed to the system to open, and a failure is reported only by
                    // a message box naming the file.
                    System.Diagnostics.Process.Start(sFile);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Starting the file: " + sFile + " failed.");
                }
            }
            else
            {
                MessageBox.Show("File: " + sFile + " does not exist.");
            }
        }

        private void btnOpenManual_Click(object sender, EventArgs e)
        {
            string sFileBase;
            // The manual file name is chosen by the translator's current language; each branch
            // assigns the same name, so every language opens the same PDF.
            if (clsW3D.translator.GetCurrentLanguage() == clsTranslation.enmLanguages.USA || clsW3D.translator.GetCurrentLanguage() == clsTranslation.enmLanguages.IRELAND || clsW3D.translator.GetCurrentLanguage() == clsTranslation.enmLanguages.UK)
            {
                sFileBase = "\\AlnoLor_DE.pdf";
            }
            else if (clsW3D.translator.GetCurrentLanguage() == clsTranslation.enmLanguages.GERMANY || clsW3D.translator.GetCurrentLanguage() == clsTranslation.enmLanguages.AUSTRIA)
            {
                sFileBase = "\\AlnoLor_DE.pdf";
            }
            else
            {
                sFileBase = "\\AlnoLor_DE.pdf";
            }

            // The manual is looked up under clsW3D.AppPath3D, not under the startup path used for
            // the history file.
            var oFileInfo = new FileInfo(clsW3D.AppPath3D + sFileBase);
            if (oFileInfo.Exists)
            {
                try
                {
                    System.Diagnostics.Process.Start(oFileInfo.FullName);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Starting the file: " + oFileInfo.FullName + " failed.\r\nMaybe there is no PDF-reader installed on your system.");
                }
            }
            else
            {
                MessageBox.Show("File: " + oFileInfo.FullName + " does not exist.");
            }
        }

        private void btnCopyToClipboard_Click(object sender, EventArgs e)
        {
            // Clipboard.SetText rejects an empty string; Load has always filled the box before the
            // button can be pressed.
            Clipboard.SetText(txtVersions.Text);
            // The beep is the only confirmation that the copy happened.
            Interaction.Beep();
        }
    }
}
