/*
 * Holds two shared, read-only code lists: ST and SE in one, SZR and SZL in the other.
 */
namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBau0196
{
    internal class IsyBau0196Consts
    {
        public static readonly string[] CodesWithTwoCharactersAndTwoDigits = { "ST", "SE" };
        public static readonly string[] CodesWithOneCharacterAndOneDigit = { "SZR", "SZL" };
    }
}
