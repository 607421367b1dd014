/*
 * Answers a download request for the ba_sup table with a JSON-serialized TigerResult. Execute
 * first returns whatever file getLastFile finds for the table, or a "generating" placeholder when
 * checkFile fails. Otherwise it fetches the records through a ba_sup_request, writes them as JSON,
 * zips them and returns the zipjson result. Any exception is turned into a failed result rather
 * than thrown.
 */
#region 获取服务提供商列表
using Globals.Result;
using Newtonsoft.Json;
using System;
using System.Text.RegularExpressions;
using ObmeNia.Service.Models;
using ObmeNia.Service.Utility;
using static ObmeNia.Service.Utility.Utility;
namespace ObmeNia.Service.Request
{
    /// <summary>
    /// 获取服务提供商（可选品牌）
    /// </summary>
    public class down_ba_sup_request : down_request,
        InterFace.IRequest
    {
        public string Execute()
        {
            // Set first because every helper call below is keyed on tb_name.
            tb_name = "ba_sup";
            try
            {

                TigerResult<DownFile> result = new TigerResult<DownFile>();

                result.Result = true;

                //检测是否已有可用的文件
                var file = getLastFile(tb_name);

                if (file != null)
                {
                    result.Data = file;
                    return JsonConvert.SerializeObject(result);
                }

                // Table name followed by a 14-digit timestamp; passed by ref to WriteData, so the
                // name given to zipjson can differ from this value.
                string FileName = tb_name + DateTime.Now.ToString("yyyyMMddHHmmss");

                if (!checkFile(tb_name))
                {
                    // Still reports Result true, with allow_updates false and empty path and
                    // filename.
                    var data = new DownFile();
                    data.allow_updates = false;
                    data.key = tb_name;
                    data.path = "";
                    data.filename = "";
                    data.memo = "数据生成中，请稍后再试";
                    result.Data = data;

                    return JsonConvert.SerializeObject(result);
                }

                //先删除其他的
                delFiles(FileName, tb_name);

                ba_sup_request sup_request = new ba_sup_request()
                {
                    oper_id = oper_id,
                    serial_no = serial_no,
                    uuid = uuid
                };

                sup_request.SetDbHelper();

                var api_result = sup_request.Sup();

                if (!api_result.Result)
                {
                    // The fetch error's message and ErrKey are passed through unchanged.
                    TigerResult<string> Error = new TigerResult<string>(false, api_result.ErrMessage);
                    Error.ErrKey = api_result.ErrKey;
                    return JsonConvert.SerializeObject(Error);
                }

                string json = JsonConvert.SerializeObject(sup_request.ConverGroup(api_result.Data));

                // Every JSON null becomes an empty string; text inside string values is kept.
                json = Regex.Replace(json, @"""(?:[^""\\]|\\.)*""|null", m => m.Value == "null" ? "\"\"" : m.Value);

                string filePath = ObmeNia.Service.Utility.Utility.WriteData(serial_no, writekey, tb_name, json, 1, ref FileName);

                string path = "";

                // Keeps the directory part before the last backslash; with no backslash,
                // Substring(0, -1) throws and the catch block handles it.
                path = filePath.Substring(0, filePath.LastIndexOf("\\"));

                result.Data = zipjson(path, FileName, tb_name);

                //如果不同步数据，则返回错误信息
                if (!result.Data.allow_updates)
                {
                    TigerResult<string> Error = new TigerResult<string>(false, result.Data.memo);

                    Error.ErrKey = "数据禁止更新";

                    return JsonConvert.SerializeObject(Error);
                }

                return JsonConvert.SerializeObject(result);
            }
            catch (Exception ex)
            {
                //返回异常错误
                TigerResult<string> Errorresult = new TigerResult<string>(false, ex.Message);
                // Uses the same ErrKey as the disallowed-update result above.
                Errorresult.ErrKey = "数据禁止更新";
                return JsonConvert.SerializeObject(Errorresult);
            }
        }


        public string RequestName()
        {
            return "down_ba_sup";
        }


    }//end class down_ba_sup_request
}
#endregion
