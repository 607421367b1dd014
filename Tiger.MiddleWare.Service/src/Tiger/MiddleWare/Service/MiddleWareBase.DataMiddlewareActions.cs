/*
 * Three service entry points take an action type and nine generic parameters and return the result
 * as bytes, JSON or a plain string. A few type values are handled here by dedicated helpers. Every
 * other request goes to DataMiddleware, whose object result is cast to the entry point's return
 * type. Each entry point catches any exception, logs it to the database and returns a fallback
 * instead of throwing: an empty array, a JSON failure result or an empty string.
 */
using System;
using System.Runtime.Serialization.Json;
using System.ServiceModel;
using System.Web;
using System.Web.Services;
using System.Xml.Serialization;
using ICSharpCode.SharpZipLib.Zip;
using TigerData.Client.Model;
using ZaldeRix;
using Tiger.MiddleWare.Business;
using Tiger.MiddleWare.Models;
using Tiger.MiddleWare.Service.BLL;
using Tiger.MiddleWare.Service.OtherUtility;
using Tiger.MiddleWare.Service.Service.BLL;
using Tiger.NewHandler;
using Tiger.NewHandler.Handler.LQBHandler;
using Tiger.Utility;
using Tiger.Utility.DbAccess;
using Tiger.Utility.Extension;
using System.ServiceModel.Web;
using Communication.Core;
using Tiger.MiddleWare.Service.DBUpdate;
using Tiger.MiddleWare.ClientModels;
using Tiger.Utility.Product;
using Tiger.MobileReport.ClientModels;

namespace Tiger.MiddleWare.Service
{
	public abstract partial class MiddleWareBase : IMiddleWare
	{
		public virtual byte[] TigerActionBackByte(string type, string par1, string par2, string par3, string par4, string par5, string par6, string par7, byte[] par8, byte[] par9)
		{
			// This stays null when type is null or empty, so the caller gets null there, while a
			// caught exception gives a zero-length array instead.
			byte[] retBytes = null;
			try
			{
				if (!string.IsNullOrEmpty(type))
				{
					// "2CODE" never reaches DataMiddleware: par1 is the content to encode, and
					// par2 to par9 are ignored.
					if (type == "2CODE")
					{
						byte[] imgBytes = null;
						string imgMime = "";
						// A failed creation is only logged, and whatever the helper left in
						// imgBytes is still returned.
						if (!ZaldeRix.BarCodeHelper.Create2BarCode(par1, out imgMime, out imgBytes))
						{
							GlobalHelper._Global.WriterErrorLogToDataBase("MiddleWareBase", "生成二维码失败，" + "二维码内容:"+ par1 + ",mime:" + imgMime);
						}
						retBytes = imgBytes;
					}
					else
					{
						// If DataMiddleware returns an object that is not a byte array, this cast
						// throws, and the catch turns that into an empty array.
						retBytes = (byte[])DataMiddleware(type, par1, par2, par3, par4, par5, par6, par7, par8, par9);
					}
				}
			}
			catch (Exception e)
			{
				GlobalHelper._Global.WriterErrorLogToDataBase("MiddleWareBase", "TigerActionBackByte Error:" + e.Message);
				retBytes = new byte[0];
			}
			return retBytes;
		}

		public virtual string TigerActionBackJson(string type, string par1, string par2, string par3, string par4, string par5, string par6, string par7, byte[] par8, byte[] par9)
		{
			string json = "";
			try
			{
				// Only these three type values have local handlers chosen by par1; an unmatched
				// par1 falls through to DataMiddleware with the original arguments.
				if (type == "InterfaceManageHelper")
				{
					switch (par1)
					{
						case "IsExistInterface":
							json = new InterfaceManageHelper().IsExistInterface(par2);
							break;
						case "GetTigerIntegratedInterfaces":
							json = new InterfaceManageHelper().GetTigerIntegratedInterfaces();
							break;
						case "UpdateWechatInfo":
							json = new InterfaceManageHelper().UpdateWechatInfo(par2);
							break;
						default:
							json = (string)DataMiddleware(type, par1, par2, par3, par4, par5, par6, par7, par8, par9);
							break;
					}
				}
				else if (type == "LocalBestPayHelper")
				{
					switch (par1)
					{
						case "WeChatPayOrderInfoByBarCode":
							json=LocalBestPayHelper.WeChatPayOrderInfoByBarCode(par2);
							break;
						case "WeChatRefundByBarCode":
							json=LocalBestPayHelper.WeChatRefundByBarCode(par2);
							break;
						default:
							json = (string)DataMiddleware(type, par1, par2, par3, par4, par5, par6, par7, par8, par9);
							break;
					}
				}
				else if (type == "TigerMeiTuanHelper") 
				{
					switch (par1)
					{
						case "GetItem":
							json = Tiger.MiddleWare.Service.OtherUtility.TigerMeiTuanHelper.GetItem(par2, true);
							break;
						case "UploadStock":
							// UploadStock's result is serialized with ToJson, whereas GetItem
							// already returns a string.
							json = Tiger.MiddleWare.Service.OtherUtility.TigerMeiTuanHelper.UploadStock(par2, true, false).ToJson();
							break;
						default:
							json = (string)DataMiddleware(type, par1, par2, par3, par4, par5, par6, par7, par8, par9);
							break;

					}
				}
				else 
				{
					json = (string)DataMiddleware(type, par1, par2, par3, par4, par5, par6, par7, par8, par9);
				}
			}
			catch (Exception e)
			{
				GlobalHelper._Global.WriterErrorLogToDataBase("MiddleWareBase", "TigerActionBackJson Error:" + e.Message);
				// The failure is reported as an AFResult with false and a message naming the type,
				// so callers still receive JSON rather than an empty string.
				string retString = new AFResult<bool, string>(false, "接口\"" + type +"\"执行异常，" + e.Message).ToJson();
				json = retString;
			}
			return json;
		}



		public virtual string TigerActionBackStr(string type, string par1, string par2, string par3, string par4, string par5, string par6, string par7, byte[] par8, byte[] par9)
		{
			try
			{
				// There are no local handlers here, so a failed cast or any exception from
				// DataMiddleware yields an empty string.
				return (string)DataMiddleware(type, par1, par2, par3, par4, par5, par6, par7, par8, par9);
			}
			catch (Exception e)
			{
				GlobalHelper._Global.WriterErrorLogToDataBase("MiddleWareBase", "TigerActionBackStr Error:" + e.Message);
				return "";
			}
		}

		static MiddleWareBase()
		{
		}
	}
}
