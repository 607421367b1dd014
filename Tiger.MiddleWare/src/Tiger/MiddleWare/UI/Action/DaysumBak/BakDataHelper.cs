/*
 * Loads and saves the backup and restart options as key/value rows in a Setting table, using the
 * shared database helper from GlobalHelper. GetDatabaseSettingInfo maps each known key onto a
 * BakDataInfo. SaveSetting writes the whole set back as one delete-and-reinsert batch inside a
 * transaction. Close sets the Key and Value of every row to null. Callers reach one shared
 * instance through _BakDataHelper, and Reload replaces that instance.
 */
using System;
using System.Linq;
using System.Text;
using Tiger.MiddleWare.Models.OpenToolInfo;
using System.Data;
using Tiger.MiddleWare.Business;

namespace Tiger.MiddleWare.UI.Action.DaysumBak
{
    /// <summary>
    /// Each method reports failure through its bool result and a message string rather than by
    /// throwing.
    /// </summary>
    internal class BakDataHelper
    {
        /// <summary>
        /// Holds the BakDataInfo most recently passed to SaveSetting on this instance. It is set
        /// just before the commit and is lost when Reload swaps the instance.
        /// </summary>
        object BakData;

        /// <summary>
        /// Stored as object and cast back in _BakDataHelper. It is created once when the type is
        /// first used and then only replaced by Reload.
        /// </summary>
        static object _bakDataHelper = new BakDataHelper();
        public static void Reload()
        {
            // Later calls to _BakDataHelper see the new instance, whose BakData is empty.
            // References taken earlier still point to the old one.
            _bakDataHelper = new BakDataHelper();
        }

        public static BakDataHelper _BakDataHelper
        {
            get
            {
                return (BakDataHelper)_bakDataHelper;
            }
        }

        /// <summary>
        /// On success the message is cleared and the method returns true. On failure the message
        /// holds the exception text and the method returns false.
        /// </summary>
        public bool Close(ref string message)
        {
            try
            {
                StringBuilder sb = new StringBuilder();

                // The UPDATE has no WHERE clause, so it applies to every row of Setting, leaving
                // the rows in place with null Key and Value.
                sb.Append("UPDATE Setting SET");
                sb.Append(" Key=Null,Value=Null");

                GlobalHelper._Global.GetDBHelper().ExecuteNonQuery(sb.ToString(), null);

                message = "";

                return true;
            }
            catch (Exception exp)
            {
                message = exp.ToString();
                return false;
            }
        }

