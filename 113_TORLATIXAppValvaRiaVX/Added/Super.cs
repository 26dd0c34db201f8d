using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Infragistics.Win;

namespace TORLATIX.App.ValvaRia.VX
{
    /// <summary>
    /// The state the windows of ValvaRia VX share (viewer mode, font, layout profile, files to
    /// remove at exit) and the small helpers they call.
    /// </summary>
    public static partial class Super
    {
        /// <summary>Read-only start (/viewer or a read-only disk), as the program set it.</summary>
        public static bool ViewerMode => TORLATIX.Core.Core.Application.ReadOnlyMode;

        /// <summary>While set, a failing database call is not reported to the user.</summary>
        public static bool IgnoreDatabaseError { get; set; }

        public static string Fontname { get; set; } = Control.DefaultFont.Name;

        public static float Fontsize { get; set; } = Control.DefaultFont.Size;

        /// <summary>The name of the window layout profile in use.</summary>
        public static string CurrentProfile { get; set; }

        /// <summary>Set while a layout profile is being applied.</summary>
        public static bool ProfileChanging { get; set; }

        /// <summary>Files deleted when the program ends.</summary>
        public static List<string> TemporaryFilesToDeleteOnExit { get; } = new List<string>();

        /// <summary>Culture for numbers written in files and keys (dot as decimal separator).</summary>
        public static CultureInfo USCulture { get; } = CultureInfo.GetCultureInfo("en-US");

        /// <summary>Shows the notification history of the status bar, oldest first.</summary>
        public static void ShowNotificationList(List<string> notifications)
        {
            TORLATIX.Core.UI.LongTextMessageBox.Show(string.Join(Environment.NewLine, notifications),
                TORLATIX.Core.Translation.Txt("TORLATIX.App.ValvaRia.VX.Super", "NotificationList_Caption", "Notifications"));
        }

        /// <summary>Keeps one value of the program's window state (ribbon, module list, last project) in the user's settings file.</summary>
        public static void ConfigSaveSingleString(TORLATIX.Core.BaseConfig config, string section, string key, string value)
        {
            config.Set(section, key, TORLATIX.Core.ConfigControl.SaveGlobal, value);
        }

        public static void ConfigSaveSingleFloat(TORLATIX.Core.BaseConfig config, string section, string key, float value)
        {
            config.Set(section, key, TORLATIX.Core.ConfigControl.SaveGlobal, value);
        }

        public static void ConfigSaveSingleBool(TORLATIX.Core.BaseConfig config, string section, string key, bool value)
        {
            config.Set(section, key, TORLATIX.Core.ConfigControl.SaveGlobal, value);
        }

        /// <summary>Shows again the docked windows the user has closed.</summary>
        public static void DockmanagerShowHiddenWindows(Infragistics.Win.UltraWinDock.UltraDockManager dockManager)
        {
            dockManager?.ShowAll();
        }

        public static DefaultableBoolean BoolToInfragistics(bool value)
        {
            return value ? DefaultableBoolean.True : DefaultableBoolean.False;
        }

        /// <summary>The text without the characters a file name may not hold.</summary>
        public static string StripUnallowedFilenameChars(string text)
        {
            if (string.IsNullOrEmpty(text))
                return text;
            var invalid = Path.GetInvalidFileNameChars().Concat(new[] { '\\', '/', ':', '*', '?', '"', '<', '>', '|' }).ToArray();
            return new string(text.Where(c => !invalid.Contains(c)).ToArray());
        }

        /// <summary>Free bytes on the drive that holds the path.</summary>
        public static long GetDriveFreeSpace(string path)
        {
            return new DriveInfo(Path.GetPathRoot(Path.GetFullPath(path))).AvailableFreeSpace;
        }

        /// <summary>Appends an element with the given text to the parent.</summary>
        public static XmlElement CreateXmlElement(XmlElement parent, string name, string text)
        {
            var element = parent.OwnerDocument.CreateElement(name);
            element.InnerText = text ?? "";
            parent.AppendChild(element);
            return element;
        }

        /// <summary>
        /// The text with a line break wherever the next word would make the line wider than
        /// maxWidth pixels in the given font; the breaks already in the text stay.
        /// </summary>
        public static string ToolTipLineBreak(string text, Font font, int maxWidth)
        {
            if (string.IsNullOrEmpty(text) || font == null || maxWidth <= 0)
                return text;
            var result = new StringBuilder();
            var lines = text.Replace("\r\n", "\n").Split('\n');
            for (int l = 0; l < lines.Length; l++)
            {
                var line = new StringBuilder();
                foreach (var word in lines[l].Split(' '))
                {
                    var candidate = line.Length == 0 ? word : line + " " + word;
                    if (line.Length > 0 && TextRenderer.MeasureText(candidate, font).Width > maxWidth)
                    {
                        result.Append(line).Append(Environment.NewLine);
                        line.Clear().Append(word);
                    }
                    else
                    {
                        line.Clear().Append(candidate);
                    }
                }
                result.Append(line);
                if (l < lines.Length - 1)
                    result.Append(Environment.NewLine);
            }
            return result.ToString();
        }

        /// <summary>
        /// Copies the files of a folder (and of its subfolders when copySubDirs) into the target,
        /// which is made when missing. progress is told each copied file's size; an existing
        /// target file is replaced only when overwrite is set.
        /// </summary>
        public static void DirectoryCopy(string sourceDirName, string destDirName, bool copySubDirs, bool overwrite, Action<long, bool> progress)
        {
            var dir = new DirectoryInfo(sourceDirName);
            if (!dir.Exists)
                throw new DirectoryNotFoundException("Source directory does not exist or could not be found: " + sourceDirName);

            Directory.CreateDirectory(destDirName);
            foreach (var file in dir.GetFiles())
            {
                var target = Path.Combine(destDirName, file.Name);
                if (overwrite || !File.Exists(target))
                    file.CopyTo(target, overwrite);
                progress?.Invoke(file.Length, true);
            }

            if (copySubDirs)
            {
                foreach (var subdir in dir.GetDirectories())
                    DirectoryCopy(subdir.FullName, Path.Combine(destDirName, subdir.Name), true, overwrite, progress);
            }
        }

        /// <summary>
        /// Extracts the entries of the archive below each given folder ('/'-separated) into the
        /// target, keeping their paths below that folder. progress is told each entry's size.
        /// </summary>
        public static void ZipDirectoryCopy(ZipArchive archive, string[] archiveDirectories, string destDirName, bool overwrite, Action<long, bool> progress)
        {
            foreach (var prefix in archiveDirectories.Where(d => !string.IsNullOrEmpty(d)))
            {
                var folder = prefix.EndsWith("/") ? prefix : prefix + "/";
                foreach (var entry in archive.Entries.Where(e => e.FullName.StartsWith(folder) && !string.IsNullOrEmpty(e.Name)))
                {
                    var target = Path.Combine(destDirName, entry.FullName.Substring(folder.Length).Replace('/', Path.DirectorySeparatorChar));
                    Directory.CreateDirectory(Path.GetDirectoryName(target));
                    if (overwrite || !File.Exists(target))
                        entry.ExtractToFile(target, overwrite);
                    progress?.Invoke(entry.Length, true);
                }
            }
        }
    }
}
