/*
 * Reads ints that the provider may return as long; any other type throws.
 */
using Dapper;
using System;
using System.Data;

namespace Valvaria.Project.VxProjectBase.Helpers.Dapper;

internal class DapperIntHandler : SqlMapper.TypeHandler<int>
{
    public override void SetValue(IDbDataParameter parameter, int value)
    {
        parameter.Value = value;
    }

    public override int Parse(object value)
    {
        // In an unchecked context the long cast wraps, so 2147483648 becomes -2147483648.
        if(value is int intValue)
            return intValue;
        else if(value is long longValue)
            return (int)longValue;

        throw new Exception("Failed to parse int");
    }
}
