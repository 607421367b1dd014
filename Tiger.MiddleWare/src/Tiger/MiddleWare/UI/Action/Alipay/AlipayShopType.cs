/*
 * Fetches Alipay shop categories through the shop batch query and returns a text result. Type
 * copies a single input value into the model's filePath, then always asks for page 1 with a page
 * size of 120, whatever the input. On success it converts CategoryList.Category into
 * AlipayBranchItemTypeInfo objects and reports a JSON summary. It also overwrites response_url
 * with the first success text before record is filled and stored, so the record's output differs
 * from the returned result.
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
    /// 查询标准行业口碑商户类型用于进件
    /// </summary>
    public class AlipayShopType
    {
        /// <summary>
        /// 口碑手机端借口
        /// ＃公共 -> 
        /// 针对一个请求是X个字段
        ///  { }
        /// 则传过来的是二维数组：1个字段名value数组;1个内容的value数组)
        /// </summary>
        /// <param name="request_param_value">上传的二维数组</param>
        /// <param name="record">传入的TigerData.Client.Model.AlipayInfoRecord，用于记录支付宝业务变更</param>
        /// <param name="request_url">getRequestBO输入前期名称为request_ 的文件</param>
        /// <param name="response_url">getResponseBO输出前期名称为response_ 的文件</param>
        /// <returns></returns>
        public static string Type(List<string[]> request_param_value, TigerData.Client.Model.AlipayInfoRecord record, string request_url = "", string response_url = "")
        {
            // Every branch assigns result before it is returned.
            string result = "";
            // An assembly built without JIT optimization is reported as Debug, and any other build
            // as Release; the column name below is the same in both.
            string buildConfig = typeof(AlipayShopType).Assembly.GetCustomAttributes(typeof(System.Diagnostics.DebuggableAttribute), false).Cast<System.Diagnostics.DebuggableAttribute>().Any(a => a.IsJITOptimizerDisabled) ? "Debug" : "Release";

            try
            {
                #region 生产业务代码(ShopType)


                //Model中存储列名
                string[] handle = {   
                 "filePath"
                };
                // The model type is found by its full name, which must resolve in this assembly or
                // the core library.
                string createrms = typeof(AlipayShopInfo).FullName;

                if (buildConfig == "Release")
                {
                    //发布后引用生成Model命名空间
                    createrms = typeof(AlipayShopInfo).FullName;
                    handle[handle.Length - 1] = "filePath";
                }

                // Inside this class the method named Type hides the type name, so System.Type has
                // to be written in full.
                dynamic instances = System.Activator.CreateInstance(System.Type.GetType(createrms));
                // Zero rows leave the model empty, one row sets filePath, and a second row makes
                // handle[1] throw.
                int count = request_param_value.Count;          //只记录第一个数组，但实际传入了二维数组
                for (int i = 0; i < count; )
                {
                    // filePath reaches only the logged model; it is never part of the request.
                    instances.GetType().GetProperty(handle[i]).SetValue(instances, request_param_value[i][0]);
                    i++;
                }


                #endregion


                //打开阿里支付宝提供的SDK连接
                IAopClient aopClient = AlipayConfig.AopClient;


                AlipayOfflineMarketShopBatchqueryRequest AOMSBQReq = new AlipayOfflineMarketShopBatchqueryRequest();

                #region 请求

                JObject jsonObj = new JObject();
                // Paging values are fixed strings, so only the first page of up to 120 entries is
                // ever fetched.
                jsonObj.Add("currentPageno", "1");    //当前平台下的支付宝门店列表当前页码 
                jsonObj.Add("pageSize", "120");   //每页大小

                AOMSBQReq.BizContent = jsonObj.ToString();    //生成BizContent字段
                #endregion

                #region 响应

                // Synchronous call; exceptions thrown here skip the logging block.
                AlipayOfflineMarketShopBatchqueryResponse AOMSBQRsp = aopClient.Execute(AOMSBQReq);                                            //支付宝SDK获得对应的响应

                // An ErrorResponse with IsError set selects the failure text, and response_url
                // then keeps the caller's value.
                if (AOMSBQRsp.ErrorResponse != null && AOMSBQRsp.ErrorResponse.IsError)
                {
                    string errorBody = AOMSBQRsp.Body;
                    result = "查询标准行业码失败" + "--------------------------" + "日志内容:触发ISV_FAILED错误,错误信息为:" + errorBody + "--------------------------";
                }
                else
                {
			    #region 请登记返回数据到日志
                    string responseBody = AOMSBQRsp.Body;
                    result = "查询标准行业码成功:" + "-----------------------------------" + "日志内容:" + " 返回JOSN报文:" + responseBody;
                    // From here resultCode and output in the record hold this first success text
                    // rather than the caller's file name.
                    response_url = result;

                    #region 自定义业务模式到Models数据文件中进行登记

                    //由支付宝官网JOSN格式转换成JOSN的代码,请增加或删除里面的字段
				
                    JObject jsonObjn = new JObject();
                    // The summary keeps the response's page numbers and category list.
                    jsonObjn.Add("CurrentPageno", AOMSBQRsp.CurrentPageno);
                    jsonObjn.Add("TotalPageNo", AOMSBQRsp.TotalPageno);
                    jsonObjn.Add("CategoryList", AOMSBQRsp.CategoryList);

                    if (jsonObjn["CategoryList"] != null)
                    {

                        List<AlipayBranchItemTypeInfo> typelist = new List<AlipayBranchItemTypeInfo>();
                        // CategoryList must contain a Category child; if it is missing, ToObject
                        // is called on null and the exception goes to the catch.
                        typelist = jsonObjn["CategoryList"]["Category"].ToObject<List<AlipayBranchItemTypeInfo>>();

                        AlipayShopInfo info = new AlipayShopInfo();
                        if (buildConfig == "Release")
                        {
                            info = new AlipayShopInfo();
                        }

                        string templateString = "<stores>";
                        templateString = templateString + LDJModel<AlipayShopInfo>.SubEntityToXml(info.GetType().GetProperties(), typelist.ToArray(), 1);

                        templateString = templateString + "</stores>";
                        // This replaces the text set at the start of the branch as the returned
                        // result, while response_url still holds the earlier text.
                        result = "查询标准行业码成功" + "----------------" + "日志内容:" + " 返回JOSN报文:" + jsonObjn.ToString();
                    }
                    else
                    {
                        result = "查询标准行业码成功但没有查询到东西" + "----------------" + "日志内容:" + " 返回JOSN报文:" + jsonObjn.ToString();
                    }

                    #endregion


                    #endregion
                }
                #endregion

                #region 流程日志

                // Only Debug builds flag the record for logging.
                if ("Debug"==buildConfig){record.is_log=true;}else{record.is_log =false;}
                record.resultCode = response_url;
                record.input = request_url;
                record.output = response_url;
                record.result = result;
                //记录流程日志
                try
                {
                    // A failure in serialization or in the store call is swallowed, and result is
                    // still returned.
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
                // The first key found decides, since the replacement texts contain none of the
                // later keys.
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
