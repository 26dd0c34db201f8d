/*
 * Keeps one shared ISqliteProvider for the process. GetProvider creates a SqliteProvider on first
 * use and, on every call, re-points it at the given file, closing any connection it held;
 * SetProvider replaces the shared instance.
 */
namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure.Providers.Sqlite
{
    public static class SqliteProviderFactory
    {
        private static ISqliteProvider _provider;

        public static ISqliteProvider GetProvider(string importFileName)
        {
            if (_provider == null)
            {
                _provider = new SqliteProvider();
            }

            _provider.InitProvider(importFileName);

            return _provider;
        }

        public static void SetProvider(ISqliteProvider provider)
        {
            _provider = provider;
        }
    }
}
