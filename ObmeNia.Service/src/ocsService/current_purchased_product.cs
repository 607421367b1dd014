#pragma warning disable 1591

namespace ObmeNia.Service.ocsService {
    
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="current_purchased_product", Namespace="http://schemas.datacontract.org/2004/07/Ixdenex.OCS.Models")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class current_purchased_product : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<CheckStatus> checkStatusField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string deploymentUserField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> check_timeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string check_userField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int com_noField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime create_timeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string creatorField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int current_editionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string current_versionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int cus_idField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> end_dateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<bool> has_payField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string modifierField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> modify_timeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> pay_timeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<PermitStatus> permitField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string product_idField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string public_platform_appidField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string public_platform_noField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string register_noField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string remark1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string remark2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string remark3Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string serial_noField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> start_dateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> store_numField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> user_numField;

        [System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Name="check_status")]
        public System.Nullable<CheckStatus> CheckStatus {
            get {
                return this.checkStatusField;
            }
            set {
                if ((this.checkStatusField.Equals(value) != true)) {
                    this.checkStatusField = value;
                    this.RaisePropertyChanged("check_status");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Name="deployment_user")]
        public string DeploymentUser {
            get {
                return this.deploymentUserField;
            }
            set {
                if ((object.ReferenceEquals(this.deploymentUserField, value) != true)) {
                    this.deploymentUserField = value;
                    this.RaisePropertyChanged("deployment_user");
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
        public int current_edition {
            get {
                return this.current_editionField;
            }
            set {
                if ((this.current_editionField.Equals(value) != true)) {
                    this.current_editionField = value;
                    this.RaisePropertyChanged("current_edition");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string current_version {
            get {
                return this.current_versionField;
            }
            set {
                if ((object.ReferenceEquals(this.current_versionField, value) != true)) {
                    this.current_versionField = value;
                    this.RaisePropertyChanged("current_version");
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
        public string product_id {
            get {
                return this.product_idField;
            }
            set {
                if ((object.ReferenceEquals(this.product_idField, value) != true)) {
                    this.product_idField = value;
                    this.RaisePropertyChanged("product_id");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string public_platform_appid {
            get {
                return this.public_platform_appidField;
            }
            set {
                if ((object.ReferenceEquals(this.public_platform_appidField, value) != true)) {
                    this.public_platform_appidField = value;
                    this.RaisePropertyChanged("public_platform_appid");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string public_platform_no {
            get {
                return this.public_platform_noField;
            }
            set {
                if ((object.ReferenceEquals(this.public_platform_noField, value) != true)) {
                    this.public_platform_noField = value;
                    this.RaisePropertyChanged("public_platform_no");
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
