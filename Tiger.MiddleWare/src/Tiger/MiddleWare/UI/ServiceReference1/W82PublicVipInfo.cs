namespace Tiger.MiddleWare.UI.ServiceReference1 {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="W82PublicVipInfo", Namespace="http://schemas.datacontract.org/2004/07/Ixdenex.MiddleWare.Models")]
    [System.SerializableAttribute()]
    public struct W82PublicVipInfo : System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string card_idField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string mobile_noField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string oper_dateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string oper_idField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string type_idField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string vip_addField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal vip_adjust_integralField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string vip_birthdayField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal vip_cons_amtField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal vip_cons_countField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string vip_emailField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime vip_end_dateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string vip_idnoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string vip_nameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string vip_sexField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime vip_start_dateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal vip_taxField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string vip_telField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal vip_total_integralField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string vip_zipField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string vipregion_noField;
        
        private global::System.ComponentModel.PropertyChangedEventHandler propertyChangedField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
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
        public string mobile_no {
            get {
                return this.mobile_noField;
            }
            set {
                if ((object.ReferenceEquals(this.mobile_noField, value) != true)) {
                    this.mobile_noField = value;
                    this.RaisePropertyChanged("mobile_no");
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
        public string type_id {
            get {
                return this.type_idField;
            }
            set {
                if ((object.ReferenceEquals(this.type_idField, value) != true)) {
                    this.type_idField = value;
                    this.RaisePropertyChanged("type_id");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string vip_add {
            get {
                return this.vip_addField;
            }
            set {
                if ((object.ReferenceEquals(this.vip_addField, value) != true)) {
                    this.vip_addField = value;
                    this.RaisePropertyChanged("vip_add");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal vip_adjust_integral {
            get {
                return this.vip_adjust_integralField;
            }
            set {
                if ((this.vip_adjust_integralField.Equals(value) != true)) {
                    this.vip_adjust_integralField = value;
                    this.RaisePropertyChanged("vip_adjust_integral");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string vip_birthday {
            get {
                return this.vip_birthdayField;
            }
            set {
                if ((object.ReferenceEquals(this.vip_birthdayField, value) != true)) {
                    this.vip_birthdayField = value;
                    this.RaisePropertyChanged("vip_birthday");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal vip_cons_amt {
            get {
                return this.vip_cons_amtField;
            }
            set {
                if ((this.vip_cons_amtField.Equals(value) != true)) {
                    this.vip_cons_amtField = value;
                    this.RaisePropertyChanged("vip_cons_amt");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal vip_cons_count {
            get {
                return this.vip_cons_countField;
            }
            set {
                if ((this.vip_cons_countField.Equals(value) != true)) {
                    this.vip_cons_countField = value;
                    this.RaisePropertyChanged("vip_cons_count");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string vip_email {
            get {
                return this.vip_emailField;
            }
            set {
                if ((object.ReferenceEquals(this.vip_emailField, value) != true)) {
                    this.vip_emailField = value;
                    this.RaisePropertyChanged("vip_email");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime vip_end_date {
            get {
                return this.vip_end_dateField;
            }
            set {
                if ((this.vip_end_dateField.Equals(value) != true)) {
                    this.vip_end_dateField = value;
                    this.RaisePropertyChanged("vip_end_date");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string vip_idno {
            get {
                return this.vip_idnoField;
            }
            set {
                if ((object.ReferenceEquals(this.vip_idnoField, value) != true)) {
                    this.vip_idnoField = value;
                    this.RaisePropertyChanged("vip_idno");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string vip_name {
            get {
                return this.vip_nameField;
            }
            set {
                if ((object.ReferenceEquals(this.vip_nameField, value) != true)) {
                    this.vip_nameField = value;
                    this.RaisePropertyChanged("vip_name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string vip_sex {
            get {
                return this.vip_sexField;
            }
            set {
                if ((object.ReferenceEquals(this.vip_sexField, value) != true)) {
                    this.vip_sexField = value;
                    this.RaisePropertyChanged("vip_sex");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime vip_start_date {
            get {
                return this.vip_start_dateField;
            }
            set {
                if ((this.vip_start_dateField.Equals(value) != true)) {
                    this.vip_start_dateField = value;
                    this.RaisePropertyChanged("vip_start_date");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal vip_tax {
            get {
                return this.vip_taxField;
            }
            set {
                if ((this.vip_taxField.Equals(value) != true)) {
                    this.vip_taxField = value;
                    this.RaisePropertyChanged("vip_tax");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string vip_tel {
            get {
                return this.vip_telField;
            }
            set {
                if ((object.ReferenceEquals(this.vip_telField, value) != true)) {
                    this.vip_telField = value;
                    this.RaisePropertyChanged("vip_tel");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal vip_total_integral {
            get {
                return this.vip_total_integralField;
            }
            set {
                if ((this.vip_total_integralField.Equals(value) != true)) {
                    this.vip_total_integralField = value;
                    this.RaisePropertyChanged("vip_total_integral");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string vip_zip {
            get {
                return this.vip_zipField;
            }
            set {
                if ((object.ReferenceEquals(this.vip_zipField, value) != true)) {
                    this.vip_zipField = value;
                    this.RaisePropertyChanged("vip_zip");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string vipregion_no {
            get {
                return this.vipregion_noField;
            }
            set {
                if ((object.ReferenceEquals(this.vipregion_noField, value) != true)) {
                    this.vipregion_noField = value;
                    this.RaisePropertyChanged("vipregion_no");
                }
            }
        }
        
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                global::System.ComponentModel.PropertyChangedEventHandler current;
    global::System.ComponentModel.PropertyChangedEventHandler previous;
    current = this.propertyChangedField;
    do
    {
     previous = current;
     current = (global::System.ComponentModel.PropertyChangedEventHandler)System.Threading.Interlocked.CompareExchange(ref this.propertyChangedField,(global::System.ComponentModel.PropertyChangedEventHandler)System.Delegate.Combine(previous, value),previous);
    }
    while((object)current != (object)previous);
            }
            remove {
                global::System.ComponentModel.PropertyChangedEventHandler current = null;
   global::System.ComponentModel.PropertyChangedEventHandler previous;
   current = this.propertyChangedField;
   do
   {
    previous = current;
    current = (global::System.ComponentModel.PropertyChangedEventHandler)System.Threading.Interlocked.CompareExchange(ref this.propertyChangedField,(global::System.ComponentModel.PropertyChangedEventHandler)System.Delegate.Remove(previous,value),previous);
   }
   while((object)current != (object)previous);
            }
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void RaisePropertyChanged(string propertyName) {
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.propertyChangedField;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
