#pragma warning disable 1591

namespace Tiger.MiddleWare.UI.ServiceReference1 {
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="W82CoBigBuySheetDetail", Namespace="http://schemas.datacontract.org/2004/07/Tiger.MiddleWare.Models")]
    public struct W82CoBigBuySheetDetail : System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal buy_qntyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool is_taxField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string item_noField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string other1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal real_priceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal sale_moneyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal sale_priceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal sale_taxField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string sheet_noField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string unit_noField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal vip_priceField;
        
        private System.ComponentModel.PropertyChangedEventHandler propertyChangedHandler;

        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.extensionDataField;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this.extensionDataField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public decimal buy_qnty {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.buy_qntyField;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                if ((this.buy_qntyField.Equals(value) != true)) {
                    this.buy_qntyField = value;
                    this.RaisePropertyChanged("buy_qnty");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool is_tax {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.is_taxField;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                if ((this.is_taxField.Equals(value) != true)) {
                    this.is_taxField = value;
                    this.RaisePropertyChanged("is_tax");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string item_no {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.item_noField;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                if ((object.ReferenceEquals(this.item_noField, value) != true)) {
                    this.item_noField = value;
                    this.RaisePropertyChanged("item_no");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string other1 {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.other1Field;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                if ((object.ReferenceEquals(this.other1Field, value) != true)) {
                    this.other1Field = value;
                    this.RaisePropertyChanged("other1");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public decimal real_price {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.real_priceField;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                if ((this.real_priceField.Equals(value) != true)) {
                    this.real_priceField = value;
                    this.RaisePropertyChanged("real_price");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public decimal sale_money {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.sale_moneyField;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                if ((this.sale_moneyField.Equals(value) != true)) {
                    this.sale_moneyField = value;
                    this.RaisePropertyChanged("sale_money");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public decimal sale_price {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.sale_priceField;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                if ((this.sale_priceField.Equals(value) != true)) {
                    this.sale_priceField = value;
                    this.RaisePropertyChanged("sale_price");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public decimal sale_tax {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.sale_taxField;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                if ((this.sale_taxField.Equals(value) != true)) {
                    this.sale_taxField = value;
                    this.RaisePropertyChanged("sale_tax");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string sheet_no {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.sheet_noField;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                if ((object.ReferenceEquals(this.sheet_noField, value) != true)) {
                    this.sheet_noField = value;
                    this.RaisePropertyChanged("sheet_no");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string unit_no {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.unit_noField;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                if ((object.ReferenceEquals(this.unit_noField, value) != true)) {
                    this.unit_noField = value;
                    this.RaisePropertyChanged("unit_no");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public decimal vip_price {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.vip_priceField;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                if ((this.vip_priceField.Equals(value) != true)) {
                    this.vip_priceField = value;
                    this.RaisePropertyChanged("vip_price");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            add {
                System.ComponentModel.PropertyChangedEventHandler observed, expected, combined;
                observed = this.propertyChangedHandler;
                do {
                    expected = observed;
                    combined = (System.ComponentModel.PropertyChangedEventHandler)global::System.Delegate.Combine(expected, value);
                    observed = global::System.Threading.Interlocked.CompareExchange(ref this.propertyChangedHandler, combined, expected);
                } while ((object)observed != (object)expected);
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            remove {
                System.ComponentModel.PropertyChangedEventHandler observed, expected, reduced;
                observed = this.propertyChangedHandler;
                do {
                    expected = observed;
                    reduced = (System.ComponentModel.PropertyChangedEventHandler)global::System.Delegate.Remove(expected, value);
                    observed = global::System.Threading.Interlocked.CompareExchange(ref this.propertyChangedHandler, reduced, expected);
                } while ((object)observed != (object)expected);
            }
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler pc;
            pc = this.propertyChangedHandler;
            if ((pc != null)) {
                pc((object)this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
