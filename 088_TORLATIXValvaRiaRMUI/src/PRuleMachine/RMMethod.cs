#pragma warning disable 1591

namespace TORLATIX.ValvaRia.RM.UI.PRuleMachine {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="RMMethod", Namespace="http://schemas.datacontract.org/2004/07/TORLATIX.ValvaRia.RM.RMCore")]
    public class RMMethod : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ClassNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string LibraryNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TORLATIX.ValvaRia.RM.UI.PRuleMachine.RMParameter MessageField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool MethodActiveField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MethodConditionCheckedEventField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MethodExecutedEventField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MethodFailedEventField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MethodInitializedEventField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MethodMessageEventField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MethodNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MethodParameterField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MethodResultCheckedEventField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TORLATIX.ValvaRia.RM.UI.PRuleMachine.RMMethodType MethodTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TORLATIX.ValvaRia.RM.UI.PRuleMachine.RMParameter ResultField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TORLATIX.ValvaRia.RM.UI.PRuleMachine.ProcessState StateField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ClassName {
            get {
                return this.ClassNameField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ClassNameField, value) != true))
                {
                    this.ClassNameField = value;
                    RaisePropertyChanged("ClassName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LibraryName {
            get {
                return this.LibraryNameField;
            }
            set
            {
                if ((object.ReferenceEquals(this.LibraryNameField, value) != true))
                {
                    this.LibraryNameField = value;
                    RaisePropertyChanged("LibraryName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TORLATIX.ValvaRia.RM.UI.PRuleMachine.RMParameter Message {
            get {
                return this.MessageField;
            }
            set
            {
                if ((object.ReferenceEquals(this.MessageField, value) != true))
                {
                    this.MessageField = value;
                    RaisePropertyChanged("Message");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool MethodActive {
            get {
                return this.MethodActiveField;
            }
            set
            {
                if ((this.MethodActiveField.Equals(value) != true))
                {
                    this.MethodActiveField = value;
                    RaisePropertyChanged("MethodActive");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MethodConditionCheckedEvent {
            get {
                return this.MethodConditionCheckedEventField;
            }
            set
            {
                if ((object.ReferenceEquals(this.MethodConditionCheckedEventField, value) != true))
                {
                    this.MethodConditionCheckedEventField = value;
                    RaisePropertyChanged("MethodConditionCheckedEvent");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MethodExecutedEvent {
            get {
                return this.MethodExecutedEventField;
            }
            set
            {
                if ((object.ReferenceEquals(this.MethodExecutedEventField, value) != true))
                {
                    this.MethodExecutedEventField = value;
                    RaisePropertyChanged("MethodExecutedEvent");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MethodFailedEvent {
            get {
                return this.MethodFailedEventField;
            }
            set
            {
                if ((object.ReferenceEquals(this.MethodFailedEventField, value) != true))
                {
                    this.MethodFailedEventField = value;
                    RaisePropertyChanged("MethodFailedEvent");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MethodInitializedEvent {
            get {
                return this.MethodInitializedEventField;
            }
            set
            {
                if ((object.ReferenceEquals(this.MethodInitializedEventField, value) != true))
                {
                    this.MethodInitializedEventField = value;
                    RaisePropertyChanged("MethodInitializedEvent");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MethodMessageEvent {
            get {
                return this.MethodMessageEventField;
            }
            set
            {
                if ((object.ReferenceEquals(this.MethodMessageEventField, value) != true))
                {
                    this.MethodMessageEventField = value;
                    RaisePropertyChanged("MethodMessageEvent");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MethodName {
            get {
                return this.MethodNameField;
            }
            set
            {
                if ((object.ReferenceEquals(this.MethodNameField, value) != true))
                {
                    this.MethodNameField = value;
                    RaisePropertyChanged("MethodName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MethodParameter {
            get {
                return this.MethodParameterField;
            }
            set
            {
                if ((object.ReferenceEquals(this.MethodParameterField, value) != true))
                {
                    this.MethodParameterField = value;
                    RaisePropertyChanged("MethodParameter");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MethodResultCheckedEvent {
            get {
                return this.MethodResultCheckedEventField;
            }
            set
            {
                if ((object.ReferenceEquals(this.MethodResultCheckedEventField, value) != true))
                {
                    this.MethodResultCheckedEventField = value;
                    RaisePropertyChanged("MethodResultCheckedEvent");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TORLATIX.ValvaRia.RM.UI.PRuleMachine.RMMethodType MethodType {
            get {
                return this.MethodTypeField;
            }
            set
            {
                if ((this.MethodTypeField.Equals(value) != true))
                {
                    this.MethodTypeField = value;
                    RaisePropertyChanged("MethodType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TORLATIX.ValvaRia.RM.UI.PRuleMachine.RMParameter Result {
            get {
                return this.ResultField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ResultField, value) != true))
                {
                    this.ResultField = value;
                    RaisePropertyChanged("Result");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TORLATIX.ValvaRia.RM.UI.PRuleMachine.ProcessState State {
            get {
                return this.StateField;
            }
            set
            {
                if ((this.StateField.Equals(value) != true))
                {
                    this.StateField = value;
                    RaisePropertyChanged("State");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}

#pragma warning restore 1591
