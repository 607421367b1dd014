namespace Tiger.MiddleWare.UI.ServiceReference1 {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="W82BranchStock", Namespace="http://schemas.datacontract.org/2004/07/Tiger.MiddleWare.Models")]
    [System.SerializableAttribute()]
    public struct W82BranchStock : System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string branch_noField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal cost_priceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string item_noField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal stock_qtyField;

        private System.ComponentModel.PropertyChangedEventHandler propertyChangedField;

        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.extensionDataField;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string branch_no {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.branch_noField;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                if ((object.ReferenceEquals(this.branch_noField, value) != true)) {
                    this.branch_noField = value;
                    this.RaisePropertyChanged("branch_no");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal cost_price {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.cost_priceField;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                if ((this.cost_priceField.Equals(value) != true)) {
                    this.cost_priceField = value;
                    this.RaisePropertyChanged("cost_price");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal stock_qty {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.stock_qtyField;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                if ((this.stock_qtyField.Equals(value) != true)) {
                    this.stock_qtyField = value;
                    this.RaisePropertyChanged("stock_qty");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			add {
				System.ComponentModel.PropertyChangedEventHandler h;
				System.ComponentModel.PropertyChangedEventHandler g2;
				System.ComponentModel.PropertyChangedEventHandler g = this.propertyChangedField;
				do {
					h = g;
					g2 = (System.ComponentModel.PropertyChangedEventHandler)global::System.Delegate.Combine(h, value);
					g = global::System.Threading.Interlocked.CompareExchange(ref this.propertyChangedField, g2, h);
				} while ((object)g != h);
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			remove {
				System.ComponentModel.PropertyChangedEventHandler h;
				System.ComponentModel.PropertyChangedEventHandler g2;
				System.ComponentModel.PropertyChangedEventHandler g = this.propertyChangedField;
				do {
					h = g;
					g2 = (System.ComponentModel.PropertyChangedEventHandler)global::System.Delegate.Remove(h, value);
					g = global::System.Threading.Interlocked.CompareExchange(ref this.propertyChangedField, g2, h);
				} while ((object)g != h);
			}
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler b = this.propertyChangedField;
            if ((b != null)) {
                b(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
