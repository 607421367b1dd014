/*
 * Reads stored-value card accounts for a date window into card records and routes card sale-flow
 * queries by the configured product type. GetVipAccountInfo opens a connection from the shared
 * global helper, builds a date-filtered SELECT over the account table and maps each row into a new
 * W82SaveCardInfo that is appended to the caller's list. GetCardSaleFlowOf20150410 reads the
 * product type from the global middleware arguments and hands the call to one of two sale-flow
 * methods, or returns an error code.
 */
using System.Collections.Generic;
using System.Data;
using Tiger.MiddleWare.Models;

namespace Tiger.MiddleWare.Service.BLL
{
    public partial class SaveCardHelper
    {
        /// <summary>
        /// Appends one card per matching row to cards and returns true, including when no rows
        /// match. It returns false when either date fails to parse or when any exception is thrown.
        /// Rows added before a failure stay in the list.
        /// </summary>
        static bool GetVipAccountInfo(ref List<W82SaveCardInfo> cards, object startDate, object endDate, bool isSendCard)
        {
            try
            {
                long start, end;
                // Both bounds must parse as long. For example, "20150401" and "20150430" pass,
                // while null, "" or "2015-04-01" make the method return false before any database
                // access.
                if (!long.TryParse(System.Convert.ToString(startDate), out start) || !long.TryParse(System.Convert.ToString(endDate), out end))
                    return false;

                // The using blocks dispose the reader and then the connection, including when
                // mapping throws partway through.
                using (IDbConnection connection = GlobalHelper._Global.SaveCardConnection())
                {
                    connection.Open();

                    // "1=1" lets each filter below start with AND.
                    string sql = "SELECT * FROM T1953_VIPAccount WHERE 1=1 ";

                    // isSendCard chooses the column: CreateDate when true, OperDate when false.
                    // Both bounds are inclusive and are compared against fn_date2int_my of that
                    // column.
                    if (isSendCard)
                        sql += string.Format(" AND Tiger2014.dbo.fn_date2int_my(CreateDate) >= {0} AND Tiger2014.dbo.fn_date2int_my(CreateDate) <= {1} ", start, end);
                    else
                        sql += string.Format(" AND Tiger2014.dbo.fn_date2int_my(OperDate) >= {0} AND Tiger2014.dbo.fn_date2int_my(OperDate) <= {1} ", start, end);

                    using (IDataReader reader = GlobalHelper._Global.SaveCardExecuteReader(connection, sql, null))
                    {
                        // Each record is added and then replaced with a fresh instance, so list
                        // entries never share one object.
                        W82SaveCardInfo vip = new W82SaveCardInfo();

                        while (reader.Read())
                        {
                            vip.CardNo = reader["VIPNO"] as string;
                            vip.CardName = reader["VIPNAME"] as string;
                            vip.Mobile = reader["VIPMOBILE"] as string;
                            vip.CardType = reader["VIPKIND"] as string;
                            vip.BirthdayType = reader["VIPBIRTHTYPE"] as string;
                            vip.VipSex = reader["VIPSEX"] as string;
                            vip.AccountNo = reader["VIPACCOUNTNO"] as string;

                            vip.VipIDNo = reader["VIPIDENTITYNO"] as string;
                            vip.VipTelphone = reader["VIPTELEPHONE"] as string;
                            // Positional reads such as 15, 23 and 26–44 rely on the column order
                            // returned by SELECT *. A change to the table layout shifts these
                            // fields without any error.
                            vip.AcceptMessage = reader[15] as string;
                            vip.VipZip = reader["VIPZIP"] as string;
                            vip.VipEmail = reader["VIPEMAIL"] as string;
                            vip.VipAddress = reader["VIPADDRESS"] as string;
                            vip.ParentVip = reader["VIPPARENT"] as string;
                            vip.SalesManNo = reader["FSALESMANNO"] as string;

                            vip.Income = reader["VIPINCOME"] as string;
                            vip.Workspace = reader["VIPWORKSPACE"] as string;
                            vip.Vehicle = reader["VIPVEHICLE"] as string;
                            vip.Interests = reader[23] as string;
                            vip.BirthdayYL = reader["VIPBIRTHYL"] as string;
                            vip.AddAmount = reader["VIPADDAMOUNT"] as string;
                            vip.Other3 = reader["F3"] as string;

                            decimal residualAmount;
                            // BALANCE is read with "as string", so a null or non-string value
                            // gives null and fails TryParse. That row is still added, with State
                            // false and Message set instead of ResidualAmount.
                            if (decimal.TryParse(reader["BALANCE"] as string, out residualAmount))
                            {
                                vip.ResidualAmount = residualAmount;
                                vip.State = true;
                            }
                            else
                            {
                                vip.Message = "金额格式错误!";
                                vip.State = false;
                            }

                            // These fields go through the GetFieldInt32 extension by ordinal
                            // rather than by column name.
                            vip.VipTax = reader.GetFieldInt32(26);
                            vip.VipConsAmount = reader.GetFieldInt32(27);
                            vip.VipConsCount = reader.GetFieldInt32(28);
                            vip.VipAdjustIntegral = reader.GetFieldInt32(29);
                            vip.InitAmount = reader.GetFieldInt32(30);
                            vip.PaidAmount = reader.GetFieldInt32(31);
                            vip.ResidualIntegral = reader.GetFieldInt32(8);

                            vip.VipStatus = reader["VIPSTATUS"] as string;
                            vip.PassWord = reader["VIPPASSWORD"] as string;
                            vip.LastDate = reader.GetFieldInt32(33);
                            vip.CreateID = reader["CreateID"] as string;
                            vip.CreateBranch = reader["CreateBranch"] as string;
                            vip.CreateShoptype = reader["CreateShoptype"] as string;
                            vip.OperID = reader["OperID"] as string;
                            vip.LastUpgrade = reader["LastUpgrade"] as string;
                            // A null or non-DateTime OperDate becomes default(DateTime), which is
                            // DateTime.MinValue.
                            vip.OperDate = reader["OperDate"] as System.DateTime? ?? default(System.DateTime);

                            vip.Num1 = reader.GetFieldInt32(35);
                            vip.Num2 = reader.GetFieldInt32(36);
                            vip.Num3 = reader.GetFieldInt32(37);

                            vip.Other1 = reader["VIPOTHER1"] as string;
                            vip.Other2 = reader["VIPOTHER2"] as string;

                            vip.StartDate = reader.GetFieldInt32(3);
                            vip.EndDate = reader.GetFieldInt32(4);
                            vip.Birthday = reader.GetFieldInt32(6);
                            vip.CreateDate = reader.GetFieldInt32(44);

                            cards.Add(vip);

                            vip = new W82SaveCardInfo();
                        }
                    }
                }

                // Reached only after every row has been read and both resources have been
                // disposed.
                return true;
            }
            catch (System.Exception ex)
            {
                // The exception's full text is logged, and false is returned to the caller.
                WriteLogMananger.WriteLog(GlobalHelper._Global, "GetVipCounponInfo Exception", "Exception:" + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// The date strings and card ID are passed through unchanged to whichever sale-flow method
        /// is chosen. Their format is not checked here.
        /// </summary>
        public static string GetCardSaleFlowOf20150410(string cardID, string startDate, string endDate)
        {
            Tiger.Utility.Product.ProductType pt = GlobalHelper._Global._MiddleWareArgs.ProductType;
            // The INVT product types split into two groups. P1, P2, P3, P4, P8, P9, P14, P66 and
            // P65 use GetSaveCardSaleFlow, while P15, P12, P11, P100, P52 and P31 use
            // GetVipAccountSaleFlow.
            switch (pt)
            {
                case Tiger.Utility.Product.ProductType.P1INVT:
                case Tiger.Utility.Product.ProductType.P2INVT:
                case Tiger.Utility.Product.ProductType.P3INVT:
                case Tiger.Utility.Product.ProductType.P4INVT:
                case Tiger.Utility.Product.ProductType.P8INVT:
                case Tiger.Utility.Product.ProductType.P9INVT:
                case Tiger.Utility.Product.ProductType.P14INVT:
                case Tiger.Utility.Product.ProductType.P66INVT:
                case Tiger.Utility.Product.ProductType.P65INVT:
                    return GetSaveCardSaleFlow(cardID, startDate, endDate);
                case Tiger.Utility.Product.ProductType.P15INVT:
                case Tiger.Utility.Product.ProductType.P12INVT:
                case Tiger.Utility.Product.ProductType.P11INVT:
                case Tiger.Utility.Product.ProductType.P100INVT:
                case Tiger.Utility.Product.ProductType.P52INVT:
                case Tiger.Utility.Product.ProductType.P31INVT:
                    return GetVipAccountSaleFlow(cardID, startDate, endDate);
                case Tiger.Utility.Product.ProductType.P5INVT:
                case Tiger.Utility.Product.ProductType.P6INVT:
                case Tiger.Utility.Product.ProductType.P7INVT:
                case Tiger.Utility.Product.ProductType.P10INVT:
                case Tiger.Utility.Product.ProductType.P13INVT:
                // P5, P6, P7, P10 and P13 share this branch with every unlisted type, so each of
                // them gets "-3001" without querying anything.
                default:
                    return "-3001";
            }
        }
    }
}
