namespace ObmeNia.Service.ServiceReference2 {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ClientDataInteractionInfo", Namespace="http://schemas.datacontract.org/2004/07/Globals")]
    [System.SerializableAttribute()]
    public partial class ClientDataInteractionInfo : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private byte[] DataContentField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int idTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string parameterField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] DataContent {
            get {
                return this.DataContentField;
            }
            set {
                this.DataContentField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int idType {
            get {
                return this.idTypeField;
            }
            set {
                this.idTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string parameter {
            get {
                return this.parameterField;
            }
            set {
                this.parameterField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ClientMobileReportResult", Namespace="http://schemas.datacontract.org/2004/07/Globals")]
    [System.SerializableAttribute()]
    public partial class ClientMobileReportResult : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ErrorTextField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ObmeNia.Service.ServiceReference2.MobileReportResultState StateField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ErrorText {
            get {
                return this.ErrorTextField;
            }
            set {
                this.ErrorTextField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ObmeNia.Service.ServiceReference2.MobileReportResultState State {
            get {
                return this.StateField;
            }
            set {
                this.StateField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ClientMobileReportResultOfClientDataInteractionInfo", Namespace="http://schemas.datacontract.org/2004/07/Globals")]
    [System.SerializableAttribute()]
    public partial class ClientMobileReportResultOfClientDataInteractionInfocZqqTPUk : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ErrorTextField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ObmeNia.Service.ServiceReference2.MobileReportResultState StateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ObmeNia.Service.ServiceReference2.ClientDataInteractionInfo ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ErrorText {
            get {
                return this.ErrorTextField;
            }
            set {
                this.ErrorTextField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ObmeNia.Service.ServiceReference2.MobileReportResultState State {
            get {
                return this.StateField;
            }
            set {
                this.StateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ObmeNia.Service.ServiceReference2.ClientDataInteractionInfo Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ClientMobileReportResultOfboolean", Namespace="http://schemas.datacontract.org/2004/07/Globals")]
    [System.SerializableAttribute()]
    public partial class ClientMobileReportResultOfboolean : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ErrorTextField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ObmeNia.Service.ServiceReference2.MobileReportResultState StateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ErrorText {
            get {
                return this.ErrorTextField;
            }
            set {
                this.ErrorTextField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ObmeNia.Service.ServiceReference2.MobileReportResultState State {
            get {
                return this.StateField;
            }
            set {
                this.StateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ClientMobileReportResultOfstring", Namespace="http://schemas.datacontract.org/2004/07/Globals")]
    [System.SerializableAttribute()]
    public partial class ClientMobileReportResultOfstring : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ErrorTextField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ObmeNia.Service.ServiceReference2.MobileReportResultState StateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ErrorText {
            get {
                return this.ErrorTextField;
            }
            set {
                this.ErrorTextField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ObmeNia.Service.ServiceReference2.MobileReportResultState State {
            get {
                return this.StateField;
            }
            set {
                this.StateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ClientMobileReportResultOfArrayOfstringuHEDJ7Dj", Namespace="http://schemas.datacontract.org/2004/07/Globals")]
    [System.SerializableAttribute()]
    public partial class ClientMobileReportResultOfArrayOfstringuHEDJ7Dj : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ErrorTextField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ObmeNia.Service.ServiceReference2.MobileReportResultState StateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string[] ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ErrorText {
            get {
                return this.ErrorTextField;
            }
            set {
                this.ErrorTextField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ObmeNia.Service.ServiceReference2.MobileReportResultState State {
            get {
                return this.StateField;
            }
            set {
                this.StateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string[] Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ClientMobileReportResultOfArrayOfTigerPayAccountInfoEmtexx4K", Namespace="http://schemas.datacontract.org/2004/07/Globals")]
    [System.SerializableAttribute()]
    public partial class ClientMobileReportResultOfArrayOfTigerPayAccountInfoEmtexx4K : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ErrorTextField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ObmeNia.Service.ServiceReference2.MobileReportResultState StateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ObmeNia.Service.ServiceReference2.TigerPayAccountInfo[] ResultField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ErrorText {
            get {
                return this.ErrorTextField;
            }
            set {
                this.ErrorTextField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ObmeNia.Service.ServiceReference2.MobileReportResultState State {
            get {
                return this.StateField;
            }
            set {
                this.StateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ObmeNia.Service.ServiceReference2.TigerPayAccountInfo[] Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TigerPayAccountInfo", Namespace="http://schemas.datacontract.org/2004/07/Globals")]
    [System.SerializableAttribute()]
    public partial class TigerPayAccountInfo : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AccountNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string BankNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DescriptionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string HolderNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsDefaultField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<string> NoteContentListField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PluraltyPassageField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ObmeNia.Service.ServiceReference2.PaymethodType PaymentTypeField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AccountNumber {
            get {
                return this.AccountNumberField;
            }
            set {
                this.AccountNumberField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string BankName {
            get {
                return this.BankNameField;
            }
            set {
                this.BankNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Code {
            get {
                return this.CodeField;
            }
            set {
                this.CodeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description {
            get {
                return this.DescriptionField;
            }
            set {
                this.DescriptionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string HolderName {
            get {
                return this.HolderNameField;
            }
            set {
                this.HolderNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsDefault {
            get {
                return this.IsDefaultField;
            }
            set {
                this.IsDefaultField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<string> NoteContentList {
            get {
                return this.NoteContentListField;
            }
            set {
                this.NoteContentListField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PluraltyPassage {
            get {
                return this.PluraltyPassageField;
            }
            set {
                this.PluraltyPassageField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ObmeNia.Service.ServiceReference2.PaymethodType PaymentType {
            get {
                return this.PaymentTypeField;
            }
            set {
                this.PaymentTypeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PaymethodType", Namespace="http://schemas.datacontract.org/2004/07/Globals")]
    public enum PaymethodType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unknow = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Cash = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Creditcard = 10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Coupon = 11,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Pliva = 12,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Cheque = 13,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Micropayment = 14,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Atm = 15,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AlipayOnline = 16,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AlipayScan = 17,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AlipayPOS = 18,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AlipayCode = 19,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AlipayCloudkeeper = 20,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AlipayCloudkeeperInput = 21,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WechatCloudkeeper = 22,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WechatCloudkeeperInput = 23,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WechatPOS = 24,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WechatScan = 25,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WechatCode = 26,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WechatOnline = 27,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        IcbcScan = 28,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        IcbcCode = 29,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CcbScan = 30,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CcbCode = 31,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WechatRetail = 32,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AlipayRetail = 33,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ServiceReference2.ITigerDataService")]
    public interface ITigerDataService {
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ITigerDataService/TestConnect")]
        void TestConnect(string serialNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITigerDataService/GetAction", ReplyAction="http://tempuri.org/ITigerDataService/GetActionResponse")]
        byte[] GetAction(string serialNo, bool isCompress);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITigerDataService/SetAction", ReplyAction="http://tempuri.org/ITigerDataService/SetActionResponse")]
        ObmeNia.Service.ServiceReference2.ClientMobileReportResult SetAction(byte[] result, bool isCompress);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITigerDataService/GetWechatFileList", ReplyAction="http://tempuri.org/ITigerDataService/GetWechatFileListResponse")]
        ObmeNia.Service.ServiceReference2.ClientMobileReportResultOfClientDataInteractionInfocZqqTPUk GetWechatFileList(string guid, string[] parameters, bool isCompress, int currentIndex);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITigerDataService/GetWechatInfo", ReplyAction="http://tempuri.org/ITigerDataService/GetWechatInfoResponse")]
        ObmeNia.Service.ServiceReference2.ClientMobileReportResultOfClientDataInteractionInfocZqqTPUk GetWechatInfo(string guid, string[] parameters, bool isCompress, int currentIndex);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITigerDataService/UploadWechatInfo", ReplyAction="http://tempuri.org/ITigerDataService/UploadWechatInfoResponse")]
        ObmeNia.Service.ServiceReference2.ClientMobileReportResultOfboolean UploadWechatInfo(ObmeNia.Service.ServiceReference2.ClientDataInteractionInfo data, bool isCompress);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITigerDataService/UploadWechatFileInfo", ReplyAction="http://tempuri.org/ITigerDataService/UploadWechatFileInfoResponse")]
        ObmeNia.Service.ServiceReference2.ClientMobileReportResultOfboolean UploadWechatFileInfo(ObmeNia.Service.ServiceReference2.ClientDataInteractionInfo data, bool isCompress);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITigerDataService/GetAlipayFileList", ReplyAction="http://tempuri.org/ITigerDataService/GetAlipayFileListResponse")]
        ObmeNia.Service.ServiceReference2.ClientMobileReportResultOfClientDataInteractionInfocZqqTPUk GetAlipayFileList(string guid, string[] parameters, bool isCompress, int currentIndex);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITigerDataService/GetAlipayInfo", ReplyAction="http://tempuri.org/ITigerDataService/GetAlipayInfoResponse")]
        ObmeNia.Service.ServiceReference2.ClientMobileReportResultOfClientDataInteractionInfocZqqTPUk GetAlipayInfo(string guid, string[] parameters, bool isCompress, int currentIndex);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITigerDataService/UploadAlipayInfo", ReplyAction="http://tempuri.org/ITigerDataService/UploadAlipayInfoResponse")]
        ObmeNia.Service.ServiceReference2.ClientMobileReportResultOfboolean UploadAlipayInfo(ObmeNia.Service.ServiceReference2.ClientDataInteractionInfo data, bool isCompress);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITigerDataService/UploadAlipayFileInfo", ReplyAction="http://tempuri.org/ITigerDataService/UploadAlipayFileInfoResponse")]
        ObmeNia.Service.ServiceReference2.ClientMobileReportResultOfboolean UploadAlipayFileInfo(ObmeNia.Service.ServiceReference2.ClientDataInteractionInfo data, bool isCompress);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITigerDataService/AddAlipayOtherISVShopPayAuth", ReplyAction="http://tempuri.org/ITigerDataService/AddAlipayOtherISVShopPayAuthResponse")]
        ObmeNia.Service.ServiceReference2.ClientMobileReportResult AddAlipayOtherISVShopPayAuth(string alipayShopID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITigerDataService/CheckAlipayOtherISVShopPay", ReplyAction="http://tempuri.org/ITigerDataService/CheckAlipayOtherISVShopPayResponse")]
        ObmeNia.Service.ServiceReference2.ClientMobileReportResultOfClientDataInteractionInfocZqqTPUk CheckAlipayOtherISVShopPay(string guid, string shopids, bool isCompress, int currentIndex);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITigerDataService/GetPlu", ReplyAction="http://tempuri.org/ITigerDataService/GetPluResponse")]
        ObmeNia.Service.ServiceReference2.ClientMobileReportResultOfstring GetPlu(string itemNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITigerDataService/UploadPluList", ReplyAction="http://tempuri.org/ITigerDataService/UploadPluListResponse")]
        ObmeNia.Service.ServiceReference2.ClientMobileReportResult UploadPluList(ObmeNia.Service.ServiceReference2.ClientDataInteractionInfo data, bool isCompress);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITigerDataService/UploadCustInfo", ReplyAction="http://tempuri.org/ITigerDataService/UploadCustInfoResponse")]
        ObmeNia.Service.ServiceReference2.ClientMobileReportResult UploadCustInfo(ObmeNia.Service.ServiceReference2.ClientDataInteractionInfo data, bool isCompress);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITigerDataService/GetCustomRetSql", ReplyAction="http://tempuri.org/ITigerDataService/GetCustomRetSqlResponse")]
        ObmeNia.Service.ServiceReference2.ClientMobileReportResultOfClientDataInteractionInfocZqqTPUk GetCustomRetSql(string guid, int currentIndex, string serialNo, bool isCompress);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITigerDataService/GetTigerFileMd5", ReplyAction="http://tempuri.org/ITigerDataService/GetTigerFileMd5Response")]
        ObmeNia.Service.ServiceReference2.ClientMobileReportResultOfstring GetTigerFileMd5(string[] parameters);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITigerDataService/GetTigerFileInfo", ReplyAction="http://tempuri.org/ITigerDataService/GetTigerFileInfoResponse")]
        ObmeNia.Service.ServiceReference2.ClientMobileReportResultOfClientDataInteractionInfocZqqTPUk GetTigerFileInfo(string guid, string[] parameters, bool isCompress, int currentIndex);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITigerDataService/GetTigerSoftUpgradeInfo", ReplyAction="http://tempuri.org/ITigerDataService/GetTigerSoftUpgradeInfoResponse")]
        ObmeNia.Service.ServiceReference2.ClientMobileReportResultOfClientDataInteractionInfocZqqTPUk GetTigerSoftUpgradeInfo(string guid, string oldSoftInfo, bool isCompress, int currentIndex);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITigerDataService/GetTigerSoftUpgradeContentInfo", ReplyAction="http://tempuri.org/ITigerDataService/GetTigerSoftUpgradeContentInfoResponse")]
        ObmeNia.Service.ServiceReference2.ClientMobileReportResultOfClientDataInteractionInfocZqqTPUk GetTigerSoftUpgradeContentInfo(string guid, string newSoftInfo, int currentIndex);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITigerDataService/GetTigerAnnounce", ReplyAction="http://tempuri.org/ITigerDataService/GetTigerAnnounceResponse")]
        ObmeNia.Service.ServiceReference2.ClientMobileReportResultOfClientDataInteractionInfocZqqTPUk GetTigerAnnounce(string guid, string[] parameters, bool isCompress, int currentIndex);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITigerDataService/GetTigerAnnounceList", ReplyAction="http://tempuri.org/ITigerDataService/GetTigerAnnounceListResponse")]
        ObmeNia.Service.ServiceReference2.ClientMobileReportResultOfClientDataInteractionInfocZqqTPUk GetTigerAnnounceList(string guid, string[] parameters, bool isCompress, int currentIndex);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITigerDataService/GetTigerAutoAction", ReplyAction="http://tempuri.org/ITigerDataService/GetTigerAutoActionResponse")]
        ObmeNia.Service.ServiceReference2.ClientMobileReportResultOfClientDataInteractionInfocZqqTPUk GetTigerAutoAction(string guid, string[] parameters, bool isCompress, int currentIndex);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITigerDataService/GetTigerAutoActionList", ReplyAction="http://tempuri.org/ITigerDataService/GetTigerAutoActionListResponse")]
        ObmeNia.Service.ServiceReference2.ClientMobileReportResultOfClientDataInteractionInfocZqqTPUk GetTigerAutoActionList(string guid, string[] parameters, bool isCompress, int currentIndex);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITigerDataService/GetTigerStopFunction", ReplyAction="http://tempuri.org/ITigerDataService/GetTigerStopFunctionResponse")]
        ObmeNia.Service.ServiceReference2.ClientMobileReportResultOfClientDataInteractionInfocZqqTPUk GetTigerStopFunction(string guid, string[] parameters, bool isCompress, int currentIndex);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITigerDataService/GetTigerStopFunctionList", ReplyAction="http://tempuri.org/ITigerDataService/GetTigerStopFunctionListResponse")]
        ObmeNia.Service.ServiceReference2.ClientMobileReportResultOfClientDataInteractionInfocZqqTPUk GetTigerStopFunctionList(string guid, string[] parameters, bool isCompress, int currentIndex);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITigerDataService/GetSoftWareExceptionSolution", ReplyAction="http://tempuri.org/ITigerDataService/GetSoftWareExceptionSolutionResponse")]
        ObmeNia.Service.ServiceReference2.ClientMobileReportResultOfClientDataInteractionInfocZqqTPUk GetSoftWareExceptionSolution(string guid, string[] parameters, bool isCompress, int currentIndex);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITigerDataService/InsertSoftWareExceptionSolution", ReplyAction="http://tempuri.org/ITigerDataService/InsertSoftWareExceptionSolutionResponse")]
        ObmeNia.Service.ServiceReference2.ClientMobileReportResult InsertSoftWareExceptionSolution(string guid, string[] parameters, bool isCompress, int currentIndex);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITigerDataService/GetWechatList", ReplyAction="http://tempuri.org/ITigerDataService/GetWechatListResponse")]
        ObmeNia.Service.ServiceReference2.ClientMobileReportResultOfClientDataInteractionInfocZqqTPUk GetWechatList(string guid, string[] parameters, bool isCompress, int currentIndex);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITigerDataService/EditWechatState", ReplyAction="http://tempuri.org/ITigerDataService/EditWechatStateResponse")]
        ObmeNia.Service.ServiceReference2.ClientMobileReportResult EditWechatState(string regeditNo, string content, string optionTypeText);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITigerDataService/GetAlipayList", ReplyAction="http://tempuri.org/ITigerDataService/GetAlipayListResponse")]
        ObmeNia.Service.ServiceReference2.ClientMobileReportResultOfClientDataInteractionInfocZqqTPUk GetAlipayList(string guid, string[] parameters, bool isCompress, int currentIndex);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITigerDataService/EditAlipayState", ReplyAction="http://tempuri.org/ITigerDataService/EditAlipayStateResponse")]
        ObmeNia.Service.ServiceReference2.ClientMobileReportResult EditAlipayState(string regeditNo, string content, string optionTypeText);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITigerDataService/GetAlipayPIDAndSerialNo", ReplyAction="http://tempuri.org/ITigerDataService/GetAlipayPIDAndSerialNoResponse")]
        ObmeNia.Service.ServiceReference2.ClientMobileReportResultOfClientDataInteractionInfocZqqTPUk GetAlipayPIDAndSerialNo(string guid, string[] parameters, bool isCompress, int currentIndex);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITigerDataService/WinFormUserLogin", ReplyAction="http://tempuri.org/ITigerDataService/WinFormUserLoginResponse")]
        ObmeNia.Service.ServiceReference2.ClientMobileReportResultOfstring WinFormUserLogin(string user_id, string user_pwd);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITigerDataService/WinFormEditUserPassWord", ReplyAction="http://tempuri.org/ITigerDataService/WinFormEditUserPassWordResponse")]
        ObmeNia.Service.ServiceReference2.ClientMobileReportResult WinFormEditUserPassWord(string user_id, string old_pwd, string new_pwd);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITigerDataService/GetAlipayAuth", ReplyAction="http://tempuri.org/ITigerDataService/GetAlipayAuthResponse")]
        ObmeNia.Service.ServiceReference2.ClientMobileReportResultOfstring GetAlipayAuth(string guid, string[] parameters);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITigerDataService/GetTigerPayServices", ReplyAction="http://tempuri.org/ITigerDataService/GetTigerPayServicesResponse")]
        ObmeNia.Service.ServiceReference2.ClientMobileReportResultOfArrayOfstringuHEDJ7Dj GetTigerPayServices(string guid, string[] parameters);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITigerDataService/GetTigerPayAccount", ReplyAction="http://tempuri.org/ITigerDataService/GetTigerPayAccountResponse")]
        ObmeNia.Service.ServiceReference2.ClientMobileReportResultOfArrayOfTigerPayAccountInfoEmtexx4K GetTigerPayAccount(string guid, string[] parameters);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITigerDataService/AdminGetTigerCustList", ReplyAction="http://tempuri.org/ITigerDataService/AdminGetTigerCustListResponse")]
        ObmeNia.Service.ServiceReference2.ClientMobileReportResultOfClientDataInteractionInfocZqqTPUk AdminGetTigerCustList(string loginGuid, string guid, string parameter, bool isCompress, int currentIndex);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITigerDataService/AdminGetTigerPluList", ReplyAction="http://tempuri.org/ITigerDataService/AdminGetTigerPluListResponse")]
        ObmeNia.Service.ServiceReference2.ClientMobileReportResultOfClientDataInteractionInfocZqqTPUk AdminGetTigerPluList(string loginGuid, string guid, string parameter, bool isCompress, int currentIndex);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITigerDataService/AdminEditTigerPluInfo", ReplyAction="http://tempuri.org/ITigerDataService/AdminEditTigerPluInfoResponse")]
        ObmeNia.Service.ServiceReference2.ClientMobileReportResult AdminEditTigerPluInfo(string loginGuid, string parameter);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITigerDataService/AdminEditTigerPluState", ReplyAction="http://tempuri.org/ITigerDataService/AdminEditTigerPluStateResponse")]
        ObmeNia.Service.ServiceReference2.ClientMobileReportResult AdminEditTigerPluState(string loginGuid, string itemNo, string itemState);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITigerDataService/AdminDeleteTigerPluInfo", ReplyAction="http://tempuri.org/ITigerDataService/AdminDeleteTigerPluInfoResponse")]
        ObmeNia.Service.ServiceReference2.ClientMobileReportResult AdminDeleteTigerPluInfo(string loginGuid, string itemNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITigerDataService/AdminGetTigerAnnounceList", ReplyAction="http://tempuri.org/ITigerDataService/AdminGetTigerAnnounceListResponse")]
        ObmeNia.Service.ServiceReference2.ClientMobileReportResultOfClientDataInteractionInfocZqqTPUk AdminGetTigerAnnounceList(string loginGuid, string guid, string parameter, bool isCompress, int currentIndex);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITigerDataService/AdminDeleteTigerAnnounceInfo", ReplyAction="http://tempuri.org/ITigerDataService/AdminDeleteTigerAnnounceInfoResponse")]
        ObmeNia.Service.ServiceReference2.ClientMobileReportResult AdminDeleteTigerAnnounceInfo(string loginGuid, int comNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITigerDataService/AdminEditTigerAnnounceInfo", ReplyAction="http://tempuri.org/ITigerDataService/AdminEditTigerAnnounceInfoResponse")]
        ObmeNia.Service.ServiceReference2.ClientMobileReportResult AdminEditTigerAnnounceInfo(string loginGuid, string parameter);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITigerDataService/AdminGetTigerAutoActionList", ReplyAction="http://tempuri.org/ITigerDataService/AdminGetTigerAutoActionListResponse")]
        ObmeNia.Service.ServiceReference2.ClientMobileReportResultOfClientDataInteractionInfocZqqTPUk AdminGetTigerAutoActionList(string loginGuid, string guid, string parameter, bool isCompress, int currentIndex);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITigerDataService/AdminDeleteTigerAutoActionInfo", ReplyAction="http://tempuri.org/ITigerDataService/AdminDeleteTigerAutoActionInfoResponse")]
        ObmeNia.Service.ServiceReference2.ClientMobileReportResult AdminDeleteTigerAutoActionInfo(string loginGuid, int comNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITigerDataService/AdminEditTigerAutoActionInfo", ReplyAction="http://tempuri.org/ITigerDataService/AdminEditTigerAutoActionInfoResponse")]
        ObmeNia.Service.ServiceReference2.ClientMobileReportResult AdminEditTigerAutoActionInfo(string loginGuid, string parameter);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITigerDataService/AdminGetTigerFileList", ReplyAction="http://tempuri.org/ITigerDataService/AdminGetTigerFileListResponse")]
        ObmeNia.Service.ServiceReference2.ClientMobileReportResultOfClientDataInteractionInfocZqqTPUk AdminGetTigerFileList(string loginGuid, string guid, string parameter, bool isCompress, int currentIndex);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITigerDataService/AdminDeleteTigerFileInfo", ReplyAction="http://tempuri.org/ITigerDataService/AdminDeleteTigerFileInfoResponse")]
        ObmeNia.Service.ServiceReference2.ClientMobileReportResult AdminDeleteTigerFileInfo(string loginGuid, string md5);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITigerDataService/AdminEditTigerFileInfo", ReplyAction="http://tempuri.org/ITigerDataService/AdminEditTigerFileInfoResponse")]
        ObmeNia.Service.ServiceReference2.ClientMobileReportResult AdminEditTigerFileInfo(string loginGuid, string parameter);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITigerDataService/AdminGetTigerStopFunctionList", ReplyAction="http://tempuri.org/ITigerDataService/AdminGetTigerStopFunctionListResponse")]
        ObmeNia.Service.ServiceReference2.ClientMobileReportResultOfClientDataInteractionInfocZqqTPUk AdminGetTigerStopFunctionList(string loginGuid, string guid, string parameter, bool isCompress, int currentIndex);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITigerDataService/AdminDeleteTigerStopFunctionInfo", ReplyAction="http://tempuri.org/ITigerDataService/AdminDeleteTigerStopFunctionInfoResponse")]
        ObmeNia.Service.ServiceReference2.ClientMobileReportResult AdminDeleteTigerStopFunctionInfo(string loginGuid, int comNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITigerDataService/AdminEditTigerStopFunctionInfo", ReplyAction="http://tempuri.org/ITigerDataService/AdminEditTigerStopFunctionInfoResponse")]
        ObmeNia.Service.ServiceReference2.ClientMobileReportResult AdminEditTigerStopFunctionInfo(string loginGuid, string parameter);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITigerDataService/AdminGetTigerSoftWareList", ReplyAction="http://tempuri.org/ITigerDataService/AdminGetTigerSoftWareListResponse")]
        ObmeNia.Service.ServiceReference2.ClientMobileReportResultOfClientDataInteractionInfocZqqTPUk AdminGetTigerSoftWareList(string loginGuid, string guid, string parameter, bool isCompress, int currentIndex);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITigerDataService/AdminDeleteTigerSoftWareInfo", ReplyAction="http://tempuri.org/ITigerDataService/AdminDeleteTigerSoftWareInfoResponse")]
        ObmeNia.Service.ServiceReference2.ClientMobileReportResult AdminDeleteTigerSoftWareInfo(string loginGuid, string md5);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITigerDataService/AdminInsertTigerSoftWareInfo", ReplyAction="http://tempuri.org/ITigerDataService/AdminInsertTigerSoftWareInfoResponse")]
        ObmeNia.Service.ServiceReference2.ClientMobileReportResult AdminInsertTigerSoftWareInfo(string loginGuid, string parameter);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITigerDataService/AdminInsertTigerSoftWareFileInfo", ReplyAction="http://tempuri.org/ITigerDataService/AdminInsertTigerSoftWareFileInfoResponse")]
        ObmeNia.Service.ServiceReference2.ClientMobileReportResultOfboolean AdminInsertTigerSoftWareFileInfo(string loginGuid, string md5, ObmeNia.Service.ServiceReference2.ClientDataInteractionInfo data);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface ITigerDataServiceChannel : ObmeNia.Service.ServiceReference2.ITigerDataService, System.ServiceModel.IClientChannel {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class TigerDataServiceClient : System.ServiceModel.ClientBase<ObmeNia.Service.ServiceReference2.ITigerDataService>, ObmeNia.Service.ServiceReference2.ITigerDataService {
        
        public TigerDataServiceClient() {
        }
        
        public TigerDataServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public TigerDataServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public TigerDataServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public TigerDataServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public void TestConnect(string serialNo) {
            base.Channel.TestConnect(serialNo);
        }
        
        public byte[] GetAction(string serialNo, bool isCompress) {
            return base.Channel.GetAction(serialNo, isCompress);
        }
        
        public ObmeNia.Service.ServiceReference2.ClientMobileReportResult SetAction(byte[] result, bool isCompress) {
            return base.Channel.SetAction(result, isCompress);
        }
        
        public ObmeNia.Service.ServiceReference2.ClientMobileReportResultOfClientDataInteractionInfocZqqTPUk GetWechatFileList(string guid, string[] parameters, bool isCompress, int currentIndex) {
            return base.Channel.GetWechatFileList(guid, parameters, isCompress, currentIndex);
        }
        
        public ObmeNia.Service.ServiceReference2.ClientMobileReportResultOfClientDataInteractionInfocZqqTPUk GetWechatInfo(string guid, string[] parameters, bool isCompress, int currentIndex) {
            return base.Channel.GetWechatInfo(guid, parameters, isCompress, currentIndex);
        }
        
        public ObmeNia.Service.ServiceReference2.ClientMobileReportResultOfboolean UploadWechatInfo(ObmeNia.Service.ServiceReference2.ClientDataInteractionInfo data, bool isCompress) {
            return base.Channel.UploadWechatInfo(data, isCompress);
        }
        
        public ObmeNia.Service.ServiceReference2.ClientMobileReportResultOfboolean UploadWechatFileInfo(ObmeNia.Service.ServiceReference2.ClientDataInteractionInfo data, bool isCompress) {
            return base.Channel.UploadWechatFileInfo(data, isCompress);
        }
        
        public ObmeNia.Service.ServiceReference2.ClientMobileReportResultOfClientDataInteractionInfocZqqTPUk GetAlipayFileList(string guid, string[] parameters, bool isCompress, int currentIndex) {
            return base.Channel.GetAlipayFileList(guid, parameters, isCompress, currentIndex);
        }
        
        public ObmeNia.Service.ServiceReference2.ClientMobileReportResultOfClientDataInteractionInfocZqqTPUk GetAlipayInfo(string guid, string[] parameters, bool isCompress, int currentIndex) {
            return base.Channel.GetAlipayInfo(guid, parameters, isCompress, currentIndex);
        }
        
        public ObmeNia.Service.ServiceReference2.ClientMobileReportResultOfboolean UploadAlipayInfo(ObmeNia.Service.ServiceReference2.ClientDataInteractionInfo data, bool isCompress) {
            return base.Channel.UploadAlipayInfo(data, isCompress);
        }
        
        public ObmeNia.Service.ServiceReference2.ClientMobileReportResultOfboolean UploadAlipayFileInfo(ObmeNia.Service.ServiceReference2.ClientDataInteractionInfo data, bool isCompress) {
            return base.Channel.UploadAlipayFileInfo(data, isCompress);
        }
        
        public ObmeNia.Service.ServiceReference2.ClientMobileReportResult AddAlipayOtherISVShopPayAuth(string alipayShopID) {
            return base.Channel.AddAlipayOtherISVShopPayAuth(alipayShopID);
        }
        
        public ObmeNia.Service.ServiceReference2.ClientMobileReportResultOfClientDataInteractionInfocZqqTPUk CheckAlipayOtherISVShopPay(string guid, string shopids, bool isCompress, int currentIndex) {
            return base.Channel.CheckAlipayOtherISVShopPay(guid, shopids, isCompress, currentIndex);
        }
        
        public ObmeNia.Service.ServiceReference2.ClientMobileReportResultOfstring GetPlu(string itemNo) {
            return base.Channel.GetPlu(itemNo);
        }
        
        public ObmeNia.Service.ServiceReference2.ClientMobileReportResult UploadPluList(ObmeNia.Service.ServiceReference2.ClientDataInteractionInfo data, bool isCompress) {
            return base.Channel.UploadPluList(data, isCompress);
        }
        
        public ObmeNia.Service.ServiceReference2.ClientMobileReportResult UploadCustInfo(ObmeNia.Service.ServiceReference2.ClientDataInteractionInfo data, bool isCompress) {
            return base.Channel.UploadCustInfo(data, isCompress);
        }
        
        public ObmeNia.Service.ServiceReference2.ClientMobileReportResultOfClientDataInteractionInfocZqqTPUk GetCustomRetSql(string guid, int currentIndex, string serialNo, bool isCompress) {
            return base.Channel.GetCustomRetSql(guid, currentIndex, serialNo, isCompress);
        }
        
        public ObmeNia.Service.ServiceReference2.ClientMobileReportResultOfstring GetTigerFileMd5(string[] parameters) {
            return base.Channel.GetTigerFileMd5(parameters);
        }
        
        public ObmeNia.Service.ServiceReference2.ClientMobileReportResultOfClientDataInteractionInfocZqqTPUk GetTigerFileInfo(string guid, string[] parameters, bool isCompress, int currentIndex) {
            return base.Channel.GetTigerFileInfo(guid, parameters, isCompress, currentIndex);
        }
        
        public ObmeNia.Service.ServiceReference2.ClientMobileReportResultOfClientDataInteractionInfocZqqTPUk GetTigerSoftUpgradeInfo(string guid, string oldSoftInfo, bool isCompress, int currentIndex) {
            return base.Channel.GetTigerSoftUpgradeInfo(guid, oldSoftInfo, isCompress, currentIndex);
        }
        
        public ObmeNia.Service.ServiceReference2.ClientMobileReportResultOfClientDataInteractionInfocZqqTPUk GetTigerSoftUpgradeContentInfo(string guid, string newSoftInfo, int currentIndex) {
            return base.Channel.GetTigerSoftUpgradeContentInfo(guid, newSoftInfo, currentIndex);
        }
        
        public ObmeNia.Service.ServiceReference2.ClientMobileReportResultOfClientDataInteractionInfocZqqTPUk GetTigerAnnounce(string guid, string[] parameters, bool isCompress, int currentIndex) {
            return base.Channel.GetTigerAnnounce(guid, parameters, isCompress, currentIndex);
        }
        
        public ObmeNia.Service.ServiceReference2.ClientMobileReportResultOfClientDataInteractionInfocZqqTPUk GetTigerAnnounceList(string guid, string[] parameters, bool isCompress, int currentIndex) {
            return base.Channel.GetTigerAnnounceList(guid, parameters, isCompress, currentIndex);
        }
        
        public ObmeNia.Service.ServiceReference2.ClientMobileReportResultOfClientDataInteractionInfocZqqTPUk GetTigerAutoAction(string guid, string[] parameters, bool isCompress, int currentIndex) {
            return base.Channel.GetTigerAutoAction(guid, parameters, isCompress, currentIndex);
        }
        
        public ObmeNia.Service.ServiceReference2.ClientMobileReportResultOfClientDataInteractionInfocZqqTPUk GetTigerAutoActionList(string guid, string[] parameters, bool isCompress, int currentIndex) {
            return base.Channel.GetTigerAutoActionList(guid, parameters, isCompress, currentIndex);
        }
        
        public ObmeNia.Service.ServiceReference2.ClientMobileReportResultOfClientDataInteractionInfocZqqTPUk GetTigerStopFunction(string guid, string[] parameters, bool isCompress, int currentIndex) {
            return base.Channel.GetTigerStopFunction(guid, parameters, isCompress, currentIndex);
        }
        
        public ObmeNia.Service.ServiceReference2.ClientMobileReportResultOfClientDataInteractionInfocZqqTPUk GetTigerStopFunctionList(string guid, string[] parameters, bool isCompress, int currentIndex) {
            return base.Channel.GetTigerStopFunctionList(guid, parameters, isCompress, currentIndex);
        }
        
        public ObmeNia.Service.ServiceReference2.ClientMobileReportResultOfClientDataInteractionInfocZqqTPUk GetSoftWareExceptionSolution(string guid, string[] parameters, bool isCompress, int currentIndex) {
            return base.Channel.GetSoftWareExceptionSolution(guid, parameters, isCompress, currentIndex);
        }
        
        public ObmeNia.Service.ServiceReference2.ClientMobileReportResult InsertSoftWareExceptionSolution(string guid, string[] parameters, bool isCompress, int currentIndex) {
            return base.Channel.InsertSoftWareExceptionSolution(guid, parameters, isCompress, currentIndex);
        }
        
        public ObmeNia.Service.ServiceReference2.ClientMobileReportResultOfClientDataInteractionInfocZqqTPUk GetWechatList(string guid, string[] parameters, bool isCompress, int currentIndex) {
            return base.Channel.GetWechatList(guid, parameters, isCompress, currentIndex);
        }
        
        public ObmeNia.Service.ServiceReference2.ClientMobileReportResult EditWechatState(string regeditNo, string content, string optionTypeText) {
            return base.Channel.EditWechatState(regeditNo, content, optionTypeText);
        }
        
        public ObmeNia.Service.ServiceReference2.ClientMobileReportResultOfClientDataInteractionInfocZqqTPUk GetAlipayList(string guid, string[] parameters, bool isCompress, int currentIndex) {
            return base.Channel.GetAlipayList(guid, parameters, isCompress, currentIndex);
        }
        
        public ObmeNia.Service.ServiceReference2.ClientMobileReportResult EditAlipayState(string regeditNo, string content, string optionTypeText) {
            return base.Channel.EditAlipayState(regeditNo, content, optionTypeText);
        }
        
        public ObmeNia.Service.ServiceReference2.ClientMobileReportResultOfClientDataInteractionInfocZqqTPUk GetAlipayPIDAndSerialNo(string guid, string[] parameters, bool isCompress, int currentIndex) {
            return base.Channel.GetAlipayPIDAndSerialNo(guid, parameters, isCompress, currentIndex);
        }
        
        public ObmeNia.Service.ServiceReference2.ClientMobileReportResultOfstring WinFormUserLogin(string user_id, string user_pwd) {
            return base.Channel.WinFormUserLogin(user_id, user_pwd);
        }
        
        public ObmeNia.Service.ServiceReference2.ClientMobileReportResult WinFormEditUserPassWord(string user_id, string old_pwd, string new_pwd) {
            return base.Channel.WinFormEditUserPassWord(user_id, old_pwd, new_pwd);
        }
        
        public ObmeNia.Service.ServiceReference2.ClientMobileReportResultOfstring GetAlipayAuth(string guid, string[] parameters) {
            return base.Channel.GetAlipayAuth(guid, parameters);
        }
        
        public ObmeNia.Service.ServiceReference2.ClientMobileReportResultOfArrayOfstringuHEDJ7Dj GetTigerPayServices(string guid, string[] parameters) {
            return base.Channel.GetTigerPayServices(guid, parameters);
        }
        
        public ObmeNia.Service.ServiceReference2.ClientMobileReportResultOfArrayOfTigerPayAccountInfoEmtexx4K GetTigerPayAccount(string guid, string[] parameters) {
            return base.Channel.GetTigerPayAccount(guid, parameters);
        }
        
        public ObmeNia.Service.ServiceReference2.ClientMobileReportResultOfClientDataInteractionInfocZqqTPUk AdminGetTigerCustList(string loginGuid, string guid, string parameter, bool isCompress, int currentIndex) {
            return base.Channel.AdminGetTigerCustList(loginGuid, guid, parameter, isCompress, currentIndex);
        }
        
        public ObmeNia.Service.ServiceReference2.ClientMobileReportResultOfClientDataInteractionInfocZqqTPUk AdminGetTigerPluList(string loginGuid, string guid, string parameter, bool isCompress, int currentIndex) {
            return base.Channel.AdminGetTigerPluList(loginGuid, guid, parameter, isCompress, currentIndex);
        }
        
        public ObmeNia.Service.ServiceReference2.ClientMobileReportResult AdminEditTigerPluInfo(string loginGuid, string parameter) {
            return base.Channel.AdminEditTigerPluInfo(loginGuid, parameter);
        }
        
        public ObmeNia.Service.ServiceReference2.ClientMobileReportResult AdminEditTigerPluState(string loginGuid, string itemNo, string itemState) {
            return base.Channel.AdminEditTigerPluState(loginGuid, itemNo, itemState);
        }
        
        public ObmeNia.Service.ServiceReference2.ClientMobileReportResult AdminDeleteTigerPluInfo(string loginGuid, string itemNo) {
            return base.Channel.AdminDeleteTigerPluInfo(loginGuid, itemNo);
        }
        
        public ObmeNia.Service.ServiceReference2.ClientMobileReportResultOfClientDataInteractionInfocZqqTPUk AdminGetTigerAnnounceList(string loginGuid, string guid, string parameter, bool isCompress, int currentIndex) {
            return base.Channel.AdminGetTigerAnnounceList(loginGuid, guid, parameter, isCompress, currentIndex);
        }
        
        public ObmeNia.Service.ServiceReference2.ClientMobileReportResult AdminDeleteTigerAnnounceInfo(string loginGuid, int comNo) {
            return base.Channel.AdminDeleteTigerAnnounceInfo(loginGuid, comNo);
        }
        
        public ObmeNia.Service.ServiceReference2.ClientMobileReportResult AdminEditTigerAnnounceInfo(string loginGuid, string parameter) {
            return base.Channel.AdminEditTigerAnnounceInfo(loginGuid, parameter);
        }
        
        public ObmeNia.Service.ServiceReference2.ClientMobileReportResultOfClientDataInteractionInfocZqqTPUk AdminGetTigerAutoActionList(string loginGuid, string guid, string parameter, bool isCompress, int currentIndex) {
            return base.Channel.AdminGetTigerAutoActionList(loginGuid, guid, parameter, isCompress, currentIndex);
        }
        
        public ObmeNia.Service.ServiceReference2.ClientMobileReportResult AdminDeleteTigerAutoActionInfo(string loginGuid, int comNo) {
            return base.Channel.AdminDeleteTigerAutoActionInfo(loginGuid, comNo);
        }
        
        public ObmeNia.Service.ServiceReference2.ClientMobileReportResult AdminEditTigerAutoActionInfo(string loginGuid, string parameter) {
            return base.Channel.AdminEditTigerAutoActionInfo(loginGuid, parameter);
        }
        
        public ObmeNia.Service.ServiceReference2.ClientMobileReportResultOfClientDataInteractionInfocZqqTPUk AdminGetTigerFileList(string loginGuid, string guid, string parameter, bool isCompress, int currentIndex) {
            return base.Channel.AdminGetTigerFileList(loginGuid, guid, parameter, isCompress, currentIndex);
        }
        
        public ObmeNia.Service.ServiceReference2.ClientMobileReportResult AdminDeleteTigerFileInfo(string loginGuid, string md5) {
            return base.Channel.AdminDeleteTigerFileInfo(loginGuid, md5);
        }
        
        public ObmeNia.Service.ServiceReference2.ClientMobileReportResult AdminEditTigerFileInfo(string loginGuid, string parameter) {
            return base.Channel.AdminEditTigerFileInfo(loginGuid, parameter);
        }
        
        public ObmeNia.Service.ServiceReference2.ClientMobileReportResultOfClientDataInteractionInfocZqqTPUk AdminGetTigerStopFunctionList(string loginGuid, string guid, string parameter, bool isCompress, int currentIndex) {
            return base.Channel.AdminGetTigerStopFunctionList(loginGuid, guid, parameter, isCompress, currentIndex);
        }
        
        public ObmeNia.Service.ServiceReference2.ClientMobileReportResult AdminDeleteTigerStopFunctionInfo(string loginGuid, int comNo) {
            return base.Channel.AdminDeleteTigerStopFunctionInfo(loginGuid, comNo);
        }
        
        public ObmeNia.Service.ServiceReference2.ClientMobileReportResult AdminEditTigerStopFunctionInfo(string loginGuid, string parameter) {
            return base.Channel.AdminEditTigerStopFunctionInfo(loginGuid, parameter);
        }
        
        public ObmeNia.Service.ServiceReference2.ClientMobileReportResultOfClientDataInteractionInfocZqqTPUk AdminGetTigerSoftWareList(string loginGuid, string guid, string parameter, bool isCompress, int currentIndex) {
            return base.Channel.AdminGetTigerSoftWareList(loginGuid, guid, parameter, isCompress, currentIndex);
        }
        
        public ObmeNia.Service.ServiceReference2.ClientMobileReportResult AdminDeleteTigerSoftWareInfo(string loginGuid, string md5) {
            return base.Channel.AdminDeleteTigerSoftWareInfo(loginGuid, md5);
        }
        
        public ObmeNia.Service.ServiceReference2.ClientMobileReportResult AdminInsertTigerSoftWareInfo(string loginGuid, string parameter) {
            return base.Channel.AdminInsertTigerSoftWareInfo(loginGuid, parameter);
        }
        
        public ObmeNia.Service.ServiceReference2.ClientMobileReportResultOfboolean AdminInsertTigerSoftWareFileInfo(string loginGuid, string md5, ObmeNia.Service.ServiceReference2.ClientDataInteractionInfo data) {
            return base.Channel.AdminInsertTigerSoftWareFileInfo(loginGuid, md5, data);
        }
    }
}
