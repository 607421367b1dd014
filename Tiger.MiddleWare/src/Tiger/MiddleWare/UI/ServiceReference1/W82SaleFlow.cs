/*
 * Carries one sale-flow record between this program and a remote service as a serializable value
 * type with eleven string, five decimal and one DateTime data members, plus a holder for incoming
 * members the contract does not declare. Each data-member setter compares the new value with its
 * backing field and, only when they differ, stores it and calls RaisePropertyChanged with the
 * property's wire name. Subscribers to PropertyChanged live in one delegate field that add and
 * remove update without locks, and RaisePropertyChanged reads that same field. Because this is a
 * struct, every assignment, parameter pass or boxing copies all fields, subscribers included.
 */
namespace Tiger.MiddleWare.UI.ServiceReference1 {
    /// <summary>
    /// The contract Name and Namespace set here, not the C# names, are what the data contract
    /// serializer writes and expects on the wire, so changing either string changes the XML names
    /// this type reads and produces.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="W82SaleFlow", Namespace="http://schemas.datacontract.org/2004/07/Ixdenex.MiddleWare.Models")]
    public struct W82SaleFlow : global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// Keeps members found in incoming data that this contract does not declare, so they are
        /// written back out when the same value is serialized again; NonSerialized leaves it out of
        /// field-based serialization under the Serializable attribute.
        /// </summary>
        [global::System.NonSerializedAttribute()]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        /// <summary>
        /// OptionalField lets field-based deserialization accept a stream that lacks this field and
        /// leave it at its default, here null; every data field below carries the same marking.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string branch_noField;
        
        /// <summary>
        /// Decimal fields default to 0 in a fresh struct, so an unset value cannot be told apart
        /// from a real zero.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal com_noField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string counter_noField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string flow_idField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string flow_noField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string item_noField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string item_remarkField;
        
        /// <summary>
        /// DateTime is a value type, so an unset value is DateTime.MinValue rather than null, and
        /// it is still written out because the data member keeps the default of emitting default
        /// values.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime oper_dateField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string oper_idField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string reason_noField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal sale_amtField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string sale_manField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal sale_priceField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal sale_qtyField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string sale_wayField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal source_priceField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string spec_flagField;
        
        /// <summary>
        /// Holds the combined delegate of every PropertyChanged subscriber, or null when there are
        /// none; it is an ordinary field, so a copy of the struct carries its own independent
        /// subscriber list.
        /// </summary>
        private global::System.ComponentModel.PropertyChangedEventHandler propertyChangedField;
        
        /// <summary>
        /// Unlike the data members, this setter stores the value with no comparison and raises no
        /// PropertyChanged.
        /// </summary>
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
        
