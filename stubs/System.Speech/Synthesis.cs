// Stand-in for System.Speech.Synthesis (the Windows speech service is not on this machine, and
// Mono has no System.Speech): a synthesizer that finds no installed voice and has no audio
// device, so selecting a voice fails as it does for a voice that is not installed, and speaking
// produces no sound. Only the members ValvaRia VX calls.
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace System.Speech.Synthesis
{
    /// <summary>The description of a voice.</summary>
    public class VoiceInfo
    {
        public string Name { get; }

        internal VoiceInfo(string name)
        {
            Name = name;
        }
    }

    /// <summary>A voice installed on the machine.</summary>
    public class InstalledVoice
    {
        public VoiceInfo VoiceInfo { get; }

        internal InstalledVoice(VoiceInfo voiceInfo)
        {
            VoiceInfo = voiceInfo;
        }
    }

    /// <summary>Speaks text in the selected voice (here: none is installed, nothing is heard).</summary>
    public sealed class SpeechSynthesizer : IDisposable
    {
        private readonly List<InstalledVoice> _voices = new List<InstalledVoice>();

        /// <summary>The speaking rate, -10 to 10.</summary>
        public int Rate { get; set; }

        public ReadOnlyCollection<InstalledVoice> GetInstalledVoices()
        {
            return _voices.AsReadOnly();
        }

        /// <summary>Selects an installed voice by name; throws when no voice of that name is installed.</summary>
        public void SelectVoice(string name)
        {
            if (!_voices.Exists(v => v.VoiceInfo.Name == name))
                throw new ArgumentException("Cannot set voice. No matching voice is installed or the voice was disabled.", nameof(name));
        }

        public void SetOutputToDefaultAudioDevice()
        {
        }

        public void Speak(string textToSpeak)
        {
        }

        public void SpeakAsync(string textToSpeak)
        {
        }

        public void Dispose()
        {
        }
    }
}
