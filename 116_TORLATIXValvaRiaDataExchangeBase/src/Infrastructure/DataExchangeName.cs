/*
 * Attribute for classes and properties that carries one name, fixed when the attribute is applied
 * and read back through Name.
 */
using System;

namespace TORLATIX.ValvaRia.DataExchange.Base.Infrastructure
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property)]
    public class DataExchangeName : Attribute
    {
        private readonly string m_name;

        public string Name
        {
            get { return m_name; }
        }

        public DataExchangeName(string name)
        {
            m_name = name;
        }
    }
}
