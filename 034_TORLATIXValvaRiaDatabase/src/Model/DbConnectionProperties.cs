/*
 * Holds connection settings for four databases (sys, user, meta and cat) as flat string and enum
 * properties, and converts them to and from ConnectionInfo objects. Passwords are kept in
 * encrypted form: the Set methods run CryptoCoder.EncryptString before storing, and the Get
 * methods run DecryptString on the stored text. A Set followed by the matching Get therefore
 * round-trips the password through CryptoCoder. The class is marked serializable, so serialized
 * data carries the encrypted password text beside the other plain fields. The sys and cat blocks
 * are read back here only through their Get methods.
 */
using TORLATIX.Data;
using TORLATIX.Core;
using System;
using System.Data.SqlClient;

namespace TORLATIX.ValvaRia.Database.Model
{
    [Serializable]
    public class DbConnectionProperties
    {
        /// <summary>
        /// Every string starts as empty rather than null, so a fresh instance passes no null
        /// server, database, user name or options string into a ConnectionInfo. Each authentication
        /// starts as InputNeeded and each database type at the enum's default value. The cat block
        /// has no options property, so it gets no options initialisation.
        /// </summary>
        public DbConnectionProperties()
        {
            WcsysKey = String.Empty;
            WcsysDatabase = String.Empty;
            WcsysPath = String.Empty;
            WcsysServer = String.Empty;
            WcsysUsername = String.Empty;
            WcsysPassword = String.Empty;
            WcsysDbType = default(DatabaseType);
            WcsysAutentication = AuthenticationType.InputNeeded;
            WcsysOptions = String.Empty;

            WcuserKey = String.Empty;
            WcuserDatabase = String.Empty;
            WcuserPath = String.Empty;
            WcuserServer = String.Empty;
            WcuserUsername = String.Empty;
            WcuserPassword = String.Empty;
            WcuserDbType = default(DatabaseType);
            WcuserAutentication = AuthenticationType.InputNeeded;
            WcuserOptions = String.Empty;

            //projectMetaData
            WcmetaKey = String.Empty;
            WcmetaDatabase = String.Empty;
            WcmetaPath = String.Empty;
            WcmetaServer = String.Empty;
            WcmetaUsername = String.Empty;
            WcmetaPassword = String.Empty;
            WcmetaDbType = default(DatabaseType);
            WcmetaAutentication = AuthenticationType.InputNeeded;
            WcmetaOptions = String.Empty;

            WccatKey = String.Empty;
            WccatDatabase = String.Empty;
            WccatPath = String.Empty;
            WccatServer = String.Empty;
            WccatUsername = String.Empty;
            WccatPassword = String.Empty;
            WccatDbType = default(DatabaseType);
            WccatAutentication = AuthenticationType.InputNeeded;
        }

        /// <summary>
        /// WcsysPassword must hold the encrypted text that GetSysConnectorInfo decrypts, not the
        /// plain password; the same holds for the other three password properties.
        /// </summary>
        public string WcsysKey { get; set; }
        public string WcsysDatabase { get; set; }
        public string WcsysPath { get; set; }
        public string WcsysServer { get; set; }
        public string WcsysUsername { get; set; }
        public string WcsysPassword { get; set; }
        public string WcsysOptions { get; set; }
        public DatabaseType WcsysDbType { get; set; }
        public AuthenticationType WcsysAutentication { get; set; }

        public string WcuserKey { get; set; }
        public string WcuserDatabase { get; set; }
        public string WcuserPath { get; set; }
        public string WcuserServer { get; set; }
        public string WcuserUsername { get; set; }
        public string WcuserPassword { get; set; }
        public string WcuserOptions { get; set; }
        public DatabaseType WcuserDbType { get; set; }
        public AuthenticationType WcuserAutentication { get; set; }

        //metadata
        public string WcmetaKey { get; set; }
        public string WcmetaDatabase { get; set; }
        public string WcmetaPath { get; set; }
        public string WcmetaServer { get; set; }
        public string WcmetaUsername { get; set; }
        public string WcmetaPassword { get; set; }
        public string WcmetaOptions { get; set; }
        public DatabaseType WcmetaDbType { get; set; }
        public AuthenticationType WcmetaAutentication { get; set; }

