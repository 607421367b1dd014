/*
 * Serializable data contract for one server record. Each value lives in a private backing field
 * and is exposed as a DataMember property. Every setter compares the incoming value with the
 * stored one. Only on a difference does it store the value and call RaisePropertyChanged with a
 * name fetched through GetString. Subscribers attach through lock-free compare-exchange loops on a
 * single delegate field, and RaisePropertyChanged reads that same field. ExtensionData, required
 * by IExtensibleDataObject, holds members the data contract serializer received but did not
 * recognise.
 */
namespace ObmeNia.Service.ocsService
{
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;
    using System.Runtime.Serialization;
    using System.Threading;
    using System;
    using System.ComponentModel;

    [Serializable, DebuggerStepThrough, DataContract(Name="server_info", Namespace="http://schemas.datacontract.org/2004/07/Tiger.OCS.Models"), GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    public partial class server_info : IExtensibleDataObject, INotifyPropertyChanged
    {
        /// <summary>
        /// Excluded from binary serialization. The data contract serializer reaches this object
        /// through the ExtensionData property instead.
        /// </summary>
        [NonSerialized]
        private ExtensionDataObject extensionDataField;
        /// <summary>
        /// OptionalField lets binary deserialization accept streams that lack this field, leaving
        /// it at its default of null.
        /// </summary>
        [OptionalField]
        private DateTime? create_timeField;
        [OptionalField]
        private string creatorField;
        [OptionalField]
        private string domainField;
        [OptionalField]
        private string ipField;
        [OptionalField]
        private string macField;
        [OptionalField]
        private string modifierField;
        [OptionalField]
        private DateTime? modify_timeField;
        [OptionalField]
        private string server_idField;
        [OptionalField]
        private string server_nameField;
        /// <summary>
        /// Unlike the nullable dates, a missing status deserializes as false.
        /// </summary>
        [OptionalField]
        private bool statusField;
        private PropertyChangedEventHandler propertyChangedField;

        public event PropertyChangedEventHandler PropertyChanged
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add
            {
                // Lock-free add. Take a snapshot, build the combined list, and publish it only if
                // the field still holds the snapshot. Example: thread A reads null and builds [a].
                // Thread B stores [b] first, so A's CompareExchange returns [b], the check fails,
                // and A retries, combining onto [b] to give [b, a].
                PropertyChangedEventHandler current = this.propertyChangedField;
                PropertyChangedEventHandler original;
                do
                {
                    original = current;
                    PropertyChangedEventHandler combined = (PropertyChangedEventHandler) CombineHandlers(original, value);
                    // CompareExchange returns the value the field held before the call. That value
                    // matches original exactly when this thread's write took effect.
                    current = Interlocked.CompareExchange<PropertyChangedEventHandler>(ref this.propertyChangedField, combined, original);
                }
                while ((object) current != (object) original);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove
            {
                // Same retry scheme as add. When the last handler is removed, the field becomes
                // null.
                PropertyChangedEventHandler current = this.propertyChangedField;
                PropertyChangedEventHandler original;
                do
                {
                    original = current;
                    PropertyChangedEventHandler reduced = (PropertyChangedEventHandler) RemoveHandler(original, value);
                    current = Interlocked.CompareExchange<PropertyChangedEventHandler>(ref this.propertyChangedField, reduced, original);
                }
                while ((object) current != (object) original);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static server_info()
        {
            // The CLR runs a static constructor once, before the type is first used.
            InitializeType();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public server_info()
        {
            // The initialization hook runs on every construction, before the call that receives
            // the new instance.
            InitializeInstance();
            iQRTWQPBPJcHGwoXthn(this);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void RaisePropertyChanged(string propertyName)
        {
            // Reading the field into a local keeps a concurrent remove that sets the field to null
            // from turning the invoke into a null call.
            PropertyChangedEventHandler eventHandler = this.propertyChangedField;
            if (eventHandler != null)
            {
                InvokeHandler(eventHandler, this, new PropertyChangedEventArgs(propertyName));
            }
        }

        [Browsable(false)]
        public ExtensionDataObject ExtensionData
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.extensionDataField;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.extensionDataField = value;
            }
        }

        [DataMember]
        public DateTime? create_time
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.create_timeField;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Nullable Equals treats two nulls as equal, and a null against a value as
                // different. Example: null to null raises nothing, while null to a time stores the
                // time and raises the event.
                if (!this.create_timeField.Equals(value))
                {
                    this.create_timeField = value;
                    // The property name sent to handlers comes from GetString's index lookup
                    // rather than from a literal.
                    this.RaisePropertyChanged((string) GetString(2900));
                }
            }
        }

        [DataMember]
        public string creator
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.creatorField;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // This is a reference comparison, not a text comparison. A different string
                // instance with identical text still counts as a change and raises the event,
                // while assigning the same instance or null over null does not.
                if (!object.ReferenceEquals(this.creatorField, value))
                {
                    this.creatorField = value;
                    this.RaisePropertyChanged((string) GetString(2926));
                }
            }
        }

        [DataMember]
        public string domain
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.domainField;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (!object.ReferenceEquals(this.domainField, value))
                {
                    this.domainField = value;
                    this.RaisePropertyChanged((string) GetString(4298));
                }
            }
        }

        [DataMember]
        public string ip
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.ipField;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // An inverted form of the other setters' check with the same effect: the same
                // reference, including null over null, returns without notifying.
                if (object.ReferenceEquals(this.ipField, value))
                {
                    return;
                }
                this.ipField = value;
                this.RaisePropertyChanged((string) GetString(4816));
            }
        }

        [DataMember]
        public string mac
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.macField;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (!object.ReferenceEquals(this.macField, value))
                {
                    this.macField = value;
                    this.RaisePropertyChanged((string) GetString(4824));
                }
            }
        }

        [DataMember]
        public string modifier
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.modifierField;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (!object.ReferenceEquals(this.modifierField, value))
                {
                    this.modifierField = value;
                    this.RaisePropertyChanged((string) GetString(3138));
                }
            }
        }

        [DataMember]
        public DateTime? modify_time
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.modify_timeField;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Same nullable comparison as create_time. Setting the same timestamp again raises
                // no event.
                if (!this.modify_timeField.Equals(value))
                {
                    this.modify_timeField = value;
                    this.RaisePropertyChanged((string) GetString(3158));
                }
            }
        }

        [DataMember]
        public string server_id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.server_idField;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Reference comparison again, so an identifier rebuilt from the same characters
                // (for example from parsing) still notifies.
                if (!object.ReferenceEquals(this.server_idField, value))
                {
                    this.server_idField = value;
                    this.RaisePropertyChanged((string) GetString(4362));
                }
            }
        }

        [DataMember]
        public string server_name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.server_nameField;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (!object.ReferenceEquals(this.server_nameField, value))
                {
                    this.server_nameField = value;
                    this.RaisePropertyChanged((string) GetString(4834));
                }
            }
        }

        [DataMember]
        public bool status
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.statusField;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // A plain value comparison. Only a real flip between true and false raises the
                // event.
                if (!this.statusField.Equals(value))
                {
                    this.statusField = value;
                    this.RaisePropertyChanged((string) GetString(3852));
                }
            }
        }
    }
}
