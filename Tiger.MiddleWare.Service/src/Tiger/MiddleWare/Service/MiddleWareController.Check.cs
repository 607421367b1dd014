using System;
using System.IO;
using System.Linq;
using System.Text;

using Tiger.MiddleWare.Service.OtherUtility;

namespace Tiger.MiddleWare.Service
{
    /// <summary>
    /// 程序文件检查
    /// </summary>
    public partial class MiddleWareController
    {
        /// <summary>
        /// 记录程序目录下各 dll 的 MD5（日志 Logs\DllMd5.log），供核对文件是否被替换
        /// </summary>
        private void CheckDLLMd5()
        {
            try
            {
                StringBuilder text = new StringBuilder();
                foreach (string file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.dll").OrderBy(f => f))
                {
                    using (FileStream fs = File.OpenRead(file))
                    {
                        text.Append(Path.GetFileName(file)).Append(' ').Append(fs.GetMD5()).Append(Environment.NewLine);
                    }
                }
                TigerLog.TigerPrint(ZaldeRix.Define.LogsPath + "DllMd5.log", text.ToString());
            }
            catch (Exception ex)
            {
                GlobalHelper._Global.WriterErrorLogToDataBase("DLL校验", ex.ToString());
            }
        }
    }
}
