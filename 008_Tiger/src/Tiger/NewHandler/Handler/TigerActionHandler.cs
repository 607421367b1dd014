using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;

using Newtonsoft.Json;

namespace Tiger.NewHandler.Handler
{
    /// <summary>
    /// 极速收银云请求分发：按类名（tigerClass）找到处理类命名空间（Tiger.NewHandler.Handler）中的类，按方法名（tigerAction）
    /// 调用其公共静态方法；方法参数按名称取自请求（tigerNo、paraNo、branchNo、posID、operUserID、byData、param），其余参数取默认值。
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

            Type type = typeof(TigerActionHandler).Assembly.GetTypes()
                .FirstOrDefault(t => t.IsClass && t.Namespace == typeof(TigerActionHandler).Namespace && (t.FullName == tigerClass || t.Name == tigerClass));
            MethodInfo method = type == null ? null : type.GetMethods(BindingFlags.Public | BindingFlags.Static)
                .FirstOrDefault(m => m.Name == tigerAction);
            if (method == null)
            {
                throw new MissingMethodException(tigerClass, tigerAction);
            }

            object[] args = method.GetParameters().Select(p => values.ContainsKey(p.Name) ? values[p.Name] : DefaultOf(p.ParameterType)).ToArray();
            try
            {
                return method.Invoke(null, args);
            }
            catch (TargetInvocationException ex)
            {
                throw ex.InnerException;
            }
        }

        /// <summary>
        /// 参数类型的默认值（ref/out 参数按其元素类型）
        /// </summary>
        private static object DefaultOf(Type type)
        {
            Type t = type.IsByRef ? type.GetElementType() : type;
            return t.IsValueType ? Activator.CreateInstance(t) : null;
        }
    }
}
