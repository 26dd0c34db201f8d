/*
 * Turns MQEntity objects into strings in the ContentType format, either singly, as a list, or as
 * an identified batch under a command. It parses them back for a given Type and builds named tags
 * from attributes.
 */
using TORLATIX.ValvaRia.MQData;

namespace TORLATIX.ValvaRia.MQ.Serialization;

public interface IMessageSerializer
{
    string ContentType { get; }
    string SerializeEntity(string command, MQEntity entity);
    string SerializeEntities(string command, IEnumerable<MQEntity> entities);
    string SerializeBatch(IEnumerable<MQEntity> entities, string command, string batchId);
    MQEntity DeserializeEntity(string serializedData, Type entityType);

    IEnumerable<MQEntity> DeserializeEntities(string serializedData, Type entityType);
    string CreateTag(string tagName, IDictionary<string, object> attributes);
}
