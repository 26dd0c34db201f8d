using System.Data.Common;
using System.Text;
using Dapper;
using Valvaria.Merger.Logging;
using Valvaria.Project.Connection;
using Valvaria.Project.Database;
using Valvaria.Project.Shared;
using Valvaria.Project.VxProjectBase.Factories;
using Valvaria.Project.VxProjectBase.Helpers.Dapper;

namespace Valvaria.Project.VxProjectBase;

internal class DatabaseHandler : IDatabaseHandler
{
    /// <summary>
    /// Used only by GetRecordsCount, together with _metaDb.
    /// </summary>
    private readonly IRecordCountProvider _recordCountProvider;
    private readonly IDatabaseSizeProvider _databaseSizeProvider;
    private readonly IValvariaDbConnectionFactory _valvariaDbConnectionFactory;
    /// <summary>
    /// True when this handler wraps the meta database. The constructor uses it to pick the "META"
    /// or "USER" model, and it is passed on to the record count provider.
    /// </summary>
    private readonly bool _metaDb;
    private readonly ILogger _logger = Logger.Get<DatabaseHandler>();

    public DatabaseHandler(DatabaseModel model)
    {
        Model = model;
    }

    public DatabaseHandler(
        IDatabaseAddress databasePath,
        IDatabaseModelProvider databaseModelProvider,
        IRecordCountProvider recordCountProvider,
        IDatabaseSizeProvider databaseSizeProvider,
        IValvariaDbConnectionFactory valvariaDbConnectionFactory,
        IDatabaseModelTableProvider databaseTableProvider,
        bool metaDb
    )
    {
        _recordCountProvider = recordCountProvider;
        _databaseSizeProvider = databaseSizeProvider;
        _valvariaDbConnectionFactory = valvariaDbConnectionFactory;
        _metaDb = metaDb;
        Address = databasePath;
        // The model is read once, here, and every later use of Model reuses it.
        Model = databaseModelProvider.GetModelFromDatabase(metaDb ? "META" : "USER", Address, databaseTableProvider);
    }

    public IDatabaseAddress Address { get; }
    public DatabaseModel Model { get; }

    /// <summary>
    /// A failure is logged and reported as 0.0, so callers cannot tell a failed lookup from an
    /// empty database.
    /// </summary>
    public double GetDatabaseSizeInMegabytes()
    {
        try
        {
            return _databaseSizeProvider.GetDatabaseSizeInMegabytes(Address);
        }
        catch (Exception e)
        {
            _logger.Exception("GetDatabaseSize", e);
            return 0.0;
        }
    }

    /// <summary>
    /// A failure is logged and gives an empty list instead of an exception, so callers can sum or
    /// search the result without a null check.
    /// </summary>
    public IReadOnlyList<TableRecordCountInfo> GetRecordsCount()
    {
        try
        {
            return _recordCountProvider.GetRecordsCount(Address, _metaDb);
        }
        catch (Exception e)
        {
            _logger.Exception("GetRecordsCount", e);
            return Enumerable.Empty<TableRecordCountInfo>().ToList();
        }
    }

    public DbConnection CreateConnection()
    {
        return _valvariaDbConnectionFactory.CreateConnection(Address);
    }

    /// <summary>
    /// Only this helper accepts parametersTypes, so only statements run through it can bind
    /// dictionary values by their column type.
    /// </summary>
    public Task ExecuteAsync(
        DbConnection connection,
        string sql,
        object? parameters = null,
        object? parametersTypes = null,
        CancellationToken token = default
    )
    {
        // Buffered makes Dapper read all results before the task completes.
        return connection.ExecuteAsync(
            new CommandDefinition(sql, ParseParameters(parameters, parametersTypes), flags: CommandFlags.Buffered,cancellationToken: token)
        );
    }

    public Task<DbDataReader> ExecuteReaderAsync(
        DbConnection connection,
        string sql,
        object? parameters = null,
        CancellationToken token = default
    )
    {
        return connection.ExecuteReaderAsync(
            new CommandDefinition(sql, ParseParameters(parameters), flags: CommandFlags.Buffered,cancellationToken: token)
        );
    }

    /// <summary>
    /// Buffered makes Dapper read every row into memory, so the returned sequence can still be
    /// enumerated after the connection is disposed.
    /// </summary>
    public IEnumerable<T> Query<T>(DbConnection connection, string sql, object? parameters = null)
    {
        return connection.Query<T>(new CommandDefinition(
            sql, ParseParameters(parameters),
            flags: CommandFlags.Buffered
        ));
    }

    public Task<IEnumerable<T>> QueryAsync<T>(
        DbConnection connection,
        string sql,
        object? parameters = null,
        CancellationToken token = default
    )
    {
        return connection.QueryAsync<T>(new CommandDefinition(
            sql, ParseParameters(parameters), flags: CommandFlags.Buffered,cancellationToken: token
        ));
    }

    public T ExecuteScalar<T>(DbConnection connection, string sql, object? parameters = null)
    {
        return connection.ExecuteScalar<T>(new CommandDefinition(
            sql, ParseParameters(parameters),flags: CommandFlags.Buffered
        ));
    }

