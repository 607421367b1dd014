/*
 * Wraps database calls made through DbHelper and DataAccess so that each returns a TigerResult
 * holding a success flag plus data, or an error message, instead of throwing. Every method runs
 * one call inside try/catch. A caught exception becomes a failed result carrying the full
 * exception text and a shared ErrKey, and most of these pass through PackResult, which replaces
 * that key with a specific one when the message contains known phrases. The internal overloads
 * take object arguments and cast them, so a wrong argument type throws InvalidCastException inside
 * the try and comes back as a failed result. No state is shared between calls.
 */
using Globals.Result;
using System;
using System.Data;
using System.Data.SqlClient;
using Tiger.DataAccessEx;

namespace ObmeNia.Service.Utility
{
    public static class DataService
    {
        /// <summary>
        /// NoInlining stops the JIT from folding this method into its caller, so it keeps its own
        /// frame in stack traces, including the ones captured by ex.ToString().
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static TigerResult<T> GetDataForSql<T>(DbHelper _helper, string fromTableSql, string whereSql, string groupSql, string orderSql, string primaryColName, string[] cols, int pageSize, int page)
        {
            try
            {
                var t = typeof(T);
                // DataAccess is built for the runtime type T, which it uses to shape the rows it
                // returns.
                var _data = new DataAccess(_helper, t);
                var res = _data.GetObjectListFromSql(fromTableSql, whereSql, groupSql, orderSql, primaryColName, cols, pageSize, page);
                // Dispose runs only on the success path, after the query has produced its result.
                _data.Dispose();

                // A successful query with no rows and a generic T, such as a list type, gets a new
                // empty instance instead of null, so callers can iterate it directly; Total and
                // Tag are copied from the original result.
                if (res.Result && res.Data == null && typeof(T).IsGenericType)
                    return new TigerResult<T>(Activator.CreateInstance<T>()) { Total = res.Total, Tag = res.Tag };
                return PackResult(new TigerResult<T>(res));
            }
            catch (Exception ex)
            {
                // ErrKey starts as the generic query-failure key; PackResult may replace it when
                // the message matches a known phrase.
                return PackResult(new TigerResult<T>(false, ex.ToString()) { ErrKey = "TigerResult.Data查询数据异常" });
            }


        }
        [System.Runtime.CompilerServices.MethodImpl(
           System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static TigerResult<int> ExecuteNonQuery(object _helper, object sql, params SqlParameter[] sqlParams)
        {

            try
            {
                var _dbHelper = (DbHelper)_helper;
                var _sql = (string)sql;
                // Array covariance lets a SqlParameter[] be passed as IDbDataParameter[], because
                // SqlParameter implements that interface. Unlike the procedure and dataset
                // methods, no KeepConnection check runs first.
                IDbDataParameter[] _sqlParams = sqlParams;
                // A successful count skips PackResult, which would return it unchanged anyway.
                return new TigerResult<int>(_dbHelper.ExecuteNonQuery(_sql, _sqlParams));
            }

            catch (Exception ex)
            {
                return PackResult(new TigerResult<int>(false, ex.ToString()) { ErrKey = "TigerResult.Data查询数据异常" });
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(
           System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static TigerResult<T> GetDataForSql<T>(object _helper, object sql)
        {
            try
            {
                var t = typeof(T);
                var _data = new DataAccess((DbHelper)_helper, t);
                // Unlike the paged overload, this reads a single object from one complete SQL
                // string and gets no empty-instance substitution.
                var res = _data.GetObjectFromSql((string)sql);
                _data.Dispose();

                return PackResult(new TigerResult<T>(res));
            }
            catch (Exception ex)
            {
                return PackResult(new TigerResult<T>(false, ex.ToString()) { ErrKey = "TigerResult.Data查询数据异常" });
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(
           System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static TigerResult<int> ExectureSql(DbHelper _helper, string sql)
        {

            try
            {
                // The Boolean type only satisfies the DataAccess constructor; the statement's
                // result comes back as a TigerResult<int> built by DataAccess.
                var t = typeof(Boolean);
                var _data = new DataAccess(_helper, t);

                var res = _data.ExectureSql(sql);
                _data.Dispose();

                // res is already a TigerResult<int>, so it goes to PackResult without rewrapping.
                return PackResult(res);
            }
            catch (Exception ex)
            {
                return PackResult(new TigerResult<int>(false, ex.ToString()) { ErrKey = "TigerResult.Data查询数据异常" });
            }
        }



        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static TigerResult<int> ExecuteProcedureNonQuery(object _helper, object storedProcedureName, params object[] parameterValues)
        {
            try
            {
                // When KeepConnection reports false, the method returns a failed result with a
                // fixed message and never reaches the procedure call or PackResult.
                if (!((DbHelper)_helper).KeepConnection()) return new TigerResult<int>(false, "数据库未连接.");
                int _i;
                // The params form already supplies an empty array when the caller omits arguments,
                // so this branch matters only when null is passed explicitly; the helper then
                // receives an empty array instead.
                if (parameterValues != null)
                    _i = ((DbHelper)_helper).ExecuteProcedureNonQuery((string)storedProcedureName, parameterValues);
                else
                    _i = ((DbHelper)_helper).ExecuteProcedureNonQuery((string)storedProcedureName, new object[] { });
                return new TigerResult<int>(_i);

            }
            catch (Exception ex)
            {
                return PackResult(new TigerResult<int>(false, ex.ToString()) { ErrKey = "TigerResult.Data查询数据异常" });
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(
          System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static TigerResult<DataSet> ExecuteProcedureDataSet(object _helper, object storedProcedureName, params object[] parameterValues)
        {
            try
            {
                // The same connection gate and null-to-empty-array handling apply here as in
                // ExecuteProcedureNonQuery.
                if (!((DbHelper)_helper).KeepConnection()) return new TigerResult<DataSet>(false, "数据库未连接.");
                DataSet _i;
                if (parameterValues != null)
                    _i = ((DbHelper)_helper).ExecuteStoredProcedure((string)storedProcedureName, parameterValues);
                else
                    _i = ((DbHelper)_helper).ExecuteStoredProcedure((string)storedProcedureName, new object[] { });
                return new TigerResult<DataSet>(_i);

            }
            catch (Exception ex)
            {
                return PackResult(new TigerResult<DataSet>(false, ex.ToString()) { ErrKey = "TigerResult.Data查询数据异常" });
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static TigerResult<DataSet> ExecuteDataSet(object _helper, object sql, params IDbDataParameter[] parameterValues)
        {
            try
            {
                // The connection gate and null-parameter handling match the procedure methods,
                // here with an empty IDbDataParameter array.
                if (!((DbHelper)_helper).KeepConnection()) return new TigerResult<DataSet>(false, "数据库未连接.");
                DataSet _i;
                if (parameterValues != null)
                    _i = ((DbHelper)_helper).ExecuteDataSet((string)sql, parameterValues);
                else
                    _i = ((DbHelper)_helper).ExecuteDataSet((string)sql, new IDbDataParameter[] { });
                return new TigerResult<DataSet>(_i);

            }
            catch (Exception ex)
            {
                return PackResult(new TigerResult<DataSet>(false, ex.ToString()) { ErrKey = "TigerResult.Data查询数据异常" });
            }


        }

        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static TigerResult<object> ExecuteScalar(DbHelper _helper, string sqltext, params SqlParameter[] sqlParams)
        {
            try
            {
                // The raw scalar, which may be null or DBNull, is returned without conversion.
                if (!_helper.KeepConnection()) return new TigerResult<object>(false, "数据库未连接.");
                return new TigerResult<object>(_helper.ExecuteScalar(sqltext, sqlParams));

            }
            catch (Exception ex)
            {
                return PackResult(new TigerResult<object>(false, ex.ToString()) { ErrKey = "TigerResult.Data查询数据异常" });
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static TigerResult<T> ExecuteScalar<T>(DbHelper _helper, string sqltext, params SqlParameter[] sqlParams)
        {
            try
            {
                if (!_helper.KeepConnection()) return new TigerResult<T>(false, "数据库未连接.");
                var _i = _helper.ExecuteScalar(sqltext, sqlParams);
                // A null or DBNull scalar becomes a newly constructed T. For T = int, a query that
                // matches no row yields 0 rather than a failure.
                if (_i == null || _i is DBNull) return new TigerResult<T>((T)Activator.CreateInstance(typeof(T)));
                // For value types this is an unboxing cast, so the boxed type must match T
                // exactly. A bigint column read as int throws InvalidCastException, which the
                // catch turns into a failed result.
                return new TigerResult<T>((T)_i);
            }
            catch (Exception ex)
            {
                return PackResult(new TigerResult<T>(false, ex.ToString()) { ErrKey = "TigerResult.Data查询数据异常" });
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static TigerResult<int> ExecuteNonQuery(DbHelper _helper, string sqltext)
        {
            try
            {
                // This overload takes no parameters and, unlike the internal ExecuteNonQuery,
                // checks the connection first.
                if (!_helper.KeepConnection()) return new TigerResult<int>(false, "数据库未连接.");
                return new TigerResult<int>(_helper.ExecuteNonQuery(sqltext));
            }
            catch (Exception ex)
            {
                return PackResult(new TigerResult<int>(false, ex.ToString()) { ErrKey = "TigerResult.Data查询数据异常" });
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static TigerResult<T> PackResult<T>(TigerResult<T> r)
        {
            // Successful results pass through untouched; only failures are re-keyed.
            if (r.Result) return r;
            // The checks run in order, so a message that contains both phrases ends up with the
            // second key, editNotHitAnySingleRow.
            if (r.ErrMessage.Contains("插入重复键")) r.ErrKey = "insert.repeat.key.error";
            if (r.ErrMessage.Contains("更改冲突")) r.ErrKey = "editNotHitAnySingleRow"; ;
            return r;
        }
    }
}
