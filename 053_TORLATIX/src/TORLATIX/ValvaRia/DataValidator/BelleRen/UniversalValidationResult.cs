/*
 * One finding of a rule: the offending row's primary key, its display text, the rule id and the
 * rule's failure text.
 */
using System;
namespace TORLATIX.ValvaRia.DataValidator.BelleRen
{
    public class UniversalValidationResult
    {
        public Guid MainObjectPK { get; set; }
        public string MainObjectText { get; set; }

        public int RuleId { get; set; }
        public string RuleFauilureText { get; set; }
    }
}
