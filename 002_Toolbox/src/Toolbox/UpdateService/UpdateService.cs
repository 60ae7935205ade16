namespace Toolbox.UpdateService {
    using System;
    
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="", ConfigurationName="UpdateService.UpdateService")]
    public interface UpdateService {
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:UpdateService/UpdateSynkroniseringOffset", ReplyAction="urn:UpdateService/UpdateSynkroniseringOffsetResponse")]
        void UpdateSynkroniseringOffset(System.Guid computerId, DTOEnviSyncSynkroniseringObject syncObject);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:UpdateService/UpdateSynkroniseringObject", ReplyAction="urn:UpdateService/UpdateSynkroniseringObjectResponse")]
        void UpdateSynkroniseringObject(System.Guid computerId, DTOEnviSyncSynkroniseringObject syncObject, bool success);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:UpdateService/GetSynkroniseringObjects", ReplyAction="urn:UpdateService/GetSynkroniseringObjectsResponse")]
        System.Collections.Generic.List<DTOEnviSyncSynkroniseringObject> GetSynkroniseringObjects(System.Guid computerId);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:UpdateService/GetLicenseKeys", ReplyAction="urn:UpdateService/GetLicenseKeysResponse")]
        System.Collections.Generic.List<System.Guid> GetLicenseKeys(System.Guid computerId);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:UpdateService/DataServiceRestartApplicationCheckInterval", ReplyAction="urn:UpdateService/DataServiceRestartApplicationCheckIntervalResponse")]
        int DataServiceRestartApplicationCheckInterval(System.Guid computerId);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:UpdateService/DataServiceRestartApplication", ReplyAction="urn:UpdateService/DataServiceRestartApplicationResponse")]
        bool DataServiceRestartApplication(System.Guid computerId);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:UpdateService/EnviDataServiceRestartApplication", ReplyAction="urn:UpdateService/EnviDataServiceRestartApplicationResponse")]
        bool EnviDataServiceRestartApplication(System.Guid computerId);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:UpdateService/DhiDataServiceRestartApplication", ReplyAction="urn:UpdateService/DhiDataServiceRestartApplicationResponse")]
        bool DhiDataServiceRestartApplication(System.Guid computerId);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:UpdateService/OpcDataServiceRestartApplication", ReplyAction="urn:UpdateService/OpcDataServiceRestartApplicationResponse")]
        bool OpcDataServiceRestartApplication(System.Guid computerId);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:UpdateService/OpdaterDataService", ReplyAction="urn:UpdateService/OpdaterDataServiceResponse")]
        void OpdaterDataService(System.Guid computerId, string computernavn, string lokation, bool runAsService, bool is64BitOperatingSystem, bool is64BitProcess, bool isHelperAlive);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:UpdateService/OpdaterEnviDataService", ReplyAction="urn:UpdateService/OpdaterEnviDataServiceResponse")]
        void OpdaterEnviDataService(System.Guid computerId, string computerName, string location, bool runAsService, bool is64BitOperatingSystem, bool is64BitProcess, bool isHelperAlive);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:UpdateService/OpdaterDhiDataService", ReplyAction="urn:UpdateService/OpdaterDhiDataServiceResponse")]
        void OpdaterDhiDataService(System.Guid computerId, string computerName, string location, bool runAsService, bool is64BitOperatingSystem, bool is64BitProcess);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:UpdateService/OpdaterOpcDataService", ReplyAction="urn:UpdateService/OpdaterOpcDataServiceResponse")]
        void OpdaterOpcDataService(System.Guid computerId, string computerName, string location, bool runAsService, bool is64BitOperatingSystem, bool is64BitProcess);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:UpdateService/GetEnviSyncDataServiceSignedFileList", ReplyAction="urn:UpdateService/GetEnviSyncDataServiceSignedFileListResponse")]
        System.Collections.Generic.List<DTOFileHashSigned> GetEnviSyncDataServiceSignedFileList(string rsakey);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:UpdateService/GetEnviSyncDataServiceFile", ReplyAction="urn:UpdateService/GetEnviSyncDataServiceFileResponse")]
        byte[] GetEnviSyncDataServiceFile(string filename);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:UpdateService/GetDhiDataServiceSignedFileList", ReplyAction="urn:UpdateService/GetDhiDataServiceSignedFileListResponse")]
        System.Collections.Generic.List<DTOFileHashSigned> GetDhiDataServiceSignedFileList(string rsakey);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:UpdateService/GetDhiDataServiceFile", ReplyAction="urn:UpdateService/GetDhiDataServiceFileResponse")]
        byte[] GetDhiDataServiceFile(string filename);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:UpdateService/GetOpcDataServiceSignedFileList", ReplyAction="urn:UpdateService/GetOpcDataServiceSignedFileListResponse")]
        System.Collections.Generic.List<DTOFileHashSigned> GetOpcDataServiceSignedFileList(string rsakey);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:UpdateService/GetOpcDataServiceFile", ReplyAction="urn:UpdateService/GetOpcDataServiceFileResponse")]
        byte[] GetOpcDataServiceFile(string filename);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:UpdateService/WriteLogMessages", ReplyAction="urn:UpdateService/WriteLogMessagesResponse")]
        void WriteLogMessages(DTOEnviSyncLogInfo loginfo, System.Collections.Generic.List<DTOEnviSyncLogMessage> messages);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:UpdateService/CheckGetGidasPULSFile", ReplyAction="urn:UpdateService/CheckGetGidasPULSFileResponse")]
        byte[] CheckGetGidasPULSFile(string filename, System.Guid md5Hash);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:UpdateService/GetGidasPulsFileList", ReplyAction="urn:UpdateService/GetGidasPulsFileListResponse")]
        System.Collections.Generic.List<DTOFileHash> GetGidasPulsFileList();
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:UpdateService/CheckGetToolboxFile", ReplyAction="urn:UpdateService/CheckGetToolboxFileResponse")]
        byte[] CheckGetToolboxFile(string filename, System.Guid md5Hash);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:UpdateService/GetToolboxFileList", ReplyAction="urn:UpdateService/GetToolboxFileListResponse")]
        System.Collections.Generic.List<DTOFileHash> GetToolboxFileList();
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:UpdateService/UnitOfWorkStart", ReplyAction="urn:UpdateService/UnitOfWorkStartResponse")]
        System.Guid UnitOfWorkStart(int syncID, string machineName, string unitOfWorkName);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:UpdateService/UnitOfWorkPulse", ReplyAction="urn:UpdateService/UnitOfWorkPulseResponse")]
        bool UnitOfWorkPulse(System.Guid unitOfWorkID);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:UpdateService/UnitOfWorkEnded", ReplyAction="urn:UpdateService/UnitOfWorkEndedResponse")]
        bool UnitOfWorkEnded(System.Guid unitOfWorkID);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:UpdateService/UnitOfWorkIsAborted", ReplyAction="urn:UpdateService/UnitOfWorkIsAbortedResponse")]
        bool UnitOfWorkIsAborted(System.Guid unitOfWorkID);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:UpdateService/UnitOfWorkAborted", ReplyAction="urn:UpdateService/UnitOfWorkAbortedResponse")]
        System.Collections.Generic.Dictionary<System.Guid, System.Nullable<bool>> UnitOfWorkAborted(System.Collections.Generic.List<System.Guid> unitOfWorkIDs, bool pulse);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:UpdateService/EnviSyncStartUnitOfWork", ReplyAction="urn:UpdateService/EnviSyncStartUnitOfWorkResponse")]
        System.Nullable<int> EnviSyncStartUnitOfWork(int enviSyncDataTaskID);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:UpdateService/EnviSyncUpdateUnitOfWork", ReplyAction="urn:UpdateService/EnviSyncUpdateUnitOfWorkResponse")]
        bool EnviSyncUpdateUnitOfWork(int enviSyncDataTaskID, int taskSystemWorkID, TaskUnitOfWorkState state);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:UpdateService/EnviSyncSaveLogMessages", ReplyAction="urn:UpdateService/EnviSyncSaveLogMessagesResponse")]
        bool EnviSyncSaveLogMessages(System.Collections.Generic.List<DTOEnviSyncLogEntry> logMessages);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:UpdateService/EnviSyncUpdateSynchronizationObject", ReplyAction="urn:UpdateService/EnviSyncUpdateSynchronizationObjectResponse")]
        void EnviSyncUpdateSynchronizationObject(System.Guid computerId, DTOEnviSyncSynchronizationObject syncObject, bool success);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:UpdateService/EnviSyncUpdateSynchronizationOffset", ReplyAction="urn:UpdateService/EnviSyncUpdateSynchronizationOffsetResponse")]
        void EnviSyncUpdateSynchronizationOffset(System.Guid computerId, DTOEnviSyncSynchronizationObject syncObject);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:UpdateService/EnviSyncRegisterDataService", ReplyAction="urn:UpdateService/EnviSyncRegisterDataServiceResponse")]
        System.Collections.Generic.List<DTOEnviSyncApplicationCommand> EnviSyncRegisterDataService(System.Guid dataServiceComputerId, string dataServiceComputerName, string dataServiceLocation, bool is64BitOperatingSystem, bool is64BitProcess, System.Collections.Generic.List<DTOEnviSyncApplicationState> applications);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:UpdateService/EnviSyncRegisterDataServices", ReplyAction="urn:UpdateService/EnviSyncRegisterDataServicesResponse")]
        DTOEnviSyncApplicationData EnviSyncRegisterDataServices(System.Guid dataServiceComputerId, string dataServiceComputerName, string dataServiceLocation, bool is64BitOperatingSystem, bool is64BitProcess, System.Collections.Generic.List<DTOEnviSyncApplicationState> applications);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:UpdateService/EnviSyncGetSignedManifestFile", ReplyAction="urn:UpdateService/EnviSyncGetSignedManifestFileResponse")]
        byte[] EnviSyncGetSignedManifestFile(string version);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:UpdateService/EnviSyncGetApplicationFile", ReplyAction="urn:UpdateService/EnviSyncGetApplicationFileResponse")]
        byte[] EnviSyncGetApplicationFile(string version, string filename);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:UpdateService/EnviSyncGetSignedFileManifest", ReplyAction="urn:UpdateService/EnviSyncGetSignedFileManifestResponse")]
        byte[] EnviSyncGetSignedFileManifest();
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:UpdateService/EnviSyncDownloadApplicationFile", ReplyAction="urn:UpdateService/EnviSyncDownloadApplicationFileResponse")]
        byte[] EnviSyncDownloadApplicationFile(string filename);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:UpdateService/UpdateDotnetVersion", ReplyAction="urn:UpdateService/UpdateDotnetVersionResponse")]
        bool UpdateDotnetVersion(System.Guid computerId, int dotnetVersion);
    }
}
