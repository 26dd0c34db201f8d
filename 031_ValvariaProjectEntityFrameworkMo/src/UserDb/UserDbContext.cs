/*
 * Extends the generated user-database context by mapping Guid, DateTime and long properties to
 * explicit column types once the generated model is built. The DateTime type comes from the
 * injected type provider. Dispose runs once: when the database can connect it closes and disposes
 * the connection, then calls the base disposal.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Valvaria.Project.EntityFrameworkModel.Helpers;

namespace Valvaria.Project.EntityFrameworkModel.UserDb
{
    public class UserDbContext : UserDbContextGenerated
    {
        public UserDbContext(DbContextOptions options, IDbTypeProvider dbTypeProvider)
            : base(options, dbTypeProvider)
        { }

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            // Runs first, so the type overrides below come after the generated configuration.
            base.OnModelCreating(modelBuilder);

            modelBuilder.UpdateColumnType<Guid>("UNIQUEIDENTIFIER");
            modelBuilder.UpdateColumnType<DateTime>(_dbTypeProvider.DateTimeTypeName);
            modelBuilder.UpdateColumnType<long>("BIGINT");
        }

        private bool _disposed;

        public override void Dispose()
        {
            if (_disposed)
                return;
            // The flag is set before the connection work, so a second call returns at once even if
            // closing throws.
            _disposed = true;
            if (Database?.CanConnect() ?? false)
            {
                Database.GetDbConnection()?.Close();
                Database.GetDbConnection()?.Dispose();
            }
            base.Dispose();
        }
    }
}
