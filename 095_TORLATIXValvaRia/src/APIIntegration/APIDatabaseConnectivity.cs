/*
 * Resolves and checks the connection settings of a project database and of the meta database that
 * project points to, for either a SQLite file or a SQL Server database. A file path is turned into
 * a SQLite ConnectionInfo and sent through the same dispatcher as a ConnectionInfo the caller
 * builds. The dispatcher picks the SQLite or SQL Server worker by DatabaseType. Each worker opens
 * the project database through a ValvaRiaDataDbConProvider and asks the project API for the stored
 * meta connection. It then probes that connection with a second provider, and falls back to the
 * API's TryToFindAndUpdateValidMetaConnectionInfo when the probe fails.
 */
using System.Data.Common;
using System.IO;
using TORLATIX.Data;
using ValvaRia.API.Data;
using ValvaRia.API.Data.DbConProvider;
using ValvaRia.API.Data.ProjectDatabase;
using SqliteConnectionProvider = TORLATIX.Data.SQLITE.ConnectionProvider;
using SqlServerConnectionProvider = TORLATIX.Data.MSSQL.ConnectionProvider;

namespace TORLATIX.ValvaRia.APIIntegration
{
  public class APIDatabaseConnectivity
  {
    public static bool TryGetValidDatabaseConnectionInfos(string projectDbFile, out ConnectionInfo projectConnectionInfo,
      out ConnectionInfo metaConnectionInfo)
    {
      projectConnectionInfo = null;
      metaConnectionInfo = null;
      // A null path, or one that names no existing file, returns false with both outputs null; any
      // other path gets the dispatcher's result.
      if (projectDbFile == null || !File.Exists(projectDbFile))
      {
        return false;
      }

      // Splits the path for the dispatcher, e.g. C:\data\proj.db gives ServerOrPath C:\data and
      // DatabaseName proj.db; the SQLite worker joins them again with Path.Combine.
      ConnectionInfo connInfo = new ConnectionInfo(DatabaseType.SQLite);
      connInfo.ServerOrPath = Path.GetDirectoryName(projectDbFile);
      connInfo.DatabaseName = Path.GetFileName(projectDbFile);
      return TryGetValidDatabaseConnectionInfos(connInfo, out projectConnectionInfo, out metaConnectionInfo);
    }

    public static bool TryGetValidDatabaseConnectionInfos(ConnectionInfo connInfo, out ConnectionInfo projectConnectionInfo,
      out ConnectionInfo metaConnectionInfo)
    {
      if (connInfo != null && connInfo.DatabaseType == DatabaseType.SQLite)
      {
        return TryGetValidDatabaseConnectionInfos_SQLite(connInfo, out projectConnectionInfo, out metaConnectionInfo);
      }

      if (connInfo != null && connInfo.DatabaseType == DatabaseType.SqlServer)
      {
        return TryGetValidDatabaseConnectionInfos_SqlServer(connInfo, out projectConnectionInfo, out metaConnectionInfo);
      }

      // Reached for a null connInfo or for any DatabaseType other than SQLite and SqlServer.
      projectConnectionInfo = null;
      metaConnectionInfo = null;
      return false;
    }


