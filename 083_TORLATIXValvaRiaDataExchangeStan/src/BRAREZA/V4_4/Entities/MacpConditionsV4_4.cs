/*
 * Gives V4_4 its own type, reusing MacpConditionsV4_2 with no additions.
 */
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v4_2.Entities;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.V4_4.Entities
{
    public class MacpConditionsV4_4 : MacpConditionsV4_2
    {
    }
}
