using System;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Tiger.NewHandler.Handler;

namespace Tiger.MiddleWare.Service
{
    /// <summary>
    /// 接口通配请求的结果: the action goes to TigerActionHandler by its name ("Class.Method").
    /// </summary>
    public static class CommonActionResult
    {
        /// <summary>
        /// 执行动作并以字节返回: the client is the Tiger number, req_sn the parameter number,
        /// token the handler password and the body the data.
        /// </summary>
        public static byte[] GetActionResultMessageByte(JObject action)
        {
            string name = (string)action["action_name"] ?? "";
            int dot = name.LastIndexOf('.');
            string tigerClass = dot < 0 ? "" : name.Substring(0, dot);
            string tigerAction = name.Substring(dot + 1);
            byte[] data = Encoding.UTF8.GetBytes((string)action["data"] ?? "");
            return TigerActionHandler.TigerActionBackByte((string)action["client"], (string)action["req_sn"], (string)action["token"], tigerClass, tigerAction, "", "", "", data, null);
        }

        /// <summary>
        /// 状态与消息以JSON字节返回
        /// </summary>
        public static byte[] GetMsgByteArray(Tuple<bool, string> msg)
        {
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(new { State = msg.Item1, Msg = msg.Item2 }));
        }
    }
}
