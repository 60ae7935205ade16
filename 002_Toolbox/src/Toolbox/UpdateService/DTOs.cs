/*
 * Data contracts for the update service's messages, mapped by the DataContractSerializer.
 * DTOFileHash carries one file's name and hash; the other types carry no members. Each Name and
 * Namespace pair must stay exactly as written, since the serializer matches messages by them.
 */
namespace Toolbox.UpdateService {
    using System.Runtime.Serialization;

    /// <summary>
    /// A file of the toolbox on the portal: its path relative to the program folder and its MD5 (as a Guid).
    /// </summary>
    [DataContract(Name="DTOFileHash", Namespace="http://schemas.datacontract.org/2004/07/Elvavan.DTO.Update")]
    public class DTOFileHash {
        /// <summary>
        /// Without its own Name, the element is named after the property, so renaming FileName
        /// changes what the serializer reads and writes.
        /// </summary>
        [DataMember]
        public string FileName { get; set; }

        /// <summary>
        /// An MD5 digest is 16 bytes, the size of a Guid, so it fits here whole.
        /// </summary>
        [DataMember]
        public System.Guid MD5Hash { get; set; }
    }

    // The other contracts that the UpdateService interface names; no caller reads their members.

    [DataContract(Name="DTOFileHashSigned", Namespace="http://schemas.datacontract.org/2004/07/Elvavan.DTO.Update")]
    public class DTOFileHashSigned {
    }

    /// <summary>
    /// Having no DataMember, these types serialize as empty elements, and whatever the service
    /// sends inside them is skipped when read.
    /// </summary>
    [DataContract(Name="DTOEnviSyncSynkroniseringObject", Namespace="http://schemas.datacontract.org/2004/07/Elvavan.DTO.Update")]
    public class DTOEnviSyncSynkroniseringObject {
    }

    [DataContract(Name="DTOEnviSyncSynchronizationObject", Namespace="http://schemas.datacontract.org/2004/07/Elvavan.DTO.Update")]
    public class DTOEnviSyncSynchronizationObject {
    }

    [DataContract(Name="DTOEnviSyncLogInfo", Namespace="http://schemas.datacontract.org/2004/07/Elvavan.DTO.Update")]
    public class DTOEnviSyncLogInfo {
    }

    [DataContract(Name="DTOEnviSyncLogMessage", Namespace="http://schemas.datacontract.org/2004/07/Elvavan.DTO.Update")]
    public class DTOEnviSyncLogMessage {
    }

    [DataContract(Name="DTOEnviSyncLogEntry", Namespace="http://schemas.datacontract.org/2004/07/Elvavan.DTO.Update")]
    public class DTOEnviSyncLogEntry {
    }

    [DataContract(Name="DTOEnviSyncApplicationCommand", Namespace="http://schemas.datacontract.org/2004/07/Elvavan.DTO.Update")]
    public class DTOEnviSyncApplicationCommand {
    }

    [DataContract(Name="DTOEnviSyncApplicationState", Namespace="http://schemas.datacontract.org/2004/07/Elvavan.DTO.Update")]
    public class DTOEnviSyncApplicationState {
    }

    [DataContract(Name="DTOEnviSyncApplicationData", Namespace="http://schemas.datacontract.org/2004/07/Elvavan.DTO.Update")]
    public class DTOEnviSyncApplicationData {
    }
}
