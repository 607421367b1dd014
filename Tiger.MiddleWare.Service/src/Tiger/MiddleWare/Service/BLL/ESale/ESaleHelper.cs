/*
 * Loads the e-sale connection settings (POS URL, login URL, shop ID, shop auth code) once from the
 * system-parameter table into a shared ESaleInfo, the first time the type is touched. It also
 * exposes a set of static POS operations (login, logout, trade, user, return, cashier and stock
 * calls). Each operation returns the default value of its result type from inside a try block, and
 * its catch block logs to the database and fills a message on the result. A private reflection
 * helper turns any object's public properties into a name:value text dump.
 */
using System;
using System.Data;
using System.Text;
using System.Reflection;
using Tiger.Utility.DbAccess;
using Tiger.Utility;
using ZaldeRix;
using Tiger.MiddleWare.Models;
using Newtonsoft.Json;
using LitJson;
using Tiger.MiddleWare.Business;

namespace Tiger.MiddleWare.Service.BLL.ESale
{
    public static class ESaleHelper
    {
        /// <summary>
        /// Shared by every caller for the life of the process; filled only by GetESaleInfo, so it
        /// keeps whatever that one load produced.
        /// </summary>
        static ESaleInfo _ESaleInfo;

        /// <summary>
        /// Runs once, before the first use of any ESaleHelper member. The true/false result of the
        /// load is discarded, so a failed load is visible only in the error log.
        /// </summary>
        static ESaleHelper()
        {
            GetESaleInfo();
        }

        /// <summary>
        /// Walks every parameter row under the ESALE_OPENCPANY code and copies the value of each
        /// recognised key into _ESaleInfo. Returns true when the read finishes and false when
        /// anything throws.
        /// </summary>
        private static bool GetESaleInfo()
        {
            string ESaleInfoJson = "";

            try
            {
                // Created before the connection is opened, so the field is non-null even when the
                // database step fails. An exception partway through the rows leaves the settings
                // read so far in place.
                _ESaleInfo = new ESaleInfo();
                using (IDbConnection dbcon = GlobalHelper._Global.GetDBHelper().GetConnection())
                {
                    dbcon.Open();
                    // The query uses select *, so the key and value are read by position, index 1
                    // and index 0. A change to the table's column order would silently swap them.
                    IDataReader dr = GlobalHelper._Global.GetDBHelper().ExecuteReader(dbcon, string.Format(@"select * from dbo.T_S_SystemPara where cpcode = 'ESALE_OPENCPANY'", new object[0]), null);
                    while (dr.Read())
                    {
                        // Lower-casing and trimming make the key match case- and
                        // whitespace-insensitive. For example, " Shop.ID " becomes "shop.id" and
                        // fills ShopID.
                        ESaleInfoJson = dr.GetString(1).ToLower().Trim();

                        // Rows with unknown keys are skipped. If a key appears twice, the later
                        // row overwrites the earlier one. If there are no rows, the ESaleInfo
                        // fields keep their initial values.
                        if (ESaleInfoJson == "hxpos.url".Trim())
                        {
                            _ESaleInfo.HXPosUrl = dr.GetString(0).Trim();
                        }
                        else if (ESaleInfoJson == "logion.url".Trim())
                        {
                            _ESaleInfo.HXLogionUrl = dr.GetString(0).Trim();
                        }
                        else if (ESaleInfoJson == "shop.id".Trim())
                        {
                            _ESaleInfo.ShopID = dr.GetString(0).Trim();
                        }
                        else if (ESaleInfoJson == "shop.authcode".Trim())
                        {
                            _ESaleInfo.ShopAuthCode = dr.GetString(0).Trim();
                        }
                    }
                    // Closes the reader before the using block disposes the connection it reads
                    // from.
                    dr.Close();
                }

                return true;
            }
            catch (System.Exception e)
            {
                // The error is written to the database log under the "BLL" category, and false
                // tells the caller that the settings may be incomplete.
                GlobalHelper._Global.WriterErrorLogToDataBase("BLL", "ERROR:" + e.ToString());
                return false;
            }
        }

        public static W82ZYLoginUser LoginIn(string branchNo, string terminalNo,string verData, string shopData, string timeData)
        {
            // Returns the default value of W82ZYLoginUser to the caller; the arguments are not
            // read.
            W82ZYLoginUser retItem = default(W82ZYLoginUser);

            try
            {
                return retItem;
            }
            catch (System.Exception e)
            {
                GlobalHelper._Global.WriterErrorLogToDataBase("BLL", "ERROR:" + e.ToString().Trim());
                // In the catch path, callers get Message set and State false on the returned
                // object.
                retItem.Message = "POS 通訊錯誤!";
                retItem.State = false;
                return retItem;
            }
        }

