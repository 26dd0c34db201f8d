/*
 * Holds everything the new-project form edits: the project identity, the country, language,
 * standard and coordinate system, the source database type and path, and the target server login
 * fields. Every setter compares the new value with its field and raises PropertyChanged only on a
 * change. The constructor seeds ProjectName from today's date and creates one TemplateModel. It
 * then re-raises only two of that model's change notifications as its own. SupportedDatabases is
 * rebuilt on every read, and which entries it contains depends on a license check.
 */
using System.Collections.Generic;
using System.ComponentModel;

using TORLATIX.Core;
using TORLATIX.Data;
using TORLATIX.TatukWrapper.CoordinateSystem.CoordinateSystemHandling.Models;

namespace TORLATIX.ValvaRia.UI.NewProject
{
    public class NewProjectModelViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Passed as the first argument to both Translation.Txt calls in SupportedDatabases.
        /// Editing it changes what those calls receive.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.UI.NewProject.NewProjectModel";
        private string _projectName;
        private string _longProjectName;

        private string _country;
        private string _language;
        private string _standard;
        private ProjectionSystemItem _coordinateSystem;

        //Source Settings
        private DatabaseType _databaseType;
        private string _projectPath;

        //Target Settings
        private string _serverName;
        private string _serviceNameOrSid;
        private string _databaseName;
        private AuthenticationType _authentication;
        private string _serverUserName;
        private string _userPassword;
        private string _oraclePassword;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Plain auto-property: setting it raises no PropertyChanged.
        /// </summary>
        public bool IsImportContext { get; set; }

        public string ProjectName
        {
            get { return _projectName; }
            set
            {
                if (_projectName != value)
                {
                    _projectName = value;
                    FirePropertyChanged("ProjectName");
                }
            }
        }

        public string LongProjectName
        {
            // While no long name has been set, the getter returns ProjectName. Example:
            // ProjectName "P1" with nothing assigned here gives "P1", while an empty string is not
            // null and overrides it. Changing ProjectName raises only "ProjectName", so a binding
            // on LongProjectName does not refresh from that alone. The setter compares against the
            // field, not the getter. Assigning the fallback value explicitly therefore still
            // stores it and raises the event.
            get { return _longProjectName ?? _projectName; }
            set
            {
                if (_longProjectName != value)
                {
                    _longProjectName = value;
                    FirePropertyChanged("LongProjectName");
                }
            }
        }

        public string Country
        {
            get { return _country; }
            set
            {
                if (_country != value)
                {
                    _country = value;
                    FirePropertyChanged("Country");
                }
            }
        }

        public string Language
        {
            get { return _language; }
            set
            {
                if (_language != value)
                {
                    _language = value;
                    FirePropertyChanged("Language");
                }
            }
        }

        public ProjectionSystemItem CoordinateSystem
        {
            get { return _coordinateSystem; }
            set
            {
                if (_coordinateSystem != value)
                {
                    _coordinateSystem = value;
                    FirePropertyChanged("CoordinateSystem");
                }
            }
        }

        public string Standard
        {
            get { return _standard; }
            set
            {
                if (_standard != value)
                {
                    _standard = value;
                    FirePropertyChanged("Standard");
                }
            }
        }

        /// <summary>
        /// Get-only and assigned once in the constructor, so the subscription made there stays
        /// attached to the same instance for this object's lifetime.
        /// </summary>
        public CatalogTemplateModelViewModel TemplateModel { get; }

        public DatabaseType DatabaseType
        {
            get { return _databaseType; }
            set
            {
                if (_databaseType != value)
                {
                    _databaseType = value;
                    FirePropertyChanged(nameof(DatabaseType));
                }
            }
        }

        public string ProjectPath
        {
            get { return _projectPath; }
            set
            {
                if (_projectPath != value)
                {
                    _projectPath = value;
                    FirePropertyChanged(nameof(ProjectPath));
                }
            }
        }

        public string ServerName
        {
            get { return _serverName; }
            set
            {
                if (_serverName != value)
                {
                    _serverName = value;
                    FirePropertyChanged(nameof(ServerName));
                }
            }
        }

        public string ServiceNameOrSid
        {
            get { return _serviceNameOrSid; }
            set
            {
                if (_serviceNameOrSid != value)
                {
                    _serviceNameOrSid = value;
                    FirePropertyChanged(nameof(ServiceNameOrSid));
                }
            }
        }

