/*
 * Client for a remote cloud service: each public method builds a URL from the shared static
 * FirstNetWork endpoint, sends a GET or a string-body POST through HttpHelper, and turns the JSON
 * reply into a ResultInfo or a model object via JsonTools. Calls are retried by recursion, with
 * requestNumber running from 1 to 4. Instance methods report every caught failure to DoMainTest,
 * which after enough failures moves FirstNetWork to the next entry of NetWorks, so later calls
 * from any instance go to another server. Software upgrades take two steps:
 * GetTigerSoftUpgradeInfo returns the package description, then the public
 * GetTigerSoftUpgradeContentInfo downloads its chunks in order, reports progress through
 * _UpgradeInfo and writes the joined bytes to a file. Auto actions and stopped functions are
 * filtered by a build date derived from the assembly file version.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using System.Text;
using ZaldeRix;
using Tiger.MiddleWare.Models;
using Tiger.Utility;
using TigerData.Client.Model.ClientDataModels;
using TigerData.ClientModels;

namespace Tiger.MiddleWare.Business
{
	/// <summary>
	/// The binding and the endpoint table belong to each instance, while the active endpoint and
	/// the failure log are static and shared by all instances.
	/// </summary>
	public class TigerDataHelper
	{
		/// <summary>
		/// Assigned only in GetBinding, when the binding is first built.
		/// </summary>
		private ActionHandler _ActoinHandler = null;

        #region 

        private string MainUrl = "";
        /// <summary>
        /// Base address for every request. It is static, so a rotation made by DoMainTest on any
        /// instance is seen by all instances and by the static methods. It must match one of the
        /// NetWorks values, or the rotation lookup throws.
        /// </summary>
        private static string FirstNetWork = "http://localhost:8055/MainService.svc";
        /// <summary>
        /// Rotation order keyed 1 to 4. DoMainTest relies on the keys running consecutively from 1:
        /// it treats key == Count as the last entry and otherwise looks up key + 1.
        /// </summary>
        private Dictionary<int, string> NetWorks = new Dictionary<int, string>() { 
                                                                                    {1,"http://localhost:8055/MainService.svc"},
                                                                                    {2,"http://service-b.example/TigerData/MainService.svc"},
                                                                                    {3,"http://service-a.example/TigerData/MainService.svc"},
                                                                                    {4,"http://update.example/TigerData/MainService.svc"}
                                                                                  };
        /// <summary>
        /// Shared failure log. Only false is ever added, and it is cleared every time it grows past
        /// four entries.
        /// </summary>
        private static List<bool> TestLogs = new List<bool>();

       

        /// <summary>
        /// Called from the catch blocks of the instance methods. Because every entry is false, the
        /// fifth call makes Count 5 with five failures, which passes the &gt; 2 test. So every
        /// fifth recorded failure moves to the next endpoint and empties the log.
        /// </summary>
        public void DoMainTest(string msg)
        {
            try
            {
                TestLogs.Add(false);
                if (TestLogs.Count > 4)
                {
                    if (TestLogs.FindAll(m=>!m).Count > 2)
                    {
                        // Example: if FirstNetWork is the key 2 address, key is 2, which is not
                        // Count 4, so key 3's address is taken; from key 4 it wraps to the same
                        // address as key 1. If FirstNetWork matches no value, First throws, and
                        // the empty catch swallows it before Clear runs.
                        var key = NetWorks.First(a => a.Value == FirstNetWork).Key;
                        if (key==NetWorks.Count)
                        {
                            FirstNetWork = "http://localhost:8055/MainService.svc";
                        }
                        else
                        {
                            FirstNetWork = NetWorks.First(a => a.Key == key + 1).Value;
                        }
                    }
                    // Cleared after every check past four entries, whether or not a rotation
                    // happened, so the next window starts from zero.
                    TestLogs.Clear();
                }
            }
            catch (Exception ex)
            { 
            
            }
        }

        #endregion

		#region

		/// <summary>
		/// Cached binding, built on the first GetBinding call.
		/// </summary>
		private BasicHttpBinding _ClientBindIng = null;

		/// <summary>
		/// Builds the WCF binding once and caches it; later calls return the same object, so every
		/// caller shares its settings. Size limits are raised to their type maximums and transfer
		/// is streamed. Returns null if setup throws.
		/// </summary>
		private BasicHttpBinding GetBinding()
		{
			try
			{
				if (_ClientBindIng == null)
				{
					_ClientBindIng = new BasicHttpBinding();

					#region
					_ClientBindIng.OpenTimeout = TimeSpan.FromSeconds(30);
					_ClientBindIng.SendTimeout = TimeSpan.FromSeconds(40);
					_ClientBindIng.ReceiveTimeout = TimeSpan.FromSeconds(40);

					_ClientBindIng.MaxBufferPoolSize = long.MaxValue;
					_ClientBindIng.MaxReceivedMessageSize = long.MaxValue;
					// MaxBufferSize and the reader quotas are ints, so they get int.MaxValue,
					// while the two limits above are longs.
					_ClientBindIng.MaxBufferSize = 2147483647;
					_ClientBindIng.ReaderQuotas.MaxArrayLength = 2147483647;
					_ClientBindIng.ReaderQuotas.MaxBytesPerRead = 2147483647;
					_ClientBindIng.ReaderQuotas.MaxStringContentLength = 2147483647;
					_ClientBindIng.ReaderQuotas.MaxDepth = 2147483647;
					_ClientBindIng.ReaderQuotas.MaxNameTableCharCount = 2147483647;
					_ClientBindIng.TransferMode = System.ServiceModel.TransferMode.Streamed;
					#endregion

					_ActoinHandler = new ActionHandler();
				}
				return _ClientBindIng;
			}
			catch (Exception ex)
			{
				return null;
			}
		}
		#endregion

		#region 支付宝门店授权
		/// <summary>
		/// 添加支付宝第三方服务商门店支付授权
		/// </summary>
		/// <param name="shop_id">门店id</param>
		/// <param name="httpsTls">是否使用https进行数据交换</param>
		/// <param name="requestNumber">请求次数</param>
		private ResultInfo AddAlipayOtherISVShopPayAuth1(string shop_id,  bool httpsTls,int requestNumber = 1)
		{
			try
			{
				string json = "";
				// The body is the shop id after a leading quote, sent as UTF-8. The reply is
				// parsed straight into ResultInfo, not through the byte-array form used by the
				// upgrade and notice calls.
				if (HttpHelper.PostWebRequest(FirstNetWork + "/AddAlipayOtherISVShopPayAuth", "\"" + shop_id, Encoding.UTF8, ref json, httpsTls))
				{
					ResultInfo resultInfo = JsonTools.JavaJsonToObject<ResultInfo>(json);
					return resultInfo;
				}
				// A false return from PostWebRequest ends at once with a busy result and is not
				// retried. Only exceptions trigger another try, up to four in all, after which the
				// message becomes a failed ResultInfo rather than being thrown.
				return new ResultInfo(false, "系统繁忙，稍后再试！");
			}
			catch (Exception ex)
			{
				DoMainTest(ex.Message);
				if (requestNumber < 4)
					return AddAlipayOtherISVShopPayAuth1(shop_id,  httpsTls, requestNumber + 1);
				return new ResultInfo(false, ex.Message);
			}
		}

		/// <summary>
		/// 添加支付宝第三方服务商门店支付授权
		/// </summary>
		/// <param name="shopid">门店id</param>
		/// <param name="httpTls">是否使用https进行数据交换</param>
		public W82NewRetMsg AddAlipayOtherISVShopPayAuth(string shopid, bool httpTls)
		{
			try
			{
				ResultInfo result = AddAlipayOtherISVShopPayAuth1(shopid, httpTls, 1);
				W82NewRetMsg retvalue = new W82NewRetMsg();
				// On success RetValue carries Result; on failure it is blanked. Message is copied
				// in both cases, so callers see the server or exception text.
				if (result.State)
				{
					retvalue.State = true;
					retvalue.RetValue = result.Result;
				}
				else
				{
					retvalue = new W82NewRetMsg();
					retvalue.State = false;
					retvalue.RetValue = "";
				}
				retvalue.Message = result.Message;
				return retvalue;
			}
			catch (Exception ex)
			{
				// Only Message is set here; State stays at the type's default.
				W82NewRetMsg retvalue = new W82NewRetMsg();
				retvalue.Message = ex.Message;
				return retvalue;
			}
		}

		#endregion

		#region 支付宝授权相关
		/// <summary>
		/// 获取支付宝认证地址
		/// </summary>
		/// <param name="httpsTls">是否使用https进行数据交换</param>
		public string GetAlipayAuth(string pid, string isv_appid, bool httpsTls, int requestNumber = 1)
		{
			try
			{

				// Sent as a GET with pid and isv_appid appended to the query string as given, and
				// the raw reply text is returned unparsed. After the fourth failure the exception
				// is rethrown instead of retried.
				string json = HttpHelper.GetHttp(FirstNetWork + "/GetAlipayAuth?isv_appid=" + isv_appid + "&pid=" + pid, httpsTls);
				return json;
			}
			catch (Exception ex)
			{
				DoMainTest(ex.Message);
				if (requestNumber >= 4)
					throw ex;
				return GetAlipayAuth(pid,isv_appid, httpsTls, requestNumber + 1);
			}
		}
		#endregion

		#region 获取软件更新信息
		/// <summary>
		/// 获取软件更新信息
		/// </summary> 
		/// <param name="httpstls">是否使用https进行数据交换</param>
		public TigerSoftWareInfo GetTigerSoftUpgradeInfo(TigerSoftWareInfo oldSoftInfo, bool httpstls, int requestNumber = 1)
		{
			try
			{
				string json = "";
				// The reply is a JSON array of bytes. It is turned into a byte array and then
				// deserialized into a ResultInfo whose Value holds the TigerSoftWareInfo.
				if (HttpHelper.PostWebRequest(FirstNetWork + "/CheckNewSoftVersion", "\"" + JsonTools.JavaObjectToJson(oldSoftInfo), Encoding.UTF8, ref json, httpstls))
				{
					ResultInfo resultInfo = JsonTools.ByteToObject<ResultInfo>(JsonTools.JavaJsonToObject<List<byte>>(json).ToArray(), true);
					// A server-side failure or an empty Value is thrown here and lands in the
					// catch below. It is therefore retried like a network error and counts toward
					// endpoint rotation.
					if (!resultInfo.State)
					{
						throw new Exception(resultInfo.Message);
					}

					if (resultInfo.Value == null)
						throw new Exception(resultInfo.Message);
					else
						return resultInfo.Value as TigerSoftWareInfo;


				}
				// A false return from PostWebRequest yields null with no retry, so callers must
				// handle null apart from an exception.
				return null;
			}
			catch (Exception ex)
			{
				DoMainTest(ex.Message);
				if (requestNumber >= 4)
					throw new Exception(ex.Message.Replace("A task was canceled.", ""));
				return GetTigerSoftUpgradeInfo(oldSoftInfo, httpstls, requestNumber + 1);
			}
		}
		#endregion
		#region 获取软件更新内容信息
		/// <summary>
		/// 获取软件更新内容信息
		/// </summary> 
		/// <param name="httpstls">是否使用https进行数据交换</param>
		private TigerSoftWareUpgradeContentInfo GetTigerSoftUpgradeContentInfo(int flow_id, string md5, bool httpstls, int requestNumber = 1)
		{
			try
			{
				string json = "";
				// flow_id is the zero-based chunk index supplied by the download loop, and md5
				// identifies the package.
				if (HttpHelper.PostWebRequest(FirstNetWork + "/DownLoadSoftContent", "{\"flow_id\":" + flow_id + ",\"md5\":\"" + md5, Encoding.UTF8, ref json, httpstls))
				{
					ResultInfo resultInfo = JsonTools.ByteToObject<ResultInfo>(JsonTools.JavaJsonToObject<List<byte>>(json).ToArray(), true);
					if (!resultInfo.State)
					{
						throw new Exception(resultInfo.Message);
					}

					if (resultInfo.Value == null)
						throw new Exception(resultInfo.Message);
					else
						return resultInfo.Value as TigerSoftWareUpgradeContentInfo;


				}
				return null;
			}
			catch (Exception ex)
			{
				DoMainTest(ex.Message);
				if (requestNumber >= 4)
					throw new Exception(ex.Message.Replace("A task was canceled.", ""));
				return GetTigerSoftUpgradeContentInfo(flow_id, md5, httpstls, requestNumber + 1);
			}
		}

		/// <summary>
		/// 获取软件更新内容信息
		/// </summary> 
		/// <param name="httpstls">是否使用https进行数据交换</param>
		public void GetTigerSoftUpgradeContentInfo(TigerSoftWareInfo newSoftInfo, string fileName, bool httpstls)
		{
			// Downloads chunks 0 to DataNumber - 1 one after another, each with its own four-try
			// retry. Results are reported only through _UpgradeInfo, not a return value. The first
			// chunk that still fails ends the method with an error event, and no file is written.
			try
			{
				JsonTools.JavaObjectToJson(newSoftInfo);
				if (_UpgradeInfo != null)
				{
					// The first event resets the listener to no error and zero progress.
					_UpgradeInfo(null, new UpgradeArgs() { IsDownSoftContentErrorState = false, IsDownSoftContentErrorMessag = "", DownLoadSoftContentpProgressMessage = "", DownLoadSoftContentpProgress = 0 });
				}
				List<byte> bts = new List<byte>();
				for (int i = 0; i < newSoftInfo.DataNumber; i++)
				{
					if (_UpgradeInfo != null)
					{
						// Progress is i * 100 / DataNumber in integer arithmetic, reported before
						// chunk i is fetched. With DataNumber 8 and i 3 it is 37; 100 is reported
						// only after the file is written.
						_UpgradeInfo(null, new UpgradeArgs() { DownLoadSoftContentpProgressMessage = string.Format("正在下载升级包：{0}M / {1}M", newSoftInfo.DataTotalCount / 1024, i * newSoftInfo.DataUnitCount, newSoftInfo.DataTotalCount / 1024 - i * newSoftInfo.DataUnitCount), DownLoadSoftContentpProgress = i * 100 / newSoftInfo.DataNumber });
					}
					try
					{
						// When the request yields false without an exception, the helper returns
						// null and reading Content throws. This catch then reports it like any
						// other failure.
						TigerSoftWareUpgradeContentInfo contentinfo = GetTigerSoftUpgradeContentInfo(i, newSoftInfo.FileMd5, httpstls, 1); 
						bts.AddRange(contentinfo.Content.ToList());
					}
					catch (Exception ex)
					{
						if (_UpgradeInfo != null)
						{
							_UpgradeInfo(null, new UpgradeArgs() { DownLoadSoftContentpProgressMessage = string.Format("正在下载升级包：{0}M / {1}M", newSoftInfo.DataTotalCount / 1024, i * newSoftInfo.DataUnitCount, newSoftInfo.DataTotalCount / 1024 - i * newSoftInfo.DataUnitCount), DownLoadSoftContentpProgress = i * 100 / newSoftInfo.DataNumber, IsDownSoftContentErrorState = true, IsDownSoftContentErrorMessag = new StringBuilder("升级包内容下载出错，原因：").Append(ex.Message).AppendFormat("，该升级包文件位置[{0}]", i).ToString() });
						}
						return;
					}
				}
				// The joined byte count must equal DataTotalCount exactly. An empty package is
				// rejected even when DataTotalCount is 0.
				if (bts.Count == newSoftInfo.DataTotalCount && bts.Count!=0)
				{
					// fileName is appended directly to the application base directory.
					string file = AppDomain.CurrentDomain.BaseDirectory + fileName;
					string message = "";
					if (FileHelper.CreateFile(file, bts.ToArray(), ref message))
					{
						if (_UpgradeInfo != null)
						{
							// Success is signalled only by this event with progress 100.
							_UpgradeInfo(null, new UpgradeArgs() { DownLoadSoftContentpProgress = 100, DownLoadSoftContentpProgressMessage = "正在核实升级包！" });
						}
					}
					else
					{
						if (_UpgradeInfo != null)
						{
							_UpgradeInfo(null, new UpgradeArgs() { IsDownSoftContentErrorState = true, IsDownSoftContentErrorMessag =message });
						}
					}
				}
				else
				{
					if (_UpgradeInfo != null)
					{
						_UpgradeInfo(null, new UpgradeArgs() { IsDownSoftContentErrorState = true, IsDownSoftContentErrorMessag = "升级包完整性验证失败，请重新下载！" });
					}
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}
		#endregion

		/// <summary>
		/// Public delegate field, raised with a null sender for every progress, success and error
		/// report of the download. Each raise checks it for null first.
		/// </summary>
		public EventHandler<UpgradeArgs> _UpgradeInfo;


		#region 获取通知
		/// <summary>
		/// 根据程序文件版本返回其日期
		/// </summary>
		/// <returns>版本日期</returns>
		private string GetVersionTime()
		{
			// Reads the file version and takes the five characters after its first two dotted
			// parts: the first two digits give the year as 20YY, and the rest give the day of the
			// year. For a third part of 15032, the digits 15 are prefixed with 20 to form the
			// year, and day 32 adds 31 days to January 1, giving February 1 of that year.
			try
			{
				object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(System.Reflection.AssemblyFileVersionAttribute), false);
				if (attributes.Length != 0)
				{
					string version = (attributes[0] as System.Reflection.AssemblyFileVersionAttribute).Version;
					string mainVersion = version.Substring(0, version.IndexOf('.', version.IndexOf('.') + 1));
					// Substring takes exactly five characters, so a shorter third part throws and
					// the fallback string is returned.
					version = version.Substring(mainVersion.Length + 1, 5);
					int number = 0;
					if (int.TryParse("20" + version.Substring(0, 2), out number))
					{
						DateTime buildDate = new DateTime(number, 1, 1);
						// A day count that is not numeric or is above 365 leaves January 1 of the
						// year.
						if (int.TryParse(version.Substring(2, version.Length - 2), out number) && number <= 365)
						{
							buildDate = buildDate.AddDays(number - 1);
						}
						return buildDate.ToString("yyyyMMdd");
					}
				}

				// Fixed fallback, returned as is when there is no file version attribute or the
				// year digits are not numeric.
				return "2014121618080000";
			}
			catch (Exception ex)
			{
				return "2014121618080000";
			}
		}
		/// <summary>
		/// 返回某客户端接收的公告
		/// </summary>
		/// <param name="rigthsStr"> 版本权限</param>
		/// <returns>客户端公告信息</returns>
		public List<TigerAnnounceInfo> GetTigerAnnounce(string versionDate, string rigthsStr, bool httpstls, int requestNumber = 1)
		{
			// The version date comes from the caller here, not from GetVersionTime. A failed State
			// or null Value is thrown and retried; after the fourth try the exception is rethrown,
			// and a false POST gives null.
			try
			{
				string json = "";
				if (HttpHelper.PostWebRequest(FirstNetWork + "/GetTigerAnnounce", "\"" + versionDate + "\"{\"rigthsStr\":\"" + rigthsStr, Encoding.UTF8, ref json, httpstls))
				{
					ResultInfo resultInfo = JsonTools.ByteToObject<ResultInfo>(JsonTools.JavaJsonToObject<List<byte>>(json).ToArray(), true);
					if (!resultInfo.State)
					{
						throw new Exception(resultInfo.Message);
					}

					if (resultInfo.Value == null)
						throw new Exception(resultInfo.Message);
					else
						return resultInfo.Value as List<TigerAnnounceInfo>;


				}
				return null;
			}
			catch (Exception ex)
			{
				DoMainTest(ex.Message);
				if (requestNumber >= 4)
					throw ex;
				return GetTigerAnnounce(versionDate, rigthsStr, httpstls, requestNumber + 1);
			}
		}

		/// <summary>
		/// 返回某客户端的自动编号
		/// </summary>
		/// <param name="serial_no">序列号</param>
		/// <param name="type">类型</param>
		public string GetTigerNormalAction(string serial_no, string type, bool httpstls, int requestNumber = 1)
		{
			try
			{
				string json = "";
				if (HttpHelper.PostWebRequest(FirstNetWork + "/GetAutoNo", "\"" + serial_no + "\",\"" + type, Encoding.UTF8, ref json, httpstls))
				{
					// Deserialized with false as the second argument, while the other byte-array
					// replies here pass true.
					ResultInfo resultInfo = JsonTools.ByteToObject<ResultInfo>(JsonTools.JavaJsonToObject<List<byte>>(json).ToArray(),false);
					if (!resultInfo.State)
					{
						throw new Exception(resultInfo.Message);
					}

					// Only Result is used; an empty or null Result gives an empty string, while a
					// false POST returns null.
					return string.IsNullOrEmpty(resultInfo.Result)?"":resultInfo.Result.ToString(); ;
				}
				return null;
			}
			catch (Exception ex)
			{
				DoMainTest(ex.Message);
				if (requestNumber >= 4)
					throw ex;
				return GetTigerNormalAction(serial_no, type, httpstls, requestNumber + 1);
			}
		}


		/// <summary>
		/// 返回某客户端自动操作
		/// </summary>
		public List<TigerAutoActionInfo> GetTigerAutoAction(string rigthsStr, bool httpstls, int requestNumber = 1)
		{
			try
			{
				string json = "";
				// The version date sent is this assembly's build date from GetVersionTime, so the
				// server's answer depends on the running build.
				if (HttpHelper.PostWebRequest(FirstNetWork + "/GetAtuoAction", "\"" + GetVersionTime() + "\"{\"rigthsStr\":\"" + rigthsStr, Encoding.UTF8, ref json, httpstls))
				{
					ResultInfo resultInfo = JsonTools.ByteToObject<ResultInfo>(JsonTools.JavaJsonToObject<List<byte>>(json).ToArray(),true);
					if (!resultInfo.State)
					{
						throw new Exception(resultInfo.Message);
					}

					if (resultInfo.Value == null)
						throw new Exception(resultInfo.Message);
					else
						return resultInfo.Value as List<TigerAutoActionInfo>;


				}
				return null;
			}
			catch (Exception ex)
			{
				DoMainTest(ex.Message);
				if (requestNumber >= 4)
					throw ex;
				return GetTigerAutoAction(rigthsStr, httpstls, requestNumber + 1);
			}
		}

		/// <summary>
		/// 返回禁用某客户端接收的功能
		/// </summary>
		public List<TigerStopFunctionInfo> GetTigerStopFunctions(string rigthsStr, bool httpstls, int requestNumber = 1)
		{
			try
			{
				string json = "";
				// Same request shape and retry rules as GetTigerAutoAction, against a different
				// operation.
				if (HttpHelper.PostWebRequest(FirstNetWork + "/GetStopFunctions", "\"" + GetVersionTime() + "\"{\"rigthsStr\":\"" + rigthsStr, Encoding.UTF8, ref json, httpstls))
				{
					ResultInfo resultInfo = JsonTools.ByteToObject<ResultInfo>(JsonTools.JavaJsonToObject<List<byte>>(json).ToArray(), true);
					if (!resultInfo.State)
					{
						throw new Exception(resultInfo.Message);
					}

					if (resultInfo.Value == null)
						throw new Exception(resultInfo.Message);
					else
						return resultInfo.Value as List<TigerStopFunctionInfo>;


				}
				return null;
			}
			catch (Exception ex)
			{
				DoMainTest(ex.Message);
				if (requestNumber >= 4)
					throw ex;
				return GetTigerStopFunctions(rigthsStr, httpstls, requestNumber + 1);
			}
		}

		/// <summary>
		/// 异常解决方案
		/// </summary>
		public List<string> GetSoftWareExceptionSolution(string exception)
		{
			try
			{
				// Returns a new empty list for every input; the argument is not read and no
				// request is made.
				return new List<string>();
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}
		#endregion

		#region 获取历史开票信息
		/// <summary>
		/// 获取历史开票信息
		/// </summary> 
		/// <param name="httpstls">是否使用https进行数据交换</param>
		public ResultInfo GetInvoiceRegister(string head_no, bool httpstls, int requestNumber = 1)
		{
			try
			{
				ResultInfo resultInfo = null;
				string json = "";
				if (HttpHelper.PostWebRequest(FirstNetWork + "/GetPayHistory", "\"" + head_no, Encoding.UTF8, ref json, httpstls))
				{
					// Uses the JavaJsonToObject overload that takes the byte array and a flag,
					// where the other byte-array replies use ByteToObject.
					resultInfo = JsonTools.JavaJsonToObject<ResultInfo>(JsonTools.JavaJsonToObject<List<byte>>(json).ToArray(), true);
				}
				else
				{
					resultInfo = null;
				}

				return resultInfo;
			}
			catch (Exception ex)
			{
				DoMainTest(ex.Message);
				// After the fourth failure null is returned instead of throwing, so null means
				// either a false POST or exhausted retries.
				if (requestNumber >= 4)
					return null;
				return GetInvoiceRegister(head_no, httpstls, requestNumber + 1);
			}
		}

		/// <summary>
		/// 获取历史开票信息 over plain http, for callers without an instance.
		/// </summary>
		public static ResultInfo GetInvoiceRegister(string head_no, int requestNumber)
		{
			// Always plain http. requestNumber is passed through, so a caller starting at 4 gets a
			// single try. Each call builds a new instance, whose failures still feed the shared
			// static rotation log.
			return new TigerDataHelper().GetInvoiceRegister(head_no, false, requestNumber);
		}
		#endregion

		#region 自助终端在线注册
		/// <summary>
		/// 查询序列号的在线注册信息 (self-service terminals); State false when the cloud cannot be
		/// reached after four tries.
		/// </summary>
		/// <param name="serial_no">序列号</param>
		/// <param name="requestNumber">请求次数</param>
		public static ResultInfo GetTigerOnLineRegister(string serial_no, int requestNumber = 1)
		{
			try
			{
				string json = "";
				// Static, so failures are not reported to DoMainTest and do not advance the
				// rotation, though it still uses whichever FirstNetWork the instances have chosen.
				// Always plain http.
				if (HttpHelper.PostWebRequest(FirstNetWork + "/GetTigerOnLineRegister", "\"" + serial_no, Encoding.UTF8, ref json, false))
				{
					return JsonTools.JavaJsonToObject<ResultInfo>(json);
				}
				return new ResultInfo(false, "系统繁忙，稍后再试！");
			}
			catch (Exception ex)
			{
				if (requestNumber < 4)
					return GetTigerOnLineRegister(serial_no, requestNumber + 1);
				return new ResultInfo(false, ex.Message);
			}
		}
		#endregion

		#region 其他服务商门店开通状态
		/// <summary>
		/// 查询其他服务商门店的支付开通状态; shopids is the JSON list of shop ids, Result lists
		/// the states (';' between entries). State false when the cloud cannot be reached after
		/// four tries.
		/// </summary>
		public static ResultInfo CheckAlipayOtherISVShopPay(string shopids, int requestNumber = 1)
		{
			try
			{
				string json = "";
				// Same retry and result shape as GetTigerOnLineRegister: a false POST gives a busy
				// result at once, and exceptions retry up to four tries before becoming a failed
				// ResultInfo.
				if (HttpHelper.PostWebRequest(FirstNetWork + "/CheckAlipayOtherISVShopPay", "\"" + shopids, Encoding.UTF8, ref json, false))
				{
					return JsonTools.JavaJsonToObject<ResultInfo>(json);
				}
				return new ResultInfo(false, "系统繁忙，稍后再试！");
			}
			catch (Exception ex)
			{
				if (requestNumber < 4)
					return CheckAlipayOtherISVShopPay(shopids, requestNumber + 1);
				return new ResultInfo(false, ex.Message);
			}
		}
		#endregion
	}
}
