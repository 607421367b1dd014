/*
 * Exposes stored-value card, recharge, points, VIP card and basic-data operations on the partial
 * service class by forwarding each call to a static helper: SaveCardHelper, VipCardHelper,
 * HLXSPortHelper or ElementaryHelper. Many card methods first run the same gate sequence against
 * shared static flags: GlobalHelper.MustUpGrade, then CheckRegister.UserRights, then
 * GlobalHelper.StopRights. The first gate that fails returns a failure result carrying the
 * matching ServiceReminds text, and the helper is never reached. The remaining methods, including
 * all HLXSPortHelper and ElementaryHelper calls, forward without any gate, so their checks, if
 * any, live in the helpers.
 */
using System;
using System.ServiceModel;
using Tiger.MiddleWare.Models;
using Tiger.MiddleWare.Service.BLL;

namespace Tiger.MiddleWare.Service
{
    /// <summary>
    /// 卡基本操作
    /// </summary>
    public abstract partial class MiddleWareBase : IMiddleWare
    {
        #region 卡
        /// <summary>
        /// 查询卡信息
        /// </summary>
        /// <param name="cardId">卡号</param>
        /// <returns>查询结果</returns>
        public virtual W82SaveCardInfo GetSaveCardInfo(string cardId)
        {
            // The result made here is only a placeholder: each failing gate replaces it with a
            // fresh failure object, and the success path returns the helper's object instead.
            W82SaveCardInfo sc = new W82SaveCardInfo();
            // The upgrade gate runs first, so when an upgrade is required and rights also fail,
            // the caller sees only the upgrade message.
            if (GlobalHelper.MustUpGrade)
            {
                sc = new W82SaveCardInfo();
                sc.State = false;
                sc.Message = ServiceReminds.RemindMustUpGrade;
                return sc;
            }
            // This check fails whenever UserRights is false, with no exemption; GetVipCardInfo
            // relaxes the same check.
            if (!CheckRegister.UserRights)
            {
                sc = new W82SaveCardInfo();
                sc.State = false;
                sc.Message = ServiceReminds.RemindRightCheckError;
                return sc;
            }
            // StopRights is reached only after the upgrade and rights gates have passed, so the
            // stop message appears only for an up-to-date, registered service.
            if (GlobalHelper.StopRights)
            {
                sc = new W82SaveCardInfo();
                sc.State = false;
                sc.Message = ServiceReminds.RemindStopRights;
                return sc;
            }
            // The card id goes to the helper unchanged; any handling of null or empty ids happens
            // there, not here.
            return SaveCardHelper.GetSaveCardInfo(cardId);
        }

        /// <summary>
        /// 储值卡消费
        /// </summary>
        /// <param name="accountId">付款帐号</param>
        /// <param name="cardId">储值卡号</param>
        /// <param name="payDate">时间</param>
        /// <param name="voucherNo">单号</param>
        /// <param name="branchNo">储值卡消费店面</param>
        /// <param name="payAmt">付款金额</param>
        /// <param name="residualAmount">剩余金额</param>
        /// <param name="pwd">密码</param>
        /// <returns>返回值</returns>
        public virtual W82RetMsg SaveCardPay(string accountId, string cardId, DateTime payDate, string voucherNo, string branchNo, decimal payAmt, decimal residualAmount, string pwd)
        {
            // The same three gates apply, but W82RetMsg carries its text in Msg rather than
            // Message.
            W82RetMsg msg = new W82RetMsg();

            if (GlobalHelper.MustUpGrade)
            {
                msg = new W82RetMsg();
                msg.State = false;
                msg.Msg = ServiceReminds.RemindMustUpGrade;
                return msg;
            }
            if (!CheckRegister.UserRights)
            {
                msg = new W82RetMsg();
                msg.State = false;
                msg.Msg = ServiceReminds.RemindRightCheckError;
                return msg;
            }
            if (GlobalHelper.StopRights)
            {
                msg = new W82RetMsg();
                msg.State = false;
                msg.Msg = ServiceReminds.RemindStopRights;
                return msg;
            }
            // payDate is turned into a 14-character string of four-digit year, month, day, 24-hour
            // hour, minute and second, each zero-padded, because the helper takes the time as
            // text. Both amounts and the password are passed through unchecked.
            return SaveCardHelper.SaveCardPay(accountId, cardId, payDate.ToString("yyyyMMddHHmmss"), voucherNo, branchNo, payAmt, residualAmount, pwd);
        }

