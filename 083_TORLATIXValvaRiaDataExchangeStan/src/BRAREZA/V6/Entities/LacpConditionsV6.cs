/*
 * Derives from ConditionsV4_4 without adding members, giving a separate V6 condition type.
 */
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.V4_4.Entities;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.V6.Entities
{
    public class LacpConditionsV6 : ConditionsV4_4
    {
    }
}
