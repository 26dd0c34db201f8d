/*
 * Tests the rule definition console: a rule list's round trip through XmlTools, and three handlers
 * of its form. NewForm builds the form without running its constructor: it gets an uninitialized
 * object, runs Form's base constructor and InitializeComponent by reflection, and sets an empty
 * rule list. Each form test then puts private fields such as m_rule or m_rulePos in place, and
 * calls one handler or ShowRulePosition directly by name. The Get, Set and Invoke helpers look
 * members up by exact name, so renaming a private field or method breaks these tests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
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
            // One entry holds a string and the other an int, so the round trip must keep each
            // value's type.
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
            // This condition is checked again after deserialization at 554.
            position.ExecuteConditions.Add(new RMCondition { Conjunction = Conjunction.and, Field = "DEC_ID", Condition = Condition.eq, Value = "DEFAULT" });
            // The time is given an explicit UTC kind. The equality at 550 compares the ticks.
            var rule = new Rule { InternalID = Guid.NewGuid(), Name = "Nightly import", Priority = RMPriority.immediate, Repetition = Repetition.daily,
                                  ExecutingTime = new DateTime(2026, 12, 13, 22, 0, 0, DateTimeKind.Utc), State = ProcessState.pending };
            rule.RulePositions.Add(position);

            // The list is written to XML and read back as a new list, so every assertion checks a
            // deserialized copy.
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
            // MethodParameter is itself an XML string, so it is deserialized separately into the
            // entries.
            var entries = XmlTools.ToObject<List<TORLATIX.ValvaRia.RM.RMParameterEntry>>(m.MethodParameter);
            // The second value must still be the int 3. A string "3" would not be equal to it.
            Assert.Equal(new object[] { @"C:\import\day1", 3 }, entries.ConvertAll(e => e.EntryValue).ToArray());
        }

        // The console's form without the engine: its controls and its empty rule list, as the constructor makes them
        // before it looks for the engine (which it would start).
        private static frmRuleDefinition NewForm()
        {
            // GetUninitializedObject runs no constructor and no field initializer, so every field
            // starts as null or zero.
            var form = (frmRuleDefinition)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(frmRuleDefinition));
            // This runs Form's parameterless constructor on the object, so the base Control state
            // exists before controls are added.
            typeof(Form).GetConstructor(Type.EmptyTypes).Invoke(form, null);
            Invoke(form, "InitializeComponent");
            // The field initializer did not run, so the rule list has to be set here.
            Set(form, "m_ruleList", new List<Rule>());
            return form;
        }

        /// <summary>
        /// GetField returns null for an unknown name, which ends in a NullReferenceException.
        /// </summary>
        private static object Get(object o, string name) => o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        private static void Set(object o, string name, object value) => o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(o, value);
        private static void Invoke(object o, string name, params object[] args) => o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);

        // Wizard step 1: the rule picked in the wizard's list becomes the current rule; the settings' rule list has no
        // selection.
        [Fact]
        public void WizardRuleList_PickedRuleBecomesCurrent()
        {
            using (frmRuleDefinition form = NewForm())
            {
                var rules = new List<Rule> { new Rule { InternalID = Guid.NewGuid(), Name = "Nightly import" }, new Rule { InternalID = Guid.NewGuid(), Name = "Weekly export" } };
                Set(form, "m_ruleList", rules);
                var list = (ListView)Get(form, "listViewSelectRules");
                foreach (Rule r in rules)
                    list.Items.Add(new ListViewItem(new[] { r.InternalID.ToString(), r.Name }));
                Assert.NotEqual(IntPtr.Zero, list.Handle); // a ListView keeps a selection only with its window
                // The second item is selected, so the handler has to pick rules[1] and not the
                // first rule.
                list.Items[1].Selected = true;
                Invoke(form, "listViewSelectRules_SelectedIndexChanged", list, EventArgs.Empty);
                // The current rule must be the same instance from m_ruleList, not a copy.
                Assert.Same(rules[1], Get(form, "m_rule"));
            }
        }

        // Rule settings: the remove button with no position selected in the list leaves the rule's positions as they are.
        [Fact]
        public void RemovePosition_NoneSelected_KeepsPositions()
        {
            using (frmRuleDefinition form = NewForm())
            {
                var rule = new Rule { InternalID = Guid.NewGuid(), Name = "Nightly import" };
                rule.RulePositions.Add(new RulePosition { InternalID = Guid.NewGuid(), PositionDefinition = new PositionDefinition { ID = "IMPORT", Name = "Import" } });
                Set(form, "m_rule", rule);
                // The handler is called with a null sender and nothing selected in the positions
                // list.
                Invoke(form, "buttonRemoveRulePosition_Click", null, EventArgs.Empty);
                Assert.Single(rule.RulePositions);
            }
        }

        // Rule settings: a position's conditions are listed by their own fields, and a disabled position shows its
        // "Disable RP" box ticked.
        [Fact]
        public void ShowRulePosition_DisabledPosition_ListsItsConditionsWithTheBoxTicked()
        {
            using (frmRuleDefinition form = NewForm())
            {
                var position = new RulePosition { InternalID = Guid.NewGuid(), State = ProcessState.disabled };
                position.ExecuteConditions.Add(new RMCondition { Conjunction = Conjunction.and, Field = "DEC_ID", Condition = Condition.eq, Value = "DEFAULT" });
                Set(form, "m_rulePos", position);
                // ShowRulePosition reads the position from m_rulePos, set just above.
                Invoke(form, "ShowRulePosition");
                var grid = (DataGridView)Get(form, "dataGridRPExecConditions");
                // The grid's empty new-row placeholder is excluded, so only the one condition row
                // counts.
                Assert.Equal("DEC_ID", Assert.Single(grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow)).Cells["Field"].Value);
                Assert.True(((CheckBox)Get(form, "checkBoxDisableRP")).Checked);
            }
        }
    }
}
