/*
 * Holds search-and-replace rules for a set of searchable columns and stores them as XML in the
 * application's config folder. The constructor creates empty lists and then loads any saved rule
 * list over them. SaveCurrentOptions writes the list back. GetReplacementsToExecute keeps the
 * rules that would change something or are forced. It binds each kept rule to its column by field
 * name and turns empty text into null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using TORLATIX.ValvaRia.Database;

namespace TORLATIX.App.ValvaRia.VX.Models
{
    public class SearchAndReplaceModel
    {
        private const string SearchAndReplaceOptionsFileName = @"SearchAndReplaceOptions.xml";
        /// <summary>
        /// One serializer for the whole rule list serves both load and save, so the file holds
        /// exactly that list.
        /// </summary>
        private readonly XmlSerializer m_serializer = new XmlSerializer(typeof(List<SearchAndReplaceItem>));

        public SearchAndReplaceModel()
        {
            SearchColumns = new List<SearchColumn>();
            Replacements = new List<SearchAndReplaceItem>();

            // Runs after both lists exist, so a missing or unreadable file leaves the empty rule
            // list in place.
            LoadCurrentOptions();
        }

        //List of columns than can be searcheble
        public List<SearchColumn> SearchColumns { get; set; }
        public List<SearchAndReplaceItem> Replacements { get; set; }

        public List<SearchAndReplaceItem> GetReplacementsToExecute()
        {
            List<SearchAndReplaceItem> replacements = new List<SearchAndReplaceItem>();

            foreach (SearchAndReplaceItem item in Replacements)
            {
                // A rule whose search and replace values are equal would change nothing, so it is
                // dropped unless ReplaceAlways is set; since the setters store empty strings as
                // null, two empty values also count as equal.
                if (!Equals(item.SearchValue, item.ReplaceValue) || item.ReplaceAlways)
                {
                    // Rules whose field matches no searchable column are skipped; SingleOrDefault
                    // throws if two columns share the same BoundColumn.
                    SearchColumn column = SearchColumns.SingleOrDefault(c => c.BoundColumn == item.SearchField);
                    if (column != null)
                    {
                        item.SearchFieldColumn = column;
                        // The setters only catch the empty string itself; these lines also clear
                        // values whose ToString is empty.
                        if (item.ReplaceValueString == string.Empty) item.ReplaceValue = null;
                        if (item.SearchValueString == string.Empty) item.SearchValue = null;
                        // The stored rule itself is modified and returned, so its column binding
                        // and nulling remain on the item in Replacements.
                        replacements.Add(item);
                    }
                }
            }

            return replacements;
        }

        public void SaveCurrentOptions()
        {
            using (MemoryStream stream = new MemoryStream())
            {
                m_serializer.Serialize(stream, Replacements);
                byte[] bytes = stream.ToArray();
                File.WriteAllBytes(Path.Combine(TORLATIXCommon.Application.Environment.ConfigPath, SearchAndReplaceOptionsFileName), bytes);
            }
        }

        private void LoadCurrentOptions()
        {
            string path = Path.Combine(TORLATIXCommon.Application.Environment.ConfigPath, SearchAndReplaceOptionsFileName);
            if (!File.Exists(path)) return;
            try
            {
                using (StreamReader reader = new StreamReader(path))
                {
                    // Any read or format error falls to the empty catch below and leaves the
                    // previous list unchanged.
                    Replacements = (List<SearchAndReplaceItem>)m_serializer.Deserialize(reader);
                    reader.Close();
                }
            }
            catch { }
        }
    }

    //That Class is a clone to min SearchValueObject with an AteplaceAlways Option
    [Serializable]
    public class SearchAndReplaceItem
    {
        private object searchValue;
        private object replaceValue;

        public string SearchField { get; set; }
        public bool ReplaceAlways { get; set; }
        public object SearchValue
        {
            get
            {
                return searchValue;
            }
            set
            {
                // An empty string is stored as null, so a blank value and a missing value behave
                // the same.
                searchValue = string.Empty.Equals(value) ? null : value;
            }
        }

        public string SearchValueString
        {
            get
            {
                if (searchValue != null)
                    return searchValue.ToString();
                return null;
            }
        }

        public object ReplaceValue
        {
            get
            {
                return replaceValue;
            }
            set
            {
                replaceValue = string.Empty.Equals(value) ? null : value;
            }
        }

        public string ReplaceValueString
        {
            get
            {
                if (replaceValue != null)
                    return replaceValue.ToString();
                return null;
            }
        }

        public SearchColumn SearchFieldColumn { get; set; }
    }
}
