/*
 * Exposes a set of WCF web HTTP endpoints for ad-screen templates, template items, item classes,
 * template properties, screen templates, images and options, and returns JSON strings. Each
 * endpoint reads its input from the query string or the request body, does light validation, and
 * hands the work to a same-named helper in this partial class (SetTemplate, GetItems, AddOptionS
 * and so on). Each endpoint returns that helper's string unchanged. Every endpoint wraps its work
 * in a try/catch that logs the full exception through GlobalHelper._Global.Error and returns a
 * serialized MonitoerInfo.MonitoerResult instead, so exceptions do not reach the WCF layer.
 */
using System;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceModel.Web;
using System.ServiceModel.Activation;
using ZaldeRix;
using System.Collections.Specialized;
using Tiger.Utility;
using System.Xml.Serialization;
using Tiger.MiddleWare.Models;
using System.Web;
using TigerData.Client.Model;
using System.Runtime.Serialization.Json;
using Tiger.MiddleWare.Business;
using System.ServiceModel.Channels;
using System.Web.Services;
using System.Web.Services.Protocols;
using Newtonsoft.Json;

namespace Tiger.MiddleWare.Service
{
    /// <summary>
    /// 操作处理
    /// </summary>
    public partial class ObmeNiaService
    {
        #region 广告机模板相关
        /// <summary>
        /// 广告机模板相关
        /// </summary>
        /// <param name="stream"></param>
        /// <returns></returns>
        [OperationContract, WebInvoke(Method = "POST", UriTemplate = "OMCSetTemplate", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        public string OMCSetTemplate(System.IO.Stream stream)
        {
            // message is only overwritten by SetTemplate's result or by the catch block, and
            // whatever it holds becomes the response; the validation failures return early
            // instead.
            string message = "";
            try
            {
                NameValueCollection form = new NameValueCollection();
                // The body is read as raw text and parsed by AndroidTools.GetPostBody into
                // name/value pairs; a key absent from the resulting NameValueCollection reads as
                // null below.
                string strBody = new System.IO.StreamReader(stream).ReadToEnd();

                form = AndroidTools.GetPostBody(strBody);

                string action = form["action"];
                string template_no = form["template_no"];
                string template_desc = form["template_desc"];
                string template_group_no = form["template_group_no"];
                string screen_no = form["screen_no"];

                // Checks run in a fixed order: action present, then all four fields present, then
                // action numeric. For example, with action "abc" and all four fields set, the
                // request passes the completeness check and then fails TryParse. With a blank
                // action, the reply is "action 操作类型为空" whatever the other fields hold.
                if (!string.IsNullOrWhiteSpace(action))
                {
                    // All four fields are required for every action value, since this check comes
                    // before action is parsed.
                    if (string.IsNullOrWhiteSpace(template_no) || string.IsNullOrWhiteSpace(template_desc) || string.IsNullOrWhiteSpace(template_group_no) || string.IsNullOrWhiteSpace(screen_no))
                    {
                        return JsonConvert.SerializeObject(new MonitoerInfo.MonitoerResult { state = "0", message = "参数不完整，请确认" });
                    }
                    int iaction=0;
                    // int.TryParse with default styles allows surrounding whitespace and a leading
                    // sign, so " 2 " becomes 2, while "2.0" or "" fails and gets the error reply
                    // below.
                    if (int.TryParse(action, out iaction))
                    {
                        // The argument order differs from the order the form was read in:
                        // screen_no comes second, before template_no. SetTemplate's string is
                        // returned as-is.
                        message = SetTemplate(iaction, screen_no, template_no, template_desc, template_group_no); 
                    }
                    else
                    {
                        return JsonConvert.SerializeObject(new MonitoerInfo.MonitoerResult { state = "0", message = "action 操作类型有误，请确认" });
                    }
                }
                else
                {
                    return JsonConvert.SerializeObject(new MonitoerInfo.MonitoerResult { state = "0", message = "action 操作类型为空" });
                }
            }
            catch (Exception ex)
            {
                // This catches failures from reading the stream and parsing the body as well as
                // from SetTemplate; the client only sees the generic "系统错误" message, while the log
                // keeps the full exception text.
                GlobalHelper._Global.Error("TemplateInfo.OMCSetTemplate", "发生错误:" + ex.ToString());
                message = JsonConvert.SerializeObject(new MonitoerInfo.MonitoerResult { state = "0", message = "系统错误" });
            }
            return message;
        }


        /// <summary>
        /// 获取模板
        /// </summary>
        /// <returns></returns>
        [OperationContract, WebGet(UriTemplate = "/OMCGetTemplates", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        public string OMCGetTemplates()
        {
             

            try
            {
                // GetTemplates takes no input; on failure this endpoint reports ErrorMessage.禁止提交,
                // unlike the read endpoints below, which report 数据库异常.
                return GetTemplates();
            }
            catch (Exception e)
            {
                GlobalHelper._Global.Error("TemplateInfo.OMCGetTemplates", "发生错误:" + e.ToString());
                MonitoerInfo.MonitoerResult mr = new MonitoerInfo.MonitoerResult();
                mr.ChangeToError(ErrorMessage.禁止提交);
                return JsonConvert.SerializeObject(mr);   
            }
        }


        /// <summary>
        /// 获取模板ItemS
        /// </summary>
        /// <param name="pageIndex">从0开始</param>
        /// <param name="pageSize"></param>
        /// <param name="sqlWhere">不需要加WHERE</param>
        /// <returns></returns>
        [OperationContract, WebGet(UriTemplate = "/OMCGetItems?pageIndex={pageIndex}&pageSize={pageSize}&sqlWhere={sqlWhere}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        public string OMCGetItems(int pageIndex, int pageSize, string sqlWhere)
        {

            

            try
            {
                // pageIndex starts at 0 and sqlWhere is passed on unchanged, without the WHERE
                // keyword. WCF converts the query-string values to int before this body runs, so a
                // non-numeric pageIndex fails outside this catch.
                return GetItems(pageIndex, pageSize, sqlWhere);
            }
            catch (Exception e)
            {
                GlobalHelper._Global.Error("TemplateInfo.OMCGetItems", "发生错误:" + e.ToString());
                MonitoerInfo.MonitoerResult mr = new MonitoerInfo.MonitoerResult();
                mr.ChangeToError(ErrorMessage.数据库异常);
                return JsonConvert.SerializeObject(mr);
            }
        }


        /// <summary>
        /// 获取模板ItemS
        /// </summary>
        /// <param name="pageIndex">从0开始</param>
        /// <param name="pageSize"></param>
        /// <param name="sqlWhere">不需要加WHERE</param>
        /// <returns></returns>
        [OperationContract, WebGet(UriTemplate = "/GetItemFulls?pageIndex={pageIndex}&pageSize={pageSize}&sqlWhere={sqlWhere}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        public string GetItemFulls(int pageIndex, int pageSize, string sqlWhere)
        {

             

            try
            {
                // Takes the same paging inputs as OMCGetItems but calls GetItemFull; the log tag
                // written on failure is the same one OMCGetItems uses.
                return GetItemFull(pageIndex, pageSize, sqlWhere);
            }
            catch (Exception e)
            {
                GlobalHelper._Global.Error("TemplateInfo.OMCGetItems", "发生错误:" + e.ToString());
                MonitoerInfo.MonitoerResult mr = new MonitoerInfo.MonitoerResult();
                mr.ChangeToError(ErrorMessage.数据库异常);
                return JsonConvert.SerializeObject(mr);
            }
        }

        /// <summary>
        /// 获取类别
        /// </summary>
        /// <returns></returns>
        [OperationContract, WebGet(UriTemplate = "/OMCGetItemClass", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        public string OMCGetItemClass()
        {
             
            try
            {
                // No input is taken; OMCGetItemClassS's string is returned directly.
                return OMCGetItemClassS();
            }
            catch (Exception e)
            {
                GlobalHelper._Global.Error("TemplateInfo.OMCGetItems", "发生错误:" + e.ToString());
                MonitoerInfo.MonitoerResult mr = new MonitoerInfo.MonitoerResult();
                mr.ChangeToError(ErrorMessage.数据库异常);
                return JsonConvert.SerializeObject(mr);
            }
        }


        /// <summary>
        /// 保存模板Item
        /// </summary>
        /// <param name="stream"></param>
        /// <returns></returns>
        [OperationContract, WebInvoke(Method = "POST", UriTemplate = "OMCAddTmeplateItem", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        public string OMCAddTmeplateItem(System.IO.Stream stream)
        {
             
            NameValueCollection form = new NameValueCollection();
            string message = "";
            try
            {
                // The body is parsed the same way as in OMCSetTemplate, as name/value pairs rather
                // than JSON.
                string strBody = new System.IO.StreamReader(stream).ReadToEnd();

                form = AndroidTools.GetPostBody(strBody);
                string action = form["action"];
                string template_no = form["template_no"];
                string item_no = form["item_no"];
                // Only action is checked here. template_no and item_no may be null and are passed
                // through as they are. action stays a string, whereas OMCSetTemplate parses it to
                // an int first.
                if (!string.IsNullOrWhiteSpace(action))
                {
                    message = AddTmeplateItem(action, template_no, item_no);
                }
                else
                {
                    return JsonConvert.SerializeObject(new MonitoerInfo.MonitoerResult { state = "0", message = "action 为空" });
                }
               
            }
            catch (Exception e)
            {
                GlobalHelper._Global.Error("TemplateInfo.OMCAddTmeplateItem", "发生错误:" + e.ToString());
                MonitoerInfo.MonitoerResult mr = new MonitoerInfo.MonitoerResult();
                mr.ChangeToError(ErrorMessage.数据库异常);
                return JsonConvert.SerializeObject(mr);
            }
            // This is reached only after AddTmeplateItem has returned, and its string becomes the
            // response.
            return message;
        }




        /// <summary>
        /// 获取模板属性
        /// </summary>
        /// <param name="template_no"></param>
        /// <returns></returns>
        [OperationContract, WebGet(UriTemplate = "/OMCGetTemplateProperty?template_no={template_no}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        public string OMCGetTemplateProperty(string template_no)
        {
            
              
            try
            {
                // template_no comes straight from the query string without a blank check, so null
                // or empty values reach GetTemplateProperty.
                return GetTemplateProperty(template_no);
            }
            catch (Exception e)
            {
                GlobalHelper._Global.Error("TemplateInfo.OMCAddTmeplateItem", "发生错误:" + e.ToString());
                MonitoerInfo.MonitoerResult mr = new MonitoerInfo.MonitoerResult();
                mr.ChangeToError(ErrorMessage.数据库异常);
                return JsonConvert.SerializeObject(mr);
            }
        }

        #endregion
        #region 屏模板显示


        /// <summary>
        /// 屏显控制
        /// </summary>
        /// <param name="screen_no"></param>
        /// <returns></returns>
        [OperationContract, WebGet(UriTemplate = "/OMCGetBoothInfo?screen_no={screen_no}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        public string OMCGetBoothInfo(string screen_no)
        {

             


            try
            {
                // screen_no is passed to GetScreenTemplate without validation.
                return GetScreenTemplate(screen_no);
            }
            catch (Exception e)
            {
                GlobalHelper._Global.Error("/OMCGetBoothInfo", "发生错误:" + e.ToString());
                MonitoerInfo.MonitoerResult mr = new MonitoerInfo.MonitoerResult();
                mr.ChangeToError(ErrorMessage.数据库异常);
                return JsonConvert.SerializeObject(mr);
            }
        }


        /// <summary>
        /// 获取图片
        /// </summary>
        /// <param name="image_no"></param>
        /// <returns></returns>
        [OperationContract, WebGet(UriTemplate = "/OMCGeImage?image_no={image_no}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        public string OMCGeImage(int image_no)
        {



            try
            {
                // image_no is bound as an int by WCF from the query string before this call.
                return GetImageInfo(image_no);
            }
            catch (Exception e)
            {
                GlobalHelper._Global.Error("/OMCGeImage", "发生错误:" + e.ToString());
                MonitoerInfo.MonitoerResult mr = new MonitoerInfo.MonitoerResult();
                mr.ChangeToError(ErrorMessage.数据库异常);
                return JsonConvert.SerializeObject(mr);
            }
        }



        /// <summary>
        /// 删除选项
        /// </summary>
        /// <param name="option_key"></param>
        /// <returns></returns>
        [OperationContract, WebGet(UriTemplate = "/OMCDelOption?option_key={option_key}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        public string OMCDelOption(string option_key)
        {
             


            try
            {
                // This is a GET that calls DelOption, so each request to this URL, including a
                // repeated one, runs the delete path with the given option_key, which is not
                // checked for blanks.
                return DelOption(option_key);
            }
            catch (Exception e)
            {
                GlobalHelper._Global.Error("/OMCDelOption", "发生错误:" + e.ToString());
                MonitoerInfo.MonitoerResult mr = new MonitoerInfo.MonitoerResult();
                mr.ChangeToError(ErrorMessage.数据库异常);
                return JsonConvert.SerializeObject(mr);
            }
        }


        /// <summary>
        /// 设置选项
        /// </summary>
        /// <param name="stream"></param>
        /// <returns></returns>
        [OperationContract, WebInvoke(Method = "POST", UriTemplate = "OMCSetOption", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        public string OMCSetOption(System.IO.Stream stream)
        {
            // The three values are declared outside the try block but are only read inside it.
            string option_key="", option_value="",option_desc="";
            try
            {

                string strBody = new System.IO.StreamReader(stream).ReadToEnd();

                // Unlike the other POST endpoints, this body is JSON, deserialized against an
                // anonymous-type template. Json.NET ignores properties the template lacks by
                // default. Malformed JSON throws and is caught below. An empty body yields null,
                // so reading form.option_key throws, and the client gets the 数据库异常 result.
                var form = JsonConvert.DeserializeAnonymousType(strBody,
                    new {
                        option_key="",
                        option_value="",
                        option_desc=""
                    }
                    );
                option_key = form.option_key; 
                // A blank option_value falls back to option_key. For example,
                // {"option_key":"A","option_value":" "} is stored with value "A". The fallback
                // runs before the key check, but a blank key is rejected anyway.
                option_value = form.option_value; if (string.IsNullOrWhiteSpace(option_value)) option_value = option_key;
                option_desc = form.option_desc;

                // Only the key is required; option_desc may be null or empty when passed on.
                if (string.IsNullOrWhiteSpace(option_key))
                {
                    return JsonConvert.SerializeObject(new MonitoerInfo.MonitoerResult { state = "0", message = "option_key 为空" });
                }

                // AddOptionS's string is returned unchanged as the response.
                return AddOptionS(option_key, option_value,option_desc);

            }
            catch (Exception e)
            {
                GlobalHelper._Global.Error("/OMCSetOption", "发生错误:" + e.ToString());
                MonitoerInfo.MonitoerResult mr = new MonitoerInfo.MonitoerResult();
                mr.ChangeToError(ErrorMessage.数据库异常);
                return JsonConvert.SerializeObject(mr);
            }
        }



        #endregion


        
    }
}
