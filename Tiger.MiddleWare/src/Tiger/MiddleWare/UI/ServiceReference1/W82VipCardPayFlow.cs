using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.ServiceModel;
namespace Tiger.MiddleWare.UI.ServiceReference1
{
    // ReSharper disable InconsistentNaming
    [Serializable]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DebuggerStepThrough]
    [DataContract(Name = "W82VipCardPayFlow", Namespace = "http://schemas.datacontract.org/2004/07/Tiger.MiddleWare.Models")]
    public struct W82VipCardPayFlow : IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged
    {

        [NonSerialized]
        private ExtensionDataObject extensionDataField;

        [OptionalField()]
        private string BranchNoField;

        [OptionalField()]
        private string FlowNOField;

        [OptionalField()]
        private System.DateTime PayDateField;

        [OptionalField()]
        private decimal SaleAmountField;

        [OptionalField()]
        private string VipNoField;

        private System.ComponentModel.PropertyChangedEventHandler PropertyChangedEvent;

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

        [DataMember()]
        public string BranchNo
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.BranchNoField;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (!object.ReferenceEquals(this.BranchNoField, value))
                {
                    this.BranchNoField = value;
                    this.RaisePropertyChanged("BranchNo");
                }
            }

        }

        [DataMember()]
        public string FlowNO
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.FlowNOField;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (!object.ReferenceEquals(this.FlowNOField, value))
                {
                    this.FlowNOField = value;
                    this.RaisePropertyChanged("FlowNO");
                }
            }

        }

        [DataMember()]
        public System.DateTime PayDate
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.PayDateField;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if ((this.PayDateField.Equals(value) == false))
                {
                    this.PayDateField = value;
                    this.RaisePropertyChanged("PayDate");
                }
            }

        }

        [DataMember()]
        public decimal SaleAmount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.SaleAmountField;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if ((Decimal.Compare(this.SaleAmountField, value) != 0))
                {
                    this.SaleAmountField = value;
                    this.RaisePropertyChanged("SaleAmount");
                }
            }

        }

        [DataMember()]
        public string VipNo
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.VipNoField;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (!object.ReferenceEquals(this.VipNoField, value))
                {
                    this.VipNoField = value;
                    this.RaisePropertyChanged("VipNo");
                }
            }

        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add
            {
                System.ComponentModel.PropertyChangedEventHandler handler = this.PropertyChangedEvent;
                System.ComponentModel.PropertyChangedEventHandler tmpEvent;
                do
                {
                    tmpEvent = handler;
                    System.ComponentModel.PropertyChangedEventHandler tmpValue =
                        (System.ComponentModel.PropertyChangedEventHandler)System.Delegate.Combine((System.Delegate)tmpEvent, (System.Delegate)value);
                    handler =
                        System.Threading.Interlocked.CompareExchange<System.ComponentModel.PropertyChangedEventHandler>(ref this.PropertyChangedEvent,
                            tmpValue, tmpEvent);
                }
                while (handler != tmpEvent);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove
            {
                System.ComponentModel.PropertyChangedEventHandler handler = this.PropertyChangedEvent;
                System.ComponentModel.PropertyChangedEventHandler tmpEvent;
                do
                {
                    tmpEvent = handler;
                    System.ComponentModel.PropertyChangedEventHandler tmpValue = (System.ComponentModel.PropertyChangedEventHandler)System.Delegate.Remove((System.Delegate)tmpEvent, (System.Delegate)value);
                    handler = System.Threading.Interlocked.CompareExchange<System.ComponentModel.PropertyChangedEventHandler>(ref this.PropertyChangedEvent, tmpValue, tmpEvent);
                }
                while (handler != tmpEvent);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler handler = this.PropertyChangedEvent;
            if (handler != null)
            {
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

    }
    // ReSharper restore InconsistentNaming
}
