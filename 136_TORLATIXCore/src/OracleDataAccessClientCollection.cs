/*
 * Describes configuration entries for a list of OracleDataAccessClientElements, each keyed by its
 * name, plus a section type with a required name and a required value attribute.
 */
using System.Configuration;
namespace TORLATIX.Core
{
    public class OracleDataAccessClientCollection : ConfigurationElementCollection

    {

        /// <summary>
        /// The setter first removes any entry already at the index and then inserts the new one at
        /// that same position.
        /// </summary>
        public OracleDataAccessClientElements this[int index]

        {

            get

            {

                return BaseGet(index) as OracleDataAccessClientElements;

            }

            set

            {

                if (BaseGet(index) != null)

                {

                    BaseRemoveAt(index);

                }

                BaseAdd(index, value);

            }

        }



        protected override ConfigurationElement CreateNewElement()

        {

            return new OracleDataAccessClientElements();

        }

        /// <summary>
        /// The collection matches and looks up entries by their name field, so the name identifies
        /// each entry.
        /// </summary>
        protected override object GetElementKey(ConfigurationElement element)

        {

            return ((OracleDataAccessClientElements)element).name;

        }

    }

    public class OracleDataAccessClient : ConfigurationSection

    {



        /// <summary>
        /// Declared as the key, and required, so every section must carry a name attribute.
        /// </summary>
        [ConfigurationProperty("name", IsRequired = true, IsKey = true)]

        public string Name

        {

            get { return (string)base["name"]; }

            set { base["name"] = value; }

        }

        [ConfigurationProperty("value", IsRequired = true)]

        public string Value

        {

            get { return (string)base["value"]; }

            set { base["value"] = value; }

        }

    }
}
