/*
 * Prepares the shared runtime environment for service-host modules and gives them a default,
 * do-nothing module description. Subclasses override the virtual properties and one of the Start
 * overloads, and read the protected folder, config and connection fields. CreateEnviroinment fills
 * the static Application values and derives every folder path from V9DataStructure.RootFolder. It
 * then loads two Program.config files and builds the system database connection from the
 * service-host config's defaults. Until it runs, those fields stay null.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Xml.Serialization;

using TORLATIX.Core;
using TORLATIX.Core.LOGIC;
using TORLATIX.Data;

using System.Threading;

using Application = TORLATIX.Core.Core.Application;

namespace TORLATIX.ServiceHost
{
    #region CLASS BaseServiceHostInterface

    /// <summary>
    /// Deriving from MarshalByRefObject lets .NET remoting hand callers in another app domain a
    /// proxy to the instance.
    /// </summary>
    [Serializable]
    public abstract class BaseServiceHostInterface : MarshalByRefObject
    {

        #region CONST

        /// <summary>
        /// Returned by GetEntryPoint, and it matches the name of the Start overloads below.
        /// </summary>
        public const string DEFAULT_ENTRY_POINT = "Start";

        /// <summary>
        /// These key strings match the names of the SHICounter, SHIError and SHIResourcePath
        /// properties.
        /// </summary>
        public const string DEFAULT_SHI_CTR = "SHICounter";
        public const string DEFAULT_SHI_ERROR = "SHIError";
        public const string DEFAULT_SHI_RES = "SHIResourcePath";

        #endregion CONST


        #region FIELDS

        /// <summary>
        /// Exposed through SHICounter; nothing in this class changes it from 0.
        /// </summary>
        protected int m_shiCounter = 0;

        /// <summary>
        /// Exposed through SHIError; it stays null unless a subclass stores an exception.
        /// </summary>
        protected Exception m_shiError = null;

        /// <summary>
        /// It has no initializer, so SHILine reports 0 until a subclass assigns it.
        /// </summary>
        protected int m_shiLine;

        protected string m_shiResourcePath = null;

        /// <summary>
        /// CreateEnviroinment does not assign this, unlike the roots that follow.
        /// </summary>
        protected string m_programRoot = null;

        protected string m_metaResourcesRoot = null;

        /// <summary>
        /// These roots are set by CreateEnviroinment, and all but the data root are subfolders
        /// under it.
        /// </summary>
        protected string m_dataRoot = null;
        protected string m_backupRoot = null;
        protected string m_protocolRoot = null;
        protected string m_mappingRoot = null;
        protected string m_converterRoot = null;
        protected string m_masterRoot = null;
        protected string m_schemaRoot = null;
        protected string m_scriptRoot = null;
        protected string m_updateRoot = null;
        protected string m_projectRoot = null;


        /// <summary>
        /// Loaded from the VX config folder under the data root.
        /// </summary>
        protected BaseConfig m_vxConfig = null;

        /// <summary>
        /// Loaded from the service-host config folder, and the source of every SystemDatabase
        /// default read below.
        /// </summary>
        protected BaseConfig m_shConfig = null;

        /// <summary>
        /// Built from SystemDatabase defaults in CreateEnviroinment.
        /// </summary>
        protected ConnectionInfo m_systemDatabaseInfo = null;
        #endregion FIELDS


        #region INITIALIZATION

        public BaseServiceHostInterface() : base() { }

        #endregion INITIALIZATION


        /// <summary>
        /// Without an override this yields the base class's full name,
        /// "TORLATIX.ServiceHost.BaseServiceHostInterface", even for subclasses.
        /// </summary>
        public virtual string GetModuleNamespace => typeof(BaseServiceHostInterface).FullName;


        public virtual string GetModuleClass => null;


        public virtual int GetModuleConfiguration => 0;


        /// <summary>
        /// Each read allocates a new empty jagged array, so callers get zero rows rather than null.
        /// </summary>
        public virtual string[][] GetModuleMenuTree => new string[0][];


        public virtual string[][] GetModuleButtons => new string[0][];


        public virtual string GetEntryPoint => DEFAULT_ENTRY_POINT;


        /// <param name="paramArray"></param>
        /// <returns></returns>
        public virtual bool Start(object[] paramArray) { return false; }

        /// <summary>
        /// Like the array overload, it returns false unless overridden; the token defaults to null,
        /// meaning no cancellation was supplied.
        /// </summary>
        public virtual bool Start(BaseJobParams param, CancellationToken? cancellationToken = null) { return false; }

        public virtual int SHICounter => m_shiCounter;

        public virtual Exception SHIError => m_shiError;

        public virtual int SHILine => m_shiLine;

        public virtual string SHIResourcePath => m_shiResourcePath;

        /// <summary>
        /// Static Application values are set first, then paths, then configs; the connection info
        /// needs m_shConfig, which needs m_dataRoot.
        /// </summary>
        protected virtual void CreateEnviroinment()
        {

            Assembly asm = Assembly.GetExecutingAssembly();

            // Each attribute read is wrapped in try/catch, so a missing or unreadable attribute
            // falls back to a fixed value instead of aborting setup.
            try { Application.Copyright = CoreLib.GetAssemblyAttribute<AssemblyCopyrightAttribute>(asm).Copyright; }
            catch { Application.Copyright = "©Copyright TORLATIX AG, 1000 Sampletown"; }

            try { Application.Version = CoreLib.GetAssemblyAttribute<AssemblyFileVersionAttribute>(asm).Version; }
            catch { Application.Version = "0.0.0.0"; }

            // Local application directory
            Application.Directory = Path.GetDirectoryName(asm.Location);

            // Local stations name
            Application.WorkstationName = CoreLib.ComputerName();

            // No workstation identity is derived here, so the empty GUID is used.
            Application.WorkstationID = Guid.Empty;


            // The Guid constructor throws on a malformed string, which is caught here and leaves
            // ProgramID empty.
            try { Application.ProgramID = new Guid(CoreLib.GetAssemblyAttribute<GuidAttribute>(asm).Value); }
            catch { Application.ProgramID = Guid.Empty; }

            // Set default user name
            Application.UserName = "<ServiceHost>";

            // This path is relative to the assembly's folder, not the data root.
            m_metaResourcesRoot = Path.Combine(Application.Directory, @"MetaResources");

            // With a root of R, backups resolve to R\Common\Backups, and so on for each subfolder.
            m_dataRoot = V9DataStructure.RootFolder;
            m_backupRoot = Path.Combine(m_dataRoot, @"Common\Backups");
            m_protocolRoot = Path.Combine(m_dataRoot, @"Common\Protocols");
            m_mappingRoot = Path.Combine(m_dataRoot, @"Common\Mappings");
            m_converterRoot = Path.Combine(m_dataRoot, @"Common\Converter");
            m_masterRoot = Path.Combine(m_dataRoot, @"Common\Master");
            m_schemaRoot = Path.Combine(m_dataRoot, @"Common\Schemas");
            m_scriptRoot = Path.Combine(m_dataRoot, @"Common\Scripts");
            m_updateRoot = Path.Combine(m_dataRoot, @"Common\Updates");


            // Config of the VX23 VisualXpert.
            string path = Path.Combine(m_dataRoot, @"ValvaRiaVX\Config");
            string file = "Program.config";
            // Both configs use the same file name; only the folder tells them apart.
            m_vxConfig = new BaseConfig(null, file, path);

            // Config of the service host.
            path = Path.Combine(m_dataRoot, @"ValvaRiaServiceHost\Config");
            file = "Program.config";
            m_shConfig = new BaseConfig(null, file, path);

            // It starts as SqlServer. Each key below overrides a value only when its default list
            // is non-empty, so missing keys keep the constructor's values.
            m_systemDatabaseInfo = new ConnectionInfo(DatabaseType.SqlServer);
            object[] defValues = m_shConfig.GetDefault("SystemDatabase:ServerOrFileType");
            if (defValues.Length > 0)
            {
                // A null default becomes "" before the display-name lookup.
                m_systemDatabaseInfo.DatabaseType = TORLATIX.Data.Data.GetTypeByDbTypeDisplay(defValues[0]?.ToString() ?? "");
            }
            defValues = m_shConfig.GetDefault("SystemDatabase:AuthenticationType");
            if (defValues.Length > 0)
            {
                // This is a direct cast, so the stored value must be a boxed AuthenticationType or
                // its underlying integer; anything else throws InvalidCastException, which is not
                // caught here.
                m_systemDatabaseInfo.Authentication = (TORLATIX.Data.AuthenticationType)defValues[0];
            }
            defValues = m_shConfig.GetDefault("SystemDatabase:ServerOrPathName");
            if (defValues.Length > 0)
            {
                m_systemDatabaseInfo.ServerOrPath = defValues[0]?.ToString() ?? "";
            }
            defValues = m_shConfig.GetDefault("SystemDatabase:ServiceNameOrTNS");
            if (defValues.Length > 0)
            {
                m_systemDatabaseInfo.Service = defValues[0]?.ToString() ?? "";
            }
            defValues = m_shConfig.GetDefault("SystemDatabase:DatabaseName");
            if (defValues.Length > 0)
            {
                m_systemDatabaseInfo.DatabaseName = defValues[0]?.ToString() ?? "";
            }
            defValues = m_shConfig.GetDefault("SystemDatabase:ServerUserName");
            if (defValues.Length > 0)
            {
                m_systemDatabaseInfo.UserName = defValues[0]?.ToString() ?? "";
            }
            defValues = m_shConfig.GetDefault("SystemDatabase:ServerUserPassword");
            if (defValues.Length > 0)
            {
                m_systemDatabaseInfo.Password = defValues[0]?.ToString() ?? "";
            }
            defValues = m_shConfig.GetDefault("SystemDatabase:EncryptDatabaseFile");
            if (defValues.Length > 0)
            {
                // Converted with CoreLib.ToBool rather than cast, unlike the authentication type.
                m_systemDatabaseInfo.Encrypted = CoreLib.ToBool(defValues[0]);
            }
            defValues = m_shConfig.GetDefault("SystemDatabase:ServerOptions");
            if (defValues.Length > 0)
            {
                m_systemDatabaseInfo.Options = defValues[0]?.ToString() ?? "";
            }

            // These are static assignments, so they affect every DataConnector user in the process
            // once this runs.
            DataConnector.MetaResourcePath = m_metaResourcesRoot;
            DataConnector.SchemaResourcePath = m_schemaRoot;
        }
    }

    #endregion CLASS BaseServiceHostInterface

}
