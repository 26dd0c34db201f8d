/*
 * Builds EF Core options that bind each of the three project contexts to SQLite over a connection
 * supplied by the caller. Each method fills in the caller's builder, or a new one when none is
 * passed, so settings already on a passed builder are kept and that builder is changed in place.
 */
using Microsoft.EntityFrameworkCore;
using System.Data.Common;
using Valvaria.Project.EntityFrameworkModel;
using Valvaria.Project.VxProjectBase.Factories;

namespace Valvaria.Project.VxSqLite
{
    internal class SqLiteOptionsFactory : IDbContextOptionsFactory
    {
        public DbContextOptions CreateProjectSingleDbOptions(DbConnection connection, DbContextOptionsBuilder<ProjectSingleDbContext> options = null)
        {
            options = options ?? new DbContextOptionsBuilder<ProjectSingleDbContext>();

            // Passing the connection object rather than a string lets contexts share an existing
            // connection, such as the cached in-memory one.
            options.UseSqlite(connection);
            return options.Options;
        }

        public DbContextOptions CreateMetaDbOptions(DbConnection connection, DbContextOptionsBuilder<EntityFrameworkModel.MetaDb.MetaDbContext> options = null)
        {
            options = options ?? new DbContextOptionsBuilder<EntityFrameworkModel.MetaDb.MetaDbContext>();

            options.UseSqlite(connection);
            return options.Options;
        }

        public DbContextOptions CreateUserDbOptions(DbConnection connection, DbContextOptionsBuilder<EntityFrameworkModel.UserDb.UserDbContext> options = null)
        {
            options = options ?? new DbContextOptionsBuilder<EntityFrameworkModel.UserDb.UserDbContext>();

            options.UseSqlite(connection);
            return options.Options;
        }
    }
}
