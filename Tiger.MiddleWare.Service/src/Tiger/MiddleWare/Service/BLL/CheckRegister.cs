/*
 * Works out at type initialization which payment and feature rights this middleware may use and
 * how many terminals may log in at once, then admits or refuses terminal logins against that
 * limit. The static constructor reads the serial and register numbers and a system option holding
 * a 16-character bit string, decodes that string into UserRights and OpenRights, and fixes
 * licenseCount, IsSystemTrial and _RightsStr. It then starts an endless thread that every ten
 * minutes evicts terminals idle for over three hours. ApplyUsersMiddleWare adds or refreshes
 * terminals in UsersDic, and ClearTestUser removes one. Every access to UsersDic shown here runs
 * under a lock on that dictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ObmeNia.Service;
using Tiger.MiddleWare.Business;
using Tiger.MiddleWare.Models;
using Tiger.NewHandler;
using Tiger.Utility;
using Tiger.Utility.Product;
using System.Threading;
using System.ServiceModel;


namespace Tiger.MiddleWare.Service.BLL
{
    //鉴权
    public class CheckRegister
    {
        #region 用户队列和权限对象以及预留信息

        /// <summary>
        /// Online terminals keyed by the stripped branch number, "B", then the stripped terminal
        /// number; the dictionary is also the lock object.
        /// </summary>
        static Dictionary<string, OnlineInfo> UsersDic;

        /// <summary>
        /// Rights decoded from the license path chosen in the constructor, one flag per character
        /// of a 16-character string.
        /// </summary>
        public static RightsInfo UserRights;

        /// <summary>
        /// Rights decoded straight from the system option, with WechatPay, Alipay and NewWechatPay
        /// then forced on.
        /// </summary>
        public static RightsInfo OpenRights;



        /// <summary>
        /// License授权用户数
        /// </summary>
        public static int licenseCount = 0;

        /// <summary>
        /// 是否试用
        /// </summary>
        static bool IsSystemTrial;
      

        /// <summary>
        /// 授权权限
        /// </summary>
        public static string _RightsStr;

        /// <summary>
        /// 授权码
        /// </summary>
        public static string _serialNo;

        /// <summary>
        /// 主机码
        /// </summary>
        public static string _MainSerialNo;

        /// <summary>
        /// Delegate to CheckUsersNum, created once by the cleanup thread and reused on every pass.
        /// </summary>
        private static CheckUsers cks;

        /// <summary>
        /// Product code passed to every value-add serial, register-number and expiry lookup.
        /// </summary>
        private const string ValueAddSoftCode = "<value-add-soft-code>";

        private const string DefaultRights = "<default-rights>";

        private const string TrialRights = "<trial-rights>";

        private const string DefaultRightsStr = "<default-rights-str>";
        #endregion

        #region 检查授权书
        /// <summary>
        /// Runs once, before the first use of any static member; a failure is logged, not rethrown.
        /// </summary>
        static CheckRegister()
        {
            UsersDic = new Dictionary<string, OnlineInfo>();
            UserRights = new RightsInfo();
            OpenRights = new RightsInfo();

            try
            {
                string rights = DefaultRights;
                string openRights = GlobalHelper._Global.GetSysOptionValue("4007EB34D92A4845B47ED0CD694E71C9", "").ToLower();
                if (!string.IsNullOrEmpty(openRights))
                {
                    // Left-padding to 16 keeps short values aligned from the right, so "101" reads
                    // as the last three flags; characters after the sixteenth are ignored.
                    openRights = openRights.PadLeft(16, '0');

                    OpenRights.CoinPurses = (openRights.Substring(0, 1) == "1");
                    OpenRights.Sweepstake = (openRights.Substring(1, 1) == "1");
                    OpenRights.IntegralPay = (openRights.Substring(2, 1) == "1");
                    OpenRights.SaveCardPay = (openRights.Substring(3, 1) == "1");
                    OpenRights.SendSms = (openRights.Substring(4, 1) == "1");
                    OpenRights.ZYESale = (openRights.Substring(5, 1) == "1");
                    OpenRights.Alipay = (openRights.Substring(6, 1) == "1");
                    OpenRights.WechatPay = (openRights.Substring(7, 1) == "1");
                    OpenRights.LJEVip = (openRights.Substring(8, 1) == "1");
                    OpenRights.Other = (openRights.Substring(9, 1) == "1");
                    OpenRights.NewWechatPay = (openRights.Substring(10, 1) == "1");
                    OpenRights.BestPay = (openRights.Substring(11, 1) == "1");
                    OpenRights.NaHuanSuan = (openRights.Substring(12, 1) == "1");
                    OpenRights.UMPay = (openRights.Substring(13, 1) == "1");
                    OpenRights.OkPay = (openRights.Substring(14, 1) == "1");
                    OpenRights.YunPay = (openRights.Substring(15, 1) == "1");
                }

                // These three flags are set after decoding, so they are true whatever the option
                // holds.
                OpenRights.WechatPay = true;
                OpenRights.Alipay = true;
                OpenRights.NewWechatPay = true;

                _MainSerialNo = Tiger.Utility.Product.ProductUtility.GetProductSerialNo(GlobalHelper._Global.GetDBHelper(), GlobalHelper._Global._MiddleWareArgs.Product.ProductType);
                string _registerNo = Tiger.Utility.Product.ProductUtility.GetProductRegisterNo(GlobalHelper._Global.GetDBHelper(), GlobalHelper._Global._MiddleWareArgs.Product.ProductType);

                CheckRegistionResult1 result;
                // Without both the main serial and register numbers the product is treated as a
                // trial running on TrialRights.
                if (!string.IsNullOrEmpty(_MainSerialNo) && !string.IsNullOrEmpty(_registerNo))
                {
                    _serialNo = Tiger.Utility.Product.ProductUtility.ValueAddSoftGetSerialNo(GlobalHelper._Global.GetDBHelper(), GlobalHelper._Global._MiddleWareArgs.Product.ProductType, ValueAddSoftCode);
                    string valueAddRegisterNo = Tiger.Utility.Product.ProductUtility.ValueAddSoftGetRegisterNo(GlobalHelper._Global.GetDBHelper(), GlobalHelper._Global._MiddleWareArgs.Product.ProductType, ValueAddSoftCode);
                    result = Tiger.Utility.Product.ProductUtility.ValueAddSoftCheckRegistion1(_serialNo, valueAddRegisterNo);

                    // The current time is passed as the fallback for this option.
                    string DateStr = GlobalHelper._Global.GetSysOptionValue("484EDA1137D14EB58B0292F827484869", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                    if (result.IsRegistion)
                    {
                        // A valid value-add registration only counts if this option's date is
                        // under 20 days old; otherwise the result is cleared to unregistered,
                        // non-trial, zero licenses and falls through to the expiry check below.
                        if (string.IsNullOrEmpty(DateStr) || (DateTime.Now - DateTime.Parse(DateStr)).TotalDays > 20)
                        {
                            result.IsSystemTrial = false;
                            result.IsRegistion = false;
                            result.LicenseCount = 0;
                        }
                        else
                        {
                            rights = GlobalHelper._Global.GetSysOptionValue("4007EB34D92A4845B47ED0CD694E71C9", "").ToLower();
                        }
                    }
                    else if (!string.IsNullOrEmpty(_serialNo) && !string.IsNullOrEmpty(valueAddRegisterNo))
                    {
                        // Recomputes registration from the serial number, a fixed tag and the
                        // register number's last four characters; the call also writes the
                        // licensed count into licenseCount by ref.
                        result.IsRegistion = GlobalHelper._Global.CheckSerailRegister(
                            _serialNo
                            + G.MagicNumber.BIG_VALUE_ADD_SOFT_SEED_SERIAL_FIX_TIME_TAG
                            + valueAddRegisterNo.Substring(valueAddRegisterNo.Length - 4, 4), valueAddRegisterNo, ref licenseCount);
                        result.LicenseCount = licenseCount;
                        // The last four characters are read as hex and turned into a binary
                        // string, e.g. "00FF" gives 255, "11111111", which after padding sets the
                        // last eight flags, LJEVip through YunPay; four hex digits never exceed 16
                        // bits.
                        rights = Convert.ToString(Convert.ToInt32(valueAddRegisterNo.Substring(valueAddRegisterNo.Length - 4, 4), 16), 2);
                    }
                }
                else
                {
                    result = new CheckRegistionResult1();
                    result.IsSystemTrial = true;
                    result.IsRegistion = false;
                    rights = TrialRights;
                }

                // Rights built from the binary conversion can be shorter than 16 characters, so
                // padding keeps each flag at its fixed index.
                rights = rights.PadLeft(16, '0');

                UserRights.CoinPurses = (rights.Substring(0, 1) == "1");
                UserRights.Sweepstake = (rights.Substring(1, 1) == "1");
                UserRights.IntegralPay = (rights.Substring(2, 1) == "1");
                UserRights.SaveCardPay = (rights.Substring(3, 1) == "1");
                UserRights.SendSms = (rights.Substring(4, 1) == "1");
                UserRights.ZYESale = (rights.Substring(5, 1) == "1");
                UserRights.Alipay = (rights.Substring(6, 1) == "1");
                UserRights.WechatPay = (rights.Substring(7, 1) == "1");
                UserRights.LJEVip = (rights.Substring(8, 1) == "1");
                UserRights.Other = (rights.Substring(9, 1) == "1");
                UserRights.NewWechatPay = (rights.Substring(10, 1) == "1");
                UserRights.BestPay = (rights.Substring(11, 1) == "1");
                UserRights.NaHuanSuan = (rights.Substring(12, 1) == "1");
                UserRights.UMPay = (rights.Substring(13, 1) == "1");
                UserRights.OkPay = (rights.Substring(14, 1) == "1");
                UserRights.YunPay = (rights.Substring(15, 1) == "1");

                IsSystemTrial = result.IsSystemTrial;
                if (result.IsRegistion)
                {
                    licenseCount = result.LicenseCount;
                }
                else if (result.IsSystemTrial)
                {
                    // A trial with no registration allows 1000 terminals.
                    licenseCount = 1000;
                }
                else
                {
                    // Last chance for a non-trial: a decrypted expiry record dated from today to
                    // 30 days ahead grants its license count and trial behaviour; anything else
                    // leaves licenseCount at 0, which makes ApplyUsersMiddleWare refuse every
                    // login.
                    SoftDelayInfo softDelayInfo = CheckSoftDelayInfo(Tiger.Utility.Product.ProductUtility.ValueAddSoftGetExpireData(GlobalHelper._Global.GetDBHelper(), ValueAddSoftCode));
                    if (softDelayInfo != null)
                    {
                        licenseCount = softDelayInfo.LicenseCount;
                        IsSystemTrial = true;
                    }
                    else
                    {
                        licenseCount = 0;
                    }
                }

                // Keeps the rights string only when it contains "ZYECLOUD"; otherwise falls back
                // to DefaultRightsStr.
                _RightsStr = rights.Contains(@"ZYECLOUD") ? rights : DefaultRightsStr;

                // Started last, so the cleanup loop begins only once licensing has been settled.
                ThreadStart ts = ThreadCheckUsers;
                Thread t = new Thread(ts);
                t.Start();
            }
            catch (Exception ex)
            {
                // If the exception happens before licenseCount is assigned it stays 0 and all
                // logins are refused; the cleanup thread is not started either.
                string err = GlobalHelper._Global.WriterErrorLogToDataBase("CheckRegister.cs-Error",
                    "CheckRegister.CheckRegister:" + ex.ToString());
            }
        }

        #endregion

        public static List<OnlineInfo> GetOnLineInfo()
        {
            // Copies the values into a new list.
            return UsersDic.Values.ToList();
        }

        #region 时间限制授权
        /// <summary>
        /// Returns expiry details only when the decrypted date lies between today and 30 days ahead
        /// inclusive, else null.
        /// </summary>
        public static SoftDelayInfo CheckSoftDelayInfo(string encryptedData)
        {
            if (string.IsNullOrEmpty(encryptedData))
            {
                return null;
            }
            // The decrypted result is cast to a string array; index 0 is the customer name, 1 the
            // print title and 3 the limit date, with index 2 not read.
            string[] infoStrs = (string[])Encyption.RSADecryptData(encryptedData);
            SoftDelayInfo softDelayInfo = new SoftDelayInfo();
            try
            {
                softDelayInfo.CustomerName = infoStrs[0].TrimEnd(new char[] { });
                softDelayInfo.PosPrintTitle = infoStrs[1].TrimEnd(new char[] { });//小票打印标题行。
                softDelayInfo.LicenseCount = 1000;//License授权用户数
                DateTime limitedDate = new DateTime(2000, 1, 1);//授权截止日期
                // When parsing fails TryParse writes DateTime.MinValue over the initial value,
                // which is before today, so null is returned.
                DateTime.TryParse(infoStrs[3], out limitedDate);

                if (limitedDate < DateTime.Now.Date)
                {
                    return null;
                }
                DateTime currentDate = DateTime.Now.Date;
                // A limit more than 30 days away is rejected: with today as day 0, day 30 passes
                // and day 31 returns null.
                if (currentDate.AddDays(30) < limitedDate)
                {
                    return null;
                }
                softDelayInfo.LimitedDate = limitedDate;
                return softDelayInfo;
            }
            catch
            {
                return null;
            }
        }
        #endregion

        #region 检查授权用户数
        static void ThreadCheckUsers()
        {
            // Never exits; each pass queues CheckUsersNum asynchronously through BeginInvoke, so
            // the sleep timing does not wait on the cleanup.
            while (true)
            {
                if (cks == null)
                {
                    cks = new CheckUsers(CheckUsersNum);
                }
                //异步调用
                cks.BeginInvoke(null, null);
                Thread.Sleep(600000); //10分钟判断一次
            }
        }

        public delegate void CheckUsers();
        /// <summary>
        ///  移除超过3小时未活动的客户端
        /// </summary>
        public static void CheckUsersNum()
        {
            // Works in two phases because a Dictionary cannot be changed while its keys are being
            // enumerated: stale keys are collected first, then removed.
            List<string> removeKeys = new List<string>();
            lock (UsersDic)
            {
                foreach (string key in UsersDic.Keys)
                {
                    // A terminal counts as stale once more than three hours have passed since its
                    // last successful ApplyUsersMiddleWare call.
                    if ((DateTime.Now - UsersDic[key].EndUserDate).TotalHours > 3)
                    {
                        removeKeys.Add(key);
                    }
                }
            }
            lock (UsersDic)
            {
                for (int i = 0; i < removeKeys.Count; i++)
                {
                    UsersDic.Remove(removeKeys[i]);
                }
            }
        }

        /// <summary>
        /// 清除指定的客户端
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="terminalNo"></param>
        public static void ClearTestUser(string branchNo, string terminalNo)
        {
            try
            {
                lock (UsersDic)
                {
                    // Built the same way as in ApplyUsersMiddleWare, e.g. branch "B01" and
                    // terminal "05" give "01B05", so either input may carry a "B" prefix.
                    string terminalKey = (branchNo.Replace("B", "") + "B" + terminalNo.Replace("B", ""));

                    if (UsersDic.ContainsKey(terminalKey))
                    {
                        UsersDic.Remove(terminalKey);
                    }
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Admits a terminal if it is already online or a license slot is free; on refusal errMsg
        /// carries the reason.
        /// </summary>
        public static bool ApplyUsersMiddleWare(string branchNo, string terminalNo,ref string errMsg)
        {
            lock (UsersDic)
            {
                // Zero means no valid license, trial or expiry grant, so nobody may log in.
                if (licenseCount == 0)
                {
                    errMsg = "授权关闭,无法登陆!";
                    return false;
                }
                try
                {
                    string terminalKey = (branchNo.Replace("B", "") + "B" + terminalNo.Replace("B", ""));

                    OnlineInfo onlineInfo;
                    // A terminal already present only refreshes its timestamp and does not use
                    // another slot, which keeps it from being evicted.
                    if (UsersDic.TryGetValue(terminalKey, out onlineInfo))
                    {
                        //原来已登陆
                        onlineInfo.EndUserDate = DateTime.Now;
                        return true;
                    }
                    // With licenseCount 1000, the 1000th distinct terminal is admitted and the
                    // 1001st refused until one leaves or is evicted.
                    if (UsersDic.Count < licenseCount)
                    {
                        onlineInfo = new OnlineInfo();
                        onlineInfo.BranchNo = branchNo;
                        onlineInfo.TerminalNo = terminalNo;
                        onlineInfo.EndUserDate = DateTime.Now;
                        UsersDic.Add(terminalKey, onlineInfo);
                        return true;
                    }
                    errMsg = "超出授权终端数，无法登陆!";
                    // In trial mode a full table is reported as an expired version rather than too
                    // many terminals.
                    if (IsSystemTrial)
                    {
                        errMsg = "使用版本已到期限,请联系技术人员!";
                    }
                    return false;
                }
                catch (Exception e)
                {
                    // The exception is logged and whatever the logger returns becomes the error
                    // message.
                    errMsg = GlobalHelper._Global.WriterErrorLogToDataBase("CheckRegister.cs-Error",
                   "CheckRegister.ApplyUsersMiddleWare:" + e.ToString());
                    return false;
                }
            }
        }
        #endregion
    }
}
