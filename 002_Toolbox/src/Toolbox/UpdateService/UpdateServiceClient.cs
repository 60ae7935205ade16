namespace Toolbox.UpdateService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class UpdateServiceClient : System.ServiceModel.ClientBase<Toolbox.UpdateService.UpdateService>, Toolbox.UpdateService.UpdateService {
        
        public UpdateServiceClient() {
        }
        
        public UpdateServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public UpdateServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public UpdateServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public UpdateServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public void UpdateSynkroniseringOffset(System.Guid computerId, Toolbox.UpdateService.DTOEnviSyncSynkroniseringObject syncObject) {
            base.Channel.UpdateSynkroniseringOffset(computerId, syncObject);
        }
        
        public void UpdateSynkroniseringObject(System.Guid computerId, Toolbox.UpdateService.DTOEnviSyncSynkroniseringObject syncObject, bool success) {
            base.Channel.UpdateSynkroniseringObject(computerId, syncObject, success);
        }
        
        public System.Collections.Generic.List<Toolbox.UpdateService.DTOEnviSyncSynkroniseringObject> GetSynkroniseringObjects(System.Guid computerId) {
            return base.Channel.GetSynkroniseringObjects(computerId);
        }
        
        public System.Collections.Generic.List<System.Guid> GetLicenseKeys(System.Guid computerId) {
            return base.Channel.GetLicenseKeys(computerId);
        }
        
        public int DataServiceRestartApplicationCheckInterval(System.Guid computerId) {
            return base.Channel.DataServiceRestartApplicationCheckInterval(computerId);
        }
        
        public bool DataServiceRestartApplication(System.Guid computerId) {
            return base.Channel.DataServiceRestartApplication(computerId);
        }
        
        public bool EnviDataServiceRestartApplication(System.Guid computerId) {
            return base.Channel.EnviDataServiceRestartApplication(computerId);
        }
        
        public bool DhiDataServiceRestartApplication(System.Guid computerId) {
            return base.Channel.DhiDataServiceRestartApplication(computerId);
        }
        
        public bool OpcDataServiceRestartApplication(System.Guid computerId) {
            return base.Channel.OpcDataServiceRestartApplication(computerId);
        }
        
        public void OpdaterDataService(System.Guid computerId, string computernavn, string lokation, bool runAsService, bool is64BitOperatingSystem, bool is64BitProcess, bool isHelperAlive) {
            base.Channel.OpdaterDataService(computerId, computernavn, lokation, runAsService, is64BitOperatingSystem, is64BitProcess, isHelperAlive);
        }
        
        public void OpdaterEnviDataService(System.Guid computerId, string computerName, string location, bool runAsService, bool is64BitOperatingSystem, bool is64BitProcess, bool isHelperAlive) {
            base.Channel.OpdaterEnviDataService(computerId, computerName, location, runAsService, is64BitOperatingSystem, is64BitProcess, isHelperAlive);
        }
        
        public void OpdaterDhiDataService(System.Guid computerId, string computerName, string location, bool runAsService, bool is64BitOperatingSystem, bool is64BitProcess) {
            base.Channel.OpdaterDhiDataService(computerId, computerName, location, runAsService, is64BitOperatingSystem, is64BitProcess);
        }
        
        public void OpdaterOpcDataService(System.Guid computerId, string computerName, string location, bool runAsService, bool is64BitOperatingSystem, bool is64BitProcess) {
            base.Channel.OpdaterOpcDataService(computerId, computerName, location, runAsService, is64BitOperatingSystem, is64BitProcess);
        }
        
        public System.Collections.Generic.List<Toolbox.UpdateService.DTOFileHashSigned> GetEnviSyncDataServiceSignedFileList(string rsakey) {
            return base.Channel.GetEnviSyncDataServiceSignedFileList(rsakey);
        }
        
        public byte[] GetEnviSyncDataServiceFile(string filename) {
            return base.Channel.GetEnviSyncDataServiceFile(filename);
        }
        
        public System.Collections.Generic.List<Toolbox.UpdateService.DTOFileHashSigned> GetDhiDataServiceSignedFileList(string rsakey) {
            return base.Channel.GetDhiDataServiceSignedFileList(rsakey);
        }
        
        public byte[] GetDhiDataServiceFile(string filename) {
            return base.Channel.GetDhiDataServiceFile(filename);
        }
        
        public System.Collections.Generic.List<Toolbox.UpdateService.DTOFileHashSigned> GetOpcDataServiceSignedFileList(string rsakey) {
            return base.Channel.GetOpcDataServiceSignedFileList(rsakey);
        }
        
        public byte[] GetOpcDataServiceFile(string filename) {
            return base.Channel.GetOpcDataServiceFile(filename);
        }
        
        public void WriteLogMessages(Toolbox.UpdateService.DTOEnviSyncLogInfo loginfo, System.Collections.Generic.List<Toolbox.UpdateService.DTOEnviSyncLogMessage> messages) {
            base.Channel.WriteLogMessages(loginfo, messages);
        }
        
        public byte[] CheckGetGidasPULSFile(string filename, System.Guid md5Hash) {
            return base.Channel.CheckGetGidasPULSFile(filename, md5Hash);
        }
        
        public System.Collections.Generic.List<Toolbox.UpdateService.DTOFileHash> GetGidasPulsFileList() {
            return base.Channel.GetGidasPulsFileList();
        }
        
        public byte[] CheckGetToolboxFile(string filename, System.Guid md5Hash) {
            return base.Channel.CheckGetToolboxFile(filename, md5Hash);
        }
        
        public System.Collections.Generic.List<Toolbox.UpdateService.DTOFileHash> GetToolboxFileList() {
            return base.Channel.GetToolboxFileList();
        }
        
        public System.Guid UnitOfWorkStart(int syncID, string machineName, string unitOfWorkName) {
            return base.Channel.UnitOfWorkStart(syncID, machineName, unitOfWorkName);
        }
        
        public bool UnitOfWorkPulse(System.Guid unitOfWorkID) {
            return base.Channel.UnitOfWorkPulse(unitOfWorkID);
        }
        
        public bool UnitOfWorkEnded(System.Guid unitOfWorkID) {
            return base.Channel.UnitOfWorkEnded(unitOfWorkID);
        }
        
        public bool UnitOfWorkIsAborted(System.Guid unitOfWorkID) {
            return base.Channel.UnitOfWorkIsAborted(unitOfWorkID);
        }
        
        public System.Collections.Generic.Dictionary<System.Guid, System.Nullable<bool>> UnitOfWorkAborted(System.Collections.Generic.List<System.Guid> unitOfWorkIDs, bool pulse) {
            return base.Channel.UnitOfWorkAborted(unitOfWorkIDs, pulse);
        }
        
        public System.Nullable<int> EnviSyncStartUnitOfWork(int enviSyncDataTaskID) {
            return base.Channel.EnviSyncStartUnitOfWork(enviSyncDataTaskID);
        }
        
        public bool EnviSyncUpdateUnitOfWork(int enviSyncDataTaskID, int taskSystemWorkID, Toolbox.UpdateService.TaskUnitOfWorkState state) {
            return base.Channel.EnviSyncUpdateUnitOfWork(enviSyncDataTaskID, taskSystemWorkID, state);
        }
        
        public bool EnviSyncSaveLogMessages(System.Collections.Generic.List<Toolbox.UpdateService.DTOEnviSyncLogEntry> logMessages) {
            return base.Channel.EnviSyncSaveLogMessages(logMessages);
        }
        
        public void EnviSyncUpdateSynchronizationObject(System.Guid computerId, Toolbox.UpdateService.DTOEnviSyncSynchronizationObject syncObject, bool success) {
            base.Channel.EnviSyncUpdateSynchronizationObject(computerId, syncObject, success);
        }
        
        public void EnviSyncUpdateSynchronizationOffset(System.Guid computerId, Toolbox.UpdateService.DTOEnviSyncSynchronizationObject syncObject) {
            base.Channel.EnviSyncUpdateSynchronizationOffset(computerId, syncObject);
        }
        
        public System.Collections.Generic.List<Toolbox.UpdateService.DTOEnviSyncApplicationCommand> EnviSyncRegisterDataService(System.Guid dataServiceComputerId, string dataServiceComputerName, string dataServiceLocation, bool is64BitOperatingSystem, bool is64BitProcess, System.Collections.Generic.List<Toolbox.UpdateService.DTOEnviSyncApplicationState> applications) {
            return base.Channel.EnviSyncRegisterDataService(dataServiceComputerId, dataServiceComputerName, dataServiceLocation, is64BitOperatingSystem, is64BitProcess, applications);
        }
        
        public Toolbox.UpdateService.DTOEnviSyncApplicationData EnviSyncRegisterDataServices(System.Guid dataServiceComputerId, string dataServiceComputerName, string dataServiceLocation, bool is64BitOperatingSystem, bool is64BitProcess, System.Collections.Generic.List<Toolbox.UpdateService.DTOEnviSyncApplicationState> applications) {
            return base.Channel.EnviSyncRegisterDataServices(dataServiceComputerId, dataServiceComputerName, dataServiceLocation, is64BitOperatingSystem, is64BitProcess, applications);
        }
        
        public byte[] EnviSyncGetSignedManifestFile(string version) {
            return base.Channel.EnviSyncGetSignedManifestFile(version);
        }
        
        public byte[] EnviSyncGetApplicationFile(string version, string filename) {
            return base.Channel.EnviSyncGetApplicationFile(version, filename);
        }
        
        public byte[] EnviSyncGetSignedFileManifest() {
            return base.Channel.EnviSyncGetSignedFileManifest();
        }
        
        public byte[] EnviSyncDownloadApplicationFile(string filename) {
            return base.Channel.EnviSyncDownloadApplicationFile(filename);
        }
        
        public bool UpdateDotnetVersion(System.Guid computerId, int dotnetVersion) {
            return base.Channel.UpdateDotnetVersion(computerId, dotnetVersion);
        }
    }
}
