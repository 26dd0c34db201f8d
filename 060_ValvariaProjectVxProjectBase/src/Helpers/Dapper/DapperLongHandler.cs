/*
 * Reads longs that arrive as either long or int; any other type throws.
 */
using Dapper;
using System;
using System.Data;

namespace Valvaria.Project.VxProjectBase.Helpers.Dapper;

internal class DapperLongHandler : SqlMapper.TypeHandler<long>
{
    public override void SetValue(IDbDataParameter parameter, long value)
    {
        parameter.Value = value;
    }

    public override long Parse(object value)
    {
        // Every int fits in a long, so widening needs no range check.
        if(value is int intValue)
            return intValue;
        else if(value is long longValue)
            return longValue;

        throw new Exception("Failed to parse long");
    }
}
