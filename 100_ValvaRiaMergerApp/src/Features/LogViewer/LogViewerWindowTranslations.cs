/*
 * Holds the log viewer window title, fetched once through the translation call with the class
 * name, the key and "Logs" when the class is initialized.
 */
namespace Valvaria.Merger.App.Features.LogViewer
{
    public static class LogViewerWindowTranslations
    {
        private const string CLASS_NAME = "Valvaria.Merger.App.Features.LogViewer.LogViewerWindowTranslations";
        public static readonly string LogViewerTittle =
            TORLATIX.Core.Translation.Txt(CLASS_NAME, "LogViewerTittle", "Logs");
    }
}
