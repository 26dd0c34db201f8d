/*
 * Changes a CreateTableOperation for a temporary table. Every column becomes nullable, an integer
 * order column and an integer modified column are added, and all foreign keys and the primary key
 * are dropped. A null operation or model leaves the operation unchanged.
 */
using Microsoft.EntityFrameworkCore.Migrations.Operations;
using Valvaria.Project.Model;

namespace Valvaria.Project.VxProjectBase;

public static class TemporaryDatabaseCreateTableOperationHandler
{
    public static void ApplyTemporaryDatabaseSettings(
        CreateTableOperation operation,
        TemporaryDatabaseModel? temporaryModel)
    {
        if (operation == null || temporaryModel == null) return;

        operation.Columns.ForEach(c => c.IsNullable = true);

        operation.Columns.Add(new AddColumnOperation
        {
            Name = temporaryModel.OrderColumn ?? throw new ArgumentNullException(nameof(temporaryModel.OrderColumn)),
            ColumnType = "INTEGER",
            ClrType = typeof(int)
        });

        operation.Columns.Add(new AddColumnOperation
        {
            Name = temporaryModel.ModifiedColum ?? throw new ArgumentNullException(nameof(temporaryModel.ModifiedColum)),
            ColumnType = "INTEGER",
            ClrType = typeof(int)
        });

        // A copy is iterated so that removing items does not change the list being enumerated.
        operation.ForeignKeys.ToList().ForEach(item => operation.ForeignKeys.Remove(item));
        operation.PrimaryKey = null;
    }
}
