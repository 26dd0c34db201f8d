namespace ValvaRia.API.Data
{
    /// <summary>
    /// How a database connection authenticates, stored as its number (e.g. in PRJ_MetaAuthentication).
    /// </summary>
    public enum ConnectionAuthenticationModi
    {
        Integrated = 1,
        UserAndPassword = 2
    }
}
