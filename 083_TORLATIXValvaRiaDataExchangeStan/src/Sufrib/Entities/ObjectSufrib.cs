/*
 * Base type whose only member is the abstract record tag string.
 */
namespace TORLATIX.ValvaRia.DataExchange.Standards.Sufrib.Entities
{
    public abstract class ObjectSufrib
    {
        public abstract string RecordType { get; }
    }
}
