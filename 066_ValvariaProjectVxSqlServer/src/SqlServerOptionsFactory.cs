/*
 * Produces EF Core options that point the project, meta and user database contexts at SQL Server
 * over a connection the caller supplies. Each method extends a builder it is given, keeping
 * earlier settings, or starts a new one when none is passed. It then returns the built options.
 */
using System.Data.Common;
using Microsoft.EntityFrameworkCore;
using Valvaria.Project.EntityFrameworkModel;
using Valvaria.Project.EntityFrameworkModel.MetaDb;
using Valvaria.Project.EntityFrameworkModel.UserDb;
using Valvaria.Project.VxProjectBase.Factories;

namespace Valvaria.Project.VxSqlServer
{
    internal class SqlServerOptionsFactory : IDbContextOptionsFactory
    {
        public DbContextOptions CreateProjectSingleDbOptions(DbConnection connection, DbContextOptionsBuilder<ProjectSingleDbContext> options = null)
        {
            options = options ?? new DbContextOptionsBuilder<ProjectSingleDbContext>();
            // The passed builder is changed in place, so the caller's instance also ends up
            // configured for SQL Server.
            options.UseSqlServer(connection);
            return options.Options;
        }

        public DbContextOptions CreateMetaDbOptions(DbConnection connection, DbContextOptionsBuilder<MetaDbContext> options = null)
        {
            options = options ?? new DbContextOptionsBuilder<MetaDbContext>();

            options.UseSqlServer(connection);
            return options.Options;
        }

        public DbContextOptions CreateUserDbOptions(DbConnection connection, DbContextOptionsBuilder<UserDbContext> options = null)
        {
            options = options ?? new DbContextOptionsBuilder<UserDbContext>();
            options.UseSqlServer(connection);
            return options.Options;
        }
    }
}
