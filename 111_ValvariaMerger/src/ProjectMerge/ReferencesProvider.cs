/*
 * Supplies merge metadata that the declared schema does not provide: extra unique column sets,
 * extra references and single-row tables, all held in fixed lists keyed by project and table name.
 * Declared foreign keys and unique indexes from the model are combined with inferred ones before
 * the merge uses them. Weak references come from the custom list or from a column naming rule, and
 * weak uniques become synthetic IndexModel instances. Table and project names are compared without
 * regard to case in the naming rule and table lookups.
 */
using System.Linq;
using Valvaria.Project.Database;
using Valvaria.Project.Database.ModelBuilder;

namespace Valvaria.Merger.ProjectMerge;

/// <summary>
/// Provider for foreign key references and primary keys.
/// </summary>
internal class ReferencesProvider
{
    /// <summary>
    /// Column sets treated as unique in addition to the declared indexes; each entry names a
    /// project, a table and its columns.
    /// </summary>
    private static readonly IReadOnlyList<CustomUnique> CustomWeakUniques =
    [
        new CustomUnique("USER", "NODE", ["OBJ_Key"]),
        new CustomUnique("USER", "SECTION", ["OBJ_Key", "OBJ_Type"]),
    ];

    /// <summary>
    /// References not declared as foreign keys; each entry names the referencing project, table and
    /// column, then the project and table it points to. DOC_Record_REF has one entry per table it
    /// may point to.
    /// </summary>
    private static readonly IReadOnlyList<CustomReference> CustomWeakReferences =
    [
        new CustomReference("USER", "SECTION", "OBJ_FromNode_REF", "USER", "NODE"),
        new CustomReference("USER", "SECTION", "OBJ_ToNode_REF", "USER", "NODE"),
        new CustomReference("USER", "DOCU", "DOC_Record_REF", "USER", "SECTION"),
        new CustomReference("USER", "DOCU", "DOC_Record_REF", "USER", "NODE"),
        new CustomReference("USER", "DOCU", "DOC_Record_REF", "USER", "SECINSP"),
        new CustomReference("USER", "DOCU", "DOC_Record_REF", "USER", "NODINSP"),
        new CustomReference("USER", "DOCU", "DOC_Record_REF", "USER", "JOBPOS"),
        new CustomReference("USER", "DOCU", "DOC_Record_REF", "USER", "SECOBS"),
        new CustomReference("USER", "DOCU", "DOC_Record_REF", "USER", "SECOBSMM"),
        new CustomReference("USER", "DOCU", "DOC_Record_REF", "USER", "NODOBS"),
        new CustomReference("USER", "DOCU", "DOC_Record_REF", "USER", "NODOBSMM"),
        new CustomReference("USER", "DOCU", "DOC_Record_REF", "USER", "JOB"),
        new CustomReference("USER", "DOCU", "DOC_Record_REF", "USER", "JOBPOSMM"),
    ];

    /// <summary>
    /// Tables expected to hold a single row, keyed by project name.
    /// </summary>
    private static readonly IReadOnlyList<(string Project, string TableName)> SingleRowTables =
    [
        ("USER", "PROJECT"),
        ("USER", "USRVER"),
        ("META", "METAVER"),
    ];

    /// <summary>
    /// Gets singleton tables from a database.
    /// </summary>
    public static IEnumerable<TableModel> GetSingletonTables(DatabaseModel database)
    {
        // Entries are matched to the database by name, and a listed table missing from the
        // database is skipped rather than returned as null.
        return SingleRowTables
            .Where(t => t.Project.Equals(database.Name, StringComparison.InvariantCultureIgnoreCase))
            .Select(t => database.Tables.FirstOrDefault(table => table.Name.Equals(t.TableName, StringComparison.InvariantCultureIgnoreCase)))
            .Where(t => t is not null)
            .Select(t => t!);
    }

    /// <summary>
    /// Gets unique indexes of a table.
    /// </summary>
    public static IReadOnlyList<IndexModel> GetUniqueIndexes(TableModel table, bool skipWeakUniquesCheck = false)
    {
        if (!skipWeakUniquesCheck)
        {
            // Declared unique indexes come first, followed by synthetic ones built from
            // CustomWeakUniques.
            return table.Indexes.Where(i => i.IsUnique).Concat(GetWeakUniques(table)).ToList();
        }

        return table.Indexes.Where(i => i.IsUnique).ToList();
    }

    /// <summary>
    /// Gets all foreign keys that reference to a specified table in a set of databases.
    /// </summary>
    public static IReadOnlyList<ForeignKeyWrapper> GetReferencingForeignKeys(TableModel sourceTable, IReadOnlyList<DatabaseWrapper> databases)
    {
        // Declared and inferred references are merged, and ForeignKeyComparer removes duplicates.
        // Each reference is paired with the database whose model name matches its table's parent
        // database; First throws if none matches.
        return sourceTable
            .GetReferencingForeignKeys()
            .Concat(GetWeakReferences(sourceTable, databases))
            .Distinct(new ForeignKeyComparer())
            .Select(f => new ForeignKeyWrapper(f, databases.First(d => d.Model.Name == f.Table.ParentDatabase.Name)))
            .ToList();
    }

    private static IEnumerable<ForeignKeyModel> GetWeakReferences(TableModel sourceTable, IReadOnlyList<DatabaseWrapper> databases)
    {
        // A weak reference needs a target key column, so a table without a primary key gets none.
        if (sourceTable.PrimaryKey is null)
        {
            yield break;
        }

        foreach (var db in databases)
        {
            foreach (var table in db.Model.Tables)
            {
                foreach (var column in table.Columns)
                {
                    var isMatchingCustomReference = CustomWeakReferences.Any(w => w.Equals(column, sourceTable));
                    var names = column.Name.Split('_');
                    // Naming rule: a name with exactly three underscore-separated parts whose
                    // middle part is the source table name and whose last part is "ref"; for table
                    // NODE, "OBJ_NODE_REF" matches while "OBJ_FromNode_REF" does not.
                    var isNameCompliant = names.Length == 3 &&
                                          sourceTable.Name.Equals(names[1], StringComparison.InvariantCultureIgnoreCase) &&
                                          names[2].Equals("ref", StringComparison.InvariantCultureIgnoreCase);

                    if (isNameCompliant || isMatchingCustomReference)
                    {
                        yield return new ForeignKeyModel(
                            table,
                            column,
                            sourceTable,
                            sourceTable.PrimaryKey.Columns.Single());
                    }
                }
            }
        }
    }

    private static IEnumerable<IndexModel> GetWeakUniques(TableModel table)
    {
        return CustomWeakUniques
            .Where(u => u.TableEquals(table))
            .Select(u =>
            {
                // A table may have only some of the listed columns; the index is built from those
                // that exist, and none existing is an error.
                var columns = table.Columns.Where(c => u.Columns.Any(col => col.Equals(c.Name, StringComparison.InvariantCultureIgnoreCase))).ToList();
                if (!columns.Any())
                {
                    throw new InvalidOperationException($"No matching columns found in table '{table.Name}' for CustomWeakUnique definition.");
                }
                // The synthetic name joins the column names as they appear in the table; for
                // SECTION this gives "unique_value_OBJ_Key_OBJ_Type" when both columns exist, and
                // the final argument marks the index as unique.
                return new IndexModel(table, "unique_value_" + string.Join("_", columns.Select(c => c.Name)), columns, true);
            });
    }
}
