using System;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.IO.Compression;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Web.Script.Serialization;
using Newtonsoft.Json;

namespace Globals
{
    /// <summary>
    /// 数据转换：数据块、图片、Base64 与 Json
    /// </summary>
    public static class TigerConver
    {
        /// <summary>
        /// DataBlock转对象（GZip压缩的UTF8 Json，即 DataConvert 生成的数据块）
        /// </summary>
        /// <typeparam name="T">目标类型</typeparam>
        /// <param name="data">数据块</param>
        /// <returns></returns>
        public static T BytesToData<T>(byte[] data)
        {
            string json = Encoding.UTF8.GetString(ZipHelper.GZipCompression(data, CompressionMode.Decompress));
            // DataConvert.Table2List cuts the outer brackets for a non-generic target; a table needs them back.
            if (typeof(T) == typeof(DataTable) && !json.StartsWith("["))
            {
                json = "[" + json + "]";
            }
            return JsonConvert.DeserializeObject<T>(json);
        }

        /// <summary>
        /// 中间件数据块转对象（二进制序列化，可选Deflate压缩）
        /// </summary>
        /// <typeparam name="T">目标类型</typeparam>
        /// <param name="data">数据块</param>
        /// <param name="isCompression">是否压缩</param>
        /// <returns></returns>
        public static T MidBytesToData<T>(byte[] data, bool isCompression)
        {
            if (isCompression)
            {
                data = ZipHelper.Compression(data, CompressionMode.Decompress);
            }
            using (MemoryStream stream = new MemoryStream(data))
            {
                return (T)new BinaryFormatter().Deserialize(stream);
            }
        }

        /// <summary>
        /// Table转DataBlock
        /// </summary>
        /// <param name="dt">数据表</param>
        /// <returns></returns>
        public static byte[] TableToByte(DataTable dt)
        {
            return ZipHelper.GZipCompression(Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(dt)), CompressionMode.Compress);
        }

        /// <summary>
        /// 图片转字节(PNG)
        /// </summary>
        /// <param name="image"></param>
        /// <returns></returns>
        public static byte[] ImageToBytes(Image image)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                image.Save(stream, ImageFormat.Png);
                return stream.ToArray();
            }
        }

        /// <summary>
        /// 字节转图片
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns></returns>
        public static Image BytesToImage(byte[] bytes)
        {
            return Image.FromStream(new MemoryStream(bytes));
        }

        /// <summary>
        /// 图片转Base64(PNG)
        /// </summary>
        /// <param name="image"></param>
        /// <returns></returns>
        public static string ImageToBase64String(Image image)
        {
            return Convert.ToBase64String(ImageToBytes(image));
        }

        /// <summary>
        /// Base64转图片
        /// </summary>
        /// <param name="base64"></param>
        /// <returns></returns>
        public static Image Base64StringToImage(string base64)
        {
            return BytesToImage(Convert.FromBase64String(base64));
        }

        /// <summary>
        /// 对象转换为Json格式(JavaScriptSerializer)
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static string JavaObjectToJson(object obj)
        {
            return new JavaScriptSerializer { MaxJsonLength = Int32.MaxValue }.Serialize(obj);
        }

        /// <summary>
        /// StringToBase64
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string stringToBase64String(string str)
        {
            return Convert.ToBase64String(Encoding.Default.GetBytes(str));
        }
    }
}
