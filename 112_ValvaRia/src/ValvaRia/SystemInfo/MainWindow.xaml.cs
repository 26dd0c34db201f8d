/*
 * Builds a read-only system information report as RTF and shows it in a rich text box when the
 * window is constructed. The constructor opens an RTF group in a shared StringBuilder, and
 * LoadSystemInfoData calls the Add helpers to append one paragraph per fact: install paths, values
 * from Program.config, registry values and lines of VERSION.txt. The constructor then closes the
 * group, escapes non-ASCII characters and loads the result. Two event handlers act on files: one
 * deletes a settings.data file, the other zips recent log and protocol files to the desktop.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.NetworkInformation;
using System.Text;
using System.Windows;
using System.Windows.Input;
using TORLATIX.App.ValvaRia.Launcher.Features.VxSettings;
using TORLATIX.Core;
using TORLATIX.Core.Logs;
using Microsoft.Win32;

namespace ValvaRia.SystemInfo
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow
    {
        /// <summary>
        /// Shared by the constructor and every Add helper; it only holds valid RTF once the closing
        /// brace is appended after LoadSystemInfoData returns.
        /// </summary>
        private StringBuilder _systemInfoTextRtf;
        private string versionFilePath;

        public MainWindow()
        {
            InitializeComponent();

            _systemInfoTextRtf = new StringBuilder();
            // Opens the outer RTF group and font table; its matching brace is appended after all
            // content, so the braces stay balanced only if content is added between the two steps.
            _systemInfoTextRtf.Append($"{{\\rtf1\\ansi{{\\fonttbl\\f0\\fswiss Helvetica;}}\\f0\\pard ");

            //file for version
            versionFilePath = Path.Combine(VXRootPathsProvider.DocumentsRootPath, "VERSION.txt");

            LoadSystemInfoData();
            _systemInfoTextRtf.Append($"}}");

            // The RTF is loaded as ASCII bytes, with other characters written as \u escapes, through
            // a stream because Selection.Load takes a stream, not a string.
            var byteArray = Encoding.ASCII.GetBytes(EscapeNonAscii(_systemInfoTextRtf.ToString()));
            using (var memoryStream = new MemoryStream(byteArray))
            {
                SystemInfoText.Selection.Load(memoryStream, DataFormats.Rtf);
            }
        }

        private static string EscapeNonAscii(string rtf)
        {
            var escaped = new StringBuilder(rtf.Length);
            foreach (var c in rtf)
            {
                if (c > 127)
                    escaped.Append(@"\u").Append((short)c).Append('?');
                else
                    escaped.Append(c);
            }
            return escaped.ToString();
        }

        private void LoadSystemInfoData()
        {
            // GetVXVersion returns an empty string when the executable is missing, which gives
            // "ValvaRia VX version ()".
            AddText($"ValvaRia VX version ({GetVXVersion()})");
            AddFileLink("Application path: ", VXRootPathsProvider.ApplicationRootPath);
            AddFileLink($"Document path: ", VXRootPathsProvider.DocumentsRootPath);
            AddFileLink($"Logs path: ", Path.Combine(VXRootPathsProvider.DocumentsRootPath, "ValvaRiaVX", "Logs"));

            // The call order here sets the section order in the report.
            AddSettingsData();
            AddRegistryData();
            AddVersionTXTData();
        }

        private void AddSettingsData()
        {
            var vxSettingsProvider = new VXSettingsProvider();

            // The provider swallows any error while reading Program.config and GetValue returns an
            // empty string for missing keys, so these labels show with blank values rather than
            // failing.
            AddText($"Licensing System: {vxSettingsProvider.GetValue("Licensing_System")}");
            AddText($"LicenseId: {vxSettingsProvider.GetValue("LicenseId")}");
            AddText($"LastAlias: {vxSettingsProvider.GetValue("LastAlias")}");

            AddText($"Live Video Device: {vxSettingsProvider.GetValue("LiveVideo_UseDevice")}");
            AddText($"Live Video Autostart: {vxSettingsProvider.GetValue("LiveVideo_Autostart")}");

            AddText($"Last WCSYS directory: {vxSettingsProvider.GetValue("LastDirectory")}");
        }

        private void AddRegistryData()
        {
            // OpenSubKey with only a path opens the key read-only; it returns null when the key is
            // absent, and then the registry section is left out.
            var registryDataKey =
                Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\WOW6432Node\TORLATIX\Data");

            if (registryDataKey == null)
                return;

            using (registryDataKey)
            {
                var registryValues = registryDataKey.GetValueNames();
                foreach (var registryValue in registryValues)
                {
                    // Only value names starting with "LLS" are listed.
                    if (registryValue.StartsWith("LLS"))
                        AddText($"{registryValue} = {registryDataKey.GetValue(registryValue)}");
                }
            }
        }

        //add data from version.txt file in documents folder
        private void AddVersionTXTData()
        {
            // A missing VERSION.txt adds nothing; otherwise each line becomes its own escaped
            // paragraph.
            if (!File.Exists(versionFilePath))
                return;

            foreach (var line in File.ReadLines(versionFilePath)) 
                AddText(line);
        }

        private void AddText(string text)
        {
            // Backslashes are doubled so paths like C:\Data stay literal instead of being read as
            // RTF control words. Braces in the text are escaped so groups stay balanced.
            _systemInfoTextRtf.Append(text.Replace(@"\", @"\\").Replace("{", @"\{").Replace("}", @"\}"));
            // The space after \par ends the control word so the next text is not read as part of
            // it.
            _systemInfoTextRtf.Append(@"\par ");
        }

        /// <summary>
        /// Unlike AddText, the description and link are appended unescaped, so callers must pass
        /// text without backslashes or braces.
        /// </summary>
        private void AddLink(string description, string link)
        {
            _systemInfoTextRtf.Append(description);
            _systemInfoTextRtf.Append(@"{\field{\*\fldinst HYPERLINK """ + link + @"""}");
            _systemInfoTextRtf.Append(@"{\fldrslt " + link + "}}");
            _systemInfoTextRtf.Append(@"\par ");
        }

        private void AddFileLink(string description, string link)
        {
            _systemInfoTextRtf.Append(description);
            _systemInfoTextRtf.Append(@"{\field{\*\fldinst HYPERLINK ""file:///" + link.Replace(@"\", "/") + @"""}");
            _systemInfoTextRtf.Append(@"{\fldrslt " + link.Replace(@"\", @"\\") + "}}");
            _systemInfoTextRtf.Append(@"\par ");
        }

        private void Hyperlink_MouseLeftButtonDown(object sender, System.Windows.Input.MouseEventArgs e)
        {
            // Hands the hyperlink's target URI to the shell to open.
            System.Diagnostics.Process.Start(((System.Windows.Documents.Hyperlink)sender).NavigateUri.ToString());
        }

        private string GetVXVersion()
        {
            // The version is the FileVersion resource of the ValvaRiaVX executable.
            var exePath = Path.Combine(VXRootPathsProvider.ApplicationRootPath, "ValvaRiaVX", "ValvaRiaVX.exe");
            if (!File.Exists(exePath))
                return string.Empty;

            var versionInfo = FileVersionInfo.GetVersionInfo(exePath);
            
            return versionInfo.FileVersion;
        }

        public void ClearLicense(object sender, RoutedEventArgs e)
        {
            var dataFolder = Environment.SpecialFolder.CommonDocuments;
            // Targets TORLATIXSettings\settings.data under the common (all users) documents
            // folder.
            var settingsFile = new FileInfo(Path.Combine(Environment.GetFolderPath(dataFolder), @"TORLATIXSettings\settings.data"));
            if (settingsFile.Exists)
            {
                try
                {
                    // close all applications or get exception
                    settingsFile.Delete();
                }
                catch
                {
                    // Returning here skips the success message.
                    MessageBox.Show("Failed to clear license cache. Please close all ValvaRia applications and try again.");
                    return;
                }
            }

            // Also shown when there was no file to delete.
            MessageBox.Show("License cache cleared");
        }


        private void PackLogs(object sender, RoutedEventArgs e)
        {
            // Files last written within the past 28 days are packed; the zip name carries the
            // current time to the minute.
            var packLogsRange = DateTime.Now.AddDays(-28);
            var lastWeekLogsZipName = $"VX_Logs_{DateTime.Now:yyyyMMddHHmm}.zip";

            // FileMode.Create overwrites a zip of the same name made earlier in the same minute.
            using (var zipToOpen = new FileStream(
                Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Desktop), lastWeekLogsZipName),
                FileMode.Create))
            {
                // The archive leaves the stream open, and disposing the archive writes the zip
                // directory; the outer using then closes the file.
                using (var archive = new ZipArchive(zipToOpen, ZipArchiveMode.Create, true))
                {
                    //logs
                    new DirectoryInfo(
                            Path.Combine(Path.GetDirectoryName(LoggerConfiguration.LogFolder)))
                        .EnumerateDirectories("*", SearchOption.AllDirectories).ForEach(directory =>
                            AddLogs(packLogsRange, archive, directory.Name, directory));

                    //protocols
                    AddLogs(packLogsRange, archive, "ValvaRiaProtocols",
                        new DirectoryInfo(Path.Combine(VXRootPathsProvider.DocumentsRootPath, "Common", "Protocols")));

                    // VERSION.txt goes to the root of the zip.
                    if (File.Exists(versionFilePath))
                        archive.CreateEntryFromFile(versionFilePath, "VERSION.txt");
                }
            }

            MessageBox.Show($"ValvaRia logs are packed to file {lastWeekLogsZipName} on your desktop");
        }

        private static void AddLogs(DateTime packLogsRange, ZipArchive archive, string zipDir, DirectoryInfo directory)
        {
            // A missing directory adds nothing. GetFiles reads only this directory's own files, so
            // nested folders are packed by the caller's recursive enumeration.
            if (directory.Exists)
            {
                foreach (var file in directory.GetFiles())
                {
                    // Entries go under the given folder name, e.g. Logs\app.log for zipDir "Logs".
                    if (file.LastWriteTime > packLogsRange)
                        archive.CreateEntryFromFile(file.FullName, zipDir + @"\" + file.Name);
                }
            }
        }
    }
}
