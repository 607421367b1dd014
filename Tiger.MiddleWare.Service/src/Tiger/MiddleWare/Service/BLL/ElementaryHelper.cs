/*
 * Reads, deletes and updates rows of the t_Class and t_Unit tables through
 * GlobalHelper._Global._DataBase, and reports the outcome as a W82RetMsg whose State is true on
 * success. The two read methods walk a data reader and turn each row into a W82TYClassInfo or
 * W82TYUnitInfo. They serialize the list to UTF-8 JSON, optionally compress it, and hand the bytes
 * back through an out parameter. The delete methods run a parameterized DELETE keyed on the record
 * number. The update methods build the SET clause from caller-supplied column names and read each
 * value from the passed object by reflection. DBNull is the marker for a missing key or an absent
 * date filter.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.ServiceModel;
using System.Text;
using Newtonsoft.Json;
using ZaldeRix;
using Tiger.MiddleWare.Business;
using Tiger.MiddleWare.Models;
using Tiger.MiddleWare.Service.BLL;
using Tiger.Utility;

namespace Tiger.MiddleWare.Service.BLL
{
    partial class ElementaryHelper
    {

        /// <summary>
        /// Returns t_Class rows, all of them or only those whose StopDate is on or after endDate.
        /// Passing DBNull.Value disables the filter. On success, data holds the JSON bytes and
        /// State is true with no Msg. Any exception yields null data, State false and a generic
        /// message, and the exception is not logged.
        /// </summary>
        public static W82RetMsg TYGetALLClassInfo(out byte[] data, bool isCompress, object endDate)
        {
            W82RetMsg result;
            string cmdText = "";
            List<W82TYClassInfo> list;
            SqlParameter sqlParameter;
            list = new List<W82TYClassInfo>();
            try
            {
                using (IDbConnection dbConnection = GlobalHelper._Global._DataBase.GetConnection())
                {
                    dbConnection.Open();
                    cmdText = "SELECT [ClassNO],[ClassName],[StopDate],[FactoryID] FROM t_Class";
                    // Only DBNull skips the filter; a C# null is not DBNull, so it takes the
                    // filtered branch with a null parameter value.
                    if (!(endDate is DBNull))
                    {
                        cmdText = "SELECT [ClassNO],[ClassName],[StopDate],[FactoryID] FROM t_Class WHERE [StopDate] >= @endDate";
                        sqlParameter = new SqlParameter("@endDate", endDate);
                    }
                    else
                    {
                        sqlParameter = null;
                    }
                    IDataReader dataReader;
                    // sqlParameter also serves as the flag that chooses between the one-parameter
                    // call and the call with a null parameter array.
                    if (sqlParameter != null)
                    {
                        dataReader = GlobalHelper._Global._DataBase.GetDataReader(dbConnection, cmdText, new IDbDataParameter[]
                        {
                            sqlParameter
                        });
                    }
                    else
                    {
                        dataReader = GlobalHelper._Global._DataBase.GetDataReader(dbConnection, cmdText, null);
                    }
                    W82TYClassInfo item;
                    while (dataReader.Read())
                    {
                        // The list stores the value returned by Set for the current row, not the
                        // default it started from.
                        item = default(W82TYClassInfo);
                        item = item.Set(dataReader);
                        list.Add(item);
                    }
                    // If Read or Set throws, this Close is skipped and control goes straight to
                    // the catch below.
                    dataReader.Close();
                }
                // Serialization runs after the using block, so the connection is disposed before
                // the JSON is built; an empty result serializes to "[]".
                if (isCompress)
                {
                    // The compression wraps the UTF-8 bytes, so callers must decompress before
                    // decoding the text.
                    data = global::Tiger.NewHandler.ContentCompress.Compress(Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(list)), CompressionMode.Compress);
                }
                else
                {
                    data = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(list));
                }
                result = new W82RetMsg
                {
                    State = true
                };
            }
            catch (Exception)
            {
                // An out parameter must be assigned on every path, so the error path sets it to
                // null.
                data = null;
                result = new W82RetMsg
                {
                    Msg = "服务端返回错误。",
                    State = false
                };
            }
            return result;
        }

        /// <summary>
        /// Deletes t_Class rows whose ClassNo equals classNo. The affected row count is not
        /// checked, so a number that matches nothing still reports success. Database failures are
        /// written to the SQLServer log and returned as State false.
        /// </summary>
        public static W82RetMsg TYDeleteClassInfo(object classNo)
        {
            W82RetMsg result;
            // Only DBNull counts as missing here; a null reference passes this check and reaches
            // the query.
            if (classNo is DBNull)
            {
                result = new W82RetMsg
                {
                    Msg = "缺少必要参数，请检查请求格式。",
                    State = false
                };
                return result;
            }
            try
            {
                // classNo is bound as a parameter, so its value never becomes part of the SQL
                // text.
                GlobalHelper._Global._DataBase.ExecuteNonQuery("DELETE t_Class WHERE ClassNo = @ClassNo", new SqlParameter[]
                {
                    new SqlParameter("@ClassNo", classNo)
                });
                result = new W82RetMsg
                {
                    State = true,
                    Msg = "删除成功。"
                };
                return result;
            }
            catch (Exception ex)
            {
                GlobalHelper._Global.WriteLogFile("SQLServer", "Error:" + "处理失败:" + ex.ToString());
                result = new W82RetMsg
                {
                    Msg = "删除失败。",
                    State = false
                };
            }
            return result;
        }

        /// <summary>
        /// Updates the t_Class row with the given ClassNo, touching only the columns named in
        /// editColumns. Each value comes from the same-named property of newClassInfo. editColumns
        /// is counted as a string sequence but iterated as a string array, so it must be a
        /// string[].
        /// </summary>
        public static W82RetMsg TYUpdateClassInfo(object classNo, object editColumns, W82TYClassInfo newClassInfo)
        {
            W82RetMsg result;
            string cmdText = "";
            // Properties are looked up on the runtime type of newClassInfo.
            Type type = newClassInfo.GetType();
            List<SqlParameter> list = new List<SqlParameter>();
            if (classNo is DBNull)
            {
                result = new W82RetMsg
                {
                    Msg = "缺少必要参数，请检查请求格式。",
                    State = false
                };
            }
            else
            {
                // A null or empty column list is rejected before any parameter is built or any SQL
                // is run.
                if (editColumns == null || ((IEnumerable<string>)editColumns).Count<string>() == 0)
                {
                    result = new W82RetMsg
                    {
                        Msg = "缺少必要参数，请检查请求格式。",
                        State = false
                    };
                }
                else
                {
                    // The key parameter is added first; the column parameters follow in the order
                    // the names arrive.
                    list.Add(new SqlParameter("@ClassNo", classNo));
                    foreach (string text in (string[])editColumns)
                    {
                        cmdText = string.Concat(new string[]
                        {
                            cmdText,
                            " [",
                            text.Trim(),
                            "]=@",
                            text.Trim()
                        });
                        // The untrimmed name is used for the property lookup, so the column name
                        // must match a public property of W82TYClassInfo exactly, including case;
                        // any other name returns State false before any SQL runs.
                        PropertyInfo property = type.GetProperty(text);
                        if (property == null)
                        {
                            return new W82RetMsg
                            {
                                Msg = "缺少必要参数，请检查请求格式。",
                                State = false
                            };
                        }
                        // The current property value is read by reflection and converted to a
                        // parameter value below.
                        object obj2 = property.GetValue(newClassInfo, null);
                        // Boolean properties go to the database as the strings "1" or "0", after
                        // parsing the value's text back with Convert.ToBoolean.
                        if (property.PropertyType == typeof(bool))
                        {
                            list.Add(new SqlParameter("@" + text.Trim(), Convert.ToBoolean(obj2.ToString()) ? "1" : "0"));
                        }
                        else
                        {
                            // Other values are sent as trimmed text, and a null property value
                            // becomes an empty string rather than a database NULL.
                            list.Add(new SqlParameter("@" + text.Trim(), (obj2 == null) ? "" : obj2.ToString().Trim()));
                        }
                    }
                    // Example: editColumns {"ClassName"} gives "UPDATE t_Class SET
                    // [ClassName]=@ClassName WHERE ClassNo = @ClassNo".
                    cmdText = "UPDATE t_Class SET" + cmdText + " WHERE ClassNo = @ClassNo";
                    try
                    {
                        GlobalHelper._Global._DataBase.ExecuteNonQuery(cmdText, list.ToArray());
                        result = new W82RetMsg
                        {
                            State = true,
                            Msg = "处理成功。"
                        };
                    }
                    catch (Exception ex)
                    {
                        // Unlike the delete methods, this path writes nothing to the log. It
                        // returns the full exception text in Msg instead.
                        result = new W82RetMsg
                        {
                            State = false,
                            Msg = "处理失败:" + ex.ToString()
                        };
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Works like TYGetALLClassInfo but over t_Unit, reading UnitNO, ClassID, Name, DeleteFlag
        /// and StopDate. The same DBNull rule applies to endDate.
        /// </summary>
        public static W82RetMsg TYGetALLUnitInfo(out byte[] data, bool isCompress, object endDate)
        {
            W82RetMsg result;
            string cmdText = "";
            List<W82TYUnitInfo> list;
            SqlParameter sqlParameter;
            list = new List<W82TYUnitInfo>();
            try
            {
                using (IDbConnection dbConnection = GlobalHelper._Global._DataBase.GetConnection())
                {
                    dbConnection.Open();
                    cmdText = "SELECT [UnitNO],[ClassID],[Name],[DeleteFlag],[StopDate] FROM t_Unit";
                    if (!(endDate is DBNull))
                    {
                        cmdText = "SELECT [UnitNO],[ClassID],[Name],[DeleteFlag],[StopDate] FROM t_Unit WHERE [StopDate] >= @endDate";
                        sqlParameter = new SqlParameter("@endDate", endDate);
                    }
                    else
                    {
                        sqlParameter = null;
                    }
                    IDataReader dataReader;
                    if (sqlParameter != null)
                    {
                        dataReader = GlobalHelper._Global._DataBase.GetDataReader(dbConnection, cmdText, new IDbDataParameter[]
                        {
                            sqlParameter
                        });
                    }
                    else
                    {
                        dataReader = GlobalHelper._Global._DataBase.GetDataReader(dbConnection, cmdText, null);
                    }
                    W82TYUnitInfo item;
                    while (dataReader.Read())
                    {
                        // As with class rows, the returned value of Set is what goes into the
                        // list.
                        item = default(W82TYUnitInfo);
                        item = item.Set(dataReader);
                        list.Add(item);
                    }
                    dataReader.Close();
                }
                // Compression happens after the connection has been released; for an empty table
                // the uncompressed payload is "[]".
                if (isCompress)
                {
                    data = global::Tiger.NewHandler.ContentCompress.Compress(Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(list)), CompressionMode.Compress);
                }
                else
                {
                    data = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(list));
                }
                result = new W82RetMsg
                {
                    State = true
                };
            }
            catch (Exception)
            {
                // The out parameter is cleared so callers cannot mistake partial data for a
                // result.
                data = null;
                result = new W82RetMsg
                {
                    Msg = "服务端返回错误。",
                    State = false
                };
            }
            return result;
        }

        /// <summary>
        /// Deletes t_Unit rows matching unitNo. DBNull short-circuits with State false. Success
        /// does not depend on any row being affected, and exceptions are logged under SQLServer
        /// before returning State false.
        /// </summary>
        public static W82RetMsg TYDeleteUnitInfo(object unitNo)
        {
            W82RetMsg result;
            if (unitNo is DBNull)
            {
                result = new W82RetMsg
                {
                    State = false,
                    Msg = "缺少必要参数，请检查请求格式。"
                };
                return result;
            }
            try
            {
                GlobalHelper._Global._DataBase.ExecuteNonQuery("DELETE t_Unit WHERE UnitNo = @UnitNo", new SqlParameter[]
                {
                    new SqlParameter("@UnitNo", unitNo)
                });
                result = new W82RetMsg
                {
                    State = true,
                    Msg = "删除成功。"
                };
                return result;
            }
            catch (Exception ex)
            {
                GlobalHelper._Global.WriteLogFile("SQLServer", "Error:" + "处理失败:" + ex.ToString());
                result = new W82RetMsg
                {
                    Msg = "删除失败。",
                    State = false
                };
            }
            return result;
        }

        /// <summary>
        /// Updates the t_Unit row with the given UnitNO using the same column-list and reflection
        /// rules as TYUpdateClassInfo, reading values from newUnitInfo.
        /// </summary>
        public static W82RetMsg TYUpdateUnitInfo(object unitNo, object editColumns, W82TYUnitInfo newUnitInfo)
        {
            W82RetMsg result;
            string cmdText = "";
            Type type = newUnitInfo.GetType();
            List<SqlParameter> list = new List<SqlParameter>();
            if (unitNo is DBNull)
            {
                result = new W82RetMsg
                {
                    Msg = "缺少必要参数，请检查请求格式。",
                    State = false
                };
            }
            else
            {
                // A null or empty column list returns State false before the key parameter is
                // added.
                if (editColumns == null || ((IEnumerable<string>)editColumns).Count<string>() == 0)
                {
                    result = new W82RetMsg
                    {
                        Msg = "缺少必要参数，请检查请求格式。",
                        State = false
                    };
                }
                else
                {
                    // This parameter name has to match the @UnitNO placeholder in the WHERE clause
                    // built after the loop.
                    list.Add(new SqlParameter("@UnitNO", unitNo));
                    foreach (string text in (string[])editColumns)
                    {
                        cmdText = string.Concat(new string[]
                        {
                            cmdText,
                            " [",
                            text.Trim(),
                            "]=@",
                            text.Trim()
                        });
                        // The lookup uses the untrimmed name, so it must match a public property
                        // of the runtime type exactly. Any miss returns State false before any SQL
                        // runs.
                        PropertyInfo property = type.GetProperty(text);
                        if (property == null)
                        {
                            return new W82RetMsg
                            {
                                Msg = "缺少必要参数，请检查请求格式。",
                                State = false
                            };
                        }
                        object obj2 = property.GetValue(newUnitInfo, null);
                        if (property.PropertyType == typeof(bool))
                        {
                            // Boolean values become "1" or "0", as in the class update.
                            list.Add(new SqlParameter("@" + text.Trim(), Convert.ToBoolean(obj2.ToString()) ? "1" : "0"));
                        }
                        else
                        {
                            list.Add(new SqlParameter("@" + text.Trim(), (obj2 == null) ? "" : obj2.ToString().Trim()));
                        }
                    }
                    // Example: editColumns {"Name"} gives "UPDATE t_Unit SET [Name]=@Name WHERE
                    // UnitNO = @UnitNO".
                    cmdText = "UPDATE t_Unit SET" + cmdText + " WHERE UnitNO = @UnitNO";
                    try
                    {
                        GlobalHelper._Global._DataBase.ExecuteNonQuery(cmdText, list.ToArray());
                        result = new W82RetMsg
                        {
                            State = true,
                            Msg = "处理成功。"
                        };
                    }
                    catch (Exception ex)
                    {
                        // Failures are not logged here; the full exception text is returned in
                        // Msg.
                        result = new W82RetMsg
                        {
                            State = false,
                            Msg = "处理失败:" + ex.ToString()
                        };
                    }
                }
            }
            return result;
        }
    }
}