        /// <summary>
        /// On success bakData holds every recognised key found and the method returns true, leaving
        /// message as passed in. On failure bakData is null and message is whatever the error
        /// logger returns.
        /// </summary>
        public bool GetDatabaseSettingInfo(out BakDataInfo bakData, ref string message)
        {
            try
            {
                string sql = "SELECT [Key],[Value] FROM [Setting]";
                IDataReader reader = GlobalHelper._Global.GetDBHelper().ExecuteReader(sql, null);

                bakData = new BakDataInfo();
                // Remove_Ruffix is the only field given a default here, so when no Remove_Ruffix
                // row exists it reads as true. Other missing keys leave whatever BakDataInfo sets
                // by itself.
                bakData.Remove_Ruffix = true;

                // Rows are read in table order. If a key appears twice, the later row overwrites
                // the earlier one, and keys not listed below are ignored.
                while (reader.Read())
                {
                    string key = reader["Key"].ToString().Trim();
                    switch (key)
                    {
                        case "Time":
                            bakData.Time = reader["Value"].ToString().Trim();
                            break;
                        case "Time_Backup":
                            // Flags are true only for the exact trimmed text "1". So "0", "true",
                            // an empty value or a NULL column all read as false, matching the 1/0
                            // that SaveSetting writes.
                            bakData.TimeBak = reader["Value"].ToString().Trim() == "1";
                            break;
                        case "Time_Backup_Daysum":
                            bakData.TimeDaysum = reader["Value"].ToString().Trim() == "1";
                            break;
                        case "Bak_Path":
                            bakData.BakPath = reader["Value"].ToString().Trim();
                            break;
                        case "Bak_Numrtal":
                            // A value that is not a whole number, such as an empty string, makes
                            // int.Parse throw. Control then jumps to the catch, so the caller gets
                            // false and a null bakData even though other keys were read.
                            bakData.BakNumber = int.Parse(reader["Value"].ToString().Trim());
                            break;
                        case "Close_System":
                            bakData.CloseSystem = reader["Value"].ToString().Trim() == "1";
                            break;
                        case "Account":
                            bakData.Account = reader["Value"].ToString().Trim();
                            break;
                        case "PassWord":
                            bakData.PassWord = reader["Value"].ToString().Trim();
                            break;
                        case "Restart_PC":
                            bakData.Restart_PC = reader["Value"].ToString().Trim() == "1";
                            break;
                        case "Restart_Soft":
                            bakData.Restart_Soft = reader["Value"].ToString().Trim() == "1";
                            break;
                        case "Restart_Time":
                            bakData.Restart_Time = reader["Value"].ToString().Trim();
                            break;
                        case "Restart_Week1":
                            bakData.Restart_Week1 = reader["Value"].ToString().Trim() == "1";
                            break;
                        case "Restart_Week2":
                            bakData.Restart_Week2 = reader["Value"].ToString().Trim() == "1";
                            break;
                        case "Restart_Week3":
                            bakData.Restart_Week3 = reader["Value"].ToString().Trim() == "1";
                            break;
                        case "Restart_Week4":
                            bakData.Restart_Week4 = reader["Value"].ToString().Trim() == "1";
                            break;
                        case "Restart_Week5":
                            bakData.Restart_Week5 = reader["Value"].ToString().Trim() == "1";
                            break;
                        case "Restart_Week6":
                            bakData.Restart_Week6 = reader["Value"].ToString().Trim() == "1";
                            break;
                        case "Restart_Week7":
                            bakData.Restart_Week7 = reader["Value"].ToString().Trim() == "1";
                            break;
                        case "Bak_Zip":
                            bakData.BakZip = reader["Value"].ToString().Trim() == "1";
                            break;
                        case "Bak_Zip_Path":
                            bakData.BakZipPath = reader["Value"].ToString().Trim();
                            break;
                        case "Remove_Ruffix":
                            bakData.Remove_Ruffix = reader["Value"].ToString().Trim() == "1";
                            break;
                    }
                }

                // Closing and disposing are only reached on the success path.
                reader.Close();
                reader.Dispose();

                return true;
            }
            catch (Exception exp)
            {
                message = GlobalHelper._Global.WriterErrorLogToDataBase("a6ucq6xngk3uls2z", "GetDatabaseSettingInfo " + exp.ToString());
                bakData = null;
                return false;
            }
        }

