/*
 * Two data contract classes carry one service response: a wrapper holding a message, a response
 * code and an array of customer purchase product records. DataContractSerializer matches each
 * class and property to wire elements by the contract Name and Namespace attributes. Every
 * property setter compares the old and new value and raises PropertyChanged only when they differ,
 * so data-bound views refresh once per real change. Elements the classes do not declare are kept
 * in ExtensionData, so a received object can be sent back without losing them.
 */
using System;

namespace ObmeNia.Service.ocsService
{
    /// <summary>
    /// The contract Name and Namespace, not the class name, decide the wire element, so renaming
    /// the class is harmless but editing these strings stops it matching the service's messages.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute]
    [global::System.SerializableAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="CSResponseOfArrayOfCustomerPurProductKAoO8uje", Namespace="http://schemas.datacontract.org/2004/07/Tiger.OCS.Functions")]
    public class CSResponseOfArrayOfCustomerPurProductKAoO8uje : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// NonSerialized keeps the extension bag out of binary serialization;
        /// DataContractSerializer fills and writes it through IExtensibleDataObject instead.
        /// </summary>
        [global::System.NonSerializedAttribute()]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        /// <summary>
        /// OptionalField lets binary deserialization accept a stream that lacks this field, leaving
        /// it null.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MsgField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private CustomerPurProduct[] ObjectField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private ResponseCode RespCodeField;

        /// <summary>
        /// Browsable(false) hides this bag from property grids; it is filled during deserialization
        /// with members unknown to this contract and written back on serialization.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Msg {
            get {
                return this.MsgField;
            }
            set {
                // This is a reference comparison, not string equality: assigning an equal but
                // distinct string instance still raises a Msg change, while null over null raises
                // nothing.
                if ((object.ReferenceEquals(this.MsgField, value) != true)) {
                    this.MsgField = value;
                    this.RaisePropertyChanged("Msg");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public CustomerPurProduct[] Object {
            get {
                return this.ObjectField;
            }
            set {
                // Because only the array reference is compared, changing elements in place raises
                // no event; only assigning a different array instance notifies listeners.
                if ((object.ReferenceEquals(this.ObjectField, value) != true)) {
                    this.ObjectField = value;
                    this.RaisePropertyChanged("Object");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public ResponseCode RespCode {
            get {
                return this.RespCodeField;
            }
            set {
                // Equals compares values, so assigning the code already held raises no RespCode
                // event.
                if ((this.RespCodeField.Equals(value) != true)) {
                    this.RespCodeField = value;
                    this.RaisePropertyChanged("RespCode");
                }
            }
        }
        
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            // Copying the delegate before the null check means a handler removed on another thread
            // between the check and the call cannot cause a null invocation.
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// <summary>
    /// This contract uses a different namespace from the wrapper, and elements of the Object array
    /// must carry it to deserialize into this type.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(Name="CustomerPurProduct", Namespace="http://schemas.datacontract.org/2004/07/Tiger.OCS.Models")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThrough]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class CustomerPurProduct : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged
    {
        [global::System.NonSerializedAttribute()]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CurrentEditionNameField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CurrentVersionField;
        
        /// <summary>
        /// ID and PurhaseID stay 0 when absent from the message, so a 0 cannot be told apart from a
        /// missing value.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int IDField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int PurhaseIDField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string CurrentEditionName {
            get {
                return this.CurrentEditionNameField;
            }
            set {
                // Object here is System.Object, resolved through the using directive at the top of
                // the file.
                if ((Object.ReferenceEquals(this.CurrentEditionNameField, value) != true)) {
                    this.CurrentEditionNameField = value;
                    this.RaisePropertyChanged("CurrentEditionName");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string CurrentVersion {
            get {
                return this.CurrentVersionField;
            }
            set {
                if ((Object.ReferenceEquals(this.CurrentVersionField, value) != true)) {
                    this.CurrentVersionField = value;
                    this.RaisePropertyChanged("CurrentVersion");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int ID {
            get {
                return this.IDField;
            }
            set {
                // int.Equals compares values: setting 5 when ID already holds 5 raises nothing,
                // while setting 6 stores it and raises "ID".
                if ((this.IDField.Equals(value) != true)) {
                    this.IDField = value;
                    this.RaisePropertyChanged("ID");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int PurhaseID {
            get {
                return this.PurhaseIDField;
            }
            set {
                if ((this.PurhaseIDField.Equals(value) != true)) {
                    this.PurhaseIDField = value;
                    // The event carries the property name as a literal string, which must be
                    // updated by hand if the property is renamed.
                    this.RaisePropertyChanged("PurhaseID");
                }
            }
        }
        
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// NoInlining keeps the JIT from inlining this method, so it always runs as its own call
        /// frame.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected void RaisePropertyChanged(string propertyName) {
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
