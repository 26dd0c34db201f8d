/*
 * Resolves CLR types to the DbType used for a Dapper parameter through one static dictionary. Each
 * nullable value type is listed beside its underlying type, so both declared forms resolve the
 * same way.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace Valvaria.Project.VxProjectBase.Helpers.Dapper;

/// <summary>
/// Only the listed types are keys: enums, TimeSpan, object and any other type are absent, so
/// indexing with them throws KeyNotFoundException and TryGetValue returns false. DBNull maps to
/// Object, char to StringFixedLength and byte[] to Binary. A boxed int? reports typeof(int) from
/// GetType, so the nullable keys are reached only when a declared type is looked up.
/// </summary>
internal class DapperTypeProvider
{
    /// <summary>
    /// Instances hold no state; every lookup goes through the static field.
    /// </summary>
    public DapperTypeProvider()
    {
    }


    /// <summary>
    /// Unsigned types share the signed DbType of the same width, so a uint above int.MaxValue or a
    /// ulong above long.MaxValue does not fit the target type. sbyte goes as Int16, which holds
    /// its negative values and which SQL Server accepts, unlike SByte.
    /// </summary>
    public static Dictionary<Type, DbType> TypeToDbType = new()
    {
        { typeof(DBNull), System.Data.DbType.Object },
        { typeof(byte), System.Data.DbType.Byte },
        { typeof(sbyte), System.Data.DbType.Int16 },
        { typeof(short), System.Data.DbType.Int16 },
        { typeof(ushort), System.Data.DbType.Int16 },
        { typeof(int), System.Data.DbType.Int32 },
        { typeof(uint), System.Data.DbType.Int32 },
        { typeof(long), System.Data.DbType.Int64 },
        { typeof(ulong), System.Data.DbType.Int64 },
        { typeof(float), System.Data.DbType.Single },
        { typeof(double), System.Data.DbType.Double },
        { typeof(decimal), System.Data.DbType.Decimal },
        { typeof(bool), System.Data.DbType.Boolean },
        { typeof(string), System.Data.DbType.String },
        { typeof(char), System.Data.DbType.StringFixedLength },
        { typeof(Guid), System.Data.DbType.Guid },
        { typeof(DateTime), System.Data.DbType.DateTime },
        { typeof(DateTimeOffset), System.Data.DbType.DateTimeOffset },
        { typeof(byte[]), System.Data.DbType.Binary },
        { typeof(byte?), System.Data.DbType.Byte },
        { typeof(sbyte?), System.Data.DbType.Int16 },
        { typeof(short?), System.Data.DbType.Int16 },
        { typeof(ushort?), System.Data.DbType.Int16 },
        { typeof(int?), System.Data.DbType.Int32 },
        { typeof(uint?), System.Data.DbType.Int32 },
        { typeof(long?), System.Data.DbType.Int64 },
        { typeof(ulong?), System.Data.DbType.Int64 },
        { typeof(float?), System.Data.DbType.Single },
        { typeof(double?), System.Data.DbType.Double },
        { typeof(decimal?), System.Data.DbType.Decimal },
        { typeof(bool?), System.Data.DbType.Boolean },
        { typeof(char?), System.Data.DbType.StringFixedLength },
        { typeof(Guid?), System.Data.DbType.Guid },
        { typeof(DateTime?), System.Data.DbType.DateTime },
        { typeof(DateTimeOffset?), System.Data.DbType.DateTimeOffset }
    };
}
