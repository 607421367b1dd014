/*
 * Serves the handheld app's POST endpoints: three look up sheets (a paged list, one sheet's
 * details, and an item lookup by scanned code within a sheet), and four handle offline version
 * records for devices. Each endpoint reads the request body, runs it through GetDecodeJson, parses
 * it with LitJson, passes the fields to SheetBLL or WebServiceBLL, and serializes the result with
 * BackJson and Encode. Every reply, including failure replies, is returned through ResponseFormat
 * with ExtOAuth.Token. GetOfflineDevice, AddOfflineDevice and DelOfflineDevice first require the
 * static registration state in CheckSelfPosRegister to be loaded, its Serial to pass LValidCode,
 * and a Phone entry to be present. Exceptions go to ExceptionHandler and become a failure reply
 * rather than propagating.
 */
using Communication.Core;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.ServiceModel;
using System.ServiceModel.Web;
using TigerData.ClientModels;
using Tiger.MiddleWare.Service.BLL;
using Tiger.MiddleWare.Models;
using LitJson;
using Tiger.NewHandler;
using System.Data.SqlClient;
using ObmeNia.Service;

namespace Tiger.MiddleWare.Service
{
    using Ixdenex = global::Tiger;
    using IxdenexData = global::TigerData;
    public partial class ObmeNiaService
    {
        /// <summary>
        /// 手持APP获取单据列表
        /// </summary>
        /// <param name="stream">DemandType:需求类型(0:采购需求，1：销售需求，2：采购订单，3：销售订单，4：采购入库单，5：采购退货单，6：销售出库单，7：销售退货单)</param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "ObmeNiaSheetQuery",
            RequestFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare,
            ResponseFormat = WebMessageFormat.Json)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ObmeNiaSheetQuery(Stream stream)
        {
            // Every field starts as an empty string and pageid as 0, so a body that fails part way
            // through parsing still reaches GetList with the fields read before the failure and
            // these defaults for the rest.
            string Isstore = "", demandType="",keyword="",sortname = "", sortorder = "";
            int pageid = 0;
            string beginTime = "", endTime = "", categorno="";
            string jsonResult = "";
            try
            {
                StreamReader reader = new StreamReader(stream);
                string result = reader.ReadToEnd().GetDecodeJson();
                reader.Close();
                // Parsing errors are caught here rather than by the outer try, so a missing or
                // malformed field is logged and the query still runs instead of returning the
                // failure reply.
                try
                {
                    var obj = JsonMapper.ToObject(result);
                    demandType = obj["demandType"].ToString();
                    pageid = obj["pageid"].ToInt();
                    // isstore stays text here and is converted with ToInt only when GetList is
                    // called.
                    Isstore = obj["isstore"].ToString();
                    keyword = obj["keyword"].ToString();
                    sortname = obj["sortname"].ToString();
                    sortorder = obj["sortorder"].ToString();
                    beginTime = obj["beginTime"].ToString();
                    endTime = obj["endTime"].ToString();
                    // The request's TillNo field feeds the categorno argument of GetList.
                    categorno = obj["TillNo"].ToString();
                }
                catch (Exception ex)
                {
                    ex.ExceptionHandler();
                  
                }
                // The decoded body is logged even when parsing above failed.
                APPInfo.WriteLog($"已解密数据:{result}");
                // GetList gets pageid to select the page, a fixed page size of 15, and an empty
                // string in the slot before the page size.
                jsonResult = SheetBLL.GetList(demandType, categorno, Isstore.ToInt(), keyword, sortname, sortorder, beginTime, endTime, pageid, "", 15).BackJson().Encode();
            }
            catch (Exception ex)
            {
                ex.ExceptionHandler();
                // Failures outside the parsing step, such as reading the stream or GetList itself,
                // all produce this generic failure object.
                jsonResult=new {IsOk = false, Result = "获取数据异常" }.BackJson();
            }
            return ResponseFormat(ExtOAuth.Token, jsonResult);
        }

