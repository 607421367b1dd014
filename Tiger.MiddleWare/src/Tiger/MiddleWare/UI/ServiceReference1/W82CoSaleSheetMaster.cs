namespace Tiger.MiddleWare.UI.ServiceReference1 
{
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="W82CoSaleSheetMaster", Namespace="http://schemas.datacontract.org/2004/07/Tiger.MiddleWare.Models")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public struct W82CoSaleSheetMaster : global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged {
        
        [global::System.NonSerializedAttribute]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [global::System.Runtime.Serialization.OptionalField()]
        private bool approve_flagField;
        
        [global::System.Runtime.Serialization.OptionalField()]
        private string approve_idField;
        
        [global::System.Runtime.Serialization.OptionalField()]
        private string branch_noField;
        
        [global::System.Runtime.Serialization.OptionalField()]
        private string coin_noField;
        
        [global::System.Runtime.Serialization.OptionalField()]
        private string cust_noField;
        
        [global::System.Runtime.Serialization.OptionalField()]
        private decimal discountField;
        
        [global::System.Runtime.Serialization.OptionalField()]
        private string driver_noField;
        
        [global::System.Runtime.Serialization.OptionalField()]
        private string oper_dateField;
        
        [global::System.Runtime.Serialization.OptionalField()]
        private string oper_idField;
        
        [global::System.Runtime.Serialization.OptionalField()]
        private string other1Field;
        
        [global::System.Runtime.Serialization.OptionalField()]
        private string other2Field;
        
        [global::System.Runtime.Serialization.OptionalField()]
        private string other3Field;
        
        [global::System.Runtime.Serialization.OptionalField()]
        private decimal paid_amtField;
        
        [global::System.Runtime.Serialization.OptionalField()]
        private string pay_dateField;
        
        [global::System.Runtime.Serialization.OptionalField()]
        private string pay_wayField;
        
        [global::System.Runtime.Serialization.OptionalField()]
        private decimal real_amtField;
        
        [global::System.Runtime.Serialization.OptionalField()]
        private string remarkField;
        
        [global::System.Runtime.Serialization.OptionalField()]
        private string sale_manField;
        
        [global::System.Runtime.Serialization.OptionalField()]
        private string sheet_noField;
        
        [global::System.Runtime.Serialization.OptionalField()]
        private bool source_flagField;
        
        [global::System.Runtime.Serialization.OptionalField()]
        private decimal total_amtField;
        
        [global::System.Runtime.Serialization.OptionalField()]
        private string trans_dateField;
        
        [global::System.Runtime.Serialization.OptionalField()]
        private string voucher_noField;
        
        [global::System.Runtime.Serialization.OptionalField()]
        private string work_dateField;

        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        
        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.extensionDataField;
            }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this.extensionDataField = value;
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool approve_flag {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.approve_flagField;
            }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                if ((this.approve_flagField.Equals(value) != true)) {
                    this.approve_flagField = value;
                    this.RaisePropertyChanged("approve_flag");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string approve_id {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.approve_idField;
            }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                if ((object.ReferenceEquals(this.approve_idField, value) != true)) {
                    this.approve_idField = value;
                    this.RaisePropertyChanged("approve_id");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string branch_no {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.branch_noField;
            }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                if ((object.ReferenceEquals(this.branch_noField, value) != true)) {
                    this.branch_noField = value;
                    this.RaisePropertyChanged("branch_no");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string coin_no {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.coin_noField;
            }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                if ((object.ReferenceEquals(this.coin_noField, value) != true)) {
                    this.coin_noField = value;
                    this.RaisePropertyChanged("coin_no");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string cust_no {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.cust_noField;
            }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                if ((object.ReferenceEquals(this.cust_noField, value) != true)) {
                    this.cust_noField = value;
                    this.RaisePropertyChanged("cust_no");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public decimal discount {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.discountField;
            }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                if ((this.discountField.Equals(value) != true)) {
                    this.discountField = value;
                    this.RaisePropertyChanged("discount");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string driver_no {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.driver_noField;
            }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                if ((object.ReferenceEquals(this.driver_noField, value) != true)) {
                    this.driver_noField = value;
                    this.RaisePropertyChanged("driver_no");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string oper_date {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.oper_dateField;
            }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                if ((object.ReferenceEquals(this.oper_dateField, value) != true)) {
                    this.oper_dateField = value;
                    this.RaisePropertyChanged("oper_date");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string oper_id {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.oper_idField;
            }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                if ((object.ReferenceEquals(this.oper_idField, value) != true)) {
                    this.oper_idField = value;
                    this.RaisePropertyChanged("oper_id");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string other1 {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.other1Field;
            }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                if ((object.ReferenceEquals(this.other1Field, value) != true)) {
                    this.other1Field = value;
                    this.RaisePropertyChanged("other1");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string other2 {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.other2Field;
            }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                if ((object.ReferenceEquals(this.other2Field, value) != true)) {
                    this.other2Field = value;
                    this.RaisePropertyChanged("other2");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string other3 {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.other3Field;
            }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                if ((object.ReferenceEquals(this.other3Field, value) != true)) {
                    this.other3Field = value;
                    this.RaisePropertyChanged("other3");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public decimal paid_amt {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.paid_amtField;
            }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                if ((this.paid_amtField.Equals(value) != true)) {
                    this.paid_amtField = value;
                    this.RaisePropertyChanged("paid_amt");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string pay_date {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.pay_dateField;
            }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                if ((object.ReferenceEquals(this.pay_dateField, value) != true)) {
                    this.pay_dateField = value;
                    this.RaisePropertyChanged("pay_date");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string pay_way {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.pay_wayField;
            }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                if ((object.ReferenceEquals(this.pay_wayField, value) != true)) {
                    this.pay_wayField = value;
                    this.RaisePropertyChanged("pay_way");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public decimal real_amt {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.real_amtField;
            }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                if ((this.real_amtField.Equals(value) != true)) {
                    this.real_amtField = value;
                    this.RaisePropertyChanged("real_amt");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string remark {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.remarkField;
            }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                if ((object.ReferenceEquals(this.remarkField, value) != true)) {
                    this.remarkField = value;
                    this.RaisePropertyChanged("remark");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string sale_man {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.sale_manField;
            }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                if ((object.ReferenceEquals(this.sale_manField, value) != true)) {
                    this.sale_manField = value;
                    this.RaisePropertyChanged("sale_man");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string sheet_no {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.sheet_noField;
            }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                if ((object.ReferenceEquals(this.sheet_noField, value) != true)) {
                    this.sheet_noField = value;
                    this.RaisePropertyChanged("sheet_no");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool source_flag {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.source_flagField;
            }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                if ((this.source_flagField.Equals(value) != true)) {
                    this.source_flagField = value;
                    this.RaisePropertyChanged("source_flag");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public decimal total_amt {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.total_amtField;
            }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                if ((this.total_amtField.Equals(value) != true)) {
                    this.total_amtField = value;
                    this.RaisePropertyChanged("total_amt");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string trans_date {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.trans_dateField;
            }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                if ((object.ReferenceEquals(this.trans_dateField, value) != true)) {
                    this.trans_dateField = value;
                    this.RaisePropertyChanged("trans_date");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string voucher_no {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.voucher_noField;
            }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                if ((object.ReferenceEquals(this.voucher_noField, value) != true)) {
                    this.voucher_noField = value;
                    this.RaisePropertyChanged("voucher_no");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string work_date {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.work_dateField;
            }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                if ((object.ReferenceEquals(this.work_dateField, value) != true)) {
                    this.work_dateField = value;
                    this.RaisePropertyChanged("work_date");
                }
            }
        }

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void RaisePropertyChanged(string propertyName) {
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
