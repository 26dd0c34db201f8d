/*
 * Turns an existing DbConnection into EF Core options for the meta, user and project-single
 * contexts, each optionally starting from a builder typed to that context.
 */
using Valvaria.Project.EntityFrameworkModel;
using Valvaria.Project.EntityFrameworkModel.MetaDb;
using Valvaria.Project.EntityFrameworkModel.UserDb;
using Microsoft.EntityFrameworkCore;
using System.Data.Common;

namespace Valvaria.Project.VxProjectBase.Factories;

public interface IDbContextOptionsFactory
{
    DbContextOptions CreateUserDbOptions(DbConnection connection, DbContextOptionsBuilder<UserDbContext>? options = null);
    DbContextOptions CreateMetaDbOptions(DbConnection connection, DbContextOptionsBuilder<MetaDbContext>? options = null);
    /// <summary>
    /// Defaults to null like the other two methods, though the parameter is not marked nullable.
    /// </summary>
    DbContextOptions CreateProjectSingleDbOptions(
        DbConnection connection,
        DbContextOptionsBuilder<ProjectSingleDbContext> options = null);
}
