/*
 * Gives each string property that has no MaxLength annotation the provider's unbounded text column
 * type. It reads the model's entity types, so it must run after all entities are registered.
 */
using System.Data;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using Valvaria.Project.EntityFrameworkModel.UserDb;

namespace Valvaria.Project.EntityFrameworkModel.Helpers
{
    internal static class ModelBuilderExtesion
    {
        private const string MaxLength = "MaxLength";

        public static void ConfigureMaxStringColumns(this ModelBuilder modelBuilder, IDbTypeProvider typeProvider)
        {
            modelBuilder.Model
                .GetEntityTypes().ToList()
                .ForEach(entity => 
                {
                    entity.GetProperties()
                        .Where(p => p.ClrType == typeof(string)
                                && !p.GetAnnotations().Any(a => a.Name == MaxLength))
                        .ToList()
                        .ForEach(property =>
                        {
                            property.SetColumnType(typeProvider.MaxLengthTextTypeName);
                        });
                });
        }
    }
}
