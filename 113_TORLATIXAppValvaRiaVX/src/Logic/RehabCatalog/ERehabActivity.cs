/*
 * Two activity kinds; ADD is zero and so the default.
 */
namespace TORLATIX.App.ValvaRia.VX.LOGIC.RehabCatalog
{
    public enum ERehabActivity
    {
        ADD,
        REMOVE
    }
}
