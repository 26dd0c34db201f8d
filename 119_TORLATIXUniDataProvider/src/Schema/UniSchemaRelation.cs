/*
 * Declares an empty relation type with only a parameterless constructor.
 */
namespace TORLATIX.UniDataProvider.Schema
{
    public sealed class UniSchemaRelation
    {
        public UniSchemaRelation() { }
    }
}
