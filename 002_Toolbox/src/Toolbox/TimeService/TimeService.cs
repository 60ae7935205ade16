namespace Toolbox.TimeService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="", ConfigurationName="TimeService.TimeService")]
    public interface TimeService {
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:TimeService/GetServerTimeUtc", ReplyAction="urn:TimeService/GetServerTimeUtcResponse")]
        System.DateTime GetServerTimeUtc();
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:TimeService/GetCustomerName", ReplyAction="urn:TimeService/GetCustomerNameResponse")]
        string GetCustomerName();
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:TimeService/SaveSprogLabel", ReplyAction="urn:TimeService/SaveSprogLabelResponse")]
        bool SaveSprogLabel(Toolbox.TimeService.LabelEditorSprogLabel sprogLabel);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:TimeService/GetAssembyVersions", ReplyAction="urn:TimeService/GetAssembyVersionsResponse")]
        string GetAssembyVersions();
    }
}
