namespace ObmeNia.Service.TigerPayService {
    using System.Diagnostics;
    using System.ComponentModel;
    using System;
    using System.Runtime.Serialization;
    using System.Runtime.CompilerServices;
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ClientDataInteractionInfo", Namespace="http://schemas.datacontract.org/2004/07/TigerPay.Models.WebReference")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class ClientDataInteractionInfo : System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string actionGuidFieldField;
        
        private byte[] currentDataFieldField;
        
        private int currentIndexFieldField;
        
        private bool currentIndexFieldSpecifiedField;
        
        private int dataTotalCountFieldField;
        
        private bool dataTotalCountFieldSpecifiedField;
        
        private int unitLengthFieldField;
        
        private bool unitLengthFieldSpecifiedField;
        
        /// <remarks/>
        [System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string actionGuidField {
            get {
                return this.actionGuidFieldField;
            }
            set {
                if ((object.ReferenceEquals(this.actionGuidFieldField, value) != true)) {
                    this.actionGuidFieldField = value;
                    this.RaisePropertyChanged("actionGuidField");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public byte[] currentDataField {
            get {
                return this.currentDataFieldField;
            }
            set {
                if ((object.ReferenceEquals(this.currentDataFieldField, value) != true)) {
                    this.currentDataFieldField = value;
                    this.RaisePropertyChanged("currentDataField");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int currentIndexField {
            get {
                return this.currentIndexFieldField;
            }
            set {
                if ((this.currentIndexFieldField.Equals(value) != true)) {
                    this.currentIndexFieldField = value;
                    this.RaisePropertyChanged("currentIndexField");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool currentIndexFieldSpecified {
            get {
                return this.currentIndexFieldSpecifiedField;
            }
            set {
                if ((this.currentIndexFieldSpecifiedField.Equals(value) != true)) {
                    this.currentIndexFieldSpecifiedField = value;
                    this.RaisePropertyChanged("currentIndexFieldSpecified");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int dataTotalCountField {
            get {
                return this.dataTotalCountFieldField;
            }
            set {
                if ((this.dataTotalCountFieldField.Equals(value) != true)) {
                    this.dataTotalCountFieldField = value;
                    this.RaisePropertyChanged("dataTotalCountField");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool dataTotalCountFieldSpecified {
            get {
                return this.dataTotalCountFieldSpecifiedField;
            }
            set {
                if ((this.dataTotalCountFieldSpecifiedField.Equals(value) != true)) {
                    this.dataTotalCountFieldSpecifiedField = value;
                    this.RaisePropertyChanged("dataTotalCountFieldSpecified");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int unitLengthField {
            get {
                return this.unitLengthFieldField;
            }
            set {
                if ((this.unitLengthFieldField.Equals(value) != true)) {
                    this.unitLengthFieldField = value;
                    this.RaisePropertyChanged("unitLengthField");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool unitLengthFieldSpecified {
            get {
                return this.unitLengthFieldSpecifiedField;
            }
            set {
                if ((this.unitLengthFieldSpecifiedField.Equals(value) != true)) {
                    this.unitLengthFieldSpecifiedField = value;
                    this.RaisePropertyChanged("unitLengthFieldSpecified");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}

namespace ObmeNia.Service.TigerPayService {
    using System.Diagnostics;
    using System.ComponentModel;
    using System.CodeDom.Compiler;
    using System.ServiceModel;
    using System;
    using System.Runtime.CompilerServices;
    using ObmeNia.Service.ServiceReference2;
    


    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class TigerPayServiceClient : System.ServiceModel.ClientBase<ITigerPayService>, ITigerPayService {
        
        /// <remarks/>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TigerPayServiceClient() {
        }
        
        /// <remarks/>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TigerPayServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        /// <remarks/>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TigerPayServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <remarks/>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TigerPayServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <remarks/>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TigerPayServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

        /// <summary>
        /// 收银台支付交易
        /// </summary>
        /// <param name="parameterContent"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TigerPay.Models.TigerPayResult<byte[]> Pay(byte[] parameterContent) {
            return base.Channel.Pay(parameterContent);
        }
        
        /// <summary>
        /// 查询交易
        /// </summary>
        /// <param name="parameterContent"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TigerPay.Models.TigerPayResult<byte[]> Query(byte[] parameterContent) {
            return base.Channel.Query(parameterContent);
        }
        
        /// <summary>
        /// 退货
        /// </summary>
        /// <param name="parameterContent"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TigerPay.Models.TigerPayResult<byte[]> Refund(byte[] parameterContent) {
            return base.Channel.Refund(parameterContent);
        }
        
        /// <summary>
        /// 查询退货
        /// </summary>
        /// <param name="parameterContent"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TigerPay.Models.TigerPayResult<byte[]> QueryRefund(byte[] parameterContent) {
            return base.Channel.QueryRefund(parameterContent);
        }
        
        /// <summary>
        /// 更新订单状态
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TigerPay.Models.TigerPayResult UpdateOrderState(string parameter) {
            return base.Channel.UpdateOrderState(parameter);
        }
        
        /// <remarks/>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ClientMobileReportResultOfClientDataInteractionInfocZqqTPUk GetTigerSoftUpgradeInfo(string guid, string oldSoftInfo, bool isCompress, bool isCompressSpecified, int currentIndex, bool currentIndexSpecified) {
            return base.Channel.GetTigerSoftUpgradeInfo(guid, oldSoftInfo, isCompress, isCompressSpecified, currentIndex, currentIndexSpecified);
        }
        
        /// <remarks/>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ClientMobileReportResultOfClientDataInteractionInfocZqqTPUk GetTigerSoftUpgradeContentInfo(string guid, string newSoftInfo, int currentIndex) {
            return base.Channel.GetTigerSoftUpgradeContentInfo(guid, newSoftInfo, currentIndex);
        }
        
        /// <remarks/>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ClientMobileReportResultOfArrayOfstringuHEDJ7Dj GetTigerPayServices(string guid, string[] parameter) {
            return base.Channel.GetTigerPayServices(guid, parameter);
        }
    }
}
