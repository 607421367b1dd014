/*
 * Carries a package download's state to event handlers: an error flag and message, plus progress
 * with its display text.
 */
using System;

namespace Tiger.MiddleWare.Models
{
    public  class UpgradeArgs : EventArgs
    {
        /// <summary>
        /// 软件是否下载出现问题
        /// </summary>
        public bool IsDownSoftContentErrorState { get; set; }
        /// <summary>
        /// 软件更新时的软件下载过程中出现的错误提示
        /// </summary>
        public string IsDownSoftContentErrorMessag;
        /// <summary>
        ///  当前软件的下载进度
        /// </summary>
        public int DownLoadSoftContentpProgress { get; set; }
        /// <summary>
        ///  当前软件的下载进度的提示信息
        /// </summary>
        public string DownLoadSoftContentpProgressMessage { get; set; }

        /// <summary>
        /// All values start at defaults: no error, zero progress, null messages.
        /// </summary>
        public UpgradeArgs()
        {}
    }

}
