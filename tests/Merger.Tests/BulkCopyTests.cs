using System.Data;
using Microsoft.Data.Sqlite;
using Valvaria.Project.Database;
using Valvaria.Project.VxSqLite;

namespace Merger.Tests;

/// <summary>
/// The SQLite bulk import the merge copies its tables with, on a batch whose row the table refuses.
/// </summary>
public class BulkCopyTests
{
    [Fact]
    public void ARefusedRowLeavesNoPreparedStatementOnTheConnection()
    {
        using var connection = new SqliteConnection("Data Source=:memory:");
        connection.Open();
        connection.Handle.enable_sqlite3_next_stmt(true);
        using (var create = connection.CreateCommand())
        {
            create.CommandText = "CREATE TABLE SECTION (OBJ_PK TEXT PRIMARY KEY, OBJ_Key TEXT)";
            create.ExecuteNonQuery();
        }
        var rows = new DataTable();
        rows.Columns.Add("OBJ_PK", typeof(string));
        rows.Columns.Add("OBJ_Key", typeof(string));
        string pk = Guid.NewGuid().ToString();
        rows.Rows.Add(pk, "S1");
        rows.Rows.Add(pk, "S2"); // the same key again: the primary key refuses it

        var table = new TableModel("SECTION", new Dictionary<string, ColumnModel>());
        Assert.Throws<InvalidOperationException>(() => { new BulkCopy().CopyAsync(table, new[] { "OBJ_PK", "OBJ_Key" }, rows.CreateDataReader(), connection, CancellationToken.None); });

        Assert.Null(SQLitePCL.raw.sqlite3_next_stmt(connection.Handle, null));
    }
}