        /// <summary>
        /// ICRM储值卡消费
        /// </summary>
        /// <param name="cardId">储值卡号</param>
        /// <param name="payDate">时间</param>
        /// <param name="voucherNo">单号</param>
        /// <param name="cashierNo">收银机号</param>
        /// <param name="payAmt">付款金额</param>
        /// <param name="pwd">密码</param>
        /// <param name="others">其他参数数组</param>
        /// <returns>返回值</returns>
        public virtual W82RetMsg ICRMSaveCardPay(string cardId, string payDate, string voucherNo, string cashierNo, decimal payAmt, string pwd, string[] others)
        {
            // Unlike SaveCardPay, this method runs none of the upgrade, rights or stop gates.
            // payDate is already a string and goes to the helper exactly as the caller sent it,
            // with no reformatting.
            return SaveCardHelper.ICRMSavePay(cardId, payDate, voucherNo, cashierNo, payAmt, pwd);
        }

        /// <summary>
        /// 修改储值卡信息
        /// </summary>
        /// <param name="columnsNames">修改列</param>
        /// <param name="columnsValues">修改值</param>
        /// <param name="cardID">卡Id</param>
        /// <returns>修改结果</returns>
        public virtual W82RetMsg EditSaveCardInfo(string columnsNames, string columnsValues, string cardID)
        {
            // The same gate sequence protects the edit, so no card row is changed while an upgrade
            // is pending, rights are missing or use is stopped.
            W82RetMsg msg = new W82RetMsg();
            if (GlobalHelper.MustUpGrade)
            {
                msg = new W82RetMsg();
                msg.State = false;
                msg.Msg = ServiceReminds.RemindMustUpGrade;
                return msg;
            }
            if (!CheckRegister.UserRights)
            {
                msg = new W82RetMsg();
                msg.State = false;
                msg.Msg = ServiceReminds.RemindRightCheckError;
                return msg;
            }
            if (GlobalHelper.StopRights)
            {
                msg = new W82RetMsg();
                msg.State = false;
                msg.Msg = ServiceReminds.RemindStopRights;
                return msg;
            }
            // Column names and values arrive as two single strings; how they are split and paired
            // is decided by the helper.
            return SaveCardHelper.EditSaveCardInfo(columnsNames, columnsValues, cardID);
        }

        #endregion

        #region 储值卡充值


        /// <summary>
        /// 获取充值方案
        /// </summary>
        /// <returns>获取结果</returns>
        public virtual string[] GetChargePlan()
        {
            // A failing gate yields null rather than a message object, so callers must null-check
            // the array and cannot tell which gate failed.
            if (GlobalHelper.MustUpGrade)
            {
                return null;
            }
            if (!CheckRegister.UserRights)
            {
                return null;
            }
            if (GlobalHelper.StopRights)
            {
                return null;
            }
            // On success the plan list comes straight from the helper, and an empty array from
            // there is returned as is.
            return SaveCardHelper.GetChargePlan();
        }

        /// <summary>
        /// 储值卡充值
        /// </summary>
        /// <param name="operID">操作员</param>
        /// <param name="cardID">卡号</param>
        /// <param name="addAmount">充值金额</param>
        /// <param name="realAmount">实充金额</param>
        /// <param name="ResidualAmount">剩余金额</param>
        /// <param name="branchNo">门店编号</param>
        /// <returns>返回值</returns>
        public virtual W82RetMsg SaveCardCharge(string operID, string cardID, decimal addAmount, decimal realAmount, decimal ResidualAmount, string branchNo)
        {
            // The same three gates guard the recharge before any amount reaches the helper.
            W82RetMsg msg = new W82RetMsg();

            if (GlobalHelper.MustUpGrade)
            {
                msg = new W82RetMsg();
                msg.State = false;
                msg.Msg = ServiceReminds.RemindMustUpGrade;
                return msg;
            }
            if (!CheckRegister.UserRights)
            {
                msg = new W82RetMsg();
                msg.State = false;
                msg.Msg = ServiceReminds.RemindRightCheckError;
                return msg;
            }
            if (GlobalHelper.StopRights)
            {
                msg = new W82RetMsg();
                msg.State = false;
                msg.Msg = ServiceReminds.RemindStopRights;
                return msg;
            }
            // Both the nominal addAmount and the realAmount are forwarded along with the
            // caller-supplied residual amount; none of them is compared or validated here.
            return SaveCardHelper.SaveCardCharge(operID, cardID, addAmount, realAmount, ResidualAmount, branchNo);
        }
        #endregion


