/*
 * Tracks licensed counts per terminal kind and the terminals now online under each, and admits
 * terminals only while a kind has spare licences. The static constructor starts two background
 * threads: one calls CheckRegedit after 10 seconds, and one runs CheckUsersNum every 10 minutes.
 * CheckRegedit reads the product serial and register number, fills SelfPosRegiditNumber from
 * online or stored registration data, and calls itself again after 10 or 30 minutes.
 * ApplyUsersMiddleWare and LValidCode read that map under a lock on UsersDic; CheckUsersNum
 * removes online entries idle for over three hours. Init should be called early so OMCChanged is
 * set before a licence pass raises it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Linq;
using System.Threading;

using Tiger.MiddleWare.Models;
using Tiger.MiddleWare.Business;
using Tiger.NewHandler;
using Tiger.Utility;
using Tiger.Utility.Product;
using TigerData.ClientModels;
using TigerData.Client.Model.ClientDataModels;
using ZaldeRix;

namespace Tiger.MiddleWare.Service.BLL
{
    public class CheckSelfPosRegister
    {
        /// <summary>
        /// Lets CheckUsersNum run through BeginInvoke, so the sleep loop in ThreadCheckUsers never
        /// waits for a prune to finish.
        /// </summary>
        delegate void CheckUsers();

        /// <summary>
        /// Online terminals per kind, each stamped with its last request time; the instance also
        /// serves as the lock for LValidCode, ApplyUsersMiddleWare and CheckUsersNum's removal
        /// step.
        /// </summary>
        static Dictionary<SelfPosType, List<OnlineInfo>> UsersDic;
        /// <summary>
        /// Licensed terminal count per kind, rebuilt by CheckRegedit on each pass; a kind that is
        /// missing or holds 0 admits no terminals in ApplyUsersMiddleWare.
        /// </summary>
        static Dictionary<SelfPosType, int> SelfPosRegiditNumber;
        public static Dictionary<SelfPosType, int> RegisterInfos
        {
            get { return SelfPosRegiditNumber; }
        }
        /// <summary>
        /// Raised with a null sender when a pass licenses IO, FormOneManager, FormOneEnter1 or
        /// Message, or falls back to 999 for every kind, and only while the ATTENDENCE_URL option
        /// is non-empty.
        /// </summary>
        private static event EventHandler OMCChanged;
        /// <summary>
        /// Product serial from the last pass that read one; LValidCode only accepts a caller serial
        /// that equals it.
        /// </summary>
        public static string Serial;
        static CheckUsers cks;
        /// <summary>
        /// Runs forever on its own thread, queueing a prune every 600000 ms (10 minutes); the
        /// delegate is created once and reused.
        /// </summary>
        static void ThreadCheckUsers()
        {
            while (true)
            {
                if (cks == null)
                    cks = new CheckUsers(CheckUsersNum);
                cks.BeginInvoke(null, null);
                Thread.Sleep(600000);
            }
        }

        /// <summary>
        /// Checks a registration code against a serial and returns the licence count encoded in the
        /// code; any parse failure, including a code shorter than 18 characters, lands in the
        /// catch.
        /// </summary>
        public static CheckOnlineRegistionResult CheckUserRegedit(string serial, string regedit)
        {
            CheckOnlineRegistionResult result = new CheckOnlineRegistionResult();
            try
            {
                int type = 0;
                // Digits at positions 8-9, 12-13 and 16-17 form three date parts, and positions
                // 2-5 hold the licence count; for a code "ab1234cdEFghIJklMNop…", type is 1234, T1
                // is "EF", T2 "IJ", T3 "MN".
                string T1 = regedit.Substring(8, 2);
                string T2 = regedit.Substring(12, 2);
                string T3 = regedit.Substring(16, 2);

                type = int.Parse(regedit.Substring(2, 4));

                // Each Remove index is shifted by the earlier removals: after removing 4
                // characters at 2, index 4 is original 8 (T1); after that index 6 is original 12
                // (T2), then index 8 is original 16 (T3). What remains is original 0-1, 6-7,
                // 10-11, 14-15 and 18 onward, parsed as one number.
                regedit = regedit.Remove(2, 4).Remove(4, 2).Remove(6, 2).Remove(8, 2);

                // Takes the remaining number and subtracts a constant, the serial's last five
                // digits times T3T2T1, type times 1000000, type times the serial minus its first
                // character, and T1T2T3; a valid code leaves exactly the serial minus its first
                // character.
                long time = long.Parse(regedit) - 123456789L - long.Parse(serial.Substring(serial.Length - 5, 5)) * long.Parse(T3 + T2 + T1) - type * 1000000 - type * long.Parse(serial.Substring(1, serial.Length - 1)) - long.Parse(T1 + T2 + T3);
                DateTime dt;
                // The three parts must form a date that DateTime.Parse accepts (T1 "24", T2 "05",
                // T3 "10" gives "24-5-10"); anything else throws.
                dt = DateTime.Parse(int.Parse(T1) + "-" + int.Parse(T2) + "-" + int.Parse(T3));
                long dataTime = long.Parse(serial.Substring(1, serial.Length - 1));
                // Only when the arithmetic reproduces the serial digits does the result carry
                // CheckResult true and the count taken from positions 2-5.
                if (dataTime != time)
                {
                    result.CheckResult = false;
                    return result;
                }

                result.CheckResult = true;
                result.LicenseCount = type;
                return result;
            }
            catch (Exception er)
            {
                // Every failure, from bad substrings to non-numeric text, returns a new result
                // instead of throwing.
                return new CheckOnlineRegistionResult();
            }
        }
        /// <summary>
        /// Removes terminals whose last request is more than three hours old, which frees licence
        /// slots for ApplyUsersMiddleWare; exceptions are swallowed so the timer thread keeps
        /// running.
        /// </summary>
        public static void CheckUsersNum()
        {
            try
            {
                // Stale terminals are collected as "branch_terminal" keys first, so the lists
                // being enumerated are not changed inside the loop.
                Dictionary<SelfPosType, List<string>> array = new Dictionary<SelfPosType, List<string>>();
                foreach (SelfPosType key in UsersDic.Keys)
                {
                    if (!array.ContainsKey(key))
                    {
                        array.Add(key, new List<string>());
                    }
                    foreach (OnlineInfo u in UsersDic[key])
                    {
                        // A terminal last seen at 08:00 is collected from 11:00 onward, since
                        // TotalHours must exceed 3.
                        if((DateTime.Now - u.EndUserDate).TotalHours>3)
                            array[key].Add(u.BranchNo + "_" + u.TerminalNo);
                    }
                }
                // Only the removal is under the lock; the scan above runs without it.
                lock (UsersDic)
                {
                    foreach (SelfPosType type in array.Keys)
                    {
                        foreach (string ss in array[type])
                        {
                            string value = ss;
                            // Splits the key back into branch and terminal; branch "01" and
                            // terminal "7" give "01_7", which removes every entry matching both
                            // parts.
                            UsersDic[type].RemoveAll(a => a.BranchNo == value.Split('_')[0] && a.TerminalNo == value.Split('_')[1]);
                        }
                    }

                }
            }
            catch (Exception e)
            {

            }
        }

        /// <summary>
        /// Creates both maps before either thread starts, since each thread reads them; a failure
        /// here is logged to the database rather than thrown.
        /// </summary>
        static CheckSelfPosRegister()
        {
            try
            {
                UsersDic = new Dictionary<SelfPosType, List<OnlineInfo>>();
                SelfPosRegiditNumber = new Dictionary<SelfPosType, int>();
                Serial = "";
                ReGetRegedit = false;
                // The 10-second delay lets startup finish before the first licence pass; that pass
                // then keeps rescheduling itself.
                new Thread(new ThreadStart(delegate
                {
                    Thread.Sleep(10000);
                    CheckRegedit();
                })).Start();
                new Thread(new ThreadStart(ThreadCheckUsers)).Start();
            }
            catch (Exception ex)
            {
                GlobalHelper._Global.WriterErrorLogToDataBase("SelfPosRegister", "Logon" + ex.ToString());
            }
        }
        /// <summary>
        /// Stores the handler; a later call replaces the earlier handler.
        /// </summary>
        public static void Init(EventHandler omcCChanged)
        {
            OMCChanged = omcCChanged;
        }

        static bool ReGetRegedit = false;
        /// <summary>
        /// One licence pass that ends by sleeping and calling itself, so the calling thread keeps
        /// polling: 30 minutes after a success or the fallback, 10 minutes after a failed lookup or
        /// an exception. isWriteLog also logs the online lookup result.
        /// </summary>
        static void CheckRegedit(bool isWriteLog = false)
        {
            try
            {
                string s = ProductUtility.GetProductSerialNo(GlobalHelper._Global.GetDBHelper(), GlobalHelper._Global._MiddleWareArgs.Product.ProductType);
                string s1 = ProductUtility.GetProductRegisterNo(GlobalHelper._Global.GetDBHelper(), GlobalHelper._Global._MiddleWareArgs.Product.ProductType);
                // With no serial, no register number or the listed serial, every kind is set to
                // 999, so ApplyUsersMiddleWare admits up to 999 terminals per kind; Serial is not
                // updated on this path.
                if (string.IsNullOrEmpty(s) || string.IsNullOrEmpty(s1) || s == "5A5A5A5A5A5A5A5A")
                {
                    SelfPosRegiditNumber.Clear();
                    SelfPosRegiditNumber.Add(SelfPosType.BackgroundManage, 999);
                    SelfPosRegiditNumber.Add(SelfPosType.BackgroundManage1, 999);
                    SelfPosRegiditNumber.Add(SelfPosType.FormOneEnter, 999);
                    SelfPosRegiditNumber.Add(SelfPosType.SelfPosManager, 999);
                    SelfPosRegiditNumber.Add(SelfPosType.FormOneManager, 999);
                    SelfPosRegiditNumber.Add(SelfPosType.IO, 999);
                    SelfPosRegiditNumber.Add(SelfPosType.FormOneEnter1, 999);
                    SelfPosRegiditNumber.Add(SelfPosType.Message, 999);

                    if (!string.IsNullOrEmpty(GlobalHelper._Global.GetSysOptionValue(SysOptionConstants.ATTENDENCE_URL, "")))
                        OMCChanged?.Invoke(null, EventArgs.Empty);
                    Thread.Sleep(1800000);
                    CheckRegedit();
                    return;
                }
                Serial = s;
                // Online lookup for the serial; State false skips the map entirely and retries
                // after 10 minutes, keeping the previous counts.
                ResultInfo r = TigerDataHelper.GetTigerOnLineRegister(s, 1);
                if (isWriteLog)
                {
                    GlobalHelper._Global.WriterErrorLogToDataBase("SelfPosRegister", Serial + "_" + (JsonTools.JavaObjectToJson(r)));
                }
                if (r.State)
                {
                    // This reply rebuilds the map from rows stored in SM_Para instead of from a
                    // list in the reply.
                    if (r.Message == "AddUnitAll")
                    {
                        IDataReader dr = GlobalHelper._Global.GetDBHelper().ExecuteReader("Select RegeditString, RegeditInfo from SM_Para");
                        SelfPosRegiditNumber.Clear();
                        while (dr.Read())
                        {
                            // RegeditString is stored with a "Tiger_regedit:" prefix, which is
                            // stripped before use as the serial.
                            string regedit = dr["RegeditString"].ToString().Trim().Replace("Tiger_regedit:", "");
                            // The decrypted info is a comma-separated list; only items containing
                            // "Date:" and "Type:" are used, the first giving the expiry date and
                            // the second the code passed to CheckUserRegedit.
                            string[] s1s = MD5Helper.DecryptRSA(dr["RegeditInfo"].ToString().Trim(), "<REGEDIT_DECRYPT_KEY>").Split(',');
                            bool isna = false;
                            string type = "";
                            foreach (string ss in s1s)
                            {
                                if (ss.Contains("Date:"))
                                {
                                    // A row counts only while its date is later than now;
                                    // Convert.ToDateTime throws on a malformed date and ends the
                                    // pass in the catch.
                                    if (Convert.ToDateTime(ss.Replace("Date:", "")) > DateTime.Now)
                                    {
                                        isna = true;
                                    }
                                }
                                if (ss.Contains("Type:"))
                                    type = ss.Replace("Type:", "");
                            }
                            if (isna)
                            {
                                // The stored serial is passed as the serial and the Type value as
                                // the code; a failed check yields the count of an empty result,
                                // which is still added below.
                                CheckOnlineRegistionResult result = CheckUserRegedit(regedit, type);
                                // The first three characters of the serial pick the terminal kind;
                                // a prefix not listed adds nothing.
                                string s2 = regedit.Substring(0, 3).ToUpper();
                                switch (s2)
                                {
                                    case "003":
                                        // Dictionary.Add throws when a kind is added twice, so two
                                        // valid rows with the same prefix end this pass in the
                                        // catch.
                                        SelfPosRegiditNumber.Add(SelfPosType.BackgroundManage1, result.LicenseCount);
                                        break;

                                    case "002":
                                        SelfPosRegiditNumber.Add(SelfPosType.FormOneEnter, result.LicenseCount);
                                        break;

                                    case "001":
                                        SelfPosRegiditNumber.Add(SelfPosType.BackgroundManage, result.LicenseCount);
                                        break;

                                    case "005":
                                        SelfPosRegiditNumber.Add(SelfPosType.IO, result.LicenseCount);
                                        if (!string.IsNullOrEmpty(GlobalHelper._Global.GetSysOptionValue(SysOptionConstants.ATTENDENCE_URL, "")))
                                        {
                                            OMCChanged?.Invoke(null, EventArgs.Empty);
                                        }
                                        break;

                                    case "004":
                                        SelfPosRegiditNumber.Add(SelfPosType.SelfPosManager, result.LicenseCount);
                                        break;

                                    case "006":
                                        SelfPosRegiditNumber.Add(SelfPosType.FormOneManager, result.LicenseCount);
                                        if (!string.IsNullOrEmpty(GlobalHelper._Global.GetSysOptionValue(SysOptionConstants.ATTENDENCE_URL, "")))
                                        {
                                            OMCChanged?.Invoke(null, EventArgs.Empty);
                                        }
                                        break;

                                    case "007":
                                        SelfPosRegiditNumber.Add(SelfPosType.FormOneEnter1, result.LicenseCount);
                                        if (!string.IsNullOrEmpty(GlobalHelper._Global.GetSysOptionValue(SysOptionConstants.ATTENDENCE_URL, "")))
                                        {
                                            OMCChanged?.Invoke(null, EventArgs.Empty);
                                        }
                                        break;

                                    case "008":
                                        SelfPosRegiditNumber.Add(SelfPosType.Message, result.LicenseCount);
                                        if (!string.IsNullOrEmpty(GlobalHelper._Global.GetSysOptionValue(SysOptionConstants.ATTENDENCE_URL, "")))
                                        {
                                            OMCChanged?.Invoke(null, EventArgs.Empty);
                                        }
                                        break;
                                }
                            }
                        }
                    }
                    else
                    {
                        // If Value is not a RegeditCompanyInfo list the map is left unchanged.
                        List<RegeditCompanyInfo> relist = r.Value as List<RegeditCompanyInfo>;
                        if (relist != null)
                        {
                            SelfPosRegiditNumber.Clear();
                            StringBuilder sb = new StringBuilder();
                            foreach (RegeditCompanyInfo item in relist)
                            {
                                CheckOnlineRegistionResult result = CheckUserRegedit(item.RegeditSerialNo, item.RegeditNo);
                                // An item counts only if the count decoded from its code equals
                                // the count in the reply and its ValidDate is still ahead;
                                // otherwise only its serial is logged.
                                if (result.LicenseCount == item.RegeditNumber && item.ValidDate > DateTime.Now)
                                {
                                    // Single quotes are doubled because the serial is written into
                                    // the SQL text below.
                                    string serialNo = item.RegeditSerialNo.Replace("'", "''");
                                    sb.Append("delete from SM_Para where RegeditString='" + serialNo + "';");
                                    // Each accepted item replaces its SM_Para row with the serial
                                    // and offline valid date, and all statements run as one batch
                                    // after the loop.
                                    sb.Append(string.Format("insert into SM_Para(RegeditString, OffLineValidDate) values('{0}','{1}');", serialNo, item.OffLineValidDate));
                                    string s2 = item.RegeditSerialNo.Substring(0, 3).ToUpper();
                                    switch (s2)
                                    {
                                        case "003":
                                            SelfPosRegiditNumber.Add(SelfPosType.BackgroundManage1, item.RegeditNumber);
                                            break;

                                        case "002":
                                            SelfPosRegiditNumber.Add(SelfPosType.FormOneEnter, item.RegeditNumber);
                                            break;

                                        case "001":
                                            SelfPosRegiditNumber.Add(SelfPosType.BackgroundManage, item.RegeditNumber);
                                            break;

                                        case "005":
                                            SelfPosRegiditNumber.Add(SelfPosType.IO, item.RegeditNumber);
                                            if (!string.IsNullOrEmpty(GlobalHelper._Global.GetSysOptionValue(SysOptionConstants.ATTENDENCE_URL, "")))
                                            {
                                                OMCChanged?.Invoke(null, EventArgs.Empty);
                                            }
                                            break;

                                        case "004":
                                            SelfPosRegiditNumber.Add(SelfPosType.SelfPosManager, item.RegeditNumber);
                                            break;

                                        case "006":
                                            SelfPosRegiditNumber.Add(SelfPosType.FormOneManager, item.RegeditNumber);
                                            if (!string.IsNullOrEmpty(GlobalHelper._Global.GetSysOptionValue(SysOptionConstants.ATTENDENCE_URL, "")))
                                            {
                                                OMCChanged?.Invoke(null, EventArgs.Empty);
                                            }
                                            break;
                                        case "007":
                                            SelfPosRegiditNumber.Add(SelfPosType.FormOneEnter1, item.RegeditNumber);
                                            if (!string.IsNullOrEmpty(GlobalHelper._Global.GetSysOptionValue(SysOptionConstants.ATTENDENCE_URL, "")))
                                            {
                                                OMCChanged?.Invoke(null, EventArgs.Empty);
                                            }
                                            break;
                                        case "008":
                                            SelfPosRegiditNumber.Add(SelfPosType.Message, item.RegeditNumber);
                                            if (!string.IsNullOrEmpty(GlobalHelper._Global.GetSysOptionValue(SysOptionConstants.ATTENDENCE_URL, "")))
                                            {
                                                OMCChanged?.Invoke(null, EventArgs.Empty);
                                            }
                                            break;
                                    }
                                }
                                else
                                {
                                    GlobalHelper._Global.WriterErrorLogToDataBase("SelfPosRegister", item.RegeditSerialNo);
                                }
                            }
                            // No batch runs when no item was accepted, so SM_Para keeps its old
                            // rows.
                            if (sb.Length > 0)
                            {
                                GlobalHelper._Global.GetDBHelper().ExecuteNonQuery(sb.ToString());
                            }
                        }
                    }
                    Thread.Sleep(1800000);
                    CheckRegedit();
                }
                else
                {
                    // A failed lookup leaves the previous counts in place and tries again in 10
                    // minutes.
                    Thread.Sleep(600000);
                    CheckRegedit();
                }
            }
            catch (Exception ex)
            {
                GlobalHelper._Global.WriterErrorLogToDataBase("SelfPosRegister", "Logon" + ex.ToString());
                // Any exception, including a repeated kind in the map, is logged and retried after
                // 10 minutes.
                Thread.Sleep(600000);
                CheckRegedit();
            }
        }
        /// <summary>
        /// 校验设备授权: true only when the product serial was read and checked (CheckRegedit sets
        /// Serial) and at least one terminal kind holds a licensed count; message says why not.
        /// </summary>
        public static bool LValidCode(string serial, out string message)
        {
            lock (UsersDic)
            {
                if (string.IsNullOrEmpty(serial) || serial != Serial)
                {
                    message = "设备未注册";
                    return false;
                }
                if (!SelfPosRegiditNumber.Values.Any(count => count > 0))
                {
                    message = "设备未授权";
                    return false;
                }
                message = "";
                return true;
            }
        }

        /// <summary>
        /// 申请在线用户授权
        /// </summary>
        public static bool ApplyUsersMiddleWare(SelfPosType type, string branchNo, string terminalNo, ref string errMsg)
        {
            // Holding the lock makes the count check and the add or refresh below one step, so two
            // callers cannot both take the last slot.
            lock (UsersDic) {
                int counts = 0;
                // A kind without a positive count fails at once and starts a logged licence pass
                // on a new thread; that pass also keeps rescheduling itself.
                if (!SelfPosRegiditNumber.TryGetValue(type, out counts) || counts == 0)
                {
                    new Thread(new ThreadStart(delegate
        {
            ReGetRegedit = true;
            CheckRegedit(true);
        })).Start();
                    errMsg = "授权错误，请点击授权测试";
                    return false;
                }
                try
                {
                    if (!UsersDic.ContainsKey(type))
                    {
                        UsersDic.Add(type, new List<OnlineInfo>());
                    }
                    OnlineInfo info;
                    // At capacity only a terminal already in the list is accepted, with its time
                    // refreshed: with a count of 2 and two terminals online, a third is refused
                    // until CheckUsersNum prunes one.
                    if (UsersDic[type].Count >= counts)
                    {
                        if (UsersDic[type].Exists(a => a.BranchNo == branchNo && a.TerminalNo == terminalNo))
                        {
                            UsersDic[type].FirstOrDefault(a => a.BranchNo == branchNo && a.TerminalNo == terminalNo).EndUserDate = DateTime.Now;
                        }
                        else
                        {
                            errMsg = "用户数超出权限";
                            return false;
                        }
                    }
                    else
                    {
                        // Below capacity a new terminal is added with the current time, and a
                        // known one just has its time refreshed, so repeat calls never take a
                        // second slot.
                        if (!UsersDic[type].Exists(a => a.BranchNo == branchNo && a.TerminalNo == terminalNo))
                        {
                            info = new OnlineInfo();
                            info.BranchNo = branchNo;
                            info.TerminalNo = terminalNo;
                            info.EndUserDate = (DateTime.Now);
                            UsersDic[type].Add(info);
                        }
                        else
                        {
                            UsersDic[type].FirstOrDefault(a => a.BranchNo == branchNo && a.TerminalNo == terminalNo).EndUserDate = DateTime.Now;
                        }
                    }
                    return true;
                }
                catch (Exception ex)
                {
                    // The error message returned to the caller is whatever the logging call
                    // returns.
                    errMsg = GlobalHelper._Global.WriterErrorLogToDataBase("MiddleWareStore", "ApplyUserMiddleWare" + ex.ToString());
                    return false;
                }
            }
         
        }
    }
}
