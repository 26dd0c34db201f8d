/*
 * Pairs an optional decimal with a free-text unit and prints them as "value unit".
 */
namespace TORLATIX.ValvaRia.DataExchange.Exchange.Hansen.Entities
{
    internal class UOMValue
    {
        /// <summary>
        /// 数值
        /// </summary>
        public decimal? Value { get; set; }

        /// <summary>
        /// 数值单位
        /// </summary>
        public string UnitOfMeasure { get; set; }

        public override string ToString()
        {
            // A null Value leaves a leading space, e.g. " FT".
            return $"{Value} {UnitOfMeasure}";
        }
    }
}
