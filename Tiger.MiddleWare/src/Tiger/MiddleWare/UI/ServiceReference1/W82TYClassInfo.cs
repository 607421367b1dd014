/*
 * Defines a serializable value type that carries one record of named text, flag, count, date and
 * decimal fields between a data-contract service and the UI. Each property setter writes its
 * backing field only when the new value differs from the stored one, then calls
 * RaisePropertyChanged, which invokes whatever handlers the PropertyChanged event accessors have
 * gathered in propertyChangedHandler. Members the contract does not define are kept in
 * ExtensionData, so a read-modify-send round trip does not drop them. Because the type is a
 * struct, assigning or boxing it copies every field, including the handler reference, so copies
 * made before a subscription do not see that subscription.
 */
namespace Tiger.MiddleWare.UI.ServiceReference1 {
    /// <remarks/>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.SerializableAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="W82TYClassInfo", Namespace="http://schemas.datacontract.org/2004/07/Tiger.MiddleWare.Models")]
    public struct W82TYClassInfo : global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// Marked NonSerialized so serialization based on the Serializable attribute skips it. Only
        /// the data-contract serializer fills it, through the ExtensionData property.
        /// </summary>
        [global::System.NonSerializedAttribute()]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        /// <summary>
        /// OptionalField lets binary deserialization succeed when a stream lacks this field,
        /// leaving it at its default (null here). The same applies to every backing field below
        /// that carries the attribute.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string class_nameField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string class_noField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool display_flagField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int estimate_item_cntField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool flag1Field;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool flag2Field;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool flag3Field;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool fresh_flagField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int input_item_cntField;
        
        /// <summary>
        /// When the data omits it, this stays at DateTime.MinValue, the default for the type.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime oper_dateField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string oper_idField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string remarkField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int season_item_cntField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal vip_centrateField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal vip_pricerateField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal vip_spec_centrateField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal vip_spec_pricerateField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int void_item_cntField;
        
        /// <summary>
        /// Holds the combined delegate for all PropertyChanged subscribers, and null means there
        /// are none. The event accessors write it only through Interlocked.CompareExchange.
        /// </summary>
        private global::System.ComponentModel.PropertyChangedEventHandler propertyChangedHandler;

