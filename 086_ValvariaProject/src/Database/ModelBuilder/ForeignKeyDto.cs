/*
 * Records one foreign key declared through `EntityBuilder`: the referencing table and column, and
 * the principal table and column by name. It also keeps the principal CLR type, which `Build`
 * reflects on to read the key property's type.
 */
using System;

namespace Valvaria.Project.Database.ModelBuilder
{
    internal class ForeignKeyDto
    {
        public ForeignKeyDto(string tableName, string columnName, string principalTableName, string principalColumnName, Type principalType, string databaseName)
        {
            TableName = tableName;
            ColumnName = columnName;
            PrincipalTableName = principalTableName;
            PrincipalColumnName = principalColumnName;
            PrincipalType = principalType;
            DatabaseName = databaseName;
        }

        public string TableName { get; }
        public string ColumnName { get; }
        public string PrincipalTableName { get; }
        public string PrincipalColumnName { get; }
        public Type PrincipalType { get; }
        /// <summary>
        /// Null for keys within the same database. `AddCrossDbFk` sets it to the database type's
        /// name, and `Build` then skips the principal side when it differs.
        /// </summary>
        public string DatabaseName { get; }
        
    }
}