        #region 取得储值卡消费流水

        /// <summary>
        /// 取得储值卡消费流水
        /// </summary>
        /// <param name="saleflows">流水数组</param>
        /// <param name="cardID">卡号</param>
        /// <returns>返回值</returns>
        public virtual W82RetMsg GetSaveCardSaleFlow(out W82SaveCardSaleFlow[] saleflows, string cardID)
        {
            // No gates run here; the helper alone assigns the saleflows out parameter, so its
            // contents on failure depend on the helper.
            return SaveCardHelper.GetSaveCardSaleFlow(out saleflows, cardID);
        }

        #endregion

        #region 储值卡积分


        /// <summary>
        /// 修改储值卡积分
        /// </summary>
        /// <param name="custID">会员ID</param>
        /// <param name="flowNo">流水号</param>
        /// <param name="cardID">储值卡ID</param>
        /// <param name="integral">增加积分</param>
        /// <returns>修改后的储值卡积分</returns>
        public virtual W82NewRetMsg SaveCardEditVipCardIntegral(string custID, string flowNo, string cardID, decimal integral)
        {
            // Besides the usual three gates, this method adds a fourth, per-customer check before
            // points are changed.
            W82NewRetMsg msg = new W82NewRetMsg();

            if (GlobalHelper.MustUpGrade)
            {
                msg = new W82NewRetMsg();
                msg.State = false;
                msg.Message = ServiceReminds.RemindMustUpGrade;
                return msg;
            }
            if (!CheckRegister.UserRights)
            {
                msg = new W82NewRetMsg();
                msg.State = false;
                msg.Message = ServiceReminds.RemindRightCheckError;
                return msg;
            }
            if (GlobalHelper.StopRights)
            {
                msg = new W82NewRetMsg();
                msg.State = false;
                msg.Message = ServiceReminds.RemindStopRights;
                return msg;
            }
            // message starts empty and is passed by ref so ApplyUsersMiddleWare can write the
            // reason for a refusal into it.
            String message = "";
            // custID is supplied for both arguments of the check. When it returns false, whatever
            // text it left in message becomes the failure message.
            if (!CheckRegister.ApplyUsersMiddleWare(custID, custID, ref message))
            {
                msg = new W82NewRetMsg();
                msg.Message = message;
                msg.State = false;
                return msg;
            }
            // Points are changed through VipCardHelper, not SaveCardHelper, even though the method
            // is grouped with the stored-value card calls.
            return Service.BLL.VipCardHelper.EditVipCardIntegral(custID, flowNo, cardID, integral);
        }
        #endregion
        #region 分公司库存
        /// <summary>
        /// 查询指定商品信息
        /// </summary>
        /// <param name="item_no">商品编号</param>
        /// <returns>商品信息</returns>
        public virtual W82BranchStock GetBranchStock(string item_no)
        {
            // This and every other HLXSPortHelper call below skips the upgrade, rights and stop
            // gates and returns the helper's result unchanged.
            return HLXSPortHelper.GetBranchStock(item_no);
        }

        /// <summary>
        /// 查询门店内当前商品信息
        /// </summary>
        /// <returns>商品信息</returns>
        public virtual W82BranchStock[] GetBranchStocks()
        {
            // The helper's array is returned as is, so a null or empty result passes straight
            // through to the caller.
            return HLXSPortHelper.GetBranchStocks();
        }

        #endregion

