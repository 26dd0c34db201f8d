/*
 * Decides when the type loads whether the process can reach WinForms or WPF, and exposes the
 * opposite as CrossPlatform. It also lets a caller's language settings be forced to English for
 * the rest of the process. The English switch is sticky: once Shift+Ctrl triggers it, every later
 * call overwrites the arguments again.
 */
using System;
using System.Windows.Forms;

namespace TORLATIX.Core.LOGIC
{
    public class TranslationsHelper
    {
        #region consts

        private const string CLASS_NAME_LOG = "TORLATIX.Core.Translation";

        #endregion

        #region static data

        private static bool _temporaryEnglishLanguage = false;

        #endregion

        #region properties

        public static bool CrossPlatform { get; set; }

        #endregion

        #region construction

        static TranslationsHelper()
        {
            // Both probes resolve types by partially qualified assembly name and yield false
            // instead of throwing. CrossPlatform is therefore true only when neither assembly can
            // be loaded.
            CrossPlatform = !IsWinForms() && !IsWpf();
        }

        #endregion

        #region public methods

        public static void SetTemporaryEnglishLanguage(ref string language, ref string key, ref Guid userID)
        {
            // Control.ModifierKeys must equal exactly Shift plus Ctrl, so also holding Alt does
            // not trigger the switch.
            if (_temporaryEnglishLanguage || (Control.ModifierKeys == (Keys.Shift | Keys.Control)))
            {
                language = "ENG_USA";
                key = "ALL";
                userID = Guid.Empty;
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.mtERROR, clsCore.enmClassTypes.ctAPP, CLASS_NAME_LOG, "ChangeLanguage", $"VX UI language temporary changed to english");
                _temporaryEnglishLanguage = true;
            }
        }

        #endregion

        #region private methods

        private static bool IsWinForms()
        {
            try
            {
                Type type = Type.GetType("System.Windows.Forms.Control, System.Windows.Forms", throwOnError: false);
                return type != null;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private static bool IsWpf()
        {
            try
            {
                Type type = Type.GetType("System.Windows.Controls.Control, PresentationFramework", throwOnError: false);
                return type != null;
            }
            catch (Exception)
            {
                return false;
            }
        }
        #endregion
    }
}
