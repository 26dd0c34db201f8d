/*
 * Holds two NODE entities together, one as connector and one as connection, both freely settable.
 */
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.LOGIC.AutoCreateLateral
{
    public class AutoCreateConnectionsExtractConnectionFromConnectorModel
    {
        public NODE Connector { get; set; }
        public NODE Connection { get; set; }
    }
}
