/*
 * Returns a new SqliteTypeProvider from each CreateTypeProvider call, so callers never share one
 * instance.
 */
using Valvaria.Project.EntityFrameworkModel.UserDb;
using Valvaria.Project.VxProjectBase.Factories;

namespace Valvaria.Project.VxSqLite
{
    internal class SqliteTypeProviderFactory : IDbTypeProviderFactory
    {
        public IDbTypeProvider CreateTypeProvider()
        {
            return new SqliteTypeProvider();
        }        
    }
}
