namespace Tiger.MiddleWare.UI.ServiceReference1 {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="W82TYSpecPriceInfo", Namespace="http://schemas.datacontract.org/2004/07/Tiger.MiddleWare.Models")]
    public struct W82TYSpecPriceInfo : System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string branch_noField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal com_noField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime end_dateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string item_noField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal num1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal old_priceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string other1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string other2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string other3Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal sale_qtyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal sold_qtyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal spe_priceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal spec_need_integralField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string spec_subjectField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string spec_week_dayField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string special_typeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime start_dateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal total_spec_qtyField;
        
        private System.ComponentModel.PropertyChangedEventHandler propertyChangedHandler;
        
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
        public decimal com_no {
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
        public System.DateTime end_date {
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
        public decimal num1 {
            get {
                return this.num1Field;
            }
            set {
                if ((this.num1Field.Equals(value) != true)) {
                    this.num1Field = value;
                    this.RaisePropertyChanged("num1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal old_price {
            get {
                return this.old_priceField;
            }
            set {
                if ((this.old_priceField.Equals(value) != true)) {
                    this.old_priceField = value;
                    this.RaisePropertyChanged("old_price");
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
        public decimal sale_qty {
            get {
                return this.sale_qtyField;
            }
            set {
                if ((this.sale_qtyField.Equals(value) != true)) {
                    this.sale_qtyField = value;
                    this.RaisePropertyChanged("sale_qty");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal sold_qty {
            get {
                return this.sold_qtyField;
            }
            set {
                if ((this.sold_qtyField.Equals(value) != true)) {
                    this.sold_qtyField = value;
                    this.RaisePropertyChanged("sold_qty");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal spe_price {
            get {
                return this.spe_priceField;
            }
            set {
                if ((this.spe_priceField.Equals(value) != true)) {
                    this.spe_priceField = value;
                    this.RaisePropertyChanged("spe_price");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal spec_need_integral {
            get {
                return this.spec_need_integralField;
            }
            set {
                if ((this.spec_need_integralField.Equals(value) != true)) {
                    this.spec_need_integralField = value;
                    this.RaisePropertyChanged("spec_need_integral");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string spec_subject {
            get {
                return this.spec_subjectField;
            }
            set {
                if ((object.ReferenceEquals(this.spec_subjectField, value) != true)) {
                    this.spec_subjectField = value;
                    this.RaisePropertyChanged("spec_subject");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string spec_week_day {
            get {
                return this.spec_week_dayField;
            }
            set {
                if ((object.ReferenceEquals(this.spec_week_dayField, value) != true)) {
                    this.spec_week_dayField = value;
                    this.RaisePropertyChanged("spec_week_day");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string special_type {
            get {
                return this.special_typeField;
            }
            set {
                if ((object.ReferenceEquals(this.special_typeField, value) != true)) {
                    this.special_typeField = value;
                    this.RaisePropertyChanged("special_type");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime start_date {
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
        public decimal total_spec_qty {
            get {
                return this.total_spec_qtyField;
            }
            set {
                if ((this.total_spec_qtyField.Equals(value) != true)) {
                    this.total_spec_qtyField = value;
                    this.RaisePropertyChanged("total_spec_qty");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                System.ComponentModel.PropertyChangedEventHandler prevHandler;
                System.ComponentModel.PropertyChangedEventHandler newHandler;
                do {
                    prevHandler = this.propertyChangedHandler;
                    newHandler = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(prevHandler, value)));
                } while ((object.ReferenceEquals(System.Threading.Interlocked.CompareExchange(ref this.propertyChangedHandler, newHandler, prevHandler), prevHandler) == false));
            }
            remove {
                System.ComponentModel.PropertyChangedEventHandler prevHandler;
                System.ComponentModel.PropertyChangedEventHandler newHandler;
                do {
                    prevHandler = this.propertyChangedHandler;
                    newHandler = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(prevHandler, value)));
                } while ((object.ReferenceEquals(System.Threading.Interlocked.CompareExchange(ref this.propertyChangedHandler, newHandler, prevHandler), prevHandler) == false));
            }
        }
        
        private void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.propertyChangedHandler;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
