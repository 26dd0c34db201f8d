/*
 * Provides a WPF control that shows a photo under a drawing canvas with undo/redo, tool selection,
 * text font and colour, deletion and export to an image file. LoadPhoto must run first: it sets
 * the image and sizes the canvas to the photo's pixel size. It also sets the canvas scale and the
 * zoom slider minimum from how the photo fits the control. The other methods forward to
 * drawingCanvas, and Save exports the container grid.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using TORLATIX.App.ValvaRia.VX.LOGIC.PhotoEditor;
using System.Drawing;
using Color = System.Windows.Media.Color;


namespace TORLATIX.App.ValvaRia.VX.UI
{
    public partial class PhotoAssistentControl : UserControl
    {
        public PhotoAssistentControl()
        {
            InitializeComponent();
        }

        public void LoadPhoto(string path)
        {
            BitmapImage curentPhoto = new BitmapImage();
            curentPhoto.BeginInit();
            // OnLoad decodes the whole image during EndInit, and IgnoreImageCache forces a fresh
            // read. Reloading a path just overwritten by Save therefore shows the new contents.
            curentPhoto.CacheOption = BitmapCacheOption.OnLoad;            
            curentPhoto.CreateOptions = BitmapCreateOptions.IgnoreImageCache;
            curentPhoto.UriSource = new Uri(path, UriKind.RelativeOrAbsolute);
            curentPhoto.EndInit();

            CurrentImage.Source = curentPhoto;
            CurrentImage.Stretch = Stretch.Uniform;
            CurrentImage.StretchDirection = StretchDirection.Both;

            // set size drawing canvas
            drawingCanvas.Width = curentPhoto.PixelWidth;
            // The canvas matches the image's pixel dimensions, so drawing coordinates are image
            // pixels.
            drawingCanvas.Height = curentPhoto.PixelHeight;

            // set coeefficient for scale
            drawingCanvas.ActualScale = InitActualScale();
        }
        
        /// <summary>
        /// Returns the smaller of the height and width ratios, so the whole photo fits. Example: a
        /// 600×400 control and a 1200×1600 photo give 400/1600 = 0.25 and 600/1200 = 0.5, so 0.25.
        /// Before layout, ActualWidth and ActualHeight are 0, which gives a scale of 0.
        /// </summary>
        private double InitActualScale()
        {
            double coof1 = this.ActualHeight / ((BitmapSource)CurrentImage.Source).PixelHeight;
            double coof2 = this.ActualWidth / ((BitmapSource)CurrentImage.Source).PixelWidth;
            double coef = coof1 < coof2 ? coof1 : coof2;

            // The slider cannot zoom out below the fitting scale.
            sliderScale.Minimum = coef;

            return coef;
        }

        /// <summary>
        /// None restores the canvas default tool and cursor. Every other tool is assigned directly.
        /// </summary>
        public void ChanegeTool(ToolType tool)
        {
            switch (tool)
            {
                case ToolType.None:
                    drawingCanvas.SetDefaultToolAndCursor();
                    break;
                default:
                    drawingCanvas.Tool = tool;
                    break;
            }                        
        }

        /// <summary>
        /// A null font leaves the previous text settings unchanged, but the colour is always
        /// applied. Stretch is always reset to Normal.
        /// </summary>
        public void SetFontAndColor(Font font, Color color)
        {
            if (font != null)
            {
                drawingCanvas.TextFontFamilyName = font.Name;
                drawingCanvas.TextFontSize = font.Size;
                drawingCanvas.TextFontStyle = font.Italic ? FontStyles.Italic : FontStyles.Normal;
                drawingCanvas.TextFontWeight = font.Bold ? FontWeights.Bold : FontWeights.Normal;
                drawingCanvas.TextFontStretch = FontStretches.Normal;
            }

            drawingCanvas.ObjectColor = color;
        }

        /// <summary>
        /// Clears the selection, then exports gridContainer. new Uri(path) without a UriKind throws
        /// for relative paths.
        /// </summary>
        public void Save(string path)
        {
            drawingCanvas.UnselectAll();
            DrawingCanvas.ExportToImageFile(new Uri(path), gridContainer);
        }

        public void Undo()
        {
            drawingCanvas.Undo();
        }

        public void Redo()
        {
            drawingCanvas.Redo();
        }

        private void DeleteMenuItem_OnClick(object sender, RoutedEventArgs e)
        {
            drawingCanvas.Delete();
        }        
    }
}
