/*
 * Converts connection settings between a comma-separated string and a ConnectionInfo plus a schema
 * type. The string's parts are, in order: schema, database type, data source, an optional port,
 * database name, user, password, integrated security, encrypted flag and options. ConnectionString
 * writes the data source as stored, so a "server,port" value becomes two parts. StringConnection
 * finds that extra part through CheckIfPortNumberExists and joins it back onto the data source.
 */
using System;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Data;
using TORLATIX.Core;

namespace TORLATIX.ValvaRia.Database
{
    public class ValvaRiaDatabaseLib
    {
        /// <summary>
        /// Returns null with schema None for a null or empty string. Otherwise each part is read
        /// only if present, so a short string leaves the later fields at their defaults; the index
        /// i moves one place further when a port part is found.
        /// </summary>
        public static ConnectionInfo StringConnection(string connection, out WCSchemaType schema)
        {
            ConnectionInfo info = null;
            schema = WCSchemaType.None;
            if (!String.IsNullOrEmpty(connection))
            {
                // create connection information
                info = new ConnectionInfo();
                // split connection string into array
                string[] s = connection.Split(',');
                // current index
                int i = 0;
                // first part 
                if (s.Length > i)
                {
                    schema = ValvaRiaData.GetTypeBySchemaTypeDisplay(s[i++]);
                }
                // second part
                if (s.Length > i)
                {
                    info.DatabaseType = TORLATIX.Data.Data.GetTypeByDbTypeDisplay(s[i++]);
                }
                // third part
                if (s.Length > i)
                {
                    info.DataSource = s[i++];
                }
                // The check runs after the data source is read, so i is 3 here and s[i++] takes
                // the same part the check tested.
                if (CheckIfPortNumberExists(s))
                {
                    info.DataSource += "," + s[i++];
                }
                // fourth part
                if (s.Length > i)
                {
                    info.DatabaseName = s[i++];
                }
                // fifth part
                if (s.Length > i)
                {
                    info.UserName = s[i++];
                }
                // sixth part
                if (s.Length > i)
                {
                    info.Password = s[i++];
                }
                // seventh part
                if (s.Length > i)
                {
                    info.IntegratedSecurity = s[i++].ToBool();
                }
                // eighth part
                if (s.Length > i)
                {
                    info.Encrypted = s[i++].ToBool();
                }
                if (s.Length > i)
                {
                    info.Options = s[i++];
                }
            }
            return info;
        }

        /// <summary>
        /// A numeric fourth part counts as a port only if parts 8 and 9, when present, pass IsBool,
        /// since a port pushes the two flags into those positions. For
        /// "S,MSSQL,host,1433,db,u,p,true,false": part 4 is 1433, part 8 "true" and part 9 "false",
        /// so this returns true.
        /// </summary>
        private static bool CheckIfPortNumberExists(string[] conn)
        {
            bool portNumberExists = false;

            int intVal;
            if (conn.Length > 3)
            {
                if (int.TryParse(conn[3], out intVal))
                {
                    portNumberExists = true;
                }
            }
            if (portNumberExists)
            {
                if (conn.Length > 7)
                {
                    portNumberExists = conn[7].IsBool();
                }
            }
            if (portNumberExists)
            {
                if (conn.Length > 8)
                {
                    portNumberExists = conn[8].IsBool();
                }
            }
            return portNumberExists;
        }

        /// <summary>
        /// Returns null when IsValid rejects info. Otherwise the string starts from null, which C#
        /// concatenation treats as empty, and all nine fields are appended in the order
        /// StringConnection reads them, the password included as stored.
        /// </summary>
        public static string ConnectionString(WCSchemaType schema, ConnectionInfo info)
        {
            string connection = null;
            if (ConnectionInfo.IsValid(info))
            {
                connection += ValvaRiaData.GetSchemaTypeDisplayByType(schema);
                connection += "," + TORLATIX.Data.Data.GetDbTypeDisplay(info.DatabaseType);
                connection += "," + info.DataSource;
                connection += "," + info.DatabaseName;
                connection += "," + info.UserName;
                connection += "," + info.Password;
                connection += "," + info.IntegratedSecurity.ToString();
                connection += "," + info.Encrypted.ToString();
                connection += "," + info.Options;
            }
            return connection;
        }

    }
}
