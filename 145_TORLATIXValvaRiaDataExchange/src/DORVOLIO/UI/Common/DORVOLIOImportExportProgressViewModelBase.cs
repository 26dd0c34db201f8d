/*
 * Holds the state and connection helpers that the import and export progress steps share. Each of
 * its three flags raises PropertyChanged through OnPropertyChanged whenever it is set, so a bound
 * view can react when a concrete subclass finishes the exchange or changes the buttons. Subclasses
 * supply PerformExchange and ProgressUpdated, and the hosting view assigns Logger.
 * PrepareDbConnection fills the user, meta and system fields from the running environment.
 * SetDatabaseProperties can then overwrite the user fields and server names for one project taken
 * from the project directory.
 */
#nullable enable
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Model;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Common;
using TORLATIX.ValvaRia.DataExchange.Base.BLL;
using TORLATIX.ValvaRia.DataExchange.Base.Database;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.UI.Common;

/// <summary>
/// Base class for import/export view models. Provides the common
/// database-connection preparation and target-selection logic shared
/// by both export and import wizard steps.
/// </summary>
public abstract class DORVOLIOImportExportProgressViewModelBase : IAMEImportExportProgressViewModel
{
    private bool _exchangeCompleted;
    private bool _finishButtonVisible;
    private bool _cancelButtonVisible;

    public abstract event Action<DataExchangeProgressInfo>? ProgressUpdated;
    /// <summary>
    /// The null-forgiving initializer only silences the nullable warning; the value stays null
    /// until the hosting view assigns a logger.
    /// </summary>
    public DataExchangeLogger Logger { get; set; } = null!;
    public abstract void PerformExchange();

    // IAMEImportExportProgressViewModel
    public bool ExchangeCompleted
    {
        get => _exchangeCompleted;
        // PropertyChanged fires on every set, even when the value is unchanged.
        set { _exchangeCompleted = value; OnPropertyChanged(); }
    }

    public bool FinishButtonVisible
    {
        get => _finishButtonVisible;
        set { _finishButtonVisible = value; OnPropertyChanged(); }
    }

    public bool CancelButtonVisible
    {
        get => _cancelButtonVisible;
        set { _cancelButtonVisible = value; OnPropertyChanged(); }
    }

    /// <inheritdoc/>
    public event PropertyChangedEventHandler? PropertyChanged;

    /// <summary>
    /// CallerMemberName fills propertyName with the calling property's name, so setters call this
    /// without arguments; the null-conditional invoke does nothing when there are no subscribers.
    /// </summary>
    protected void OnPropertyChanged([CallerMemberName] string? propertyName = null)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    /// <summary>
    /// Fills the given connection-property record from the database
    /// connectors of the current ValvaRia environment.
    /// </summary>
    protected void PrepareDbConnection(DbConnectionProperties dbConProp)
    {
        // User DB
        dbConProp.WcuserDatabase = TORLATIXCommon.Application.Environment.UserDatabase.Connector.InformationEx.DatabaseName;
        // All seven user-database values come from the same InformationEx object, so the record
        // mirrors the environment's user-database connector.
        dbConProp.WcuserServer = TORLATIXCommon.Application.Environment.UserDatabase.Connector.InformationEx.DataSource;
        dbConProp.WcuserUsername = TORLATIXCommon.Application.Environment.UserDatabase.Connector.InformationEx.UserName;
        dbConProp.WcuserPassword = TORLATIXCommon.Application.Environment.UserDatabase.Connector.InformationEx.Password;
        dbConProp.WcuserDbType = TORLATIXCommon.Application.Environment.UserDatabase.Connector.InformationEx.DatabaseType;
        dbConProp.WcuserAutentication = TORLATIXCommon.Application.Environment.UserDatabase.Connector.InformationEx.Authentication;
        dbConProp.WcuserOptions = TORLATIXCommon.Application.Environment.UserDatabase.Connector.InformationEx.Options;

        // Meta DB
        dbConProp.WcmetaDatabase = TORLATIXCommon.Application.Environment.MetaDatabase.Connector.InformationEx.DatabaseName;
        dbConProp.WcmetaServer = TORLATIXCommon.Application.Environment.MetaDatabase.Connector.InformationEx.DataSource;
        dbConProp.WcmetaUsername = TORLATIXCommon.Application.Environment.MetaDatabase.Connector.InformationEx.UserName;
        dbConProp.WcmetaPassword = TORLATIXCommon.Application.Environment.MetaDatabase.Connector.InformationEx.Password;
        dbConProp.WcmetaDbType = TORLATIXCommon.Application.Environment.MetaDatabase.Connector.InformationEx.DatabaseType;
        dbConProp.WcmetaAutentication = TORLATIXCommon.Application.Environment.MetaDatabase.Connector.InformationEx.Authentication;
        dbConProp.WcmetaOptions = TORLATIXCommon.Application.Environment.MetaDatabase.Connector.InformationEx.Options;

        // System DB
        dbConProp.WcsysDatabase = TORLATIXCommon.Application.Environment.SystemConnector.InformationEx.DatabaseName;
        // The system entries are read from SystemConnector directly, not through a database
        // object's Connector as the user and meta entries are.
        dbConProp.WcsysServer = TORLATIXCommon.Application.Environment.SystemConnector.InformationEx.DataSource;
        dbConProp.WcsysUsername = TORLATIXCommon.Application.Environment.SystemConnector.InformationEx.UserName;
        dbConProp.WcsysPassword = TORLATIXCommon.Application.Environment.SystemConnector.InformationEx.Password;
        dbConProp.WcsysDbType = TORLATIXCommon.Application.Environment.SystemConnector.InformationEx.DatabaseType;
        dbConProp.WcsysAutentication = TORLATIXCommon.Application.Environment.SystemConnector.InformationEx.Authentication;
        dbConProp.WcsysOptions = TORLATIXCommon.Application.Environment.SystemConnector.InformationEx.Options;
    }

