/*
 * Abstract base for column restrictions, plus a mandatory restriction whose Simple flag, an XML
 * attribute, defaults to true.
 */
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.Template.ColumnRestrictions
{
    public abstract class TemplateRestriction
    {
        protected TemplateRestriction()
        {
        }
    }

    public class TemplateRestrictionMandatory : TemplateRestriction
    {
        [XmlAttribute]
        public bool Simple { get; set; } = true;
    }
}
