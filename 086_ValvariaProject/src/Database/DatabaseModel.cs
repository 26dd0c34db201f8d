using System;
using System.Collections.Generic;
using System.Linq;
using Valvaria.Merger.Logging;

namespace Valvaria.Project.Database
{
    /// <summary>
    /// In-memory schema, keyed by table name with whatever comparer the dictionary passed in uses.
    /// </summary>
    public class DatabaseModel
    {
        public DatabaseModel(string name, Dictionary<string, TableModel> tables)
        {
            Name = name;
            // The dictionary is kept, not copied, and each table is given this model as its
            // parent.
            _tables = tables;
            foreach (TableModel table in Tables)
            {
                table.ParentDatabase = this;
            }
        }

        public DatabaseModel(string name)
        {
            Name = name;
            _tables = new Dictionary<string, TableModel>();
        }

        private readonly Dictionary<string, TableModel> _tables;
        
               
        /// <summary>
        /// Throws InvalidOperationException for an unknown name; use HasTable to check first.
        /// </summary>
        public TableModel this[string tableName]
        {
            get
            {
                if (_tables.TryGetValue(tableName, out TableModel table))
                {
                    return table;
                }

                throw new InvalidOperationException($"Table {tableName} does not exist in database model");
            }
        }

        /// <summary>
        /// Tests if the given database model has a specific table.
        /// </summary>
        /// <param name="tableName">The table name to look for.</param>
        /// <returns>A bool determining if table exists.</returns>
        public bool HasTable(string tableName)
        {
            return _tables.ContainsKey(tableName);
        }
        /// <summary>
        /// Name of the database.
        /// </summary>
        public string Name { get; }

        /// <summary>
        /// Array of all table names in the database.
        /// </summary>
        public IReadOnlyList<string> TableNames => _tables.Keys.ToArray();

        /// <summary>
        /// Builds a new array on every call; the order follows the dictionary.
        /// </summary>
        public IReadOnlyList<TableModel> Tables => _tables.Values.ToArray();
        /// <summary>
        /// Adds a table to the database model or returns a existing one with the given name.
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public TableModel AddOrGetTable(string tableName)
        {
            if (_tables.TryGetValue(tableName, out var tableModel))
            {
                return tableModel;
            }

            // The new table gets this model as its parent when it is created.
            var result = new TableModel(tableName, this);
            _tables.Add(tableName, result);
            return result;
        }

        /// <summary>
        /// A null column matches every foreign key that points at the table. The table is compared
        /// by reference, so only TableModel instances from this model match.
        /// </summary>
        internal IReadOnlyList<ForeignKeyModel> GetReferencingForeignKeys(TableModel tableThatFksAreReferencingTo, ColumnModel columnThatFksAreReferencingTo = null)
        {
            var result = new List<ForeignKeyModel>();
            foreach (TableModel table in Tables)
            {
                foreach (ForeignKeyModel foreignKey in table.ForeignKeys)
                {
                    if (ReferenceEquals(foreignKey.PrincipalTable, tableThatFksAreReferencingTo)
                        && (columnThatFksAreReferencingTo == null || foreignKey.PrincipalColumn.Equals(columnThatFksAreReferencingTo)))
                    {
                        result.Add(foreignKey);
                    }
                }
            }

            return result;
        }
    }
}
