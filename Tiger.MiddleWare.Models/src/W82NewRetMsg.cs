/*
 * Data-contract reply from the publish system: message text, success state and a returned value.
 */
using System.Runtime.Serialization;

namespace Tiger.MiddleWare.Models
{
	//回应发布系统返回结果
	[DataContract]
	public struct W82NewRetMsg
	{
		[DataMember]
		//错误信息，还可以传其他参数或者变量
		public string Message
		{
			get;
			set;
		}

		[DataMember]
		//返回状态
		public bool State
		{
			get;
			set;
		}

		[DataMember]
		//返回的值
		public string RetValue
		{
			get;
			set;
		}
	}

}
