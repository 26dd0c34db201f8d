/*
 * Offers static helpers that act on a DrawingCanvas and on shared view-model data. The selection
 * helpers set IsSelected on the canvas's shapes. Both delete helpers build their undo command
 * first, then change the graphics list, then add the command to the history. LoadPresets copies a
 * stored settings object onto the canvas. Orientation changes swap the canvas size where needed,
 * record the layout on the current page and, for user actions, in the project settings.
 * FontConversions turns the font structs into invariant strings and back, giving Normal for null
 * or empty input.
 */
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Media.Imaging;
using TORLATIX.Core.Models.ValvaRiaDraw;
using ValvaRia.Draw.Core.Commands;
using ValvaRia.Draw.Core.Graphics;
using ValvaRia.Draw.ViewModel;

namespace ValvaRia.Draw.Core
{
    /// <summary>Selection, deletion, presets and page orientation of a drawing canvas.</summary>
    public static class HelperFunctions
    {
        public static void SelectAll(DrawingCanvas drawingCanvas)
        {
            foreach (GraphicsBase g in drawingCanvas.GraphicsList)
                g.IsSelected = true;
        }

        /// <summary>
        /// Only shapes that are selected are written to, so shapes that are already unselected are
        /// left untouched.
        /// </summary>
        public static void UnselectAll(DrawingCanvas drawingCanvas)
        {
            foreach (GraphicsBase g in drawingCanvas.GraphicsList)
            {
                if (g.IsSelected)
                    g.IsSelected = false;
            }
        }

        /// <summary>Removes the selected shapes in one step of the history.</summary>
        public static void DeleteSelection(DrawingCanvas drawingCanvas)
        {
            // With nothing selected no command is made, so the undo history gets no empty step.
            if (drawingCanvas.SelectionCount == 0)
                return;

            // The command is created while the selected shapes are still in the list, and it is
            // added to the history only after they are removed.
            var command = new CommandDelete(drawingCanvas);
            foreach (GraphicsBase g in drawingCanvas.Selection)
                drawingCanvas.GraphicsList.Remove(g);
            drawingCanvas.AddCommandToHistory(command);
        }

        public static void DeleteAll(DrawingCanvas drawingCanvas)
        {
            // An empty canvas returns early, so clearing it adds no history step.
            if (drawingCanvas.Count == 0)
                return;

            var command = new CommandDeleteAll(drawingCanvas);
            drawingCanvas.GraphicsList.Clear();
            drawingCanvas.AddCommandToHistory(command);
        }

        /// <summary>Makes a stored preset the canvas's settings for new shapes (and the selected ones).</summary>
        public static void LoadPresets(DrawingCanvas drawingCanvas, UserPropertiesSettings settings)
        {
            // Null settings leave every canvas setting as it is.
            if (settings == null)
                return;

            drawingCanvas.ObjectColor = settings.ObjectColor;
            drawingCanvas.LineWidth = settings.LineWidth;
            // The preset holds the line style in a form that InternalDashStyles turns into a
            // DashStyle.
            drawingCanvas.LineStyle = InternalDashStyles.ToDashStyle(settings.LineStyle);
            drawingCanvas.FillColor = settings.FillColor;
            drawingCanvas.PropertiesFillStyle = settings.PropertiesFillStyle;
            drawingCanvas.StartArrowStyle = settings.StartArrowStyle;
            drawingCanvas.StartArrowColor = settings.StartArrowColor;
            drawingCanvas.StartArrowWidth = settings.StartArrowWidth;
            drawingCanvas.StartArrowLength = settings.StartArrowLength;
            drawingCanvas.EndArrowStyle = settings.EndArrowStyle;
            drawingCanvas.EndArrowColor = settings.EndArrowColor;
            drawingCanvas.EndArrowWidth = settings.EndArrowWidth;
            drawingCanvas.EndArrowLength = settings.EndArrowLength;
            // The preset is looked up by id in the shared collection; when no id matches,
            // CurrentPreset becomes null.
            drawingCanvas.CurrentPreset = ViewModelData.PropertiesCollection.FirstOrDefault(p => p.Id == settings.Id);
        }

