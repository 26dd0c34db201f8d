using System.Collections.Generic;

namespace CalveFen.Validation
{
    /// <summary>
    /// Validation result item. 
    /// </summary>
    /// <remarks>
    /// Marked as public class so that it remains consumable by calling code if downgrading the 'ValidationRule' class from public.
    /// </remarks>
    public class ValidationResult
    {
        /// <summary>
        /// Gets the rule ID.
        /// </summary>
        /// <remarks>
        /// Virtual to allow for possible mocking.
        /// </remarks>
        public virtual object RuleId { get; set; }

        /// <summary>
        /// Gets the name of the rule.
        /// </summary>
        /// <value>
        /// The name of the rule.
        /// </value>
        public virtual string RuleName { get; set; }

        /// <summary>
        /// Gets the rule description.
        /// </summary>
        /// <value>
        /// The rule description.
        /// </value>
        public virtual string RuleDescription { get; set; }

        /// <summary>
        /// Gets or sets the severity.
        /// </summary>
        /// <value>
        /// The severity.
        /// </value>
        public ValidationResultSeverity Severity { get; set; }

        /// <summary>
        /// Gets or sets the message.
        /// </summary>
        /// <value>
        /// The message.
        /// </value>
        public string Message { get; set; }

        /// <summary>
        /// Gets or sets the data.
        /// </summary>
        /// <value>
        /// The data.
        /// </value>
        public virtual Dictionary<string, object> Data { get; set; }
    }
}
