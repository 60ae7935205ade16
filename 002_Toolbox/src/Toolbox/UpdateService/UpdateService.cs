namespace Toolbox.UpdateService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="UpdateService.UpdateService")]
    public interface UpdateService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUpdateService/UpdateSynkroniseringOffset", ReplyAction="http://tempuri.org/IUpdateService/UpdateSynkroniseringOffsetResponse")]
        void UpdateSynkroniseringOffset(System.Guid computerId, Toolbox.UpdateService.DTOEnviSyncSynkroniseringObject syncObject);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUpdateService/UpdateSynkroniseringObject", ReplyAction="http://tempuri.org/IUpdateService/UpdateSynkroniseringObjectResponse")]
        void UpdateSynkroniseringObject(System.Guid computerId, Toolbox.UpdateService.DTOEnviSyncSynkroniseringObject syncObject, bool success);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUpdateService/GetSynkroniseringObjects", ReplyAction="http://tempuri.org/IUpdateService/GetSynkroniseringObjectsResponse")]
        System.Collections.Generic.List<Toolbox.UpdateService.DTOEnviSyncSynkroniseringObject> GetSynkroniseringObjects(System.Guid computerId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUpdateService/GetLicenseKeys", ReplyAction="http://tempuri.org/IUpdateService/GetLicenseKeysResponse")]
        System.Collections.Generic.List<System.Guid> GetLicenseKeys(System.Guid computerId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUpdateService/DataServiceRestartApplicationCheckInterval", ReplyAction="http://tempuri.org/IUpdateService/DataServiceRestartApplicationCheckIntervalRespo" +
            "nse")]
        int DataServiceRestartApplicationCheckInterval(System.Guid computerId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUpdateService/DataServiceRestartApplication", ReplyAction="http://tempuri.org/IUpdateService/DataServiceRestartApplicationResponse")]
        bool DataServiceRestartApplication(System.Guid computerId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUpdateService/EnviDataServiceRestartApplication", ReplyAction="http://tempuri.org/IUpdateService/EnviDataServiceRestartApplicationResponse")]
        bool EnviDataServiceRestartApplication(System.Guid computerId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUpdateService/DhiDataServiceRestartApplication", ReplyAction="http://tempuri.org/IUpdateService/DhiDataServiceRestartApplicationResponse")]
        bool DhiDataServiceRestartApplication(System.Guid computerId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUpdateService/OpcDataServiceRestartApplication", ReplyAction="http://tempuri.org/IUpdateService/OpcDataServiceRestartApplicationResponse")]
        bool OpcDataServiceRestartApplication(System.Guid computerId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUpdateService/OpdaterDataService", ReplyAction="http://tempuri.org/IUpdateService/OpdaterDataServiceResponse")]
        void OpdaterDataService(System.Guid computerId, string computernavn, string lokation, bool runAsService, bool is64BitOperatingSystem, bool is64BitProcess, bool isHelperAlive);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUpdateService/OpdaterEnviDataService", ReplyAction="http://tempuri.org/IUpdateService/OpdaterEnviDataServiceResponse")]
        void OpdaterEnviDataService(System.Guid computerId, string computerName, string location, bool runAsService, bool is64BitOperatingSystem, bool is64BitProcess, bool isHelperAlive);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUpdateService/OpdaterDhiDataService", ReplyAction="http://tempuri.org/IUpdateService/OpdaterDhiDataServiceResponse")]
        void OpdaterDhiDataService(System.Guid computerId, string computerName, string location, bool runAsService, bool is64BitOperatingSystem, bool is64BitProcess);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUpdateService/OpdaterOpcDataService", ReplyAction="http://tempuri.org/IUpdateService/OpdaterOpcDataServiceResponse")]
        void OpdaterOpcDataService(System.Guid computerId, string computerName, string location, bool runAsService, bool is64BitOperatingSystem, bool is64BitProcess);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUpdateService/GetEnviSyncDataServiceSignedFileList", ReplyAction="http://tempuri.org/IUpdateService/GetEnviSyncDataServiceSignedFileListResponse")]
        System.Collections.Generic.List<Toolbox.UpdateService.DTOFileHashSigned> GetEnviSyncDataServiceSignedFileList(string rsakey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUpdateService/GetEnviSyncDataServiceFile", ReplyAction="http://tempuri.org/IUpdateService/GetEnviSyncDataServiceFileResponse")]
        byte[] GetEnviSyncDataServiceFile(string filename);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUpdateService/GetDhiDataServiceSignedFileList", ReplyAction="http://tempuri.org/IUpdateService/GetDhiDataServiceSignedFileListResponse")]
        System.Collections.Generic.List<Toolbox.UpdateService.DTOFileHashSigned> GetDhiDataServiceSignedFileList(string rsakey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUpdateService/GetDhiDataServiceFile", ReplyAction="http://tempuri.org/IUpdateService/GetDhiDataServiceFileResponse")]
        byte[] GetDhiDataServiceFile(string filename);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUpdateService/GetOpcDataServiceSignedFileList", ReplyAction="http://tempuri.org/IUpdateService/GetOpcDataServiceSignedFileListResponse")]
        System.Collections.Generic.List<Toolbox.UpdateService.DTOFileHashSigned> GetOpcDataServiceSignedFileList(string rsakey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUpdateService/GetOpcDataServiceFile", ReplyAction="http://tempuri.org/IUpdateService/GetOpcDataServiceFileResponse")]
        byte[] GetOpcDataServiceFile(string filename);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUpdateService/WriteLogMessages", ReplyAction="http://tempuri.org/IUpdateService/WriteLogMessagesResponse")]
        void WriteLogMessages(Toolbox.UpdateService.DTOEnviSyncLogInfo loginfo, System.Collections.Generic.List<Toolbox.UpdateService.DTOEnviSyncLogMessage> messages);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUpdateService/CheckGetGidasPULSFile", ReplyAction="http://tempuri.org/IUpdateService/CheckGetGidasPULSFileResponse")]
        byte[] CheckGetGidasPULSFile(string filename, System.Guid md5Hash);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUpdateService/GetGidasPulsFileList", ReplyAction="http://tempuri.org/IUpdateService/GetGidasPulsFileListResponse")]
        System.Collections.Generic.List<Toolbox.UpdateService.DTOFileHash> GetGidasPulsFileList();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUpdateService/CheckGetToolboxFile", ReplyAction="http://tempuri.org/IUpdateService/CheckGetToolboxFileResponse")]
        byte[] CheckGetToolboxFile(string filename, System.Guid md5Hash);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUpdateService/GetToolboxFileList", ReplyAction="http://tempuri.org/IUpdateService/GetToolboxFileListResponse")]
        System.Collections.Generic.List<Toolbox.UpdateService.DTOFileHash> GetToolboxFileList();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUpdateService/UnitOfWorkStart", ReplyAction="http://tempuri.org/IUpdateService/UnitOfWorkStartResponse")]
        System.Guid UnitOfWorkStart(int syncID, string machineName, string unitOfWorkName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUpdateService/UnitOfWorkPulse", ReplyAction="http://tempuri.org/IUpdateService/UnitOfWorkPulseResponse")]
        bool UnitOfWorkPulse(System.Guid unitOfWorkID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUpdateService/UnitOfWorkEnded", ReplyAction="http://tempuri.org/IUpdateService/UnitOfWorkEndedResponse")]
        bool UnitOfWorkEnded(System.Guid unitOfWorkID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUpdateService/UnitOfWorkIsAborted", ReplyAction="http://tempuri.org/IUpdateService/UnitOfWorkIsAbortedResponse")]
        bool UnitOfWorkIsAborted(System.Guid unitOfWorkID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUpdateService/UnitOfWorkAborted", ReplyAction="http://tempuri.org/IUpdateService/UnitOfWorkAbortedResponse")]
        System.Collections.Generic.Dictionary<System.Guid, System.Nullable<bool>> UnitOfWorkAborted(System.Collections.Generic.List<System.Guid> unitOfWorkIDs, bool pulse);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUpdateService/EnviSyncStartUnitOfWork", ReplyAction="http://tempuri.org/IUpdateService/EnviSyncStartUnitOfWorkResponse")]
        System.Nullable<int> EnviSyncStartUnitOfWork(int enviSyncDataTaskID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUpdateService/EnviSyncUpdateUnitOfWork", ReplyAction="http://tempuri.org/IUpdateService/EnviSyncUpdateUnitOfWorkResponse")]
        bool EnviSyncUpdateUnitOfWork(int enviSyncDataTaskID, int taskSystemWorkID, Toolbox.UpdateService.TaskUnitOfWorkState state);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUpdateService/EnviSyncSaveLogMessages", ReplyAction="http://tempuri.org/IUpdateService/EnviSyncSaveLogMessagesResponse")]
        bool EnviSyncSaveLogMessages(System.Collections.Generic.List<Toolbox.UpdateService.DTOEnviSyncLogEntry> logMessages);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUpdateService/EnviSyncUpdateSynchronizationObject", ReplyAction="http://tempuri.org/IUpdateService/EnviSyncUpdateSynchronizationObjectResponse")]
        void EnviSyncUpdateSynchronizationObject(System.Guid computerId, Toolbox.UpdateService.DTOEnviSyncSynchronizationObject syncObject, bool success);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUpdateService/EnviSyncUpdateSynchronizationOffset", ReplyAction="http://tempuri.org/IUpdateService/EnviSyncUpdateSynchronizationOffsetResponse")]
        void EnviSyncUpdateSynchronizationOffset(System.Guid computerId, Toolbox.UpdateService.DTOEnviSyncSynchronizationObject syncObject);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUpdateService/EnviSyncRegisterDataService", ReplyAction="http://tempuri.org/IUpdateService/EnviSyncRegisterDataServiceResponse")]
        System.Collections.Generic.List<Toolbox.UpdateService.DTOEnviSyncApplicationCommand> EnviSyncRegisterDataService(System.Guid dataServiceComputerId, string dataServiceComputerName, string dataServiceLocation, bool is64BitOperatingSystem, bool is64BitProcess, System.Collections.Generic.List<Toolbox.UpdateService.DTOEnviSyncApplicationState> applications);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUpdateService/EnviSyncRegisterDataServices", ReplyAction="http://tempuri.org/IUpdateService/EnviSyncRegisterDataServicesResponse")]
        Toolbox.UpdateService.DTOEnviSyncApplicationData EnviSyncRegisterDataServices(System.Guid dataServiceComputerId, string dataServiceComputerName, string dataServiceLocation, bool is64BitOperatingSystem, bool is64BitProcess, System.Collections.Generic.List<Toolbox.UpdateService.DTOEnviSyncApplicationState> applications);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUpdateService/EnviSyncGetSignedManifestFile", ReplyAction="http://tempuri.org/IUpdateService/EnviSyncGetSignedManifestFileResponse")]
        byte[] EnviSyncGetSignedManifestFile(string version);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUpdateService/EnviSyncGetApplicationFile", ReplyAction="http://tempuri.org/IUpdateService/EnviSyncGetApplicationFileResponse")]
        byte[] EnviSyncGetApplicationFile(string version, string filename);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUpdateService/EnviSyncGetSignedFileManifest", ReplyAction="http://tempuri.org/IUpdateService/EnviSyncGetSignedFileManifestResponse")]
        byte[] EnviSyncGetSignedFileManifest();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUpdateService/EnviSyncDownloadApplicationFile", ReplyAction="http://tempuri.org/IUpdateService/EnviSyncDownloadApplicationFileResponse")]
        byte[] EnviSyncDownloadApplicationFile(string filename);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUpdateService/UpdateDotnetVersion", ReplyAction="http://tempuri.org/IUpdateService/UpdateDotnetVersionResponse")]
        bool UpdateDotnetVersion(System.Guid computerId, int dotnetVersion);
    }
}
