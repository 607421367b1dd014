namespace ObmeNia.Service.ocsService {
    using System.Runtime.Serialization;
    using System;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="cus_db_address", Namespace="http://schemas.datacontract.org/2004/07/Ixdenex.OCS.Models")]
    [System.SerializableAttribute()]
    public class cus_db_address : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime create_timeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string creatorField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string cus_admin_nameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string cus_admin_phoneField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string cus_admin_telField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int cus_idField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string db_addressField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string modifierField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> modify_timeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int portField;
        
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
        public string cus_admin_name {
            get {
                return this.cus_admin_nameField;
            }
            set {
                if ((object.ReferenceEquals(this.cus_admin_nameField, value) != true)) {
                    this.cus_admin_nameField = value;
                    this.RaisePropertyChanged("cus_admin_name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string cus_admin_phone {
            get {
                return this.cus_admin_phoneField;
            }
            set {
                if ((object.ReferenceEquals(this.cus_admin_phoneField, value) != true)) {
                    this.cus_admin_phoneField = value;
                    this.RaisePropertyChanged("cus_admin_phone");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string cus_admin_tel {
            get {
                return this.cus_admin_telField;
            }
            set {
                if ((object.ReferenceEquals(this.cus_admin_telField, value) != true)) {
                    this.cus_admin_telField = value;
                    this.RaisePropertyChanged("cus_admin_tel");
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
        public string db_address {
            get {
                return this.db_addressField;
            }
            set {
                if ((object.ReferenceEquals(this.db_addressField, value) != true)) {
                    this.db_addressField = value;
                    this.RaisePropertyChanged("db_address");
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
        public int port {
            get {
                return this.portField;
            }
            set {
                if ((this.portField.Equals(value) != true)) {
                    this.portField = value;
                    this.RaisePropertyChanged("port");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((null != propertyChanged)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