        /// <summary>
        /// Makes a value fit inside a single-quoted SQL literal. Null becomes an empty string, and
        /// each single quote is doubled, so a'b is written as a''b and stored back as a'b.
        /// </summary>
        static string SqlText(object value)
        {
            return value == null ? "" : value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// Replaces the stored settings with bakData in a single batch, so keys written by this
        /// method are the complete set afterwards. Returns true with an empty message on success,
        /// or false with the logger's message.
        /// </summary>
        public bool SaveSetting(BakDataInfo bakData, ref string message)
        {
            IDbTransaction trans = null;
            try
            {
                StringBuilder sb = new StringBuilder();
                // Deleting first avoids duplicate keys from earlier saves, because every key below
                // is inserted fresh. The DELETE and the 22 INSERTs then run as one command.
                sb.Append("DELETE FROM [Setting];");

                sb.Append("INSERT INTO [Setting]([Key],[Value])VALUES(");
                // Free-text fields go through SqlText. Flags are written as 1 or 0, and BakNumber
                // is formatted directly, so reading it back with int.Parse sees plain digits.
                sb.Append(string.Format("'Time','{0}'", SqlText(bakData.Time)));
                sb.Append(");");

                sb.Append("INSERT INTO [Setting]([Key],[Value])VALUES(");
                // Anything other than a true TimeBak writes 0. The same pattern is used for every
                // flag below.
                sb.Append(string.Format("'Time_Backup','{0}'", (bakData.TimeBak == true) ? 1 : 0));
                sb.Append(");");

                sb.Append("INSERT INTO [Setting]([Key],[Value])VALUES(");
                sb.Append(string.Format("'Time_Backup_Daysum','{0}'", (bakData.TimeDaysum == true) ? 1 : 0));
                sb.Append(");");

                sb.Append("INSERT INTO [Setting]([Key],[Value])VALUES(");
                sb.Append(string.Format("'Bak_Path','{0}'", SqlText(bakData.BakPath)));
                sb.Append(");");

                sb.Append("INSERT INTO [Setting]([Key],[Value])VALUES(");
                sb.Append(string.Format("'Bak_Numrtal','{0}'", bakData.BakNumber));
                sb.Append(");");

                sb.Append("INSERT INTO [Setting]([Key],[Value])VALUES(");
                sb.Append(string.Format("'Bak_Zip','{0}'", (bakData.BakZip == true) ? 1 : 0));
                sb.Append(");");

                sb.Append("INSERT INTO [Setting]([Key],[Value])VALUES(");
                sb.Append(string.Format("'Bak_Zip_Path','{0}'", SqlText(bakData.BakZipPath)));
                sb.Append(");");

                sb.Append("INSERT INTO [Setting]([Key],[Value])VALUES(");
                sb.Append(string.Format("'Close_System','{0}'", (bakData.CloseSystem == true) ? 1 : 0));
                sb.Append(");");

                sb.Append("INSERT INTO [Setting]([Key],[Value])VALUES(");
                sb.Append(string.Format("'Account','{0}'", SqlText(bakData.Account)));
                sb.Append(");");

                sb.Append("INSERT INTO [Setting]([Key],[Value])VALUES(");
                sb.Append(string.Format("'PassWord','{0}'", SqlText(bakData.PassWord)));
                sb.Append(");");

                sb.Append("INSERT INTO [Setting]([Key],[Value])VALUES(");
                // The format string has no placeholders, so AddAccount is always stored as '0'.
                // GetDatabaseSettingInfo does not read this key.
                sb.Append(string.Format("'AddAccount','0'", new object[0]));
                sb.Append(");");

                sb.Append("INSERT INTO [Setting]([Key],[Value])VALUES(");
                sb.Append(string.Format("'Remove_Ruffix','{0}'", (bakData.Remove_Ruffix == true) ? 1 : 0));
                sb.Append(");");

                sb.Append("INSERT INTO [Setting]([Key],[Value])VALUES(");
                sb.Append(string.Format("'Restart_PC','{0}'", (bakData.Restart_PC == true) ? 1 : 0));
                sb.Append(");");

                sb.Append("INSERT INTO [Setting]([Key],[Value])VALUES(");
                sb.Append(string.Format("'Restart_Soft','{0}'", (bakData.Restart_Soft == true) ? 1 : 0));
                sb.Append(");");

                sb.Append("INSERT INTO [Setting]([Key],[Value])VALUES(");
                sb.Append(string.Format("'Restart_Time','{0}'", SqlText(bakData.Restart_Time)));
                sb.Append(");");

                sb.Append("INSERT INTO [Setting]([Key],[Value])VALUES(");
                sb.Append(string.Format("'Restart_Week1','{0}'", (bakData.Restart_Week1 == true) ? 1 : 0));
                sb.Append(");");

                sb.Append("INSERT INTO [Setting]([Key],[Value])VALUES(");
                sb.Append(string.Format("'Restart_Week2','{0}'", (bakData.Restart_Week2 == true) ? 1 : 0));
                sb.Append(");");

                sb.Append("INSERT INTO [Setting]([Key],[Value])VALUES(");
                sb.Append(string.Format("'Restart_Week3','{0}'", (bakData.Restart_Week3 == true) ? 1 : 0));
                sb.Append(");");

                sb.Append("INSERT INTO [Setting]([Key],[Value])VALUES(");
                sb.Append(string.Format("'Restart_Week4','{0}'", (bakData.Restart_Week4 == true) ? 1 : 0));
                sb.Append(");");

                sb.Append("INSERT INTO [Setting]([Key],[Value])VALUES(");
                sb.Append(string.Format("'Restart_Week5','{0}'", (bakData.Restart_Week5 == true) ? 1 : 0));
                sb.Append(");");

                sb.Append("INSERT INTO [Setting]([Key],[Value])VALUES(");
                sb.Append(string.Format("'Restart_Week6','{0}'", (bakData.Restart_Week6 == true) ? 1 : 0));
                sb.Append(");");

                sb.Append("INSERT INTO [Setting]([Key],[Value])VALUES(");
                sb.Append(string.Format("'Restart_Week7','{0}'", (bakData.Restart_Week7 == true) ? 1 : 0));
                sb.Append(");");

                // The transaction is taken only after the batch text is fully built, so an
                // exception while formatting never opens one.
                trans = GlobalHelper._Global.GetDBHelper().GetTransaction();
                GlobalHelper._Global.GetDBHelper().ExecuteNonQuery(trans, sb.ToString(), null);

                this.BakData = bakData;

                message = "";

                // If the batch throws, the flow never reaches Commit and goes straight to the
                // catch with BakData unchanged.
                trans.Commit();

                return true;
            }
            catch (Exception exp)
            {
                message = GlobalHelper._Global.WriterErrorLogToDataBase("a6ucq6xngk3uls2z", "_-oPd-vbp2oXmznsP-ob3Gr2ok4sO-o2d-oo/-o_ptly7Y" + exp.ToString());
                return false;
            }
        }
    }
}
