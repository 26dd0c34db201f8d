/*
 * Condition joiners; OR is zero and so the default.
 */
namespace TORLATIX.App.ValvaRia.VX.LOGIC.RehabCatalog
{
    public enum EQueryCondition
    {
        OR,
        AND
    }
}
