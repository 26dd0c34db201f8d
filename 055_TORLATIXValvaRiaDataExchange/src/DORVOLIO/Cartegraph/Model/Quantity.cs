/*
 * Pairs an optional numeric amount with its unit, as nested in Cartegraph records.
 */
namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cartegraph.Model
{
    public class Quantity
    {
        public double? Amount { get; set; }
        public string Unit { get; set; }
    }
}
