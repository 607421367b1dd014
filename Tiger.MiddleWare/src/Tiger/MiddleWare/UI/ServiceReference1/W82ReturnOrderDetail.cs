namespace Tiger.MiddleWare.UI.ServiceReference1 {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="W82ReturnOrderDetail", Namespace="http://schemas.datacontract.org/2004/07/Tiger.MiddleWare.Models")]
    public struct W82ReturnOrderDetail : System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal current_inpxField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal current_salepxField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal in_qtyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool is_taxField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string item_noField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int line_noField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal orgi_priceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string other1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string other2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string other3Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string remark1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string remark2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string remark3Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string sheet_noField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal sub_amtField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal taxField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal unit_factorField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string unit_noField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string valid_dateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal valid_priceField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal current_inpx {
            get {
                return this.current_inpxField;
            }
            set {
                if ((this.current_inpxField.Equals(value) != true)) {
                    this.current_inpxField = value;
                    this.RaisePropertyChanged("current_inpx");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal current_salepx {
            get {
                return this.current_salepxField;
            }
            set {
                if ((this.current_salepxField.Equals(value) != true)) {
                    this.current_salepxField = value;
                    this.RaisePropertyChanged("current_salepx");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal in_qty {
            get {
                return this.in_qtyField;
            }
            set {
                if ((this.in_qtyField.Equals(value) != true)) {
                    this.in_qtyField = value;
                    this.RaisePropertyChanged("in_qty");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool is_tax {
            get {
                return this.is_taxField;
            }
            set {
                if ((this.is_taxField.Equals(value) != true)) {
                    this.is_taxField = value;
                    this.RaisePropertyChanged("is_tax");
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
        public int line_no {
            get {
                return this.line_noField;
            }
            set {
                if ((this.line_noField.Equals(value) != true)) {
                    this.line_noField = value;
                    this.RaisePropertyChanged("line_no");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal orgi_price {
            get {
                return this.orgi_priceField;
            }
            set {
                if ((this.orgi_priceField.Equals(value) != true)) {
                    this.orgi_priceField = value;
                    this.RaisePropertyChanged("orgi_price");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string other1 {
            get {
                return this.other1Field;
            }
            set {
                if ((object.ReferenceEquals(this.other1Field, value) != true)) {
                    this.other1Field = value;
                    this.RaisePropertyChanged("other1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string other2 {
            get {
                return this.other2Field;
            }
            set {
                if ((object.ReferenceEquals(this.other2Field, value) != true)) {
                    this.other2Field = value;
                    this.RaisePropertyChanged("other2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string other3 {
            get {
                return this.other3Field;
            }
            set {
                if ((object.ReferenceEquals(this.other3Field, value) != true)) {
                    this.other3Field = value;
                    this.RaisePropertyChanged("other3");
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
        public string sheet_no {
            get {
                return this.sheet_noField;
            }
            set {
                if ((object.ReferenceEquals(this.sheet_noField, value) != true)) {
                    this.sheet_noField = value;
                    this.RaisePropertyChanged("sheet_no");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal sub_amt {
            get {
                return this.sub_amtField;
            }
            set {
                if ((this.sub_amtField.Equals(value) != true)) {
                    this.sub_amtField = value;
                    this.RaisePropertyChanged("sub_amt");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal tax {
            get {
                return this.taxField;
            }
            set {
                if ((this.taxField.Equals(value) != true)) {
                    this.taxField = value;
                    this.RaisePropertyChanged("tax");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal unit_factor {
            get {
                return this.unit_factorField;
            }
            set {
                if ((this.unit_factorField.Equals(value) != true)) {
                    this.unit_factorField = value;
                    this.RaisePropertyChanged("unit_factor");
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
        public string valid_date {
            get {
                return this.valid_dateField;
            }
            set {
                if ((object.ReferenceEquals(this.valid_dateField, value) != true)) {
                    this.valid_dateField = value;
                    this.RaisePropertyChanged("valid_date");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal valid_price {
            get {
                return this.valid_priceField;
            }
            set {
                if ((this.valid_priceField.Equals(value) != true)) {
                    this.valid_priceField = value;
                    this.RaisePropertyChanged("valid_price");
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
