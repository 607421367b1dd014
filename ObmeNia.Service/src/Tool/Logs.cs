/*
 * Writes timestamped text lines to a per-day log file and error rows to the ba_error_log table.
 * Debug and Info are dropped when ConnectionSetting.IsMiddleWare is set, while Error always
 * writes, and all three go through WriteLog. The shared static path is resolved lazily on the
 * first write or Clear and then reused. The write methods swallow their failures so logging cannot
 * throw into callers.
 */
using System;
using System.IO;

namespace ObmeNia.Service.Tool
{
    using System.Reflection;
    using System.Web;
    using ObmeNia.Service.Utility;
    using Tiger.DataAccessEx;

    /// <summary>
    /// Log 的摘要说明。
    /// </summary>
    public static class Logs
    {

        /// <summary>
        /// File names are appended directly to this folder prefix, so it must end with a separator.
        /// An empty value means it has not been resolved yet, and a value assigned beforehand is
        /// kept.
        /// </summary>
        public static string path = string.Empty;

        #region 向文件中写入信息&db
        /// <summary>
        /// 写Debug
        /// </summary>
        /// <param name="className">类名称</param>
        /// <param name="content">写入的内容</param>
        public static void Debug(string className, string content)
        {
            if (ConnectionSetting.IsMiddleWare)
                return;
            WriteLog("Debug", className, content);
        }

        /// <summary>
        /// 写Info
        /// </summary>
        /// <param name="className">类名称</param>
        /// <param name="content">写入的内容</param>
        public static void Info(string className, string content)
        {
            if (ConnectionSetting.IsMiddleWare)
                return;
            WriteLog("Info", className, content);
        }

        /// <summary>
        /// 写Error
        /// </summary>
        /// <param name="className">类名称</param>
        /// <param name="content">写入的内容</param>
        public static void Error(string className, string content)
        {
            WriteLog("Error", className, content);
        }
        #endregion

        public static void WriteDbLog(string serial_no, string error_type, string error_class, string error_code, string error_message, string object_entity)
        {
            try
            {
                // Branch, taxpayer and serial type are fixed literals, the six arguments fill the
                // quoted placeholders, and the timestamp comes from the database clock.
                string strSql = @"insert into ba_error_log 
(
    branch_no,
    taxpayer_no,
    serial_type,
    serial_no,
    error_type,
    error_class,
    error_code,
    error_message,
    object_entity,
    last_update_date
) 
values 
(
    '-1',
    '-1',
    '',
    '{0}',
    '{1}',
    '{2}',
    '{3}',
    '{4}',
    '{5}',
    getdate()
)";
                strSql = string.Format(strSql,
                    SqlText(serial_no),
                    SqlText(error_type),
                    SqlText(error_class),
                    SqlText(error_code),
                    SqlText(error_message),
                    SqlText(object_entity));
                // Always targets OnlineSourceDB, and the empty catch discards any failure.
                DataService.ExecuteNonQuery(ConnectionSetting.OnlineSourceDB, strSql);
            }
            catch
            {
            }

        }

        #region 私有的方法
        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SqlText(string value)
        {
            // Doubles single quotes so a value cannot close its literal early, e.g. it's becomes
            // it''s. Null stays null, which string.Format renders as an empty string.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 写Log日志基方法
        /// </summary>
        /// <param name="type">日志类型</param>
        /// <param name="className">类名称</param>
        /// <param name="content">写入内容</param>
        private static void WriteLog(Object type, Object className, Object content)
        {
            try
            {
                InitializationPath();
                String log;
                DateTime createtime;
                createtime = DateTime.Now;
                // Each line is the local time, then the type in 【】 brackets, then className, a
                // dash and the content.
                log = createtime + "【" + type + "】 " + className + " - " + content;
                // There is one file per local day, named ba_log plus yyyy_MM_dd plus .txt, so the
                // first write of a day creates it and later writes append to it.
                System.IO.StreamWriter writer = File.AppendText(path + "ba_log" + createtime.ToString("yyyy_MM_dd") + ".txt");
                writer.WriteLine(log);
                writer.Close();
            }
            catch { }
        }

        /// <summary>
        /// 清除当天的日志文件
        /// </summary>
        /// <param name="serial_no">流水号</param>
        public static void Clear(String serial_no)
        {
            try
            {
                InitializationPath();
                DateTime createtime;
                createtime = DateTime.Now;
                // Builds the same name as WriteLog, so only today's file is deleted. Unlike the
                // write methods, any error propagates to the caller.
                String mFilePath = path + "ba_log" + createtime.ToString("yyyy_MM_dd") + ".txt";
                if (File.Exists(mFilePath))
                {
                    File.Delete(mFilePath);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 初始化日志路径
        /// </summary>
        private static void InitializationPath()
        {
            if (string.IsNullOrEmpty(path))
            {
                String path_map;
                path_map = Assembly.GetExecutingAssembly().Location;
                // Inside a web request, the site root from MapPath replaces the assembly location
                // as the base for the Log folder.
                if (HttpContext.Current != null)
                {
                    path_map = HttpContext.Current.Server.MapPath("~");
                }
                path = Path.GetDirectoryName(path_map);
                path = path + @"\Log\";
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
            }
        }
        #endregion

    }
}
