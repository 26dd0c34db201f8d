using System;
using System.Collections.Generic;
using TORLATIX.ValvaRia.RM.UI;
using TORLATIX.ValvaRia.RM.UI.PRuleMachine;
using Xunit;

namespace RuleMachine.Tests
{
    public class RuleDefinitionFileTests
    {
        // The console's "save rule definitions" / "read rule definitions": the rule list goes to RuleDefinition.xml
        // through XmlTools and comes back with its positions, methods, parameters and conditions.
        [Fact]
        public void RuleList_SurvivesTheRuleDefinitionXml()
        {
            var parameters = new List<TORLATIX.ValvaRia.RM.RMParameterEntry>
            {
                new TORLATIX.ValvaRia.RM.RMParameterEntry { EntryName = "ImportPath", EntryValue = @"C:\import\day1" },
                new TORLATIX.ValvaRia.RM.RMParameterEntry { EntryName = "Retries", EntryValue = 3 },
            };
            var position = new RulePosition
            {
                InternalID = Guid.NewGuid(),
                State = ProcessState.created,
                PositionDefinition = new PositionDefinition
                {
                    ID = "IMPORT", Name = "Import",
                    RMMethods = new List<RMMethod>
                    {
                        new RMMethod { MethodType = RMMethodType.Execution, LibraryName = "Import.dll", ClassName = "RMWrapper", MethodName = "Execute",
                                       MethodParameter = XmlTools.ToXml(parameters), MethodActive = true },
                    },
                },
            };
            position.ExecuteConditions.Add(new RMCondition { Conjunction = Conjunction.and, Field = "DEC_ID", Condition = Condition.eq, Value = "DEFAULT" });
            var rule = new Rule { InternalID = Guid.NewGuid(), Name = "Nightly import", Priority = RMPriority.immediate, Repetition = Repetition.daily,
                                  ExecutingTime = new DateTime(2026, 12, 13, 22, 0, 0, DateTimeKind.Utc), State = ProcessState.pending };
            rule.RulePositions.Add(position);

            string xml = XmlTools.ToXml(new List<Rule> { rule });
            List<Rule> back = XmlTools.ToObject<List<Rule>>(xml);

            Rule r = Assert.Single(back);
            Assert.Equal(rule.InternalID, r.InternalID);
            Assert.Equal("Nightly import", r.Name);
            Assert.Equal(Repetition.daily, r.Repetition);
            Assert.Equal(RMPriority.immediate, r.Priority);
            Assert.Equal(rule.ExecutingTime, r.ExecutingTime);
            RulePosition p = Assert.Single(r.RulePositions);
            Assert.Equal(position.InternalID, p.InternalID);
            RMCondition c = Assert.Single(p.ExecuteConditions);
            Assert.Equal(("DEC_ID", Condition.eq, "DEFAULT"), (c.Field, c.Condition, c.Value));
            RMMethod m = Assert.Single(p.PositionDefinition.RMMethods);
            Assert.Equal(RMMethodType.Execution, m.MethodType);
            var entries = XmlTools.ToObject<List<TORLATIX.ValvaRia.RM.RMParameterEntry>>(m.MethodParameter);
            Assert.Equal(new object[] { @"C:\import\day1", 3 }, entries.ConvertAll(e => e.EntryValue).ToArray());
        }
    }
}
