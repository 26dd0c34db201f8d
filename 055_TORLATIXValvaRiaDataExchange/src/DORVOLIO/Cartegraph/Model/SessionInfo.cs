/*
 * Holds the expiry, cookie and maintenance notice fields of a Cartegraph session response. Being
 * internal, it is visible only within this assembly.
 */
namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cartegraph.Model
{
    internal class SessionInfo
    {
        public int Expires { get; set; }
        public string Cookie { get; set; }
        public int CurrentAuthTokenExpiration { get; set; }
        public int MaintenanceLevel { get; set; }
        public string MaintenanceMessage { get; set; }
        public string MaintenanceUser { get; set; }
        public string MaintenanceUserFullName { get; set; }
        public bool RestrictUsersDuringMaintenance { get; set; }
    }
}
