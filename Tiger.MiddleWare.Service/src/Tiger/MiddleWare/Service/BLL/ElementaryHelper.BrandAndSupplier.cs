/*
 * Reads, deletes and updates rows of the tables T82_TY_BrandInfo and T82_TY_SupInfo through the
 * shared GlobalHelper._Global.DBase object. Each method reports success or failure in a W82RetMsg
 * instead of letting database errors escape. The read methods map each reader row to a model with
 * CommonHelper.ConvertToModel, serialize the list to UTF-8 JSON, optionally compress it with
 * ContentCompress, and return the bytes through an out parameter. The update methods build an
 * UPDATE statement from a caller-chosen list of property names and read the values by reflection
 * from a model instance.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Data;
using System.Reflection;
using Newtonsoft.Json;
using Tiger.NewHandler;
using Tiger.Utility;
using Tiger.MiddleWare.Models;

namespace Tiger.MiddleWare.Service.BLL
{
	internal partial class ElementaryHelper
	{
		#region 2026-3-2 现货库 品牌表 实现代码

		/// <summary>
		/// Returns every brand row, or only what the end-date procedure selects, as JSON bytes in
		/// data; data is assigned on every path, and is null on failure.
		/// </summary>
		public static W82RetMsg TYGetAllBrandInfo(out byte[] data, bool isCompress, object endDate)
		{
			W82RetMsg ret = new W82RetMsg();
			List<W82TYBrandInfo> dataSource;
			try
			{
				dataSource = new List<W82TYBrandInfo>();
				using (IDbConnection conn = GlobalHelper._Global.DBase.GetDbConnection())
				{
					conn.Open();
					string sp_name = "SELECT * FROM T82_TY_BrandInfo";

					List<SqlParameter> parameters = new List<SqlParameter>();

					// A valid endDate swaps the plain SELECT for the named stored procedure with
					// an @EndDate parameter; otherwise no parameters are sent.
					if (!StringHelper.IsInvalid(endDate))
					{
						sp_name = "sp_W82_TY_BrandInfo_SelByEndDate";
						parameters.Add(new SqlParameter("@EndDate", endDate));
					}

					// With no parameters, null rather than an empty array is passed to
					// ExecuteDataReader.
					SqlParameter[] spPramaters = null;
					if (parameters.Count > 0)
					{
						spPramaters = parameters.ToArray();
					}

					// The rows are consumed inside the using block, so the connection stays open
					// while reading, and the reader is disposed before the connection closes.
					IDataReader tempDataReader = GlobalHelper._Global.DBase.ExecuteDataReader(conn, sp_name,
						spPramaters);

					while (tempDataReader.Read())
					{
						W82TYBrandInfo brandInfo = new W82TYBrandInfo();
						brandInfo = (W82TYBrandInfo)CommonHelper.ConvertToModel(brandInfo, tempDataReader);
						dataSource.Add(brandInfo);
					}

					tempDataReader.Dispose();
					tempDataReader = null;
				}

				// Serialization and compression run after the connection is released, so they hold
				// no database resources.
				if (isCompress)
				{
					data = global::Tiger.NewHandler.ContentCompress.Compress(Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(dataSource)),
						CompressionMode.Compress);
				}
				else
				{
					data = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(dataSource));
				}

				ret.State = true;
				return ret;
			}
			catch (Exception e)
			{
				// Any exception, from the query, the mapping or the serialization, yields data
				// null, State false and a fixed message without exception detail.
				data = null;
				ret.Msg = "服务器出错，请联系管理员！";
				ret.State = false;
				return ret;
			}
		}

		/// <summary>
		/// Deletes the brand row whose BrandNO matches. The ExecuteScalar result is not checked, so
		/// a key that matches no row still reports State true.
		/// </summary>
		public static W82RetMsg TYDeleteBrandInfo(object brandNo)
		{
			W82RetMsg ret;
			if (StringHelper.IsInvalid(brandNo))
			{
				ret = new W82RetMsg();
				ret.Msg = "品牌NO不能为空！";
				ret.State = false;
				return ret;
			}

			try
			{
				object count = GlobalHelper._Global.DBase.ExecuteScalar("delete from T82_TY_BrandInfo where [BrandNO] = @BrandNO",
					new SqlParameter[] { new SqlParameter("@BrandNO", brandNo) });

				ret = new W82RetMsg();

				ret.State = true;
				ret.Msg = "";
				return ret;
			}
			catch (Exception ee)
			{
				ret = new W82RetMsg();
				// Unlike the sup delete, this failure message carries the full exception text.
				ret.Msg = "删除品牌表失败！" + ee.ToString();
				ret.State = false;
				return ret;
			}
		}

		/// <summary>
		/// editColumns must be a string[] of property names of W82TYBrandInfo. It is cast to
		/// IEnumerable&lt;string&gt; and to string[] outside the try block, so another type throws
		/// InvalidCastException to the caller.
		/// </summary>
		public static W82RetMsg TYUpdateBrandInfo(object brandNo, object editColumns, W82TYBrandInfo newBrandInfo)
		{
			int i;
			string columnName;
			PropertyInfo prop;
			object val;
			W82RetMsg ret;
			string update;

			if (editColumns == null || ((IEnumerable<string>)editColumns).Count() == 0 || StringHelper.IsInvalid(brandNo))
			{
				ret = new W82RetMsg();
				ret.Msg = "请指定要编辑的字段名！";
				ret.State = false;
				return ret;
			}

			Type t = newBrandInfo.GetType();
			List<SqlParameter> Parameters = new List<SqlParameter>();

			update = "update T82_TY_BrandInfo set ";
			for (i = 0; i < ((string[])editColumns).Length; i++)
			{
				columnName = ((string[])editColumns)[i];

				// Each name becomes a "[name] = @name" pair passed through GlobalHelper.CheckStr,
				// with ", " after all but the last. For example, columns A and B give "set [A] =
				// @A, [B] = @B".
				update = update + "[" + GlobalHelper.CheckStr(columnName) + "] = @" + GlobalHelper.CheckStr(columnName)
					+ ((i == ((string[])editColumns).Length - 1) ? "" : ", ");

				// The property is looked up by the raw column name. An unknown name aborts with
				// the same message as an empty list, before any SQL runs.
				prop = t.GetProperty(columnName);
				if (prop == null)
				{
					ret = new W82RetMsg();
					ret.Msg = "请指定要编辑的字段名！";
					ret.State = false;
					return ret;
				}
				val = prop.GetValue(newBrandInfo, null);

				// Non-bool values are sent as strings, with null becoming an empty string; bool
				// values are sent as the strings "1" or "0".
				if (prop.PropertyType != typeof(bool))
					Parameters.Add(new SqlParameter("@" + GlobalHelper.CheckStr(columnName),
						(val == null) ? "" : GlobalHelper.CheckStr(val.ToString())));
				else
					Parameters.Add(new SqlParameter("@" + GlobalHelper.CheckStr(columnName),
						Convert.ToBoolean(val.ToString()) ? "1" : "0"));
			}


			// The key parameter is added after all column parameters, and the WHERE clause is
			// appended once the SET list is complete.
			update = update + " where [BrandNO] = @BrandNO";
			Parameters.Add(new SqlParameter("@BrandNO", brandNo));

			try
			{
				GlobalHelper._Global.DBase.ExecuteScalar(update, Parameters.ToArray());

				ret = new W82RetMsg();
				ret.State = true;
				ret.Msg = "";
				return ret;
			}
			catch (Exception e)
			{
				ret = new W82RetMsg();
				ret.State = false;
				ret.Msg = "更新失败：" + e.ToString();
				return ret;
			}
		}

		#endregion

		#region 2026-3-2 现货库 仓库表 实现代码

		/// <summary>
		/// Same flow as TYGetAllBrandInfo, but reads T82_TY_SupInfo or its end-date procedure and
		/// maps rows to W82HLSupInfo.
		/// </summary>
		public static W82RetMsg TYGetAllSupInfo(out byte[] data, bool isCompress, object endDate)
		{
			W82RetMsg ret = new W82RetMsg();
			List<W82HLSupInfo> dataSource;
			try
			{
				dataSource = new List<W82HLSupInfo>();
				using (IDbConnection conn = GlobalHelper._Global.DBase.GetDbConnection())
				{
					conn.Open();
					string sp_name = "SELECT * FROM T82_TY_SupInfo";

					List<SqlParameter> parameters = new List<SqlParameter>();

					if (!StringHelper.IsInvalid(endDate))
					{
						sp_name = "sp_W82_TY_SupInfo_SelByEndDate";
						parameters.Add(new SqlParameter("@EndDate", endDate));
					}

					SqlParameter[] spPramaters = null;
					if (parameters.Count > 0)
					{
						spPramaters = parameters.ToArray();
					}

					IDataReader tempDataReader = GlobalHelper._Global.DBase.ExecuteDataReader(conn, sp_name,
						spPramaters);

					while (tempDataReader.Read())
					{
						W82HLSupInfo supInfo = new W82HLSupInfo();
						supInfo = (W82HLSupInfo)CommonHelper.ConvertToModel(supInfo, tempDataReader);
						dataSource.Add(supInfo);
					}

					tempDataReader.Dispose();
					tempDataReader = null;
				}

				if (isCompress)
				{
					data = global::Tiger.NewHandler.ContentCompress.Compress(Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(dataSource)),
						CompressionMode.Compress);
				}
				else
				{
					data = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(dataSource));
				}

				ret.State = true;
				return ret;
			}
			catch (Exception e)
			{
				data = null;
				ret.Msg = "服务器出错，请联系管理员！";
				ret.State = false;
				return ret;
			}
		}

		/// <summary>
		/// Deletes the row whose SupNO matches; as with brands, success does not depend on a row
		/// actually being removed.
		/// </summary>
		public static W82RetMsg TYDeleteSupInfo(object supNo)
		{
			W82RetMsg ret;
			if (StringHelper.IsInvalid(supNo))
			{
				ret = new W82RetMsg();
				ret.Msg = "仓库NO不能为空！";
				ret.State = false;
				return ret;
			}

			try
			{
				object count = GlobalHelper._Global.DBase.ExecuteScalar("delete from T82_TY_SupInfo where [SupNO] = @SupNO",
					new SqlParameter[] { new SqlParameter("@SupNO", supNo) });

				ret = new W82RetMsg();

				ret.State = true;
				ret.Msg = "";
				return ret;
			}
			catch (Exception ee)
			{
				ret = new W82RetMsg();
				// Only a fixed message is returned here, and the exception text is discarded.
				ret.Msg = "删除仓库失败！";
				ret.State = false;
				return ret;
			}
		}

		/// <summary>
		/// Mirrors TYUpdateBrandInfo for T82_TY_SupInfo, reading the values from a W82HLSupInfo;
		/// editColumns has the same string[] requirement.
		/// </summary>
		public static W82RetMsg TYUpdateSupInfo(object supNo, object editColumns, W82HLSupInfo newSupInfo)
		{
			int i;
			string columnName;
			PropertyInfo prop;
			object val;
			W82RetMsg ret;
			string update;

			if (editColumns == null || ((IEnumerable<string>)editColumns).Count() == 0 || StringHelper.IsInvalid(supNo))
			{
				ret = new W82RetMsg();
				ret.Msg = "请指定要编辑的字段名！";
				ret.State = false;
				return ret;
			}

			Type t = newSupInfo.GetType();
			List<SqlParameter> Parameters = new List<SqlParameter>();

			update = "update T82_TY_SupInfo set ";
			for (i = 0; i < ((string[])editColumns).Length; i++)
			{
				columnName = ((string[])editColumns)[i];

				update = update + "[" + GlobalHelper.CheckStr(columnName) + "] = @" + GlobalHelper.CheckStr(columnName)
					+ ((i == ((string[])editColumns).Length - 1) ? "" : ", ");

				prop = t.GetProperty(columnName);
				if (prop == null)
				{
					ret = new W82RetMsg();
					ret.Msg = "请指定要编辑的字段名！";
					ret.State = false;
					return ret;
				}
				val = prop.GetValue(newSupInfo, null);

				if (prop.PropertyType != typeof(bool))
					Parameters.Add(new SqlParameter("@" + GlobalHelper.CheckStr(columnName),
						(val == null) ? "" : GlobalHelper.CheckStr(val.ToString())));
				else
					Parameters.Add(new SqlParameter("@" + GlobalHelper.CheckStr(columnName),
						Convert.ToBoolean(val.ToString()) ? "1" : "0"));
			}


			// The rows to update are selected by SupNO, which is bound last as @SupNO.
			update = update + " where [SupNO] = @SupNO";
			Parameters.Add(new SqlParameter("@SupNO", supNo));

			try
			{
				GlobalHelper._Global.DBase.ExecuteScalar(update, Parameters.ToArray());

				ret = new W82RetMsg();
				ret.State = true;
				ret.Msg = "";
				return ret;
			}
			catch (Exception e)
			{
				ret = new W82RetMsg();
				ret.State = false;
				ret.Msg = "更新失败：" + e.ToString();
				return ret;
			}
		}

		#endregion
	}
}