        public string DatabaseName
        {
            get { return _databaseName; }
            set
            {
                if (_databaseName != value)
                {
                    _databaseName = value;
                    FirePropertyChanged(nameof(DatabaseName));
                }
            }
        }

        public AuthenticationType Authentication
        {
            get { return _authentication; }
            set
            {
                if (_authentication != value)
                {
                    _authentication = value;
                    FirePropertyChanged(nameof(Authentication));
                }
            }
        }

        public string ServerUserName
        {
            get { return _serverUserName; }
            set
            {
                if (_serverUserName != value)
                {
                    _serverUserName = value;
                    FirePropertyChanged(nameof(ServerUserName));
                }
            }
        }

        public string UserPassword
        {
            get { return _userPassword; }
            set
            {
                if (_userPassword != value)
                {
                    _userPassword = value;
                    FirePropertyChanged(nameof(UserPassword));
                }
            }
        }

        public string OraclePassword
        {
            get { return _oraclePassword; }
            set
            {
                if (_oraclePassword != value)
                {
                    _oraclePassword = value;
                    FirePropertyChanged(nameof(OraclePassword));
                }
            }
        }

        /// <summary>
        /// Static, and builds a new list on each read, so the license is checked again every time.
        /// The SQLite entry is always present and comes first. The SQL Server entry is added only
        /// when the OD40 module check returns LicResult.Valid.
        /// </summary>
        public static List<AdvancedItem> SupportedDatabases
        {
            get
            {
                var lAdvItem = new List<AdvancedItem>();

                // Each AdvancedItem takes an array of display texts, the DatabaseType value it
                // stands for, and a short string.
                lAdvItem.Add(new AdvancedItem(new[] {Translation.Txt(CLASS_NAME, "cboSQLITEServer", "SQLite Database File")}, DatabaseType.SQLLITE, "sql-lite"));

                if (ValvaRiaCommon.Application.Environment.CurrentLicense.CheckModule(TORLATIX.Net.Enums.Modules.OD40).Value ==
                    TORLATIX.Net.Enums.LicResult.Valid)
                {
                    lAdvItem.Add(new AdvancedItem(new[] { Translation.Txt(CLASS_NAME, "cboMSSQLServer", "Microsoft SQL Server 2005 or higher") },
                                                  DatabaseType.MSSQLSERVER2005,
                                                  "sql-server"));
                }
                return lAdvItem;
            }
        }

        /// <summary>
        /// Starts as true through the field initializer below, which runs before the constructor
        /// body.
        /// </summary>
        public bool AllowToChangeTargetSettings
        {
            get { return _allowToChangeTargetSettings; }
            set
            {
                if (_allowToChangeTargetSettings != value)
                {
                    _allowToChangeTargetSettings = value;
                    FirePropertyChanged(nameof(AllowToChangeTargetSettings));
                }
            }
        }

        private bool _allowToChangeTargetSettings = true;

        public NewProjectModelViewModel()
        {
            // Builds a four-digit year and a two-digit month and day joined by underscores, so
            // month 3 and day 7 give "_03_07" after the year. No handler can be attached yet, so
            // the PropertyChanged this raises reaches nobody.
            ProjectName = string.Format("{0:0000}_{1:00}_{2:00}", System.DateTime.Today.Year, System.DateTime.Today.Month, System.DateTime.Today.Day);

            // The template model must exist before the next line subscribes to it. It is assigned
            // here because the property has no setter.
            TemplateModel = new CatalogTemplateModelViewModel();

            // The method group resolves to the (object, PropertyChangedEventArgs) overload below,
            // which matches the event's handler signature.
            TemplateModel.PropertyChanged += FirePropertyChanged;
        }
        /// <summary>
        /// Raises this object's own properties by name, used by every setter above.
        /// </summary>
        private void FirePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Re-raises a TemplateModel change on this object only for SectionTemplate and
        /// IsLicenseValid. The original args are passed on with this as the sender, so listeners
        /// here see the inner property name. Changes to the catalogs, to LateralTemplate or
        /// NodeTemplate, or to IsCustomStandard are not forwarded, so listeners must subscribe to
        /// TemplateModel directly to see those.
        /// </summary>
        private void FirePropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            if (PropertyChanged != null)
            {
                switch (args.PropertyName)
                {
                    case nameof(CatalogTemplateModelViewModel.SectionTemplate):
                    case nameof(CatalogTemplateModelViewModel.IsLicenseValid):
                        PropertyChanged(this, args);
                        break;
                }
            }
        }
    }
}
