using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Reflection;

namespace Valvaria.Project.Database.ModelBuilder
{
    /// <summary>
    /// Helper base class to encapsulate logic in the parent type
    /// </summary>
    public abstract class EntityBuilderBase
    {
        /// <summary>
        /// Non-generic view of EntityBuilder, so DbModelBuilder can keep builders of different
        /// entity types in one dictionary.
        /// </summary>
        public abstract Type EntityType { get; }
        public abstract string EntityName { get;  }
        internal abstract IReadOnlyList<ColumnDto> Columns { get; }
        internal abstract IReadOnlyList<ForeignKeyDto> ForeignKeyDtos { get; }
    }
    
    /// <summary>
    /// Helper class to allow model creation - creates columns and foreign keys
    /// </summary>
    /// <typeparam name="TEntity">Table name</typeparam>
    public class EntityBuilder<TEntity> : EntityBuilderBase
    {
        private readonly string _name;
        private List<ColumnDto> _columns = new List<ColumnDto>();
        private List<ForeignKeyDto> _foreignKeyDtos = new List<ForeignKeyDto>();
        
        public EntityBuilder(string name, Type entityType)
        {
            _name = name;
            EntityType = entityType;
        }

        /// <summary>
        /// Convenience helper to add all properties getters as database table - this way table can be defined as a simple POCO class
        /// </summary>
        public void AddPropertiesAsColumns()
        {
            // Properties whose type has no ColumnDataType are skipped silently. Calling this twice
            // adds every column twice, which Build accepts because the duplicates match.
            foreach (var p in EntityType.GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                // Reference types, including string and byte[], count as not nullable here.
                var isNullable = ModelBuilderHelpers.IsNullable(p.PropertyType);
                var type = ModelBuilderHelpers.GetColumnDataType(p.PropertyType);
                if (type != null)
                {
                    var name = p.Name;
                    _columns.Add(new ColumnDto(name,isNullable,type.Value));                    
                }
            }
        }

        public override string EntityName => _name;

        internal override IReadOnlyList<ForeignKeyDto> ForeignKeyDtos => _foreignKeyDtos;

        public override Type EntityType { get; }
        internal override IReadOnlyList<ColumnDto> Columns => _columns;


        /// <summary>
        /// Adds a foreign key to this table
        /// </summary>
        /// <typeparam name="TPrincipal">Table name referenced by this table</typeparam>
        /// <param name="fkSelector">Foreign key context, selects an id (or other key) column</param>
        /// <param name="principalPkSelector">Foreign key context</param>
        public void AddFk<TPrincipal>(
            Expression<Func<TEntity, Guid?>> fkSelector,
            Expression<Func<TPrincipal, Guid>> principalPkSelector)
        {
            AddFk<TPrincipal, Guid>(fkSelector, principalPkSelector);
        }

        /// <summary>
        /// Adds a foreign key to this table - support different foreign key types (not only guids)
        /// </summary>
        /// <typeparam name="TPrincipal">Table name referenced by this table</typeparam>
        /// <param name="fkSelector">Foreign key context, selects an id (or other key) column</param>
        /// <param name="principalPkSelector">Foreign key context</param>
        public void AddFk<TPrincipal, TKey>(
              Expression<Func<TEntity, TKey?>> fkSelector,
            Expression<Func<TPrincipal, TKey>> principalPkSelector)
            where TKey : struct
        {
            // The principal table name comes from the type name, so it must match the name under
            // which that entity is registered.
            var principalTableName = typeof(TPrincipal).Name; 
            // Both selectors must be plain property accesses such as x => x.Id. Anything else
            // fails with an InvalidCastException in GetPropertyName.
            var principalColumnName = ModelBuilderHelpers.GetPropertyName(principalPkSelector);
            var tableName = this._name;
            var columnName = ModelBuilderHelpers.GetPropertyName(fkSelector);
            // A null database name marks a foreign key within the same database.
            _foreignKeyDtos.Add(new ForeignKeyDto(tableName, columnName, principalTableName, principalColumnName, typeof(TPrincipal), null));
        }
        
        
        /// <summary>
        /// Adds a cross-database foreign key. Doesn't work in SqLite databases because they are scanned separately for each entity.
        /// It can be fixed by holding entity registry within model builder, but a simple issue
        /// </summary>
        public void AddCrossDbFk<TDatabse, TPrincipal>(
            Expression<Func<TEntity, Guid?>> fkSelector,
            Expression<Func<TPrincipal, Guid>> principalPkSelector)
        {
            // Guid shortcut for the generic overload, as AddFk does.
            AddCrossDbFk<TDatabse, TPrincipal ,Guid>(fkSelector, principalPkSelector);
        }
        
             
        /// <summary>
        /// Adds a cross-database foreign key. Doesn't work in SqLite databases because they are scanned separately for each entity.
        /// It can be fixed by holding entity registry within model builder, but a simple issue
        /// </summary>
        public void AddCrossDbFk<TDatabse, TPrincipal,TKey>(
            Expression<Func<TEntity, TKey?>> fkSelector,
            Expression<Func<TPrincipal, TKey>> principalPkSelector)
            where TKey : struct
        {
            var principalTableName = typeof(TPrincipal).Name;
            var principalColumnName = ModelBuilderHelpers.GetPropertyName(principalPkSelector);
            var tableName = this._name;
            var columnName = ModelBuilderHelpers.GetPropertyName(fkSelector);
            // The target database is identified only by the short name of the TDatabse type.
            var databaseName = typeof(TDatabse).Name;
            _foreignKeyDtos.Add(new ForeignKeyDto(tableName, columnName, principalTableName, principalColumnName, typeof(TPrincipal), databaseName));
        }
    }
}
