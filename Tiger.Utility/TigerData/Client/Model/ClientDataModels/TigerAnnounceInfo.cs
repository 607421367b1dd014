using System;

namespace TigerData.Client.Model.ClientDataModels
{
    /// <summary>
    /// 公告信息: an announcement the management window shows, and how often.
    /// </summary>
    [Serializable]
    public class TigerAnnounceInfo
    {
        /// <summary>
        /// 标题
        /// </summary>
        public string title { get; set; }

        /// <summary>
        /// 内容
        /// </summary>
        public string describe { get; set; }

        /// <summary>
        /// 是否自动关闭
        /// </summary>
        public bool auto_close { get; set; }

        /// <summary>
        /// 显示方式
        /// </summary>
        public int _show_type { get; set; }

        /// <summary>
        /// 显示时长(秒)
        /// </summary>
        public int show_keep_time { get; set; }

        /// <summary>
        /// 显示次数
        /// </summary>
        public int show_number { get; set; }

        /// <summary>
        /// 显示间隔(分钟)
        /// </summary>
        public int show_number_interval_minutes { get; set; }
    }
}
