using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Microsoft.EntityFrameworkCore;
using Valvaria.Project.EntityFrameworkModel.UserDb;

namespace Valvaria.Project.EntityFrameworkModel.Helpers
{
    /// <summary>
    /// Maps the scaffolded entities the way the schema names them: one table per DbSet, the key is
    /// the "_PK" column, and each "X_FKNavigation" / "X_REFNavigation" is a relation through the
    /// column "X_FK" / "X_REF", paired with the principal's collection of the dependent type
    /// (named "DEPENDENT" + navigation where the principal has two).
    /// </summary>
    internal static class ScaffoldedModel
    {
        public static void Configure(ModelBuilder modelBuilder, Type contextType)
        {
            var entityTypes = contextType.GetProperties()
                .Where(p => p.PropertyType.IsGenericType && p.PropertyType.GetGenericTypeDefinition() == typeof(DbSet<>))
                .Select(p => (Name: p.Name, Type: p.PropertyType.GetGenericArguments()[0]))
                .ToList();
            // Tables reached only through a navigation (e.g. the _MD tables) are part of the schema too.
            for (var i = 0; i < entityTypes.Count; i++)
            {
                foreach (var related in entityTypes[i].Type.GetProperties().Select(p => p.PropertyType)
                    .Select(t => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(ICollection<>) ? t.GetGenericArguments()[0] : t)
                    .Where(t => t.Namespace == entityTypes[i].Type.Namespace && t.IsClass && entityTypes.All(e => e.Type != t)))
                {
                    entityTypes.Add((related.Name, related));
                }
            }

            foreach (var (name, type) in entityTypes)
            {
                var entity = modelBuilder.Entity(type);
                entity.ToTable(name);
                var key = type.GetProperties().First(p => p.Name.EndsWith("_PK"));
                entity.HasKey(key.Name);
                entity.Property(key.Name).ValueGeneratedNever();
                // Numbers and flags keep the store types the project databases declare, which the
                // platforms' model readers map back to decimal and bool columns.
                foreach (var property in type.GetProperties().Where(p => !p.GetGetMethod().IsVirtual))
                {
                    var clrType = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                    if (clrType == typeof(decimal))
                    {
                        entity.Property(property.Name).HasColumnType("decimal(18, 6)");
                    }
                    else if (clrType == typeof(bool))
                    {
                        entity.Property(property.Name).HasColumnType("bit");
                    }
                }
            }

            foreach (var (_, type) in entityTypes)
            {
                foreach (var navigation in type.GetProperties().Where(p => p.Name.EndsWith("Navigation") && !p.PropertyType.IsGenericType))
                {
                    var foreignKey = navigation.Name.Substring(0, navigation.Name.Length - "Navigation".Length);
                    var inverse = navigation.PropertyType.GetProperties()
                        .Where(p => p.PropertyType == typeof(ICollection<>).MakeGenericType(type))
                        .ToList();
                    // Two relations to the same principal: the collection is named after the dependent and the navigation.
                    if (inverse.Count > 1)
                    {
                        inverse = inverse.Where(p => p.Name == type.Name + navigation.Name).ToList();
                    }
                    var relation = inverse.Count == 1
                        ? modelBuilder.Entity(type).HasOne(navigation.PropertyType, navigation.Name).WithMany(inverse[0].Name)
                        : modelBuilder.Entity(type).HasOne(navigation.PropertyType, navigation.Name).WithMany();
                    relation.HasForeignKey(foreignKey).OnDelete(DeleteBehavior.ClientSetNull);
                }
            }
        }
    }
}

namespace Valvaria.Project.EntityFrameworkModel.UserDb
{
    public partial class UserDbContextGenerated
    {
        public static void ConfigureProperties(ModelBuilder modelBuilder, IDbTypeProvider dbTypeProvider)
            => Helpers.ScaffoldedModel.Configure(modelBuilder, typeof(UserDbContextGenerated));
    }
}

namespace Valvaria.Project.EntityFrameworkModel.MetaDb
{
    public partial class MetaDbContextGenerated
    {
        public static void ConfigureProperties(ModelBuilder modelBuilder, IDbTypeProvider dbTypeProvider)
            => Helpers.ScaffoldedModel.Configure(modelBuilder, typeof(MetaDbContextGenerated));
    }
}
