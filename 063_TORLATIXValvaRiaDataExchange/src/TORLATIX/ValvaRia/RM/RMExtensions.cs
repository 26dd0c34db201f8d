/*
 * Extension methods that treat an RMParameter's Entry list as a name-to-value map, matching
 * EntryName by exact string equality; SetValue updates the first match or appends a new entry, and
 * Values replaces the whole list from XML.
 */
namespace TORLATIX.ValvaRia.RM
{
    using System.Collections.Generic;
    using System.IO;
    using System.Xml.Serialization;

    public static class RMExtensions
    {
        public static object GetValue(this RMParameter paramObject, string Key)
        {
            // The key must exist: Find returns null when nothing matches, and reading EntryValue
            // then throws.
            return paramObject.Entry.Find(x => x.EntryName.Equals(Key)).EntryValue;
        }

        public static void SetValue(this RMParameter paramObject, string Key, object Value)
        {
            // Checking first updates an existing key in place instead of adding a duplicate entry.
            if(paramObject.Contains(Key))
                paramObject.Entry.Find(x => x.EntryName.Equals(Key)).EntryValue = Value;
            else
            {
                RMParameterEntry newEntry = new RMParameterEntry();
                newEntry.EntryName = Key;
                newEntry.EntryValue = Value;
                paramObject.Entry.Add(newEntry);
            }
        }

        public static bool Contains(this RMParameter paramObject, string Key)
        {
            return paramObject.Entry.Exists(x => x.EntryName.Equals(Key));
        }

        public static RMParameter Values(this RMParameter paramObject, string xmlParameter)
        {
            XmlSerializer userInfoSerializer = new XmlSerializer(typeof(List<RMParameterEntry>));

            using (TextReader textReader = new StringReader(xmlParameter))
            {
                // The new list replaces all earlier entries rather than merging with them.
                paramObject.Entry = (List<RMParameterEntry>)userInfoSerializer.Deserialize(textReader);
            }

            // Returns the same instance so calls can be chained.
            return paramObject;
        }
    }
}
