/*
 * Prepares an upload from an XML project import file instead of from project databases. The
 * constructor takes the project folder from the file's location and the project name from the XML,
 * so a file without a cdname or name element fails construction. The inherited database steps do
 * nothing here. As a result, GetProjectFilesToUpload collects only external media, the XML file
 * itself and the media folders, and keys picture and video files as if they lay in fixed folders.
 */
using TORLATIX.Core;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Database;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml;

namespace TORLATIX.ValvaRia.WebIntegration.WebPublish
{
    [Obsolete("This is only for tests - to be removed later and all related Miraculix stuff")]
    public class UploadProjectInfoMiraculix : UploadProjectInfo
    {
        /// <summary>
        /// Lowercase target folders that GetOutputFilePath uses when re-keying media files.
        /// </summary>
        private const string VIDEO_FOLDER = @"video\sec";
        private const string PICTURE_FOLDER = @"picture\sec";
        private readonly string m_miraculixProjectImportFilePath;
        private readonly string[] m_videoExtensions = new[] { ".mpg", ".avi", ".mp2", ".wmv", ".mp4", ".mov" };
        /// <summary>
        /// These entries have no leading dot, unlike m_videoExtensions; IsPictureFile matches them
        /// as name endings, ignoring case.
        /// </summary>
        private readonly string[] m_imageExtensions = new[] { "bmp", "jpg", "jpeg", "tiff", "emf", "exif", "png", "wmf" };
        private const string CLASS_NAME = "TORLATIX.ValvaRia.WebIntegration.WebPublish.UploadProjectInfoMiraculix";


        public UploadProjectInfoMiraculix(string miraculixProjectImportFilePath)
        {
            m_miraculixProjectImportFilePath = miraculixProjectImportFilePath;
            this.ProjectPath = Path.GetDirectoryName(this.m_miraculixProjectImportFilePath);
            this.ProjectName = this.GetProjectNameFromFile(m_miraculixProjectImportFilePath);
        }

        /// <summary>
        /// Moves forward to the first node named project, in any case, then returns the value of
        /// the node right after the first cdname or name element. Throws, after a progress message,
        /// if none is found before the next project node.
        /// </summary>
        private string GetProjectNameFromFile(string mirauculixFile)
        {
            using (XmlReader reader = XmlReader.Create(mirauculixFile))
            {
                reader.MoveToContent(); // positions the reader on the root element <project>

                while (!reader.EOF)
                {
                    if (reader.Name.EqualsCaseLess("project"))
                    {
                        reader.Read();
                        // Stops at the closing project tag or at any later node named project.
                        while (!reader.EOF && !reader.Name.EqualsCaseLess("project"))
                        {
                            if (reader.Name.EqualsCaseLess("cdname") || reader.Name.EqualsCaseLess("name"/*Miraculix*/))
                            {
                                reader.Read();
                                return reader.Value;
                            }
                            reader.Read();
                        }
                        // No name was found inside the first project element, so the loop ends and
                        // the method fails below.
                        break;
                    }
                    reader.Read();
                }
            }

            ProgressNotification.ProgressSimple(this, 1, CLASS_NAME.Msg("Message_CdnanmeDoesNotExitInXMLFile", "xml file does not contains 'cdname'!"));
            throw new InvalidOperationException("xml file does not contains 'cdname'!");
        }

        /// <summary>
        /// These overrides do nothing: no temp databases exist, so there are no rows to rewrite, no
        /// files to delete, and ExternalMediaFiles stays as the caller left it.
        /// </summary>
        public override void CreateTemporaryDatabaseFiles(CancellationToken cancellationToken)
        {
        }

        public override void DeleteTemporaryDatabaseFiles()
        {
        }

        public override void ChangeMediaPathsToRelative(CancellationToken cancellationToken)
        {
        }

        /// <summary>
        /// Unlike the base version, this ignores UploadFiles and adds no database files.
        /// </summary>
        public override Dictionary<string, FileInfo> GetProjectFilesToUpload(List<string> directoriesLocation, Func<string, string> changeKeySeparator, Func<string, string, string> getFileKey)
        {
            var files = ExternalMediaFiles
            .Where(f => File.Exists(f.Value))
            .ToDictionary(externalMediaFile => changeKeySeparator(externalMediaFile.Key), externalMediaFile => new FileInfo(externalMediaFile.Value));

            var fileKey = Path.GetFileName(m_miraculixProjectImportFilePath);

            // Looks up the XML file in ProjectPath by its file name, the same folder the
            // constructor took ProjectPath from. Add throws if an external media key equals this
            // name.
            files.Add(changeKeySeparator(fileKey), new FileInfo(Path.Combine(ProjectPath, fileKey)));

            directoriesLocation.ForEach((directoryLocation) =>
            {
                DirectoryInfo pictureSecDirectory = new DirectoryInfo(Path.Combine(ProjectPath, directoryLocation));

                if (pictureSecDirectory.Exists)
                {
                    foreach (var item in pictureSecDirectory.GetFiles())
                    {
                        var newPathToFile = GetOutputFilePath(item.FullName, ProjectPath);
                        var key = getFileKey(ProjectPath, newPathToFile);

                        // Skips files whose re-keyed path is already present, so the first file
                        // seen wins: e.g. two folders that both hold a.mp4 give one entry.
                        if (!files.Any(d => d.Key == key))
                        {
                            // The key uses the re-keyed path, but the value keeps the real file.
                            files.Add(key, item);
                        }
                    }
                }
            });

            return files;
        }

        /// <summary>
        /// Checks video before picture, and other files keep their own path. E.g.
        /// &lt;ProjectPath&gt;\x\clip.MP4 becomes &lt;ProjectPath&gt;\video\sec\clip.MP4.
        /// </summary>
        private string GetOutputFilePath(string filePath, string projectPath)
        {
            if (IsVideoFile(filePath))
            {
                return Path.Combine(ProjectPath, VIDEO_FOLDER, Path.GetFileName(filePath));
            }
            if (IsPictureFile(filePath))
            {
                return Path.Combine(ProjectPath, PICTURE_FOLDER, Path.GetFileName(filePath));
            }
            return filePath;
        }
        private bool IsVideoFile(string fileKey)
        {
            return m_videoExtensions.Any(ext => fileKey.EndsWith(ext, StringComparison.OrdinalIgnoreCase));
        }

        private bool IsPictureFile(string fileKey)
        {
            return m_imageExtensions.Any(ext => fileKey.EndsWith(ext, StringComparison.OrdinalIgnoreCase));
        }
    }
}
