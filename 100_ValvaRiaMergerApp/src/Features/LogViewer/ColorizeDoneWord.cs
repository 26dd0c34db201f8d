/*
 * An AvalonEdit colorizer that turns a log line green from the last occurrence of the translated
 * done text followed by " (" through the end of the line. Lines without that text are left
 * unchanged.
 */
using System.Windows;
using System.Windows.Media;
using ICSharpCode.AvalonEdit.Rendering;
using Valvaria.Merger.Shared;

namespace Valvaria.Merger.App.Features.LogViewer;

public class ColorizeDoneWord : DocumentColorizingTransformer
{
    protected override void ColorizeLine(ICSharpCode.AvalonEdit.Document.DocumentLine line)
    {
        var lineStartOffset = line.Offset;
        var text = CurrentContext.Document.GetText(line);
        // LastIndexOf is used, so when the marker appears twice only the final occurrence and
        // everything after it is colored.
        var index = text.LastIndexOf(ValvaRiaMergerTranslations.DoneText + " (");

        if (index == -1)
            return;

        base.ChangeLinePart(lineStartOffset + index, lineStartOffset + line.Length, element =>
        {
            var previousTypeface = element.TextRunProperties.Typeface;

            element.TextRunProperties.SetForegroundBrush(Brushes.Green);

            // The typeface is rebuilt from its own values, so only the foreground brush actually
            // changes.
            element.TextRunProperties.SetTypeface(new Typeface(previousTypeface.FontFamily, previousTypeface.Style,
                previousTypeface.Weight, previousTypeface.Stretch));
        });
    }
}
