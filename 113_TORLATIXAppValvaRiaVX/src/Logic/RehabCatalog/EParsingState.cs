/*
 * Parse states for if, then and else blocks, each passing through searching, opening and reading
 * stages before Complete.
 */
namespace TORLATIX.App.ValvaRia.VX.LOGIC.RehabCatalog
{
    enum EParsingState
    {
        SearchingIfKeyword,
        OpeningIfBlock,
        ReadingIf,
        SearchingThenKeyword,
        OpeningThenBlock,
        ReadingThen,
        SearchingElseKeyword,
        OpeningElseBlock,
        ReadingElse,
        Complete
    }
}
