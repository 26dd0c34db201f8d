/*
 * Caches value lists from TemplateService, one per list name, and turns a value found in
 * MiraculixObjectData into its key in the matching list. A list must be loaded with
 * InitializeListByName before GetInternalValue can resolve against it. Otherwise GetInternalValue
 * returns an empty string. MiraculixMappingDictionaryBuilder loads the lists while it builds and
 * calls the lookup later from its delegates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Mappings.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Mappings.Services;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Infrastructure
{
    internal class MiraculixInternalListCollection
    {
        private TemplateService m_templateService;
        private List<MiraculixInternalListItem> m_internalList;

        public MiraculixInternalListCollection()
        {
            m_templateService = new TemplateService();
            m_internalList = new List<MiraculixInternalListItem>();
        }

        public void InitializeListByName(string name, Guid templateId)
        {
            // Skips empty names and names that are already loaded, so each list is fetched once
            // even when several columns use it. For a given name, the templateId of the first call
            // is the one that counts.
            if (string.IsNullOrEmpty(name) || m_internalList.Any(f => f.InternalListName == name))
            {
                return;
            }

            var internalItem = new MiraculixInternalListItem(m_templateService.LoadInternalValueList(name, templateId)) { InternalListName = name };
            m_internalList.Add(internalItem);
        }

        public string GetInternalValue(MiraculixObjectData data, MappingElement column)
        {
            if (string.IsNullOrEmpty(column.CatalogCaption) || string.IsNullOrEmpty(column.ValueListName))
            {
                return string.Empty;
            }
            // Convert.ToString turns a null result into an empty string, so a caption that is not
            // found falls through to the empty return.
            var value = Convert.ToString(TryGetMiraculixObjectDataValue(data, column.CatalogCaption));
            var internalItem = m_internalList.FirstOrDefault(f => f.InternalListName == column.ValueListName);
            if (!string.IsNullOrEmpty(value) && internalItem != null && internalItem.ContainsValue(value))
            {
                // Reverse lookup: the list maps key to value, and this returns the key of the
                // first entry whose value matches exactly. For example, the list {"A": "Alpha"}
                // with the data value "Alpha" gives "A".
                return internalItem.First(f => f.Value == value).Key;
            }
            return string.Empty;
        }

        /// <summary>
        /// Depth-first search. It checks the node's own Values first, then each child subtree in
        /// order, and the first non-null result wins. If the key is present here with a null value,
        /// it returns null without searching the children.
        /// </summary>
        private object TryGetMiraculixObjectDataValue(MiraculixObjectData data, string catalogCaption)
        {
            if (data.Values.ContainsKey(catalogCaption))
            {
                return data.Values[catalogCaption];
            }
            return data.Children
                .Select(miraculixObjectData 
                    => TryGetMiraculixObjectDataValue(miraculixObjectData, catalogCaption))
                .FirstOrDefault(result => result != null);
        }
    }
}
