/*
 * Treats two foreign keys as equal when their table and column names give the same hash, so any
 * two keys whose combined hashes match compare as equal.
 */
using System.Collections.Generic;

namespace Valvaria.Project.Database.ModelBuilder
{
    public class ForeignKeyComparer : IEqualityComparer<ForeignKeyModel>
    {
        public bool Equals(ForeignKeyModel x, ForeignKeyModel y)
        {
            return GetHashCode(x) == GetHashCode(y);
        }

        public int GetHashCode(ForeignKeyModel obj)
        {
            unchecked
            {
                // Unchecked arithmetic lets overflow wrap: 17 + hash(table)·31 + hash(column)·47.
                int hash = 17;
                hash = hash + obj.Table.Name.GetHashCode() * 31;
                hash = hash + obj.Column.Name.GetHashCode() * 47;
                return hash;
            }
        }
    }
}
