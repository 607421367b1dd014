namespace Tiger.MiddleWare.UI.ServiceReference1 {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="W82ShopsSaleflow", Namespace="http://schemas.datacontract.org/2004/07/Tiger.MiddleWare.Models")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial struct W82ShopsSaleflow : System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string branch_noField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string counter_noField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int flow_idField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string flow_noField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string item_noField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string oper_dateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string oper_idField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal sale_amtField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string sale_manField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal sale_priceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal sale_qtyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string sale_wayField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal source_priceField;
        
        private global::System.ComponentModel.PropertyChangedEventHandler PropertyChangedField;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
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
        public string counter_no {
            get {
                return this.counter_noField;
            }
            set {
                if ((object.ReferenceEquals(this.counter_noField, value) != true)) {
                    this.counter_noField = value;
                    this.RaisePropertyChanged("counter_no");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int flow_id {
            get {
                return this.flow_idField;
            }
            set {
                if ((this.flow_idField.Equals(value) != true)) {
                    this.flow_idField = value;
                    this.RaisePropertyChanged("flow_id");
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
        public decimal sale_amt {
            get {
                return this.sale_amtField;
            }
            set {
                if ((this.sale_amtField.Equals(value) != true)) {
                    this.sale_amtField = value;
                    this.RaisePropertyChanged("sale_amt");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string sale_man {
            get {
                return this.sale_manField;
            }
            set {
                if ((object.ReferenceEquals(this.sale_manField, value) != true)) {
                    this.sale_manField = value;
                    this.RaisePropertyChanged("sale_man");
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
        public string sale_way {
            get {
                return this.sale_wayField;
            }
            set {
                if ((object.ReferenceEquals(this.sale_wayField, value) != true)) {
                    this.sale_wayField = value;
                    this.RaisePropertyChanged("sale_way");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal source_price {
            get {
                return this.source_priceField;
            }
            set {
                if ((this.source_priceField.Equals(value) != true)) {
                    this.source_priceField = value;
                    this.RaisePropertyChanged("source_price");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                System.ComponentModel.PropertyChangedEventHandler prevPropertyChanged;
                System.ComponentModel.PropertyChangedEventHandler currPropertyChanged = this.PropertyChangedField;
                do {
                    prevPropertyChanged = currPropertyChanged;
                    System.ComponentModel.PropertyChangedEventHandler newPropertyChanged =
                        (System.ComponentModel.PropertyChangedEventHandler)global::System.Delegate.Combine(prevPropertyChanged, value);
                    currPropertyChanged = 
                        global::System.Threading.Interlocked.CompareExchange(ref this.PropertyChangedField, newPropertyChanged, prevPropertyChanged);
                }
                while ((currPropertyChanged != prevPropertyChanged));
            }
            remove {
                System.ComponentModel.PropertyChangedEventHandler prevPropertyChanged;
                System.ComponentModel.PropertyChangedEventHandler currPropertyChanged = this.PropertyChangedField;
                do {
                    prevPropertyChanged = currPropertyChanged;
                    System.ComponentModel.PropertyChangedEventHandler newPropertyChanged =
                        (System.ComponentModel.PropertyChangedEventHandler)global::System.Delegate.Remove(prevPropertyChanged, value);
                    currPropertyChanged = 
                        global::System.Threading.Interlocked.CompareExchange(ref this.PropertyChangedField, newPropertyChanged, prevPropertyChanged);
                }
                while ((currPropertyChanged != prevPropertyChanged));
            }
        }
        
        private void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChangedField;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
