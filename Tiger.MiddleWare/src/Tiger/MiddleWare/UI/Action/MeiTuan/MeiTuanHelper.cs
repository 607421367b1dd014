/*
 * Installs an Oracle stored procedure that renumbers order and sales rows, and reads and writes
 * the two SYS_SETTING entries that control automatic syncing. Each public operation reads the
 * current product type from GlobalHelper._Global._MiddleWareArgs and branches on it before
 * touching the database through GlobalHelper._Global.GetDBHelper(). Callers reach the operations
 * through one shared instance exposed by _MeiTuanHelper, which Reload can swap for a new one.
 * Every operation returns a bool and passes status or error text back through a ref message,
 * catching exceptions raised by its own database work.
 */
using System;
using System.Text;
using Tiger.MiddleWare.Business;
using System.Data;
using Tiger.Utility.DbAccess;
using Tiger.Utility;
using ZaldeRix;
using Tiger.Utility.Product;

namespace Tiger.MiddleWare.UI.Action.MeiTuan
{
    /// <summary>
    /// Holds no instance fields, so every instance behaves the same; all state it depends on lives
    /// in GlobalHelper._Global and in the database.
    /// </summary>
    class MeiTuanHelper
    {
        /// <summary>
        /// Swaps the shared instance for a new one; because the class has no instance state,
        /// callers who already hold the old instance see the same behaviour from it.
        /// </summary>
        public static void Reload()
        {
            meiTuanHelper = new MeiTuanHelper();
        }


        /// <summary>
        /// Typed as object and cast back in the getter; it is created during type initialization,
        /// so _MeiTuanHelper returns an instance even if Reload is never called.
        /// </summary>
        static object meiTuanHelper = new MeiTuanHelper();
        /// <summary>
        /// Reads the static field on every access, so a caller that caches the returned reference
        /// keeps the instance that was current at that time, not one set later by Reload.
        /// </summary>
        public static MeiTuanHelper _MeiTuanHelper
        {
            get { return (MeiTuanHelper)meiTuanHelper; }
        }

