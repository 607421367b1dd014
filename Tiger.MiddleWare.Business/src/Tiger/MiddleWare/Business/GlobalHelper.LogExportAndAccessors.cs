/*
 * Two endless background loops move log entries from the in-memory lists pay_logs and meituan_logs
 * into text files under the application base directory. Each pass snapshots the entries its
 * predicate selects, appends them under the shared locker, and then removes those same entries
 * from the list. Failures go to the database error log, and every pass ends with a sleep. The
 * remaining static members are thin wrappers: each casts its object arguments to a concrete type
 * and forwards to one property, one library call or one utility method, so a wrong runtime type
 * throws InvalidCastException.
 */
using System;
using System.IO;
using System.Text;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.ServiceModel;
using System.Data;
using System.Runtime.CompilerServices;
using Tiger.MiddleWare.Models;
using Tiger.MiddleWare.Business.DBAccessHelper;
using Tiger.Utility;
using System.Data.SqlClient;
using System.ServiceProcess;
using Tiger.Utility.Product;
using ZaldeRix;


namespace Tiger.MiddleWare.Business
{
    public partial class GlobalHelper
    {

        /* Log: Pay  */
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ExportPayLogs()
        {
            // The loop has no exit and the method never returns, so whoever starts it must give it
            // its own thread; the catch below keeps one failed pass from ending the loop.
            while (true)
            {
                try
                {
                    // FindAll keeps the entries for which FileCleaner.Instance.IsLogExpired
                    // returns true. ToList copies them into a separate list, so this pass works on
                    // a fixed snapshot while other code may keep adding to pay_logs.
                    var ls_pay_logs = pay_logs.FindAll(FileCleaner.Instance.IsLogExpired).ToList();

                    // With no selected entries the pass skips the file and directory work entirely
                    // and goes straight to the sleep in finally.
                    if (ls_pay_logs.Count() > 0)
                    {
                        // The directory is the base directory joined with a resource string, with
                        // no separator added here.
                        string data_path = System.AppDomain.CurrentDomain.BaseDirectory + GetStringById(10006);

                        // Directory.CreateDirectory also creates any missing parent folders, so a
                        // missing directory does not make File.AppendText fail.
                        if (!Directory.Exists(data_path))
                        {
                            Directory.CreateDirectory(data_path);
                        }

                        // The Meituan loop takes the same locker around its own file write, so
                        // appends made under this lock never overlap with that loop's writes.
                        lock (locker)
                        {
                            // The file name is a resource prefix, the current time formatted with
                            // resource format 260, and resource suffix 284, so a new file starts
                            // whenever that formatted time changes. File.AppendText creates the
                            // file if it is absent and otherwise appends to it.
                            using (StreamWriter sw = File.AppendText(data_path + GetStringById(10024) + DateTime.Now.ToString(GetStringById(260)) + GetStringById(284)))
                            {
                                foreach (var log in ls_pay_logs)
                                {
                                    //index0:日志时间   index1:连接符   index2:日志标题   index3:连接符    index4:日志内容
                                    sw.WriteLine(log.date.ToString(GetStringById(296)) + GetStringById(10036) + log.title + GetStringById(10052) + log.content);
                                }

                                // Flush pushes the buffered lines to the file before the writer is
                                // closed.
                                sw.Flush();
                                sw.Dispose();

                            }
                        }

                        // Only entries in the snapshot are removed, so entries added after FindAll
                        // stay for the next pass. If writing throws, this line is skipped and the
                        // entries are kept. Contains decides matches by the element's equality.
                        pay_logs.RemoveAll(p => ls_pay_logs.Contains(p));

                    }

                }
                catch (Exception e)
                {
                    //出错的时候把保存到数据库中
                    WriterErrorLogToDataBase(GetStringById(10064), (string)GetExceptionMessage(e));
                }
                finally
                {
                    // Runs after every pass, whether it succeeded, failed or found nothing, so the
                    // loop never spins without pausing. The pause length comes from
                    // MinutesToTimeSpan(0.2).
                    SleepTimeSpan(MinutesToTimeSpan(0.2));
                }
            }
            
        }

