using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Threading;
using System.ServiceModel;
using System.ComponentModel;
using Tiger.MiddleWare.Models;
using System.Collections.Generic;
namespace Tiger.MiddleWare.UI.ServiceReference1 {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="W82SaveCardSaleFlow", Namespace="http://schemas.datacontract.org/2004/07/Ixdenex.MiddleWare.Models")]
    [System.SerializableAttribute()]
    public struct W82SaveCardSaleFlow : System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string BranchNoField;
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CardIDField;
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FlowNoField;
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal SaleAmountField;
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime SaleDateField;
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TypeField;
        private System.ComponentModel.PropertyChangedEventHandler propertyChangedHandler;
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.extensionDataField;
            }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this.extensionDataField = value;
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string BranchNo {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.BranchNoField;
            }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                if ((object.ReferenceEquals(this.BranchNoField, value) != true)) {
                    this.BranchNoField = value;
                    this.RaisePropertyChanged(((string)(("BranchNo"))));
                }
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CardID {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.CardIDField;
            }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                if ((object.ReferenceEquals(this.CardIDField, value) != true)) {
                    this.CardIDField = value;
                    this.RaisePropertyChanged(((string)(("CardID"))));
                }
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FlowNo {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.FlowNoField;
            }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                if ((object.ReferenceEquals(this.FlowNoField, value) != true)) {
                    this.FlowNoField = value;
                    this.RaisePropertyChanged(((string)(("FlowNo"))));
                }
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal SaleAmount {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.SaleAmountField;
            }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                if ((this.SaleAmountField.Equals(value) != true)) {
                    this.SaleAmountField = value;
                    this.RaisePropertyChanged(((string)(("SaleAmount"))));
                }
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime SaleDate {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.SaleDateField;
            }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                if ((this.SaleDateField.Equals(value) != true)) {
                    this.SaleDateField = value;
                    this.RaisePropertyChanged(((string)(("SaleDate"))));
                }
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Type {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.TypeField;
            }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                if ((object.ReferenceEquals(this.TypeField, value) != true)) {
                    this.TypeField = value;
                    this.RaisePropertyChanged(((string)(("Type"))));
                }
            }
        }
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            add {
                System.ComponentModel.PropertyChangedEventHandler combined;
                System.ComponentModel.PropertyChangedEventHandler expected;
                System.ComponentModel.PropertyChangedEventHandler current;
                current = ((System.ComponentModel.PropertyChangedEventHandler)(this.propertyChangedHandler));
                do  {
                    expected = current;
                    combined = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(expected, value)));
                    current = ((System.ComponentModel.PropertyChangedEventHandler)(System.Threading.Interlocked.CompareExchange(ref this.propertyChangedHandler, combined, expected)));
                }
                while ((expected != current));
            }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            remove {
                System.ComponentModel.PropertyChangedEventHandler remaining;
                System.ComponentModel.PropertyChangedEventHandler expected;
                System.ComponentModel.PropertyChangedEventHandler current;
                current = ((System.ComponentModel.PropertyChangedEventHandler)(this.propertyChangedHandler));
                do  {
                    expected = current;
                    remaining = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(expected, value)));
                    current = ((System.ComponentModel.PropertyChangedEventHandler)(System.Threading.Interlocked.CompareExchange(ref this.propertyChangedHandler, remaining, expected)));
                }
                while ((expected != current));
            }
        }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler handler = this.propertyChangedHandler;
            if ((handler != null)) {
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
