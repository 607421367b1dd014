namespace Tiger.MiddleWare.UI.ServiceReference1 {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="W82NewSaveCardSaleFlow", Namespace="http://schemas.datacontract.org/2004/07/Tiger.MiddleWare.Models")]
    public struct W82NewSaveCardSaleFlow : System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string branch_noField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string card_idField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string card_nameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string flow_noField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal new_card_amtField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal old_card_amtField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string oper_dateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string oper_idField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal pay_amtField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string branch_no {
            get {
                return this.branch_noField;
            }
            set {
                if ((object.ReferenceEquals(this.branch_noField, value) != true)) {
                    this.branch_noField = value;
                    this.RaisePropertyChanged("branch_no");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string card_id {
            get {
                return this.card_idField;
            }
            set {
                if ((object.ReferenceEquals(this.card_idField, value) != true)) {
                    this.card_idField = value;
                    this.RaisePropertyChanged("card_id");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string card_name {
            get {
                return this.card_nameField;
            }
            set {
                if ((object.ReferenceEquals(this.card_nameField, value) != true)) {
                    this.card_nameField = value;
                    this.RaisePropertyChanged("card_name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string flow_no {
            get {
                return this.flow_noField;
            }
            set {
                if ((object.ReferenceEquals(this.flow_noField, value) != true)) {
                    this.flow_noField = value;
                    this.RaisePropertyChanged("flow_no");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal new_card_amt {
            get {
                return this.new_card_amtField;
            }
            set {
                if ((this.new_card_amtField.Equals(value) != true)) {
                    this.new_card_amtField = value;
                    this.RaisePropertyChanged("new_card_amt");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal old_card_amt {
            get {
                return this.old_card_amtField;
            }
            set {
                if ((this.old_card_amtField.Equals(value) != true)) {
                    this.old_card_amtField = value;
                    this.RaisePropertyChanged("old_card_amt");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string oper_date {
            get {
                return this.oper_dateField;
            }
            set {
                if ((object.ReferenceEquals(this.oper_dateField, value) != true)) {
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
        public decimal pay_amt {
            get {
                return this.pay_amtField;
            }
            set {
                if ((this.pay_amtField.Equals(value) != true)) {
                    this.pay_amtField = value;
                    this.RaisePropertyChanged("pay_amt");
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
