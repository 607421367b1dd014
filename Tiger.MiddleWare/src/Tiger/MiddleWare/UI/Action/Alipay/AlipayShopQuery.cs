/*
 * Queries the details of one Alipay offline market shop and returns a text result. Query maps the
 * input rows by position onto a new AlipayShopInfo, as AlipayShopCreate does, and sends only that
 * model's store_id as the request JSON. On success it builds a JSON summary of the detail fields,
 * writes the model's Address and Status, and reports the full response body. It then fills record
 * and stores it through ActionManager.AddAlipayInfoRecord. Exceptions outside the inner logging
 * try are turned into the same " 系统提示:" messages that the other shop actions use.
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
    /// 口碑门店查询
    /// </summary>
    public class AlipayShopQuery
    {
        /// <summary>
        /// 口碑门店查询接口
        /// ＃公共 -> 
        /// 针对一个请求是1个字段
        ///  { "store_id":"300301"  
        /// }
        /// 则传过来的是二维数组：1个字段名value数组;1个内容的value数组)
        /// </summary>
        /// <param name="request_param_value">上传的二维数组</param>
        /// <param name="record">传入的TigerData.Client.Model.AlipayInfoRecord，用于记录支付宝业务变更</param>
        /// <param name="request_url">getRequestBO输入前期名称为request_ 的文件</param>
        /// <param name="response_url">getResponseBO输出前期名称为response_ 的文件</param>
        /// <returns></returns>
         public static string Query(List<string[]> request_param_value, TigerData.Client.Model.AlipayInfoRecord record, string request_url = "", string response_url = "")
        {
            // Every path below assigns result before it is returned.
            string result = "";
            // An assembly built without JIT optimization is reported as Debug, and any other build
            // as Release; this choice sets the log flag and the name of the last column.
            string buildConfig = typeof(AlipayShopQuery).Assembly.GetCustomAttributes(typeof(System.Diagnostics.DebuggableAttribute), false).Cast<System.Diagnostics.DebuggableAttribute>().Any(a => a.IsJITOptimizerDisabled) ? "Debug" : "Release";
            try
            {

                #region 生产业务代码(ShopQuery)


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
                // The model is created through its type name, and that lookup must resolve inside
                // this assembly or the core library.
                string createrms = typeof(AlipayShopInfo).FullName;

                if (buildConfig == "Release")
                {
                    //发布后引用生成Model命名空间
                    createrms = typeof(AlipayShopInfo).FullName;
                    // The column at index 13 becomes resultDesc in Release builds.
                    handle[handle.Length - 1] = "resultDesc";
                }

                // Dynamic binding means a name in handle that matches no property fails at run
                // time with the null-binding message the catch recognizes.
                dynamic instances = System.Activator.CreateInstance(Type.GetType(createrms));
                // Row positions follow handle, so store_id comes from the second row; a single row
                // lands in external_id and leaves store_id null.
                int count = request_param_value.Count;          //只记录第一个数组，但实际传入了二维数组
                for (int i = 0; i < count; )
                {
                    // Only cell 0 of each row is read, and any further cells are ignored.
                    instances.GetType().GetProperty(handle[i]).SetValue(instances, request_param_value[i][0]);
                    i++;
                }


                #endregion


                //打开阿里支付宝提供的SDK连接
                IAopClient aopClient = AlipayConfig.AopClient;


                AlipayOfflineMarketShopQuerydetailRequest AOQQReq = new AlipayOfflineMarketShopQuerydetailRequest();

                #region 业务代码生成（请在此区域改造成自己的业务代码,注意引用的代码是否有必要进行修改）

                #region 请求

                JObject jsonObj = new JObject();
                // The request carries only store_id, read back from the model by name.
                jsonObj.Add("store_id", instances.GetType().GetProperty("store_id").GetValue(instances, null));   //门店编号
                AOQQReq.BizContent = jsonObj.ToString(); //生成BizContent字段

                #endregion

                #region 响应

                // A synchronous SDK call; exceptions thrown here skip the response handling and
                // the logging.
                AlipayOfflineMarketShopQuerydetailResponse AOQQRsp = aopClient.Execute(AOQQReq);       //支付宝SDK执行和获取从支付宝响应数据

                // Failure requires an ErrorResponse that reports IsError; otherwise the detail
                // fields are read.
                if (AOQQRsp.ErrorResponse != null && AOQQRsp.ErrorResponse.IsError)
                {
                    string errorBody = AOQQRsp.Body;
                    // The failure message embeds the raw response body.
                    result = "门店详情查询失败" + "--------------------------" + "日志内容:触发ISV_FAILED错误,错误信息为:" + errorBody + "--------------------------";
                }
                else
                {
                    //由支付宝官网JOSN格式转换成JOSN的代码,请增加或删除里面的字段
                    JObject shopQ = new JObject();

                    // The summary copies the detail response fields under their SDK property
                    // names, and null fields are added as they are.
                    shopQ.Add("Address", AOQQRsp.Address);    //经营场所详细地址
                    shopQ.Add("AuditImages", AOQQRsp.AuditImages);   //门店审核图片ID串，最多3张，用逗号分隔
                    shopQ.Add("AuthLetter", AOQQRsp.AuthLetter);   //授权函文件ID(选填,	对应门店上传图片服务中的image_id) 

                    shopQ.Add("AvgPrice", AOQQRsp.AvgPrice);   //人均消费
                    shopQ.Add("Box", AOQQRsp.Box);   //是否有包间
                    shopQ.Add("BranchShopName", AOQQRsp.BranchShopName);   //分店名称
                    shopQ.Add("BrandLogo", AOQQRsp.BrandLogo);   //品牌logo
                    shopQ.Add("BrandName", AOQQRsp.BrandName);    //所属品牌名称
                    shopQ.Add("BusinessCertificate", AOQQRsp.BusinessCertificate);    //许可证
                    shopQ.Add("BusinessCertificateExpires", AOQQRsp.BusinessCertificateExpires);   //许可证有效期
                    shopQ.Add("BusinessTime", AOQQRsp.BusinessTime);   //门店营业时间
                    shopQ.Add("CategoryId", AOQQRsp.CategoryId);   //渠道行业
                    shopQ.Add("CityCode", AOQQRsp.CityCode);   //经营场所市区编码
                    shopQ.Add("ContactNumber", AOQQRsp.ContactNumber);   //联系人电话
                    shopQ.Add("CreateChannel", AOQQRsp.CreateChannel);   //新建门店操作渠道
                    shopQ.Add("Creator", AOQQRsp.Creator);    //门店创建者
                    shopQ.Add("DistrictCode", AOQQRsp.DistrictCode);   //经营场所区县编码
                    shopQ.Add("ImplementId", AOQQRsp.ImplementId);   //许可证编号
                    shopQ.Add("IsOperatingOnline", AOQQRsp.IsOperatingOnline);   //门店是否营业
                    shopQ.Add("Latitude", AOQQRsp.Latitude);   //纬度坐标
                    shopQ.Add("Licence", AOQQRsp.Licence);    //行业资质文件ID(选填,对应门店上传图片服务中的image_id)
                    shopQ.Add("LicenceCode", AOQQRsp.LicenceCode);   //%营业执照编码%
                    shopQ.Add("LicenceExpires", AOQQRsp.LicenceExpires);    //%营业执照有效期%
                    shopQ.Add("LicenceName", AOQQRsp.LicenceName);   //%营业执照上的个体户或企业名称%
                    shopQ.Add("Longitude", AOQQRsp.Longitude);   //经度坐标
                    shopQ.Add("MainImage", AOQQRsp.MainImage);   //门店主图片ID(门脸照片，用于门店实地照片审核，对应门店上传图片服务中的image_id)
                    shopQ.Add("MainShopName", AOQQRsp.MainShopName);    //门店名称
                    shopQ.Add("NoSmoking", AOQQRsp.NoSmoking);    //是否禁烟
                    shopQ.Add("NotifyMobile", AOQQRsp.NotifyMobile);   //联系人手机号
                    shopQ.Add("OnlineImage", AOQQRsp.OnlineImage);   //营业执照图片ID(选填,对应门店上传图片服务中的image_id)
                    shopQ.Add("OperateNotifyUrl", AOQQRsp.OperateNotifyUrl);   //操作回调地址
                    shopQ.Add("OtherAuthImages", AOQQRsp.OtherAuthImages);    //其他授权文件，最多5个，以逗号分隔的ID序列(选填,对应门店上传图片服务中的image_id)


                    string responseBody = AOQQRsp.Body;
                    // The result reports the raw response body, not the shopQ summary.
                    result = "门店详情查询成功:" + "-----------------------------------" + "日志内容:" + " 返回JOSN报文:" + responseBody;


                    #region 记录返回数据

                    instances.GetType().GetProperty("Address").SetValue(instances, AOQQRsp.Address);   //	经营场所详细地址

                    // Status receives the summary JSON, so the serialized model in record.data
                    // carries the returned details.
                    instances.GetType().GetProperty("Status").SetValue(instances, shopQ.ToString());

                    #endregion
                }

                #endregion
                #endregion

                #region 流程日志

                // Only Debug builds flag the record for logging.
                if ("Debug" == buildConfig) { record.is_log = true; } else { record.is_log = false; }
                // response_url fills both resultCode and output.
                record.resultCode = response_url;
                record.input = request_url;
                record.output = response_url;
                record.result = result;
                //记录流程日志
                try
                {
                    // Serialization happens before the store call, and the empty catch means
                    // neither failure changes result.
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
                // The first key found decides, because the replacement texts contain none of the
                // later keys.
                if (strMessage.Contains("Cannot perform runtime binding on a null reference")) { strMessage = "请检查提交的数据字段的个数是否缺少或不对应!"; }
                if (strMessage.Contains("smcs 登陆失败")) { strMessage = "请检查配置是否正确,或smcs系统是否正常工作！"; }
                if (strMessage.Contains("未将对象引用设置到对象的实例")) { strMessage = "门店信息注册失败，请检查提交的数据字段的个数是否缺少或不对应！"; }
                if (strMessage.Contains("服务器超时")) { strMessage = "支付宝服务器超时！"; }

                // The exception message is prefixed with " 系统提示:".
                result = " 系统提示:" + strMessage;
                #endregion
           }
            return result;
        }
    }
}
