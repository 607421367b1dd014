/*
 * Static helpers that turn objects into JSON, binary, Base64 or compressed bytes and back, and
 * also zip a single file, read a file's bytes, build the column and parameter text of an INSERT by
 * reflection, and read flat XML into a sorted dictionary. The methods keep no shared state. The
 * byte-returning JSON and binary methods pass through GZipCompression when isCompress is true, so
 * the reader must pass the same flag as the writer. The three compressors produce different
 * formats: GZipCompression writes gzip, Compression writes raw deflate, and Compress writes
 * SharpZipLib's deflater stream. Each one can only read back its own output.
 */
using System;
using System.Web.Script.Serialization;
using System.IO.Compression;
using System.Collections.Generic;
using System.Runtime.Serialization.Json;
using System.IO;
using System.Text;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Zip.Compression.Streams;
using ICSharpCode.SharpZipLib.Zip.Compression;
namespace ZaldeRix
{

    /// <summary>
    /// 封装了对json和对象进行转换相关方法的类
    /// </summary>
    [System.Serializable]
    public partial class JsonTools
    {
        /// <summary>
        /// 对象转换为Json格式[为了兼容而增加]
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static byte[] JavaObjectToJson(object obj, bool isCompress = false)
        {

            //使用JAVA的方式序列化 JavaScriptSerializer
            var jsonSerializer = new JavaScriptSerializer();
            // Raises the serializer's default length limit so large object graphs do not fail with
            // a length error.
            jsonSerializer.MaxJsonLength = Int32.MaxValue;
            var jsonString = jsonSerializer.Serialize(obj);
            // With isCompress set, the UTF-8 bytes are gzipped. JavaJsonToObject<T>(byte[], true)
            // is the matching reader.
            if (isCompress)
            {
                return GZipCompression(System.Text.Encoding.UTF8.GetBytes(jsonString), CompressionMode.Compress);
            }
            else
            {
                return System.Text.Encoding.UTF8.GetBytes(jsonString);
            }


        }

        /// <summary>
        /// JSON文本转换为对象
        /// </summary>
        /// <param name="jsonString"></param>
        /// <returns></returns>
        public static T JavaJsonToObject<T>(byte[] jsonString, bool isCompress=false)
        {
            try
            {
                if (isCompress)
                {
                    // Gunzips first, so the flag must match the one used by the writer, or
                    // GZipStream fails on the non-gzip header.
                    jsonString = GZipCompression(jsonString, CompressionMode.Decompress);
                }

   
                JavaScriptSerializer pJSS = new JavaScriptSerializer { MaxJsonLength = Int32.MaxValue };//防止json串值过大

                // The bytes are decoded as UTF-8, which matches the encoding
                // JavaObjectToJson(object, bool) writes.
                return pJSS.Deserialize<T>(System.Text.Encoding.UTF8.GetString(jsonString));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 对象转换为Json格式
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static string JavaObjectToJson(object obj)
        {

            //使用JAVA的方式序列化 JavaScriptSerializer
            var jsonSerializer = new JavaScriptSerializer();
            jsonSerializer.MaxJsonLength = Int32.MaxValue;
            // A call with a single argument binds to this overload rather than the byte[] one,
            // because C# prefers the candidate that does not need its optional parameter filled
            // in.
            return jsonSerializer.Serialize(obj);


        }




        /// <summary>
        /// 对象转换为Json格式
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static string ObjectToJson(object obj)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                // Uses the runtime type of obj, not a declared type, so a null obj throws before
                // anything is written. The type must be serializable by
                // DataContractJsonSerializer.
                DataContractJsonSerializer ser = new DataContractJsonSerializer(obj.GetType());
                ser.WriteObject(stream, obj);
                byte[] dataBytes = new byte[stream.Length];
                stream.Position = 0;
                // Copies the whole stream after rewinding it. On a MemoryStream one Read returns
                // all stream.Length bytes.
                stream.Read(dataBytes, 0, (int)stream.Length);
                return Encoding.UTF8.GetString(dataBytes);
            }


        }


