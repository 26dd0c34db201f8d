/*
 * Writes decimals unchanged and reads them back whether the provider returns double, long or
 * decimal; any other type throws.
 */
using Dapper;
using System;
using System.Data;

namespace Valvaria.Project.VxProjectBase.Helpers.Dapper;

internal class DapperDecimalHandler : SqlMapper.TypeHandler<decimal>
{
    public override void SetValue(IDbDataParameter parameter, decimal value)
    {
        parameter.Value = value;
    }

    public override decimal Parse(object value)
    {
        // The double-to-decimal cast throws OverflowException for NaN, infinity or values beyond
        // decimal's range.
        if(value is double doubleValue)
            return (decimal)doubleValue;
        else if(value is long longValue)
            return longValue;
        else if(value is decimal decimalValue)
            return decimalValue;

        throw new Exception("Failed to parse decimal");
    }
}
