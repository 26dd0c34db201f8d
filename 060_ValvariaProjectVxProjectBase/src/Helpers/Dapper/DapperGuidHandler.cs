/*
 * Stores Guids as 36-character hyphenated text and reads back either a Guid value or that same
 * text.
 */
using Dapper;
using System;
using System.Data;
using System.Globalization;

namespace Valvaria.Project.VxProjectBase.Helpers.Dapper;

internal class DapperGuidHandler : SqlMapper.TypeHandler<Guid>
{
    public override void SetValue(IDbDataParameter parameter, Guid value)
    {
        parameter.Value = value.ToString("D", CultureInfo.InvariantCulture);
    }

    public override Guid Parse(object value)
    {
        if(value is Guid)
            return (Guid)value;
        // TryParseExact with D rejects text with braces or parentheses and text without hyphens,
        // so those inputs reach the throw.
        if(value is string text && Guid.TryParseExact(text, "D", out var guid))
            return guid;

        throw new Exception("Failed to parse GUID from database");
    }
}
