using System.Collections.Generic;
using System.Data;
using System.Data.Sql;
using System.Linq;

namespace TORLATIX.Data
{
    /// <summary>The table access categories a delete of the meta database takes as its options.</summary>
    public static class TableAccessCategory
    {
        /// <summary>The caller's own tables: the delete's default option.</summary>
        public const int TableAccessCategoryOwn = 1;
    }
}

namespace TORLATIX.Data.MSSQL
{
    /// <summary>A SQL Server instance on the network.</summary>
    public class SqlServerInfo
    {
        public string ServerName { get; set; }
        public string InstanceName { get; set; }
        public string Version { get; set; }

        /// <summary>The SQL Server instances that answer the network's browse request.</summary>
        public static IEnumerable<SqlServerInfo> Seek()
        {
            DataTable table = SqlDataSourceEnumerator.Instance.GetDataSources();
            return table.Rows.Cast<DataRow>().Select(r => new SqlServerInfo { ServerName = r["ServerName"] as string, InstanceName = r["InstanceName"] as string, Version = r["Version"] as string }).ToList();
        }
    }
}
