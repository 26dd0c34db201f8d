using System;
using System.Collections;
using System.Linq;
using System.Xml;
using TORLATIX.Core.Logs;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Common
{
    public static class CommonExtensions
    {
        private static readonly ILogger _logger = Logger.Get(nameof(CommonExtensions), VXComponent.DataExchange);

        /// <summary>
        /// Walks one property: strings are cleaned in place, and class-typed values are cleaned
        /// recursively, item by item for collections.
        /// </summary>
        private static void RemoveInvalidXmlCharacters<T>(System.Reflection.PropertyInfo property, T model)
        {
            // Check if it's a string type, then also check for valid xml characters
            if (property.PropertyType == typeof(string))
            {
                if (property.GetValue(model) is string value)
                {
                    // The string is only rebuilt and written back when it actually holds a
                    // character that XmlConvert rejects.
                    bool hasInvalidXmlCharacters = value.Any(c => !XmlConvert.IsXmlChar(c));
                    if (hasInvalidXmlCharacters)
                    {
                        // Remove all invalid XML characters from the string
                        string sanitizedValue = new string(value.Where(c => XmlConvert.IsXmlChar(c)).ToArray());
                        property.SetValue(model, sanitizedValue);
                        return;
                    }
                }
            }
            // Check if the property's type is a class-type and not an indexer (e.g. string, IEnumerable)
            else if (property.PropertyType.IsClass && property.GetIndexParameters().Length == 0)
            {
                var value = property.GetValue(model);
                if (value is IEnumerable enumerable)
                {
                    // String items cannot be cleaned in place, so they are replaced within writable lists.
                    if (enumerable is IList list && !list.IsReadOnly)
                    {
                        for (int i = 0; i < list.Count; i++)
                        {
                            if (list[i] is string text && text.Any(c => !XmlConvert.IsXmlChar(c)))
                            {
                                list[i] = new string(text.Where(c => XmlConvert.IsXmlChar(c)).ToArray());
                            }
                        }
                    }
                    foreach (object item in enumerable)
                    {
                        // Null items are skipped because the public overload would return on them
                        // anyway.
                        if (item == null) { continue; }
                        RemoveInvalidXmlCharacters(item);
                    }
                    return;
                }
                else if (value != null)
                {
                    RemoveInvalidXmlCharacters(value);
                }
            }
        }
        
        /// <summary>
        /// Remove invalid xml characters from all string properties in the model
        /// </summary>
        public static void RemoveInvalidXmlCharacters<T>(this T model) where T : class
        {
            // A null model has no properties to walk, so the call does nothing.
            if (model == null) return;

            // Uses the runtime type, so properties of derived types are also cleaned, not only
            // those declared on T.
            var properties = model.GetType().GetProperties();
            foreach (var property in properties)
            {
                // A failure on one property is logged and the remaining properties are still
                // processed.
                try
                {
                    RemoveInvalidXmlCharacters(property, model);
                }
                catch (Exception ex)
                {
                    _logger.Exception(ex, $"Error removing invalid Xml characters from property '{property.Name}' of type '{typeof(T).Name}': {ex.Message}");
                    continue;
                }
            }
        }
        
    }
}
