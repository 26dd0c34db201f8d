using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace TORLATIX.ValvaRia.RM.UI.PRuleMachine
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class RuleMachineInterfaceClient : System.ServiceModel.ClientBase<IRuleMachineInterface>, IRuleMachineInterface
    {
        public RuleMachineInterfaceClient()
        {
        }

        public RuleMachineInterfaceClient(string endpointConfigurationName) : base(endpointConfigurationName)
        {
        }

        public RuleMachineInterfaceClient(string endpointConfigurationName, string remoteAddress) : base(endpointConfigurationName, remoteAddress)
        {
        }

        public RuleMachineInterfaceClient(string endpointConfigurationName, EndpointAddress remoteAddress) : base(endpointConfigurationName, remoteAddress)
        {
        }

        public RuleMachineInterfaceClient(Binding binding, EndpointAddress remoteAddress) : base(binding, remoteAddress)
        {
        }

        public Rule DequeueRule(Guid ruleID)
        {
            return Channel.DequeueRule(ruleID);
        }

        public Guid EnqueueRule(Rule rule)
        {
            return Channel.EnqueueRule(rule);
        }

        public PositionDefinition GetDefaultPosition(string id)
        {
            return Channel.GetDefaultPosition(id);
        }

        public List<PositionDefinition> GetDefaultPositions()
        {
            return Channel.GetDefaultPositions();
        }

        public Rule GetNewRule(string name)
        {
            return Channel.GetNewRule(name);
        }

        public List<Rule> GetQueuedRules(string ownerID, string workstationID)
        {
            return Channel.GetQueuedRules(ownerID, workstationID);
        }

        public Rule GetQueuedRule(Guid ruleID)
        {
            return Channel.GetQueuedRule(ruleID);
        }

        public void SetRuleState(Guid ruleID, ProcessState newState)
        {
            Channel.SetRuleState(ruleID, newState);
        }

        public void RemoveRule(Guid ruleID)
        {
            Channel.RemoveRule(ruleID);
        }

        public RulePosition GetNewRulePosition(PositionDefinition positionDefinition)
        {
            return Channel.GetNewRulePosition(positionDefinition);
        }

        public string GetVersion()
        {
            return Channel.GetVersion();
        }

        public void SetLogState(bool logState)
        {
            Channel.SetLogState(logState);
        }

        public bool GetLogState()
        {
            return Channel.GetLogState();
        }



        public void SetQueueState(bool queueState)
        {
            Channel.SetQueueState(queueState);
        }

        public bool GetQueueState()
        {
            return Channel.GetQueueState();
        }

        public List<Rule> GetDefaultRules()
        {
            return Channel.GetDefaultRules();
        }

        public void SaveDefaultRules(List<Rule> ruleList)
        {
            Channel.SaveDefaultRules(ruleList);
        }

        public void SaveDefaultPosition(PositionDefinition defaultPosition)
        {
            Channel.SaveDefaultPosition(defaultPosition);
        }

        public bool SaveDefaultRule(Rule defaultRule)
        {
            return Channel.SaveDefaultRule(defaultRule);
        }

        public void RemoveDefaultRule(Rule defaultRule)
        {
            Channel.RemoveDefaultRule(defaultRule);
        }

        public void RemoveDefaultPosition(string id)
        {
            Channel.RemoveDefaultPosition(id);
        }
    }
}
