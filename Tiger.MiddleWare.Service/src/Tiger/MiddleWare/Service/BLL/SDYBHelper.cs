/*
 * Builds JSON requests for a remote insurance service and parses its replies, covering card
 * balance, sign-in, sign-out and the 3161/3162 reminder uploads. Each public method copies the
 * shared header dictionary, gives it a new msgId and a message type in msgCustId, and puts its own
 * payload under "input". It then posts the JSON to UrlPath plus an endpoint name through
 * HttpHelper.SDYBPostWebRequest, using UTF-8 and the configured TLS setting. Card balance, sign-in
 * and sign-out each return one field of the reply's "output" object and throw when it is missing.
 * The two reminder uploads pass the raw reply to GetRemindResult. Sign returns the sign-in ID that
 * SignOut later sends back as data_inqu_sign.
 */
using System;
using System.Collections.Generic;
using System.Text;
using ZaldeRix;
using Tiger.MiddleWare.Business;

namespace Tiger.MiddleWare.Service.BLL
{
    /// <summary>
    /// Every member is static, and pub_pars is only written by the static constructor. Each call
    /// works on its own copy, so concurrent or repeated calls do not change one another's headers.
    /// </summary>
    public class SDYBHelper
    {
        //公共入参类
        private static Dictionary<string, object> pub_pars;
        /// <summary>
        /// The middleware arguments must be set before the first call into this class. If reading
        /// them throws here, the runtime wraps the error in a TypeInitializationException, and
        /// every later use of the class in the process fails the same way.
        /// </summary>
        static SDYBHelper()
        {
            // Shared header fields for every request. Values are read once, when the class is
            // first used, so opter carries the machine ID from the middleware arguments at that
            // moment and keeps it for the life of the process. Each request takes a new msgId.
            pub_pars = new Dictionary<string, object>{
                {"msgCustId","" },
                {"msgId",NewMsgId()},
                {"infver","V1.0"},
                {"opter_type","1"},
                {"opter",GlobalHelper._Global._MiddleWareArgs.MacId},
                {"opter_name",""},
                {"inf_time",""},
                {"fixmedins_code",""},
                {"fixmedins_name",""},
                {"sign_no",""},
                {"input",""}//大字段
            };
        }

