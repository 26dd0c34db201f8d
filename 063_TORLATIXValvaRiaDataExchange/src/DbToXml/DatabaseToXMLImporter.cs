/*
 * Base for importers: it reads the CityWorksConnection setting once at construction and decrypts
 * it into the connection string used by derived classes.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.Database;

namespace TORLATIX.ValvaRia.DataExchange.DbToXml
{
    public abstract class DatabaseToXMLImporter
    {
        private string m_connectionString;
        public string ConnectionString
        {
            get
            {
                return this.m_connectionString;
            }
        }

        private CryptoCoder m_cryptoLib = new CryptoCoder();

        public DatabaseToXMLImporter()
        {
            // A missing setting yields string.Empty, which is still passed to the decrypter.
            string cityWorksConnection = TORLATIXCommon.Application.Configuration.GetFirstSettingString("CityWorksConnection", string.Empty);
            string connectionString = m_cryptoLib.DecryptString(cityWorksConnection);

            this.m_connectionString = connectionString;
        }
    }
}
