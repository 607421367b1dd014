using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Tiger.NewHandler.Handler
{
    /// <summary>
    /// 极速收银云请求分发：按类名（tigerClass）找到处理类命名空间（Tiger.NewHandler.Handler）中的类，按方法名（tigerAction）
    /// 调用其公共静态方法；方法参数按名称取自请求（tigerNo、paraNo、branchNo、posID、operUserID、byData、param）及请求数据
    /// （byData、param 中JSON对象的属性），其余参数取默认值；方法有 ref/out 参数时，结果为 result 与各 ref/out 参数值组成的对象。
    /// </summary>
    public static class TigerActionHandler
    {
        /// <summary>
        /// 分发并以字节返回：byte[] 原样返回，字符串按UTF8编码，其它结果序列化为JSON后编码。
        /// </summary>
        public static byte[] TigerActionBackByte(string tigerNo, string paraNo, string tigerHandlerPwd, string tigerClass, string tigerAction, string branchNo, string posID, string operUserID, byte[] byData, byte[] param)
        {
            object result = Invoke(tigerNo, paraNo, tigerClass, tigerAction, branchNo, posID, operUserID, byData, param);
            if (result is byte[])
            {
                return (byte[])result;
            }
            return Encoding.UTF8.GetBytes(AsText(result));
        }

        /// <summary>
        /// 分发并以JSON返回：字符串结果视为已是JSON原样返回，其它结果序列化为JSON。
        /// </summary>
        public static string TigerActionBackJson(string tigerNo, string paraNo, string tigerHandlerPwd, string tigerClass, string tigerAction, string branchNo, string posID, string operUserID, byte[] byData, byte[] param)
        {
            return AsText(Invoke(tigerNo, paraNo, tigerClass, tigerAction, branchNo, posID, operUserID, byData, param));
        }

        /// <summary>
        /// 分发并以字符串返回：字节结果按UTF8解码，其它同 TigerActionBackJson。
        /// </summary>
        public static string TigerActionBackStr(string tigerNo, string paraNo, string tigerHandlerPwd, string tigerClass, string tigerAction, string branchNo, string posID, string operUserID, byte[] byData, byte[] param)
        {
            object result = Invoke(tigerNo, paraNo, tigerClass, tigerAction, branchNo, posID, operUserID, byData, param);
            if (result is byte[])
            {
                return Encoding.UTF8.GetString((byte[])result);
            }
            return AsText(result);
        }

        private static string AsText(object result)
        {
            if (result == null)
            {
                return "";
            }
            if (result is string)
            {
                return (string)result;
            }
            return JsonConvert.SerializeObject(result);
        }

        /// <summary>
        /// 找到类与方法并调用；找不到时抛出 MissingMethodException，方法自身的异常原样抛出。
        /// </summary>
        private static object Invoke(string tigerNo, string paraNo, string tigerClass, string tigerAction, string branchNo, string posID, string operUserID, byte[] byData, byte[] param)
        {
            Dictionary<string, object> values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
            {
                { "tigerNo", tigerNo },
                { "paraNo", paraNo },
                { "branchNo", branchNo },
                { "posID", posID },
                { "operUserID", operUserID },
                { "byData", byData },
                { "param", param }
            };
            foreach (string data in new[] { byData, param }.Where(d => d != null).Select(d => Encoding.UTF8.GetString(d).Trim()).Where(d => d.StartsWith("{")))
            {
                foreach (JProperty property in JObject.Parse(data).Properties())
                {
                    values[property.Name] = property.Value;
                }
            }

            Type type = typeof(TigerActionHandler).Assembly.GetTypes()
                .FirstOrDefault(t => t.IsClass && t.Namespace == typeof(TigerActionHandler).Namespace && (t.FullName == tigerClass || t.Name == tigerClass));
            MethodInfo method = type == null ? null : type.GetMethods(BindingFlags.Public | BindingFlags.Static)
                .FirstOrDefault(m => m.Name == tigerAction);
            if (method == null)
            {
                throw new MissingMethodException(tigerClass, tigerAction);
            }

            ParameterInfo[] parameters = method.GetParameters();
            object[] args = parameters.Select(p => ValueOf(values, p)).ToArray();
            try
            {
                object result = method.Invoke(null, args);
                if (!parameters.Any(p => p.ParameterType.IsByRef))
                {
                    return result;
                }
                Dictionary<string, object> back = parameters.Where(p => p.ParameterType.IsByRef).ToDictionary(p => p.Name, p => args[p.Position]);
                back["result"] = result;
                return back;
            }
            catch (TargetInvocationException ex)
            {
                throw ex.InnerException;
            }
        }

        /// <summary>
        /// 参数的值：请求中同名的值（请求数据的JSON值转换为参数类型），没有时为参数类型的默认值（ref/out 参数按其元素类型）
        /// </summary>
        private static object ValueOf(Dictionary<string, object> values, ParameterInfo parameter)
        {
            Type t = parameter.ParameterType.IsByRef ? parameter.ParameterType.GetElementType() : parameter.ParameterType;
            object value;
            if (!values.TryGetValue(parameter.Name, out value))
            {
                return t.IsValueType ? Activator.CreateInstance(t) : null;
            }
            return value is JToken ? ((JToken)value).ToObject(t) : value;
        }
    }
}
