using System;
using System.Collections.Generic;
using System.Reflection;

namespace CalveFen.Validation.Services
{
    public static class ValidationServiceExtensions
    {
        /// <summary>
        /// Returns one slot per entry in propertyNames, in the same order. An empty list gives an
        /// empty array. A slot is null when a path segment is missing, not public, or evaluates to
        /// null.
        /// </summary>
        internal static object[] ToValidationData<T>(this T dataObject, List<string> propertyNames) where T : class
        {
            if (dataObject == null)
                throw new ArgumentNullException(nameof(dataObject));

            if (propertyNames == null)
                throw new ArgumentNullException(nameof(propertyNames));

            // Prepare an array to store the extracted values
            var result = new object[propertyNames.Count];

            for (int i = 0; i < propertyNames.Count; i++)
            {
                // Split property names by '.' to handle nested properties
                var properties = propertyNames[i].Split('.');
                object currentObject = dataObject;

                // Traverse the hierarchy
                foreach (var prop in properties)
                {
                    // GetProperty matches public instance or static properties by exact name, so a
                    // wrong-case or empty segment yields null. A name declared more than once in
                    // the hierarchy throws AmbiguousMatchException.
                    currentObject = currentObject?.GetType().GetProperty(prop)?.GetValue(currentObject);
                    // Later segments are skipped once a null is reached, so "A.B.C" with a null B
                    // stores null rather than throwing.
                    if (currentObject == null)
                        break; // Stop if any property is null
                }

                // Assign the value to the result array
                result[i] = currentObject;
            }

            return result;
        }
    }
}
