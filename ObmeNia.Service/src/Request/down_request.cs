/*
 * Serves file-download requests by finding the highest-numbered local zip for a key, asking the
 * database whether it must be rebuilt, and returning a DownFile that tells the client whether to
 * update. getLastFile drives the flow: getLoactMaxFileName picks the newest local file,
 * AfreshBulid decides from the database whether to rebuild, and faulttolerant_version normalises
 * the client's version for comparison. The helpers zipjson, checkFile and delFiles build and
 * manage the cache folder that getCurrentPath derives from serial_no and writekey.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using ObmeNia.Service.Utility;
using ObmeNia.Service.Models;
using Globals;

namespace ObmeNia.Service.Request
{
    /// <summary>
    ///下载文件请求
    /// </summary>
    public class down_request : base_request
    {
        /// <summary>
        /// Folder key used with serial_no both to build local paths and to fill DownFile.path, so
        /// it must be set before any of these methods run.
        /// </summary>
        protected string writekey;
        public string version { get; set; }
        /// <summary>
        /// Table name concatenated straight into the query in AfreshBulid.
        /// </summary>
        protected string tb_name;
        /// <summary>
        /// 获取本地最大版本号
        /// </summary>
        /// <param name="key"></param>
        /// <param name="maxfn"></param>
        /// <returns></returns>
        protected string getLoactMaxFileName(string key, ref long maxfn)
        {
            string path = Utility.Utility.getCurrentPath(serial_no, writekey);
            string maxpath = "";
            string[] paths = Directory.GetFiles(path, key + "*");
            maxfn = 0;
            for (int i = 0; i < paths.Length; i++)
            {
                // Strips the key, the folder path, the extension and separators so that only the
                // numeric part of the name is left, e.g. key "ab" and file "ab123.zip" leave
                // "123".
                string p = paths[i].Replace(key, "");
                p = p.Replace(path, "");
                p = p.Replace(".zip", "");
                p = p.Replace(@"\", "");
                long fn = 0;
                // Names whose remainder is not a number are skipped; only a strictly larger number
                // replaces the current maximum.
                if (long.TryParse(p, out fn) && fn > maxfn)
                {
                    maxfn = fn;
                    maxpath = key + p + ".zip";
                }
            }
            // An empty result with maxfn at 0 means no numbered file was found, which AfreshBulid
            // treats as needing a rebuild.
            if (maxfn == 0)
            {
                return "";
            }
            return maxpath;
        }
        /// <summary>
        /// 如果本地最大版本有异常
        /// </summary>
        private void faulttolerant_version()
        {
            if (!string.IsNullOrEmpty(version) && version.Contains(@""))
            {
                version = version.Substring(version.LastIndexOf(@"") + 1);
            }
            if (!string.IsNullOrEmpty(version) && version.Contains(@"\"))
            {
                version = version.Substring(version.LastIndexOf(@"\") + 1);
            }
            // Drops the extension so version can be compared with the extensionless file name in
            // getLastFile.
            if (version.Contains(".zip"))
            {
                version = version.Substring(0, version.LastIndexOf(".zip"));
            }
        }
        /// <summary>
        /// 重新构建
        /// </summary>
        /// <param name="maxfn"></param>
        /// <returns></returns>
        private bool AfreshBulid(long maxfn)
        {
            string maxfI64Str = "";
            DateTime maxfI64Dt;
            string sql = "";
            Globals.Result.TigerResult<object> tmp;
            // With no local file, a rebuild is always required.
            if (maxfn == 0)
            {
                return true;
            }
            else
            {
                maxfI64Str = maxfn.ToString();
            }
            // Reads maxfn as yyyyMMddHHmm digits, so it needs at least 12 digits; shorter numbers
            // make Substring throw.
            maxfI64Dt = DateTime.Parse(maxfI64Str.Substring(0, 4) + "-" + maxfI64Str.Substring(4, 2) + "-" + maxfI64Str.Substring(6, 2) + " " + maxfI64Str.Substring(8, 2) + ":" + maxfI64Str.Substring(10, 2));
            sql = "select * from " + tb_name + " where vol_time>@vol_time";
            // ExecuteScalar yields the first column of the first row of newer records; only a
            // value of "1" forces a rebuild, while null, "0" or anything else does not.
            tmp = DataService.ExecuteScalar(dbHelper, sql, new SqlParameter[] { new SqlParameter("@vol_time", maxfI64Dt.ToString("yyyy-MM-dd HH:mm")) });
            if (tmp.Data == null)
            {
                return false;
            }
            if (tmp.Data.ToString() == "0")
            {
                return false;
            }
            else if (tmp.Data.ToString() == "1")
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Returns an empty table with three string columns for callers to fill.
        /// </summary>
        protected DataTable CreateNavigationTable()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("ka_name", typeof(string));
            dt.Columns.Add("ka_price", typeof(string));
            dt.Columns.Add("ka_js_time", typeof(string));

            return dt;
        }
        /// <summary>
        /// 删除文件
        /// </summary>
        /// <param name="theme"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        protected bool delFiles(string theme, string key)
        {
            string path = "";
            path = Utility.Utility.getCurrentPath(serial_no, writekey) + @"\" + key;
            if (!Directory.Exists(path))
            {
                return true;
            }
            string[] files = Directory.GetFileSystemEntries(path);
            for (int i = 0, len = files.Length; i < len; i++)
            {
                string file = files[i];
                // Keeps every entry whose full path contains theme and deletes the rest; a missing
                // folder counts as success.
                if (!file.Contains(theme))
                {
                    File.Delete(file);
                }
            }
            return true;
        }
        protected bool checkFile(string key)
        {
            string cachePaths = "";
            cachePaths = Utility.Utility.getCurrentPath(serial_no, writekey) + @"\" + key;

            if (!Directory.Exists(cachePaths))
            {
                return true;
            }
            string[] files = Directory.GetFileSystemEntries(cachePaths);
            for (int i = 0, len = files.Length; i < len; i++)
            {
                string file = files[i];
                DateTime create_time = File.GetCreationTime(file);
                // Any entry created in the last five minutes makes the cache count as busy, so the
                // method returns false; a missing folder or only older entries return true.
                if (create_time.AddMinutes(5) > DateTime.Now)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 压缩包
        /// </summary>
        /// <param name="zippath"></param>
        /// <param name="zipname"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        protected DownFile zipjson(
            string zippath, string zipname, string key
        )
        {
            DownFile downFile = new DownFile();
            downFile.key = key;
            // The zip is written beside the source folder, in its parent directory, named after
            // zipname.
            string zipfile = zippath.Substring(0, zippath.LastIndexOf(@"\")) + @"\" + zipname + ".zip";
            if (ZipHelper.ZipDirectory(zippath, zipfile))
            {
                downFile.allow_updates = true;
                downFile.path = writekey + @"\" + serial_no;
                downFile.filename = zipname + ".zip";
                downFile.password = "";
            }
            else
            {
                downFile.allow_updates = false;
                downFile.memo = "";
            }
            return downFile;
        }
        protected DownFile getLastFile(string key_)
        {
            long maxfn = 0;
            string maxfilepath;
            DownFile downFile = null;
            maxfilepath = this.getLoactMaxFileName(key_, ref maxfn);
            // A null result tells the caller that the local file is missing or outdated and must
            // be rebuilt before anything can be offered.
            if (AfreshBulid(maxfn))
            {
                return null;
            }
            faulttolerant_version();   //对Version格式转换
            downFile = new DownFile();
            downFile.allow_updates = true;
            downFile.key = key_;
            downFile.path = writekey + @"\" + serial_no;
            downFile.filename = maxfilepath;
            if (maxfilepath.Contains(".zip"))
            {
                maxfilepath = maxfilepath.Substring(0, maxfilepath.LastIndexOf(".zip"));    //去掉后缀名
            }
            // When the client's version matches the newest local file once the key is removed, the
            // client already has it, so updates are turned off.
            if (this.version.Replace(key_, "") == maxfilepath.Replace(key_, ""))
            {
                downFile.allow_updates = false;
                downFile.memo = "";
            }
            return downFile;
        }
    }
}
