/*
 * Holds one column's name, parameter name, value, DbType and SET/WHERE role for a generated
 * UPDATE, and renders its "[field]=param" fragment, or "[field]=null" when the value is null.
 */
using System.Data;

namespace ValvaRia.API.Data.DbConProvider.Helpers
{
    class CommandParameter
    {
        public string? TableName;
        public string? FieldName;
        public string? ParameterName;
        public DbType ParameterDataType;
        public object? Value;
        public bool ForUpdate;
        public bool ForQuery;

        public string GetSqlText() => Value is null ? $"[{FieldName}]=null" : $"[{FieldName}]={ParameterName}";
    }
}
