/*
 * Registers custom Dapper handlers for bool, long, int, decimal and Guid. It also removes Dapper's
 * built-in type maps for each of these types and its nullable form, so values of these types pass
 * through the handlers.
 */
using Dapper;
using System;

namespace Valvaria.Project.VxProjectBase.Helpers.Dapper;

internal static class DapperConfigurator
{
    /// <summary>
    /// Alters Dapper's process-wide SqlMapper state, so it must run before any query that relies on
    /// the handlers.
    /// </summary>
    public static void ConfigureDapperMappings()
    {
        SqlMapper.AddTypeHandler(new DapperBoolHandler());
        SqlMapper.RemoveTypeMap(typeof(bool));
        SqlMapper.RemoveTypeMap(typeof(bool?));

        SqlMapper.AddTypeHandler(new DapperLongHandler());
        SqlMapper.RemoveTypeMap(typeof(long));
        SqlMapper.RemoveTypeMap(typeof(long?));

        SqlMapper.AddTypeHandler(new DapperIntHandler());
        SqlMapper.RemoveTypeMap(typeof(int));
        SqlMapper.RemoveTypeMap(typeof(int?));

        SqlMapper.AddTypeHandler(new DapperDecimalHandler());
        SqlMapper.RemoveTypeMap(typeof(decimal));
        SqlMapper.RemoveTypeMap(typeof(decimal?));

        SqlMapper.AddTypeHandler(new DapperGuidHandler());
        SqlMapper.RemoveTypeMap(typeof(Guid));
        SqlMapper.RemoveTypeMap(typeof(Guid?));
    }
}