        #region 基础资料维护
        #region 类别
        /// <summary>
        /// 修改类别信息
        /// </summary>
        /// <param name="classNo">类别编码</param>
        /// <param name="newClassName">新的名称</param>
        /// <returns>修改结果</returns>
        public virtual W82RetMsg EditClassInfo(string classNo, string newClassName)
        {
            // The class code and new name are forwarded without checks; whether an unknown code
            // fails is decided by the helper.
            return HLXSPortHelper.EditClassInfo(classNo, newClassName);
        }

        /// <summary>
        /// 删除类别信息
        /// </summary>
        /// <param name="classNo">类别编码</param>
        /// <returns>删除结果</returns>
        public virtual W82RetMsg DeleteClassInfo(string classNo)
        {
            // Deletion is keyed only by class code, and nothing here checks for items that still
            // reference it.
            return HLXSPortHelper.DeleteClassInfo(classNo);
        }

        /// <summary>
        /// 插入类别信息
        /// </summary>
        /// <param name="classNo">类别编码</param>
        /// <param name="className">类别名称</param>
        /// <returns>插入结果</returns>
        public virtual W82RetMsg InsertClassInfo(string classNo, string className)
        {
            return HLXSPortHelper.InsertClassInfo(classNo, className);
        }
        #endregion

        #region 品牌
        /// <summary>
        /// 修改品牌信息
        /// </summary>
        /// <param name="brandNo">品牌编码</param>
        /// <param name="newBrandName">新的名称</param>
        /// <returns>修改结果</returns>
        public virtual W82RetMsg EditBrandInfo(string brandNo, string newBrandName)
        {
            // Brand edits follow the same pattern as class edits: the code selects the row and
            // only the name is replaced.
            return HLXSPortHelper.EditBrandInfo(brandNo, newBrandName);
        }

        /// <summary>
        /// 删除品牌信息
        /// </summary>
        /// <param name="brandNo">品牌编码</param>
        /// <returns>删除结果</returns>
        public virtual W82RetMsg DeleteBrandInfo(string brandNo)
        {
            return HLXSPortHelper.DeleteBrandInfo(brandNo);
        }

        /// <summary>
        /// 插入品牌信息
        /// </summary>
        /// <param name="brandNo">品牌编码</param>
        /// <param name="brandName">品牌名称</param>
        /// <returns>插入结果</returns>
        public virtual W82RetMsg InsertBrandInfo(string brandNo, string brandName)
        {
            return HLXSPortHelper.InsertBrandInfo(brandNo, brandName);
        }
        #endregion

        #region 单位
        /// <summary>
        /// 修改单位信息
        /// </summary>
        /// <param name="unitNo">单位编码</param>
        /// <param name="newUnitName">新的名称</param>
        /// <returns>修改结果</returns>
        public virtual W82RetMsg EditUnitInfo(string unitNo, string newUnitName)
        {
            // Only the unit name is passed as a new value; the unit code identifies the row.
            return HLXSPortHelper.EditUnitInfo(unitNo, newUnitName);
        }

        /// <summary>
        /// 删除单位信息
        /// </summary>
        /// <param name="unitNo">单位编码</param>
        /// <returns>删除结果</returns>
        public virtual W82RetMsg DeleteUnitInfo(string unitNo)
        {
            return HLXSPortHelper.DeleteUnitInfo(unitNo);
        }

        /// <summary>
        /// 插入单位信息
        /// </summary>
        /// <param name="unitNo">单位编码</param>
        /// <param name="unitName">单位名称</param>
        /// <returns>插入结果</returns>
        public virtual W82RetMsg InsertUnitInfo(string unitNo, string unitName)
        {
            return HLXSPortHelper.InsertUnitInfo(unitNo, unitName);
        }
        #endregion

        #region 供应商
        /// <summary>
        /// 修改供应商信息
        /// </summary>
        /// <param name="editColumns">修改列</param>
        /// <param name="newSupInfo">更改的供应商信息</param>
        /// <returns>修改结果</returns>
        public virtual W82RetMsg EditSupInfo(string[] editColumns, W82HLSupInfo newSupInfo)
        {
            // editColumns tells the helper which fields of newSupInfo to apply, so fields not
            // listed there are presumably left alone by the helper.
            return HLXSPortHelper.EditSupInfo(editColumns, newSupInfo);
        }

