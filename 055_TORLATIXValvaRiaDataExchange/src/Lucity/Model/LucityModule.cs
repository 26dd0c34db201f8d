/*
 * Pairs a numeric module ID with an object name string.
 */
namespace TORLATIX.ValvaRia.DataExchange.Lucity.Model
{
    public class LucityModule
    {
        public int ModuleID { get; set; }
        public string ObjectName { get; set; }
    }
}
