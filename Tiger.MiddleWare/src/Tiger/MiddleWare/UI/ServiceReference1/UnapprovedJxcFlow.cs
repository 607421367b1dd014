namespace Tiger.MiddleWare.UI.ServiceReference1 {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UnapprovedJxcFlow", Namespace="http://schemas.datacontract.org/2004/07/Ixdenex.MiddleWare.Models")]
    [System.SerializableAttribute()]
    public class UnapprovedJxcFlow : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string affiliate_noField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string branch_noField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime com_dateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal com_noField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal current_costpxField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal current_inpxField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal current_salepxField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal current_stockqtyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string item_noField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal original_com_noField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string supcust_noField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal trans_amtField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime trans_dateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal trans_priceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal trans_qtyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string trans_typeField;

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
        public string affiliate_no {
            get {
                return this.affiliate_noField;
            }
            set {
                if ((object.ReferenceEquals(this.affiliate_noField, value) != true)) {
                    this.affiliate_noField = value;
                    this.RaisePropertyChanged("affiliate_no");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string branch_no
        {
            get
            {
                return this.branch_noField;
            }
            set
            {
                if ((object.ReferenceEquals(this.branch_noField, value) != true))
                {
                    this.branch_noField = value;
                    this.RaisePropertyChanged("branch_no");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime com_date {
            get {
                return this.com_dateField;
            }
            set {
                if ((this.com_dateField.Equals(value) != true)) {
                    this.com_dateField = value;
                    this.RaisePropertyChanged("com_date");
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
        public decimal current_costpx {
            get {
                return this.current_costpxField;
            }
            set {
                if ((this.current_costpxField.Equals(value) != true)) {
                    this.current_costpxField = value;
                    this.RaisePropertyChanged("current_costpx");
                }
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
        public decimal current_stockqty {
            get {
                return this.current_stockqtyField;
            }
            set {
                if ((this.current_stockqtyField.Equals(value) != true)) {
                    this.current_stockqtyField = value;
                    this.RaisePropertyChanged("current_stockqty");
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
        public decimal original_com_no {
            get {
                return this.original_com_noField;
            }
            set {
                if ((this.original_com_noField.Equals(value) != true)) {
                    this.original_com_noField = value;
                    this.RaisePropertyChanged("original_com_no");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string supcust_no {
            get {
                return this.supcust_noField;
            }
            set {
                if ((object.ReferenceEquals(this.supcust_noField, value) != true)) {
                    this.supcust_noField = value;
                    this.RaisePropertyChanged("supcust_no");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal trans_amt {
            get {
                return this.trans_amtField;
            }
            set {
                if ((this.trans_amtField.Equals(value) != true)) {
                    this.trans_amtField = value;
                    this.RaisePropertyChanged("trans_amt");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime trans_date {
            get {
                return this.trans_dateField;
            }
            set {
                if ((this.trans_dateField.Equals(value) != true)) {
                    this.trans_dateField = value;
                    this.RaisePropertyChanged("trans_date");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal trans_price {
            get {
                return this.trans_priceField;
            }
            set {
                if ((this.trans_priceField.Equals(value) != true)) {
                    this.trans_priceField = value;
                    this.RaisePropertyChanged("trans_price");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal trans_qty {
            get {
                return this.trans_qtyField;
            }
            set {
                if ((this.trans_qtyField.Equals(value) != true)) {
                    this.trans_qtyField = value;
                    this.RaisePropertyChanged("trans_qty");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string trans_type {
            get {
                return this.trans_typeField;
            }
            set {
                if ((object.ReferenceEquals(this.trans_typeField, value) != true)) {
                    this.trans_typeField = value;
                    this.RaisePropertyChanged("trans_type");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler handler = this.PropertyChanged;
            if ((handler != null)) {
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
