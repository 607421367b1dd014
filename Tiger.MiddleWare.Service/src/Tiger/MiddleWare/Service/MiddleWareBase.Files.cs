using System;
using System.IO;

namespace Tiger.MiddleWare.Service
{
    public abstract partial class MiddleWareBase : IMiddleWare
    {
        /// <summary>
        /// 导入文件: content is the file as base64 text, par1 its file name; the file is saved in
        /// the ImportFiles folder beside the service and its full path returned.
        /// </summary>
        private static string ImportFiles(string content, string par1, string par2)
        {
            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ImportFiles");
            Directory.CreateDirectory(folder);
            string path = Path.Combine(folder, Path.GetFileName(par1));
            File.WriteAllBytes(path, Convert.FromBase64String(content));
            return path;
        }
    }
}
