/*
 * Ribbon button that exports the current page as an image, together with the rendering routine.
 * The button clears the selection, asks for a target file and hands the current page and path to
 * ImageHandler. ExportToImageFile temporarily removes the border, the grid, the canvas background
 * and the layout transform, and sizes the Grid and background image to the canvas. It then renders
 * the Grid into a bitmap, at a scale taken from the background's pixel resolution, and encodes it
 * by file extension. A finally block puts back every changed property.
 */
namespace ValvaRia.Draw.ViewModel
{
  using System;
  using System.Windows;
  using System.Windows.Controls;
  using System.Windows.Media;
  using System.Windows.Media.Imaging;
  using System.Windows.Threading;
  using Core;
  using Extensions;
  using Infrastructure.Ribbon;

  internal class SaveImageData : ButtonData
  {
    /// <summary>
    /// Lower bound of the render scale; 1.0 means one pixel per device-independent unit at 96 DPI.
    /// </summary>
    private const double DefaultScale = 1.0;
    /// <summary>
    /// Upper bound of the render scale, capping the bitmap at four times the canvas size in each
    /// dimension.
    /// </summary>
    private const double MaxScale = 4.0;

    public SaveImageData()
    {
      Command = new DelegateCommand<Grid>(Save);
    }

    private static void Save(Grid canvas)
    {
      // The selection is cleared before the dialog opens, so it stays cleared even if the user
      // cancels.
      canvas.GetCanvas().UnselectAll();

      var saveFileDialog = new Microsoft.Win32.SaveFileDialog
      {
        OverwritePrompt = true,
        InitialDirectory = ViewModelData.Settings.InitialDirectory,
        RestoreDirectory = true,
        Filter = Translations.ImageSaveFileDialogFilter
      };

      // A null or false dialog result both mean no file was chosen.
      if (!(saveFileDialog.ShowDialog() ?? false)) return;

      ImageHandler.SaveCurrentPageToImageUsingDifferentProcess(ViewModelData.RibbonData.CurrentPage, saveFileDialog.FileName);
    }

    public static void ExportToImageFile(Uri path, Grid surface)
    {
      string extension = System.IO.Path.GetExtension(path.LocalPath);
      DrawingCanvas canvas = surface.GetCanvas();
      Border border = surface.GetBorder();
      // Border thickness, grid visibility and canvas background are saved here and restored in the
      // finally block.
      Thickness backupThinkness = border.BorderThickness;
      border.BorderThickness = new Thickness(0);

      if (canvas == null)
      {
        throw new Exception("Working elements cannot be null!");
      }

      bool canvasShowGridState = canvas.ShowGrid;
      Brush backgroundBackup = canvas.Background;
      canvas.ShowGrid = false;
      canvas.Background = (Brush)new SolidColorBrush(Colors.Transparent);

      double surfaceHeight = surface.Height;
      double surfaceWidth = surface.Width;
      double imageHeight = surface.GetBackgroundImage().Height;
      double imageWidth = surface.GetBackgroundImage().Width;

      if (path == null)
      {
        return;
      }
      surface.Width = canvas.Width;
      surface.Height = canvas.Height;
      surface.GetBackgroundImage().Height = canvas.Height;
      surface.GetBackgroundImage().Width = canvas.Width;
      // PNG keeps a transparent backdrop; every other extension gets white.
      surface.Background = IsFormatWithTransparent(extension) ? Brushes.Transparent : Brushes.White;

      if (path == null)
      {
        return;
      }

      Transform backUp = surface.LayoutTransform;
      surface.LayoutTransform = null; // ensure no scaling
      try
      {

      Size viewSize = new Size(canvas.Width, canvas.Height);
      surface.Measure(viewSize);
      surface.Arrange(new Rect(viewSize));
      surface.GetBackgroundImage().Measure(viewSize);
      surface.GetBackgroundImage().Arrange(new Rect(viewSize));
      // Invoking an empty action at SystemIdle priority blocks until the dispatcher has run its
      // higher-priority pending work, such as layout and render passes. The new sizes are
      // therefore applied before capture.
      surface.Dispatcher.Invoke(() => { }, DispatcherPriority.SystemIdle);
      surface.GetBackgroundImage().Dispatcher.Invoke(() => { }, DispatcherPriority.SystemIdle);

      double scale = ComputeOptimalScale(surface);

      GC.Collect();
      // Pixel size and DPI are both multiplied by the scale, so the bitmap keeps the canvas's
      // logical size but gains detail. For example, a 1000x500 canvas at scale 2 yields a
      // 2000x1000 bitmap at 192 DPI.
      var renderBitmap = new RenderTargetBitmap(
          (int)(viewSize.Width * scale),
          (int)(viewSize.Height * scale),
          96 * scale, 96 * scale,
          PixelFormats.Pbgra32);

      renderBitmap.Render(surface);

      using (var fs = new System.IO.FileStream(path.LocalPath, System.IO.FileMode.Create))
      {
        // The encoder is picked from the target file's extension.
        var encoder = GetEncoderForExtension(extension);
        encoder.Frames.Add(BitmapFrame.Create(renderBitmap));
        encoder.Save(fs);
      }
      }
      finally
      {
        // Runs whether rendering or writing succeeded or threw, returning the Grid, image, canvas
        // and border to their earlier state.
        surface.LayoutTransform = backUp;
        surface.Width = surfaceWidth;
        surface.Height = surfaceHeight;
        surface.GetBackgroundImage().Height = imageHeight;
        surface.GetBackgroundImage().Width = imageWidth;
        canvas.ShowGrid = canvasShowGridState;
        canvas.Background = backgroundBackup;
        border.BorderThickness = backupThinkness;
      }
    }
    /// <summary>
    /// Compute optimal scale based on image resolution vs view resolution
    /// </summary>

    private static double ComputeOptimalScale(Grid grid)
    {
      // Takes the larger of the background's pixel-to-canvas ratios, clamped to the range 1 to 4.
      // For example, a 3000x1500 px image on a 1000x1000 canvas gives ratios 3 and 1.5, so the
      // scale is 3. Without a BitmapImage source the default 1.0 is used.
      var image = grid.GetBackgroundImage();
      var source = image?.Source;
      if (source == null || !(source is BitmapImage bitmapSource))
      {
        return DefaultScale;
      }

      var drawingCanvas = grid.GetCanvas();
      var widthRatio = bitmapSource.PixelWidth / drawingCanvas.Width;
      var heightRatio = bitmapSource.PixelHeight / drawingCanvas.Height;

      var scale = Math.Max(widthRatio, heightRatio);
      var finalScaleAfterLimit = Math.Min(scale, MaxScale);

      return Math.Max(finalScaleAfterLimit, DefaultScale);
    }

    /// <summary>
    /// Only .png, in any letter case, counts as supporting transparency.
    /// </summary>
    private static bool IsFormatWithTransparent(string extension)
    {
      bool result = false;
      string ex = extension.ToLower();
      if (ex == ".png")
      {
        result = true;
      }
      return result;
    }

    /// <summary>
    /// Maps .png and .jpg to their encoders in any letter case; every other extension, .jpeg
    /// included, gets BMP.
    /// </summary>
    private static BitmapEncoder GetEncoderForExtension(string extension)
    {
      switch (extension.ToLower())
      {
        case ".png":
          return new PngBitmapEncoder();
        case ".jpg":
          return new JpegBitmapEncoder();
        default:
          return new BmpBitmapEncoder();
      }
    }
  }
}
