/*
 * Holds a text length restriction whose setters keep Min at zero or more and Max at or above Min.
 */
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.Template.ColumnRestrictions
{
    /// <summary>
    /// manages a text length as a management template column restriction
    /// </summary>
    public class TemplateRestrictionTextLength: TemplateRestriction
    {
        int m_min = 0;
        int m_max;

        [XmlAttribute]
        public int Min
        {
            get { return m_min; }
            set
            {
                // Negative values are clamped, e.g. -3 stores 0.
                if(value < 0) m_min = 0;
                else m_min = value;
            }
        }

        [XmlAttribute]
        public int Max
        {
            get { return m_max; }
            set
            {
                // Uses the Min in place at the time Max is set, e.g. with Min 5, setting Max to 3
                // stores 5.
                if (value < m_min) m_max = m_min;
                else m_max = value;
            }
        }
    }
}
