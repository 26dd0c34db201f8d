/*
 * Names the table or column that a property maps to; both converters use the property's own name
 * when Name is empty.
 */
using System;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure
{
    [AttributeUsage(AttributeTargets.Property)]
    class PacpNameAttribute : Attribute
    {
        public string Name { get; set; }

        public PacpNameAttribute(string name)
        {
            Name = name;
        }
    }
}
