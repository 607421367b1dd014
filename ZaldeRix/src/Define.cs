using System;
using System.IO;

namespace ZaldeRix
{
    /// <summary>
    /// 程序的固定路径
    /// </summary>
    public static class Define
    {
        /// <summary>
        /// 日志目录（程序目录下的 Logs，以分隔符结尾，可直接接文件名）
        /// </summary>
        public static string LogsPath
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Logs") + Path.DirectorySeparatorChar; }
        }

        /// <summary>
        /// 系统参数: the option ids under which the agent (socket) and notice server addresses are
        /// stored.
        /// </summary>
        public const string AGENT_ADDRESS_OPTION = "AGENT_ADDRESS";

        public const string NOTICE_ADDRESS_OPTION = "NOTICE_ADDRESS";

        /// <summary>
        /// The addresses written back when a stored agent address is not the product's; the real
        /// server addresses are not in the project's files, so these are placeholders that do not
        /// parse as a link address (the link then stays off).
        /// </summary>
        public const string DEFAULT_AGENT_ADDRESS = "<default-agent-address>";

        public const string DEFAULT_NOTICE_ADDRESS = "<default-notice-address>";
    }
}
