/*
 * Models one recorded connection of a mirror point. The connection holds its serial number, type,
 * source, agent details and time, plus a list of ocs entries. Each ocs entry gives a product
 * version, its allowed point count and the machines bound to it. connection also converts between
 * Chinese edition names and version codes, so GetEdition can turn a display name into the code
 * GetPoints expects.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ObmeNia.Service.Models
{
    public class connection
    {
        /// <summary> 镜像点的序列号</summary>
        public string serial_no { get; set; }
        /// <summary> 镜像点的连接类型，在线，离线，短信等</summary>
        public string connection_type { get; set; }
        /// <summary> 连接类型的服务器名称,包括agent</summary>
        public string connection_source { get; set; }
        /// <summary> Agent当前的用户ID</summary>
        public string agent_user { get; set; }
        /// <summary> Agent的访问地址</summary>
        public string agent_webaddress { get; set; }
        /// <summary> 本次连接的时间</summary>
        public DateTime create_date { get; set; }
        /// <summary> 镜像点的集合</summary>
        public List<ocs> ocss { get; set; }

        public int GetPoints(string edition)
        {
            // Takes the first entry whose version is exactly equal to the argument, so a display
            // name such as 标准版 must first go through GetEdition to become Pro.
            var ocs = ocss.FirstOrDefault(m => m.version == edition);
            return ocs.points ;
        }

        public string GetEdition(string edition)
        {
            if (edition == "标准版")
            {
                edition = "Pro";
            }
            // Both 工业版 and 企业版 map to Standard, but GetEditionName maps Standard back only to 工业版,
            // so 企业版 comes back as 工业版.
            if (edition == "工业版" || edition == "企业版")
            {
                edition = "Standard";
            }
            if (edition == "教育版")
            {
                edition = "Qijian_Cloud";
            }
            // Any name not matched above, including a code that is already Pro or Standard, is
            // returned unchanged.
            return edition;
        }

        public string GetEditionName(string version)
        {
            if (version == "Pro")
            {
                return  "标准版";
            }
            else if (version == "Standard") {
                return "工业版";          
            }
            else if (version == "Qijian_Cloud")
            {
                return "教育版";
            }
            else
            {
                return version;
            }
        }

    }

    /// <summary>
    /// 镜像点与机器的关系
    /// </summary>
    public class ocs
    {
        /// <summary> 镜像点的编号,出厂默认的 </summary>
        public string serial_no { get; set; }
        /// <summary> 产品的版本，Pro,Standard,Server等 </summary>
        public string version { get; set; }
        /// <summary>显示的版本名称 </summary>
        public string version_name
        {
            get {
                if (this.version == "Pro")
                {
                    return "标准版";
                }
                else if (this.version == "Standard")
                {
                    return "工业版";
                }
                else if (this.version == "Qijian_Cloud")
                {
                    return "教育版";
                }
                // Unlike GetEditionName, an unknown code gives an empty string here rather than
                // the code itself.
                return "";
            }

        }
        /// <summary> 此镜像点可允许的点数 </summary>
        public int points { get; set; }
        /// <summary> 成功连接并取得授权的日期 </summary>
        public DateTime valid_date { get; set; }
        /// <summary> 连接的时间 </summary>
        public DateTime create_date { get; set; }
        /// <summary>  镜像点所绑定的机器列表集合序列 </summary>
        public machinery[] machinerys { get; set; }
    }

    /// <summary>
    /// The dates here are held as strings, not as DateTime like the fields on ocs.
    /// </summary>
    public class machinery
    {
        /// <summary>  镜像点所在机器的UUID </summary>
        public string uuid { get; set; }
        /// <summary> 机器的型号 </summary>
        public string model { get; set; }
        /// <summary> 这条信息创建的日期 </summary>
        public string create_date { get; set; }
        /// <summary> 最后登录的时间 </summary>
        public string last_login { get; set; }
    }



}
