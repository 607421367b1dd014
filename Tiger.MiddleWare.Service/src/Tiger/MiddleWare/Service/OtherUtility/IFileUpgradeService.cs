/*
 * Declares a disposable file service contract: list file descriptions by category, and query or
 * fetch a named file for a given time value.
 */
using System;
using System.ServiceModel;
using System.Web;

using Tiger.MiddleWare.Models;

namespace Tiger.MiddleWare.Service.OtherUtility
{
    public interface IFileUpgradeService : System.IDisposable
    {
        /// <summary>
        /// startPos is the offset the returned data begins at, so a file can be fetched in several
        /// calls.
        /// </summary>
        PackageResult GetFile(string fName, long time, int startPos);

        FileDescription[] GetFileDescriptions(int category);

        FileMd5QueryResult StartGetFile(string fName, long time);
    }
}