    /// <summary>
    /// Looks up connection details for the selected project in the
    /// project directory, merging them into the given connection-property
    /// record. Returns the key of the matching project directory entry.
    /// </summary>
    protected string SetDatabaseProperties(
        string sSelectedDatabase,
        DbConnectionProperties connectionProperties,
        FileName fileName,
        ErrorLogger errorLogger)
    {
        // Used only further down, where it receives the project GUID and the record in
        // GetMetaDatabaseName.
        var createDatabase = new CreateDatabase();

        // Each lookup result starts empty, and databaseType starts at its default, so without a
        // matching row the method returns an empty key.
        string sProjectGuid = string.Empty;
        string currentDbkey = string.Empty;
        string sProjectKey = string.Empty;
        TORLATIX.Data.DatabaseType databaseType = default;
        string sServerOrPath = string.Empty;
        string sService = string.Empty;
        string sUser = string.Empty;
        string sPassword = string.Empty;
        string sAuthentication = string.Empty;
        string sDatabaseOption = string.Empty;

        var existingDatabases = fileName.ExistingDatabases;

        // First pass: rows whose PDIR_Key equals the selected name set PDIR_PK as the current
        // project, and the last match wins; if none matches, fileName.CurrentProject keeps its
        // earlier value.
        foreach (var item in existingDatabases.Rows.Cast<System.Data.DataRow>().Where(row => (string)row["PDIR_Key"] == sSelectedDatabase).ToArray())
        {
            fileName.CurrentProject = item["PDIR_PK"].ToString();
            currentDbkey = item["PDIR_Key"].ToString()!;
        }

        // Second pass matches the first column against that current project, and again the last
        // matching row overwrites the values read before it.
        foreach (var row in existingDatabases.Rows.Cast<System.Data.DataRow>().Where(row => fileName.CurrentProject == row[0].ToString()))
        {
            sProjectKey = row["PDIR_Key"].ToString()!;
            sSelectedDatabase = row["PDIR_Database"].ToString()!;
            databaseType = TORLATIX.Data.DataExchange.TypeConverter.SetDbType(row["PDIR_DatabaseType"].ToString()!);
            sServerOrPath = row["PDIR_ServerOrPath"].ToString()!;
            sService = row["PDIR_Service"].ToString()!;

            // A non-blank service is joined to the server with a backslash, so server srv01 with
            // service INST gives srv01\INST; a blank or whitespace-only service leaves the server
            // as it is.
            if (sService.Trim() != "")
            {
                sServerOrPath = sServerOrPath + "\\" + sService;
            }

            sProjectGuid = row["PDIR_GUID_REF"].ToString()!;
            sUser = row["PDIR_User"].ToString()!;
            sPassword = row["PDIR_Password"].ToString()!;
            sAuthentication = row["PDIR_Authentication"].ToString()!;
            sDatabaseOption = row["PDIR_DatabaseOption"].ToString()!;
        }

        // An empty database name, or no project row found, skips the user-DB fields and the meta-DB
        // lookup, leaving whatever PrepareDbConnection or the caller set earlier.
        if (!string.IsNullOrEmpty(sProjectKey) && !string.IsNullOrEmpty(sSelectedDatabase))
        {
            // The key comes from the first pass, while every other value comes from the second.
            connectionProperties.WcuserKey = currentDbkey;
            connectionProperties.WcuserDatabase = sSelectedDatabase;
            connectionProperties.WcuserServer = sServerOrPath;
            connectionProperties.WcuserUsername = sUser;
            connectionProperties.WcuserPassword = sPassword;
            connectionProperties.WcuserDbType = databaseType;
            connectionProperties.WcuserAutentication = TORLATIX.Data.DataExchange.TypeConverter.GetAuthenticationType(sAuthentication);
            connectionProperties.WcuserOptions = sDatabaseOption;

            createDatabase.GetMetaDatabaseName(sProjectGuid, connectionProperties, errorLogger);
        }

        // Checked after the directory values are written: for the currently open project with an
        // active NasSync, both the user and meta servers become the data source of that project's
        // own connector.
        if (WCProject.CurrentProject is { })
        {
            if (WCProject.CurrentProject.ThisProject.PRJ_PK.ToString() == sProjectGuid)
            {
                if (WCProject.CurrentProject.UserDatabase.NasSync is { IsActive: true })
                {
                    connectionProperties.WcuserServer = WCProject.CurrentProject.UserDatabase.Connector.Connector.InformationEx.DataSource;
                    connectionProperties.WcmetaServer = connectionProperties.WcuserServer;
                }
            }
        }

        // PDIR_Key of the last row read in the second pass, or empty when no row matched.
        return sProjectKey;
    }

    /// <summary>
    /// Binds ExternalApplicationProxy.Initalize as a function taking merger parameters and a
    /// two-string callback, then registers it with the context; it is not called here.
    /// </summary>
    protected void SetMergerAction(DataExchangeContext context)
    {
        Func<ImportMergerParameters, Action<string, string>, string?> runMerger = TORLATIX.App.ValvaRia.VX.LOGIC.Integration.ExternalApplicationProxy.Initalize;
        context.SetExternalAppFunc(runMerger);
    }
}
