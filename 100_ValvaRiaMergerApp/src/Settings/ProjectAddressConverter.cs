/*
 * Maps in both directions between stored project settings and the database address objects used to
 * load projects, choosing the branch by concrete type. File projects carry only the type and path.
 * Remote projects carry the server, port, database, user and password. An address has no project
 * name, so ToSettings leaves ProjectName unset. An unknown type throws NotSupportedException.
 */
using System;
using Valvaria.Merger.App.Settings.Model;
using Valvaria.Project.Connection;
using Valvaria.Project.VxProjectBase.Helpers;

namespace Valvaria.Merger.App.Settings
{
    internal static class ProjectAddressConverter
    {
        public static IDatabaseAddress ToModel(this IMergerProject project)
        {
            if (project is FileDatabaseProject localProject)
            {
                return new LocalDatabaseAddress(project.Type, localProject.Path);
            }

            if (project is RemoteDatabaseProject remoteProject)
            {
                // Port is copied in both directions here, whereas PresetViewModelConverter leaves
                // it null.
                return new RemoteDatabaseAddress()
                {
                    DatabaseName = remoteProject.DatabaseName,
                    Password = remoteProject.Password.ToSecureString(),
                    Port = remoteProject.Port,
                    ServerAndServiceName = remoteProject.ServerName,
                    Type = remoteProject.Type,
                    Username = remoteProject.Username
                };
            }

            throw new NotSupportedException();
        }

        public static IMergerProject ToSettings(this IDatabaseAddress address)
        {
            // Only the type and the DatabasePath are kept; other members of the local address are
            // not stored.
            if (address is LocalDatabaseAddress localAddress)
            {
                return new FileDatabaseProject()
                {
                    Type = localAddress.Type,
                    Path = localAddress.DatabasePath
                };
            }

            if (address is RemoteDatabaseAddress remoteAddress)
            {
                return new RemoteDatabaseProject()
                {
                    DatabaseName = remoteAddress.DatabaseName,
                    Password = remoteAddress.Password.ToInsecureString(),
                    Port = remoteAddress.Port,
                    ServerName = remoteAddress.ServerAndServiceName,
                    Type = remoteAddress.Type,
                    Username = remoteAddress.Username
                };
            }

            throw new NotSupportedException();
        }
    }
}
