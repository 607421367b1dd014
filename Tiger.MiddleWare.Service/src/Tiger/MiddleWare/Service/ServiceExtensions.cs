using System;
using System.Collections;
using System.Collections.Specialized;
using System.Text;

using LitJson;
using Newtonsoft.Json;

namespace Tiger.MiddleWare.Service
{
    /// <summary>
    /// 服务接口用到的扩展方法：请求取值、返回数据编码、异常记录
    /// </summary>
    public static class ServiceExtensions
    {
        /// <summary>
        /// 对象转为返回给手持APP的JSON文本
        /// </summary>
        public static string BackJson(this object value)
        {
            return JsonConvert.SerializeObject(value);
        }

        /// <summary>
        /// 返回数据编码（UTF8 的 Base64）
        /// </summary>
        public static string Encode(this string text)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(text ?? ""));
        }

        /// <summary>
        /// 请求数据解码（Base64 的 UTF8 文本）
        /// </summary>
        public static string Decode(this string text)
        {
            return Encoding.UTF8.GetString(Convert.FromBase64String(text ?? ""));
        }

        /// <summary>
        /// 手持APP提交的数据解码为JSON文本（同 Decode）
        /// </summary>
        public static string GetDecodeJson(this string text)
        {
            return Decode(text);
        }

        /// <summary>
        /// JSON文本转为动态对象
        /// </summary>
        public static dynamic ToDynamic(this string json)
        {
            return JsonConvert.DeserializeObject(json);
        }

        /// <summary>
        /// 文本为 null、空或只含空白
        /// </summary>
        public static bool IsEmptyOrWhiteSpace(this string text)
        {
            return string.IsNullOrWhiteSpace(text);
        }

        /// <summary>
        /// 文本转整数，不能转换时为 0
        /// </summary>
        public static int ToInt(this string text)
        {
            int value;
            return int.TryParse(text, out value) ? value : 0;
        }

        /// <summary>
        /// 把文本补足（右补 fill）或截断到 length 位
        /// </summary>
        public static string botOrRemoveTime(this string text, int length, string fill)
        {
            text = text ?? "";
            while (text.Length < length)
            {
                text = text + fill;
            }
            return text.Substring(0, length);
        }

        /// <summary>
        /// 记录异常到服务错误日志
        /// </summary>
        public static void ExceptionHandler(this Exception ex)
        {
            GlobalHelper._Global.WriteErrorLog("ObmeNiaService", ex.ToString());
        }

        /// <summary>
        /// 最内层异常的信息
        /// </summary>
        public static string GetExceptionBaseMsg(this Exception ex)
        {
            return ex.GetBaseException().Message;
        }

        /// <summary>
        /// 取字段文本，字段不存在时为空字符串
        /// </summary>
        public static string VStr(this NameValueCollection values, string key)
        {
            return values[key] ?? "";
        }

        /// <summary>
        /// 文本转金额，不能转换时为 0
        /// </summary>
        public static decimal VDec(this string text)
        {
            decimal value;
            return decimal.TryParse(text, out value) ? value : 0m;
        }

        /// <summary>
        /// 文本去掉首尾空白，null 为空字符串
        /// </summary>
        public static string VStr(this string text)
        {
            return (text ?? "").Trim();
        }

        /// <summary>
        /// 取字段的布尔值（"true"/"1" 为真）
        /// </summary>
        public static bool VBln(this NameValueCollection values, string key)
        {
            string text = VStr(values, key).Trim();
            return text == "1" || string.Equals(text, "true", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// 列表长度（dimension 只能为 0）
        /// </summary>
        public static int GetLength(this ICollection list, int dimension)
        {
            if (dimension != 0)
            {
                throw new IndexOutOfRangeException();
            }
            return list.Count;
        }

        /// <summary>
        /// JSON值转整数
        /// </summary>
        public static int ToInt(this JsonData data)
        {
            return Convert.ToInt32(data.ToString());
        }

        /// <summary>
        /// JSON值转为对象
        /// </summary>
        public static T ToObject<T>(this JsonData data)
        {
            return JsonMapper.ToObject<T>(data.ToJson());
        }

        /// <summary>
        /// 按级别写日志：Error 写错误日志，其它写普通日志
        /// </summary>
        public static void LogWrite(this Tiger.MiddleWare.Business.GlobalHelper global, LoggerType type, string msg)
        {
            if (type == LoggerType.Error)
            {
                global.WriteErrorLog("LogWrite", msg);
            }
            else
            {
                global.WriteLog(msg);
            }
        }

        /// <summary>
        /// 结果对象转JSON
        /// </summary>
        public static string ToJSON(this object value)
        {
            return JsonConvert.SerializeObject(value);
        }
    }
}
