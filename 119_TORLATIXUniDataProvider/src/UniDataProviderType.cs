/*
 * Lists the database kinds a provider can target, or Unknown.
 */
namespace TORLATIX.UniDataProvider
{
    public enum UniDataProviderType
    {
        Unknown,
        SQLite,
        SqlCe,
        SqlServer,
        Oracle,
    }
}
