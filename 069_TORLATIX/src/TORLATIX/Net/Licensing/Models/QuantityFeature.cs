/*
 * Data holder for a licensed feature: id, name, alternative names, current quantity and maximum
 * quantity.
 */
namespace TORLATIX.Net.Licensing.Models
{
    public class QuantityFeature
    {
        public string[] Aliases { get; set; }
        public int Id { get; set; }
        public int MaxQuantity { get; set; }
        public string Name { get; set; }
        public int Quantity { get; set; }
    }
}
