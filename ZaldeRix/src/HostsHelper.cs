/*
 * Reads and rewrites the Windows hosts file at a fixed path, clearing its read-only attribute
 * before either operation. A missing file reads as an empty list and is created before a write. A
 * write replaces the whole file with the given lines.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using static System.IO.Path;
using static System.IO.File;
using static System.Threading.Thread;
using static System.Environment;

namespace ZaldeRix
{
    /// <summary>
    /// Hosts文件操作辅助类
    /// </summary>
    public class HostsHelper
    {
        /// <summary>
        /// 获取当前本地hosts内容信息
        /// </summary>
        public static List<string> GetHosts()
        {
            try
            {
                //HOSTS文件路径
                string HOSTS = @"c:\windows\system32\drivers\etc\hosts";
                if (!Exists(HOSTS))
                {
                    return new List<string>();
                }
                // Even a plain read removes the read-only attribute, leaving the file writable
                // afterwards.
                SetAttributes(HOSTS, GetAttributes(HOSTS) & ~FileAttributes.ReadOnly);
                return ReadAllLines(HOSTS).ToList();
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }

        /// <summary>
        /// 更新当前本地hosts列表
        /// </summary>
        public static bool UpdateHosts(List<string> domains)
        {
            try
            {
                //HOSTS文件路径
                string HOSTS = @"c:\windows\system32\drivers\etc\hosts";
                //再打开
                if (!Exists(HOSTS))
                {
                    // Create returns an open stream. Disposing it at once releases the handle so
                    // the attribute change and write below can open the file.
                    Create(HOSTS).Dispose();
                    Sleep(500);
                }
                SetAttributes(HOSTS, GetAttributes(HOSTS) & ~FileAttributes.ReadOnly);
                // Every existing line is replaced, so the list must hold all lines to keep.
                WriteAllLines(HOSTS, domains.ToArray());
                return true;
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }
    }

}
