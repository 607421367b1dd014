using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.ServiceModel;
using Newtonsoft.Json;
using Tiger.Utility;

namespace ObmeNia.Service.ocsService
{
	[GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
	[DebuggerStepThrough]
	[Serializable]
	[DataContract(Name = "product_package", Namespace = "http://schemas.datacontract.org/2004/07/Tiger.OCS.Models")]
	public class product_package : IExtensibleDataObject, INotifyPropertyChanged
	{
		
		[NonSerialized]
		private ExtensionDataObject extensionDataField;

		
		[OptionalField]
		private int com_noField;

		[OptionalField]
		private string component_idField;

		[OptionalField]
		private string crc64Field;

		[OptionalField]
		private DateTime create_timeField;

		[OptionalField]
		private string creatorField;

		[OptionalField]
		private bool default_flagField;

		[OptionalField]
		private int? edition_idField;

		[OptionalField]
		private string fileNameField;

		[OptionalField]
		private string md5Field;

		[OptionalField]
		private string modifierField;

		[OptionalField]
		private DateTime? modify_timeField;

		[OptionalField]
		private string product_idField;

		[OptionalField]
		private string versionField;

		
		[Browsable(false)]
		public ExtensionDataObject ExtensionData
		{
			get
			{
				return extensionDataField;
			}
			set
			{
				extensionDataField = value;
			}
		}

		/// <summary>
		/// 排序号
		/// </summary>
		[DataMember]
		public int com_no
		{
			get
			{
				return com_noField;
			}
			set
			{
				if (!com_noField.Equals(value))
				{
					com_noField = value;
					RaisePropertyChanged("com_no");
				}
			}
		}

		/// <summary>
		/// 组件号
		/// </summary>
		[DataMember]
		public string component_id
		{
			get
			{
				return component_idField;
			}
			set
			{
				if (!object.ReferenceEquals(component_idField, value))
				{
					component_idField = value;
					RaisePropertyChanged("component_id");
				}
			}
		}

		/// <summary>
		/// 校验码
		/// </summary>
		[DataMember]
		public string crc64
		{
			get
			{
				return crc64Field;
			}
			set
			{
				if (!object.ReferenceEquals(crc64Field, value))
				{
					crc64Field = value;
					RaisePropertyChanged("crc64");
				}
			}
		}

		/// <summary>
		/// 创建日期
		/// </summary>
		[DataMember]
		public DateTime create_time
		{
			get
			{
				return create_timeField;
			}
			set
			{
				if (!create_timeField.Equals(value))
				{
					create_timeField = value;
					RaisePropertyChanged("create_time");
				}
			}
		}

		/// <summary>
		/// 创建者
		/// </summary>
		[DataMember]
		public string creator
		{
			get
			{
				return creatorField;
			}
			set
			{
				if (!object.ReferenceEquals(creatorField, value))
				{
					creatorField = value;
					RaisePropertyChanged("creator");
				}
			}
		}

		/// <summary>
		/// 是否默认版本
		/// </summary>
		[DataMember]
		public bool default_flag
		{
			get
			{
				return default_flagField;
			}
			set
			{
				if (!default_flagField.Equals(value))
				{
					default_flagField = value;
					RaisePropertyChanged("default_flag");
				}
			}
		}

		/// <summary>
		/// 编码
		/// </summary>
		[DataMember]
		public int? edition_id
		{
			get
			{
				return edition_idField;
			}
			set
			{
				if (!edition_idField.Equals(value))
				{
					edition_idField = value;
					RaisePropertyChanged("edition_id");
				}
			}
		}

		/// <summary>
		/// 文件名称
		/// </summary>
		[DataMember]
		public string fileName
		{
			get
			{
				return fileNameField;
			}
			set
			{
				if (!object.ReferenceEquals(fileNameField, value))
				{
					fileNameField = value;
					RaisePropertyChanged("fileName");
				}
			}
		}

		/// <summary>
		/// MD5
		/// </summary>
		[DataMember]
		public string md5
		{
			get
			{
				return md5Field;
			}
			set
			{
				if (!object.ReferenceEquals(md5Field, value))
				{
					md5Field = value;
					RaisePropertyChanged("md5");
				}
			}
		}

		/// <summary>
		/// 修改者
		/// </summary>
		[DataMember]
		public string modifier
		{
			get
			{
				return modifierField;
			}
			set
			{
				if (!object.ReferenceEquals(modifierField, value))
				{
					modifierField = value;
					RaisePropertyChanged("modifier");
				}
			}
		}

		/// <summary>
		/// 修改日期
		/// </summary>
		[DataMember]
		public DateTime? modify_time
		{
			get
			{
				return modify_timeField;
			}
			set
			{
				if (!modify_timeField.Equals(value))
				{
					modify_timeField = value;
					RaisePropertyChanged("modify_time");
				}
			}
		}

		/// <summary>
		/// 组合号
		/// </summary>
		[DataMember]
		public string product_id
		{
			get
			{
				return product_idField;
			}
			set
			{
				if (!object.ReferenceEquals(product_idField, value))
				{
					product_idField = value;
					RaisePropertyChanged("product_id");
				}
			}
		}

		/// <summary>
		/// 版本号
		/// </summary>
		[DataMember]
		public string version
		{
			get
			{
				return versionField;
			}
			set
			{
				if (!object.ReferenceEquals(versionField, value))
				{
					versionField = value;
					RaisePropertyChanged("version");
				}
			}
		}

		[method: MethodImpl(MethodImplOptions.NoInlining)]
		
		public event PropertyChangedEventHandler PropertyChanged;

		
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void RaisePropertyChanged(string propertyName)
		{
			PropertyChangedEventHandler propertyChanged = PropertyChanged;
			if (propertyChanged != null)
			{
				propertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
