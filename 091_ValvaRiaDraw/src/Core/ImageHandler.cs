/*
 * Loads images and PDFs as WPF bitmaps, builds thumbnails and exports a drawing page to an image
 * file. PDF input is first converted to a PNG with PdfToImageConverter and then loaded with OnLoad
 * caching. A page is exported in one of two ways. It can be rendered in-process through
 * SaveImageData. Or the project can be saved to a temporary .drw file, and a hidden
 * Valvaria.Draw.exe is started with --exportImage and polled for up to about ten seconds. That
 * second path temporarily swaps the shared ProjectPath setting and restores it afterwards.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using TORLATIX.Core;
using TORLATIX.ValvaRia.SplashScreen;
using ValvaRia.Draw.ViewModel;

namespace ValvaRia.Draw.Core
{
    public class ImageHandler
    {
        /// <summary>
        /// Passed to Translation.Txt as the scope for this class's text keys.
        /// </summary>
        private const string CLASS_NAME = "ValvaRia.Draw.Core.ImageHandler";
        public static async Task<BitmapImage> GetImageAsync(string imageUri, CancellationToken ct)
        {
            // The extension check ignores case, so .PDF converts too. After conversion the URI
            // points to the PNG written next to the source.
            if (Path.GetExtension(imageUri).ToLower().Equals(".pdf"))
            {
                imageUri = await CreateConvertedImageFileAsync(imageUri, ct);
            }

            BitmapImage image = new BitmapImage();
            image.BeginInit();
            image.UriSource = new Uri(imageUri, UriKind.RelativeOrAbsolute);
            // OnLoad decodes the whole image during EndInit, so the bitmap doesn't depend on the
            // file afterwards.
            image.CacheOption = BitmapCacheOption.OnLoad;
            image.EndInit();
            return image;
        }
        public static BitmapImage GetImage(string imageUri, bool isPDF = false)
        {
            // isPDF lets callers force conversion when the path doesn't end in .pdf.
            if (isPDF || Path.GetExtension(imageUri).ToLower().Equals(".pdf"))
            {
                imageUri = CreateConvertedImageFile(imageUri);
            }

            BitmapImage image = new BitmapImage();
            image.BeginInit();
            image.UriSource = new Uri(imageUri, UriKind.RelativeOrAbsolute);
            image.CacheOption = BitmapCacheOption.OnLoad;
            // IgnoreImageCache makes WPF read the file again even if this URI was loaded before. A
            // PNG overwritten by a new conversion is therefore picked up.
            image.CreateOptions = BitmapCreateOptions.IgnoreImageCache;
            image.EndInit();
            return image;
        }

        private static Uri GetDefaultImagePathForPage(DrawPage page)
        {
            const string extension = "jpg";
            // The image goes next to the project file and is named after the page. For example,
            // page Plan with project folder\a.drw gives folder\Plan.jpg.
            string filename = page.Name + "." + extension;
            string folder = Path.GetDirectoryName(ViewModelData.SettingsProjectSettings.ProjectPath);
            return new Uri(Path.Combine(folder, filename));
        }

        internal static void SaveCurrentPageToImageUsingDifferentProcess(DrawPage currentPage, String path = null)
        {
            Uri uri = string.IsNullOrEmpty(path) ? GetDefaultImagePathForPage(currentPage) : new Uri(path);
            // Windows[0] is used as the host window. The result is null if no node named
            // gridContainer exists or if that node is not a Grid.
            Grid grid = LogicalTreeHelper.FindLogicalNode(Application.Current.Windows[0], "gridContainer") as Grid;

            //save to temp file - don't disturb user
            string tempFolder = Path.GetTempPath();
            // A GUID file name keeps separate exports from overwriting each other's temporary
            // project.
            string tempProjectPath = Path.Combine(tempFolder, Guid.NewGuid().ToString()) + ".drw";

            string originalProjectPath = ViewModelData.SettingsProjectSettings.ProjectPath;
            // The save is redirected by swapping ProjectPath to the temporary file. The child
            // process then opens that file. The original path is restored further down.
            ViewModelData.SettingsProjectSettings.ProjectPath = tempProjectPath;
            ProjectManager.Save(grid, currentPage, saveAs: false, saveCurrentPageAsImage: false);

            //show spinning wheel and check after 10 seconds, if process still working
            ProcessStartInfo startinfo = new ProcessStartInfo();
            startinfo.UseShellExecute = false;
            startinfo.FileName = "Valvaria.Draw.exe";
            startinfo.WindowStyle = ProcessWindowStyle.Hidden;
            startinfo.CreateNoWindow = true;
            // Each argument goes through QuoteArgument, so spaces, quotes and trailing backslashes
            // in paths and page names survive the child's command-line parsing.
            startinfo.Arguments = "--exportImage " + QuoteArgument(tempProjectPath) + " " + QuoteArgument(currentPage.Name) + " " + QuoteArgument(uri.OriginalString);
            Process process = Process.Start(startinfo);
            LoadingBoxGateway.Show(System.Drawing.Point.Empty, Translation.Txt(CLASS_NAME, "loadingBoxSaving", "Saving"));
            // Twenty waits of 500 ms cap the blocking wait at about ten seconds. The child may
            // still be running after that.
            for (int i = 0; i < 20 && !process.HasExited; i++)
            {
                Thread.Sleep(500);
            }
            LoadingBoxGateway.Close();
            // A thumbnail is made only if the child wrote the image within the wait.
            if (File.Exists(uri.OriginalString))
            {
                currentPage.Thumbnail = GetThumbnail(
                    uri.OriginalString,
                    ViewModelData.RibbonData.PagesListWidth,
                    ViewModelData.RibbonData.ThumbnailHeight);
            }
            ViewModelData.SettingsProjectSettings.ProjectPath = originalProjectPath;
            ViewModelData.Settings.InitialDirectory = originalProjectPath;
            // When the child is still running, the temporary project is kept, since the child may
            // still be reading it.
            if (process.HasExited)
            {
                File.Delete(tempProjectPath);
            }
        }

        /// <summary>
        /// Wraps the value in quotes using Windows argument rules. Backslashes stay literal unless
        /// they precede a quote. Before a quote they are doubled and one more is added to escape
        /// the quote. Trailing backslashes are doubled before the closing quote. For example,
        /// C:\dir\ becomes "C:\dir\\", and say "hi" becomes "say \"hi\"". A null value gives "".
        /// </summary>
        private static string QuoteArgument(string value)
        {
            StringBuilder builder = new StringBuilder("\"");
            int backslashes = 0;
            foreach (char c in value ?? string.Empty)
            {
                if (c == '\\')
                {
                    backslashes++;
                    continue;
                }
                builder.Append('\\', c == '"' ? backslashes * 2 + 1 : backslashes);
                backslashes = 0;
                builder.Append(c);
            }
            builder.Append('\\', backslashes * 2);
            builder.Append('"');
            return builder.ToString();
        }

        public static BitmapImage GetThumbnail(string imageUri, int width, int height)
        {
            string extension = Path.GetExtension(imageUri);
            if (extension != null && extension.ToLower().Equals(".pdf"))
            {
                // The temporary path has no extension. The converter returns the actual file path
                // it wrote, and that path is loaded.
                string tempPath = Path.GetTempPath() + Guid.NewGuid().ToString();
                PdfToImageConverter pdfPictureExtractor = new PdfToImageConverter();
                //first page will be extracted for thumbnail
                imageUri = pdfPictureExtractor.Convert(imageUri, tempPath, ImageFormat.Png);
            }

            BitmapImage image = new BitmapImage();
            // FileMode.Open throws if the file is missing. The stream is disposed once the using
            // block ends, and OnLoad has already decoded everything by then.
            using (FileStream fileStream = new FileStream(imageUri, FileMode.Open))
            {
                image.BeginInit();
                image.StreamSource = fileStream;
                image.CacheOption = BitmapCacheOption.OnLoad;
                // With both decode sizes set, the image is scaled to exactly width by height,
                // without keeping its aspect ratio.
                image.DecodePixelWidth = width;
                image.DecodePixelHeight = height;
                image.EndInit();
            }
            return image;
        }

        public static BitmapImage GetBlankThumbnail()
        {
            System.Drawing.Image image = new Bitmap(32, 32, PixelFormat.Format24bppRgb);
            using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(image))
            {
                using (MemoryStream memStream = new MemoryStream())
                {
                    graphics.FillRectangle(Brushes.White, 0, 0, image.Width, image.Height);
                    // The white 32 by 32 bitmap is encoded as BMP into memory, then decoded into a
                    // WPF BitmapImage.
                    image.Save(memStream, ImageFormat.Bmp);
                    // Saving leaves the stream at its end; the decoder reads from the current
                    // position, so it is set back to the start.
                    memStream.Position = 0;
                    BitmapImage bitmapImage = new BitmapImage();
                    bitmapImage.BeginInit();
                    bitmapImage.StreamSource = memStream;
                    bitmapImage.CacheOption = BitmapCacheOption.OnLoad;
                    bitmapImage.EndInit();
                    return bitmapImage;
                }
            }
        }

        public static void SaveCurrentPageToImage(Grid grid, DrawPage currentPage, String outputPath = null)
        {
            Uri uri = null;
            if (string.IsNullOrEmpty(outputPath))
            {
                uri = GetDefaultImagePathForPage(currentPage);
            }
            else
            {
                uri = new Uri(outputPath);
            }
            // Renders the grid in-process, in contrast to the separate-process export above.
            SaveImageData.ExportToImageFile(uri, grid);
        }

        public static async Task<string> CreateConvertedImageFileAsync(string imageUri, CancellationToken ct)
        {
            string tempPath = Path.GetTempPath() + Guid.NewGuid().ToString();
            PdfToImageConverter pdfPictureExtractor = new PdfToImageConverter();
            //first page will be extracted for thumbnail
            string tempFilePath = await pdfPictureExtractor.ConvertAsync(imageUri, tempPath, ImageFormat.Png, ct);
            // ImageFormat.Png.ToString() is "Png", so plan.pdf gives plan.png beside the source.
            // File.Copy then overwrites any existing file there.
            string output = Path.ChangeExtension(imageUri, ImageFormat.Png.ToString().ToLower());
            File.Copy(tempFilePath, output, true);
            return output;
        }
        public static string CreateConvertedImageFile(string imageUri)
        {
            string tempPath = Path.GetTempPath() + Guid.NewGuid().ToString();
            PdfToImageConverter pdfPictureExtractor = new PdfToImageConverter();
            //first page will be extracted for thumbnail
            string tempFilePath = pdfPictureExtractor.Convert(imageUri, tempPath, ImageFormat.Png);
            string output = Path.ChangeExtension(imageUri, ImageFormat.Png.ToString().ToLower());
            File.Copy(tempFilePath, output, true);
            return output;
        }
    }
}
