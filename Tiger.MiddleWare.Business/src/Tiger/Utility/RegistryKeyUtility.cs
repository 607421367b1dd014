using System;
using Microsoft.Win32;

namespace Tiger.Utility
{
    /// <summary>
    /// 注册表工具: reads and writes string values under the current user's Software\AppName key
    /// (Mono keeps this registry under the user's profile).
    /// </summary>
    public static class RegistryKeyUtility
    {
        /// <summary>
        /// 程序名称，即注册表子键名
        /// </summary>
        public static string AppName { get; set; }

        /// <summary>
        /// 读取注册表值，不存在时返回null
        /// </summary>
        public static string GetRegisterValue(string name)
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\" + AppName))
            {
                return key == null ? null : (key.GetValue(name) as string);
            }
        }

        /// <summary>
        /// 写入注册表值
        /// </summary>
        public static bool SetRegisterValue(string name, string value)
        {
            try
            {
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\" + AppName))
                {
                    key.SetValue(name, value ?? "");
                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
