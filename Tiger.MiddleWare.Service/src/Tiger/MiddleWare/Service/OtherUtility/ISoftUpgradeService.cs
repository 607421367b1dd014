/*
 * Declares a disposable contract for version-specific package downloads and latest-version lookups
 * by software id.
 */
using System;
using Tiger.MiddleWare.Models;

namespace Tiger.MiddleWare.Service.OtherUtility
{
    public interface ISoftUpgradeService : System.IDisposable
    {

        /// <summary>
        /// 根据指定的软件ID和版本,返回一个与客户端版本相对应的文件
        /// </summary>
        /// <param name="softId">软件ID</param>
        /// <param name="startPos">要下载文件的开始位置(指定从哪个字节开始下载)</param>
        PackageResult GetPackage(string softId, string ver, int startPos);

        VersionQueryResult GetLatestVersion(string softId);

    }
}
