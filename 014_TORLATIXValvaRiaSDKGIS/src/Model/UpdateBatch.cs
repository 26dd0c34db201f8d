/*
 * Groups field dictionaries by EntityType, creating each type's list on the first AddItem.
 * Enumerating yields only the types that have been added, and the indexer returns that type's live
 * list.
 */
using TORLATIX.ValvaRia.MQ;
using System.Collections;
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.SDK.GIS.Model
{
    public class UpdateBatch : IEnumerable<EntityType>
    {
        private Dictionary<EntityType, List<Dictionary<string, object>>> _batch;

        public UpdateBatch()
        {
            _batch = [];
        }

        /// <summary>
        /// A type that was never added throws KeyNotFoundException.
        /// </summary>
        public List<Dictionary<string, object>> this[EntityType type] => _batch[type];

        public void AddItem(EntityType type, Dictionary<string, object> itemFields)
        {
            if (!_batch.TryGetValue(type, out List<Dictionary<string, object>>? items))
            {
                items = [];
                _batch.Add(type, items);
            }
            items.Add(itemFields);
        }

        public IEnumerator<EntityType> GetEnumerator()
        {
            foreach(var key in _batch.Keys) yield return key;
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
