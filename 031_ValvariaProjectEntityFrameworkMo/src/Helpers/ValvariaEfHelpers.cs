/*
 * Two EF Core model helpers. One lists the names of a context type's queryable properties by
 * reflection. The other gives a chosen column type to every model property of one CLR type, or of
 * its nullable form, that has no column type yet.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata;

namespace Valvaria.Project.EntityFrameworkModel.Helpers
{
    public static class ValvariaEfHelpers
    {
        public static IReadOnlyList<string> GetDbSetsNames<T>() where T : DbContext 
            => GetDbSetsNames(typeof(T));

        public static IReadOnlyList<string> GetDbSetsNames(Type type)
        {
            var list = new List<string>();

            type.GetProperties().ToList().ForEach(prop => 
            {
                // Any public property whose type implements IQueryable counts, so DbSet<T>
                // properties and any other queryable property are listed.
                if (typeof(IQueryable).IsAssignableFrom(prop.PropertyType))
                {
                    list.Add(prop.Name);
                }
            });

            return list;
        }

        public static void UpdateColumnType<TDbType>(this ModelBuilder modelBuilder, string columnType)
            => modelBuilder.Model.UpdateColumnType<TDbType>(columnType);

        public static void UpdateColumnType<TDbType>(this IMutableModel model, string columnType)
        {
            // For a value type such as DateTime this also matches DateTime? properties. For a
            // reference type nullableType stays null, and since a property's ClrType is not null,
            // only exact matches count.
            var nullableType = typeof(TDbType).IsValueType
                ? typeof(Nullable<>).MakeGenericType(typeof(TDbType))
                : null;

            foreach (var property in model.GetEntityTypes().SelectMany(t => t.GetProperties()).Where(
                p => p.ClrType == typeof(TDbType) || p.ClrType == nullableType))
            {
                // Column types already set, whether by explicit configuration or by
                // ConfigureMaxStringColumns, are kept, so the order of these calls decides which
                // type wins.
                if (string.IsNullOrEmpty(property.GetColumnType()))
                {
                    property.SetColumnType(columnType);
                }
            }
        }
    }
}
