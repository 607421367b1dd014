namespace ObmeNia.Service.ServiceReference2 {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ZenraVexAccountInfo", Namespace="http://schemas.datacontract.org/2004/07/RalriTix.Client.Model.ClientDataMode" +
        "ls")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class ZenraVexAccountInfo : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AgentMobileField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AgentNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AlipayPIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool AlipayStateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AlipayStateMessageField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AlipayTokenField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CCBMchIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CCBMchKeyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool CCBStateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CCBStateMessageField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ComNoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CustinfoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SerialNoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WechatMchIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool WechatStateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WechatStateMessageField;

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AgentMobile {
            get {
                return this.AgentMobileField;
            }
            set {
                if ((object.ReferenceEquals(this.AgentMobileField, value) != true)) {
                    this.AgentMobileField = value;
                    this.RaisePropertyChanged("AgentMobile");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AgentName {
            get {
                return this.AgentNameField;
            }
            set {
                if ((object.ReferenceEquals(this.AgentNameField, value) != true)) {
                    this.AgentNameField = value;
                    this.RaisePropertyChanged("AgentName");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AlipayPID {
            get {
                return this.AlipayPIDField;
            }
            set {
                if ((object.ReferenceEquals(this.AlipayPIDField, value) != true)) {
                    this.AlipayPIDField = value;
                    this.RaisePropertyChanged("AlipayPID");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool AlipayState {
            get {
                return this.AlipayStateField;
            }
            set {
                if ((this.AlipayStateField.Equals(value) != true)) {
                    this.AlipayStateField = value;
                    this.RaisePropertyChanged("AlipayState");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AlipayStateMessage {
            get {
                return this.AlipayStateMessageField;
            }
            set {
                if ((object.ReferenceEquals(this.AlipayStateMessageField, value) != true)) {
                    this.AlipayStateMessageField = value;
                    this.RaisePropertyChanged("AlipayStateMessage");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AlipayToken {
            get {
                return this.AlipayTokenField;
            }
            set {
                if ((object.ReferenceEquals(this.AlipayTokenField, value) != true)) {
                    this.AlipayTokenField = value;
                    this.RaisePropertyChanged("AlipayToken");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CCBMchID {
            get {
                return this.CCBMchIDField;
            }
            set {
                if ((object.ReferenceEquals(this.CCBMchIDField, value) != true)) {
                    this.CCBMchIDField = value;
                    this.RaisePropertyChanged("CCBMchID");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CCBMchKey {
            get {
                return this.CCBMchKeyField;
            }
            set {
                if ((object.ReferenceEquals(this.CCBMchKeyField, value) != true)) {
                    this.CCBMchKeyField = value;
                    this.RaisePropertyChanged("CCBMchKey");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool CCBState {
            get {
                return this.CCBStateField;
            }
            set {
                if ((this.CCBStateField.Equals(value) != true)) {
                    this.CCBStateField = value;
                    this.RaisePropertyChanged("CCBState");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CCBStateMessage {
            get {
                return this.CCBStateMessageField;
            }
            set {
                if ((object.ReferenceEquals(this.CCBStateMessageField, value) != true)) {
                    this.CCBStateMessageField = value;
                    this.RaisePropertyChanged("CCBStateMessage");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ComNo {
            get {
                return this.ComNoField;
            }
            set {
                if ((this.ComNoField.Equals(value) != true)) {
                    this.ComNoField = value;
                    this.RaisePropertyChanged("ComNo");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Custinfo {
            get {
                return this.CustinfoField;
            }
            set {
                if ((object.ReferenceEquals(this.CustinfoField, value) != true)) {
                    this.CustinfoField = value;
                    this.RaisePropertyChanged("Custinfo");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SerialNo {
            get {
                return this.SerialNoField;
            }
            set {
                if ((object.ReferenceEquals(this.SerialNoField, value) != true)) {
                    this.SerialNoField = value;
                    this.RaisePropertyChanged("SerialNo");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WechatMchID {
            get {
                return this.WechatMchIDField;
            }
            set {
                if ((object.ReferenceEquals(this.WechatMchIDField, value) != true)) {
                    this.WechatMchIDField = value;
                    this.RaisePropertyChanged("WechatMchID");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool WechatState {
            get {
                return this.WechatStateField;
            }
            set {
                if ((this.WechatStateField.Equals(value) != true)) {
                    this.WechatStateField = value;
                    this.RaisePropertyChanged("WechatState");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WechatStateMessage {
            get {
                return this.WechatStateMessageField;
            }
            set {
                if ((object.ReferenceEquals(this.WechatStateMessageField, value) != true)) {
                    this.WechatStateMessageField = value;
                    this.RaisePropertyChanged("WechatStateMessage");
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
