namespace TORLATIX.App.ValvaRia.VX
{
    internal static class StringExtensions
    {
        /// <summary>The text's length, 0 for none (the generated keys' length check).</summary>
        public static int NullSafeLength(this string text) => text?.Length ?? 0;
    }
}
