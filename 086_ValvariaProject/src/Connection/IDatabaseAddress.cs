using System;

namespace Valvaria.Project.Connection
{
    /// <summary>
    /// Data necessary to connect to a database
    /// </summary>
    public interface IDatabaseAddress : IEquatable<IDatabaseAddress>
    {
        /// <summary>
        /// Implementations compare only with their own concrete type, so addresses of different
        /// kinds are never equal.
        /// </summary>
        DatabaseType Type { get; }
        string ShortName { get; }
        string FullName { get; }
        /// <summary>
        /// SQL suffix appended to comparisons to make them case-insensitive; it is empty for
        /// engines where no suffix is added.
        /// </summary>
        string CaseInsensitiveExpression { get; }
        bool IsValid { get; }
        IDatabaseAddress GetMetaDatabasePath();
    }
}
