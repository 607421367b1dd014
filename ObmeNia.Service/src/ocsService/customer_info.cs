namespace ObmeNia.Service.ocsService {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="customer_info", Namespace="http://schemas.datacontract.org/2004/07/Tiger.OCS.Models")]
    public class customer_info : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ObmeNia.Service.ocsService.CheckStatus CheckStatusField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ObmeNia.Service.ocsService.cus_db_address[] CusdbAddressField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string addressField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string agentField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> check_timeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string check_userField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string cityField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string contact_manField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string contact_mobile_noField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime create_timeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string creatorField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int cus_idField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string cus_nameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string districField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string faxField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string legal_personField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string main_dog_numField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Tiger.Utility.Product.ProductType mainsoft_product_typeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string mobile_phoneField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string modifierField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> modify_timeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string passwordField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string product_industry_typeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string provinceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string remarkField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string remark1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string remark2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string remark3Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string serial_noField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string telField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string user_nameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string wechartField;
        
        private System.ComponentModel.PropertyChangedEventHandler PropertyChangedEvent;
        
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
        public ObmeNia.Service.ocsService.CheckStatus CheckStatus {
            get {
                return this.CheckStatusField;
            }
            set {
                if ((this.CheckStatusField.Equals(value) != true)) {
                    this.CheckStatusField = value;
                    this.RaisePropertyChanged("CheckStatus");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ObmeNia.Service.ocsService.cus_db_address[] CusdbAddress {
            get {
                return this.CusdbAddressField;
            }
            set {
                if ((object.ReferenceEquals(this.CusdbAddressField, value) != true)) {
                    this.CusdbAddressField = value;
                    this.RaisePropertyChanged("CusdbAddress");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string address {
            get {
                return this.addressField;
            }
            set {
                if ((object.ReferenceEquals(this.addressField, value) != true)) {
                    this.addressField = value;
                    this.RaisePropertyChanged("address");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string agent {
            get {
                return this.agentField;
            }
            set {
                if ((object.ReferenceEquals(this.agentField, value) != true)) {
                    this.agentField = value;
                    this.RaisePropertyChanged("agent");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> check_time {
            get {
                return this.check_timeField;
            }
            set {
                if ((this.check_timeField.Equals(value) != true)) {
                    this.check_timeField = value;
                    this.RaisePropertyChanged("check_time");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string check_user {
            get {
                return this.check_userField;
            }
            set {
                if ((object.ReferenceEquals(this.check_userField, value) != true)) {
                    this.check_userField = value;
                    this.RaisePropertyChanged("check_user");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string city {
            get {
                return this.cityField;
            }
            set {
                if ((object.ReferenceEquals(this.cityField, value) != true)) {
                    this.cityField = value;
                    this.RaisePropertyChanged("city");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string contact_man {
            get {
                return this.contact_manField;
            }
            set {
                if ((object.ReferenceEquals(this.contact_manField, value) != true)) {
                    this.contact_manField = value;
                    this.RaisePropertyChanged("contact_man");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string contact_mobile_no {
            get {
                return this.contact_mobile_noField;
            }
            set {
                if ((object.ReferenceEquals(this.contact_mobile_noField, value) != true)) {
                    this.contact_mobile_noField = value;
                    this.RaisePropertyChanged("contact_mobile_no");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime create_time {
            get {
                return this.create_timeField;
            }
            set {
                if ((this.create_timeField.Equals(value) != true)) {
                    this.create_timeField = value;
                    this.RaisePropertyChanged("create_time");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string creator {
            get {
                return this.creatorField;
            }
            set {
                if ((object.ReferenceEquals(this.creatorField, value) != true)) {
                    this.creatorField = value;
                    this.RaisePropertyChanged("creator");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int cus_id {
            get {
                return this.cus_idField;
            }
            set {
                if ((this.cus_idField.Equals(value) != true)) {
                    this.cus_idField = value;
                    this.RaisePropertyChanged("cus_id");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string cus_name {
            get {
                return this.cus_nameField;
            }
            set {
                if ((object.ReferenceEquals(this.cus_nameField, value) != true)) {
                    this.cus_nameField = value;
                    this.RaisePropertyChanged("cus_name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string distric {
            get {
                return this.districField;
            }
            set {
                if ((object.ReferenceEquals(this.districField, value) != true)) {
                    this.districField = value;
                    this.RaisePropertyChanged("distric");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string fax {
            get {
                return this.faxField;
            }
            set {
                if ((object.ReferenceEquals(this.faxField, value) != true)) {
                    this.faxField = value;
                    this.RaisePropertyChanged("fax");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string legal_person {
            get {
                return this.legal_personField;
            }
            set {
                if ((object.ReferenceEquals(this.legal_personField, value) != true)) {
                    this.legal_personField = value;
                    this.RaisePropertyChanged("legal_person");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string main_dog_num {
            get {
                return this.main_dog_numField;
            }
            set {
                if ((object.ReferenceEquals(this.main_dog_numField, value) != true)) {
                    this.main_dog_numField = value;
                    this.RaisePropertyChanged("main_dog_num");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Tiger.Utility.Product.ProductType mainsoft_product_type {
            get {
                return this.mainsoft_product_typeField;
            }
            set {
                if ((this.mainsoft_product_typeField.Equals(value) != true)) {
                    this.mainsoft_product_typeField = value;
                    this.RaisePropertyChanged("mainsoft_product_type");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string mobile_phone {
            get {
                return this.mobile_phoneField;
            }
            set {
                if ((object.ReferenceEquals(this.mobile_phoneField, value) != true)) {
                    this.mobile_phoneField = value;
                    this.RaisePropertyChanged("mobile_phone");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string modifier {
            get {
                return this.modifierField;
            }
            set {
                if ((object.ReferenceEquals(this.modifierField, value) != true)) {
                    this.modifierField = value;
                    this.RaisePropertyChanged("modifier");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> modify_time {
            get {
                return this.modify_timeField;
            }
            set {
                if ((this.modify_timeField.Equals(value) != true)) {
                    this.modify_timeField = value;
                    this.RaisePropertyChanged("modify_time");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string password {
            get {
                return this.passwordField;
            }
            set {
                if ((object.ReferenceEquals(this.passwordField, value) != true)) {
                    this.passwordField = value;
                    this.RaisePropertyChanged("password");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string product_industry_type {
            get {
                return this.product_industry_typeField;
            }
            set {
                if ((object.ReferenceEquals(this.product_industry_typeField, value) != true)) {
                    this.product_industry_typeField = value;
                    this.RaisePropertyChanged("product_industry_type");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string province {
            get {
                return this.provinceField;
            }
            set {
                if ((object.ReferenceEquals(this.provinceField, value) != true)) {
                    this.provinceField = value;
                    this.RaisePropertyChanged("province");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string remark {
            get {
                return this.remarkField;
            }
            set {
                if ((object.ReferenceEquals(this.remarkField, value) != true)) {
                    this.remarkField = value;
                    this.RaisePropertyChanged("remark");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string remark1 {
            get {
                return this.remark1Field;
            }
            set {
                if ((object.ReferenceEquals(this.remark1Field, value) != true)) {
                    this.remark1Field = value;
                    this.RaisePropertyChanged("remark1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string remark2 {
            get {
                return this.remark2Field;
            }
            set {
                if ((object.ReferenceEquals(this.remark2Field, value) != true)) {
                    this.remark2Field = value;
                    this.RaisePropertyChanged("remark2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string remark3 {
            get {
                return this.remark3Field;
            }
            set {
                if ((object.ReferenceEquals(this.remark3Field, value) != true)) {
                    this.remark3Field = value;
                    this.RaisePropertyChanged("remark3");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string serial_no {
            get {
                return this.serial_noField;
            }
            set {
                if ((object.ReferenceEquals(this.serial_noField, value) != true)) {
                    this.serial_noField = value;
                    this.RaisePropertyChanged("serial_no");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string tel {
            get {
                return this.telField;
            }
            set {
                if ((object.ReferenceEquals(this.telField, value) != true)) {
                    this.telField = value;
                    this.RaisePropertyChanged("tel");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string user_name {
            get {
                return this.user_nameField;
            }
            set {
                if ((object.ReferenceEquals(this.user_nameField, value) != true)) {
                    this.user_nameField = value;
                    this.RaisePropertyChanged("user_name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string wechart {
            get {
                return this.wechartField;
            }
            set {
                if ((object.ReferenceEquals(this.wechartField, value) != true)) {
                    this.wechartField = value;
                    this.RaisePropertyChanged("wechart");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                System.ComponentModel.PropertyChangedEventHandler PropertyChangedEvent;
                PropertyChangedEvent = this.PropertyChangedEvent;
                System.ComponentModel.PropertyChangedEventHandler PropertyChangedEvent2;
                do {
                    PropertyChangedEvent2 = PropertyChangedEvent;
                    System.ComponentModel.PropertyChangedEventHandler PropertyChangedEvent3 = ((System.ComponentModel.PropertyChangedEventHandler)(global::System.Delegate.Combine(PropertyChangedEvent2, value)));
                    PropertyChangedEvent = global::System.Threading.Interlocked.CompareExchange(ref this.PropertyChangedEvent, PropertyChangedEvent3, PropertyChangedEvent2);
                }
                    while ((object.ReferenceEquals(PropertyChangedEvent, PropertyChangedEvent2) != true));
            }
            remove {
                System.ComponentModel.PropertyChangedEventHandler PropertyChangedEvent;
                PropertyChangedEvent = this.PropertyChangedEvent;
                System.ComponentModel.PropertyChangedEventHandler PropertyChangedEvent2;
                do {
                    PropertyChangedEvent2 = PropertyChangedEvent;
                    System.ComponentModel.PropertyChangedEventHandler PropertyChangedEvent3 = ((System.ComponentModel.PropertyChangedEventHandler)(global::System.Delegate.Remove(PropertyChangedEvent2, value)));
                    PropertyChangedEvent = global::System.Threading.Interlocked.CompareExchange(ref this.PropertyChangedEvent, PropertyChangedEvent3, PropertyChangedEvent2);
                }
                    while ((object.ReferenceEquals(PropertyChangedEvent, PropertyChangedEvent2) != true));
            }
        }
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChangedEvent;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
