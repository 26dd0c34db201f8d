/*
 * Identifies a filter table by name and database, without columns or translation.
 */
namespace TORLATIX.Core.VX.LOGIC.VXFilter
{
    public class VXFilterTableBasic
    {
        public string Name { get; set; }
        public VXFilterDatabaseType Database { get; set; }
    }
}
