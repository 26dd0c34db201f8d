namespace Valvaria.Project.Database
{
    /// <summary>
    /// Defines generalized methods for retrieving meta and userdb table providers
    /// </summary>
    public interface IDatabaseTableProviderWrapper
    {
        /// <summary>
        /// Table list for the meta database.
        /// </summary>
        IDatabaseModelTableProvider GetMetaProvider(); 
        /// <summary>
        /// Table list for the user database.
        /// </summary>
        IDatabaseModelTableProvider GetUserDbProvider();
    }
}
