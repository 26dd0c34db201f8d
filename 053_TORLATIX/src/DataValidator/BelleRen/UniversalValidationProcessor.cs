/*
 * Holds two registries of UniversalRule objects keyed by Id, one for nodes and one for sections,
 * plus one shared set of deactivated ids. Rules are registered first, InitalizeRulesFromXml then
 * adjusts failure texts and deactivations from a settings document, and Validate runs every active
 * rule of the chosen registry against a database connection and gathers their results.
 */
using TORLATIX.ValvaRia.DataValidator.BelleRen;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;

namespace DataValidator.BelleRen
{
    public class UniversalValidationProcessor
    {
        private Dictionary<int, UniversalRule> _nodeRules = new();
        private Dictionary<int, UniversalRule> _sectionRules = new();
        private HashSet<int> _deactivatedRules = new();

        public UniversalValidationProcessor()
        {
            AddSectionRule(new UniqueKeyRule(false));
            AddNodeRule(new UniqueKeyRule(true));
        }

        public void AddNodeRule(UniversalRule rule)
        {
            // A rule whose Id is already registered is ignored, so the first registration wins,
            // including the two added by the constructor.
            if (!_nodeRules.ContainsKey(rule.Id))
            {
                _nodeRules.Add(rule.Id, rule);
            }
        }

        public void AddSectionRule(UniversalRule rule)
        {
            if (!_sectionRules.ContainsKey(rule.Id))
            {
                _sectionRules.Add(rule.Id, rule);
            }
        }

        public void InitalizeRulesFromXml(XmlDocument xmlDocument, bool forNodes)
        {
            Dictionary<int, UniversalRule> rules = forNodes ? _nodeRules : _sectionRules;
            // The pattern is anchored only at the end, so any element name ending in rule plus
            // digits counts, e.g. sectionrule12 gives id 12; ids too large for int fail TryParse
            // and are skipped.
            System.Text.RegularExpressions.Regex regIndex = new("rule([0-9][0-9]*)$");
            foreach (XmlNode childNode in xmlDocument.DocumentElement.ChildNodes)
            {
                Match mStructureRuleIndex = regIndex.Match(childNode.Name);
                if (mStructureRuleIndex.Success && int.TryParse(mStructureRuleIndex.Groups[1].Value, out int ruleId) && rules.ContainsKey(ruleId))
                {
                    string errorText = childNode.Attributes.GetNamedItem("errmessage")?.Value;
                    if(!string.IsNullOrWhiteSpace(errorText))
                        rules[ruleId].FailureText = errorText;

                    //rule inactive?
                    if( childNode.InnerText?.ToLower() == "false" )
                    {
                        // Deactivation is stored by id alone, so it affects the node rule and the
                        // section rule with that id alike.
                        DeactivateRule(ruleId);
                    }
                }
            }
        }

        public void DeactivateRule(int ruleId)
        {
            _deactivatedRules.Add(ruleId);
        }

        public IEnumerable<UniversalValidationResult> Validate(IDbConnection dbConnection, bool forNodes, Guid? inspPk)
        {
            Dictionary<int, UniversalRule> rules = forNodes ? _nodeRules : _sectionRules;
            List<UniversalValidationResult> results = new();
            // Results are gathered eagerly into a list, in dictionary enumeration order.
            var actualRules = _deactivatedRules.Count == 0 ? rules.Values : rules.Values.Where(i => !_deactivatedRules.Contains(i.Id));
            foreach (UniversalRule rule in actualRules)
            {
                results.AddRange(rule.Proceed(dbConnection, inspPk));
            }
            return results;
        }
    }
}
