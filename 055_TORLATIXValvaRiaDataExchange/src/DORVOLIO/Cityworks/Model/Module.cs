/*
 * Pairs a numeric module id with an object name.
 */
namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cityworks.Model
{
    public class Module
    {
        public int ModuleID { get; set; }
        public string ObjectName { get; set; } //usually AssetType
    }
}
