/*
 * Renders the first page of a PDF into an image file using Spire.Pdf, in a blocking form and in a
 * form run on a task with cancellation checks. Both load the document and build the output name.
 * They rasterize page 0, encode it through a memory stream and write it to the file, creating the
 * target folder if it is missing. The full output path is returned.
 */
namespace ValvaRia.Draw.ViewModel
{
  using Spire.Pdf;
  using System;
  using System.Drawing;
  using System.Drawing.Imaging;
  using System.IO;
  using System.Linq;
  using System.Threading;
  using System.Threading.Tasks;

  public class PdfToImageConverter
  {
    /// <summary>
    /// Convert the first page of a Pdf file to an image
    /// </summary>
    /// <param name="sourceFileName">the full name of the Pdf file to be converted with Path</param>
    /// <param name="destinationPath">path for output files</param>
    /// <param name="outPutImageFormat"> the output image file format</param>
    /// <returns>Full name of the new output image file</returns>
    public string Convert(string sourceFileName,
                          string destinationPath,
                          ImageFormat outPutImageFormat)
    {
      if (!File.Exists(sourceFileName)) throw new FileNotFoundException(sourceFileName + " Not Found!");

      string tempFileName;
      Image bitmap;

      using (PdfDocument doc = new PdfDocument())
      {
        doc.LoadFromFile(sourceFileName);

        string name = Path.GetFileName(sourceFileName);
        // The name joins the destination folder, the source name without extension, and the format
        // name in lower case. For example, C:\in\plan.pdf with destination C:\out and
        // ImageFormat.Png gives C:\out\plan.png.
        tempFileName = destinationPath + "\\" + Path.GetFileNameWithoutExtension(name) + "." + outPutImageFormat.ToString().ToLower();
        if (doc.Pages.Count <= 0)
        {
          throw new NotSupportedException(sourceFileName + " has no pages !");
        }
        // The bitmap is kept outside the document's using block so it outlives the disposed
        // document; the next using block owns and disposes it.
        bitmap = doc.SaveAsImage(0);
      }

      using (bitmap)
      using (var memoryStream = new MemoryStream())
      {
        string destPath = Path.GetDirectoryName(tempFileName);
        if (!Directory.Exists(destPath))
        {
          Directory.CreateDirectory(destPath);
        }
        using (var fileStream = new FileStream(tempFileName, FileMode.Create, FileAccess.ReadWrite))
        {
          // The image is encoded fully in memory and then written in one call. FileMode.Create
          // replaces any existing file of the same name.
          bitmap.Save(memoryStream, outPutImageFormat);
          var bytes = memoryStream.ToArray();
          fileStream.Write(bytes, 0, bytes.Length);
        }
      }
      return tempFileName;
    }

    public async Task<string> ConvertAsync(string sourceFileName,
                                           string destinationPath,
                                           ImageFormat outPutImageFormat,
                                           CancellationToken ct)
    {
      // The token is checked before the task starts, before and after loading, and before writing.
      // Once writing begins it is no longer consulted.
      ct.ThrowIfCancellationRequested();
      return await Task.Factory.StartNew(() =>
      {
        if (!File.Exists(sourceFileName))
          throw new FileNotFoundException(sourceFileName + " Not Found!");

        string tempFileName;
        Image bitmap;

        using (PdfDocument doc = new PdfDocument())
        {
          ct.ThrowIfCancellationRequested();
          doc.LoadFromFile(sourceFileName);
          ct.ThrowIfCancellationRequested();

          string name = Path.GetFileName(sourceFileName);
          tempFileName = destinationPath + "\\" + Path.GetFileNameWithoutExtension(name) + "." + outPutImageFormat.ToString().ToLower();
          if (doc.Pages.Count <= 0)
          {
            throw new NotSupportedException(sourceFileName + " has no pages !");
          }
          bitmap = doc.SaveAsImage(0);
        }

        using (bitmap)
        using (var memoryStream = new MemoryStream())
        {
          ct.ThrowIfCancellationRequested();

          string destPath = Path.GetDirectoryName(tempFileName);
          if (!Directory.Exists(destPath))
          {
            Directory.CreateDirectory(destPath);
          }
          using (var fileStream = new FileStream(tempFileName, FileMode.Create, FileAccess.ReadWrite))
          {
            bitmap.Save(memoryStream, outPutImageFormat);
            var bytes = memoryStream.ToArray();
            fileStream.Write(bytes, 0, bytes.Length);
          }
        }
        return tempFileName;
      });
    }
  }
}
