/*
 * Property attribute that only stores a format string, set once by its constructor and readable
 * afterwards.
 */
using System;

namespace TORLATIX.ValvaRia.DataExchange.Base.Common
{
    [AttributeUsage(AttributeTargets.Property)]
    public class DecimalFormatterAttribute:Attribute
    {
        public DecimalFormatterAttribute(String formatString)
        {
            Format = formatString;
        }

        public String Format { get; private set; }
    }
}
