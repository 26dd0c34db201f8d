/*
 * Wraps a DatabaseType for display and supplies a readable caption. ToString returns that caption,
 * which is what a WPF item shows when it has no template.
 */
using Valvaria.Project.Connection;

namespace Valvaria.Merger.App.Features.Common
{
    internal class DatabaseTypeViewModel
    {
        public DatabaseTypeViewModel(DatabaseType serverType)
        {
            ServerType = serverType;
        }

        public DatabaseType ServerType { get; }

        public string Caption
        {
            get
            {
                switch (ServerType)
                {
                    case DatabaseType.SqlServer:
                        return "Microsoft SQL Server";
                    // Only SqlServer has a caption; every other type, SqLite included, shows an
                    // empty string.
                    default:
                        return string.Empty;
                }
            }
        }

        public override string ToString()
        {
            return Caption;
        }
    }
}
