namespace Toolbox.ToolboxService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="DTOToolboxUseLogMessage", Namespace="http://schemas.datacontract.org/2004/07/Elvavan.DTO.Toolbox")]
    public class DTOToolboxUseLogMessage : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid AppIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime AppLogDateTimeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AppNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid DeviceIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DeviceNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DeviceUserNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string LogTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MessageField;
        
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
        public System.Guid AppID {
            get {
                return this.AppIDField;
            }
            set {
                if ((this.AppIDField.Equals(value) != true)) {
                    this.AppIDField = value;
                    this.RaisePropertyChanged("AppID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime AppLogDateTime {
            get {
                return this.AppLogDateTimeField;
            }
            set {
                if ((this.AppLogDateTimeField.Equals(value) != true)) {
                    this.AppLogDateTimeField = value;
                    this.RaisePropertyChanged("AppLogDateTime");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AppName {
            get {
                return this.AppNameField;
            }
            set {
                if ((object.ReferenceEquals(this.AppNameField, value) != true)) {
                    this.AppNameField = value;
                    this.RaisePropertyChanged("AppName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid DeviceId {
            get {
                return this.DeviceIdField;
            }
            set {
                if ((this.DeviceIdField.Equals(value) != true)) {
                    this.DeviceIdField = value;
                    this.RaisePropertyChanged("DeviceId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DeviceName {
            get {
                return this.DeviceNameField;
            }
            set {
                if ((object.ReferenceEquals(this.DeviceNameField, value) != true)) {
                    this.DeviceNameField = value;
                    this.RaisePropertyChanged("DeviceName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DeviceUserName {
            get {
                return this.DeviceUserNameField;
            }
            set {
                if ((object.ReferenceEquals(this.DeviceUserNameField, value) != true)) {
                    this.DeviceUserNameField = value;
                    this.RaisePropertyChanged("DeviceUserName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LogType {
            get {
                return this.LogTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.LogTypeField, value) != true)) {
                    this.LogTypeField = value;
                    this.RaisePropertyChanged("LogType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Message {
            get {
                return this.MessageField;
            }
            set {
                if ((object.ReferenceEquals(this.MessageField, value) != true)) {
                    this.MessageField = value;
                    this.RaisePropertyChanged("Message");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class ToolboxServiceClient : System.ServiceModel.ClientBase<Toolbox.ToolboxService.ToolboxService>, Toolbox.ToolboxService.ToolboxService {
        
        public ToolboxServiceClient() {
        }
        
        public ToolboxServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public ToolboxServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ToolboxServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ToolboxServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public System.DateTime GetServerTimeUtc() {
            return base.Channel.GetServerTimeUtc();
        }
        
        public void LogDataTilDatabase(System.Collections.Generic.List<Toolbox.ToolboxService.DTOToolboxUseLogMessage> messages) {
            base.Channel.LogDataTilDatabase(messages);
        }
        
        public string CreateTicket(string toolGUID, System.Guid deviceId, string deviceName) {
            return base.Channel.CreateTicket(toolGUID, deviceId, deviceName);
        }
        
        public string CreateTrialTicketAnonymous(string toolGUID, System.Guid deviceId, string deviceName) {
            return base.Channel.CreateTrialTicketAnonymous(toolGUID, deviceId, deviceName);
        }
        
        public string EncryptText(string TextToEncrypt) {
            return base.Channel.EncryptText(TextToEncrypt);
        }
        
        public System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>> ToolboxCredentials() {
            return base.Channel.ToolboxCredentials();
        }
        
        public string DecryptText(string TextToDecrypt) {
            return base.Channel.DecryptText(TextToDecrypt);
        }
    }
}
