/*
 * Holds one table's columns, keyed by name, together with its foreign keys, primary key and
 * indexes. `AddOrGetColumn` is idempotent for a matching definition and throws when the
 * nullability or type of an existing column differs. Adding a nullable `DateTime` column whose
 * name ends in `"_Deleted"` (any casing) records it as `IsDeletedColumn`. Referencing-key lookups
 * go through `ParentDatabase`.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Valvaria.Project.Database
{
    /// <summary>
    /// Represents a database table
    /// </summary>
    public class TableModel
    {
        private readonly Dictionary<string, ColumnModel> _columns;
        private List<ForeignKeyModel> _foreignKeyModels = new List<ForeignKeyModel>();

        /// <summary>
        /// Stores the caller's dictionary itself, so adding or removing columns changes it.
        /// `ParentDatabase` stays null until it is set, and `GetReferencingForeignKeys` needs it.
        /// </summary>
        public TableModel(string name, Dictionary<string, ColumnModel> columns)
        {
            Name = name;
            _columns = columns;
        }

        public TableModel(string name, DatabaseModel parentDatabase)
        {
            Name = name;
            ParentDatabase = parentDatabase;
            _columns = new Dictionary<string, ColumnModel>();
        }

        public string Name { get; }
        /// <summary>
        /// Builds a new array on each access, in dictionary order, so changes made later do not
        /// show in an array already returned.
        /// </summary>
        public IReadOnlyList<ColumnModel> Columns => _columns.Values.ToArray();


        /// <summary>
        /// Reference to a database which owns this table
        /// </summary>
        public DatabaseModel ParentDatabase { get; set; }

        public ColumnModel this[string columnName]
        {
            get
            {
                if (_columns.TryGetValue(columnName, out var c))
                    return c;
                throw new InvalidOperationException($"Column {columnName} does not exist in table {Name}");
            }
        }

        /// <summary>
        /// A second call with the same name, nullability and type returns the existing column. For
        /// example, asking for `Id`, not nullable, `Guid`, twice yields one column.
        /// </summary>
        public ColumnModel AddOrGetColumn(string columnName, bool isNullable, ColumnDataType dataType)
        {
            if (_columns.TryGetValue(columnName, out var c))
            {
                if (c.IsNullable != isNullable)
                    throw new Exception("AddOrGetColumn isNullable mismatch for existing column");

                if (c.Type != dataType)
                    throw new Exception("AddOrGetColumn dataType mismatch for existing column");
                return c;
            }

            c = new ColumnModel(this, columnName, isNullable, dataType);
            // If several columns match, the last one added becomes `IsDeletedColumn`.
            if (isNullable && dataType == ColumnDataType.DateTime &&
                columnName.EndsWith("_Deleted", StringComparison.InvariantCultureIgnoreCase))
                IsDeletedColumn = c;
            _columns.Add(columnName, c);
            return c;
        }

        /// <summary>
        /// Removing a name that is not present does nothing.
        /// </summary>
        public void RemoveColumn(string columnName)
        {
            _columns.Remove(columnName);
        }


        public void AddForeignKey(ForeignKeyModel foreignKeyModel)
        {
            _foreignKeyModels.Add(foreignKeyModel);
        }


        public PrimaryKeyModel PrimaryKey { get; set; }
        public IReadOnlyList<ForeignKeyModel> ForeignKeys => _foreignKeyModels;
        public IReadOnlyList<IndexModel> Indexes { get; set; }

        public ColumnModel IsDeletedColumn { get; private set; }

        /// <summary>
        /// Scans this table's database for foreign keys which reference this table
        /// </summary>
        /// <param name="columnModel">if specified gets only foreign keys referring this particular column</param>
        public IReadOnlyList<ForeignKeyModel> GetReferencingForeignKeys(ColumnModel columnModel = null)
        {
            return ParentDatabase.GetReferencingForeignKeys(this, columnModel);
        }

        public override string ToString()
        {
            return "TableModel: " + Name + ", columns = " + Columns.Count;
        }
    }
}
