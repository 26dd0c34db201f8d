/*
 * Turns MQEntity objects into camel-case JSON envelopes and back. Each envelope carries the
 * command, the payload under entity or entities, and entityType with the runtime class name, and
 * SerializeBatch adds batchId. Payloads go through ToTransmitted, so only the properties of the
 * class directly below MQEntity are written. The Deserialize methods read the payload as the
 * caller-supplied type rather than the recorded entityType.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;

using TORLATIX.ValvaRia.MQData;

namespace TORLATIX.ValvaRia.MQ.Serialization
{
    public class JsonMessageSerializer : IMessageSerializer
    {
        /// <summary>
        /// Reading and writing share these options, so property names are also matched in camel
        /// case when reading.
        /// </summary>
        private static readonly JsonSerializerOptions _options = new()
        {
            PropertyNamingPolicy = JsonNamingPolicy.CamelCase,
            WriteIndented = false
        };

        public string ContentType => "application/json";
        /// <summary>
        /// The payload is serialized under its transmitted type, while entityType records the
        /// runtime class name.
        /// </summary>
        public string SerializeEntity(string command, MQEntity entity)
        {
            var message = new
            {
                command,
                entity = ToTransmitted(entity),
                entityType = entity.GetType().Name
            };
            return JsonSerializer.Serialize(message, _options);
        }

        /// <summary>
        /// The class deriving from MQEntity itself holds the transmitted fields, as its WriteFields
        /// does for the XML form; classes below it, such as WCNode, add local state and aliases whose
        /// camel-case names clash with its own.
        /// </summary>
        private static JsonElement ToTransmitted(MQEntity entity)
        {
            var type = entity.GetType();
            // Walks up the hierarchy to the direct subclass of MQEntity. For C deriving from B
            // deriving from MQEntity, the loop steps from C to B and stops, so only B's properties
            // are written. The entity must therefore be an instance of some subclass of MQEntity.
            while (type.BaseType != typeof(MQEntity))
                type = type.BaseType;
            return JsonSerializer.SerializeToElement(entity, type, _options);
        }

        public string SerializeEntities(string command, IEnumerable<MQEntity> entities)
        {
            var message = new
            {
                command,
                entities = entities.Select(ToTransmitted).ToList(),
                entityType = entities.FirstOrDefault()?.GetType().Name
            };
            return JsonSerializer.Serialize(message, _options);
        }
        public string SerializeBatch(IEnumerable<MQEntity> entities, string command, string batchId)
        {
            var message = new
            {
                command,
                batchId,
                entities = entities.Select(ToTransmitted).ToList(),
                entityType = entities.FirstOrDefault()?.GetType().Name
            };
            return JsonSerializer.Serialize(message, _options);
        }

        public MQEntity DeserializeEntity(string serializedData, Type entityType)
        {
            using var doc = JsonDocument.Parse(serializedData);
            var root = doc.RootElement;
            // GetProperty throws KeyNotFoundException when the envelope has no entity member.
            var entity = root.GetProperty("entity");
            return (MQEntity)JsonSerializer.Deserialize(entity.GetRawText(), entityType, _options)!;
        }

        public IEnumerable<MQEntity> DeserializeEntities(string serializedData, Type entityType)
        {
            using var doc = JsonDocument.Parse(serializedData);
            var root = doc.RootElement;
            var entities = root.GetProperty("entities");

            var result = new List<MQEntity>();
            foreach (var item in entities.EnumerateArray())
            {
                // A JSON null item is added as a null entry rather than skipped.
                var entity = (MQEntity?)JsonSerializer.Deserialize(item.GetRawText(), entityType, _options);
                result.Add(entity!);
            }
            return result;
        }
        public string CreateTag(string tagName, IDictionary<string, object> attributes)
        {
            var tag = new Dictionary<string, object>()
            {
                ["tag"] = tagName
            };
            foreach (var attr in attributes)
            {
                // Dictionary keys are not renamed by the camel-case policy, and an attribute named
                // tag replaces the tag name.
                tag[attr.Key] = attr.Value;
            }
            return JsonSerializer.Serialize(tag, _options);
        }
    }
}
