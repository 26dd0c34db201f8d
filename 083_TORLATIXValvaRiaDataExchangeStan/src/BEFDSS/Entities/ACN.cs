/*
 * Holds either a single year or a year range and writes exactly one of them. The ShouldSerialize
 * methods let XmlSerializer emit YEAR_C_I_O only when it is non-empty, and YEAR_RANGE_C_I_O only
 * when it is empty. Item is an unserialized shortcut over the two strings.
 */
#region <<  USING >>

using System;
using System.Xml.Serialization;

#endregion

namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities
{
    public class ACN
    {
        #region <  PROPERTIES  >

        [XmlIgnore()]
        public object Item
        {
            get
            {
                if (!String.IsNullOrEmpty(Value_YEAR_C_I_O))
                {
                    return Value_YEAR_C_I_O;
                }

                return Value_YEAR_RANGE_C_I_O;
            }
            set
            {
                // An int is formatted with "0", so 1987 becomes "1987". A stored range then stays
                // but is no longer written. Any other value clears the year and is converted to a
                // string, with null giving an empty range.
                if (value is int year)
                {
                    Value_YEAR_C_I_O = year.ToString("0");
                }
                else
                {
                    Value_YEAR_C_I_O = null;
                    Value_YEAR_RANGE_C_I_O = Convert.ToString(value);
                }
            }
        }

        [XmlElement("YEAR_C_I_O")]
        public string Value_YEAR_C_I_O { get; set; }

        [XmlElement("YEAR_RANGE_C_I_O")]
        public string Value_YEAR_RANGE_C_I_O { get; set; }

        [XmlIgnore()]
        public AcnItemsChoiceType AcnItemsElementName { get; set; }

        #endregion

        public bool ShouldSerializeValue_YEAR_C_I_O()
        {
            return !string.IsNullOrEmpty(Value_YEAR_C_I_O);
        }

        public bool ShouldSerializeValue_YEAR_RANGE_C_I_O()
        {
            return string.IsNullOrEmpty(Value_YEAR_C_I_O);
        }
    }
}
