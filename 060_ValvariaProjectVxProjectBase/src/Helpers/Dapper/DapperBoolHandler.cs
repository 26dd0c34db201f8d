/*
 * Dapper type handler for bool columns: parameters are written as the plain bool, and values read
 * back are converted by Parse.
 */
using System;
using System.Data;
using Dapper;

namespace Valvaria.Project.VxProjectBase.Helpers.Dapper
{
    internal class DapperBoolHandler : SqlMapper.TypeHandler<bool>
    {
        public override void SetValue(IDbDataParameter parameter, bool value)
        {
            parameter.Value = value;
        }

        public override bool Parse(object value)
        {
            if (value is bool boolValue)
                return boolValue;

            // Integers count as true only when above zero, so 0 and -1 both give false; any other
            // runtime type, such as a string or a short, reaches the throw.
            if (value is int iValue)
                return iValue > 0;

            if (value is long lValue)
                return lValue > 0;

            throw new Exception("Failed to parse bool");
        }
    }
}
