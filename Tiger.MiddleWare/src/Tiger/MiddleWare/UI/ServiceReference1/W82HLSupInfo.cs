namespace Tiger.MiddleWare.UI.ServiceReference1 {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="W82HLSupInfo", Namespace="http://schemas.datacontract.org/2004/07/Tiger.MiddleWare.Models")]
    [System.SerializableAttribute()]
    public struct W82HLSupInfo : System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string account_bankField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string account_noField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool display_flagField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime oper_dateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string oper_idField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string pymField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string region_noField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string sup_address_bField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string sup_fax_bField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string sup_linkman_bField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string sup_nameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string sup_noField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string sup_post_bField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string sup_tel_bField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int sup_typeField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string account_bank {
            get {
                return this.account_bankField;
            }
            set {
                if ((object.ReferenceEquals(this.account_bankField, value) != true)) {
                    this.account_bankField = value;
                    this.RaisePropertyChanged("account_bank");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string account_no {
            get {
                return this.account_noField;
            }
            set {
                if ((object.ReferenceEquals(this.account_noField, value) != true)) {
                    this.account_noField = value;
                    this.RaisePropertyChanged("account_no");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool display_flag {
            get {
                return this.display_flagField;
            }
            set {
                if ((this.display_flagField.Equals(value) != true)) {
                    this.display_flagField = value;
                    this.RaisePropertyChanged("display_flag");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime oper_date {
            get {
                return this.oper_dateField;
            }
            set {
                if ((this.oper_dateField.Equals(value) != true)) {
                    this.oper_dateField = value;
                    this.RaisePropertyChanged("oper_date");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string oper_id {
            get {
                return this.oper_idField;
            }
            set {
                if ((object.ReferenceEquals(this.oper_idField, value) != true)) {
                    this.oper_idField = value;
                    this.RaisePropertyChanged("oper_id");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string pym {
            get {
                return this.pymField;
            }
            set {
                if ((object.ReferenceEquals(this.pymField, value) != true)) {
                    this.pymField = value;
                    this.RaisePropertyChanged("pym");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string region_no {
            get {
                return this.region_noField;
            }
            set {
                if ((object.ReferenceEquals(this.region_noField, value) != true)) {
                    this.region_noField = value;
                    this.RaisePropertyChanged("region_no");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string sup_address_b {
            get {
                return this.sup_address_bField;
            }
            set {
                if ((object.ReferenceEquals(this.sup_address_bField, value) != true)) {
                    this.sup_address_bField = value;
                    this.RaisePropertyChanged("sup_address_b");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string sup_fax_b {
            get {
                return this.sup_fax_bField;
            }
            set {
                if ((object.ReferenceEquals(this.sup_fax_bField, value) != true)) {
                    this.sup_fax_bField = value;
                    this.RaisePropertyChanged("sup_fax_b");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string sup_linkman_b {
            get {
                return this.sup_linkman_bField;
            }
            set {
                if ((object.ReferenceEquals(this.sup_linkman_bField, value) != true)) {
                    this.sup_linkman_bField = value;
                    this.RaisePropertyChanged("sup_linkman_b");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string sup_name {
            get {
                return this.sup_nameField;
            }
            set {
                if ((object.ReferenceEquals(this.sup_nameField, value) != true)) {
                    this.sup_nameField = value;
                    this.RaisePropertyChanged("sup_name");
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
        public string sup_post_b {
            get {
                return this.sup_post_bField;
            }
            set {
                if ((object.ReferenceEquals(this.sup_post_bField, value) != true)) {
                    this.sup_post_bField = value;
                    this.RaisePropertyChanged("sup_post_b");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string sup_tel_b {
            get {
                return this.sup_tel_bField;
            }
            set {
                if ((object.ReferenceEquals(this.sup_tel_bField, value) != true)) {
                    this.sup_tel_bField = value;
                    this.RaisePropertyChanged("sup_tel_b");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int sup_type {
            get {
                return this.sup_typeField;
            }
            set {
                if ((this.sup_typeField.Equals(value) != true)) {
                    this.sup_typeField = value;
                    this.RaisePropertyChanged("sup_type");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        private void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
