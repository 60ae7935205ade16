namespace Toolbox.TimeService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="LabelEditorSprogLabel", Namespace="http://schemas.datacontract.org/2004/07/Elvavan")]
    public class LabelEditorSprogLabel : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AliasField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int BasisIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string BemærkningField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> DanskSidstRettetAfBrugerIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> DanskSidstRettetUtcField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EngelskField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> EngelskSidstRettetAfBrugerIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> EngelskSidstRettetUtcField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<bool> JsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<bool> MobileField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ModulerField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NorskField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> NorskSidstRettetAfBrugerIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> NorskSidstRettetUtcField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int SprogModulIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SvenskField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> SvenskSidstRettetAfBrugerIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> SvenskSidstRettetUtcField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TekstField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int TypeIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string newAliasField;
        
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
        public string Alias {
            get {
                return this.AliasField;
            }
            set {
                if ((object.ReferenceEquals(this.AliasField, value) != true)) {
                    this.AliasField = value;
                    this.RaisePropertyChanged("Alias");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int BasisID {
            get {
                return this.BasisIDField;
            }
            set {
                if ((this.BasisIDField.Equals(value) != true)) {
                    this.BasisIDField = value;
                    this.RaisePropertyChanged("BasisID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Bemærkning {
            get {
                return this.BemærkningField;
            }
            set {
                if ((object.ReferenceEquals(this.BemærkningField, value) != true)) {
                    this.BemærkningField = value;
                    this.RaisePropertyChanged("Bemærkning");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> DanskSidstRettetAfBrugerID {
            get {
                return this.DanskSidstRettetAfBrugerIDField;
            }
            set {
                if ((this.DanskSidstRettetAfBrugerIDField.Equals(value) != true)) {
                    this.DanskSidstRettetAfBrugerIDField = value;
                    this.RaisePropertyChanged("DanskSidstRettetAfBrugerID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> DanskSidstRettetUtc {
            get {
                return this.DanskSidstRettetUtcField;
            }
            set {
                if ((this.DanskSidstRettetUtcField.Equals(value) != true)) {
                    this.DanskSidstRettetUtcField = value;
                    this.RaisePropertyChanged("DanskSidstRettetUtc");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Engelsk {
            get {
                return this.EngelskField;
            }
            set {
                if ((object.ReferenceEquals(this.EngelskField, value) != true)) {
                    this.EngelskField = value;
                    this.RaisePropertyChanged("Engelsk");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> EngelskSidstRettetAfBrugerID {
            get {
                return this.EngelskSidstRettetAfBrugerIDField;
            }
            set {
                if ((this.EngelskSidstRettetAfBrugerIDField.Equals(value) != true)) {
                    this.EngelskSidstRettetAfBrugerIDField = value;
                    this.RaisePropertyChanged("EngelskSidstRettetAfBrugerID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> EngelskSidstRettetUtc {
            get {
                return this.EngelskSidstRettetUtcField;
            }
            set {
                if ((this.EngelskSidstRettetUtcField.Equals(value) != true)) {
                    this.EngelskSidstRettetUtcField = value;
                    this.RaisePropertyChanged("EngelskSidstRettetUtc");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID {
            get {
                return this.IDField;
            }
            set {
                if ((this.IDField.Equals(value) != true)) {
                    this.IDField = value;
                    this.RaisePropertyChanged("ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> Js {
            get {
                return this.JsField;
            }
            set {
                if ((this.JsField.Equals(value) != true)) {
                    this.JsField = value;
                    this.RaisePropertyChanged("Js");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> Mobile {
            get {
                return this.MobileField;
            }
            set {
                if ((this.MobileField.Equals(value) != true)) {
                    this.MobileField = value;
                    this.RaisePropertyChanged("Mobile");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Moduler {
            get {
                return this.ModulerField;
            }
            set {
                if ((object.ReferenceEquals(this.ModulerField, value) != true)) {
                    this.ModulerField = value;
                    this.RaisePropertyChanged("Moduler");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Norsk {
            get {
                return this.NorskField;
            }
            set {
                if ((object.ReferenceEquals(this.NorskField, value) != true)) {
                    this.NorskField = value;
                    this.RaisePropertyChanged("Norsk");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> NorskSidstRettetAfBrugerID {
            get {
                return this.NorskSidstRettetAfBrugerIDField;
            }
            set {
                if ((this.NorskSidstRettetAfBrugerIDField.Equals(value) != true)) {
                    this.NorskSidstRettetAfBrugerIDField = value;
                    this.RaisePropertyChanged("NorskSidstRettetAfBrugerID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> NorskSidstRettetUtc {
            get {
                return this.NorskSidstRettetUtcField;
            }
            set {
                if ((this.NorskSidstRettetUtcField.Equals(value) != true)) {
                    this.NorskSidstRettetUtcField = value;
                    this.RaisePropertyChanged("NorskSidstRettetUtc");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int SprogModulID {
            get {
                return this.SprogModulIDField;
            }
            set {
                if ((this.SprogModulIDField.Equals(value) != true)) {
                    this.SprogModulIDField = value;
                    this.RaisePropertyChanged("SprogModulID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Svensk {
            get {
                return this.SvenskField;
            }
            set {
                if ((object.ReferenceEquals(this.SvenskField, value) != true)) {
                    this.SvenskField = value;
                    this.RaisePropertyChanged("Svensk");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> SvenskSidstRettetAfBrugerID {
            get {
                return this.SvenskSidstRettetAfBrugerIDField;
            }
            set {
                if ((this.SvenskSidstRettetAfBrugerIDField.Equals(value) != true)) {
                    this.SvenskSidstRettetAfBrugerIDField = value;
                    this.RaisePropertyChanged("SvenskSidstRettetAfBrugerID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> SvenskSidstRettetUtc {
            get {
                return this.SvenskSidstRettetUtcField;
            }
            set {
                if ((this.SvenskSidstRettetUtcField.Equals(value) != true)) {
                    this.SvenskSidstRettetUtcField = value;
                    this.RaisePropertyChanged("SvenskSidstRettetUtc");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Tekst {
            get {
                return this.TekstField;
            }
            set {
                if ((object.ReferenceEquals(this.TekstField, value) != true)) {
                    this.TekstField = value;
                    this.RaisePropertyChanged("Tekst");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int TypeID {
            get {
                return this.TypeIDField;
            }
            set {
                if ((this.TypeIDField.Equals(value) != true)) {
                    this.TypeIDField = value;
                    this.RaisePropertyChanged("TypeID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string newAlias {
            get {
                return this.newAliasField;
            }
            set {
                if ((object.ReferenceEquals(this.newAliasField, value) != true)) {
                    this.newAliasField = value;
                    this.RaisePropertyChanged("newAlias");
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
    public class TimeServiceClient : System.ServiceModel.ClientBase<Toolbox.TimeService.TimeService>, Toolbox.TimeService.TimeService {
        
        public TimeServiceClient() {
        }
        
        public TimeServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public TimeServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public TimeServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public TimeServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public System.DateTime GetServerTimeUtc() {
            return base.Channel.GetServerTimeUtc();
        }
        
        public string GetCustomerName() {
            return base.Channel.GetCustomerName();
        }
        
        public bool SaveSprogLabel(Toolbox.TimeService.LabelEditorSprogLabel sprogLabel) {
            return base.Channel.SaveSprogLabel(sprogLabel);
        }
        
        public string GetAssembyVersions() {
            return base.Channel.GetAssembyVersions();
        }
    }
}
