/*
 * Ok is 3, so a default value reads as TooManyClosingBrackets.
 */
namespace TORLATIX.App.ValvaRia.VX.LOGIC.RehabCatalog
{
    enum EBracketResult
    {
        TooManyClosingBrackets,
        TooManyOpeningBrackets,
        InconsistentBrackets,
        Ok
    }
}