    /// <summary>
    /// The return value reports only whether the meta database is reachable. projectConnectionInfo
    /// is filled as soon as the project database opens, and metaConnectionInfo is filled whenever
    /// the project API yields a meta connection, so either output can be non-null when false is
    /// returned.
    /// </summary>
    private static bool TryGetValidDatabaseConnectionInfos_SQLite(ConnectionInfo connInfo,
      out ConnectionInfo projectConnectionInfo, out ConnectionInfo metaConnectionInfo)
    {
      projectConnectionInfo = null;
      metaConnectionInfo = null;
      string dbFile = Path.Combine(connInfo.ServerOrPath, connInfo.DatabaseName);
      ValvaRiaDataDbConProvider dbConProvider = new ValvaRiaDataDbConProvider(SqliteConnectionProvider.CreateConnectionString(dbFile), connectionString =>
      {
        return SqliteConnectionProvider.CreateConnection(connectionString);
      });
      // Needs both a successful provider call and IsAccessible; otherwise the method returns false
      // with both outputs still null.
      if (dbConProvider.GetConnectionInfo().IsSuccess(out var dbConInfo) && dbConInfo.IsAccessible)
      {
        projectConnectionInfo = new ConnectionInfo(DatabaseType.SQLite);
        // Built from the Datasource the provider reports, not from the path the caller passed in.
        projectConnectionInfo.ServerOrPath = Path.GetDirectoryName(dbConInfo.Datasource);
        projectConnectionInfo.DatabaseName = Path.GetFileName(dbConInfo.Datasource);

        ValvaRiaProjectDatabaseAPI projectDatabaseAPI;
        ValvaRiaDbConnectionInfo metaInfo;
        if (ValvaRiaAPIDataProjectDatabase.GetApi(dbConInfo).IsSuccess(out projectDatabaseAPI) &&
            projectDatabaseAPI.GetMetaConnectionInfo().IsSuccess(out metaInfo))
        {
          // Searches before probing when the stored meta entry is already marked inaccessible or
          // its Datasource is a relative path such as meta.db; if that search fails, the stored
          // value is still probed below.
          if (!metaInfo.IsAccessible || !Path.IsPathRooted(metaInfo.Datasource))
          {
            if (projectDatabaseAPI.TryToFindAndUpdateValidMetaConnectionInfo().IsSuccess(out var searchedInfo))
            {
              metaInfo = searchedInfo;
            }
          }
          bool metaReachable = true;
          // On success the assignment inside the condition swaps in the probed info before
          // IsAccessible is tested, so the outputs describe the connection as the provider saw it;
          // a failed probe or an inaccessible result leads to another search.
          if ((new ValvaRiaDataDbConProvider(SqliteConnectionProvider.CreateConnectionString(metaInfo.Datasource), connectionString =>
              {
                return SqliteConnectionProvider.CreateConnection(connectionString);
              })).GetConnectionInfo().IsSuccess(out var checkedInfo) == false || (metaInfo = checkedInfo).IsAccessible == false)
          {
            metaReachable = false;
            // If this search fails, or the found entry cannot be probed, metaReachable stays false
            // and the outputs are built from the last metaInfo held.
            if (projectDatabaseAPI.TryToFindAndUpdateValidMetaConnectionInfo().IsSuccess(out var foundInfo))
            {
              metaInfo = foundInfo;
              if ((new ValvaRiaDataDbConProvider(SqliteConnectionProvider.CreateConnectionString(metaInfo.Datasource), connectionString =>
              {
                return SqliteConnectionProvider.CreateConnection(connectionString);
              })).GetConnectionInfo().IsSuccess(out checkedInfo))
              {
                metaInfo = checkedInfo;
                metaReachable = metaInfo.IsAccessible;
              }
            }
          }
          metaConnectionInfo = new ConnectionInfo(DatabaseType.SQLite);
          metaConnectionInfo.ServerOrPath = Path.GetDirectoryName(metaInfo.Datasource);
          metaConnectionInfo.DatabaseName = Path.GetFileName(metaInfo.Datasource);
          return metaReachable;
        }
      }

      return false;
    }

