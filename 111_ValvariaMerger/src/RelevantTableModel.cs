/*
 * Holds a table name with a set of column names; duplicate column names collapse into one entry.
 */
namespace Valvaria.Merger
{
    public class RelevantTableModel
    {
        public string Name { get; }
        public HashSet<string> ColumnNames { get; }

        public RelevantTableModel(string name, IEnumerable<string> columnNames)
        {
            Name = name;
            ColumnNames = new HashSet<string>(columnNames);
        }
    }

}