        public string WccatKey { get; set; }
        public string WccatDatabase { get; set; }
        public string WccatPath { get; set; }
        public string WccatServer { get; set; }
        public string WccatUsername { get; set; }
        public string WccatPassword { get; set; }
        public DatabaseType WccatDbType { get; set; }
        public AuthenticationType WccatAutentication { get; set; }

        /// <summary>
        /// Builds a new ConnectionInfo from the user block on each call and decrypts the stored
        /// password into it. Edits to the returned object do not flow back into this instance
        /// unless it is passed to SetUserConnectorInfo.
        /// </summary>
        public ConnectionInfo GetUserConnectorInfo()
        {
            var ccoder = new CryptoCoder();

            return new ConnectionInfo
            {
                DatabaseType = WcuserDbType,
                DataSource = WcuserServer,
                DatabaseName = WcuserDatabase,
                Authentication = WcuserAutentication,
                UserName = WcuserUsername,
                Options = WcuserOptions,
                Password = ccoder.DecryptString(WcuserPassword)
            };
        }

        /// <summary>
        /// Copies each member of connInfo into the user block and encrypts the password before
        /// storing it, so WcuserPassword holds ciphertext afterwards. connInfo is read without a
        /// null check, so it must not be null.
        /// </summary>
        public void SetUserConnectorInfo(ConnectionInfo connInfo)
        {
            var ccoder = new CryptoCoder();

            WcuserDbType = connInfo.DatabaseType;
            WcuserServer = connInfo.DataSource;
            WcuserDatabase = connInfo.DatabaseName;
            WcuserAutentication = connInfo.Authentication;
            WcuserUsername = connInfo.UserName;
            WcuserOptions = connInfo.Options;
            WcuserPassword = ccoder.EncryptString(connInfo.Password);
        }

        /// <summary>
        /// Same steps as SetUserConnectorInfo but for the meta block; GetMetaConnectorInfo reads
        /// these values back with the password decrypted.
        /// </summary>
        public void SetMetaConnectorInfo(ConnectionInfo connInfo)
        {
            var ccoder = new CryptoCoder();

            WcmetaDbType = connInfo.DatabaseType;
            WcmetaServer = connInfo.DataSource;
            WcmetaDatabase = connInfo.DatabaseName;
            WcmetaAutentication = connInfo.Authentication;
            WcmetaUsername = connInfo.UserName;
            WcmetaOptions = connInfo.Options;
            WcmetaPassword = ccoder.EncryptString(connInfo.Password);
        }

        public ConnectionInfo GetMetaConnectorInfo()
        {
            var ccoder = new CryptoCoder();

            return new ConnectionInfo
            {
                DatabaseType = WcmetaDbType,
                DataSource = WcmetaServer,
                DatabaseName = WcmetaDatabase,
                Authentication = WcmetaAutentication,
                UserName = WcmetaUsername,
                Options = WcmetaOptions,
                Password = ccoder.DecryptString(WcmetaPassword)
            };
        }

        /// <summary>
        /// Builds the sys connection from the Wcsys properties; the stored password is decrypted
        /// here, so it must have been stored in encrypted form.
        /// </summary>
        public ConnectionInfo GetSysConnectorInfo()
        {
            var ccoder = new CryptoCoder();

            return new ConnectionInfo
            {
                DatabaseType = WcsysDbType,
                DataSource = WcsysServer,
                DatabaseName = WcsysDatabase,
                Authentication = WcsysAutentication,
                UserName = WcsysUsername,
                Options = WcsysOptions,
                Password = ccoder.DecryptString(WcsysPassword)
            };
        }

        /// <summary>
        /// Unlike the other Get methods, this one sets no Options, because the cat block stores
        /// none, so Options keeps whatever value a new ConnectionInfo starts with.
        /// </summary>
        public ConnectionInfo GetCatConnectorInfo()
        {
            var ccoder = new CryptoCoder();

            return new ConnectionInfo
            {
                DatabaseType = WccatDbType,
                DataSource = WccatServer,
                DatabaseName = WccatDatabase,
                Authentication = WccatAutentication,
                UserName = WccatUsername,
                Password = ccoder.DecryptString(WccatPassword)
            };
        }
    }
}
