/*
 * Provides static member-card services: look up a card holder, edit chosen profile fields, check a
 * password, settle points, list spending records, adjust points and fetch a stored picture. Four
 * of the public methods read the configured product type from GlobalHelper._Global on every call.
 * They route it to one of two private variants, one for a card-based group of types and one for an
 * account-based group, and reject any other type with translated message 0116. All database work
 * goes through GlobalHelper._Global.GetDBHelper(), and most SQL text or procedure names come from
 * keyed strings returned by GlobalHelper._Localization.Translate rather than literals. The class
 * has no fields, so nothing is shared between calls; most failures are caught and logged with
 * WriterErrorLogToDataBase, whose returned text becomes the result message.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Data.SqlClient;
using System.Collections.Generic;

using Tiger.Utility;
using Tiger.MiddleWare.Models;
using Tiger.NewHandler.Handler;
using Tiger.Utility.DbAccess;
using Tiger.Utility.Product;
using Tiger.MiddleWare.Business;

namespace Tiger.MiddleWare.Service.Service.BLL
{
    /// <summary>
    /// 会员助手
    /// </summary>
    public class VipCardHelper
    {
        #region 查会员

        /// <summary>
        /// 查会员卡基本信息
        /// </summary>
        /// <param name="cardId">卡号</param>
        /// <returns></returns>
        [Obfuscation(Exclude = false)]
        public static W82SaveCardInfo GetVipCardInfo(string cardId)
        {
            // A fresh result object is always returned; the chosen private helper fills it in
            // place, and the default branch fills only Message and State.
            W82SaveCardInfo cardInfo = new W82SaveCardInfo();
            // The product type decides which schema is queried. The same two case lists are
            // repeated in EditVipCardInfo, VipLogin and VipIntegralPay, so a new product type must
            // be added to all four switches to be routed consistently.
            switch (GlobalHelper._Global._MiddleWareArgs.Product.ProductType)
            {
                case ProductType.BTSB:
                case ProductType.RalveFen:
                case ProductType.RalvoRio_ToSupermarket:
                case ProductType.RalvoRio:
                case ProductType.RalvoRio_ResellCard:
                case ProductType.WelveTro_YYB:
                case ProductType.WelveTro_WXP:
                case ProductType.Jalvetia:
                case ProductType.Ixtetra:
                case ProductType.FenroRix:
                case ProductType.Tornera:
                case ProductType.Melvira:
                case ProductType.LandeLio:
                case ProductType.ChoucHowTF:
                    {
                        GetVipCardInfo(ref cardInfo, cardId);
                        break;
                    }
                case ProductType.YG_LQB:
                case ProductType.Multi_Card_LQB:
                case ProductType.JALRAVIO_Magnetic:
                case ProductType.JALRAVIO_IC_LQB:
                case ProductType.Blue:
                case ProductType.BriteRix:
                case ProductType.YG_Lakala:
                case ProductType.Three_JALRAVIO_iso8583:
                    {
                        GetVipAccountInfo(ref cardInfo, cardId);
                        break;
                    }
                default:
                    {
                        cardInfo.Message = GlobalHelper._Localization.Translate("0116");
                        cardInfo.State = false;
                        break;
                    }
            }
            return cardInfo;
        }

        /// <summary>
        /// Fills cardInfo from the first row of the stored procedure
        /// Service_VipCardInfo_ByCardId_Proc. Ordinals 0 to 6 are card number, name, mobile, start
        /// date, end date, remaining points and birthday. A missing row gives State false with
        /// message 0158.
        /// </summary>
        [Obfuscation(Exclude = false)]
        private static void GetVipCardInfo(ref W82SaveCardInfo cardInfo, object cardId)
        {

            try
            {
                using (IDbConnection conn = GlobalHelper._Global.GetDBHelper().GetConnection())
                {
                    conn.Open();
                    // The card number is passed trimmed as @CardNo. A null cardId throws in
                    // ToString, and the catch below turns that into State false.
                    IDataReader reader = GlobalHelper._Global.GetDBHelper().ExecuteReader(conn, "[Service_VipCardInfo_ByCardId_Proc]", new IDbDataParameter[]
                        {
                            new SqlParameter("@CardNo", cardId.ToString().Trim())
                        }
                    );
                    if (reader.Read())
                    {
                        // Columns 0 and 5 are read with no null check, so the procedure must
                        // return non-null values there. An exception from either read goes to the
                        // catch and leaves State false, possibly with some fields already set.
                        cardInfo.CardNo = reader.GetString(0).Trim();
                        if (!reader.IsDBNull(1))
                            cardInfo.CardName = reader.GetString(1).Trim();
                        if (!reader.IsDBNull(2))
                            cardInfo.Mobile = reader.GetString(2).Trim();
                        if (!reader.IsDBNull(3))
                            cardInfo.StartDate = reader.GetDateTime(3);
                        if (!reader.IsDBNull(4))
                            cardInfo.EndDate = reader.GetDateTime(4);
                        cardInfo.ResidualIntegral = reader.GetDecimal(5);
                        if (!reader.IsDBNull(6))
                            cardInfo.Birthday = reader.GetDateTime(6);
                        cardInfo.State = true;
                    }
                    else
                    {
                        cardInfo.State = false;
                        cardInfo.Message = GlobalHelper._Localization.Translate("0158");
                    }
                    reader.Close();
                }
            }
            catch (Exception ex)
            {
                // The log text is the translated key 0117 plus key 0118 and the full exception;
                // whatever WriterErrorLogToDataBase returns is shown to the caller as the message.
                cardInfo.Message = GlobalHelper._Global.WriterErrorLogToDataBase(GlobalHelper._Localization.Translate("0117"), GlobalHelper._Localization.Translate("0118") + ex.ToString());
                cardInfo.State = false;
            }
        }

        /// <summary>
        /// Account-schema variant of the lookup. It reads ten columns: ordinals 5 and 7 add card
        /// type and BirthdayYL, 8 is remaining points, and 9 is the account number. The query text
        /// is the translated string under key 0119, formatted with the card id.
        /// </summary>
        [Obfuscation(Exclude = false)]
        private static void GetVipAccountInfo(ref W82SaveCardInfo cardInfo, object cardId)
        {
            try
            {
                using (IDbConnection conn = GlobalHelper._Global.GetDBHelper().GetConnection())
                {
                    conn.Open();
                    // The card id is placed into the query text with each single quote doubled, so
                    // for example AB'12 becomes AB''12 inside a quoted literal. A null cardId
                    // becomes an empty string through Convert.ToString, not an exception.
                    IDataReader reader = GlobalHelper._Global.GetDBHelper().ExecuteReader(conn, string.Format(GlobalHelper._Localization.Translate("0119"), Convert.ToString(cardId).Replace("'", "''")), null);
                    if (reader.Read())
                    {
                        cardInfo.CardNo = reader.GetString(0).Trim();
                        if (!reader.IsDBNull(1))
                            cardInfo.CardName = reader.GetString(1).Trim();
                        if (!reader.IsDBNull(2))
                            cardInfo.Mobile = reader.GetString(2).Trim();
                        if (!reader.IsDBNull(3))
                            cardInfo.StartDate = reader.GetDateTime(3);
                        if (!reader.IsDBNull(4))
                            cardInfo.EndDate = reader.GetDateTime(4);
                        if (!reader.IsDBNull(5))
                            cardInfo.CardType = reader.GetString(5).Trim();
                        if (!reader.IsDBNull(6))
                            cardInfo.Birthday = reader.GetDateTime(6);
                        if (!reader.IsDBNull(7))
                            cardInfo.BirthdayYL = reader.GetString(7).Trim();
                        // Column 9 is read before column 8. Column 8, the points, is the only
                        // value here read without a null check, so it must be non-null or the
                        // catch sets State false.
                        if (!reader.IsDBNull(9))
                            cardInfo.AccountNo = reader.GetString(9).Trim();
                        cardInfo.ResidualIntegral = reader.GetDecimal(8);
                        cardInfo.State = true;
                    }
                    else
                    {
                        cardInfo.State = false;
                        cardInfo.Message = GlobalHelper._Localization.Translate("0158");
                    }
                    reader.Close();
                }
            }
            catch (Exception ex)
            {
                cardInfo.Message = GlobalHelper._Global.WriterErrorLogToDataBase(GlobalHelper._Localization.Translate("0117"), GlobalHelper._Localization.Translate("0120") + ex.ToString());
                cardInfo.State = false;
            }
        }


        #endregion

        #region 改会员资料
        /// <summary>
        /// 修改会员资料
        /// </summary>
        /// <param name="editColumns"></param>
        /// <param name="NewCardInfo"></param>
        /// <returns></returns>
        [Obfuscation(Exclude = false)]
        public static W82RetMsg EditVipCardInfo(string[] editColumns, W82PublicVipInfo NewCardInfo)
        {
            W82RetMsg retMsg = new W82RetMsg();
            // Rejects an empty card_id or an empty or missing column list with message 0159 before
            // any database work. A null NewCardInfo throws from here, because this check is
            // outside any try.
            if (string.IsNullOrEmpty(NewCardInfo.card_id) || editColumns == null || editColumns.Count() == 0)
            {
                retMsg.State = false;
                retMsg.Msg = GlobalHelper._Localization.Translate("0159");
                return retMsg;
            }
            switch (GlobalHelper._Global._MiddleWareArgs.Product.ProductType)
            {
                case ProductType.BTSB:
                case ProductType.RalveFen:
                case ProductType.RalvoRio_ToSupermarket:
                case ProductType.RalvoRio:
                case ProductType.RalvoRio_ResellCard:
                case ProductType.WelveTro_YYB:
                case ProductType.WelveTro_WXP:
                case ProductType.Jalvetia:
                case ProductType.Ixtetra:
                case ProductType.FenroRix:
                case ProductType.Tornera:
                case ProductType.Melvira:
                case ProductType.LandeLio:
                case ProductType.ChoucHowTF:
                    {
                        // Both edit helpers return their own W82RetMsg, so only the default branch
                        // reaches the final return below.
                        return EditVipInfo(editColumns, NewCardInfo);
                    }
                case ProductType.YG_LQB:
                case ProductType.Multi_Card_LQB:
                case ProductType.JALRAVIO_Magnetic:
                case ProductType.JALRAVIO_IC_LQB:
                case ProductType.Blue:
                case ProductType.BriteRix:
                case ProductType.YG_Lakala:
                case ProductType.Three_JALRAVIO_iso8583:
                    {
                        return EditAccountInfo(editColumns, NewCardInfo);
                    }
                default:
                    {
                        retMsg = new W82RetMsg();
                        retMsg.Msg = GlobalHelper._Localization.Translate("0116");
                        retMsg.State = false;
                        break;
                    }
            }
            return retMsg;
        }

        [Obfuscation(Exclude = false)]
        private static W82RetMsg EditVipInfo(object editColumns, W82PublicVipInfo NewCardInfo)
        {
            W82RetMsg retMsg = new W82RetMsg();
            try
            {
                string strSql = GlobalHelper._Localization.Translate("0121");
                Type t = NewCardInfo.GetType();
                List<SqlParameter> parasList = new List<SqlParameter>();
                // editColumns arrives as object and is cast back to string[]; callers pass the
                // array already checked by EditVipCardInfo.
                foreach (string key in (string[])editColumns)
                {
                    // Lookup uses the untrimmed key and is case-sensitive, while the SQL below
                    // uses the trimmed key. A name that is not a public property of
                    // W82PublicVipInfo returns null, and p.GetValue then throws into the catch.
                    PropertyInfo p = t.GetProperty(key);
                    object obj = p.GetValue(NewCardInfo, null);
                    // Each step appends fragment 0160, the column name, fragment 0122 and the key,
                    // so column and parameter share a name. The one exception is that key CardNo
                    // writes to column Mobile. For example, keys {CardNo, CardName} produce the
                    // column pairs Mobile/CardNo and CardName/CardName.
                    strSql += GlobalHelper._Localization.Translate("0160") + (key.Trim() == "CardNo" ? "Mobile" : key.Trim()) + GlobalHelper._Localization.Translate("0122") + key.Trim();
                    // Boolean properties are stored as one of two translated values: key 0161 for
                    // true and key 0162 for false. A null boxed value would throw in ToString.
                    if (p.PropertyType == typeof(bool))
                    {
                        parasList.Add(
                            new SqlParameter(GlobalHelper._Localization.Translate("0123") + key.Trim(), bool.Parse(obj.ToString()) ? GlobalHelper._Localization.Translate("0161") : GlobalHelper._Localization.Translate("0162"))
                        );
                    }
                    else
                    {
                        // Non-boolean values are sent as trimmed text, and null is sent as an
                        // empty string, so a requested field can be blanked but never set to a
                        // database null.
                        parasList.Add(
                            new SqlParameter(GlobalHelper._Localization.Translate("0123") + key.Trim(), obj == null ? string.Empty : obj.ToString().Trim())
                        );
                    }
                }
                // Fragment 0124 closes the statement. @CardNo is bound to card_id as given,
                // without trimming, unlike the other values.
                strSql += GlobalHelper._Localization.Translate("0124");
                parasList.Add(
                   new SqlParameter("@CardNo", NewCardInfo.card_id)
                );
                using (IDbConnection conn = GlobalHelper._Global.GetDBHelper().GetConnection())
                {
                    conn.Open();
                    GlobalHelper._Global.GetDBHelper().ExecuteNonQuery(conn, strSql, parasList.ToArray());
                    retMsg.State = true;
                    retMsg.Msg = GlobalHelper._Localization.Translate("0128");
                }
            }
            catch (Exception ex)
            {
                retMsg.Msg = GlobalHelper._Global.WriterErrorLogToDataBase(GlobalHelper._Localization.Translate("0117"), GlobalHelper._Localization.Translate("0126") + ex.ToString());
                retMsg.State = false;
            }

            return retMsg;
        }

        /// <summary>
        /// Same algorithm as EditVipInfo for the account schema. It starts from fragment 0127, and
        /// the column name always equals the property name, with no CardNo-to-Mobile mapping. Its
        /// error log uses key 0129.
        /// </summary>
        [Obfuscation(Exclude = false)]
        private static W82RetMsg EditAccountInfo(object editColumns, W82PublicVipInfo NewCardInfo)
        {
            W82RetMsg retMsg = new W82RetMsg();
            try
            {
                string strSql = GlobalHelper._Localization.Translate("0127");
                Type t = NewCardInfo.GetType();
                List<SqlParameter> parasList = new List<SqlParameter>();

                foreach (string key in (string[])editColumns)
                {
                    PropertyInfo p = t.GetProperty(key);
                    object obj = p.GetValue(NewCardInfo, null);
                    // Unlike EditVipInfo, a CardNo key here updates a column named CardNo.
                    strSql += GlobalHelper._Localization.Translate("0160") + key.Trim() + GlobalHelper._Localization.Translate("0122") + key.Trim();

                    if (p.PropertyType == typeof(bool))
                    {
                        parasList.Add(
                            new SqlParameter(GlobalHelper._Localization.Translate("0123") + key.Trim(), bool.Parse(obj.ToString()) ? GlobalHelper._Localization.Translate("0161") : GlobalHelper._Localization.Translate("0162"))
                        );
                    }
                    else
                    {
                        parasList.Add(
                            new SqlParameter(GlobalHelper._Localization.Translate("0123") + key.Trim(), obj == null ? string.Empty : obj.ToString().Trim())
                        );
                    }

                }

                strSql += GlobalHelper._Localization.Translate("0124");

                parasList.Add(
                    new SqlParameter("@CardNo", NewCardInfo.card_id)
                );

                using (IDbConnection conn = GlobalHelper._Global.GetDBHelper().GetConnection())
                {
                    conn.Open();
                    GlobalHelper._Global.GetDBHelper().ExecuteNonQuery(conn, strSql, parasList.ToArray());
                    retMsg.State = true;
                    retMsg.Msg = GlobalHelper._Localization.Translate("0128");
                }
            }
            catch (Exception ex)
            {
                retMsg.Msg = GlobalHelper._Global.WriterErrorLogToDataBase(GlobalHelper._Localization.Translate("0117"), GlobalHelper._Localization.Translate("0129") + ex.ToString());
                retMsg.State = false;
            }

            return retMsg;
        }
        #endregion

        #region 会员登入

        /// <summary>
        /// 领取码会员登入
        /// </summary>
        /// <param name="cardId">账号</param>
        /// <param name="passWord">密码</param>
        /// <returns></returns>
        [Obfuscation(Exclude = false)]
        public static W82RetMsg VipLogin(string cardId, string passWord, int pwdType)
        {
            // Only the default branch uses this object; the two login helpers each build and
            // return their own result.
            W82RetMsg retMsg = new W82RetMsg();

            switch (GlobalHelper._Global._MiddleWareArgs.Product.ProductType)
            {
                case ProductType.BTSB:
                case ProductType.RalveFen:
                case ProductType.RalvoRio_ToSupermarket:
                case ProductType.RalvoRio:
                case ProductType.RalvoRio_ResellCard:
                case ProductType.WelveTro_YYB:
                case ProductType.WelveTro_WXP:
                case ProductType.Jalvetia:
                case ProductType.Ixtetra:
                case ProductType.FenroRix:
                case ProductType.Tornera:
                case ProductType.Melvira:
                case ProductType.LandeLio:
                case ProductType.ChoucHowTF:
                    {
                        return VipCardLogin(cardId, passWord, pwdType);
                    }
                case ProductType.YG_LQB:
                case ProductType.JALRAVIO_Magnetic:
                case ProductType.JALRAVIO_IC_LQB:
                case ProductType.Multi_Card_LQB:
                case ProductType.Blue:
                case ProductType.BriteRix:
                case ProductType.YG_Lakala:
                case ProductType.Three_JALRAVIO_iso8583:
                    {
                        return VipAccountLogin(cardId, passWord, pwdType);
                    }
                default:
                    {
                        retMsg.State = false;
                        retMsg.Msg = GlobalHelper._Localization.Translate("0116");
                        break;
                    }
            }
            return retMsg;
        }

        /// <summary>
        /// 领取码会员登入
        /// </summary>
        /// <param name="cardId">账号</param>
        /// <param name="passWord">密码</param>
        /// <returns></returns>
        [Obfuscation(Exclude = false)]
        private static W82RetMsg VipCardLogin(object cardId, object passWord, int pwdType)
        {
            // Checks a card number and password in the card schema. pwdType selects one of three
            // translated query fragments, which is appended to prefix 0134. Any non-blank scalar
            // result counts as a match and gives State true with message 0137; a null or blank
            // result gives State false with message 0163.
            W82RetMsg retMsg = new W82RetMsg();
            try
            {
                using (IDbConnection conn = GlobalHelper._Global.GetDBHelper().GetConnection())
                {
                    conn.Open();
                    string strSql = "";
                    // This variant accepts pwdType 1, 2 or 3, mapped to keys 0130, 0131 and 0132.
                    // Any other value leaves strSql empty and returns message 0133 without
                    // querying.
                    switch (pwdType)
                    {
                        case 1: strSql = GlobalHelper._Localization.Translate("0130"); break;
                        case 2: strSql = GlobalHelper._Localization.Translate("0131"); break;
                        case 3: strSql = GlobalHelper._Localization.Translate("0132"); break;
                    }
                    if (String.IsNullOrEmpty(strSql))
                    {
                        retMsg.State = false;
                        retMsg.Msg = GlobalHelper._Localization.Translate("0133");
                        return retMsg;
                    }
                    // The scalar call does not take the connection opened above; both the card
                    // number and the password are passed trimmed.
                    object cardCount = GlobalHelper._Global.GetDBHelper().ExecuteScalar(GlobalHelper._Localization.Translate("0134") + strSql, new SqlParameter[] { new SqlParameter("@CardNo", cardId.ToString().Trim()), new SqlParameter("@PassWord", passWord.ToString().Trim()) });
                    if (cardCount == null)
                    {
                        retMsg.State = false;
                        retMsg.Msg = GlobalHelper._Localization.Translate("0163");
                    }
                    else
                    {
                        // The scalar is trimmed before the blank test, so a result of only spaces
                        // counts as no match.
                        if (string.IsNullOrEmpty(cardCount.ToString().Trim()))
                        {
                            retMsg.State = false;
                            retMsg.Msg = GlobalHelper._Localization.Translate("0163");
                        }
                        else
                        {
                            retMsg.State = true;
                            retMsg.Msg = GlobalHelper._Localization.Translate("0137");
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                retMsg.Msg = GlobalHelper._Global.WriterErrorLogToDataBase(GlobalHelper._Localization.Translate("0117"), GlobalHelper._Localization.Translate("0138") + ex.ToString());
                retMsg.State = false;
            }
            return retMsg;
        }

        /// <summary>
        /// 领取码会员登入
        /// </summary>
        /// <param name="cardId">账号</param>
        /// <param name="passWord">密码</param>
        /// <returns></returns>
        [Obfuscation(Exclude = false)]
        private static W82RetMsg VipAccountLogin(object cardId, object passWord, int pwdType)
        {
            // Account-schema version of VipCardLogin. It uses prefix 0142 instead of 0134 and logs
            // errors with key 0164.
            W82RetMsg retMsg = new W82RetMsg();
            try
            {
                using (IDbConnection conn = GlobalHelper._Global.GetDBHelper().GetConnection())
                {
                    conn.Open();
                    string strSql = "";
                    // Here pwdType is zero-based: 0, 1 and 2 select keys 0130, 0131 and 0132. The
                    // same fragment therefore needs a pwdType one lower than in VipCardLogin; for
                    // example, pwdType 3 is rejected here with 0133 but accepted there.
                    switch (pwdType)
                    {
                        case 0: strSql = GlobalHelper._Localization.Translate("0130"); break;
                        case 1: strSql = GlobalHelper._Localization.Translate("0131"); break;
                        case 2: strSql = GlobalHelper._Localization.Translate("0132"); break;
                    }
                    if (String.IsNullOrEmpty(strSql))
                    {
                        retMsg.State = false;
                        retMsg.Msg = GlobalHelper._Localization.Translate("0133");
                        return retMsg;
                    }
                    object cardCount = GlobalHelper._Global.GetDBHelper().ExecuteScalar(GlobalHelper._Localization.Translate("0142") + strSql, new SqlParameter[] { new SqlParameter("@CardNo", cardId.ToString().Trim()), new SqlParameter("@PassWord", passWord.ToString().Trim()) });
                    if (cardCount == null)
                    {
                        retMsg.State = false;
                        retMsg.Msg = GlobalHelper._Localization.Translate("0163");
                    }
                    else
                    {
                        // No trim here, so a whitespace-only scalar counts as a successful login,
                        // unlike in VipCardLogin.
                        if (string.IsNullOrEmpty(cardCount.ToString()))
                        {
                            retMsg.State = false;
                            retMsg.Msg = GlobalHelper._Localization.Translate("0163");
                        }
                        else
                        {
                            retMsg.State = true;
                            retMsg.Msg = GlobalHelper._Localization.Translate("0137");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                retMsg.Msg = GlobalHelper._Global.WriterErrorLogToDataBase(GlobalHelper._Localization.Translate("0117"), GlobalHelper._Localization.Translate("0164") + ex.ToString());
                retMsg.State = false;
            }
            return retMsg;
        }

        #endregion

        #region 积分结算

        /// <summary>
        /// Settles a points payment by handing all the work to LQBHandler. State mirrors the
        /// handler's boolean, and Msg is whatever text the handler wrote into msg. Unknown product
        /// types get message 0116.
        /// </summary>
        [Obfuscation(Exclude = false)]
        public static W82RetMsg VipIntegralPay(string accountID, string cardID, string voucherNo, DateTime payDate, string branchNo, string posID, decimal payInt, decimal payAmount, string operID)
        {
            W82RetMsg retValue = new W82RetMsg();
            try
            {
                string msg = "";
                switch (GlobalHelper._Global._MiddleWareArgs.Product.ProductType)
                {
                    case ProductType.BTSB:
                    case ProductType.RalveFen:
                    case ProductType.RalvoRio_ToSupermarket:
                    case ProductType.RalvoRio:
                    case ProductType.RalvoRio_ResellCard:
                    case ProductType.WelveTro_YYB:
                    case ProductType.WelveTro_WXP:
                    case ProductType.Jalvetia:
                    case ProductType.Ixtetra:
                    case ProductType.FenroRix:
                    case ProductType.Tornera:
                    case ProductType.Melvira:
                    case ProductType.LandeLio:
                    case ProductType.ChoucHowTF:
                        {
                            retValue = new W82RetMsg();
                            // The card-schema handler takes neither accountID nor payDate, so
                            // those two arguments only matter for the account group.
                            if (LQBHandler.VipInfoIntegralPay(cardID, voucherNo, branchNo, posID, payInt, payAmount, operID, ref msg))
                            {
                                retValue.State = true;
                            }
                            else
                            {
                                retValue.State = false;
                            }
                            retValue.Msg = msg;
                            break;
                        }
                    case ProductType.YG_LQB:
                    case ProductType.JALRAVIO_Magnetic:
                    case ProductType.JALRAVIO_IC_LQB:
                    case ProductType.Multi_Card_LQB:
                    case ProductType.Blue:
                    case ProductType.BriteRix:
                    case ProductType.YG_Lakala:
                    case ProductType.Three_JALRAVIO_iso8583:
                        {
                            retValue = new W82RetMsg();
                            // The account handler receives accountID and payDate in addition to
                            // the card-path arguments.
                            if (LQBHandler.VipAccountInfoIntegralPay(accountID, cardID, payDate, voucherNo, branchNo, posID, payInt, payAmount, operID, ref msg))
                            {
                                retValue.State = true;
                            }
                            else
                            {
                                retValue.State = false;
                            }
                            retValue.Msg = msg;
                            break;
                        }
                    default:
                        {
                            retValue = new W82RetMsg();
                            retValue.State = false;
                            retValue.Msg = GlobalHelper._Localization.Translate("0116");
                            break;
                        }
                }
                return retValue;
            }
            catch (Exception ex)
            {
                retValue = new W82RetMsg();
                // The log text is key 0143 plus the raw exception, and the returned Msg is the
                // logger's return value. State is not set in this path.
                retValue.Msg = GlobalHelper._Global.WriterErrorLogToDataBase(GlobalHelper._Localization.Translate("0143"), ex.ToString());
                return retValue;
            }
        }
        #endregion

        #region 会员积分

        /// <summary>
        /// Returns every row of the translated query 0144 for one card as spending records through
        /// payflows. Success gives State true with a possibly empty array. On any exception
        /// payflows is null and Msg holds the logged text, so callers must check State or null
        /// before using the array.
        /// </summary>
        [Obfuscation(Exclude = false)]
        public static W82RetMsg GetVipCardPayFlow(out W82VipCardPayFlow[] payflows, string cardID)
        {
            List<W82VipCardPayFlow> flows = new List<W82VipCardPayFlow>();
            try
            {
                using (IDbConnection conn = GlobalHelper._Global.GetDBHelper().GetConnection())
                {
                    conn.Open();
                    // A null cardID is treated as an empty string, and single quotes are doubled
                    // before formatting into the query text.
                    IDataReader reader = GlobalHelper._Global.GetDBHelper().ExecuteReader(conn, string.Format(GlobalHelper._Localization.Translate("0144"), (cardID ?? string.Empty).Replace("'", "''")), null);
                    W82VipCardPayFlow flow;
                    while (reader.Read())
                    {
                        flow = new W82VipCardPayFlow();
                        flow.BranchNo = reader.GetString(0).Trim();
                        flow.FlowNO = reader.GetString(1).Trim();
                        // Branch number and flow number are trimmed, but the member number is kept
                        // as read. Ordinals 0 to 4 must be non-null, or the reads throw into the
                        // catch.
                        flow.VipNo = reader.GetString(2);
                        flow.PayDate = reader.GetDateTime(3);
                        flow.SaleAmount = reader.GetDecimal(4);
                        flows.Add(flow);
                    }
                    reader.Close();
                    // The out parameter must be assigned on every path; this assignment and the
                    // one in the catch cover both.
                    payflows = flows.ToArray();
                    return new W82RetMsg() { State = true };
                }
            }
            catch (Exception ex)
            {
                payflows = null;
                return new W82RetMsg() { Msg = GlobalHelper._Global.WriterErrorLogToDataBase(GlobalHelper._Localization.Translate("0117"), GlobalHelper._Localization.Translate("0145") + ex.ToString()) };
            }
        }


        /// <summary>
        /// Adjusts a card's points inside one database transaction. It first decides whether cardID
        /// is a mobile number or a card number. It then picks the matching procedure name, runs it
        /// with the card, customer id, flow number and points, and commits. It reports State true
        /// with the scalar in RetValue, or State false when no scalar comes back.
        /// </summary>
        [Obfuscation(Exclude = false)]
        public static W82NewRetMsg EditVipCardIntegral(string custID, string flowNo, string cardID, decimal integral)
        {
            string interFaceName = String.Empty;
            IDbTransaction conTran = null;
            IDbConnection tranConn = null;
            W82NewRetMsg retMsg = new W82NewRetMsg();
            try
            {
                bool isMobile = false;
                // The input is treated as a possible mobile number only when it has exactly 11
                // characters and its first character equals translated key 0161. For such input,
                // query 0146 counts matching members: 2 or more rejects with 0150 as ambiguous,
                // exactly 1 selects the mobile path, and 0 falls through to the card check.
                if (!string.IsNullOrEmpty(cardID) && cardID.Length == 11 && cardID.Substring(0, 1) == GlobalHelper._Localization.Translate("0161"))
                {
                    int existsCard = Convert.ToInt32(GlobalHelper._Global.GetDBHelper().ExecuteScalar(string.Format(GlobalHelper._Localization.Translate("0146"), cardID.Trim().Replace("'", "''")), null));
                    if (existsCard > 1)
                    {
                        retMsg.State = false;
                        retMsg.Message = GlobalHelper._Localization.Translate("0150");
                        return retMsg;
                    }
                    if (existsCard == 1)
                    {
                        isMobile = true;
                    }
                }
                if (!isMobile)
                {
                    // Card path: a zero count from query 0147 rejects with 0151. A null cardID
                    // throws here on Trim, which the catch logs.
                    if (Convert.ToInt32(GlobalHelper._Global.GetDBHelper().ExecuteScalar(string.Format(GlobalHelper._Localization.Translate("0147"), cardID.Trim().Replace("'", "''")), null)) == 0)
                    {
                        retMsg.State = false;
                        retMsg.Message = GlobalHelper._Localization.Translate("0151");
                        return retMsg;
                    }
                }
                // The procedure name is built from fragments 0148, 0167 and 0168, with each gap
                // filled by key 0166 on the mobile path and by key 0165 otherwise. The mobile
                // decision therefore changes the name in three places.
                interFaceName = GlobalHelper._Localization.Translate("0148")
                    + (isMobile ? GlobalHelper._Localization.Translate("0166") : GlobalHelper._Localization.Translate("0165"))
                    + GlobalHelper._Localization.Translate("0167")
                    + (isMobile ? GlobalHelper._Localization.Translate("0166") : GlobalHelper._Localization.Translate("0165"))
                    + GlobalHelper._Localization.Translate("0168")
                    + (isMobile ? GlobalHelper._Localization.Translate("0166") : GlobalHelper._Localization.Translate("0165"));
                // The transaction's connection is captured at once so the finally block can
                // dispose it; disposing the transaction alone would leave it open.
                conTran = GlobalHelper._Global.GetDBHelper().GetTransaction();
                tranConn = conTran.Connection;
                object retValue = GlobalHelper._Global.GetDBHelper().ExecuteScalar(conTran, interFaceName, new SqlParameter[] { new SqlParameter("@CardNo", cardID), new SqlParameter("@LQBCustID", custID), new SqlParameter("@FlowNo", flowNo), new SqlParameter("@Intergral", integral) });
                // The commit happens before the result is inspected, so a null scalar is still
                // committed and only reported as failure with message 0149.
                conTran.Commit();
                if (retValue != null)
                {
                    retMsg.State = true;
                    retMsg.RetValue = retValue.ToString();
                    retMsg.Message = GlobalHelper._Localization.Translate("0169");
                }
                else
                {
                    retMsg.State = false;
                    // On this path RetValue carries translated key 0162 instead of a procedure
                    // result.
                    retMsg.RetValue = GlobalHelper._Localization.Translate("0162");
                    retMsg.Message = GlobalHelper._Localization.Translate("0149");
                }
            }
            catch (Exception ex)
            {
                // Only Message is set here; State keeps whatever value it had, and the finally
                // block still disposes the transaction and its connection.
                retMsg.Message = GlobalHelper._Global.WriterErrorLogToDataBase(GlobalHelper._Localization.Translate("0117"), GlobalHelper._Localization.Translate("0152") + ex.ToString());
                return retMsg;
            }
            finally
            {
                if (conTran != null)
                    conTran.Dispose();
                if (tranConn != null)
                    tranConn.Dispose();
            }
            return retMsg;
        }

        #endregion

        #region 会员图片反查
        /// <summary>
        /// 查会员图片
        /// </summary>
        [Obfuscation(Exclude = false)]
        public static W82RetItemImageMsg GetVipImage(string cardID)
        {
            // Runs translated query 0153 with @CardNo and reads only the first row. On a row it
            // sets State true and message 0170, attaches the image bytes when the image column is
            // not null, and returns the update time as trimmed text. No row gives message 0156.
            try
            {
                using (IDbConnection conn = GlobalHelper._Global.GetDBHelper().GetConnection())
                {
                    conn.Open();
                    IDataReader reader = GlobalHelper._Global.GetDBHelper().ExecuteReader(conn, GlobalHelper._Localization.Translate("0153"), new IDbDataParameter[] { new SqlParameter("@CardNo", cardID) });
                    W82RetItemImageMsg retRecord = new W82RetItemImageMsg();
                    // The return inside the loop means any rows after the first are ignored.
                    while (reader.Read())
                    {
                        retRecord.State = true;
                        retRecord.Message = GlobalHelper._Localization.Translate("0170");
                        // The image and time columns are found by the translated names 0154 and
                        // 0155, so those keys must match the query's column names.
                        if (!(reader[GlobalHelper._Localization.Translate("0154")] is System.DBNull))
                        {
                            retRecord.ExistsImage = true;
                            // The as cast yields null if the column is not a byte array, while
                            // ExistsImage is still set to true.
                            retRecord.Image1Value = reader[GlobalHelper._Localization.Translate("0154")] as byte[];
                        }
                        // A database null here turns into an empty string, because DBNull.ToString
                        // returns empty text.
                        retRecord.UpdateTime = reader[GlobalHelper._Localization.Translate("0155")].ToString().Trim();
                        return retRecord;
                    }
                    return new W82RetItemImageMsg() { Message = GlobalHelper._Localization.Translate("0156") };
                }
            }
            catch (Exception ex)
            {
                // Unlike the other methods, this error path writes no log; the message is key 0157
                // followed by only the exception's Message.
                return new W82RetItemImageMsg() { State = false, Message = GlobalHelper._Localization.Translate("0157") + ex.Message };
            }
        }
        #endregion
    }
}
