/*
 * Describes a published upgrade file and an event payload that carries a software id. It also adds
 * an internal subtype holding the embedded-resource name, which JSON serializes as "resourceName".
 */
using System;
using Newtonsoft.Json;
using Tiger.MiddleWare.Models;

namespace Tiger.MiddleWare.Models
{
    public class PublishedFile
    {
        /// <summary>
        /// 远程更新文件的路径
        /// </summary>
        public string FileName { get; set; }

        public int Category { get; set; }
        /// <summary>
        /// GetFile matches this exactly, so it must come back unchanged from a listing.
        /// </summary>
        public DateTime PublishTime { get; set; }
        public string Feature { get; set; }
    }

    public class VersionChangedEventArgs : EventArgs
    {
        public string SoftWareId { get; set; }
    }

    /// <summary>
    /// 各中间件自动更新文件信息
    /// </summary>
    class SoftPackageFile : PublishedFile
    {
        /// <summary>
        /// 资源文件的名字，主要用来获取资源文件的二进制流。
        /// </summary>
        [JsonProperty("resourceName")]
        public string ResourceName { get; set; }
    }
}
