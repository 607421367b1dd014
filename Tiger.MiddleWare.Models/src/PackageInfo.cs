namespace Tiger.MiddleWare.Models
{
    /// <summary>
    /// Describes one update package; times are kept as strings, so ordering or duration checks need
    /// parsing first.
    /// </summary>
    public  class PackageInfo
    {
        /// <summary>
        /// 更新包的Guid
        /// </summary>
        public string packageGuid { get; set; }
        /// <summary>
        /// 更新包的Guid: packageGuid under the name the business and service code use
        /// </summary>
        public string PackageGuid { get { return packageGuid; } set { packageGuid = value; } }
        /// <summary>
        ///  包的类型 配置包和资源包
        /// </summary>
        public PackageType PackType { get; set; }
        /// <summary>
        ///  文件的名称
        /// </summary>
        public string FileName { get; set; }
        /// <summary>
        /// 文件的版本号
        /// </summary>
        public string VersionNo { get; set; }

        /// <summary>
        /// 包名（同 FileName）
        /// </summary>
        public string PackageName { get { return FileName; } set { FileName = value; } }

        /// <summary>
        /// 本地数据库客户端版本（同 VersionNo）
        /// </summary>
        public string LocalDBClientVer { get { return VersionNo; } set { VersionNo = value; } }
        /// <summary>
        /// 文件的类型
        /// </summary>
        public string FileType { get; set; }
        /// <summary>
        ///  本次下载开始时间
        /// </summary>
        public string StartTime { get; set; }
        /// <summary>
        /// 本次下载的结束时间
        /// </summary>
        public string EndTime { get; set; }
        /// <summary>
        /// 软件包的长度
        /// </summary>
        public long PackageLength { get; set; }

        /// <summary>
        /// Parameterless constructor for deserialization; PackageLength starts at zero and PackType
        /// at its first enum value.
        /// </summary>
        public PackageInfo() { }
    }




}