        /// <summary>
        /// 删除供应商信息
        /// </summary>
        /// <param name="supNo">供应商编码</param>
        /// <returns>删除结果</returns>
        public virtual W82RetMsg DeleteSupInfo(string supNo)
        {
            return HLXSPortHelper.DeleteSupInfo(supNo);
        }

        /// <summary>
        /// 插入供应商信息
        /// </summary>
        /// <param name="supInfo">供应商信息</param>
        /// <returns>插入结果</returns>
        public virtual W82RetMsg InsertSupInfo(W82HLSupInfo supInfo)
        {
            return HLXSPortHelper.InsertSupInfo(supInfo);
        }
        #endregion

        #region 商品
        /// <summary>
        /// 修改商品信息
        /// </summary>
        /// <param name="editColumns">修改列</param>
        /// <param name="newItem">新的商品信息</param>
        /// <returns>修改结果</returns>
        public virtual W82RetMsg EditItemInfo(string[] editColumns, W82ItemInfo newItem)
        {
            // As with suppliers, editColumns selects which properties of newItem the helper should
            // write.
            return HLXSPortHelper.EditItemInfo(editColumns, newItem);
        }

        /// <summary>
        /// 插入商品信息（批量）
        /// </summary>
        /// <param name="itemInfos">商品信息的数组</param>
        /// <returns>插入结果</returns>
        public W82RetMsg InsertItemInfos(W82ItemInfo[] itemInfos)
        {
            // Unlike its neighbours, this method is not virtual, so subclasses cannot override the
            // batch insert; the whole array goes to the helper in one call.
            return HLXSPortHelper.InsertItemInfos(itemInfos);
        }

        /// <summary>
        /// 插入商品信息
        /// </summary>
        /// <param name="itemInfo">商品信息</param>
        /// <returns>插入结果</returns>
        public virtual W82RetMsg InsertItemInfo(W82ItemInfo itemInfo)
        {
            return HLXSPortHelper.InsertItemInfo(itemInfo);
        }

        /// <summary>
        /// 删除商品信息
        /// </summary>
        /// <param name="itemNo">商品编码</param>
        /// <returns>删除结果</returns>
        public virtual W82RetMsg DeleteItemInfo(string itemNo)
        {
            return HLXSPortHelper.DeleteItemInfo(itemNo);
        }
        #endregion

        #endregion

        #region 完善采购退货
        /// <summary>
        /// 插入采购退货信息
        /// </summary>
        /// <param name="inStockOrderInfo">采购退货信息</param>
        /// <returns>插入结果</returns>
        public virtual W82RetMsg InsertInOrderInfo(W82ReturnOrderInfo inStockOrderInfo)
        {
            // The record passed in is a W82ReturnOrderInfo despite the parameter name, and it is
            // handed to the helper unchanged.
            return HLXSPortHelper.InsertInOrderInfo(inStockOrderInfo);
        }
        #endregion

        #region 取得公司销售明细
        /// <summary>
        /// 取得公司销售明细
        /// </summary>
        /// <param name="comNo">公司编号</param>
        /// <returns>取得结果</returns>
        public virtual W82SaleFlow[] GetBranchSaleFlows(decimal comNo)
        {
            // comNo is a decimal company number and is forwarded as is; no range or existence
            // check is made here.
            return HLXSPortHelper.GetBranchSaleFlows(comNo);
        }


        /// <summary>
        /// 取得公司付款明细
        /// </summary>
        /// <param name="comNo">公司编号</param>
        /// <returns>取得结果</returns>
        public virtual W82PayFlow[] GetBranchPayFlows(decimal comNo)
        {
            // Payment rows for the same company number come from a separate helper call from the
            // sale rows, so the two arrays are fetched independently.
            return HLXSPortHelper.GetBranchPayFlows(comNo);
        }

        #endregion

