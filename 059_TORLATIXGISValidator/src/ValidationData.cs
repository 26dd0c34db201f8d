/*
 * Object model that XmlSerializer maps rule files onto. A ValidationData root holds rules and
 * custom column names. Each rule carries preconditions, relation preconditions, one check, and a
 * fail level with its message.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

namespace TORLATIX.GISValidator
{
    [XmlRoot(ElementName = "ValidationData", IsNullable = false)]
    public class ValidationData
    {
        /// <summary>
        /// The initializer means a file without rules still yields an empty list, which
        /// GisLayersValidation can filter with RemoveAll.
        /// </summary>
        public List<ValidationRule> Rules { get; set; } = new List<ValidationRule>();


        /// <summary>
        /// Has no initializer, unlike Rules.
        /// </summary>
        [XmlElement(IsNullable = false)]
        public List<string> CustomColumns { get; set; }
    }

    public class ValidationRule
    {
        public int Id { get; set; }
        public string ExternalId { get; set; }
        public string Description { get; set; }
        public List<Precondition> Preconditions { get; set; }
        public List<Precondition> RelationPreconditions { get; set; }
        public Check Check { get; set; }
        /// <summary>
        /// In the XML this element is named "fail" rather than after the property.
        /// </summary>
        [XmlElement(ElementName = "fail")]
        public FailOperation FailOperation { get; set; }

        public string Comment { get; set; }

        /// <summary>
        /// DefaultValue only lets XmlSerializer omit the element when it equals false; the property
        /// itself defaults to false by language rules.
        /// </summary>
        [DefaultValue(false)]
        public bool IgnoreImport { get; set; }
    }

    public class Precondition
    {
        public ConditionTypeEnum Type { get; set; }
        public string Field { get; set; }
        public string Values { get; set; }
    }

    public class Check
    {
        public ValidationTypeEnum Type { get; set; }
        public string Field { get; set; }
        public string RelationField { get; set; }

        public string Layer { get; set; }
        public string LayerField { get; set; }
        public string LayerRelationField { get; set; }

        [DefaultValue(false)]
        public bool RelationFieldRequired { get; set; }

        public string AllowedValues { get; set; }
        [DefaultValue(false)]
        public bool AllowEmpty { get; set; }
        [DefaultValue(false)]
        public bool AllowZero { get; set; }
        public string Value { get; set; }
        /// <summary>
        /// Like the other DefaultValue attributes here, this affects only serialization; the
        /// runtime default is 0.
        /// </summary>
        [DefaultValue(0)]
        public double Tolerance { get; set; }

        public string FieldToCompare { get; set; }
        public string Operator { get; set; }
    }

    public class FailOperation
    {
        public ValidationResultFlags Level { get; set; }
        public string FailMessage { get; set; }
    }
}
