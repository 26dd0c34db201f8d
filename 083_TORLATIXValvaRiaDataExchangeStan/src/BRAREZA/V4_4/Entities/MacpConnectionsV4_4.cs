/*
 * Gives V4_4 a distinct connections type that inherits MacpConnectionsV4_2 and adds nothing.
 */
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v4_2.Entities;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.V4_4.Entities
{
    public class MacpConnectionsV4_4 : MacpConnectionsV4_2
    {

    }

}
