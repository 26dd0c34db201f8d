/*
 * Suppresses entities whose serialized "modify" JSON payload matches a payload already recorded
 * for the same runtime type and id. FilterRepeated drops such repeats before sending, and
 * RememberPending records what is about to go out. ConfirmPending then moves matching pending
 * payloads to the confirmed set, while RemovePending drops them without confirming. Invalidate
 * forgets confirmed payloads so those entities pass the filter again, and Clear or ClearPending
 * reset the state. Both dictionaries are read and written only under one lock, and entities with
 * an empty id are never filtered or cached.
 */
using TORLATIX.ValvaRia.MQ.Serialization;
using TORLATIX.ValvaRia.MQData;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TORLATIX.ValvaRia.SDK.GIS
{
    public class GeneratedEntityPayloadCache
    {
        private readonly object _cacheLock = new object();
        /// <summary>
        /// Key is "type full name|id"; the value is the last payload confirmed for that key.
        /// </summary>
        private readonly Dictionary<string, string> _confirmedPayloads = new Dictionary<string, string>();
        /// <summary>
        /// Payloads recorded by RememberPending that have been neither confirmed nor removed yet.
        /// </summary>
        private readonly Dictionary<string, string> _pendingPayloads = new Dictionary<string, string>();

        /// <summary>
        /// Keeps input order and drops only exact repeats. Example: three entities, one with an
        /// empty id and one whose JSON equals the pending payload for its key, give a list of two
        /// and suppressedCount 1.
        /// </summary>
        public List<MQEntity> FilterRepeated(
            IEnumerable<MQEntity> entities,
            out int suppressedCount)
        {
            var serializer = MessageSerializerFactory.Create(
                MessageSerializerFactory.SerializationType.Json);
            var filtered = new List<MQEntity>();
            suppressedCount = 0;

            lock (_cacheLock)
            {
                foreach (var entity in entities)
                {
                    // An empty id cannot form a meaningful key, so such entities always pass
                    // through.
                    if (entity.m_id == Guid.Empty)
                    {
                        filtered.Add(entity);
                        continue;
                    }

                    var key = GetKey(entity);
                    var payload = serializer.SerializeEntity(
                        "modify",
                        entity);
                    // Ordinal comparison of the whole JSON string, so a change in any serialized
                    // field makes the entity count as new.
                    if (ContainsPayload(_confirmedPayloads, key, payload)
                        || ContainsPayload(_pendingPayloads, key, payload))
                    {
                        suppressedCount++;
                        continue;
                    }

                    filtered.Add(entity);
                }
            }

            return filtered;
        }

        public void RememberPending(IEnumerable<MQEntity> entities)
        {
            var serializer = MessageSerializerFactory.Create(
                MessageSerializerFactory.SerializationType.Json);

            lock (_cacheLock)
            {
                // Overwrites any earlier pending payload for the same key, so only the latest
                // remembered payload counts.
                foreach (var entity in entities.Where(item => item.m_id != Guid.Empty))
                    _pendingPayloads[GetKey(entity)] = serializer.SerializeEntity(
                        "modify",
                        entity);
            }
        }

        public void ConfirmPending(IEnumerable<MQEntity> entities)
        {
            var serializer = MessageSerializerFactory.Create(
                MessageSerializerFactory.SerializationType.Json);

            lock (_cacheLock)
            {
                foreach (var entity in entities.Where(item => item.m_id != Guid.Empty))
                {
                    var key = GetKey(entity);
                    var payload = serializer.SerializeEntity(
                        "modify",
                        entity);
                    // Promotes only when the pending payload is the same one; if the entity was
                    // remembered with different content, its pending entry stays and nothing is
                    // confirmed.
                    if (!ContainsPayload(_pendingPayloads, key, payload))
                        continue;

                    _pendingPayloads.Remove(key);
                    _confirmedPayloads[key] = payload;
                }
            }
        }

        public void RemovePending(IEnumerable<MQEntity> entities)
        {
            var serializer = MessageSerializerFactory.Create(
                MessageSerializerFactory.SerializationType.Json);

            lock (_cacheLock)
            {
                foreach (var entity in entities.Where(item => item.m_id != Guid.Empty))
                {
                    var key = GetKey(entity);
                    var payload = serializer.SerializeEntity(
                        "modify",
                        entity);
                    // Removes only an identical pending payload, so a newer pending entry with
                    // different content survives.
                    if (ContainsPayload(_pendingPayloads, key, payload))
                        _pendingPayloads.Remove(key);
                }
            }
        }

        public void ClearPending()
        {
            lock (_cacheLock)
                _pendingPayloads.Clear();
        }

        /// <summary>
        /// Drops confirmed payloads only; pending entries stay. The key uses the runtime type, so
        /// removal hits only when the entity's type matches the one used when it was cached.
        /// </summary>
        public void Invalidate(IEnumerable<WCEntity> entities)
        {
            lock (_cacheLock)
            {
                foreach (var entity in entities.Where(item => item.m_id != Guid.Empty))
                {
                    var key = GetKey(entity);
                    _confirmedPayloads.Remove(key);
                }
            }
        }

        public void Clear()
        {
            lock (_cacheLock)
            {
                _confirmedPayloads.Clear();
                _pendingPayloads.Clear();
            }
        }

        private static bool ContainsPayload(
            Dictionary<string, string> payloads,
            string key,
            string payload)
        {
            return payloads.TryGetValue(key, out var cachedPayload)
                && string.Equals(cachedPayload, payload, StringComparison.Ordinal);
        }

        /// <summary>
        /// Example: an entity of type A.B.Node with id g gives the key "A.B.Node|g", so equal ids
        /// of different types never collide.
        /// </summary>
        private static string GetKey(WCEntity entity)
        {
            return $"{entity.GetType().FullName}|{entity.m_id}";
        }
    }
}
