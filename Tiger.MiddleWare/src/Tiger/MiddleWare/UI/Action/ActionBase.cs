/*
 * Builds SQL batches as text in two StringBuilders and later runs them against the configured
 * database. OpenLineBranch escapes its inputs and asks the database right away for a code through
 * FUN_SC_GET_CODE. It then appends statements in the current product's SQL dialect that add an
 * I18N row, delete T_ARCHIVE_ORDER_LIST rows of that code's group and insert a new order-list row.
 * CommitSql executes the main-branch text and then the line-branch text. Both builders are public
 * and created in the constructor, and nothing here clears them after a commit.
 */
using System;
using System.Linq;
using System.Text;
using Tiger.Utility.DbAccess;
using System.Data;
using Tiger.MiddleWare.Business;
using Tiger.MiddleWare.Models;
using Tiger.Utility.Product;

namespace Tiger.MiddleWare.UI.Action
{
    public class ActionBase
    {
        /// <summary>
        /// CommitSql runs this text first; no method in this class appends to it.
        /// </summary>
        public StringBuilder _MainBranchSqls;
        /// <summary>
        /// Each OpenLineBranch call appends another semicolon-separated batch; earlier batches stay
        /// until the builder is cleared elsewhere.
        /// </summary>
        public StringBuilder _LineBranchSqls;
       
        /// <summary>
        /// Always returns false and appends nothing.
        /// </summary>
        public bool OpenMainBranch()
        {
            return false;
        }
        /// <summary>
        /// 加载支线分支sql
        /// </summary>
        public bool OpenLineBranch(string url,string key,string name, ref string msg)
        {
            try
            {
                // The product type picks both the SQL dialect below and the escaping rule; a type
                // matching none of the branches skips the region, so only the final insert is
                // appended, with t1 still empty.
                ProductType productType =GlobalHelper._Global._MiddleWareArgs.Product.ProductType;
                // Escaping happens before any value is spliced into SQL text; for example, a name
                // O'Brien becomes O''Brien.
                url = EscapeLiteral(url, productType);
                key = EscapeLiteral(key, productType);
                name = EscapeLiteral(name, productType);
                #region GetMaxCode
                string t1="";
                object obj1 = null;
                // ExecuteScalar runs at once against the database, unlike the appended statements,
                // which wait for CommitSql.
                if (productType == ProductType.SQLSERVER)
                {
                    // The SQL Server call passes the literal 126501, as the MySQL and Oracle
                    // calls do.
                    obj1 = GlobalHelper._Global.GetDBHelper().ExecuteScalar("SELECT dbo.[FUN_SC_GET_CODE](126501)", new IDbDataParameter[] { });
                   
                    // The leading semicolon separates this batch from whatever the builder already
                    // holds.
                    _LineBranchSqls.Append(";");
                    _LineBranchSqls.Append("DECLARE @data varchar(50);");
                    _LineBranchSqls.Append(string.Format("SET @data ='{0}';",key));
                    _LineBranchSqls.Append(string.Format("INSERT INTO T_ADMIN_I18N(F_ID_I18NTAG, F_CH_I18NKEY,F_CH_I18NNAME,F_CH_I18NFILTER,F_DT_CREATETIME,F_DT_UPDATETIME) VALUES (NEWID(), '{0}', '{1}', 't', GETDATE(),GETDATE());", key, name));
                    _LineBranchSqls.Append(";");
                    // A null scalar leaves t1 empty, so the delete and the insert then both target
                    // the group ''.
                    if (obj1 != null)
                        t1 = obj1.ToString();
                    else
                        t1 = "";
                    // Removes existing rows whose group equals t1, the same value the insert below
                    // writes as order id, group and tag.
                    _LineBranchSqls.Append(string.Format("delete from t_archive_order_list where f_id_group ='{0}'", t1));
                }
                else if (productType == ProductType.MYSQL)
                {
                    // MySQL gets UUID() and now() where SQL Server uses NEWID() and GETDATE().
                    obj1 = GlobalHelper._Global.GetDBHelper().ExecuteScalar("SELECT FUN_SC_GET_CODE(126501)", new IDbDataParameter[] { });
                    if (obj1 != null)
                        t1 = obj1.ToString();
                    else
                        t1 = "";
                    _LineBranchSqls.Append(";");
                    // Key and name are concatenated directly; they were escaped above, with
                    // backslashes doubled for MySQL only.
                    _LineBranchSqls.Append("INSERT INTO T_ADMIN_I18N(F_ID_I18NTAG, F_CH_I18NKEY,F_CH_I18NNAME,F_CH_I18NFILTER,F_DT_CREATETIME,F_DT_UPDATETIME) VALUES (UUID(), '"+key+"', '"+name+"', 't', now(),now());");
                    _LineBranchSqls.Append(";");
                    _LineBranchSqls.Append(string.Format("delete from t_archive_order_list where f_id_group ='{0}'", t1));
                }
                else if (productType == ProductType.ORACLE)
                {
                    // Oracle needs FROM dual to select a scalar function result.
                    obj1 = GlobalHelper._Global.GetDBHelper().ExecuteScalar("select FUN_SC_GET_CODE(126501) from dual", new IDbDataParameter[] { });
                    if (obj1 != null)
                        t1 = obj1.ToString();
                    else
                        t1 = "";
                    _LineBranchSqls.Append(";");
                    _LineBranchSqls.Append("INSERT INTO T_ADMIN_I18N(F_ID_I18NTAG, F_CH_I18NKEY,F_CH_I18NNAME,F_CH_I18NFILTER,F_DT_CREATETIME,F_DT_UPDATETIME) VALUES (SYS_GUID(), '" + key + "', '" + name + "', 't', sysdate,sysdate);");
                    _LineBranchSqls.Append(";");
                    // Same delete as the other dialects, written with uppercase identifiers.
                    _LineBranchSqls.Append(string.Format("delete from T_ARCHIVE_ORDER_LIST where F_ID_GROUP ='{0}'", t1));
                }
                #endregion
                _LineBranchSqls.Append(";");
                // Placeholders fill the column list in order: {0}, {4} and {5} take t1, {1} and
                // {27} take url, {3} takes 126501 and {8}, F_CH_NAME, takes key. Every value,
                // numbers included, lands inside quotes as a string literal.
                _LineBranchSqls.Append(string.Format(@"insert into T_ARCHIVE_ORDER_LIST(F_ID_ORDERAUTOID  
                                                           ,F_ID_TABLEAUTOID      
                                                           ,F_ID_FLOWINFOID      
                                                           ,F_ID_ORDERLISTTAGID     
                                                           ,F_ID_GROUP          
                                                           ,F_CH_TAG            
                                                           ,F_ID_DATAAUTHORITY    
                                                           ,F_ID_FUNAUTHORITY 
                                                           ,F_CH_NAME           
                                                           ,F_CH_PARENTKEY      
                                                           ,F_CH_KEY             
                                                           ,F_CH_TABLENAME       
                                                           ,F_CH_IMAGE            
                                                           ,F_NU_ORDERLEVEL  
                                                           ,F_BO_MESTAG        
                                                           ,F_BO_DELETETAG     
                                                           ,F_BO_CONDITIONTAG 
                                                           ,F_BO_PREVIEW        
                                                           ,F_BO_CHILD          
                                                           ,F_BO_ORDER        
                                                           ,F_BO_DETAILSTAG    
                                                           ,F_BO_UPDATETAG    
                                                           ,F_NU_ORDERNO    
                                                           ,F_DT_OPERDT        
                                                           ,F_BO_EXPAND        
                                                           ,F_CH_OPERTYPE   
                                                           ,F_NU_MOREORDERMENU
                                                           ,F_CH_TABLENAME1,F_BO_OVERADD)
                                            VALUES      ('{0}',        '{1}',      '{2}',       '{3}',      '{4}',    
                                                         '{5}',        '{6}',      '{7}',      '{8}',      '{9}',     
                                                         '{10}',       '{11}',     '{12}',     '{13}',     '{14}',    
                                                         '{15}',       '{16}',     '{17}',     '{18}',     '{19}',    
                                                         '{20}',       '{21}',     '{22}',     '{23}',     '{24}',     
                                                         '{25}',       '{26}',     '{27}',     '{28}')", t1, url, "", 126501, t1, t1, "", "", key, "", "", "", ImageHelper.ImgageToBase64String(Convert.ToString(Properties.Resources.o1)),
                        "1", "-1", "0", "0", "", "", "", "-1", "0", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "-1","3","0",1,url,"1"));

                // True only means the statements were appended; nothing has run yet except the
                // code lookup.
                return true;
            }
            catch (Exception ex)
            {
                // Any exception, including one from ExecuteScalar, is reported through msg with
                // its full text; the builder may already hold part of this batch.
                msg = "加载菜单支线sql异常：" + ex.ToString();
                return false;
            }
        }
     
