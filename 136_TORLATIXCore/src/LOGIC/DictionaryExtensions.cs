/*
 * Lookup helpers for string-keyed dictionaries that turn a null or empty key, a missing key or
 * (for typed reads) an empty value into default(T) instead of an exception. Conversion failures
 * are rethrown as the same exception type, with the key and raw value added to the message.
 */
using System;
using System.Collections.Generic;

namespace TORLATIX.Core.LOGIC
{
    public static class DictionaryExtensions
    {
        public static TValue GetValueOrDefault<TValue>(this IDictionary<string, TValue> dictionary, String key)
        {
            if (String.IsNullOrEmpty(key))
            {
                return default(TValue);
            }

            TValue result;
            if (!dictionary.TryGetValue(key, out result))
            {
                return default(TValue);
            }
            return result;
        }

        public static T GetValueAsSpecificType<T>(this IDictionary<string, string> dictionary, String key)
        {
            Type t = null;
            try
            {
                if (!String.IsNullOrEmpty(key) && dictionary.ContainsKey(key) && !String.IsNullOrEmpty(dictionary[key]))
                {
                    // For a nullable target such as int?, the value is converted to int and the
                    // cast boxes it, so "12" gives 12. Convert.ChangeType parses here with the
                    // current culture.
                    t = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
                    return (T)Convert.ChangeType(dictionary[key], t);
                }
                return default(T);
            }
            catch (FormatException e)
            {
                if (t != null)
                {
                    throw new FormatException("Value does not match type " + t.Name + " - " + key + ": " + dictionary[key], e);
                }
                else
                {
                    throw new FormatException("Incorrect value of " + key + ": " + dictionary[key], e);
                }
            }
            catch (OverflowException e)
            {
                throw new OverflowException("Value is is out of the range for " + key + ": " + dictionary[key], e);
            }
            catch (InvalidCastException e)
            {
                string errorMessage = "There is a problem with " + key + ": " + dictionary[key] + ", from source: ";
                errorMessage += e.Message;
                throw new InvalidCastException(errorMessage, e);
            }
        }
    }
}
