namespace Toolbox.ToolboxService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="", ConfigurationName="ToolboxService.ToolboxService")]
    public interface ToolboxService {
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ToolboxService/GetServerTimeUtc", ReplyAction="urn:ToolboxService/GetServerTimeUtcResponse")]
        System.DateTime GetServerTimeUtc();
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ToolboxService/LogDataTilDatabase", ReplyAction="urn:ToolboxService/LogDataTilDatabaseResponse")]
        void LogDataTilDatabase(System.Collections.Generic.List<Toolbox.ToolboxService.DTOToolboxUseLogMessage> messages);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ToolboxService/CreateTicket", ReplyAction="urn:ToolboxService/CreateTicketResponse")]
        string CreateTicket(string toolGUID, System.Guid deviceId, string deviceName);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ToolboxService/CreateTrialTicketAnonymous", ReplyAction="urn:ToolboxService/CreateTrialTicketAnonymousResponse")]
        string CreateTrialTicketAnonymous(string toolGUID, System.Guid deviceId, string deviceName);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ToolboxService/EncryptText", ReplyAction="urn:ToolboxService/EncryptTextResponse")]
        string EncryptText(string TextToEncrypt);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ToolboxService/ToolboxCredentials", ReplyAction="urn:ToolboxService/ToolboxCredentialsResponse")]
        System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>> ToolboxCredentials();
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ToolboxService/DecryptText", ReplyAction="urn:ToolboxService/DecryptTextResponse")]
        string DecryptText(string TextToDecrypt);
    }
}
