using Tiger.MiddleWare.Business.YunDogService;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Threading;
namespace Tiger.MiddleWare.Business
{
	public class TigerYunDogInfo
	{
		private string _NewGuid = null;
		public string NewGuid
		{
			get
			{
				return this._NewGuid;
			}
			set
			{
				this._NewGuid = value;
			}
		}
		private string _OldGuid = null;
		public string OldGuid
		{
			get
			{
				return this._OldGuid;
			}
			set
			{
				this._OldGuid = value;
				try
				{
					Thread thread = new Thread(() => {
						Thread.Sleep(300000);
						this._OldGuid = this.NewGuid;
					});
					thread.Start();
				}
				catch (Exception) {
					this._OldGuid = this.NewGuid;
				}

			}
		}
	}
}
namespace Tiger.MiddleWare.Business.YunDogService
{
	[DebuggerStepThrough()]
	[GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
	[Serializable()]
	[DataContract(Name="TigerLockResultInfo", Namespace="http://schemas.datacontract.org/2004/07/Tiger.Lock.Models")]
	[KnownType(typeof(TigerLockResultInfoOfbase64Binary))]
	[KnownType(typeof(TigerLockResultInfoOfint))]
	[KnownType(typeof(TigerLockResultInfoOfstring))]
	public class TigerLockResultInfo : IExtensibleDataObject, INotifyPropertyChanged
	{
		[NonSerialized()]
		private ExtensionDataObject extensionDataField;
		[OptionalField()]
		private string MessageField;
		[OptionalField()]
		private bool StateField;
		private PropertyChangedEventHandler PropertyChangedField;
		[Browsable(false)]
		public ExtensionDataObject ExtensionData
		{
			get
			{
				return this.extensionDataField;
			}
			set
			{
				this.extensionDataField = value;
			}
		}
		[DataMember()]
		public string Message
		{
			get
			{
				return this.MessageField;
			}
			set
			{
				if ((object) this.MessageField != (object) value)
				{
					this.MessageField = value;
					this.RaisePropertyChanged("Message");
				}
			}
		}
		[DataMember()]
		public bool State
		{
			get
			{
				return this.StateField;
			}
			set
			{
				if (!this.StateField.Equals(value))
				{
					this.StateField = value;
					this.RaisePropertyChanged("State");
				}
			}
		}
		public event PropertyChangedEventHandler PropertyChanged
		{
			add
			{
				PropertyChangedEventHandler propertyChangedEventHandler = this.PropertyChangedField;
				PropertyChangedEventHandler comparand;
				do
				{
					comparand = propertyChangedEventHandler;
					propertyChangedEventHandler = Interlocked.CompareExchange<PropertyChangedEventHandler>(ref this.PropertyChangedField, (PropertyChangedEventHandler) Delegate.Combine(comparand, value), comparand);
				}
				while (propertyChangedEventHandler != comparand);
			}
			remove
			{
				PropertyChangedEventHandler propertyChangedEventHandler = this.PropertyChangedField;
				PropertyChangedEventHandler comparand;
				do
				{
					comparand = propertyChangedEventHandler;
					propertyChangedEventHandler = Interlocked.CompareExchange<PropertyChangedEventHandler>(ref this.PropertyChangedField, (PropertyChangedEventHandler) Delegate.Remove(comparand, value), comparand);
				}
				while (propertyChangedEventHandler != comparand);
			}
		}
		protected void RaisePropertyChanged(string propertyName)
		{
			PropertyChangedEventHandler propertyChanged = this.PropertyChangedField;
			if (propertyChanged != null)
				propertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
namespace Tiger.MiddleWare.Business.YunDogService
{
	[DebuggerStepThrough()]
	[GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
	[Serializable()]
	[DataContract(Name="TigerLockResultInfoOfbase64Binary", Namespace="http://schemas.datacontract.org/2004/07/Tiger.Lock.Models")]
	public class TigerLockResultInfoOfbase64Binary : TigerLockResultInfo
	{
		[OptionalField()]
		private byte[] ResultField;
		[DataMember()]
		public byte[] Result
		{
			get
			{
				return this.ResultField;
			}
			set
			{
				if (this.ResultField != value)
				{
					this.ResultField = value;
					this.RaisePropertyChanged("Result");
				}
			}
		}
	}
}
namespace Tiger.MiddleWare.Business.YunDogService
{
	[DebuggerStepThrough()]
	[GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
	[Serializable()]
	[DataContract(Name="TigerLockResultInfoOfint", Namespace="http://schemas.datacontract.org/2004/07/Tiger.Lock.Models")]
	public class TigerLockResultInfoOfint : TigerLockResultInfo
	{
		[OptionalField()]
		private int ResultField;
		[DataMember()]
		public int Result
		{
			get
			{
				return this.ResultField;
			}
			set
			{
				if (!this.ResultField.Equals(value))
				{
					this.ResultField = value;
					this.RaisePropertyChanged("Result");
				}
			}
		}
	}
}
namespace Tiger.MiddleWare.Business.YunDogService
{
	[DebuggerStepThrough()]
	[GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
	[Serializable()]
	[DataContract(Name="TigerLockResultInfoOfstring", Namespace="http://schemas.datacontract.org/2004/07/Tiger.Lock.Models")]
	public class TigerLockResultInfoOfstring : TigerLockResultInfo
	{
		[OptionalField()]
		private string ResultField;
		[DataMember()]
		public string Result
		{
			get
			{
				return this.ResultField;
			}
			set
			{
				if ((object) this.ResultField != (object) value)
				{
					this.ResultField = value;
					this.RaisePropertyChanged("Result");
				}
			}
		}
	}
}
