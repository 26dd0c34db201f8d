/*
 * ThemeService finds, copies and deletes theme image files in a ValvaRiaVX\Config folder under
 * V9DataStructure.RootFolder, and ThemeModel carries the two paths it finds. Files are not tracked
 * anywhere else: each kind of image is recognised only by its base-name prefix followed by a
 * wildcard. Load asks for the first match of each prefix, and UploadPhoto adds a new file under
 * the prefix plus a timestamp. GetOldImages and DeleteOldImages list and then remove every file
 * with a given prefix.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TORLATIX.Core;
using static TORLATIX.Core.CoreLib;
using TORLATIX.Core.LOGIC;
using TORLATIX.ValvaRia.WebIntegration.Model;
using TORLATIX.ValvaRia.WebIntegration.WebApi;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Theme
{
    public class ThemeModel
    {
        public string BackgroudImageFilePath { get; set; }
        public string VideoControlImageFilePath { get; set; }

        public ThemeModel()
        {

        }
    }

    public class ThemeService : BaseApiService
    {
        private readonly string _valvaRiaVxConfigPath = Path.Combine(V9DataStructure.RootFolder, "ValvaRiaVX", "Config");
        private readonly string _baseBackgroundImageFileName = "vx-background-image";
        private readonly string _baseVideoControlImageFileName = "vx-video-control-image";

        public ThemeService()
        {
        }

        public string GetBackgroundImagePath()
        {
            // FirstOrDefault gives null when no file matches. Directory.GetFiles does not promise
            // any order, so when several files match it is not defined which one is returned. A
            // missing folder throws DirectoryNotFoundException.
            return Directory.GetFiles(_valvaRiaVxConfigPath, _baseBackgroundImageFileName + "*").FirstOrDefault();
        }

        public string GetVideoControlImagePath()
        {
            return Directory.GetFiles(_valvaRiaVxConfigPath, _baseVideoControlImageFileName + "*").FirstOrDefault();
        }

        public ThemeModel Load()
        {
            var model = new ThemeModel()
            {
                BackgroudImageFilePath = GetBackgroundImagePath(),
                VideoControlImageFilePath = GetVideoControlImagePath()
            };
            
            return model;
        }

        public FileModel UploadPhoto(string fileName, string filePath, ThemeImageType type)
        {
            var art = GetNewFileName(fileName, type);
            string path = Path.Combine(_valvaRiaVxConfigPath, art);
            // File.Copy without the overwrite flag throws if a file of that name already exists.
            File.Copy(filePath, path);
            // Clears only the read-only bit that the copy takes over from the source. File.Delete
            // in DeleteOldImages would fail on a read-only file.
            File.SetAttributes(path, File.GetAttributes(path) & ~System.IO.FileAttributes.ReadOnly);

            return new FileModel()
            {
                Name = art,
                Path = path,
            };
        }

        /// <summary>
        /// Keeps the source file's extension and puts the kind's prefix plus a timestamp in front
        /// of it. Any type other than the two listed gives an empty name.
        /// </summary>
        private string GetNewFileName(string fileName, ThemeImageType type)
        {
            var ext = Path.GetExtension(fileName);
            switch (type)
            {
                case ThemeImageType.BackgroundImage:
                    return Core.Core.AppendTimeStamp(_baseBackgroundImageFileName) + ext;
                case ThemeImageType.VideoControlImage:
                    return Core.Core.AppendTimeStamp(_baseVideoControlImageFileName) + ext;
                default:
                    return String.Empty;
            }
        }

        /// <summary>
        /// The pattern also matches a file that was just uploaded, so a list taken after
        /// UploadPhoto includes the new image.
        /// </summary>
        public List<string> GetOldImages(ThemeImageType type)
        {
            switch (type)
            {
                case ThemeImageType.BackgroundImage:
                    return Directory.GetFiles(_valvaRiaVxConfigPath, _baseBackgroundImageFileName + "*").ToList();
                case ThemeImageType.VideoControlImage:
                    return Directory.GetFiles(_valvaRiaVxConfigPath, _baseVideoControlImageFileName + "*").ToList();
                default:
                    return new List<string>();
            }
        }

        public void DeleteOldImages(List<string> oldImages)
        {
            foreach (var imagePath in oldImages)
            {
                File.Delete(imagePath);
            }
        }
    }
}
