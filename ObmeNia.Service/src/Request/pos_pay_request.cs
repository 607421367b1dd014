/*
 * Takes a POS payment request, builds signed trade parameters from its fields and the branch's
 * payment settings, and posts them over HTTP to a pay service, returning the outcome as JSON.
 * Execute drives the flow: Pay reads settings through DoGetPayConfig, signs the parameters and
 * hands them to its overload, which sends them through PostWebRequest and maps the decoded reply
 * into a PayResult. When the reply reports state 2 or 3, a background thread polls the same
 * service over SOAP in PayTradeQuery, using the binding cached by GetBinding, while Execute
 * returns at once. The first answer and each poll answer are each inserted as a row by
 * SavePaySult, so one payment can leave several rows.
 */
using Globals.Result;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.ServiceModel;
using System.Threading;
using ObmeNia.Service.InterFace;
using ObmeNia.Service.Models;
using ObmeNia.Service.TigerPayService;
using ObmeNia.Service.Tool;
using ObmeNia.Service.Utility;
using TigerPay.Models;

namespace ObmeNia.Service.Request
{
    /// <summary>
    /// 支付请求
    /// </summary>
    public class pos_pay_request : base_request, IRequest
    {
        /// <summary>
        /// 流水号
        /// </summary>
        public string flow_no
        {
            get;
            set;
        }
        /// <summary>
        /// 支付授权码
        /// </summary>
        public string pay_code
        {
            get;
            set;
        }
        /// <summary>
        /// 门店编号
        /// </summary>
        public string branch_no
        {
            get;
            set;
        }
        /// <summary>
        /// 付款金额
        /// </summary>
        public decimal amount
        {
            get;
            set;
        }
        /// <summary>
        /// 生成的唯一关联编号
        /// </summary>
        public string uuid
        {
            // The value is copied into both CCBID and PosID of the trade parameters, and from
            // there into the status query.
            get;
            set;
        }
        /// <summary>
        /// 订单描述
        /// </summary>
        public string orderdesc
        {
            get;
            set;
        }
        /// <summary>
        /// 是否继续查询支付状态
        /// </summary>
        private bool ContinueQueryPayState;

        public string Execute()
        {
            PayResult res = default(PayResult);
            Logs.Error("【支付金额】", "【云端】");

            // The result is saved before it is serialized, and SavePaySult replaces a null or
            // empty pay_way or trade_no with an empty string on this same object, so the returned
            // JSON shows "" for them.
            res = Pay();
            SavePaySult(res);

            // For states 2 and 3 this JSON reflects only the first reply; later states found by
            // polling reach the database but not this response.
            return JsonConvert.SerializeObject(new TigerResult<PayResult>(res));
        }

