/*
 * Reads, writes and locates the files of a drawing project. LoadProjectSettings deserializes the
 * XML settings file that sits next to a given project file path, scales its page size down when
 * needed and wraps the result in ProjectSettings. SaveProjectSettings writes the current
 * ViewModelData settings and pages back to that file beside the project path.
 * GetProjectFilePathForVxStartedMode loads the shared Config and derives which project file to
 * open, reusing or renaming an existing object folder. Failures while loading or saving settings
 * are caught and traced rather than thrown.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Xml.Serialization;
using TORLATIX.Core;
using TORLATIX.Core.Models.ValvaRiaDraw;
using TORLATIX.ValvaRia.Draw.Common;
using ValvaRia.Draw.Core;

namespace ValvaRia.Draw.ViewModel
{
    internal static class ProjectSettingsManager
    {
        /// <summary>
        /// Always resolved in the directory of the project file, never as a path of its own.
        /// </summary>
        public const string PROJECT_SETTINGS_FILE_NAME = "ProjectSettings.xml";

        public const string PROJECT_DEFAULT_FILE_NAME = "Project.drw";

        public static ProjectSettings LoadProjectSettings(string path)
        {
            return new ProjectSettings(LoadProjectSettingsFromPath(path));
        }

        private static DrawProjectSettings LoadProjectSettingsFromPath(string path)
        {
            try
            {
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(DrawProjectSettings));
                // Path.GetDirectoryName on the project path means that for dir/Project.drw this
                // reads dir/ProjectSettings.xml, and a missing file yields default settings.
                string datapath = Path.Combine(Path.GetDirectoryName(path), PROJECT_SETTINGS_FILE_NAME);
                DrawProjectSettings drawProjectSettings;
                if (File.Exists(datapath))
                {
                    using (StreamReader streamReader = new StreamReader(datapath, Encoding.UTF8))
                    {
                        drawProjectSettings = (DrawProjectSettings)xmlSerializer.Deserialize(streamReader);
                        // Scale stays -1.0 unless the size is reduced below; for example, a
                        // GetScale result of 0.5 turns a width of 1001 into 500 because the cast
                        // truncates.
                        drawProjectSettings.Scale = -1.0;
                        double scale = ProjectManager.GetScale(drawProjectSettings.Width, drawProjectSettings.Height);
                        if (scale < 0.999)
                        {
                            drawProjectSettings.Width = (int)(scale * (double)drawProjectSettings.Width);
                            drawProjectSettings.Height = (int)(scale * (double)drawProjectSettings.Height);
                            drawProjectSettings.Scale = scale;
                        }
                    }
                }
                else
                {
                    drawProjectSettings = new DrawProjectSettings();
                }
                drawProjectSettings.ProjectPath = path;
                return drawProjectSettings;
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.Message);
                // Any read or parse failure is traced, and defaults with ProjectPath set are passed
                // on to the ProjectSettings constructor.
                return new DrawProjectSettings { ProjectPath = path };
            }
        }

        public static void SaveProjectSettings()
        {
            try
            {
                // Every save marks the settings multi-page and replaces the stored page list with
                // new DrawPageSerializableModel instances built from the current pages.
                ViewModelData.SettingsProjectSettings.IsMultiPage = true;
                ViewModelData.SettingsProjectSettings.ProjectSettingsModel.Pages = ViewModelData.Pages.ToList().Select((DrawPage p) => new DrawPageSerializableModel((DrawPageSerializableModel)p)).ToList();
                string directoryName = Path.GetDirectoryName(ViewModelData.SettingsProjectSettings.ProjectPath);
                string path = Path.Combine(directoryName, "ProjectSettings.xml");
                if (!Directory.Exists(directoryName))
                {
                    Directory.CreateDirectory(directoryName);
                }
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(DrawProjectSettings));
                using (StreamWriter streamWriter = new StreamWriter(path, append: false, Encoding.UTF8))
                {
                    XmlSerializerNamespaces namespaces = new XmlSerializerNamespaces();
                    // An empty prefix and namespace keep XmlSerializer from writing the default
                    // xsi and xsd namespace declarations on the root element.
                    namespaces.Add("", "");
                    xmlSerializer.Serialize(streamWriter, ViewModelData.SettingsProjectSettings.ProjectSettingsModel, namespaces);
                }
            }
            catch (Exception ex)
            {
                // Failures are traced and shown to the user.
                Trace.WriteLine(ex.Message);
                MessageBox.Show(ex.Message, PROJECT_SETTINGS_FILE_NAME, MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        public static string GetProjectFilePathForVxStartedMode()
        {
            // Config is loaded before the path below is built from its values.
            ConfigLoader.Load();
            Config.IsFromVX = true;
            string objectName = GetObjectName();
            string path = ((!Config.isProjectOnly) ? Config.ProjectPath.GetValvariaDrawProjectDirectory(Config.ObjectType.ToString(), Config.ObjectName, Config.ObjectKey) : Path.Combine(Config.ProjectPath, "Module", "Draw"));
            // When the expected folder is missing and no folder for the same key can be renamed
            // into place, the path of a not-yet-existing file named after the object is returned.
            if (!Directory.Exists(path) && !CheckIfFolderExistsForObject(ref path))
            {
                return Path.Combine(path, objectName + ".drw");
            }
            // An existing folder opens its first .drw file, or Project.drw if it has none.
            return Directory.GetFiles(path, "*.drw").FirstOrDefault() ?? Path.Combine(path, "Project.drw");
        }

        private static bool CheckIfFolderExistsForObject(ref string folderPath)
        {
            // Looks among the sibling folders for one whose name ends with ObjectKey. The first
            // match is moved to the folder name built from the current object name, and the ref
            // path is updated so the caller reads files from there.
            DirectoryInfo directoryInfo = new DirectoryInfo(folderPath);
            if (!Directory.Exists(directoryInfo.Parent?.FullName))
            {
                return false;
            }
            DirectoryInfo directoryInfo2 = directoryInfo.Parent.GetDirectories("*" + Config.ObjectKey).FirstOrDefault();
            if (directoryInfo2 != null)
            {
                string valvariaDrawProjectDirectory = Config.ProjectPath.GetValvariaDrawProjectDirectory(Config.ObjectType.ToString(), GetObjectName(), Config.ObjectKey);
                Directory.Move(directoryInfo2.FullName, valvariaDrawProjectDirectory);
                folderPath = valvariaDrawProjectDirectory;
                return true;
            }
            return false;
        }

        private static string GetObjectName()
        {
            // Blank names fall back to "undefined" so a file or folder name can still be built.
            string text = (Config.isProjectOnly ? Config.ProjectName : Config.ObjectName);
            if (string.IsNullOrWhiteSpace(text))
            {
                text = "undefined";
            }
            return text.ReplaceIllegalFileNameCharacters();
        }
    }
}
