/*
 * Gives the V4_4 standard its own conditions type, inheriting every member of ConditionsV4_2
 * unchanged.
 */
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v4_2.Entities;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.V4_4.Entities
{
    public class ConditionsV4_4 : ConditionsV4_2
    {
    }
}
