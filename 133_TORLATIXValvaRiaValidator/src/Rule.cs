/*
 * Holds one validation rule: an id tied to its Validation and Scope, a set of conditions, a set of
 * checks, rule-level variables, and the text and level reported on failure. Rules are built only
 * through New. The parser then fills conditions, checks and variables through the Add methods, and
 * the XML writer reads them back through the matching properties.
 */
namespace TORLATIX.ValvaRia.Validator {
    using System.Collections.Generic;
    using TORLATIX.Core;

    public class Rule {
        /// <summary>
        /// The constructor is private, so this is the only way to build a Rule, and every rule gets
        /// its owning validation, scope and id at creation.
        /// </summary>
        public static Rule New(Validation validation, Scope scope, int id) {
            return new Rule {
                Validation = validation,
                Scope = scope,
                Id = id
            };
        }

        /// <summary>
        /// Constructor for new Rule generation
        /// </summary>

        private Rule() {
            // Every new rule starts enabled. The parser switches IsActive off afterwards when a
            // ruleset lists the rule's id under deactivatedrules.
            IsActive = true;
            IsActiveForLiveValidation = true;
        }
        public int Id { get; private set; }

        public Validation Validation { get; private set; }

        public Scope Scope { get; private set; }


        #region Condition, Checks

        private ConditionSet m_conditions = new ConditionSet();
        private ConditionSet m_checks = new ConditionSet();

        public string Description { get; set; }
        public bool IsFailError { get; set; }
        public string FailureMessage { get; set; }


        public bool IsExtended { get; set; }
        

        /// <summary>
        /// Conditions are stored under condition.Key, so what happens when two conditions share a
        /// key is decided by ConditionSet.Add.
        /// </summary>
        public void AddCondition(Condition condition) {
            if (this.m_conditions == null) {
                this.m_conditions = new ConditionSet();
            }

            this.m_conditions.Add(condition.Key, condition);
        }

        public void AddCheck(Condition check) {
            if (this.m_checks == null) {
                this.m_checks = new ConditionSet();
            }

            this.m_checks.Add(check.Key, check);
        }

        private Dictionary<string, Scope.Variable> m_variables = new Dictionary<string, Scope.Variable>();

        /// <summary>
        /// Keyed by variable name; a later variable whose name is already present is ignored, so
        /// the first one read wins.
        /// </summary>
        public void AddVariable(Scope.Variable variable) {
            if (!m_variables.ContainsKey(variable.Name)) {
                m_variables.Add(variable.Name, variable);
            }
        }

        public ConditionSet Conditions {
            get {
                return m_conditions;
            }
        }

        public ConditionSet Checks {
            get {
                return m_checks;
            }
        }

        public Dictionary<string, Scope.Variable> Variables {
            get {
                return m_variables;
            }
        }

        public bool IsActive { get; set; }

        public bool IsActiveForLiveValidation { get; set; }

        #endregion
    }
}
