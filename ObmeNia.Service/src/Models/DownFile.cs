/*
 * Describes one downloadable file: whether it may update automatically, its upgrade key, relative
 * path and name, extraction password and a free-text note.
 */
namespace ObmeNia.Service.Models
{
    public class DownFile
    {
        /// <summary>是否允许自动升级</summary>
        public bool allow_updates { get; set; }
        /// <summary>升级密钥</summary>
        public string key { get; set; }
        /// <summary>文件路径，不包含名称，不包含开头的"/"</summary>
        public string path { get; set; }
        /// <summary>文件名称</summary>
        public string filename { get; set; }
        /// <summary>解压密码</summary>
        public string password { get; set; }
        /// <summary>备注信息</summary>
        public string memo { get; set; }
    }
}
