/*
 * Opens a font dialog seeded with the canvas's current text font. When the user confirms, it
 * applies the chosen size, family, style, weight and stretch to the canvas. It also stores them in
 * the application settings, with style, weight and stretch converted to strings through
 * FontConversions.
 */
using System.Windows;
using System.Windows.Media;
using ValvaRia.Draw.Controls;
using ValvaRia.Draw.Core;
using ValvaRia.Draw.ViewModel;

namespace ValvaRia.Draw.ViewModel
{
    static class PropertiesFontData
    {
        public static void ChangeFont(DrawingCanvas drawingCanvas)
        {
            var fontDialog = new FontDialog();
            fontDialog.Background = SystemColors.ControlBrush;
            fontDialog.Title = "Select Font";
            fontDialog.FaceSize = drawingCanvas.TextFontSize;
            fontDialog.Typeface = new Typeface(new FontFamily(drawingCanvas.TextFontFamilyName), drawingCanvas.TextFontStyle, drawingCanvas.TextFontWeight, drawingCanvas.TextFontStretch);

            // A false or null dialog result leaves both the canvas and the settings unchanged.
            if (!fontDialog.ShowDialog().GetValueOrDefault())
                return;

            drawingCanvas.TextFontSize = fontDialog.FaceSize;
            drawingCanvas.TextFontFamilyName = fontDialog.Typeface.FontFamily.ToString();
            drawingCanvas.TextFontStyle = fontDialog.Typeface.Style;
            drawingCanvas.TextFontWeight = fontDialog.Typeface.Weight;
            drawingCanvas.TextFontStretch = fontDialog.Typeface.Stretch;

            // The same values also go into the shared settings object, not just onto this canvas.
            ViewModelData.Settings.TextFontSize = fontDialog.FaceSize;
            ViewModelData.Settings.TextFontFamilyName = fontDialog.Typeface.FontFamily.ToString();
            ViewModelData.Settings.TextFontStyle = FontConversions.FontStyleToString(fontDialog.Typeface.Style);
            ViewModelData.Settings.TextFontWeight = FontConversions.FontWeightToString(fontDialog.Typeface.Weight);
            ViewModelData.Settings.TextFontStretch = FontConversions.FontStretchToString(fontDialog.Typeface.Stretch);
        }
    }
}