    public Task<T> ExecuteScalarAsync<T>(
        DbConnection connection,
        string sql,
        object? parameters = null,
        CancellationToken token = default
    )
    {
        return connection.ExecuteScalarAsync<T>(new CommandDefinition(
            sql, ParseParameters(parameters),flags: CommandFlags.Buffered, cancellationToken: token
        ));
    }

    /// <summary>
    /// Only SQLite databases are checked. Any other type returns true with an empty message, and
    /// the token is checked only once, before the work starts.
    /// </summary>
    public bool CheckDBIntegrity(out string message, object caller, bool throwError = true, CancellationToken token = default)
    {
        token.ThrowIfCancellationRequested();
        message = string.Empty;
        if (Address.Type != DatabaseType.SqLite)
        {
            return true;
        }

        using var connection = CreateConnection();
        connection.Open();
        using (var command = connection.CreateCommand())
        {
            try
            {
                // SQLite returns one row per broken foreign key: table, rowid, parent table and
                // foreign key index. Each row becomes one line of the message.
                command.CommandText = "PRAGMA foreign_key_check;";
                var reader = command.ExecuteReader();
                var sb = new StringBuilder();
                while (reader.Read())
                {
                    sb.AppendLine(
                        $"Table: {reader.GetValue(0)} RowId: {reader.GetValue(1)}, Parent: {reader.GetValue(2)}, FKId: {reader.GetValue(3)}");
                }

                if (sb.Length > 0)
                {
                    message = string.Format(ValvaRiaProjectTranslations.DatabaseNameMessage, Model.Name) +
                              ValvaRiaProjectTranslations.BrokenConstraintsMessage + sb.ToString();
                    if (throwError)
                    {
                        throw new Exception(message);
                    }

                    return false;
                }

                reader.Close();

                command.CommandText = "PRAGMA integrity_check;";
                reader = command.ExecuteReader();
                reader.Read();
                if (reader.GetString(0).ToLower() != "ok")
                {
                    message = string.Format(ValvaRiaProjectTranslations.DatabaseNameMessage, Model.Name) +
                              ValvaRiaProjectTranslations.IntegrityFailedMessage;
                    if (throwError)
                    {
                        throw new Exception(message);
                    }

                    return false;
                }

                reader.Close();
                return true;
            }
            catch (Exception e)
            {
                _logger.Exception("DatabaseIntegrityCheck", e, caller.ToString());
                return false;
            }
        }
    }

    /// <summary>
    /// Only an IDictionary&lt;string, object?&gt; is converted; anonymous objects and
    /// DynamicParameters pass through unchanged. For example, { "Id": someGuid, "Name": 5 } with
    /// types { "Name": String } binds Id as a string by its value type and Name as the string "5"
    /// by its column type.
    /// </summary>
    private static object? ParseParameters(
        object? parameters,
        object? parametersTypes = null
    )
    {
        if (parameters is not IDictionary<string, object?> values)
        {
            return parameters;
        }

        var parametersTypesValues = parametersTypes as IDictionary<string, ColumnDataType>;

        var dynamicParameters = new DynamicParameters();
        foreach (var key in values.Keys)
        {
            var value = values[key];
            if (parametersTypesValues != null && parametersTypesValues.ContainsKey(key))
            {
                ParseParametersByColumnType(dynamicParameters, key, value, parametersTypesValues[key]);
            }
            else
            {
                ParseParameterByValue(dynamicParameters, key, value);
            }
        }

        return dynamicParameters;
    }

    /// <summary>
    /// Null and DBNull bind as untyped null, and a Guid is sent as its string form. Any other value
    /// is typed by looking up its runtime type in DapperTypeProvider.TypeToDbType.
    /// </summary>
    private static void ParseParameterByValue(
        DynamicParameters dynamicParameters,
        string key,
        object? value
    )
    {
        switch (value)
        {
            case null or DBNull:
                dynamicParameters.Add(key, null);
                break;
            case Guid _:
                dynamicParameters.Add(key, value.ToString(), DapperTypeProvider.TypeToDbType[typeof(string)]);
                break;
            default:
                dynamicParameters.Add(key, value, DapperTypeProvider.TypeToDbType[value.GetType()]);
                break;
        }
    }

    private static void ParseParametersByColumnType(
        DynamicParameters dynamicParameters,
        string key,
        object? value,
        ColumnDataType valueType
    )
    {
        switch (value)
        {
            // The null case comes first, so the later cases only ever see non-null values. A null
            // still carries the column's DbType.
            case null or DBNull:
            {
                dynamicParameters.Add(key, null, DapperColumnTypeProvider.ColumnTypeToDbType[valueType]);
                break;
            }

            case not null when valueType == ColumnDataType.String:
            {
                dynamicParameters.Add(key, value.ToString(), DapperTypeProvider.TypeToDbType[typeof(string)]);
                break;
            }

            case not null when valueType == ColumnDataType.DateTime:
            {
                // The value is accepted either as a DateTime or as text that DateTime.TryParse can
                // read; if neither works, no parameter is added under this key.
                if (value is DateTime date || DateTime.TryParse(value?.ToString(), out date))
                {
                    dynamicParameters.Add(key, date, DapperTypeProvider.TypeToDbType[typeof(DateTime)]);
                }

                break;
            }

            default:
                dynamicParameters.Add(key, value, DapperColumnTypeProvider.ColumnTypeToDbType[valueType]);
                break;
        }
    }
}
