/*
 * Pages through the results of Alipay offline market apply orders and returns a text result.
 * Result maps the input rows onto an AlipayShopInfo by position, as the other shop actions do, and
 * sends the first two rows' values as offset and count in the batch query. On success it
 * summarizes TotalPageNo and OrderList as JSON and converts the order list into
 * BizOrderQueryResponse objects. The outcome goes into record, which
 * ActionManager.AddAlipayInfoRecord stores, and exceptions outside the inner logging try become "
 * 系统提示:" messages.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Tiger.Utility;
using Aop.Api;
using Aop.Api.Request;
using Aop.Api.Response;
using Aop.Api.Util;
using Aop.Api.Domain;
using Newtonsoft.Json.Linq;
using Tiger.MiddleWare.Models;

namespace Tiger.MiddleWare.UI.Action.Alipay
{
    /// <summary>
    /// 口碑查询进件请求结果列表
    /// </summary>
    public class AlipayShopResult
    {
        /// <summary>
        /// 口碑手机端借口
        /// ＃分页查询进件请求结果列表
        /// 针对一个请求是1个字段
        ///  { "offset":"0",  //	是	int(10)	需要返回的起点位置 	10
        /// "count":"2"    //	是	int(10)	需要返回的记录数 	10
        /// }
        /// 则传过来的是二维数组：1个字段名value数组;1个内容的value数组)
        /// </summary>
        /// <param name="request_param_value">上传的二维数组</param>
        /// <param name="record">传入的TigerData.Client.Model.AlipayInfoRecord，用于记录支付宝业务变更</param>
        /// <param name="request_url">getRequestBO输入前期名称为request_ 的文件</param>
        /// <param name="response_url">getResponseBO输出前期名称为response_ 的文件</param>
        /// <returns></returns>
        public static string Result(List<string[]> request_param_value, TigerData.Client.Model.AlipayInfoRecord record, string request_url = "", string response_url = "")
        {
            // Every branch assigns result before it is returned.
            string result = "";
            // An assembly built without JIT optimization is reported as Debug, and any other build
            // as Release.
            string buildConfig = typeof(AlipayShopResult).Assembly.GetCustomAttributes(typeof(System.Diagnostics.DebuggableAttribute), false).Cast<System.Diagnostics.DebuggableAttribute>().Any(a => a.IsJITOptimizerDisabled) ? "Debug" : "Release";

            try
            {
                #region 生产业务代码(ShopResult)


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
                string createrms = typeof(AlipayShopInfo).FullName;

                if (buildConfig == "Release")
                {
                    //发布后引用生成Model命名空间
                    createrms = typeof(AlipayShopInfo).FullName;
                    handle[handle.Length - 1] = "resultDesc";
                }

                // The model only feeds record.data here; none of its properties go into the
                // request.
                dynamic instances = System.Activator.CreateInstance(Type.GetType(createrms));
                // The rows map by position as well, so the offset value lands in external_id and
                // the count value in store_id of the logged model.
                int count = request_param_value.Count;          //只记录第一个数组，但实际传入了二维数组
                for (int i = 0; i < count; )
                {
                    // With rows [["0"],["2"]], external_id becomes "0" and store_id becomes "2".
                    instances.GetType().GetProperty(handle[i]).SetValue(instances, request_param_value[i][0]);
                    i++;
                }


                #endregion


                //打开阿里支付宝提供的SDK连接
                IAopClient aopClient = AlipayConfig.AopClient;


                // The apply order batch query, sent with paging values only.
                AlipayOfflineMarketApplyorderBatchqueryRequest AOMABQReq = new AlipayOfflineMarketApplyorderBatchqueryRequest();
                #region 请求

                #region 按支付宝唯一标示的门店ID进行查询

                JObject jsonObj2 = new JObject();
                // "offset" and "count" are taken from the first and second input rows, as documented.
                jsonObj2.Add("offset", request_param_value[0][0]);
                // Fewer than two rows make this index throw, and the catch turns that into a "
                // 系统提示:" message.
                jsonObj2.Add("count", request_param_value[1][0]);
                //分页参数

                AOMABQReq.BizContent = jsonObj2.ToString();

                #endregion

                #endregion

                #region 响应

                // Synchronous call; exceptions thrown here bypass the logging block.
                AlipayOfflineMarketApplyorderBatchqueryResponse AOMABQRsp = aopClient.Execute(AOMABQReq);                                           //支付宝SDK获得对应的响应

                // Failure is reported only when an ErrorResponse exists with IsError set.
                if (AOMABQRsp.ErrorResponse != null && AOMABQRsp.ErrorResponse.IsError)
                {
                    string errorBody = AOMABQRsp.Body;
                    result = "查询进件请求结果列表失败" + "--------------------------" + "日志内容:触发ISV_FAILED错误,错误信息为:" + errorBody + "--------------------------";
                }
                else
		        {
                    //由支付宝官网JOSN格式转换成JOSN的代码,请增加或删除里面的字段
                    JObject jsonObj = new JObject();
                    // TotalPageNo and OrderList are kept under their SDK names in the summary.
                    jsonObj.Add("TotalPageNo", AOMABQRsp.TotalPageNo);    //总页数
                    jsonObj.Add("OrderList", AOMABQRsp.OrderList);   //进件请求详情实体

                    if (jsonObj["OrderList"] != null)
                    {
                        List<BizOrderQueryResponse> orderList = new List<BizOrderQueryResponse>();
                        // OrderList must contain a BizQueryResponse child; if that child is
                        // missing, the indexer gives null and ToObject throws into the catch.
                        orderList = jsonObj["OrderList"]["BizQueryResponse"].ToObject<List<BizOrderQueryResponse>>();

                        AlipayShopInfo info = new AlipayShopInfo();
                        if (buildConfig == "Release")
                        {
                            info = new AlipayShopInfo();
                        }

                        string templateString = "<stores>";
                        templateString = templateString + LDJModel<AlipayShopInfo>.SubEntityToXml(info.GetType().GetProperties(), orderList.ToArray(), 1);

                        templateString = templateString + "</stores>";
                        // The success message carries the JSON summary text.
                        result = "查询进件请求结果列表成功" + "----------------" + "日志内容:" + " 返回JOSN报文:" + jsonObj.ToString();
                    }
                    else
                    {
                        // Still reported as success, with the summary text attached.
                        result = "查询进件请求结果列表成功但没有查询到东西" + "----------------" + "日志内容:" + " 返回JOSN报文:" + jsonObj.ToString();
                    }
		        }
                #endregion

                 #region 流程日志

                // Only Debug builds flag the record for logging.
                if ("Debug" == buildConfig) { record.is_log = true; } else { record.is_log = false; }
                record.resultCode = response_url;
                record.input = request_url;
                record.output = response_url;
                record.result = result;
                //记录流程日志
                try
                {
                    // The serialized model holds the paging values in external_id and store_id; a
                    // failure here or in the store call is swallowed.
                    record.data = System.Xml.Serialization.XmlSerializerHelper.XmlSerialize(instances, "");
                    ActionManager.AddAlipayInfoRecord(record);
                }
                catch { }

                #endregion



            }
            catch(Exception ex)
            {
                #region 打印程序出错信息到日志流程
                string strMessage = ex.ToString();
                // The first key found decides the message; exceptions that match no key keep their
                // full text.
                if (strMessage.Contains("Cannot perform runtime binding on a null reference")) { strMessage = "请检查提交的数据字段的个数是否缺少或不对应!"; }
                if (strMessage.Contains("smcs 登陆失败")) { strMessage = "请检查配置是否正确,或smcs系统是否正常工作！"; }
                if (strMessage.Contains("未将对象引用设置到对象的实例")) { strMessage = "门店信息注册失败，请检查提交的数据字段的个数是否缺少或不对应！"; }
                if (strMessage.Contains("服务器超时")) { strMessage = "支付宝服务器超时！"; }

                result = " 系统提示:" + strMessage;
                #endregion
           }
            return result;
        }
    }
}
