/*
 * Supplies the IDbTypeProvider passed into each context that DbContextFactory builds.
 */
using Valvaria.Project.EntityFrameworkModel.UserDb;

namespace Valvaria.Project.VxProjectBase.Factories;

public interface IDbTypeProviderFactory
{
    IDbTypeProvider CreateTypeProvider();
}