        /// <summary>
        /// JSON文本转换为对象
        /// </summary>
        /// <param name="jsonString"></param>
        /// <returns></returns>
        public static object JsonToObject(string jsonString, object obj)
        {
            // obj is used only for its runtime type, and its contents are ignored. The result is a
            // new object of that type, typed as object, so the caller must cast it.
            DataContractJsonSerializer ser = new DataContractJsonSerializer(obj.GetType());
            MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(jsonString));
            return ser.ReadObject(stream);

        }

        /// <summary>
        /// JSON文本转换为对象
        /// </summary>
        /// <param name="jsonString"></param>
        /// <returns></returns>
        public static T JavaJsonToObject<T>(string jsonString)
        {
            try
            {
                JavaScriptSerializer pJSS = new JavaScriptSerializer{MaxJsonLength = Int32.MaxValue};//防止json串值过大

                // Any exception from Deserialize, such as bad JSON or a type mismatch, is rethrown
                // to the caller.
                return pJSS.Deserialize<T>(jsonString);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }



        /// <summary>
        /// A call with only one argument resolves to this overload, not to ObjectToByte(object,
        /// bool). ds must be marked serializable for BinaryFormatter, or Serialize throws.
        /// ByteToObject&lt;T&gt;(bytes) reads the output back.
        /// </summary>
        public static byte[] ObjectToByte(object ds)
        {
            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = null;
            MemoryStream stream = null;
            formatter=new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            stream = new MemoryStream();
            try
            {
                formatter.Serialize(stream, ds);
                stream.Seek(0, SeekOrigin.Begin);
                return stream.ToArray();
            }
            catch (Exception ex)
            {

                throw ex;
            }
            finally
            {
                stream.Close();
                stream.Dispose();
            }

        }







        /// <summary>
        /// 压缩文件
        /// </summary>
        /// <param name="tempFileFullName"></param>
        /// <param name="zipFileName"></param>
        /// <returns></returns>
        public static int CompressionFile(string tempFileFullName, string zipFileName)
        {
            string rootTempDir;
            rootTempDir = Path.GetDirectoryName(tempFileFullName);
            // A missing source file returns 0 and creates no zip.
            if (!File.Exists(tempFileFullName))
            {
                return 0;
            }
            try
            {
                FastZip fz = new FastZip();
                fz.CreateEmptyDirectories = true;
                // Only the one file is packed, not the rest of its folder.
                fz.CreateZip(zipFileName, rootTempDir, false, @"[\\/]" + System.Text.RegularExpressions.Regex.Escape(Path.GetFileName(tempFileFullName)) + "$");

                // The source file is deleted once the zip is written. Only the archive remains.
                File.Delete(tempFileFullName);

                // Returns the archive size in bytes, cast to int.
                return (int)new FileInfo(zipFileName).Length;
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// 压缩byte[]
        /// </summary>
        /// <param name="pBytes"></param>
        /// <returns></returns>
        public static byte[] Compress(byte[] pBytes)
        {
            MemoryStream ms = null;
            Deflater deflater = null;
            DeflaterOutputStream outputStream = null;

            ms = new MemoryStream();
            deflater = new Deflater(Deflater.BEST_COMPRESSION);
            // Level 9 compression, writing through a 131072-byte buffer into ms.
            outputStream = new DeflaterOutputStream(ms, deflater, 131072);
            try
            {
                outputStream.Write(pBytes, 0, pBytes.Length);
            }
            finally
            {
                if (outputStream != null)
                {
                    // Disposing the deflater stream flushes the last compressed block. It must
                    // happen before ToArray, or the output is truncated. MemoryStream.ToArray
                    // still works after the stream is closed.
                    outputStream.Dispose();
                }

            }
            return ms.ToArray();
        }

        /// <summary>
        /// 解压缩byte[]
        /// </summary>
        /// <param name="pBytes"></param>
        /// <returns></returns>
        public static byte[] DeCompress(byte[] pBytes)
        {
            MemoryStream ms = null;
            InflaterInputStream inputStream = null;
            int Count;
            ms = new MemoryStream();
            // Reads the format written by Compress. Gzip or raw deflate input from the other two
            // compressors is not accepted here.
            inputStream = new InflaterInputStream(new MemoryStream(pBytes));

            try
            {
                byte[] data = new byte[4096];
                while (true)
                {
                    // Reads 4096 bytes at a time until Read returns 0, which marks the end of the
                    // compressed data.
                    Count = inputStream.Read(data, 0, data.Length);
                    if (Count > 0)
                    {
                        ms.Write(data, 0, Count);
                    }
                    else
                    {
                        break;
                    }
                }
            }
            finally
            {
                if (inputStream != null)
                {
                    inputStream.Dispose();
                }

            }
            return ms.ToArray();
        }

        /// <summary>
        /// 读取文件内容为byte[]
        /// </summary>
        /// <param name="path">文件路径</param>
        /// <returns></returns>
        public static byte[] GetObjDBContent(string path)
        {
            // FileMode.Open throws if the path does not exist. The length is cast to int, so files
            // must be under 2 GB.
            FileStream fs = new FileStream(path, FileMode.Open);
            int length = (int)fs.Length;
            byte[] content = new byte[length];
            fs.Seek(0, SeekOrigin.Begin);
            // A single Read call fills the buffer with the file contents.
            fs.Read(content, 0, length);
            fs.Close();
            return content;
        }

        /// <summary>
        /// 将实体类转为插入的sql语句
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static string GetInsertSql(object obj, ref List<System.Data.SqlClient.SqlParameter> sqlParameters)
        {
            string pParamSql = "";
            // Example: properties Id and Name give "Id,Name) values (@Id,@Name)". The text has no
            // leading "insert into Table (", so the caller prepends it. The parameter names match
            // the placeholders.
            System.Reflection.PropertyInfo[] pInfos = obj.GetType().GetProperties();
            for (int i = 0; i < pInfos.Length; i++)
            {
                System.Reflection.PropertyInfo pInfo = pInfos[i];
                pParamSql += pInfo.Name.Trim() + @",";
            }
            // Strips the trailing comma. A type with no public properties leaves the string empty,
            // and Substring(0, -1) then throws ArgumentOutOfRangeException.
            pParamSql = pParamSql.Substring(0, pParamSql.Length - 1) + @") values (";
            // Fetches the property list again, and both loops walk it in the order GetProperties
            // returns. That order keeps column i aligned with placeholder i.
            pInfos = obj.GetType().GetProperties();
            for (int i = 0; i < pInfos.Length; i++)
            {
                System.Reflection.PropertyInfo pInfo = pInfos[i];
                pParamSql += @"@" + pInfo.Name.Trim() + @",";
                object proValue = pInfo.GetValue(obj, null);
                if (pInfo.PropertyType == typeof(bool))
                {
                    // A bool property is sent as the string "1" or "0". sqlParameters is appended
                    // to and must already be a list.
                    sqlParameters.Add(new System.Data.SqlClient.SqlParameter(@"@" + pInfo.Name.Trim(), bool.Parse(proValue.ToString()) ? "1" : "0"));
                }
                else
                {
                    // A null value becomes DBNull for Nullable<T> properties and an empty string
                    // for other types, such as a null string property.
                    sqlParameters.Add(new System.Data.SqlClient.SqlParameter(@"@" + pInfo.Name.Trim(), proValue == null ? (Nullable.GetUnderlyingType(pInfo.PropertyType) != null ? DBNull.Value : "") : proValue));

                }
            }
            pParamSql = pParamSql.Substring(0, pParamSql.Length - 1) + ")";
            return pParamSql;
        }

        /// <summary>
        /// 解码Base64字符串
        /// </summary>
        /// <param name="base64"></param>
        /// <returns></returns>
        public static string Base64StringToString(string base64)
        {
            if (string.IsNullOrEmpty(base64))
            {
                // Null or empty input returns "" instead of throwing.
                return "";
            }
            byte[] bytes = Convert.FromBase64String(base64);
            // Decodes with Encoding.Default, the same encoding stringToBase64String uses, so the
            // two round-trip.
            return System.Text.Encoding.Default.GetString(bytes);
        }

        /// <summary>
        ///   StringToBase64
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string stringToBase64String(string str)
        {
            
            // A null str makes GetBytes throw ArgumentNullException.
            return  Convert.ToBase64String(System.Text.Encoding.Default.GetBytes(str));
        }


        public static string DataSetToString(System.Data.DataSet ds)
        {
            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = null;
            MemoryStream stream = null;
            formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            stream = new MemoryStream();
            try
            {
                formatter.Serialize(stream, ds);
                stream.Seek(0, SeekOrigin.Begin);
                // BinaryFormatter bytes are returned as Base64 text. To read them back, pass
                // Convert.FromBase64String of the text to ByteToObject<System.Data.DataSet>.
                return Convert.ToBase64String(stream.ToArray());
            }
            catch (Exception ex)
            {

                throw ex;
            }
            finally
            {
                stream.Close();
                stream.Dispose();
            }
        }

        public static byte[] ObjectToByte(object ds, bool isCompress = false)
        {
            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = null;
            MemoryStream stream = null;
            formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            stream = new MemoryStream();
            try
            {
                formatter.Serialize(stream, ds);
                stream.Seek(0, SeekOrigin.Begin);
                if (isCompress)
                {
                    // Gzips the serialized bytes. ByteToObject<T>(bytes, true) reverses this.
                    return GZipCompression(stream.ToArray(), CompressionMode.Compress);
                }
                else
                {
                    return stream.ToArray();

                }
                   
            }
            catch (Exception ex)
            {

                throw ex;
            }
            finally
            {
                stream.Close();
                stream.Dispose();
            }

        }


        /// <summary>
        /// 字节流转成对象
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static T ByteToObject<T>(byte[] obj, bool isCompress = false)
        {
            MemoryStream memStream = null;
            try
            {
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                if (isCompress)
                {
                    // The flag must match the one used by ObjectToByte, or the data is read in the
                    // wrong format.
                    obj = GZipCompression(obj, CompressionMode.Decompress);
                }


                memStream = new MemoryStream(obj);
                // A stored type that differs from T makes the cast throw InvalidCastException.
                return (T)formatter.Deserialize(memStream);
            }
            catch (Exception ex)
            {
                if (memStream != null)
                {
                    // The stream is closed here and again in finally. Repeated Close and Dispose
                    // calls on a MemoryStream do nothing.
                    memStream.Close();
                    memStream.Dispose();
                   
                }
                throw ex;
            }
            finally
            {
                if (memStream != null)
                {
                    memStream.Close();
                    memStream.Dispose();

                }
            }


        }

        public static byte[] GZipCompression(byte[] bytes, CompressionMode mode)
        {

            MemoryStream msOut;
            // Any mode other than Compress falls through to the decompression path.
            if (mode == CompressionMode.Compress)
            {
                msOut = new MemoryStream();
                try
                {
                    GZipStream gZipStream = new GZipStream(msOut, CompressionMode.Compress);
                    gZipStream.Write(bytes, 0, bytes.Length);
                    // Closing the GZipStream writes the gzip trailer into msOut. ToArray must come
                    // after it, or the output cannot be decompressed.
                    gZipStream.Close();
                    return msOut.ToArray();
                }
                finally
                {
                    if (msOut != null)
                    {
                        msOut.Dispose();
                    }
                }
            }
            msOut = new MemoryStream();
            try
            {
                using (MemoryStream msIn = new MemoryStream(bytes))
                {
                    GZipStream gZipStream = new GZipStream(msIn, CompressionMode.Decompress);
                    byte[] buffer = new byte[1024];
                    int count;
                    // Inflates in 1024-byte chunks until Read returns 0.
                    while ((count = gZipStream.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        msOut.Write(buffer, 0, count);
                    }
                    gZipStream.Close();
                    return msOut.ToArray();
                }
            }
            finally
            {
                if (msOut != null)
                {
                    msOut.Dispose();
                }
            }
        }

        public static byte[] Compression(byte[] data, CompressionMode mode)
        {
            DeflateStream ds = null;

            try
            {
                if (mode == CompressionMode.Compress)
                {
                    MemoryStream ms = new MemoryStream();
                    // leaveOpen is true, so ms stays open after the DeflateStream is closed.
                    ds = new DeflateStream(ms, mode, true);
                    ds.Write(data, 0, data.Length);
                    // Close flushes the final deflate block before ms is read.
                    ds.Close();
                    return ms.ToArray();
                }
                // The input is copied into a fresh stream, which is rewound before the
                // DeflateStream reads it.
                MemoryStream input = new MemoryStream();
                input.Write(data, 0, data.Length);
                input.Flush();
                input.Seek(0, SeekOrigin.Begin);
                ds = new DeflateStream(input, mode, true);
                MemoryStream output = new MemoryStream();
                int size = 1024;
                byte[] buffer = new byte[size];
                int offset = 0;

                do
                {
                    offset = ds.Read(buffer, 0, size);
                    if (offset == 0)
                    {
                        // When a read returns 0, one more read is tried. If that also returns 0,
                        // the loop ends.
                        offset = ds.Read(buffer, 0, size);
                    }
                    output.Write(buffer, 0, offset);
                } while (offset != 0);
                ds.Close();
                return output.ToArray();
            }
            catch
            {
                if (ds != null)
                {
                    ds.Close();
                }
                // Any exception during compression or decompression is swallowed and null is
                // returned, so callers must check for null.
                return null;
            }
            finally
            {
                if (ds != null)
                {
                    ds.Close();
                }
            }
        }


        /// <summary>
        /// 读取Xml文档为Dictionary
        /// </summary>
        /// <param name="xml">xml字符串</param>
        /// <returns>返回数据哈希表</returns>
        public static SortedDictionary<string, object> FromXml(string xml)
        {
            //将XML转为SortedDictionary
            SortedDictionary<string, object> m_values = new SortedDictionary<string, object>();

            //数据非空
            if (string.IsNullOrEmpty(xml))
            {
                throw new Exception("将空的xml串转换为WxPayData不合法!" + xml);
            }
            // Leading text before "<xml>" is dropped. If "<xml>" is at position 0 or is absent,
            // the string is left as it is.
            if (xml.IndexOf("<xml>") > 0)
            {
                xml = xml.Substring(xml.IndexOf("<xml>"), xml.Length - xml.IndexOf("<xml>"));
            }

            System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
            // With a null resolver, external entities and DTDs referenced by the XML are not
            // fetched.
            xmlDoc.XmlResolver = null;
            xmlDoc.LoadXml(xml);
            // FirstChild is taken as the root, so an XML declaration before the root would be
            // picked up instead.
            System.Xml.XmlNode xmlNode = xmlDoc.FirstChild;//获取到根节点<xml>
            System.Xml.XmlNodeList nodes = xmlNode.ChildNodes;
            foreach (System.Xml.XmlNode xn in nodes)
            {
                // Every child of the root must be an element, since a text or comment node makes
                // the cast throw.
                System.Xml.XmlElement xe = (System.Xml.XmlElement)xn;
                // Stores only the element name and its text. A repeated name keeps the last value,
                // and the dictionary keeps keys in sorted order.
                m_values[xe.Name] = xe.InnerText;//获取xml的键值对
            }

            return m_values;
        }
    }
}