        /* Log: Meituan  */
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ExportMeituanLogs()
        {
            // Same cycle as the pay loop, with a different selection predicate and different
            // directory and file-name resources. It uses the same line format and the same locker.
            while (true)
            {
                try
                {
                    // Entries are selected by FileCleaner.Instance.IsLogStale, not by IsLogExpired
                    // as in the pay loop.
                    var ls_meituan_logs = meituan_logs.FindAll(FileCleaner.Instance.IsLogStale).ToList();

                    if (ls_meituan_logs.Count() > 0)
                    {
                        string data_path = System.AppDomain.CurrentDomain.BaseDirectory + GetStringById(10086);

                        if (!Directory.Exists(data_path))
                        {
                            Directory.CreateDirectory(data_path);
                        }

                        lock (locker)
                        {
                            // The file name uses resource prefix 10098 with the same time format
                            // and suffix as the pay file, so the two logs go to separately named
                            // files.
                            using (StreamWriter sw = File.AppendText(data_path + GetStringById(10098) + DateTime.Now.ToString(GetStringById(260)) + GetStringById(284)))
                            {
                                foreach (var log in ls_meituan_logs)
                                {
                                    //index0:日志时间   index1:连接符   index2:日志标题   index3:连接符    index4:日志内容
                                    sw.WriteLine(log.date.ToString(GetStringById(296)) + GetStringById(10036) + log.title + GetStringById(10052) + log.content);
                                }
                                
                                sw.Flush();
                                sw.Dispose();

                            }
                        }

                        // As in the pay loop, only entries that were written are removed, and a
                        // failed write leaves them for the next pass.
                        meituan_logs.RemoveAll(p => ls_meituan_logs.Contains(p));
                    }

                }
                catch (Exception e)
                {
                    //出错的时候把保存到数据库中
                    WriterErrorLogToDataBase(GetStringById(10118), (string)GetExceptionMessage(e));
                }
                finally
                {
                    // The same pause as the pay loop, taken after every pass.
                    SleepTimeSpan(MinutesToTimeSpan(0.2));
                }
            }

        }



        /// <summary>
        /// Forwards to the hook runner with no arguments and passes nothing back.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RunStartupTask()
        {
            RuntimeBootstrap.HookRunner.STJ837IzWM3iT();
        }

        /// <summary>
        /// The supported products, as ProductUtility gives them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.Collections.Generic.List<ProductInfo> GetAllProducts()
        {
            return ProductUtility.GetAllProducts();
        }

        /// <summary>
        /// Every resource string used here, including paths, file-name parts, date formats,
        /// separators and error titles, is looked up by numeric id through this call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetStringById(int a)
        {
            return ResourceLoader.LocalizedText.HoWxXgoKb(a);
        }

