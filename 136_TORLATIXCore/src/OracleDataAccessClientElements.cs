/*
 * Declares a configuration element with two required attributes, name and value, each read through
 * the base indexer and returned as a string.
 */
using System.Configuration;

namespace TORLATIX.Core
{
    public class OracleDataAccessClientElements : ConfigurationElement
    {
        [ConfigurationProperty("name", IsRequired = true)]
        public string name
        {
            get { return this["name"] as string; }
        }

        [ConfigurationProperty("value", IsRequired = true)]
        public string value
        {
            get { return this["value"] as string; }
        }
    }
}
