namespace Tiger.MiddleWare.UI.ServiceReference1 {
    using System.Runtime.Serialization;
    using System;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="OnlineInfo", Namespace="http://schemas.datacontract.org/2004/07/Tiger.MiddleWare.AutoProduct")]
    [System.SerializableAttribute()]
    public partial class OnlineInfo : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string BranchNoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime EndUserDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int LineNumField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TerminalNoField;
        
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
        public string BranchNo {
            get {
                return this.BranchNoField;
            }
            set {
                if ((object.ReferenceEquals(this.BranchNoField, value) != true)) {
                    this.BranchNoField = value;
                    this.RaisePropertyChanged("BranchNo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime EndUserDate {
            get {
                return this.EndUserDateField;
            }
            set {
                if ((this.EndUserDateField.Equals(value) != true)) {
                    this.EndUserDateField = value;
                    this.RaisePropertyChanged("EndUserDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int LineNum {
            get {
                return this.LineNumField;
            }
            set {
                if ((this.LineNumField.Equals(value) != true)) {
                    this.LineNumField = value;
                    this.RaisePropertyChanged("LineNum");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TerminalNo {
            get {
                return this.TerminalNoField;
            }
            set {
                if ((object.ReferenceEquals(this.TerminalNoField, value) != true)) {
                    this.TerminalNoField = value;
                    this.RaisePropertyChanged("TerminalNo");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
