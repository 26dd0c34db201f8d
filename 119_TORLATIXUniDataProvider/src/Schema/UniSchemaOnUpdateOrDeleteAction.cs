/*
 * Lists the update or delete actions a schema relation may specify.
 */
namespace TORLATIX.UniDataProvider.Schema
{
    public enum UniSchemaOnUpdateOrDeleteAction
    {
        NoAction,
        Cascade,
        SetNull,
        SetDefault
    }
}
