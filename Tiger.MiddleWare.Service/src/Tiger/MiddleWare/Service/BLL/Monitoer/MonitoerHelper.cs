/*
 * Wraps stored procedures of a SQL Server database behind static methods for configuration
 * options, display templates and their items, screen and template properties, images, and sales,
 * guest, member and price statistics. Each method gets the executor from
 * GlobalHelper._Global.GetDBHelper(), sends SqlParameters to a procedure, reads Tables[0] row by
 * row into model objects, and wraps them in a MonitoerResult with Result set to true. Along the
 * way it trims strings and maps DBNull to defaults. No state is kept between calls.
 * GetDiscountRate is shared by GetPayWay and GetSaleAmtTotal, which call it before their report
 * query and scale money values by its rate. AddTmeplateItem writes inside a transaction.
 * GetNoTigerMonitoerData returns a W82NewRetMsg and logs its own errors, while the other public
 * methods pass exceptions on to the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;
using Tiger.Utility.DbAccess;
using Tiger.MiddleWare.Business;
using Tiger.MiddleWare.Models;
using Tiger.MiddleWare.Models.MonitoerInfo;

namespace Tiger.MiddleWare.Service.BLL.Monitoer
{
	/// <summary>
	/// Static helper with no fields: every method opens its own database call, so the methods can
	/// be called in any order.
	/// </summary>
	public class MonitoerHelper
	{
		/// <summary>
		/// 获取系统配置项
		/// </summary>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static MonitoerResult GetOption(string key)
		{
			// Any exception from the database call or from the parsing below goes to the catch,
			// which throws it on to the caller; no error result is built here.
			try
			{

				// Runs omc_option_p_sel with the key. The loop body returns on the first row, so
				// only that row is read and any further rows are ignored.
				foreach (DataRow dr in GlobalHelper._Global.GetDBHelper().ExecuteDataSet("omc_option_p_sel", new IDbDataParameter[]{
					new SqlParameter("@option_key",key)
                }).Tables[0].Rows)
				{
					// DBNull.ToString() gives an empty string, so text columns come out empty
					// rather than null. update_time is round-tripped through its text to a
					// minute-precision "yyyy-MM-dd HH:mm" string, which drops any seconds. A
					// DBNull there becomes an empty string that DateTime.Parse rejects, and the
					// resulting exception reaches the caller.
					return new MonitoerResult()
					{
						Result = true,
						Message = "获取成功",
						Data = new omc_option
						{
							option_key = dr["option_key"].ToString().Trim(),
							option_name = dr["option_name"].ToString().Trim(),
							option_val = dr["option_val"].ToString().Trim(),

							val_desc = dr["val_desc"] is DBNull ? "" : dr["val_desc"].ToString().Trim(),
							timestamp = dr["timestamp"].ToString().Trim(),
							update_time = DateTime.Parse(dr["update_time"].ToString()).ToString("yyyy-MM-dd HH:mm")
						}
					};

				}
				// Reached only when the procedure returns no rows. Result stays true and Data is
				// not assigned, so callers tell "not found" apart by the message or by a missing
				// Data.
				return new MonitoerResult()
				{
					Result = true,
					Message = "未找到数据"
				};
			}
			catch (Exception ex) { throw ex; }
		}
		
		/// <summary>
		/// 获取分公司适用模板
		/// </summary>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static MonitoerResult GetTemplate(int com_no)
		{
			try
			{

				// Looks up a template by branch company number through omc_template_list_p_sel. As
				// in GetOption, the result is built from the first row only.
				foreach (DataRow dr in GlobalHelper._Global.GetDBHelper().ExecuteDataSet("omc_template_list_p_sel", new IDbDataParameter[]{
					new SqlParameter("@com_no",com_no)
                }).Tables[0].Rows)
				{
					// template_key, template_val and template_type fall back to an empty string or
					// 0 on DBNull. com_no must hold integer text or int.Parse throws.
					// template_name is kept untrimmed, unlike the other strings.
					return new MonitoerResult()
					{
						Result = true,
						Message = "获取成功",
						Data = new omc_template
						{
							template_key = dr["template_key"] is DBNull ? "" : dr["template_key"].ToString().Trim(),
							com_no = int.Parse(dr["com_no"].ToString().Trim()),
							
							template_val = dr["template_val"] is DBNull ? "" : dr["template_val"].ToString().Trim(),
							
							template_name = dr["template_name"].ToString(),
							template_type =  dr["template_type"] is DBNull ? 0 : int.Parse(dr["template_type"].ToString().Trim()),

							timestamp = dr["timestamp"].ToString().Trim(),
							update_time = DateTime.Parse(dr["update_time"].ToString()).ToString("yyyy-MM-dd HH:mm")
						}
					};

				}
				// No row: success with the not-found message and no Data.
				return new MonitoerResult()
				{
					Result = true,
					Message = "未找到数据"
				};
			}
			catch (Exception ex) { throw ex; }
		}

		/// <summary>
		/// 根据玩家端获取模板
		/// </summary>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static MonitoerResult GetTemplateByScreenNo(string screen_no)
		{
			try
			{

				// Same mapping as GetTemplate(int com_no), but the template is chosen by screen
				// number through omc_template_p_s_sel. Only the first returned row is used.
				foreach (DataRow dr in GlobalHelper._Global.GetDBHelper().ExecuteDataSet("omc_template_p_s_sel", new IDbDataParameter[]{
					new SqlParameter("@screen_no",screen_no)
                }).Tables[0].Rows)
				{
					return new MonitoerResult()
					{
						Result = true,
						Message = "获取成功",
						Data = new omc_template
						{
							template_key = dr["template_key"] is DBNull ? "" : dr["template_key"].ToString().Trim(),
							com_no = int.Parse(dr["com_no"].ToString().Trim()),

							template_val = dr["template_val"] is DBNull ? "" : dr["template_val"].ToString().Trim(),

							template_name = dr["template_name"].ToString(),
							template_type = dr["template_type"] is DBNull ? 0 : int.Parse(dr["template_type"].ToString().Trim()),

							timestamp = dr["timestamp"].ToString().Trim(),
							update_time = DateTime.Parse(dr["update_time"].ToString()).ToString("yyyy-MM-dd HH:mm")
						}
					};

				}
				// No template for this screen: Result is still true, with the not-found message
				// and no Data.
				return new MonitoerResult()
				{
					Result = true,
					Message = "未找到数据"
				};
			}
			catch (Exception ex) { throw ex; }
		}

		/// <summary>
		/// 增加项目
		/// </summary>
		/// <param name="template_no">模板编号</param>
		/// <param name="item_nos">项目编号列表，以逗号分隔</param>
		/// <returns>成功或失败</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static MonitoerResult AddTmeplateItem( int template_no, string item_nos)
		{
			try
			{
				// One executor instance is kept in conn so that the delete and the insert batch
				// both run on the transaction it hands out.
				MSSqlDbExecutor conn = GlobalHelper._Global.GetDBHelper();
				// The transaction and its connection are both disposed when the block ends. The
				// delete and the inserts share this transaction, and Commit is only reached after
				// both have run without throwing.
				using (IDbTransaction tran = conn.GetTransaction())
				using (tran.Connection)
				{
					//清空模板项目
					conn.ExecuteNonQuery(tran, "omc_template_item_p_delete"
							, new IDbDataParameter[]{
								new SqlParameter("@template_no",template_no)
							});

					// Splits the comma list and drops duplicate entries, so "12,15,12" gives "12"
					// and "15". Entries are neither trimmed nor checked: "12, 15" yields "12" and
					// " 15". An empty item_nos yields one empty entry, which is still inserted. A
					// null item_nos throws after the delete has run, so Commit is not reached.
					IEnumerable<string> strs = item_nos.Split(',').Distinct();
					StringBuilder sql = new StringBuilder();
					List<IDbDataParameter> itemParams = new List<IDbDataParameter>();
					// One shared @timestamp parameter with the local time serves every insert row.
					// update_time comes from getdate() on the server instead.
					itemParams.Add(new SqlParameter("@timestamp", DateTime.Now));
					// index numbers the item parameters so that each statement in the batch refers
					// to a distinct name.
					int index = 0;
					foreach (string str in strs)
					{
						// Post-increment gives @item_no0, @item_no1 and so on, in list order.
						string paramName = "@item_no" + index++;
						// template_no is an int and is formatted straight into the statement text,
						// while the item number travels as a parameter. row_no is always written
						// as 0. For template 7 and "12,15", the batch holds two insert lines, one
						// with values 0,7,@item_no0 and one with 0,7,@item_no1.
						sql.AppendLine(string.Format("insert into omc_template_item(row_no, template_no, item_no, timestamp, update_time)values(0,{0},{1},@timestamp,getdate());", template_no, paramName));
						itemParams.Add(new SqlParameter(paramName, str));
					}


					// The whole batch runs as one command inside the transaction. For N distinct
					// entries the array holds N+1 parameters, with @timestamp first.
					conn.ExecuteNonQuery(tran, sql.ToString(), itemParams.ToArray());
					// Commits the delete and the inserts together, only after both commands have
					// returned.
					tran.Commit();
				}

				// Success carries no Data; callers only learn that the delete and inserts ran.
				return new MonitoerResult()
				{
					Result = true,
					Message = "获取数据成功"
				};
			}
			catch (Exception ex) { throw ex; }
		}


		/// <summary>
		/// 获取项目类别
		/// </summary>
		/// <returns>成功或失败</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static MonitoerResult GetItemClass()
		{
			try
			{
				// omc_item_class_p_sel takes no parameters and returns all item classes.
				DataSet ds = GlobalHelper._Global.GetDBHelper().ExecuteDataSet("omc_item_class_p_sel");
				List<ItemClass> items = new List<ItemClass>();
				ItemClass item;
				// Each row becomes one ItemClass, with both fields trimmed and DBNull mapped to an
				// empty string. No rows gives an empty list, not null.
				foreach (DataRow dr in ds.Tables[0].Rows)
				{
					item = new ItemClass();
					item.class_no = dr["class_no"] is DBNull ? "" : dr["class_no"].ToString().Trim();
					item.class_name = dr["class_name"] is DBNull ? "" : dr["class_name"].ToString().Trim();
					
					items.Add(item);
				};
				return new MonitoerResult()
				{
					Result = true,
					Message = "获取类别集合",
					Data = items
				};
			}
			catch (Exception ex) { throw ex; }
		}

		/// <summary>
		/// 获取模板属性
		/// </summary>
		/// <param name="template_no">模板编号</param>
		/// <returns>成功或失败</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static MonitoerResult GetTemplateProperty(string template_no)
		{
			try
			{
				// template_no is a string here and is sent as such to omc_template_property_p_sl.
				DataSet ds = GlobalHelper._Global.GetDBHelper().ExecuteDataSet("omc_template_property_p_sl"
						, new IDbDataParameter[]{
							new SqlParameter("@template_no",template_no)
						});
				// Stays null when no row comes back, so Data is null in that case while Result is
				// still true.
				TemplateProperty item = null;
				// Each row replaces item, so when several rows come back the last one wins.
				foreach (DataRow dr in ds.Tables[0].Rows)
				{
					item = new TemplateProperty();

					// Numeric columns map DBNull to 0 and otherwise go through int.Parse of their
					// text. That call throws on text such as "3.00" from a decimal column.
					item.template_no = dr["template_no"] is DBNull ? 0 : int.Parse(dr["template_no"].ToString());
					item.item_range_type = dr["item_range_type"] is DBNull ? 0 : int.Parse(dr["item_range_type"].ToString());
					item.item_range_value = dr["item_range_value"] is DBNull ? "" : dr["item_range_value"].ToString().Trim();

					item.caption = dr["caption"] is DBNull ? "" : dr["caption"].ToString().Trim();

					// Five separate image slots are read the same way, with 0 standing in for
					// DBNull.
					item.image1_no = dr["image1_no"] is DBNull ? 0 : int.Parse(dr["image1_no"].ToString());
					item.image2_no = dr["image2_no"] is DBNull ? 0 : int.Parse(dr["image2_no"].ToString());
					item.image3_no = dr["image3_no"] is DBNull ? 0 : int.Parse(dr["image3_no"].ToString());
					item.image4_no = dr["image4_no"] is DBNull ? 0 : int.Parse(dr["image4_no"].ToString());
					item.image5_no = dr["image5_no"] is DBNull ? 0 : int.Parse(dr["image5_no"].ToString());
				};
				return new MonitoerResult()
				{
					Result = true,
					Message = "获取数据成功",
					Data = item
				};
			}
			catch (Exception ex) { throw ex; }
		}

		/// <summary>
		/// 获取门店属性
		/// </summary>
		/// <param name="screen_no">屏幕编号</param>
		/// <returns>成功或失败</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static MonitoerResult GetScreenProperty(string screen_no)
		{
			try
			{
				// Reads the screen's merchant and booth data from omc_screen_property_p_s_sl by
				// screen number.
				DataSet ds = GlobalHelper._Global.GetDBHelper().ExecuteDataSet("omc_screen_property_p_s_sl"
						, new IDbDataParameter[]{
							new SqlParameter("@screen_no",screen_no)
						});
				// Null when no row is returned. When several rows come back the last one is kept,
				// as in GetTemplateProperty.
				ScreenProperty item = null;
				foreach (DataRow dr in ds.Tables[0].Rows)
				{
					item = new ScreenProperty();

					item.screen_no = dr["screen_no"] is DBNull ? "" : dr["screen_no"].ToString().Trim();
					item.merchant_name = dr["merchant_name"] is DBNull ? "" : dr["merchant_name"].ToString().Trim();
					item.booth_no = dr["booth_no"] is DBNull ? "" : dr["booth_no"].ToString().Trim();
					item.booth_title = dr["booth_title"] is DBNull ? "" : dr["booth_title"].ToString().Trim();
					// business_star and the two image numbers below map DBNull to 0 and otherwise
					// need integer text.
					item.business_star = dr["business_star"] is DBNull ? 0 : int.Parse(dr["business_star"].ToString());

					item.business_license_image_no = dr["business_license_image_no"] is DBNull ? 0 : int.Parse(dr["business_license_image_no"].ToString());
					item.head_image_no = dr["head_image_no"] is DBNull ? 0 : int.Parse(dr["head_image_no"].ToString());
			

				};
				return new MonitoerResult()
				{
					Result = true,
					Message = "获取数据成功",
					Data = item
				};
			}
			catch (Exception ex) { throw ex; }
		}

		/// <summary>
		/// 获取图片集
		/// </summary>
		/// <param name="image_no">图片编号</param>
		/// <returns>成功或失败</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static MonitoerResult GetImages(int image_no)
		{
			try
			{
				// Fetches the image row from omc_images_p_sl using the image_no value.
				DataSet ds = GlobalHelper._Global.GetDBHelper().ExecuteDataSet("omc_images_p_sl"
						, new IDbDataParameter[]{
							new SqlParameter("@com_no",image_no)
						});
				// Holds the binary column of the last row read. It stays null when there are no
				// rows or the column is DBNull.
				byte[] data=null;
				foreach (DataRow dr in ds.Tables[0].Rows)
				{
				    
					// The cast needs the data column to hold a byte array, as a varbinary or image
					// column does; any other type throws InvalidCastException.
					data = dr["data"] is DBNull ? null :(byte[])dr["data"];
				};
				// An empty string is the result for a missing image, so Data is a string in every
				// successful case.
				string strBase64 = string.Empty;
				if (data!=null)
				{
					// Base64 turns the bytes into text that fits in the result; for example, the
					// three bytes 1, 2, 3 become "AQID".
					strBase64 = Convert.ToBase64String(data);
				}
				   
				return new MonitoerResult()
				{
					Result = true,
					Message = "获取数据成功",
					Data = strBase64
				};
			}
			catch (Exception ex) { throw ex; }
		}

		/// <summary>
		/// 获取已使用项目
		/// </summary>
		/// <param name="template_no">模板编号</param>
		/// <returns>成功或失败</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static MonitoerResult GetSelectItem(int template_no)
		{
			try
			{
				// Returns the item classes already used by a template, from
				// omc_select_items_p_sel, mapped the same way as in GetItemClass.
				DataSet ds = GlobalHelper._Global.GetDBHelper().ExecuteDataSet("omc_select_items_p_sel"
						, new IDbDataParameter[]{
							new SqlParameter("@template_no",template_no)
						});
				List<ItemClass> items = new List<ItemClass>();
				ItemClass item;
				foreach (DataRow dr in ds.Tables[0].Rows)
				{
					item = new ItemClass();
					item.class_no = dr["class_no"] is DBNull ? "" : dr["class_no"].ToString().Trim();
					item.class_name = dr["class_name"] is DBNull ? "" : dr["class_name"].ToString().Trim();

					items.Add(item);
				};
				return new MonitoerResult()
				{
					Result = true,
					Message = "获取类别集合",
					Data = items
				};
			}
			catch (Exception ex) { throw ex; }
		}


		/// <summary>
		/// 获取分公司适用模板分页集合
		/// </summary>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static MonitoerResult GetItems(int pageIndex, int pageSize, string sqlWhere)
		{
			try
			{
				// Removes each group of four consecutive spaces from the filter text, so eight
				// spaces vanish and five shrink to one. A null or empty filter skips this step and
				// is passed on as is.
				if (!string.IsNullOrEmpty(sqlWhere))
				{
					sqlWhere = sqlWhere.Replace("    ", "");
				}

				// Output parameter through which the paging procedure reports the total row count
				// across all pages.
				SqlParameter _outTotalCount = new SqlParameter("@TotalCount", System.Data.SqlDbType.Int);
				_outTotalCount.Direction = System.Data.ParameterDirection.Output;

				// The table name and the where text go to omc_page_list_p_sel together with the
				// paging values. pageIndex and pageSize are passed as given, without range checks.
				List<System.Data.SqlClient.SqlParameter> parameters = new List<System.Data.SqlClient.SqlParameter>(){
					new SqlParameter("@tableName","omc_template_item("),
					new SqlParameter("@pageIndex",pageIndex),
					new SqlParameter("@pageSize",pageSize),
					new SqlParameter("@sqlWhere",sqlWhere),
					_outTotalCount
				};

				// The output parameter's Value can only be read after this call returns.
				DataSet ds = GlobalHelper._Global.GetDBHelper().ExecuteDataSet("omc_page_list_p_sel", parameters.ToArray());

				PageResult pageResult = new PageResult();
				List<omc_template_item> _omcs = new List<omc_template_item>();
				omc_template_item item;
				// row_no is a 0-based position inside the returned page, not across pages, so
				// every page starts again at 0.
				int row_no = 0;
				foreach (DataRow dr in ds.Tables[0].Rows)
				{
					item = new omc_template_item();
					item.item_no = dr["item_no"] is DBNull ? "" : dr["item_no"].ToString().Trim();
					item.item_name = dr["item_name"] is DBNull ? "" : dr["item_name"].ToString().Trim();
					item.row_no=row_no++;
					_omcs.Add(item);
				};


				pageResult.Data = _omcs;
				// Unboxing cast: the procedure must set @TotalCount, since a DBNull value would
				// make this cast throw InvalidCastException.
				pageResult.TotalCount = (int)_outTotalCount.Value;

				return new MonitoerResult()
				{
					Result = true,
					Message = "获取类别集合",
					Data = pageResult
				};


			}
			catch (Exception ex) { throw ex; }
		}

		/// <summary>
		/// 获取未使用项目
		/// </summary>
		/// <param name="pageIndex">页码</param>
		/// <param name="pageSize">页大小</param>
		/// <param name="sqlWhere">查询条件</param>
		/// <returns>成功或失败</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static MonitoerResult GetItemFulls(int pageIndex, int pageSize, string sqlWhere)
		{
			try
			{
				// Same four-space removal as in GetItems; shorter runs of spaces are kept.
				if (!string.IsNullOrEmpty(sqlWhere))
				{
					sqlWhere = sqlWhere.Replace("    ", "");
				}

				SqlParameter _outTotalCount = new SqlParameter("@TotalCount", System.Data.SqlDbType.Int);
				_outTotalCount.Direction = System.Data.ParameterDirection.Output;

				List<System.Data.SqlClient.SqlParameter> parameters = new List<System.Data.SqlClient.SqlParameter>(){
					new SqlParameter("@tableName","v_omc_template_item_full"),
					new SqlParameter("@pageIndex",pageIndex),
					new SqlParameter("@pageSize",pageSize),
					new SqlParameter("@sqlWhere",sqlWhere),
					_outTotalCount
				};

				DataSet ds = GlobalHelper._Global.GetDBHelper().ExecuteDataSet("omc_page_list_0_p_sel", parameters.ToArray());

				PageResult pageResult = new PageResult();
				List<omc_template_item_full> _omcs = new List<omc_template_item_full>();
				omc_template_item_full item;
				foreach (DataRow dr in ds.Tables[0].Rows)
				{
					item = new omc_template_item_full();
					item.item_subno = dr["item_subno"] is DBNull ? "" : dr["item_subno"].ToString().Trim();
					item.item_no = dr["item_no"] is DBNull ? "" : dr["item_no"].ToString().Trim();
					item.item_name = dr["item_name"] is DBNull ? "" : dr["item_name"].ToString().Trim();
					
					item.class_name = dr["class_name"] is DBNull ? "" : dr["class_name"].ToString().Trim();
					
					// A DBNull update_time is replaced by the current local time rather than left
					// empty. The value stays a DateTime instead of a formatted string.
					item.update_time = dr["update_time"] is DBNull ? DateTime.Now : DateTime.Parse(dr["update_time"].ToString().Trim());

					_omcs.Add(item);
				};


				pageResult.Data = _omcs;
				// Same unboxing rule as in GetItems: @TotalCount must come back as an int.
				pageResult.TotalCount = (int)_outTotalCount.Value;

				return new MonitoerResult()
				{
					Result = true,
					Message = "获取类别集合",
					Data = pageResult
				};


			}
			catch (Exception ex) { throw ex; }
		}
		/// <summary>
		/// 获取分公司适用模板集合
		/// </summary>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static MonitoerResult GetTemplate()
		{
			try
			{

				List<omc_template> _omcs = new List<omc_template>();
				// omc_template_list_sel returns all templates, and every row is added, unlike in
				// the single-row overloads.
				foreach (DataRow dr in GlobalHelper._Global.GetDBHelper().ExecuteDataSet("omc_template_list_sel").Tables[0].Rows)
				{
					// Only template_key tolerates DBNull here. template_type and com_no must be
					// integer text and update_time must be a parseable date, or the whole call
					// throws. timestamp is not filled on this path.
					omc_template item = new omc_template()
					{
						template_key = dr["template_key"] is DBNull ? "" : dr["template_key"].ToString().Trim(),
						template_val = dr["template_val"].ToString().Trim(),
						template_type = int.Parse(dr["template_type"].ToString().Trim()),
						com_no = int.Parse(dr["com_no"].ToString().Trim()),
						template_name = dr["template_name"].ToString().Trim(),

						update_time = DateTime.Parse(dr["update_time"].ToString()).ToString("yyyy-MM-dd HH:mm"),
					};

					_omcs.Add(item);
				}
				// An empty list is never returned: no rows yields the not-found message without
				// Data, so callers see either a non-empty list or nothing.
				if (_omcs.Count > 0)
				{
					return new MonitoerResult()
					{
						Result = true,
						Message = "获取成功",
						Data = _omcs
					};
				}
				return new MonitoerResult()
				{
					Result = true,
					Message = "未找到数据"
				};
			}
			catch (Exception ex) { throw ex; }

		}

		/// <summary>
		/// 删除配置项
		/// </summary>
		/// <param name="key">配置项</param>
		/// <returns>成功或失败</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static MonitoerResult DelOption(string key)
		{
			try
			{
				// Runs omc_option_p_d with the key. The affected row count is not read, so Data is
				// true even when no option matched.
				GlobalHelper._Global.GetDBHelper().ExecuteNonQuery("omc_option_p_d", new IDbDataParameter[]{
					new SqlParameter("@option_key",key)
				});

				return new MonitoerResult()
				{
					Result = true,
					Data = true,
					Message = "操作成功"
				};
			}
			catch (Exception ex) { throw ex; }
		}

		/// <summary>
		/// 删除模板
		/// </summary>
		/// <param name="com_no">模板</param>
		/// <returns>成功或失败</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static MonitoerResult DelTemplate(int com_no)
		{
			try
			{
				// Deletes by com_no through omc_template_list_p_d. As in DelOption, Data is true
				// whether or not a row was removed.
				GlobalHelper._Global.GetDBHelper().ExecuteNonQuery("omc_template_list_p_d", new IDbDataParameter[]{
					new SqlParameter("@com_no",com_no)
				});

				return new MonitoerResult()
				{
					Result = true,
					Data = true,
					Message = "操作成功"
				};
			}
			catch (Exception ex) { throw ex; }
		}

		/// <summary>
		/// 增加模板配置项
		/// </summary>
		/// <param name="template_name">模板名</param>
		/// <param name="template_type">模板类型</param>
		/// <returns>成功或失败</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static MonitoerResult AddTemplate(string template_name,int template_type)
		{
			try
			{
				// Inserts a template with only its name and type, plus the local time as
				// @timestamp; sql.ToString() returns the same procedure name.
				string sql = "omc_template_list_p_i";
				GlobalHelper._Global.GetDBHelper().ExecuteNonQuery(sql.ToString(), new IDbDataParameter[]{
					new SqlParameter("@template_name",template_name),
					new SqlParameter("@template_type",template_type),
					new SqlParameter("@timestamp",DateTime.Now)
				});

				return new MonitoerResult()
				{
					Result = true,
					Message = "保存数据成功"
				};
			}
			catch (Exception ex) { throw ex; }
		}


		/// <summary>
		/// 设置系统基础配置项
		/// </summary>
		/// <param name="option_key">配置项</param>
		/// <param name="option_name">配置名</param>
		/// <param name="option_val">配置值</param>
		/// <returns>成功或失败</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static MonitoerResult SetOption(string option_key, string option_name, string option_val)
		{
			try
			{
				// omc_option_p_i receives the key, name and value plus the local time. The result
				// does not report whether a row was inserted or changed.
				string sql = "omc_option_p_i";
				GlobalHelper._Global.GetDBHelper().ExecuteNonQuery(sql.ToString(), new IDbDataParameter[]{
					new SqlParameter("@option_key",option_key),
					new SqlParameter("@option_name",option_name),
					new SqlParameter("@option_val",option_val),
					new SqlParameter("@timestamp",DateTime.Now)
				});


				return new MonitoerResult()
				{
					Result = true,
					Message = "保存数据成功"
				};
			}
			catch (Exception ex) { throw ex; }
		}

		/// <summary>
		/// 设置模板配置项
		/// </summary>
		/// <param name="com_no">分公司编号</param>
		/// <param name="template_type">模板类型</param>
		/// <param name="template_key">模板项</param>
		/// <param name="template_name">模板名</param>
		/// <param name="template_val">模板值</param>
		/// <returns>成功或失败</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static MonitoerResult SetTemplate(int com_no, int template_type, string template_key, string template_name, string template_val)
		{
			try
			{
				// All five template fields plus the local time go to omc_template_list_d_i as
				// parameters in one call.
				string sql = "omc_template_list_d_i";
				GlobalHelper._Global.GetDBHelper().ExecuteNonQuery(sql.ToString(), new IDbDataParameter[]{
					new SqlParameter("@com_no",com_no),
					new SqlParameter("@template_key",template_key),
					new SqlParameter("@template_type",template_type),
					new SqlParameter("@template_val",template_val),
					new SqlParameter("@template_name",template_name),
					new SqlParameter("@timestamp",DateTime.Now)

				});


				return new MonitoerResult()
				{
					Result = true,
					Message = "保存数据成功"
				};
			}
			catch (Exception ex) { throw ex; }
		}

		/// <summary>
		/// 获取营业点信息
		/// </summary>
		/// <param name="key">营业部编号</param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static MonitoerResult GetBranchInfo(string key)
		{
			try
			{
				// branch_info_p_sl is called with a null parameter array, and every branch row it
				// returns is listed.
				DataSet ds = GlobalHelper._Global.GetDBHelper().ExecuteDataSet("branch_info_p_sl", null);
				List<branch_info> items = new List<branch_info>();
				foreach (DataRow dr in ds.Tables[0].Rows)
				{
					// Both fields go through ToString and Trim, so a DBNull comes out as an empty
					// string.
					items.Add(new branch_info()
					{
						branch_no = dr["branch_no"].ToString().Trim(),
						branch_name = dr["branch_name"].ToString().Trim()
					});

				}
				return new MonitoerResult()
				{
					Result = true,
					Message = "获取成功",
					Data = items
				};
			}
			catch (Exception ex) { throw ex; }

		}


		/// <summary>
		/// 获取进货订单
		/// </summary>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static MonitoerResult GetPurchaseOrder(DateTime begin_date, DateTime end_date, string branch_no, string branch_list)
		{
			// Assigned only on the no-row path at the end; the other paths return from inside the
			// try.
			MonitoerResult result;
			try
			{
				// Dates are sent as text from DateTime.ToString(), which follows the current
				// culture's format, so the procedure has to accept that form.
				DataSet ds = GlobalHelper._Global.GetDBHelper().ExecuteDataSet("sp_purchase_order_total_p_sl",
					new IDbDataParameter[]{
						new SqlParameter("@begin_date",begin_date.ToString()),
						new SqlParameter("@end_date",end_date.ToString()),
						new SqlParameter("@branch_no",branch_no),
						new SqlParameter("@branch_list",branch_list)

				});

				// A missing or empty DataSet returns zeroed totals, including total_amount and
				// total_count, instead of failing on Tables[0].
				if (ds == null || ds.Tables == null || ds.Tables.Count == 0)
				{
					return new MonitoerResult()
					{
						Result = true,
						Message = "获取成功",
						Data = new omc_purchase_order()
						{
							incoming_amount = 0,
							incoming_count = 0,
							received_amount = 0,
							received_count = 0,
							total_amount = 0,
							total_count = 0,
						}
					};

				}


				// Only the first row is used. Its four values must be numeric text, or
				// decimal.Parse or int.Parse throws.
				foreach (DataRow dr in ds.Tables[0].Rows)
				{
					return new MonitoerResult()
					{
						Result = true,
						Message = "获取成功",
						Data = new omc_purchase_order
						{
							incoming_amount = decimal.Parse(dr["incoming_amount"].ToString()),
							incoming_count = int.Parse(dr["incoming_count"].ToString()),
							received_amount = decimal.Parse(dr["received_amount"].ToString()),
							received_count = int.Parse(dr["received_count"].ToString())

						}
					};
				}

				// Reached when the table has no rows; the incoming and received values are set to
				// 0.
				result = new MonitoerResult()
				{
					Result = true,
					Message = "获取成功",
					Data = new omc_purchase_order()
					{
						incoming_amount = 0,
						incoming_count = 0,
						received_amount = 0,
						received_count = 0
					}
				};
			}
			catch (Exception ex) { throw ex; }
			return result;
		}
		/// <summary>
		/// 获取付款方式金额
		/// </summary>
		/// <param name="begin_date">开始日期</param>
		/// <param name="end_date">结束日期</param>
		/// <param name="branch_no">营业部编号</param>
		/// <param name="branch_list">营业部编号列表，以逗号分隔</param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static MonitoerResult GetPayWay(DateTime begin_date, DateTime end_date, int top, string branch_no, string branch_list, string oper_id, int discount = 0)
		{
			try
			{
				// 获取整单折扣权限信息
				decimal discountRate = GetDiscountRate(oper_id, discount);
				// The discount rate is fetched before the report query. Dates go here as DateTime
				// values, not as text as in GetBranchSale, and top and oper_id are passed as well.
				DataSet ds = GlobalHelper._Global.GetDBHelper().ExecuteDataSet("sp_omc_pay_way_t_sel",
					new IDbDataParameter[]{
						new SqlParameter("@begin_date",begin_date),
						new SqlParameter("@end_date",end_date),
						new SqlParameter("@top",top),
						new SqlParameter("@branch_no",branch_no),
						new SqlParameter("@branch_list",branch_list),
						new SqlParameter("@oper_id",oper_id)
				});

				List<omc_pay_way> _omcs = new List<omc_pay_way>();
				// A null DataSet or one without tables gives an empty list rather than an
				// exception.
				if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
				{
					foreach (DataRow dr in ds.Tables[0].Rows)
					{
						// Each pay amount is scaled by the rate. With a configured discount_rate
						// of 80, a pay_amount of 250 becomes 250 × 0.8 = 200. With discount 0 the
						// rate is 1 and the amount is unchanged.
						_omcs.Add(new omc_pay_way
						{
							pay_amount = (decimal.Parse(dr["pay_amount"].ToString()) * discountRate),
							pay_name = dr["pay_name"].ToString().Trim(),
						});
					};
				}
				return new MonitoerResult()
				{
					Result = true,
					Message = "获取成功",
					Data = _omcs
				};
			}
			catch (Exception ex) { throw ex; }
		}

		/// <summary>
		/// 获取销售金额、销售量
		/// </summary>
		/// <param name="begin_date">开始日期</param>
		/// <param name="end_date">结束日期</param>
		/// <param name="branch_no">营业部编号</param>
		/// <param name="branch_list">营业部编号列表，以逗号分隔</param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static MonitoerResult GetBranchSale(DateTime begin_date, DateTime end_date, int top, string branch_no, string branch_list)
		{
			try
			{
				// Same shape as GetPayWay without discount scaling, and dates are sent as
				// culture-formatted text.
				DataSet ds = GlobalHelper._Global.GetDBHelper().ExecuteDataSet("sp_omc_branch_sale_t_sel",
					new IDbDataParameter[]{
						new SqlParameter("@begin_date",begin_date.ToString()),
						new SqlParameter("@end_date",end_date.ToString()),
						new SqlParameter("@top",top),
						new SqlParameter("@branch_no",branch_no),
						new SqlParameter("@branch_list",branch_list)
				});

				List<omc_branch_sale> _omcs = new List<omc_branch_sale>();
				if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
				{
					foreach (DataRow dr in ds.Tables[0].Rows)
					{
						// sale_amount must be numeric text: a DBNull becomes an empty string that
						// decimal.Parse rejects.
						_omcs.Add(new omc_branch_sale
						{
							sale_amount = decimal.Parse(dr["sale_amount"].ToString()),
							branch_name = dr["branch_name"].ToString().Trim(),
						});
					};
				}
				return new MonitoerResult()
				{
					Result = true,
					Message = "获取成功",
					Data = _omcs
				};
			}
			catch (Exception ex) { throw ex; }
		}

		/// <summary>
		/// 获取来客数
		/// </summary>
		/// <param name="type">季度、月份、日期</param>
		/// <param name="begin_date">开始日期</param>
		/// <param name="end_date">结束日期</param>
		/// <param name="branch_no">营业部编号</param>
		/// <param name="branch_list">营业部编号列表，以逗号分隔</param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static MonitoerResult GetGuestTotal(string type, DateTime begin_date, DateTime end_date, string branch_no, string branch_list)
		{
			try
			{
				// type is passed to sp_omc_guest_total_t_sel unchanged, and each returned row
				// carries its own type label.
				DataSet ds = GlobalHelper._Global.GetDBHelper().ExecuteDataSet("sp_omc_guest_total_t_sel",
					new IDbDataParameter[]{
						new SqlParameter("@type",type),
						new SqlParameter("@begin_date",begin_date.ToString()),
						new SqlParameter("@end_date",end_date.ToString()),
					    new SqlParameter("@branch_no",branch_no),
					    new SqlParameter("@branch_list",branch_list)
				});

				List<omc_guest_total> _omcs = new List<omc_guest_total>();
				if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
				{
					foreach (DataRow dr in ds.Tables[0].Rows)
					{
						// The sale_amt column is mapped to sale_price, and sale_times is parsed as
						// an int.
						_omcs.Add(new omc_guest_total
						{
							sale_price = decimal.Parse(dr["sale_amt"].ToString()),
							type = dr["type"].ToString().Trim(),
							sale_times = int.Parse(dr["sale_times"].ToString())
						});
					};
				}
				return new MonitoerResult()
				{
					Result = true,
					Message = "获取成功",
					Data = _omcs
				};
			}
			catch (Exception ex) { throw ex; }
		}

		/// <summary>
		/// 按小时统计来客数
		/// </summary>
		/// <param name="begin_date">开始日期</param>
		/// <param name="end_date">结束日期</param>
		/// <param name="branch_no">营业部编号</param>
		/// <param name="branch_list">营业部编号列表，以逗号分隔</param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static MonitoerResult GetGuestHourTotal(DateTime begin_date, DateTime end_date, string branch_no, string branch_list)
		{
			try
			{
				// Calls the same procedure as GetGuestTotal with the type fixed to "hour", so the
				// rows are mapped identically.
				DataSet ds = GlobalHelper._Global.GetDBHelper().ExecuteDataSet("sp_omc_guest_total_t_sel",
					new IDbDataParameter[]{
						new SqlParameter("@type","hour"),
						new SqlParameter("@begin_date",begin_date.ToString()),
						new SqlParameter("@end_date",end_date.ToString()),
					    new SqlParameter("@branch_no",branch_no),
					    new SqlParameter("@branch_list",branch_list)
				});

				List<omc_guest_total> _omcs = new List<omc_guest_total>();
				if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
				{
					foreach (DataRow dr in ds.Tables[0].Rows)
					{
						_omcs.Add(new omc_guest_total
						{
							sale_price = decimal.Parse(dr["sale_amt"].ToString()),
							type = dr["type"].ToString().Trim(),
							sale_times = int.Parse(dr["sale_times"].ToString())
						});
					};
				}
				return new MonitoerResult()
				{
					Result = true,
					Message = "获取成功",
					Data = _omcs
				};
			}
			catch (Exception ex) { throw ex; }
		}

		/// <summary>
		/// 获取客户数对比(季度与当季比、月份与当月比、日期与当日比)
		/// </summary>
		/// <param name="type">季度与当季比、月份与当月比、日期与当日比</param>
		/// <param name="flag">静态或动态</param>
		/// <param name="begin_date">开始日期</param>
		/// <param name="end_date">结束日期</param>
		/// <param name="branch_no">营业部编号</param>
		/// <param name="branch_list">营业部编号列表，以逗号分隔</param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static MonitoerResult GetGuestVipCompareTotal(string type, string flag, DateTime begin_date, DateTime end_date, string branch_no, string branch_list)
		{
			try
			{
				// type and flag are passed as given. Each row yields cust_total and vip_total as
				// decimals plus its type label.
				DataSet ds = GlobalHelper._Global.GetDBHelper().ExecuteDataSet("sp_omc_guest_vip_compare_total_t_sl",
					new IDbDataParameter[]{
						new SqlParameter("@type",type),
						new SqlParameter("@flag",flag),
						new SqlParameter("@begin_date",begin_date.ToString()),
						new SqlParameter("@end_date",end_date.ToString()),
					    new SqlParameter("@branch_no",branch_no),
					    new SqlParameter("@branch_list",branch_list)
				});

				List<omc_guest_vip_compare_total> _omcs = new List<omc_guest_vip_compare_total>();
				if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
				{
					foreach (DataRow dr in ds.Tables[0].Rows)
					{
						_omcs.Add(new omc_guest_vip_compare_total
						{
							cust_total = decimal.Parse(dr["cust_total"].ToString()),
							vip_total = decimal.Parse(dr["vip_total"].ToString()),
							type = dr["type"].ToString().Trim()
						});
					};
				}
				return new MonitoerResult()
				{
					Result = true,
					Message = "获取成功",
					Data = _omcs
				};
			}
			catch (Exception ex) { throw ex; }
		}

		/// <summary>
		/// 获取销售金额、销售量
		/// </summary>
		/// <param name="type">季度、月份、日期</param>
		/// <param name="begin_date">开始日期</param>
		/// <param name="end_date">结束日期</param>
		/// <param name="branch_no">营业部编号</param>
		/// <param name="branch_list">营业部编号列表，以逗号分隔</param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static MonitoerResult GetSaleAmtTotal(string type, DateTime begin_date, DateTime end_date, string branch_no, string branch_list, string oper_id, int discount = 0)
		{
			try
			{
				// 获取整单折扣权限信息
				decimal discountRate = GetDiscountRate(oper_id, discount);
				// Like GetPayWay, this passes DateTime values and oper_id and scales each sale_amt
				// by the rate from GetDiscountRate.
				DataSet ds = GlobalHelper._Global.GetDBHelper().ExecuteDataSet("sp_omc_sale_amt_total_t_sl",
					new IDbDataParameter[]{
						new SqlParameter("@type",type),
						new SqlParameter("@begin_date",begin_date),
						new SqlParameter("@end_date",end_date),
					    new SqlParameter("@branch_no",branch_no),
					    new SqlParameter("@branch_list",branch_list),
					    new SqlParameter("@oper_id",oper_id)
				});

				List<omc_sale_amt_total> _omcs = new List<omc_sale_amt_total>();
				if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
				{
					foreach (DataRow dr in ds.Tables[0].Rows)
					{
						// For a nonzero discount and a stored discount_rate of 95, a sale_amt of
						// 1000 is reported as 950.
						_omcs.Add(new omc_sale_amt_total
						{
							sale_amt = (decimal.Parse(dr["sale_amt"].ToString()) * discountRate),
							type = dr["type"].ToString().Trim()
						});
					};
				}
				return new MonitoerResult()
				{
					Result = true,
					Message = "获取成功",
					Data = _omcs
				};
			}
			catch (Exception ex) { throw ex; }
		}

		/// <summary>
		/// 获取折扣率
		/// </summary>
		/// <param name="oper_id">员工编号</param>
		/// <param name="discount">为0时不折算，返回1；否则按员工折扣配置取折扣率，如配置80则返回0.8</param>
		/// <returns>返回实际折扣率</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static decimal GetDiscountRate(object oper_id, int discount = 0)
		{
			// 1 means no scaling; it is the starting value and the fallback.
			decimal rate = 1;
			// Any nonzero discount, positive or negative, triggers the lookup; only 0 skips the
			// database.
			if (discount == 0)
			{
				return rate;
			}

			string sql = "sp_user_discount_t_sl";

			// oper_id is typed object and handed to SqlParameter as is. There is no try here, so a
			// failure reaches the caller's catch.
			DataSet des = GlobalHelper._Global.GetDBHelper().ExecuteDataSet(sql, new IDbDataParameter[] { new SqlParameter("@oper_id", oper_id) });
			if (des != null && des.Tables != null && des.Tables.Count > 0)
			{
				// Each row overwrites rate, so the last row's discount_rate wins; no rows keeps 1.
				foreach (DataRow dr in des.Tables[0].Rows)
				{
					// Converts a percent to a fraction, so 80 becomes 0.8 and 100 becomes 1. The
					// value must be numeric text, so a DBNull makes decimal.Parse throw.
					rate = (decimal.Parse(dr["discount_rate"].ToString()) / 100);
				}
			}

			// A stored rate of 0 is turned back into 1, so a 0 percent setting leaves amounts
			// unchanged instead of zeroing them.
			if (rate == 0)
			{
				rate = 1;
			}

			return rate;
		}

		/// <summary>
		/// 获取优惠集合
		/// </summary>
		/// <param name="type">季度、月份、日期</param>
		/// <param name="begin_date">开始日期</param>
		/// <param name="end_date">结束日期</param>
		/// <param name="branch_no">营业部编号</param>
		/// <param name="branch_list">营业部编号列表，以逗号分隔</param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static MonitoerResult GetYHTotal(string type, DateTime begin_date, DateTime end_date, string branch_no, string branch_list)
		{
			try
			{
				// Passes type and the culture-formatted dates to sp_omc_yh_total_t_sl; each row
				// gives yh_amt and its type label.
				DataSet ds = GlobalHelper._Global.GetDBHelper().ExecuteDataSet("sp_omc_yh_total_t_sl",
					new IDbDataParameter[]{
						new SqlParameter("@type",type),
						new SqlParameter("@begin_date",begin_date.ToString()),
						new SqlParameter("@end_date",end_date.ToString()),
					    new SqlParameter("@branch_no",branch_no),
					    new SqlParameter("@branch_list",branch_list)
				});

				List<omc_yh_total> _omcs = new List<omc_yh_total>();
				if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
				{
					foreach (DataRow dr in ds.Tables[0].Rows)
					{
						_omcs.Add(new omc_yh_total
						{
							yh_amt = decimal.Parse(dr["yh_amt"].ToString()),
							type = dr["type"].ToString().Trim()
						});
					};
				}
				return new MonitoerResult()
				{
					Result = true,
					Message = "获取成功",
					Data = _omcs
				};
			}
			catch (Exception ex) { throw ex; }
		}

		/// <summary>
		/// 会员卡次数
		/// </summary>
		/// <param name="type">季度、月份、日期</param>
		/// <param name="begin_date">开始日期</param>
		/// <param name="end_date">结束日期</param>
		/// <param name="branch_no">营业部编号</param>
		/// <param name="branch_list">营业部编号列表，以逗号分隔</param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static MonitoerResult GetPSTotal(string type, DateTime begin_date, DateTime end_date, string branch_no, string branch_list)
		{
			try
			{
				// Each row gives ps_qty and yh_qty, both parsed as decimals, plus its type label.
				DataSet ds = GlobalHelper._Global.GetDBHelper().ExecuteDataSet("sp_omc_ps_total_t_sl",
					new IDbDataParameter[]{
						new SqlParameter("@type",type),
						new SqlParameter("@begin_date",begin_date.ToString()),
						new SqlParameter("@end_date",end_date.ToString()),
					    new SqlParameter("@branch_no",branch_no),
					    new SqlParameter("@branch_list",branch_list)
				});

				List<omc_ps_total> _omcs = new List<omc_ps_total>();
				if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
				{
					foreach (DataRow dr in ds.Tables[0].Rows)
					{
						_omcs.Add(new omc_ps_total
						{
							ps_qty = decimal.Parse(dr["ps_qty"].ToString()),
							yh_qty = decimal.Parse(dr["yh_qty"].ToString()),
							type = dr["type"].ToString().Trim()
						});
					};
				}
				return new MonitoerResult()
				{
					Result = true,
					Message = "获取成功",
					Data = _omcs
				};
			}
			catch (Exception ex) { throw ex; }
		}

		/// <summary>
		/// 会员卡应收实收
		/// </summary>
		/// <param name="type">季度、月份、日期</param>
		/// <param name="begin_date">开始日期</param>
		/// <param name="end_date">结束日期</param>
		/// <param name="branch_no">营业部编号</param>
		/// <param name="branch_list">营业部编号列表，以逗号分隔</param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static MonitoerResult GetPSAmountTotal(string type, DateTime begin_date, DateTime end_date, string branch_no, string branch_list)
		{
			try
			{
				// Each row gives ps_amt and yh_amt as decimals plus its type label; a DBNull in
				// either makes decimal.Parse throw.
				DataSet ds = GlobalHelper._Global.GetDBHelper().ExecuteDataSet("sp_omc_ps_amount_total_t_sl",
					new IDbDataParameter[]{
						new SqlParameter("@type",type),
						new SqlParameter("@begin_date",begin_date.ToString()),
						new SqlParameter("@end_date",end_date.ToString()),
					    new SqlParameter("@branch_no",branch_no),
					    new SqlParameter("@branch_list",branch_list)
				});

				List<omc_ps_amount_total> _omcs = new List<omc_ps_amount_total>();
				if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
				{
					foreach (DataRow dr in ds.Tables[0].Rows)
					{
						_omcs.Add(new omc_ps_amount_total
						{
							ps_amt = decimal.Parse(dr["ps_amt"].ToString()),
							yh_amt = decimal.Parse(dr["yh_amt"].ToString()),
							type = dr["type"].ToString().Trim()
						});
					};
				}
				return new MonitoerResult()
				{
					Result = true,
					Message = "获取成功",
					Data = _omcs
				};
			}
			catch (Exception ex) { throw ex; }
		}

		/// <summary>
		/// 获新增会员数(季度第每季为起点作为整体、月份分月为起点作为整体、日期按日为起点作为整体)
		/// </summary>
		/// <param name="type">季度、月份、日期</param>
		/// <param name="begin_date">开始日期</param>
		/// <param name="end_date">结束日期</param>
		/// <param name="branch_no">营业部编号</param>
		/// <param name="branch_list">营业部编号列表，以逗号分隔</param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static MonitoerResult GetAddVipCount(string type, string begin_date, string end_date, string branch_no, string branch_list)
		{
			try
			{
				// Dates arrive as strings and are passed through without parsing.
				DataSet ds = GlobalHelper._Global.GetDBHelper().ExecuteDataSet("omc_new_vip_total_t_sl",
					new IDbDataParameter[]{
						new SqlParameter("@type",type),
						new SqlParameter("@begin_date",begin_date),
						new SqlParameter("@end_date",end_date),
					    new SqlParameter("@branch_no",branch_no),
					    new SqlParameter("@branch_list",branch_list)
				});

				// A single result object, preset to an empty type and a count of 0, so no rows
				// still gives a zero result.
				omc_new_vip_total _omcs = new omc_new_vip_total();
				_omcs.type = "";
				_omcs.vip_count = 0;


				if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
				{
					foreach (DataRow dr in ds.Tables[0].Rows)
					{
						// Each row overwrites vip_count, so only the last row's count is kept.
						// type keeps its preset empty value.
						_omcs.vip_count = int.Parse(dr["vip_count"].ToString());

					};
				}
				return new MonitoerResult()
				{
					Result = true,
					Message = "获取成功",
					Data = _omcs
				};
			}
			catch (Exception ex) { throw ex; }
		}

		/// <summary>
		/// 获取Top10货品销售数
		/// </summary>
		/// <param name="type">季度、月份、日期</param>
		/// <param name="begin_date">开始日期</param>
		/// <param name="end_date">结束日期</param>
		/// <param name="branch_no">营业部编号</param>
		/// <param name="branch_list">营业部编号列表，以逗号分隔</param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static MonitoerResult GetSaleItemTotalTop10(string type, string begin_date, string end_date, string branch_no, string branch_list)
		{
			try
			{
				// Every row the procedure returns is kept; this method applies no row limit of its
				// own.
				DataSet ds = GlobalHelper._Global.GetDBHelper().ExecuteDataSet("sp_omc_sale_item_total_top10_t_sl",
					new IDbDataParameter[]{
						new SqlParameter("@type",type),
						new SqlParameter("@begin_date",begin_date),
						new SqlParameter("@end_date",end_date),
					    new SqlParameter("@branch_no",branch_no),
					    new SqlParameter("@branch_list",branch_list)
				});

				List<omc_sale_amt_total> _omcs = new List<omc_sale_amt_total>();
				if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
				{
					foreach (DataRow dr in ds.Tables[0].Rows)
					{
						// Rows reuse omc_sale_amt_total, holding the row's type text and its
						// sale_amt without discount scaling.
						_omcs.Add(new omc_sale_amt_total
						{
							sale_amt = decimal.Parse(dr["sale_amt"].ToString()),
							type = dr["type"].ToString().Trim()
						});
					};
				}
				return new MonitoerResult()
				{
					Result = true,
					Message = "获取成功",
					Data = _omcs
				};
			}
			catch (Exception ex) { throw ex; }
		}

		/// <summary>
		/// 销售分类Top10
		/// </summary>
		/// <param name="type">季度、月份、日期</param>
		/// <param name="begin_date">开始日期</param>
		/// <param name="end_date">结束日期</param>
		/// <param name="branch_no">营业部编号</param>
		/// <param name="branch_list">营业部编号列表，以逗号分隔</param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static MonitoerResult GetSaleClsTotalTop10(string type, string begin_date, string end_date, string branch_no, string branch_list)
		{
			try
			{
				// Same mapping as GetSaleItemTotalTop10, only the procedure differs.
				DataSet ds = GlobalHelper._Global.GetDBHelper().ExecuteDataSet("sp_omc_sale_cls_total_top10_t_sl",
					new IDbDataParameter[]{
						new SqlParameter("@type",type),
						new SqlParameter("@begin_date",begin_date),
						new SqlParameter("@end_date",end_date),
					    new SqlParameter("@branch_no",branch_no),
					    new SqlParameter("@branch_list",branch_list)
				});

				List<omc_sale_amt_total> _omcs = new List<omc_sale_amt_total>();
				if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
				{
					foreach (DataRow dr in ds.Tables[0].Rows)
					{
						_omcs.Add(new omc_sale_amt_total
						{
							sale_amt =decimal.Parse(dr["sale_amt"].ToString()),
							type = dr["type"].ToString().Trim()
						});
					};
				}
				return new MonitoerResult()
				{
					Result = true,
					Message = "获取成功",
					Data = _omcs
				};
			}
			catch (Exception ex) { throw ex; }
		}


		/// <summary>
		/// 获取价目展示
		/// </summary>
		/// <param name="template_no">模板编号</param>
		/// <param name="page">页码</param>
		/// <param name="pagesize">页大小</param>
		/// <param name="branch_no">营业部编号</param>
		/// <param name="display_spec_price">是否显示特价，0不显示，1显示</param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static MonitoerResult GetPriceShow(int template_no, int page, int pagesize, string branch_no, string display_spec_price)
		{
			try
			{
				// Int output parameter for the total count, passed along with the paging values.
				SqlParameter _outTotalCount = new SqlParameter("@TotalCount", System.Data.SqlDbType.Int);
				_outTotalCount.Direction = System.Data.ParameterDirection.Output;
				// template_no, page, pagesize and branch_no go to sp_omc_price_show_p_sl as given;
				// display_spec_price is sent as a string.
				DataSet ds = GlobalHelper._Global.GetDBHelper().ExecuteDataSet("sp_omc_price_show_p_sl",
					new IDbDataParameter[]{
						new SqlParameter("@template_no",template_no),
						new SqlParameter("@page",page),
						new SqlParameter("@pagesize",pagesize),
						new SqlParameter("@branch_no",branch_no),
						new SqlParameter("@display_spec_price",display_spec_price),
					    _outTotalCount
				});

				List<omc_price_show> _omcs = new List<omc_price_show>(); 
				if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
				{
					foreach (DataRow dr in ds.Tables[0].Rows)
					{
						// item_name is not trimmed, and each price column maps DBNull to 0.
						_omcs.Add(new omc_price_show
						{
							item_name = dr["item_name"].ToString(),
							sale_price = dr["sale_price"] is DBNull?0:decimal.Parse(dr["sale_price"].ToString()),
							spec_price = dr["spec_price"] is DBNull?0:decimal.Parse(dr["spec_price"].ToString()),
							vip_price = dr["vip_price"] is DBNull?0:decimal.Parse(dr["vip_price"].ToString())
						});
					};
				}
				return new MonitoerResult()
				{
					Result = true,
					Message = "获取成功",
					Data = _omcs
				};
			}
			catch (Exception ex) { throw ex; }
		}
		/// <summary>
		/// 获取数据库中未设置监牌的相关数据
		/// </summary>
		/// <param name="data_flag">omc_flag常量-营业点、交接单的查询:report/0536.ashx?type=junciton_t_sl</param>
		/// <param name="start_time">开始时间</param>
		/// <param name="end_time">结束时间</param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static W82NewRetMsg GetNoTigerMonitoerData(string data_flag, string start_time, string end_time)
		{
			try
			{
				// The dates are strings passed unchanged, and data_flag is passed along with them.
				DataSet ds = GlobalHelper._Global.GetDBHelper().ExecuteDataSet("sp_tiger_monitoer_p_sl",
					new IDbDataParameter[]{
						new SqlParameter("@begin_date",start_time),
						new SqlParameter("@end_date",end_time),
						new SqlParameter("@data_flag",data_flag)

				});


				// Maps each column name to its CLR type name, such as "String", "Decimal" or
				// "Int32". This lets each row be converted by type without the columns being known
				// in advance.
				Dictionary<string, string> ColumnDataTypeDic = new System.Collections.Generic.Dictionary<string, string>();
				foreach (System.Data.DataColumn dc in ds.Tables[0].Columns)
				{
					ColumnDataTypeDic.Add(dc.ColumnName, dc.DataType.Name);
				}
				List<object> dataList = new List<object>();

				foreach (DataRow dr in ds.Tables[0].Rows)
				{
					// One dictionary per row, keyed by column name, so each row becomes a
					// name-to-value map.
					Dictionary<string, object> obj = new Dictionary<string, object>();
					foreach (string ColumnName in ColumnDataTypeDic.Keys)
					{
						// Type names are compared as text: DataType.Name for an int column is
						// "Int32", which equals typeof(int).Name.
						if (ColumnDataTypeDic[ColumnName] == typeof(string).Name)
						{
							if (dr[ColumnName] is DBNull)
							{
								// A DBNull string becomes an empty string; other strings are
								// trimmed.
								obj.Add(ColumnName, "");
								continue;
							}
							obj.Add(ColumnName, dr[ColumnName].ToString().Trim());

							continue;
						}
						if (ColumnDataTypeDic[ColumnName] == typeof(decimal).Name)
						{
							if (dr[ColumnName] is DBNull)
							{
								// A DBNull decimal becomes the int 0, boxed as object, not 0m.
								obj.Add(ColumnName, 0);
								continue;
							}
							obj.Add(ColumnName, decimal.Parse(dr[ColumnName].ToString()));

							continue;
						}
						if (ColumnDataTypeDic[ColumnName] == typeof(DateTime).Name)
						{
							if (dr[ColumnName] is DBNull)
							{
								// A DBNull date becomes an empty string. Present dates are
								// reformatted to minute-precision text, dropping the seconds.
								obj.Add(ColumnName, "");
								continue;
							}
							obj.Add(ColumnName, DateTime.Parse(dr[ColumnName].ToString()).ToString("yyyy-MM-dd HH:mm"));

							continue;
						}
						if (ColumnDataTypeDic[ColumnName] == typeof(bool).Name)
						{
							if (dr[ColumnName] is DBNull)
							{
								obj.Add(ColumnName, false);
								continue;
							}
							// bool.Parse accepts the "True" or "False" text that a boolean value's
							// ToString produces.
							obj.Add(ColumnName, bool.Parse(dr[ColumnName].ToString()));

							continue;
						}
						if (ColumnDataTypeDic[ColumnName] == typeof(int).Name)
						{
							if (dr[ColumnName] is DBNull)
							{
								obj.Add(ColumnName, 0);
								continue;
							}
							obj.Add(ColumnName, int.Parse(dr[ColumnName].ToString()));

							continue;
						}
						if (ColumnDataTypeDic[ColumnName] == typeof(long).Name)
						{
							if (dr[ColumnName] is DBNull)
							{
								// long columns also map DBNull to the int 0. A column of any type
								// not listed, such as Double or Int16, matches no branch and is
								// left out of the row map.
								obj.Add(ColumnName, 0);
								continue;
							}
							obj.Add(ColumnName, long.Parse(dr[ColumnName].ToString()));
							continue;
						}
					}
					dataList.Add(obj);
				};

				W82NewRetMsg result = new W82NewRetMsg();
				result.State = true;
				result.Message = ("获取成功");
				// The list of row maps is passed to ZaldeRix.JsonTools.JavaObjectToJson, and its
				// result is stored in RetValue.
				result.RetValue = ZaldeRix.JsonTools.JavaObjectToJson(dataList);
				return result;
			}
			catch (Exception ex)
			{
				// Failures are caught here, unlike in the MonitoerResult methods: the full
				// exception text is logged through WriterErrorLogToDataBase under the method name.
				GlobalHelper._Global.WriterErrorLogToDataBase("GetNoTigerMonitoerData",
					"异常" + ex.ToString());
				// The caller gets only ex.Message. State is not assigned here, unlike the true set
				// on success.
				return new W82NewRetMsg() { Message = "异常" + ex.Message };
			}

		}
	}


}
