using System.Runtime.CompilerServices;

namespace Tiger.MiddleWare.UI.ServiceReference1 {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AuthInfo", Namespace="http://schemas.datacontract.org/2004/07/Tiger.MiddleWare.Models")]
    [System.SerializableAttribute()]
    public partial class AuthInfo : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AffiliateNoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PasswordField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return this.extensionDataField;
            }
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AffiliateNo {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return this.AffiliateNoField;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                if ((object.ReferenceEquals(this.AffiliateNoField, value) != true)) {
                    this.AffiliateNoField = value;
                    this.RaisePropertyChanged(((string)("AffiliateNo")));
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Password {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return this.PasswordField;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                if ((object.ReferenceEquals(this.PasswordField, value) != true)) {
                    this.PasswordField = value;
                    this.RaisePropertyChanged(((string)("Password")));
                }
            }
        }
        
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void RaisePropertyChanged(string propertyName) {
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AffiliateClass", Namespace="http://schemas.datacontract.org/2004/07/Tiger.MiddleWare.Models")]
    [System.SerializableAttribute()]
    public partial class AffiliateClass : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string affiliate_noField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string class_nameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string class_noField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return this.extensionDataField;
            }
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string affiliate_no {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return this.affiliate_noField;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                if ((object.ReferenceEquals(this.affiliate_noField, value) != true)) {
                    this.affiliate_noField = value;
                    this.RaisePropertyChanged(((string)("affiliate_no")));
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string class_name {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return this.class_nameField;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                if ((object.ReferenceEquals(this.class_nameField, value) != true)) {
                    this.class_nameField = value;
                    this.RaisePropertyChanged(((string)("class_name")));
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string class_no {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return this.class_noField;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                if ((object.ReferenceEquals(this.class_noField, value) != true)) {
                    this.class_noField = value;
                    this.RaisePropertyChanged(((string)("class_no")));
                }
            }
        }
        
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void RaisePropertyChanged(string propertyName) {
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
