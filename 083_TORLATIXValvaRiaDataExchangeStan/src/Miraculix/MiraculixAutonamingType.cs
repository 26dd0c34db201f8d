/*
 * Lists the auto-naming modes, with the fixed values 0 to 3.
 */
namespace TORLATIX.ValvaRia.DataExchange.Standards.Miraculix
{
    public enum MiraculixAutonamingType
    {
        None = 0,
        Upsteamm = 1,
        UpstreamDownstream = 2,
        PLRSuffix = 3,
    }

}