        /// <summary>
        /// Only defines or replaces the P_YEAR_END procedure in the database; the renumbering
        /// statements inside it run later, when something calls that procedure. Returns true with
        /// the text of a completed message after executing the DDL, true with message untouched for
        /// MeiTuanBranchCloudPOS, and false with the exception text if building or executing it
        /// throws.
        /// </summary>
        public bool Close(ref string message)
        {
            try
            {
                // Collects the whole CREATE OR REPLACE text line by line; AppendLine ends each
                // line with a newline, so the "--" comments inside the PL/SQL end at their own
                // line and do not swallow the following statement.
                StringBuilder strBuilder = new StringBuilder();

                ProductType pType = GlobalHelper._Global._MiddleWareArgs.Product.ProductType;

                // MeiTuanCloudPOS gets this procedure text, MeiTuanBranchCloudPOS skips the
                // database entirely, and every other product type gets the text in the else
                // branch.
                if (pType == ProductType.MeiTuanCloudPOS)
                {

                    strBuilder.AppendLine("create or replace procedure P_YEAR_END");
                    strBuilder.AppendLine("(");
                    strBuilder.AppendLine("/*");
                    strBuilder.AppendLine("		项目名称  : 星河POS-云图美团对接");
                    strBuilder.AppendLine("		文件名：  : P_YEAR_END.sql");
                    strBuilder.AppendLine("		功能描述  : 美团订单处理");
                    strBuilder.AppendLine("		创建标识  : 李明 20131114");
                    strBuilder.AppendLine("		修改标识  : 20171009");
                    strBuilder.AppendLine("		修改描述  : 优化美团订单处理,新增实时、手动同步按钮");
                    strBuilder.AppendLine("*/");
                    // The procedure takes an action code and returns its outcome only through Msg:
                    // the normal text on success, SQLERRM on failure. Re_code is local, so callers
                    // cannot read it.
                    strBuilder.AppendLine(" Act_type   in   char,");
                    strBuilder.AppendLine("  Msg out varchar2");
                    strBuilder.AppendLine(")");
                    strBuilder.AppendLine("as");
                    strBuilder.AppendLine("-- 执行美团订单处理操作");
                    strBuilder.AppendLine(" C_ACT_1 						 constant 	    int:=1;  --小票号重排, 不考虑会员充值小票号");
                    strBuilder.AppendLine(" C_ACT_2 						 constant 	    int:=2;  --小票号重排, 考虑会员充值小票号");
                    strBuilder.AppendLine(" Re_code number(1):=0;    --程序执行返回状态:0  正确   1 错误");
                    strBuilder.AppendLine("begin");
                    strBuilder.AppendLine("/*变更开关 0:关闭辅助维护 1:打开辅助维护*/");
                    // Called with 0 before any change and with 1 on both exit paths, the success
                    // path and the exception handler, so the switch is restored however the body
                    // ends.
                    strBuilder.AppendLine("guru.spchangecontrolstatus(0);");
                    // Act_type is a char compared with numbers, so Oracle converts it implicitly;
                    // any other code skips all updates, and the procedure only toggles the switch
                    // and sets Msg.
                    strBuilder.AppendLine("if Act_type = 1 or Act_type = 2 then");
                    strBuilder.AppendLine("	/*更新会员中心电子卡号*/");
                    // An update through a join view: for each card number the inner query finds,
                    // Mt_Member_Card.memno is overwritten with the memno found for that card where
                    // the two differ. Oracle allows this form only when Mt_Member_Card is
                    // key-preserved in the join.
                    strBuilder.AppendLine("	update (");
                    strBuilder.AppendLine("	 Select /*+ index(ABC IDX01_MT_MEMBER_CARD)*/");
                    strBuilder.AppendLine("				abc.memno As memno1,");
                    strBuilder.AppendLine("				ac.memno As memno2");
                    strBuilder.AppendLine("				From Mt_Member_Card Abc,");
                    strBuilder.AppendLine("						 (Select /*+ index(ABC IDX01_MT_MEMBER_CARD)*/");
                    strBuilder.AppendLine("									c.memno,");
                    strBuilder.AppendLine("									b.cardno");
                    strBuilder.AppendLine("										From Mew_Trans_H A, mew_Member b, mt_member_card c");
                    strBuilder.AppendLine("									 Where A.Forward_Saleno = b.memno");
                    strBuilder.AppendLine("										 And A.In_Tran_Tag = 'y'");
                    strBuilder.AppendLine("										 And A.Tran_Flag = 'FF'");
                    strBuilder.AppendLine("										 and c.cardno = b.cardno");
                    strBuilder.AppendLine("										 and cardtype != '0'");
                    // nvl maps a null memno to a single space on both sides, so a null paired with
                    // a real number still counts as different, while two nulls count as equal.
                    strBuilder.AppendLine("										 and nvl(b.memno, ' ') != nvl(c.memno, ' ')");
                    // Oracle date subtraction gives days, so only transactions fetched within the
                    // last 2 days are considered; for example, a getdate 50 hours old gives 2.08
                    // and is skipped.
                    strBuilder.AppendLine("										 and sysdate - a.getdate <= 2");
                    strBuilder.AppendLine("										Group By C.Memno, B.Cardno) Ac");
                    strBuilder.AppendLine("				 Where Abc.Cardno = Ac.Cardno");
                    strBuilder.AppendLine("				 and abc.memno != ac.memno");
                    strBuilder.AppendLine("	  ) set memno1 = memno2;");
                    strBuilder.AppendLine("");
                    strBuilder.AppendLine("------------------------------------------------");
                    strBuilder.AppendLine("/*更新订单*/");
                    // Walks every tagged mew_trans_h row that carries an old number in
                    // Forward_Saleno; each row's new Saleno then replaces that old number in the
                    // tables updated below.
                    strBuilder.AppendLine("for saletable in (Select Saleno,");
                    strBuilder.AppendLine("                       Branchno,");
                    strBuilder.AppendLine("                       Tranflag,");
                    strBuilder.AppendLine("                       Coflag,");
                    strBuilder.AppendLine("                       Workdate,");
                    strBuilder.AppendLine("                       Forward_Saleno,");
                    strBuilder.AppendLine("                       ORDER_SRC");
                    strBuilder.AppendLine("                  From Mew_Trans_H A");
                    strBuilder.AppendLine("                 Where A.Forward_Saleno Is Not Null");
                    strBuilder.AppendLine("                   And A.In_Tran_Tag = 'y') Loop");
                    strBuilder.AppendLine("/*删除订单中心同步个性化做法*/");
                    // Only orders with tranflag 'SS' and ORDER_SRC '3' get their synced practice
                    // rows (mt_source_flag 'Y') cleared for this branch and sale number.
                    strBuilder.AppendLine("if saletable.tranflag = 'SS' and saletable.ORDER_SRC = '3' then");
                    strBuilder.AppendLine("	delete from CA_PROD_PRACTICE b");
                    strBuilder.AppendLine("	 where (b.branchno,b.saleno) in");
                    strBuilder.AppendLine("			 (select a.branchno,a.saleno ");
                    strBuilder.AppendLine("					from Mew_Trans_H A ");
                    strBuilder.AppendLine("				 where A.In_Tran_Tag = 'y' ");
                    strBuilder.AppendLine("				 and a.branchno = saletable.branchno");
                    strBuilder.AppendLine("				 and a.saleno = saletable.saleno");
                    strBuilder.AppendLine("			 group by  a.branchno, a.saleno)");
                    strBuilder.AppendLine("	 and b.mt_source_flag = 'Y';");
                    strBuilder.AppendLine("	 ");
                    strBuilder.AppendLine("	 /*处理称重商品*/");
                    strBuilder.AppendLine("  update ca_prod_practice c");
                    strBuilder.AppendLine("	set c.qty = 1");
                    strBuilder.AppendLine(" where (c.branchno, c.saleno) in");
                    strBuilder.AppendLine("		 (select a.branchno, a.saleno");
                    strBuilder.AppendLine("				from Mew_Trans_H A");
                    strBuilder.AppendLine("			 where A.In_Tran_Tag = 'y'");
                    strBuilder.AppendLine("			 and a.branchno = saletable.branchno");
                    strBuilder.AppendLine("			 and a.saleno = saletable.saleno");
                    strBuilder.AppendLine("		 group by a.branchno, a.saleno)");
                    strBuilder.AppendLine("	and c.data_type = '6'");
                    strBuilder.AppendLine("	and c.mt_source_flag = 'Y';");
                    strBuilder.AppendLine("end if;");
                    strBuilder.AppendLine("");
                    strBuilder.AppendLine("-- 更新订单头表");
                    // Rows are looked up by branch and the old number and rewritten from
                    // mew_trans_h. The loop's own mew_trans_h row matches the subquery filter, so
                    // the subquery finds at least that row, while tranflag and coflag come
                    // straight from the loop record.
                    strBuilder.AppendLine("update trans_h a");
                    strBuilder.AppendLine("	set (a.saleno,a.tran_num,a.tran_batchno,a.tranflag,a.coflag,a.operationype) =");
                    strBuilder.AppendLine("			(select b.saleno,b.tran_num,b.tran_batchno,SaleTable.TranFlag,SaleTable.Coflag,b.operationype");
                    strBuilder.AppendLine("				 from mew_trans_h b");
                    strBuilder.AppendLine("				where b.branchno = SaleTable.Branchno");
                    strBuilder.AppendLine("				  and b.forward_saleno = SaleTable.Forward_Saleno)");
                    strBuilder.AppendLine(" where a.branchno = SaleTable.Branchno");
                    // Rows are matched on the old number (Forward_Saleno) and rewritten to the
                    // values from the mew_trans_h row whose forward_saleno equals the current
                    // Forward_Saleno. Each later update in the loop repeats this pattern, so the source
                    // row must stay unique per branch and forward_saleno, or the scalar subquery
                    // fails.
                    strBuilder.AppendLine(" and a.saleno = SaleTable.Forward_Saleno;");
                    strBuilder.AppendLine("");
                    strBuilder.AppendLine("-- 更新订单明细表");
                    // Detail rows get the same new saleno, batch number and tran_num as their
                    // header, which keeps trans_d joinable to trans_h after the number change.
                    strBuilder.AppendLine("	update trans_d a");
                    strBuilder.AppendLine("		set(a.saleno,a.TRANBATCHNO,a.tran_num) =");
                    strBuilder.AppendLine("			(select b.saleno,b.tran_batchno,b.tran_num");
                    strBuilder.AppendLine("				 from mew_trans_h b");
                    strBuilder.AppendLine("				where b.branchno = SaleTable.Branchno");
                    strBuilder.AppendLine("				  and b.forward_saleno = SaleTable.Forward_Saleno)");
                    strBuilder.AppendLine(" where a.branchno = SaleTable.Branchno");
                    strBuilder.AppendLine(" and a.saleno = SaleTable.Forward_Saleno;");
                    strBuilder.AppendLine("");
                    strBuilder.AppendLine("-- 验单表已核销，修改为POS小票号");
                    // Unlike the other updates, this one matches on SALENO alone, without a branch
                    // filter, and takes both new values directly from the loop record instead of a
                    // subquery.
                    strBuilder.AppendLine("	update DLDZ_INFO a");
                    strBuilder.AppendLine("		set NBRANCHNO = SaleTable.Branchno, SALENO = SaleTable.Saleno");
                    strBuilder.AppendLine(" where SALENO = SaleTable.Forward_Saleno;");
                    strBuilder.AppendLine("");
                    strBuilder.AppendLine("-- 更新销售头表数据");
                    // Mirrors the trans_h update for the sales header table, using the same column
                    // list and the same source row.
                    strBuilder.AppendLine("	update mew_h a");
                    strBuilder.AppendLine("		set (a.saleno,a.tran_num,a.tran_batchno,a.tranflag,a.coflag,a.operationype) =");
                    strBuilder.AppendLine("			(select b.saleno,b.tran_num,b.tran_batchno,SaleTable.TranFlag,SaleTable.Coflag,b.operationype");
                    strBuilder.AppendLine("				 from mew_trans_h b");
                    strBuilder.AppendLine("				where b.branchno = SaleTable.Branchno");
                    strBuilder.AppendLine("				  and b.forward_saleno = SaleTable.Forward_Saleno)");
                    strBuilder.AppendLine(" where a.branchno = SaleTable.Branchno");
                    strBuilder.AppendLine(" and a.saleno = SaleTable.Forward_Saleno;");
                    strBuilder.AppendLine("");
                    strBuilder.AppendLine("-- 更新销售明细表数据");
                    // Sales detail rows receive only the new saleno and tran_num, not the batch
                    // number.
                    strBuilder.AppendLine(" update mew_d a");
                    strBuilder.AppendLine("		set(a.saleno,a.tran_num) =");
                    strBuilder.AppendLine("			(select b.saleno,b.tran_num from mew_trans_h b");
                    strBuilder.AppendLine("				where b.branchno = SaleTable.Branchno");
                    strBuilder.AppendLine("				  and b.forward_saleno = SaleTable.Forward_Saleno)");
                    strBuilder.AppendLine(" where a.branchno = SaleTable.Branchno");
                    strBuilder.AppendLine(" and a.saleno = SaleTable.Forward_Saleno;");
                    strBuilder.AppendLine("");
                    strBuilder.AppendLine("-- 更新班结表后小票处理结果");
                    // The shift-close table receives the new saleno and tran_num so that it still
                    // points at the renumbered sale.
                    strBuilder.AppendLine("	update mew_work a");
                    strBuilder.AppendLine("		set(a.saleno,a.TRAN_NUM) =");
                    strBuilder.AppendLine("			(select b.saleno,b.tran_num");
                    strBuilder.AppendLine("				 from mew_trans_h b");
                    strBuilder.AppendLine("				where b.branchno = SaleTable.Branchno");
                    strBuilder.AppendLine("				  and b.forward_saleno = SaleTable.Forward_Saleno)");
                    strBuilder.AppendLine(" where a.branchno = SaleTable.Branchno");
                    strBuilder.AppendLine(" and a.saleno = SaleTable.Forward_Saleno;");
                    // Commits once per order, so orders that are already finished stay changed if
                    // a later order fails. The first Commit also makes the member-card update
                    // above permanent.
                    strBuilder.AppendLine("Commit;");
                    strBuilder.AppendLine("end loop;");
                    strBuilder.AppendLine("end if;");
                    strBuilder.AppendLine("");
                    strBuilder.AppendLine("/* 变更开关 0:关闭辅助维护 1:打开辅助维护*/");
                    strBuilder.AppendLine("guru.spchangecontrolstatus(1);");
                    strBuilder.AppendLine("");
                    strBuilder.AppendLine("	Msg := '程序运行正常';");
                    strBuilder.AppendLine("	Re_Code :=0;");
                    strBuilder.AppendLine("");
                    // Catches every error in the body, so the procedure never raises to its
                    // caller: Msg carries SQLERRM, the rollback undoes only work since the last
                    // Commit, and the switch is set back to 1.
                    strBuilder.AppendLine("exception");
                    strBuilder.AppendLine("	when others then");
                    strBuilder.AppendLine("		Re_Code :=1;");
                    strBuilder.AppendLine("		Msg := SQLERRM ;");
                    strBuilder.AppendLine("		rollback;");
                    strBuilder.AppendLine("");
                    strBuilder.AppendLine("		/*变更开关 0:关闭辅助维护 1:打开辅助维护*/");
                    strBuilder.AppendLine("		guru.spchangecontrolstatus(1);");
                    strBuilder.AppendLine("");
                    strBuilder.AppendLine("		return;");
                    strBuilder.AppendLine("End;");
                }
                else
                {
                    // For MeiTuanBranchCloudPOS the method returns before building or running
                    // anything, so message keeps whatever the caller passed in.
                    if (pType == ProductType.MeiTuanBranchCloudPOS)
                    {
                        return true;
                    }

                    // Emits the same procedure body as the MeiTuanCloudPOS branch; only whitespace
                    // differs, a leading tab here and one extra blank line before End.
                    strBuilder.AppendLine("	create or replace procedure P_YEAR_END");
                    strBuilder.AppendLine("(");
                    strBuilder.AppendLine("/*");
                    strBuilder.AppendLine("		项目名称  : 星河POS-云图美团对接");
                    strBuilder.AppendLine("		文件名：  : P_YEAR_END.sql");
                    strBuilder.AppendLine("		功能描述  : 美团订单处理");
                    strBuilder.AppendLine("		创建标识  : 李明 20131114");
                    strBuilder.AppendLine("		修改标识  : 20171009");
                    strBuilder.AppendLine("		修改描述  : 优化美团订单处理,新增实时、手动同步按钮");
                    strBuilder.AppendLine("*/");
                    strBuilder.AppendLine(" Act_type   in   char,");
                    strBuilder.AppendLine("  Msg out varchar2");
                    strBuilder.AppendLine(")");
                    strBuilder.AppendLine("as");
                    strBuilder.AppendLine("-- 执行美团订单处理操作");
                    strBuilder.AppendLine(" C_ACT_1 						 constant 	    int:=1;  --小票号重排, 不考虑会员充值小票号");
                    strBuilder.AppendLine(" C_ACT_2 						 constant 	    int:=2;  --小票号重排, 考虑会员充值小票号");
                    strBuilder.AppendLine(" Re_code number(1):=0;    --程序执行返回状态:0  正确   1 错误");
                    strBuilder.AppendLine("begin");
                    strBuilder.AppendLine("/*变更开关 0:关闭辅助维护 1:打开辅助维护*/");
                    strBuilder.AppendLine("guru.spchangecontrolstatus(0);");
                    strBuilder.AppendLine("if Act_type = 1 or Act_type = 2 then");
                    strBuilder.AppendLine("	/*更新会员中心电子卡号*/");
                    strBuilder.AppendLine("	update (");
                    strBuilder.AppendLine("	 Select /*+ index(ABC IDX01_MT_MEMBER_CARD)*/");
                    strBuilder.AppendLine("				abc.memno As memno1,");
                    strBuilder.AppendLine("				ac.memno As memno2");
                    strBuilder.AppendLine("				From Mt_Member_Card Abc,");
                    strBuilder.AppendLine("						 (Select /*+ index(ABC IDX01_MT_MEMBER_CARD)*/");
                    strBuilder.AppendLine("									c.memno,");
                    strBuilder.AppendLine("									b.cardno");
                    strBuilder.AppendLine("										From Mew_Trans_H A, mew_Member b, mt_member_card c");
                    strBuilder.AppendLine("									 Where A.Forward_Saleno = b.memno");
                    strBuilder.AppendLine("										 And A.In_Tran_Tag = 'y'");
                    strBuilder.AppendLine("										 And A.Tran_Flag = 'FF'");
                    strBuilder.AppendLine("										 and c.cardno = b.cardno");
                    strBuilder.AppendLine("										 and cardtype != '0'");
                    strBuilder.AppendLine("										 and nvl(b.memno, ' ') != nvl(c.memno, ' ')");
                    strBuilder.AppendLine("										 and sysdate - a.getdate <= 2");
                    strBuilder.AppendLine("										Group By C.Memno, B.Cardno) Ac");
                    strBuilder.AppendLine("				 Where Abc.Cardno = Ac.Cardno");
                    strBuilder.AppendLine("				 and abc.memno != ac.memno");
                    strBuilder.AppendLine("	  ) set memno1 = memno2;");
                    strBuilder.AppendLine("");
                    strBuilder.AppendLine("------------------------------------------------");
                    strBuilder.AppendLine("/*更新订单*/");
                    strBuilder.AppendLine("for saletable in (Select Saleno,");
                    strBuilder.AppendLine("                       Branchno,");
                    strBuilder.AppendLine("                       Tranflag,");
                    strBuilder.AppendLine("                       Coflag,");
                    strBuilder.AppendLine("                       Workdate,");
                    strBuilder.AppendLine("                       Forward_Saleno,");
                    strBuilder.AppendLine("                       ORDER_SRC");
                    strBuilder.AppendLine("                  From Mew_Trans_H A");
                    strBuilder.AppendLine("                 Where A.Forward_Saleno Is Not Null");
                    strBuilder.AppendLine("                   And A.In_Tran_Tag = 'y') Loop");
                    strBuilder.AppendLine("/*删除订单中心同步个性化做法*/");
                    strBuilder.AppendLine("if saletable.tranflag = 'SS' and saletable.ORDER_SRC = '3' then");
                    strBuilder.AppendLine("	delete from CA_PROD_PRACTICE b");
                    strBuilder.AppendLine("	 where (b.branchno,b.saleno) in");
                    strBuilder.AppendLine("			 (select a.branchno,a.saleno ");
                    strBuilder.AppendLine("					from Mew_Trans_H A ");
                    strBuilder.AppendLine("				 where A.In_Tran_Tag = 'y' ");
                    strBuilder.AppendLine("				 and a.branchno = saletable.branchno");
                    strBuilder.AppendLine("				 and a.saleno = saletable.saleno");
                    strBuilder.AppendLine("			 group by  a.branchno, a.saleno)");
                    strBuilder.AppendLine("	 and b.mt_source_flag = 'Y';");
                    strBuilder.AppendLine("	 ");
                    strBuilder.AppendLine("	 /*处理称重商品*/");
                    strBuilder.AppendLine("  update ca_prod_practice c");
                    strBuilder.AppendLine("	set c.qty = 1");
                    strBuilder.AppendLine(" where (c.branchno, c.saleno) in");
                    strBuilder.AppendLine("		 (select a.branchno, a.saleno");
                    strBuilder.AppendLine("				from Mew_Trans_H A");
                    strBuilder.AppendLine("			 where A.In_Tran_Tag = 'y'");
                    strBuilder.AppendLine("			 and a.branchno = saletable.branchno");
                    strBuilder.AppendLine("			 and a.saleno = saletable.saleno");
                    strBuilder.AppendLine("		 group by a.branchno, a.saleno)");
                    strBuilder.AppendLine("	and c.data_type = '6'");
                    strBuilder.AppendLine("	and c.mt_source_flag = 'Y';");
                    strBuilder.AppendLine("end if;");
                    strBuilder.AppendLine("");
                    strBuilder.AppendLine("-- 更新订单头表");
                    strBuilder.AppendLine("update trans_h a");
                    strBuilder.AppendLine("	set (a.saleno,a.tran_num,a.tran_batchno,a.tranflag,a.coflag,a.operationype) =");
                    strBuilder.AppendLine("			(select b.saleno,b.tran_num,b.tran_batchno,SaleTable.TranFlag,SaleTable.Coflag,b.operationype");
                    strBuilder.AppendLine("				 from mew_trans_h b");
                    strBuilder.AppendLine("				where b.branchno = SaleTable.Branchno");
                    strBuilder.AppendLine("				  and b.forward_saleno = SaleTable.Forward_Saleno)");
                    strBuilder.AppendLine(" where a.branchno = SaleTable.Branchno");
                    strBuilder.AppendLine(" and a.saleno = SaleTable.Forward_Saleno;");
                    strBuilder.AppendLine("");
                    strBuilder.AppendLine("-- 更新订单明细表");
                    strBuilder.AppendLine("	update trans_d a");
                    strBuilder.AppendLine("		set(a.saleno,a.TRANBATCHNO,a.tran_num) =");
                    strBuilder.AppendLine("			(select b.saleno,b.tran_batchno,b.tran_num");
                    strBuilder.AppendLine("				 from mew_trans_h b");
                    strBuilder.AppendLine("				where b.branchno = SaleTable.Branchno");
                    strBuilder.AppendLine("				  and b.forward_saleno = SaleTable.Forward_Saleno)");
                    strBuilder.AppendLine(" where a.branchno = SaleTable.Branchno");
                    strBuilder.AppendLine(" and a.saleno = SaleTable.Forward_Saleno;");
                    strBuilder.AppendLine("");
                    strBuilder.AppendLine("-- 验单表已核销，修改为POS小票号");
                    strBuilder.AppendLine("	update DLDZ_INFO a");
                    strBuilder.AppendLine("		set NBRANCHNO = SaleTable.Branchno, SALENO = SaleTable.Saleno");
                    strBuilder.AppendLine(" where SALENO = SaleTable.Forward_Saleno;");
                    strBuilder.AppendLine("");
                    strBuilder.AppendLine("-- 更新销售头表数据");
                    strBuilder.AppendLine("	update mew_h a");
                    strBuilder.AppendLine("		set (a.saleno,a.tran_num,a.tran_batchno,a.tranflag,a.coflag,a.operationype) =");
                    strBuilder.AppendLine("			(select b.saleno,b.tran_num,b.tran_batchno,SaleTable.TranFlag,SaleTable.Coflag,b.operationype");
                    strBuilder.AppendLine("				 from mew_trans_h b");
                    strBuilder.AppendLine("				where b.branchno = SaleTable.Branchno");
                    strBuilder.AppendLine("				  and b.forward_saleno = SaleTable.Forward_Saleno)");
                    strBuilder.AppendLine(" where a.branchno = SaleTable.Branchno");
                    strBuilder.AppendLine(" and a.saleno = SaleTable.Forward_Saleno;");
                    strBuilder.AppendLine("");
                    strBuilder.AppendLine("-- 更新销售明细表数据");
                    strBuilder.AppendLine(" update mew_d a");
                    strBuilder.AppendLine("		set(a.saleno,a.tran_num) =");
                    strBuilder.AppendLine("			(select b.saleno,b.tran_num from mew_trans_h b");
                    strBuilder.AppendLine("				where b.branchno = SaleTable.Branchno");
                    strBuilder.AppendLine("				  and b.forward_saleno = SaleTable.Forward_Saleno)");
                    strBuilder.AppendLine(" where a.branchno = SaleTable.Branchno");
                    strBuilder.AppendLine(" and a.saleno = SaleTable.Forward_Saleno;");
                    strBuilder.AppendLine("");
                    strBuilder.AppendLine("-- 更新班结表后小票处理结果");
                    strBuilder.AppendLine("	update mew_work a");
                    strBuilder.AppendLine("		set(a.saleno,a.TRAN_NUM) =");
                    strBuilder.AppendLine("			(select b.saleno,b.tran_num");
                    strBuilder.AppendLine("				 from mew_trans_h b");
                    strBuilder.AppendLine("				where b.branchno = SaleTable.Branchno");
                    strBuilder.AppendLine("				  and b.forward_saleno = SaleTable.Forward_Saleno)");
                    strBuilder.AppendLine(" where a.branchno = SaleTable.Branchno");
                    strBuilder.AppendLine(" and a.saleno = SaleTable.Forward_Saleno;");
                    strBuilder.AppendLine("Commit;");
                    strBuilder.AppendLine("end loop;");
                    strBuilder.AppendLine("end if;");
                    strBuilder.AppendLine("");
                    strBuilder.AppendLine("/* 变更开关 0:关闭辅助维护 1:打开辅助维护*/");
                    strBuilder.AppendLine("guru.spchangecontrolstatus(1);");
                    strBuilder.AppendLine("");
                    strBuilder.AppendLine("	Msg := '程序运行正常';");
                    strBuilder.AppendLine("	Re_Code :=0;");
                    strBuilder.AppendLine("");
                    strBuilder.AppendLine("exception");
                    strBuilder.AppendLine("	when others then");
                    strBuilder.AppendLine("		Re_Code :=1;");
                    strBuilder.AppendLine("		Msg := SQLERRM ;");
                    strBuilder.AppendLine("		rollback;");
                    strBuilder.AppendLine("");
                    strBuilder.AppendLine("		/*变更开关 0:关闭辅助维护 1:打开辅助维护*/");
                    strBuilder.AppendLine("		guru.spchangecontrolstatus(1);");
                    strBuilder.AppendLine("");
                    strBuilder.AppendLine("		return;");
                    strBuilder.AppendLine("");
                    strBuilder.AppendLine("End;");
                }

                // The null second argument passes no parameters; the text is executed as a single
                // DDL statement, which compiles and stores the procedure without running it.
                GlobalHelper._Global.GetDBHelper().ExecuteNonQuery(strBuilder.ToString(), null);
                // Set only after ExecuteNonQuery returns; if that call throws, the catch below
                // replaces message with the exception text instead.
                message = "处理完成!";
                return true;
            }
            catch (Exception ex)
            {
                // ex.ToString() includes the exception type and stack trace, not just its message.
                message = ex.ToString();
                return false;
            }
        }


