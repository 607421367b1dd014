/*
 * Moves one day's POS sale lines into another set of tables. ExportDataIntoDBF reads every sale
 * row for operDate through the bravilio_postsale query into W82CoBigBuySheetDetail objects, closes
 * the reader, then handles the objects one at a time. For each object it builds the objDB text
 * from the row and its member, sale and payment discount details, and computes quantities and
 * totals. It then marks the source POS rows with bravilio_postsale_nouse and inserts the new
 * record with bravilio_postsales; both run inside one transaction opened at the start. A side
 * record is sent through bravilio_postsale_add. The transaction is committed only after the last
 * row, and a row whose z_days is zero rolls everything back and ends the call.
 */
using System;
using System.Collections.Generic;
using System.Text;

using ObmeNia.Service;
using System.Data;
using Tiger.MiddleWare.Models;
using Tiger.Utility.DbAccess;
using Tiger.MiddleWare.Business;
using Tiger.Utility;
using ZaldeRix;
using System.IO.Compression;
using System.Threading;
using System.Data.SqlClient;
using System.Security.Cryptography;

namespace Tiger.MiddleWare.Service.BLL
{
    public partial class ItemInOutHelper
    {
        public void sendExport()
        {

        }

      

        //导出数据到DBF
        public static void ExportDataIntoDBF(string operDate)
        {
            // The start time is taken before the connection opens and subtracted from endTime once
            // the commit is done, so the measured span covers reading, the per-row queries and
            // every write.
            DateTime beginTime = DateTime.Now;
            // Declared outside the using block and assigned right after the connection opens; each
            // marking and insert that passes trans stays pending until the single Commit after the
            // loop.
            IDbTransaction trans = null;
            // All work uses one DbExecutor on the POS connection string. The initial read, the
            // per-row dhms query and every write go through this same db, and operDate is passed
            // unchanged as @D_DATE both for the initial read and for marking the source rows.
            using (DbExecutor db = new DbExecutor(GlobalHelper.PosConnectString))
            {
             
                // The transaction is opened before any read, so the marking and insert for every
                // sale line are tied together. If the loop returns early on a zero z_days, the
                // Rollback undoes every row already written through trans, not only the current
                // one.
                trans = db.GetTransaction();

                #region 上传商品销售数据记录
                IDataReader dr = null;
                List<W82CoBigBuySheetDetail> details = new List<W82CoBigBuySheetDetail>();
                // Runs the bravilio_postsale query for operDate and yields one row per sale line.
                // An empty result leaves details empty, so the loop below does nothing and the
                // method goes straight to Commit.
                dr = db.ExecuteDataReader(HttpPostRequest.bravilio_postsale, new SqlParameter("@D_DATE", operDate));
                while (dr.Read())
                {
                    // Each column in this group is read only when dr.Has reports it. A missing
                    // column falls back to String.Empty for text, 0 or 0m for numbers and false
                    // for flags, so a query that returns fewer of these columns still produces a
                    // detail object. Date columns become text in the "yyyy-MM-dd HH:mm:ss" pattern
                    // with a 24-hour clock, and that text is what later goes into the SQL
                    // parameters.
                    W82CoBigBuySheetDetail detail = new W82CoBigBuySheetDetail();
                    // card_no is sent as both @PASD and @prmMEMBER_NO, and it is the first key of
                    // the GetDiscDetail lookup for member rows.
                    detail.card_no = dr.Has("CARD_NO") ? dr.GetString("CARD_NO") : String.Empty;
                    detail.create_time = dr.Has("CREATE_TIME") ? dr.GetDateTime("CREATE_TIME").ToString("yyyy-MM-dd HH:mm:ss") : String.Empty;
                    // d_date is kept as formatted text, not a DateTime. It goes to
                    // @prmDSALEDATETIME, @UPDATE_DATE and @prmVAL_DATE, and it is passed to
                    // GetDiscDetail.
                    detail.d_date = dr.Has("D_DATE") ? dr.GetDateTime("D_DATE").ToString("yyyy-MM-dd HH:mm:ss") : String.Empty;
                    detail.dept_no = dr.Has("DEPT_NO") ? dr.GetString("DEPT_NO") : String.Empty;
                    detail.discount_brokerage = dr.Has("DISCOUNT_BROKERAGE") ? dr.GetFloat("DISCOUNT_BROKERAGE") : 0f;
                    // member_type decides three later steps for this row: whether a GetDiscDetail
                    // record is appended to objDB, whether Running is called on sale discounts,
                    // and whether doMemRecord runs.
                    detail.member_type = dr.Has("MEMBER_TYPE") ? dr.GetBoolean("MEMBER_TYPE") : false;
                    // ORG_NO is read here, but the insert below sends GlobalHelper.ORGIN_NO as
                    // @prmIORGNO rather than this value.
                    detail.org_no = dr.Has("ORG_NO") ? dr.GetInt32("ORG_NO") : 0;
                    detail.order_no = dr.Has("ORDER_NO") ? dr.GetString("ORDER_NO") : String.Empty;
                    detail.pay_type = dr.Has("PAY_TYPE") ? dr.GetString("PAY_TYPE") : String.Empty;
                    detail.pos_flag = dr.Has("POS_FLAG") ? dr.GetDecimal("POS_FLAG") : 0m;
                    detail.post_flag = dr.Has("POST_FLAG") ? dr.GetInt32("POST_FLAG") : 0;
                    detail.ratio = dr.Has("RATIO") ? dr.GetFloat("RATIO") : 0f;
                    detail.sale_type = dr.Has("SALE_TYPE") ? dr.GetString("SALE_TYPE") : String.Empty;
                    detail.saler = dr.Has("SALER") ? dr.GetString("SALER") : String.Empty;
                    // sno is the sheet key used throughout the loop: @cSheet for the dhms query,
                    // @SNO for marking, @prmCSKEY, @prmARAPNO and @prmORI_DOCNO on insert, and an
                    // input to GetSheetGlobalNumber.
                    detail.sno = dr.Has("SNO") ? dr.GetString("SNO") : String.Empty;
                    // trans_qty is an integer and may be negative. It drives qty, sale_cent and
                    // cent_cost below and is sent as @PRMIQTY, @prmORIGINAL_QTY and @prmQTY.
                    detail.trans_qty = dr.Has("TRANS_QTY") ? dr.GetInt32("TRANS_QTY") : 0;
                    detail.vip_qty = dr.Has("VIP_QTY") ? dr.GetFloat("VIP_QTY") : 0f;
                    detail.waste_birth = dr.Has("WASTE_BIRTH") ? dr.GetString("WASTE_BIRTH") : String.Empty;

                    // Item-level columns. cost_price, fifo_cost, last_cost and price feed the
                    // amount and cost totals computed after the discount steps, and item_no joins
                    // sno as a key for the dhms query, the marking step and GetSheetGlobalNumber.
                    detail.barcode = dr.Has("BARCODE") ? dr.GetString("BARCODE") : String.Empty;
                    detail.big_buy_type = dr.Has("BIG_BUY_TYPE") ? dr.GetString("BIG_BUY_TYPE") : String.Empty;
                    detail.big_id = dr.Has("BIG_ID") ? dr.GetString("BIG_ID") : String.Empty;
                    detail.cost_price = dr.Has("COST_PRICE") ? dr.GetDecimal("COST_PRICE") : 0m;
                    detail.fifo_cost = dr.Has("FIFO_COST") ? dr.GetDecimal("fifo_cost") : 0m;
                    detail.first_class = dr.Has("FIRST_CLASS") ? dr.GetString("FIRST_CLASS") : String.Empty;
                    detail.item_name = dr.Has("ITEM_NAME") ? dr.GetString("ITEM_NAME") : String.Empty;
                    detail.item_no = dr.Has("ITEM_NO") ? dr.GetString("ITEM_NO") : String.Empty;
                    detail.last_cost = dr.Has("LAST_COST") ? dr.GetDecimal("LAST_COST") : 0m;
                    detail.lastsale_time = dr.Has("LASTSALE_TIME") ? dr.GetDateTime("LASTSALE_TIME").ToString("yyyy-MM-dd HH:mm:ss") : String.Empty;
                    detail.new_endtime = dr.Has("NEW_ENDTIME") ? dr.GetDateTime("NEW_ENDTIME").ToString("yyyy-MM-dd HH:mm:ss") : String.Empty;
                    detail.new_starttime = dr.Has("NEW_STARTTIME") ? dr.GetDateTime("NEW_STARTTIME").ToString("yyyy-MM-dd HH:mm:ss") : String.Empty;
                    detail.price = dr.Has("PRICE") ? dr.GetDecimal("PRICE") : 0m;
                    detail.price_discount_flag = dr.Has("PRICE_DISCOUNT_FLAG") ? dr.GetString("PRICE_DISCOUNT_FLAG") : String.Empty;
                    detail.promotion_flag = dr.Has("PROMOTION_FLAG") ? dr.GetString("PROMOTION_FLAG") : String.Empty;
                    detail.second_class = dr.Has("SECOND_CLASS") ? dr.GetString("SECOND_CLASS") : String.Empty;
                    detail.se_item = dr.Has("SE_ITEM") ? dr.GetString("se_item") : String.Empty;
                    detail.sid = dr.Has("SID") ? dr.GetString("SID") : String.Empty;
                    detail.source_sheet_id = dr.Has("SOURCE_SHEET_ID") ? dr.GetString("SOURCE_SHEET_ID") : String.Empty;
                    detail.spm = dr.Has("SPM") ? dr.GetString("SPM") : String.Empty;
                    detail.tax_rate = dr.Has("TAX_RATE") ? dr.GetString("TAX_RATE") : String.Empty;
                    // THIRD_CLASS is read as a float, unlike FIRST_CLASS and SECOND_CLASS which
                    // are read as text, and is sent as @prmTHIRDCLASS in that form.
                    detail.third_class = dr.Has("THIRD_CLASS") ? dr.GetFloat("THIRD_CLASS") : 0f;
                    detail.tj_pcs = dr.Has("TJ_PCS") ? dr.GetDecimal("TJ_PCS") : 0m;
                    detail.unit_no = dr.Has("UNIT_NO") ? dr.GetString("UNIT_NO") : String.Empty;
                    detail.vip_no = dr.Has("VIP_NO") ? dr.GetString("VIP_NO") : String.Empty;
                    detail.waste_rate = dr.Has("WASTE_RATE") ? dr.GetDecimal("WASTE_RATE") : 0m;
                    // zk_type decides whether Running is called for sale discounts of member rows,
                    // and it is sent as @prmZK_TYPE in both the main insert and the side record.
                    detail.zk_type = dr.Has("ZK_TYPE") ? dr.GetString("ZK_TYPE") : String.Empty;
                    detail.zkfd_flag = dr.Has("ZKFD_FLAG") ? dr.GetString("ZKFD_FLAG") : String.Empty;

                    // Quantity, original-price and member columns. T_QTY, BIGBUY_RATIO and
                    // MEMBER_DISCOUNT are read as floats, while the price and cost columns are
                    // read as decimals.
                    detail.t_qty = dr.Has("T_QTY") ? dr.GetFloat("T_QTY") : 0f;
                    detail.BIGBUY_QTY = dr.Has("BIGBUY_QTY") ? dr.GetDecimal("BIGBUY_QTY") : 0m;
                    detail.S_NO = dr.Has("S_NO") ? dr.GetString("S_NO") : String.Empty;
                    detail.orgin_price = dr.Has("ORGIN_PRICE") ? dr.GetDecimal("ORGIN_PRICE") : 0m;
                    detail.ORGIN_COST_PRICE = dr.Has("ORGIN_COST_PRICE") ? dr.GetDecimal("ORGIN_COST_PRICE") : 0m;
                    detail.ORGIN_FIFO_COST = dr.Has("ORGIN_FIFO_COST") ? dr.GetDecimal("ORGIN_FIFO_COST") : 0m;
                    detail.ORGIN_LAST_COST = dr.Has("ORGIN_LAST_COST") ? dr.GetDecimal("ORGIN_LAST_COST") : 0m;
                    detail.BIGBUY_RATIO = dr.Has("BIGBUY_RATIO") ? dr.GetFloat("BIGBUY_RATIO") : 0f;
                    detail.MEMBER_PRICE = dr.Has("MEMBER_PRICE") ? dr.GetDecimal("MEMBER_PRICE") : 0m;
                    detail.CATA_UNIT_NO = dr.Has("CATA_UNIT_NO") ? dr.GetString("CATA_UNIT_NO") : String.Empty;
                    detail.MEMBER_PRICE_FLAG = dr.Has("MEMBER_PRICE_FLAG") ? dr.GetBoolean("MEMBER_PRICE_FLAG") : false;
                    detail.MEMBER_DISCOUNT = dr.Has("MEMBER_DISCOUNT") ? dr.GetFloat("MEMBER_DISCOUNT") : 0f;
                    detail.RETURN_TYPE = dr.Has("RETURN_TYPE") ? dr.GetString("RETURN_TYPE") : String.Empty;
                    detail.PRICE_TAX_FLAG = dr.Has("PRICE_TAX_FLAG") ? dr.GetString("PRICE_TAX_FLAG") : String.Empty;

                    detail.goods_start_time = dr.Has("GOODS_START_TIME") ? dr.GetDateTime("GOODS_START_TIME").ToString("yyyy-MM-dd HH:mm:ss") : String.Empty;
                    detail.goods_end_time = dr.Has("GOODS_END_TIME") ? dr.GetDateTime("GOODS_END_TIME").ToString("yyyy-MM-dd HH:mm:ss") : String.Empty;
                    // The DHMS columns are decimals turned into text with the current culture. The
                    // decimal separator and the stored scale carry over into the string, so a
                    // value held with two decimals such as 1.50 becomes "1.50".
                    detail.goods_start_dhms = dr.Has("GOODS_START_DHMS") ? dr.GetDecimal("GOODS_START_DHMS").ToString() : String.Empty;
                    detail.goods_end_dhms = dr.Has("GOODS_END_DHMS") ? dr.GetDecimal("GOODS_END_DHMS").ToString() : String.Empty;
                    detail.FLAG = dr.Has("FLAG") ? dr.GetBoolean("FLAG") : false;
                    detail.MEMBER_DISCOUNT_TYPE = dr.Has("MEMBER_DISCOUNT_TYPE") ? dr.GetString("MEMBER_DISCOUNT_TYPE") : String.Empty;
                    detail.MEMBER_TOTAL_AMOUNT = dr.Has("MEMBER_TOTAL_AMOUNT") ? dr.GetDecimal("MEMBER_TOTAL_AMOUNT") : 0m;
                    detail.TOTAL_CALORIE = dr.Has("TOTAL_CALORIE") ? dr.GetDecimal("TOTAL_CALORIE") : 0m;
                    detail.EXE_DISCOUNT = dr.Has("EXE_DISCOUNT") ? dr.GetDecimal("EXE_DISCOUNT") : 0m;
                    detail.ORIGINAL_PRICE = dr.Has("ORIGINAL_PRICE") ? dr.GetDecimal("ORIGINAL_PRICE") : 0m;
                    detail.EXE_COST = dr.Has("EXE_COST") ? dr.GetDecimal("EXE_COST") : 0m;

                    // These columns are read through the indexer without a dr.Has check, so the
                    // bravilio_postsale result must contain every one of them. Each raw value,
                    // which may be DBNull, is handed to the matching return_*_if_null helper.
                    detail.oper_id = return_blank_if_null(dr["oper_id"]);
                    detail.sup_no = return_blank_if_null(dr["sup_no"]);
                    detail.pym = return_blank_if_null(dr["pym"]);
                    detail.product_area = return_blank_if_null(dr["product_area"]);
                    detail.sale_price = return_bigtextbox_if_null(dr["sale_price"]);
                    detail.po_min_qty = return_bigtextbox_if_null(dr["po_min_qty"]);
                    detail.shelf_day = return_bigtextbox_if_null(dr["shelf_day"]);
                    detail.sale_tax = return_bigtextbox_if_null(dr["sale_tax"]);
                    detail.vip_price = return_bigtextbox_if_null(dr["vip_price"]);
                    detail.weight_flag = return_blank_if_null(dr["weight_flag"]);
                    // waste_rate and sale_type were already set from WASTE_RATE and SALE_TYPE
                    // above. These later assignments replace those values, so the helper results
                    // are what the inserts send.
                    detail.waste_rate = return_bigtextbox_if_null(dr["waste_rate"]);
                    detail.sale_type = return_blank_if_null(dr["sale_type"]);
                    detail.stock_flag = return_bool_if_null(dr["stock_flag"]);
                    detail.stop_buy = return_bool_if_null(dr["stop_buy"]);
                    detail.sub_price_flag = return_bool_if_null(dr["sub_price_flag"]); 
                    detail.other1 = return_blank_if_null(dr["other1"]);
                    detail.other2 = return_blank_if_null(dr["other2"]);
                    // Every row is buffered in memory before any further command runs on db.
                    details.Add(detail);
                }
                // The reader is closed once every row has been copied, so no reader is still open
                // on db while the loop below issues ExecuteScalar and ExecuteNonQuery calls
                // through it.
                dr.Close();
                dr.Dispose();
                // Rows are handled one at a time in the order the query returned them. For each
                // row the steps are: build objDB, compute dhms and quantities, record member data
                // if needed, compute totals, check z_days, then mark the source rows and insert.
                foreach (W82CoBigBuySheetDetail detail in details)
                {

                    // objDB is built by concatenation in a fixed order: the row itself, then the
                    // GetDiscDetail record for member rows, then each sale discount, then each
                    // payment discount. Changing this order changes the stored text.
                    detail.objDB = GetObjDBContent(detail);
                    if (detail.member_type)
                    {
                        // For member rows the discount detail is looked up by card_no, the
                        // formatted d_date text, sno and item_no, and its GetObjDBContent text is
                        // appended right after the row's own content.
                        detail.objDB = detail.objDB +GetObjDBContent( GetDiscDetail(detail.card_no, detail.d_date, detail.sno, detail.item_no));
                    }
                    #region 销售折扣
                    // Every sale discount returned for the row is appended to objDB; an empty list
                    // adds nothing.
                    foreach (SalePayDiscDetail sd in GetSalePayDiscDetail(detail))
                    {
                        // Running is called only for a member row whose zk_type is one of the
                        // eight listed codes. For example, a member row with zk_type "SP" calls
                        // Running, while a non-member row with "SP", or a member row with any
                        // other code, skips it. The discount text is appended to objDB in every
                        // case.
                        if (detail.member_type && (detail.zk_type == "SP" ||
                                                 detail.zk_type == "SI" ||
                                                 detail.zk_type == "SA" ||
                                                 detail.zk_type == "SM" ||
                                                 detail.zk_type == "SD" ||
                                                 detail.zk_type == "SV" ||
                                                 detail.zk_type == "SW" ||
                                                 detail.zk_type == "ST"))
                        {
                            Running(sd);
                        }
                        detail.objDB += GetObjDBContent(sd);
                    }
                    #endregion

                    #region 付款折扣
                    // Unlike sale discounts, each payment discount goes through Running before it
                    // is appended, with no member or zk_type test.
                    foreach (PayDiscDetail pd in GetPaymentDiscDetail(detail))
                    {
                        Running(pd);
                        detail.objDB+= GetObjDBContent(pd);
                    }
                    #endregion

                    // lines is built from the detail after objDB is complete, and it is sent as
                    // @prmLINES through return_str_value.
                    detail.lines = GetSaleLinesString(detail);

                    // The scalar result is converted with Convert.ToString, so a query that returns
                    // no row gives an empty string. The trimmed text is stored in dhms as a string and passed
                    // on as @prmDHMSCQTY.
                    detail.dhms = String.Format("{0}", DBLib.TrimDelimiter(Convert.ToString(db.ExecuteScalar(HttpPostRequest.bravilio_postsale_sales_item_dhms, new SqlParameter("@cSheet", detail.sno), new SqlParameter("@cItem_No", detail.item_no)))));
                    // qty holds the size of the transaction quantity without its sign. A return
                    // line with trans_qty -3 gives qty 3 for @prmPLU, while trans_qty keeps its
                    // sign for @PRMIQTY.
                    detail.qty = Math.Abs(detail.trans_qty);
                    // storate is fixed at 1 for every row and is sent both as @prmShelf and as
                    // @prmIKQTY.
                    detail.storate = 1;

                    //会员营收数据上传
                    if (detail.member_type)
                    {
                        // Member revenue data is written through doMemRecord on the same db and
                        // trans. Any exception it throws is caught and dropped, so the row still
                        // goes on to the total, marking and insert steps.
                        try
                        {
                            doMemRecord(db, trans, detail);
                        }
                        catch (Exception ex1)
                        {
                        }
                    }

                    // These first products use the raw quantity and prices. For example, trans_qty
                    // 2 at price 4.50 gives sale_cent 9.00, and at cost_price 3.20 gives cent_cost
                    // 6.40. They are on the detail when GetSaleCent and GetCentCost run, and the
                    // results of those helpers then replace both fields.
                    detail.sale_cent = detail.trans_qty * detail.price;//实际营业额
                    detail.cent_cost = detail.trans_qty * detail.cost_price;//实际总成本
                    detail.sale_cent = GetSaleCent(detail);
                    detail.cent_fifo = GetCentFifoCost(detail);
                    detail.cent_cost = GetCentCost(detail);
                    detail.cent_lastcost = GetCentLastCost(detail);
                    // A zero z_days on any row rolls back the whole transaction, including the
                    // marking and inserts of rows already handled. It then disposes the
                    // transaction and the executor and returns without Commit, so nothing written
                    // through trans in this call is kept.
                    if (detail.z_days == 0)
                    {
                        trans.Rollback();
                        trans.Dispose();
                        db.Dispose();
                        return;
                    }

                    // The marking step keys on operDate, not on the row's d_date, together with
                    // sno and item_no. It runs inside trans before the insert, so the source POS
                    // rows and the new record change together at Commit.
                    IDbDataParameter[] parameters = {
                                   new SqlParameter("@D_DATE", operDate),
                                     new SqlParameter("@SNO", detail.sno),
                                       new SqlParameter("@ITEM_NO", detail.item_no),
                                                                  
                                                           };
                    //清除原始POS数据变成废数据
                    db.ExecuteNonQuery(trans, HttpPostRequest.bravilio_postsale_nouse, parameters);


                    //插入TZWL数据
                    parameters = new IDbDataParameter[]{
                                         new SqlParameter("@prmOBJDB", return_str_value(detail.objDB)),
                                        new SqlParameter("@prmIAMKTCODE", detail.dept_no),
                                        new SqlParameter("@prmCFLOWNO", detail.id),
                                        new SqlParameter("@PRMZF", detail.pym),
                                        new SqlParameter("@PASD", detail.card_no),
                                        new SqlParameter("@prmCSKEY", detail.sno),
                                        new SqlParameter("@PRMCTYPE", detail.sale_type),
                                        new SqlParameter("@prmCSCLERKID", detail.saler),
                                        new SqlParameter("@PPS", detail.sup_no),
                                        new SqlParameter("@prmCITEMNO", detail.item_no),
                                        new SqlParameter("@prmCBARCODE", detail.barcode),
                                        new SqlParameter("@prmDSALEDATETIME", detail.d_date),
                                        new SqlParameter("@prmILINENO", detail.sale_line),
                                        new SqlParameter("@PRMIQTY", detail.trans_qty),
                                        new SqlParameter("@prmDHMSCQTY", detail.dhms),
                                        new SqlParameter("@prmIPRICE", detail.price),
                                        new SqlParameter("@prmName", return_str_value(detail.item_name)),
                                        new SqlParameter("@PRMPIECES", detail.tj_pcs),
                                        new SqlParameter("@prmSPM", detail.spm),
                                        new SqlParameter("@prmSE_ITEM", detail.se_item),
                                        new SqlParameter("@prmSID", detail.sid),
                                        new SqlParameter("@prmUnit", detail.unit_no),
                                        new SqlParameter("@prmPLU", detail.qty),
                                        new SqlParameter("@PRLU", detail.plu),
                                        new SqlParameter("@PRMCSOURCESHEET", return_str_value(detail.source_sheet_id)),
                                        new SqlParameter("@prmCREATETIME", detail.create_time),
                                        new SqlParameter("@prmReason", detail.day_note),
                                        new SqlParameter("@prmPlace", detail.area),
                                        new SqlParameter("@prmShelf", detail.storate),
                                        new SqlParameter("@PRMWASTEBIRTH", detail.waste_birth),
                                        new SqlParameter("@prmFIRSTCLASS", detail.first_class),
                                        new SqlParameter("@prmSECONDCLASS", detail.second_class),
                                        new SqlParameter("@prmTHIRDCLASS", detail.third_class),
                                        new SqlParameter("@prmIORGNO", GlobalHelper.ORGIN_NO),
                                        new SqlParameter("@prmRATIO", detail.ratio),
                                        new SqlParameter("@prmVIP", detail.vip_no),
                                        new SqlParameter("@prmSALER", detail.saler),
                                        new SqlParameter("@prmMEMBERTYPE", detail.member_type),
                                        new SqlParameter("@prmZKFD_FLAG", return_str_value(detail.zkfd_flag)),
                                        new SqlParameter("@prmMEMBER_DISCOUNT_TYPE", return_str_value(detail.member_discount_type)),
                                        new SqlParameter("@prmMEMBER_AMOUNT_TOTAL", detail.member_total_amount),
                                        new SqlParameter("@prmPOS_PAY", detail.pay_type),
                                        new SqlParameter("@prmPOS_FLAG", detail.pos_flag),
                                        new SqlParameter("@prmCNAMEDESIGNATION", GlobalHelper.ISLNSTORE ? "上游_QM" : GlobalHelper.GongSiMingCheng),                               
                                        new SqlParameter("@prmITAXRATE", detail.tax_rate),
                                        new SqlParameter("@prmFSALEPRICE",detail.price),
                                        new SqlParameter("@prmITERMINALNO", GlobalHelper.POS_NO),
                                        new SqlParameter("@prmICASHERNO",  "".PadLeft(4, '0')),
                                        new SqlParameter("@prmPRICE_DISCOUNT_FLAG", detail.price_discount_flag),
                                        new SqlParameter("@prmIKQTY", detail.storate),
                                        new SqlParameter("@prmCBATCH", ""),
                                        new SqlParameter("@prmCHDOCNO", GetSheetGlobalNumber(detail.dept_no, detail.sno, return_str_value(detail.item_no))),
                                        new SqlParameter("@prmARAPNO", detail.sno),
                                        new SqlParameter("@prmORI_DOCNO", detail.sno),
                                        new SqlParameter("@prmSNO_S101", ""),
                                        new SqlParameter("@prmSNO_S106", ""),
                                        new SqlParameter("@prmSNO_S109", ""),
                                        new SqlParameter("@prmPROMOTION_FLAG", detail.promotion_flag),
                                        new SqlParameter("@prmFLAG", ""),
                                        new SqlParameter("@prmCfjgs", 1),
                                        new SqlParameter("@prmCDCQTYConfig", 2),
                                        new SqlParameter("@PRMPOSZJD", detail.positive_dollar),
                                        new SqlParameter("@PRMBLANCE", detail.blance),
                                        new SqlParameter("@PRMPASSFER", detail.passfer),
                                        new SqlParameter("@prmLASTSALE_TIME",detail.lastsale_time),
                                        new SqlParameter("@prmBARCODE_INPUT",detail.barcode_input),
                                        new SqlParameter("@prmMAGCARD_INPUT", detail.magcard_input),
                                        new SqlParameter("@prmPURCHASECLERK_ID", ""),
                                        new SqlParameter("@prmPOSTUREDAYS",  detail.nopurchase_days),
                                        new SqlParameter("@PRMQM_CELL_NO", ""),
                                        new SqlParameter("@prmQM_PALLET_NO", ""),
                                        new SqlParameter("@prmQM_SP_CODE", ""),
                                        new SqlParameter("@prmQM_CARRIOR",""),
                                        new SqlParameter("@prmQM_AGING", ""),
                                        new SqlParameter("@prmBIG_ID", detail.big_id),
                                        new SqlParameter("@prmBIG_BUY_TYPE", detail.big_buy_type),
                                        new SqlParameter("@prmFIFO_COST", detail.fifo_cost),
                                        new SqlParameter("@prmLAST_COST", detail.last_cost ),
                                        new SqlParameter("@prmORGIN_COST_PRICE", detail.orgin_cost_price),
                                        new SqlParameter("@prmORGIN_FIFO_COST", detail.orgin_fifo_cost),
                                        new SqlParameter("@prmORGIN_LAST_COST", detail.orgin_last_cost),
                                        new SqlParameter("@prmORGIN_PRICE", detail.orgin_price),
                                        new SqlParameter("@prmINVALUE", detail.in_value),
                                        new SqlParameter("@prmLINES", return_str_value(detail.lines)),
                                        new SqlParameter("@prmCPRODNO", detail.item_no),
                                        new SqlParameter("@prmMEMBER_PRICE_FLAG", detail.member_price_flag),
                                        new SqlParameter("@prmZK_TYPE", detail.zk_type),
                                        new SqlParameter("@prmBIGBUY_RATIO", detail.bigbuy_ratio),
                                        new SqlParameter("@prmZF_TYPE", detail.zf_type),
                                        new SqlParameter("@prmMEMBER_PRICE", detail.member_price),
                                        new SqlParameter("@prmS_QTY", detail.s_qty),
                                        new SqlParameter("@prmORGIN_FLAG", detail.orgin_flag),
                                        new SqlParameter("@prmSALE_CENT", detail.sale_cent),
                                        new SqlParameter("@prmCENT_COST", detail.cent_cost),
                                        new SqlParameter("@prmCENT_FIFO", detail.cent_fifo),
                                        new SqlParameter("@prmCENT_LASTCOST", detail.cent_lastcost),
                                        new SqlParameter("@prmBIGBUY_QTY", detail.bigbuy_qty),
                                        new SqlParameter("@prmZKQTY", detail.zkqty),
                                        new SqlParameter("@PRMWASTE_RATE", detail.waste_rate),
                                        new SqlParameter("@prmMEMBER_DISCOUNT", detail.member_discount),
                                        new SqlParameter("@prmCST", detail.orgin_cost_price),
                                        new SqlParameter("@prmBIGBUY_NO", ""),
                                        new SqlParameter("@prmMEMBER_DISCOUNT_TYPE_UNION", ""),
                                        new SqlParameter("@prmCATA_UNIT_NO", ""),
                                        new SqlParameter("@prmEXE_DISCOUNT", DBLib.getDouble(detail.total_discount)),
                                        new SqlParameter("@prmEXE_VIP_DISCOUNT", detail.exe_vip_discount),
                                        new SqlParameter("@prmEXE_COST", detail.exe_cost),
                                        new SqlParameter("@prmORIGINAL_PRICE", DBLib.getDouble(detail.original_price)),
                                        new SqlParameter("@prmTOTAL_CALORIE", detail.total_calorie),
                                        new SqlParameter("@UPDATE_DATE",detail.d_date),
                                        new SqlParameter("@RETURN_TYPE", detail.return_type),
                                        new SqlParameter("@prmPRICE_TAX_FLAG", detail.price_tax_flag),
                                        new SqlParameter("@prmCOST_PRICE", detail.cost_price),
                                        new SqlParameter("@prmWG_TYPE", detail.qty_weight > 0 ? "W" : "G"),
                                        new SqlParameter("@prmQM_STORE_NO", GlobalHelper.HOUSE_NO),
                                        new SqlParameter("@prmPOST_TIME", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")),
                                        new SqlParameter("@prmMEMBER_NO", return_str_value(detail.card_no)),
                                        new SqlParameter("@prmMAIN_POC_NO", ""),
                                        new SqlParameter("@prmDEPT_NO", detail.dept_no),
                                        new SqlParameter("@prmEXT_INT1", ""),
                                        new SqlParameter("@prmITEM_NAME", detail.item_name),
                                        new SqlParameter("@prmOPERA_MODE", ""),
                                        new SqlParameter("@prmCNAMEDEPT", ""),
                                        new SqlParameter("@prmCVOUCH", ""),
                                        new SqlParameter("@prmORDER_ID", return_str_value(detail.cs_order_no)),
                              };
                    // The insert sends the accumulated objDB, lines and totals plus several fixed
                    // values. @prmICASHERNO is "" padded left with '0' to four characters, which
                    // gives "0000". @prmCNAMEDESIGNATION takes the fixed literal when
                    // GlobalHelper.ISLNSTORE is true and GongSiMingCheng otherwise. @prmWG_TYPE is
                    // "W" when qty_weight is above zero and "G" otherwise, and @prmPOST_TIME is
                    // the local clock at this moment in the same date pattern.
                    db.ExecuteNonQuery(trans, HttpPostRequest.bravilio_postsales, parameters);


                    #region TZWL附属数据
                    // The side record repeats many row values under other names: cost_price goes
                    // to both @prmCOST and @prmCOST_PRICE, and dept_no fills all four origin and
                    // SP code parameters. vip_price fills the original hand and VIP prices,
                    // @prmBUY_TYPE uses the same W/G rule on qty_weight as the main insert, and
                    // plu_no is joined with "" to make it a string.
                    parameters = new IDbDataParameter[]{
                                new SqlParameter("@prmBARCODE", detail.barcode),
                                new SqlParameter("@prmBRAN_NO", GlobalHelper.HOUSE_NO ),
                                new SqlParameter("@prmBUY_TYPE", detail.qty_weight > 0 ? "W" : "G"),
                                new SqlParameter("@prmCASHIER_NO", ""),
                                new SqlParameter("@prmCATA_UNIT_NO",""),
                                new SqlParameter("@prmCOST", detail.cost_price ),
                                new SqlParameter("@prmCOST_PRICE", detail.cost_price),
                                new SqlParameter("@prmFIFO_COST", detail.fifo_cost),
                                new SqlParameter("@prmHAND_PRICE", detail.price),
                                new SqlParameter("@prmIN_VALUE" , detail.in_value),
                                new SqlParameter("@prmIN_VALUE_RATIO", 0),
                                new SqlParameter("@prmITEM_NO", detail.item_no),
                                new SqlParameter("@prmLINE_DISC", detail.line_disc),
                                new SqlParameter("@prmLINENO", detail.sale_line),
                                new SqlParameter("@prmONLINE_PRICE", detail.price),
                                new SqlParameter("@prmORG_SP_CODE", detail.dept_no),
                                new SqlParameter("@prmORGIN_CODE", detail.dept_no),
                                new SqlParameter("@prmORGIN_COST_PRICE", detail.orgin_cost_price),
                                new SqlParameter("@prmORGIN_FIFO_COST", detail.orgin_fifo_cost),
                                new SqlParameter("@prmORGIN_LAST_COST", detail.orgin_last_cost),
                                new SqlParameter("@prmORGIN_PRICE" , detail.orgin_price),
                                new SqlParameter("@prmORGIN_SP_CODE" , detail.dept_no),
                                new SqlParameter("@prmORGIN_SP_ID",detail.sid),
                                new SqlParameter("@prmORIGINAL_BARCODE",detail.barcode),
                                new SqlParameter("@prmORIGINAL_BRAN_NO" , GlobalHelper.HOUSE_NO),
                                new SqlParameter("@prmORIGINAL_CATA_UNIT_NO",""),
                                new SqlParameter("@prmORIGINAL_HAND_PRICE",detail.vip_price),
                                new SqlParameter("@prmORIGINAL_ITEM_NO", detail.item_no),
                                new SqlParameter("@prmORIGINAL_LAST_COST",detail.last_cost),
                                new SqlParameter("@prmORIGINAL_ONLINE_PRICE",detail.orgin_price),
                                new SqlParameter("@prmORIGINAL_QTY", detail.trans_qty),
                                new SqlParameter("@prmORIGINAL_SID", detail.sid),
                                new SqlParameter("@prmORIGINAL_UNIT_NO", detail.unit_no),
                                new SqlParameter("@prmORIGINAL_VIP_PRICE", detail.vip_price),
                                new SqlParameter("@prmPLU_NO", detail.plu_no + ""),
                                new SqlParameter("@prmQTY", detail.trans_qty),
                                new SqlParameter("@prmRETURN_TYPE", detail.return_type),
                                new SqlParameter("@prmS_NO", detail.s_no ),
                                new SqlParameter("@prmSTORE_DESC", GlobalHelper.ORGIN_NO),
                                new SqlParameter("@prmTAX_RATE" , detail.tax_rate),
                                new SqlParameter("@prmUNIT_NO" , detail.unit_no),
                                new SqlParameter("@prmVAL_DATE", detail.d_date),
                                new SqlParameter("@prmVIP_PRICE" , detail.vip_price),
                                new SqlParameter("@prmZKFD_FLAG", return_str_value(detail.zkfd_flag)),
                                new SqlParameter("@prmZK_TYPE", detail.zk_type),
                                new SqlParameter("@prmORGIN_DISC_AMT", 0),
                                new SqlParameter("@prmSE_ITEM", detail.se_item ),
                                 };
                    // Runs for each row right after its main insert, so an exception here leaves
                    // the loop before the Commit below is reached.
                    db.ExecuteNonQuery( HttpPostRequest.bravilio_postsale_add, parameters);
                    #endregion

                }


                #endregion
                //执行
                trans.Commit();
                // After Commit the transaction and the executor are disposed here, and the
                // enclosing using block also disposes db when it ends.
                trans.Dispose();
                db.Dispose();

                // endTime minus beginTime gives the elapsed run time, from before the connection
                // opened to after the Commit.
                DateTime endTime = DateTime.Now;
                TimeSpan ts = endTime - beginTime;
                // The thread sleeps 2 * 1000 milliseconds, which is two seconds, before the method
                // returns, so each call that reaches the Commit takes at least that long.
                Thread.Sleep(2 * 1000);
            }
        }

    }
}
