using System;
using System.Runtime.InteropServices;

namespace Tiger.MiddleWare.Service.OtherUtility
{
    /// <summary>
    /// 同步本机时间：把系统本地时间设为给定时间（Windows SetLocalTime，需要管理员权限）。
    /// </summary>
    public static class SyncTime
    {
        [StructLayout(LayoutKind.Sequential)]
        private struct SystemTime
        {
            public ushort Year;
            public ushort Month;
            public ushort DayOfWeek;
            public ushort Day;
            public ushort Hour;
            public ushort Minute;
            public ushort Second;
            public ushort Milliseconds;
        }

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool SetLocalTime(ref SystemTime time);

        /// <summary>
        /// 设置本机时间；失败时抛出异常（由调用方重试）
        /// </summary>
        public static void UpdateTime(DateTime time)
        {
            SystemTime st = new SystemTime
            {
                Year = (ushort)time.Year,
                Month = (ushort)time.Month,
                DayOfWeek = (ushort)time.DayOfWeek,
                Day = (ushort)time.Day,
                Hour = (ushort)time.Hour,
                Minute = (ushort)time.Minute,
                Second = (ushort)time.Second,
                Milliseconds = (ushort)time.Millisecond
            };
            if (SetLocalTime(ref st) == false)
            {
                throw new System.ComponentModel.Win32Exception(Marshal.GetLastWin32Error());
            }
        }
    }
}