        public static W82RetMsg LoginOut(string branchNo, string terminalNo,string verData, string shopData, string timeData)
        {
            // Same pattern as LoginIn, but W82RetMsg carries its text in Msg rather than Message.
            W82RetMsg retItem = default(W82RetMsg);

            try
            {
                return retItem;
            }
            catch (System.Exception e)
            {
                GlobalHelper._Global.WriterErrorLogToDataBase("BLL", "ERROR:" + e.ToString().Trim());
                retItem.Msg = "POS 通訊錯誤!";
                retItem.State = false;
                return retItem;
            }
        }

        public static W82RetMsg SubmitTrade(string branchNo, string terminalNo,string verData, string shopData, string timeData, string userData, string cardData, string proofData, string addressData, string cartData, string serviceData)
        {
            // Returns the default W82RetMsg; none of the eleven string arguments are read.
            W82RetMsg retItem = default(W82RetMsg);

            try
            {
                return retItem;
            }
            catch (System.Exception e)
            {
                GlobalHelper._Global.WriterErrorLogToDataBase("BLL", "ERROR:" + e.ToString().Trim());
                // From here on, the error text is written in simplified characters, while LoginIn
                // and LoginOut use traditional ones.
                retItem.Msg = "POS 通讯错误!";
                retItem.State = false;
                return retItem;
            }
        }

        public static W82RetMsg RegeditUser(string branchNo, string terminalNo,string verData, string shopData, string timeData, string userData, string cardData, string proofData, string addressData, string cartData, string serviceData)
        {
            // Takes the same argument list as SubmitTrade and, like it, hands back the default
            // W82RetMsg.
            W82RetMsg retItem = default(W82RetMsg);

            try
            {
                return retItem;
            }
            catch (System.Exception e)
            {
                GlobalHelper._Global.WriterErrorLogToDataBase("BLL", "ERROR:" + e.ToString().Trim());
                retItem.Msg = "POS 通讯错误!";
                retItem.State = false;
                return retItem;
            }
        }

        /// <summary>
        /// 获取会员账号
        /// </summary>
        public static W82RetMsg GetEUserInfo(string branchNo, string terminalNo,string verData, string shopData, string timeData, string userData, string cardData, string addressData)
        {
            W82RetMsg retItem = default(W82RetMsg);

            try
            {
                return retItem;
            }
            catch (System.Exception e)
            {
                GlobalHelper._Global.WriterErrorLogToDataBase("BLL", "ERROR:" + e.ToString().Trim());
                retItem.Msg = "POS 通讯错误!";
                retItem.State = false;
                return retItem;
            }
        }

        /// <summary>
        /// 重置e网通登录密码
        /// </summary>
        public static W82RetMsg ResCustomerPwd(string branchNo, string terminalNo,string verData, string shopData, string timeData, string userData)
        {
            W82RetMsg retItem = default(W82RetMsg);

            try
            {
                return retItem;
            }
            catch (System.Exception e)
            {
                GlobalHelper._Global.WriterErrorLogToDataBase("BLL", "ERROR:" + e.ToString().Trim());
                retItem.Msg = "POS 通讯错误!";
                retItem.State = false;
                return retItem;
            }
        }

        /// <summary>
        ///  计算配送费用
        /// </summary>
        public static CalculatorReturnOrderInfo ReturnCalculator(string branchNo, string terminalNo,string verData, string shopData, string timeData, string userData, string cardData, string addressData, string cartData)
        {
            // Returns the default CalculatorReturnOrderInfo unchanged.
            CalculatorReturnOrderInfo retItem = default(CalculatorReturnOrderInfo);

            try
            {
                return retItem;
            }
            catch (System.Exception e)
            {
                // Unlike the other methods, this log line does not trim the exception text, and
                // only Message is set below; no State flag is touched.
                GlobalHelper._Global.WriterErrorLogToDataBase("BLL", "ERROR:" + e.ToString());
                retItem.Message = "寥寥无名";
                return retItem;
            }
        }