        /// <summary>
        /// With no Name given, the wire element name is the property name itself, and members
        /// without an Order are serialized in alphabetical order.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string branch_no {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.branch_noField;
            }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                // String setters compare by reference, not content: if the field holds "A" and a
                // different string instance with the same text is assigned, the test fails, the
                // field is replaced and the event still fires, while assigning null over null
                // fires nothing.
                if ((object.ReferenceEquals(this.branch_noField, value) != true)) {
                    this.branch_noField = value;
                    this.RaisePropertyChanged("branch_no");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public decimal com_no {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.com_noField;
            }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                // Decimal setters compare by value, so if the field holds 1.0m and 1.00m is
                // assigned, Equals returns true and the field keeps 1.0m, its scale unchanged,
                // with no event raised.
                if ((this.com_noField.Equals(value) != true)) {
                    this.com_noField = value;
                    this.RaisePropertyChanged("com_no");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string counter_no {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.counter_noField;
            }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                if ((object.ReferenceEquals(this.counter_noField, value) != true)) {
                    this.counter_noField = value;
                    this.RaisePropertyChanged("counter_no");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string flow_id {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.flow_idField;
            }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                if ((object.ReferenceEquals(this.flow_idField, value) != true)) {
                    this.flow_idField = value;
                    this.RaisePropertyChanged("flow_id");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string flow_no {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.flow_noField;
            }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                if ((object.ReferenceEquals(this.flow_noField, value) != true)) {
                    this.flow_noField = value;
                    this.RaisePropertyChanged("flow_no");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string item_no {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.item_noField;
            }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                if ((object.ReferenceEquals(this.item_noField, value) != true)) {
                    this.item_noField = value;
                    this.RaisePropertyChanged("item_no");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string item_remark {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.item_remarkField;
            }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                if ((object.ReferenceEquals(this.item_remarkField, value) != true)) {
                    this.item_remarkField = value;
                    this.RaisePropertyChanged("item_remark");
                }
            }
        }
        
        /// <summary>
        /// The same DateTime.MinValue default applies to the public property, so readers cannot
        /// detect a missing date except by that value.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime oper_date {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.oper_dateField;
            }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                // DateTime.Equals compares ticks only, so assigning a value that differs only in
                // Kind is ignored and the stored value keeps its old Kind.
                if ((this.oper_dateField.Equals(value) != true)) {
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
        public string reason_no {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.reason_noField;
            }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                if ((object.ReferenceEquals(this.reason_noField, value) != true)) {
                    this.reason_noField = value;
                    this.RaisePropertyChanged("reason_no");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public decimal sale_amt {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.sale_amtField;
            }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                // Nothing here ties sale_amt to sale_price or sale_qty; each is stored and
                // announced on its own, so any consistency among them is up to the caller.
                if ((this.sale_amtField.Equals(value) != true)) {
                    this.sale_amtField = value;
                    this.RaisePropertyChanged("sale_amt");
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
        public decimal sale_price {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.sale_priceField;
            }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                if ((this.sale_priceField.Equals(value) != true)) {
                    this.sale_priceField = value;
                    this.RaisePropertyChanged("sale_price");
                }
            }
        }
        
        /// <summary>
        /// Being decimal, a quantity can be fractional or negative; the setter applies no range
        /// check.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public decimal sale_qty {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.sale_qtyField;
            }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                if ((this.sale_qtyField.Equals(value) != true)) {
                    this.sale_qtyField = value;
                    this.RaisePropertyChanged("sale_qty");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string sale_way {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.sale_wayField;
            }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                if ((object.ReferenceEquals(this.sale_wayField, value) != true)) {
                    this.sale_wayField = value;
                    this.RaisePropertyChanged("sale_way");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public decimal source_price {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.source_priceField;
            }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                if ((this.source_priceField.Equals(value) != true)) {
                    this.source_priceField = value;
                    this.RaisePropertyChanged("source_price");
                }
            }
        }
        
        /// <summary>
        /// Follows the same reference-compare rule as the other string members, so only a different
        /// instance or a change to or from null raises the event.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string spec_flag {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.spec_flagField;
            }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                if ((object.ReferenceEquals(this.spec_flagField, value) != true)) {
                    this.spec_flagField = value;
                    this.RaisePropertyChanged("spec_flag");
                }
            }
        }
        
        /// <summary>
        /// Subscribing on one copy of the struct adds the handler to that copy's field only, so a
        /// value copied before the subscription, or one boxed afterwards and changed, does not
        /// share handlers with the original.
        /// </summary>
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            add {
                global::System.ComponentModel.PropertyChangedEventHandler handler = this.propertyChangedField;
                global::System.ComponentModel.PropertyChangedEventHandler handler2;
                // Lock-free update: read the current delegate, build the combined one, and swap it
                // in only if the field still holds what was read; if another thread changed it
                // meanwhile, CompareExchange returns that newer delegate and the loop retries with
                // it.
                do {
                    handler2 = handler;
                    // Delegate.Combine with a null current list returns the new handler alone, so
                    // the first subscription leaves the field holding just that handler.
                    global::System.ComponentModel.PropertyChangedEventHandler handler3 = ((global::System.ComponentModel.PropertyChangedEventHandler)(global::System.Delegate.Combine(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.propertyChangedField, handler3, handler2);
                }
                    while ((object.ReferenceEquals(handler, handler2) != true));
            }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            remove {
                global::System.ComponentModel.PropertyChangedEventHandler handler = this.propertyChangedField;
                global::System.ComponentModel.PropertyChangedEventHandler handler2;
                // Uses the same retry loop as add, so concurrent removes and adds are not lost.
                do {
                    handler2 = handler;
                    // Removing a handler that is not subscribed returns the same delegate, so the
                    // exchange succeeds with no change; removing the last handler leaves the field
                    // null.
                    global::System.ComponentModel.PropertyChangedEventHandler handler3 = ((global::System.ComponentModel.PropertyChangedEventHandler)(global::System.Delegate.Remove(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.propertyChangedField, handler3, handler2);
                }
                    while ((object.ReferenceEquals(handler, handler2) != true));
            }
        }
        
        /// <summary>
        /// Passes this as the event sender, which boxes a copy of the struct as it is after the
        /// field was assigned; a handler that casts the sender back gets that snapshot, and changes
        /// made to it do not reach the original value.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void RaisePropertyChanged(string propertyName) {
            // Reading the field once into a local means a remove on another thread between the
            // null check and the call cannot turn the call into a null dereference.
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.propertyChangedField;
            if ((propertyChanged != null)) {
                // Handlers run synchronously inside the setter, so an exception thrown by one
                // propagates out of the property assignment after the new value has already been
                // stored.
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
