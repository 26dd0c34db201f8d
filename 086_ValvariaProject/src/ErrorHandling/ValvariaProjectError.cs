namespace Valvaria.Project.ErrorHandling
{
    /// <summary>
    /// Reasons a project database cannot be loaded. Callers may switch on these values, so adding
    /// or reordering members affects them.
    /// </summary>
    public enum ValvariaProjectError
    {
        /// <summary>
        /// Database doesn't exist
        /// </summary>
        DatabaseNotFound,
        /// <summary>
        /// Meta database doesn't exist
        /// </summary>
        MetaDatabaseNotFound,
        /// <summary>
        /// User database file is damaged
        /// </summary>
        DatabaseCorrupted,
        /// <summary>
        /// User meta database file is damaged
        /// </summary>
        MetaDatabaseCorrupted,
        /// <summary>
        /// A robot tried to load a meta database instead of a user database - these two databases cannot be used interchangeably
        /// </summary>
        AttemptedToLoadMetaDatabase,
        /// <summary>
        /// A database marked as released to field was given. It is not supported anymore.
        /// </summary>
        OutOfSupport
    }
}
