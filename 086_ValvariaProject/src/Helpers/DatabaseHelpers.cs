using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Data.Common;
using Valvaria.Project.Database;


namespace Valvaria.Project.Helpers
{
    /// <summary>
    /// Reader helpers and the dependency ordering used when writing tables.
    /// </summary>
    public static class DatabaseHelpers
    {
        /// <summary>
        /// For internal use only!
        /// 
        /// Takes columns and creates a dictionary mapping alias name to value 
        /// of the column. If this is used for dynamic database queries combine
        /// with `GetAllColumns` to create a dictionary of key-value pair for
        /// each column in the data reader.
        /// </summary>
        /// <param name="reader">A data reader from a database query.</param>
        /// <param name="columns">A list of column names.</param>
        /// <returns>A dictionary mapping each column name to it's value.</returns>
        public static Dictionary<string, object> ToDictionary(this DbDataReader reader, List<string> columns)
        {
            // Throws when a name in columns is not in the reader, and throws on duplicate names in
            // columns.
            return columns.ToDictionary(c => c, c => reader[c]);
        }

        /// <summary>
        /// For internal queries only!
        /// 
        /// Finds column names in the reader and returns them.
        /// May throw an exception when using multiple databases and tables have
        /// the same names.
        /// Also doesn't work without alias when union select is made.
        /// </summary>
        /// <param name="reader">A data reader from a database query.</param>
        /// <returns>A list containing column names.</returns>
        public static List<string> GetAllColumns(this DbDataReader reader)
        {
            // Duplicate column names are kept, which makes ToDictionary throw later.
            return Enumerable.Range(0, reader.FieldCount).Select(reader.GetName).ToList();
        }

        /// <summary>
        /// Returns table names in an order for persisting data.
        /// I.e., root node names are first. Order may be different from
        /// the order stored in the database model.
        /// </summary>
        /// <param name="databaseModel">A database model to get the data from.</param>
        /// <returns>Table names in an order for persisting data.</returns>
        public static IEnumerable<string> GetTableNamesInWriteOrder(DatabaseModel databaseModel)
        {
            // Tables without foreign keys still take part, so every table appears in the result.
            List<string> tableNames = databaseModel.Tables.Select(t => t.Name).ToList();
            HashSet<Tuple<string, string>> tableNameTuples = new HashSet<Tuple<string, string>>();
            foreach (TableModel table in databaseModel.Tables)
            {
                foreach (ForeignKeyModel fk in table.ForeignKeys)
                {
                    // Edge from the child table to its parent. A self-reference forms a cycle and
                    // makes the sort throw.
                    tableNameTuples.Add(Tuple.Create(table.Name, fk.PrincipalTable.Name));
                }
            }

            // The sort puts children before the parents they reference; reversing it lets parent
            // rows be written first. Example: NODINSP→NODE gives [NODINSP, NODE], reversed to
            // [NODE, NODINSP].
            return TopologicalSort(tableNames, tableNameTuples).Reverse();
        }

        /// <summary>
        /// https://stackoverflow.com/questions/4106862/how-to-sort-depended-objects/4165518#4165518
        /// </summary>
        [SuppressMessage("StyleCop.CSharp.ReadabilityRules", "SA1118:Parameter should not span multiple lines", Justification = "We dont know what fields we are getting at runtime")]
        [SuppressMessage("StyleCop.CSharp.ReadabilityRules", "SA1127:Generic type constraints should be on their own line", Justification = "I like it this way and we don't know the fields we are getting at runtime.")]
        [SuppressMessage("Microsoft.Maintainability", "CA1502:Avoid excessive complexity", Justification = "We don't know what fields we are getting at runtime.")]
        private static IEnumerable<T> TopologicalSort<T>(List<T> nodes, HashSet<Tuple<T, T>> edges) where T : IEquatable<T>
        {
            var sorted = new List<T>();
            // Starts from nodes that no edge points to as its target.
            var visited = new HashSet<T>(nodes.Where(n => edges.All(e => !e.Item2.Equals(n))));

            while (visited.Any())
            {
                var node = visited.First();

                visited.Remove(node);
                sorted.Add(node);

                // ToList takes a copy so edges can be removed while iterating.
                foreach (var edge in edges.ToList().Where(e => e.Item1.Equals(node)))
                {
                    var dependantNode = edge.Item2;

                    edges.Remove(edge);

                    // A target is ready only once no edge points to it any more.
                    if (edges.All(me => !me.Item2.Equals(dependantNode)))
                    {
                        visited.Add(dependantNode);
                    }
                }
            }

            // Edges that remain are a cycle that the sort could not resolve.
            if (edges.Any())
            {
                throw new System.Exception("Graph is not acyclic");
            }

            return sorted;
        }
    }
}
