using System;

namespace Valvaria.Project.Connection
{
    /// <summary>
    /// Data necessary to connect to a remote server database
    /// </summary>
    public interface IRemoteAddress : IDatabaseAddress, IEquatable<IDatabaseAddress>
    {
        /// <summary>
        /// Combined form "server\service" of ServerName and ServiceName.
        /// </summary>
        string ServerAndServiceName { get; }
        string ServerName { get; }
        string ServiceName { get; }
        int? Port { get; }
        string Username { get; }
        string DatabaseName { get; }
        string ProjectPath { get; }
    }
}
