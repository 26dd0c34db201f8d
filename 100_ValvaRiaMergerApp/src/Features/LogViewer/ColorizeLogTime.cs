/*
 * An AvalonEdit colorizer that draws the first 18 characters of every log line in dark blue,
 * leaving the font weight and face as they are.
 */
using System.Windows;
using System.Windows.Media;
using ICSharpCode.AvalonEdit.Rendering;

namespace Valvaria.Merger.App.Features.LogViewer;

internal class ColorizeLogTime : DocumentColorizingTransformer
{
    /// <inheritdoc />
    protected override void ColorizeLine(ICSharpCode.AvalonEdit.Document.DocumentLine line)
    {
        var lineStartOffset = line.Offset;
        // Lines shorter than 18 characters are skipped entirely, so the colored range never runs
        // past the end of the line.
        if (line.Length < 18)
            return;

        base.ChangeLinePart(lineStartOffset, lineStartOffset + 18, element =>
        {
            var previousTypeface = element.TextRunProperties.Typeface;

            element.TextRunProperties.SetForegroundBrush(Brushes.DarkBlue);

            element.TextRunProperties.SetTypeface(new Typeface(previousTypeface.FontFamily, previousTypeface.Style,
                previousTypeface.Weight, previousTypeface.Stretch));
        });
    }
}