        public static void SetOrientationToPortrait(DrawingCanvas canvas, bool markModified)
        {
            SetOrientation(canvas, PageLayout.Portrait, markModified);
        }

        public static void SetOrientationToLandscape(DrawingCanvas canvas, bool markModified)
        {
            SetOrientation(canvas, PageLayout.Landscape, markModified);
        }

        /// <summary>
        /// Turns the page: width and height of the canvas are swapped where they disagree with
        /// the layout. markModified is set when the user turned it (not when a page is opened).
        /// </summary>
        private static void SetOrientation(DrawingCanvas canvas, PageLayout layout, bool markModified)
        {
            if (canvas == null)
                return;

            bool portrait = layout == PageLayout.Portrait;
            // Swaps only when both sizes are set and the page is not square. For example, 800 x
            // 600 turned to portrait gives (true == true), so the canvas becomes 600 x 800; the
            // same canvas turned to landscape gives (true == false), so nothing changes.
            if (!double.IsNaN(canvas.Width) && !double.IsNaN(canvas.Height) && (canvas.Width > canvas.Height) == portrait && canvas.Width != canvas.Height)
            {
                double width = canvas.Width;
                canvas.Width = canvas.Height;
                canvas.Height = width;
            }

            // The layout is recorded on the current page only when the ribbon data and its page
            // exist.
            if (ViewModelData.RibbonData?.CurrentPage != null)
                ViewModelData.RibbonData.CurrentPage.Layout = layout;

            if (markModified)
            {
                // Only a user's turn updates the project settings and marks the canvas dirty, so
                // opening a page does not count as an edit.
                ViewModelData.SettingsProjectSettings.LayoutType = layout;
                canvas.IsDirty = true;
            }

            // The clip is refreshed after any swap, so it follows the new width and height.
            canvas.RefreshClip();
        }

        /// <summary>A WPF bitmap as a GDI bitmap (through PNG, so transparency stays).</summary>
        public static System.Drawing.Bitmap BitmapSource2Bitmap(BitmapSource source)
        {
            if (source == null)
                return null;

            // The stream is left open, because a GDI+ bitmap made from a stream reads from that
            // stream for its whole lifetime.
            var stream = new MemoryStream();
            var encoder = new PngBitmapEncoder();
            encoder.Frames.Add(BitmapFrame.Create(source));
            encoder.Save(stream);
            // Rewinds the stream after encoding, so the bitmap reads the PNG from its first byte.
            stream.Position = 0;
            return new System.Drawing.Bitmap(stream);
        }
    }

    /// <summary>Font style, weight and stretch as the strings the settings keep ("Italic", "Bold", "Condensed").</summary>
    public static class FontConversions
    {
        public static System.Windows.FontStyle FontStyleFromString(string value)
        {
            // Null or empty input gives Normal; any other string is parsed by the WPF converter.
            return string.IsNullOrEmpty(value) ? System.Windows.FontStyles.Normal : (System.Windows.FontStyle)new System.Windows.FontStyleConverter().ConvertFromInvariantString(value);
        }

        public static System.Windows.FontWeight FontWeightFromString(string value)
        {
            return string.IsNullOrEmpty(value) ? System.Windows.FontWeights.Normal : (System.Windows.FontWeight)new System.Windows.FontWeightConverter().ConvertFromInvariantString(value);
        }

        public static System.Windows.FontStretch FontStretchFromString(string value)
        {
            return string.IsNullOrEmpty(value) ? System.Windows.FontStretches.Normal : (System.Windows.FontStretch)new System.Windows.FontStretchConverter().ConvertFromInvariantString(value);
        }

        public static string FontStyleToString(System.Windows.FontStyle value)
        {
            // Gives the invariant name, the same form the FromString methods accept.
            return new System.Windows.FontStyleConverter().ConvertToInvariantString(value);
        }

        public static string FontWeightToString(System.Windows.FontWeight value)
        {
            return new System.Windows.FontWeightConverter().ConvertToInvariantString(value);
        }

        public static string FontStretchToString(System.Windows.FontStretch value)
        {
            return new System.Windows.FontStretchConverter().ConvertToInvariantString(value);
        }
    }
}
