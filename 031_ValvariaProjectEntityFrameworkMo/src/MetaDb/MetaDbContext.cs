/*
 * Configures an Entity Framework Core context on top of its generated base model, setting store
 * column types for Guid, DateTime and long properties, and closes the database connection when the
 * context is disposed.
 */
using Microsoft.EntityFrameworkCore;
using System;
using Valvaria.Project.EntityFrameworkModel.Helpers;
using Valvaria.Project.EntityFrameworkModel.UserDb;

namespace Valvaria.Project.EntityFrameworkModel.MetaDb
{
    public class MetaDbContext : MetaDbContextGenerated
    {
        public MetaDbContext(
            DbContextOptions options,
            IDbTypeProvider dbTypeProvider
        ) :
            base(options, dbTypeProvider)
        {
        }

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            base.OnModelCreating(modelBuilder);

            // These calls run after the base configuration, so they act on the model it built; the
            // DateTime type name comes from the injected provider, not a literal.
            modelBuilder.UpdateColumnType<Guid>("UNIQUEIDENTIFIER");
            modelBuilder.UpdateColumnType<DateTime>(_dbTypeProvider.DateTimeTypeName);
            modelBuilder.UpdateColumnType<long>("BIGINT");
        }

        private bool _disposed;

        public override void Dispose()
        {
            // A second Dispose call returns here, so closing and the base dispose run once.
            if (_disposed)
                return;
            _disposed = true;
            // If Database is null or CanConnect is false, closing is skipped and the base dispose
            // still runs.
            if (Database?.CanConnect() ?? false)
            {
                var dbConnection = Database.GetDbConnection();
                if (dbConnection != null)
                {
                    dbConnection.Close();
                    dbConnection.Dispose();
                }
            }

            base.Dispose();
        }
    }
}
