namespace Tiger.MiddleWare.UI.ServiceReference1 {
    using System.Runtime.Serialization;
    using System;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AffiliateItem", Namespace="http://schemas.datacontract.org/2004/07/Tiger.MiddleWare.Models")]
    [System.SerializableAttribute()]
    public class AffiliateItem : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string affiliate_noField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string barcode_noField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string class_noField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal in_priceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string item_nameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string item_noField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal sale_priceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string sup_noField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string unit_noField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal vip_priceField;

        [global::System.ComponentModel.Browsable(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string affiliate_no {
            get {
                return this.affiliate_noField;
            }
            set {
                if ((object.ReferenceEquals(this.affiliate_noField, value) != true)) {
                    this.affiliate_noField = value;
                    this.RaisePropertyChanged("affiliate_no");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string barcode_no {
            get {
                return this.barcode_noField;
            }
            set {
                if ((object.ReferenceEquals(this.barcode_noField, value) != true)) {
                    this.barcode_noField = value;
                    this.RaisePropertyChanged("barcode_no");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string class_no {
            get {
                return this.class_noField;
            }
            set {
                if ((object.ReferenceEquals(this.class_noField, value) != true)) {
                    this.class_noField = value;
                    this.RaisePropertyChanged("class_no");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal in_price {
            get {
                return this.in_priceField;
            }
            set {
                if ((this.in_priceField.Equals(value) != true)) {
                    this.in_priceField = value;
                    this.RaisePropertyChanged("in_price");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string item_name {
            get {
                return this.item_nameField;
            }
            set {
                if ((object.ReferenceEquals(this.item_nameField, value) != true)) {
                    this.item_nameField = value;
                    this.RaisePropertyChanged("item_name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string item_no {
            get {
                return this.item_noField;
            }
            set {
                if ((object.ReferenceEquals(this.item_noField, value) != true)) {
                    this.item_noField = value;
                    this.RaisePropertyChanged("item_no");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal sale_price {
            get {
                return this.sale_priceField;
            }
            set {
                if ((this.sale_priceField.Equals(value) != true)) {
                    this.sale_priceField = value;
                    this.RaisePropertyChanged("sale_price");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string sup_no {
            get {
                return this.sup_noField;
            }
            set {
                if ((object.ReferenceEquals(this.sup_noField, value) != true)) {
                    this.sup_noField = value;
                    this.RaisePropertyChanged("sup_no");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string unit_no {
            get {
                return this.unit_noField;
            }
            set {
                if ((object.ReferenceEquals(this.unit_noField, value) != true)) {
                    this.unit_noField = value;
                    this.RaisePropertyChanged("unit_no");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal vip_price {
            get {
                return this.vip_priceField;
            }
            set {
                if ((this.vip_priceField.Equals(value) != true)) {
                    this.vip_priceField = value;
                    this.RaisePropertyChanged("vip_price");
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

namespace Tiger.MiddleWare.UI.ServiceReference1 {
    using System.Runtime.Serialization;
    using System;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="JxcflowRequest", Namespace="http://schemas.datacontract.org/2004/07/Tiger.MiddleWare.Models")]
    [System.SerializableAttribute()]
    public class JxcflowRequest : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private AuthInfo AuthField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private JxcFlow[] JxcFlowsField;

        [global::System.ComponentModel.Browsable(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public AuthInfo Auth {
            get {
                return this.AuthField;
            }
            set {
                if ((object.ReferenceEquals(this.AuthField, value) != true)) {
                    this.AuthField = value;
                    this.RaisePropertyChanged("Auth");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public JxcFlow[] JxcFlows {
            get {
                return this.JxcFlowsField;
            }
            set {
                if ((object.ReferenceEquals(this.JxcFlowsField, value) != true)) {
                    this.JxcFlowsField = value;
                    this.RaisePropertyChanged("JxcFlows");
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
