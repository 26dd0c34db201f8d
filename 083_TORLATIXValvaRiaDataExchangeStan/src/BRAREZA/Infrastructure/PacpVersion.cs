/*
 * Lists five PACP versions, with default values 0 through 4 in declaration order.
 */
namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure
{
    internal enum PacpVersion
    {
        PACP4_2,
        PACP4_4,
        PACP6,
        PACP7,
        PACP8
    }
}
