/*
 * Asks a token service for an authorization code and returns its answer as JSON. Execute posts the
 * item_no value as the mac form field to the address in the GetToken setting, reads the reply into
 * ResultInfo, and serializes a TigerResult holding either the reply's Result or an error message.
 * Each result it builds carries RequestName as its ErrKey.
 */
using System;
using ObmeNia.Service.InterFace;
using Globals.Result;
using Newtonsoft.Json;
using ObmeNia.Service.Utility;
using ObmeNia.Service.Tool;

namespace ObmeNia.Service.Request
{
    public class get_item_plu_request:base_request,IRequest
    {
        public string item_no
        {
            set;get;
        }
        /// <summary>
        /// Address of the token service, from the service's settings file (appSettings "GetToken").
        /// </summary>
        private string GetToken { get { return System.Configuration.ConfigurationManager.AppSettings["GetToken"]; } }

         

        /// <summary>
        /// 得到返回值
        /// </summary>
        /// <returns></returns>
        public string Execute()
        {
            try
            {
                string str = string.Empty;
                string token = string.Empty ;
                ResultInfo result=null;

                #region 请求授权码

                // Both ref strings start empty; when the post reports failure, the text left in
                // token becomes the error message, otherwise str holds the JSON body to
                // deserialize.
                if (HttpHelper.HttpWebRequestPost(this.GetToken, "mac=" + item_no, ref token, ref str))
                    result = JsonConvert.DeserializeObject<ResultInfo>(str);
                else
                    return JsonConvert.SerializeObject(new TigerResult<string>(false,token) {  ErrKey=RequestName()});

                // A reply counts as success only when it deserialized to an object and its State
                // is true; its Result is then the value handed back to the caller.
                if (result != null && result.State)
                {
                    return JsonConvert.SerializeObject(new TigerResult<string>(result.Result) {  ErrKey=RequestName()});
                }
                else
                    return JsonConvert.SerializeObject(new TigerResult<string>(false,result.Message) {  ErrKey=RequestName()});

                #endregion



            }
            catch (Exception ex)
            {
                // Any exception is logged under the request name and reported as a failed result
                // carrying the exception message.
                Tool.Logs.Error(RequestName(), ex.Message); 
                return JsonConvert.SerializeObject(new TigerResult<string>(false, ex.Message) {  ErrKey=RequestName()}); 
            }
        }

        /// <summary>
        /// Used as the ErrKey of every result and as the log source.
        /// </summary>
        public string RequestName()
        {
            return "get_item_plu_request";
        }
    }


    public class itemPlu
    {
        /// <summary>
        /// 条码
        /// </summary>
        public string itemNo { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        public string itemName { get; set; }

        /// <summary>
        /// 拼音码
        /// </summary>
        public string pym { get; set; }

         

        /// <summary>
        /// 规格
        /// </summary>
        public string size { get; set; }

        /// <summary>
        /// 单位
        /// </summary>
        public string unit { get; set; }

        /// <summary>
        /// 产地
        /// </summary>
        public string address { get; set; }

    }

    /// <summary>
    /// Shape of the token service's JSON reply: State flags success, Message carries the failure
    /// text and Result the returned value.
    /// </summary>
    public class ResultInfo
    {
        public bool State { get; set; }

        public string Message { get; set; }

        public string Result { get; set; }

        public object Value { get; set; }
    }
}
