/*
 * A serializable value type that carries one card or member record along with a State flag and a
 * Message text, for data-contract serialization. Every member is marked as a data member, so all
 * of them are written and read together. Being a struct, it is copied on each assignment, so a
 * change made to a copy does not reach the original.
 */
using System;
using System.Runtime.Serialization;
namespace Tiger.MiddleWare.Models
{
	/// <summary>
	/// Data-contract serialization is opt-in, so any new member needs its own DataMember attribute
	/// or it is left out of the serialized form.
	/// </summary>
	[DataContract]
	public struct W82SaveCardInfo
	{
		/// <summary>
		/// State and Message are public fields, while every other member is an auto-property, and
		/// the attribute covers both kinds alike.
		/// </summary>
		[DataMember]
		public bool State;

		[DataMember]
		public string Message;

		/// <summary>
		/// Assigning a property on a struct held in a list element or returned from a method
		/// changes only a temporary copy, so write the value back after editing it.
		/// </summary>
		[DataMember]
		public string CardNo
		{
			get;
			set;
		}

		[DataMember]
		public string AccountNo
		{
			get;
			set;
		}

		[DataMember]
		public string CardName
		{
			get;
			set;
		}

		[DataMember]
		public string CardType
		{
			get;
			set;
		}

		[DataMember]
		public string VipTelphone
		{
			get;
			set;
		}

		[DataMember]
		public string VipSex
		{
			get;
			set;
		}

		[DataMember]
		public string BirthdayType
		{
			get;
			set;
		}

		[DataMember]
		public string VipIDNo
		{
			get;
			set;
		}

		[DataMember]
		public string Mobile
		{
			get;
			set;
		}

		/// <summary>
		/// An unset DateTime member stays at DateTime.MinValue, the struct default, rather than
		/// null.
		/// </summary>
		[DataMember]
		public DateTime StartDate
		{
			get;
			set;
		}

		[DataMember]
		public DateTime EndDate
		{
			get;
			set;
		}

		[DataMember]
		public DateTime Birthday
		{
			get;
			set;
		}

		[DataMember]
		public string BirthdayYL
		{
			get;
			set;
		}

		/// <summary>
		/// Unset decimal members default to 0, so a zero balance and an unset one look the same.
		/// </summary>
		[DataMember]
		public decimal ResidualIntegral
		{
			get;
			set;
		}

		[DataMember]
		public decimal ResidualAmount
		{
			get;
			set;
		}

		[DataMember]
		public string VipRegionNo
		{
			get;
			set;
		}

		[DataMember]
		public string AcceptMessage
		{
			get;
			set;
		}

		[DataMember]
		public string VipAddress
		{
			get;
			set;
		}

		[DataMember]
		public string VipZip
		{
			get;
			set;
		}

		[DataMember]
		public string VipEmail
		{
			get;
			set;
		}

		[DataMember]
		public string SalesManNo
		{
			get;
			set;
		}

		[DataMember]
		public string ParentVip
		{
			get;
			set;
		}

		[DataMember]
		public string Vehicle
		{
			get;
			set;
		}

		[DataMember]
		public string Income
		{
			get;
			set;
		}

		[DataMember]
		public string Interests
		{
			get;
			set;
		}

		[DataMember]
		public string Workspace
		{
			get;
			set;
		}

		[DataMember]
		public string VipStatus
		{
			get;
			set;
		}

		[DataMember]
		public decimal VipTax
		{
			get;
			set;
		}

		[DataMember]
		public decimal VipConsAmount
		{
			get;
			set;
		}

		[DataMember]
		public decimal VipConsCount
		{
			get;
			set;
		}

		[DataMember]
		public decimal VipAdjustIntegral
		{
			get;
			set;
		}

		[DataMember]
		public decimal SumTotalIntegral
		{
			get;
			set;
		}

		[DataMember]
		public decimal InitAmount
		{
			get;
			set;
		}

		[DataMember]
		public decimal PaidAmount
		{
			get;
			set;
		}

		/// <summary>
		/// AddAmount is a string, unlike the decimal amounts around it, so callers must parse it
		/// before doing arithmetic.
		/// </summary>
		[DataMember]
		public string AddAmount
		{
			get;
			set;
		}

		[DataMember]
		public DateTime LastDate
		{
			get;
			set;
		}

		/// <summary>
		/// Like every other member, PassWord is included whenever the struct is serialized.
		/// </summary>
		[DataMember]
		public string PassWord
		{
			get;
			set;
		}

		[DataMember]
		public decimal Num1
		{
			get;
			set;
		}

		[DataMember]
		public decimal Num2
		{
			get;
			set;
		}

		[DataMember]
		public decimal Num3
		{
			get;
			set;
		}

		[DataMember]
		public string Other1
		{
			get;
			set;
		}

		[DataMember]
		public string Other2
		{
			get;
			set;
		}

		[DataMember]
		public string Other3
		{
			get;
			set;
		}

		[DataMember]
		public string CreateShoptype
		{
			get;
			set;
		}

		[DataMember]
		public string CreateBranch
		{
			get;
			set;
		}

		[DataMember]
		public string CreateID
		{
			get;
			set;
		}

		[DataMember]
		public DateTime CreateDate
		{
			get;
			set;
		}

		[DataMember]
		public string LastUpgrade
		{
			get;
			set;
		}

		[DataMember]
		public string OperID
		{
			get;
			set;
		}

		[DataMember]
		public DateTime OperDate
		{
			get;
			set;
		}
	}
}
