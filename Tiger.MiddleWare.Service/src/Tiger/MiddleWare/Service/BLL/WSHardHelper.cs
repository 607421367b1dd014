/*
 * Wraps a remote payment gateway for the middleware. It looks up a member level for a seller,
 * opens a payment for a sheet number, then collects, queries and refunds it, and hands back every
 * outcome as a JSON string with a success flag instead of throwing. Each outbound request carries
 * an Authorization header built by sign, which hashes the request body together with the app key
 * and secret read once in the static constructor. Create sends a 19-character open_id to
 * MicroCreate and a second gateway, and tags the resulting pay id with the "hardware_pay_defalt"
 * prefix. Pay, Query and Refund look for that prefix to route each payment back to its Micro
 * counterpart. The static sheets map links a sheet number to the pay id last created for it, so
 * later calls may pass an empty pay_id.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Newtonsoft.Json;
using ZaldeRix;
using LitJson;
using System.Web;
using System.Collections;
using Tiger.MiddleWare.Business;

namespace Tiger.MiddleWare.Service.BLL
{
    /// <summary>
    /// Holds no instance state: the credentials and the sheet map are static, so every caller in
    /// the process shares them.
    /// </summary>
    class WSHardHelper
    {
        /// <summary>
        /// 淘宝APPKEY
        /// </summary>
        private static object app_id;
        /// <summary>
        /// 淘宝APPSEC
        /// </summary>
        private static object app_sec;
        /// <summary>
        /// 存储流水号
        /// </summary>
        private static Dictionary<string, string> sheets;


        /// <summary>
        /// Runs once before the first use of the class and is the only place the credentials are
        /// assigned, so a changed system option takes effect only after the process restarts.
        /// </summary>
        static WSHardHelper()
        {
            app_id = GlobalHelper._Global.GetSysOptionValue("HardWareTaoBaoAppKey", "");
            app_sec = GlobalHelper._Global.GetSysOptionValue("HardWareTaoBaoAppSec", "");

            // Maps sheet number to pay id, with the prefix kept for Micro payments. Create and
            // MicroCreate write it through the indexer, so a repeated sheet number overwrites the
            // older pay id. Pay, Query and Refund read it only when their pay_id is empty. It
            // lives only in process memory.
            sheets = new Dictionary<string, string>();
        }

        /// <summary>
        /// 签名
        /// </summary>
        /// <param name="body"></param>
        /// <returns></returns>
        private static string sign(object body)
        {
            // Produces the text that follows "Sign " in the Authorization header. It collects four
            // parameters, sorts their keys, joins them as key=value pairs separated by "&", and
            // appends a sign pair computed from that query plus the secret. body must be a string:
            // the cast throws otherwise, and each public caller's own catch turns that into
            // failure JSON.
            try
            {
                Hashtable parameters = new Hashtable();
                parameters.Add("app_key", app_id);
                // The GUID in "N" form (32 hex digits, no hyphens) differs on every call, so two
                // signatures over the same body never match.
                parameters.Add("timestamp", Guid.NewGuid().ToString("N"));
                // Whole seconds since the Unix epoch as converted to local time; the cast to long
                // drops the fraction, so 90.9 seconds becomes 90.
                parameters.Add("_t", (long)(DateTime.Now
                    - TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1))).TotalSeconds);
                // The body enters the signature only as the MD5 of its UTF-8 bytes. For that
                // reason, callers serialize the very same object both for signing and for posting.
                parameters.Add("_b_body", MD5Helper.GetMD5HashFromByte(
                    Encoding.UTF8.GetBytes((string)body)));

                // Hashtable enumeration order is not fixed; sorting with the default comparer
                // gives a repeatable order for the signed query.
                ArrayList akeys = new ArrayList(parameters.Keys);
                akeys.Sort();
                string query = "";
                foreach (string k in akeys)
                {
                    if(k != null)
                    {
                        if (k != "" && k != "sign")
                        {
                            // The separator is added only before the second and later pairs, so
                            // the query never starts with "&".
                            if(query != "")
                            {
                                query = query + "&";
                            }
                            query = query + k + "=" + parameters[k];
                        }
                    }
                }

                // With query "a=1&b=2" and secret "s", the result is "a=1&b=2&sign=" followed by
                // the MD5 of "a=1&b=2s". The secret is hashed but never placed in the text itself.
                return query + "&sign=" + MD5Helper.GetMD5HashFromByte(Encoding.UTF8.GetBytes(query + app_sec));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 获取淘宝VIP信息
        /// </summary>
        /// <param name="userid"></param>
        /// <returns></returns>
        public static string GetVipInfo(object userid)
        {
            // Returns JSON with success and msg. On the remote path it first resolves the nickname
            // to a seller record, then fetches that seller's level and merges it into the record.
            // streams keeps the last response body so the failure message can show it.
            string streams = "";
            Dictionary<string, object> rep = null, resItem = null;
            string res = "";
            Dictionary<string, decimal> vip_level = null;
            try
            {
                // A 19-character userid is answered locally with no request: level "0", pay_type
                // and pay_sdk "hardware_pay", and the userid echoed as sell_id. A non-string
                // userid makes the cast throw, which lands in the catch.
                if (((string)userid).Length == 19)
                {
                    res = JsonTools.JavaObjectToJson(new Dictionary<string, object>() { { "success", true },
                        { "vip_level", "0" }, { "msg", "获取成功！" },
                        { "sell_id", userid }, { "pay_type", "hardware_pay" },
                        { "pay_sdk", "hardware_pay" } });
                }
                else
                {

                    // First lookup, by nickname; the userid is placed in the query string as given
                    // and is also the text that gets signed.
                    streams = HttpHelper.GetHttp($"https://api.payhub.example/Api/User/Taobao?nick={userid}",
                        new Dictionary<string, string>() { { "Authorization", 
                        "Sign " + sign(userid) } },
                        GlobalHelper._Global._MiddleWareArgs.HttpsTls);


                    rep = JsonTools.JavaJsonToObject<Dictionary<string, object>>(streams);

                    // A reply counts as good only when it has a "code" whose text, lower-cased,
                    // equals "ok"; "OK" and "Ok" also pass.
                    if (rep.ContainsKey("code") && rep["code"].ToString().ToLower().Equals("ok"))
                    {
                        if (rep.ContainsKey("data") && rep["data"] != null)
                        {
                            // The data object is serialized and parsed again to obtain a plain
                            // dictionary. That dictionary becomes the returned JSON, so every
                            // field the gateway sent in it reaches the caller.
                            resItem = JsonTools.JavaJsonToObject<Dictionary<string, object>>(
                                JsonTools.JavaObjectToJson(rep["data"]));

                            if (resItem.ContainsKey("sell_id") && resItem["sell_id"] != null)
                            {
                                // Second lookup, by the sell_id from the first reply, signed over
                                // that id string.
                                streams = HttpHelper.GetHttp($"https://api.payhub.example/Api/User/Taobao?userId={resItem["sell_id"].ToString()}",
                                    new Dictionary<string, string>()
                                    { { "Authorization",
                                    "Sign " + sign(resItem["sell_id"].ToString()) } },
                                    GlobalHelper._Global._MiddleWareArgs.HttpsTls);

                                rep = JsonTools.JavaJsonToObject<Dictionary<string, object>>(streams);

                                if (rep.ContainsKey("code") && rep["code"].ToString().ToLower().Equals("ok"))
                                {
                                    if (rep.ContainsKey("data") && rep["data"] != null)
                                    {
                                        // This data is parsed as string-to-decimal, so every field
                                        // in it must convert to a number; any other field throws
                                        // and the catch returns the failure JSON.
                                        vip_level = JsonTools.JavaJsonToObject<Dictionary<string, decimal>>(
                                            JsonTools.JavaObjectToJson(rep["data"]));

                                        if (vip_level.ContainsKey("vip_level"))
                                        {
                                            // Add throws if the first reply's data already holds
                                            // vip_level, success or msg; that case also ends in
                                            // the catch.
                                            resItem.Add("vip_level", vip_level["vip_level"]);
                                            resItem.Add("success", true);
                                            resItem.Add("msg", "获取成功！");

                                            res = JsonTools.JavaObjectToJson(resItem);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // Any unmet check on the remote path leaves res empty. The failure message then
                // carries the last body received, which is the second reply if the second request
                // was made.
                if (string.IsNullOrEmpty(res))
                {
                    res = JsonTools.JavaObjectToJson(new { success = false, msg = $"获取当前业务员VIP信息失败：{streams}" });
                }
            }
            catch (Exception ex)
            {
                // The full exception goes to the error log, while the caller sees only its
                // message.
                GlobalHelper._Global.WriterErrorLogToDataBase("Business.WSHardWare",
                    $"获取淘宝VIP信息出错：{ex.ToString()}");
                res = JsonTools.JavaObjectToJson(new { success = false, msg = $"获取淘宝VIP信息失败：{ex.Message}" });
            }
            return (res);
        }

        /// <summary>
        /// 创建微信二维码id
        /// </summary>
        /// <param name="sheet_no">流水号</param>
        /// <param name="open_id">微信二维码id</param>
        /// <param name="amount">金额</param>
        /// <returns></returns>
        public static string Create(object sheet_no, object open_id, decimal amount)
        {
            // Opens a payment and returns JSON with success, msg, pay_id and need_confirm. On the
            // main path the pay id is stored in sheets as soon as the gateway returns it. When the
            // gateway asks for it, a confirm request follows, and its result decides success.
            DateTime dateTime;
            string resStream = "", streams, pay_id;
            Dictionary<string, object> res;
            try
            {
                // A 19-character open_id is routed to the other gateway; the cast throws for a
                // non-string, which is caught below.
                if (((string)open_id).Length == 19)
                {
                    resStream = MicroCreate(sheet_no, open_id, amount);
                }
                else
                {
                    // device_id, t, nonce_str and f are fixed values sent with every order on this
                    // path.
                    var item = new { open_id = (string)open_id, sheet_no = (string)sheet_no,
                        amount = amount, t = "wechat_h5_url", device_id = "Tiger",
                        nonce_str = "", f = "hex" };

                    // Taken before the request so the pay log shows both send and return times.
                    dateTime = DateTime.Now;

                    // The posted body and the signed body come from two serializations of one
                    // object, keeping the MD5 inside the signature equal to the bytes sent.
                    streams = ZaldeRix.HttpHelper.PostWebRequest(
                        $"https://api.payhub.example/Api/Trans/Pay",
                        JsonTools.JavaObjectToJson(item),
                        new Dictionary<string, string>() { { "Authorization",
                        "Sign " + sign(JsonTools.JavaObjectToJson(item)) } },
                        Encoding.UTF8, GlobalHelper._Global._MiddleWareArgs.HttpsTls, "POST");

                    // The raw reply is logged before it is parsed, so even a reply that fails to
                    // parse stays on record.
                    GlobalHelper._Global.WriterPayLogToDataBase($"开单时间：{dateTime.ToString("yyyy-MM-dd HH:mm:ss")}\r\n返回时间：{DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")}\r\n流水号：{(string)sheet_no}\r\n开单参数：{JsonTools.JavaObjectToJson(item)}\r\n返回信息：",
                        streams);

                    res = JsonTools.JavaJsonToObject<Dictionary<string, object>>(streams);

                    if (res.ContainsKey("code") && res["code"].ToString().ToLower().Equals("ok"))
                    {
                        // A good reply with no "data" key throws here on the indexer and ends in
                        // the catch.
                        res = JsonTools.JavaJsonToObject<Dictionary<string, object>>(
                            JsonTools.JavaObjectToJson(res["data"]));

                        bool isBool;

                        // Missing need_confirm means no confirm step. When present, its text goes
                        // through bool.Parse, so "True" or "false" are accepted but "1" throws.
                        if (!res.ContainsKey("need_confirm"))
                        {
                            isBool = false;
                        }
                        else
                        {
                            isBool = bool.Parse(res["need_confirm"].ToString());
                        }

                        // The reply must carry pay_id; without it the indexer throws.
                        pay_id = res["pay_id"].ToString();

                        // Stored before any confirm step, so the mapping survives even when
                        // confirmation fails, and Pay, Query and Refund can still find it.
                        sheets[(string)sheet_no] = pay_id;

                        if (isBool)
                        {
                            dateTime = DateTime.Now;

                            // The confirm request carries only the pay id, signed the same way as
                            // the order.
                            streams = ZaldeRix.HttpHelper.PostWebRequest(
                                $"https://api.payhub.example/Api/Trans/Confirm",
                                JsonTools.JavaObjectToJson(new { pay_id = pay_id }),
                                new Dictionary<string, string>() { { "Authorization",
                                "Sign " + sign(JsonTools.JavaObjectToJson(new { pay_id = pay_id })) } },
                                Encoding.UTF8, GlobalHelper._Global._MiddleWareArgs.HttpsTls, "POST");

                            GlobalHelper._Global.WriterPayLogToDataBase($"确认时间：{dateTime.ToString("yyyy-MM-dd HH:mm:ss")}\r\n返回时间：{DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")}\r\n流水号：{(string)sheet_no}\r\n开单参数：{pay_id}\r\n返回信息：",
                                streams);

                            res = JsonTools.JavaJsonToObject<Dictionary<string, object>>(streams);

                            if (res.ContainsKey("code") && res["code"].ToString().ToLower().Equals("ok"))
                            {
                                resStream = JsonTools.JavaObjectToJson(new
                                {
                                    success = true,
                                    msg = "开单信息获取成功！",
                                    pay_id = pay_id,
                                    need_confirm = isBool
                                });
                            }
                            else
                            {
                                // The failure reply keeps pay_id and need_confirm so the caller
                                // still knows which payment it concerns. The text comes from the
                                // reply's "msg" key, whose absence throws into the catch.
                                resStream = JsonTools.JavaObjectToJson(new
                                {
                                    success = false,
                                    msg = $"开单失败！{res["msg"]}",
                                    pay_id = pay_id,
                                    need_confirm = isBool
                                });
                            }
                        }
                        else
                        {
                            resStream = JsonTools.JavaObjectToJson(new
                            {
                                success = true,
                                msg = "开单信息获取成功！",
                                pay_id = pay_id,
                                need_confirm = isBool
                            });
                        }
                    }
                    else
                    {
                        // The gateway's whole reply body is passed back as the message.
                        resStream = JsonTools.JavaObjectToJson(new
                        {
                            success = false,
                            msg = streams
                        });
                    }
                }
            }
            catch (Exception ex)
            {
                // Logs the full exception; the caller gets only its message.
                GlobalHelper._Global.WriterErrorLogToDataBase("Business.WSHardWare", $"开单失败！{ex.ToString()}");

                resStream = JsonTools.JavaObjectToJson(new { success = false, msg = $"开单失败！{ex.Message}" });
            }
            return (resStream);
        }

        /// <summary>
        /// 创建微信二维码id（使用初代硬件中间件网关）
        /// </summary>
        /// <param name="sheet_no">流水号</param>
        /// <param name="open_id">微信二维码id</param>
        /// <param name="amount">金额</param>
        /// <returns></returns>
        private static string MicroCreate(object sheet_no, object open_id, decimal amount)
        {
            // Same flow as Create, against a plain-HTTP gateway, with store_id in place of
            // device_id and no confirm step.
            DateTime dateTime;
            string resStream = "", streams, pay_id;
            Dictionary<string, object> res;
            try
            {
                var item = new { open_id = (string)open_id, sheet_no = (string)sheet_no,
                    amount = amount, t = "wechat_h5_url", store_id = "Tiger",
                    nonce_str = "", f = "hex" };

                dateTime = DateTime.Now;

                streams = ZaldeRix.HttpHelper.PostWebRequest(
                    $"http://203.0.113.10:9999/Api/WeChatPay/CreateQr",
                    JsonTools.JavaObjectToJson(item),
                    new Dictionary<string, string>() { { "Authorization",
                    "Sign " + sign(JsonTools.JavaObjectToJson(item)) } },
                    Encoding.UTF8, GlobalHelper._Global._MiddleWareArgs.HttpsTls, "POST");

                GlobalHelper._Global.WriterPayLogToDataBase($"开单时间：{dateTime.ToString("yyyy-MM-dd HH:mm:ss")}\r\n返回时间：{DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")}\r\n流水号：{(string)sheet_no}\r\n开单参数：{JsonTools.JavaObjectToJson(item)}\r\n返回信息：",
                    streams);

                res = JsonTools.JavaJsonToObject<Dictionary<string, object>>(streams);

                // Same "ok" check as everywhere else in the class: "code" compared
                // case-insensitively, and "data" required, or the indexer throws.
                if (res.ContainsKey("code") && res["code"].ToString().ToLower().Equals("ok"))
                {
                    res = JsonTools.JavaJsonToObject<Dictionary<string, object>>(
                        JsonTools.JavaObjectToJson(res["data"]));

                    // Adds the marker the other methods use for routing. A gateway pay_id of "123"
                    // becomes "hardware_pay_defalt123"; MicroQuery and MicroRefund remove the
                    // marker before sending.
                    pay_id = "hardware_pay_defalt" + res["pay_id"].ToString();

                    sheets[(string)sheet_no] = pay_id;

                    // need_confirm is always false here, since this gateway has no confirm call.
                    resStream = JsonTools.JavaObjectToJson(new
                    {
                        success = true,
                        msg = "开单信息获取成功！",
                        pay_id = pay_id,
                        need_confirm = false
                    });
                }
                else
                {
                    // On any reply not marked "ok", the raw body becomes the message.
                    resStream = JsonTools.JavaObjectToJson(new { success = false, msg = streams });
                }
            }
            catch (Exception ex)
            {
                GlobalHelper._Global.WriterErrorLogToDataBase("Business.WSHardWare", $"开单信息获取失败！{ex.ToString()}");

                resStream = JsonTools.JavaObjectToJson(new { success = false, msg = $"开单信息获取失败！{ex.Message}" });
            }
            return (resStream);
        }


        /// <summary>
        /// 收款
        /// </summary>
        /// <param name="sheet_no"></param>
        /// <param name="pay_id"></param>
        /// <param name="code"></param>
        /// <returns></returns>
        public static string Pay(object sheet_no, object pay_id, object code)
        {
            // Collects a payment for a pay id, falling back to the pay id stored for sheet_no.
            // pay_mode is always 0.
            int pay_mode = 0;
            DateTime dateTime;
            string streams;

            Dictionary<string, object> rep;
            try
            {
                // A null pay_id casts to null and counts as empty, so the stored pay id for
                // sheet_no is used instead. An unknown sheet number returns a failure without any
                // request.
                if (string.IsNullOrEmpty((string)pay_id))
                {
                    if (!sheets.ContainsKey((string)sheet_no))
                    {
                        return JsonTools.JavaObjectToJson(new
                        {
                            success = false,
                            msg = "收款失败！该流水号不存在！"
                        });
                    }

                    pay_id = sheets[(string)sheet_no];
                }

                // A pay id carrying the marker came from MicroCreate and goes to MicroPay.
                if (((string)pay_id).Contains("hardware_pay_defalt"))
                {
                    return MicroPay(sheet_no, pay_id);
                }
                else
                {
                    // The customer's code is sent together with the pay id.
                    var item = new { pay_id = (string)pay_id, code = (string)code, pay_mode = pay_mode };

                    dateTime = DateTime.Now;

                    streams = ZaldeRix.HttpHelper.PostWebRequest(
                        $"https://api.payhub.example/Api/Trans/TradePay",
                        JsonTools.JavaObjectToJson(item),
                        new Dictionary<string, string>() { { "Authorization",
                        "Sign " + sign(JsonTools.JavaObjectToJson(item)) } },
                        Encoding.UTF8, GlobalHelper._Global._MiddleWareArgs.HttpsTls, "POST");

                    GlobalHelper._Global.WriterPayLogToDataBase($"开单时间：{dateTime.ToString("yyyy-MM-dd HH:mm:ss")}\r\n返回时间：{DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")}\r\n流水号：{(string)sheet_no}\r\n开单参数：{JsonTools.JavaObjectToJson(item)}\r\n返回信息：",
                        streams);

                    rep = JsonTools.JavaJsonToObject<Dictionary<string, object>>(streams);


                    if (rep.ContainsKey("code") && rep["code"].ToString().ToLower().Equals("ok"))
                    {
                        // trade_no echoes the pay id that was sent, not any value from the
                        // gateway's reply.
                        return JsonTools.JavaObjectToJson(new
                        {
                            success = true,
                            msg = "收款成功！",
                            trade_no = (string)pay_id
                        });
                    }
                    else
                    {
                        // Failure carries the gateway's raw body as msg.
                        return JsonTools.JavaObjectToJson(new
                        {
                            success = false,
                            msg = streams
                        });
                    }
                }
            }
            catch (Exception ex)
            {
                GlobalHelper._Global.WriterErrorLogToDataBase("Business.WSHardWare", $"收款失败！{ex.ToString()}");

                return JsonTools.JavaObjectToJson(new { success = false, msg = $"收款失败！{ex.Message}" });
            }
        }

        /// <summary>
        /// 收款
        /// </summary>
        /// <param name="sheet_no"></param>
        /// <param name="pay_id"></param>
        /// <returns></returns>
        public static string MicroPay(object sheet_no, object pay_id)
        {
            // Sends no request. It reports success with a "collecting" message and the given pay
            // id as trade_no, so the real outcome for such payments comes from Query, which routes
            // them to MicroQuery. It is public, so it answers the same way for any pay id passed
            // in.
            try
            {
                return JsonTools.JavaObjectToJson(new
                {
                    success = true,
                    msg = "收款中...！",
                    trade_no = (string)pay_id
                });
            }
            catch (Exception ex)
            {
                GlobalHelper._Global.WriterErrorLogToDataBase("Business.WSHardWare", $"收款失败！{ex.ToString()}");

                return JsonTools.JavaObjectToJson(new { success = false, msg = $"收款失败！{ex.Message}" });
            }
        }

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="sheet_no"></param>
        /// <param name="pay_id"></param>
        /// <returns></returns>
        public static string Query(object sheet_no, object pay_id)
        {
            // Reads a payment's status. It returns trade_no and msg from the gateway on success,
            // and t = "false" on every failure path.
            DateTime dateTime;
            string streams;
            Dictionary<string, object> rep;
            try
            {
                // Same fallback to sheets as in Pay, including the failure for an unknown sheet
                // number.
                if (string.IsNullOrEmpty((string)pay_id))
                {
                    if (!sheets.ContainsKey((string)sheet_no))
                    {
                        return JsonTools.JavaObjectToJson(new
                        {
                            success = false,
                            msg = "收款失败！该流水号不存在！"
                        });
                    }

                    pay_id = sheets[(string)sheet_no];
                }

                // Marked pay ids are queried on the other gateway through MicroQuery.
                if (((string)pay_id).Contains("hardware_pay_defalt"))
                {
                    return MicroQuery(sheet_no, pay_id);
                }
                else
                {
                    var item = new { pay_id = (string)pay_id };

                    dateTime = DateTime.Now;

                    streams = ZaldeRix.HttpHelper.PostWebRequest(
                        $"https://api.payhub.example/Api/Trans/TradeFetch",
                        JsonTools.JavaObjectToJson(item),
                        new Dictionary<string, string>() { { "Authorization",
                        "Sign " + sign(JsonTools.JavaObjectToJson(item)) } },
                        Encoding.UTF8, GlobalHelper._Global._MiddleWareArgs.HttpsTls, "POST");

                    GlobalHelper._Global.WriterPayLogToDataBase($"开单时间：{dateTime.ToString("yyyy-MM-dd HH:mm:ss")}\r\n返回时间：{DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")}\r\n流水号：{(string)sheet_no}\r\n开单参数：{JsonTools.JavaObjectToJson(item)}\r\n返回信息：",
                        streams);

                    rep = JsonTools.JavaJsonToObject<Dictionary<string, object>>(streams);

                    if (rep.ContainsKey("code") && rep["code"].ToString().ToLower().Equals("ok"))
                    {
                        rep = JsonTools.JavaJsonToObject<Dictionary<string, object>>(
                            JsonTools.JavaObjectToJson(rep["data"]));

                        // Both trade_no and msg must be present in the reply's data; a missing one
                        // throws and the catch returns the failure JSON.
                        return JsonTools.JavaObjectToJson(new
                        {
                            success = true,
                            trade_no = rep["trade_no"].ToString(),
                            msg = rep["msg"].ToString()
                        });
                    }
                    else
                    {
                        // t is the string "false", not a boolean, and appears only in failure
                        // replies.
                        return JsonTools.JavaObjectToJson(new
                        {
                            success = false,
                            msg = streams,
                            t = "false"
                        });
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are logged in full, and the caller receives the message with t =
                // "false".
                GlobalHelper._Global.WriterErrorLogToDataBase("Business.WSHardWare", $"支付信息获取失败！{ex.ToString()}");

                return JsonTools.JavaObjectToJson(new
                {
                    success = false,
                    msg = $"支付信息获取失败！{ex.Message}",
                    t = "false"
                });
            }
        }

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="sheet_no"></param>
        /// <param name="pay_id"></param>
        /// <returns></returns>
        private static string MicroQuery(object sheet_no, object pay_id)
        {
            // Mirrors the main branch of Query against the plain-HTTP gateway, after removing the
            // marker from the pay id.
            DateTime dateTime;
            string streams;
            Dictionary<string, object> rep;
            try
            {
                // Replace removes every occurrence of the marker, so "hardware_pay_defalt123" is
                // sent as "123".
                var item = new { pay_id = ((string)pay_id).Replace("hardware_pay_defalt", "") };

                dateTime = DateTime.Now;


                streams = ZaldeRix.HttpHelper.PostWebRequest(
                    $"http://203.0.113.10:9999/Api/WeChatPay/PayStatus",
                    JsonTools.JavaObjectToJson(item),
                    new Dictionary<string, string>() { { "Authorization",
                    "Sign " + sign(JsonTools.JavaObjectToJson(item)) } },
                    Encoding.UTF8, GlobalHelper._Global._MiddleWareArgs.HttpsTls, "POST");

                GlobalHelper._Global.WriterPayLogToDataBase($"开单时间：{dateTime.ToString("yyyy-MM-dd HH:mm:ss")}\r\n返回时间：{DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")}\r\n流水号：{(string)sheet_no}\r\n开单参数：{JsonTools.JavaObjectToJson(item)}\r\n返回信息：",
                    streams);


                rep = JsonTools.JavaJsonToObject<Dictionary<string, object>>(streams);

                if (rep.ContainsKey("code") && rep["code"].ToString().ToLower().Equals("ok"))
                {
                    rep = JsonTools.JavaJsonToObject<Dictionary<string, object>>(
                        JsonTools.JavaObjectToJson(rep["data"]));

                    // As in Query, trade_no and msg must both be in the reply's data, or the catch
                    // answers.
                    return JsonTools.JavaObjectToJson(new
                    {
                        success = true,
                        trade_no = rep["trade_no"].ToString(),
                        msg = rep["msg"].ToString()
                    });
                }
                else
                {
                    // Non-"ok" replies return the raw body with t = "false".
                    return JsonTools.JavaObjectToJson(new
                    {
                        success = false,
                        msg = streams,
                        t = "false"
                    });
                }
            }
            catch (Exception ex)
            {
                GlobalHelper._Global.WriterErrorLogToDataBase("Business.WSHardWare", $"支付信息获取失败！{ex.ToString()}");

                return JsonTools.JavaObjectToJson(new
                {
                    success = false,
                    msg = $"支付信息获取失败！{ex.Message}",
                    t = "false"
                });
            }
        }

        /// <summary>
        /// 退款
        /// </summary>
        /// <param name="sheet_no"></param>
        /// <param name="pay_id"></param>
        /// <param name="refund_sheet_no"></param>
        /// <returns></returns>
        public static string Refund(object sheet_no, object pay_id, object refund_sheet_no)
        {
            // Asks the gateway to refund a payment under a new refund sheet number, using the same
            // pay id fallback and marker routing as Pay and Query.
            DateTime dateTime;
            string streams;
            Dictionary<string, object> rep;
            try
            {
                // An empty pay_id falls back to the stored pay id for sheet_no; an unknown sheet
                // number returns a failure without any request.
                if (string.IsNullOrEmpty((string)pay_id))
                {
                    if (!sheets.ContainsKey((string)sheet_no))
                    {
                        return JsonTools.JavaObjectToJson(new
                        {
                            success = false,
                            msg = "收款失败！该流水号不存在！"
                        });
                    }

                    pay_id = sheets[(string)sheet_no];
                }

                if (((string)pay_id).Contains("hardware_pay_defalt"))
                {
                    return MicroRefund(sheet_no, pay_id, refund_sheet_no);
                }
                else
                {
                    // Only the pay id and refund_sheet_no are sent; the amount is not part of the
                    // request.
                    var item = new { pay_id = (string)pay_id, refund_sheet_no = (string)refund_sheet_no };

                    dateTime = DateTime.Now;


                    streams = ZaldeRix.HttpHelper.PostWebRequest(
                        $"https://api.payhub.example/Api/Trans/TradeRefund",
                        JsonTools.JavaObjectToJson(item),
                        new Dictionary<string, string>() { { "Authorization",
                        "Sign " + sign(JsonTools.JavaObjectToJson(item)) } },
                        Encoding.UTF8, GlobalHelper._Global._MiddleWareArgs.HttpsTls, "POST");

                    GlobalHelper._Global.WriterPayLogToDataBase($"开单时间：{dateTime.ToString("yyyy-MM-dd HH:mm:ss")}\r\n返回时间：{DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")}\r\n流水号：{(string)sheet_no}\r\n开单参数：{JsonTools.JavaObjectToJson(item)}\r\n返回信息：",
                        streams);

                    rep = JsonTools.JavaJsonToObject<Dictionary<string, object>>(streams);

                    // Success returns only a fixed message, with no field taken from the reply.
                    if (rep.ContainsKey("code") && rep["code"].ToString().ToLower().Equals("ok"))
                    {
                        return JsonTools.JavaObjectToJson(new
                        {
                            success = true,
                            msg = $"退款成功！"
                        });
                    }
                    else
                    {
                        // Failure passes the gateway's whole reply body back as msg.
                        return JsonTools.JavaObjectToJson(new
                        {
                            success = false,
                            msg = streams
                        });
                    }
                }
            }
            catch (Exception ex)
            {
                GlobalHelper._Global.WriterErrorLogToDataBase("Business.WSHardWare", $"退款失败！{ex.ToString()}");

                return JsonTools.JavaObjectToJson(new
                {
                    success = false,
                    msg = $"退款失败！{ex.Message}"
                });
            }
        }

        /// <summary>
        /// 退款
        /// </summary>
        /// <param name="sheet_no"></param>
        /// <param name="pay_id"></param>
        /// <param name="refund_sheet_no"></param>
        /// <returns></returns>
        private static string MicroRefund(object sheet_no, object pay_id, object refund_sheet_no)
        {
            // Refund counterpart for marked pay ids: it strips the marker and posts to the
            // plain-HTTP gateway.
            DateTime dateTime;
            string streams;
            Dictionary<string, object> rep;
            try
            {
                // As in MicroQuery, every occurrence of the marker is removed before the pay id is
                // sent.
                var item = new { pay_id = ((string)pay_id).Replace("hardware_pay_defalt", ""), refund_sheet_no = (string)refund_sheet_no };

                dateTime = DateTime.Now;


                streams = ZaldeRix.HttpHelper.PostWebRequest(
                    $"http://203.0.113.10:9999/Api/WeChatPay/Refund",
                    JsonTools.JavaObjectToJson(item),
                    new Dictionary<string, string>() { { "Authorization",
                    "Sign " + sign(JsonTools.JavaObjectToJson(item)) } },
                    Encoding.UTF8, GlobalHelper._Global._MiddleWareArgs.HttpsTls, "POST");

                GlobalHelper._Global.WriterPayLogToDataBase($"开单时间：{dateTime.ToString("yyyy-MM-dd HH:mm:ss")}\r\n返回时间：{DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")}\r\n流水号：{(string)sheet_no}\r\n开单参数：{JsonTools.JavaObjectToJson(item)}\r\n返回信息：",
                    streams);


                rep = JsonTools.JavaJsonToObject<Dictionary<string, object>>(streams);

                // Same case-insensitive "ok" test as the other replies.
                if (rep.ContainsKey("code") && rep["code"].ToString().ToLower().Equals("ok"))
                {
                    return JsonTools.JavaObjectToJson(new
                    {
                        success = true,
                        msg = $"退款成功！"
                    });
                }

                // Reached for any reply not marked "ok"; the raw body is returned as msg.
                return JsonTools.JavaObjectToJson(new
                {
                    success = false,
                    msg = streams
                });
            }
            catch (Exception ex)
            {
                // Logs the full exception; the caller gets only the message, under the refund
                // failure text.
                GlobalHelper._Global.WriterErrorLogToDataBase("Business.WSHardWare", $"退款失败！{ex.ToString()}");

                return JsonTools.JavaObjectToJson(new
                {
                    success = false,
                    msg = $"退款失败！{ex.Message}"
                });
            }
        }
    }
}
