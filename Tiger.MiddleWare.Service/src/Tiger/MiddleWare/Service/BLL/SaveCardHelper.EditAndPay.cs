/*
 * Updates a stored-value card record and runs a card payment through a stored procedure, each
 * inside a middleware transaction. EditSaveCardInfo turns tab-separated column names and values
 * into a parameterized UPDATE keyed on CardID. The target table of that UPDATE depends on the
 * product type read from the global middleware arguments. SaveCardPay applies its own product-type
 * gate, then hands the work to SavingCardPay, which calls SP_CARD_POS_PAY2 and commits or rolls
 * back based on the procedure's output result code. Failures come back in the W82RetMsg State and
 * Msg fields instead of being thrown, and each database step uses the same _Global sequence: begin
 * transaction, execute, then commit or roll back.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Tiger.MiddleWare.Models;
using Tiger.Utility.Product;
using Tiger.Utility;
using static Tiger.MiddleWare.Service.GlobalHelper;
using Product = Tiger.Utility.Product;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using System.Xml.Serialization;

namespace Tiger.MiddleWare.Service.BLL
{
    /// <summary>
    /// 储值卡
    /// </summary>
    public partial class SaveCardHelper
    {
        #region 储值卡

        /// <summary>
        ///  修改
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static MiddleWare.Models.W82RetMsg EditSaveCardInfo(
            string columnsNames, 
            string columnsValues,
            string cardID)
        {
            // Every early exit below sets State to false and puts a short message in Msg before
            // returning, without touching the database.
            var _ret = new W82RetMsg();
            if (columnsNames.IsNullOrWhiteSpace())
            {
                _ret.State = false;
                _ret.Msg = "缺少参数";
                return _ret;
            }
            if (columnsValues.IsNullOrWhiteSpace())
            {
                _ret.State = false;
                _ret.Msg = "缺少参数";
                return _ret;
            }
            if (cardID.IsNullOrWhiteSpace())
            {
                _ret.State = false;
                _ret.Msg = "缺少参数";
                return _ret;
            }

            string[] columnArr = null, valueArr = null;
            // Names and values are paired by position. For example, "Name\tPhone" with "Tom\t123"
            // gives Name=Tom and Phone=123.
            columnArr = columnsNames.Split('\t');
            valueArr = columnsValues.Split('\t');
            if (columnArr == null || columnArr.Count() == 0)
            {
                _ret.State = false;
                _ret.Msg = "缺少参数";
                return _ret;
            }
            if (valueArr == null || valueArr.Count() == 0)
            {
                _ret.State = false;
                _ret.Msg = "缺少参数";
                return _ret;
            }
            // The counts must match because the loop reads valueArr[i] for each columnArr[i]. A
            // trailing tab in only one input adds an empty element and fails this check.
            if (columnArr.Count() != valueArr.Count())
            {
                _ret.State = false;
                _ret.Msg = "该方法的数据库描述则和不一致";
                return _ret;
            }
            string _sqlCmdStr = "";
            _sqlCmdStr = " UPDATE ";

            // The product type selects the table. One group updates dbo.X32IntegralRuleSet, the
            // other dbo.SaveCardInfo, and any other type is rejected before SQL is built.
            Product.ProductType _sysProduct = CommonHelper.GetProdutType(_Global._MiddleWareArgs);
            switch (_sysProduct)
            {
                case Product.ProductType.Standard:
                case Product.ProductType.Supermarket:
                case Product.ProductType.Pharmacy:
                case Product.ProductType.ChainStore:
                case Product.ProductType.Window:
                case Product.ProductType.Lifestyle:
                case Product.ProductType.Apparel:
                case Product.ProductType.PetShop:
                case Product.ProductType.MobilePhone:
                    {
                        _sqlCmdStr = _sqlCmdStr + "dbo.X32IntegralRuleSet SET ";
                        break;
                    }
                case Product.ProductType.GuilinPharmacy:
                case Product.ProductType.Laser:
                case Product.ProductType.Hospital:
                case Product.ProductType.Jewelry:
                case Product.ProductType.IMEI:
                case Product.ProductType.Optical:
                    {
                        _sqlCmdStr = _sqlCmdStr + "dbo.SaveCardInfo SET ";
                        break;
                    }
                case Product.ProductType.Tobacco:
                case Product.ProductType.Tea:
                case Product.ProductType.Express:
                case Product.ProductType.GuiLinTrdtional:
                case Product.ProductType.WCF_Product:
                // The explicitly listed types share the default branch, so they are rejected the
                // same way as unlisted ones.
                default:
                    {
                        _ret.State = false;
                        _ret.Msg = "未支持的产品类型";
                        return _ret;
                    }
            }

            // Each kept column gets a parameter named after itself. Values therefore never enter
            // the SQL text.
            var _ParameterList = new List<SqlParameter>();
            for (int i = 0; columnArr.Count() > i; i++)
            {
                // A blank name is skipped along with the value at the same index. Because both
                // arrays share i, the later pairs stay aligned.
                if (columnArr[i].IsNullOrWhiteSpace())
                {
                    continue;
                }
                // Column names are concatenated directly into the statement, so any character
                // other than a letter, digit or underscore rejects the whole call.
                if (!columnArr[i].All(ch => char.IsLetterOrDigit(ch) || ch == '_'))
                {
                    _ret.State = false;
                    _ret.Msg = "字段名称无效";
                    return _ret;
                }
                // With Name and Phone the text grows to " UPDATE dbo.SaveCardInfo SET Name =
                // @Name,Phone = @Phone," and the trailing comma is removed after the loop.
                _sqlCmdStr = _sqlCmdStr + columnArr[i] + @" = @" + columnArr[i] + @",";
                _ParameterList.Add(new SqlParameter("@" + columnArr[i], valueArr[i]));
            }
            // The key parameter is added after the column parameters and is used only by the WHERE
            // clause.
            _ParameterList.Add(new SqlParameter("@CardID", cardID));
            // Drops the last character, which is the comma after the final assignment.
            _sqlCmdStr = _sqlCmdStr.Substring(0, _sqlCmdStr.Length - 1);
            _sqlCmdStr = _sqlCmdStr + @" WHERE CardID = @CardID ";

            IDbTransaction _tran = null;
            try
            {
                // The transaction opens only after validation and SQL building have finished, so
                // rejected input never starts one.
                _tran = _Global.MiddleWareBeginTransaction();

                _Global.MiddleWareExecuteNonQuery(_tran, _sqlCmdStr, _ParameterList.ToArray());
                _tran.Commit();

                return _ret;
            }
            catch(Exception ex)
            {
                // Msg carries the full exception text. Rollback is attempted only if
                // BeginTransaction returned, because a failure there leaves _tran null.
                _ret.Msg = "修改储值卡信息失败" + ex.ToString();
                if (_tran != null)
                {
                    _Global.MiddleWareRollBackTransaction(_tran);
                }
                _ret.State = false;
                return _ret;
            }
        }



        /// <summary>
        /// 储值卡消费成功出单
        /// </summary>
        /// <param name="accountId">账号</param>
        /// <param name="cardId">卡号</param>
        /// <param name="payDate">日期</param>
        /// <param name="voucherNo">消费单据号</param>
        /// <param name="branchNo">门店号</param>
        /// <param name="payAmt">金额</param>
        /// <param name="residualAmount">余额</param>
        /// <param name="pwd">密码</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static MiddleWare.Models.W82RetMsg SaveCardPay(
            string accountId, string cardId, string payDate, string voucherNo, string branchNo, decimal payAmt, decimal residualAmount,
            string pwd)
        {
            var _ret = new W82RetMsg();

            // The types accepted here cover both groups that EditSaveCardInfo routes to its two
            // tables.
            Product.ProductType _sysProduct = CommonHelper.GetProdutType(_Global._MiddleWareArgs);
            switch (_sysProduct)
            {
                case Product.ProductType.Standard:
                case Product.ProductType.Supermarket:
                case Product.ProductType.Pharmacy:
                case Product.ProductType.ChainStore:
                case Product.ProductType.Window:
                case Product.ProductType.Lifestyle:
                case Product.ProductType.GuilinPharmacy:
                case Product.ProductType.Laser:
                case Product.ProductType.Apparel:
                case Product.ProductType.Hospital:
                case Product.ProductType.Jewelry:
                case Product.ProductType.IMEI:
                case Product.ProductType.PetShop:
                case Product.ProductType.MobilePhone:
                case Product.ProductType.Optical:
                    {
                        // The string arguments are passed into SavingCardPay's Object parameters,
                        // and the result is returned unchanged.
                        return SavingCardPay(accountId, cardId, payDate, voucherNo, branchNo
                            , payAmt, residualAmount, pwd
                           );
                    }
                case Product.ProductType.Tobacco:
                case Product.ProductType.Tea:
                case Product.ProductType.Express:
                case Product.ProductType.GuiLinTrdtional:
                case Product.ProductType.WCF_Product:
                default:
                    {
                        // Unsupported types break out of the switch and reach the shared return
                        // below.
                        _ret.State = false;
                        _ret.Msg = "未支持的产品类型";
                        break;
                    }
            }
            return _ret;
        }

        //<summary>
        //储值卡消费成功出单
        //</summary>
        //<param name="accountId">账号</param>
        //<param name="cardId">卡号</param>
        //<param name="payDate">日期</param>
        //<param name="voucherNo">消费单据号</param>
        //<param name="branchNo">门店号</param>
        //<param name="payAmt">金额</param>
        //<param name="residualAmount">余额</param>
        //<param name="pwd">密码</param>
        //<returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
            private static MiddleWare.Models.W82RetMsg SavingCardPay(
            Object accountId, Object cardId, Object payDate, Object voucherNo, Object branchNo, decimal payAmt,decimal residualAmount,
            Object pwd
            )
        {
            // The transaction is declared outside try so the catch block can roll it back.
            IDbTransaction _tran = null;
            var _ret = new W82RetMsg();
            try
            {
                // CardID and Pwd are sized to the length of the given strings, so their values fit
                // exactly. VoucherNo and BranchNo use fixed sizes of 14 and 6, and a null argument
                // throws here and is handled by the catch.
                var _CardID = new SqlParameter("@CardID", SqlDbType.Char, cardId.ToString().Length);
                var _PayDate = new SqlParameter("@PayDate", SqlDbType.DateTime);
                var _Money = new SqlParameter("@Amt", SqlDbType.Decimal);
                var _Balance = new SqlParameter("@Balance", SqlDbType.Decimal);
                var _Password = new SqlParameter("@Pwd", SqlDbType.Char, pwd.ToString().Length);
                var _VoucherNo = new SqlParameter("@VoucherNo", SqlDbType.Char, 14);
                var _BranchNo = new SqlParameter("@BranchNo", SqlDbType.Char, 6);
                var _ResultCode = new SqlParameter("@ResultCode", SqlDbType.Int);
                var _Message = new SqlParameter("@Message", SqlDbType.VarChar, 512);
                // All nine parameters go to the procedure, including the output ones that are read
                // back after execution.
                var _ParameterList = new SqlParameter[]
                { 
                    _CardID,_Money,_Password,_VoucherNo,_PayDate,_Balance,_ResultCode,_Message,_BranchNo
                };


                // Balance, ResultCode and Message are filled in by the procedure rather than
                // supplied by the caller.
                _Balance.Direction = ParameterDirection.Output;

                _CardID.Value = cardId.ToString();
                _Money.Value = payAmt;
                _Password.Value = pwd.ToString();
                _PayDate.Value = payDate;
                _VoucherNo.Value = voucherNo.ToString();
                _BranchNo.Value = branchNo.ToString();
                _ResultCode.Direction = ParameterDirection.Output;
                _Message.Direction = ParameterDirection.Output;
                 // The transaction begins only after every input value has been assigned.
                 _tran=  _Global.MiddleWareBeginTransaction();
                // The procedure name is passed as the command text and runs inside the open
                // transaction.
                _Global.MiddleWareExecuteNonQuery(_tran, "SP_CARD_POS_PAY2", _ParameterList);
                // Msg takes the procedure's message whatever the outcome.
                _ret.Msg = _Message.Value.ToString();
                // Any result code other than "0" sets State to true and commits. A code of "0"
                // rolls back and sets State to false.
                if (_ResultCode.Value.ToString() != "0")
                {
                    _ret.State = true;
                    _tran.Commit();
                }
                else
                {
                    _Global.MiddleWareRollBackTransaction(_tran);
                    _ret.State = false;
                }

                return _ret;
            }
            catch (Exception ex)
            {
                // Msg gets a prefix followed by the exception text. State is not assigned here, so
                // it stays as W82RetMsg was constructed.
                _ret.Msg = "获取储值卡" + ex.ToString();
                if (_tran != null)
                {
                    _Global.MiddleWareRollBackTransaction(_tran);
                }
                return _ret;
            }
        }

        #endregion

    }
}
