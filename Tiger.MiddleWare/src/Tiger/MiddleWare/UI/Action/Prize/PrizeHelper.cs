/*
 * Keeps the prize feature's settings in the system options and the database, through one shared
 * PrizeHelper instance. ClosePrize runs an update batch and sets Prize.IsOpen to False.
 * SavePrizeSetting runs a longer batch that ends with the given url, sets Prize.IsOpen, and can
 * call BranchOpen, which runs statements that embed PrizeKey. GetDatabasePrizeInfo only reads
 * options to build the prize and branch urls. Each public method returns true on success, or false
 * with the message filled in, instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Tiger.MiddleWare.Business;
using Tiger.Utility;
using Tiger.Utility.Product;

namespace Tiger.MiddleWare.UI.Action.Prize
{
    internal class PrizeHelper
    {
        /// <summary>
        /// Joined directly into the SQL text of ClosePrize and BranchOpen, so it is part of the
        /// statement rather than a parameter.
        /// </summary>
        private const Int32 PrizeKey = 24;

        /// <summary>
        /// Holds the shared instance as an Object; the static constructor fills it before first
        /// use, and Reload replaces it.
        /// </summary>
        private static Object _PrizeHelper;
        /// <summary>
        /// Casts the stored Object back on each read, so callers see the instance that the latest
        /// Reload created.
        /// </summary>
        public static PrizeHelper _prizeHelper
        {
            get { return (PrizeHelper)(PrizeHelper._PrizeHelper); }
        }

        private Object _Prize;

        public static void Reload() { PrizeHelper._PrizeHelper = new PrizeHelper(); }

        static PrizeHelper() { PrizeHelper._PrizeHelper = new PrizeHelper(); }
        public PrizeHelper()
        {
            this._Prize = null;
        }


        /// <summary>
        /// 关闭抽奖
        /// </summary>
        public Boolean ClosePrize(ref String message)
        {
            try
            {
                StringBuilder builder = new StringBuilder();
                // Sets Status to 0 on every row of sys_I_Prize, because the statement has no WHERE
                // clause.
                builder.Append("UPDATE sys_I_Prize SET Status = 0;");
                builder.Append(String.Format(GlobalGetX.GetString(187962) + PrizeKey + GlobalGetX.GetString(51420)));
                // The option is written before the transaction starts, so it stays False even if
                // the database update below throws.
                GlobalHelper._Global.SetSysOptionValue("Prize.IsOpen", "False");
                System.Data.IDbTransaction transaction = GlobalHelper._Global.GetDBHelper().GetTransaction();
                GlobalHelper._Global.GetDBHelper().ExecuteNonQuery(transaction, builder.ToString(), null);
                // Both statements run as one batch in one transaction and are committed together.
                transaction.Commit();
                message = GlobalGetX.GetString(30906);
                return true;
            }
            catch (Exception e)
            {
                // On failure the full exception text, stack trace included, goes back to the
                // caller as the message.
                message = e.ToString();
                return false;
            }
        }

        /// <summary>
        /// 获取抽奖地址
        /// </summary>
        public Boolean GetDatabasePrizeInfo(ref String url, ref String branch_url, ref String message)
        {
            try
            {
                // Fallback address, used only when the primary option is empty after cleanup.
                String qc_url = GlobalHelper._Global.GetSysOptionValue("Prize.Url", "");
                // Two substrings are stripped before the empty check, so an option holding only
                // those pieces counts as empty and falls back to Prize.Url.
                url = GlobalHelper._Global.GetSysOptionValue(GlobalGetX.GetString(188304), "").Replace(GlobalGetX.GetString(13088), "").Replace(GlobalGetX.GetString(56564), "");
                if (String.IsNullOrEmpty(url)) { url = qc_url; }
                // Taken from Start.Url with one substring removed; it has no fallback and may be
                // empty.
                branch_url = GlobalHelper._Global.GetSysOptionValue("Start.Url", "").Replace(GlobalGetX.GetString(36394), "");
                return true;
            }
            catch (Exception e)
            {
                // The message is whatever the error logger returns, not the raw exception text.
                message = GlobalHelper._Global.WriterErrorLogToDataBase(GlobalGetX.GetString(30932), GlobalGetX.GetString(51054) + e.ToString());
                return false;
            }
        }

        /// <summary>
        /// 保存抽奖设置
        /// </summary>
        public Boolean SavePrizeSetting(String url, Boolean branch_open, String branch_url, ref String message)
        {
            System.Data.IDbTransaction tran = null;
            Boolean result = false;
            try
            {
                StringBuilder sb = new StringBuilder();
                // The statements are appended in a fixed order and sent as one batch; only the
                // last one takes an argument, the url.
                sb.Append(String.Format(GlobalGetX.GetString(188400)));
                sb.Append(String.Format(GlobalGetX.GetString(188504)));
                sb.Append(String.Format(GlobalGetX.GetString(188608)));
                sb.Append(GlobalGetX.GetString(188738));
                sb.Append(String.Format(GlobalGetX.GetString(189162)));
                sb.Append(GlobalGetX.GetString(189486));
                sb.Append(String.Format(GlobalGetX.GetString(189940)));
                sb.Append(GlobalGetX.GetString(190290));
                sb.Append(String.Format(GlobalGetX.GetString(190578)));
                sb.Append(GlobalGetX.GetString(190840));
                sb.Append(String.Format(GlobalGetX.GetString(191280)));
                sb.Append(GlobalGetX.GetString(191524));
                sb.Append(String.Format(GlobalGetX.GetString(191630), url));
                // Written before the database work, so the option changes even if the batch below
                // fails.
                GlobalHelper._Global.SetSysOptionValue("Prize.IsOpen", GlobalGetX.GetString(9994));

                tran = GlobalHelper._Global.GetDBHelper().GetTransaction();
                GlobalHelper._Global.GetDBHelper().ExecuteNonQuery(tran, sb.ToString(), null);
                // BranchOpen calls GetTransaction again for its own statements and commits them
                // itself.
                if (branch_open)
                {
                    // If BranchOpen fails, this returns before tran.Commit and leaves BranchOpen's
                    // message in place.
                    if (this.BranchOpen(ref message) == false) return false;
                }
                // Set before Commit; if Commit throws, the catch replaces it with the logged
                // error.
                message = GlobalGetX.GetString(191886);
                tran.Commit();
                result = true;
            }
            catch (Exception e)
            {
                message = GlobalHelper._Global.WriterErrorLogToDataBase(GlobalGetX.GetString(30932), GlobalGetX.GetString(44977) + e.ToString());
                result = false;
            }
            return result;
        }

        /// <summary>
        /// 开启摇奖
        /// </summary>
        public Boolean BranchOpen(ref String message)
        {
            try
            {
                // The list holds exactly one entry, so the loop below runs one statement.
                List<String> list = new List<string>();
                list.Add(String.Format(GlobalGetX.GetString(30930)));
                System.Data.IDbTransaction tran = GlobalHelper._Global.GetDBHelper().GetTransaction();
                foreach (String m_url in list)
                {
                    // The format text embeds PrizeKey; the list entry, after one substring is
                    // replaced, is passed in as the format argument.
                    GlobalHelper._Global.GetDBHelper().ExecuteNonQuery(tran, String.Format(GlobalGetX.GetString(86650) + PrizeKey + GlobalGetX.GetString(51420), m_url.Replace(GlobalGetX.GetString(21484), GlobalGetX.GetString(86954))), null);
                }
                tran.Commit();
                return true;
            }
            catch (Exception e)
            {
                // Puts a fixed text in front of the full exception text and does not log it to the
                // database.
                message = GlobalGetX.GetString(49191) + e.ToString();
                return false;
            }
        }
    }
}
