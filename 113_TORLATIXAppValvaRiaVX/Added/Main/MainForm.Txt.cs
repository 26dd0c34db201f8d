using TORLATIX.Core;

namespace TORLATIX.App.ValvaRia.VX
{
    public partial class MainForm
    {
        /// <summary>The main window's translated text for the key (the given text where no translation is found).</summary>
        private static string Txt(string key, string text)
        {
            return Translation.Txt(CLASS_NAME, key, text);
        }

        /// <summary>The main window's translated message for the key (the given text where no translation is found).</summary>
        private static string Msg(string key, string text)
        {
            return Translation.Msg(CLASS_NAME, key, text);
        }
    }
}
