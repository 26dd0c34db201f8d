/*
 * Represents a VX project as a user database and a meta database, each wrapped in a
 * DatabaseHandler with its own table provider. The static constructor sets up Dapper mappings
 * once, before any instance exists. Template ID and project information are read lazily and cached
 * per instance. Any query that fails is logged and replaced with a default value instead of
 * throwing.
 */
using Valvaria.Merger.Logging;
using Valvaria.Project.Connection;
using Valvaria.Project.Database;
using Valvaria.Project.Model;
using Valvaria.Project.Shared;
using Valvaria.Project.VxProjectBase.Factories;
using Valvaria.Project.VxProjectBase.Helpers.Dapper;

namespace Valvaria.Project.VxProjectBase;

public class VxProjectBase: IValvariaProject
{
    private readonly IValvariaDbConnectionFactory _valvariaDbConnectionFactory;
    private readonly IRecordCountProvider _recordCountProvider;
    private readonly DatabaseType _vxDatabaseType;

    static VxProjectBase()
    {
        // Runs once per process, before the first VxProjectBase is created or any static member is
        // used.
        DapperConfigurator.ConfigureDapperMappings();
    }

    public InspectionsFilteringModel InspectionsFiltering { get; } = new InspectionsFilteringModel();
    
    private readonly ILogger _logger = Logger.Get<VxProjectBase>();

    public VxProjectBase(
        bool isTemporary,
        IDatabaseAddress userDatabaseAddress,
        IDatabaseAddress metaDatabaseAddress,
        IDatabaseModelProvider databaseModelProvider,
        IRecordCountProvider recordCountProvider,
        IDatabaseSizeProvider databaseSizeProvider,
        IValvariaDbConnectionFactory valvariaDbConnectionFactory,
        IDatabaseTableProviderWrapper databaseTableProvider,
        DatabaseType vxDatabaseType
    )
    {
        IsTemporary = isTemporary;
        _valvariaDbConnectionFactory = valvariaDbConnectionFactory;
        _recordCountProvider = recordCountProvider;
        _vxDatabaseType = vxDatabaseType;
        UserDatabase = new DatabaseHandler(
            userDatabaseAddress, 
            databaseModelProvider, 
            recordCountProvider, 
            databaseSizeProvider, 
            valvariaDbConnectionFactory,
            databaseTableProvider.GetUserDbProvider(),
            false
        );
        MetaDatabase = new DatabaseHandler(
            metaDatabaseAddress, 
            databaseModelProvider,
            recordCountProvider,
            databaseSizeProvider,
            valvariaDbConnectionFactory,
            databaseTableProvider.GetMetaProvider(),
            true
        );
    }

    public bool IsTemporary { get; }
    public IDatabaseHandler UserDatabase { get; }
    public IDatabaseHandler MetaDatabase { get; }

    /// <summary>
    /// Caches for GetTemplateId and GetProjectInformation. They are filled on the first success and
    /// never cleared.
    /// </summary>
    private Guid? _templateId;
    private ProjectInfoModel? _projectInfo;

    public Guid? GetTemplateId()
    {
        // Only a non-null ID is cached, so a failed read or a NULL value is queried again on the
        // next call.
        if (_templateId != null) return _templateId;
        try
        {
            // The connection is not opened here; Dapper opens a closed connection for the query
            // and closes it afterwards.
            using var connection = UserDatabase.CreateConnection();
            const string query = "SELECT PRJ_DefTemplate_REF FROM PROJECT";
            var result = UserDatabase.Query<Guid?>(connection, query);
            // First throws on an empty PROJECT table. The catch below then logs the error and the
            // method returns null.
            _templateId = result.First();
            return _templateId;
        }
        catch (Exception e)
        {
            _logger.Error($"{ValvaRiaProjectTranslations.FailGetTemplateLog}{e.ToString()}");
        }

        return null;
    }

    public ProjectInfoModel GetProjectInformation()
    {
        if (_projectInfo != null) return _projectInfo;

        var schemaVersion = "-";
        // A missing template ID is shown as Guid.Empty.
        var id = GetTemplateId() ?? Guid.Empty;
        try
        {
            using var connection = UserDatabase.CreateConnection();
            const string query = "SELECT VER_Version FROM USRVER";
            schemaVersion = UserDatabase.Query<string>(connection, query).First();
        }
        catch (Exception e)
        {
            _logger.Error($"{ValvaRiaProjectTranslations.FailGetSchemaVersionLog}{e.ToString()}");
        }

        var projectPath = string.Empty;
        try
        {
            using var connection = UserDatabase.CreateConnection();
            const string query = "SELECT PRJ_Path FROM PROJECT";
            projectPath = UserDatabase.Query<string>(connection, query).First();
        }
        catch (Exception e)
        {
            _logger.Error($"{ValvaRiaProjectTranslations.FailGetProjectPathLog}{e.ToString()}");
        }

        var recordsCount = UserDatabase.GetRecordsCount();
        var journalRecordsCount = MetaDatabase.GetRecordsCount();

        // false is passed for the user sections and true for the journal sections, matching the
        // user and meta record counts above.
        var sectionsCount = _recordCountProvider.GetSectionsCount(false);
        var journalSectionCount = _recordCountProvider.GetSectionsCount(true);
        
        // The size text formats each size to two decimals, so 12.3456 becomes "12.35 MB". The
        // total text joins the user and journal record sums, like "120 / 8". The NODE count is
        // null when the user counts have no NODE table.
        _projectInfo = new ProjectInfoModel(
            schemaVersion,
            $"VX Project ({_vxDatabaseType})",
            UserDatabase.Address.ShortName,
            UserDatabase.Address.FullName,
            projectPath,
            $"{UserDatabase.GetDatabaseSizeInMegabytes():0.00} MB / {MetaDatabase.GetDatabaseSizeInMegabytes():0.00} MB",
            id,
            recordsCount,
            journalRecordsCount,
            $"{recordsCount.Sum(t => t.RecordCount)} / {journalRecordsCount.Sum(t => t.RecordCount)}",
            sectionsCount,
            journalSectionCount,
            recordsCount.FirstOrDefault(x => x.TableName == "NODE")?.RecordCount.ToString()
        );
        
        return _projectInfo;
    }

    /// <summary>
    /// Creating the connection must succeed before the short name is returned. A failure is logged
    /// and gives null.
    /// </summary>
    public string? GetShortName()
    {
        try
        {
            using var _ = UserDatabase.CreateConnection();
            return UserDatabase.Address.ShortName;
        }
        catch (Exception e)
        {
            _logger.Error($"{ValvaRiaProjectTranslations.FailGetShortNameLog}{e.ToString()}");
        }

        return null;
    }
}