        /// <summary>
        /// 报文ID：机构编号+时间+机器编号
        /// </summary>
        private static string NewMsgId()
        {
            // The ID is JgID, then 17 timestamp digits (four for the year, two each for month,
            // day, hour, minute and second, three for milliseconds), then MacId. For example, JgID
            // "H01" and MacId "PC7" give "H01" + 17 digits + "PC7".
            return GlobalHelper._Global._MiddleWareArgs.JgID + DateTime.Now.ToString("yyyyMMddhhmmssfff") + GlobalHelper._Global._MiddleWareArgs.MacId;
        }
        /// <summary>
        /// 出院结算卡余额查询
        /// </summary>
        /// <param name="idn_no">人员身份证，身份证、军官证、护照、工人证、学生证</param>
        /// <param name="card_no">社保卡编号</param>
        /// <returns></returns>
        public static string GetCardAmount(string idn_no, string card_no)
        {
            string ret_str = "";
            Dictionary<string, object> result_dic = null;
            Dictionary<string, string> result_detail = null;
            // Copying keeps the per-call changes to msgId, msgCustId and input out of the shared
            // template. The copy is shallow, but the template holds only strings, so nothing
            // shared is altered.
            Dictionary<string, object> inputParmDic = new Dictionary<string, object>(pub_pars);
            // Replaces the msgId fixed when the template was built, so each request carries its
            // own timestamp.
            inputParmDic["msgId"] = NewMsgId();
            try
            {
                // msgCustId names the message type. Only msgId, msgCustId and input are
                // overwritten per call; the other header fields keep their template values.
                inputParmDic["msgCustId"] = "MSG_CUST_ID_CARD_AMOUNT";
                Dictionary<string, string> input = new Dictionary<string, string>();
                input.Add("idn_no", idn_no);
                input.Add("card_no", card_no);
                // The payload is nested twice, so the JSON reads
                // {"input":{"input":{"idn_no":...,"card_no":...}}}.
                inputParmDic["input"] = new
                {
                    input = input
                };
                // The endpoint name is appended to UrlPath with no separator added, so UrlPath
                // must end with whatever separator the service expects.
                ret_str = HttpHelper.SDYBPostWebRequest(GlobalHelper._Global._MiddleWareArgs.UrlPath + "getCardAmount", JsonTools.JavaObjectToJson(inputParmDic), Encoding.UTF8, GlobalHelper._Global._MiddleWareArgs.HttpsTls);
                result_dic = JsonTools.JavaJsonToObject<Dictionary<string, object>>(ret_str);
                // There are two failure cases, and both exceptions carry the raw reply. A reply
                // with no "output" raises the unknown-error exception. An "output" without
                // acct_balance raises the format-error exception.
                if (result_dic != null && result_dic.ContainsKey("output"))
                {
                    // "output" is serialized and parsed again as a string map, so the nested
                    // object the first parse produced can be read as flat string fields.
                    result_detail = JsonTools.JavaJsonToObject<Dictionary<string, string>>(JsonTools.JavaObjectToJson(result_dic["output"]));
                    if (result_detail != null && result_detail.ContainsKey("acct_balance"))
                    {
                        // The balance comes back as the service's string and is not converted to a
                        // number.
                        return result_detail["acct_balance"];
                    }
                    else
                        throw new Exception("医保返回数据格式出错:" + ret_str);
                }
                else
                    throw new Exception("医保未知错误:" + ret_str);
            }
            catch (Exception ex)
            {
                // Every failure reaches the caller, whether it is one of the two exceptions above
                // or one from the HTTP call or the JSON parser; nothing is swallowed.
                throw ex;
            }
        }
        /// <summary>
        /// 签到（切换用户操作）
        /// </summary>
        /// <param name="cashier_no">收费员编码</param>
        /// <returns></returns>
        public static string Sign(string cashier_no)
        {
            string ret_str = "";
            Dictionary<string, object> result_dic = null;
            Dictionary<string, string> result_detail = null;
            Dictionary<string, object> inputParmDic = new Dictionary<string, object>(pub_pars);
            inputParmDic["msgId"] = NewMsgId();
            try
            {
                inputParmDic["msgCustId"] = "MSG_CUST_ID_SIGN";
                Dictionary<string, string> input = new Dictionary<string, string>();
                // The MAC address and IP of this machine go with the cashier code, so the sign-in
                // is tied to the computer making the call.
                input.Add("mac_addr", OtherHelper.GetMAC());
                input.Add("client_addr", OtherHelper.getip());
                input.Add("cashier_no", cashier_no);
                inputParmDic["input"] = new
                {
                    input = input
                };
                // Same request path as GetCardAmount, but with the "sign" endpoint.
                ret_str = HttpHelper.SDYBPostWebRequest(GlobalHelper._Global._MiddleWareArgs.UrlPath + "sign", JsonTools.JavaObjectToJson(inputParmDic), Encoding.UTF8, GlobalHelper._Global._MiddleWareArgs.HttpsTls);
                result_dic = JsonTools.JavaJsonToObject<Dictionary<string, object>>(ret_str);
                if (result_dic != null && result_dic.ContainsKey("output"))
                {
                    result_detail = JsonTools.JavaJsonToObject<Dictionary<string, string>>(JsonTools.JavaObjectToJson(result_dic["output"]));
                    // The reply must contain data_inqu_sign; otherwise the same two exceptions as
                    // in GetCardAmount are thrown.
                    if (result_detail != null && result_detail.ContainsKey("data_inqu_sign"))
                    {
                        // This is the sign-in ID the caller keeps and later passes to SignOut as
                        // sign_no.
                        return result_detail["data_inqu_sign"];
                    }
                    else
                        throw new Exception("医保返回数据格式出错:" + ret_str);
                }
                else
                    throw new Exception("医保未知错误:" + ret_str);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 签退（篮中原有用户登出）
        /// </summary>
        /// <param name="cashier_no">收费员编码</param>
        /// <param name="sign_no">签到唯一ID</param>
        /// <returns></returns>
        public static string SignOut(string cashier_no,string sign_no)
        {
            string ret_str = "";
            Dictionary<string, object> result_dic = null;
            Dictionary<string, string> result_detail = null;
            Dictionary<string, object> inputParmDic = new Dictionary<string, object>(pub_pars);
            inputParmDic["msgId"] = NewMsgId();
            try
            {
                inputParmDic["msgCustId"] = "MSG_CUST_ID_SIGN_OUT";
                Dictionary<string, string> input = new Dictionary<string, string>();
                // sign_no should be the value an earlier Sign call returned; it is sent under the
                // same key the service used to return it.
                input.Add("data_inqu_sign", sign_no);
                input.Add("cashier_no", cashier_no);
                inputParmDic["input"] = new
                {
                    input = input
                };
                ret_str = HttpHelper.SDYBPostWebRequest(GlobalHelper._Global._MiddleWareArgs.UrlPath + "signOut", JsonTools.JavaObjectToJson(inputParmDic), Encoding.UTF8, GlobalHelper._Global._MiddleWareArgs.HttpsTls);
                result_dic = JsonTools.JavaJsonToObject<Dictionary<string, object>>(ret_str);
                if (result_dic != null && result_dic.ContainsKey("output"))
                {
                    result_detail = JsonTools.JavaJsonToObject<Dictionary<string, string>>(JsonTools.JavaObjectToJson(result_dic["output"]));
                    if (result_detail != null && result_detail.ContainsKey("sign_return_code"))
                    {
                        // sign_return_code is returned as the service gave it; it is not checked
                        // or interpreted here.
                        return result_detail["sign_return_code"];
                    }
                    else
                        throw new Exception("医保返回数据格式出错:" + ret_str);
                }
                else
                    throw new Exception("医保未知错误:" + ret_str);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 上传3161(其他费用)
        /// </summary>
        /// <param name="flow_no">就诊流水号</param>
        /// <param name="cert_type">证件类型 2018-11平台增加</param>
        /// <param name="cert_no">证件号</param>
        /// <param name="code_type">疾病诊断类别 1-西医，2-中医</param>
        /// <param name="med_type">医疗类别</param>
        /// <param name="psn_no">人员编号</param>
        /// <param name="patn_name">人员姓名</param>
        /// <param name="gend">性别</param>
        /// <param name="brdy">出生日期 yyyyMMdd</param>
        /// <param name="insutype">险种类型</param>
        /// <param name="phar_certno">药师编码 2022-10省平台提供传入</param>
        /// <param name="phar_name">药师姓名 2022-10省平台提供传入</param>
        /// <returns></returns>
        public static string Remind3161(string flow_no, string cert_type, string cert_no, string code_type, string med_type, string psn_no, string patn_name, string gend, string brdy, string insutype, string phar_certno, string phar_name)
        {
            try
            {
                // A string map is enough here because every 3161 field is scalar, unlike 3162,
                // which adds a list.
                Dictionary<string, string> input = new Dictionary<string, string>();
                input.Add("cert_type", cert_type);
                input.Add("cert_no", cert_no);
                input.Add("code_type", code_type);
                input.Add("flow_no", flow_no);
                input.Add("med_type", med_type);
                input.Add("psn_no", psn_no);
                input.Add("patn_name", patn_name);
                input.Add("gend", gend);
                input.Add("brdy", brdy);
                input.Add("insutype", insutype);
                input.Add("phar_certno", phar_certno);
                input.Add("phar_name", phar_name);
                Dictionary<string, object> inputParmDic = new Dictionary<string, object>(pub_pars);
                inputParmDic["msgId"] = NewMsgId();
                inputParmDic["msgCustId"] = "MSG_CUST_ID_3161";
                // Unlike the card and sign calls, the payload sits under "data", so the JSON reads
                // {"input":{"data":{...}}}.
                inputParmDic["input"] = new
                {
                    data = input
                };
                string ret_str = HttpHelper.SDYBPostWebRequest(GlobalHelper._Global._MiddleWareArgs.UrlPath + "remind3161", JsonTools.JavaObjectToJson(inputParmDic), Encoding.UTF8, GlobalHelper._Global._MiddleWareArgs.HttpsTls);
                // This method does no output check of its own; the reply's shape is handled
                // entirely by GetRemindResult.
                return GetRemindResult(ret_str);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 上传3162(药品明细)
        /// </summary>
        /// <param name="flow_no">就诊流水号</param>
        /// <param name="cert_type">证件类型 2018-11平台增加</param>
        /// <param name="cert_no">证件号</param>
        /// <param name="code_type">疾病诊断类别 1-西医，2-中医</param>
        /// <param name="med_type">医疗类别</param>
        /// <param name="psn_no">人员编号</param>
        /// <param name="patn_name">人员姓名</param>
        /// <param name="gend">性别</param>
        /// <param name="brdy">出生日期 yyyyMMdd</param>
        /// <param name="insutype">险种类型</param>
        /// <param name="phar_certno">药师编码 2022-10省平台提供传入</param>
        /// <param name="phar_name">药师姓名 2022-10省平台提供传入</param>
        /// <param name="detail_str">药品数据 (^分割元素，\t分割属性,FEEDETL_SN序号^MED_LIST_CODG目录编码^AMOUNT数量^MACD_ATTR.MATN_TYPE.LMTPAY_FLAG.LVLD_FLAGania类型代码1&类型代码2^LIM_USE_FLAG费用限制标志 =0-不限制，=1-限制^OPTER操作员^OPTER_TYPE操作员类型 1——业务经办人员，2——审核人员^PRVDEPT_NO经办科室编码^INST_NO科室医嘱组合号^BOOK_DEPT_NO登记科室编码^LIST_SBCLAS该用户目录对应的基金代号^DEPT_MEDE_FLAG科室医疗特殊用药标志0-一般用药;1-医疗特殊用药^DOCTOR_MEDE_FLAG医师医疗特殊用药标志0-一般用药;1-医疗特殊用药^PATN_CATE病种代码^PATN_CATE_FLAG病种标志0-不属于国家特病1-属于国家特病）
        /// <returns></returns>
        public static string Remind3162(string flow_no, string cert_type, string cert_no, string code_type, string med_type, string psn_no, string patn_name, string gend, string brdy, string insutype, string phar_certno, string phar_name, string detail_str)
        {
            List<object> list = null;
            string[] detail_array = null;
            string[] item_array = null;
            try
            {
                // An object map is used so that the fee_list list can be added next to the scalar
                // fields.
                Dictionary<string, object> input = new Dictionary<string, object>();
                input.Add("cert_type", cert_type);
                input.Add("cert_no", cert_no);
                input.Add("code_type", code_type);
                input.Add("flow_no", flow_no);
                input.Add("med_type", med_type);
                input.Add("psn_no", psn_no);
                input.Add("patn_name", patn_name);
                input.Add("gend", gend);
                input.Add("brdy", brdy);
                input.Add("insutype", insutype);
                input.Add("phar_certno", phar_certno);
                input.Add("phar_name", phar_name);
                list = new List<object>();
                // Items are split on '^' and fields on '\t'; a null detail_str throws a
                // NullReferenceException, which is rethrown. For example, "1\tA\t…^2\tB\t…^" gives
                // three segments, and the trailing empty one is skipped.
                detail_array = detail_str.Split('^');
                foreach (string detail_item in detail_array)
                {
                    if (string.IsNullOrEmpty(detail_item))
                        continue;
                    item_array = detail_item.Split('\t');
                    // One item with fewer than 15 fields rejects the whole upload before any
                    // request is sent. Fields after the fifteenth are ignored.
                    if (item_array.Length < 15)
                        throw new Exception("药品数据格式出错:" + detail_item + "，属性个数不足");
                    // Fields are mapped by position: index 0 is feedetl_sn, index 3 is the
                    // combined type_code, and index 14 is patn_cate_flag.
                    list.Add(new
                    {
                        feedetl_sn = item_array[0],
                        med_list_codg = item_array[1],
                        amount = item_array[2],
                        type_code = item_array[3],
                        lim_use_flag = item_array[4],
                        opter = item_array[5],
                        opter_type = item_array[6],
                        prvdept_no = item_array[7],
                        inst_no = item_array[8],
                        book_dept_no = item_array[9],
                        list_sbclas = item_array[10],
                        dept_mede_flag = item_array[11],
                        doctor_mede_flag = item_array[12],
                        patn_cate = item_array[13],
                        patn_cate_flag = item_array[14]
                    });
                }
                // If every segment was empty, fee_list is an empty list, and the request is still
                // sent.
                input.Add("fee_list", list);
                Dictionary<string, object> inputParmDic = new Dictionary<string, object>(pub_pars);
                inputParmDic["msgId"] = NewMsgId();
                inputParmDic["msgCustId"] = "MSG_CUST_ID_3162";
                inputParmDic["input"] = new
                {
                    data = input
                };
                string ret_str = HttpHelper.SDYBPostWebRequest(GlobalHelper._Global._MiddleWareArgs.UrlPath + "remind3162", JsonTools.JavaObjectToJson(inputParmDic), Encoding.UTF8, GlobalHelper._Global._MiddleWareArgs.HttpsTls);
                return GetRemindResult(ret_str);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Builds a summary of a 3161/3162 reply: "baseinfo" always, and "remind_list" only when
        /// the reply has reminders. A reply with no "output" gives an empty summary ("{}").
        /// </summary>
        private static string GetRemindResult(object result_str)
        {
            Dictionary<string, string> rep_code_dic = new Dictionary<string, string>();
            rep_code_dic.Add("0", "调用成功");
            rep_code_dic.Add("3004", "未匹配到当前登录用户信息");
            rep_code_dic.Add("3028", "上传路径为空");
            rep_code_dic.Add("500", "系统未知异常，请检查服务是否启用");
            // Gives the descriptions for rep_code_des and remind_rep_code_des. Only the four
            // listed codes have text; any other code, such as "9999", gets "".
            Dictionary<string, string> rep_code_result = new Dictionary<string, string>()
            {
                {"0","调用成功" },{"3004","未匹配到当前登录用户信息" },{"3028","上传路径为空" },{"500","系统未知异常，请检查服务是否启用" }
            };
            Dictionary<string, object> rep_result = new Dictionary<string, object>();
            // result_str goes through ToString before parsing, so a string reply is parsed as is.
            Dictionary<string, object> result_dic = JsonTools.JavaJsonToObject<Dictionary<string, object>>(result_str.ToString());
            if (result_dic != null && result_dic.ContainsKey("output"))
            {
                Dictionary<string, object> output_detail = JsonTools.JavaJsonToObject<Dictionary<string, object>>(JsonTools.JavaObjectToJson(result_dic["output"]));
                // Every field missing from "output" becomes "", so callers always see the same
                // fourteen baseinfo keys.
                rep_result.Add("baseinfo", new
                {
                    charg_date = output_detail.ContainsKey("charg_date") ? output_detail["charg_date"].ToString() : "",
                    fixmedins_setlid = output_detail.ContainsKey("fixmedins_setlid") ? output_detail["fixmedins_setlid"].ToString() : "",
                    setl_id = output_detail.ContainsKey("setl_id") ? output_detail["setl_id"].ToString() : "",
                    psn_no = output_detail.ContainsKey("psn_no") ? output_detail["psn_no"].ToString() : "",
                    mdtrt_id = output_detail.ContainsKey("mdtrt_id") ? output_detail["mdtrt_id"].ToString() : "",
                    flow_no = output_detail.ContainsKey("flow_no") ? output_detail["flow_no"].ToString() : "",
                    remind_info = output_detail.ContainsKey("remind_info") ? output_detail["remind_info"].ToString() : "",
                    medfee_sumamt = output_detail.ContainsKey("medfee_sumamt") ? output_detail["medfee_sumamt"].ToString() : "",
                    rep_code = output_detail.ContainsKey("rep_code") ? output_detail["rep_code"].ToString() : "",
                    rep_code_des = GetRepCodeDes(rep_code_result, output_detail.ContainsKey("rep_code") ? output_detail["rep_code"].ToString() : "0"),
                    det_item_fee_sumamt = output_detail.ContainsKey("det_item_fee_sumamt") ? output_detail["det_item_fee_sumamt"].ToString() : "",
                    remind_rep_code = output_detail.ContainsKey("remind_rep_code") ? output_detail["remind_rep_code"].ToString() : "",
                    remind_rep_code_des = GetRepCodeDes(rep_code_result, output_detail.ContainsKey("remind_rep_code") ? output_detail["remind_rep_code"].ToString() : "0"),
                    remind_id = output_detail.ContainsKey("remind_id") ? output_detail["remind_id"].ToString() : ""
                });
                // The reminder array is serialized and parsed again as a list of maps. Each entry
                // is reduced to seven string fields, and a missing field becomes "".
                if (output_detail != null && output_detail.ContainsKey("mm_oupt_setl_remind"))
                {
                    //提示信息
                    List<Dictionary<string, object>> remind_json = JsonTools.JavaJsonToObject<List<Dictionary<string, object>>>(JsonTools.JavaObjectToJson(output_detail["mm_oupt_setl_remind"]));
                    List<object> remind_list = new List<object>();
                    foreach (Dictionary<string, object> remind_item in remind_json)
                    {
                        remind_list.Add(new
                        {
                            fee_ocur_time = remind_item.ContainsKey("fee_ocur_time") ? remind_item["fee_ocur_time"].ToString() : "",
                            mdtrt_id = remind_item.ContainsKey("mdtrt_id") ? remind_item["mdtrt_id"].ToString() : "",
                            flow_no = remind_item.ContainsKey("flow_no") ? remind_item["flow_no"].ToString() : "",
                            remind_type = remind_item.ContainsKey("remind_type") ? remind_item["remind_type"].ToString() : "",
                            remind_code = remind_item.ContainsKey("remind_code") ? remind_item["remind_code"].ToString() : "",
                            remind_code_name = remind_item.ContainsKey("remind_code_name") ? remind_item["remind_code_name"].ToString() : "",
                            remind_info = remind_item.ContainsKey("remind_info") ? remind_item["remind_info"].ToString() : ""
                        });
                    }
                    // remind_list keeps the reply's order, and its entries are built independently
                    // of baseinfo.
                    rep_result.Add("remind_list", remind_list);
                }
            }
            // The result is, for example, {"baseinfo":{...},"remind_list":[...]}.
            return JsonTools.JavaObjectToJson(rep_result);
        }
        private static string GetRepCodeDes(Dictionary<string, string> codes, string code)
        {
            string des;
            // TryGetValue avoids a KeyNotFoundException: an unknown code gives "" instead of
            // throwing.
            return codes.TryGetValue(code, out des) ? des : "";
        }
        /// <summary>
        /// 上传就诊信息
        /// </summary>
        /// <returns></returns>
        public static string UploadSale()
        {
            return "";
        }
    }
}
