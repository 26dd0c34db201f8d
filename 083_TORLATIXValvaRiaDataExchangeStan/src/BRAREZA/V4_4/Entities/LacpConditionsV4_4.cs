/*
 * Gives V4_4 a distinct conditions type that reuses every member of ConditionsV4_2 without adding
 * any.
 */
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v4_2.Entities;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.V4_4.Entities
{
    public class LacpConditionsV4_4 : ConditionsV4_2
    {
    }
}
