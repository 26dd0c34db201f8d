/*
 * Finds and loads the merger's language file when it exists, chooses the language from the current
 * culture, and then fills the shared text fields by calling all four Translations methods.
 */
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using TORLATIX.Core;

namespace Valvaria.Merger.App.Shared
{
    class TranslationsSettings
    {
        public static void Initialize()
        {
            // When the file is missing, the library is not initialized, and the language selection
            // and Apply calls below still run.
            var pathToLangDll = Path.Combine(GetAppRootFolder(), @"MergerTranslation.lng");

            if (File.Exists(pathToLangDll))
            {
                Translation.Initialize(pathToLangDll, "");
            }

            // Must come before the Apply calls, because they read every text once, in whatever
            // language is active at that moment.
            SetApplicationLanguage();

            Translations.ApplyValvaRiaMergerTranslations();
            Translations.ApplyVxProjectBaseTranslations();
            Translations.ApplyVxSqLiteTranslations();
            Translations.ApplyLoggerTranslations();
        }

        private static string GetAppRootFolder()
        {
            var newLocation = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86), @"TORLATIX", "ValvaRiaMerger");

            if (Directory.Exists(newLocation))
                return newLocation;

            // Used only when the install folder under Program Files (x86) does not exist.
            return AppContext.BaseDirectory;
        }

        private static void SetApplicationLanguage()
        {
            // Only the exact culture name tr-TR selects TUR_TR and switches the thread culture to
            // invariant; every other culture follows the Windows settings.
            if (CultureInfo.CurrentCulture.Name == "tr-TR")
            {
                Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
                Translation.ChangeLanguage("TUR_TR");
            }
            else
            {
                Translation.ChangeToWindowsSettings();
            }
        }
    }
}
