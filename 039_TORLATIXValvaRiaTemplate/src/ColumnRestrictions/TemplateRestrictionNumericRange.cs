/*
 * Holds a numeric range column restriction and maps it to XML attributes. From and To default to
 * double.MinValue and double.MaxValue, which stand for an open bound. The Xml_ properties convert
 * the bounds to and from invariant-culture text, so a bound left open is never written.
 */
using System;
using System.Globalization;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.Template.ColumnRestrictions
{
    /// <summary>
    /// manages a Numeric range as a management template column restriction
    /// </summary>
    public class TemplateRestrictionNumericRange: TemplateRestriction
    {
        [XmlIgnore]
        public double From { get; set; } = double.MinValue;

        [XmlAttribute("From")]
        public string Xml_From
        {
            get 
            { 
                // Returns null for the open bound, so XmlSerializer writes no From attribute; a
                // From of 2.5 is written as "2.5" in any culture.
                return From != double.MinValue ? From.ToString(CultureInfo.InvariantCulture) : null; 
            }
            set 
            { 
                // A missing or empty attribute restores the open lower bound; any other text is
                // parsed with invariant culture, so "1,5" is not read as 1.5.
                if (string.IsNullOrEmpty(value)) From = double.MinValue;
                else From = Convert.ToDouble(value, CultureInfo.InvariantCulture);
            }
        }

        [XmlIgnore]
        public double To { get; set; } = double.MaxValue;

        [XmlAttribute("To")]
        public string Xml_To
        {
            get
            {
                // Works like Xml_From: the double.MaxValue sentinel gives null and no attribute.
                return To != double.MaxValue ? To.ToString(CultureInfo.InvariantCulture) : null;
            }
            set
            {
                if (string.IsNullOrEmpty(value)) To = double.MaxValue;
                else To = Convert.ToDouble(value, CultureInfo.InvariantCulture);
            }
        }

        [XmlAttribute]
        public double Step { get; set; }

        [XmlAttribute]
        public int Precision { get; set; }
    }
}
