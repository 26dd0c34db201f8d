/*
 * Extension methods that read named fields from parsed MiraculixObjectData, whose Values
 * dictionary maps element names to MiraculixObjectValue entries holding text and attributes. They
 * also build entities by running one mapping function per property over that data.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Entities;
using System;
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Infrastructure
{
    internal static class MiraculixObjectDataExtensions
    {
        public static object GetValue(this MiraculixObjectData miraculixInspection, string field)
        {
            // A missing field leaves value null, so the result is null both for an absent field
            // and for a field without text.
            miraculixInspection.Values.TryGetValue(field, out var value);
            return value?.Value;
        }

        public static MiraculixObjectValue GetObjectValue(this MiraculixObjectData miraculixInspection, string field)
        {
            // Returns the whole entry, attributes included, or null when the field is absent.
            miraculixInspection.Values.TryGetValue(field, out var value);
            return value;
        }

        public static string GetStringValue(this MiraculixObjectData miraculixInspection, string field)
        {
            if (!miraculixInspection.Values.TryGetValue(field, out var value))
            {
                return null;
            }

            return value.ToString();
        }

        /// <summary>
        /// Create Entity from ValvaRia DTO Object
        /// </summary>
        public static TEntity CreateEntity<TEntity>(this MiraculixObjectData objectData, Dictionary<string, Func<MiraculixObjectData, string>> mappingDictionary) where TEntity : new()
        {
            // Only public properties whose names are keys in mappingDictionary are set; all others
            // keep the values from the parameterless constructor. Each mapping function receives
            // the full object data and returns a string.
            TEntity entity = new TEntity();

            foreach (var property in entity.GetType().GetProperties())
            {
                if (mappingDictionary.TryGetValue(property.Name, out var function))
                {
                    var value = function.Invoke(objectData);
                    entity.SetValueToObject(property.Name, value);
                }
            }

            return entity;
        }

        private static TEntity CreateEntity<TEntity>(this MiraculixObjectData objectData, Dictionary<string, Func<MiraculixObjectData, string>> mappingDictionary, string referenceColumn) where TEntity : new()
        {
            TEntity entity = new TEntity();

            foreach (var property in entity.GetType().GetProperties())
            {
                // Here the lookup key carries the reference column as a prefix, so referenceColumn
                // "Node" and property OBJ_Key look up "Node.OBJ_Key".
                if (mappingDictionary.TryGetValue($"{referenceColumn}.{property.Name}", out var function))
                {
                    var value = function.Invoke(objectData);
                    entity.SetValueToObject(property.Name, value);
                }
            }

            return entity;
        }
    }
}
