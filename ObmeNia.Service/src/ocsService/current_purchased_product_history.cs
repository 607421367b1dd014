namespace ObmeNia.Service.ocsService {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="current_purchased_product_history", Namespace="http://schemas.datacontract.org/2004/07/Ixdenex.OCS.Models")]
    [System.SerializableAttribute()]
    public class current_purchased_product_history : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ObmeNia.Service.ocsService.CheckStatus CheckStatusField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> check_timeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string check_userField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int com_noField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> end_dateField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<bool> has_payField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int key_noField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string modifierField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> modify_timeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> pay_timeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<ObmeNia.Service.ocsService.PermitStatus> permitField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string register_noField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string remark1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string remark2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string remark3Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> start_dateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> store_numField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> user_numField;
        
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
        public int com_no {
            get {
                return this.com_noField;
            }
            set {
                if ((this.com_noField.Equals(value) != true)) {
                    this.com_noField = value;
                    this.RaisePropertyChanged("com_no");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> end_date {
            get {
                return this.end_dateField;
            }
            set {
                if ((this.end_dateField.Equals(value) != true)) {
                    this.end_dateField = value;
                    this.RaisePropertyChanged("end_date");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> has_pay {
            get {
                return this.has_payField;
            }
            set {
                if ((this.has_payField.Equals(value) != true)) {
                    this.has_payField = value;
                    this.RaisePropertyChanged("has_pay");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int key_no {
            get {
                return this.key_noField;
            }
            set {
                if ((this.key_noField.Equals(value) != true)) {
                    this.key_noField = value;
                    this.RaisePropertyChanged("key_no");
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
        public System.Nullable<System.DateTime> pay_time {
            get {
                return this.pay_timeField;
            }
            set {
                if ((this.pay_timeField.Equals(value) != true)) {
                    this.pay_timeField = value;
                    this.RaisePropertyChanged("pay_time");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<PermitStatus> permit {
            get {
                return this.permitField;
            }
            set {
                if ((this.permitField.Equals(value) != true)) {
                    this.permitField = value;
                    this.RaisePropertyChanged("permit");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string register_no {
            get {
                return this.register_noField;
            }
            set {
                if ((object.ReferenceEquals(this.register_noField, value) != true)) {
                    this.register_noField = value;
                    this.RaisePropertyChanged("register_no");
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
        public System.Nullable<System.DateTime> start_date {
            get {
                return this.start_dateField;
            }
            set {
                if ((this.start_dateField.Equals(value) != true)) {
                    this.start_dateField = value;
                    this.RaisePropertyChanged("start_date");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> store_num {
            get {
                return this.store_numField;
            }
            set {
                if ((this.store_numField.Equals(value) != true)) {
                    this.store_numField = value;
                    this.RaisePropertyChanged("store_num");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> user_num {
            get {
                return this.user_numField;
            }
            set {
                if ((this.user_numField.Equals(value) != true)) {
                    this.user_numField = value;
                    this.RaisePropertyChanged("user_num");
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
#pragma warning restore 1591
