// Stands in for the product's coded-string table (addresses, request formats and messages that the
// original reads from a native library). Nothing is decoded here: a member returns its own name, and a
// member used as a format string returns "<name>={0}&", so a value formatted into it is carried on.
namespace Globals
{
    /// <summary>
    /// 编码字符串表（代理访问数据的地址、请求格式与提示信息）
    /// </summary>
    public static class TigerCoding
    {
        /// <summary>
        /// 代理执行SQL的地址（接在域名之后）
        /// </summary>
        public static string jni_Url_WebReportAndroidSocketExecSql_Action()
        {
            return nameof(jni_Url_WebReportAndroidSocketExecSql_Action);
        }

        /// <summary>
        /// 请求体中指令数据的格式
        /// </summary>
        public static string jni_Url_OnLineCardCenterUrl()
        {
            return Field(nameof(jni_Url_OnLineCardCenterUrl));
        }

        /// <summary>
        /// 请求体中序列号的格式
        /// </summary>
        public static string jni_Url_WebReportAndroidSocketExecSql_Action_SerialNo()
        {
            return Field(nameof(jni_Url_WebReportAndroidSocketExecSql_Action_SerialNo));
        }

        /// <summary>
        /// 请求体中用户的格式
        /// </summary>
        public static string jni_Url_WebReportAndroidSocketExecSql_Action_UserId()
        {
            return Field(nameof(jni_Url_WebReportAndroidSocketExecSql_Action_UserId));
        }

        /// <summary>
        /// 请求体中连接类型的格式
        /// </summary>
        public static string jni_Url_WebReportAndroidSocketExecSql_Action_SocketConnectionType()
        {
            return Field(nameof(jni_Url_WebReportAndroidSocketExecSql_Action_SocketConnectionType));
        }

        /// <summary>
        /// 请求体中指令标识的格式
        /// </summary>
        public static string jni_Url_WebReportAndroidSocketExecSql_Action_CommandGuid()
        {
            return Field(nameof(jni_Url_WebReportAndroidSocketExecSql_Action_CommandGuid));
        }

        /// <summary>
        /// 连接类型：网页报表用户
        /// </summary>
        public static string SocketConnectionType_UserWebReport()
        {
            return nameof(SocketConnectionType_UserWebReport);
        }

        /// <summary>
        /// HTTP POST
        /// </summary>
        public static string Http_Mothod_Post()
        {
            return "POST";
        }

        /// <summary>
        /// 读取服务端回应出错
        /// </summary>
        public static string ReadServerRequestError()
        {
            return nameof(ReadServerRequestError);
        }

        /// <summary>
        /// 读取服务端消息出错
        /// </summary>
        public static string ReadServerMessageRequestError()
        {
            return nameof(ReadServerMessageRequestError);
        }

        /// <summary>
        /// 网络错误
        /// </summary>
        public static string ReadNetError()
        {
            return nameof(ReadNetError);
        }

        /// <summary>
        /// A request-body field: the name, then the value formatted into {0}.
        /// </summary>
        private static string Field(string name)
        {
            return name + "={0}&";
        }
    }
}
