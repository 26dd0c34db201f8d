/*
 * Converts connection settings to and from a single delimited text. Both ConnectionString
 * overloads join the fields of a ConnectionInfo, using the connector's InformationEx for the
 * DataConnector overload, and put Database.Separator1 after each field. StringConnection splits
 * text on ';' and fills a new ConnectionInfo by field position. It also returns a schema type
 * through its out parameter.
 */
using TORLATIX.Data;
using TORLATIX.ValvaRia.Data;
using System;
using System.Runtime.CompilerServices;

namespace TORLATIX.ValvaRia.Database.APPS
{
    public class BaseModels
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ConnectionString(ConnectionInfo info)
        {
            // Conectionstring
            if (info == null) return null;
            // Authentication is written as its integer value, and a separator follows even the
            // last field, Options.
            return info.DatabaseTypeText + Database.Separator1 + info.DataSource + Database.Separator1 + info.DatabaseName + Database.Separator1 + info.UserName + Database.Separator1 + info.Password + Database.Separator1 + ((int)info.Authentication) + Database.Separator1 + info.Encrypted + Database.Separator1 + info.Options + Database.Separator1;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ConnectionString(DataConnector connector)
        {
            // Conectionstring
            if (connector == null) return null;
            // Delegates to the ConnectionInfo overload, so a null InformationEx also yields null.
            return ConnectionString(connector.InformationEx);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ConnectionInfo StringConnection(string connection, out WCSchemaType schema)
        {
            // A new ConnectionInfo is returned even for null or empty text; any field not parsed
            // keeps its default.
            var result = new ConnectionInfo();
            if (string.IsNullOrEmpty(connection))
            {
                schema = WCSchemaType.None;
            }
            else
            {
                // For non-empty text, Split yields at least one element, so field 0 is read as the
                // schema display.
                var values = connection.Split(new[] { ';' });
                if (values.Length > 0)
                {
                    schema = ValvaRiaData.GetTypeBySchemaTypeDisplay(values[0]);
                }
                else
                {
                    schema = WCSchemaType.None;
                }
                // Fields are positional and missing trailing ones are skipped, e.g. "A;B;srv" sets
                // only the schema, DatabaseType and DataSource.
                if (values.Length > 1) result.DatabaseType = TORLATIX.Data.Data.GetTypeByDbTypeDisplay(values[1]);
                if (values.Length > 2) result.DataSource = values[2];
                if (values.Length > 3) result.DatabaseName = values[3];
                if (values.Length > 4) result.UserName = values[4];
                if (values.Length > 5) result.Password = values[5];
                // Unparsable text falls back to 0 before the cast to AuthenticationType.
                if (values.Length > 6) result.Authentication = (AuthenticationType)TORLATIX.Core.CoreLib.ToInt(values[6], 0);
                if (values.Length > 7) result.Encrypted = TORLATIX.Core.CoreLib.ToBool(values[7]);
                if (values.Length > 8) result.Options = values[8];
            }

            // Return
            return result;
        }
    }
}
