namespace ObmeNia.Service.ServiceReference2 {
    using System.Runtime.Serialization;
    using System;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ClientMobileReportResult", Namespace="http://schemas.datacontract.org/2004/07/Tiger.DataServices.Models")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ClientDataInteractionInfo))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ClientDataInteractionInfo[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ClientDataInteractionInfo[][]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ClientMobileReportResultOfClientDataInteractionInfocZqqTPUk))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ClientMobileReportResultOfboolean))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ClientMobileReportResultOfstring))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(string[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(string[][]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ClientMobileReportResultOfArrayOfstringuHEDJ7Dj))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TigerPayAccountInfo[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ClientMobileReportResultOfArrayOfTigerPayAccountInfoEmtexx4K))]
    public partial class ClientMobileReportResult : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string codeField;
        
        private string messageField;
        
        private string strDataField;
        
        private byte[] byteDataField;
        
        /// <remarks/>
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string Code {
            get {
                return this.codeField;
            }
            set {
                this.codeField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string Message {
            get {
                return this.messageField;
            }
            set {
                this.messageField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string StrData {
            get {
                return this.strDataField;
            }
            set {
                this.strDataField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public byte[] ByteData {
            get {
                return this.byteDataField;
            }
            set {
                this.byteDataField = value;
            }
        }
    }
    
    /// <remarks/>
    [global::System.Runtime.Serialization.DataContractAttribute(Name="ClientDataInteractionInfo", Namespace="http://schemas.datacontract.org/2004/07/Tiger.Models.Classes")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(string[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(string[][]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ClientDataInteractionInfo[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ClientDataInteractionInfo[][]))]
    public partial class ClientDataInteractionInfo : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string[][] argsField;
        
        private string guidField;
        
        private string keyField;
        
        private ClientDataInteractionInfo[][] sOtherField;
        
        /// <remarks/>
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string[][] Args {
            get {
                return this.argsField;
            }
            set {
                this.argsField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string Guid {
            get {
                return this.guidField;
            }
            set {
                this.guidField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string Key {
            get {
                return this.keyField;
            }
            set {
                this.keyField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public ClientDataInteractionInfo[][] SOther {
            get {
                return this.sOtherField;
            }
            set {
                this.sOtherField = value;
            }
        }
    }
    
    /// <remarks/>
    [global::System.Runtime.Serialization.DataContractAttribute(Name="ClientMobileReportResultOfClientDataInteractionInfocZqqTPUk", Namespace="http://schemas.datacontract.org/2004/07/Tiger.DataServices.Models")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ClientDataInteractionInfo))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(string[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(string[][]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ClientDataInteractionInfo[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ClientDataInteractionInfo[][]))]
    public partial class ClientMobileReportResultOfClientDataInteractionInfocZqqTPUk : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string codeField;
        
        private string messageField;
        
        private ClientDataInteractionInfo strDataField;
        
        private byte[] byteDataField;
        
        /// <remarks/>
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string Code {
            get {
                return this.codeField;
            }
            set {
                this.codeField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string Message {
            get {
                return this.messageField;
            }
            set {
                this.messageField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public ClientDataInteractionInfo StrData {
            get {
                return this.strDataField;
            }
            set {
                this.strDataField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public byte[] ByteData {
            get {
                return this.byteDataField;
            }
            set {
                this.byteDataField = value;
            }
        }
    }
    
    /// <remarks/>
    [global::System.Runtime.Serialization.DataContractAttribute(Name="ClientMobileReportResultOfboolean", Namespace="http://schemas.datacontract.org/2004/07/Tiger.DataServices.Models")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(string[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(string[][]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ClientDataInteractionInfo))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ClientDataInteractionInfo[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ClientDataInteractionInfo[][]))]
    public partial class ClientMobileReportResultOfboolean : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string codeField;
        
        private string messageField;
        
        private bool strDataField;
        
        private byte[] byteDataField;
        
        /// <remarks/>
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string Code {
            get {
                return this.codeField;
            }
            set {
                this.codeField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string Message {
            get {
                return this.messageField;
            }
            set {
                this.messageField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public bool StrData {
            get {
                return this.strDataField;
            }
            set {
                this.strDataField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public byte[] ByteData {
            get {
                return this.byteDataField;
            }
            set {
                this.byteDataField = value;
            }
        }
    }
    
    /// <remarks/>
    [global::System.Runtime.Serialization.DataContractAttribute(Name="ClientMobileReportResultOfstring", Namespace="http://schemas.datacontract.org/2004/07/Tiger.DataServices.Models")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(string[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(string[][]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ClientDataInteractionInfo))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ClientDataInteractionInfo[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ClientDataInteractionInfo[][]))]
    public partial class ClientMobileReportResultOfstring : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string codeField;
        
        private string messageField;
        
        private string strDataField;
        
        private byte[] byteDataField;
        
        /// <remarks/>
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string Code {
            get {
                return this.codeField;
            }
            set {
                this.codeField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string Message {
            get {
                return this.messageField;
            }
            set {
                this.messageField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string StrData {
            get {
                return this.strDataField;
            }
            set {
                this.strDataField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public byte[] ByteData {
            get {
                return this.byteDataField;
            }
            set {
                this.byteDataField = value;
            }
        }
    }
    
    /// <remarks/>
    [global::System.Runtime.Serialization.DataContractAttribute(Name="ClientMobileReportResultOfArrayOfstringuHEDJ7Dj", Namespace="http://schemas.datacontract.org/2004/07/Tiger.DataServices.Models")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(string[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(string[][]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ClientDataInteractionInfo))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ClientDataInteractionInfo[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ClientDataInteractionInfo[][]))]
    public partial class ClientMobileReportResultOfArrayOfstringuHEDJ7Dj : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string codeField;
        
        private string messageField;
        
        private string[] strDataField;
        
        private byte[] byteDataField;
        
        /// <remarks/>
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string Code {
            get {
                return this.codeField;
            }
            set {
                this.codeField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string Message {
            get {
                return this.messageField;
            }
            set {
                this.messageField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string[] StrData {
            get {
                return this.strDataField;
            }
            set {
                this.strDataField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public byte[] ByteData {
            get {
                return this.byteDataField;
            }
            set {
                this.byteDataField = value;
            }
        }
    }
    
    /// <remarks/>
    [global::System.Runtime.Serialization.DataContractAttribute(Name="TigerPayAccountInfo", Namespace="http://schemas.datacontract.org/2004/07/Tiger.DataServices.Models")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    public partial class TigerPayAccountInfo : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string aCCOUNT_TYPEField;
        
        private string aGREEMENT_SNOField;
        
        private int cOMPANY_IDField;
        
        private string cOMPANY_NAMEField;
        
        private System.DateTime cREATE_DATEField;
        
        private string cUST_NOField;
        
        private string cUST_SHORT_NAMEField;
        
        private System.DateTime lAST_UPDATE_DATEField;
        
        private decimal pAYMENT_SCALEField;
        
        private decimal pAYMENT_SCALE2Field;
        
        private decimal pAYMENT_SCALE3Field;
        
        private string pROFIT_ACCOUNTField;
        
        private string pROFIT_ACCOUNT2Field;
        
        private string pROFIT_ACCOUNT3Field;
        
        private int sECOND_COMPANY_IDField;
        
        private string sECOND_COMPANY_NAMEField;
        
        private string tERMINAL_NOField;
        
        /// <remarks/>
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string ACCOUNT_TYPE {
            get {
                return this.aCCOUNT_TYPEField;
            }
            set {
                this.aCCOUNT_TYPEField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string AGREEMENT_SNO {
            get {
                return this.aGREEMENT_SNOField;
            }
            set {
                this.aGREEMENT_SNOField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public int COMPANY_ID {
            get {
                return this.cOMPANY_IDField;
            }
            set {
                this.cOMPANY_IDField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string COMPANY_NAME {
            get {
                return this.cOMPANY_NAMEField;
            }
            set {
                this.cOMPANY_NAMEField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public System.DateTime CREATE_DATE {
            get {
                return this.cREATE_DATEField;
            }
            set {
                this.cREATE_DATEField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string CUST_NO {
            get {
                return this.cUST_NOField;
            }
            set {
                this.cUST_NOField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string CUST_SHORT_NAME {
            get {
                return this.cUST_SHORT_NAMEField;
            }
            set {
                this.cUST_SHORT_NAMEField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public System.DateTime LAST_UPDATE_DATE {
            get {
                return this.lAST_UPDATE_DATEField;
            }
            set {
                this.lAST_UPDATE_DATEField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public decimal PAYMENT_SCALE {
            get {
                return this.pAYMENT_SCALEField;
            }
            set {
                this.pAYMENT_SCALEField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public decimal PAYMENT_SCALE2 {
            get {
                return this.pAYMENT_SCALE2Field;
            }
            set {
                this.pAYMENT_SCALE2Field = value;
            }
        }
        
        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public decimal PAYMENT_SCALE3 {
            get {
                return this.pAYMENT_SCALE3Field;
            }
            set {
                this.pAYMENT_SCALE3Field = value;
            }
        }
        
        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string PROFIT_ACCOUNT {
            get {
                return this.pROFIT_ACCOUNTField;
            }
            set {
                this.pROFIT_ACCOUNTField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string PROFIT_ACCOUNT2 {
            get {
                return this.pROFIT_ACCOUNT2Field;
            }
            set {
                this.pROFIT_ACCOUNT2Field = value;
            }
        }
        
        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string PROFIT_ACCOUNT3 {
            get {
                return this.pROFIT_ACCOUNT3Field;
            }
            set {
                this.pROFIT_ACCOUNT3Field = value;
            }
        }
        
        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public int SECOND_COMPANY_ID {
            get {
                return this.sECOND_COMPANY_IDField;
            }
            set {
                this.sECOND_COMPANY_IDField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string SECOND_COMPANY_NAME {
            get {
                return this.sECOND_COMPANY_NAMEField;
            }
            set {
                this.sECOND_COMPANY_NAMEField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string TERMINAL_NO {
            get {
                return this.tERMINAL_NOField;
            }
            set {
                this.tERMINAL_NOField = value;
            }
        }
    }
    
    /// <remarks/>
    [global::System.Runtime.Serialization.DataContractAttribute(Name="ClientMobileReportResultOfArrayOfTigerPayAccountInfoEmtexx4K", Namespace="http://schemas.datacontract.org/2004/07/Tiger.DataServices.Models")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(string[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(string[][]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ClientDataInteractionInfo))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ClientDataInteractionInfo[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ClientDataInteractionInfo[][]))]
    public partial class ClientMobileReportResultOfArrayOfTigerPayAccountInfoEmtexx4K : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string codeField;
        
        private string messageField;
        
        private TigerPayAccountInfo[] strDataField;
        
        private byte[] byteDataField;
        
        /// <remarks/>
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string Code {
            get {
                return this.codeField;
            }
            set {
                this.codeField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string Message {
            get {
                return this.messageField;
            }
            set {
                this.messageField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public TigerPayAccountInfo[] StrData {
            get {
                return this.strDataField;
            }
            set {
                this.strDataField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public byte[] ByteData {
            get {
                return this.byteDataField;
            }
            set {
                this.byteDataField = value;
            }
        }
    }
    
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ServiceReference2.ITigerDataService")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface ITigerDataService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITigerDataService/GetAction", ReplyAction="http://tempuri.org/ITigerDataService/GetActionResponse")]
        byte[] GetAction(string serialNo, bool isCompress);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITigerDataService/SetAction", ReplyAction="http://tempuri.org/ITigerDataService/SetActionResponse")]
        ClientMobileReportResult SetAction(byte[] result, bool isCompress);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITigerDataService/GetWechatFileList", ReplyAction="http://tempuri.org/ITigerDataService/GetWechatFileListResponse")]
        ClientMobileReportResultOfClientDataInteractionInfocZqqTPUk GetWechatFileList(string guid, string[] parameters, bool isCompress, int currentIndex);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITigerDataService/GetWechatInfo", ReplyAction="http://tempuri.org/ITigerDataService/GetWechatInfoResponse")]
        ClientMobileReportResultOfClientDataInteractionInfocZqqTPUk GetWechatInfo(string guid, string[] parameters, bool isCompress, int currentIndex);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITigerDataService/UploadWechatInfo", ReplyAction="http://tempuri.org/ITigerDataService/UploadWechatInfoResponse")]
        ClientMobileReportResultOfboolean UploadWechatInfo(ClientDataInteractionInfo data, bool isCompress);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITigerDataService/UploadWechatFileInfo", ReplyAction="http://tempuri.org/ITigerDataService/UploadWechatFileInfoResponse")]
        ClientMobileReportResultOfboolean UploadWechatFileInfo(ClientDataInteractionInfo data, bool isCompress);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITigerDataService/GetAlipayFileList", ReplyAction="http://tempuri.org/ITigerDataService/GetAlipayFileListResponse")]
        ClientMobileReportResultOfClientDataInteractionInfocZqqTPUk GetAlipayFileList(string guid, string[] parameters, bool isCompress, int currentIndex);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITigerDataService/GetAlipayInfo", ReplyAction="http://tempuri.org/ITigerDataService/GetAlipayInfoResponse")]
        ClientMobileReportResultOfClientDataInteractionInfocZqqTPUk GetAlipayInfo(string guid, string[] parameters, bool isCompress, int currentIndex);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITigerDataService/UploadAlipayInfo", ReplyAction="http://tempuri.org/ITigerDataService/UploadAlipayInfoResponse")]
        ClientMobileReportResultOfboolean UploadAlipayInfo(ClientDataInteractionInfo data, bool isCompress);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITigerDataService/UploadAlipayFileInfo", ReplyAction="http://tempuri.org/ITigerDataService/UploadAlipayFileInfoResponse")]
        ClientMobileReportResultOfboolean UploadAlipayFileInfo(ClientDataInteractionInfo data, bool isCompress);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITigerDataService/AddAlipayOtherISVShopPayAuth", ReplyAction="http://tempuri.org/ITigerDataService/AddAlipayOtherISVShopPayAuthResponse")]
        ClientMobileReportResult AddAlipayOtherISVShopPayAuth(string alipayShopID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITigerDataService/CheckAlipayOtherISVShopPay", ReplyAction="http://tempuri.org/ITigerDataService/CheckAlipayOtherISVShopPayResponse")]
        ClientMobileReportResultOfClientDataInteractionInfocZqqTPUk CheckAlipayOtherISVShopPay(string guid, string shopids, bool isCompress, int currentIndex);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITigerDataService/GetPlu", ReplyAction="http://tempuri.org/ITigerDataService/GetPluResponse")]
        ClientMobileReportResultOfstring GetPlu(string itemNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITigerDataService/UploadPluList", ReplyAction="http://tempuri.org/ITigerDataService/UploadPluListResponse")]
        ClientMobileReportResult UploadPluList(ClientDataInteractionInfo data, bool isCompress);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITigerDataService/UploadCustInfo", ReplyAction="http://tempuri.org/ITigerDataService/UploadCustInfoResponse")]
        ClientMobileReportResult UploadCustInfo(ClientDataInteractionInfo data, bool isCompress);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITigerDataService/GetCustomRetSql", ReplyAction="http://tempuri.org/ITigerDataService/GetCustomRetSqlResponse")]
        ClientMobileReportResultOfClientDataInteractionInfocZqqTPUk GetCustomRetSql(string guid, int currentIndex, string serialNo, bool isCompress);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITigerDataService/GetTigerFileMd5", ReplyAction="http://tempuri.org/ITigerDataService/GetTigerFileMd5Response")]
        ClientMobileReportResultOfstring GetTigerFileMd5(string[] parameters);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITigerDataService/GetTigerFileInfo", ReplyAction="http://tempuri.org/ITigerDataService/GetTigerFileInfoResponse")]
        ClientMobileReportResultOfClientDataInteractionInfocZqqTPUk GetTigerFileInfo(string guid, string[] parameters, bool isCompress, int currentIndex);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITigerDataService/GetTigerSoftUpgradeInfo", ReplyAction="http://tempuri.org/ITigerDataService/GetTigerSoftUpgradeInfoResponse")]
        ClientMobileReportResultOfClientDataInteractionInfocZqqTPUk GetTigerSoftUpgradeInfo(string guid, string oldSoftInfo, bool isCompress, int currentIndex);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITigerDataService/GetTigerSoftUpgradeContentInfo", ReplyAction="http://tempuri.org/ITigerDataService/GetTigerSoftUpgradeContentInfoResponse")]
        ClientMobileReportResultOfClientDataInteractionInfocZqqTPUk GetTigerSoftUpgradeContentInfo(string guid, string newSoftInfo, int currentIndex);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITigerDataService/GetTigerAnnounce", ReplyAction="http://tempuri.org/ITigerDataService/GetTigerAnnounceResponse")]
        ClientMobileReportResultOfClientDataInteractionInfocZqqTPUk GetTigerAnnounce(string guid, string[] parameters, bool isCompress, int currentIndex);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITigerDataService/GetTigerAnnounceList", ReplyAction="http://tempuri.org/ITigerDataService/GetTigerAnnounceListResponse")]
        ClientMobileReportResultOfClientDataInteractionInfocZqqTPUk GetTigerAnnounceList(string guid, string[] parameters, bool isCompress, int currentIndex);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITigerDataService/GetTigerAutoAction", ReplyAction="http://tempuri.org/ITigerDataService/GetTigerAutoActionResponse")]
        ClientMobileReportResultOfClientDataInteractionInfocZqqTPUk GetTigerAutoAction(string guid, string[] parameters, bool isCompress, int currentIndex);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITigerDataService/GetTigerAutoActionList", ReplyAction="http://tempuri.org/ITigerDataService/GetTigerAutoActionListResponse")]
        ClientMobileReportResultOfClientDataInteractionInfocZqqTPUk GetTigerAutoActionList(string guid, string[] parameters, bool isCompress, int currentIndex);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITigerDataService/GetTigerStopFunction", ReplyAction="http://tempuri.org/ITigerDataService/GetTigerStopFunctionResponse")]
        ClientMobileReportResultOfClientDataInteractionInfocZqqTPUk GetTigerStopFunction(string guid, string[] parameters, bool isCompress, int currentIndex);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITigerDataService/GetTigerStopFunctionList", ReplyAction="http://tempuri.org/ITigerDataService/GetTigerStopFunctionListResponse")]
        ClientMobileReportResultOfClientDataInteractionInfocZqqTPUk GetTigerStopFunctionList(string guid, string[] parameters, bool isCompress, int currentIndex);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITigerDataService/GetSoftWareExceptionSolution", ReplyAction="http://tempuri.org/ITigerDataService/GetSoftWareExceptionSolutionResponse")]
        ClientMobileReportResultOfClientDataInteractionInfocZqqTPUk GetSoftWareExceptionSolution(string guid, string[] parameters, bool isCompress, int currentIndex);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITigerDataService/InsertSoftWareExceptionSolution", ReplyAction="http://tempuri.org/ITigerDataService/InsertSoftWareExceptionSolutionResponse")]
        ClientMobileReportResult InsertSoftWareExceptionSolution(string guid, string[] parameters, bool isCompress, int currentIndex);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITigerDataService/GetWechatList", ReplyAction="http://tempuri.org/ITigerDataService/GetWechatListResponse")]
        ClientMobileReportResultOfClientDataInteractionInfocZqqTPUk GetWechatList(string guid, string[] parameters, bool isCompress, int currentIndex);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITigerDataService/EditWechatState", ReplyAction="http://tempuri.org/ITigerDataService/EditWechatStateResponse")]
        ClientMobileReportResult EditWechatState(string regeditNo, string content, string optionTypeText);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITigerDataService/GetAlipayList", ReplyAction="http://tempuri.org/ITigerDataService/GetAlipayListResponse")]
        ClientMobileReportResultOfClientDataInteractionInfocZqqTPUk GetAlipayList(string guid, string[] parameters, bool isCompress, int currentIndex);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITigerDataService/EditAlipayState", ReplyAction="http://tempuri.org/ITigerDataService/EditAlipayStateResponse")]
        ClientMobileReportResult EditAlipayState(string regeditNo, string content, string optionTypeText);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITigerDataService/GetAlipayPIDAndSerialNo", ReplyAction="http://tempuri.org/ITigerDataService/GetAlipayPIDAndSerialNoResponse")]
        ClientMobileReportResultOfClientDataInteractionInfocZqqTPUk GetAlipayPIDAndSerialNo(string guid, string[] parameters, bool isCompress, int currentIndex);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITigerDataService/WinFormUserLogin", ReplyAction="http://tempuri.org/ITigerDataService/WinFormUserLoginResponse")]
        ClientMobileReportResultOfstring WinFormUserLogin(string user_id, string user_pwd);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITigerDataService/WinFormEditUserPassWord", ReplyAction="http://tempuri.org/ITigerDataService/WinFormEditUserPassWordResponse")]
        ClientMobileReportResult WinFormEditUserPassWord(string user_id, string old_pwd, string new_pwd);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITigerDataService/GetAlipayAuth", ReplyAction="http://tempuri.org/ITigerDataService/GetAlipayAuthResponse")]
        ClientMobileReportResultOfstring GetAlipayAuth(string guid, string[] parameters);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITigerDataService/GetTigerPayServices", ReplyAction="http://tempuri.org/ITigerDataService/GetTigerPayServicesResponse")]
        ClientMobileReportResultOfArrayOfstringuHEDJ7Dj GetTigerPayServices(string guid, string[] parameters);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITigerDataService/GetTigerPayAccount", ReplyAction="http://tempuri.org/ITigerDataService/GetTigerPayAccountResponse")]
        ClientMobileReportResultOfArrayOfTigerPayAccountInfoEmtexx4K GetTigerPayAccount(string guid, string[] parameters);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITigerDataService/AdminGetTigerCustList", ReplyAction="http://tempuri.org/ITigerDataService/AdminGetTigerCustListResponse")]
        ClientMobileReportResultOfClientDataInteractionInfocZqqTPUk AdminGetTigerCustList(string loginGuid, string guid, string parameter, bool isCompress, int currentIndex);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITigerDataService/AdminGetTigerPluList", ReplyAction="http://tempuri.org/ITigerDataService/AdminGetTigerPluListResponse")]
        ClientMobileReportResultOfClientDataInteractionInfocZqqTPUk AdminGetTigerPluList(string loginGuid, string guid, string parameter, bool isCompress, int currentIndex);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITigerDataService/AdminEditTigerPluInfo", ReplyAction="http://tempuri.org/ITigerDataService/AdminEditTigerPluInfoResponse")]
        ClientMobileReportResult AdminEditTigerPluInfo(string loginGuid, string parameter);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITigerDataService/AdminEditTigerPluState", ReplyAction="http://tempuri.org/ITigerDataService/AdminEditTigerPluStateResponse")]
        ClientMobileReportResult AdminEditTigerPluState(string loginGuid, string itemNo, string itemState);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITigerDataService/AdminDeleteTigerPluInfo", ReplyAction="http://tempuri.org/ITigerDataService/AdminDeleteTigerPluInfoResponse")]
        ClientMobileReportResult AdminDeleteTigerPluInfo(string loginGuid, string itemNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITigerDataService/AdminGetTigerAnnounceList", ReplyAction="http://tempuri.org/ITigerDataService/AdminGetTigerAnnounceListResponse")]
        ClientMobileReportResultOfClientDataInteractionInfocZqqTPUk AdminGetTigerAnnounceList(string loginGuid, string guid, string parameter, bool isCompress, int currentIndex);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITigerDataService/AdminDeleteTigerAnnounceInfo", ReplyAction="http://tempuri.org/ITigerDataService/AdminDeleteTigerAnnounceInfoResponse")]
        ClientMobileReportResult AdminDeleteTigerAnnounceInfo(string loginGuid, int comNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITigerDataService/AdminEditTigerAnnounceInfo", ReplyAction="http://tempuri.org/ITigerDataService/AdminEditTigerAnnounceInfoResponse")]
        ClientMobileReportResult AdminEditTigerAnnounceInfo(string loginGuid, string parameter);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITigerDataService/AdminGetTigerAutoActionList", ReplyAction="http://tempuri.org/ITigerDataService/AdminGetTigerAutoActionListResponse")]
        ClientMobileReportResultOfClientDataInteractionInfocZqqTPUk AdminGetTigerAutoActionList(string loginGuid, string guid, string parameter, bool isCompress, int currentIndex);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITigerDataService/AdminDeleteTigerAutoActionInfo", ReplyAction="http://tempuri.org/ITigerDataService/AdminDeleteTigerAutoActionInfoResponse")]
        ClientMobileReportResult AdminDeleteTigerAutoActionInfo(string loginGuid, int comNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITigerDataService/AdminEditTigerAutoActionInfo", ReplyAction="http://tempuri.org/ITigerDataService/AdminEditTigerAutoActionInfoResponse")]
        ClientMobileReportResult AdminEditTigerAutoActionInfo(string loginGuid, string parameter);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITigerDataService/AdminGetTigerFileList", ReplyAction="http://tempuri.org/ITigerDataService/AdminGetTigerFileListResponse")]
        ClientMobileReportResultOfClientDataInteractionInfocZqqTPUk AdminGetTigerFileList(string loginGuid, string guid, string parameter, bool isCompress, int currentIndex);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITigerDataService/AdminDeleteTigerFileInfo", ReplyAction="http://tempuri.org/ITigerDataService/AdminDeleteTigerFileInfoResponse")]
        ClientMobileReportResult AdminDeleteTigerFileInfo(string loginGuid, string md5);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITigerDataService/AdminEditTigerFileInfo", ReplyAction="http://tempuri.org/ITigerDataService/AdminEditTigerFileInfoResponse")]
        ClientMobileReportResult AdminEditTigerFileInfo(string loginGuid, string parameter);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITigerDataService/AdminGetTigerStopFunctionList", ReplyAction="http://tempuri.org/ITigerDataService/AdminGetTigerStopFunctionListResponse")]
        ClientMobileReportResultOfClientDataInteractionInfocZqqTPUk AdminGetTigerStopFunctionList(string loginGuid, string guid, string parameter, bool isCompress, int currentIndex);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITigerDataService/AdminDeleteTigerStopFunctionInfo", ReplyAction="http://tempuri.org/ITigerDataService/AdminDeleteTigerStopFunctionInfoResponse")]
        ClientMobileReportResult AdminDeleteTigerStopFunctionInfo(string loginGuid, int comNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITigerDataService/AdminEditTigerStopFunctionInfo", ReplyAction="http://tempuri.org/ITigerDataService/AdminEditTigerStopFunctionInfoResponse")]
        ClientMobileReportResult AdminEditTigerStopFunctionInfo(string loginGuid, string parameter);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITigerDataService/AdminGetTigerSoftWareList", ReplyAction="http://tempuri.org/ITigerDataService/AdminGetTigerSoftWareListResponse")]
        ClientMobileReportResultOfClientDataInteractionInfocZqqTPUk AdminGetTigerSoftWareList(string loginGuid, string guid, string parameter, bool isCompress, int currentIndex);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITigerDataService/AdminDeleteTigerSoftWareInfo", ReplyAction="http://tempuri.org/ITigerDataService/AdminDeleteTigerSoftWareInfoResponse")]
        ClientMobileReportResult AdminDeleteTigerSoftWareInfo(string loginGuid, string md5);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITigerDataService/AdminInsertTigerSoftWareInfo", ReplyAction="http://tempuri.org/ITigerDataService/AdminInsertTigerSoftWareInfoResponse")]
        ClientMobileReportResult AdminInsertTigerSoftWareInfo(string loginGuid, string parameter);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITigerDataService/AdminInsertTigerSoftWareFileInfo", ReplyAction="http://tempuri.org/ITigerDataService/AdminInsertTigerSoftWareFileInfoResponse")]
        ClientMobileReportResultOfboolean AdminInsertTigerSoftWareFileInfo(string loginGuid, string md5, ClientDataInteractionInfo data);
    }
}
