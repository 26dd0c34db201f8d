/*
 * Contract for settings: a configuration path and environment setup.
 */
using TORLATIX.ValvaRia.DataExchange.Base;

namespace ValvaRia.DataExchange.App.Infrastracture
{
    public interface ISettings
    {
        string ConfigurationPath { get; }

        void InitializeEnvironment();
    }
}
