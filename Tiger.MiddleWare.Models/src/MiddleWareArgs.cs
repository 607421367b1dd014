using System;
using Tiger.Utility.Product;

namespace Tiger.MiddleWare.Models
{
    /// <summary>
    /// Settings object for the service; marked Serializable so instances can go through binary or
    /// similar runtime serialization, which needs every field type, including ProductInfo, to be
    /// serializable too.
    /// </summary>
    [Serializable]
  public  partial class MiddleWareArgs
    {
        /// <summary>
        /// 服务的默认端口
        /// </summary>
        public int Port { get; set; }
        /// <summary>
        /// 本地地址,内网访问地址
        /// </summary>
        public string LocalAddress { get; set; }
        /// <summary>
        /// 外网访问地址(域名)
        /// </summary>
        public string InternetAddress { get; set; }
        /// <summary>
        /// 产品信息
        /// </summary>
        public ProductInfo Product { get; set; }
        /// <summary>
        /// 数据服务器地址
        /// </summary>
        public string DatabaseServer { get; set; }
        /// <summary>
        /// 数据服务器的登录账户
        /// </summary>
        public string DatabaseUID { get; set; }
        /// <summary>
        /// 数据服务器的登录密码
        /// </summary>
        public string DatabasePWD { get; set; }


        //----------------服务相关的设置---------------

        public bool CheckServiceState { get; set; }

        /// <summary>
        /// Interval for the service state check; no unit or range is enforced here, so zero or
        /// negative values pass through unchanged.
        /// </summary>
        public int CheckServiceTime { get; set; }

        /// <summary>
        /// Count used by the state check; plain int with no lower bound, so callers must reject
        /// zero or negative values themselves.
        /// </summary>
        public int CheckServiceNumber { get; set; }

        public bool CheckServiceRunState { get; set; }

        /// <summary>
        /// Interval for the run-state check; like the other timing values it defaults to zero when
        /// not set.
        /// </summary>
        public int CheckServiceRunTime { get; set; }

        /// <summary>
        /// 同步服务器的时间
        /// </summary>
        public bool SyncDateTime { get; set; }
        /// <summary>
        /// 最小化运行
        /// </summary>
        public bool MinRun { get; set; }

        /// <summary>
        /// 同步云域名地址
        /// </summary>
        public bool SyncTigerDomain { get; set; }

        /// <summary>
        /// 锁定程序的解锁密码
        /// </summary>
        public string LockCode { get; set; }

        /// <summary>
        /// 意外关闭系统是否自动重新启动
        /// </summary>
        public bool AutoReStartSystem { get; set; }

        /// <summary>
        /// Delay tied to AutoReStartSystem; it has no effect on its own and defaults to zero.
        /// </summary>
        public int AutoReStartSystemTime { get; set; }

        public bool WritePayLog { get; set; }

        /// <summary>
        /// Https Tls 安全协议
        /// </summary>
        public bool HttpsTls { get; set; }

        /// <summary>
        /// 带宽
        /// </summary>
        public int netwok_speed { get; set; }

        /// <summary>
        /// Parameterless constructor kept so serializers can create an instance; every property
        /// starts at its default: false, zero or null.
        /// </summary>
        public MiddleWareArgs()
        {

        }

    }
}
