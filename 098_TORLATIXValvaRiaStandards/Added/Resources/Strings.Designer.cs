namespace TORLATIX.ValvaRia.Standards.Resources
{
    /// <summary>The texts of the observation entry control's buttons and lists (Strings.resx).</summary>
    internal static class Strings
    {
        private static readonly System.Resources.ResourceManager ResourceManager =
            new System.Resources.ResourceManager("TORLATIX.ValvaRia.Standards.Added.Resources.Strings", typeof(Strings).Assembly);

        internal static string ButtonOK => ResourceManager.GetString(nameof(ButtonOK));
        internal static string ButtonNOK => ResourceManager.GetString(nameof(ButtonNOK));
        internal static string ButtonSTOP => ResourceManager.GetString(nameof(ButtonSTOP));
        internal static string ButtonCommaOK => ResourceManager.GetString(nameof(ButtonCommaOK));
        internal static string ButtonF1 => ResourceManager.GetString(nameof(ButtonF1));
        internal static string ButtonF2 => ResourceManager.GetString(nameof(ButtonF2));
        internal static string ButtonF3 => ResourceManager.GetString(nameof(ButtonF3));
        internal static string ButtonF4 => ResourceManager.GetString(nameof(ButtonF4));
        internal static string ButtonF5 => ResourceManager.GetString(nameof(ButtonF5));
        internal static string ButtonF6 => ResourceManager.GetString(nameof(ButtonF6));
        internal static string ButtonF7 => ResourceManager.GetString(nameof(ButtonF7));
        internal static string ButtonF8 => ResourceManager.GetString(nameof(ButtonF8));
        internal static string ButtonF9 => ResourceManager.GetString(nameof(ButtonF9));
        internal static string ButtonF10 => ResourceManager.GetString(nameof(ButtonF10));
        internal static string ButtonF11 => ResourceManager.GetString(nameof(ButtonF11));
        internal static string ButtonF12 => ResourceManager.GetString(nameof(ButtonF12));
        internal static string CaptionListB => ResourceManager.GetString(nameof(CaptionListB));
    }
}
