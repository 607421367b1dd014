/*
 * Loads one row of the vip_account table by its ID into a W82SaveCardInfo that the caller passes
 * by reference. Columns are copied by ordinal position into the matching card fields. State
 * becomes true only when the balance text in column 9 parses as a decimal. A missing row, a failed
 * parse or any exception leaves State false with a Message set, and errors never escape: they are
 * logged through GlobalHelper._Global.WriteLog and turned into that failure state.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Tiger.MiddleWare.Models;
using Tiger.Utility;

namespace Tiger.MiddleWare.Service.BLL
{
    /// <summary>
    /// 储值卡服务
    /// </summary>
    public partial class SaveCardHelper
    {
        /// <summary>
        /// Fills cardInfo in place from the vip_account row whose ID equals cardId. Because of ref,
        /// every field assigned before a failure stays assigned in the caller's variable, so a
        /// partly filled card can come back together with State false. cardId reaches SqlParameter
        /// as an object, so the parameter's SQL type is inferred from its runtime value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void GetVipAccountInfo(ref W82SaveCardInfo cardInfo, object cardId)
        {
            // The try covers opening the connection, running the query and every cast, so database
            // errors and cast failures from any column all land in the single catch below.
            try
            {
                decimal residual;
                // Both using blocks dispose the reader and the connection before the catch runs,
                // including when a cast throws partway through the row.
                using (IDbConnection connection = GlobalHelper._Global.ERPConnection())
                {
                    connection.Open();
                    // The ID is bound as @id rather than placed in the SQL text. The query selects
                    // every column, so the ordinals 0 through 47 below depend on the table's
                    // column order.
                    using (IDataReader dataReader = GlobalHelper._Global.ExecuteReader(connection, "select * from vip_account with(nolock) where  ID = @id", new IDbDataParameter[]
                    {
                   new SqlParameter("@id", cardId)
                    }))
                    {
                        // Only the first returned row is read. When the query yields no row, the
                        // else branch sets the not-found state.
                        if (dataReader.Read())
                        {
                            // Column 0 has no null check, so a NULL card number makes the string
                            // cast throw and the catch reports a general failure.
                            cardInfo.CardNo = (string)dataReader.GetValue(0);
                            // For nullable columns a NULL leaves the card field untouched rather
                            // than clearing it, so a value already present on cardInfo survives.
                            if (!dataReader.IsDBNull(1))
                            {
                                cardInfo.CardName = (string)dataReader.GetValue(1);
                            }
                            if (!dataReader.IsDBNull(2))
                            {
                                cardInfo.Mobile = (string)dataReader.GetValue(2);
                            }
                            if (!dataReader.IsDBNull(3))
                            {
                                cardInfo.StartDate = (DateTime)dataReader.GetValue(3);
                            }
                            if (!dataReader.IsDBNull(4))
                            {
                                cardInfo.EndDate = (DateTime)dataReader.GetValue(4);
                            }
                            if (!dataReader.IsDBNull(5))
                            {
                                cardInfo.CardType = (string)dataReader.GetValue(5);
                            }
                            if (!dataReader.IsDBNull(6))
                            {
                                cardInfo.Birthday = (DateTime)dataReader.GetValue(6);
                            }
                            if (!dataReader.IsDBNull(7))
                            {
                                cardInfo.BirthdayYL = (string)dataReader.GetValue(7);
                            }
                            // GetInt32 is called without a null check on columns 8, 26 to 31 and
                            // 35 to 37. A NULL in any of them throws and ends as State false
                            // through the catch. GetInt32 does not convert other column types, so
                            // these columns must be int in the table.
                            cardInfo.ResidualIntegral = dataReader.GetInt32(8);
                            if (!dataReader.IsDBNull(10))
                            {
                                cardInfo.AccountNo = (string)dataReader.GetValue(10);
                            }
                            // Reset before TryParse so that a failed parse leaves residual at zero.
                            // residual is only assigned to ResidualAmount on success.
                            residual = 0m;
                            // Column 9 holds the balance as text, parsed with the current thread
                            // culture. "125.50" gives 125.50m and sets State true, while "abc" or
                            // an empty string fails and sets State false with the conversion
                            // message. Either way reading continues, so the later columns still
                            // fill in. A NULL here makes the string cast throw before TryParse
                            // runs.
                            if (decimal.TryParse((string)dataReader.GetValue(9), out residual))
                            {
                                cardInfo.ResidualAmount = residual;
                                // State true here is provisional: an exception from any later
                                // column sends control to the catch, which sets it back to false.
                                cardInfo.State = true;
                            }
                            else
                            {
                                cardInfo.Message = "储值卡余额转换失败！";
                                cardInfo.State = false;
                            }
                            if (!dataReader.IsDBNull(11))
                            {
                                cardInfo.VipSex = (string)dataReader.GetValue(11);
                            }
                            if (!dataReader.IsDBNull(12))
                            {
                                cardInfo.VipIDNo = (string)dataReader.GetValue(12);
                            }
                            if (!dataReader.IsDBNull(13))
                            {
                                cardInfo.BirthdayType = (string)dataReader.GetValue(13);
                            }
                            if (!dataReader.IsDBNull(14))
                            {
                                cardInfo.VipTelphone = (string)dataReader.GetValue(14);
                            }
                            if (!dataReader.IsDBNull(15))
                            {
                                cardInfo.AcceptMessage = (string)dataReader.GetValue(15);
                            }
                            if (!dataReader.IsDBNull(16))
                            {
                                cardInfo.VipAddress = (string)dataReader.GetValue(16);
                            }
                            if (!dataReader.IsDBNull(17))
                            {
                                cardInfo.VipZip = (string)dataReader.GetValue(17);
                            }
                            if (!dataReader.IsDBNull(18))
                            {
                                cardInfo.VipEmail = (string)dataReader.GetValue(18);
                            }
                            if (!dataReader.IsDBNull(19))
                            {
                                cardInfo.SalesManNo = (string)dataReader.GetValue(19);
                            }
                            if (!dataReader.IsDBNull(20))
                            {
                                cardInfo.ParentVip = (string)dataReader.GetValue(20);
                            }
                            if (!dataReader.IsDBNull(21))
                            {
                                cardInfo.Vehicle = (string)dataReader.GetValue(21);
                            }
                            if (!dataReader.IsDBNull(22))
                            {
                                cardInfo.Income = (string)dataReader.GetValue(22);
                            }
                            if (!dataReader.IsDBNull(23))
                            {
                                cardInfo.Interests = (string)dataReader.GetValue(23);
                            }
                            if (!dataReader.IsDBNull(24))
                            {
                                cardInfo.Workspace = (string)dataReader.GetValue(24);
                            }
                            if (!dataReader.IsDBNull(25))
                            {
                                cardInfo.VipStatus = (string)dataReader.GetValue(25);
                            }
                            // As with column 8, these six ordinals are read as int with no null
                            // guard. The sequence 26 to 31 must line up with the table's int
                            // columns in that order.
                            cardInfo.VipTax = dataReader.GetInt32(26);
                            cardInfo.VipConsAmount = dataReader.GetInt32(27);
                            cardInfo.VipConsCount = dataReader.GetInt32(28);
                            cardInfo.VipAdjustIntegral = dataReader.GetInt32(29);
                            cardInfo.InitAmount = dataReader.GetInt32(30);
                            cardInfo.PaidAmount = dataReader.GetInt32(31);
                            if (!dataReader.IsDBNull(32))
                            {
                                // AddAmount comes from column 32 as a string, unlike the integer
                                // amounts above, so no numeric parsing is applied to it here.
                                cardInfo.AddAmount = (string)dataReader.GetValue(32);
                            }
                            if (!dataReader.IsDBNull(33))
                            {
                                cardInfo.LastDate = (DateTime)dataReader.GetValue(33);
                            }
                            if (!dataReader.IsDBNull(34))
                            {
                                cardInfo.PassWord = (string)dataReader.GetValue(34);
                            }
                            // Num1 to Num3 follow the same unguarded GetInt32 rule as the other
                            // integer columns.
                            cardInfo.Num1 = dataReader.GetInt32(35);
                            cardInfo.Num2 = dataReader.GetInt32(36);
                            cardInfo.Num3 = dataReader.GetInt32(37);
                            if (!dataReader.IsDBNull(38))
                            {
                                cardInfo.Other1 = (string)dataReader.GetValue(38);
                            }
                            if (!dataReader.IsDBNull(39))
                            {
                                cardInfo.Other2 = (string)dataReader.GetValue(39);
                            }
                            if (!dataReader.IsDBNull(40))
                            {
                                cardInfo.Other3 = (string)dataReader.GetValue(40);
                            }
                            if (!dataReader.IsDBNull(41))
                            {
                                cardInfo.CreateShoptype = (string)dataReader.GetValue(41);
                            }
                            if (!dataReader.IsDBNull(42))
                            {
                                cardInfo.CreateBranch = (string)dataReader.GetValue(42);
                            }
                            if (!dataReader.IsDBNull(43))
                            {
                                cardInfo.CreateID = (string)dataReader.GetValue(43);
                            }
                            if (!dataReader.IsDBNull(44))
                            {
                                cardInfo.CreateDate = (DateTime)dataReader.GetValue(44);
                            }
                            if (!dataReader.IsDBNull(45))
                            {
                                cardInfo.LastUpgrade = (string)dataReader.GetValue(45);
                            }
                            if (!dataReader.IsDBNull(46))
                            {
                                cardInfo.OperID = (string)dataReader.GetValue(46);
                            }
                            if (!dataReader.IsDBNull(47))
                            {
                                // Column 47 is the last ordinal read; any columns the table has
                                // beyond it are ignored.
                                cardInfo.OperDate = (DateTime)dataReader.GetValue(47);
                            }
                        }
                        else
                        {
                            // With no row for cardId, the other fields stay exactly as the caller
                            // supplied them.
                            cardInfo.State = false;
                            cardInfo.Message = "未找到储值卡信息！";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The log receives the full exception text from ex.ToString(), stack trace
                // included, while the caller gets only a generic failure message.
                GlobalHelper._Global.WriteLog("获取会员储值卡信息", "查询会员储值卡信息出错:" + ex.ToString());
                cardInfo.State = false;
                // This overwrites any conversion message the balance parse may have set before the
                // exception.
                cardInfo.Message = "获取储值卡信息失败！";
            }
        }
    }
}
