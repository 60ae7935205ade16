namespace Toolbox.UpdateService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TaskUnitOfWorkState", Namespace="http://schemas.datacontract.org/2004/07/TaskSystem")]
    public enum TaskUnitOfWorkState : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Locked = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Queued = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Running = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Finished = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Failed = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Aborted = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Cancelled = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unknown = 7,
    }
}