        #region 采购、采购退货单查询
        /// <summary>
        /// 采购单查询
        /// </summary>
        /// <param name="startDate">开始日期</param>
        /// <param name="endDate">结束日期</param>
        /// <returns>采购单</returns>
        public virtual W82InOrderInfo[] GetInStockOrders(DateTime startDate, DateTime endDate)
        {
            // The date range is passed as DateTime values, not formatted strings, and start is not
            // checked against end here.
            return HLXSPortHelper.GetInStockOrders(startDate, endDate);
        }

        /// <summary>
        /// 采购退货查询
        /// </summary>
        /// <param name="startDate">开始日期</param>
        /// <param name="endDate">结束日期</param>
        /// <returns>采购退货单</returns>
        public virtual W82ReturnOrderInfo[] GetReturnOrders(DateTime startDate, DateTime endDate)
        {
            // The same unchecked date range feeds the purchase-return query.
            return HLXSPortHelper.GetReturnOrders(startDate, endDate);
        }
        #endregion

        #region 取得会员卡档案
        /// <summary>
        /// 取得会员卡档案
        /// </summary>
        /// <param name="cardId">卡号</param>
        /// <returns>查询结果</returns>
        public virtual W82SaveCardInfo GetVipCardInfo(string cardId)
        {
            // Gates run as in GetSaveCardInfo, except the rights gate has an exemption.
            W82SaveCardInfo sc = new W82SaveCardInfo();
            if (GlobalHelper.MustUpGrade)
            {
                sc = new W82SaveCardInfo();
                sc.State = false;
                sc.Message = ServiceReminds.RemindMustUpGrade;
                return sc;
            }
            // This fails only when the service is unregistered and allow_noregedit_use is false.
            // For example, with UserRights false and allow_noregedit_use true, the check passes
            // and the StopRights gate decides. The failure text here is RemindNoRegeditUse, not
            // RemindRightCheckError.
            if (!CheckRegister.UserRights && !GlobalHelper.allow_noregedit_use)
            {
                sc = new W82SaveCardInfo();
                sc.State = false;
                sc.Message = ServiceReminds.RemindNoRegeditUse;
                return sc;
            }
            if (GlobalHelper.StopRights)
            {
                sc = new W82SaveCardInfo();
                sc.State = false;
                sc.Message = ServiceReminds.RemindStopRights;
                return sc;
            }
            // On success the card record comes from VipCardHelper, yet it is returned in the same
            // W82SaveCardInfo type used for stored-value cards.
            return Service.BLL.VipCardHelper.GetVipCardInfo(cardId);
        }
        #endregion

        #region 解决安卓客户端无法传递DataSet
        /// <summary>
        /// 获取单个会员信息
        /// </summary>
        /// <param name="vipInfo">会员信息</param>
        /// <param name="cardId">会员卡号</param>
        /// <returns>查询结果</returns>
        public virtual W82RetMsg TYGetOneVipCardInfo(out W82PublicVipInfo vipInfo, string cardId)
        {
            // No gates run; ElementaryHelper alone fills the vipInfo out parameter and builds the
            // returned message.
            return ElementaryHelper.TYGetOneVipCardInfo(out vipInfo, cardId);
        }

        /// <summary>
        /// 获取会员卡信息
        /// </summary>
        /// <param name="data">会员卡信息</param>
        /// <param name="where">查询条件</param>
        /// <param name="isCompress">是否压缩</param>
        /// <param name="endDate">查询日期</param>
        /// <returns>查询结果</returns>
        public virtual W82RetMsg TYGetVipCardInfo(out byte[] data, string where, bool isCompress, string endDate)
        {
            // Results come back as a byte array rather than a DataSet. isCompress is passed on so
            // the helper decides whether data is compressed, and the where text and endDate string
            // are forwarded unparsed.
            return ElementaryHelper.TYGetVipCardInfo(out data, where, isCompress, endDate);
        }

        /// <summary>
        /// 插入会员卡信息
        /// </summary>
        /// <param name="vipInfo">会员信息</param>
        /// <returns>插入结果</returns>
        public virtual W82RetMsg TYInsertIntoVipCardInfo(W82PublicVipInfo vipInfo)
        {
            // The VIP record is inserted through ElementaryHelper without gates, and its message
            // object is returned unchanged.
            return ElementaryHelper.TYInsertIntoVipCardInfo(vipInfo);
        }

        #endregion


    }
}
