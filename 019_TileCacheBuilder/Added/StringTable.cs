// Stand-in for the hidden string table (App.Strings.StringTable) of the tile cache builder: the texts it holds
// (map styles, service keys, file names, messages) are not in the sources and stay hidden. One member per accessor
// the code calls, each returning string.Empty; nothing is decoded.
namespace App.Strings
{
    /// <summary>
    /// A static class of parameterless accessors, each returning string.Empty and keeping no state,
    /// so a call gives the same result in any order and from any thread; the number in an
    /// accessor's name is only its name and maps to no index or table in this class.
    /// </summary>
    internal static class StringTable
    {
        internal static string GetString0() => string.Empty;
        internal static string GetString1() => string.Empty;
        internal static string GetString10() => string.Empty;
        internal static string GetString11() => string.Empty;
        internal static string GetString12() => string.Empty;
        internal static string GetString13() => string.Empty;
        internal static string GetString136() => string.Empty;
        internal static string GetString137() => string.Empty;
        internal static string GetString138() => string.Empty;
        internal static string GetString139() => string.Empty;
        internal static string GetString14() => string.Empty;
        internal static string GetString140() => string.Empty;
        internal static string GetString141() => string.Empty;
        internal static string GetString142() => string.Empty;
        internal static string GetString143() => string.Empty;
        internal static string GetString144() => string.Empty;
        internal static string GetString145() => string.Empty;
        internal static string GetString146() => string.Empty;
        internal static string GetString15() => string.Empty;
        internal static string GetString16() => string.Empty;
        internal static string GetString17() => string.Empty;
        internal static string GetString18() => string.Empty;
        internal static string GetString19() => string.Empty;
        internal static string GetString20() => string.Empty;
        internal static string GetString21() => string.Empty;
        internal static string GetString22() => string.Empty;
        internal static string GetString23() => string.Empty;
        internal static string GetString24() => string.Empty;
        internal static string GetString25() => string.Empty;
        internal static string GetString26() => string.Empty;
        internal static string GetString27() => string.Empty;
        internal static string GetString28() => string.Empty;
        internal static string GetString29() => string.Empty;
        internal static string GetString3() => string.Empty;
        internal static string GetString30() => string.Empty;
        internal static string GetString31() => string.Empty;
        internal static string GetString32() => string.Empty;
        internal static string GetString33() => string.Empty;
        internal static string GetString34() => string.Empty;
        internal static string GetString35() => string.Empty;
        internal static string GetString36() => string.Empty;
        internal static string GetString37() => string.Empty;
        internal static string GetString38() => string.Empty;
        internal static string GetString39() => string.Empty;
        internal static string GetString4() => string.Empty;
        internal static string GetString40() => string.Empty;
        internal static string GetString41() => string.Empty;
        internal static string GetString42() => string.Empty;
        internal static string GetString43() => string.Empty;
        internal static string GetString44() => string.Empty;
        internal static string GetString45() => string.Empty;
        internal static string GetString46() => string.Empty;
        internal static string GetString47() => string.Empty;
        internal static string GetString48() => string.Empty;
        internal static string GetString49() => string.Empty;
        internal static string GetString5() => string.Empty;
        internal static string GetString50() => string.Empty;
        internal static string GetString52() => string.Empty;
        internal static string GetString53() => string.Empty;
        internal static string GetString54() => string.Empty;
        internal static string GetString55() => string.Empty;
        internal static string GetString56() => string.Empty;
        internal static string GetString57() => string.Empty;
        internal static string GetString58() => string.Empty;
        internal static string GetString59() => string.Empty;
        internal static string GetString6() => string.Empty;
        internal static string GetString60() => string.Empty;
        internal static string GetString7() => string.Empty;
        internal static string GetString70() => string.Empty;
        internal static string GetString8() => string.Empty;
        internal static string GetString9() => string.Empty;
    }
}
