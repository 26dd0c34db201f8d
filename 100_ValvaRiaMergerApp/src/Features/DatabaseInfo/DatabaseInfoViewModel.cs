/*
 * Snapshot of one project's information for the database info window. The title is the project's
 * short name. The two lists hold user and meta database table record counts, with empty tables
 * dropped and the rest sorted from most records to fewest.
 */
namespace Valvaria.Merger.App.Features.DatabaseInfo
{
    using System.Collections.Generic;
    using System.Linq;
    using GalaSoft.MvvmLight;
    using Valvaria.Project;
    using Valvaria.Project.Database;
    using Valvaria.Project.Model;

    internal class DatabaseInfoViewModel : ViewModelBase
    {
        private string? _title;

        public DatabaseInfoViewModel(IValvariaProject project)
        {
            ProjectInfoModel projectInfo = project.GetProjectInformation();

            Title = projectInfo.ShortName;

            // Both lists are computed once here and do not change if the project changes later.
            UserDatabaseRecordsCounts = projectInfo.UserDatabaseRecordCounts.Where(i => i.RecordCount > 0).OrderByDescending(t => t.RecordCount).ToArray();
            MetaDatabaseRecordsCounts = projectInfo.MetaDatabaseRecordCounts.Where(i => i.RecordCount > 0).OrderByDescending(t => t.RecordCount).ToArray();
        }

        public string Title
        {
            get => _title;
            set => Set(ref _title, value);
        }

        public IReadOnlyList<TableRecordCountInfo> UserDatabaseRecordsCounts { get; }

        public IReadOnlyList<TableRecordCountInfo> MetaDatabaseRecordsCounts { get; }

        public delegate DatabaseInfoViewModel Factory(IValvariaProject project);
    }
}
