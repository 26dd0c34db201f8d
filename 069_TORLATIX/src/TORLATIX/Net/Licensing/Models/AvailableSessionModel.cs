/*
 * Plain data holder for a license id, a number and a product name, with no logic.
 */
namespace TORLATIX.Net.Licensing.Models
{
    using Newtonsoft.Json;

    public class AvailableSessionModel
    {
        public string LicenseId { get; set; }
        public string Number { get; set; }
        public string ProductName { get; set; }
    }
}
