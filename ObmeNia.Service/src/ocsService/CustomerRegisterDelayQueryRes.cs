/*
 * Holds one response record for exchange through DataContractSerializer: a flag, two strings and
 * five nested contract objects. Each property setter stores a value only when it differs from the
 * current one and then raises PropertyChanged with that property's name, so observers see each
 * real change once. Elements the contract does not declare are kept in ExtensionData, so they
 * survive being read and written back. The class adds no validation or other logic beyond this
 * change notification.
 */
namespace ObmeNia.Service.ocsService {
        /// <summary>
        /// DebuggerStepThrough makes the debugger step over these accessors instead of stopping
        /// inside them.
        /// </summary>
        [global::System.Diagnostics.DebuggerStepThroughAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
        [global::System.Runtime.Serialization.DataContractAttribute(Name="CustomerRegisterDelayQueryRes", Namespace="http://schemas.datacontract.org/2004/07/Tiger.OCS.Models")]
        [global::System.SerializableAttribute()]
        public class CustomerRegisterDelayQueryRes : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged {

                /// <summary>
                /// NonSerialized leaves this out of binary serialization. The data contract
                /// serializer fills and reads it only through the ExtensionData property that
                /// IExtensibleDataObject requires.
                /// </summary>
                [global::System.NonSerializedAttribute()]
                private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;

                /// <summary>
                /// OptionalField lets binary deserialization accept a stream that lacks this field,
                /// leaving the default: false here and null for each reference field below.
                /// </summary>
                [global::System.Runtime.Serialization.OptionalFieldAttribute()]
                private bool CheckField;

                [global::System.Runtime.Serialization.OptionalFieldAttribute()]
                private product_edtion_info CurrEdtionField;

                /// <summary>
                /// The field type is current_purchased_product_history, while its wire member is
                /// named CustomerRegisterDelay after the property.
                /// </summary>
                [global::System.Runtime.Serialization.OptionalFieldAttribute()]
                private current_purchased_product_history CustomerRegisterDelayField;

                [global::System.Runtime.Serialization.OptionalFieldAttribute()]
                private string DelayCheckUserField;

                [global::System.Runtime.Serialization.OptionalFieldAttribute()]
                private string OperatorField;

                [global::System.Runtime.Serialization.OptionalFieldAttribute()]
                private ba_dls_info ba_dls_infoField;

                [global::System.Runtime.Serialization.OptionalFieldAttribute()]
                private current_purchased_product current_purchased_productField;

                [global::System.Runtime.Serialization.OptionalFieldAttribute()]
                private customer_info customer_infoField;
        
                /// <summary>
                /// On deserialization the serializer stores unknown elements here, and on
                /// serialization it writes them back out. Browsable(false) hides the property from
                /// property grids.
                /// </summary>
                [global::System.ComponentModel.Browsable(false)]
                public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData {
                        get {
                                return this.extensionDataField;
                        }
                        set {
                                this.extensionDataField = value;
                        }
                }
        
                [global::System.Runtime.Serialization.DataMemberAttribute()]
                public bool Check {
                        get {
                                return this.CheckField;
                        }
                        set {
                                // A bool is compared by value, so assigning the value it already
                                // holds, for example true over true, raises no event.
                                if ((this.CheckField.Equals(value) != true)) {
                                        this.CheckField = value;
                                        this.RaisePropertyChanged("Check");
                                }
                        }
                }
        
                [global::System.Runtime.Serialization.DataMemberAttribute()]
                public product_edtion_info CurrEdtion {
                        get {
                                return this.CurrEdtionField;
                        }
                        set {
                                // Reference types are compared with ReferenceEquals, so assigning
                                // a different but equal instance still stores it and raises the
                                // event. Assigning the same instance, or null over null, does
                                // neither.
                                if ((object.ReferenceEquals(this.CurrEdtionField, value) != true)) {
                                        this.CurrEdtionField = value;
                                        this.RaisePropertyChanged("CurrEdtion");
                                }
                        }
                }
        
                [global::System.Runtime.Serialization.DataMemberAttribute()]
                public current_purchased_product_history CustomerRegisterDelay {
                        get {
                                return this.CustomerRegisterDelayField;
                        }
                        set {
                                if ((object.ReferenceEquals(this.CustomerRegisterDelayField, value) != true)) {
                                        this.CustomerRegisterDelayField = value;
                                        this.RaisePropertyChanged("CustomerRegisterDelay");
                                }
                        }
                }
        
                /// <summary>
                /// For strings this is also a reference comparison: a new string object with the
                /// same text counts as a change and raises PropertyChanged.
                /// </summary>
                [global::System.Runtime.Serialization.DataMemberAttribute()]
                public string DelayCheckUser {
                        get {
                                return this.DelayCheckUserField;
                        }
                        set {
                                if ((object.ReferenceEquals(this.DelayCheckUserField, value) != true)) {
                                        this.DelayCheckUserField = value;
                                        this.RaisePropertyChanged("DelayCheckUser");
                                }
                        }
                }
        
                [global::System.Runtime.Serialization.DataMemberAttribute()]
                public string Operator {
                        get {
                                return this.OperatorField;
                        }
                        set {
                                if ((object.ReferenceEquals(this.OperatorField, value) != true)) {
                                        this.OperatorField = value;
                                        this.RaisePropertyChanged("Operator");
                                }
                        }
                }
        
                /// <summary>
                /// DataMember is given no Name, so the wire member name is the property name,
                /// ba_dls_info, like every other member here.
                /// </summary>
                [global::System.Runtime.Serialization.DataMemberAttribute()]
                public ba_dls_info ba_dls_info {
                        get {
                                return this.ba_dls_infoField;
                        }
                        set {
                                if ((object.ReferenceEquals(this.ba_dls_infoField, value) != true)) {
                                        this.ba_dls_infoField = value;
                                        this.RaisePropertyChanged("ba_dls_info");
                                }
                        }
                }
        
                /// <summary>
                /// This follows the same pattern: the setter stores the reference and notifies only
                /// when a different object is assigned.
                /// </summary>
                [global::System.Runtime.Serialization.DataMemberAttribute()]
                public current_purchased_product current_purchased_product {
                        get {
                                return this.current_purchased_productField;
                        }
                        set {
                                if ((object.ReferenceEquals(this.current_purchased_productField, value) != true)) {
                                        this.current_purchased_productField = value;
                                        this.RaisePropertyChanged("current_purchased_product");
                                }
                        }
                }
        
                /// <summary>
                /// customer_info keeps that pattern, and null is accepted as a value like any
                /// other.
                /// </summary>
                [global::System.Runtime.Serialization.DataMemberAttribute()]
                public customer_info customer_info {
                        get {
                                return this.customer_infoField;
                        }
                        set {
                                if ((object.ReferenceEquals(this.customer_infoField, value) != true)) {
                                        this.customer_infoField = value;
                                        this.RaisePropertyChanged("customer_info");
                                }
                        }
                }

                /// <summary>
                /// Each handler receives this object as sender and a property name string that
                /// matches the property names above exactly.
                /// </summary>
                public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
                /// <summary>
                /// Every setter calls this only after its field has been updated, so a handler that
                /// reads the property sees the new value.
                /// </summary>
                [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                protected void RaisePropertyChanged(string propertyName) {
                        // Copying the delegate to a local means a handler removed on another
                        // thread between the null check and the call cannot cause a
                        // NullReferenceException.
                        global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
                        // With no subscribers the event is null and the notification is skipped.
                        if ((propertyChanged != null)) {
                                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
                        }
                }
        }
}
