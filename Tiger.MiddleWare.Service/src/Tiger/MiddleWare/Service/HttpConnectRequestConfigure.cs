using System;
using System.Collections.Generic;
using System.Linq;

using Tiger.MiddleWare.Models;

namespace Tiger.MiddleWare.Service
{
    /// <summary>
    /// OMC 终端的 HTTP 连接配置：当前已授权的 OMC 终端映射类型
    /// </summary>
    public class HttpConnectRequestConfigure
    {
        /// <summary>
        /// 已授权终端的映射号
        /// </summary>
        public List<int> MappingTypes { get; set; }

        /// <summary>
        /// 从当前 OMC 授权信息读取配置，selector 取每个终端的映射号
        /// </summary>
        public static HttpConnectRequestConfigure ReadHttpConnectRequestConfigFromOMC(Func<OMCRegisterInfo, int> selector)
        {
            return new HttpConnectRequestConfigure { MappingTypes = MiddleWareController.OMCRegisterInfos.Select(selector).ToList() };
        }
    }
}
