using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.Plugin
{
    /// <summary>
    /// Model passed to ExtractConnectionFromConnector plugin
    /// </summary>
    public class PluginExtractConnectionFromConnectorModel : BasePluginModel
    {
        /// <summary>
        /// Gets or sets the Connector.
        /// </summary>
        /// <value>The Connector.</value>
        public NODE Connector
        {
            // Both nodes are independent settable references and stay null until assigned.
            get; set;
        }

        /// <summary>
        /// Gets or sets the Connection.
        /// </summary>
        /// <value>The Connection.</value>
        public NODE Connection
        {
            // The model never derives this from Connector.
            get; set;
        }
    }
}
