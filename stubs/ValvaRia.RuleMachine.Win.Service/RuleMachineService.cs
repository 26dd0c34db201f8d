// Stand-in for the rule machine engine (ValvaRia.RuleMachine.Win.Service.exe), which no source holds, as the rule
// machine console starts it (with its service port as argument) and calls it through IRuleMachineInterface. An
// engine that runs rules is not rebuilt: this one keeps the rule queue (enqueue, list, states, removal), new rules and
// positions and the log and queue switches in memory while it runs, and the default rules and positions in a file
// beside it (RuleMachineDefaults.xml); it executes no rule position.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Threading;
using TORLATIX.ValvaRia.RM.UI.PRuleMachine;

namespace ValvaRia.RuleMachine.Win.Service
{
    /// <summary>
    /// One service object, which Program hands to the host, serves every call, and with
    /// ConcurrencyMode.Single WCF lets one call in at a time, so the lists need no locks. The
    /// constructor reads the defaults file once, if it exists, and each change to the default rules
    /// or positions rewrites the whole file from both lists. Queued and default rules are matched
    /// by InternalID and positions by ID, so saving one whose key is already present replaces it
    /// instead of adding a duplicate. A rule enqueued with an empty InternalID gets a new one
    /// first.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Single)]
    public class RuleMachineService : IRuleMachineInterface
    {
        private readonly List<Rule> m_Queue = new List<Rule>();
        private readonly List<Rule> m_DefaultRules = new List<Rule>();
        private readonly List<PositionDefinition> m_DefaultPositions = new List<PositionDefinition>();
        private bool m_Log, m_QueueEnabled = true;

        /// <summary>The defaults the console saved, kept across starts.</summary>
        [DataContract(Name = "RuleMachineDefaults", Namespace = "http://schemas.datacontract.org/2004/07/TORLATIX.ValvaRia.RM.RMCore")]
        private class Defaults
        {
            [DataMember] public List<Rule> Rules = new List<Rule>();
            [DataMember] public List<PositionDefinition> Positions = new List<PositionDefinition>();
        }

        private readonly string m_DefaultsFile;

        public RuleMachineService(string defaultsFile)
        {
            m_DefaultsFile = defaultsFile;
            if (!File.Exists(defaultsFile)) return;
            using (FileStream fs = File.OpenRead(defaultsFile))
            {
                var d = (Defaults)new DataContractSerializer(typeof(Defaults)).ReadObject(fs);
                m_DefaultRules.AddRange(d.Rules ?? new List<Rule>());
                m_DefaultPositions.AddRange(d.Positions ?? new List<PositionDefinition>());
            }
        }

        private void SaveDefaults()
        {
            using (FileStream fs = File.Create(m_DefaultsFile))
                new DataContractSerializer(typeof(Defaults)).WriteObject(fs, new Defaults { Rules = m_DefaultRules, Positions = m_DefaultPositions });
        }

        public string GetVersion() => typeof(RuleMachineService).Assembly.GetName().Version.ToString();

        public Rule GetNewRule(string name) => new Rule
        {
            InternalID = Guid.NewGuid(), Name = name, ExecutingTime = DateTime.UtcNow, State = ProcessState.created,
            Priority = RMPriority.standard, Repetition = Repetition.once, Result = new RMParameter(),
        };

        public RulePosition GetNewRulePosition(PositionDefinition positionDefinition) => new RulePosition
        {
            InternalID = Guid.NewGuid(), PositionDefinition = positionDefinition, State = ProcessState.created,
            Message = new RMParameter(), Result = new RMParameter(),
        };

        public Guid EnqueueRule(Rule rule)
        {
            if (rule.InternalID == Guid.Empty) rule.InternalID = Guid.NewGuid();
            m_Queue.RemoveAll(r => r.InternalID == rule.InternalID);
            m_Queue.Add(rule);
            return rule.InternalID;
        }

        public List<Rule> GetQueuedRules(string ownerID, string workstationID) =>
            m_Queue.Where(r => (string.IsNullOrEmpty(ownerID) || r.OwnerID == ownerID) && (string.IsNullOrEmpty(workstationID) || r.WorkstationID == workstationID))
                   .OrderBy(r => r.ExecutingTime).ToList();

        public Rule GetQueuedRule(Guid ruleID) => m_Queue.FirstOrDefault(r => r.InternalID == ruleID);

        public Rule DequeueRule(Guid ruleID)
        {
            Rule r = GetQueuedRule(ruleID);
            if (r != null) m_Queue.Remove(r);
            return r;
        }

        public void SetRuleState(Guid ruleID, ProcessState newState)
        {
            Rule r = GetQueuedRule(ruleID);
            if (r != null) r.State = newState;
        }

        public void RemoveRule(Guid ruleID) => m_Queue.RemoveAll(r => r.InternalID == ruleID);

        public List<Rule> GetDefaultRules() => m_DefaultRules.ToList();

        public void SaveDefaultRules(List<Rule> ruleList)
        {
            m_DefaultRules.Clear();
            m_DefaultRules.AddRange(ruleList ?? new List<Rule>());
            SaveDefaults();
        }

        public bool SaveDefaultRule(Rule defaultRule)
        {
            if (defaultRule == null) return false;
            m_DefaultRules.RemoveAll(r => r.InternalID == defaultRule.InternalID);
            m_DefaultRules.Add(defaultRule);
            SaveDefaults();
            return true;
        }

        public void RemoveDefaultRule(Rule defaultRule)
        {
            m_DefaultRules.RemoveAll(r => r.InternalID == defaultRule?.InternalID);
            SaveDefaults();
        }

        public List<PositionDefinition> GetDefaultPositions() => m_DefaultPositions.ToList();

        public PositionDefinition GetDefaultPosition(string id) => m_DefaultPositions.FirstOrDefault(p => p.ID == id);

        public void SaveDefaultPosition(PositionDefinition defaultPosition)
        {
            m_DefaultPositions.RemoveAll(p => p.ID == defaultPosition.ID);
            m_DefaultPositions.Add(defaultPosition);
            SaveDefaults();
        }

        public void RemoveDefaultPosition(string id)
        {
            m_DefaultPositions.RemoveAll(p => p.ID == id);
            SaveDefaults();
        }

        public void SetLogState(bool logState) => m_Log = logState;
        public bool GetLogState() => m_Log;
        public void SetQueueState(bool queueState) => m_QueueEnabled = queueState;
        public bool GetQueueState() => m_QueueEnabled;
    }

    public static class Program
    {
        /// <summary>Serves the rule machine on this machine at the port given (9001 when none is) until it is ended.</summary>
        public static void Main(string[] args)
        {
            int port = args.Length > 0 && int.TryParse(args[0], out int p) ? p : 9001;
            string defaults = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RuleMachineDefaults.xml");
            using (var host = new ServiceHost(new RuleMachineService(defaults), new Uri("net.tcp://127.0.0.1:" + port + "/RuleMachine")))
            {
                host.AddServiceEndpoint(typeof(IRuleMachineInterface), new NetTcpBinding(SecurityMode.None), "");
                host.Open();
                Console.WriteLine("rule machine listening on " + host.BaseAddresses[0]);
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
