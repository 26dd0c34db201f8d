using System;
using System.Collections.Generic;
using System.Reflection;

namespace Valvaria.Project.Database.ModelBuilder
{
    /// <summary>
    /// Specifies database structure - tables (via entities), columns and foreign keys. Defined for both local and remote database types.
    /// Used to scan current database structure against a desired structure and recreate it if needed
    /// </summary>
    public class DbModelBuilder
    {
        /// <summary>
        /// Keyed by the CLR type's short name, so two entity types with the same name in different
        /// namespaces collide.
        /// </summary>
        private Dictionary<string, EntityBuilderBase> _entities = new Dictionary<string, EntityBuilderBase>();

        /// <summary>
        /// Specifies database table - each entity maps to a database table
        /// </summary>
        /// <typeparam name="TEntity">Empty type. Only used for type safe column and foreign key specification</typeparam>
        /// <param name="eb">Entity builder</param>
        public EntityBuilder<TEntity> Entity<TEntity>(Action<EntityBuilder<TEntity>> eb)
        {
            // The table name is the type's short name, without its namespace.
            var name = typeof(TEntity).Name;

            EntityBuilder<TEntity> result;
            // Calling Entity again with the same type adds to the existing builder. The cast
            // throws if a different generic type with the same name was registered first.
            if (_entities.TryGetValue(name, out var entityModel))
                result = (EntityBuilder<TEntity>) entityModel;
            else
            {
                result = new EntityBuilder<TEntity>(name, typeof(TEntity));
                _entities.Add(name, result);
            }

            eb(result);
            return result;
        }

        /// <summary>
        /// Generates database structure as specified in order to compare it against given database
        /// </summary>
        public DatabaseModel Build(string databaseName)
        {
            var db = new DatabaseModel(databaseName);

            // Tables are added in dictionary order. A foreign key may create its principal table
            // before that table's own entity is processed, and AddOrGetColumn then checks that the
            // later definition agrees.
            foreach (var entity in _entities)
            {
                // Basic table structure
                var t = db.AddOrGetTable(entity.Key);
                foreach (var column in entity.Value.Columns)
                {
                    t.AddOrGetColumn(column.Name, column.IsNullable, column.DateType);
                }

                // handle any foreign keys
                foreach (var foreignKey in entity.Value.ForeignKeyDtos)
                {
                    // get constraints' clr property type
                    var columnType = entity.Value.EntityType.GetProperty(foreignKey.ColumnName, BindingFlags.Instance | BindingFlags.Public).PropertyType;
                    // Both properties must be public instance properties, otherwise GetProperty
                    // returns null and this line throws a NullReferenceException.
                    var principalType = foreignKey.PrincipalType.GetProperty(foreignKey.PrincipalColumnName, BindingFlags.Instance | BindingFlags.Public).PropertyType;

                    var table = db.AddOrGetTable(foreignKey.TableName);

                    // The key column is added even when AddPropertiesAsColumns was never called,
                    // with nullability taken from the CLR type (Guid? becomes nullable).
                    var column = table
                        .AddOrGetColumn(foreignKey.ColumnName, ModelBuilderHelpers.IsNullable(columnType),
                            ModelBuilderHelpers.ToColumnDataType(columnType));

                    // A key to a table in another database has no principal table in this model.
                    if (!string.IsNullOrEmpty(foreignKey.DatabaseName) && foreignKey.DatabaseName != databaseName)
                        continue;

                    var principalTable = db.AddOrGetTable(foreignKey.PrincipalTableName);

                    var principalColumn = principalTable
                        .AddOrGetColumn(foreignKey.PrincipalColumnName, ModelBuilderHelpers.IsNullable(principalType),
                            ModelBuilderHelpers.ToColumnDataType(principalType));

                    table.AddForeignKey(new ForeignKeyModel(table, new[] {column}, principalTable,
                        new[] {principalColumn}));
                }
            }

            return db;
        }
    }
}