        /// <summary>
        /// 执行支线分支sql
        /// </summary>
        public bool CommitSql(ref string msg)
        {
            try
            {
              // Main-branch SQL runs before line-branch SQL, each sent as one multi-statement text
              // in its own call; an exception from either call skips the return of true.
              GlobalHelper._Global.GetDBHelper().ExecuteNonQuery(_MainBranchSqls.ToString(),null);  
              GlobalHelper._Global.GetDBHelper().ExecuteNonQuery(_LineBranchSqls.ToString(), null);
              return true;
            }
            catch (Exception ex)
            {
                // Uses the same message prefix as OpenLineBranch's failure.
                msg = "加载菜单支线sql异常：" + ex.ToString();
                return false;
            }
        }

        /// <summary>
        /// Both builders start empty, so calling CommitSql before any append sends two empty texts.
        /// </summary>
        public ActionBase()
        {
            _MainBranchSqls = new StringBuilder();
            _LineBranchSqls = new StringBuilder();
          
        }

        /// <summary>
        /// Doubles single quotes for every dialect; for MySQL it also doubles backslashes, since
        /// MySQL by default treats a backslash in a string literal as an escape. For example, a\'b
        /// becomes a\\''b on MySQL. A null value is returned as null, and string.Format then
        /// inserts empty text for it.
        /// </summary>
        private static string EscapeLiteral(string value, ProductType productType)
        {
            if (value == null)
                return null;
            if (productType == ProductType.MYSQL)
                value = value.Replace("\\", "\\\\");
            return value.Replace("'", "''");
        }

      
    }
}
