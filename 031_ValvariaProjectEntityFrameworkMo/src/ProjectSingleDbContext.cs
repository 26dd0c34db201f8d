/*
 * Builds one EF Core context holding both the user and meta database models, with column types
 * taken from an injected type provider. OnModelCreating applies both generated property
 * configurations, then the base model, and then the string and column-type overrides. Dispose runs
 * only once and closes and disposes the underlying connection before the base disposal.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Valvaria.Project.EntityFrameworkModel.Helpers;
using Valvaria.Project.EntityFrameworkModel.MetaDb;
using Valvaria.Project.EntityFrameworkModel.UserDb;

namespace Valvaria.Project.EntityFrameworkModel
{
    public class ProjectSingleDbContext : DbContext
    {
        private readonly IDbTypeProvider _dbTypeProvider;

        public ProjectSingleDbContext(DbContextOptions options, IDbTypeProvider dbTypeProvider)
            : base(options)
        {
            _dbTypeProvider = dbTypeProvider
                ?? throw new ArgumentNullException(nameof(dbTypeProvider));
        }

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            UserDbContextGenerated.ConfigureProperties(modelBuilder, _dbTypeProvider);
            MetaDbContextGenerated.ConfigureProperties(modelBuilder, _dbTypeProvider);

            // The type overrides below come after this call, so they follow both generated
            // configurations and the base model.
            base.OnModelCreating(modelBuilder);

            modelBuilder.ConfigureMaxStringColumns(_dbTypeProvider);

            // Guid maps to a fixed type, while the DateTime type depends on the provider, for
            // example datetime2(3) or datetime.
            modelBuilder.UpdateColumnType<Guid>("UNIQUEIDENTIFIER");
            modelBuilder.UpdateColumnType<DateTime>(_dbTypeProvider.DateTimeTypeName);
            modelBuilder.UpdateColumnType<long>("BIGINT");
        }

        /// <summary>
        /// Stops a repeated Dispose from redoing the connection cleanup.
        /// </summary>
        private bool _disposed;

        public override void Dispose()
        {
            if (_disposed)
                return;
            _disposed = true;
            // When CanConnect returns false, the connection is not closed here and only
            // base.Dispose runs.
            if (Database?.CanConnect() ?? false)
            {
                Database.GetDbConnection()?.Close();
                Database.GetDbConnection()?.Dispose();
            }
            base.Dispose();
        }
    }
}
