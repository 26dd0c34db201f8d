/*
 * Holds the connection settings for a remote target database and reports whether that target
 * already holds data. GetDatabaseAddress builds a new address from the current fields on every
 * call. The existence check uses that address to find a provider through the shared ProjectMerger,
 * test the connection and count records. LoadedCommand and LostFocusCommand both trigger the
 * check, and the database name follows the project name until it is edited separately.
 */
using GalaSoft.MvvmLight.Command;
using System;
using System.Security;
using System.Threading.Tasks;
using Valvaria.Project.Connection;
using Valvaria.Project.VxProjectBase;

namespace Valvaria.Merger.App.Features.MergeConfigurator
{
    public class TargetRemoteDatabaseViewModel : TargetDatabaseViewModelBase
    {
        public delegate TargetRemoteDatabaseViewModel Factory(DatabaseType databaseType);
        private readonly ProjectMerger _merger;
        public System.Windows.Input.ICommand LostFocusCommand { get; }
        public System.Windows.Input.ICommand LoadedCommand { get; }

        public TargetRemoteDatabaseViewModel(DatabaseType databaseType, ProjectMerger merger)
        {
            LostFocusCommand = new RelayCommand(UpdateProjectTargetExists, false);
            LoadedCommand = new RelayCommand(UpdateProjectTargetExists, false);
            _merger = merger;
            this.DatabaseType = databaseType;
            Password = new SecureString();
            ProjectPath = @"C:\Valvaria_Projects";
            // The assignments run right to left, so DatabaseName is already empty when the
            // ProjectName setter runs, and it simply copies the empty value. ServiceName is not
            // set here and stays null.
            ProjectName = ServerName = Username = DatabaseName = string.Empty;
        }

        private string _projectName;
        public override string ProjectName
        {
            get { return _projectName; }
            set
            {
                // Compares against the old project name, so it must run before Set. Example:
                // ProjectName A copies A into an empty DatabaseName; later, AB still matches A, so
                // DatabaseName becomes AB. After DatabaseName is edited to X, ProjectName ABC
                // leaves X as it is.
                if (string.IsNullOrEmpty(DatabaseName) || _projectName == DatabaseName)
                {
                    DatabaseName = value;
                }

                this.Set(ref _projectName, value);
            }
        }

        public override IDatabaseAddress GetDatabaseAddress()
        {
            // ProjectPath, set in the constructor, plays no part in the remote address.
            return new RemoteDatabaseAddress()
            {
                DatabaseName = this.DatabaseName,
                Password = this.Password,
                ServerName = this.ServerName,
                ServiceName = this.ServiceName,
                Username = this.Username,
                Type = this.DatabaseType
            };
        }

        private string _serverName;
        public string ServerName
        {
            get { return _serverName; }
            set { this.Set(ref _serverName, value); }
        }

        private string _serviceName;
        public string ServiceName
        {
            get { return _serviceName; }
            set { this.Set(ref _serviceName, value); }
        }

        private string _username;
        public string Username
        {
            get { return _username; }
            set { this.Set(ref _username, value); }
        }

        private SecureString _password;
        public SecureString Password
        {
            get { return _password; }
            set { this.Set(ref _password, value); }
        }

        private string _databaseName;
        public string DatabaseName
        {
            get { return _databaseName; }
            set { this.Set(ref _databaseName, value); }

        }

        private DatabaseType _databaseType;
        public override DatabaseType DatabaseType
        {
            get { return _databaseType; }
            set { this.Set(ref _databaseType, value); }
        }

        private bool _projectTargetExists;
        private int _updateVersion;
        public override bool ProjectTargetExists
        {
            get
            {
                return _projectTargetExists;
            }
        }

        /// <summary>
        /// async void: errors from the connection test are not seen by the caller. The result is
        /// stored only after the awaits finish, and only by the latest check, so a slower earlier
        /// check cannot overwrite a newer result.
        /// </summary>
        public override async void UpdateProjectTargetExists()
        {
            // Each call takes a new number. If calls 1 and 2 overlap and call 1 finishes last, its
            // version 1 no longer equals 2, so its result is dropped.
            var version = ++_updateVersion;
            var result = false;
            var projectTargetAddress = GetDatabaseAddress();
            if (projectTargetAddress.IsValid)
            {
                if (await CheckDatabaseConnection())
                {
                    // The stored value is true only for a valid address, a successful connection
                    // test and a nonzero record count; every other path stores false.
                    result = !IsDatabaseEmpty();
                }
            }
            if (version != _updateVersion)
            {
                return;
            }
            Set(nameof(ProjectTargetExists), ref _projectTargetExists, result);
        }

        private async Task<bool> CheckDatabaseConnection()
        {
            var metaProvider = _merger.FindProvider(GetDatabaseAddress());
            var connectionTestResult = await metaProvider.TestConnectionAsync(GetDatabaseAddress());
            return connectionTestResult.IsSuccess;
        }

        private bool IsDatabaseEmpty()
        {
            var targetProvider = _merger.FindProvider(GetDatabaseAddress()) as VxProjectProvider;

            if (targetProvider is null)
            {
                return true;
            }

            var recordCount = targetProvider.RecordCountProvider.GetRecordsCount(GetDatabaseAddress(), true);
            return recordCount.Count == 0;
        }
    }
}
