namespace TORLATIX.Core
{
    /// <summary>The notice sounds of the dialogs (the system's information and error sounds).</summary>
    public static class Sound
    {
        /// <summary>Plays the notice that something succeeded (when play is true).</summary>
        public static void PlayNotify(bool play)
        {
            if (play)
                System.Media.SystemSounds.Asterisk.Play();
        }

        /// <summary>Plays the notice that something failed (when play is true).</summary>
        public static void PlayError(bool play)
        {
            if (play)
                System.Media.SystemSounds.Hand.Play();
        }
    }
}
