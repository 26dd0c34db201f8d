using System.Speech.Synthesis;
using TORLATIX.ValvaRia.Database;

namespace TORLATIX.App.ValvaRia.VX
{
    public static partial class Super
    {
        private static SpeechSynthesizer s_Speech;

        /// <summary>
        /// Speaks the text (an observation just entered, where the Speech_Activate setting is on)
        /// in the voice the settings dialog stored as Speech_UseVoice, the system's voice where none is.
        /// </summary>
        public static void SpeechSpeak(string text)
        {
            if (string.IsNullOrWhiteSpace(text))
                return;
            if (s_Speech == null)
                s_Speech = new SpeechSynthesizer();
            var voice = TORLATIXCommon.Application.Configuration.GetFirstSettingString("Speech_UseVoice", "");
            if (!string.IsNullOrEmpty(voice))
                s_Speech.SelectVoice(voice);
            s_Speech.SpeakAsync(text);
        }
    }
}