    /// <summary>
    /// Follows the SQLite worker's steps but has no early search for relative paths; here too the
    /// outputs may be filled while false is returned.
    /// </summary>
    private static bool TryGetValidDatabaseConnectionInfos_SqlServer(ConnectionInfo connInfo,
      out ConnectionInfo projectConnectionInfo,
      out ConnectionInfo metaConnectionInfo)
    {
      projectConnectionInfo = null;
      metaConnectionInfo = null;
      // The project connection string gets the caller's Options, while the meta probes below pass
      // an empty options string.
      ValvaRiaDataDbConProvider dbConProvider = new ValvaRiaDataDbConProvider(SqlServerConnectionProvider.CreateConnectionString(connInfo.DataSource, connInfo.DatabaseName,
        connInfo.IntegratedSecurity, connInfo.UserName, connInfo.Password, connInfo.Options), connectionString =>
      {
        return SqlServerConnectionProvider.CreateConnection(connectionString);
      });
      ValvaRiaDbConnectionInfo dbConInfo;
      if (dbConProvider.GetConnectionInfo().IsSuccess(out dbConInfo) && dbConInfo.IsAccessible)
      {
        projectConnectionInfo = new ConnectionInfo(DatabaseType.SqlServer);
        // The reported server is split so that ServerOrPath holds the server name and Service the
        // instance name; credentials, including the password, are copied as the provider reports
        // them.
        projectConnectionInfo.ServerOrPath = dbConInfo.GetDbServerName();
        projectConnectionInfo.Service = dbConInfo.GetDbServerInstanceName();
        projectConnectionInfo.DatabaseName = dbConInfo.DatabaseName;
        projectConnectionInfo.IntegratedSecurity = dbConInfo.UseIntegratedSecurity;
        projectConnectionInfo.UserName = dbConInfo.UserName;
        projectConnectionInfo.Password = dbConInfo.Password;

        ValvaRiaProjectDatabaseAPI projectDatabaseAPI;
        ValvaRiaDbConnectionInfo metaInfo;
        if (ValvaRiaAPIDataProjectDatabase.GetApi(dbConInfo).IsSuccess(out projectDatabaseAPI) &&
            projectDatabaseAPI.GetMetaConnectionInfo().IsSuccess(out metaInfo))
        {
          bool metaReachable = true;
          // As in the SQLite worker, a successful probe replaces metaInfo through the assignment
          // before IsAccessible is checked.
          if ((new ValvaRiaDataDbConProvider(
                  SqlServerConnectionProvider.CreateConnectionString(metaInfo.Datasource, metaInfo.DatabaseName,
                    metaInfo.UseIntegratedSecurity, metaInfo.UserName, metaInfo.Password, string.Empty),
                  connectionString =>
                  {
                    return SqlServerConnectionProvider.CreateConnection(connectionString);
                  })).GetConnectionInfo().IsSuccess(out var checkedInfo) == false || (metaInfo = checkedInfo).IsAccessible == false)
          {
            metaReachable = false;
            // A failed search leaves metaReachable false; a found entry that probes successfully
            // sets it to that entry's IsAccessible.
            if (projectDatabaseAPI.TryToFindAndUpdateValidMetaConnectionInfo().IsSuccess(out var foundInfo))
            {
              metaInfo = foundInfo;
              if ((new ValvaRiaDataDbConProvider(
                SqlServerConnectionProvider.CreateConnectionString(metaInfo.Datasource, metaInfo.DatabaseName,
                  metaInfo.UseIntegratedSecurity, metaInfo.UserName, metaInfo.Password, string.Empty),
                connectionString =>
                {
                  return SqlServerConnectionProvider.CreateConnection(connectionString);
                })).GetConnectionInfo().IsSuccess(out checkedInfo))
              {
                metaInfo = checkedInfo;
                metaReachable = metaInfo.IsAccessible;
              }

            }

          }
          metaConnectionInfo = new ConnectionInfo(DatabaseType.SqlServer);
          metaConnectionInfo.ServerOrPath = metaInfo.GetDbServerName();
          metaConnectionInfo.Service = metaInfo.GetDbServerInstanceName();
          metaConnectionInfo.DatabaseName = metaInfo.DatabaseName;
          metaConnectionInfo.IntegratedSecurity = metaInfo.UseIntegratedSecurity;
          metaConnectionInfo.UserName = metaInfo.UserName;
          metaConnectionInfo.Password = metaInfo.Password;
          return metaReachable;
        }

      }
      return false;
    }
  }

}
