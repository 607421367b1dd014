using System;
using System.IO;

namespace Tiger.MiddleWare.UI.Action
{
    /// <summary>
    /// 图片处理
    /// </summary>
    internal static class ImageHelper
    {
        /// <summary>
        /// The bytes of the image file at the path, as Base64 text.
        /// </summary>
        public static string ImgageToBase64String(string imagePath)
        {
            return Convert.ToBase64String(File.ReadAllBytes(imagePath));
        }
    }
}