        /// <summary>
        /// Local time including the time of day, unlike GetToday, which returns midnight of the
        /// current date.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DateTime GetNow()
        {
            return DateTime.Now;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DisposeLogUtility()
        {
            LogUtility.Dispose();
        }

        /// <summary>
        /// RegistryKeyUtility.AppName is static, so the value holds for every later use of that
        /// class in the process.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAppName(object a)
        {
            RegistryKeyUtility.AppName = (string)a;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCurrentDomain()
        {
            return AppDomain.CurrentDomain;
        }

        /// <summary>
        /// Throws InvalidCastException unless the argument is an AppDomain, such as the value
        /// GetCurrentDomain returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetBaseDirectory(object a)
        {
            return ((AppDomain)a).BaseDirectory;
        }

        /// <summary>
        /// String concatenation treats null as empty, so joining null and "x" gives "x" rather than
        /// throwing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object JoinTwoStrings(object a, object b)
        {
            return (string)a + (string)b;
        }

        /// <summary>
        /// Sets a static property, so the path applies to every later LogUtility use in the
        /// process.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetErrorLogPath(object a)
        {
            LogUtility.ErrorLogPath = (string)a;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetDatabaseServer(object a)
        {
            return ((MiddleWareArgs)a).DatabaseServer;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetProduct(object a)
        {
            return ((MiddleWareArgs)a).Product;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetProductDatabaseName(object a)
        {
            return ((ProductInfo)a).DatabaseName;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetDatabaseUID(object a)
        {
            return ((MiddleWareArgs)a).DatabaseUID;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetDatabasePwd(object a)
        {
            return ((MiddleWareArgs)a).DatabasePWD;
        }

        /// <summary>
        /// A null argument casts to a null string and returns true; a non-string argument throws
        /// InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsNullOrEmptyString(object a)
        {
            return string.IsNullOrEmpty((string)a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLocalAddress(object a, object b)
        {
            ((MiddleWareArgs)a).LocalAddress = (string)b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetInternetAddress(object a, object b)
        {
            ((MiddleWareArgs)a).InternetAddress = (string)b;
        }

        /// <summary>
        /// Thread.Start throws ThreadStateException if that thread was already started.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void StartThread(object a)
        {
            ((Thread)a).Start();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AppendMessage(object a, object b)
        {
            ((Message)a).Append((string)b);
        }

        /// <summary>
        /// NoInlining keeps this constant result, and AlwaysFalse's, behind a real method call
        /// instead of being folded into the caller by the JIT.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AlwaysTrue()
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AlwaysFalse()
        {
            return false;
        }

        /// <summary>
        /// Returns whatever GetConnection gives, typed only as object, so callers must cast it
        /// back.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetConnection3(object a)
        {
            return ((Tiger.Utility.DbAccess.DbExecutor)a).GetConnection();
        }

        /// <summary>
        /// Assembly.GetEntryAssembly can return null when there is no managed entry point, and
        /// GetAssemblyName would then throw.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetEntryAssembly()
        {
            return Assembly.GetEntryAssembly();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAssemblyName(object a)
        {
            return ((Assembly)a).GetName();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAssemblyCodeBase(object a)
        {
            return ((AssemblyName)a).CodeBase;
        }

        /// <summary>
        /// Path.GetDirectoryName on C:\a\b.txt gives C:\a; it returns null for a root path or a
        /// null input.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDirectoryName(object a)
        {
            return Path.GetDirectoryName((string)a);
        }

        /// <summary>
        /// Replaces every occurrence: "a.b.c" with "." replaced by "/" gives "a/b/c". An empty
        /// search string throws ArgumentException, and a null replacement removes the matches.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReplaceString(object a, object b, object o)
        {
            return ((string)a).Replace((string)b, (string)o);
        }

        /// <summary>
        /// Directory.Exists returns false for a null, empty or invalid path instead of throwing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool DirectoryExists(object a)
        {
            return Directory.Exists((string)a);
        }

        /// <summary>
        /// Creates all missing parent folders, does nothing if the directory already exists, and
        /// returns its DirectoryInfo.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CreateDirectory(object a)
        {
            return Directory.CreateDirectory((string)a);
        }

        /// <summary>
        /// Today's date with the time set to 00:00:00, in local time.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DateTime GetToday()
        {
            return DateTime.Today;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object JoinThreeStrings(object a, object b, object o)
        {
            return (string)a + (string)b + (string)o;
        }

        /// <summary>
        /// The caller owns the returned writer and must dispose it, for example with DisposeObject
        /// after WriteLineToWriter and FlushWriter, the same order the export loops use.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object OpenAppendText(object a)
        {
            return File.AppendText((string)a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object JoinFourStrings(object a, object b, object o, object @as)
        {
            return (string)a + (string)b + (string)o + (string)@as;
        }

        /// <summary>
        /// Accepts any TextWriter, including the StreamWriter that OpenAppendText returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void WriteLineToWriter(object a, object b)
        {
            ((TextWriter)a).WriteLine((string)b);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void FlushWriter(object a)
        {
            ((TextWriter)a).Flush();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DisposeObject(object a)
        {
            ((IDisposable)a).Dispose();
        }

        /// <summary>
        /// Array covariance lets a SqlParameter[] pass the cast to IDbDataParameter[]; an array of
        /// any other element type throws InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ExecuteNonQueryWithParams(object a, object b, object o)
        {
            ((Tiger.Utility.DbAccess.DbExecutor)a).ExecuteNonQuery((string)b, (System.Data.IDbDataParameter[])o);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetWritePayLog(object a)
        {
            return ((MiddleWareArgs)a).WritePayLog;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLogDate(object a, DateTime value)
        {
            ((LogEntry)a).date = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLogTitle(object a, object b)
        {
            ((LogEntry)a).title = (string)b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLogContent(object a, object b)
        {
            ((LogEntry)a).content = (string)b;
        }

        /// <summary>
        /// The returned Guid must be turned into a string before SetLogGuid, because that method
        /// casts its argument to string and a boxed Guid would throw.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Guid CreateGuid()
        {
            return Guid.NewGuid();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLogGuid(object a, object b)
        {
            ((LogEntry)a).guid = (string)b;
        }

        /// <summary>
        /// Returns the utility's result unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string ReadRegisterValue(object a)
        {
            return RegistryKeyUtility.GetRegisterValue((string)a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDatabaseServer(object a, object b)
        {
            ((MiddleWareArgs)a).DatabaseServer = (string)b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCheckServiceState(object a, bool b)
        {
            ((MiddleWareArgs)a).CheckServiceState = b;
        }

        /// <summary>
        /// bool.Parse accepts "true" or "false" in any letter case, with surrounding white space;
        /// other text throws FormatException, and null throws ArgumentNullException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ParseBool(object a)
        {
            return bool.Parse((string)a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCheckServiceTime(object a, int b)
        {
            ((MiddleWareArgs)a).CheckServiceTime = b;
        }

        /// <summary>
        /// int.Parse throws FormatException for non-numeric text and OverflowException beyond the
        /// int range, for example "2147483648".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ParseInt(object a)
        {
            return int.Parse((string)a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetCheckServiceTime(object a)
        {
            return ((MiddleWareArgs)a).CheckServiceTime;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCheckServiceNumber(object a, int b)
        {
            ((MiddleWareArgs)a).CheckServiceNumber = b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCheckServiceRunState(object a, bool b)
        {
            ((MiddleWareArgs)a).CheckServiceRunState = b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCheckServiceRunTime(object a, int b)
        {
            ((MiddleWareArgs)a).CheckServiceRunTime = b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSyncDateTime(object a, bool b)
        {
            ((MiddleWareArgs)a).SyncDateTime = b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSyncTigerDomain(object a, bool b)
        {
            ((MiddleWareArgs)a).SyncTigerDomain = b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLockCode(object a, object b)
        {
            ((MiddleWareArgs)a).LockCode = (string)b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetMinRun(object a, bool b)
        {
            ((MiddleWareArgs)a).MinRun = b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAutoReStartSystem(object a, bool b)
        {
            ((MiddleWareArgs)a).AutoReStartSystem = b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetWritePayLog(object a, bool b)
        {
            ((MiddleWareArgs)a).WritePayLog = b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAutoReStartSystemTime(object a, int b)
        {
            ((MiddleWareArgs)a).AutoReStartSystemTime = b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDatabaseUID(object a, object b)
        {
            ((MiddleWareArgs)a).DatabaseUID = (string)b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDatabasePwd(object a, object b)
        {
            ((MiddleWareArgs)a).DatabasePWD = (string)b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetHttpsTls(object a, bool b)
        {
            ((MiddleWareArgs)a).HttpsTls = b;
        }

        /// <summary>
        /// Writes the field netwok_speed, the same one GetNetworkSpeed reads.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetNetworkSpeed(object a, int b)
        {
            ((MiddleWareArgs)a).netwok_speed = b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPort(object a, int b)
        {
            ((MiddleWareArgs)a).Port = b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetProduct(object a, object b)
        {
            ((MiddleWareArgs)a).Product = (ProductInfo)b;
        }

        /// <summary>
        /// Returns the bool result of RegistryKeyUtility.SetRegisterValue unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool WriteRegisterValue(object a, object b)
        {
            return RegistryKeyUtility.SetRegisterValue((string)a, (string)b);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetPort(object a)
        {
            return ((MiddleWareArgs)a).Port;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetProductCode(object a)
        {
            return ((ProductInfo)a).ProductCode;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetCheckServiceState(object a)
        {
            return ((MiddleWareArgs)a).CheckServiceState;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetCheckServiceNumber(object a)
        {
            return ((MiddleWareArgs)a).CheckServiceNumber;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetMinRun(object a)
        {
            return ((MiddleWareArgs)a).MinRun;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetCheckServiceRunState(object a)
        {
            return ((MiddleWareArgs)a).CheckServiceRunState;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetCheckServiceRunTime(object a)
        {
            return ((MiddleWareArgs)a).CheckServiceRunTime;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetSyncDateTime(object a)
        {
            return ((MiddleWareArgs)a).SyncDateTime;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetSyncTigerDomain(object a)
        {
            return ((MiddleWareArgs)a).SyncTigerDomain;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetLockCode(object a)
        {
            return ((MiddleWareArgs)a).LockCode;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetAutoReStartSystem(object a)
        {
            return ((MiddleWareArgs)a).AutoReStartSystem;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetAutoReStartSystemTime(object a)
        {
            return ((MiddleWareArgs)a).AutoReStartSystemTime;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetHttpsTls(object a)
        {
            return ((MiddleWareArgs)a).HttpsTls;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetNetworkSpeed(object a)
        {
            return ((MiddleWareArgs)a).netwok_speed;
        }

        /// <summary>
        /// string.Concat turns null elements into empty text, so {"a", null, 3} gives "a3"; a null
        /// array throws ArgumentNullException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object JoinObjects(object a)
        {
            return string.Concat((object[])a);
        }

        /// <summary>
        /// "{0}-{1}" with {"a", 2} gives "a-2"; a placeholder index past the end of the array
        /// throws FormatException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FormatString(object a, object b)
        {
            return string.Format((string)a, (object[])b);
        }

        /// <summary>
        /// Returns the same StringBuilder, so calls can be chained; appending a null string adds
        /// nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object AppendToBuilder(object a, object b)
        {
            return ((StringBuilder)a).Append((string)b);
        }

        /// <summary>
        /// Returns the handler from MSSQLHandler.GetSqlHandler typed as object, so callers must
        /// cast it back.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetMssqlHandler()
        {
            return MSSQLHandler.GetSqlHandler();
        }

    }
}
