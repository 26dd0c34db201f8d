/*
 * Pairs a subcode string with a CODE_WITH_PREFIX enum value. The enum is written as its member
 * name, and when it is read back, blank or unknown text becomes X.
 */
using System;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities
{
    public class Base_CodeWithPrefix
    {
        public static Base_CodeWithPrefix Create(string subCodeX)
        {
            return new Base_CodeWithPrefix()
            {
                SUBCODE_X = subCodeX,
            };
        }

        [XmlIgnore]
        public CODE_WITH_PREFIX CODE_WITH_PREFIX { get; set; }

        [XmlElement("CODE_WITH_PREFIX")]
        public string Xml_CODE_WITH_PREFIX
        {
            get { return CODE_WITH_PREFIX.ToString(); }
            set
            {
                // Blank or unparsable text becomes X instead of throwing, e.g. "" gives X.
                if (string.IsNullOrWhiteSpace(value))
                    CODE_WITH_PREFIX = CODE_WITH_PREFIX.X;
                else
                {
                    if (Enum.TryParse(value, out CODE_WITH_PREFIX code))
                        CODE_WITH_PREFIX = code;
                    else
                        CODE_WITH_PREFIX = CODE_WITH_PREFIX.X;
                }
            }
        }

        /// <summary>
        /// Create stores its argument as given, so null stays null and XmlSerializer then omits the
        /// element.
        /// </summary>
        public string SUBCODE_X { get; set; }
    }
}