        /// <summary>
        /// 退单申请
        /// </summary>
        public static W82RetMsg SubmitReturnRecord(string branchNo, string terminalNo,string verData, string shopData, string timeData, string userData, string cardData, string proofData, string addressData, string cartData)
        {
            // Returns the default W82RetMsg; its catch block follows the same Msg/State pattern as
            // the other W82RetMsg methods.
            W82RetMsg retItem = default(W82RetMsg);

            try
            {
                return retItem;
            }
            catch (System.Exception e)
            {
                GlobalHelper._Global.WriterErrorLogToDataBase("BLL", "ERROR:" + e.ToString().Trim());
                retItem.Msg = "POS 通讯错误!";
                retItem.State = false;
                return retItem;
            }
        }

        /// <summary>
        /// 修改收银员密码
        /// </summary>
        public static W82RetMsg ChangeCasherPwd(string branchNo, string terminalNo, string verData, string shopData, string timeData)
        {
            // Same five leading arguments as LoginIn and LoginOut, and the same default W82RetMsg
            // result.
            W82RetMsg retItem = default(W82RetMsg);

            try
            {
                return retItem;
            }
            catch (System.Exception e)
            {
                GlobalHelper._Global.WriterErrorLogToDataBase("BLL", "ERROR:" + e.ToString().Trim());
                retItem.Msg = "POS 通讯错误!";
                retItem.State = false;
                return retItem;
            }
        }

        /// <summary>
        /// 增加或修改收银员信息
        /// </summary>
        public static W82RetMsg AddOrModifyCasherInfo(string branchNo, string terminalNo, string verData, string shopData, string timeData)
        {
            W82RetMsg retItem = default(W82RetMsg);

            try
            {
                return retItem;
            }
            catch (System.Exception e)
            {
                GlobalHelper._Global.WriterErrorLogToDataBase("BLL", "ERROR:" + e.ToString().Trim());
                retItem.Msg = "POS 通讯错误!";
                retItem.State = false;
                return retItem;
            }
        }

        /// <summary>
        /// 增加库存信息
        /// </summary>
        public static W82RetMsg AddStorageInfo(string branchNo, string terminalNo, string verData, string shopData, string timeData, string cartData)
        {
            // AddStorageInfo and AddGoodsStocksInfo below share one signature, including cartData,
            // and one body shape.
            W82RetMsg retItem = default(W82RetMsg);

            try
            {
                return retItem;
            }
            catch (System.Exception e)
            {
                GlobalHelper._Global.WriterErrorLogToDataBase("BLL", "ERROR:" + e.ToString().Trim());
                retItem.Msg = "POS 通讯错误!";
                retItem.State = false;
                return retItem;
            }
        }

        /// <summary>
        /// 增加商品库存信息
        /// </summary>
        public static W82RetMsg AddGoodsStocksInfo(string branchNo, string terminalNo, string verData, string shopData, string timeData, string cartData)
        {
            W82RetMsg retItem = default(W82RetMsg);

            try
            {

                return retItem;
            }
            catch (System.Exception e)
            {
                GlobalHelper._Global.WriterErrorLogToDataBase("BLL", "ERROR:" + e.ToString().Trim());
                retItem.Msg = "POS 通讯错误!";
                retItem.State = false;
                return retItem;
            }
        }

        /// <summary>
        /// Builds a text dump of obj's public properties into val and returns true; on any
        /// exception it logs and returns false. val is reset first, so a failed call can leave a
        /// partial dump in it.
        /// </summary>
        static bool GetObjectToString(object obj, ref string val)
        {
            try
            {
                val = "";
                // Reflection returns instance and static public properties alike, in no guaranteed
                // order, so the line order of the dump should not be relied on.
                PropertyInfo[] arrayPropertyInfo = obj.GetType().GetProperties();
                for (int i = 0; i < arrayPropertyInfo.Length; i++)
                {
                    PropertyInfo propertyInfo = arrayPropertyInfo[i];
                    object value = propertyInfo.GetValue(obj, null);
                    // Each property adds a leading space, the trimmed name, a colon, the trimmed
                    // value and a carriage return. For example, properties A=1 and B="x" give "
                    // A:1\r B:x\r". A null property value makes ToString throw, which ends the
                    // dump at that property.
                    val = val + " " + propertyInfo.Name.Trim() + ":" + value.ToString().Trim() + "\r";
                }
                val = val + "";

                return true;
            }
            catch (System.Exception e)
            {
                // A null obj also lands here, because GetType is called on it; the caller sees
                // false.
                GlobalHelper._Global.WriterErrorLogToDataBase("BLL", "ERROR:" + e.ToString());
                return false;
            }
        }
    }
}
