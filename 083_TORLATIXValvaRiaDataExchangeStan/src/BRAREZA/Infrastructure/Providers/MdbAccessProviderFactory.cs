/*
 * Hands out one shared provider and re-initializes it for each file requested, so every caller
 * works on the same instance and connection. SetProvider replaces the instance that later calls
 * return.
 */
namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure.Providers
{
    public static class MdbAccessProviderFactory
    {
        private static IMdbAccessProvider _provider;
        /// <summary>
        /// This Jet 4.0 OLE DB prefix ends in "Data Source=" so that the file path can be appended;
        /// it is a public field that can be changed.
        /// </summary>
        public static string DefaultAccessConnection = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=";

        public static IMdbAccessProvider GetProvider(string defaultAccessConnection, string importFileName)
        {
            if (_provider == null)
            {
                _provider = new MdbAccessProvider();
            }

            _provider.InitProvider(defaultAccessConnection, importFileName);
            return _provider;
        }

        public static void SetProvider(IMdbAccessProvider provider)
        {
            _provider = provider;
        }
    }
}