        /// <summary>
        /// 手持APP获取单据详情
        /// </summary>
        /// <param name="stream">SheetCode:单据号码</param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "ObmeNiaSheetDetailQuery",
            RequestFormat = WebMessageFormat.Json,BodyStyle =WebMessageBodyStyle.Bare,
            ResponseFormat = WebMessageFormat.Json)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ObmeNiaSheetDetailQuery(Stream stream)
        {
            string SheetCode = "";
            string jsonResult = "";
            try
            {
                StreamReader reader = new StreamReader(stream);
                String result = reader.ReadToEnd().GetDecodeJson();
                reader.Close();

                // There is no inner try here: a body without SheetCode or demandType throws into
                // the outer catch, so the log line is skipped and the generic failure reply is
                // returned.
                var obj = JsonMapper.ToObject(result);
                SheetCode = obj["SheetCode"].ToString();
                var demandType = obj["demandType"].ToString();
             
                APPInfo.WriteLog($"已解密数据:{result}");
                // GetSheetInfo receives both the sheet code and the demand type as text, and its
                // result is serialized as in the list query.
                jsonResult = SheetBLL.GetSheetInfo(SheetCode, demandType).BackJson().Encode();
            }
            catch (Exception ex)
            {
                ex.ExceptionHandler();
                jsonResult=new {IsOk = false, Result = "获取数据异常" }.BackJson();
            }

            return ResponseFormat(ExtOAuth.Token, jsonResult);
        }


        /// <summary>
        /// 手持APP单据货号查询
        /// </summary>
        /// <param name="stream">SheetCode:单据号码</param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "ObmeNiaSheetItemQuery",
            RequestFormat = WebMessageFormat.Json,BodyStyle =WebMessageBodyStyle.Bare,
            ResponseFormat = WebMessageFormat.Json)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ObmeNiaSheetItemQuery(Stream stream)
        {
            string SheetCode = "", demandType = "";
            string jsonResult = "";
            try
            {
                StreamReader reader = new StreamReader(stream);
                String result = reader.ReadToEnd().GetDecodeJson();
                reader.Close();

                var obj = JsonMapper.ToObject(result);
                SheetCode = obj["SheetCode"].ToString();
                demandType = obj["demandType"].ToString();
              // scanCode goes through GetDecodeJson a second time, on top of the decoding already
              // applied to the whole body.
              String scanCode = obj["scanCode"].ToString().GetDecodeJson();
                // ItemList is deserialized into DemandSheetItem objects; a missing key or a shape
                // that does not match throws into the outer catch.
                List<DemandSheetItem> ItemList = obj["ItemList"].ToObject<List<DemandSheetItem>>();

                APPInfo.WriteLog($"已解密数据:{result}");
                // AppQueryItemNo receives the sheet code, the decoded scan code, the client's item
                // list and the demand type in a single call.
                jsonResult = SheetBLL.AppQueryItemNo(SheetCode, scanCode, ItemList, demandType).BackJson().Encode();
            }
            catch (Exception ex)
            {
                ex.ExceptionHandler();
                jsonResult=new {IsOk = false, Result = "获取数据异常" }.BackJson();
            }
            return ResponseFormat(ExtOAuth.Token, jsonResult);
        }

  



        /// <summary>
        /// Unlike the other device endpoints, this one makes no registration check before calling
        /// WebServiceBLL.CheckDevice.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "CheckOfflineDevice",Method ="POST",
            RequestFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare,
            ResponseFormat = WebMessageFormat.Json)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        //获取离线版本信息(GetOffLineSoftInfo)
        public string CheckOfflineDevice(Stream stream)
        {
            string prepostArgs, DeviceRequestNo;
            ResultInfo devicefeedback;
            string jsonResult;

            try
            {

                StreamReader reader = new StreamReader(stream);
                var Json = reader.ReadToEnd().GetDecodeJson();
                reader.Close();
                var obj = JsonMapper.ToObject(Json);
                prepostArgs = obj["prepostArgs"].ToString();
                // title is decoded a second time and passed as the device request number.
                DeviceRequestNo = obj["title"].ToString().GetDecodeJson();
                devicefeedback= WebServiceBLL.CheckDevice(prepostArgs, DeviceRequestNo);
                jsonResult = devicefeedback.BackJson().Encode();
            }
            catch (Exception ex)
            {
                ex.ExceptionHandler();
                // Failures reply with a ResultInfo holding the base exception message, not the
                // generic text used by the sheet queries.
                jsonResult=new ResultInfo(false, ex.GetExceptionBaseMsg()).BackJson().Encode();
            }

            return ResponseFormat(ExtOAuth.Token, jsonResult);
        }
      

        [OperationContract]
        [WebInvoke(UriTemplate = "GetOfflineDevice",Method ="POST",
            RequestFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare,
            ResponseFormat = WebMessageFormat.Json)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        //获取离线版本信息(GetAllOffLineSoft)
        public string GetOfflineDevice(Stream stream)
        {
            string DeviceRequestNo;
            string jsonResult = "";
            try
            {
                // The body is read and parsed before the registration checks, so a malformed body
                // ends in the catch even when the device is not registered.
                StreamReader reader = new StreamReader(stream);
                var Json = reader.ReadToEnd().GetDecodeJson();
                reader.Close();

                var obj = JsonMapper.ToObject(Json);
                DeviceRequestNo = obj["title"].ToString().GetDecodeJson();

                // Builds a masked copy of the registered serial by replacing its tail after the
                // first three characters with as many asterisks, so ABC12345 becomes ABC*****.
                // Because Replace swaps every occurrence of that tail, AAAA becomes ****. A serial
                // of three characters or fewer makes Substring or Replace throw, which sends the
                // request to the catch.
                var _MainSerialNo = "传入设备码:" + Ixdenex.MiddleWare.Service.BLL.CheckRegister._MainSerialNo.Replace(Ixdenex.MiddleWare.Service.BLL.CheckRegister._MainSerialNo.Substring(3), new string('*', Ixdenex.MiddleWare.Service.BLL.CheckRegister._MainSerialNo.Length - 3));

                // A null RegisterInfos means no registration data is loaded, and the request is
                // refused.
                if (CheckSelfPosRegister.RegisterInfos != null)
                {
                    string strOut = "";
                    // LValidCode checks the stored Serial; a false result maps to
                    // CheckTypeResult.Error and is refused at once, before the Phone check.
                    bool checkLValidCode = CheckSelfPosRegister.LValidCode(CheckSelfPosRegister.Serial, out strOut);
                    CheckTypeResult checkResult = checkLValidCode ? CheckTypeResult.Ok : CheckTypeResult.Error;
                    if (checkResult != CheckTypeResult.Ok)
                    {
                        jsonResult= new ResultInfo(false, "设备尚未授权，请联系管理员进行授权").BackJson().Encode();
                        return ResponseFormat(ExtOAuth.Token, jsonResult);
                    }
                    //手持
                    if (CheckSelfPosRegister.RegisterInfos.ContainsKey(SelfPosType.Phone))
                    {             
                        // The latest app version is looked up only when a Phone registration
                        // exists, and GetAppLastVersion receives the whole body after a further
                        // Decode rather than the parsed title.
                        var feeBack = SheetBLL.GetAppLastVersion(Json.Decode());
                        jsonResult = feeBack.BackJson().Encode();
                    }
                    else
                    {
                        jsonResult= new ResultInfo(false, "设备尚未授权，请联系管理员进行授权").BackJson().Encode();
                    }
                }
                else
                {
                    jsonResult= new ResultInfo(false, "设备尚未授权，请联系管理员进行授权").BackJson().Encode();
                }
            }
            catch (Exception ex)
            {
                ex.ExceptionHandler();
                // Any exception, including one from building the masked serial, replies with the
                // base exception message.
                jsonResult= new ResultInfo(false, ex.GetExceptionBaseMsg()).BackJson().Encode();
            }
            return ResponseFormat(ExtOAuth.Token, jsonResult);
        }

        /// <summary>
        /// 添加离线版本接口GetOffLineSoftInfo
        /// </summary>
        /// <param name="stream">prepostArgs:数据体，title：名称</param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(UriTemplate = "AddOfflineDevice",Method ="POST",
            RequestFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare,
            ResponseFormat = WebMessageFormat.Json)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        //添加离线版本信息(AddOffLineSoft)
        public string AddOfflineDevice(Stream stream)
        {
            string prepostArgs, DeviceRequestNo;
            ResultInfo feedBack;
            string jsonResult;
            try
            {

                // The same masked serial as in GetOfflineDevice is built here, and in this method
                // it is passed on to AddDevice.
                var _MainSerialNo = "传入设备码:" + Ixdenex.MiddleWare.Service.BLL.CheckRegister._MainSerialNo.Replace(Ixdenex.MiddleWare.Service.BLL.CheckRegister._MainSerialNo.Substring(3), new string('*', Ixdenex.MiddleWare.Service.BLL.CheckRegister._MainSerialNo.Length - 3));

                // Each of the three refusals below uses a different message: LValidCode failing,
                // no Phone entry, and no registration data at all.
                if (CheckSelfPosRegister.RegisterInfos != null)
                {
                    string strOut = "";
                    bool checkLValidCode = CheckSelfPosRegister.LValidCode(CheckSelfPosRegister.Serial, out strOut);
                    CheckTypeResult checkResult = checkLValidCode ? CheckTypeResult.Ok : CheckTypeResult.Error;
                    if (checkResult != CheckTypeResult.Ok)
                    {
                       jsonResult= new ResultInfo(false, "设备尚未授权，请联系厂家进行设备码授权").BackJson().Encode();
                        return ResponseFormat(ExtOAuth.Token, jsonResult);
                    }
                    //手持
                    if (CheckSelfPosRegister.RegisterInfos.ContainsKey(SelfPosType.Phone))
                    {
                        // The body is read only after every check passes, so a refused request
                        // never parses it and a malformed body cannot change which refusal is
                        // sent.
                        StreamReader reader = new StreamReader(stream);
                        var Json = reader.ReadToEnd().GetDecodeJson();
                        reader.Close();

                        var obj = JsonMapper.ToObject(Json);
                        prepostArgs = obj["prepostArgs"].ToString();
                        DeviceRequestNo = obj["title"].ToString().GetDecodeJson();
                        var fileName = DeviceRequestNo;
                        // AddDevice receives the masked serial with its text prefix, the
                        // prepostArgs payload, and the decoded title as the file name.
                        feedBack = WebServiceBLL.AddDevice(_MainSerialNo, prepostArgs, fileName);
                        // A failed add returns early with the BLL message behind a fixed prefix.
                        if (!feedBack.State)
                        {
                            jsonResult= new ResultInfo(false, "添加版本信息错误：" + feedBack.Message).BackJson().Encode();
                            return ResponseFormat(ExtOAuth.Token, jsonResult);
                        }
                        // On success the whole BLL result becomes the data of a true ResultInfo.
                        jsonResult=new ResultInfo(true,feedBack).BackJson().Encode();
                    }
                    else
                    {
                        jsonResult=new ResultInfo(false, "设备授权错误").BackJson().Encode();
                    }
                }
                else
                {
                    jsonResult=new ResultInfo(false, "设备阅读器未授权").BackJson().Encode();
                }
            }
            catch (Exception ex)
            {
                ex.ExceptionHandler();
                // Exceptions from the masked serial, the checks, parsing or AddDevice all end here
                // with the base exception message.
                jsonResult= new ResultInfo(false, ex.GetExceptionBaseMsg()).BackJson().Encode();
            }

            return ResponseFormat(ExtOAuth.Token, jsonResult);
        }


        /// <summary>
        /// 修改离线版本接口ModifyOffLineSoft
        /// </summary>
        /// <param name="stream">prepostArgs:数据体，title：名称</param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(UriTemplate = "DelOfflineDevice", Method = "POST",
            RequestFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare,
            ResponseFormat = WebMessageFormat.Json)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string DelOfflineDevice(Stream stream)
        {
            string prepostArgs, DeviceRequestNo;
            ResultInfo devicefeedback;
            string jsonResult;
            try
            {
                // Built the same way as in GetOfflineDevice, with the same three-character rule,
                // and passed to ModifyDevice below.
                var _MainSerialNo = "传入设备码:" + Ixdenex.MiddleWare.Service.BLL.CheckRegister._MainSerialNo.Replace(Ixdenex.MiddleWare.Service.BLL.CheckRegister._MainSerialNo.Substring(3), new string('*', Ixdenex.MiddleWare.Service.BLL.CheckRegister._MainSerialNo.Length - 3));

                // Here a missing Phone entry and missing registration data both reply with the
                // same message, while a failed LValidCode has its own.
                if (CheckSelfPosRegister.RegisterInfos != null)
                {
                    string strOut = "";
                    bool checkLValidCode = CheckSelfPosRegister.LValidCode(CheckSelfPosRegister.Serial, out strOut);
                    CheckTypeResult checkResult = checkLValidCode ? CheckTypeResult.Ok : CheckTypeResult.Error;
                    if (checkResult != CheckTypeResult.Ok)
                    {
                        jsonResult=new ResultInfo(false, "设备尚未授权，请联系管理员进行授权").BackJson().Encode();
                        return ResponseFormat(ExtOAuth.Token, jsonResult);
                    }
                    //手持
                    if (CheckSelfPosRegister.RegisterInfos.ContainsKey(SelfPosType.Phone))
                    {
                        // As in AddOfflineDevice, the body is read only after the registration
                        // checks pass.
                        StreamReader reader = new StreamReader(stream);
                        var Json = reader.ReadToEnd().GetDecodeJson();
                        reader.Close();

                        var obj = JsonMapper.ToObject(Json);
                        prepostArgs = obj["prepostArgs"].ToString();
                        DeviceRequestNo = obj["title"].ToString().GetDecodeJson();
                        var fileName = DeviceRequestNo;
                        // This route calls ModifyDevice with the same three arguments that
                        // AddDevice takes in AddOfflineDevice.
                        devicefeedback = WebServiceBLL.ModifyDevice(_MainSerialNo, prepostArgs, fileName);
                        // There is no early return on failure: the BLL State is copied into the
                        // reply and the whole BLL result is attached either way.
                        jsonResult=new ResultInfo(devicefeedback.State,devicefeedback).BackJson().Encode();
                    }
                    else
                    {
                        jsonResult=new ResultInfo(false, "设备授权错误").BackJson().Encode();
                    }
                }
                else
                {
                    jsonResult=new ResultInfo(false, "设备授权错误").BackJson().Encode();
                }
            }
            catch (Exception ex)
            {
                ex.ExceptionHandler();
                // Exceptions reply with the base exception message, as in the other device
                // endpoints.
                jsonResult=new ResultInfo(false, ex.GetExceptionBaseMsg()).BackJson().Encode();
            }

            return ResponseFormat(ExtOAuth.Token, jsonResult);
        }
    }
}
