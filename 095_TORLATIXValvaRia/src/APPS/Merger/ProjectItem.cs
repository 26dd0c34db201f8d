using TORLATIX.Data;

namespace TORLATIX.ValvaRia.APPS.Merger
{
  /// <summary>
  /// Plain mutable holder for one project offered for merging: every property is a bare get/set
  /// over its own field, with no validation, defaults or change notification, so callers must check
  /// values themselves.
  /// </summary>
  internal class ProjectItem
  {
    private string m_projName;
    private string m_projType;
    /// <summary>
    /// Zero until assigned; the unit of the size is not fixed here.
    /// </summary>
    private long m_projSize;
    private string m_projRoot;
    /// <summary>
    /// Creation and modification dates are kept as strings, so any parsing or ordering by date is
    /// up to the code that reads them.
    /// </summary>
    private string m_projCreation;
    private string m_projModified;
    private string m_projOwner;
    private string m_projUsedBy;
    /// <summary>
    /// False by default, so a new item is left out of the merge until something sets PROJ_Merge to
    /// true.
    /// </summary>
    private bool m_projMerge;
    private string m_projDBType;
    /// <summary>
    /// Holds either a server name or a file path, depending on the database type in m_projDBType.
    /// </summary>
    private string m_projDBServerOrPath;
    private string m_projDBService;
    private string m_projDBDatabase;
    private string m_projDBUser;
    /// <summary>
    /// The password is held as plain text in memory for as long as the item lives.
    /// </summary>
    private string m_projDBPassword;
    /// <summary>
    /// Unless set, this holds the default value of AuthenticationType, which may not match the
    /// stored user and password.
    /// </summary>
    private AuthenticationType m_projDBAuthentication;
    private string m_projDBOptions;


   /// <summary>
    /// Project name
    /// </summary>
    public string PROJ_Name
    {
      get { return m_projName; }
      set { m_projName = value; }
    }

    /// <summary>
    /// Project type
    /// </summary>
    public string PROJ_Type
    {
      get { return m_projType; }
      set { m_projType = value; }
    }

    /// <summary>
    /// Project size
    /// </summary>
    public long PROJ_Size
    {
      get { return m_projSize; }
      set { m_projSize = value; }
    }

    /// <summary>
    /// Project root path
    /// </summary>
    public string PROJ_Root
    {
      get { return m_projRoot; }
      set { m_projRoot = value; }
    }

    /// <summary>
    /// Project creation date
    /// </summary>
    public string PROJ_Creation
    {
      get { return m_projCreation; }
      set { m_projCreation = value; }
    }

    /// <summary>
    /// Project modification date
    /// </summary>
    public string PROJ_Modified
    {
      get { return m_projModified; }
      set { m_projModified = value; }
    }

    /// <summary>
    /// Project owner
    /// </summary>
    public string PROJ_Owner
    {
      get { return m_projOwner; }
      set { m_projOwner = value; }
    }

    /// <summary>
    /// Project used by
    /// </summary>
    public string PROJ_UsedBy
    {
      get { return m_projUsedBy; }
      set { m_projUsedBy = value; }
    }

    /// <summary>
    /// Merge or not merge the project
    /// </summary>
    public bool PROJ_Merge
    {
      get { return m_projMerge; }
      set { m_projMerge = value; }
    }

    /// <summary>
    /// database type
    /// </summary>
    public string PROJ_DBType
    {
      get { return m_projDBType; }
      set { m_projDBType = value; }
    }

    /// <summary>
    /// Database server or path
    /// </summary>
    public string PROJ_DBServerOrPath
    {
      get { return m_projDBServerOrPath; }
      set { m_projDBServerOrPath = value; }
    }

    /// <summary>
    /// Service client name 
    /// </summary>
    public string PROJ_DBService
    {
      get { return m_projDBService; }
      set { m_projDBService = value; }
    }

    /// <summary>
    /// Database name that is used
    /// </summary>
    public string PROJ_DBDatabase
    {
      get { return m_projDBDatabase; }
      set { m_projDBDatabase = value; }
    }

    /// <summary>
    /// Database user that is used
    /// </summary>
    public string PROJ_DBUser
    {
      get { return m_projDBUser; }
      set { m_projDBUser = value; }
    }

    /// <summary>
    /// Database password that is used
    /// </summary>
    public string PROJ_DBPassword
    {
      get { return m_projDBPassword; }
      set { m_projDBPassword = value; }
    }

    /// <summary>
    /// User authentication rule
    /// </summary>
    public AuthenticationType PROJ_DBAuthentication
    {
      get { return m_projDBAuthentication; }
      set { m_projDBAuthentication = value; }
    }

    /// <summary>
    /// Options for the database connection
    /// </summary>
    public string PROJ_DBOptions
    {
      get { return m_projDBOptions; }
      set { m_projDBOptions = value; }
    }
  }
}
