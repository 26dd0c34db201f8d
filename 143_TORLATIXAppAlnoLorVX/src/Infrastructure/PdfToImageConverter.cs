/*
 * Renders the first page of a PDF to an image file with Spire.Pdf and returns the path written.
 * The file goes into the directory part of destinationPath, so that path's last segment is
 * dropped. The file is named after the source with the lowercased format name as extension, so
 * "plan.pdf" with Png gives "plan.png". The PDF is disposed before writing, a missing folder is
 * created, and an existing file is overwritten.
 */
using Spire.Pdf;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace TORLATIX.App.AlnoLor.VX.Infrastructure;

internal static class PdfToImageConverter
{
    public static string Convert(string sourceFileName, string destinationPath, System.Drawing.Imaging.ImageFormat outPutImageFormat)
    {
        if (!System.IO.File.Exists(sourceFileName))
            throw new System.IO.FileNotFoundException(sourceFileName + " Not Found!");

        Image image;
        string filePath;
        using (PdfDocument doc = new PdfDocument())
        {
            doc.LoadFromFile(sourceFileName);

            // Taking the text after the last separator gives the bare file name;
            // GetFileNameWithoutExtension then drops the extension.
            var fileName = System.IO.Path.GetFileName(sourceFileName);
            filePath = System.IO.Path.GetDirectoryName(destinationPath) + "\\" + System.IO.Path.GetFileNameWithoutExtension(fileName) + "." + outPutImageFormat.ToString().ToLower();
            // A PDF with no pages throws NotSupportedException; otherwise only page 0 is rendered.
            if (doc.Pages.Count <= 0) throw new NotSupportedException(sourceFileName + " has no pages !");

            image = doc.SaveAsImage(0);
        }

        using (image)
        using (MemoryStream stream = new System.IO.MemoryStream())
        {
            var destinationFolder = Path.GetDirectoryName(filePath);
            if (!Directory.Exists(destinationFolder)) Directory.CreateDirectory(destinationFolder);
            using (FileStream fileStream = new System.IO.FileStream(filePath, FileMode.Create, FileAccess.ReadWrite))
            {
                // The image is encoded into memory first, then the bytes are written to the file.
                image.Save(stream, outPutImageFormat);
                var bytes = stream.ToArray();
                fileStream.Write(bytes, 0, bytes.Length);
            }
        }
        return filePath;
    }
}