        /// <summary>
        /// The data-contract serializer uses this property. On deserialization it receives members
        /// the contract does not know, and on serialization it writes them back out. Unlike the
        /// DataMember properties, it raises no change notification.
        /// </summary>
        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string class_name {
            get {
                return this.class_nameField;
            }
            set {
                // Compares by reference, not by content. Assigning a different string instance
                // with the same text still replaces the field and raises the event, while
                // assigning the same instance, or null over null, does nothing. The other string
                // setters follow the same rule.
                if ((object.ReferenceEquals(this.class_nameField, value) != true)) {
                    this.class_nameField = value;
                    // The field is updated before the event fires, so handlers reading the sender
                    // see the new value.
                    this.RaisePropertyChanged("class_name");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string class_no {
            get {
                return this.class_noField;
            }
            set {
                if ((object.ReferenceEquals(this.class_noField, value) != true)) {
                    this.class_noField = value;
                    this.RaisePropertyChanged("class_no");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool display_flag {
            get {
                return this.display_flagField;
            }
            set {
                // Value-type setters use Equals, so repeating the current value raises no event.
                // For example, setting true when display_flag is already true returns with nothing
                // changed.
                if ((this.display_flagField.Equals(value) != true)) {
                    this.display_flagField = value;
                    this.RaisePropertyChanged("display_flag");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int estimate_item_cnt {
            get {
                return this.estimate_item_cntField;
            }
            set {
                if ((this.estimate_item_cntField.Equals(value) != true)) {
                    this.estimate_item_cntField = value;
                    this.RaisePropertyChanged("estimate_item_cnt");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool flag1 {
            get {
                return this.flag1Field;
            }
            set {
                if ((this.flag1Field.Equals(value) != true)) {
                    this.flag1Field = value;
                    this.RaisePropertyChanged("flag1");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool flag2 {
            get {
                return this.flag2Field;
            }
            set {
                if ((this.flag2Field.Equals(value) != true)) {
                    this.flag2Field = value;
                    this.RaisePropertyChanged("flag2");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool flag3 {
            get {
                return this.flag3Field;
            }
            set {
                if ((this.flag3Field.Equals(value) != true)) {
                    this.flag3Field = value;
                    this.RaisePropertyChanged("flag3");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool fresh_flag {
            get {
                return this.fresh_flagField;
            }
            set {
                if ((this.fresh_flagField.Equals(value) != true)) {
                    this.fresh_flagField = value;
                    this.RaisePropertyChanged("fresh_flag");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int input_item_cnt {
            get {
                return this.input_item_cntField;
            }
            set {
                if ((this.input_item_cntField.Equals(value) != true)) {
                    this.input_item_cntField = value;
                    this.RaisePropertyChanged("input_item_cnt");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime oper_date {
            get {
                return this.oper_dateField;
            }
            set {
                // DateTime.Equals compares ticks only. A value with the same ticks but a different
                // Kind therefore counts as equal, no event is raised and the stored Kind is kept.
                if ((this.oper_dateField.Equals(value) != true)) {
                    this.oper_dateField = value;
                    this.RaisePropertyChanged("oper_date");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string remark {
            get {
                return this.remarkField;
            }
            set {
                if ((object.ReferenceEquals(this.remarkField, value) != true)) {
                    this.remarkField = value;
                    this.RaisePropertyChanged("remark");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int season_item_cnt {
            get {
                return this.season_item_cntField;
            }
            set {
                if ((this.season_item_cntField.Equals(value) != true)) {
                    this.season_item_cntField = value;
                    this.RaisePropertyChanged("season_item_cnt");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public decimal vip_centrate {
            get {
                return this.vip_centrateField;
            }
            set {
                // decimal.Equals compares numeric value, not scale. If the field holds 1.0m and
                // 1.00m is assigned, the two are equal, the field keeps 1.0m and no event is
                // raised. The other decimal setters behave the same.
                if ((this.vip_centrateField.Equals(value) != true)) {
                    this.vip_centrateField = value;
                    this.RaisePropertyChanged("vip_centrate");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public decimal vip_pricerate {
            get {
                return this.vip_pricerateField;
            }
            set {
                if ((this.vip_pricerateField.Equals(value) != true)) {
                    this.vip_pricerateField = value;
                    this.RaisePropertyChanged("vip_pricerate");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public decimal vip_spec_centrate {
            get {
                return this.vip_spec_centrateField;
            }
            set {
                if ((this.vip_spec_centrateField.Equals(value) != true)) {
                    this.vip_spec_centrateField = value;
                    this.RaisePropertyChanged("vip_spec_centrate");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public decimal vip_spec_pricerate {
            get {
                return this.vip_spec_pricerateField;
            }
            set {
                if ((this.vip_spec_pricerateField.Equals(value) != true)) {
                    this.vip_spec_pricerateField = value;
                    this.RaisePropertyChanged("vip_spec_pricerate");
                }
            }
        }
        
        /// <summary>
        /// Like the other count properties, this defaults to 0 when the data omits it. No range
        /// check is applied, so negative values are stored and announced as given.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int void_item_cnt {
            get {
                return this.void_item_cntField;
            }
            set {
                if ((this.void_item_cntField.Equals(value) != true)) {
                    this.void_item_cntField = value;
                    this.RaisePropertyChanged("void_item_cnt");
                }
            }
        }
        
        /// <summary>
        /// Subscription uses lock-free compare-and-swap loops instead of a lock, so concurrent add
        /// and remove calls on the same instance do not lose each other's updates.
        /// </summary>
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                global::System.ComponentModel.PropertyChangedEventHandler h = this.propertyChangedHandler;
                global::System.ComponentModel.PropertyChangedEventHandler h2;
                do {
                    h2 = h;
                    // CompareExchange stores h2 + value only if the field still holds h2, and it
                    // returns what the field held. Example: with no subscribers h2 is null. If
                    // another thread stored handler B in the meantime, the call returns B, the
                    // loop repeats with h2 = B and stores B + value.
                    h = global::System.Threading.Interlocked.CompareExchange<global::System.ComponentModel.PropertyChangedEventHandler>(ref this.propertyChangedHandler, (h2 + value), h2);
                } 
                while ((h != h2));
            }
            remove {
                global::System.ComponentModel.PropertyChangedEventHandler h = this.propertyChangedHandler;
                global::System.ComponentModel.PropertyChangedEventHandler h2;
                do {
                    h2 = h;
                    // Delegate subtraction removes the last occurrence of value from the
                    // invocation list. If value was never subscribed, the result equals h2, the
                    // swap succeeds and the list is unchanged. Removing the only handler leaves
                    // null.
                    h = global::System.Threading.Interlocked.CompareExchange<global::System.ComponentModel.PropertyChangedEventHandler>(ref this.propertyChangedHandler, (h2 - value), h2);
                } 
                while ((h != h2));
            }
        }
        
        private void RaisePropertyChanged(string propertyName) {
            // Reading the field once into a local means a removal on another thread between the
            // null check and the call cannot turn the invocation into a call on null.
            global::System.ComponentModel.PropertyChangedEventHandler h = this.propertyChangedHandler;
            if ((h != null)) {
                // Passing this boxes the struct, so handlers receive a copy taken after the field
                // was set. Changing that copy does not change the instance whose setter ran.
                h(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
