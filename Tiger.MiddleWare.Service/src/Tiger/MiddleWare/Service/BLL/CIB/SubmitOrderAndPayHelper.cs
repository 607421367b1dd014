/*
 * Talks to an aggregated scan-to-pay gateway over HTTP JSON for barcode payments, status queries,
 * refunds and refund queries. Each public method builds a parameter dictionary and signs it the
 * same way. The signature is an uppercase MD5 of the key-sorted "k=v&..." string plus "&key=" and
 * Config.MchKey. Each method then posts to Config.PayUrl plus an endpoint and maps the gateway's
 * status/state pair onto a result object whose State is 1 for success, 2 for waiting on the payer,
 * 0 for failure and -1 for transport errors or exceptions. Pay builds TradeNO as
 * "CIB_<payType>_<upOrderId>", and Query and RefundOrder take the part after the last underscore
 * back out as upOrderId.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Tiger.Alipay.Trade;
using ZaldeRix;
using Tiger.MiddleWare.Business;
using Tiger.NewHandler;

namespace Tiger.MiddleWare.Service.BLL.CIB
{
	public class SubmitOrderAndPayHelper
	{
		/// <summary>
		/// Picks the wallet type from the first two characters of the barcode. Prefixes 10–15 give
		/// WXPAY, 25–30 give ALIPAY, and anything else also gives WXPAY. A barcode shorter than two
		/// characters makes Substring throw, which the callers' catch blocks turn into a State -1
		/// result.
		/// </summary>
		private static string GetPayType(object userBarcode)
		{
			switch (((string)userBarcode).Substring(0, 2))
			{
			case "10":
			case "11":
			case "12":
			case "13":
			case "14":
			case "15":
				return "WXPAY";
			case "25":
			case "26":
			case "27":
			case "28":
			case "29":
			case "30":
				return "ALIPAY";
			default:
				return "WXPAY";
			}
		}

		public static W82OrderResult Pay(string sheetNo, string subject, decimal amount, string userBarcode, string cashierNo, string branchNo, string terminalID, string itemString)
		{
			try
			{
				KeyValuePair<string, string> keyValuePair;
				// A cutoff time is stored under either of two keys in GlobalHandler.Func_date.
				// Once the current time is past it, Pay refuses with State -1 before contacting
				// the gateway. If the stored value cannot be parsed, DateTime.Parse throws and the
				// catch below returns State -1 as well.
				if (GlobalHandler.Func_date.ContainsKey("CIB_Close_Date") || GlobalHandler.Func_date.ContainsKey("CIBPAYTIME"))
				{
					keyValuePair = GlobalHandler.Func_date.Where((KeyValuePair<string, string> c) => c.Key == "CIB_Close_Date" || c.Key == "CIBPAYTIME").First();
					string value = keyValuePair.Value;
					if (DateTime.Now > DateTime.Parse(value))
					{
						return new W82OrderResult
						{
							State = -1,
							Desc = "非常抱歉，兴业银行聚合支付已于2019年7月1日15:00~7月3日23:55系统维护，给您带来不便请谅解。"
						};
					}
				}
				string payType = GetPayType(userBarcode);
				// These seven entries are the signed payload. The "sign" key is added only after
				// the signature is computed, so it never appears in signContent.
				Dictionary<string, string> dictionary = new Dictionary<string, string>();
				dictionary.Add("mchId", Config.MchID);
				dictionary.Add("amount", amount.ToString());
				dictionary.Add("out_trade_no", sheetNo);
				dictionary.Add("authCode", userBarcode);
				dictionary.Add("body", subject);
				dictionary.Add("storeId", cashierNo);
				dictionary.Add("sub_appid", "YOUR_SUB_APPID");
				string signContent = "";
				// Keys are joined in sorted order, so the payload here is signed as
				// amount=…&authCode=…&body=…&mchId=…&out_trade_no=…&storeId=…&sub_appid=…. The
				// gateway must rebuild the same string, so a renamed or added key changes the
				// signature.
				foreach (string key in dictionary.Keys.OrderBy((string o) => o))
				{
					if (!string.IsNullOrEmpty(signContent))
					{
						signContent += "&";
					}
					signContent = signContent + key + "=" + dictionary[key];
				}
				string sign = MD5Helper.GetMD5HashFromByte(Encoding.UTF8.GetBytes(signContent + "&key=" + Config.MchKey)).ToUpper();
				string response = "";
				string message = "";
				dictionary.Add("sign", sign);
				// PostWebRequests reports transport success through its return value and fills
				// message or response by ref. Only a true return leads to parsing the JSON reply.
				if (HttpHelper.PostWebRequests(Config.PayUrl + "/micropay", JsonTools.JavaObjectToJson(dictionary), Encoding.UTF8, ref message, ref response, GlobalHelper._Global._MiddleWareArgs.HttpsTls))
				{
					CIBPayResult cIBPayResult = JsonTools.JavaJsonToObject<CIBPayResult>(response);
					if (cIBPayResult != null)
					{
						// An empty status still yields a TradeNO, but only the "CIB_<payType>_"
						// prefix, because no upOrderId is trusted here.
						if (string.IsNullOrEmpty(cIBPayResult.status))
						{
							return new W82OrderResult
							{
								State = 0,
								TradeNO = "CIB_" + payType + "_",
								Desc = "返回状态不能为空。"
							};
						}
						// When status is "0", state decides the outcome. SUCCESS gives State 1 and
						// USERPAYING gives State 2, in which case the caller is expected to poll
						// Query. Any other state is a failure whose Desc joins state and Message.
						if (cIBPayResult.status == "0")
						{
							if (cIBPayResult.state == "SUCCESS")
							{
								// For example, payType ALIPAY and upOrderId 123 produce TradeNO
								// "CIB_ALIPAY_123". Query and RefundOrder later strip this back to
								// "123".
								return new W82OrderResult
								{
									State = 1,
									TradeNO = "CIB_" + payType + "_" + cIBPayResult.upOrderId,
									Desc = "交易支付成功"
								};
							}
							if (cIBPayResult.state == "USERPAYING")
							{
								return new W82OrderResult
								{
									State = 2,
									TradeNO = "CIB_" + payType + "_" + cIBPayResult.upOrderId,
									Desc = "等待用户付款"
								};
							}
							return new W82OrderResult
							{
								State = 0,
								Desc = "交易支付失败：" + cIBPayResult.state + cIBPayResult.Message
							};
						}
						// A non-"0" status is mapped by state the same way as status "0". A null
						// state is first turned into "" so the comparisons below fall through to
						// the failure result.
						if (string.IsNullOrEmpty(cIBPayResult.state))
						{
							cIBPayResult.state = "";
						}
						if (cIBPayResult.state == "SUCCESS")
						{
							return new W82OrderResult
							{
								State = 1,
								TradeNO = "CIB_" + payType + "_" + cIBPayResult.upOrderId,
								Desc = "交易支付成功"
							};
						}
						if (cIBPayResult.state == "USERPAYING")
						{
							return new W82OrderResult
							{
								State = 2,
								TradeNO = "CIB_" + payType + "_" + cIBPayResult.upOrderId,
								Desc = "等待用户付款"
							};
						}
						return new W82OrderResult
						{
							State = 0,
							Desc = "交易支付失败：" + cIBPayResult.state + cIBPayResult.Message
						};
					}
					// The HTTP call succeeded but the body did not deserialize into CIBPayResult,
					// so the raw response is echoed in Desc for diagnosis.
					return new W82OrderResult
					{
						State = 0,
						Desc = "返回值为null,result:" + response
					};
				}
				// In Pay a transport failure is reported as State 0, unlike the other methods,
				// which use -1 for the same case.
				return new W82OrderResult
				{
					State = 0,
					Desc = "请求兴业通联接口失败：" + message
				};
			}
			catch (Exception ex)
			{
				// Exceptions are logged with the full stack trace, but the caller receives only
				// ex.Message.
				GlobalHelper._Global.WriterErrorLogToDataBase("兴业通联扫码", "异常信息：" + ex.ToString().Trim());
				return new W82OrderResult
				{
					State = -1,
					Desc = ex.Message
				};
			}
		}

		/// <summary>
		/// Both identifiers are optional. upOrderId is sent only when tradeNo is non-empty, and
		/// out_trade_no only when sheetNo is non-empty. With neither, only mchId is signed and
		/// sent.
		/// </summary>
		public static W82QueryResult Query(string sheetNo, string tradeNo, string userBarCode, string source_trade_no)
		{
			try
			{
				// payType is used only to rebuild a TradeNO. Without a barcode it defaults to
				// WXPAY, so an Alipay order queried without its barcode gets a WXPAY-labelled
				// TradeNO unless source_trade_no is given.
				string payType = "WXPAY";
				if (!string.IsNullOrEmpty(userBarCode))
				{
					payType = GetPayType(userBarCode);
				}
				Dictionary<string, string> dictionary = new Dictionary<string, string>();
				dictionary.Add("mchId", Config.MchID);
				if (!string.IsNullOrEmpty(tradeNo))
				{
					// This accepts either the prefixed value returned by Pay or a bare gateway id.
					// For example, "CIB_WXPAY_987" becomes "987", and "987" passes through
					// unchanged.
					if (tradeNo.Contains("_"))
					{
						dictionary.Add("upOrderId", tradeNo.Substring(tradeNo.LastIndexOf("_") + 1));
					}
					else
					{
						dictionary.Add("upOrderId", tradeNo);
					}
				}
				if (!string.IsNullOrEmpty(sheetNo))
				{
					dictionary.Add("out_trade_no", sheetNo);
				}
				string signContent = "";
				foreach (string key in dictionary.Keys.OrderBy((string o) => o))
				{
					if (!string.IsNullOrEmpty(signContent))
					{
						signContent += "&";
					}
					signContent = signContent + key + "=" + dictionary[key];
				}
				string message = "";
				string sign = MD5Helper.GetMD5HashFromByte(Encoding.UTF8.GetBytes(signContent + "&key=" + Config.MchKey)).ToUpper();
				dictionary.Add("sign", sign);
				string response = "";
				if (HttpHelper.PostWebRequests(Config.PayUrl + "/query", JsonTools.JavaObjectToJson(dictionary), Encoding.UTF8, ref message, ref response, GlobalHelper._Global._MiddleWareArgs.HttpsTls))
				{
					CIBPayResult cIBPayResult = JsonTools.JavaJsonToObject<CIBPayResult>(response);
					if (cIBPayResult != null)
					{
						if (string.IsNullOrEmpty(cIBPayResult.status))
						{
							// A non-empty source_trade_no is returned as is in place of the
							// rebuilt "CIB_<payType>_<upOrderId>" value. This keeps the caller's
							// stored trade number stable.
							return new W82QueryResult
							{
								State = 0,
								TradeNO = (string.IsNullOrEmpty(source_trade_no) ? ("CIB_" + payType + "_" + cIBPayResult.upOrderId) : source_trade_no),
								Desc = "返回状态不能为空。"
							};
						}
						if (cIBPayResult.status == "0")
						{
							if (cIBPayResult.state == "SUCCESS")
							{
								return new W82QueryResult
								{
									State = 1,
									TradeNO = (string.IsNullOrEmpty(source_trade_no) ? ("CIB_" + payType + "_" + cIBPayResult.upOrderId) : source_trade_no),
									Desc = "交易支付成功"
								};
							}
							if (cIBPayResult.state == "USERPAYING")
							{
								return new W82QueryResult
								{
									State = 2,
									TradeNO = (string.IsNullOrEmpty(source_trade_no) ? ("CIB_" + payType + "_" + cIBPayResult.upOrderId) : source_trade_no),
									Desc = "等待用户付款"
								};
							}
							return new W82QueryResult
							{
								State = 0,
								Desc = "交易支付失败：" + cIBPayResult.state + cIBPayResult.Message
							};
						}
						// A null state is normalized to "" so it reaches the failure branch. A
						// non-"0" status with SUCCESS or USERPAYING is still treated as paid or
						// pending.
						if (string.IsNullOrEmpty(cIBPayResult.state))
						{
							cIBPayResult.state = "";
						}
						if (cIBPayResult.state == "SUCCESS")
						{
							return new W82QueryResult
							{
								State = 1,
								TradeNO = (string.IsNullOrEmpty(source_trade_no) ? ("CIB_" + payType + "_" + cIBPayResult.upOrderId) : source_trade_no),
								Desc = "交易支付成功"
							};
						}
						if (cIBPayResult.state == "USERPAYING")
						{
							return new W82QueryResult
							{
								State = 2,
								TradeNO = (string.IsNullOrEmpty(source_trade_no) ? ("CIB_" + payType + "_" + cIBPayResult.upOrderId) : source_trade_no),
								Desc = "等待用户付款"
							};
						}
						return new W82QueryResult
						{
							State = 0,
							Desc = "交易支付失败：" + cIBPayResult.state + cIBPayResult.Message
						};
					}
				}
				// This point is reached both when the HTTP call fails and when the reply does not
				// deserialize. In the second case message may be empty, since the transport itself
				// succeeded.
				return new W82QueryResult
				{
					State = -1,
					Desc = message
				};
			}
			catch (Exception ex)
			{
				GlobalHelper._Global.WriterErrorLogToDataBase("兴业通联扫码", "异常信息：" + ex.ToString());
				return new W82QueryResult
				{
					State = -1,
					Desc = ex.ToString()
				};
			}
		}

		/// <summary>
		/// The refund is keyed by the gateway order id taken from tradeNo, plus refund_sheet_no as
		/// the refund's own number. amount is sent through decimal.ToString() without explicit
		/// formatting.
		/// </summary>
		public static W82RefundResult RefundOrder(string sheetNo, string tradeNo, string refund_sheet_no, decimal amount)
		{
			try
			{
				Dictionary<string, string> dictionary = new Dictionary<string, string>();
				dictionary.Add("mchId", Config.MchID);
				if (!string.IsNullOrEmpty(tradeNo))
				{
					if (tradeNo.Contains("_"))
					{
						dictionary.Add("upOrderId", tradeNo.Substring(tradeNo.LastIndexOf("_") + 1));
					}
					else
					{
						dictionary.Add("upOrderId", tradeNo);
					}
				}
				dictionary.Add("out_refund_no", refund_sheet_no);
				dictionary.Add("refund_amount", amount.ToString());
				string signContent = "";
				foreach (string key in dictionary.Keys.OrderBy((string o) => o))
				{
					if (!string.IsNullOrEmpty(signContent))
					{
						signContent += "&";
					}
					signContent = signContent + key + "=" + dictionary[key];
				}
				string message = "";
				string sign = MD5Helper.GetMD5HashFromByte(Encoding.UTF8.GetBytes(signContent + "&key=" + Config.MchKey)).ToUpper();
				dictionary.Add("sign", sign);
				string response = "";
				if (HttpHelper.PostWebRequests(Config.PayUrl + "/refund", JsonTools.JavaObjectToJson(dictionary), Encoding.UTF8, ref message, ref response, GlobalHelper._Global._MiddleWareArgs.HttpsTls))
				{
					CIBPayResult cIBPayResult = JsonTools.JavaJsonToObject<CIBPayResult>(response);
					if (cIBPayResult != null)
					{
						if (string.IsNullOrEmpty(cIBPayResult.status))
						{
							return new W82RefundResult
							{
								State = 0,
								TradeNO = "",
								Desc = "返回状态不能为空。"
							};
						}
						if (cIBPayResult.status == "0")
						{
							// Three refund states, SUCCESS, A_REFUNDIN and TC_SUCCESS, all count
							// as a successful refund. TradeNO here is the bare upOrderId, without
							// the "CIB_" prefix that Pay adds.
							if (cIBPayResult.state == "SUCCESS" || cIBPayResult.state == "A_REFUNDIN" || cIBPayResult.state == "TC_SUCCESS")
							{
								return new W82RefundResult
								{
									State = 1,
									TradeNO = cIBPayResult.upOrderId,
									Desc = "退款成功"
								};
							}
							return new W82RefundResult
							{
								State = 0,
								Desc = "交易支付失败：" + cIBPayResult.state + cIBPayResult.Message
							};
						}
						// Non-"0" statuses go through the same three-state test. A null state
						// matches none of them and falls to the failure result.
						if (cIBPayResult.state == "SUCCESS" || cIBPayResult.state == "A_REFUNDIN" || cIBPayResult.state == "TC_SUCCESS")
						{
							return new W82RefundResult
							{
								State = 1,
								TradeNO = cIBPayResult.upOrderId,
								Desc = "退款成功"
							};
						}
						return new W82RefundResult
						{
							State = 0,
							Desc = "交易支付失败：" + cIBPayResult.state + cIBPayResult.Message
						};
					}
				}
				return new W82RefundResult
				{
					State = -1,
					Desc = message
				};
			}
			catch (Exception ex)
			{
				GlobalHelper._Global.WriterErrorLogToDataBase("兴业通联扫码退款", "异常信息：" + ex.ToString());
				return new W82RefundResult
				{
					State = -1,
					Desc = ex.ToString()
				};
			}
		}

		/// <summary>
		/// Checks a refund using only its out_refund_no, posting to the same /query endpoint as
		/// Query. The refund states are read the same way as in RefundOrder.
		/// </summary>
		public static W82QueryResult QueryRefundOrder(string refund_sheet_no)
		{
			try
			{
				Dictionary<string, string> dictionary = new Dictionary<string, string>();
				dictionary.Add("mchId", Config.MchID);
				dictionary.Add("out_refund_no", refund_sheet_no);
				string signContent = "";
				foreach (string key in dictionary.Keys.OrderBy((string o) => o))
				{
					if (!string.IsNullOrEmpty(signContent))
					{
						signContent += "&";
					}
					signContent = signContent + key + "=" + dictionary[key];
				}
				string message = "";
				string sign = MD5Helper.GetMD5HashFromByte(Encoding.UTF8.GetBytes(signContent + "&key=" + Config.MchKey)).ToUpper();
				dictionary.Add("sign", sign);
				string response = "";
				if (HttpHelper.PostWebRequests(Config.PayUrl + "/query", JsonTools.JavaObjectToJson(dictionary), Encoding.UTF8, ref message, ref response, GlobalHelper._Global._MiddleWareArgs.HttpsTls))
				{
					CIBPayResult cIBPayResult = JsonTools.JavaJsonToObject<CIBPayResult>(response);
					if (cIBPayResult != null)
					{
						if (string.IsNullOrEmpty(cIBPayResult.status))
						{
							return new W82QueryResult
							{
								State = 0,
								TradeNO = "",
								Desc = "返回状态不能为空。"
							};
						}
						if (cIBPayResult.status == "0")
						{
							if (cIBPayResult.state == "SUCCESS" || cIBPayResult.state == "A_REFUNDIN" || cIBPayResult.state == "TC_SUCCESS")
							{
								return new W82QueryResult
								{
									State = 1,
									TradeNO = cIBPayResult.upOrderId,
									Desc = "退款成功"
								};
							}
							// Unlike the other methods, the failure Desc here carries only state
							// and omits the gateway's Message.
							return new W82QueryResult
							{
								State = 0,
								Desc = "交易支付失败：" + cIBPayResult.state
							};
						}
						if (cIBPayResult.state == "SUCCESS" || cIBPayResult.state == "A_REFUNDIN" || cIBPayResult.state == "TC_SUCCESS")
						{
							return new W82QueryResult
							{
								State = 1,
								TradeNO = cIBPayResult.upOrderId,
								Desc = "退款成功"
							};
						}
						return new W82QueryResult
						{
							State = 0,
							Desc = "交易支付失败：" + cIBPayResult.state
						};
					}
				}
				return new W82QueryResult
				{
					State = -1,
					Desc = message
				};
			}
			catch (Exception ex)
			{
				// Exceptions are logged under a refund-query category, and the full exception text
				// is returned as Desc with State -1.
				GlobalHelper._Global.WriterErrorLogToDataBase("兴业通联扫码退款查询", "异常信息：" + ex.ToString());
				return new W82QueryResult
				{
					State = -1,
					Desc = ex.ToString()
				};
			}
		}
	}
}
