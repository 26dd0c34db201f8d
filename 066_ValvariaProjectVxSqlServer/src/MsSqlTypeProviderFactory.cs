/*
 * Hands out a new SQL Server type provider on each call and keeps no shared state.
 */
using Valvaria.Project.EntityFrameworkModel.UserDb;
using Valvaria.Project.VxProjectBase.Factories;

namespace Valvaria.Project.VxSqlServer
{
    internal class MsSqlTypeProviderFactory : IDbTypeProviderFactory
    {
        public IDbTypeProvider CreateTypeProvider() => new SqlServerTypeProvider();
    }
}
