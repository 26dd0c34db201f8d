/*
 * Loads and saves macro definitions as XML and manages their icon files under the Macros config
 * folder. Loading deserializes the document root into the dialog view model, and any icon path
 * that is not an existing file is pointed at the icons subfolder. Before saving, icons are shrunk
 * to fit 32 by 32 and written into the icons folder named after the macro id, and the macro then
 * stores only the file name. Icon files no macro refers to can be deleted, and
 * PrepareDirectoryStructure creates both folders these steps write into.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Macro
{
    internal class MacroManagerDataService
    {
        private const int IconMaxWidth = 32;
        private const int IconMaxHeight = 32;
        private const string IconCatalogName = "icons";
        /// <summary>
        /// The serializer is built once per instance for the dialog view model type and is used for
        /// both reading and writing.
        /// </summary>
        private readonly XmlSerializer xmlSerializer;

        public static string GetDefaultMacroFile()
        {
            // This resolves to the same Macros folder as _configDirectory.
            string folder = Path.Combine(TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.ConfigPath, "Macros");
            return Path.Combine(folder, "MacrosDefinitions.xml");
        }
        private readonly string _configDirectory = Path.Combine(TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.ConfigPath, "Macros");
        public MacroManagerDataService()
        {
            xmlSerializer = new XmlSerializer(typeof(MacroManagerDialogViewModel));
        }

        public MacroManagerDialogViewModel GetProperViewModel(XDocument document)
        {
            MacroManagerDialogViewModel viewModel = new MacroManagerDialogViewModel();
            // A document with no root gives an empty model rather than throwing.
            if (document.Root == null) return viewModel;
            using (XmlReader xmlReader = document.Root.CreateReader())
            {
                // XmlRoot names the expected root element Root, and a document with a different
                // root makes Deserialize throw.
                viewModel = (MacroManagerDialogViewModel)xmlSerializer.Deserialize(xmlReader);
            }
            // Paths that do not exist as given are resolved against the icons folder, so "abc.png"
            // becomes Macros\icons\abc.png. SetIconPath also drops any cached image so Icon
            // reloads from the new path.
            foreach (var source in viewModel.Macros.Where(f => !string.IsNullOrEmpty(f.IconPath)).Where(source => !File.Exists(source.IconPath)))
            {
                source.SetIconPath(Path.Combine(_configDirectory, IconCatalogName, source.IconPath));
            }

            return viewModel;
        }

        public XDocument SaveViewModel(MacroManagerDialogViewModel viewModel)
        {
            XDocument document = new XDocument();
            using (XmlWriter xmlWriter = document.CreateWriter())
            {
                xmlSerializer.Serialize(xmlWriter, viewModel);
            }

            return document;
        }

        public void CopyIconsToDestinationDirectory(MacroManagerDialogViewModel viewModel)
        {
            foreach (var macro in viewModel.Macros.Where(macro => !string.IsNullOrEmpty(macro.IconPath)))
            {
                // This is skipped when the file at IconPath is missing, and such a macro keeps its
                // path unchanged.
                if (File.Exists(macro.IconPath) && macro.Icon != null)
                {
                    // The target name is the macro id plus the source extension, e.g. "{id}.png",
                    // so a later save of the same macro overwrites its own earlier copy.
                    string destinationFileName = string.Format("{0}{1}", macro.Id, Path.GetExtension(macro.IconPath));
                    string destination = Path.Combine(_configDirectory, IconCatalogName, destinationFileName);

                    // A path already under the config folder is only reduced to its file name,
                    // without scaling or copying it again.
                    if (IsFileAlredyCopied(macro.IconPath))
                    {
                        macro.IconPath = Path.GetFileName(macro.IconPath);
                    }
                    else
                    {
                        var scaledImage = ScaleImage(macro.Icon, IconMaxWidth, IconMaxHeight);
                        scaledImage.Save(destination);
                        // ScaleImage returns the same image when no shrink is needed, so only a
                        // newly made bitmap is disposed and the cached Icon stays usable.
                        if (!ReferenceEquals(scaledImage, macro.Icon)) scaledImage.Dispose();
                        // From here on the path is a bare file name, which loading resolves
                        // against the icons folder.
                        macro.IconPath = destinationFileName;
                    }
                }
            }
        }

        public void CreateConfigDirectoryIfNotExist()
        {
            if (!Directory.Exists(_configDirectory))
            {
                Directory.CreateDirectory(_configDirectory);
            }
        }

        private bool IsFileAlredyCopied(string path)
        {
            return path.StartsWith(_configDirectory);
        }

        /// <summary>
        /// Scales by the smaller of the two ratios so both sides fit and the aspect ratio is kept,
        /// and returns images already within bounds unchanged. For example, 64x48 against 32x32
        /// gives ratios 0.5 and 0.667, so the ratio is 0.5 and the result is 32x24.
        /// </summary>
        private static Image ScaleImage(Image image, int maxWidth, int maxHeight)
        {
            double ratioX = (double)maxWidth / image.Width;
            double ratioY = (double)maxHeight / image.Height;
            double ratio = Math.Min(ratioX, ratioY);

            if (ratio < 1)
            {

                var newWidth = (int)(image.Width * ratio);
                var newHeight = (int)(image.Height * ratio);

                var newImage = new Bitmap(newWidth, newHeight);
                using (var graphics = Graphics.FromImage(newImage))
                {
                    graphics.DrawImage(image, 0, 0, newWidth, newHeight);
                }

                return newImage;
            }
            else
            {
                return image;
            }
        }

        public static Image CreateNonIndexedImage(string path)
        {
            // The file is drawn onto a fresh 32-bit ARGB bitmap so the result has no indexed pixel
            // format. Disposing the original on return releases the file, which Image.FromFile
            // keeps open.
            using (var original = Image.FromFile(path))
            {
                var bitmap = new Bitmap(original.Width, original.Height, PixelFormat.Format32bppArgb);

                using (var canvas = Graphics.FromImage(bitmap))
                {
                    canvas.DrawImageUnscaled(original, 0, 0);
                }

                return bitmap;
            }
        }

        public void ClearMacroConfigurationDirectoryFromIcons(List<MacroViewModel> viewModel)
        {
            // Compared against full file paths; a bare file name is taken as relative to the icons
            // folder, so icons referenced by either form inside the icons folder are kept.
            var vmIcons = viewModel.Where(f => f.IconPath != null).Select(f => Path.Combine(_configDirectory, IconCatalogName, f.IconPath)).ToArray();

            // Directory.GetFiles returns full paths, so every file in the icons folder missing
            // from the list above is deleted. It throws if the icons folder does not exist, and
            // the presenter calls PrepareDirectoryStructure before this.
            foreach (var file in Directory.GetFiles(Path.Combine(_configDirectory, IconCatalogName)).Where(file => !vmIcons.Contains(file)))
            {
                File.Delete(file);
            }
        }

        public void PrepareDirectoryStructure()
        {
            // create catalog if not exists
            if (!Directory.Exists(_configDirectory))
            {
                Directory.CreateDirectory(_configDirectory);
            }

            // create icons catalog if not exists
            string destFileName = Path.Combine(_configDirectory, IconCatalogName);
            if (!Directory.Exists(destFileName))
            {
                Directory.CreateDirectory(destFileName);
            }

        }
    }
}
