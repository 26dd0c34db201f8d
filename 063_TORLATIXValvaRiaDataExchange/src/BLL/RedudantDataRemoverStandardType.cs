/*
 * Lists the standards for redundant data removal; Unknown is 0, the default value.
 */
namespace TORLATIX.ValvaRia.DataExchange.BLL
{
    public enum RedudantDataRemoverStandardType
    {
        Unknown,
        MiraculixMiniCam
    }
}