        /// <summary>
        /// 支付
        /// </summary>
        private PayResult Pay()
        {
            try
            {
                Logs.Error("【Request】", string.Concat("【支付:", flow_no));

                // Branch settings are read first; if the lookup fails, the PayConfig fields keep
                // whatever values a new PayConfig starts with.
                PayConfig Config = DoGetPayConfig();

                // The same timestamp string goes into OperTime and into the signature below, so
                // both must come from this one value.
                string OperTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

                PayTradeParameterInfo Parameter = new PayTradeParameterInfo();

                Parameter.AlipayPID = Config.alipay_p_id;
                Parameter.BranchNo = branch_no;
                Parameter.CashierNo = oper_id;
                Parameter.CCBID = uuid;
                Parameter.FlowNo = flow_no;
                Parameter.KouBeiID = Config.alipay_shopid;
                Parameter.OperTime = OperTime;
                Parameter.PayAmount = amount;
                Parameter.PayCode = pay_code;
                Parameter.PosID = uuid;
                Parameter.WechatSubMchID = Config.wechat_submchid;

                // The signed text is the operation time, the amount and the pay code joined by the
                // fixed "007" segment, passed to MD5Helper.EncryptDES with a fixed key;
                // amount.ToString() follows the current culture, so the amount's text inside the
                // signature depends on that culture.
                string Sign = MD5Helper.EncryptDES(OperTime + "007" + amount.ToString() + "007" + pay_code, "0001");
                Parameter.Sign = Sign;

                return Pay(Parameter);
            }
            catch (Exception ex)
            {

                // Any exception while building the parameters, such as a failing settings query,
                // becomes a result with pay_state 0 and the exception message instead of reaching
                // Execute.
                Logs.Error("Pay", "【Exception】" + ex.ToString());

                PayResult Result = new PayResult();

                Result.pay_state = 0;
                Result.msg = ex.Message;

                return Result;
            }
        }
        /// <summary>
        /// 提交支付请求
        /// </summary>
        /// <param name="Parameter"></param>
        private PayResult Pay(PayTradeParameterInfo Parameter)
        {
            // Amount, flow number and time are filled before the call so every failure path below
            // still returns and saves them.
            PayResult res = new PayResult();
            res.amount = Parameter.PayAmount;
            res.flow_no = Parameter.FlowNo;
            res.pay_time = Parameter.OperTime;
            try
            {
                // The parameter object is serialized to bytes, Base64-encoded and sent as one form
                // field named data; Base64 text is plain ASCII, which matches the ASCII encoding
                // used in PostWebRequest.
                var response = PostWebRequest("Pay", "data=" + Convert.ToBase64String(JsonTools.ObjectToByte(Parameter)));
                // State is false only when PostWebRequest caught an exception; then pay_state is 0
                // and msg holds that exception's message.
                if (response.State)
                {
                    if (response.Result != null)
                    {
                        // The reply body is itself Base64; it is decoded to bytes and turned back
                        // into a PayTradeResultInfo.
                        var PayResult = JsonTools.ByteToObject<PayTradeResultInfo>(Convert.FromBase64String(response.Result));
                        Logs.Debug("【Response】", JsonTools.SerializeObject(PayResult));
                        Logs.Debug("【Response】", PayResult.Msg + Environment.NewLine + string.Format("FlowNo:{0},PayAmount:{1},PosID:{2},BranchNo:{3},PayCode:{4},CashierNo:{5},PayState:{6},WechatSubMchID:{7}", Parameter.FlowNo, Parameter.PayAmount, Parameter.PosID, Parameter.BranchNo, Parameter.PayCode, Parameter.CashierNo, PayResult.PayState, Parameter.WechatSubMchID));
                        res.pay_state = PayResult.PayState;
                        // PayType is stored as its numeric value in text, e.g. an enum member
                        // whose value is 2 becomes "2".
                        res.pay_way = ((int)PayResult.PayType).ToString();
                        res.trade_no = PayResult.TradeNo;
                        res.extend_params = PayResult.ExtendParams;
                        res.msg = PayResult.Msg;
                        res.buyer = PayResult.Buyer;
                        var state = PayResult.PayState;
                        switch (state)
                        {
                            case 1://支付成功
                                Logs.Debug("【Response】", PayResult.Msg + Environment.NewLine + string.Format("FlowNo:{0},PayAmount:{1},PosID:{2},BranchNo:{3},PayCode:{4},CashierNo:{5}", Parameter.FlowNo, Parameter.PayAmount, Parameter.PosID, Parameter.BranchNo, Parameter.PayCode, Parameter.CashierNo));
                                break;
                            // States 2 and 3 start a background polling thread so this call
                            // returns without waiting; the thread catches its own exceptions
                            // because one thrown there would not reach this method's try block.
                            case 2:
                            case 3:
                                var g = new Thread(new ThreadStart(() =>
                                {
                                    try
                                    {
                                        PayTradeQuery(Parameter, PayResult.TradeNo, PayResult.PayType.ToString());
                                    }
                                    catch (Exception qe)
                                    {
                                        Logs.Error("PayTradeQuery", qe.ToString());
                                    }
                                }));
                                g.Start();
                                break;
                            // Any other state, such as 0 or a negative value, is returned as
                            // reported with no polling.
                            default:
                                break;
                        }
                    }
                    else
                    {
                        Logs.Error("Pay", response.Message);
                        res.pay_state = 0;
                        res.msg = response.Message;
                    }
                }
                else
                {
                    Logs.Error("Pay", response.Message + string.Format("FlowNo:{0},PayAmount:{1},PosID:{2},BranchNo:{3},PayCode:{4},CashierNo:{5}", Parameter.FlowNo, Parameter.PayAmount, Parameter.PosID, Parameter.BranchNo, Parameter.PayCode, Parameter.CashierNo));
                    res.pay_state = 0;
                    res.msg = response.Message;
                }
            }
            catch (Exception e)
            {
                // Here msg gets the full exception text including the stack trace, while the outer
                // Pay keeps only the message.
                Logs.Error("Pay", e.ToString());
                res.pay_state = 0;
                res.msg = e.ToString();
            }
            return res;
        }
        /// <summary>
        /// 解析伺服端回应的讯息
        /// </summary>
        /// <param name="action"></param>
        /// <param name="paramData"></param>
        /// <returns></returns>
        private static TigerPayResult<string> PostWebRequest(object action, object paramData)
        {
            try
            {
                string jsonText = string.Empty;
                var postBytes = System.Text.Encoding.ASCII.GetBytes(paramData.ToString());

                // The URL is the configured service address plus a fixed path with the action
                // appended as the last segment, e.g. action "Pay" ends the path in
                // PayService.ashx/Pay.
                System.Net.HttpWebRequest httpWebRequest = (System.Net.HttpWebRequest)System.Net.WebRequest
                    .Create(new Uri("http://"+ PayServiceAddressUrility.TigerPayServices + "/TigerPayServices/PayService.ashx/" + action));
                httpWebRequest.Method = "POST";   // 方法，大写。
                httpWebRequest.ContentType = "application/x-www-form-urlencoded";
                // ContentLength must equal the number of bytes written below; a mismatch makes the
                // request fail.
                httpWebRequest.ContentLength = postBytes.Length;      // ** 很重要 ** 与发送的数据大小一致
                System.IO.Stream stream = httpWebRequest.GetRequestStream();  // 准备发送Request
                stream.Write(postBytes, 0, postBytes.Length);    // 实际的发送
                stream.Close();       // 关闭流

                System.Net.HttpWebResponse httpWebResponse = (System.Net.HttpWebResponse)httpWebRequest.GetResponse();
                System.IO.StreamReader streamReader = new System.IO.StreamReader(httpWebResponse.GetResponseStream(), System.Text.Encoding.ASCII);

                // Before returning, every occurrence of the two characters quote and opening brace
                // and every backslash is removed from the body.
                jsonText = streamReader.ReadToEnd().Replace("\"{", "").Replace("\\", "");

                streamReader.Close();
                httpWebRequest.Abort();  // 关闭连接和流
                httpWebResponse.Close(); // 关闭连接和流
                stream.Close();


                return new TigerPayResult<string>(jsonText, true, "");
            }
            catch (Exception e)
            {
                // Errors come back as State false with an empty Result and the exception message;
                // this method does not throw.
                return new TigerPayResult<string>("", false, e.Message);
            }


        }
        /// <summary>
        /// 查询支付状态
        /// </summary>
        /// <param name="Parameter"></param>
        /// <param name="TradeNo"></param>
        /// <param name="payType"></param>
        private void PayTradeQuery(PayTradeParameterInfo Parameter, string TradeNo, string payType)
        {
            int QueryNumber = 0;
            PayTradeQueryPrarmeterInfo Query = new PayTradeQueryPrarmeterInfo();
            Query.AlipayPID = Parameter.AlipayPID;
            Query.BranchNo = Parameter.BranchNo;
            Query.CashierNo = Parameter.CashierNo;
            Query.CCBID = Parameter.CCBID;
            Query.KouBeiID = Parameter.KouBeiID;
            Query.PosID = Parameter.PosID;
            Query.WechatSubMchID = Parameter.WechatSubMchID;
            Query.TradeNo = TradeNo;

            // The flag is an instance field, reset to true at the start of each polling run and
            // changed only by the switch below.
            ContinueQueryPayState = true;
            while (ContinueQueryPayState)
            {
                // Each pass waits four seconds before querying, so the first query comes about 4 s
                // after the pay reply.
                System.Threading.Thread.Sleep(4000);

                QueryNumber += 1;
                // The counter is checked right after it is raised, so the fifth pass returns
                // before querying: at most four queries, about 16 s of waiting plus call time, and
                // then polling stops whatever the last state was.
                if (QueryNumber == 5)
                {
                    return;
                }
                // The query number sent to the service therefore runs from 1 to 4.
                Query.QueryNumber = QueryNumber;

                string PayServicesURL = "http://"+PayServiceAddressUrility.TigerPayServices+ "/TigerPayServices/PayService.asmx";
                // A new channel factory and channel are created on each pass and disposed at its
                // end; only the binding is reused between passes.
                using (ChannelFactory<ITigerPayServiceChannel> channelFactory = new ChannelFactory<ITigerPayServiceChannel>(GetBinding(), new EndpointAddress(PayServicesURL)))
                using (var channel = channelFactory.CreateChannel())
                {
                    // The query object is sent as bytes, and the Result of the call's return value
                    // is deserialized into a PayTradeQueryResult.
                    var _PayResult = JsonTools.ByteToObject<PayTradeQueryResult>(channel.Query((JsonTools.ObjectToByte(Query))).Result);

                    PayResult pr = new PayResult();
                    pr.pay_state = _PayResult.PayState;
                    pr.pay_way = payType;
                    pr.trade_no = TradeNo;
                    pr.amount = Parameter.PayAmount;
                    pr.flow_no = Parameter.FlowNo;
                    pr.pay_time = Parameter.OperTime;
                    pr.msg = _PayResult.Msg;
                    // Each poll reply is saved as its own row, whatever its state.
                    SavePaySult(pr);

                    // Only state 1 clears the flag and ends the loop; -2, -1, 2, 3 and any other
                    // value leave it true, so those keep polling until the four-query limit.
                    switch (_PayResult.PayState)
                    {
                        case -2:
                            ContinueQueryPayState = true;
                            break;
                        case -1:
                            ContinueQueryPayState = true;
                            break;
                        case 1://支付成功
                            Logs.Debug("Pay", _PayResult.Msg);
                            ContinueQueryPayState = false;
                            break;
                        case 2://支付中
                            ContinueQueryPayState = true;
                            break;
                        case 3:
                            ContinueQueryPayState = true;
                            break;
                        default:
                            break;
                    }
                }
            }
        }
        #region soap通訊
        /// <summary>
        /// TigerPay服务通讯绑定
        /// </summary>
        private System.ServiceModel.BasicHttpBinding _ClientBindIng = null;
        /// <summary>
        /// TigerPay服务通讯绑定
        /// </summary>
        /// <returns></returns>
        private BasicHttpBinding GetBinding()
        {
            try
            {
                // The binding is built on first use and then reused by this instance for every
                // polling pass.
                if (_ClientBindIng == null)
                {
                    _ClientBindIng = new BasicHttpBinding();//用来创建web服务的客户端
                    // Buffer, message and reader quota limits are set to their maximums so large
                    // replies are not rejected by the default limits.
                    _ClientBindIng.MaxBufferPoolSize = long.MaxValue;
                    _ClientBindIng.MaxReceivedMessageSize = long.MaxValue;
                    _ClientBindIng.MaxBufferSize = int.MaxValue;
                    _ClientBindIng.ReaderQuotas.MaxArrayLength = int.MaxValue;
                    _ClientBindIng.ReaderQuotas.MaxBytesPerRead = int.MaxValue;
                    _ClientBindIng.ReaderQuotas.MaxStringContentLength = int.MaxValue;
                    _ClientBindIng.ReaderQuotas.MaxDepth = int.MaxValue;
                    _ClientBindIng.ReaderQuotas.MaxNameTableCharCount = int.MaxValue;
                    // Open, receive and send each allow 20 minutes, so a stalled query can hold
                    // the polling thread that long.
                    _ClientBindIng.OpenTimeout = TimeSpan.FromMinutes(20d);
                    _ClientBindIng.ReceiveTimeout = TimeSpan.FromMinutes(20d);
                    _ClientBindIng.SendTimeout = TimeSpan.FromMinutes(20d);
                    // Streamed transfer makes messages flow as streams instead of being fully
                    // buffered first.
                    _ClientBindIng.TransferMode = TransferMode.Streamed;
                }
                return _ClientBindIng;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion
        /// <summary>
        /// 取得支付参数
        /// </summary>
        /// <returns></returns>
        private PayConfig DoGetPayConfig()
        {
            PayConfig res = new PayConfig();

            // A null branch_no becomes an empty string, and single quotes are doubled before the
            // value is concatenated into the SQL text.
            string branchNo = (branch_no ?? "").Replace("'", "''");
            // Rows must have a non-empty pay_name and match the branch number in both branch_NO
            // and branch_NO2.
            var r = DataService.GetDataForSql<System.Data.DataTable>(dbHelper, "select pay_name,up1 from dy_desk_list where pay_name !='' and branch_NO='" + branchNo + "' and branch_NO2='" + branchNo + "'");

            if (r.Result)
            {
                for (int i = 0; i < r.Data.Rows.Count; i++)
                {
                    var row = r.Data.Rows[i];
                    // Keys are lowercased so the prefix tests ignore case, e.g. "WX_Main" matches
                    // "wx_".
                    var key = row["pay_name"].ToString().ToLower();
                    var value = row["up1"].ToString();

                    // Rows with an empty name or empty up1 value are skipped and change nothing.
                    if (string.IsNullOrEmpty(key) || string.IsNullOrEmpty(value))
                    {
                        continue;
                    }

                    // The up1 value is split on commas; for a wx_ row with "a,b,c" the
                    // sub-merchant id is "b" and with fewer than three items it is "", while for
                    // an ali_ row with "p,q" the PID is "p" and with one item it is "".
                    var items = value.Split(',');
                    // Later matching rows overwrite earlier ones, so the last wx_ row and the last
                    // ali_ row decide the values.
                    if (key.StartsWith("wx_"))
                    {
                        res.wechat_submchid = items.Length >= 3 ? items[1] : "";
                    }
                    else if (key.StartsWith("ali_"))
                    {
                        res.alipay_p_id = items.Length >= 2 ? items[0] : "";
                    }
                }

            }


            // When the query fails or returns no rows, the result is returned with no fields set
            // here.
            return res;
        }
        /// <summary>
        /// 保存支付结果
        /// </summary>
        /// <param name="res"></param>
        private void SavePaySult(PayResult res)
        {
            try
            {
                string sql = "insert into rtl_pay(pay_way,flow_no,trade_no,pay_state,pay_time,amount,msg,serial_no) values(@pay_way,@flow_no,@trade_no,@pay_state,@pay_time,@amount,@msg,@serial_no)";

                List<SqlParameter> paramList = new List<SqlParameter>();
                // These replacements change the caller's object, not a copy, so the caller sees
                // the empty strings afterwards.
                if (string.IsNullOrEmpty(res.pay_way))
                {
                    res.pay_way = "";
                }
                if (string.IsNullOrEmpty(res.trade_no))
                {
                    res.trade_no = "";
                }
                // serial_no comes from the base request rather than from the result, so every row
                // written by this instance shares it.
                paramList.Add(Utility.Utility.CreateDbParameter("@serial_no", serial_no));
                paramList.Add(Utility.Utility.CreateDbParameter("@trade_no", res.trade_no));
                paramList.Add(Utility.Utility.CreateDbParameter("@flow_no", res.flow_no));
                paramList.Add(Utility.Utility.CreateDbParameter("@pay_state", res.pay_state));
                paramList.Add(Utility.Utility.CreateDbParameter("@pay_way", res.pay_way.ToString()));
                paramList.Add(Utility.Utility.CreateDbParameter("@pay_time", res.pay_time));
                paramList.Add(Utility.Utility.CreateDbParameter("@amount", res.amount));
                paramList.Add(Utility.Utility.CreateDbParameter("@msg", res.msg));

                // The insert goes to ConnectionSetting.OnlineSourceDB, a different target from
                // dbHelper used for the settings lookup.
                var saved = DataService.ExecuteNonQuery(ConnectionSetting.OnlineSourceDB, sql, paramList.ToArray());
                if (!saved.Result)
                {
                    // A failed save is logged with the serialized result and not thrown, so it
                    // never changes the payment outcome returned to the caller.
                    Logs.Error("SavePaySult", saved.ErrMessage + Environment.NewLine + JsonConvert.SerializeObject(res));
                }

            }
            catch (Exception ex)
            {
                Logs.Error("SavePaySult", ex.ToString() + Environment.NewLine + JsonConvert.SerializeObject(res));
            }
        }
        /// <summary>
        /// 动作名称
        /// </summary>
        /// <returns></returns>
        public string RequestName()
        {
            // Returns a fixed action name equal to the class name.
            return "pos_pay_request";
        }
    }
}
