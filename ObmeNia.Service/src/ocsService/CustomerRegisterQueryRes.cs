namespace ObmeNia.Service.ocsService {
    using System.Runtime.Serialization;
    using System;
    
    
    /// <summary>
    /// Ixdenex.OCS.Models.CustomerRegisterQueryRes
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CustomerRegisterQueryRes", Namespace="http://schemas.datacontract.org/2004/07/Ixdenex.OCS.Models")]
    [System.SerializableAttribute()]
    public class CustomerRegisterQueryRes : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool CheckField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CheckUserField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CreateUserField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private product_edtion_info CurrEdtionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private CustomerRegisterDelayQueryRes[] CustomerDelaysField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DeploymentUserField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ba_dls_info ba_dls_infoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private current_purchased_product current_purchased_productField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private customer_info customer_infoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private server_deploy_instance server_deploy_instanceField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Check {
            get {
                return this.CheckField;
            }
            set {
                if ((this.CheckField.Equals(value) != true)) {
                    this.CheckField = value;
                    this.RaisePropertyChanged("Check");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CheckUser {
            get {
                return this.CheckUserField;
            }
            set {
                if ((object.ReferenceEquals(this.CheckUserField, value) != true)) {
                    this.CheckUserField = value;
                    this.RaisePropertyChanged("CheckUser");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CreateUser {
            get {
                return this.CreateUserField;
            }
            set {
                if ((object.ReferenceEquals(this.CreateUserField, value) != true)) {
                    this.CreateUserField = value;
                    this.RaisePropertyChanged("CreateUser");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public product_edtion_info CurrEdtion {
            get {
                return this.CurrEdtionField;
            }
            set {
                if ((object.ReferenceEquals(this.CurrEdtionField, value) != true)) {
                    this.CurrEdtionField = value;
                    this.RaisePropertyChanged("CurrEdtion");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public CustomerRegisterDelayQueryRes[] CustomerDelays {
            get {
                return this.CustomerDelaysField;
            }
            set {
                if ((object.ReferenceEquals(this.CustomerDelaysField, value) != true)) {
                    this.CustomerDelaysField = value;
                    this.RaisePropertyChanged("CustomerDelays");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DeploymentUser {
            get {
                return this.DeploymentUserField;
            }
            set {
                if ((object.ReferenceEquals(this.DeploymentUserField, value) != true)) {
                    this.DeploymentUserField = value;
                    this.RaisePropertyChanged("DeploymentUser");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ba_dls_info ba_dls_info {
            get {
                return this.ba_dls_infoField;
            }
            set {
                if ((object.ReferenceEquals(this.ba_dls_infoField, value) != true)) {
                    this.ba_dls_infoField = value;
                    this.RaisePropertyChanged("ba_dls_info");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public current_purchased_product current_purchased_product {
            get {
                return this.current_purchased_productField;
            }
            set {
                if ((object.ReferenceEquals(this.current_purchased_productField, value) != true)) {
                    this.current_purchased_productField = value;
                    this.RaisePropertyChanged("current_purchased_product");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public customer_info customer_info {
            get {
                return this.customer_infoField;
            }
            set {
                if ((object.ReferenceEquals(this.customer_infoField, value) != true)) {
                    this.customer_infoField = value;
                    this.RaisePropertyChanged("customer_info");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public server_deploy_instance server_deploy_instance {
            get {
                return this.server_deploy_instanceField;
            }
            set {
                if ((object.ReferenceEquals(this.server_deploy_instanceField, value) != true)) {
                    this.server_deploy_instanceField = value;
                    this.RaisePropertyChanged("server_deploy_instance");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
