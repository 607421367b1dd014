namespace ObmeNia.Service.ocsService {
    [System.Runtime.Serialization.DataContractAttribute(Name="AppInstanceStatus", Namespace="http://schemas.datacontract.org/2004/07/Tiger.OCS.Models")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum AppInstanceStatus : byte {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Normal = 0,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Stop = 1,
    }
    
    /// <remarks/>
    [global::System.Runtime.Serialization.DataContractAttribute(Name="CheckStatus", Namespace="http://schemas.datacontract.org/2004/07/Tiger.OCS.Models")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum CheckStatus : byte {
        
        /// <remarks/>
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        UnCheck = 0,
        
        /// <remarks/>
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        HasCheck = 1,
    }
}
