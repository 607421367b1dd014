/*
 * Static helpers that turn objects into JSON text with Json.NET and back, turn serializable
 * objects into BinaryFormatter bytes (or Base64 text for a DataSet) and back, and compress or
 * decompress byte arrays with GZip or Deflate. The methods share no state and can be called in any
 * order. Because the binary and compression helpers all work on plain byte arrays, their results
 * can be chained: for example, ObjectToByte, then GZipCompression to compress, then
 * GZipCompression to decompress, then ByteToObject.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Data;
using Newtonsoft.Json;
using System.IO;
namespace ObmeNia.Service.Tool
{
    /// <summary>
    /// 序列化和反序列化等方式转换
    /// </summary>
     [Serializable]//指示序列化
    public class JsonTools
    {
        #region -----------------序列化、反序列化-----------------

        /// <summary>
        /// 序列化实体对象
        /// </summary>
        /// <returns>返回序列化后的实体对象</returns>
        public static string SerializeObject(object o)
        {
            // Uses Json.NET default settings; a null argument gives the text "null".
            return Newtonsoft.Json.JsonConvert.SerializeObject(o);
        }
        /// <summary>
        /// 反序列化
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="json"></param>
        /// <returns></returns>
        public static T DeserializeJsonToObject<T>(string json) where T : class
        {
            JsonSerializer serializer = new JsonSerializer();
            // A null json string makes the StringReader constructor throw ArgumentNullException.
            StringReader sr = new StringReader(json);
            object o = serializer.Deserialize(new JsonTextReader(sr), typeof(T));
            // The JSON literal null deserializes to null, and the as cast passes that null back to
            // the caller instead of throwing.
            T t = o as T;
            return t;
        }
        /// <summary>
        /// T 对象类反序列化 对象List<> 的反序列化
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="json"></param>
        /// <returns></returns>
        public static List<T> DeserializeJsonToList<T>(string json) where T : class
        {
            JsonSerializer serializer = new JsonSerializer();
            StringReader sr = new StringReader(json);
            // The input must be a JSON array; for example, "[{...},{...}]" gives a two-element
            // list.
            object o = serializer.Deserialize(new JsonTextReader(sr), typeof(List<T>));
            List<T> list = o as List<T>;
            return list;
        }

        /// <summary>
        /// 匿名类反序列化
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="json"></param>
        /// <param name="anonymousTypeObject"></param>
        /// <returns></returns>
        public static T DeserializeAnonymousType<T>(string json, T anonymousTypeObject)
        {
            // The second argument only fixes the anonymous type T, for example new { Id = 0, Name
            // = "" }; its property values are not read.
            T t = JsonConvert.DeserializeAnonymousType(json, anonymousTypeObject);
            return t;
        }

        /// <summary>
        /// 将Dataset进行2进制序列化
        /// </summary>
        /// <param name="ds"></param>
        /// <returns></returns>
        public static byte[] ObjectToByte(Object ds)
        {
            // Every object in the graph must be marked [Serializable], or Serialize throws; the
            // finally block still releases the stream.
            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter
            = null;
            MemoryStream mstream = null;
            if (true)
            {
                formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            }
            mstream = new MemoryStream();
            try
            {
                formatter.Serialize(mstream, ds);
                mstream.Seek(0, System.IO.SeekOrigin.Begin);
                // ToArray copies everything written, whatever the stream's position, so the result
                // always holds the whole serialized graph.
                return mstream.ToArray();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                mstream.Close();
                mstream.Dispose();
            }
        }
        /// <summary>
        ///将Dataset进行2进制序列化 并返回Base64String 如果传送.NET与，JAVA通讯是，可以使用
        /// </summary>
        /// <param name="ds"></param>
        /// <returns></returns>
        public static string DataSetToString(DataSet ds)
        {
            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter
                  = null;
            MemoryStream mstream = null;
            if (true)
            {
                formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            }
            mstream = new MemoryStream();
            try
            {
                formatter.Serialize(mstream, ds);
                mstream.Seek(0, System.IO.SeekOrigin.Begin);
                // The Base64 text can be turned back into a DataSet with Convert.FromBase64String
                // followed by ByteToObject<DataSet>.
                return System.Convert.ToBase64String(mstream.ToArray());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                mstream.Close();
                mstream.Dispose();
            }
        }
          /// <summary>
        /// 将二进制反序列化成对象
        /// </summary>
        /// <typeparam name="T">反序列化之类型</typeparam>
        /// <param name="obj">反序列化对象</param>
        /// <returns>类型T的对象</returns>
        public static T ByteToObject<T>(byte[] obj)
        {
            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            // A null array makes the MemoryStream constructor throw ArgumentNullException.
            MemoryStream ms = new MemoryStream(obj);
            try
            {
                // If the stored object is not a T, the cast throws InvalidCastException, and the
                // catch rethrows it.
                return (T)bf.Deserialize(ms);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                ms.Close();
                ms.Dispose();
            }
        }
        /// <summary>
        /// Gzip压缩
        /// </summary>
        /// <param name="bytes"></param>
        /// <param name="mode"></param>
        /// <returns></returns>
        public static Byte[] GZipCompression(Byte[] bytes, System.IO.Compression.CompressionMode mode)
        {
            // Only Compress takes this branch; any other mode value is treated as decompression.
            if (mode == System.IO.Compression.CompressionMode.Compress)
            {
                using (MemoryStream re = new MemoryStream())
                {
                    System.IO.Compression.GZipStream stream = new System.IO.Compression.GZipStream(re, System.IO.Compression.CompressionMode.Compress);
                    stream.Write(bytes, 0, bytes.Length);
                    // Closing the GZipStream writes the last compressed block and the gzip footer
                    // into re; without it, the returned bytes would be cut short. ToArray still
                    // works after re has been closed with it.
                    stream.Close();
                    return re.ToArray();
                }
            }
            else
            {
                using (MemoryStream re = new MemoryStream())
                {
                    using (MemoryStream ms = new MemoryStream(bytes))
                    {
                        System.IO.Compression.GZipStream stream = new System.IO.Compression.GZipStream(ms, System.IO.Compression.CompressionMode.Decompress);

                        byte[] buffer = new byte[1024];
                        int offset;

                        // Copies the data in 1024-byte chunks until Read returns 0; for example,
                        // 2500 decompressed bytes arrive as 1024, 1024 and 452.
                        while ((offset = stream.Read(buffer, 0, buffer.Length)) > 0)
                        {
                            re.Write(buffer, 0, offset);
                        }
                        stream.Close();

                        return re.ToArray();
                    }
                }
            }
        }
        /// <summary>
        /// Deflate压缩或解压
        /// </summary>
        /// <param name="data"></param>
        /// <param name="mode"></param>
        /// <returns></returns>
        public static Byte[] Compression(Byte[] data, System.IO.Compression.CompressionMode mode)
        {
            // Declared outside the try so that both the catch and the finally blocks can close it.
            System.IO.Compression.DeflateStream stream = null;

            try
            {
                if (mode == System.IO.Compression.CompressionMode.Compress)
                {
                    MemoryStream re = new MemoryStream();

                    // The leaveOpen argument of true keeps re usable after the deflate stream is
                    // closed.
                    stream = new System.IO.Compression.DeflateStream(re, mode, true);
                    stream.Write(data, 0, data.Length);
                    // Closing flushes the pending deflate output into re before it is copied out.
                    stream.Close();

                    return re.ToArray();

                }
                else
                {

                    // byte[] to stream
                    MemoryStream ms = new MemoryStream();
                    // Copies the input into a stream and rewinds it to position 0, so the
                    // DeflateStream reads from the first byte.
                    ms.Write(data, 0, data.Length);
                    ms.Flush();

                    //make position to 0
                    ms.Position = 0;

                    stream = new System.IO.Compression.DeflateStream(ms, mode, true);

                    MemoryStream re = new MemoryStream();
                    int buffer_length = 1024;
                    byte[] buffer = new byte[buffer_length];
                    int size = 0;

                    while (true)
                    {
                        size = stream.Read(buffer, 0, buffer_length);

                        // When a read returns 0, the loop tries one more read before accepting the
                        // end of the data.
                        if (size == 0)
                        {
                            size = stream.Read(buffer, 0, buffer_length);
                        }

                        // A size of 0 writes nothing, so on the last pass only the break below
                        // takes effect.
                        re.Write(buffer, 0, size);

                        if (size == 0)
                        {
                            break;
                        }

                    }
                    stream.Close();

                    return re.ToArray();
                }
            }
            catch
            {
                // Any failure, such as data that is not valid Deflate, returns null instead of
                // throwing, so callers must check for null.
                if (stream != null)
                {
                    stream.Close();

                }
                return null;
            }
            finally
            {
                if (stream != null)
                {
                    // Closing here may repeat an earlier Close; calling Close a second time on the
                    // stream does nothing.
                    stream.Close();
                }
            }
        }

        #endregion

    }
}
