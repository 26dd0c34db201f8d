/*
 * A Windows Forms dialog for editing a service host job; its controls are declared here as fields.
 * The constructor fills the selection lists for job type, interval, parameter type, database type,
 * authentication and maintenance operation. It also gives the database and authentication lists to
 * the Cityworks export panel and builds an FTP host string from the ServiceSubscriber setting into
 * m_serviceHost. ShowDialog shows the local IP address, attaches MessageReceiver to the subscriber
 * when one is set, and disables the server load and save commands while the service is enabled. It
 * then opens the form modally.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Windows.Forms;

using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.Data;

namespace TORLATIX.ServiceHost
{
    public partial class ServiceHostJobEditor : Form
    {
        /// <summary>
        /// Display names for the parameter type entries; comboParamType uses these strings as item
        /// text, so changing one changes what the user sees for that type.
        /// </summary>
        private const string P_TRANSFER = "Transfer";
        private const string P_CONVERTER = "Converter";
        private const string P_MERGER = "Merger";
        private const string P_DISTRIBUTION = "Distribution";
        private const string P_IMPORT = "Import";
        private const string P_EXPORT = "Export";
        private const string P_MAINTENANCE = "Maintenance";
        private const string P_UPLOADMEDIAFILES = "UploadMediaFiles";
        private const string P_CITYWORKS_EXPORT = "CityworksExport";

        private ServiceHostJob m_serviceHostJob;
        /// <summary>
        /// Set in the constructor to "ftp:" plus the second colon-separated part of the
        /// ServiceSubscriber setting; it stays null when that setting has no colon.
        /// </summary>
        private string m_serviceHost;
        private TextBox m_currentParam;
        private ServiceHostBrowser m_browser;
        private string m_first;
        /// <summary>
        /// When this is non-null at ShowDialog time, MessageReceiver is attached to its
        /// MessageHandler.
        /// </summary>
        private ServiceHostSubscriber m_subscriber;
        private ServiceHostPublisher m_publisher;

        /// <summary>
        /// Container for the non-control components of the form, as used by the Windows Forms
        /// designer pattern.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private MenuStrip menuStripMain;
        private ToolStripMenuItem menuItemFile;
        private ToolStripMenuItem menuItemHelp;
        private ToolStrip toolStripMain;
        private AdvancedSplitter splittMain;
        private AdvancedSplitter splittHeader;
        private AdvancedSplitter splittToolbox;
        private AdvancedList listAssignedJobTypes;
        private AdvancedList listAvailableJobTypes;
        private Label labelAssignedJobTypes;
        private Label labelAvailableJobTypes;
        private Label labelJobHeader;
        private GroupBox groupFTPServer;
        private TextBox textFTPDirectory;
        private Label labelFTPDirectory;
        private TextBox textFTPPassword;
        private Label labelFTPPassword;
        private TextBox textFTPUser;
        private Label labelFTPUser;
        private TextBox textFTPHost;
        private Label labelFTPHost;
        private Button buttonTrigger;
        private TextBox textTrigger;
        private Label labelTrigger;
        private TextBox textSender;
        private Label labelSender;
        private Label labelIntervall;
        private Label labelStartTime;
        private TextBox textPriority;
        private Label labelPriority;
        private TextBox textCreated;
        private Label labelCreated;
        private Label labelType;
        private TextBox textDescription;
        private Label labelDescription;
        private TextBox textName;
        private Label labelName;
        private Panel panelMerger;
        private CheckBox checkParamStopOnError;
        private TextBox textParamEntry;
        private Label labelParamEntry;
        private TextBox textParamDLL;
        private Label labelParamDLL;
        private Label labelParamType;
        private TextBox textParamName;
        private Label labelParamName;
        private ToolStripDropDownButton toolButtonNew;
        private ToolStripMenuItem toolStripNewSingle;
        private ToolStripMenuItem toolStripNewTimed;
        private ToolStripMenuItem toolStripNewAuto;
        private ToolStripMenuItem toolStripNewInternal;
        private AdvancedCombo comboType;
        private AdvancedCombo comboIntervall;
        private AdvancedCombo comboParamType;
        private Panel panelTransfer;
        private Panel panelConverter;
        private Label label53;
        private Panel panelDistribution;
        private Label label54;
        private Panel panelImport;
        private Label label55;
        private Panel panelExport;
        private Label label56;
        private Panel panelMaintenance;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton toolButtonOpenLocal;
        private ToolStripButton toolButtonSaveLocal;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton toolButtonOpenServer;
        private ToolStripButton toolButtonSaveServer;
        private OpenFileDialog openFileDialog;
        private SaveFileDialog saveFileDialog;
        private TextBox textResult;
        private Label labelResult;
        private TextBox textParamResult;
        private Label labelParamResult;
        private ToolStripMenuItem menuItemFileNew;
        private ToolStripMenuItem menuItemFileNewSingle;
        private ToolStripMenuItem menuItemFileNewTimed;
        private ToolStripMenuItem menuItemFileNewAuto;
        private ToolStripMenuItem menuItemFileNewInternal;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem menuItemFileLoadLocal;
        private ToolStripMenuItem menuItemFileSaveLocal;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem menuItemFileLoadFromServer;
        private ToolStripMenuItem menuItemFileSaveToServer;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripButton toolStripButtonExit;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripMenuItem menuItemFileExit;
        private FolderBrowserDialog folderBrowserDialog;
        private Button buttonClear;
        /// <summary>
        /// Ten numbered groups, 0 to 9, each made of a button, a text box and a label, declared
        /// here from highest to lowest.
        /// </summary>
        private Button buttonParam9;
        private TextBox textParam9;
        private Label labelParam9;
        private Button buttonParam8;
        private TextBox textParam8;
        private Label labelParam8;
        private Button buttonParam7;
        private TextBox textParam7;
        private Label labelParam7;
        private Button buttonParam6;
        private TextBox textParam6;
        private Label labelParam6;
        private Button buttonParam5;
        private TextBox textParam5;
        private Label labelParam5;
        private Button buttonParam4;
        private TextBox textParam4;
        private Label labelParam4;
        private Button buttonParam3;
        private TextBox textParam3;
        private Label labelParam3;
        private Button buttonParam2;
        private TextBox textParam2;
        private Label labelParam2;
        private Button buttonParam1;
        private TextBox textParam1;
        private Label labelParam1;
        private Button buttonParam0;
        private TextBox textParam0;
        private Label labelParam0;
        private AdvancedCombo comboMaintType;
        private Label labelMaintType;
        private Panel panelAssignedCommands;
        private Button buttonAssignedDn;
        private Button buttonAssignedDelete;
        private Button buttonAssignedUp;
        private Label labelDirection;
        private ComboBox comboDirection;
        private GroupBox groupHost2;
        private TextBox text2Directory;
        private Label label2Directory;
        private TextBox text2Password;
        private Label label2Password;
        private TextBox text2User;
        private Label label2User;
        private TextBox text2Host;
        private Label label2Host;
        private GroupBox groupHost1;
        private TextBox text1Directory;
        private Label label1Directory;
        private TextBox text1Password;
        private Label label1Password;
        private TextBox text1User;
        private Label label1User;
        private TextBox text1Host;
        private Label label1Host;
        private ComboBox combo1Type;
        private Label label1Type;
        private ComboBox combo2Type;
        private Label label2Type;
        private TextBox textTimeout;
        private Label labelTimeout;
        private Label labelLocalIP;
        private Panel panelUploadMediaFiles;
        private TabControl tabUpload;
        private TabPage tabPage4;
        private Button buttonLocalDirectory;
        private TextBox textLocalDirectory;
        private Label labelLocalDirectory;
        private TextBox textUploadTimeout;
        private Label labelUploadTimeout;
        private Label labelUploadDirection;
        private ComboBox comboUploadDirection;
        private GroupBox groupUploadHost;
        private ComboBox comboUploadType;
        private Label labelUploadType;
        private TextBox textUploadDirectory;
        private Label labelUploadDirectory;
        private TextBox textUploadPassword;
        private Label labelUploadPassword;
        private TextBox textUploadUser;
        private Label labelUploadUser;
        private TextBox textUploadHost;
        private Label labelUploadHost;
        private TabPage tabPage5;
        private TextBox textUploadFileMasks;
        private Label labelUploadFileMasks;
        private TextBox textUploadFolderList;
        private Label labelUploadFolderList;
        /// <summary>
        /// Start time is chosen with a date/time picker, while the repeat interval comes from
        /// comboIntervall.
        /// </summary>
        private DateTimePicker dateTimeStartTime;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private GroupBox groupSrcMetaDB;
        private AdvancedCombo comboSrcMetaAuthentication;
        private AdvancedCombo comboSrcMetaDBType;
        private Button buttonSrcMetaServer;
        private Label labelSrcMetaAuth;
        private TextBox textSrcMetaPassword;
        private Label labelSrcMetaPassword;
        private TextBox textSrcMetaName;
        private Label labelSecMetaName;
        private TextBox textSrcMetaDatabase;
        private Label labelSrcMetaDatabase;
        private TextBox textSrcMetaService;
        private Label labelSrcMetaService;
        private TextBox textSrcMetaServerOrPath;
        private Label labelSrcMetaServer;
        private Label labelSrcMetaDBType;
        private GroupBox groupSrcUserDB;
        private AdvancedCombo comboSrcUserAuthentication;
        private AdvancedCombo comboSrcUserDBType;
        private Button buttonSrcUserServer;
        private Label labelSrcUserAuth;
        private TextBox textSrcUserPassword;
        private Label labelSrcUserPassword;
        private TextBox textSrcUserName;
        private Label labelSrcUserName;
        private TextBox textSrcUserDatabase;
        private Label labelSrcUserDatabase;
        private TextBox textSrcUserService;
        private Label labelSrcUserService;
        private TextBox textSrcUserServerOrPath;
        private Label labelSrcUserServer;
        private Label labelSrcUserDBType;
        private TabPage tabPage2;
        private CheckBox checkAcceptMultiTargets;
        private GroupBox groupDstMetaDBType;
        private AdvancedCombo comboDstMetaAuthentication;
        private AdvancedCombo comboDstMetaDBType;
        private Button buttonDstMetaServer;
        private Label labelDstMetaAuth;
        private TextBox textDstMetaPassword;
        private Label labelDstMetaPassword;
        private TextBox textDstMetaName;
        private Label labelDstMetaName;
        private TextBox textDstMetaDatabase;
        private Label labelDstMetaDatabase;
        private TextBox textDstMetaService;
        private Label labelDstMetaService;
        private TextBox textDstMetaServerOrPath;
        private Label labelDstMetaServer;
        private Label labelDstMetaDBType;
        private GroupBox groupDstUserDBType;
        private AdvancedCombo comboDstUserAuthentication;
        private AdvancedCombo comboDstUserDBType;
        private Button buttonDstUserServer;
        private Label labelDstUserAuth;
        private TextBox textDstUserPassword;
        private Label labelDstUserPassword;
        private TextBox textDstUserName;
        private Label labelDstUserName;
        private TextBox textDstUserDatabase;
        private Label labelDstUserDatabase;
        private TextBox textDstUserService;
        private Label labelDstUserService;
        private TextBox textDstUserServerOrPath;
        private Label labelDstUserServer;
        private Label labelDstUserDBType;
        private TabPage tabPage3;
        private CheckBox checkImportCleverScans;
        private CheckBox checkProtectObjects;
        private GroupBox groupStatusMerge;
        private RadioButton radioGAEBTypeMerge;
        private CheckBox checkEnableStatusMerge;
        private CheckBox checkMergeForObjects;
        private RadioButton radioMergeforMethods;
        private Button buttonMergerOptions;
        private TextBox textMetaOptions;
        private TextBox textUserOptions;
        private TextBox textSrcMedia;
        private Label labelMetaoptions;
        private Label labelUserOptions;
        private CheckBox checkImportDrawings;
        private CheckBox checkUseUpDown;
        private CheckBox checkLogDuplicates;
        private CheckBox checkFullCopy;
        private CheckBox checkSimulation;
        private CheckBox checkUseTimestamps;
        private CheckBox checkObjectHistory;
        private Button buttonMediaPath;
        private Label labelMediaPath;
        private CityworksExportPanel panelCityworksExport;

        /// <summary>
        /// Starts at -1 rather than 0, so its initial value cannot match any index of 0 or above.
        /// </summary>
        private int m_lastAssignedType = -1;

        public ServiceHostJobEditor()
        {
            // Must run before the lines below, which set properties on control fields that this
            // constructor reads but never creates.
            InitializeComponent();
            Icon = VxIconProvider.GetIcon();
            // Job types pair display text with a ServiceHostJobType value. Undefined comes first,
            // followed by the four types that the New menu and toolbar entries offer: Single,
            // Timed, Auto and Internal.
            comboType.DataSource = new List<AdvancedItem>
            {
                new AdvancedItem(new string[] { "Undefined" }, ServiceHostJobType.Undefined, 0), 
                new AdvancedItem(new string[] { "Single" }, ServiceHostJobType.Single, 1),
                new AdvancedItem(new string[] { "Timed" }, ServiceHostJobType.Timed, 2),
                new AdvancedItem(new string[] { "Auto" }, ServiceHostJobType.Auto, 3),
                new AdvancedItem(new string[] { "Internal" }, ServiceHostJobType.Internal, 4)
            };

            // Repeat intervals from a single run up to yearly, each mapped to its
            // ServiceHostJobIntervall value, with Undefined as the first entry.
            comboIntervall.DataSource = new List<AdvancedItem>
            {
                new AdvancedItem(new string[] { "Undefined" }, ServiceHostJobIntervall.Undefined, 0), 
                new AdvancedItem(new string[] { "Only once" }, ServiceHostJobIntervall.OnlyOnce, 1),
                new AdvancedItem(new string[] { "Every hour" }, ServiceHostJobIntervall.EveryHour, 2),
                new AdvancedItem(new string[] { "Every day" }, ServiceHostJobIntervall.EveryDay, 3),
                new AdvancedItem(new string[] { "Every week" }, ServiceHostJobIntervall.EveryWeek, 4),
                new AdvancedItem(new string[] { "Every month" }, ServiceHostJobIntervall.EveryMonth, 5),
                new AdvancedItem(new string[] { "Every year" }, ServiceHostJobIntervall.EveryYear, 6)
            };

            // Parameter types use the P_ constants as display text and map each one to the
            // matching ServiceJobParamType member, with Undefined first as in the other lists.
            comboParamType.DataSource = new List<AdvancedItem>()
            {
                new AdvancedItem(new string[] { "Undefined" }, ServiceJobParamType.Undefined, 0),
                new AdvancedItem(new string[] { P_TRANSFER }, ServiceJobParamType.Transfer, 1),
                new AdvancedItem(new string[] { P_CONVERTER }, ServiceJobParamType.Converter, 2),
                new AdvancedItem(new string[] { P_MERGER }, ServiceJobParamType.Merger, 3),
                new AdvancedItem(new string[] { P_DISTRIBUTION }, ServiceJobParamType.Distribution, 4),
                new AdvancedItem(new string[] { P_IMPORT }, ServiceJobParamType.Import, 5),
                new AdvancedItem(new string[] { P_EXPORT }, ServiceJobParamType.Export, 6),
                new AdvancedItem(new string[] {P_MAINTENANCE }, ServiceJobParamType.Maintenance, 7),
                new AdvancedItem(new string[] {P_UPLOADMEDIAFILES }, ServiceJobParamType.UploadMediaFiles, 8),
                new AdvancedItem(new string[] {P_CITYWORKS_EXPORT }, ServiceJobParamType.CityworksExport, 9)
            };

            // One list of supported database types serves as the source for the four
            // source/destination user and meta database type combos and for the Cityworks export
            // panel.
            List<AdvancedItem> dataBases = new List<AdvancedItem>()
            {
                new AdvancedItem(new string[] { "Unknown" }, DatabaseType.Unknown, 0),
                new AdvancedItem(new string[] { "Microsoft SQL Server" }, DatabaseType.MS_SQL_Server, 1),
                new AdvancedItem(new string[] { "SQL Server Compact" }, DatabaseType.MS_SQL_Compact, 2),
                new AdvancedItem(new string[] { "SQLite" }, DatabaseType.SQLite, 4)
            };

            // Each combo is bound to the result of its own Clone() call rather than to the
            // dataBases list itself.
            comboSrcUserDBType.DataSource = dataBases.Clone();
            comboSrcMetaDBType.DataSource = dataBases.Clone();
            comboDstUserDBType.DataSource = dataBases.Clone();
            comboDstMetaDBType.DataSource = dataBases.Clone();

            // Authentication choices, from Windows-trusted and SQL Server logins to a simple
            // password or none, shared in the same way as the database list by the four matching
            // combos and the Cityworks panel.
            List<AdvancedItem> dbAuthentications = new List<AdvancedItem>()
            {
                new AdvancedItem(new string[] { "Unknown" }, AuthenticationType.Unknown, 0),
                new AdvancedItem(new string[] { "Trusted" }, AuthenticationType.Trusted, 1),
                new AdvancedItem(new string[] { "SQL-Server" }, AuthenticationType.SQLServer, 2),
                new AdvancedItem(new string[] { "Simple-PW" }, AuthenticationType.SimplePassword, 3),
                new AdvancedItem(new string[] { "None" }, AuthenticationType.NoAuthentication, 4)
            };

            // As with the database types, every authentication combo receives a separate Clone()
            // result.
            comboSrcUserAuthentication.DataSource = dbAuthentications.Clone();
            comboSrcMetaAuthentication.DataSource = dbAuthentications.Clone();
            comboDstUserAuthentication.DataSource = dbAuthentications.Clone();
            comboDstMetaAuthentication.DataSource = dbAuthentications.Clone();

            List<AdvancedItem> mainOperations = new List<AdvancedItem>()
            {
                new AdvancedItem(new string[] { "Unknown" }, ServiceHostMaintenance.Undefined, 0),
                new AdvancedItem(new string[] { "Folder Browser" }, ServiceHostMaintenance.FolderBrowser, 1),
                new AdvancedItem(new string[] { "File Browser" }, ServiceHostMaintenance.FileBrowser, 2),
                new AdvancedItem(new string[] { "Server Browser" }, ServiceHostMaintenance.ServerBrowser, 3),
                new AdvancedItem(new string[] { "Folder Copy" }, ServiceHostMaintenance.FolderCopy, 4),
                new AdvancedItem(new string[] { "File Copy" }, ServiceHostMaintenance.FileCopy, 4),
                new AdvancedItem(new string[] { "Folder Delete" }, ServiceHostMaintenance.FolderDelete, 4),
                new AdvancedItem(new string[] { "File Delete" }, ServiceHostMaintenance.FileDelete, 4),
                new AdvancedItem(new string[] { "Trigger Path" }, ServiceHostMaintenance.TriggerPath, 4)
            };

            // Unlike the database and authentication combos, this combo is bound to mainOperations
            // directly, since no other control here uses that list.
            comboMaintType.DataSource = mainOperations;

            // The Cityworks export panel gets its own Clone() results of both lists through its
            // setter methods instead of having combos assigned from here.
            panelCityworksExport.SetDatabaseTypes(dataBases.Clone());
            panelCityworksExport.SetAuthenticationTypes(dbAuthentications.Clone());

            // Reads the ServiceSubscriber setting, casts it to object[] and takes element 0 as a
            // string via BaseConfig.Scalar. A null result becomes an empty string, which splits
            // into one element, so the check below skips the assignment. The cast throws
            // InvalidCastException if the setting holds a non-null value that is not an object
            // array.
            string[] dummy = (BaseConfig.Scalar<string>((object[])ServiceHostHelper.Configuration.GetSetting("ServiceSubscriber"), 0) ?? "").Split(':');
            // At least two colon-separated parts are needed. With "a:b" m_serviceHost becomes
            // "ftp:b"; with "a:b:c" it also becomes "ftp:b", because only the second part is used.
            if (dummy.Length > 1)
            {
                m_serviceHost = "ftp:" + dummy[1];
            }
        }

        /// <summary>
        /// Hides Form.ShowDialog with new rather than overriding it, so this setup runs only when
        /// the call is made through a ServiceHostJobEditor reference; a call through a Form
        /// variable goes straight to the base method.
        /// </summary>
        public new DialogResult ShowDialog()
        {
            // Refreshed on every call, so the label reflects the address at the time the dialog
            // opens, not when the form was constructed.
            labelLocalIP.Text = "Local IP: " + CoreLib.GetLocalIPAddress();
            if (m_subscriber != null)
            {
                // Every call adds the handler again; no matching removal happens in this method.
                m_subscriber.MessageHandler += MessageReceiver;
            }

            // While the service is enabled, the four server commands (load and save in both the
            // File menu and the toolbar) are switched off. Otherwise their Enabled state is left
            // as it already was, so this method never turns them back on.
            if (ServiceHostHelper.ServiceEnabled)
            {
                menuItemFileLoadFromServer.Enabled = false;
                menuItemFileSaveToServer.Enabled = false;
                toolButtonOpenServer.Enabled = false;
                toolButtonSaveServer.Enabled = false;
            }

            // Blocks until the form closes and returns the dialog result set by the form.
            return base.ShowDialog();
        }
    }
}
