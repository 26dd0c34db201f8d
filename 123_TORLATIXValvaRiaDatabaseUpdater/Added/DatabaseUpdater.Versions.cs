using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.ValvaRia.Data;

namespace TORLATIX.ValvaRia.DatabaseUpdater
{
    public static partial class DatabaseUpdater
    {
        /// <summary>
        /// The version and date that this program's model has for a schema (ValvaRiaData.SCHEMAS), the
        /// version a database of that schema is brought to; kept after the first look-up.
        /// </summary>
        private static KeyValuePair<string, DateTime> GetCurrentSchemaVersion(WCSchemaType schemaType)
        {
            if (!_storedVersions.TryGetValue(schemaType, out var version))
            {
                var row = ValvaRiaData.SCHEMAS.SCHEMAList.First(t => t.VER_Type == schemaType.ToModelName());
                version = new KeyValuePair<string, DateTime>(row.VER_Version, row.VER_Date ?? DateTime.MinValue);
                _storedVersions[schemaType] = version;
            }
            return version;
        }
    }
}
