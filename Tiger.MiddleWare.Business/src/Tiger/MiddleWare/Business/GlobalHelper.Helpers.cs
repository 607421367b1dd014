using System;
using System.Runtime.CompilerServices;
using System.Threading;
using Tiger.MiddleWare.Models;
using Tiger.Utility.DbAccess;
using Tiger.Utility.Product;

namespace Tiger.MiddleWare.Business
{
    /// <summary>
    /// Helpers the other GlobalHelper parts call, in the style of GlobalHelper.LogExportAndAccessors.cs.
    /// </summary>
    public partial class GlobalHelper
    {
        /// <summary>
        /// 驱动中间件扩展模块: runs the start-up hook of the packed runtime.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DriveAllExtend()
        {
            RunStartupTask();
        }

        /// <summary>
        /// 清理旧文件: the background pass of DeleteLogFiles.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CleanOldFiles()
        {
            DeleteLogFiles();
        }

        /// <summary>
        /// Ordinal comparison; two nulls are equal.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool StringEquals(object a, object b)
        {
            return string.Equals((string)a, (string)b);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ContainsText(object a, object b)
        {
            return ((string)a).Contains((string)b);
        }

        /// <summary>
        /// An empty char array trims white space.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string TrimEndChars(object a, char[] b)
        {
            return ((string)a).TrimEnd(b);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCustomerName(object a, object b)
        {
            ((SoftDelayInfo)a).CustomerName = (string)b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPosPrintTitle(object a, object b)
        {
            ((SoftDelayInfo)a).PosPrintTitle = (string)b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLicenseCount(object a, int b)
        {
            ((SoftDelayInfo)a).LicenseCount = b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLimitedDate(object a, DateTime b)
        {
            ((SoftDelayInfo)a).LimitedDate = b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static ProductType GetProductType(object a)
        {
            return ((ProductInfo)a).ProductType;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetValueAddSerialNo(object a, ProductType b, object c)
        {
            return ProductUtility.ValueAddSoftGetSerialNo((DbExecutor)a, b, (string)c);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetValueAddRegisterNo(object a, ProductType b, object c)
        {
            return ProductUtility.ValueAddSoftGetRegisterNo((DbExecutor)a, b, (string)c);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static CheckRegistionResult1 CheckValueAddRegistration(object a, object b)
        {
            return ProductUtility.ValueAddSoftCheckRegistion1((string)a, (string)b);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetExceptionMessage(object a)
        {
            return ((Exception)a).ToString();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SleepTimeSpan(TimeSpan a)
        {
            Thread.Sleep(a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static TimeSpan MinutesToTimeSpan(double a)
        {
            return TimeSpan.FromMinutes(a);
        }
    }
}
