/*
 * Appends timestamped log lines to text files on disk, with one subfolder per level under a Logs
 * directory. Debug, Info and Error only choose the level text and pass the type name and message
 * to WriteLog. WriteLog resolves the base folder once, creates any missing folders and appends one
 * line per call. Any failure inside WriteLog is swallowed, so logging never throws to the caller
 * and a lost message leaves no trace. GetMethod separately uses reflection to resolve a logger
 * object and one of its methods that takes a string.
 */
using System;

namespace Tiger.DataAccessEx.Tools
{
    using System.Runtime.CompilerServices;

    public class LogUtils
    {
        /// <summary>
        /// Base log folder shared by all calls; while it is empty, WriteLog computes it on first
        /// use and stores it here, so assigning a value beforehand overrides that lookup.
        /// </summary>
        public static string path = "";

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Debug(Type type, string msg)
        {
            WriteLog("DEBUG ", type.ToString(), msg);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Error(Type type, string msg, Exception ex)
        {
            // The exception text is appended directly after the message, with no separator between
            // them.
            WriteLog("ERROR ", type.ToString(), msg + ex.ToString());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Error(Type type, string msg)
        {
            // Only the exact empty string is skipped; a null message still goes through.
            if (msg == "") return;
            WriteLog("ERROR ", type.ToString(), msg);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Info(Type type, string msg)
        {
            if (msg == "") return;
            WriteLog("INFO  ", type.ToString(), msg);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static System.Reflection.MethodInfo GetMethod(object name, out object logger)
        {
            System.Reflection.MethodInfo m;
            object[] paras;
            Type[] paraType;
            try
            {
                Type[] types = new Type[1];
                types[0] = typeof(string);
                m = System.Reflection.Assembly.Load("Tiger.DataAccessEx").GetType("Tiger.DataAccessEx.Tools.DataAccessEx").GetMethod("GetLogger", types);
                paras = new object[1];
                paras[0] = System.Reflection.Assembly.GetCallingAssembly().FullName;
                logger = m.Invoke(null, paras);
                paraType = new Type[1];
                paraType[0] = typeof(string);
                return logger.GetType().GetMethod((string)name, paraType);
            }
            catch
            {
                logger = null;
                return null;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void WriteLog(object type, object className, object content)
        {
            string time;
            String appPath;
            DateTime t;

            try
            {
                // During a web request, the site root from MapPath replaces the assembly location
                // as the base; GetDirectoryName then takes its directory part, and "Logs//" is
                // appended to that.
                if (path == "")
                {
                    appPath = System.Reflection.Assembly.GetExecutingAssembly().Location;

                    if (System.Web.HttpContext.Current != null)
                    {
                        appPath = System.Web.HttpContext.Current.Server.MapPath("/");
                    }

                    path = System.IO.Path.GetDirectoryName(appPath);
                    path = path + "Logs//";
                }

                if (!System.IO.Directory.Exists(path))
                {
                    System.IO.Directory.CreateDirectory(path);
                }

                // The level text, including its padding, becomes the subfolder name.
                if (!System.IO.Directory.Exists(path + "/" + (string)type))
                {
                    System.IO.Directory.CreateDirectory(path + "/" + (string)type);
                }

                // Both the line's timestamp and the file name come from the current time, using
                // the format strings returned for 3224 and 3274, so the second format decides
                // which file a line lands in.
                t = DateTime.Now;
                time = t.ToString(GetString(3224));

                string[] strArray = new string[6];
                strArray[0] = path;
                strArray[1] = "/";
                strArray[2] = (string)type;
                strArray[3] = "/";
                t = DateTime.Now;
                strArray[4] = t.ToString(GetString(3274));
                strArray[5] = ".txt";
                // AppendText creates the file if it is absent, and the writer is closed right
                // after the single line is written.
                System.IO.StreamWriter writer = System.IO.File.AppendText(string.Concat(strArray));
                string line = time + (string)className + GetString(3310) + (string)content;
                writer.WriteLine(line);
                writer.Close();
            }
            catch
            {

            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetString(int id)
        {
            return zNiI4E5BCtDIeX2ZOu.JvcPLNnlO0s99rHu6y.HoWxXgoKb(id);
        }
    }
}
