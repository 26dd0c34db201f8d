namespace TORLATIX.ValvaRia.DataExchange.Standards.WRc.v3
{
    /// <summary>
    /// Segedmetodusok WRc3 exporthoz
    /// </summary>
    public static class WRc3ValueHelper
    {
        /// <summary>
        /// Jobbról szóközökkel kitölti a szöveget a megadott hosszúságúra.
        /// </summary>
        /// <param name="text">A feldolgozandó szöveg.</param>
        /// <param name="stringLenght">Hossz, amennyire ki kell tölteni a szöveget.</param>
        /// <returns></returns>
        public static string FillSpaces(this string text, int stringLenght)
        {
            // Text is padded on the right or cut to exactly stringLenght characters: ("AB", 4)
            // gives "AB  " and ("ABCDE", 4) gives "ABCD". A null text acts as empty. A negative
            // length throws.
            string spaces = new string(' ', stringLenght);
            return (text + spaces).Substring(0, stringLenght);
        }
    }
}
