/*
 * Reads, saves and switches off the scan-code-buy settings, and reads and saves VIP default
 * options, all through the database helper on GlobalHelper._Global. One shared instance is exposed
 * through _scbHelper and replaced by Reload. The settings methods pick their tables and key names
 * from the current product type: DMSWanLi uses Set_HQClsSetting (or T_NewSetting when closing),
 * and the other types use Set_WSetting. The branch list lives in T_BranchQRCodeInfo, which the
 * save empties and refills, so a later read returns the branches from the last save. The boolean
 * methods report success and pass a text message back by reference, while the list readers rethrow
 * their errors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using Tiger.MiddleWare.Models;
using Tiger.MiddleWare.Models.OpenToolInfo;
using Tiger.MiddleWare.Business;
using System.Runtime.Remoting.Messaging;
using Tiger.Utility.Product;
namespace Tiger.MiddleWare.UI.Action.WechatScanCodeBuy
{
    class ScanCodeBuyHelper
    {

        /// <summary>
        /// The single shared helper that callers reach through _scbHelper.
        /// </summary>
        private static ScanCodeBuyHelper _ScanCodeBuyHelper = new ScanCodeBuyHelper();

        /// <summary>
        /// Swaps in a fresh instance; a reference taken earlier from _scbHelper still points at the
        /// old object.
        /// </summary>
        public static void Reload()
        {
            _ScanCodeBuyHelper = new ScanCodeBuyHelper();
        }
        public static ScanCodeBuyHelper _scbHelper
        {
            get { return _ScanCodeBuyHelper; }
        }


        object _scb;
        /// <summary>
        /// 扫码购被选择后的方法
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        public bool CloseScanCodeBuy(ref string message)
        {
            try
            {
                StringBuilder sql = new StringBuilder();
                // The product type decides which table and key hold the scan-code-buy switch.
                ProductType type = GlobalHelper._Global._MiddleWareArgs.Product.ProductType;
                switch (type)
                {
                    // DMSWanLi turns the switch off in T_NewSetting under sweeppaycode, and the
                    // default case does the same in Set_WSetting under SellsweepauthId; both write
                    // the string '0'.
                    case ProductType.DMSWanLi:
                        {
                            sql.Append("UPDATE T_NewSetting SET TVal ='0' WHERE Keyname ='sweeppaycode'");
                            break;
                        }
                    case ProductType.Winningbig_connect:
                        {
                            // Winningbig_connect reports success at once, so no update runs and
                            // message keeps whatever the caller passed in.
                            return true;
                        }
                    default:
                        {
                            sql.Append("UPDATE Set_WSetting SET TVal ='0'   WHERE ClsKey ='SellsweepauthId' ");
                            break;
                        }
                }
                // Clears the approval flag on every row of Wepay_AccountInfo, since there is no
                // WHERE clause, in the same command text as the switch update above.
                sql.Append("UPDATE Wepay_AccountInfo SET isopenperform ='false'");//扫码购店铺审批
                GlobalHelper._Global.GetDBHelper().ExecuteNonQuery(sql.ToString());
                // On success the message asks the user to submit an approval record.
                message = "请在运通中心提交审批记录！";
                return true;
            }
            catch (Exception ex)
            {
                // Any failure returns false and hands back the full exception text.
                message = ex.ToString();
                return false;
            }
        }

        /// <summary>
        /// 获取扫码购设置
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        public bool GetDatabaseScanCodeBuyInfo(out ScanCodeBuySettingInfo scb, ref string message)
        {
            string tmpString;
            // The out value is created before the try, so the caller always receives an object,
            // even when the query fails part way.
            scb = new ScanCodeBuySettingInfo();
            try
            {


                string sql = "";

                ProductType type = GlobalHelper._Global._MiddleWareArgs.Product.ProductType;

                // DMSWanLi reads TValue from Set_hqclssetting; the other types alias TVal as
                // TValue, so the loop below reads a single column name for both.
                if (type == ProductType.DMSWanLi)
                {
                    //万里，取SpecialOptions下面的commonset，key为sweeppaypath的ScanCodeBuyURL
                    sql = @"Select ClsKey,TValue from Set_hqclssetting where clskey in ('sweeppaypath' ,'sweeppayAppId')";
                }
                else
                {
                    //非万里，取Set_WSetting 
                    sql = @"Select ClsKey,TVal as TValue from Set_WSetting where ClsKey in ('Sweeppaypath' ,'SweeppayAppId')";
                }

                // The second table is the branch list that the save writes; that table keeps no branch
                // name.
                sql += ";Select branchno,'' as branchname,PositionLat,PositionLon,ViewArea from T_BranchQRCodeInfo";
                // One call returns two result sets: Tables[0] holds the key/value settings and
                // Tables[1] holds the branch rows.
                DataSet dsSf = GlobalHelper._Global.GetDBHelper().ExecuteDataSet(sql);
                foreach (DataRow dr in dsSf.Tables[0].Rows)
                {
                    // Keys are trimmed before the comparison, and the comparison ignores
                    // case.
                    tmpString = dr["ClsKey"].ToString().Trim();
                    if (string.Equals(tmpString, "sweeppaypath", StringComparison.OrdinalIgnoreCase))
                    {
                        // Only the URL value is trimmed, not the AppID. A key such as '
                        // SweepPayPath ' still matches here, rows with other keys are ignored, and
                        // if a key occurs twice the last row wins.
                        scb.ScbUrl = dr["TValue"].ToString().Trim();

                    }
                    else if (string.Equals(tmpString, "sweeppayAppId", StringComparison.OrdinalIgnoreCase))
                    {
                        scb.AppID = dr["TValue"].ToString();

                    }
                } 
                // A new list is built on every call, with one entry per row of T_BranchQRCodeInfo
                // in the order the reader returns them.
                scb.OpenBranchs = new List<ScanCodeBuyBranchInfo>();
                foreach (DataRow dr in dsSf.Tables[1].Rows)
                {
                    scb.OpenBranchs.Add(new ScanCodeBuyBranchInfo
                    {
                        BranchNo = dr["branchno"].ToString(),
                        BranchName = dr["branchname"].ToString(),
                        PositionLat = dr["positionlat"].ToString(),
                        PositionLon = dr["positionlon"].ToString(),
                        ViewArea = dr["viewarea"].ToString()
                    });
                }
                return true;
            }
            catch (Exception ex)
            {
                // The error is written to the database log, and message becomes whatever text that
                // logger returns.
                message = GlobalHelper._Global.WriterErrorLogToDataBase("检查数据库", "获取扫码购设置：" + ex.ToString());
                return false;
            }

        }


        /// <summary>
        /// 保存扫码购设置
        /// </summary>
        /// <param name="scb"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        public bool SaveScanCodeBuySetting(ScanCodeBuySettingInfo scb, ref string message)
        {
            try
            {
                StringBuilder sql = new StringBuilder();
                List<IDbDataParameter> parameters = new List<IDbDataParameter>();
                // CreateParameter turns a null URL or AppID into an empty string before it is
                // bound.
                parameters.Add(CreateParameter("@ScbUrl", scb.ScbUrl));
                parameters.Add(CreateParameter("@AppID", scb.AppID));
                ProductType type = GlobalHelper._Global._MiddleWareArgs.Product.ProductType;
                switch (type)
                {
                    // Winningbig_connect writes to the same Set_WSetting table as the default
                    // case, but spells the key 'SweeppayappId'; the read matches keys ignoring
                    // case.
                    case ProductType.Winningbig_connect:
                        {
                            // Each setting is an upsert: if the key is missing, a row is inserted
                            // with '0' in the middle column, otherwise only the value is updated.
                            // The INSERT lists no columns, so it depends on the table's column
                            // order.
                            sql.AppendLine("IF NOT EXISTS (SELECT * FROM Set_WSetting WHERE ClsKey ='Sweeppaypath')");
                            sql.AppendLine(" INSERT INTO Set_WSetting VALUES('Sweeppaypath','0',@ScbUrl) ");
                            sql.AppendLine("     ELSE");
                            sql.AppendLine(" UPDATE Set_WSetting SET TVal =@ScbUrl WHERE ClsKey='Sweeppaypath' ");

                            sql.AppendLine("IF NOT EXISTS (SELECT * FROM Set_WSetting WHERE ClsKey='SweeppayappId')");
                            sql.AppendLine("INSERT INTO Set_WSetting VALUES('SweeppayappId','0',@AppID) ");
                            sql.AppendLine("ELSE");
                            sql.AppendLine("UPDATE Set_WSetting SET TVal =@AppID WHERE ClsKey ='SweeppayappId' ");
                            break;
                        }
                    case ProductType.DMSWanLi:
                        {
                            // In Set_HQClsSetting the inserted row carries four values, filing the
                            // key under the SpecialOptions class.
                            sql.AppendLine("IF NOT EXISTS (SELECT * FROM Set_HQClsSetting WHERE ClsKey ='sweeppaypath')");
                            sql.AppendLine("INSERT INTO Set_HQClsSetting VALUES('sweeppaypath','SpecialOptions','0',@ScbUrl) ");
                            sql.AppendLine("ELSE");
                            sql.AppendLine(" UPDATE Set_HQClsSetting SET TValue =@ScbUrl WHERE ClsKey='sweeppaypath' ");

                            sql.AppendLine("IF NOT EXISTS (SELECT * FROM Set_HQClsSetting WHERE ClsKey ='sweeppayAppId')");
                            sql.AppendLine("INSERT INTO Set_HQClsSetting VALUES('sweeppayAppId','SpecialOptions','0',@AppID) ");
                            sql.AppendLine("ELSE");
                            sql.AppendLine(" UPDATE Set_HQClsSetting SET TValue =@AppID WHERE ClsKey='sweeppayAppId' ");
                            break;
                        }
                    default:
                        {
                            sql.AppendLine("IF NOT EXISTS (SELECT * FROM Set_WSetting WHERE ClsKey ='Sweeppaypath')");
                            sql.AppendLine(" INSERT INTO Set_WSetting VALUES('Sweeppaypath','0',@ScbUrl) ");
                            sql.AppendLine("     ELSE");
                            sql.AppendLine(" UPDATE Set_WSetting SET TVal =@ScbUrl WHERE ClsKey='Sweeppaypath' ");

                            sql.AppendLine("IF NOT EXISTS (SELECT * FROM Set_WSetting WHERE ClsKey='SweeppayAppId')");
                            sql.AppendLine("INSERT INTO Set_WSetting VALUES('SweeppayAppId','0',@AppID) ");
                            sql.AppendLine("ELSE");
                            sql.AppendLine("UPDATE Set_WSetting SET TVal =@AppID WHERE ClsKey ='SweeppayAppId' ");
                            break;
                        }
                }
                //更新分店设置
                sql.AppendLine("delete from T_BranchQRCodeInfo;");
                // The index gives every branch its own parameter names; for two branches it yields
                // @BranchNo0…@ViewArea0 and then @BranchNo1…@ViewArea1. With no branches, the
                // delete leaves the table empty.
                int index = 0;
                foreach (ScanCodeBuyBranchInfo branch in scb.OpenBranchs)
                {
                    // QRcodeUrl is stored as an empty string, and the branch name is not saved.
                    sql.AppendFormat(@"INSERT INTO  T_BranchQRCodeInfo (branchno,QRcodeUrl,PositionLon,PositionLat,ViewArea) VALUES(@BranchNo{0},'',@PositionLon{0},@PositionLat{0},@ViewArea{0});", index);
                    parameters.Add(CreateParameter("@BranchNo" + index, branch.BranchNo));
                    parameters.Add(CreateParameter("@PositionLon" + index, branch.PositionLon));
                    parameters.Add(CreateParameter("@PositionLat" + index, branch.PositionLat));
                    parameters.Add(CreateParameter("@ViewArea" + index, branch.ViewArea));
                    index++;
                }

                //插入，更新地址
                IDbTransaction tran = GlobalHelper._Global.GetDBHelper().GetTransaction();


                GlobalHelper._Global.GetDBHelper().ExecuteNonQuery(tran, sql.ToString(), parameters.ToArray());
                // The success message is set before Commit; if Commit throws, the catch replaces
                // it with the logged error.
                message = "保存成功";
                tran.Commit();
                return true;
            }
            catch (Exception ex)
            {
                // Failures are logged to the database, and the logger's returned text becomes the
                // message.
                message = GlobalHelper._Global.WriterErrorLogToDataBase("检查数据库", "保存扫码购设置：" + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// 获取VIP等级类型
        /// </summary>
        /// <returns></returns>
        public List<ListSource> GetVipType()
        {
            try
            {
                string vipSql = "";

                // Only DMSZhuChang and DMSCounterBusiness set a query here; each reads COM_COMPARA
                // rows under its own CID. Other product types set no query.
                switch (GlobalHelper._Global._MiddleWareArgs.Product.ProductType)
                {
                    case ProductType.DMSZhuChang:
                        //主畅
                        vipSql = "select ccode,cname from com_compara where cid = '00000000052'";
                        break;
                    case ProductType.DMSCounterBusiness:
                        vipSql = "SELECT CCODE,CNAME FROM COM_COMPARA WHERE CID='VIP_HYLX'";
                        break;
                    default:

                        break;
                }
                List<ListSource> userList = new List<ListSource>();


                IDataReader dr = GlobalHelper._Global.GetDBHelper().ExecuteReader(vipSql);
                while (dr.Read())
                {
                    // The code is trimmed but the display name is kept as read.
                    userList.Add(new ListSource
                    {
                        Value = dr["ccode"].ToString().Trim(),
                        Name = dr["cname"].ToString()
                    });
                }
                // The reader is closed only after every row has been read; an exception skips this
                // line and is rethrown.
                dr.Close();

                return userList;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }


        /// <summary>
        /// 获取VIP积分区域
        /// </summary>
        /// <returns></returns>
        public List<ListSource> GetVipRegion()
        {
            try
            {
                // Region choices are the COM_COMPARA rows whose CID is gFlag.
                string vipSql = "SELECT CCODE,CNAME FROM dbo.COM_COMPARA WHERE CID='gFlag'";
                List<ListSource> userList = new List<ListSource>();

                IDataReader dr = GlobalHelper._Global.GetDBHelper().ExecuteReader(vipSql);
                while (dr.Read())
                {
                    userList.Add(new ListSource
                    {
                        Value = dr["CCODE"].ToString().Trim(),
                        Name = dr["CNAME"].ToString()
                    });
                }
                dr.Close();

                return userList;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// 获取开卡人
        /// </summary>
        /// <returns></returns>
        public List<ListSource> GetVipUser()
        {
            try
            {
                List<ListSource> userList = new List<ListSource>();
                // Lists the codes under cid '01' whose class code starts with '03', sorted by
                // code.
                string vipSql = "SELECT ccode,cname FROM com_it  WHERE cid ='01' and cclscode LIKE '03%' ORDER BY ccode  ";

                IDataReader dr = GlobalHelper._Global.GetDBHelper().ExecuteReader(vipSql);
                while (dr.Read())
                {
                    userList.Add(new ListSource
                    {
                        Value = dr["CCODE"].ToString().Trim(),
                        Name = dr["CNAME"].ToString()
                    });
                }
                dr.Close();

                return userList;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }


        /// <summary>
        /// 获取VIP默认信息
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, string> GetVipInitSetting(List<string> keys)
        {
            try
            {
                Dictionary<string, string> vals = new Dictionary<string, string>();
                string vipSql = "SELECT clskey  ,tval  FROM Set_WSetting  WHERE clsstyle ='VIP'  ";

                IDataReader dr = GlobalHelper._Global.GetDBHelper().ExecuteReader(vipSql);
                while (dr.Read())
                {
                    // Only keys the caller asked for are kept; a requested key with no row is
                    // simply absent from the result. If two rows trim to the same key, Add throws,
                    // and the exception is rethrown.
                    if (keys.Contains(dr["clskey"].ToString().Trim()))
                    {
                        vals.Add(dr["clskey"].ToString().Trim(), dr["tval"].ToString().Trim());
                    }
                }
                dr.Close();
                return vals;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// 设置VIP默认设置保存
        /// </summary>
        /// <param name="vals"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public bool SetVipInitSetting(Dictionary<string, string> vals, ref string msg)
        {
            try
            {

                StringBuilder sql = new StringBuilder();
                List<IDbDataParameter> parameters = new List<IDbDataParameter>();
                int index = 0;
                // Each entry becomes an update followed by an insert if the row is still missing.
                // For example, {"a":"1","b":"2"} binds @Key0/@Val0 and @Key1/@Val1, and both pairs
                // are saved under ClsStyle 'VIP'.
                foreach (string cls in vals.Keys)
                {
                    sql.Append(" UPDATE Set_WSetting SET tval =@Val" + index + " WHERE ClsStyle ='VIP' and ClsKey = @Key" + index + " ");
                    sql.Append(@" if not exists(select * from Set_WSetting where ClsStyle ='VIP' and ClsKey = @Key" + index + ") insert Set_WSetting (ClsKey,TVal,ClsStyle) values(@Key" + index + ",@Val" + index + ",'VIP'); ");
                    parameters.Add(CreateParameter("@Key" + index, cls));
                    parameters.Add(CreateParameter("@Val" + index, vals[cls]));
                    index++;
                }

                // The using block disposes the transaction, which is committed only after the
                // whole batch has run.
                using (IDbTransaction tran = GlobalHelper._Global.GetDBHelper().GetTransaction())
                {
                    GlobalHelper._Global.GetDBHelper().ExecuteNonQuery(tran, sql.ToString(), parameters.ToArray());
                    tran.Commit();
                }
                msg = "保存成功";
                return true;
            }
            catch (Exception ex)
            {
                // On failure, msg carries the full exception text and the method returns false.
                msg = ex.ToString();
                return false;
            }
        }

        /// <summary>
        /// Every value is bound as a SqlParameter, and null becomes an empty string, so a missing
        /// value is stored as '' rather than NULL.
        /// </summary>
        private static IDbDataParameter CreateParameter(string name, string value)
        {
            return new SqlParameter(name, value ?? string.Empty);
        }
    }
}
