namespace TORLATIX.ValvaRia.Database.RuleMachineService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ProcessState", Namespace="http://schemas.datacontract.org/2004/07/TORLATIX.ValvaRia.RM.RMCore")]
    public enum ProcessState : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        created = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        pending = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        processing = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        done = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        failed = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        removed = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        disabled = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        skipped = 7,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RMMethodType", Namespace="http://schemas.datacontract.org/2004/07/TORLATIX.ValvaRia.RM.RMCore")]
    public enum RMMethodType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CheckCondition = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Execution = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CheckResult = 2,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RMPriority", Namespace="http://schemas.datacontract.org/2004/07/TORLATIX.ValvaRia.RM.RMCore")]
    public enum RMPriority : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        low = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        standard = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        immediate = 2,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Repetition", Namespace="http://schemas.datacontract.org/2004/07/TORLATIX.ValvaRia.RM.RMCore")]
    public enum Repetition : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        once = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        daily = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        weekly = 2,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="StartType", Namespace="http://schemas.datacontract.org/2004/07/TORLATIX.ValvaRia.RM.RMCore")]
    public enum StartType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        parallel = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        serial = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://TORLATIX.ValvaRia.RM.RMCore", ConfigurationName="RuleMachineService.IRuleMachineInterface")]
    public interface IRuleMachineInterface {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://TORLATIX.ValvaRia.RM.RMCore/IRuleMachineInterface/DequeueRule", ReplyAction="http://TORLATIX.ValvaRia.RM.RMCore/IRuleMachineInterface/DequeueRuleResponse")]
        TORLATIX.ValvaRia.Database.RuleMachineService.Rule DequeueRule(System.Guid ruleID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://TORLATIX.ValvaRia.RM.RMCore/IRuleMachineInterface/EnqueueRule", ReplyAction="http://TORLATIX.ValvaRia.RM.RMCore/IRuleMachineInterface/EnqueueRuleResponse")]
        System.Guid EnqueueRule(TORLATIX.ValvaRia.Database.RuleMachineService.Rule rule);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://TORLATIX.ValvaRia.RM.RMCore/IRuleMachineInterface/GetDefaultPosition", ReplyAction="http://TORLATIX.ValvaRia.RM.RMCore/IRuleMachineInterface/GetDefaultPositionResponse")]
        TORLATIX.ValvaRia.Database.RuleMachineService.PositionDefinition GetDefaultPosition(string id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://TORLATIX.ValvaRia.RM.RMCore/IRuleMachineInterface/GetDefaultPositions", ReplyAction="http://TORLATIX.ValvaRia.RM.RMCore/IRuleMachineInterface/GetDefaultPositionsResponse")]
        TORLATIX.ValvaRia.Database.RuleMachineService.PositionDefinition[] GetDefaultPositions();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://TORLATIX.ValvaRia.RM.RMCore/IRuleMachineInterface/GetNewRule", ReplyAction="http://TORLATIX.ValvaRia.RM.RMCore/IRuleMachineInterface/GetNewRuleResponse")]
        TORLATIX.ValvaRia.Database.RuleMachineService.Rule GetNewRule(string id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://TORLATIX.ValvaRia.RM.RMCore/IRuleMachineInterface/GetQueuedRules", ReplyAction="http://TORLATIX.ValvaRia.RM.RMCore/IRuleMachineInterface/GetQueuedRulesResponse")]
        TORLATIX.ValvaRia.Database.RuleMachineService.Rule[] GetQueuedRules(TORLATIX.ValvaRia.Database.RuleMachineService.ProcessState? processState, string ownerID, string workstationID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://TORLATIX.ValvaRia.RM.RMCore/IRuleMachineInterface/GetQueuedRule", ReplyAction="http://TORLATIX.ValvaRia.RM.RMCore/IRuleMachineInterface/GetQueuedRuleResponse")]
        TORLATIX.ValvaRia.Database.RuleMachineService.Rule GetQueuedRule(System.Guid ruleID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://TORLATIX.ValvaRia.RM.RMCore/IRuleMachineInterface/SetRuleState", ReplyAction="http://TORLATIX.ValvaRia.RM.RMCore/IRuleMachineInterface/SetRuleStateResponse")]
        void SetRuleState(System.Guid ruleID, TORLATIX.ValvaRia.Database.RuleMachineService.ProcessState newState);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://TORLATIX.ValvaRia.RM.RMCore/IRuleMachineInterface/RemoveRule", ReplyAction="http://TORLATIX.ValvaRia.RM.RMCore/IRuleMachineInterface/RemoveRuleResponse")]
        void RemoveRule(System.Guid ruleID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://TORLATIX.ValvaRia.RM.RMCore/IRuleMachineInterface/GetNewRulePosition", ReplyAction="http://TORLATIX.ValvaRia.RM.RMCore/IRuleMachineInterface/GetNewRulePositionResponse")]
        TORLATIX.ValvaRia.Database.RuleMachineService.RulePosition GetNewRulePosition(TORLATIX.ValvaRia.Database.RuleMachineService.PositionDefinition positionDefinition);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://TORLATIX.ValvaRia.RM.RMCore/IRuleMachineInterface/GetVersion", ReplyAction="http://TORLATIX.ValvaRia.RM.RMCore/IRuleMachineInterface/GetVersionResponse")]
        string GetVersion();
    }
}
