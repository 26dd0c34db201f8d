/*
 * Parses an ADO.NET-style connection string into separate fields using DbConnectionStringBuilder.
 * Each field is taken from the first alias key present, and keys are compared case-insensitively.
 * The provider constructor only stores the provider and leaves every parsed field at its default.
 */
using System;
using System.Data.Common;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using ValvaRia.API.Shared;

namespace ValvaRia.API.Data
{
    /// <summary>
    /// Represents the connection info for a Valvaria database
    /// </summary>
    public class ValvaRiaDbConnectionInfo
    {
        public ValvaRiaDbConnectionInfo(string connectionString)
        {
            this.SetConnectionString(connectionString);
        }

        /// <summary>
        /// Datasource, DatabaseName and the credentials stay unset here; call SetConnectionString
        /// to fill them.
        /// </summary>
        public ValvaRiaDbConnectionInfo(IValvaRiaDataProvider provider)
        {
            this.SetValvaRiaDataProvider(provider);
        }

        public IValvaRiaDataProvider ValvaRiaDataProvider { get; private set; }

        public string? Datasource { get; set; }
        public string? DatabaseName { get; set; }
        public bool UseIntegratedSecurity { get; set; }
        public string? UserName { get; set; }
        public string? Password { get; set; }
        public bool IsAccessible { get; set; }
        public DataSchemaTypes SchemaType { get; set; }
        public Exception? LastException { get; set; }
        public string GetDbServerName()
        {
            // Datasource is passed to SubstringAPITill only when it contains a backslash.
            // Otherwise it is returned as is, which is null when it was never set.
            return Datasource?.Contains("\\") == true ? Datasource.SubstringAPITill("\\") : Datasource!;
        }

        public string? GetDbServerInstanceName()
        {
            // Returns null when Datasource is null or has no backslash.
            return Datasource?.Contains("\\") == true ? Datasource.SubstringAPIFrom("\\") : null;
        }

        public void SetValvaRiaDataProvider(IValvaRiaDataProvider dataProvider)
        {
            this.ValvaRiaDataProvider = dataProvider;
        }

        public void SetConnectionString(string connectionString)
        {
            var _dtconnb = new DbConnectionStringBuilder() { ConnectionString = connectionString };
            // "Data source" is tried before "Server", so a string containing both takes Data
            // source. Because key matching ignores case, "Data Source=srv\inst" is matched.
            if (_dtconnb.TryGetValue("Data source", out var datasource) || _dtconnb.TryGetValue("Server", out datasource))
            {
                this.Datasource = Convert.ToString(datasource);
            }
            if (_dtconnb.TryGetValue("Initial Catalog", out var initCatalog))
            {
                this.DatabaseName = Convert.ToString(initCatalog);
            }
            // Fields whose keys are absent keep their previous values, so calling this method
            // again on an existing instance can leave old values in place.
            if (_dtconnb.TryGetValue("Integrated Security", out var intSecure) || _dtconnb.TryGetValue("Trusted_Connection", out intSecure))
            {
                // Every value except NO and FALSE counts as true, in any case: "SSPI" and "yes"
                // give true, "false" gives false.
                this.UseIntegratedSecurity = Convert.ToString(intSecure)?.ToUpper() != "NO" && Convert.ToString(intSecure)?.ToUpper() != "FALSE";
            }
            // "User ID" wins over "UID", and "UID" wins over "Username", when more than one is
            // present.
            if (_dtconnb.TryGetValue("User ID", out var uid) || _dtconnb.TryGetValue("UID", out uid) || _dtconnb.TryGetValue("Username", out uid))
            {
                this.UserName = Convert.ToString(uid);
            }
            if (_dtconnb.TryGetValue("Password", out var pwd) || _dtconnb.TryGetValue("PWD", out pwd))
            {
                this.Password = Convert.ToString(pwd);
            }
        }
    }
}
