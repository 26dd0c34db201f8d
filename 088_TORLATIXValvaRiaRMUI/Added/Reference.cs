/*
 * Types the WCF client exchanges with the rule machine. A Rule carries its RulePositions; each
 * position holds a PositionDefinition with its RMMethods, plus its ExecuteConditions; results and
 * messages travel as RMParameter lists of named entries. The DataContractSerializer matches these
 * types by contract Name and Namespace, not by CLR name or namespace, so those attribute values
 * decide whether data from the service is recognized. Each operation of IRuleMachineInterface is a
 * request-reply call that blocks its caller until the service answers or the call times out.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ServiceModel;

// The rule machine service's contract as this console's service reference names it (its generated RMMethod.cs and
// RuleMachineInterfaceClient.cs stand beside it): the data contracts of rules, positions, methods' parameters and
// conditions, and the service interface with the operations the client calls. Enum values as the service's
// contract in 034 (RuleMachineService/Reference.cs) has them.
namespace TORLATIX.ValvaRia.RM.UI.PRuleMachine
{
    /// <summary>
    /// Changing this Namespace alone breaks the exchange, even though the CLR namespace is free to
    /// differ.
    /// </summary>
    [DataContract(Name = "ProcessState", Namespace = "http://schemas.datacontract.org/2004/07/TORLATIX.ValvaRia.RM.RMCore")]
    public enum ProcessState
    {
        /// <summary>
        /// These numbers must equal the service's, and a received value with no EnumMember here
        /// makes deserialization fail. The queue list prints these names through Enum.GetName.
        /// </summary>
        [EnumMember] created = 0,
        [EnumMember] pending = 1,
        [EnumMember] processing = 2,
        [EnumMember] done = 3,
        [EnumMember] failed = 4,
        [EnumMember] removed = 5,
        [EnumMember] disabled = 6,
        [EnumMember] skipped = 7,
    }

    [DataContract(Name = "RMMethodType", Namespace = "http://schemas.datacontract.org/2004/07/TORLATIX.ValvaRia.RM.RMCore")]
    public enum RMMethodType
    {
        [EnumMember] CheckCondition = 0,
        [EnumMember] Execution = 1,
        [EnumMember] CheckResult = 2,
        // the names the position editor uses for the same three
        condition = CheckCondition,
        execution = Execution,
        result = CheckResult,
    }

    [DataContract(Name = "RMPriority", Namespace = "http://schemas.datacontract.org/2004/07/TORLATIX.ValvaRia.RM.RMCore")]
    public enum RMPriority
    {
        [EnumMember] low = 0,
        [EnumMember] standard = 1,
        [EnumMember] immediate = 2,
    }

    [DataContract(Name = "Repetition", Namespace = "http://schemas.datacontract.org/2004/07/TORLATIX.ValvaRia.RM.RMCore")]
    public enum Repetition
    {
        [EnumMember] once = 0,
        [EnumMember] daily = 1,
        [EnumMember] weekly = 2,
    }

    [DataContract(Name = "Conjunction", Namespace = "http://schemas.datacontract.org/2004/07/TORLATIX.ValvaRia.RM.RMCore")]
    public enum Conjunction
    {
        [EnumMember] and = 0,
        [EnumMember] or = 1,
    }

    [DataContract(Name = "Condition", Namespace = "http://schemas.datacontract.org/2004/07/TORLATIX.ValvaRia.RM.RMCore")]
    public enum Condition
    {
        /// <summary>
        /// The comparison an RMCondition applies between its Field and its Value.
        /// </summary>
        [EnumMember] eq = 0,
        [EnumMember] ne = 1,
        [EnumMember] lt = 2,
        [EnumMember] le = 3,
        [EnumMember] gt = 4,
        [EnumMember] ge = 5,
    }

    /// <summary>One named value of a method's parameters or results.</summary>
    [DataContract(Name = "RMParameterEntry", Namespace = "http://schemas.datacontract.org/2004/07/TORLATIX.ValvaRia.RM")]
    public class RMParameterEntry
    {
        /// <summary>
        /// Initializers run only for instances built locally. DataContractSerializer creates
        /// received objects without running constructors, so an entry sent without EntryName
        /// arrives with it null.
        /// </summary>
        [DataMember] public string EntryName { get; set; } = string.Empty;
        /// <summary>
        /// Typed as object, so the serializer writes the runtime type with the value, and the
        /// receiving side must know that type for non-primitive values.
        /// </summary>
        [DataMember] public object EntryValue { get; set; }
        [DataMember] public string ModuleName { get; set; }
        [DataMember] public object Value { get; set; }
    }

    [DataContract(Name = "RMParameter", Namespace = "http://schemas.datacontract.org/2004/07/TORLATIX.ValvaRia.RM")]
    public class RMParameter
    {
        /// <summary>
        /// A received RMParameter that lacks the Entry element has Entry null, as the initializer
        /// does not run on deserialization.
        /// </summary>
        [DataMember] public List<RMParameterEntry> Entry { get; set; } = new List<RMParameterEntry>();
    }

    /// <summary>A condition a position's execution waits for: [conjunction] field condition value.</summary>
    [DataContract(Name = "RMCondition", Namespace = "http://schemas.datacontract.org/2004/07/TORLATIX.ValvaRia.RM.RMCore")]
    public class RMCondition
    {
        [DataMember] public Conjunction Conjunction { get; set; }
        [DataMember] public string Field { get; set; }
        [DataMember] public Condition Condition { get; set; }
        [DataMember] public string Value { get; set; }
    }

    /// <summary>A kind of step a rule can run: its condition, execution and result methods and its settings form.</summary>
    [DataContract(Name = "PositionDefinition", Namespace = "http://schemas.datacontract.org/2004/07/TORLATIX.ValvaRia.RM.RMCore")]
    public class PositionDefinition
    {
        [DataMember] public string ID { get; set; }
        [DataMember] public string Name { get; set; }
        [DataMember] public string GuiPath { get; set; }
        [DataMember] public string GuiClass { get; set; }
        /// <summary>
        /// The position editor indexes this list as 0 condition, 1 execution, 2 result, and needs
        /// at least three methods.
        /// </summary>
        [DataMember] public List<RMMethod> RMMethods { get; set; } = new List<RMMethod>();
    }

    /// <summary>A step of a rule: a position definition with its conditions, state, message and result.</summary>
    [DataContract(Name = "RulePosition", Namespace = "http://schemas.datacontract.org/2004/07/TORLATIX.ValvaRia.RM.RMCore")]
    public class RulePosition
    {
        [DataMember] public Guid InternalID { get; set; }
        [DataMember] public PositionDefinition PositionDefinition { get; set; }
        [DataMember] public List<RMCondition> ExecuteConditions { get; set; } = new List<RMCondition>();
        [DataMember] public ProcessState State { get; set; }
        [DataMember] public RMParameter Message { get; set; }
        [DataMember] public RMParameter Result { get; set; }
    }

    /// <summary>A job the rule machine queues: its steps, when and how often it runs, who owns it and its outcome.</summary>
    [DataContract(Name = "Rule", Namespace = "http://schemas.datacontract.org/2004/07/TORLATIX.ValvaRia.RM.RMCore")]
    public class Rule
    {
        /// <summary>
        /// The ID passed to DequeueRule, GetQueuedRule, SetRuleState and RemoveRule; the queue list
        /// also matches its selection on it.
        /// </summary>
        [DataMember] public Guid InternalID { get; set; }
        [DataMember] public string Name { get; set; }
        [DataMember] public string OwnerID { get; set; }
        [DataMember] public string WorkstationID { get; set; }
        [DataMember] public Guid PreviousRuleID { get; set; }
        /// <summary>
        /// The editor sets this in UTC, and the queue list converts it back to local time for
        /// display.
        /// </summary>
        [DataMember] public DateTime ExecutingTime { get; set; }
        [DataMember] public RMPriority Priority { get; set; }
        [DataMember] public Repetition Repetition { get; set; }
        [DataMember] public ProcessState State { get; set; }
        [DataMember] public RMParameter Result { get; set; }
        /// <summary>
        /// As with the other list initializers, a received Rule without positions has this property
        /// null.
        /// </summary>
        [DataMember] public List<RulePosition> RulePositions { get; set; } = new List<RulePosition>();
    }

    /// <summary>
    /// ConfigurationName must match the contract named by an endpoint in the client configuration,
    /// or a client built with the parameterless constructor finds no endpoint and throws.
    /// </summary>
    [ServiceContract(Namespace = "http://TORLATIX.ValvaRia.RM.RMCore", ConfigurationName = "PRuleMachine.IRuleMachineInterface")]
    public interface IRuleMachineInterface
    {
        [OperationContract] Rule DequeueRule(Guid ruleID);
        [OperationContract] Guid EnqueueRule(Rule rule);
        [OperationContract] PositionDefinition GetDefaultPosition(string id);
        [OperationContract] List<PositionDefinition> GetDefaultPositions();
        [OperationContract] Rule GetNewRule(string name);
        [OperationContract] List<Rule> GetQueuedRules(string ownerID, string workstationID);
        [OperationContract] Rule GetQueuedRule(Guid ruleID);
        /// <summary>
        /// Void operations still wait for the reply, since none is marked one-way.
        /// </summary>
        [OperationContract] void SetRuleState(Guid ruleID, ProcessState newState);
        [OperationContract] void RemoveRule(Guid ruleID);
        [OperationContract] RulePosition GetNewRulePosition(PositionDefinition positionDefinition);
        [OperationContract] string GetVersion();
        [OperationContract] void SetLogState(bool logState);
        [OperationContract] bool GetLogState();
        [OperationContract] void SetQueueState(bool queueState);
        [OperationContract] bool GetQueueState();
        [OperationContract] List<Rule> GetDefaultRules();
        [OperationContract] void SaveDefaultRules(List<Rule> ruleList);
        [OperationContract] void SaveDefaultPosition(PositionDefinition defaultPosition);
        [OperationContract] bool SaveDefaultRule(Rule defaultRule);
        [OperationContract] void RemoveDefaultRule(Rule defaultRule);
        [OperationContract] void RemoveDefaultPosition(string id);
    }
}

namespace TORLATIX.ValvaRia.RM.UI.Classes { internal static class NamespaceMarker { } }
