/*
 * Holds process-wide UI state and a shared business-layer helper that the static constructor
 * builds once and ReCreateGlobalHelper can rebuild. GetLockPass reads the lock code from that
 * helper's arguments, decrypts it and caches it in lockPass. Errors on these paths are shown
 * through the local MessageBox wrapper. The class also clears a directory tree, returns the
 * update-notes file as text, and raises a stop event to its subscribers.
 */
using System;
using System.IO;
using System.Text;
using Tiger.MiddleWare.Models;
using System.ServiceModel;

using Tiger.MiddleWare.Business;
using ZaldeRix;

using System.ServiceModel.Configuration;
using Aop.Api.Domain;

namespace Tiger.MiddleWare.UI
{
    public static class GlobalHelper
    {
        public static bool isOpenSetting = false;
        public static string lockPass = "";
        public static bool _GlobalState = true;
        public static Tiger.MiddleWare.Business.Message _GlobalMsg = new Tiger.MiddleWare.Business.Message();
        /// <summary>
        /// Built with _GlobalState and _GlobalMsg passed by ref, so the business helper's
        /// constructor can write into those two fields.
        /// </summary>
        public static Tiger.MiddleWare.Business.GlobalHelper _Global;

        public static string GetLockPass()
        {
            string lockCode;
            try
            {
                // Decryption runs only while the cache is empty. If LockCode is null or empty, ""
                // is returned and the next call tries again.
                if (string.IsNullOrEmpty(lockPass))
                {
                    if (_Global._MiddleWareArgs != null)
                    {
                        lockCode = _Global._MiddleWareArgs.LockCode;
                        if (!string.IsNullOrEmpty(lockCode))
                        {
                            lockPass = MD5Helper.DecryptDES(lockCode, "TRISKELE");
                        }

                    }
                }


            }
            catch (Exception ex)
            {
                // On any exception the error is shown, and whatever lockPass currently holds is
                // returned, possibly "".
                MessageBox.Show("【GetLockPass】" + ex.Message);
            }

            return lockPass;
        }
        /// <summary>
        /// 重新生成类
        /// </summary>
        public static void ReCreateGlobalHelper()
        {
            try
            {
                // Replaces _Global and passes both shared fields by ref again. If this throws, the
                // previous instance stays in place.
                _Global = new Tiger.MiddleWare.Business.GlobalHelper(Program.AppName, ref _GlobalState, ref _GlobalMsg, false);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }
        static GlobalHelper()
        {
            try
            {

                VoucherDetail voucherDetail = new VoucherDetail();
                // Runs before any member of the class is first used. A failure here ends the
                // process, so later code never sees _Global left unset.
                _Global = new Tiger.MiddleWare.Business.GlobalHelper(Program.AppName, ref _GlobalState, ref _GlobalMsg, false);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                Environment.Exit(0);
            }

        }

        /// <summary>
        /// Deletes every entry under srcPath and then srcPath itself. Any exception, such as a
        /// missing path, is swallowed.
        /// </summary>
        public static void DelectDir(string srcPath)
        {
            try
            {
                DirectoryInfo dir = new DirectoryInfo(srcPath);
                FileSystemInfo[] fileinfo = dir.GetFileSystemInfos();  //返回目录中所有文件和子目录
                foreach (FileSystemInfo i in fileinfo)
                {
                    if (i is DirectoryInfo)            //判断是否文件夹
                    {

                        DirectoryInfo subdir = new DirectoryInfo(i.FullName);
                        subdir.Delete(true);          //删除子目录和文件
                    }
                    else
                    {
                        File.Delete(i.FullName);      //删除指定文件
                    }
                }
                // A non-recursive delete needs the folder to be empty, which the loop above
                // ensures.
                Directory.Delete(srcPath);          //删除空文件夹
            }
            catch (System.Exception)
            {
            }
        }
        /// <summary>
        /// 获取当前版本信息 文件更新说明的第一行是版本 第二行是错误描述
        /// </summary>
        public static string GetCurrentVersionInfo()
        {
            try
            {
                // The file is read from the application base directory. A missing file returns a
                // message, and other errors return the exception text.
                string filename = AppDomain.CurrentDomain.BaseDirectory + @"更新说明.txt";

                if (!System.IO.File.Exists(filename))
                {
                    return "更新说明文件不存在";
                }

                System.IO.FileStream fs = new System.IO.FileStream(filename, System.IO.FileMode.Open);
                System.IO.StreamReader sr = new System.IO.StreamReader(fs);

                StringBuilder VersionContent = new StringBuilder();

                string version = "";
                version = sr.ReadLine();

                // Each line is re-terminated with "\r\n", so an empty file yields "".
                while (version != null)
                {
                    VersionContent.Append(version + "\r\n");
                    version = sr.ReadLine();
                } 
                sr.Close();
                sr.Dispose();
                fs.Close();
                fs.Dispose();

                return VersionContent.ToString();

            }
            catch (Exception ex)
            {
                return ex.ToString();
            }
        }

        public static event System.EventHandler _StopService;
        /// <summary>
        /// 发线程消息
        /// </summary>
        public static void StopService()
        {
            if (_StopService != null)
            {
                // Raised with a null sender and null arguments. Nothing happens when there are no
                // subscribers.
                _StopService(null, null);
            }
        }
    }
}
