using System.Data;
using System.Data.Common;
using System.Data.SqlClient;

namespace TORLATIX.ValvaRia.Template.Conversion;

/// <summary>
/// Represents a token that encapsulates a database connection, allowing for managed usage and state tracking.
/// </summary>
/// <remarks>
/// The <see cref="DbConnectionToken"/> class provides methods to open and close the connection in a controlled manner.
/// It also tracks the state of the connection, including whether it was closed before usage,
/// allowing for efficient resource management and connection state maintenance.
/// </remarks>
internal class DbConnectionToken
{
    /// <summary>
    /// The flag makes StartUsing and EndUsing idempotent; nested calls do not count, so the first
    /// EndUsing ends use.
    /// </summary>
    private bool m_isInUse = false;

    /// <summary>
    /// Creates a new instance of <see cref="DbConnectionToken"/> with the specified database connection.
    /// </summary>
    /// <param name="con">The database connection to be encapsulated by the token.</param>
    /// <returns>A new instance of <see cref="DbConnectionToken"/>.</returns>
    public static DbConnectionToken Create(DbConnection con) => new DbConnectionToken(con);

    /// <summary>
    /// Initializes a new instance of the <see cref="DbConnectionToken"/> class with the specified database connection.
    /// </summary>
    /// <param name="con">The database connection to be encapsulated by the token.</param>
    public DbConnectionToken(DbConnection con)
    {
        Con = con;
    }

    /// <summary>
    /// Gets the database connection encapsulated by this token.
    /// </summary>
    public DbConnection Con { get; }

    /// <summary>
    /// Gets a value indicating whether the database connection was closed before it was opened.
    /// </summary>
    public bool ConnectionWasClosed { get; private set; }

    /// <summary>
    /// Gets a value indicating whether the connection is currently in use.
    /// </summary>
    public bool IsInUse { get => m_isInUse; }

    /// <summary>
    /// Opens the database connection if it was closed before.
    /// </summary>
    public void StartUsing()
    {
        if (m_isInUse)
            return;

        m_isInUse = true;
        // The state is recorded before opening, so EndUsing closes only a connection this token
        // opened and leaves one that was already open as it was.
        ConnectionWasClosed = (Con?.State == ConnectionState.Closed);
        // Con is dereferenced without a null check, so a null connection throws here.
        if (Con.State != ConnectionState.Open)
        {
            Con.Open();
        }
    }

    /// <summary>
    /// Closes the database connection if it was opened by this token.
    /// </summary>
    public void EndUsing()
    {
        if (!m_isInUse)
            return;

        m_isInUse = false;
        if (ConnectionWasClosed)
        {
            Con.Close();
        }
    }
}
