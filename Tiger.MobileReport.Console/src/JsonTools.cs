/*
 * Converts objects to and from JSON with JavaScriptSerializer, and prepares data for a report
 * metadata table: an object or a file's contents becomes a GZip-compressed byte array, and an
 * object marked with TableAttribute becomes a parameterized INSERT statement. ObjectToByte and
 * GetObjDBContent both end by passing their bytes through Compression in Compress mode.
 * ByteToObject does not decompress, so bytes from ObjectToByte must first go through Compression
 * with Decompress. The Base64 helpers and DataSetToString produce text forms instead. All members
 * are static and share no state.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Web.Script.Serialization;
using Tiger.MobileReport.ClientModels;

namespace Tiger.MobileReport.Console
{
    /// <summary>
    /// JSON序列化和反序列华操作类
    /// </summary>
    [Serializable]
    public class JsonTools
    {
        /// <summary>
        /// Java方法:
        /// 通过JavaScriptSerializer类序列化（把对象变成字符串 Info-->String）
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static string JavaObjectToJson(Object obj)
        {
            string jsonString = "";
            // This gives the same output as ObjectToJson; the empty initial value is always
            // replaced.
            jsonString = ObjectToJson(obj);//通过本类内的JavaScriptSerializer把JOJO变成JSON形式

            return jsonString;
        }


        /// <summary>
        /// 通过JavaScriptSerializer类序列化（把对象变成字符串 Info-->String）
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static string ObjectToJson(Object obj)
        {
            string jsonString = "";
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            jsonString = serializer.Serialize(obj);

            return jsonString;
        }

        /// <summary>
        /// 通过JavaScriptSerializer类JSON反序列化（把字符串变成对象 String-->Dto）
        /// </summary>
        /// <param name="jsonString"></param>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static Object JsonToObject(string jsonString, Object obj)
        {
            // Only the runtime type of obj is used, so obj must be non-null; its own values are
            // not filled in and a new instance is returned.
            return new JavaScriptSerializer().Deserialize(jsonString, obj.GetType());
        }

        /// <summary>
        /// 通过JavaScriptSerializer类JSON反序列化（把字符串变成对象 String-->Dto）
        /// </summary>
        /// <param name="jsonString"></param>
        /// <returns></returns>
        public static T JavaJsonToObject<T>(string jsonString)
        {
            return new JavaScriptSerializer().Deserialize<T>(jsonString);
        }

        #region For Table RptMetaData

        /// <summary>
        /// 将对象通过序列化转为Byte[]存入 对应数据库
        /// </summary>
        /// <param name="ds"></param>
        /// <returns></returns>
        public static byte[] ObjectToByte(Object ds)
        {
            byte[] bt;
            using (MemoryStream ms = new MemoryStream())
            {
                BinaryFormatter formatter = new BinaryFormatter();
                // BinaryFormatter needs the whole object graph to be marked Serializable; the raw
                // bytes are gzipped afterwards.
                formatter.Serialize(ms, ds);
                bt = ms.ToArray();

            }

            bt = Compression(bt, CompressionMode.Compress);

            return bt;
        }

        /// <summary>
        /// 读取文件内容并压缩为Byte[]
        /// </summary>
        /// <param name="path">文件地址</param>
        /// <returns></returns>
        public static byte[] GetObjDBContent(string path)
        {
            byte[] bytes = null;
            // A missing file yields null rather than an empty array, so callers must check for
            // null.
            if (File.Exists(path))
            {
                FileStream dsfwef = new FileStream(path, FileMode.Open);
                byte[] FileSize = new byte[dsfwef.Length];
                // The stream's length reaches int by way of its string form; a length beyond Int32
                // range makes int.Parse throw.
                dsfwef.Read(FileSize, 0, int.Parse(dsfwef.Length.ToString()));
                dsfwef.Close();
                bytes = FileSize;
                bytes = Compression(bytes, CompressionMode.Compress);
            }

            return bytes;
        }

        /// <summary>
        /// 自动生成插入SQL语句
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="sqlParameters"></param>
        /// <returns></returns>
        public static string GetInsertSql(Object obj,ref  List<SqlParameter> sqlParameters)
        {

            //生成默认SQL语句
            StringBuilder strSql = new StringBuilder();
            StringBuilder strSqlParam = new StringBuilder();
            // The table name comes from TableAttribute on the runtime type; a type without it
            // makes GetCustomAttribute return null and the Name access throw.
            string tableName = obj.GetType().GetCustomAttribute<TableAttribute>().Name;
            strSql.Append("insert into " + tableName + "(");
            // Each value array is read by position: index 1 holds the column name and index 4 the
            // PropertyInfo that supplies the value.
            foreach (object[] colArr in ColumnAttribute.GetColHeads(obj.GetType()).Values)
            {
                string colName = (string)colArr[1];
                // A column named ID, in any letter case or with surrounding spaces, gets no
                // column, placeholder or parameter.
                if (colName.ToUpper().Trim().Equals("ID"))
                {   
                    continue;
                }
                strSql.Append(colName + ",");
                strSqlParam.Append("@" + colName + ",");
                PropertyInfo prop = (PropertyInfo)colArr[4];
                object val = prop.GetValue(obj, null);
                // Parameter names match the placeholders exactly; they are appended to the
                // caller's list, which must already exist and is not cleared first.
                SqlParameter param = new SqlParameter("@" + colName, val);
                sqlParameters.Add(param);
            }

            // This drops the trailing comma from each list, e.g. columns Name and Age give insert
            // into T(Name,Age) values (@Name,@Age); with no non-ID columns strSqlParam is empty
            // and Remove(-1,1) throws.
            strSql.Remove(strSql.Length - 1, 1);
            strSqlParam.Remove(strSqlParam.Length - 1, 1);
            strSql.Append(") values (" + strSqlParam.ToString() + ")");
            return strSql.ToString();
        }


        /// <summary>
        /// Base64字符串转成字符串
        /// </summary>
        /// <param name="base64"></param>
        /// <returns></returns>
        public static string Base64StringToString(string base64)
        {

            // The decoded bytes are read as UTF-8; input that is not valid Base64 throws
            // FormatException.
            string str= Encoding.UTF8.GetString(Convert.FromBase64String(base64));
            return str;
        }


        /// <summary>
        /// 字符串转成Base64字符串
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string stringToBase64String(string str)
        {
            bool isBase64=false;
            try
            {
                // Any input that decodes as Base64 is returned unchanged, so plain text such as
                // "abcd", which is valid Base64, is not encoded again.
                Encoding.UTF8.GetString(Convert.FromBase64String(str));
                isBase64 = true;
            }
            catch
            {
            }
            if (isBase64)
            {
                return str;
            }
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(str));
        }

        /// <summary>
        /// DataSet转换为string
        /// </summary>
        /// <param name="ds"></param>
        /// <returns></returns>
        public static string DataSetToString(DataSet ds)
        {
            BinaryFormatter bf = new BinaryFormatter();
            MemoryStream mstr = new MemoryStream();
            // Unlike ObjectToByte, this result is not compressed; the binary-serialized DataSet
            // becomes Base64 text.
            bf.Serialize(mstr, ds);
            string result = Convert.ToBase64String(mstr.ToArray());
            mstr.Close();
            return result;
        }
        /// <summary>
        /// 将Byte[]反序列化转换为对象
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static T ByteToObject<T>(byte[] obj)
        {
            BinaryFormatter bf = new BinaryFormatter();
            object result=null;
            using (MemoryStream ms = new MemoryStream(obj))
            {
                // This expects uncompressed BinaryFormatter bytes, and the cast throws
                // InvalidCastException when the stored type is not T.
                result = bf.Deserialize(ms);
            }
            return (T)result;
        }


        /// <summary>
        /// 压缩/解压 byte[] 数组
        /// </summary>
        /// <param name="data">压缩/解压的byte数组</param>
        /// <param name="mode">操作 压缩/解压</param>
        /// <returns>返回byte数组</returns>
        public static Byte[] Compression(Byte[] data, CompressionMode mode)
        {

            using (var stream = new MemoryStream())
            {
                switch (mode)
                {
                    // 压缩
                    case CompressionMode.Compress:
                        // leaveOpen is true so stream survives disposal of the GZipStream;
                        // disposal writes the final compressed block, so ToArray must come after
                        // this using block.
                        using (var zip = new GZipStream(stream, mode, true))
                        {
                            zip.Write(data, 0, data.Length);
                        }
                        break;
                    // 解压
                    case CompressionMode.Decompress:
                        // The input is wrapped in its own stream and the inflated bytes are copied
                        // into stream; input that is not valid gzip data throws here.
                        using (var zip = new GZipStream(new MemoryStream(data), mode, true))
                        {
                            zip.CopyTo(stream);
                        }
                        break;
                }
                // 返回
                return stream.ToArray();
            }

        }

        #endregion
    }
}
