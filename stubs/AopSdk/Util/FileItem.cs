// Stands in for Aop.Api.Util.FileItem of the Alipay SDK (AopSdk).
using System.IO;

namespace Aop.Api.Util
{
    /// <summary>
    /// A file handed to an upload request.
    /// </summary>
    public class FileItem
    {
        private readonly string filePath;

        public FileItem(string filePath)
        {
            this.filePath = filePath;
        }

        public string GetFileName()
        {
            return Path.GetFileName(filePath);
        }

        public byte[] GetContent()
        {
            return File.ReadAllBytes(filePath);
        }
    }
}
