/*
 * Adds one nullable Step flag, tagged "Step", to the V4_4 conditions entity for V6.
 */
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.V4_4.Entities;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.V6.Entities;

public class MacpConditionsV6 : MacpConditionsV4_4

{
    [PacpName("Step")]
    public bool? Step { get; set; }

}