        /// <summary>
        /// Fills auto_sync and sync_time from SYS_SETTING and returns true; a setting row that is
        /// absent leaves its ref argument at the caller's value, so the caller's initial values act
        /// as defaults. On success message is not changed.
        /// </summary>
        public bool GetDatabaseInfo(ref bool auto_sync, ref int sync_time, ref string message)
        {
            try
            {
                string strSql = "";

                ProductType pType = GlobalHelper._Global._MiddleWareArgs.Product.ProductType;

                if (pType == ProductType.MeiTuanCloudPOS)
            {
                // The MeiTuanCloudPOS type is refused here with an exception, which the catch
                // below turns into a false return and a logged error.
                throw new Exception("对不起, 您没有权限访问此资源!");
            }
            else
            {
                // Loads the whole table and filters in C#; with duplicate parameter names the last
                // matching row read wins, because each match overwrites the ref argument.
                strSql = "SELECT * FROM SYS_SETTING";

                foreach (DataRow row in GlobalHelper._Global.GetDBHelper().ExecuteDataSet(strSql, null).Tables[0].Rows)
                {
                    // Trim applies to the name only, so a name stored with surrounding spaces
                    // still matches.
                    string param_name = row["PARAM_NAME"].ToString().Trim();

                    if (param_name == "MEITUAN_SWITCH")
                    {
                        // Only the exact text "1" turns syncing on; "0", " 1", or a null value
                        // (DBNull converts to an empty string) all give false.
                        auto_sync = row["PARAM_VALUE"].ToString() == "1" ? true : false;
                        continue;
                    }
                    if (param_name == "MEITUAN_TIMER")
                    {
                        // int.Parse throws on an empty, null or non-numeric value, ending the
                        // method with false; auto_sync may already have been set by an earlier row
                        // when that happens.
                        sync_time = int.Parse(row["PARAM_VALUE"].ToString());
                        continue;
                    }
                }
            }
                return true;
            }
            catch (Exception ex)
            {
                // message receives the return value of WriterErrorLogToDataBase, with the
                // exception text wrapped in a prefix line.
                message = GlobalHelper._Global.WriterErrorLogToDataBase("", "保存参数配置出现异常！\r\n" + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Writes both settings in one PL/SQL block inside a transaction and returns true after
        /// commit, or false with a logged error message; MeiTuanCloudPOS is refused before any
        /// transaction is opened.
        /// </summary>
        public bool SaveSetting(bool auto_sync, int sync_time, ref string message)
        {
            // The using block below rolls back an uncommitted trans and closes its connection.
            IDbTransaction trans = null;

            try
            {
                StringBuilder strBuilder = new StringBuilder();

                ProductType pType = GlobalHelper._Global._MiddleWareArgs.Product.ProductType;

                if (pType == ProductType.MeiTuanCloudPOS)
                {
                    throw new Exception("对不起, 您没有权限访问此资源!");
                }
                else
                {
                    strBuilder.AppendLine("begin");
                    // Updates first, so existing rows get the new values; a setting that does not
                    // exist yet matches nothing here and is created by the insert blocks below.
                    strBuilder.AppendLine("UPDATE SYS_SETTING SET PARAM_VALUE = " + (auto_sync ? "'1'" : "'0'") + " WHERE PARAM_NAME = '" + "MEITUAN_SWITCH" + "';");
                    // sync_time is an int, so it is written as a numeric literal (30 becomes
                    // PARAM_VALUE = 30) and Oracle converts it to the column type.
                    strBuilder.AppendLine("UPDATE SYS_SETTING SET PARAM_VALUE = " + sync_time + " WHERE PARAM_NAME = 'MEITUAN_TIMER';");

                    // Each insert runs in its own nested block whose handler swallows any error,
                    // so an insert that fails, for example because the row is already present,
                    // does not abort the outer block or undo the updates.
                    strBuilder.AppendLine("    begin       ");
                    strBuilder.AppendLine("        insert into SYS_SETTING(PARAM_GROUP,PARAM_NAME,PARAM_VALUE) values ('MEITUAN', 'MEITUAN_SWITCH', '" + (auto_sync ? "1" : "2") + "');");
                    strBuilder.AppendLine("    exception when others then ");
                    strBuilder.AppendLine("        null;      ");
                    strBuilder.AppendLine("    end;  ");
                    strBuilder.AppendLine("    begin       ");
                    strBuilder.AppendLine("        insert into SYS_SETTING(PARAM_GROUP,PARAM_NAME,PARAM_VALUE) values ('MEITUAN', 'MEITUAN_TIMER', '" + sync_time + "');");
                    strBuilder.AppendLine("    exception when others then ");
                    strBuilder.AppendLine("        null;      ");
                    strBuilder.AppendLine("    end;  ");
                    strBuilder.AppendLine("end;");

                    // The transaction comes from the shared DB helper; its Connection is taken
                    // next so both can be disposed when the block ends.
                    trans = GlobalHelper._Global.GetDBHelper().GetTransaction();

                    // The two using statements dispose the transaction first and then its
                    // connection, whether the block exits normally or by an exception.
                    using (IDbConnection conn = trans.Connection)
                    using (trans)
                    {
                        // The whole text is one anonymous block, so the database receives both
                        // updates and both inserts in a single call bound to this transaction.
                        GlobalHelper._Global.GetDBHelper().ExecuteNonQuery(trans, strBuilder.ToString(), null);
                        // Set before Commit; if Commit throws, the catch below overwrites this
                        // text, so callers never see a success message with a false return.
                        message = "参数保存成功!";
                        trans.Commit();
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                // As in GetDatabaseInfo, message becomes whatever WriterErrorLogToDataBase returns
                // for the wrapped exception text.
                message = GlobalHelper._Global.WriterErrorLogToDataBase("", "保存参数配置出现异常！\r\n" + ex.ToString());
                return false;
            }
        }
    }
}
