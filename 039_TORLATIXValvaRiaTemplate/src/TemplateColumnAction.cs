/*
 * Pairs a list of property conditions with the actions to run, each written as repeated Condition
 * and Action elements without wrappers.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using ValvaRia.Core.Models.Conditions;

namespace TORLATIX.ValvaRia.Template
{
  public class TemplateColumnAction
  {
    [XmlElement("Condition")]
    public List<PropertyCondition> Conditions { get; set; } = new List<PropertyCondition>();

    [XmlElement("Action")]
    public List<TemplateConditionAction> Actions { get; set; } = new List<TemplateConditionAction>();
  }
}
