/*
 * Runs every rule of a ruleset against one record in list order, building a fresh RuleContext from
 * each rule's conditions and checks and passing their results on lazily.
 */
namespace CalveFen.Validation.Services.RulesetValidation
{
    using System.Collections.Generic;
    using System.Linq;
    

    internal class RulesContext
    {
        private readonly List<Ruleset.Rule> _rules;

        public RulesContext(IEnumerable<Ruleset.Rule> rules)
        {
            // ToList takes the rules once, so later changes to the passed sequence do not change
            // the rule list; a null sequence throws here.
            _rules = rules.ToList();
        }

        public IEnumerable<ValidationResult> ProceedWithRules(ScopeContext scopeContext, object[] valuesCurrent, bool isFirst, bool isLast,
            object[] valuesNext, object[] valuesPrev)
        {
            foreach (var rule in _rules)
            {
                var ruleContext = new RuleContext(rule, rule.Conditions, rule.Checks);
                foreach (var result in ruleContext.Proceed(scopeContext, valuesCurrent, isFirst, isLast, valuesNext,
                    valuesPrev))
                    yield return result;
            }
        }
    }
}
