/*
 * Query part kinds; IF is zero and so the default.
 */
namespace TORLATIX.App.ValvaRia.VX.LOGIC.RehabCatalog
{
    public enum QueryComponentType
    {
        IF,
        THEN,
        ELSE
    }
}
