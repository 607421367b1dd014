/*
 * Creates an Alipay offline market shop from positional input rows and returns a text result.
 * Create copies the first cell of each row into a new AlipayShopInfo, using the property name at
 * the same position in handle. It then reads thirteen of those properties back by name into a JSON
 * BizContent and sends the request through the shared AlipayConfig.AopClient. The failure or
 * success message, together with the request and response file names and the serialized model,
 * goes into record, which ActionManager.AddAlipayInfoRecord stores. An exception raised outside
 * the inner logging try becomes a " 系统提示:" message, and logging is skipped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Tiger.MiddleWare.Models;
using Tiger.Utility;
using Aop.Api;
using Aop.Api.Request;
using Aop.Api.Response;
using Aop.Api.Util;
using Aop.Api.Domain;
using Newtonsoft.Json.Linq;

namespace Tiger.MiddleWare.UI.Action.Alipay
{
    /// <summary>
    /// 口碑门店新建
    /// </summary>
    public class AlipayShopCreate
    {
        /// <summary>
        /// 口碑门店新建接口
        /// ＃公共 -> 
        /// 针对一个请求是4个字段
        ///  { "external_id":"", 
        ///    "store_id":"",
        ///    "category_id":"FC03-1-5",
        ///    "main_shop_name":"",
        ///    "branch_shop_name":"",
        ///    "province_code":"37",
        ///    "city_code":"3702",
        ///    "district_code":"370212",
        ///    "address":"",
        ///    "longitude":"",
        ///    "latitude":"",
        ///    "creator":"",
        ///    "isv_uid":""
        ///  }
        /// 则传过来的是二维数组：(1个字段名value数组;4个内容的value数组)
        /// \{ \"external_id\":\"\",  //商户自定义的门店ID，只允许包含英文、数字、\"-\"、\"_\"，每家商户该字段的值唯一
        /// \"store_id\":\"\",  //门店内部编号，商户可以用于标识门店的编号（如商户内部系统定义的门店编号）
        /// \"category_id\":\"AC01-3-2\",   //行业标示码（参看支付宝线下商户类目表）
        /// \"main_shop_name\":\"\",  //门店名称
        /// \"branch_shop_name\":\"\",   //分店名称
        /// \"province_code\":\"310000\",  //经营场所省份编码
        /// \"city_code\":\"310100\",  //经营场所市区编码
        /// \"district_code\":\"310118\",  //经营场所区县编码
        /// \"address\":\"\",  //经营场所详细地址
        /// \"longitude\":\"\",  //经度
        /// \"latitude\":\"\",  //纬度
        /// \"creator\":\"\",   //新建门店操作渠道，可能的值包括 ISV_PORTAL(ISV门户) ISV_WMS(ISV商家平台) ISV_OTHER(ISV其他渠道) ANT_WMS(蚂蚁商家平台) ANT_CSS(监管客服系统) ANT_OTHER(蚂蚁其他渠道)
        /// \"isv_uid\":\"\"   //	门店对应的支付宝用户ID，如果蚂蚁侧自己有对应账号，则可以上送
        /// \}
        /// </summary>
        /// <param name="request_param_value">上传的二维数组</param>
        /// <param name="record">传入的TigerData.Client.Model.AlipayInfoRecord，用于记录支付宝业务变更</param>
        /// <param name="request_url">getRequestBO输入前期名称为request_ 的文件</param>
        /// <param name="response_url">getResponseBO输出前期名称为response_ 的文件</param>
        /// <returns></returns>
        /// 
        public static string Create(List<string[]> request_param_value, TigerData.Client.Model.AlipayInfoRecord record, string request_url = "", string response_url = "")
        {
            // Both response branches and the catch assign result, so this empty value is never
            // what the method returns.
            string result = "";
            // The result is Debug when the assembly carries a DebuggableAttribute with
            // IsJITOptimizerDisabled set, as an unoptimized build does; with no such attribute,
            // Any gives false and the result is Release.
            string buildConfig = typeof(AlipayShopCreate).Assembly.GetCustomAttributes(typeof(System.Diagnostics.DebuggableAttribute), false).Cast<System.Diagnostics.DebuggableAttribute>().Any(a => a.IsJITOptimizerDisabled) ? "Debug" : "Release";

            try
            {
                #region 生成业务代码


                //Model中存储列名
                string[] handle = {  
                 "external_id",      
                 "store_id",         
                 "category_id",      
                 "main_shop_name",   
                 "branch_shop_name", 
                 "province_code",     
                 "city_code",        
                 "district_code",    
                 "address",          
                 "longitude",         
                 "latitude",            
                 "creator",          
                 "isv_uid",
                 "Status"
                };
                // Type.GetType on a name without assembly qualification searches only the calling
                // assembly and the core library; if the lookup fails it returns null, and
                // CreateInstance then throws.
                string createrms = typeof(AlipayShopInfo).FullName;

                // The last column is remapped only when this comparison holds; the type is the
                // same in every build.
                if (buildConfig == "Release")
                {
                    //发布后引用生成Model命名空间
                    createrms = typeof(AlipayShopInfo).FullName;
                    // In Release the column at index 13 is named resultDesc instead of Status, so
                    // a fourteenth input row targets that property.
                    handle[handle.Length - 1] = "resultDesc";
                }

                // Because instances is dynamic, every call chained on it binds at run time; a
                // GetProperty that finds nothing yields null, and the SetValue after it throws
                // "Cannot perform runtime binding on a null reference", which the catch maps to
                // the field-count message.
                dynamic instances = System.Activator.CreateInstance(Type.GetType(createrms));
                // Only the first cell of each row is used, so at most fourteen rows fit; a
                // fifteenth row makes handle[14] throw, and an empty row makes [0] throw.
                int count = request_param_value.Count;          //只记录第一个数组，但实际传入了二维数组
                for (int i = 0; i < count; )
                {
                    // For example, rows [["S-01"],["300301"],["FC03-1-5"]] set external_id "S-01",
                    // store_id "300301" and category_id "FC03-1-5"; properties with no row stay
                    // null.
                    instances.GetType().GetProperty(handle[i]).SetValue(instances, request_param_value[i][0]);
                    i++;
                }


                #endregion


                 //打开阿里支付宝提供的SDK连接
                    IAopClient aopClient = AlipayConfig.AopClient;
                    

                    AlipayOfflineMarketShopCreateRequest AOMSCReq = new AlipayOfflineMarketShopCreateRequest();

                    #region 业务代码生成（请在此区域改造成自己的业务代码,注意引用的代码是否有必要进行修改）

                    #region 请求

                    // The payload reads the model back by property name, so a value reaches the
                    // request only if its row sat at the matching position; Status and resultDesc
                    // are never sent.
                    JObject jsonObj = new JObject();
                    jsonObj.Add("external_id", instances.GetType().GetProperty("external_id").GetValue(instances, null));   //外部门店编号
                    jsonObj.Add("store_id", instances.GetType().GetProperty("store_id").GetValue(instances, null));   //门店内部编号
                    jsonObj.Add("category_id", instances.GetType().GetProperty("category_id").GetValue(instances, null));   //渠道行业
                    jsonObj.Add("main_shop_name", instances.GetType().GetProperty("main_shop_name").GetValue(instances, null));   //门店名称
                    jsonObj.Add("branch_shop_name", instances.GetType().GetProperty("branch_shop_name").GetValue(instances, null));   //分店名称
                    jsonObj.Add("province_code", instances.GetType().GetProperty("province_code").GetValue(instances, null));   //经营场所省份编码
                    jsonObj.Add("city_code", instances.GetType().GetProperty("city_code").GetValue(instances, null));   //经营场所市区编码
                    jsonObj.Add("district_code", instances.GetType().GetProperty("district_code").GetValue(instances, null));   //经营场所区县编码
                    jsonObj.Add("address", instances.GetType().GetProperty("address").GetValue(instances, null));   //经营场所详细地址
                    jsonObj.Add("longitude", instances.GetType().GetProperty("longitude").GetValue(instances, null));
                    jsonObj.Add("latitude", instances.GetType().GetProperty("latitude").GetValue(instances, null));
                    jsonObj.Add("creator", instances.GetType().GetProperty("creator").GetValue(instances, null));
                    jsonObj.Add("isv_uid", instances.GetType().GetProperty("isv_uid").GetValue(instances, null));

                    // BizContent takes the JSON as text, and JObject.ToString gives the indented
                    // form.
                    AOMSCReq.BizContent = jsonObj.ToString();    //生成BizContent字段
                    #endregion

                    #region 响应

                    // Execute runs synchronously; a transport or signing exception goes straight
                    // to the outer catch, skipping the logging block.
                    AlipayOfflineMarketShopCreateResponse AOMSCRsp = aopClient.Execute(AOMSCReq);                                   //支付宝SDK获得对应的响应

                    // The call counts as failed only when an ErrorResponse exists and reports
                    // IsError; a response without one takes the success branch, even if ShopId is
                    // empty.
                    if (AOMSCRsp.ErrorResponse != null && AOMSCRsp.ErrorResponse.IsError)
                    {
                        string errorBody = AOMSCRsp.Body;
                        // The raw response body is placed between the dashed separators so the
                        // error detail is kept in the result.
                        result = "商户新建门店失败" + "--------------------------" + "日志内容:触发ISV_FAILED错误,错误信息为:" + errorBody + "--------------------------";
                    }
                    else
	                {
                        //由支付宝官网JOSN格式转换成JOSN的代码,请增加或删除里面的字段
                        JObject shopC = new JObject();

                        // Only ShopId and ApplyId are summarized; the full body follows in the
                        // message.
                        shopC.Add("ShopId", AOMSCRsp.ShopId);    //支付宝生成的门店id
                        shopC.Add("ApplyId", AOMSCRsp.ApplyId);   //审核编号
                        string responseBody = AOMSCRsp.Body;
                        result = "商户新建门店:" + "-----------------------------------" + "日志内容:" + "新建门店成功后返回的审核编号:+" + shopC.ToString() + "-----------------------------------" + "日志内容:返回JOSN报文:" + responseBody;
	                }
                    #endregion

                    #endregion


                    #region 流程日志

                    // is_log is true only in Debug builds.
                    if ("Debug" == buildConfig) { record.is_log = true; } else { record.is_log = false; }
                    // resultCode and output both receive response_url, while input receives
                    // request_url.
                    record.resultCode = response_url;
                    record.input = request_url;
                    record.output = response_url;
                    record.result = result;
                    //记录流程日志
                    try
                    {
                        // record.data is set before the store call, so a serialization failure
                        // skips AddAlipayInfoRecord; the empty catch then lets the already built
                        // result be returned.
                        record.data = System.Xml.Serialization.XmlSerializerHelper.XmlSerialize(instances, "");
                        ActionManager.AddAlipayInfoRecord(record);
                    }
                    catch { }

                    #endregion

            }
            catch (Exception ex)
            {
                #region 打印程序出错信息到日志流程
                string strMessage = ex.ToString();
                // Each replacement text contains none of the later keys, so the first key found in
                // the exception text decides the message; an exception that matches no key is
                // returned in full.
                if (strMessage.Contains("Cannot perform runtime binding on a null reference")) { strMessage = "请检查提交的数据字段的个数是否缺少或不对应!"; }
                if (strMessage.Contains("smcs 登陆失败")) { strMessage = "请检查配置是否正确,或smcs系统是否正常工作！"; }
                if (strMessage.Contains("未将对象引用设置到对象的实例")) { strMessage = "门店信息注册失败，请检查提交的数据字段的个数是否缺少或不对应！"; }
                if (strMessage.Contains("服务器超时")) { strMessage = "支付宝服务器超时！"; }
              
                // The message starts with a leading space, unlike the messages built on the
                // success and failure paths.
                result = " 系统提示:" + strMessage;
                #endregion
           }
            return result;
        }
    }
}
