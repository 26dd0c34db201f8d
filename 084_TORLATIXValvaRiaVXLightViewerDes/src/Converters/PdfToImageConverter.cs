/*
 * Renders the first page of a PDF file to an image file with PdfiumViewer and returns the path it
 * wrote. The output goes into the directory of destinationPath under the PDF's base name, with an
 * extension taken from the image format's name in lower case.
 */
using System.Drawing.Imaging;
using System.IO;
using System.Windows;
using PdfiumViewer;

namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop.Converters
{
    internal static class PdfToImageConverter
    {
        public static string Convert(string sourceFileName, string destinationPath, ImageFormat outPutImageFormat)
        {
            if (!File.Exists(sourceFileName))
                throw new FileNotFoundException(sourceFileName + " Not Found!");

            string suffix = Path.GetFileName(sourceFileName);

            // Only the directory part of destinationPath is used; e.g. source C:\a\report.pdf,
            // destination D:\out\x.bin and ImageFormat.Png give D:\out\report.png.
            string filePath = Path.GetDirectoryName(destinationPath) + "\\" + Path.GetFileNameWithoutExtension(suffix) + "." + outPutImageFormat.ToString().ToLower();

            using (PdfDocument docImage = PdfDocument.Load(sourceFileName))
            {

                if (docImage.PageCount <= 0)
                {
                    throw new System.NotSupportedException(sourceFileName + " has no pages!");
                }


                string folderPath = Path.GetDirectoryName(filePath);

                // The output folder is created on demand so that Save does not fail on a missing
                // directory.
                if (!Directory.Exists(folderPath))
                {
                    Directory.CreateDirectory(folderPath);
                }

                using (var image =

                    //http://pdfiumviewer.org/
                                docImage.Render(0, 300, 300, PdfRenderFlags.Transparent))
                {
                    image.Save(filePath, outPutImageFormat);
                }

            }
            return filePath;
        }
    }
}
